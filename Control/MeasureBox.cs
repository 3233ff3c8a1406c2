/*
 * Shows a start/end period panel above a block of multi-line text that scrolls vertically beside a
 * custom scroll bar. The text sits in one label tall enough for every line, and two white labels
 * in front of it hide whatever lies above or below the visible band. CalculateSections works out
 * the line count, the visible height and the scroll range whenever the text changes or the control
 * is created or resized. The scroll bar's events then shift the label's Top by a fraction of the
 * scrollable pixel length.
 */
namespace vallerix.AA3_0.Control
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BelriDex;
	using vallerix.AA3_0.Component;
	using vallerix.AA3_0.Component.Common;
	using vallerix.AA3_0.ProjectOperation;
	
	/// <summary>
	/// Summary description for MeasureBox.
	/// </summary>
	public class MeasureBox : System.Windows.Forms.UserControl
    {
        #region UserControl
        private vallerix.AA3_0.Component.ScrollBar scrollBar;
        private vallerix.AA3_0.Component.PeriodBox PeriodBox;
        private System.Windows.Forms.Label lblString;
        /// <summary>
        /// lblGapTop and lblGapBottom were added to Controls before lblString, so they sit above it
        /// in z-order and cover the text that scrolls outside the visible band.
        /// </summary>
        private System.Windows.Forms.Label lblGapTop;
        private System.Windows.Forms.Label lblGapBottom;
        #endregion


        #region Variable
        /// <summary>
        /// Pixel gap between the bottom of PeriodBox and the top of the text band.
        /// </summary>
        const int mintGap = 5;
        /// <summary>
        /// Line count of the text, never below 1.
        /// </summary>
        private int mintStringSections;
        /// <summary>
        /// Pixel height of the visible band between the two masking labels.
        /// </summary>
        private int mintDisplayLength;
        private int mintSmoothSections;
        private int mintSectionLength;
        /// <summary>
        /// Pixels the text label can move upward; zero or negative when the text fits.
        /// </summary>
        private int mintSmoothLength;
        /// <summary>
        /// Current upward offset of the text label.
        /// </summary>
        private int mintSmoothLengthTop;
        private System.ComponentModel.IContainer components;
        #endregion
		
        #region Contructor

        public MeasureBox()
		{
            InitializeComponent();       //初始化控件

            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor,
                     true);   //当控件接受WM_PAINT、WM_ERASEBKGND消息时触发重绘，并且使画布支持透明色。

            this.BackColor = Color.Transparent;   //控件的背景色

            this.scrollBar.Parent = this;    //设置this为控件的容器

            // Width follows the font scale; the height is later reset to 8 in CalculateSections.
            lblGapBottom.Size = new Size((int)(160 * Argument.FontRatio), (int)(16 * Argument.FontRatio));
            lblString.Font = Argument.Arial85N;
            PeriodBox.strLabelStart = globalDefinition.MeasureBox_Start;
            PeriodBox.strLabelEnd = globalDefinition.MeasureBox_End;
        }

        #endregion

        #region UserControl Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scrollBar = new vallerix.AA3_0.Component.ScrollBar();
            this.PeriodBox = new vallerix.AA3_0.Component.PeriodBox();
            this.lblString = new System.Windows.Forms.Label();
            this.lblGapBottom = new System.Windows.Forms.Label();
            this.lblGapTop = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.BackColor = System.Drawing.Color.Transparent;
            this.scrollBar.intCurrentSection = 0;
            this.scrollBar.intSections = 1;
            this.scrollBar.intTimerInterval = 150;
            this.scrollBar.Location = new System.Drawing.Point(176, 0);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.bottom;
            this.scrollBar.Size = new System.Drawing.Size(21, 400);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.TabStop = false;
            this.scrollBar.Text = "scrollBar1";
            this.scrollBar.geventChangedCurrentSection += new System.EventHandler(this.scrollBar_geventChangedCurrentSection);
            this.scrollBar.geventChangedCursorMoveVax += new System.EventHandler(this.scrollBar_geventChangedCursorMoveVax);
            // 
            // PeriodBox
            // 
            this.PeriodBox.BackColor = System.Drawing.Color.Transparent;
            this.PeriodBox.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(121)), ((System.Byte)(0)));
            this.PeriodBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PeriodBox.Location = new System.Drawing.Point(5, 5);
            this.PeriodBox.Name = "PeriodBox";
            this.PeriodBox.Size = new System.Drawing.Size(165, 60);
            this.PeriodBox.strLabelEnd = "End :";
            this.PeriodBox.strLabelStart = "Start :";
            this.PeriodBox.strValueEnd = "";
            this.PeriodBox.strValueStart = "";
            this.PeriodBox.TabIndex = 1;
            // 
            // lblString
            // 
            this.lblString.BackColor = System.Drawing.Color.White;
            this.lblString.Font = new System.Drawing.Font("Arial", 8.498875F);
            this.lblString.Location = new System.Drawing.Point(8, 72);
            this.lblString.Name = "lblString";
            this.lblString.Size = new System.Drawing.Size(165, 320);
            this.lblString.TabIndex = 2;
            this.lblString.Text = "label1";
            // 
            // lblGapBottom
            // 
            this.lblGapBottom.BackColor = System.Drawing.Color.White;
            this.lblGapBottom.Location = new System.Drawing.Point(8, 376);
            this.lblGapBottom.Name = "lblGapBottom";
            this.lblGapBottom.Size = new System.Drawing.Size(160, 16);
            this.lblGapBottom.TabIndex = 3;
            // 
            // lblGapTop
            // 
            this.lblGapTop.BackColor = System.Drawing.Color.White;
            this.lblGapTop.Location = new System.Drawing.Point(8, 0);
            this.lblGapTop.Name = "lblGapTop";
            this.lblGapTop.Size = new System.Drawing.Size(160, 72);
            this.lblGapTop.TabIndex = 4;
            // 
            // MeasureBox
            // 
            this.Controls.Add(this.lblGapBottom);
            this.Controls.Add(this.PeriodBox);
            this.Controls.Add(this.scrollBar);
            this.Controls.Add(this.lblGapTop);
            this.Controls.Add(this.lblString);
            this.Name = "MeasureBox";
            this.Size = new System.Drawing.Size(195, 400);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event

        /// <summary>
        /// Both scroll events move the label the same way. For example, with a smooth length of 130
        /// and fltSectionPassedPercent at 0.5, the offset is 65, so a gap bottom at 70 puts the
        /// label's Top at 5.
        /// </summary>
        private void scrollBar_geventChangedCurrentSection(object sender, System.EventArgs e)
        {
            mintSmoothLengthTop = (int)(mintSmoothLength * scrollBar.fltSectionPassedPercent);
            lblString.Top = lblGapTop.Bottom - mintSmoothLengthTop;
        }

        private void scrollBar_geventChangedCursorMoveVax(object sender, System.EventArgs e)
        {
            mintSmoothLengthTop = (int)(mintSmoothLength * scrollBar.fltSectionPassedPercent);
            lblString.Top = lblGapTop.Bottom - mintSmoothLengthTop;
        }

        #endregion

        #region Property

        public string strString
        {
            // A new text resets the scroll position and rebuilds the line count and scroll range.
            set { 
                lblString.Text = value;
                scrollBar.intCurrentSection = 0;

                CalculateSections();
            }
            get { return lblString.Text; }
        }

        public string strValueStart
        {
            set {
                // PeriodBox is repainted only when the value really changes.
                if (PeriodBox.strValueStart != value)
                {
                    PeriodBox.strValueStart = value;
                    PeriodBox.Refresh();
                }
            }
            get { return PeriodBox.strValueStart; }
        }
        public string strValueEnd
        {
            set {
                if (PeriodBox.strValueEnd != value)
                {
                    PeriodBox.strValueEnd = value;
                    PeriodBox.Refresh();
                }
            }
            get { return PeriodBox.strValueEnd; }
        }


        #endregion

        #region OnCreateControl() OnResize() OnPaint()

        /// <summary>
        /// Override
        /// </summary>
		protected override void OnCreateControl() 
        {
            // Layout waits until the control exists, because the heights depend on
            // ClientRectangle.
            base.OnCreateControl();
            ControlsLocation();
		}

        /// <summary>
        /// Override
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Every resize repeats the layout, since the visible band and the scroll range depend
            // on the height.
            ControlsLocation();
        }

        /// <summary>
        /// Override
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposal is done only when disposing is true, so the finalizer path does not touch
			// managed objects.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Override
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The text area to the left of the scroll bar, which starts at column 175, is painted
            // with ComMethod.DrawFilletRectangle.
            ComMethod.DrawFilletRectangle(g, 174, this.Height, false, Color.White);
        }

        #endregion

        #region Method

        private void ControlsLocation()
        {
            // With the designer's 21-pixel scroll bar, the control becomes 196 pixels wide.
            this.Width = 175 + scrollBar.Width;
            scrollBar.Left = 175;
            scrollBar.Top = 0;
            scrollBar.Height = this.Height;

            CalculateSections();
        }

        private void CalculateSections()
        {
            // Each entry ReadLineLocation returns counts as one line. Empty text still counts as
            // one line, so the label keeps one line of height.
            ArrayList aryStrSections = BirdString.ReadLineLocation(lblString.Text);
            if (aryStrSections.Count > 0)
            {
                mintStringSections =  aryStrSections.Count;
            }
            else
            {
                mintStringSections = 1;
            }
            // With PeriodBox at top 5 and height 60, the top gap is 70 high, so the text starts at
            // 70.
            lblGapTop.Height = PeriodBox.Bottom + mintGap;
            lblGapBottom.Height = 8;
            lblGapBottom.Top = this.ClientRectangle.Height - lblGapBottom.Height;
            lblString.Top = lblGapTop.Bottom;
            lblString.Height = lblString.Font.Height * mintStringSections;
            
            // On a 400-pixel control, the band runs from 70 to 392, which is 322 pixels.
            mintDisplayLength = lblGapBottom.Top - lblGapTop.Bottom;
            mintSectionLength = lblString.Font.Height;
            mintSmoothLength = lblString.Height - mintDisplayLength;

            // The scroll range, in lines, is the text's line count (the label height divided by
            // line height) minus what BirdMath.RoundUp gives for display height over line
            // height. For example, 20 lines at a font height of 13 give a 260-pixel label and 20
            // here.
            mintSmoothSections = lblString.Height / mintSectionLength - BirdMath.RoundUp(Convert.ToDouble(mintDisplayLength) / Convert.ToDouble(mintSectionLength));
            mintSmoothLength = mintSmoothSections * mintSectionLength;
            scrollBar.intCurrentSection = 0;
            // When the text fits in the band, the smooth length is zero or less, and the scroll
            // bar gets no sections.
            if (mintSmoothLength > 0)
            {
                scrollBar.intSections = mintSmoothSections;
            }
            else
            {
                scrollBar.intSections = 0;
            }
        }
        #endregion
    }
}
