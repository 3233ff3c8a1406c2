/*
 * Hosts a measurement chart with a comment bar beneath it, horizontal and vertical scroll bars
 * with zoom buttons, a new-comment button with a degree picker, and a floating info panel, and
 * keeps them in step. Scroll and zoom handlers copy the current section or zoom degree into both
 * the comment bar and the chart, and then adjust the scroll ranges. Resize runs ControlsLocation,
 * which places every child relative to the panel size, the chart's intChartLocationX and mintGap.
 * ChangePatientChartInf refreshes the comment bar and the chart, then ReSetUI rebuilds the scroll
 * ranges and reloads comment and measure data. It does this only when MeasureManager reports
 * measures.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using vallerix.AA3_0.Component;
using vallerix.AA3_0.ProjectOperation;
using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Control
{
	public class MeasurePanel : System.Windows.Forms.UserControl
	{
		private vallerix.AA3_0.Component.ScrollBar ScrollBarH;
		private vallerix.AA3_0.Component.RoundCornerButton btnHZoomOut;
		private vallerix.AA3_0.Component.RoundCornerButton btnHZoomIn;
		private vallerix.AA3_0.Component.RoundCornerButton btnVZoomIn;
		private vallerix.AA3_0.Component.RoundCornerButton btnVZoomOut;
		private vallerix.AA3_0.Component.CommentBar CommentBar;
		private vallerix.AA3_0.Component.CommentSelectBox CommentSelectBox;
		private vallerix.AA3_0.Component.RoundCornerButton btnNewComment;
		private vallerix.AA3_0.Component.MeasureChart measureChart;
		private vallerix.AA3_0.Component.ScrollBar scrollBarV;

		#region 2005/01/11
		private bool mbolDesignMode = true;
		public bool bolDesignMode
		{
			set
			{
				mbolDesignMode = value;
			}
			get
			{
				return mbolDesignMode;
			}
		}
		#endregion

		/// <summary>
		/// Pixel spacing between the chart, bars and buttons in ControlsLocation, and the left
		/// offset of btnNewComment and the degree picker.
		/// </summary>
		private const int mintGap = 2;
		private vallerix.AA3_0.Component.FilletPanel filletPanel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MeasurePanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// WinForms rejects a transparent BackColor unless SupportsTransparentBackColor and
			// UserPaint are set, so this style call must come before the next line.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MeasurePanel));
			this.ScrollBarH = new vallerix.AA3_0.Component.ScrollBar();
			this.btnHZoomOut = new vallerix.AA3_0.Component.RoundCornerButton();
			this.btnHZoomIn = new vallerix.AA3_0.Component.RoundCornerButton();
			this.btnVZoomIn = new vallerix.AA3_0.Component.RoundCornerButton();
			this.btnVZoomOut = new vallerix.AA3_0.Component.RoundCornerButton();
			this.scrollBarV = new vallerix.AA3_0.Component.ScrollBar();
			this.CommentBar = new vallerix.AA3_0.Component.CommentBar();
			this.CommentSelectBox = new vallerix.AA3_0.Component.CommentSelectBox();
			this.btnNewComment = new vallerix.AA3_0.Component.RoundCornerButton();
			this.measureChart = new vallerix.AA3_0.Component.MeasureChart();
			this.filletPanel = new vallerix.AA3_0.Component.FilletPanel();
			this.SuspendLayout();
			// 
			// ScrollBarH
			// 
			this.ScrollBarH.BackColor = System.Drawing.Color.Transparent;
			this.ScrollBarH.intCurrentSection = 0;
			this.ScrollBarH.intSections = 0;
			this.ScrollBarH.intTimerInterval = 150;
			this.ScrollBarH.Location = new System.Drawing.Point(104, 336);
			this.ScrollBarH.Name = "ScrollBarH";
			this.ScrollBarH.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.horizental;
			this.ScrollBarH.Size = new System.Drawing.Size(480, 21);
			this.ScrollBarH.TabIndex = 1;
			this.ScrollBarH.TabStop = false;
			this.ScrollBarH.Text = "scrollBar1";
			this.ScrollBarH.geventChangedCurrentSection += new System.EventHandler(this.ScrollBarH_geventChangedCurrentSection);
			this.ScrollBarH.geventChangedCursorMoveVax += new System.EventHandler(this.ScrollBarH_geventChangedCursorMoveVax);
			// 
			// btnHZoomOut
			// 
			this.btnHZoomOut.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnHZoomOut.ActiveImage")));
			this.btnHZoomOut.BackColor = System.Drawing.Color.Transparent;
			this.btnHZoomOut.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.btnHZoomOut.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnHZoomOut.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnHZoomOut.FeedBackImage")));
			this.btnHZoomOut.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnHZoomOut.InactiveImage")));
			this.btnHZoomOut.Location = new System.Drawing.Point(24, 336);
			this.btnHZoomOut.Name = "btnHZoomOut";
			this.btnHZoomOut.Size = new System.Drawing.Size(30, 16);
			this.btnHZoomOut.TabIndex = 2;
			this.btnHZoomOut.Text = "roundConnerButton1";
			this.btnHZoomOut.Click += new System.EventHandler(this.btnHZoomOut_Click);
			// 
			// btnHZoomIn
			// 
			this.btnHZoomIn.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnHZoomIn.ActiveImage")));
			this.btnHZoomIn.BackColor = System.Drawing.Color.Transparent;
			this.btnHZoomIn.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.btnHZoomIn.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnHZoomIn.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnHZoomIn.FeedBackImage")));
			this.btnHZoomIn.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnHZoomIn.InactiveImage")));
			this.btnHZoomIn.Location = new System.Drawing.Point(64, 336);
			this.btnHZoomIn.Name = "btnHZoomIn";
			this.btnHZoomIn.Size = new System.Drawing.Size(30, 16);
			this.btnHZoomIn.TabIndex = 3;
			this.btnHZoomIn.Text = "roundConnerButton2";
			this.btnHZoomIn.Click += new System.EventHandler(this.btnHZoomIn_Click);
			// 
			// btnVZoomIn
			// 
			this.btnVZoomIn.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnVZoomIn.ActiveImage")));
			this.btnVZoomIn.BackColor = System.Drawing.Color.Transparent;
			this.btnVZoomIn.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.btnVZoomIn.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnVZoomIn.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnVZoomIn.FeedBackImage")));
			this.btnVZoomIn.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnVZoomIn.InactiveImage")));
			this.btnVZoomIn.Location = new System.Drawing.Point(592, 304);
			this.btnVZoomIn.Name = "btnVZoomIn";
			this.btnVZoomIn.Size = new System.Drawing.Size(16, 30);
			this.btnVZoomIn.TabIndex = 4;
			this.btnVZoomIn.Text = "roundConnerButton3";
			this.btnVZoomIn.Click += new System.EventHandler(this.btnVZoomIn_Click);
			// 
			// btnVZoomOut
			// 
			this.btnVZoomOut.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnVZoomOut.ActiveImage")));
			this.btnVZoomOut.BackColor = System.Drawing.Color.Transparent;
			this.btnVZoomOut.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.btnVZoomOut.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnVZoomOut.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnVZoomOut.FeedBackImage")));
			this.btnVZoomOut.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnVZoomOut.InactiveImage")));
			this.btnVZoomOut.Location = new System.Drawing.Point(592, 264);
			this.btnVZoomOut.Name = "btnVZoomOut";
			this.btnVZoomOut.Size = new System.Drawing.Size(16, 30);
			this.btnVZoomOut.TabIndex = 5;
			this.btnVZoomOut.Text = "roundConnerButton4";
			this.btnVZoomOut.Click += new System.EventHandler(this.btnVZoomOut_Click);
			// 
			// scrollBarV
			// 
			this.scrollBarV.BackColor = System.Drawing.Color.Transparent;
			this.scrollBarV.Enabled = false;
			this.scrollBarV.intCurrentSection = 10;
			this.scrollBarV.intSections = 14;
			this.scrollBarV.intTimerInterval = 150;
			this.scrollBarV.Location = new System.Drawing.Point(592, 0);
			this.scrollBarV.Name = "scrollBarV";
			this.scrollBarV.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.vertical;
			this.scrollBarV.Size = new System.Drawing.Size(21, 264);
			this.scrollBarV.TabIndex = 6;
			this.scrollBarV.TabStop = false;
			this.scrollBarV.Text = "scrollBar1";
			this.scrollBarV.geventChangedCurrentSection += new System.EventHandler(this.scrollBarV_geventChangedCurrentSection);
			this.scrollBarV.geventChangedCursorMoveVax += new System.EventHandler(this.scrollBarV_geventChangedCursorMoveVax);
			// 
			// CommentBar
			// 
			this.CommentBar.AllowDrop = true;
			this.CommentBar.BackColor = System.Drawing.Color.Transparent;
			this.CommentBar.Font = vallerix.AA3_0.ProjectOperation.Argument.Arial9N;
			this.CommentBar.intCommentSelectedIndexBeShowInf = -1;
			this.CommentBar.intZoomDegree = 0;
			this.CommentBar.Location = new System.Drawing.Point(24, 304);
			this.CommentBar.Name = "CommentBar";
			this.CommentBar.Size = new System.Drawing.Size(560, 30);
			this.CommentBar.TabIndex = 9;
			this.CommentBar.Text = "commentBar1";
			this.CommentBar.geventSelectComment += new vallerix.AA3_0.Component.CommentBar.ListSelectEventHandle(this.CommentBar_geventSelectComment);
			this.CommentBar.DragEnter += new System.Windows.Forms.DragEventHandler(this.CommentBar_DragEnter);
			this.CommentBar.geventNewComment += new System.EventHandler(this.CommentBar_geventNewComment);
			// 
			// CommentSelectBox
			// 
			this.CommentSelectBox.BackColor = System.Drawing.Color.White;
			this.CommentSelectBox.Location = new System.Drawing.Point(0, 224);
			this.CommentSelectBox.Name = "CommentSelectBox";
			this.CommentSelectBox.Size = new System.Drawing.Size(18, 86);
			this.CommentSelectBox.TabIndex = 11;
			this.CommentSelectBox.Text = "commentSelectBox1";
			this.CommentSelectBox.Click += new System.EventHandler(this.CommentSelectBox_Click);
			// 
			// btnNewComment
			// 
			this.btnNewComment.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnNewComment.ActiveImage")));
			this.btnNewComment.AllowDrop = true;
			this.btnNewComment.BackColor = System.Drawing.Color.Transparent;
			this.btnNewComment.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.btnNewComment.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnNewComment.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnNewComment.FeedBackImage")));
			this.btnNewComment.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnNewComment.InactiveImage")));
			this.btnNewComment.Location = new System.Drawing.Point(0, 312);
			this.btnNewComment.Name = "btnNewComment";
			this.btnNewComment.Size = new System.Drawing.Size(17, 17);
			this.btnNewComment.TabIndex = 19;
			this.btnNewComment.Text = "mlRoundConnerButton4";
			this.btnNewComment.Click += new System.EventHandler(this.btnNewComment_Click);
			this.btnNewComment.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewComment_MouseMove);
			this.btnNewComment.MouseLeave += new System.EventHandler(this.btnNewComment_MouseLeave);
			// 
			// measureChart
			// 
			this.measureChart.BackColor = System.Drawing.SystemColors.Control;
			this.measureChart.bolShowMeasureInf = false;
			this.measureChart.bolShowVariantInf = false;
			this.measureChart.bolTrafficLight = true;
			this.measureChart.bolVariatePillar = true;
			this.measureChart.enumDrawInfStyle = vallerix.AA3_0.Component.Common.enumDrawInfStyle.Measure;
			this.measureChart.intCurrentSectionV = 2;
			this.measureChart.intSectionsDisplayV = 5;
			this.measureChart.intZoomDegree = 0;
			this.measureChart.MeasureStyle = vallerix.AA3_0.ProjectOperation.enumMeasureStyle.Manual;
			this.measureChart.Name = "measureChart";
			this.measureChart.Size = new System.Drawing.Size(584, 310);
			this.measureChart.strMeasureInf = "";
			this.measureChart.TabIndex = 20;
			this.measureChart.Text = "measureChart1";
			this.measureChart.geventVisibleChangeInfBox += new System.EventHandler(this.measureChart_geventVisibleChangeInfBox);
			this.measureChart.Font = vallerix.AA3_0.ProjectOperation.Argument.Arial9N;
			// 
			// filletPanel
			// 
			this.filletPanel.BackColor = System.Drawing.Color.White;
			this.filletPanel.bolAutoSize = false;
			this.filletPanel.bolBorder = true;
			this.filletPanel.colorBackGround = System.Drawing.Color.White;
			this.filletPanel.colorBorder = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(173)));
			this.filletPanel.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.filletPanel.intBorderSize = 1;
			this.filletPanel.Location = new System.Drawing.Point(440, 144);
			this.filletPanel.Name = "filletPanel";
			this.filletPanel.Size = new System.Drawing.Size(115, 75);
			this.filletPanel.strInf = "";
			this.filletPanel.strLabelText = "";
			this.filletPanel.TabIndex = 22;
			this.filletPanel.Visible = false;
			// 
			// MeasurePanel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                          	this.filletPanel,
			                                                          	this.CommentSelectBox,
			                                                          	this.measureChart,
			                                                          	this.btnNewComment,
			                                                          	this.CommentBar,
			                                                          	this.scrollBarV,
			                                                          	this.btnVZoomOut,
			                                                          	this.btnVZoomIn,
			                                                          	this.btnHZoomIn,
			                                                          	this.btnHZoomOut,
			                                                          	this.ScrollBarH});
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "MeasurePanel";
			this.Size = new System.Drawing.Size(616, 360);
			this.Resize += new System.EventHandler(this.MeasurePanel_Resize);
			this.ResumeLayout(false);
		}

		

		private void MeasurePanel_Resize(object sender, System.EventArgs e)
		{
			ControlsLocation();
		}


		/// <summary>
		/// The picker stays visible until CommentSelectBox_Click or the next ControlsLocation or
		/// ReSetUI call hides it.
		/// </summary>
		private void btnNewComment_Click(object sender, System.EventArgs e)
		{
			CommentSelectBox.Visible = true;
		}

		/// <summary>
		/// The button looks pushed while the pointer is over it. Once the pointer leaves with the
		/// left button held, a drag starts that carries the button's Text as text data, which
		/// CommentBar_DragEnter accepts.
		/// </summary>
		private void btnNewComment_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(btnNewComment.ClientRectangle.Contains(e.X, e.Y))
			{
				btnNewComment.ButtonState = ButtonState.Pushed;
			}
			else
			{
				btnNewComment.ButtonState = ButtonState.Normal;
				if ( e.Button == MouseButtons.Left )
				{
					btnNewComment.AllowDrop = true ;
					btnNewComment.DoDragDrop( btnNewComment.Text, DragDropEffects.Copy | DragDropEffects.Move) ;
				}
				else
				{
					btnNewComment.AllowDrop = false ;
				}
			}
		}


		private void btnNewComment_MouseLeave(object sender, System.EventArgs e)
		{
			btnNewComment.ButtonState = ButtonState.Normal;
		}


		/// <summary>
		/// With no measures it returns before setting e.Effect, so the drag effect is left as it
		/// came in. Only text data, as supplied by btnNewComment_MouseMove, is offered as Copy.
		/// </summary>
		private void CommentBar_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(!MeasureManager.HaveMeasures())
			{
				return;
			}
			if(e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
			btnNewComment.ButtonState = ButtonState.Normal;
		}


		/// <summary>
		/// Passes the chosen degree to CommentBar for the next new comment and swaps the button
		/// images to match. Degrees 0 to 3 have image sets. Any other degree still sets
		/// intNewCommentDegree but keeps the current images.
		/// </summary>
		private void CommentSelectBox_Click(object sender, EventArgs e)
		{
			CommentSelectBox.Visible = false;
			btnNewComment.ButtonState = ButtonState.Normal;
			CommentBar.intNewCommentDegree = this.CommentSelectBox.intCommentDegree;
			switch( CommentSelectBox.intCommentDegree )
			{
				case 0:
					btnNewComment.ActiveImage   = ComField.gbmpCommentActive0;
					btnNewComment.FeedBackImage = ComField.gbmpCommentFeedBack0;
					btnNewComment.InactiveImage = ComField.gbmpCommentActive0;    
					break;
				case 1:
					btnNewComment.ActiveImage   = ComField.gbmpCommentActive1;
					btnNewComment.FeedBackImage = ComField.gbmpCommentFeedBack1;
					btnNewComment.InactiveImage = ComField.gbmpCommentActive1;    
					break;
				case 2:
					btnNewComment.ActiveImage   = ComField.gbmpCommentActive2;
					btnNewComment.FeedBackImage = ComField.gbmpCommentFeedBack2;
					btnNewComment.InactiveImage = ComField.gbmpCommentActive2;    
					break;
				case 3:
					btnNewComment.ActiveImage   = ComField.gbmpCommentActive3;
					btnNewComment.FeedBackImage = ComField.gbmpCommentFeedBack3;
					btnNewComment.InactiveImage = ComField.gbmpCommentActive3;    
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// Horizontal scroll position is used as-is by both the comment bar and the chart, unlike
		/// the reversed vertical mapping.
		/// </summary>
		private void ScrollBarH_geventChangedCurrentSection(object sender, System.EventArgs e)
		{
			CommentBar.intCurrentSection = ScrollBarH.intCurrentSection;
			measureChart.intCurrentSection = ScrollBarH.intCurrentSection;
		}


		private void ScrollBarH_geventChangedCursorMoveVax(object sender, System.EventArgs e)
		{
			CommentBar.intCurrentSection = ScrollBarH.intCurrentSection;
			measureChart.intCurrentSection = ScrollBarH.intCurrentSection;
		}


		/// <summary>
		/// Raises the zoom degree by one for both views, then SetSectionsOfScrollBarH(-2) steps the
		/// position back one section. For example, degree 0 and section 10 become degree 1 and
		/// section 9.
		/// </summary>
		private void btnHZoomOut_Click(object sender, System.EventArgs e)
		{
			CommentBar.intZoomDegree += 1;
			measureChart.intZoomDegree = CommentBar.intZoomDegree;
			SetSectionsOfScrollBarH(-2);
		}


		/// <summary>
		/// Mirror of zoom out: the degree drops by one and the position moves forward one section,
		/// with no bound checked here.
		/// </summary>
		private void btnHZoomIn_Click(object sender, System.EventArgs e)
		{
			CommentBar.intZoomDegree -= 1;
			measureChart.intZoomDegree = CommentBar.intZoomDegree;
			SetSectionsOfScrollBarH(2);
		}


		/// <summary>
		/// The comment ID is not forwarded; listeners get empty EventArgs with the panel as sender.
		/// </summary>
		private void CommentBar_geventSelectComment(object sender, int ID)
		{
			if (this.geventSelectComment != null)
				this.geventSelectComment(this, new System.EventArgs());
		}

		#region 2005/04/28 for decoment
		public event System.EventHandler geventSelectComment;
		#endregion

		private void CommentBar_geventNewComment(object sender, System.EventArgs e)
		{
			if (this.geventNewComment != null)
			{
				this.geventNewComment(this, EventArgs.Empty);
			}
		}
		public event System.EventHandler geventNewComment;
		

        /// <summary>
        /// ControlsLocation aligns the comment bar and horizontal zoom buttons to this chart
        /// offset.
        /// </summary>
        public int intChartLocationX
        {
            get
            {
                return this.measureChart.intChartLocationX;
            }
        }
		
		/// <summary>
		/// The vertical bar counts opposite to the chart: chart section = intSections − scroll
		/// position, clamped at 0. With 14 sections and position 10 the chart gets 4; position 16
		/// would give −2, stored as 0.
		/// </summary>
		private void scrollBarV_geventChangedCurrentSection(object sender, System.EventArgs e)
		{
			this.measureChart.intCurrentSectionV = this.scrollBarV.intSections - this.scrollBarV.intCurrentSection;
			if ( measureChart.intCurrentSectionV < 0 )
			{
				measureChart.intCurrentSectionV = 0;
			}
		}


		private void scrollBarV_geventChangedCursorMoveVax(object sender, System.EventArgs e)
		{
			this.measureChart.intCurrentSectionV = this.scrollBarV.intSections - this.scrollBarV.intCurrentSection;
			if ( measureChart.intCurrentSectionV < 0 )
			{
                measureChart.intCurrentSectionV = 0;
			}
		}


		/// <summary>
		/// Shows two more vertical sections, so the scroll range shrinks by two. For example, with
		/// 20 sections, displaying 5 becomes 7 and the range drops from 15 to 13. The chart section
		/// then steps down one if above 0.
		/// </summary>
		private void btnVZoomOut_Click(object sender, System.EventArgs e)
		{
			this.measureChart.intSectionsDisplayV += 2;
			scrollBarV.intSections = measureChart.intSectionsV - measureChart.intSectionsDisplayV;	
			if(measureChart.intCurrentSectionV  > 0)
			{
				measureChart.intCurrentSectionV -= 1;
			}
		}


		/// <summary>
		/// Shows two fewer vertical sections, growing the range by two, and steps the chart section
		/// up one while below the new range; no lower limit on intSectionsDisplayV is checked here.
		/// </summary>
		private void btnVZoomIn_Click(object sender, System.EventArgs e)
		{
			measureChart.intSectionsDisplayV -= 2;
			scrollBarV.intSections = measureChart.intSectionsV - measureChart.intSectionsDisplayV;	
			if(measureChart.intCurrentSectionV < scrollBarV.intSections)
			{
				measureChart.intCurrentSectionV += 1;
			}
		}

        /// <summary>
        /// True exactly when MeasureManager reports no measures.
        /// </summary>
        public bool bolNoMeasure
		{
			get
			{
                if (!MeasureManager.HaveMeasures())
                {
                    return true;
                }
			    return false;
			}
		}
  
		public bool bolVariatePillar
		{
			set
			{
				measureChart.bolVariatePillar = value;
			}
			get
			{
				return measureChart.bolVariatePillar;
			}
		}

		public bool bolTrafficLight
		{
			get
			{
				return measureChart.bolTrafficLight;
			}
			set
			{
				measureChart.bolTrafficLight = value;
			}
		}

		/// <summary>
		/// After the chart takes the new style, the vertical range and reversed position are
		/// rebuilt from its intSectionsV and intCurrentSectionV.
		/// </summary>
		public enumMeasureStyle MeasureStyle
		{
			get
			{
				return measureChart.MeasureStyle;
			}
			set
			{
				// Setting the same style returns early, so the scroll range is not recomputed. The
				// day bar keeps the chart's days: the style does not change them.
				if (this.measureChart.MeasureStyle == value)
				{
					return;
				}
				else
				{
					measureChart.MeasureStyle = value;
					this.scrollBarV.intSections = this.measureChart.intSectionsV - this.measureChart.intSectionsDisplayV;
					this.scrollBarV.intCurrentSection = this.scrollBarV.intSections - this.measureChart.intCurrentSectionV;
				}
			}
		}
		#region 2005/04/28 for decoment

		public int intCommentSelectedIndexBeShowInf
		{
			get
			{
				return this.CommentBar.intCommentSelectedIndexBeShowInf;
			}
			// Assigning also reloads and repaints the comment bar through ReSetCommentBar.
			set
			{
				this.CommentBar.intCommentSelectedIndexBeShowInf = value;
 
				this.ReSetCommentBar();
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here; child controls are disposed by
			// base.Dispose.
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
		/// Steps depend on earlier ones: chart width feeds the comment bar and ScrollBarH widths,
		/// chart height sets CommentBar.Top, and the vertical zoom buttons stack up from
		/// CommentBar.Top. At 616x360, the chart is 593x307, ScrollBarH.Top is 339, btnVZoomIn.Top
		/// is 305, btnVZoomOut.Top is 273 and scrollBarV.Height is 271.
		/// </summary>
		private void ControlsLocation()
		{
			// The panel's BackColor, Transparent after construction, is copied to the chart.
			this.measureChart.BackColor = this.BackColor;
			this.CommentSelectBox.Visible = false;
				
			//scrollBarV
			this.measureChart.Left = 0;
			this.measureChart.Width = this.Width - this.scrollBarV.Width - mintGap;
			this.scrollBarV.Left       = this.Width - this.scrollBarV.Width;
			this.btnVZoomOut.Left = this.scrollBarV.Left + mintGap;
			this.btnVZoomIn.Left  = this.btnVZoomOut.Left;

			//CommentBar & scrollBarH
			this.CommentBar.Left       = measureChart.intChartLocationX;
			this.CommentBar.Width      = this.measureChart.Width - this.measureChart.intChartLocationX;
			this.btnHZoomOut.Left = measureChart.intChartLocationX;
			this.btnHZoomIn.Left  = this.btnHZoomOut.Right + mintGap;
			this.ScrollBarH.Left  = this.btnHZoomIn.Right + mintGap;
			this.ScrollBarH.Width = this.measureChart.Width - this.ScrollBarH.Left - mintGap;
			
			//btnNewComment
			this.btnNewComment.Left   = mintGap; 
			this.CommentSelectBox.Left   = mintGap;

			//measureChart
			this.measureChart.Top = 0;
			this.measureChart.Height = this.Height - this.ScrollBarH.Height - this.CommentBar.Height - mintGap;

			//commnetBar
			this.CommentBar.Top        = this.measureChart.Bottom;
			//scrollBarH
			this.ScrollBarH.Top = this.Height - this.ScrollBarH.Height;
			this.btnHZoomOut.Top = this.ScrollBarH.Top + mintGap;
			this.btnHZoomIn.Top  = this.btnHZoomOut.Top;

			//scrollBarV
			this.scrollBarV.Top = 0;
			btnVZoomIn.Top   = this.CommentBar.Top - mintGap;
			btnVZoomOut.Top  = this.btnVZoomIn.Top - this.btnVZoomOut.Height - mintGap;
			this.scrollBarV.Height = this.btnVZoomOut.Top - mintGap;

			//btnNewComment
			this.btnNewComment.Top    = this.measureChart.Bottom + 6; 
			this.CommentSelectBox.Top    = this.btnNewComment.Top - this.CommentSelectBox.Height;
		}


		/// <summary>
		/// The growth is halved with integer division, so ±2 moves one section and 0 only re-syncs
		/// the comment bar and chart to the scroll bar.
		/// </summary>
		private void SetSectionsOfScrollBarH(int intSectionGrowth)
		{
			intSectionGrowth = intSectionGrowth/2;
			this.ScrollBarH.intCurrentSection += intSectionGrowth;
			this.CommentBar.intCurrentSection = ScrollBarH.intCurrentSection;
			measureChart.intCurrentSection = ScrollBarH.intCurrentSection;		
		}


		/// <summary>
		/// The comment bar and chart reload first because ReSetUI then reads their section counts.
		/// </summary>
		public void ChangePatientChartInf()
		{
			CommentBar.ChangePatientChartInf();
			measureChart.ChangePatientChartInf();
			ReSetUI();
		}

		/// <summary>
		/// With no measures, both scroll ranges become 0, the comment button gets the disabled
		/// image, and it returns before reloading any data. Otherwise the vertical range is
		/// intSectionsV − 4 with the chart at section 4; for example, 18 sections give range 14 and
		/// scroll position 10. Horizontally it starts 13 sections before the end.
		/// </summary>
		private void ReSetUI()
		{
			this.CommentSelectBox.Visible = false;
			
			this.btnVZoomOut.Enabled = MeasureManager.HaveMeasures();
			this.btnVZoomIn.Enabled  = MeasureManager.HaveMeasures();
			this.btnHZoomOut.Enabled = MeasureManager.HaveMeasures();
			this.btnHZoomIn.Enabled  = MeasureManager.HaveMeasures();

			if(!MeasureManager.HaveMeasures())
			{
				ScrollBarH.intSections = 0;
				scrollBarV.intSections = 0;
				btnNewComment.ActiveImage   = ComField.gbmpCommentDisabled;
				btnNewComment.FeedBackImage = ComField.gbmpCommentDisabled;
				btnNewComment.InactiveImage = ComField.gbmpCommentDisabled;   
				return;
			}
			
			
			ScrollBarH.intSections      = CommentBar.intSections -  CommentBar.intSectionsDisplay;
			scrollBarV.intSections      = measureChart.intSectionsV - 4;
			measureChart.intCurrentSectionV = 4;							
			scrollBarV.intCurrentSection = scrollBarV.intSections - measureChart.intCurrentSectionV;		
			ScrollBarH.intCurrentSection = ScrollBarH.intSections - 13;					 
			CommentBar.intCurrentSection = ScrollBarH.intCurrentSection;

			btnNewComment.ActiveImage   = ComField.gbmpCommentActive0;
			btnNewComment.FeedBackImage = ComField.gbmpCommentFeedBack0;
			btnNewComment.InactiveImage   = ComField.gbmpCommentFeedBack0;    
		
			ImportToCommentBarArray();

			// The chart's displayed day range is copied from the comment bar before measures
			// reload, so both views cover the same days.
			measureChart.dtBarDayDisplayStart = CommentBar.dtBarDayDisplayStart;
			measureChart.dtBarDayDisplayEnd   = CommentBar.dtBarDayDisplayEnd;			
			ImportToMeasureChartArray();

			SetSectionsOfScrollBarH(0);
		}

		private void ImportToCommentBarArray()
		{
			CommentManager.ReSetCommentManager();
		}

		private void ImportToMeasureChartArray()
		{
            MeasureManager.ReSetMeasureManager();
		}

		/// <summary>
		/// Invalidate followed by Update repaints the comment bar at once instead of waiting for
		/// the next paint message.
		/// </summary>
		public void ReSetCommentBar()
		{
			ImportToCommentBarArray();
			CommentBar.Invalidate();
			CommentBar.Update();
		}

		/// <summary>
		/// The info box is hidden first, then shown at the chart's box coordinates with the chart's
		/// text when the flag for the current style is set. It is 75 pixels high in Measure style
		/// and 45 in any other style.
		/// </summary>
		private void measureChart_geventVisibleChangeInfBox(object sender, System.EventArgs e)
		{
			this.filletPanel.Visible = false;
			if (measureChart.enumDrawInfStyle == enumDrawInfStyle.Measure)
			{
				if ( measureChart.bolShowMeasureInf )
				{
					this.filletPanel.Left = this.measureChart.intInfBoxX;
					this.filletPanel.Top = this.measureChart.intInfBoxY;
					this.filletPanel.strInf = this.measureChart.strMeasureInf;
					this.filletPanel.Width = 115;
					this.filletPanel.Height = 75;
					this.filletPanel.Visible = true;
				}
				else
				{
					this.filletPanel.Visible = false;
				}
			}
			else
			{
				if(measureChart.bolShowVariantInf)
				{
					this.filletPanel.Left = this.measureChart.intInfBoxX;
					this.filletPanel.Top = this.measureChart.intInfBoxY;
					this.filletPanel.strInf = this.measureChart.strMeasureInf;
					this.filletPanel.Width = 115;
					this.filletPanel.Height = 45;
					this.filletPanel.Visible = true;
				}
				else
				{
					this.filletPanel.Visible = false;
				}
			}
		}

        
	}
}
