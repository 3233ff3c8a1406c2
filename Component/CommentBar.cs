/*
 * Draws a 30-pixel date strip with day numbers, month or year labels, and a rounded bar for each
 * comment from its start day to its end day. Users create comments by drag-and-drop and resize
 * them by dragging a bar's 3-pixel edges. SetMeasureAndBarDay derives the whole date range and a
 * default visible window; ScrollSection turns the offset, zoom steps or a patient change into the
 * visible window and the column width that every pixel/date conversion uses. Painting and hit
 * tests walk CommentManager.arryComments and write each visited comment into Argument.gComment. A
 * press picks a grip or bar, moves track the cursor while held, and the release writes the new
 * date back and raises the events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using vallerix.AA3_0.ProjectOperation;
using vallerix.AA3_0.Component.Common;

using BelriDex;

namespace vallerix.AA3_0.Component
{
	public class CommentBar : System.Windows.Forms.Control
	{
		public delegate void ListSelectEventHandle(object sender, int ID);
		/// <summary>
		/// Raised with the list index of a comment when its bar is clicked or after one of its
		/// grips is released.
		/// </summary>
		public event ListSelectEventHandle geventSelectComment;
		public event System.EventHandler geventNewComment;
		public event System.EventHandler geventChangeCommentDate;		//去除DRAG操作之后触发，产生新的开始、或者结束日期事件

		/// <summary>
		/// Default window set by SetMeasureAndBarDay: the thirteen days before the last transfer
		/// through the transfer day; ScrollSection restores it after ChangePatientChartInf.
		/// </summary>
		private System.DateTime mdtBarDayDisplayStart0, mdtBarDayDisplayEnd0;
		private System.Drawing.Font mfontTemp = Argument.Arial85N;

		private int mintSections;						//得到全部曲线日期天数
		private int mintCurrentSection = 1;				//图表所显示开始日期的偏移天数
		private bool mbolChangePatient;					//记录是否是换病人操作
		private CommentBarState mState;

		/// <summary>
		/// Static, so every CommentBar instance shares the range and the window; intDays holds Tail
		/// minus Head in whole days, so a window covers intDays + 1 columns.
		/// </summary>
		private static StageInf RangeStage;				//Bar上全部曲线的日期范围
		private static StageInf DisplayStage;			//Bar上所显示的日期

		/// <summary>
		/// ScrollSection compares it with mintZoomDegree2: a larger value than last time widens the
		/// window by a day at each end, a smaller one narrows it by a day at each end.
		/// </summary>
		public int mintZoomDegree;
		private int mintZoomDegree2;

		/// <summary>
		/// ScrollSection recomputes the day width as Width / (DisplayStage.intDays + 1) once the
		/// control exists, e.g. 462 / 14 = 33.
		/// </summary>
		private int mintGraduationDayW	= 33,			//记录每个日期的宽度

			mintGraduationMonthW = 0,		//记录月份的宽度
			mintGraduationYearW	 = 0;		//记录年的宽度
		private const int mintGraduationMonthY = 16;	//记录月份的纵坐标
		private System.Drawing.Point mpntCursorPos = new System.Drawing.Point(0);
		private int mintCommentSelectedIndex = -1;
		private int mintCommentSelectedIndexBeShowInf = -1;
		private int mintCommentBordSize = 1;
		private System.Drawing.Color mclrComment = Color.FromArgb(16,89,156);
		
		/// <summary>
		/// Recomputed on each paint: true only while a day column is wider than the label "29";
		/// while false, day numbers and bars are not drawn and the mouse handlers return at once.
		/// </summary>
		private bool mbolGraduationAndCommentThumb = true;	// 判断是否可以绘刻度线，，可以绘，就可以绘批注图标
		/// <summary>
		/// Set by a drop; the next mouse move consumes it and creates the comment on the day under
		/// the cursor.
		/// </summary>
		private bool mbolNewCommentThumb;					// 接受新创建批注图标事件，产生一个可以显示的图标
		private bool mbolGraduationMonth;
		private bool mbolGraduationYear;

		private const int mintDefaultDaysDisplay = 13;		//默认显示的符合日期范围的记录数
		private const int mintDefaultDaysBlankFront = 1;
		/// <summary>
		/// Padding after the last transfer at the range's end; it also pushes the range's head
		/// earlier when the measurements span 13 days or fewer.
		/// </summary>
		private const int mintDefaultDaysBlankBehind = 12;
		private const int mintDaysUnline = 6;

		private int mintNewCommentDegree;
		private int mintDragCommentLeft;
		private int mintDragCommentRight;

		private TimeSpan mtsn;								// 局部变量，日期比较

		public CommentBar()
		{
			this.SetStyle(ControlStyles.UserPaint 
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.Font = Argument.Arial9N;
			this.BackColor = System.Drawing.Color.Transparent;
		}

		private void InitializeComponent()
		{
		}

		public DateTime dtBarDayDisplayStart
		{
			get
			{
				return DisplayStage.Head;
			}
		}
		public DateTime dtBarDayDisplayEnd
		{
			get
			{
				return DisplayStage.Tail;
			}
		}
		//设置当前日期，表示日期的偏移位置
		public int intCurrentSection
		{
			// Only a changed value reruns ScrollSection, which puts the window's head that many
			// days after RangeStage.Head.
			set
			{

				if (mintCurrentSection != value)
				{
					mintCurrentSection = value;
					ScrollSection();
				}
			}
		}
		public int intSections
		{
			get
			{
				return mintSections;
			}
		}
		public int intSectionsDisplay
		{
			get
			{
				return DisplayStage.intDays;
			}
		}
		public int intZoomDegree
		{
			get
			{
				return mintZoomDegree;
			}
			set
			{
				// Narrowing stops once the window spans 2 days or fewer (Tail minus Head);
				// widening is still allowed.
				if (DisplayStage.intDays <= 2 && mintZoomDegree > value)	//小于两天不再放大
				{
					return;
				}
				mintZoomDegree = value;
				// ScrollSection must run before mintZoomDegree2 takes the new value, because it
				// reads the difference between the two to choose widening or narrowing.
				if (mintZoomDegree != mintZoomDegree2)
				{
					ScrollSection();
					mintZoomDegree2 = mintZoomDegree;
				}
			}
		}
		
		public CommentBarState State
		{
			set
			{
				// Resets the offset to 0 without calling ScrollSection, so the window moves only
				// at the next scroll or resize.
				mState = value;
				if (value == CommentBarState.Normal)

				{
					mintCurrentSection = 0;
				}
			}
		}

		/// <summary>
		/// New comment degree;
		/// </summary>
		public int intNewCommentDegree
		{
			set{mintNewCommentDegree = value;}
		}
		/// <summary>
		///  当前所选择要显示的批注信息在绘图的下标
		/// </summary>
		public int intCommentSelectedIndexBeShowInf
		{
			// Index of the comment drawn with a 2-pixel border; -1 means unset, and OnPaint then
			// picks the last comment.
			get
			{return this.mintCommentSelectedIndexBeShowInf;}
			set
			{mintCommentSelectedIndexBeShowInf = value;}
		}
		
		protected override void OnCreateControl()
		{
			CalculateLocation();
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);

			CalculateLocation();
			Invalidate();
			Update();
		}
		
		protected override void OnDragEnter(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text)) 
			{
				e.Effect = DragDropEffects.Copy;
				// The dragged text is stored as the control's Text; OnDragDrop does not read it.
				Text = e.Data.GetData(DataFormats.Text).ToString();
			} 
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
		
		protected override void OnDragDrop(DragEventArgs e)
		{
			// No comment is created without measurements or while bars are hidden; otherwise
			// creation waits for the next OnMouseMove, whose e.X is in control coordinates,
			// whereas DragEventArgs carries screen coordinates.
			if (!MeasureManager.HaveMeasures())
			{
				mbolNewCommentThumb = false;
				return;
			}
			if (this.mbolGraduationAndCommentThumb)
			{
				mbolNewCommentThumb = true;
			}
			else
			{
				mbolNewCommentThumb = false;
			}
		}
		//鼠标移动,调整批注图标
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!mbolGraduationAndCommentThumb)
			{
				return;
			}
			// A pending drop becomes a one-day comment with the degree last given through
			// intNewCommentDegree and empty text; it is filled into Argument.gCommentTemp and
			// saved as a new record, and the move ends there.
			if (this.mbolNewCommentThumb)
			{
				mbolNewCommentThumb = false;
				Argument.gCommentTemp.CommentID = CommentManager.NewCommentID();
				Argument.gCommentTemp.DayStart = GetDateFromX(e.X);
				Argument.gCommentTemp.DayEnd = Argument.gCommentTemp.DayStart;
				Argument.gCommentTemp.Degree = mintNewCommentDegree;
				Argument.gCommentTemp.Inf = "";
				CommentManager.SaveDatabase(enumSaveStyle.NewSave);
				if (this.geventNewComment != null)
				{
					this.geventNewComment(this,EventArgs.Empty);
				}
				Invalidate();Update();return;
			}
			if (this.mintCommentSelectedIndex > -1)
			{
				this.mintDragCommentLeft = GetXFromDate(Argument.gComment.DayStart);
				this.mintDragCommentRight = GetXFromDate(Argument.gComment.DayEnd) + mintGraduationDayW;
			}			
			if (e.Button == MouseButtons.Left)
			{
				// While a grip is held only the cursor position changes; the comment's dates stay
				// untouched until OnMouseUp converts mpntCursorPos.X.
				if (mState == CommentBarState.DragLeftGrip || mState == CommentBarState.DragRightGrip)
				{
					Cursor = Cursors.SizeWE;
					mpntCursorPos.X = e.X;
					Text =this.mintCommentSelectedIndex.ToString();

					Argument.gCommentTemp = (CommentInf)CommentManager.arryComments[this.mintCommentSelectedIndex];
					if (Argument.gCommentTemp.DayStart > Argument.gCommentTemp.DayEnd)
					{
						Argument.gCommentTemp.DayStart = Argument.gCommentTemp.DayEnd;
					}
					// Keeps the bar at least one column wide: a left edge stops at the start of
					// DayEnd's column, a right edge at the end of DayStart's column; with DayStart
					// at x 66 and 33-pixel columns, the right edge stops at 99.
					if (mState == CommentBarState.DragLeftGrip && mpntCursorPos.X > GetXFromDate(Argument.gCommentTemp.DayEnd))
					{
						mpntCursorPos.X = GetXFromDate(Argument.gCommentTemp.DayEnd);
					}
					if (mState == CommentBarState.DragRightGrip && mpntCursorPos.X < GetXFromDate(Argument.gCommentTemp.DayStart)+this.mintGraduationDayW)
					{
						mpntCursorPos.X = GetXFromDate(Argument.gCommentTemp.DayStart)+this.mintGraduationDayW;
					}
					
					Invalidate();Update();
				}
			}
			// These hit tests run on every move and overwrite Argument.gComment with the comments
			// they visit.
			if (InLeftGrip(e.X,e.Y,false) || InRightGrip(e.X,e.Y,false))
			{
				Cursor = Cursors.SizeWE;
			}
			else
			{
				Cursor = Cursors.Default;
			}
		}
		//鼠标按下
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Cleared on every press, so a click outside all bars leaves nothing selected for
			// dragging or special drawing.
			mintCommentSelectedIndex = -1;
			if (!mbolGraduationAndCommentThumb)
			{
				return;
			}
			// A grip released without a move keeps the edge where it was pressed.
			mpntCursorPos.X = e.X;
			// The right grip is tested first, then the left, then the body, so a grip wins where
			// it overlaps a bar; a grip press selects the comment for dragging but does not change
			// the highlighted one.
			if (InRightGrip(e.X,e.Y,true))
			{
				mState = CommentBarState.DragRightGrip;
				return;
			}
			if (InLeftGrip(e.X,e.Y,true))
			{
				mState = CommentBarState.DragLeftGrip;
				return;
			}
			if (InArea(e.X,e.Y,true))
			{
				mState = CommentBarState.SelectItem;
				if (this.geventSelectComment != null)
				{
					// InArea has just set both the selected and the highlighted index to the hit
					// comment.
					this.geventSelectComment(this,mintCommentSelectedIndex);
				}
				Invalidate();Update();
			}
		}
		//鼠标弹起，释放批注图标
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Without a drag the two are the same; a drag snapshots its own comment below, so the
			// date-change event fires only when the drag really moved the start or end.
			Argument.gComment2 = Argument.gComment;
			if (!mbolGraduationAndCommentThumb)
			{
				return;
			}
			if (mState == CommentBarState.DragLeftGrip)
			{
				mState = CommentBarState.ReleaseLeftGrip;

				Argument.gComment = (CommentInf)CommentManager.arryComments[this.mintCommentSelectedIndex];
				Argument.gComment2 = Argument.gComment;
				// Adding half a column snaps the left edge to the nearest column boundary: with
				// 33-pixel columns, a cursor at 50 gives 66 / 33 = day 2, whose column starts at
				// 66.
				Argument.gComment.DayStart = GetDateFromX(mpntCursorPos.X+mintGraduationDayW/2);
				CommentManager.arryComments[this.mintCommentSelectedIndex] = Argument.gComment;
				if (this.geventSelectComment != null)
				{
					this.geventSelectComment(this,mintCommentSelectedIndex);
				}
				Invalidate();Update();
			}
			if (mState == CommentBarState.DragRightGrip)
			{
				mState = CommentBarState.ReleaseRightGrip;

				Argument.gComment = (CommentInf)CommentManager.arryComments[this.mintCommentSelectedIndex];
				Argument.gComment2 = Argument.gComment;
				// Subtracting half a column maps the right edge back into the last covered day.
				// With 33 px columns, a cursor at 99 gives 83 / 33 = day 2, whose column ends at
				// 99.
				Argument.gComment.DayEnd = GetDateFromX(mpntCursorPos.X-mintGraduationDayW/2);
				CommentManager.arryComments[this.mintCommentSelectedIndex] = Argument.gComment;
				if (this.geventSelectComment != null)
				{
					this.geventSelectComment(this,mintCommentSelectedIndex);
				}
				Invalidate();Update();
			}
			if (Argument.gComment.DayStart != Argument.gComment2.DayStart || Argument.gComment.DayEnd != Argument.gComment2.DayEnd)
			{
				if (this.geventChangeCommentDate != null)
				{
					this.geventChangeCommentDate(this,new EventArgs());
				}
			}
		}
		//绘图
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			SolidBrush br=new SolidBrush(Color.White);
			
			// The green rounded outline is drawn first, then white 5-pixel squares cover the two
			// top corners.
			ComMethod.DrawFilletRectangle(g,Width,Height,false,Color.Green);
			g.FillRectangle(br,-1,-1,5,5);
			g.FillRectangle(br,Width-5,-1,Width,5);
			mfontTemp = Argument.Arial85N;	//8.5
			int intDayLabelWidth;
			intDayLabelWidth = (int)g.MeasureString("29",mfontTemp).Width;

			this.mbolGraduationAndCommentThumb = false;
			mbolGraduationMonth = false;
			mbolGraduationYear = false;

			if (this.mintGraduationDayW > intDayLabelWidth)
			{
				this.mbolGraduationAndCommentThumb = true;
			}
			
			// With no measurements, or an SPO2 style without FEV1, only the background is drawn.
			if (!MeasureManager.HaveMeasures() || Argument.gMeasureStyle.Inf == enumMeasureStyle.SPO2 && !Argument.gbolHaveFEV1)
			{return;}

			DrawGraduation(g);
			// An unset highlight falls back to the last comment; with an empty list it stays -1.
			if (this.mintCommentSelectedIndexBeShowInf == -1)
			{
				this.mintCommentSelectedIndexBeShowInf = CommentManager.arryComments.Count - 1;
			}
			if (this.mbolGraduationAndCommentThumb)
			{
				DrawCommentThumbs(g);
			}
		}
		private void CalculateLocation()
		{
			// The height is fixed; day numbers sit at y 1 and the month or year row at y 16.
			Height = 30;

			ScrollSection();
		}
		public void SetMeasureAndBarDay()
		{
			if (!MeasureManager.HaveMeasures())
			{return;}
			// The last entry in TransferManager.arryTransfers is taken as the transfer day.
			TransferManager.ReadTransfers();
			Argument.gTransfer = (TransferInf)TransferManager.arryTransfers[TransferManager.arryTransfers.Count-1];
			mtsn = Argument.gTransfer.DayTransfer - MeasureManager.mdtMeasureDayStart;
			// Example: measurements from Jan 1 with transfer Jan 20 give 19 > 13, Head Dec 31,
			// Tail Feb 1, 32 days; transfer Jan 5 gives 4, Head Jan 1 minus (1 + 12 − 4) = Dec 23,
			// Tail Jan 17, 25 days.
			if(mtsn.Days > mintDefaultDaysDisplay)
			{
				RangeStage.Head = MeasureManager.mdtMeasureDayStart.AddDays(-1);
			}
			else
			{
				RangeStage.Head = MeasureManager.mdtMeasureDayStart.AddDays(-1-(mintDefaultDaysBlankBehind-mtsn.Days));
			}
			RangeStage.Tail = Argument.gTransfer.DayTransfer.AddDays(mintDefaultDaysBlankBehind);
			mtsn=RangeStage.Tail - RangeStage.Head;
			RangeStage.intDays = mtsn.Days;
			mdtBarDayDisplayStart0 = Argument.gTransfer.DayTransfer.AddDays(-mintDefaultDaysDisplay);
			mdtBarDayDisplayEnd0 = Argument.gTransfer.DayTransfer;
			DisplayStage.Head = mdtBarDayDisplayStart0;
			DisplayStage.Tail = mdtBarDayDisplayEnd0;
			
			ScrollSection();
		}

		private void ScrollSection()
		{
			if (!MeasureManager.HaveMeasures())
			{return;}
			// mintSections counts the range's days inclusively.
			mtsn = RangeStage.Tail - RangeStage.Head;
			mintSections = mtsn.Days+1;
			// A patient change restores the default window; an unchanged zoom slides the window to
			// mintCurrentSection days after RangeStage.Head, keeping its length (head Dec 31,
			// offset 3, 13 days → Jan 3 to Jan 16); otherwise the window grows or shrinks by a day
			// at each end.
			if (this.mbolChangePatient)
			{
				DisplayStage.Head = this.mdtBarDayDisplayStart0.Date;
				DisplayStage.Tail = this.mdtBarDayDisplayEnd0.Date;
			}
			else if (mintZoomDegree == mintZoomDegree2)
			{
				DisplayStage.Head = RangeStage.Head.AddDays(mintCurrentSection).Date;
				DisplayStage.Tail = RangeStage.Head.AddDays(mintCurrentSection + DisplayStage.intDays).Date;
			}
			else if (mintZoomDegree > mintZoomDegree2)
			{
				DisplayStage.Head = DisplayStage.Head.AddDays(-1).Date;
				DisplayStage.Tail = DisplayStage.Tail.AddDays(+1).Date;
			}
			else
			{
				DisplayStage.Head = DisplayStage.Head.AddDays(+1).Date;
				DisplayStage.Tail = DisplayStage.Tail.AddDays(-1).Date;
			}			
			// The patient-change flag is used once; the next call scrolls normally.
			this.mbolChangePatient = false;

			mtsn = DisplayStage.Tail - DisplayStage.Head;
			DisplayStage.intDays = mtsn.Days;
			// Before the control is created the width keeps its last value, 33 at first.
			if (this.Created)
			{
				this.mintGraduationDayW = Width / (DisplayStage.intDays + 1);
			}
			Invalidate();Update();
		}

		private void DrawGraduation(Graphics g)
		{
			mfontTemp = Argument.Arial85N;	//得到最小的日期的Font

			DateTime dtd;
			
			string tmpstr;
			int daysection;
			int tmpwidth = 0;
			string tmpYm = "";
			int tmpx = 0;
			int intPreviousMonthX = 0;
			this.mintGraduationMonthW = 0;
			this.mintGraduationYearW = 0;

			dtd  = DisplayStage.Head;
			mtsn = DisplayStage.Tail - DisplayStage.Head;
			bool bolMonthLabels = true, bolLeftMonthLabel = false, bolYearLabels = false;
			int intMonthStarts = 0;		//月的个数
			DateTime dtmonth = DisplayStage.Head;
			// Year of the days at the left edge, drawn at x 0 once year labels take over.
			DateTime dtyear = DisplayStage.Head;
			// Covers intDays + 2 days, one more than the intDays + 1 columns that fit across the
			// width.
			for (int i=0;i<mtsn.Days+2;i++)
			{
				tmpstr = dtd.Day.ToString();
				if (this.mbolGraduationAndCommentThumb)					//此函数还表示刻度线和批注条是否显示显示
				{
					// Weekend days are drawn bold.
					if (dtd.DayOfWeek == DayOfWeek.Saturday || dtd.DayOfWeek == DayOfWeek.Sunday)
					{
						mfontTemp = Argument.Arial9B;
					}
					else
					{
						mfontTemp = Argument.Arial9N;
					}
					daysection = (int)g.MeasureString(tmpstr, mfontTemp).Width;
					// Each day number starts half a column into its column, less half its own
					// measured width.
					tmpwidth = i*mintGraduationDayW+BirdMath.RoundUp(mintGraduationDayW/2d)-(int)Math.Floor(daysection/2m);

					g.DrawString(tmpstr, mfontTemp, new SolidBrush(ForeColor), tmpwidth, 1);
				}
				mfontTemp = Argument.Arial9N;
				int intMonthLabelWidth;

				intMonthLabelWidth = (int)g.MeasureString("November 2003",mfontTemp).Width;
				// This first pass only decides the labels: two month starts closer together than a
				// long month label switch to year labels for good, and a first month start far
				// enough from the left edge also labels the previous month at x 0.
				if (tmpstr == "1")
				{
					tmpx = i*mintGraduationDayW;
					intMonthStarts++;
					if (intPreviousMonthX > 0 && tmpx - intPreviousMonthX < intMonthLabelWidth)
					{
						bolMonthLabels = false;
					}
					if (bolMonthLabels == false)
					{
						bolYearLabels = true;
						if (dtd.Month == 1)
						{
							tmpstr = dtd.Year.ToString();
							g.DrawString(tmpstr, mfontTemp, new SolidBrush(ForeColor), tmpx,mintGraduationMonthY);
						}
					}
					else
					{
						if (tmpx > intMonthLabelWidth && intMonthStarts == 1)
						{
							bolLeftMonthLabel = true;
							dtmonth = dtd.AddMonths(-1);
						}
					}
					intPreviousMonthX = tmpx;

				}
				dtd = dtd.AddDays(1);
			}
			mfontTemp = Argument.Arial9N;
			dtd  = DisplayStage.Head;
			// Draws "<month name>  <year>" at each 1st in view.
			if (bolMonthLabels)
			{
				for (int i=0;i<mtsn.Days+2;i++)
				{
					tmpstr = dtd.Day.ToString();
					
					if (tmpstr == "1")
					{
						tmpYm = BirdDateTime.DateTimeFormat(dtd, "MMMM") + "  " + dtd.Year.ToString();
						tmpx = i * mintGraduationDayW;
						g.DrawString(tmpYm, mfontTemp,new SolidBrush(ForeColor), tmpx, mintGraduationMonthY);
					}
					dtd = dtd.AddDays(1);
				}
			}
			dtd  = DisplayStage.Head;
			if (bolLeftMonthLabel)
			{
				// The left label names the month before the first 1st in view, with
				// DisplayStage.Head's year.
				tmpYm = BirdDateTime.DateTimeFormat(dtmonth, "MMMM") + "  " + dtd.Year.ToString();
				g.DrawString(tmpYm, mfontTemp,new SolidBrush(ForeColor), 0, mintGraduationMonthY);

			}
			// In year mode the left edge shows DisplayStage.Head's year, and each January 1 in
			// view adds its year at its column.
			if (bolYearLabels)
			{
				tmpstr = dtyear.Year.ToString();
				g.DrawString(tmpstr, mfontTemp, new SolidBrush(ForeColor), 0,mintGraduationMonthY);
			}
			
		}
		private void DrawCommentThumbs(Graphics g)
		{
			for (int i = 0;i < CommentManager.arryComments.Count;i++)
			{
				// Degrees 0 to 3 pick the colour; any other degree keeps the colour from the
				// previous comment, or the initial blue.
				if (i == this.mintCommentSelectedIndexBeShowInf)
				{
					mintCommentBordSize = 2;
				}
				else
				{
					mintCommentBordSize = 1;
				}
				Argument.gComment = (CommentInf)CommentManager.arryComments[i];
				switch (Argument.gComment.Degree)
				{
						//1为了显示问题，将红色转化为桔色
					case 0 :
						mclrComment = Color.FromArgb(16,89,156);
						break;
					case 1 :
						mclrComment = Color.FromArgb(255,195,0);
						break;
					case 2 :
						mclrComment = Color.FromArgb(255,121,0);
						break;
					case 3 :
						mclrComment = Color.FromArgb(99,101,91);
						break;
				}
				// The pressed or dragged comment is drawn by DrawCommentThumbSpecial so a moving
				// grip follows the cursor.
				if (i == this.mintCommentSelectedIndex)
				{
					DrawCommentThumbSpecial(g);
				}
				else
				{
					DrawCommentThumb(g);
				}
			}
		}
		/// <summary>
		/// Integer division maps a pixel to its column: with 33-pixel columns, x 70 → 2 →
		/// DisplayStage.Head plus 2 days; with width 0 it returns 1 January of year 1.
		/// </summary>
		public DateTime GetDateFromX(int ex)
		{
			DateTime result = new DateTime(1,1,1);
			if (mintGraduationDayW > 0)
			{
				result = DisplayStage.Head.AddDays(ex/mintGraduationDayW);
			}
			return result;
		}
		/// <summary>
		/// Left edge of the date's column: whole days from DisplayStage.Head times the column
		/// width; a day before Head gives −33 at width 33.
		/// </summary>
		public int GetXFromDate(DateTime dt)
		{
			DateTime d = dt.Date;
			int result;
			result = (int)(d-DisplayStage.Head.Date).TotalDays * mintGraduationDayW;
			return result;
		}
		private void DrawCommentThumb(Graphics g)
		{
			ComMethod.DrawFilletRectangle(g,GetXFromDate(Argument.gComment.DayStart),0,GetXFromDate(Argument.gComment.DayEnd)+mintGraduationDayW-GetXFromDate(Argument.gComment.DayStart),Font.Height,true,false,mintCommentBordSize ,mclrComment , System.Drawing.Color.Transparent , 3 );
		}
		private void DrawCommentThumbSpecial(Graphics g)
		{
			// During a left drag the left edge follows the cursor and the right edge stays at the
			// end of DayEnd's column; a right drag does the reverse.
			if (mState == CommentBarState.DragLeftGrip)
			{
				ComMethod.DrawFilletRectangle(g,mpntCursorPos.X,0,GetXFromDate(Argument.gComment.DayEnd)+mintGraduationDayW-mpntCursorPos.X,Font.Height,true,false,mintCommentBordSize ,mclrComment , System.Drawing.Color.Transparent , 3 );
			}
			if (mState == CommentBarState.DragRightGrip)
			{
				ComMethod.DrawFilletRectangle(g,GetXFromDate(Argument.gComment.DayStart),0,mpntCursorPos.X - GetXFromDate(Argument.gComment.DayStart) ,Font.Height,true,false,mintCommentBordSize ,mclrComment , System.Drawing.Color.Transparent , 3 );
			}
			if (mState == CommentBarState.SelectItem || mState == CommentBarState.Normal)
			{
				ComMethod.DrawFilletRectangle(g,GetXFromDate(Argument.gComment.DayStart),0,GetXFromDate(Argument.gComment.DayEnd)+mintGraduationDayW-GetXFromDate(Argument.gComment.DayStart),Font.Height,true,false,mintCommentBordSize ,mclrComment , System.Drawing.Color.Transparent , 3 );
			}
			if (mState == CommentBarState.ReleaseRightGrip || mState == CommentBarState.ReleaseLeftGrip)
			{
				ComMethod.DrawFilletRectangle(g,GetXFromDate(Argument.gComment.DayStart),0,GetXFromDate(Argument.gComment.DayEnd)+mintGraduationDayW-GetXFromDate(Argument.gComment.DayStart),Font.Height,true,false,mintCommentBordSize ,mclrComment , System.Drawing.Color.Transparent , 3 );
			}
		}

		/// <summary>
		/// Uses the drawn bar rectangles; the first comment in list order that contains the point
		/// wins, and Argument.gComment is left as the hit comment or, without a hit, the last one.
		/// </summary>
		public bool InArea(int x,int y,bool bolSelectItem)
		{			
			bool result = false;
			for (int i=0;i<CommentManager.arryComments.Count;i++)
			{
				Argument.gComment = (CommentInf)CommentManager.arryComments[i];
				Rectangle rec = new Rectangle(GetXFromDate(Argument.gComment.DayStart),0,GetXFromDate(Argument.gComment.DayEnd)+mintGraduationDayW-GetXFromDate(Argument.gComment.DayStart),Font.Height);
				if (rec.Contains(x,y))
				{
					if (bolSelectItem)
					{
						this.mintCommentSelectedIndex = i;
						this.mintCommentSelectedIndexBeShowInf = i;

					}
					result = true;
					break;
				}
			}
			return result;
		}
		public bool InLeftGrip(int x,int y,bool bolSelectItem)
		{			
			bool result = false;
			for (int i=0;i<CommentManager.arryComments.Count;i++)
			{
				Argument.gComment = (CommentInf)CommentManager.arryComments[i];
				// The 3 pixels from the bar's left edge; a hit also sets the resize cursor.
				Rectangle rec = new Rectangle(GetXFromDate(Argument.gComment.DayStart),0,3,Font.Height);
				if (rec.Contains(x,y))
				{
					Cursor = Cursors.SizeWE;
					if (bolSelectItem)
					{
						this.mintCommentSelectedIndex = i;
					}
					result = true;
					break;
				}
			}
			return result;
		}
		public bool InRightGrip(int x,int y,bool bolSelectItem)
		{			
			bool result = false;
			for (int i=0;i<CommentManager.arryComments.Count;i++)
			{
				Argument.gComment = (CommentInf)CommentManager.arryComments[i];
				// The last 3 pixels before the end of DayEnd's column.
				Rectangle rec = new Rectangle(GetXFromDate(Argument.gComment.DayEnd)+mintGraduationDayW-3,0,3,Font.Height);
				if (rec.Contains(x,y))
				{
					Cursor = Cursors.SizeWE;
					if (bolSelectItem)
					{
						this.mintCommentSelectedIndex = i;
					}
					result = true;
					break;
				}
			}
			return result;
		}
		public void ChangePatientChartInf()
		{
			// SetMeasureAndBarDay's ScrollSection then shows the default window; without
			// measurements both return early and the flag stays set for a later call.
			this.mbolChangePatient = true;
			SetMeasureAndBarDay();
		}
	}
}
