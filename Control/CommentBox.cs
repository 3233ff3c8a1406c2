/*
 * Shows one comment in a fixed layout: a period header, a multiline text box below it, a
 * horizontal scroll bar that pages between comments, and a delete button. The host sets the
 * content through properties such as intCommentDegree, strInf and intCommentSections. The control
 * reports deletes, page changes and key-up edits through its events. ControlsLocation runs on
 * creation and on every resize and sets mintDisplayLength and mintDisplaySections. OnPaint stores
 * the measured text height in mintStringH, and CalculateSmoothLength turns that height into the
 * scroll range. The vertical scroll handlers then slide txtThis up behind the header by a fraction
 * of that range.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Control
{
	/// <summary>
	/// 二级窗口中修改备注的控件
	/// </summary>
	public class CommentBox : System.Windows.Forms.UserControl
    {
        private  vallerix.AA3_0.Component.PeriodBox PeriodBox;		//时间设置
		private  System.Windows.Forms.Label lblGapTop;
		private  System.Windows.Forms.TextBox txtThis;
		private const int mintGap = 5;								//控件之间的间隔
		private Color mBorderColor = Color.FromArgb(255,255,255);
		private int mintCommentID = -1;		    //该备注的ID
		private int mintCommentDegree = -1;		//备注的颜色
		public event EventHandler geventDeleteComment;
		public event EventHandler geventChangedComment;
        public event EventHandler geventUpdateCommentInf;
        
		private int mintDisplayLength;								//备忘录显示部分总长度
		private int mintDisplaySections;							//备忘录显示的行数
		private int mintSmoothLength;								//备忘录滚动条长度
		private int mintSmoothLengthTop;							//备忘录前界面部分长度
		private vallerix.AA3_0.Component.ScrollBar scrollBarH;
		private int mintStringH;									//使用的字符的高度
		private bool mbolReDrawBackground = false;					//是否重绘画
		private vallerix.AA3_0.Component.ScrollBar ScrollBarV;
		private vallerix.AA3_0.Component.RoundCornerButton btnDeleteComment;
		private vallerix.AA3_0.Component.District dttBottom;
		private vallerix.AA3_0.Component.District dttTop;
		/// <summary>
		/// Section the horizontal bar was on at the last cursor-drag event, so a drag raises
		/// geventChangedComment only when the section really changes.
		/// </summary>
		private int mintScrollBarHLastSection = 0;
		private DateTime mdtDayStart;
		private DateTime mdtDayEnd;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public CommentBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Color.Transparent on the next line needs SupportsTransparentBackColor, or WinForms
			// throws. ResizeRedraw makes OnPaint run again after each resize.
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;

            // Replaces the designer's fixed "From :"/"To :" labels; PeriodBox only exists after
            // InitializeComponent.
            PeriodBox.strLabelEnd = Component.Common.globalDefinition.PrePrint_To;
            PeriodBox.strLabelStart = Component.Common.globalDefinition.PrePrint_From;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommentBox));
            this.ScrollBarV = new vallerix.AA3_0.Component.ScrollBar();
            this.PeriodBox = new vallerix.AA3_0.Component.PeriodBox();
            this.lblGapTop = new System.Windows.Forms.Label();
            this.scrollBarH = new vallerix.AA3_0.Component.ScrollBar();
            this.btnDeleteComment = new vallerix.AA3_0.Component.RoundCornerButton();
            this.txtThis = new System.Windows.Forms.TextBox();
            this.dttBottom = new vallerix.AA3_0.Component.District();
            this.dttTop = new vallerix.AA3_0.Component.District();
            this.SuspendLayout();
            // 
            // ScrollBarV
            // 
            this.ScrollBarV.BackColor = System.Drawing.Color.Transparent;
            this.ScrollBarV.intCurrentSection = 0;
            this.ScrollBarV.intSections = 1;
            this.ScrollBarV.intTimerInterval = 150;
            this.ScrollBarV.Location = new System.Drawing.Point(176, 8);
            this.ScrollBarV.Name = "ScrollBarV";
            this.ScrollBarV.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.vax;
            this.ScrollBarV.Size = new System.Drawing.Size(21, 336);
            this.ScrollBarV.TabIndex = 7;
            this.ScrollBarV.TabStop = false;
            this.ScrollBarV.geventChangedCurrentSection += new System.EventHandler(this.ScrollBarV_geventChangedCurrentSection);
            this.ScrollBarV.geventChangedCursorMoveVax += new System.EventHandler(this.ScrollBarV_geventChangedCursorMoveVax);
            // 
            // PeriodBox
            // 
            this.PeriodBox.BackColor = System.Drawing.Color.Transparent;
            this.PeriodBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.PeriodBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PeriodBox.Location = new System.Drawing.Point(5, 5);
            this.PeriodBox.Name = "PeriodBox";
            this.PeriodBox.Size = new System.Drawing.Size(165, 60);
            this.PeriodBox.strLabelEnd = "To :";
            this.PeriodBox.strLabelStart = "From :";
            this.PeriodBox.strValueEnd = "";
            this.PeriodBox.strValueStart = "";
            this.PeriodBox.TabIndex = 1;
            // 
            // lblGapTop
            // 
            this.lblGapTop.BackColor = System.Drawing.Color.White;
            this.lblGapTop.Location = new System.Drawing.Point(6, 0);
            this.lblGapTop.Name = "lblGapTop";
            this.lblGapTop.Size = new System.Drawing.Size(162, 70);
            this.lblGapTop.TabIndex = 4;
            // 
            // scrollBarH
            // 
            this.scrollBarH.BackColor = System.Drawing.Color.Transparent;
            this.scrollBarH.intCurrentSection = 0;
            this.scrollBarH.intSections = 1;
            this.scrollBarH.intTimerInterval = 150;
            this.scrollBarH.Location = new System.Drawing.Point(8, 376);
            this.scrollBarH.Name = "scrollBarH";
            this.scrollBarH.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.hax;
            this.scrollBarH.Size = new System.Drawing.Size(160, 21);
            this.scrollBarH.TabIndex = 5;
            this.scrollBarH.TabStop = false;
            this.scrollBarH.Text = "scrollBar1";
            this.scrollBarH.geventChangedCurrentSection += new System.EventHandler(this.scrollBarH_geventChangedCurrentSection);
            this.scrollBarH.geventChangedCursorMoveVax += new System.EventHandler(this.scrollBarH_geventChangedCursorMoveVax);
            // 
            // btnDeleteComment
            // 
            this.btnDeleteComment.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteComment.ActiveImage")));
            this.btnDeleteComment.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteComment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteComment.BackgroundImage")));
            this.btnDeleteComment.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btnDeleteComment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteComment.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteComment.FeedBackImage")));
            this.btnDeleteComment.InactiveImage = null;
            this.btnDeleteComment.Location = new System.Drawing.Point(176, 352);
            this.btnDeleteComment.Name = "btnDeleteComment";
            this.btnDeleteComment.Size = new System.Drawing.Size(17, 17);
            this.btnDeleteComment.TabIndex = 6;
            this.btnDeleteComment.Text = "roundConnerButton1";
            this.btnDeleteComment.Click += new System.EventHandler(this.btnDeleteComment_Click);
            // 
            // txtThis
            // 
            this.txtThis.AcceptsReturn = true;
            this.txtThis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtThis.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtThis.Location = new System.Drawing.Point(5, 72);
            this.txtThis.Multiline = true;
            this.txtThis.Name = "txtThis";
            this.txtThis.Size = new System.Drawing.Size(165, 296);
            this.txtThis.TabIndex = 7;
            this.txtThis.Text = "";
            this.txtThis.TextChanged += new System.EventHandler(this.txtThis_TextChanged);
            this.txtThis.MouseLeave += new System.EventHandler(this.txtThis_MouseLeave);
            this.txtThis.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtThis_KeyUp);
            // 
            // dttBottom
            // 
            this.dttBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dttBottom.Location = new System.Drawing.Point(5, 368);
            this.dttBottom.Name = "dttBottom";
            this.dttBottom.Size = new System.Drawing.Size(165, 2);
            this.dttBottom.TabIndex = 31;
            this.dttBottom.TabStop = false;
            this.dttBottom.Text = "district1";
            // 
            // dttTop
            // 
            this.dttTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dttTop.Location = new System.Drawing.Point(6, 0);
            this.dttTop.Name = "dttTop";
            this.dttTop.Size = new System.Drawing.Size(164, 2);
            this.dttTop.TabIndex = 32;
            this.dttTop.TabStop = false;
            this.dttTop.Text = "district2";
            // 
            // CommentBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.Controls.Add(this.dttTop);
            this.Controls.Add(this.dttBottom);
            this.Controls.Add(this.scrollBarH);
            this.Controls.Add(this.btnDeleteComment);
            this.Controls.Add(this.PeriodBox);
            this.Controls.Add(this.ScrollBarV);
            this.Controls.Add(this.lblGapTop);
            this.Controls.Add(this.txtThis);
            this.Name = "CommentBox";
            this.Size = new System.Drawing.Size(195, 400);
            this.Load += new System.EventHandler(this.CommentBox_Load);
            this.ResumeLayout(false);

        }
		#endregion

		private void CommentBox_Load(object sender, System.EventArgs e)
		{
			// The border strips take the degree's colour, white until a degree sets it.
			dttTop.BackColor = mBorderColor;
			dttBottom.BackColor = mBorderColor;
		}


		//文本改变的时候，改变垂直滚动条的长度
		private void txtThis_TextChanged(object sender, System.EventArgs e)
		{
			SetSectionsOfScrollBarV();
		}
		//鼠标离开的时候重算滚动条长度
		private void txtThis_MouseLeave(object sender, System.EventArgs e)
		{
			// The scroll range depends on mintStringH, which is only refreshed by a paint;
			// CalculateSmoothLength forces that paint itself.
			CalculateSmoothLength();
		}

		//垂直下滚条改变内容改变
		private void ScrollBarV_geventChangedCurrentSection(object sender, System.EventArgs e)
		{
			// Scrolling moves the text box rather than its content. For example, with a range of
			// 120 and 50% passed, the offset is 60, and with lblGapTop.Bottom at 76 txtThis.Top
			// becomes 16.
			mintSmoothLengthTop = (int)(mintSmoothLength * ScrollBarV.fltSectionPassedPercent);
			txtThis.Top = lblGapTop.Bottom - mintSmoothLengthTop;
		}

		private void ScrollBarV_geventChangedCursorMoveVax(object sender, System.EventArgs e)
		{
			// Same offset as a section change, so the text follows the cursor while it is dragged.
			mintSmoothLengthTop = (int)(mintSmoothLength * ScrollBarV.fltSectionPassedPercent);
			txtThis.Top = lblGapTop.Bottom - mintSmoothLengthTop;
		}

		//删除备注
		private void btnDeleteComment_Click(object sender, System.EventArgs e)
		{
            // The event is raised only after the user answers Yes; the control itself removes
            // nothing.
            if (DialogBox.MessageBox(Component.Common.globalDefinition.Main_Warning, Component.Common.globalDefinition.Comment_Warning_Content, Common.enumDialogFormat.yesNo) == DialogResult.Yes)
			{
				if (geventDeleteComment != null)
				{
					geventDeleteComment(this,new EventArgs());
				}
			}
		}
		
		//水平移动switch
		private void scrollBarH_geventChangedCurrentSection(object sender, System.EventArgs e)
		{
			if(geventChangedComment != null)
			{
				geventChangedComment(this,new EventArgs());
			}
		}

		private void scrollBarH_geventChangedCursorMoveVax(object sender, System.EventArgs e)
		{
			if (mintScrollBarHLastSection != scrollBarH.intCurrentSection) 
			{
				if (geventChangedComment != null)
				{
					geventChangedComment(this,new EventArgs());
				}
			}
			
			// Recorded on every drag event, whether or not an event was raised.
			mintScrollBarHLastSection = scrollBarH.intCurrentSection;
		}

		//文本改变内容，改变textBox中记录文本的长度的结构
		private void txtThis_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Raised on every key release, including keys that leave the text unchanged.
			if (geventUpdateCommentInf != null)
			{
				geventUpdateCommentInf(this,new EventArgs());
			}
		}
		#region public属性

		//备注的个数
		public int intCommentSections
		{
			get
			{
				// The bar counts steps between pages, so pages = sections + 1.
				return scrollBarH.intSections + 1;
			}
			set
			{
				// Values of 1 or less give 0 sections, so the getter then returns 1. For example,
				// 3 gives 2 sections.
				if (value - 1 <= 0)
				{
					scrollBarH.intSections = 0;
				}
				else
				{
					scrollBarH.intSections = value - 1;
				}
			}
		}

		//备忘录的紧急程度
		public int intCommentDegree
		{
			get
			{
				return mintCommentDegree;
			}
			set
			{
				// Degrees 0 to 3 pick their own button images and border colour. Any other value
				// uses the disabled images and white.
				mintCommentDegree = value;
				Image img, imgFeedBack;
				switch(mintCommentDegree)
				{
					case 0:		//蓝色
						img = Component.Common.ComField.gbmpCommentDelActive0;
						imgFeedBack = Component.Common.ComField.gbmpCommentDelFeedBack0;
						mBorderColor = Color.FromArgb(16, 89, 156);
						break;

					case 1:		//黄色
						img = Component.Common.ComField.gbmpCommentDelActive1;
						imgFeedBack = Component.Common.ComField.gbmpCommentDelFeedBack1;
						mBorderColor = Color.FromArgb(255, 195, 0);
						break;

					case 2:		//浅橙色
						img = Component.Common.ComField.gbmpCommentDelActive2;
 						imgFeedBack = Component.Common.ComField.gbmpCommentDelFeedBack2;
						mBorderColor = Color.FromArgb(255, 121, 0);
						break;

					case 3:		//灰色
						img = Component.Common.ComField.gbmpCommentDelActive3;
 						imgFeedBack = Component.Common.ComField.gbmpCommentDelFeedBack3;
						mBorderColor = Color.FromArgb(99, 101, 91);
						break;

					default :
						img = Component.Common.ComField.gbmpCommentDelDisabled;
						imgFeedBack = Component.Common.ComField.gbmpCommentDelDisabled;
						mBorderColor = Color.White;
						break;

				}
				// Only 4 disables the box and paints it white; every other value re-enables both
				// the text box and the button.
				if (mintCommentDegree == 4)
				{
					//不可用状态
					txtThis.BackColor = mBorderColor;
					txtThis.Enabled = false;
					btnDeleteComment.Enabled = false;
				}
				else
				{
					txtThis.Enabled = true;
					btnDeleteComment.Enabled = true;
				}
				// The strips are recoloured here because CommentBox_Load applies the colour only
				// once.
				dttTop.BackColor = mBorderColor;
				dttBottom.BackColor = mBorderColor;

				btnDeleteComment.ActiveImage = img;
				btnDeleteComment.FeedBackImage = imgFeedBack;
				btnDeleteComment.InactiveImage = img;
				// Invalidate followed by Update repaints at once, so OnPaint uses the new
				// mBorderColor straight away.
				this.Invalidate();
				this.Update();
			}
		}

		//Comment信息内容
		public string strInf
		{
			get
			{
				return txtThis.Text;
			}
			set
			{
				// Returns the view to the top before the new text arrives; setting Text then fires
				// TextChanged, which recounts the vertical sections.
				ScrollBarV.intCurrentSection = 0;
				txtThis.Top = lblGapTop.Bottom;
				txtThis.Text = value;
				this.Invalidate();
				this.Update();
			}
		}
		//起始时间
		public string strValueStart
		{
			get
			{
				return PeriodBox.strValueStart;
			}
			set
			{
				PeriodBox.strValueStart = value;
			}
		}

		//结束时间
		public string strValueEnd
		{
			get
			{
				return PeriodBox.strValueEnd;
			}
			set
			{
				PeriodBox.strValueEnd = value;
			}
		}

		//起始日期
		public DateTime dtDayStart
		{
			get
			{
				// Stored only; nothing in this control displays or checks it.
				return mdtDayStart;
			}
			set
			{
				mdtDayStart = value;
			}
		}

		//结束日期
		public DateTime dtDayEnd
		{
			get
			{
				return mdtDayEnd;
			}
			set
			{
				mdtDayEnd = value;
			}
		}

		//当前备注在备忘录中的排序
		public int intCommentSelectedIndexBeShowInf
		{
			get
			{
				// The index of the shown comment is simply the horizontal bar's current section.
				return scrollBarH.intCurrentSection;
			}
			set
			{
				scrollBarH.intCurrentSection = value;
			}
		}

		//备注的ID
		public int intCommentID
		{
			get
			{
				return mintCommentID;
			}
			set
			{
				mintCommentID = value;
			}
		}

		#endregion

		#region 重绘背景图
		//当控件被创建后开始重绘背景
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			
			// The flag is set here and on resize and is never cleared, so every later paint
			// redraws the background.
			mbolReDrawBackground = true;
			ControlsLocation();
		}

		//当控件大小改变的时候
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			
			mbolReDrawBackground = true;
			ControlsLocation();
		}

		//释放对象
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		
		//在控件拖放的时候控件所有位置的重绘
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			Graphics g = pe.Graphics;

			//当需要重绘背景图的时候
			if (mbolReDrawBackground)
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				//画背景
				Component.Common.ComMethod.DrawFilletRectangle(g,0,0,175,scrollBarH.Top,true,true,2,mBorderColor,Color.White);

				//画连接3个图的项
				SolidBrush SBr = new SolidBrush(Color.FromArgb(148,178,214));
				// Vertical middle of scrollBarH. At the default 400 px height this is 379 + 21/2 =
				// 389. The 5-pixel square starts at 394, and the pie of diameter 10 starts at 389
				// in the control's BackColor.
				int height = scrollBarH.Top + scrollBarH.Height / 2;
				g.FillRectangle(SBr,0,height + mintGap,mintGap,mintGap);

				SBr.Color = this.BackColor;
				g.FillPie(SBr,0,height,mintGap * 2,mintGap * 2,90,104);
				SBr.Dispose();

			}

			//得到设置了文本框的字体之后，该文本框中字符需要的高度
			mintStringH = (int)g.MeasureString(txtThis.Text,txtThis.Font).Height;
		}

		//控件位置的设置
		private void ControlsLocation()
		{
			// The content column is fixed at 175 px plus the bar's width, e.g. 175 + 21 = 196.
			// lblGapTop becomes 175 - 1 - 10 = 164 wide and PeriodBox 165.
			this.Width = 175 + ScrollBarV.Width;
			//主内容最大宽度
			lblGapTop.Width = 175 - 1 - 2 * mintGap;
			//时间设置部分
			PeriodBox.Width = lblGapTop.Width + 1;
			txtThis.Width = PeriodBox.Width;
			PeriodBox.Left = mintGap;
			lblGapTop.Top = mintGap + 1;
			dttBottom.Width = PeriodBox.Width;
			dttTop.Width = PeriodBox.Width-2;
			dttTop.Top = -1;
			dttBottom.Top = this.Height - 1;

			//备注同一
			btnDeleteComment.Left = txtThis.Right + mintGap + 2;
			// Places the button 30 px above the bottom edge, e.g. 400 - 30 - 17 = 353, and the
			// vertical bar ends one gap above it at 348.
			btnDeleteComment.Top = this.Height - 30 - btnDeleteComment.Height;

			//垂直滚动条
			ScrollBarV.Left = 175;
			ScrollBarV.Top = 0;
			ScrollBarV.Height = btnDeleteComment.Top - mintGap;
			//水平滚动条
			scrollBarH.Width = ScrollBarV.Left - 2 * mintGap;
			scrollBarH.Left = mintGap;
			scrollBarH.Top = this.Height - scrollBarH.Height;
			// Each layout pass resets the text box to its unscrolled position.
			txtThis.Top = lblGapTop.Bottom;
			txtThis.Height = scrollBarH.Top - lblGapTop.Bottom;
			// This later assignment sets the strip's final place, just above the horizontal bar.
			dttBottom.Top = scrollBarH.Top - dttBottom.Height;

			// The visible text area runs from the header's bottom to the bar's top, e.g. 379 - 76
			// = 303. With a 15-pixel font height this gives 303 / 15 = 20 whole lines.
			mintDisplayLength = scrollBarH.Top - lblGapTop.Bottom;
			mintDisplaySections = mintDisplayLength / txtThis.Font.Height;
		}

		//重算文本框高度和滚动条长度
		private void CalculateSmoothLength()
		{
			// Paints first so mintStringH matches the current text, then grows the box to at least
			// the visible area. For example, a 450 px measure gives a scroll range of 147, and a
			// 200 px measure gives 303 and a range of 0.
			this.Invalidate();
			this.Update();
			txtThis.Height = mintStringH;
			if (txtThis.Height < mintDisplayLength)
			{
				txtThis.Height = mintDisplayLength;
			}
			mintSmoothLength = txtThis.Height - mintDisplayLength;
		}

		//控制垂直滚动条长度
		private void SetSectionsOfScrollBarV()
		{
			// Sections equal the lines beyond the visible count, e.g. 25 - 20 = 5. Text that fits
			// resets the box height and leaves one section.
			ScrollBarV.intSections = txtThis.Lines.Length - mintDisplaySections;
			if (txtThis.Lines.Length * txtThis.Font.Height < mintDisplayLength)
			{
				txtThis.Height = mintDisplayLength;
				ScrollBarV.intSections = 0;
			}
		}

		//没有备注时候的状态
		public void SetNoCommentInfState()
		{
			// strInf's setter also resets the vertical scroll. new DateTime(1,1,1) equals
			// DateTime.MinValue.
			this.strInf = "";
			this.strValueEnd = "";
			this.strValueStart = "";
			this.dtDayStart = new DateTime(1,1,1);
			this.dtDayEnd = new DateTime(1,1,1);
			this.scrollBarH.intSections = 0;

			mBorderColor = Color.White;
			dttTop.BackColor = mBorderColor;
			dttBottom.BackColor = mBorderColor;

			// Gives the same look as degree 4 but leaves mintCommentDegree unchanged, so
			// intCommentDegree still returns the earlier value.
			btnDeleteComment.Enabled = false;
			btnDeleteComment.ActiveImage = Component.Common.ComField.gbmpCommentDelDisabled;
			btnDeleteComment.FeedBackImage = Component.Common.ComField.gbmpCommentDelDisabled;
			btnDeleteComment.InactiveImage = Component.Common.ComField.gbmpCommentDelDisabled;

			txtThis.BackColor = mBorderColor;
			txtThis.Enabled = false;

			this.Invalidate();
			this.Update();
		}
	}
}
