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
    public class UpperFolderBox : Control
    {
        
        private const int mintGap = 10;
        private const int mintItemHeight = 30;
               
        string[,] mstrArrayItem;
        string[,] strArrayCurrentFolderItem;

        private System.ComponentModel.Container components;

        #region Constructor

        public UpperFolderBox()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;        
               
        }

        private void InitializeComponent()
        {
            this.Name = "UpperFolderBox";
        }
        #endregion

        #region Properties

        private string mstrCurrentPath = @"C:\";
        private string mstrCurrentPathTemp = "";
        private string mstrCurrentFolderTemp = "";
        public string strCurrentPath
        {
            get
            {
                return mstrCurrentPath;
            }
            set
            {
                mstrCurrentPath = value;

                if (mstrCurrentPath == null)
                {
                    return;
                }

                CalcluateItems();
            }
        }

        public int intItemHeight
        {
            get
            {
                return mintItemHeight;
            }
        }
        public int intItemsCount
        {
            get
            {
                return mstrArrayItem.Length / 3;
            }
        }
        public int intGap
        {
            get
            {
                return mintGap;
            }
        }
        

        #endregion
                       
        #region Events

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mstrArrayItem == null || mstrArrayItem.Length == 0)
            {
                return;
            }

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
            Update();

            
        }
        private int mintSelectedIndex = -1;
        public event EventHandler geventClickItem;
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (geventClickItem != null)
            {
                geventClickItem(this, new EventArgs());
            }
            
           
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
                short level = Convert.ToInt16(mstrArrayItem[i, 0]);
                int locationX = level * mintGap + 5;
                if (level == 0)
                {
                    g.DrawImage(vallerix.AA3_0.Component.Common.ComField.gbmpHardDisk, new Point(locationX, locationY - 4));
                }
                else
                {
                    g.DrawImage(vallerix.AA3_0.Component.Common.ComField.gbmpFolder, new Point(locationX, locationY - 4));
        
                }
                locationX += vallerix.AA3_0.Component.Common.ComField.gbmpFolder.Width + mintGap;
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    g.DrawString(mstrArrayItem[i, 1], this.Font, brush, locationX, locationY);
                }
            }

            if (mintSelectedIndex != -1)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                vallerix.AA3_0.Component.Common.ComMethod.DrawFilletRectangle(g, 0, mintSelectedIndex * mintItemHeight + 1, this.Width, mintItemHeight - 2, true, false, 1, Color.FromArgb(255,255,243,0),Color.White);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))	// free mangaged objects
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void CalcluateItems()
        {
            
            if (mstrCurrentPath == null)
            {
                return;
            }

            mstrArrayItem = null;
            strArrayCurrentFolderItem = null;

            //实例化一个DirectoryInfo类型
            DirectoryInfo direct = new DirectoryInfo(mstrCurrentPath);
        
            string strRoot = direct.Root.ToString();
            if (mstrCurrentPath != strRoot)
            {
                string strIndex = "";
                int intCount = 0;
                for (int i = 0; i < mstrCurrentPath.Length; i++)
                {
                    if (mstrCurrentPath.Substring(i, 1) == @"\")
                    {
                        if (intCount == 0)
                        {
                            strIndex += "0,";
                            intCount++;
                        }

                        strIndex += i.ToString() + ",";

                        intCount++;

                    }
                }
                strIndex = strIndex.Substring(0, strIndex.Length - 1);
                string[] strArrHavedSlashedIndex = strIndex.Split(',');
                
                strArrayCurrentFolderItem = new string[strArrHavedSlashedIndex.Length, 3];
                
                for (int j = 0; j < intCount; j++)
                {
                    if (j == 0)
                    {
                        mstrCurrentFolderTemp = strRoot;
                        mstrCurrentPathTemp = strRoot;
                    }
                    if (j > 0 && j < intCount - 1)
                    {
                        mstrCurrentFolderTemp = mstrCurrentPath.Substring(Convert.ToInt32(strArrHavedSlashedIndex[j]) + 1, Convert.ToInt32(strArrHavedSlashedIndex[j + 1]) - Convert.ToInt32(strArrHavedSlashedIndex[j]) - 1);

                        mstrCurrentPathTemp = mstrCurrentPath.Substring(0, Convert.ToInt32(strArrHavedSlashedIndex[j + 1]));

                       
                    }
                    if (j == intCount - 1)
                    {
                        mstrCurrentFolderTemp = mstrCurrentPath.Substring(Convert.ToInt32(strArrHavedSlashedIndex[j]) + 1, mstrCurrentPath.Length - Convert.ToInt32(strArrHavedSlashedIndex[j]) - 1);
                        mstrCurrentPathTemp = mstrCurrentPath;
                    }

                    strArrayCurrentFolderItem[j, 0] = j.ToString();
                    strArrayCurrentFolderItem[j, 1] = mstrCurrentFolderTemp;
                    strArrayCurrentFolderItem[j, 2] = mstrCurrentPathTemp;
                }
            }


            Directory.GetLogicalDrives();

            string[] strDrives = Directory.GetLogicalDrives();
            if (strArrayCurrentFolderItem != null)
            {
                mstrArrayItem = new string[strDrives.Length + strArrayCurrentFolderItem.Length / 3 - 1, 3];
            }
            else 
            {
                mstrArrayItem = new string[strDrives.Length, 3];
            }
            int intIndex = 0;

            foreach (string strDrive in strDrives)
            {
                if (strArrayCurrentFolderItem != null)
                {
                    if (strDrive == strArrayCurrentFolderItem[0, 2])
                    {
                        for (int i = 0; i < strArrayCurrentFolderItem.Length / 3; i++)
                        {
                            mstrArrayItem[intIndex, 0] = strArrayCurrentFolderItem[i, 0];
                            mstrArrayItem[intIndex, 1] = strArrayCurrentFolderItem[i, 1];
                            mstrArrayItem[intIndex, 2] = strArrayCurrentFolderItem[i, 2];
                            intIndex++;
                        }
                    }
                    else
                    {
                        mstrArrayItem[intIndex, 0] = "0";
                        mstrArrayItem[intIndex, 1] = strDrive;
                        mstrArrayItem[intIndex, 2] = strDrive;
                        intIndex++;
                    }
                }
                else
                {
                    mstrArrayItem[intIndex, 0] = "0";
                    mstrArrayItem[intIndex, 1] = strDrive;
                    mstrArrayItem[intIndex, 2] = strDrive;
                    intIndex++;
                }
            }

            if (mstrArrayItem != null)
            {
                Height = mintItemHeight * mstrArrayItem.Length / 3;
            }
            Invalidate();
            Update();
        }
        #endregion
    }
}
