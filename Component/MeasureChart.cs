/*
 * Draws a WinForms chart of stored measurement values against a day-by-day time axis, in PEF or
 * FEV1 style, with optional background bands, per-day variation bars and hover info boxes.
 * Readings, transfers and settings come from the static MeasureManager, TransferManager and
 * Argument objects. The visible day window is kept in the static DisplayStage, inside the wider
 * RangeStage, and ScrollSection moves or zooms it. GetXFromDatePix, GetXFromDate and
 * GetYFromMeasure turn dates and values into pixels using sizes set by CalculateLocation and at
 * the start of OnPaint. ChangePatientChartInf has to run before scrolling or zooming so that both
 * ranges exist; every full paint then copies the layout numbers into the print settings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.ProjectOperation;
using BelriDex;

namespace vallerix.AA3_0.Component
{
    /// <summary>
    /// Owner-drawn control; everything visible comes from OnPaint and hover state, with no child
    /// controls.
    /// </summary>
    public class MeasureChart : System.Windows.Forms.Control
	{
		/// <summary>
		/// Left margin in pixels for the vertical axis labels. DrawGraduationV clears x = -1 to 25
		/// before writing labels, which matches this width.
		/// </summary>
		private const int mintChartLocationX = 25;
		/// <summary>
		/// Side length in pixels of the square marker drawn for each reading.
		/// </summary>
		private const int mintMeasurePixW = 4;

		/// <summary>
		/// Plot width, Width minus the left margin. OnPaint divides it by the visible day count to
		/// get the column width.
		/// </summary>
		private int mintChartWidth;
		private ArrayList marryTransfers = new ArrayList();

		private Point MeasureInfPoint;
		/// <summary>
		/// Index into MeasureManager.arryMeasures of the reading under the pointer, or -1 for none.
		/// The "2" field holds the value from the previous mouse move so that a change can be
		/// detected.
		/// </summary>
		private int mintMeasureSelectedIndex = -1;
		private int mintMeasureSelectedIndex2 = -1;
		private const int MeasureInfWidth = 115;
		private const int MeasureInfHeight = 75;

		private bool mbolVariatePillar = true;
		private bool mbolTrafficLight = true;
		private bool mbolOnPaint = true;

		/// <summary>
		/// Starting window set by SetMeasureAndBarDay: 13 days ending on the last transfer day.
		/// ScrollSection restores it while mbolChangePatient is set.
		/// </summary>
		private System.DateTime mdtBarDayDisplayStart0;
		private System.DateTime mdtBarDayDisplayEnd0;

		/// <summary>
		/// Day offset of the window start from RangeStage.Head; only the scroll branch of
		/// ScrollSection reads it.
		/// </summary>
		private int mintCurrentSection = 1;
		private int mintSections;

		/// <summary>
		/// Pixel width of one day column, recomputed at the start of every paint.
		/// </summary>
		private int mintGraduationDayW = 33;
		/// <summary>
		/// Total number of vertical grid sections, the number shown at once (2 to 16 through the
		/// property) and the index of the lowest shown section.
		/// </summary>
		private int mintSectionsV = 19;
		private int mintSectionsDisplayV = 5;
		private const int mintMaxSectionsDisplayV = 16;
		private int mintCurrentSectionV = 2;


		private const int mintDefaultDaysDisplay = 13;
		private const int mintDefaultDaysBlankFront = 1;
		private const int mintDefaultDaysBlankBehind = 12;
		private const int mintDaysUnline = 6;

		/// <summary>
		/// Static, so every instance of this control shares one range and one display window.
		/// </summary>
		private static StageInf RangeStage;
		private static StageInf DisplayStage;

        /// <summary>
        /// Zoom level; mintZoomDegree2 keeps the previous level so that ScrollSection can tell a
        /// zoom from a scroll and its direction.
        /// </summary>
        public int mintZoomDegree = 0;
		private int mintZoomDegree2 = 0;
		private TimeSpan mtsn;

		/// <summary>
		/// Value covered by one vertical section: 50 in PEF style and 0.5 otherwise, as set by
		/// MeasureStyle.
		/// </summary>
		private float mfltUnitDistance = 50f;

		/// <summary>
		/// Pixel height of a section, Height / mintSectionsDisplayV with integer division, so a 203
		/// px control with 5 sections gets 40, not 40.6. The base length is half of that and lifts
		/// the lowest shown gridline above the bottom edge.
		/// </summary>
		private float mfltSectionLong; 
		private float mfltBaseLong;
		private bool mbolChangePatient = false;
		private bool mbolHadChangePatient = false;
        
		private enumMeasureStyle menumMeasureStyle;
		private enumDrawInfStyle menumDrawInfStyle = new enumDrawInfStyle();

		#region for Variation pillar

		private const float mfltPercentZero = 0.0f;
		private const float mfltPercentMax = 100.0f;
		/// <summary>
		/// Pixels per percentage point on the variation scale, Height / 100; a 200 px control gives
		/// 2.
		/// </summary>
		private float mfltPercentLong;
		private bool mbolHadShowMeasureInf = false;
		private bool mbolShowVariantInf = false;
		private int mintVariantSelectedIndex = -1;
		private int mintVariantSelectedIndex2 = -1;

		#endregion
		/// <summary>
		/// Variation text for the last group checked by CheckShowVariantInf; mstrMeasureInf is the
		/// full text of the info box that the host reads.
		/// </summary>
		private string mstrInf = "NA";
		private string mstrMeasureInf = "";

		private Font mfontTemp;

		/// <summary>
		/// Current and previous info box position. CheckShowMeasureInf raises
		/// geventVisibleChangeInfBox when they differ.
		/// </summary>
		private int mintInfBoxX = 0;
		private int mintInfBoxY = 0;
		private int mintInfBoxX2 = 0;
		private int mintInfBoxY2 = 0;

        #region delegate
        /// <summary>
        /// Raised when the info box position or the selected variation bar changes, so the host can
        /// move or redraw its box.
        /// </summary>
        public event EventHandler geventVisibleChangeInfBox;

        #endregion
        #region constructor

        public MeasureChart()
		{
		    // SupportsTransparentBackColor must be set before BackColor is made Transparent,
		    // because WinForms rejects a transparent BackColor on a control without that style.
		    SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		    BackColor = Color.Transparent;
		}
		#endregion
		private void InitializeComponent()
		{
		}
		#region property

		public DateTime dtBarDayDisplayStart
		{
			// Writes only Head into the shared window; DisplayStage.intDays is recalculated only
			// in ScrollSection, so the column width in OnPaint keeps the old day count until that
			// runs.
			set
			{
				DisplayStage.Head = value;
			}
		}

		public DateTime dtBarDayDisplayEnd
		{
			set
			{
				DisplayStage.Tail = value;
			}
		}

		public int intCurrentSection
		{
			get
			{
				return this.mintCurrentSection;
			}
			// Scrolls only when the value changes; no range check is made here, so the caller
			// keeps the offset within RangeStage.
			set
			{
				if (this.mintCurrentSection != value)
				{
					this.mintCurrentSection = value;
					this.ScrollSection();
				}
			}
		}

        public int intZoomDegree
        {
            get
            {
                return this.mintZoomDegree;
            }
            // Narrowing is refused once the window spans 2 days or fewer. ScrollSection has to run
            // before mintZoomDegree2 is updated so it can compare the two. Each change moves both
            // ends by one day, whatever its size: with 13 days shown, going from 0 to 3 gives 15
            // days, not 19.
            set
            {
                if ((DisplayStage.intDays <= 2) && (mintZoomDegree > value))
                { return; }
                this.mintZoomDegree = value;
                if (mintZoomDegree != mintZoomDegree2)
                {	
                    ScrollSection();
                    mintZoomDegree2 = mintZoomDegree;
                }
            }
        }

		public enumMeasureStyle MeasureStyle
		{
			get
			{
				return this.menumMeasureStyle;
			}
			// The first repaint inside the change check runs before mfltUnitDistance is updated;
			// the repaint at the end draws with the new scale. The unit distance is reset on every
			// assignment, even an unchanged one.
			set
			{
				if (this.menumMeasureStyle != value)
				{
					this.menumMeasureStyle = value;
					if (this.mbolOnPaint)
					{
						this.Invalidate();						
                        Update();
					}
				}
				if (this.menumMeasureStyle == enumMeasureStyle.PEF)
				{
					this.mfltUnitDistance = 50.0f;					
				}
				else
				{
					this.mfltUnitDistance = 0.5f;					
				}

				if (this.mbolHadChangePatient || this.mbolOnPaint)
				{
					
					this.Invalidate();
					Update();
				}
			}
		}

		public int intSectionsV
		{
			get
			{
				return mintSectionsV;
			}
		}

		public int intCurrentSectionV
		{
			get
			{
				return this.mintCurrentSectionV;
			}
			// ScrollSectionV clamps the stored value, so with 19 sections and 5 shown, assigning
			// 20 leaves 14.
			set
			{
				if (mintCurrentSectionV != value)
				{
					mintCurrentSectionV = value;
					ScrollSectionV();

					Invalidate();
					Update();
				}
			}
		}

		public int intSectionsDisplayV
		{
			get
			{
				return mintSectionsDisplayV;
			}
			// A value outside 2 to 16 is dropped: the setter returns before storing it, so the
			// count stays as it was.
			set
			{
				if (value < 2)
				{
					value = 2;
					return;
				}
				if (value > mintMaxSectionsDisplayV)
				{
					value = mintMaxSectionsDisplayV;
					return;
				}

				mintSectionsDisplayV = value;
				CalculateLocation();
				Invalidate();
				Update();
			}

		}

		public int intChartLocationX
		{
			get
			{
				return mintChartLocationX;
			}
		}

		public bool bolVariatePillar
		{
			get
			{
				return mbolVariatePillar;
			}
			set
			{
				mbolVariatePillar = value;
				Invalidate();
				Update();
			}
		}

		public bool bolTrafficLight
		{
			get
			{
				return mbolTrafficLight;
			}
			set
			{
				mbolTrafficLight = value;
				Invalidate();
				Update();
			}
		}

		/// <summary>
		/// Reflects mbolHadShowMeasureInf, which CheckShowMeasureInf sets while the pointer is on a
		/// reading marker; CheckShowVariantInf skips its test while it is true.
		/// </summary>
		public bool bolShowMeasureInf
		{
			get
			{
				return mbolHadShowMeasureInf;
			}
			set
			{
				mbolHadShowMeasureInf = value;
			}
		}

		public bool bolShowVariantInf
		{
			get
			{
				return mbolShowVariantInf;
			}
			set
			{
				mbolShowVariantInf = value;
			}
		}

		public enumDrawInfStyle enumDrawInfStyle
		{
			get
			{
				return this.menumDrawInfStyle;
			}
			set
			{
				menumDrawInfStyle = value;
			}
		}

		/// <summary>
		/// Top-left position the host uses for its info box, set by both hover tests.
		/// </summary>
		public int intInfBoxX
		{
			get
			{
				return mintInfBoxX;
			}
		}

		public int intInfBoxY
		{
			get
			{
				return mintInfBoxY;
			}
		}

		public string strMeasureInf
		{
			get
			{
				return mstrMeasureInf;
			}
			set
			{
				mstrMeasureInf = value;
			}
		}

		#endregion
		#region Event Handle
		/// <summary>
		/// Resets the vertical scroll to section 2 and computes the layout once the window handle
		/// exists.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			mintCurrentSectionV = 2;

			CalculateLocation();

			mfontTemp = Font;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Before creation, sizes may be incomplete, so the layout and the recorded print sizes
			// wait for OnCreateControl.
			if (Created)
			{
				CalculateLocation();
			}
			Invalidate();
			Update();
		}


		/// <summary>
		/// The reading test runs first because its result decides whether the variation bar test
		/// runs at all.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			CheckShowMeasureInf(e);
			if(mbolVariatePillar)
			{
				CheckShowVariantInf(e);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			
			// Repaints only when something was selected, so leaving an empty chart costs nothing.
			if ((mintVariantSelectedIndex != -1) || (mintMeasureSelectedIndex != -1))
			{
				mintMeasureSelectedIndex = -1;
				mintMeasureSelectedIndex2 = -1;
				mintVariantSelectedIndex = -1;
				mintVariantSelectedIndex2 = -1;
				Invalidate();
				Update();
			}
		}



		/// <summary>
		/// Column width uses integer division: a 425 px control has a 400 px plot, and 13 days give
		/// 400 / 14 = 28 px columns. Layers are drawn in order: background, bands, transfer
		/// columns, day lines, grid lines, variation bars, readings, then the axis labels over a
		/// cleared margin. ExportArgument runs only after a full paint, not after the early return
		/// for missing data.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{	
			//计算出每列的宽度，进行绘制
			mintGraduationDayW = mintChartWidth/(DisplayStage.intDays + 1);	
			base.OnPaint (e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			SolidBrush brush = new SolidBrush(Color.White);//定义Brush对象
			//下列语句是测量图表的背景
			ComMethod.DrawFilletRectangle(g, mintChartLocationX, 0, mintChartWidth, Height, false, true, 0, Color.White, Color.White, 5);
			//下列2个FillRectangle语句是测量图表的边框
			g.FillRectangle(brush, mintChartLocationX - 1, Height - 5, 5, 5);
			g.FillRectangle(brush, Width - 5, Height - 5, 5, 5);
			// FEV1 style also counts as empty when no FEV1 values exist, even if readings are
			// stored.
			if ((MeasureManager.HaveMeasures() == false) || ((menumMeasureStyle == enumMeasureStyle.FEV1) && (Argument.gbolHaveFEV1 == false)))
			{
				string strText = "No values available";
                int intTextWidth = (int)g.MeasureString(strText, this.Font).Width;
                g.DrawString(strText, this.Font, new SolidBrush(Color.Red), (Width-intTextWidth)/2, Height / 2);
				return;
			}

                if (menumMeasureStyle == enumMeasureStyle.PEF)
                {
                    g.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 214)), mintChartLocationX, Height, Width, 0);
                }

			DrawTrafficLight(g);
			DrawTransferPillar(g);
			DrawGraduationH(g);
	
			DrawGraduationV(g, true);
			if (menumMeasureStyle == enumMeasureStyle.PEF && mbolVariatePillar)
			{
				DrawGraduationVariation(g);
				DrawVariationPillar(g);
			}
			DrawMeasureCoordinate(g);            
			DrawGraduationV(g, false);

			ExportArgument();

		}
		#endregion

		#region private method

		//计算
		private void CalculateLocation()
		{
			// Sets every layout size used by the coordinate helpers, so it must run before any
			// paint that uses them.
			mintChartWidth = Width-mintChartLocationX;
			mfltSectionLong = Height/mintSectionsDisplayV;

			mfltBaseLong = mfltSectionLong/2;

			mfltPercentLong =  (Height - mfltPercentZero) / mfltPercentMax;

			//记录最大尺寸
			this.RecordChartMaxAndRate();
		}

		/// <summary>
		/// Builds RangeStage and the starting window from the first reading day and the last
		/// transfer; TransferManager.arryTransfers must hold at least one entry whenever readings
		/// exist.
		/// </summary>
		private void SetMeasureAndBarDay()
		{
			if (MeasureManager.HaveMeasures() == false)
			{
				return;
			}
			Argument.gTransfer = (TransferInf)TransferManager.arryTransfers[TransferManager.arryTransfers.Count-1];

			mtsn = (Argument.gTransfer.DayTransfer - MeasureManager.mdtMeasureDayStart);
			// With a span of 13 days or fewer, the range head becomes transfer day minus 13, the
			// same as the window start: for a 5-day span it is start - 1 - 7 = start - 8 =
			// transfer - 13. Longer spans start one day before the first reading.
			if (mtsn.Days > mintDefaultDaysDisplay)
			{
				RangeStage.Head = MeasureManager.mdtMeasureDayStart.AddDays(-1);
			}
			else
			{
				RangeStage.Head = MeasureManager.mdtMeasureDayStart.AddDays(-1 - (mintDefaultDaysBlankBehind - mtsn.Days));
			}

			RangeStage.Tail = Argument.gTransfer.DayTransfer.AddDays(mintDefaultDaysBlankBehind);


			mdtBarDayDisplayStart0 = Argument.gTransfer.DayTransfer.AddDays(-mintDefaultDaysDisplay);
			mdtBarDayDisplayEnd0 = Argument.gTransfer.DayTransfer;

			DisplayStage.Head = mdtBarDayDisplayStart0;
			DisplayStage.Tail = mdtBarDayDisplayEnd0;

			// ScrollSection runs with mbolChangePatient still set, so it restores the starting
			// window rather than scrolling.
			mbolHadChangePatient = false;
			ScrollSection();
			mbolHadChangePatient = true;
		}

		//根据mintCurrentSection，计算表格的开始和结束时间
		private void ScrollSection()
		{
			if (MeasureManager.HaveMeasures() == false)
			{
				return;
			}

			mtsn = RangeStage.Tail - RangeStage.Head;
			mintSections = mtsn.Days + 1;

			if (mbolChangePatient)
			{	//首个
				DisplayStage.Head = mdtBarDayDisplayStart0.Date;
				DisplayStage.Tail = mdtBarDayDisplayEnd0.Date;
			}
			else if (mintZoomDegree == mintZoomDegree2)
			{	//滚动条的情况下
				DisplayStage.Head = RangeStage.Head.AddDays(mintCurrentSection).Date;
				DisplayStage.Tail = (RangeStage.Head.AddDays(mintCurrentSection + DisplayStage.intDays)).Date;
			}
			else if (mintZoomDegree > mintZoomDegree2)
			{
				DisplayStage.Head = DisplayStage.Head.AddDays(-1).Date;
				DisplayStage.Tail = DisplayStage.Tail.AddDays(1).Date;
			}
			else
			{
				DisplayStage.Head = DisplayStage.Head.AddDays(1).Date;
				DisplayStage.Tail = DisplayStage.Tail.AddDays(-1).Date;
			}
			mbolChangePatient = false;
			mtsn = DisplayStage.Tail - DisplayStage.Head;
			DisplayStage.intDays = mtsn.Days;          

			this.Invalidate();
			Update();
		}

		private void ScrollSectionV()
		{
			if (MeasureManager.HaveMeasures() == false)
			{
				return;
			}

			// The upper limit is applied first and the lower one second, so zero wins if fewer
			// sections exist than are shown.
			if (mintCurrentSectionV > mintSectionsV - mintSectionsDisplayV)
			{
				mintCurrentSectionV = mintSectionsV - mintSectionsDisplayV;
			}

			if (mintCurrentSectionV < 0)
			{
				mintCurrentSectionV = 0;
			}
		}
		/// <summary>
		/// Fills three horizontal bands split at the high and low threshold values, then recolours
		/// the two rounded top corners to match the band that reaches the top edge.
		/// </summary>
		private void DrawTrafficLight(Graphics g)
		{
			if ((!mbolTrafficLight) || (menumMeasureStyle == enumMeasureStyle.FEV1))
			{
				return;
			}
			

           	// A zero rate is replaced by a default and written back into the shared settings, so
           	// other readers see it too.
           	if (Argument.gTrafficSetting.RateH == 0) Argument.gTrafficSetting.RateH = 80;
			if (Argument.gTrafficSetting.RateL == 0) Argument.gTrafficSetting.RateL = 60;
            if (Argument.gPatient.ID == "632003-452")
            {
                Argument.gTrafficSetting.BestValue = 290;
                Argument.gTrafficSetting.ValueH = Argument.gTrafficSetting.BestValue * Argument.gTrafficSetting.RateH / 100;
                Argument.gTrafficSetting.ValueL = Argument.gTrafficSetting.BestValue * Argument.gTrafficSetting.RateL / 100;
            }

			int intValueH = Argument.gTrafficSetting.ValueH;
			int intValueL = Argument.gTrafficSetting.ValueL;

			int intMaxLeft = mintChartLocationX;
			int intMaxTop = (int)GetYFromMeasure(intValueH);
			int intMaxBottom = (int)GetYFromMeasure(intValueL);

			// The value -50 lies at least one section below the zero line, past the bottom edge,
			// so the lowest band reaches the bottom of the control.
			int intBottom = (int)GetYFromMeasure(-50);

			SolidBrush brush = new SolidBrush(Color.FromArgb(206,231,189));
			brush.Color = Color.FromArgb(206,231,189);
			// The top band's height is intMaxTop; when the high threshold is above the visible
			// area that height is negative and nothing is filled.
			Region reg = new Region(new Rectangle(intMaxLeft, 0, Width, intMaxTop));
			g.FillRegion(brush, reg);

			if (intMaxTop < 0)
			{
				intMaxTop = 0;
			}
			brush.Color = Color.FromArgb(255,243,181);
			// This band is taller than the gap between the thresholds; the next fill paints over
			// the overrun.
			reg = new Region(new Rectangle(intMaxLeft, intMaxTop, Width, intMaxBottom));
			g.FillRegion(brush, reg);

			brush.Color = Color.FromArgb(255,199,181);
			reg = new Region(new Rectangle(intMaxLeft, intMaxBottom, Width, intBottom - intMaxBottom));
			g.FillRegion(brush, reg);

			Color PillarColor = Color.FromArgb(206,231,189);
			if (intMaxTop > 0)
			{
				PillarColor = Color.FromArgb(206,231,189);
			}
			// intMaxTop was already clamped to 0 above, so this test means the high threshold sits
			// at or above the top edge.
			if (intMaxTop <= 0)
			{
				PillarColor = Color.FromArgb(255,243,181);
			}
			if (intMaxBottom < 0)
			{
				PillarColor = Color.FromArgb(255,199,181);
			}

			brush.Color = BackColor;
			g.FillRectangle(brush, mintChartLocationX - 1, -1, 6, 5);
			brush.Color = PillarColor;
			g.FillPie(brush, mintChartLocationX - 1, 0, 10, 10, 180, 90);
			g.FillRectangle(brush, mintChartLocationX + 3, 0, 8, 8);
			g.FillRectangle(brush, mintChartLocationX, 3, 8, 8);
			
			brush.Color = BackColor;
			g.FillRectangle(brush, Width - 6, -1, 6, 5);
			brush.Color = PillarColor;
			g.FillPie(brush, Width - 1 - 10, 0, 10, 10, 270, 90);
		}

		//绘制水平坐标
		private void DrawGraduationH(Graphics g)
		{
			Pen penTemp = new Pen(new SolidBrush(Color.FromArgb(198, 195, 198)));
			DateTime dt = DisplayStage.Head;

			Font fontNewBold = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
			//绘制每列的竖列
			int X_i = (int)g.MeasureString("88", fontNewBold).Width; //两个数宽度 "88"

			mtsn = DisplayStage.Tail - DisplayStage.Head;

			for (int i = 0; i < mtsn.Days + 2; i++)//绘制列线
			{
				int X_end = mintChartLocationX + i * mintGraduationDayW;
				penTemp.Color = Color.FromArgb(198, 195, 198);
				// Daily lines are drawn only when a column is wider than the text "88" in bold;
				// otherwise only the first day of each month gets a line. A Sunday's left edge
				// gets a 3 px line.
				if (mintGraduationDayW > X_i)	//正常绘制竖列线
				{
					//周日绘制粗线
					if (dt.DayOfWeek == DayOfWeek.Sunday)
					{						
						penTemp.Width = 3;
					}
					else
					{
						penTemp.Width = 1;
					}
					g.DrawLine(penTemp, X_end, 0, X_end, Height);
				}
				else // 列宽度小时，只在每月1日绘制
				{
					if (dt.Day == 1)
					{
						penTemp.Width = 1f;
						g.DrawLine(penTemp, X_end, 0, X_end, Height);
					}
				}
                dt = dt.AddDays(1);
			}
		}

		//水平坐标下方的那一排代表每一天的框
		private void DrawTransferPillar(Graphics g)
		{
			if (mbolTrafficLight && (menumMeasureStyle == enumMeasureStyle.PEF))
			{
				return;
			}
			TransferManager.ReSetTransferManager();

			SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 206));
			// A pen as wide as a column, drawn through the column centre, fills the whole day.
			Pen penTemp = new Pen(brush, mintGraduationDayW);

			for (int i = 0; i < TransferManager.arryTransfers.Count; i++)
			{
				// Leaves Argument.gTransfer set to the last transfer in the list.
				Argument.gTransfer =(TransferInf) TransferManager.arryTransfers[i];
				int intX1 = (int)GetXFromDatePix(Argument.gTransfer.DayTransfer.Date);
				g.DrawLine(penTemp, intX1 + (mintGraduationDayW / 2), 0, intX1 + (mintGraduationDayW / 2), Height);

				// The comparison uses the transfer date as stored, so it matches only when
				// DayTransfer has no time part; the corner is then recoloured to match the column.
				if (DisplayStage.Head.Date == Argument.gTransfer.DayTransfer)
				{
					brush.Color = Color.FromArgb(156, 178, 214);

					g.FillRectangle(brush, mintChartLocationX - 1, 0, 6, 5);
					brush.Color = Color.FromArgb(255, 255, 206);
                    g.FillPie(brush, mintChartLocationX - 1, 0, 10, 10, 180, 90);

					g.FillRectangle(brush, mintChartLocationX + 3, 0, 8, 8);
					g.FillRectangle(brush, mintChartLocationX, 3, 8, 8);
				}
				if (DisplayStage.Tail.Date == Argument.gTransfer.DayTransfer)
				{
					brush.Color = BackColor;
					g.FillRectangle(brush, Width - 6, -1, 6, 5);
					brush.Color = Color.FromArgb(255, 255, 206);
					g.FillPie(brush, Width - 1 - 10, 0, 10, 10, 270, 90);
				}
			}
		}

		//绘制垂直的坐标
		private void DrawGraduationV(Graphics g, bool bolDrawGaugeLine)
		{
			Pen penTemp = new Pen(new SolidBrush(BackColor), 1);
			SolidBrush brush = new SolidBrush(BackColor);
			if (BackColor == Color.Transparent)
			{
				brush.Color = BackColor;
			}
			g.FillRectangle(brush, -1, 0, 26, Height);
			brush.Color = ForeColor;
			if (menumMeasureStyle == enumMeasureStyle.PEF)
			{
				g.DrawString("l/min", Font, brush, 0, 0);
			}
			else
			{
				g.DrawString("    l", Font, brush, 0, 0);
			}


			for (int i = mintCurrentSectionV;
				i < mintSectionsV + 20;
				i++)
			{//画
				// Section i lies at y = Height - base - (i - currentV) * section, the same y that
				// GetYFromMeasure gives for value i * unit. With Height 200, sections 40, base 20
				// and currentV 2, section 2 lands at 180 and section 3 at 140.
				float fltTemp = Height - (mfltBaseLong + i*mfltSectionLong) + mintCurrentSectionV*mfltSectionLong;

				if (bolDrawGaugeLine)
				{					
					penTemp.Color = Color.FromArgb(198, 195, 198);
					g.DrawLine(penTemp, mintChartLocationX, (int)fltTemp, Width, (int)fltTemp);
				}
				else
				{	//写字
				    float intValue = i*mfltUnitDistance;
					brush.Color = ForeColor;
					int intTextWithHeight = (int)g.MeasureString("88", Font).Height;
					fltTemp -= intTextWithHeight/2;

					// Labelling stops at the first label that would come within one text height of
					// the top edge.
					if (fltTemp > intTextWithHeight)
					{
						if (this.menumMeasureStyle == enumMeasureStyle.PEF)
							g.DrawString(intValue.ToString("#,0"), Font, brush, 0, fltTemp);
						else
							g.DrawString(intValue.ToString("#,0.0"), Font, brush, 0, fltTemp);
					}
					else
					{
						return;
					}
				}
		    }
        }


        /// <summary>
        /// Draws a line at the patient's best value (if above zero), a marker for each reading and
        /// segments joining the readings in list order.
        /// </summary>
        public void DrawMeasureCoordinate(Graphics g)
		{
			SolidBrush mbrush = new SolidBrush(ForeColor);
			Pen penTemp = new Pen(mbrush, 1);
			penTemp.Color = Color.Red;

			float left = 0;
			float top = 0;
			int intOldX = 0;
			int intOldY = 0;

			DateTime dtCheck = new DateTime(1, 1, 1);

            int intBest = Argument.gPatient.BestValue;
            if (intBest > 0)
            {
                Pen pen = new Pen(new SolidBrush(Color.Red), 0);
                top = (int)GetYFromMeasure(intBest);
                g.DrawLine(pen, mintChartLocationX, top, Width, top);
            }

            penTemp.Color = Color.FromArgb(49, 109, 173);
            for (int i = 0; i < MeasureManager.arryMeasures.Count; i++)
			{
				Argument.gMeasure = (MeasureInf) MeasureManager.arryMeasures[i];
				// Includes the time of day, so a noon reading sits halfway across its day column.
				left = GetXFromDatePix(Argument.gMeasure.DayMeasure);

                if (menumMeasureStyle == enumMeasureStyle.PEF)
                {
                    top = GetYFromMeasure(Argument.gMeasure.PEFValue);
                }
                else
                {
                    top = GetYFromMeasure(Argument.gMeasure.FEV1Value);
                }

                //绘制标志点
                if (left > mintChartLocationX)
                {
                    int intHalfPixW = mintMeasurePixW / 2;
                    if (Argument.gMeasure.DayMeasure.Hour >= 12)
                    {
                        mbrush.Color = Color.Gray;
                    }
                    else
                    {
                        mbrush.Color = Color.Black;
                    }
                    g.FillRectangle(mbrush, left - intHalfPixW, top - intHalfPixW, mintMeasurePixW, mintMeasurePixW);//定位点的位置
                }

				mtsn = Argument.gMeasure.DayMeasure.Date - dtCheck;
				if (i > 0 && i < MeasureManager.arryMeasures.Count)
				{
					// A segment is left out when a reading comes 7 or more calendar days after the
					// one before it; the first reading has no segment.
					if (mtsn.Days < 7 || dtCheck == new DateTime(1, 1, 1))  //间隔 >= 7 天不连线
					{
						g.DrawLine(penTemp, intOldX, intOldY, left, top);
					}
				}
				intOldX = (int)left;
				intOldY = (int)top;
				dtCheck = Argument.gMeasure.DayMeasure.Date;
			}
		}

		//导出参数到打印图标上
		private void ExportArgument()
		{
			Argument.gPrintPEF.intBarDaysDisplay = DisplayStage.intDays + 1;
			Argument.gPrintPEF.dtBarDayDisplayStart = DisplayStage.Head;
			Argument.gPrintPEF.fltBaseLong = mfltBaseLong;
			Argument.gPrintPEF.fltUnitDistance = 50;
			Argument.gPrintPEF.intBestValue = Argument.gTrafficSetting.BestValue;
			Argument.gPrintPEF.fltSectionLong = mfltSectionLong;
			Argument.gPrintPEF.intCurrentSectionV = mintCurrentSectionV;
			Argument.gPrintPEF.intGraduationDayW = mintGraduationDayW;
			Argument.gPrintPEF.intMeasurePixW = mintMeasurePixW;
			Argument.gPrintPEF.intSectionsV = mintSectionsV;

			Argument.gPrintFEV1.intBarDaysDisplay = DisplayStage.intDays + 1;
			Argument.gPrintFEV1.dtBarDayDisplayStart = DisplayStage.Head;
			Argument.gPrintFEV1.fltBaseLong = mfltBaseLong;
			Argument.gPrintFEV1.fltUnitDistance = 0.5f;
			Argument.gPrintFEV1.intBestValue = Argument.gTrafficSetting.BestValue;
			Argument.gPrintFEV1.fltSectionLong = mfltSectionLong;
			Argument.gPrintFEV1.intCurrentSectionV = mintCurrentSectionV;
			Argument.gPrintFEV1.intGraduationDayW = mintGraduationDayW;
			Argument.gPrintFEV1.intMeasurePixW = mintMeasurePixW;
			Argument.gPrintFEV1.intSectionsV = mintSectionsV;
            //global parameter
            if (menumMeasureStyle == enumMeasureStyle.PEF)
            {
                Argument.gPrintPEF.intBarDaysDisplay = DisplayStage.intDays+1;
                Argument.gPrintPEF.dtBarDayDisplayStart = DisplayStage.Head;
                Argument.gPrintPEF.fltBaseLong = mfltBaseLong;
                Argument.gPrintPEF.fltUnitDistance = 50;
                Argument.gPrintPEF.intBestValue = Argument.gTrafficSetting.BestValue;
                Argument.gPrintPEF.fltSectionLong = mfltSectionLong;
                Argument.gPrintPEF.intCurrentSectionV = mintCurrentSectionV;
                Argument.gPrintPEF.intGraduationDayW = mintGraduationDayW;
                Argument.gPrintPEF.intMeasurePixW = mintMeasurePixW;
                Argument.gPrintPEF.intSectionsV = mintSectionsV;
            }
            else
            {
                Argument.gPrintFEV1.intBarDaysDisplay = DisplayStage.intDays+1;
                Argument.gPrintFEV1.dtBarDayDisplayStart = DisplayStage.Head;
                Argument.gPrintFEV1.fltBaseLong = mfltBaseLong;
                Argument.gPrintFEV1.fltUnitDistance = 0.5f;
                Argument.gPrintFEV1.intBestValue = Argument.gTrafficSetting.BestValue;
                Argument.gPrintFEV1.fltSectionLong = mfltSectionLong;
                Argument.gPrintFEV1.intCurrentSectionV = mintCurrentSectionV;
                Argument.gPrintFEV1.intGraduationDayW = mintGraduationDayW;
                Argument.gPrintFEV1.intMeasurePixW = mintMeasurePixW;
                Argument.gPrintFEV1.intSectionsV = mintSectionsV;
            }
            // Net result: for a 40 px section, PEF prints with section and base 36, and FEV1 with
            // section and base 40.
            Argument.gPrintPEF.fltSectionLong *= 0.9f;//值是试验结果值，没有理论基础
            Argument.gPrintFEV1.fltBaseLong = Argument.gPrintFEV1.fltSectionLong * 0.9f;//值是试验结果值，没有理论基础
            Argument.gPrintPEF.fltBaseLong = Argument.gPrintPEF.fltSectionLong;
            Argument.gPrintFEV1.fltBaseLong = Argument.gPrintFEV1.fltSectionLong;
            mbolOnPaint = true;            
		}

		/// <summary>
		/// Whole days times the column width, measured from the window start and without the left
		/// margin, so callers add mintChartLocationX: 3 days at 28 px gives 84.
		/// </summary>
		public int GetXFromDate(DateTime dt)
		{
			return (int)((dt.Date - DisplayStage.Head.Date).TotalDays)*mintGraduationDayW;
		}

		/// <summary>
		/// Fractional days plus the left margin: 3.5 days at 28 px gives 25 + 98 = 123.
		/// </summary>
		public float GetXFromDatePix(DateTime dt)
		{
			TimeSpan span = dt - DisplayStage.Head;
            return mintChartLocationX + (float)span.TotalDays * mintGraduationDayW;
		}

		/// <summary>
		/// With Height 200, sections 40, base 20, currentV 2 and PEF unit 50, a value of 300 is 6
		/// sections up, 4 above the lowest shown, so y = 200 - 20 - 160 = 20.
		/// </summary>
		public float GetYFromMeasure(float fltMeasure)
		{
			return (Height - mfltBaseLong -  mfltSectionLong * (fltMeasure/mfltUnitDistance - mintCurrentSectionV));
		}

		/// <summary>
		/// Finds the first reading whose marker is under the pointer and, when the selection
		/// changes, places the info box and builds its text.
		/// </summary>
		private void CheckShowMeasureInf(MouseEventArgs e)
		{
			if (mbolShowVariantInf)
			{
				return;
			}
			int intX = 0;
			int intY = 0;
			bool bolFound = false;

			int intWidth2 = 2;
            for (int i = 0; i < MeasureManager.arryMeasures.Count; i++)
			{
				Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[i];
				intX = (int) GetXFromDatePix(Argument.gMeasure.DayMeasure);
                if (menumMeasureStyle == enumMeasureStyle.PEF)
                {
                    intY = (int)GetYFromMeasure(Argument.gMeasure.PEFValue);
                }
                else
                {
                    intY = (int)GetYFromMeasure(Argument.gMeasure.FEV1Value);
                }

				// The hit box is 6 x 6 px starting 3 px up and left of the point, slightly larger
				// than the 4 px marker.
				Rectangle rtt = new Rectangle(intX - intWidth2 - 1, intY - intWidth2 - 1, 4 + intWidth2, 4 + intWidth2);
				if (rtt.Contains(e.X, e.Y))
				{
					mintMeasureSelectedIndex = i;
					mbolHadShowMeasureInf = true;
					bolFound = true;
					break;
				}
				else
				{
					mbolHadShowMeasureInf = false;
					mintMeasureSelectedIndex = -1;
				}
			}

			// Without a hit, the box position follows the pointer.
			if (!bolFound)
			{
				mintInfBoxX = e.X;
				mintInfBoxY = e.Y;
			}
			if (mintMeasureSelectedIndex2 != mintMeasureSelectedIndex)//mouse move in Chart
			{    
                // Argument.gMeasure here is the hit reading, or the last reading checked when
                // there is no hit. The box goes above-left of the point and moves right or down
                // when it would leave the chart.
                intX = intX - MeasureInfWidth - intWidth2;
                intY = intY - MeasureInfHeight - intWidth2;
								
				if (intX < 30)
				{
					intX = (int)GetXFromDatePix(Argument.gMeasure.DayMeasure) + 4;
				}
				if (intY < 0)
				{
                    if (menumMeasureStyle == enumMeasureStyle.PEF)
                    {
                        intY = (int)GetYFromMeasure(Argument.gMeasure.PEFValue) + intWidth2;
                    }
                    else
                    {
                        intY = (int)GetYFromMeasure(Argument.gMeasure.FEV1Value) + intWidth2;
                    }
     			}	
								
				MeasureInfPoint = new Point(intX, intY);				
				mintMeasureSelectedIndex2 =  mintMeasureSelectedIndex;
				menumDrawInfStyle = enumDrawInfStyle.PEF;

				//非空要求
				if (mintMeasureSelectedIndex == -1)
				{					
					return;
				}
                Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[mintMeasureSelectedIndex];               
				mstrMeasureInf = "PEF   " + Argument.gMeasure.PEFValue.ToString() + "  l/m" + "\n";
                mstrMeasureInf += "FEV1 " + Argument.gMeasure.FEV1Value.ToString() + " l"+ "\n";
                mstrMeasureInf += BirdDateTime.DateTimeFormat(Argument.gMeasure.DayMeasure, Argument.gSettingsSetting.DateFormat)+ "\n";
				mstrMeasureInf += BirdDateTime.DateTimeFormat(Argument.gMeasure.DayMeasure, Argument.gSettingsSetting.TimeFormat);

				mintInfBoxX = intX;
				mintInfBoxY = intY;
			}

			if (mintInfBoxX2 != mintInfBoxX || mintInfBoxY2 != mintInfBoxY)
			{
				if (geventVisibleChangeInfBox != null)
					geventVisibleChangeInfBox(this, EventArgs.Empty);					
			}
			mintInfBoxX2 = mintInfBoxX;
			mintInfBoxY2 = mintInfBoxY;
		}

		//把参数给处理掉到图表上
		public void ChangePatientChartInf()
		{
			mbolChangePatient = true;
			mbolHadChangePatient = false;

			SetMeasureAndBarDay();

			mbolHadChangePatient = true;

		}

		/// <summary>
		/// Keeps the largest size seen for the current style and the ratio of that size to the
		/// current one: a maximum of 800 px with 600 px now gives 1.333. If the FEV1 ratios are
		/// still zero, the PEF ratios are copied to them.
		/// </summary>
		private void RecordChartMaxAndRate()
		{
			if (this.menumMeasureStyle == enumMeasureStyle.PEF)
			{
				//记录图表的最大尺寸
                if (Argument.gPrintPEF.intMeasureChartMaxSizeW < this.Width)
                    Argument.gPrintPEF.intMeasureChartMaxSizeW = this.Width;
                if (Argument.gPrintPEF.intMeasureChartMaxSizeH < this.Height)
                    Argument.gPrintPEF.intMeasureChartMaxSizeH = this.Height;

				//记录图表的宽高系数
                Argument.gPrintPEF.fltRateW = (float)Argument.gPrintPEF.intMeasureChartMaxSizeW / (float)this.Width;
                Argument.gPrintPEF.fltRateH = (float)Argument.gPrintPEF.intMeasureChartMaxSizeH / (float)this.Height;
			}
			else
			{
				//记录图表的最大尺寸
                if (Argument.gPrintFEV1.intMeasureChartMaxSizeW < this.Width)
                    Argument.gPrintFEV1.intMeasureChartMaxSizeW = this.Width;
                if (Argument.gPrintFEV1.intMeasureChartMaxSizeH < this.Height)
                    Argument.gPrintFEV1.intMeasureChartMaxSizeH = this.Height;

				//记录图表的宽高系数
                Argument.gPrintFEV1.fltRateW = (float)Argument.gPrintFEV1.intMeasureChartMaxSizeW / (float)this.Width;
                Argument.gPrintFEV1.fltRateH = (float)Argument.gPrintFEV1.intMeasureChartMaxSizeH / (float)this.Height;
			}

			if (Argument.gPrintFEV1.fltRateW == 0 || Argument.gPrintFEV1.fltRateH == 0)
			{
				if (Argument.gPrintPEF.fltRateW > 0)
				{
					Argument.gPrintFEV1.fltRateW = Argument.gPrintPEF.fltRateW;
					Argument.gPrintFEV1.fltRateH = Argument.gPrintPEF.fltRateH;	
				}											
			}

			//记录图表实际尺寸
            Argument.gPrintPEF.intMeasureChartWidth = this.Width;
            Argument.gPrintFEV1.intMeasureChartWidth = this.Width;
            Argument.gPrintPEF.intMeasureChartHeight = this.Height;
            Argument.gPrintFEV1.intMeasureChartHeight = this.Height;
		}

		#region variation pillar

		private void DrawGraduationVariation(Graphics g)
		
		{
			mfontTemp = Argument.Arial8N;

			int intTop = 0;
            // The skip at 0 jumps to 10, so labels appear at 10, 20 and so on up to 90, each
            // centred on its height: at 2 px per point, 50 lands at y 100.
            for (int i = 0; i < mfltPercentMax; i++)
			{
				if (i == 0)
				{
					i += 9;
					continue;
				}
				intTop = Height - (int)(mfltPercentZero + mfltPercentLong*i);
				int intTop2 = (int)g.MeasureString("88", mfontTemp).Height;
				intTop = intTop - intTop2 / 2;
					
						if (i % 10 == 0)
						{
							g.DrawString(i.ToString(), mfontTemp, new SolidBrush(Color.FromArgb(250, 99, 146, 198)), (Width - 15), intTop);
						}										
			}
			
			g.DrawString("%", mfontTemp, new SolidBrush(Color.FromArgb(250, 99, 146, 198)), (Width - 15), 0);
		}

		/// <summary>
		/// Draws one bar per group of readings. Each bar's height is the gap between the group's
		/// morning minimum and its afternoon maximum, as a percentage of their mean.
		/// </summary>
		private void DrawVariationPillar(Graphics g)
		{
			DateTime dt = new DateTime();
			DateTime dtMax = new DateTime();

			float left = 0;
			float fltTemp = 0;
			float fltMax = 0;
			float fltMin = 0;
			int intVariation = 0;
			Color color = Color.FromArgb(230, 250, 255);

            // One pass more than there are readings flushes the last day's bar as well.
            for (int i = 0; i <= MeasureManager.arryMeasures.Count; i++)
			{
				if (i < MeasureManager.arryMeasures.Count)
					Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[i];
                dt = Argument.gMeasure.DayMeasure;

                float fltLeft = GetXFromDate(Argument.gMeasure.DayMeasure);

                // A day's bar is flushed when the next reading falls on a different day of the
                // month, before that reading is added, or after the last reading. The bar is
                // therefore drawn at `left`, the column of the previous reading.
                if ((dt.Day != dtMax.Day && i != 0) || (i == MeasureManager.arryMeasures.Count))
				{
					// A group with no morning or no afternoon reading, or with min above max, gets
					// a zero-height fill and shows nothing.
					if (fltMin == 0 || fltMax == 0 || fltMin > fltMax)
					{
						g.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 214)), mintChartLocationX + left, (int)(Height - mfltPercentZero), mintGraduationDayW, 0);
					}
					else
					{
						// Rounded to two places, then floored: a minimum of 300 and a maximum of
						// 360 give 60 / 330 * 100 = 18.18, drawn as 18.
						intVariation = (int) Math.Floor((float)Math.Round(((fltMax - fltMin)/((fltMax + fltMin)/2)* mfltPercentMax), 2));
						if (intVariation == 0)
						{
							color = Color.FromArgb(50, 99, 146, 198);
						}
						// The alpha steps up at zero, above zero, above RateL and above RateH;
						// each later test overrides the earlier ones.
						if (intVariation > 0)
						{
							color = Color.FromArgb(100, 99, 146, 198);
						}
						if (intVariation > Argument.gVariateSetting.RateL)
						{
							color = Color.FromArgb(150, 99, 146, 198);
						}
						if (intVariation > Argument.gVariateSetting.RateH)
						{
							color = Color.FromArgb(200, 99, 146, 198);
						}
						float intY = Height - (mfltPercentZero + mfltPercentLong*intVariation);
						if (intVariation == 0)
						{
							intY -= 2;
						}

						g.FillRectangle( new SolidBrush(color), mintChartLocationX + left, intY, mintGraduationDayW, Height - intY);
					}

					fltMin = 0;
					fltMax = 0;
					intVariation = 0;
				}

                fltTemp = Argument.gMeasure.PEFValue;
                // Readings before 12:00 only lower fltMin and later ones only raise fltMax. A
                // value of 0 means "not set yet", so a real reading of 0 is never kept.
                if (Argument.gMeasure.DayMeasure.Hour < 12)
                {
					if (fltMin > fltTemp || fltMin == 0)
					{
						fltMin = fltTemp;
					}
				}
				else
				{
					if (fltMax < fltTemp || fltMax == 0)
					{
						fltMax = fltTemp;
					}
				}

				dtMax = dt;
				left = fltLeft;
			}
		}

		/// <summary>
		/// Hit-tests the variation bars the pointer is over and builds the variation text for the
		/// info box.
		/// </summary>
		private void CheckShowVariantInf(MouseEventArgs e)
		{
            System.DateTime dt = new DateTime();
            System.DateTime dtMax = new DateTime();

			int intX = 0;
			int intOldX = 0;
			int intY = 0;
			float fltTemp = 0;
			float fltMax = 0;
			float fltMin = 0;
			int intVariation = 0;

			if (menumMeasureStyle == enumMeasureStyle.FEV1)
			{
				mintVariantSelectedIndex = -1;
				mintVariantSelectedIndex2 = -1;
				return;
			}

			if (mbolHadShowMeasureInf)
			{
				mintVariantSelectedIndex = -1;
				mintVariantSelectedIndex2 = -1;
				return;
			}
			// Cleared on every call and set again only on a hit, so the reading test can run on
			// the next move once the pointer leaves a bar.
			mbolShowVariantInf = false;

            for (int i = 0; i <= MeasureManager.arryMeasures.Count; i++)
			{
				if (i < MeasureManager.arryMeasures.Count)
					Argument.gMeasure = (MeasureInf) MeasureManager.arryMeasures[i];
				dt = Argument.gMeasure.DayMeasure;

				intX = GetXFromDate(Argument.gMeasure.DayMeasure);



				// Uses the same grouping, formula and missing-half rule as DrawVariationPillar so
				// that the hit areas line up with the drawn bars. A zero-variation bar is 2 px
				// tall, matching the 2 px lift in the drawing.
				if ((dt.Day != dtMax.Day && i != 0) || (i == MeasureManager.arryMeasures.Count))
				{					
                    intVariation = (int)Math.Floor((float)Math.Round(((fltMax - fltMin) / ((fltMax + fltMin) / 2) * mfltPercentMax), 2));
					mstrInf = ((float)Math.Round(((fltMax - fltMin)/((fltMax + fltMin)/2)*mfltPercentMax), 2)).ToString() + " %";
										
					if (intVariation == 0)
					{
                        intY = this.Height - 2;
					}
					else
					{
						intY = (int)(Height - (mfltPercentZero + mfltPercentLong*intVariation));
					}

					Rectangle rt = new Rectangle(intOldX + mintChartLocationX, intY, mintGraduationDayW, Height -  intY);

					if (!(fltMin == 0 || fltMax == 0 || fltMin > fltMax) && rt.Contains(e.X, e.Y))
					{
						// The index is the last reading of the hit group. break keeps dtMax on
						// that group's date for the text below.
						mintVariantSelectedIndex = i-1;
						MeasureInfPoint = new Point(intOldX, intY);
						menumDrawInfStyle = enumDrawInfStyle.Variant;
						mbolShowVariantInf = true;
						mintInfBoxX = intOldX;
						mintInfBoxY = intY - 55;
						break;
					}
					else
					{
						mintVariantSelectedIndex = -1;
						fltMin = 0;
						fltMax = 0;
						intVariation = 0;
					}


				}

                fltTemp = Argument.gMeasure.PEFValue;
                if (Argument.gMeasure.DayMeasure.Hour < 12)
                {
					if (fltMin > fltTemp || fltMin == 0)
					{
						fltMin = fltTemp;
					}
				}
				else
				{
					if (fltMax < fltTemp || fltMax == 0)
					{
						fltMax = fltTemp;
					}
				}

				dtMax = dt;
				intOldX = intX;
			}

			// The box position set here, 45 px above the bar, replaces the 55 px one set on the
			// hit. The event fires only while the draw style is Variant, which stays set after a
			// deselection until a reading is hit.
			if (mintVariantSelectedIndex != mintVariantSelectedIndex2)
			{
		        mstrMeasureInf="Variant  " + mstrInf + "\n";
		        mstrMeasureInf+=BirdDateTime.DateTimeFormat(dtMax,Argument.gSettingsSetting.DateFormat);
				
				mintInfBoxX = intOldX;
				mintInfBoxY = intY - 45;

				if (mintVariantSelectedIndex2 != mintVariantSelectedIndex)
				{
					if (menumDrawInfStyle == enumDrawInfStyle.Variant)
					{
						if (geventVisibleChangeInfBox != null)
							geventVisibleChangeInfBox(this, EventArgs.Empty);										
					}
				}
			}
			mintVariantSelectedIndex2 = mintVariantSelectedIndex;
			mintInfBoxX2 = mintInfBoxX;
			mintInfBoxY2 = mintInfBoxY;
		}

		#endregion

		#endregion

    }
}
