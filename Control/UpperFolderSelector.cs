/*
 * Hosts an upperFolderBox inside a painted rounded frame and scrolls it by moving the box's Top
 * offset in response to a custom scroll bar. Clicking an item in the box copies the box's path
 * into this control and re-raises the click event. Setting strCurrentPath pushes the path into the
 * box and lays the controls out again. ControlsLocation runs on Load, on Resize and after each
 * path change; it decides whether the scroll bar is shown, sizes the box and places the two
 * divider strips.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.Component.Common;


namespace vallerix.AA3_0.Control
{
    /// <summary>
    /// 要載入的目錄選取器
    /// </summary>
    public class UpperFolderSelector : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 手指與邊界的間隙
        /// </summary>
        private const int mintGapToBorder = 2;
        private Component.ScrollBar scrollBar;
        private Component.UpperFolderBox upperFolderBox;
        private int mintDisplaySections;
        private Component.District districtTop;
        private Component.District districtBottom;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 當按一個項目時, 會觸發的事件
        /// </summary>
        public event System.EventHandler geventClickItem;
        private string mstrCurrentPath = @"C:\";

        public UpperFolderSelector()
        {
            InitializeComponent();

            // UserPaint lets OnPaint draw the frame, and ResizeRedraw repaints the frame on
            // resize; transparency is needed for the Transparent back color set next.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Transparent;

            this.scrollBar.Parent = this;
        }

        private void InitializeComponent()
        {
            this.scrollBar = new vallerix.AA3_0.Component.ScrollBar();
            this.upperFolderBox = new vallerix.AA3_0.Component.UpperFolderBox();
            this.districtTop = new vallerix.AA3_0.Component.District();
            this.districtBottom = new vallerix.AA3_0.Component.District();

            this.SuspendLayout();
            //
            // scrollBar
            // 
            this.scrollBar.BackColor = System.Drawing.Color.White;
            this.scrollBar.intCurrentSection = 0;
            this.scrollBar.intSections = 1;
            this.scrollBar.intTimerInterval = 150;
            this.scrollBar.Location = new System.Drawing.Point(480, 0);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.style64;
            this.scrollBar.Size = new System.Drawing.Size(21, 400);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.TabStop = false;
            this.scrollBar.Text = "scrollBar";
            this.scrollBar.Visible = false;
            this.scrollBar.geventChangedCurrentSection += new System.EventHandler(this.scrollBar_geventChangedCurrentSection);
            this.scrollBar.geventChangedCursorMoveVax += new System.EventHandler(this.scrollBar_geventChangedCursorMoveVax);
            // 
            // upperFolderBox
            // 
            this.upperFolderBox.BackColor = System.Drawing.Color.White;
            this.upperFolderBox.Name = "upperFolderBox";
            this.upperFolderBox.Size = new System.Drawing.Size(472, 210);
            this.upperFolderBox.strCurrentPath = @"C:\";
            this.upperFolderBox.TabIndex = 3;
            this.upperFolderBox.Text = "upperFolderBox";
            this.upperFolderBox.geventClickItem += new System.EventHandler(this.upperFolderBox_geventClickItem);
            // 
            // districtTop
            // 
            this.districtTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(132)), ((System.Byte)(130)), ((System.Byte)(132)));
            this.districtTop.Name = "districtTop";
            this.districtTop.Size = new System.Drawing.Size(504, 8);
            this.districtTop.TabIndex = 4;
            this.districtTop.TabStop = false;
            this.districtTop.Text = "district1";
            // 
            // districtBottom
            // 
            this.districtBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(132)), ((System.Byte)(130)), ((System.Byte)(132)));
            this.districtBottom.Location = new System.Drawing.Point(8, 392);
            this.districtBottom.Name = "districtBottom";
            this.districtBottom.Size = new System.Drawing.Size(456, 8);
            this.districtBottom.TabIndex = 5;
            this.districtBottom.TabStop = false;
            this.districtBottom.Text = "district1";
            // 
            // UpperFolderSelector
            //
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.districtBottom,
                                                                        this.districtTop,
                                                                        this.scrollBar,
                                                                        this.upperFolderBox});
            this.Name = "UpperFolderSelector";
            this.Size = new System.Drawing.Size(504, 400);
            this.Resize += new System.EventHandler(this.UpperFolderSelector_Resize);
            this.Load += new System.EventHandler(this.UpperFolderSelector_Load);

            this.ResumeLayout(false);
        }

        private void UpperFolderSelector_Load(object sender, System.EventArgs e)
        {
            this.ControlsLocation();
        }

        private void UpperFolderSelector_Resize(object sender, System.EventArgs e)
        {
            this.ControlsLocation();
        }

        private void scrollBar_geventChangedCurrentSection(object sender, System.EventArgs e)
        {
            // Scrolls by whole items: with section 3 and an item height of 20, the box moves to
            // Top -60.
            this.upperFolderBox.Top = -this.scrollBar.intCurrentSection * this.upperFolderBox.intItemHeight;
        }

        private void scrollBar_geventChangedCursorMoveVax(object sender, System.EventArgs e)
        {
            // Drag scrolling maps the cursor fraction onto the hidden part of the box: with 0.5,
            // height 400, 10 visible rows of 20 and a gap of 4, Top becomes -(0.5*204) = -102.
            this.upperFolderBox.Top = -(int)(this.scrollBar.fltPixPassedPercent * (this.upperFolderBox.Height - this.mintDisplaySections * this.upperFolderBox.intItemHeight + this.upperFolderBox.intGap));
        }

        private void upperFolderBox_geventClickItem(object sender, System.EventArgs e)
        {
            // The path is copied before the event is raised, so handlers that read strCurrentPath
            // see the clicked path.
            this.mstrCurrentPath = this.upperFolderBox.strCurrentPath;

            if (this.geventClickItem != null)
            {
                this.geventClickItem(this, new System.EventArgs());
            }

        }

        public string strCurrentPath
        {
            set
            {
                this.mstrCurrentPath = value;

                this.upperFolderBox.strCurrentPath = this.mstrCurrentPath;

                // A new path can change the item count, so the scroll bar and the widths are
                // recalculated.
                this.ControlsLocation();
            }
            get
            {
                return this.mstrCurrentPath;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics lgraGraphics = e.Graphics;
            lgraGraphics.SmoothingMode = SmoothingMode.HighQuality;

            // Draws the rounded border around the whole control with the same gray used for the
            // divider strips.
            Component.Common.ComMethod.DrawFilletRectangle(lgraGraphics, 0, 0, this.Width, this.Height, true, false, 1, Color.FromArgb(132, 130, 132), Color.White);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 根據目前的高寬，重新排列控制項
        /// </summary>
        private void ControlsLocation()
        {
            // A short box shrinks the whole control to the box's height.
            if (this.upperFolderBox.Height < 230)
            {
                this.Height = this.upperFolderBox.Height;
            }

            // mintDisplaySections is computed from the control height divided by the item height;
            // the scroll-drag handler reuses it.
            this.mintDisplaySections = BelriDex.BirdMath.RoundUp((double)this.Height / this.upperFolderBox.intItemHeight);

            // 要不要印出scrollBar及設定大小
            this.scrollBar.intSections = this.upperFolderBox.intItemsCount - this.mintDisplaySections;

            // A positive value means there are more items than fit: 12 items with 8 visible rows
            // gives 4 scroll sections.
            if (this.scrollBar.intSections > 0) // 要印出
            {
                this.scrollBar.Visible = true;

                // At the default width of 504 with a scroll bar 21 wide, the box is 504-21-4-2 =
                // 477 wide.
                this.upperFolderBox.Width = this.Width - this.scrollBar.Width - mintGapToBorder * 2 - 2;
            }
            else // 不用印出
            {
                this.scrollBar.Visible = false;

                // Without a scroll bar, the box keeps the same margin on both sides: 504-8 = 496.
                this.upperFolderBox.Width = this.Width - mintGapToBorder * 2 - mintGapToBorder * 2;

            }

            this.upperFolderBox.Left = mintGapToBorder * 2;
            // Resets Top to the gap, so any scroll offset is lost on each relayout.
            this.upperFolderBox.Top = mintGapToBorder;

            // The scroll bar sits directly against the right edge of the box.
            this.scrollBar.Left = this.upperFolderBox.Right;
            this.scrollBar.Top = this.upperFolderBox.Top;
            this.scrollBar.Height = this.Height - mintGapToBorder * 2;

            this.districtTop.Width = this.Width - 4 * mintGapToBorder;
            this.districtBottom.Width = this.districtTop.Width;

            this.districtTop.Height = 1;
            this.districtBottom.Height = this.districtTop.Height;

            this.districtTop.Left = mintGapToBorder * 2;
            this.districtBottom.Left = this.districtTop.Left;

            this.districtTop.Top = 0;
            // The strips are 1 pixel high at the very top and bottom, inset by the same left
            // margin as the box.
            this.districtBottom.Top = this.Height - this.districtTop.Height;
        }

        


    }
}
