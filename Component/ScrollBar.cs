namespace vallerix.AA3_0.Component
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using vallerix.AA3_0.Component.Common;
    /// <summary>
    /// This is a Scroll Bar.
    /// </summary>
    public class ScrollBar : Control
    {
        /// <summary>
        /// Vertical scrollbar or horizontal.
        /// </summary>
        private enumScrollFormat menumScrollFormat;
        /// <summary>
        /// Default interval between arrow button and bar edge, also between bar and slider.
        /// </summary>
        private const int mintGap = 2;
        /// <summary>
        /// The distance betweent two arrow buttons.
        /// </summary>
        private int mintBarLong;
        /// <summary>
        /// The visual width of the scroll bar control.
        /// </summary>
        private int mintBarWide;
        /// <summary>
        /// The width(vertical) or height(horizontal) of the thumb.
        /// </summary>
        private int mintThumbWidth;
        /// <summary>
        /// The width(vertical) or height(horizontal) of the arrow button.
        /// </summary>
        private int mintArrowWidth;
        /// <summary>
        /// Conteral Line.
        /// </summary>
        private bool mbolReDrawArrowIncrease;
        private bool mbolReDrawArrowReduce;
        private int mintCLineLong;
        private int mintCLineVaxMin;
        private int mintCLineVaxMax;
        /// <summary>
        /// Cursor coordinate along the scroll axis at the last left press.
        /// </summary>
        private int mintCursorDownVax;
        /// <summary>
        /// Cursor coordinate along the scroll axis at the last mouse move, also read by
        /// ScrollingTick.
        /// </summary>
        private int mintCursorMoveVax;
        
        /// <summary>
        /// These parameters about the coordinate value of "thumb"(they are different in two formats).
        /// </summary>
        private int mintThumbVaxMin;
        private int mintThumbVaxMax;
        private int mintThumbVaxSmoothLong;
        private int mintThumbVax;
        /// <summary>
        /// Last thumb pixel for which a change event was raised.
        /// </summary>
        private int mintThumbVax2;
        private int mintThumbMouseDownGap;

        /// <summary>
        /// The direction of one drag.
        /// </summary>
        private enumSectionType menumSectionType;
        /// <summary>
        /// The size of one drag (when user click above or below the thumb).
        /// </summary>
        private enumSectionSize menumSectionSize = enumSectionSize.Small;
        /// <summary>
        /// The data of how many distance 'every one section' pass through (it's a decimal).
        /// </summary>
        private float mfltPerSectionVax = 1;
        /// <summary>
        /// If you click a Small Section area, it will increase or decrease one section.
        /// </summary>
        private int mintMoveSectionStep = 1;
        /// <summary>
        /// If you click above or below the thumb, it will increase or decrease sections.
        /// </summary>
        private int mintLargeSectionStep = 1;
        /// <summary>
        /// For auto-scrolling.
        /// </summary>
        private bool mbolStopScroll = true;
        /// <summary>
        /// Scroll interval, user can alter it to adjust speed.
        /// </summary>
        private int mintTimerInterval = 150;
        /// <summary>
        /// Sections.
        /// </summary>
        private int mintSections;
        /// <summary>
        /// The section number which thumb currently in.
        /// </summary>
        private int mintCurrentSection;
        /// <summary>
        /// The section user want to drag to.
        /// </summary>
        private int mintTargetSection;
        /// <summary>
        /// The section thumb currentlly in.
        /// </summary>
        private int mintStartSection;
        /// <summary>
        /// The data of the percentage: sections passed with respect to total sections.
        /// </summary>
        private float mfltSectionPassedPercent = 100F;
        /// <summary>
        /// The data of the percentage: pixel passed with respect to total pixel.
        /// </summary>
        private float mfltPixPassedPercent = 100F;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// This event is raised when user changed the section number by dragging thumb.
        /// </summary>
        public event System.EventHandler geventChangedCurrentSection;
        /// <summary>
        /// This event is raised when user changed the value of ChangedCursorVax.
        /// </summary>
        public event System.EventHandler geventChangedCursorMoveVax;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ScrollBar()
        {
            this.TabStop = false;
            // SupportsTransparentBackColor must be enabled before BackColor is set to Transparent,
            // because Windows Forms rejects a transparent back color otherwise.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        # region component designer generated code
        /// <summary>
        /// The visual and style object which user can alter.
        /// </summary>		
        private void InitializeComponent()
        {            
        }
        # endregion

        public enumScrollFormat ScrollFormat
        {
            get
            {
                return this.menumScrollFormat;
            }
            set
            {
                // Changing the orientation has no effect on layout until the next resize or
                // intSections assignment.
                this.menumScrollFormat = value;
            }
        }

        /// <summary>
        /// Total number of sections.
        /// </summary>
        public int intSections
        {
            get
            {
                return this.mintSections;
            }
            set
            {
                this.mintSections = value;
                // Layout must come first because it sets mfltPerSectionVax, which
                // CalculateThumbVax uses.
                SetScrollBarStyle();
                CalculateThumbVax();
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// The number of section which thumb currently in.
        /// </summary>
        public int intCurrentSection
        {
            get
            {
                return this.mintCurrentSection;
            }
            set
            {
                // Negative values become 0. Larger values are stored unchanged, and only the thumb
                // pixel is clamped.
                if (value < 0) value = 0;
                this.mintCurrentSection = value;
                CalculateThumbVax();
                this.Invalidate();
                this.Update();
            }
        }
        /// <summary>
        /// The interval between every realtime press on bar.
        /// </summary>
        public int intTimerInterval
        {
            get
            {
                return this.mintTimerInterval;
            }
            set
            {
                // Read when a press begins, so a change affects the next press only.
                this.mintTimerInterval = value;
            }
        }
        /// <summary>
        /// The percentage of section passed, is a decimal number between 0 and 1.
        /// </summary>
        public float fltSectionPassedPercent
        {
            get
            {
                // The percentages are recomputed on every read, so they follow the current section
                // and thumb pixel.
                CalculatePassedPercent();
                return this.mfltSectionPassedPercent;
            }
        }
        /// <summary>
        /// Percentage of pixel passed betwwen the 'thumb' and 'bar edge'.
        /// </summary>
        public float fltPixPassedPercent
        {
            get
            {
                CalculatePassedPercent();
                return this.mfltPixPassedPercent;
            }
        }

        /// <summary>
        /// Override OnResize event of its father class.
        /// </summary>
        /// <remarks>
        /// User alter the size of ScrollBar object, visual and style need to alter.
        /// </remarks>
        /// <param name="e">Object which stores information of invoking event.</param>
        protected override void OnResize(EventArgs e)
        {
            // SetScrollBarStyle assigns Width or Height, which raises Resize again. The second
            // pass sets the same value, so it stops there.
            base.OnResize (e);
            SetScrollBarStyle();
            CalculateThumbVax();
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Override OnMouseMove event of its father class.
        /// </summary>
        /// <remarks>
        /// User drag the 'thumb', 'thumb' will move one section forwards or backwards, with respect to user's dragging.
        /// <para>And the type of invoked event will also change.</para>
        /// </remarks>
        /// <param name="e">Object which stores information of invoking event.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove (e);
            this.mintCursorMoveVax = ReadCursorVax(e);

            // Runs only while a drag that began on the thumb is held. SetAndTreatSectionInClick
            // sets None/Balance only for that case.
            if (e.Button == MouseButtons.Left
                && this.menumSectionSize == enumSectionSize.None
                && this.menumSectionType == enumSectionType.Balance)
            {
                this.mintThumbVax = this.mintCursorMoveVax - this.mintThumbMouseDownGap;
                if (this.mintThumbVax < this.mintThumbVaxMin)
                {
                    this.mintThumbVax = this.mintThumbVaxMin;
                }
                if (this.mintThumbVax > this.mintThumbVaxMax)
                {
                    this.mintThumbVax = this.mintThumbVaxMax;
                }

                // Maps the dragged pixel back to a section, rounding up. Example: offset 45 with
                // 14.8 pixels per section gives 3.04, so section 4. The result is capped at
                // mintSections.
                this.mintCurrentSection = (int)System.Math.Ceiling((this.mintThumbVax - this.mintThumbVaxMin) / this.mfltPerSectionVax);
                if (this.mintCurrentSection > this.mintSections)
                {
                    this.mintCurrentSection = this.mintSections;
                }

                // mintThumbVax2 is shared with MoveThumb. The event fires only when the thumb
                // pixel actually changes, not on every mouse move.
                if (this.mintThumbVax != this.mintThumbVax2)
                {
                    ChangedCursorMoveVax();
                }
                this.mintThumbVax2 = this.mintThumbVax;
            }
        }
        /// <summary>
        /// Override OnMouseDown event of its father class.
        /// </summary>
        /// <remarks>
        /// Note: section type is the direction of movement, not the absolute size.
        /// </remarks>
        /// <param name="e">Object on which this method acts.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The offset between the cursor and the thumb origin is kept, so a drag moves the
            // thumb by the cursor's travel instead of jumping its origin to the cursor.
            this.mintThumbMouseDownGap = System.Math.Abs(ReadCursorVax(e) - this.mintThumbVax);
            if (e.Button == MouseButtons.Left)
            {
                this.mintCursorDownVax = ReadCursorVax(e);
                // The start section must be read before the click is classified, because the
                // target is computed from it.
                this.mintStartSection = this.mintCurrentSection;
                SetAndTreatSectionInClick(e);
                ProcessScrolling(e);
                // Reset after the nested loop ends, so the next press starts from where scrolling
                // stopped.
                this.mintStartSection = this.mintCurrentSection;
            }
        }
        /// <summary>
        /// Override OnMouseUp event of its father class.
        /// </summary>
        /// <param name="e">Object on which this method acts.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends the nested loop in ProcessScrolling and restores both arrows to their resting
            // look.
            this.mbolStopScroll = true;
            this.mbolReDrawArrowIncrease = false;
            this.mbolReDrawArrowReduce = false;
            this.Invalidate();
            this.Update();
        }
        /// <summary>
        /// Override OnPaint event of its father class.
        /// Paint the ScrollBar object will call this method automatically.
        /// </summary>
        /// <remarks>
        /// <para>First decide the layout(vertical or horizontal).</para>
        /// <para>Second, draw the arrow button(increase or reduce).</para>
        /// <para>Third, draw 'slider', 'thumb' and 'highlighted area'.</para>
        /// </remarks>
        /// <param name="pe">Object which contains event data</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;

            g.SmoothingMode = SmoothingMode.Default;
            
            Pen slider = new Pen(Color.FromArgb(255, 8, 97, 173), 2);
            SolidBrush fill = new SolidBrush(Color.FromArgb(255, 8, 97, 173));
            Point thumbdestPoint = new Point(0, 0);
            // The division is integer division before conversion, so an 18-pixel bar gives 9.
            float barHalfWide = this.mintBarWide / 2;

            // Centres the thumb image across the bar. Example: 9 - 12/2 = 3.
            int horizontalCL = (int) (barHalfWide - (this.mintThumbWidth / 2));
            
            if (this.menumScrollFormat == enumScrollFormat.Vertical)
            {
                pe.Graphics.DrawLine(slider, barHalfWide, this.mintCLineVaxMin, barHalfWide, this.mintCLineVaxMax);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // A pressed arrow is drawn one pixel right and down from its resting place.
                if (this.mbolReDrawArrowReduce)
                {
                    thumbdestPoint = new Point(0 + mintGap + 1, 0 + mintGap + 1);
                    g.DrawImage(ComField.gbmpScrollArrowUp, thumbdestPoint);
                }
                else
                {
                    thumbdestPoint = new Point(0 + mintGap, 0 + mintGap);
                    g.DrawImage(ComField.gbmpScrollArrowUp, thumbdestPoint);
                }

                if (this.mbolReDrawArrowIncrease)
                {
                    thumbdestPoint = new Point(0 + mintGap + 1, this.mintCLineVaxMax + mintGap + 1);
                    g.DrawImage(ComField.gbmpScrollArrowDown, thumbdestPoint);
                }
                else
                {
                    thumbdestPoint = new Point(0 + mintGap, this.mintCLineVaxMax + mintGap);
                    g.DrawImage(ComField.gbmpScrollArrowDown, thumbdestPoint);
                }

                if (this.mintSections >= 1)
                {
                    thumbdestPoint = new Point(horizontalCL, this.mintThumbVax);
                    g.DrawImage(ComField.gbmpScrollThumb, thumbdestPoint);
                }

                g.SmoothingMode = SmoothingMode.Default;
                // While a Small step repeats, the strip between the thumb and the pressed arrow is
                // filled.
                if (this.menumSectionSize == enumSectionSize.Small && !this.mbolStopScroll)
                {
                    if (this.menumSectionType == enumSectionType.Increase)
                    {
                        RectangleF rect = new RectangleF(0 + mintGap, this.mintThumbVax + this.mintThumbWidth + mintGap, this.mintArrowWidth, this.mintCLineLong - this.mintThumbVax + mintGap);
                        g.FillRectangle(fill, rect);
                    }
                    else
                    {
                        RectangleF rect = new RectangleF(0 + mintGap, this.mintArrowWidth + mintGap + 4, this.mintArrowWidth, this.mintThumbVax - this.mintArrowWidth - 8);
                        g.FillRectangle(fill, rect);
                    }
                }
            }
            else //Horizontal
            {
                pe.Graphics.DrawLine(slider, this.mintCLineVaxMin, barHalfWide, this.mintCLineVaxMax, barHalfWide);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                if (this.mbolReDrawArrowReduce)
                {
                    thumbdestPoint = new Point(0 + mintGap + 1, 0 + mintGap + 1);
                    g.DrawImage(ComField.gbmpScrollArrowLeft, thumbdestPoint);
                }
                else
                {
                    thumbdestPoint = new Point(0 + mintGap, 0 + mintGap);
                    g.DrawImage(ComField.gbmpScrollArrowLeft, thumbdestPoint);
                }

                if (this.mbolReDrawArrowIncrease)
                {
                    thumbdestPoint = new Point(0 + mintGap + 1 + this.mintCLineVaxMax, 0 + mintGap + 1);
                    g.DrawImage(ComField.gbmpScrollArrowRight, thumbdestPoint);
                }
                else
                {
                    thumbdestPoint = new Point(0 + mintGap + this.mintCLineVaxMax, 0 + mintGap);
                    g.DrawImage(ComField.gbmpScrollArrowRight, thumbdestPoint);
                }

                if (this.mintSections >= 1)
                {
                    thumbdestPoint = new Point(this.mintThumbVax, horizontalCL);
                    g.DrawImage(ComField.gbmpScrollThumb, thumbdestPoint);
                }

                g.SmoothingMode = SmoothingMode.Default;
                if (this.menumSectionSize == enumSectionSize.Small && !this.mbolStopScroll)
                {
                    if (this.menumSectionType == enumSectionType.Increase)
                    {
                        RectangleF rect = new RectangleF(
                            this.mintThumbVax + this.mintThumbWidth + mintGap,
                            0 + mintGap,
                            this.mintCLineLong - this.mintThumbVax + mintGap,
                            this.mintArrowWidth);
                        g.FillRectangle(fill, rect);
                    }
                    else
                    {
                        RectangleF rect = new RectangleF(
                            this.mintArrowWidth + mintGap + 4,
                            0 + mintGap,
                            this.mintThumbVax - this.mintArrowWidth - 8,
                            this.mintArrowWidth);
                        g.FillRectangle(fill, rect);
                    }
                }
            }
            slider.Dispose();
            fill.Dispose();
        }

        /// <summary>
        /// Release all resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void SetScrollBarStyle()
        {            
            if (mintSections <= 0)
            {
                mintSections = 0;
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }

            this.mintThumbWidth = ComField.gbmpScrollThumb.Width;
            this.mintArrowWidth = ComField.gbmpScrollArrowRight.Width;
            // The bar's cross size fits the larger of the thumb and arrow images plus a gap on
            // each side.
            if (mintThumbWidth > mintArrowWidth)
            {
                mintBarWide = mintThumbWidth + 2 * mintGap;
            }
            else
            {
                mintBarWide = mintArrowWidth + 2 * mintGap;
            }

            // The cross size is forced onto Width or Height. The long side is taken from the
            // control's current size.
            if (menumScrollFormat == enumScrollFormat.Vertical)
            {
                this.Width = this.mintBarWide;
                this.mintBarLong = this.Height;
            }
            else //Horizontal
            {
                this.Height = this.mintBarWide;
                this.mintBarLong = this.Width;
            }
            
            this.mintCLineVaxMin = this.mintBarWide;
            this.mintCLineVaxMax = this.mintBarLong - this.mintCLineVaxMin;
            this.mintCLineLong = this.mintCLineVaxMax - this.mintCLineVaxMin;

            this.mintThumbVaxMin = this.mintBarWide + mintGap;
            this.mintThumbVaxMax = this.mintBarLong - this.mintThumbVaxMin - this.mintThumbWidth;

            this.mintThumbVaxSmoothLong = System.Math.Abs(this.mintThumbVaxMax - this.mintThumbVaxMin);
            // A section count of zero or less is stored as 1 here, while Enabled stays false.
            // Reading intSections afterwards returns 1, not 0.
            if (this.mintSections == 0) this.mintSections = 1;   //avoid divide with zero.
            this.mfltPerSectionVax = (float) this.mintThumbVaxSmoothLong / this.mintSections;

            // The page step grows with the section count: 1 up to 10 sections, then 3, 6, 15 and
            // 50. Above 1000 sections it is 150.
            this.mintLargeSectionStep = 1;
            if (this.mintSections > 10)
            {
                this.mintLargeSectionStep = 3;
            }
            if (this.mintSections > 30)
            {
                this.mintLargeSectionStep = 6;
            }
            if (this.mintSections > 100)
            {
                this.mintLargeSectionStep = 15;
            }
            if (this.mintSections > 500)
            {
                this.mintLargeSectionStep = 50;
            }
            if (this.mintSections > 1000)
            {
                this.mintLargeSectionStep = 150;
            }
        }
        /// <summary>
        /// Read the cursor value (vertical or horizontal).
        /// </summary>
        /// <remarks>
        /// It's for the mouse event processing function.
        /// </remarks>
        /// <param name="e">Object which stores information of mouse event.</param>
        /// <returns>return the real number(pixel) of the mouse position, vertical or horizontal.</returns>
        protected int ReadCursorVax(MouseEventArgs e)
        {
            if (this.menumScrollFormat == enumScrollFormat.Vertical)
            {
                return e.Y;
            }
            return e.X;
        }
        private void SetAndTreatSectionInClick(MouseEventArgs e)
        {
            mbolReDrawArrowReduce = false;
            mbolReDrawArrowIncrease = false;

            // The two arrow zones run from 0 to the track start and from the track end to the bar
            // end. A press there is a Small step of exactly one section.
            if (this.mintCursorDownVax >= 0 && this.mintCursorDownVax <= this.mintCLineVaxMin
                || this.mintCursorDownVax >= this.mintCLineVaxMax && this.mintCursorDownVax <= this.mintBarLong)
            {
                this.menumSectionSize = enumSectionSize.Small;
                this.mintMoveSectionStep = 1;
                
                if (mintCursorDownVax >= 0 && this.mintCursorDownVax <= this.mintCLineVaxMin)
                {
                    this.menumSectionType = enumSectionType.Reduce;
                    this.mbolReDrawArrowReduce = true;
                    this.mintTargetSection = this.mintStartSection - 1;
                    if (this.mintTargetSection < 0)
                    {
                        this.mintTargetSection = 0;
                    }
                }
                else
                {
                    this.menumSectionType = enumSectionType.Increase;
                    this.mbolReDrawArrowIncrease = true;
                    this.mintTargetSection = this.mintStartSection + 1;
                    if (this.mintTargetSection > this.mintSections)
                    {
                        this.mintTargetSection = this.mintSections;
                    }
                }
            }
            else //cursor between the arrow button area (on the light side or the dark side of the thumb)
            {
                // The thumb hit test allows one pixel before the thumb origin. A hit starts a drag
                // (None/Balance) with no paging.
                float fltThumbOffset = ReadCursorVax(e) - this.mintThumbVax;
                if (fltThumbOffset >= -1 && fltThumbOffset <= this.mintThumbWidth)
                {
                    this.menumSectionSize = enumSectionSize.None;
                    this.menumSectionType = enumSectionType.Balance;
                    this.mintMoveSectionStep = 0;
                    this.mintTargetSection = this.mintStartSection;
                }
                else
                {
                    this.menumSectionSize = enumSectionSize.Large;
                    this.mintMoveSectionStep = this.mintLargeSectionStep;
                    // Target section from the click position, rounded up. It is one less when the
                    // click lies before the thumb, then clamped to 0..mintSections. Example: click
                    // at 80 with thumb min 20 and 14.8 per section gives ceiling(56 / 14.8) = 4.
                    this.mintTargetSection = (int)System.Math.Ceiling((this.mintCursorDownVax - this.mintThumbVaxMin - 2 * mintGap) / this.mfltPerSectionVax);//Round up
                    if (mintCursorDownVax < mintThumbVax)
                    {
                        this.mintTargetSection--;
                    }
                    if (this.mintTargetSection < 0)
                    {
                        this.mintTargetSection = 0;
                    }
                    if (this.mintTargetSection > this.mintSections)
                    {
                        this.mintTargetSection = this.mintSections;
                    }

                    // The direction comes from comparing target with start section. A target equal
                    // to the start gives Balance, which ProcessScrolling ignores.
                    if (this.mintTargetSection > this.mintStartSection)
                    {
                        this.menumSectionType = enumSectionType.Increase;
                    }
                    if (this.mintTargetSection == this.mintStartSection)
                    {
                        this.menumSectionType = enumSectionType.Balance;
                    }
                    if (this.mintTargetSection < this.mintStartSection)
                    {
                        this.menumSectionType = enumSectionType.Reduce;
                    }
                }
            }
        }
        /// <summary>
        /// Runs a nested message loop, so OnMouseDown does not return until scrolling stops. The
        /// first MoveThumb steps at once, and the timer repeats the step every mintTimerInterval
        /// milliseconds.
        /// </summary>
        private void ProcessScrolling(MouseEventArgs e)
        {
            if (this.menumSectionType != enumSectionType.Balance && this.menumSectionSize != enumSectionSize.None)
            {
                this.mbolStopScroll = false;
                MoveThumb();
                
                Timer timer = new Timer();

                //when timer arrive the interval the program will invoke ScrollingTick method automatically.
                timer.Tick += new EventHandler(ScrollingTick);
                timer.Interval = this.mintTimerInterval;
                timer.Start();

                // Application.DoEvents lets OnMouseUp, the timer Tick and painting run inside this
                // loop. The loop ends only when mbolStopScroll is set by OnMouseUp, by MoveThumb
                // reaching either end, or by ScrollingTick.
                while (!this.mbolStopScroll)
                {
                    Application.DoEvents();
                }
                timer.Stop();
                timer.Dispose();
            }
        }
        private void ScrollingTick(object timeObject, EventArgs eventArgs)
        {
            if (!this.mbolStopScroll)
            {
                MoveThumb();
                // For Small steps, repeating stops once the thumb's leading edge reaches the
                // cursor position last seen by OnMouseMove.
                if (this.menumSectionSize == enumSectionSize.Small)
                {
                    switch (this.menumSectionType)
                    {
                        case enumSectionType.Increase:
                            if (this.mintCursorMoveVax <= this.mintThumbVax + this.mintThumbWidth)
                                this.mbolStopScroll = true;
                            break;
                        case enumSectionType.Reduce:
                            if (this.mintCursorMoveVax >= this.mintThumbVax)
                                this.mbolStopScroll = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        private void CalculateThumbVax()
        {
            // Example: min 20 + 3 * 14.8 = 64.4, truncated to pixel 64. A section beyond
            // mintSections is clamped to mintThumbVaxMax.
            this.mintThumbVax = (int)(this.mintThumbVaxMin + (double)this.mintCurrentSection * this.mfltPerSectionVax);
            if (this.mintThumbVax > this.mintThumbVaxMax)
            {
                this.mintThumbVax = this.mintThumbVaxMax;
            }
        }
        private void MoveThumb()
        {
            switch (this.menumSectionType)
            {
                case enumSectionType.Reduce:
                    this.mintCurrentSection -= this.mintMoveSectionStep;
                    // In Small mode a step never passes mintTargetSection. Large steps move by
                    // mintLargeSectionStep until an end or mouse up.
                    if (this.menumSectionSize == enumSectionSize.Small)
                    {
                        if (this.mintCurrentSection <= this.mintTargetSection)
                        {
                            this.mintCurrentSection = this.mintTargetSection;
                        }
                    }
                    // Reaching either end clamps the section and stops the repeating scroll.
                    if (this.mintCurrentSection <= 0)
                    {
                        this.mbolStopScroll = true;
                        this.mintCurrentSection = 0;
                    }
                    break;
                case enumSectionType.Balance:
                    this.mintCurrentSection = this.mintCurrentSection;
                    this.mbolStopScroll = true;
                    break;
                default:
                    this.mintCurrentSection += this.mintMoveSectionStep;
                    if (this.menumSectionSize == enumSectionSize.Small)
                    {
                        if (this.mintCurrentSection >= this.mintTargetSection)
                        {
                            this.mintCurrentSection = this.mintTargetSection;
                        }
                    }
                    if (this.mintCurrentSection >= this.mintSections)
                    {
                        this.mbolStopScroll = true;
                        this.mintCurrentSection = this.mintSections;
                    }
                    break;
            }
            CalculateThumbVax();

            // Sections that map to the same pixel raise no ChangedCurrentSection event.
            if (this.mintThumbVax != mintThumbVax2)
            {
                ChangedCurrentSection();
            }
            this.mintThumbVax2 = mintThumbVax;

            this.Invalidate();
            this.Update();
        }
        private void CalculatePassedPercent()
        {
            // Returns 0 for both only if no layout has run yet, because SetScrollBarStyle never
            // leaves mintSections at 0.
            if (this.mintSections == 0)
            {
                this.mfltSectionPassedPercent = 0;
                this.mfltPixPassedPercent = 0;
                return;
            }
            // Both values are fractions from 0 to 1, not 0 to 100. The pixel fraction divides by
            // the smooth thumb length computed in SetScrollBarStyle.
            this.mfltSectionPassedPercent = (float)this.mintCurrentSection / (float)this.mintSections;
            this.mfltPixPassedPercent = (float)(this.mintThumbVax - this.mintThumbVaxMin) / (float)this.mintThumbVaxSmoothLong;
        }
        /// <summary>
        /// Whenever user'thumb' move to another section, this method will be called automatically.
        /// </summary>
        private void ChangedCurrentSection()
        {
            this.Invalidate();
            this.Update();
            if (geventChangedCurrentSection != null)
            {
                this.geventChangedCurrentSection(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// Whenever user'thumb' change to an another pixel value, this method will be called automatically.
        /// </summary>
        private void ChangedCursorMoveVax()
        {
            this.Invalidate();
            this.Update();
            if (geventChangedCursorMoveVax != null)
            {
                this.geventChangedCursorMoveVax(this, new System.EventArgs());
            }
        }
    }
}
