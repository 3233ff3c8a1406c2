/*
 * Shows a pop-up grid of choices, draws its own frame, and reports the clicked cell's text through
 * strSelectCellValue. A format enum picks the text for each cell and the table layout. TableStyle
 * applies that layout to rows, columns, cell sizes and gaps and then sizes the control; OnPaint
 * calls it for every drawn cell, so a format, item or disabled-list change takes effect on the
 * next paint. OnMouseMove turns the pointer position into a 1-based cell index and repaints only
 * when that index changes. OnMouseDown stores the clicked text, or an empty string for a disabled
 * item, and hides the box. The disabled list is matched against cell text, not against cell
 * positions.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using vallerix.AA3_0.Component.Common;

using BelriDex;

namespace vallerix.AA3_0.Component
{
    /// <summary>
    /// Pop-up table of choices that draws its own rounded frame, resizes itself to the chosen
    /// format on each paint, highlights the hovered cell, and hides after a click or after the
    /// mouse leaves. TableStyle rebuilds the layout from SelectBoxFormat during every paint; only
    /// a leave that follows a move over the box hides it.
    /// </summary>
    public partial class SelectBox : System.Windows.Forms.Control
    {
        /// <summary>
        /// Text of the cell being drawn in the current pass of the OnPaint loop.
        /// </summary>
        private string mstrCell;
        /// <summary>
        /// Horizontal and vertical pixel gaps between neighbouring cells; TableStyle sets both for
        /// each format.
        /// </summary>
        private int mintGapCellX;
        private int mintGapCellY;
        /// <summary>
        /// 1-based index of the hovered cell. OnMouseMove sets it, OnPaint and OnMouseDown read it,
        /// and ReadCellString treats 0 as cell 1.
        /// </summary>
        private int mintCurrentCell;
        /// <summary>
        /// Index from the previous mouse move; OnMouseMove compares against it so the box repaints
        /// only when the hovered cell changes.
        /// </summary>
        private int mintCurrentCellOld;
        /// <summary>
        /// True when the hovered cell's text is in the disabled list; OnPaint then skips the blue
        /// highlight for that cell.
        /// </summary>
        private Boolean mbolUnreacted;
        /// <summary>
        /// Set by a mouse move and cleared whenever the box is shown or hidden. Only a leave that
        /// follows a move inside the box hides it.
        /// </summary>
        private Boolean mbolOnMouseMoved;
        /// <summary>
        /// True only for the synchronous repaint inside OnVisibleChanged; OnPaint tests it first
        /// when it picks the text colour.
        /// </summary>
        private Boolean mbolVisibleChange = false;

        private System.ComponentModel.Container components = null;

        public SelectBox()
        {
            InitializeComponent();
            // SupportsTransparentBackColor must be set before the BackColor assignment below,
            // because WinForms rejects a transparent BackColor on a control without that style.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// The 80x80 size only holds until the first paint, where TableStyle replaces Width and
        /// Height with the size the format needs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Name = "SelectBox";
            this.Size = new System.Drawing.Size(80, 80);

            this.ResumeLayout(false);
        }

        #region property

        /// <summary>
        /// 单元类型
        /// </summary>
        private Common.enumSelectBoxFormat menumSelectBoxFormat = Common.enumSelectBoxFormat.days31;
        /// <summary>
        /// Starting layout, matching days31 except for a cell width of 19. The first TableStyle
        /// call overwrites every value here that the current format sets.
        /// </summary>
        private int mintGapTableToBorder = 8;
        private int mintTableColumn = 6;
        private int mintTableRow = 6;
        private int mintCells = 31;
        private int mintCellWidth = 19;
        private int mintCellHeight = 19;
        /// <summary>
        /// Cleared by every paint and set by a click, so its value is only meaningful between a
        /// click and the next paint.
        /// </summary>
        private String mstrSelectString = "";
        private string mstrCurrentCellString = "";
        /// <summary>
        /// 1-based column and row of the hovered cell, used to place the highlight rectangle.
        /// </summary>
        private int mintCurrentX = 1;
        private int mintCurrentY = 1;
        private string mstrItems = "";
        /// <summary>
        /// Parsed items for oneColumnFreedom; this starting array is replaced as soon as
        /// SetOneColumnFreedomStyle runs for that format.
        /// </summary>
        private string[] mItems = new string[] { "1", "2" };
        private string mstrDisableItems = "";
        /// <summary>
        /// Until TableStyle first runs, this starting array makes any cell whose text is "1" count
        /// as disabled.
        /// </summary>
        private string[] mDisableItems = new string[] { "1" };
        private Common.enumAlign menumTextAlign = Common.enumAlign.Center;

        /// <summary>
        /// enumSelectBoxFormat 类型
        /// </summary>
        public Common.enumSelectBoxFormat SelectBoxFormat
        {

            get
            {
                return menumSelectBoxFormat;
            }
            // Update forces the paint right away, and that paint calls TableStyle, so the control
            // is already resized to the new format when the setter returns.
            set
            {
                menumSelectBoxFormat = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// strSelectCellValue
        /// </summary>
        public String strSelectCellValue
        {
            // OnPaint resets this to an empty string, so read it after the click and before the
            // box is drawn again. Disabled items also come back empty.
            get
            {
                return mstrSelectString;
            }
            set
            {
                this.mstrSelectString = value;
            }
        }

        /// <summary>
        /// 文本对齐方式
        /// </summary>
        public Common.enumAlign TextAlign
        {
            get
            {
                return menumTextAlign;

            }
            set
            {
                menumTextAlign = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// enumSelectBoxFormat = enumSelectBoxFormat.oneColumnFreedom 
        /// 格式改为自由浮动式一列格式时，为之赋值
        /// 用于用户指定项目
        /// eg：SelectBoxSex.strItems = "Sourth Africa,Indearm,united,France"
        /// </summary>
        public string strItems
        {
            get
            {
                return mstrItems;
            }
            // SetOneColumnFreedomStyle runs before the assignment, so it splits the string that
            // was stored before. The new items are parsed during the paint that Update forces,
            // when TableStyle calls it again. Neither call does anything unless the format is
            // already oneColumnFreedom.
            set
            {
                //在设置新值前，要将旧值转化为enumSelectBoxFormat.oneColumnFreedom类别，并算出新的Height和Width
                SetOneColumnFreedomStyle();
                mstrItems = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// 不可用项目，用","隔开
        /// 项目需从左至右，从上往下编号排列
        /// </summary>
        public string strDisableItems
        {
            get
            {
                return mstrDisableItems;
            }
            // Only the raw string is stored. TableStyle splits it on commas during paint, with no
            // trimming, so "1, 2" gives the entries "1" and " 2" and the second never matches a
            // cell whose text is "2".
            set
            {
                mstrDisableItems = value;
                Invalidate();
                Update();
            }
        }

        public int intTableRow
        {
            get
            {
                return mintTableRow;
            }
            // Every format branch in TableStyle sets the row count, so a value stored here lasts
            // only while the format falls through to the default branch.
            set
            {
                mintTableRow = value;
            }
        }



        #endregion

        #region override
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The flag is set only while Invalidate and Update repaint synchronously. During that
            // one paint, OnPaint draws every cell's text in ForeColor and does not grey out
            // disabled items.
            this.mbolVisibleChange = true;
            this.Invalidate();
            this.Update();
            this.mbolVisibleChange = false;
            // Each showing waits again for the pointer to cross the box before a leave hides it.
            mbolOnMouseMoved = false;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //读选中项Cell内容，赋值给mstrCurrentCellString
            mstrCurrentCellString = ReadCellString(mintCurrentCell);
            // Clearing this on each paint means a selection left over from an earlier click is not
            // returned after the box has been drawn again.
            mstrSelectString = "";
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //底框
            Common.ComMethod.DrawFilletRectangle(e.Graphics, 0, 0, this.Width, this.Height, true, true,
                2, Color.FromArgb(8, 97, 173), Color.White);

            //选中项Cell左上角顶点X、Y坐标
            int CurrentX = 0;
            int CurrentY = 0;
            // Top-left corner of the highlight: the border gap plus one cell-and-gap stride for
            // each column or row before it. days31 with column 3: 8 + 2*20 + 2*4 = 56. The cell
            // size used here comes from the previous TableStyle call, before the loop below runs
            // it again.
            CurrentX = mintGapTableToBorder + (mintCurrentX - 1) * mintCellWidth
                + (mintCurrentX - 1) * mintGapCellX;
            CurrentY = mintGapTableToBorder + (mintCurrentY - 1) * mintCellHeight
                + (mintCurrentY - 1) * mintGapCellY;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            // A disabled hovered cell gets no highlight; its text is still drawn by the loop
            // below.
            if (mbolUnreacted == false)
            {
                //选中项Cell背景设置成带底黑框的蓝色
                RectangleF recBackGround = new RectangleF(CurrentX,
                    CurrentY, mintCellWidth, mintCellHeight);
                g.FillRectangle(new SolidBrush(Color.FromArgb(255, 8, 97, 173)), recBackGround);
            }

            //空表格，用于生成具体项目表格时排位
            PointF spaceCell = new PointF(0, 0);
            //空项表格，用于生成具体项目表格时排位
            PointF tableCell = new PointF(0, 0);
            //用于读出项目数，与mintCells比较，若<= mintCells就画出空白表格
            int intTestCell = 1;
            //行
            for (int i = 1; i <= mintTableRow; i++)
            {
                //列
                for (int j = 1; j <= mintTableColumn; j++)
                {
                    // Cells are numbered left to right, then top to bottom: row 2, column 3 of a
                    // 6-column grid is (2-1)*6 + 3 = 9. In days31 the six rows give 36 slots, so
                    // positions 32 to 36 fail the mintCells test and stay blank.
                    intTestCell = (i - 1) * mintTableColumn + j;
                    // ReadCellString clamps indices above mintCells, so it returns text even for
                    // blank slots; that text is not drawn because of the check that follows.
                    mstrCell = ReadCellString(intTestCell);
                    //如果该项目Cell存在，则画成有具体项目的Item
                    if (intTestCell <= mintCells)
                    {
                        //计算方格内填充字符所需要的横向长度，用于选择恰当宽度的方格
                        int measureStringW = (int)g.MeasureString(mstrCell, Font).Width;
                        //计算方格内填充字符所需要的纵向长度，用于选择恰当高度的方格
                        int measureStringH = (int)g.MeasureString(mstrCell, Font).Height;

                        //预置Cell统一格式，由长者决定Cell长度和宽度
                        if (mintCellWidth < measureStringW)
                            mintCellWidth = measureStringW;
                        // TableStyle runs once per drawn cell and also resets Width and Height.
                        // Fixed formats reset mintCellWidth, which undoes the widening just above.
                        // oneColumnFreedom never sets the cell width, so it keeps the widest text
                        // measured so far and never shrinks. The for conditions are evaluated
                        // again on each pass, so row and column counts changed here apply from the
                        // next iteration.
                        TableStyle();

                        //字符串居中需要的间隔宽度 = (现有Cell的长度 - 字符串所需要的横向长度)/2
                        int measureW = System.Math.Abs(mintCellWidth - measureStringW);

                        //字符串居中需要的间隔高度 = (现有Cell的高度 - 字符串所需要的横向高度)/2
                        int measureH = System.Math.Abs(mintCellHeight - measureStringH);

                        //重置Cell左上角顶点
                        tableCell = new PointF(mintGapTableToBorder + (j - 1) * mintCellWidth
                            + (j - 1) * mintGapCellX, mintGapTableToBorder + (i - 1) * mintCellHeight
                            + (i - 1) * mintGapCellY);

                        //重置Cell文本对齐起始点
                        switch (menumTextAlign)
                        {
                            case Common.enumAlign.Left:
                                // The vertical offset is three fifths of the spare height in
                                // integer arithmetic. A 20-pixel cell with text 15 pixels high
                                // gives 5*3/5 = 3.
                                spaceCell = new PointF(tableCell.X, tableCell.Y + measureH * 3 / 5);
                                break;
                            case Common.enumAlign.Right:
                                // Right alignment is measured from the control's right edge, not
                                // the cell's, and stops two space widths short of it. The column
                                // index has no effect on x here.
                                spaceCell = new PointF(Width - measureStringW
                                    - 2 * g.MeasureString(" ", Font).Width, tableCell.Y + measureH * 3 / 5);
                                break;
                            default:
                                // Centring uses half the spare width with integer division. A
                                // 20-pixel cell with text 14 pixels wide starts the text 3 pixels
                                // in; an odd spare width of 7 also gives 3.
                                spaceCell = new PointF(tableCell.X + measureW / 2,
                                    tableCell.Y + measureH * 3 / 5);
                                break;
                        }

                        //当选控件首次运行，以及外部调用VISIBLE属性改变都要执行
                        if (mbolVisibleChange == true ||
                            CheckDisableItem(mstrCell) == false)
                            g.DrawString(mstrCell, Font, new SolidBrush(ForeColor), spaceCell);
                        else if (CheckDisableItem(mstrCell) == true)
                            g.DrawString(mstrCell, Font, new SolidBrush(Color.FromArgb(166, 166, 166)), spaceCell);
                        else if (mstrCell == mstrCurrentCellString)
                            g.DrawString(mstrCell, Font, new SolidBrush(Color.FromArgb(198, 195, 198)), spaceCell);
                        else
                            g.DrawString(mstrCell, Font, new SolidBrush(ForeColor), spaceCell);
                    }
                }
            }
        }

        /// <summary>
        /// 鼠标移动，找出这个坐标对应的Cell
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            mintCurrentCell = 0;
            // Marks that the pointer has moved inside the box since it was last shown or hidden,
            // which allows OnMouseLeave to hide it.
            mbolOnMouseMoved = true;

            //找出这个坐标对应的Cell
            mintCurrentX = BirdMath.RoundUp(((double)(e.X - mintGapTableToBorder)) /
                (mintCellWidth + mintGapCellX));
            mintCurrentY = BirdMath.RoundUp(((double)(e.Y - mintGapTableToBorder)) /
                (mintCellHeight + mintGapCellY));
            // Each column spans one cell plus one gap, 24 pixels in days31, and each row 22
            // pixels. The computed column and row are clamped into 1..count, so the border margin
            // and the area past the last cell map to the edge cells.
            if (mintCurrentX >= mintTableColumn)
                mintCurrentX = mintTableColumn;
            if (mintCurrentX <= 0)
                mintCurrentX = 1;
            if (mintCurrentY >= mintTableRow)
                mintCurrentY = mintTableRow;
            if (mintCurrentY <= 0)
                mintCurrentY = 1;
            // Turns column and row back into the same numbering the paint loop uses: column 3, row
            // 2 with 6 columns gives cell 9.
            mintCurrentCell = mintCurrentX + (mintCurrentY - 1) * mintTableColumn;


            //移动到空白区返回最大项目
            if (mintCurrentCell > mintCells)
            {
                // Pointing at a blank trailing slot selects the last real cell. For days29, row 5,
                // column 6 gives 30, which becomes 29, and the column is set to 29 % 6 = 5. The
                // row is left unchanged.
                mintCurrentCell = mintCells;
                mintCurrentX = mintCells % mintTableColumn;
                if (mintCurrentX == 0)
                    mintCurrentX = 1;
            }

            //用于选择性刷新
            mbolUnreacted = CheckDisableItem(ReadCellString(mintCurrentCell));
            // Repainting on every move would redraw the whole grid; only a change of hovered cell
            // repaints. The old index is stored afterwards so the next move compares against this
            // one.
            if (mintCurrentCell != mintCurrentCellOld)
            {
                Invalidate();
                Update();
            }
            mintCurrentCellOld = mintCurrentCell;
        }

        /// <summary>
        /// 有事件代理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base call raises MouseDown first, so its handlers run before this click's text
            // is stored.
            base.OnMouseDown(e);
            // The index comes from the last mouse move; if there has been none since the control
            // was created, index 0 reads as cell 1.
            mstrSelectString = ReadCellString(mintCurrentCell);
            if (CheckDisableItem(mstrSelectString) == true)
                mstrSelectString = "";
            // Hiding goes through OnVisibleChanged, which repaints and clears mbolOnMouseMoved.
            this.Visible = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // A leave right after the box is shown, with no move over it first, does not hide it.
            if (mbolOnMouseMoved)
            {
                this.Visible = false;
            }
        }

        /// <summary>
        /// 规化表结构
        /// </summary>
        private void TableStyle()
        {
            //规格化不可用项目字符串
            if (mstrDisableItems.Length > 0)
            {
                mstrDisableItems = mstrDisableItems.Substring(0, mstrDisableItems.Length);
            }
            else
            {
                mstrDisableItems = "";
            }

            // Splitting an empty string gives one empty entry, so the array is never empty after
            // this line and a cell whose text is empty counts as disabled.
            mDisableItems = mstrDisableItems.Split(new char[] { ',' });

            // Each branch sets all eight layout values except in the default branch, which keeps
            // whatever layout the control already has.
            switch (menumSelectBoxFormat)
            {
                // Row count follows the number of comma-separated items; the cell width is not set
                // here.
                case Common.enumSelectBoxFormat.oneColumnFreedom:
                    SetOneColumnFreedomStyle();
                    break;
                // 6 columns by 6 rows give 36 slots for 31 cells, so the last row holds one cell.
                case Common.enumSelectBoxFormat.days31:
                    this.mintGapTableToBorder = 8;
                    mintTableColumn = 6;
                    mintTableRow = 6;
                    mintCells = 31;
                    this.mintCellWidth = 20;
                    this.mintCellHeight = 20;
                    this.mintGapCellX = 4;
                    this.mintGapCellY = 2;
                    break;
                // 6 columns by 5 rows give 30 slots: all are filled for days30, and the last one
                // or two stay blank for days29 and days28.
                case Common.enumSelectBoxFormat.days30:
                    this.mintGapTableToBorder = 8;
                    mintTableColumn = 6;
                    mintTableRow = 5;
                    mintCells = 30;
                    this.mintCellWidth = 20;
                    this.mintCellHeight = 20;
                    this.mintGapCellX = 4;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.days29:
                    this.mintGapTableToBorder = 8;
                    mintTableColumn = 6;
                    mintTableRow = 5;
                    mintCells = 29;
                    this.mintCellWidth = 20;
                    this.mintCellHeight = 20;
                    this.mintGapCellX = 4;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.days28:
                    this.mintGapTableToBorder = 8;
                    mintTableColumn = 6;
                    mintTableRow = 5;
                    mintCells = 28;
                    this.mintCellWidth = 20;
                    this.mintCellHeight = 20;
                    this.mintGapCellX = 4;
                    this.mintGapCellY = 2;
                    break;
                // 3 columns by 4 rows hold exactly 12 cells. The wider 10-pixel column gap makes
                // the box 96 pixels wide.
                case Common.enumSelectBoxFormat.month:
                    this.mintGapTableToBorder = 8;
                    mintTableColumn = 3;
                    this.mintTableRow = 4;
                    mintCells = 12;
                    this.mintCellWidth = 20;
                    this.mintCellHeight = 20;
                    this.mintGapCellX = 10;
                    this.mintGapCellY = 2;
                    break;
                // The text formats use a single column with 18-pixel cells, 2-pixel row gaps and a
                // fixed width per format, so the row count equals the cell count.
                case Common.enumSelectBoxFormat.sex:
                    //--有Style
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 3;
                    this.mintCells = 3;
                    this.mintCellWidth = 70;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.bln:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 36;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.dataFormat:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 3;
                    this.mintCells = 3;
                    this.mintCellWidth = 72;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.showRank:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 180;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.showVariate:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 3;
                    this.mintCells = 3;
                    this.mintCellWidth = 120;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.showTraffic:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 180;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;

                case Common.enumSelectBoxFormat.hideRank:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 180;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.hideVariate:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 3;
                    this.mintCells = 3;
                    this.mintCellWidth = 120;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.hideTraffic:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 180;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.timeFormat:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 75;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.searchType:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 2;
                    this.mintCells = 2;
                    this.mintCellWidth = 125;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.printPEF:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 4;
                    this.mintCells = 4;
                    this.mintCellWidth = 120;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.printFEV1:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 4;
                    this.mintCells = 4;
                    this.mintCellWidth = 120;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
                case Common.enumSelectBoxFormat.printNoMeasure:
                    this.mintGapTableToBorder = 8;
                    this.mintTableColumn = 1;
                    this.mintTableRow = 3;
                    this.mintCells = 3;
                    this.mintCellWidth = 120;
                    this.mintCellHeight = 18;
                    this.mintGapCellX = 0;
                    this.mintGapCellY = 2;
                    break;
		        // An unknown format leaves the layout from earlier calls in place; the size lines
		        // below still recompute Width and Height from it.
		        default :
			        break;
            }

            // Size is twice the border gap plus all cells plus the gaps between them. days31: 16 +
            // 6*20 + 5*4 = 156 wide, 16 + 6*20 + 5*2 = 146 high. month: 16 + 3*20 + 2*10 = 96
            // wide, 16 + 4*20 + 3*2 = 102 high.
            //根据Cell计算控件的Height和Width
            Width = 2 * mintGapTableToBorder + mintCellWidth * mintTableColumn
                + (mintTableColumn - 1) * mintGapCellX;
            Height = 2 * mintGapTableToBorder + mintCellHeight * mintTableRow
                + (mintTableRow - 1) * mintGapCellY;
        }

        /// <summary>
        /// 读Cell的内容
        /// </summary>
        /// <param name="currentCell"></param>
        /// <returns></returns>
        private string ReadCellString(int currentCell)
        {
            // The index is clamped first: 0 reads as cell 1 and anything above mintCells reads as
            // the last cell, so callers can pass the raw hovered index.
            string tempStr = "";

            //规范格式类型
            if (currentCell == 0)
                currentCell = 1;
            if (currentCell > mintCells)
                currentCell = mintCells;

            switch (menumSelectBoxFormat)
            {
                // mintCells equals the item count after SetOneColumnFreedomStyle, so the clamped
                // index stays inside mItems.
                case Common.enumSelectBoxFormat.oneColumnFreedom:

                    if (mItems.Length == 0)
                    {
                        tempStr = globalDefinition.PatientPanel_None;
                    }
                    else
                    {
                        if (currentCell > 0)
                            tempStr = mItems[currentCell - 1];
                    }
                    break;
                // Text formats map fixed positions to strings from globalDefinition, and the
                // default branch covers the last position: for sex, index 3 and anything else
                // beyond 2 give the third string.
                case Common.enumSelectBoxFormat.sex:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Female;
                            break;
                        case (2):
                            tempStr = Common.globalDefinition.SelectBox_Male;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Diversity;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.bln:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Yes;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_No;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.showRank:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Set_Parameters;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Show_Ranking_list;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.showVariate:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Set_Variate_pillar;
                            break;
                        case (2):
                            tempStr = Common.globalDefinition.SelectBox_Simple_Variate;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Show_Variate_pillar;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.showTraffic:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Set_Traffic_light;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Show_Traffic_light;
                            break;
                    }
                    break;

                case Common.enumSelectBoxFormat.hideRank:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Set_Parameters;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Hide_Ranking_list;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.hideVariate:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Set_Variate_pillar;
                            break;
                        case (2):
                            tempStr = Common.globalDefinition.SelectBox_Simple_Variate;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Hide_Variate_pillar;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.hideTraffic:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_Set_Traffic_light;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_Hide_Traffic_light;
                            break;
                    }
                    break;

                case Common.enumSelectBoxFormat.dataFormat:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = globalDefinition.SelectBox_mm;
                            break;
                        case (2):
                            tempStr = globalDefinition.SelectBox_yyyy;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_dd;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.timeFormat:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.SelectBox_24_hours;
                            break;
                        default:
                            tempStr = Common.globalDefinition.SelectBox_12_hours;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.searchType:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = globalDefinition.Setting_lblSearchBy;
                            break;
                        default:
                            tempStr = globalDefinition.Main_ID;
                            break;
                    }
                    break;
                // The print formats have no default branch, so an index outside 1 to 4, or 1 to 3
                // for printNoMeasure, returns an empty string.
                case Common.enumSelectBoxFormat.printPEF:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.PrePrint_PEF;
                            break;
                        case (2):
                            tempStr = Common.globalDefinition.PrePrint_Comment;
                            break;
                        case (3):
                            tempStr = Common.globalDefinition.PrePrint_Ranking;
                            break;
                        case (4):
                            tempStr = Common.globalDefinition.PrePrint_Patient_Profile;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.printFEV1:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.PrePrint_FEV1;
                            break;
                        case (2):
                            tempStr = Common.globalDefinition.PrePrint_Comment;
                            break;
                        case (3):
                            tempStr = Common.globalDefinition.PrePrint_Ranking;
                            break;
                        case (4):
                            tempStr = Common.globalDefinition.PrePrint_txtType;
                            break;
                    }
                    break;
                case Common.enumSelectBoxFormat.printNoMeasure:
                    switch (currentCell)
                    {
                        case (1):
                            tempStr = Common.globalDefinition.PrePrint_Comment;
                            break;
                        case (2):
                            tempStr = Common.globalDefinition.PrePrint_Ranking;
                            break;
                        case (3):
                            tempStr = Common.globalDefinition.PrePrint_Patient_Profile;
                            break;
                    }
                    break;
                default:
                    // The day and month formats show the index itself as text, such as "12" for
                    // cell 12 of month, so their disabled lists hold numbers written as text.
                    tempStr = currentCell.ToString();
                    break;
            }

            return tempStr;
        }

        /// <summary>
        /// 检查是否是不可用项目Item
        /// </summary>
        /// <param name="strCell"></param>
        /// <returns></returns>
        private Boolean CheckDisableItem(string strCell)
        {
            // Uses exact, case-sensitive string equality with the displayed text and stops at the
            // first match, so duplicate entries make no difference.
            if (mDisableItems.Length != 0)
            {
                for (int i = 0; i < mDisableItems.Length; i++)
                {
                    if (strCell == mDisableItems[i])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 规格化 自由浮动 一列格式
        /// </summary>
        private void SetOneColumnFreedomStyle()
        {
            // For any other format this does nothing, so the items string is only parsed while
            // oneColumnFreedom is selected.
            if (menumSelectBoxFormat == Common.enumSelectBoxFormat.oneColumnFreedom)
            {
                //规格化项目字符串
                if (mstrItems.Length > 0)
                {
                    mstrItems = mstrItems.Substring(0, mstrItems.Length);
                }
                else
                {
                    mstrItems = "";
                }
                // Items are split on commas without trimming, and an empty string gives one empty
                // item, so an empty strItems still produces one row.
                mItems = mstrItems.Split(new char[] { ',' });

                //行列判断
                this.mintGapTableToBorder = 8;
                mintTableColumn = 1;
                // Layout follows the item count: "A,B,C" gives 3 rows and 3 cells, and TableStyle
                // then sets the height to 16 + 3*18 + 2*2 = 74.
                this.mintTableRow = mItems.Length;
                mintCells = mItems.Length;
                this.mintCellHeight = 18;
                this.mintGapCellX = 0;
                this.mintGapCellY = 2;
            }
        }



        #endregion





    }
}
