/*
 * Paints UpperFolderBox's rows and follows the mouse over them. Each row comes from a three-column
 * string table: indent level, caption and path. The row count is the table's Length divided by 3.
 * Moving the mouse picks the row under the pointer, stores that row's path as the current path and
 * repaints at once. Painting draws each row's icon and caption, indented by its level, and then
 * frames the picked row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;

namespace vallerix.AA3_0.Component
{
    /// <summary>
    /// Shows the logical drives and the folders of the current path as a list of indented items.
    /// </summary>
    public partial class UpperFolderBox : System.Windows.Forms.Control
    {
        #region Events

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mstrArrayItem == null || mstrArrayItem.Length == 0)
            {
                return;
            }

            // Integer division maps the pointer to a row, e.g. with 20-pixel rows y = 47 gives row
            // 2; the clamps below keep it inside 0 .. rows-1 even when the pointer is below the
            // last row.
            mintSelectedIndex = e.Y / mintItemHeight;

            if (mintSelectedIndex >= mstrArrayItem.Length / 3)
            {
                mintSelectedIndex = mstrArrayItem.Length / 3 - 1;
            }
            if (mintSelectedIndex < 0)
            {
                mintSelectedIndex = 0;
            }
            mstrCurrentPath = mstrArrayItem[mintSelectedIndex, 2];
            Invalidate();
            // Update after Invalidate paints right away, so the highlight follows the pointer
            // without waiting for the message queue.
            Update();

            
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (mstrArrayItem == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            for (int i = 0; i < mstrArrayItem.Length / 3; i++)
            {
                int locationY = i * mintItemHeight + mintGap;
                // Column 0 must hold a number Convert.ToInt16 can parse, or painting throws.
                short level = Convert.ToInt16(mstrArrayItem[i, 0]);
                // Example with a gap of 10 and 20-pixel rows: row 2 at level 1 is drawn at y = 50
                // and x = 15, with the icon 4 pixels higher.
                int locationX = level * mintGap + 5;
                if (level == 0)
                {
                    g.DrawImage(vallerix.AA3_0.Component.Common.ComField.gbmpHardDisk, new Point(locationX, locationY - 4));
                }
                else
                {
                    g.DrawImage(vallerix.AA3_0.Component.Common.ComField.gbmpFolder, new Point(locationX, locationY - 4));
        
                }
                // The caption is offset by the folder bitmap's width on every row, the drive rows
                // included.
                locationX += vallerix.AA3_0.Component.Common.ComField.gbmpFolder.Width + mintGap;
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    g.DrawString(mstrArrayItem[i, 1], this.Font, brush, locationX, locationY);
                }
            }

            // -1 means no row has been picked yet; any mouse move over a non-empty table sets 0 or
            // more.
            if (mintSelectedIndex != -1)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The frame keeps 1 pixel clear at the row's top and bottom, so neighbouring rows'
                // frames never touch.
                vallerix.AA3_0.Component.Common.ComMethod.DrawFilletRectangle(g, 0, mintSelectedIndex * mintItemHeight + 1, this.Width, mintItemHeight - 2, true, false, 1, Color.FromArgb(255,255,243,0),Color.White);
            }
        }
        #endregion
    }
}
