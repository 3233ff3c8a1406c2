using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System;

namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// Pop-up table of choices that draws its own rounded frame, resizes itself to the chosen
	/// format on each paint, highlights the hovered cell, and hides after a click or after the
	/// mouse leaves.
	/// </summary>
	public class SelectBox : System.Windows.Forms.Control
	{
		/// <summary>
		/// The default format matches the field defaults below: a 6 by 6 grid holding 31 cells.
		/// </summary>
		private vallerix.AA3_0.Component.Common.enumSelectBoxFormate menumSelectBoxFormate =vallerix.AA3_0.Component.Common.enumSelectBoxFormate.days31;
		private string mstrCell;
		private int mintGapCellX;
		private int mintGapCellY;
		private int mintGapTableToBorder=8;
		private int mintTableColumn=6;
		private int mintTableRow=6;
		private int mintCells=31;
		private int mintCellWidth=19;
		private int mintCellHeight=19;
		private string mstrSelectString="";
		private string mstrCurrentCellString="";
		private int mintCurrentCell;
		private int mintCurrentCellOld;
		private int mintCurrentX=1;
		private int mintCurrentY=1;
		private bool mbolUnreacted;
		private string mstrItems = ""; //for oneColumnFreedom style
		private string[] mItems = { "1", "2" };//for oneColumnFreedom style
		private string mstrDisableItems="";//for oneColumnFreedom style
		private string[] mDisableItems = { "1" };//for oneColumnFreedom style
		private vallerix.AA3_0.Component.Common.enumAlign menumTextAlign=vallerix.AA3_0.Component.Common.enumAlign.Center;

		private bool mbolOnMouseMoved=false;
		private bool mbolVisableChange=false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public SelectBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//轉換背景
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			// Color.Transparent is only accepted as BackColor with SupportsTransparentBackColor
			// set, so the style must come first; the parent shows outside the rounded border.
			this.BackColor =Color.Transparent;

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "SelectBox";
			this.Size = new System.Drawing.Size(80, 80);
		}
		#endregion

		public vallerix.AA3_0.Component.Common.enumSelectBoxFormate SelectBoxFormate
		{
			get
			{
				return menumSelectBoxFormate;
			}
			// Setting the format repaints at once; size and geometry are recomputed during that
			// paint.
			set
			{
				this.menumSelectBoxFormate = value; 
				this.Invalidate();
				this.Update();
			}
		}
		/// <summary>
		/// Empty after a click on a disabled item.
		/// </summary>
		public string strSelectCellValue
		{
			get
			{
				return this.mstrSelectString ; 
			}
			set
			{
				this.mstrSelectString = value;
			}
		}
		public vallerix.AA3_0.Component.Common.enumAlign TextAlign
		{
			get
			{
				return menumTextAlign;
			}
			set
			{
				this.menumTextAlign = value; 
				this.Invalidate();
				this.Update();
			}
		}

		/// <summary>
		///  for value formate oneColumnFreedom, get or set items value.
		/// </summary>
		public string strItems
		{
			get
			{
				return this.mstrItems;
			}
			set
			{
				// The style setup runs before the new text is stored. The new list is split into
				// rows on the next paint, when TableStyle runs.
				this.SetOneColumnFreedomStyle();
				this.mstrItems = value; 
				this.Invalidate();
				this.Update();
			}
		}
		/// <summary>
		///  for value formate oneColumnFreedom, get or set items value.
		/// </summary>
		public string strDisableItems
		{
			get
			{
				return this.mstrDisableItems;
			}
			set
			{
				this.mstrDisableItems = value;
				this.Invalidate();
				this.Update();
			}
		}
		/// <summary>
		/// Overwritten on the next paint by TableStyle for every listed format.
		/// </summary>
		public int intTableRow
		{
			get
			{
				return this.mintTableRow;
			}
			set
			{
				this.mintTableRow = value;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnVisibleChanged(EventArgs e)   
		{
			// The flag is true only while Update paints synchronously. The base call comes last,
			// so VisibleChanged handlers run after the repaint.
			this.mbolVisableChange = true;
			this.Invalidate();
			this.Update();
			this.mbolVisableChange = false;
			base.OnVisibleChanged (e);
		}
		//藉由OnPaint，以最快速度繪出按鈕的形狀表面
		
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)  
		{
		
			this.mstrCurrentCellString = ReadCellString(this.mintCurrentCell);
			// Every paint clears the kept choice, so read strSelectCellValue after the box hides
			// and before it is shown again, because showing it repaints.
			this.mstrSelectString ="";
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			vallerix.AA3_0.Component.Common.ComMethod.DrawFilletRectangle(e.Graphics, 0, 0, Width, Height, true, true, 2, Color.FromArgb(8,97,173), Color.White);

			#region paint cource cell
			//paint cource cell
			int cx = this.mintGapTableToBorder+(mintCurrentX-1)*this.mintCellWidth+(mintCurrentX-1)*this.mintGapCellX;
			int cy = this.mintGapTableToBorder+(mintCurrentY-1)*this.mintCellHeight+(mintCurrentY-1)*mintGapCellY;
			// The border is drawn with HighQuality smoothing, cells and text with HighSpeed.
			g.SmoothingMode = SmoothingMode.HighSpeed;
			// The highlight is filled before the labels so the text stays on top.
			if(!this.mbolUnreacted)	
			{
				RectangleF cr= new RectangleF(cx, cy , this.mintCellWidth, this.mintCellHeight);
				g.FillRectangle(new SolidBrush(Color.FromArgb(255, 8,97,173)), cr);
			}
			#endregion

			
			PointF dRecF = new PointF(0, 0);
			PointF dF = new PointF(0, 0);
			int cell = 1;
			for(int i=1;i<=this.mintTableRow;i++)
			{
				for(int j=1;j<=this.mintTableColumn;j++)
				{
					cell=(i-1)*mintTableColumn+j;
					mstrCell = this.ReadCellString(cell);
					// Grid slots past the cell count stay blank; days31 has 36 slots and draws 31.
					if(cell<=this.mintCells)
					{
						int mSW = (int)g.MeasureString(mstrCell.ToString(), Font).Width;//標題寬度
						int mSH = (int)g.MeasureString(mstrCell.ToString(), Font).Height;//標題高度
						if(this.mintCellWidth < mSW)
						{
							this.mintCellWidth = mSW;
						}
						// Runs once per drawn cell and resets the whole geometry, including Width
						// and Height, from the format. For fixed formats this overwrites the width
						// grown just above. For oneColumnFreedom the width is never set there, so
						// it only grows to the widest label and never shrinks.
						this.TableStyle();
						// The width has already grown to fit the text; Abs keeps the offsets
						// non-negative when the text is taller than the cell.
						int cw=Math.Abs(this.mintCellWidth-mSW);
						int ch=Math.Abs(this.mintCellHeight-mSH);
						// For days31, column 3 starts at 8 + 2*20 + 2*4 = 56, and row 2 starts at
						// 8 + 20 + 2 = 30.
						int tx = this.mintGapTableToBorder+(j-1)*this.mintCellWidth+(j-1)*this.mintGapCellX;//標題X起始座標
						int ty = this.mintGapTableToBorder+(i-1)*this.mintCellHeight+(i-1)*this.mintGapCellY;//標題Y起始座標

						dRecF = new PointF(tx,ty);
						switch(this.menumTextAlign)
						{
							case vallerix.AA3_0.Component.Common.enumAlign.Left:
								// Places the text 3/5 of the spare height down, in integer math: a
								// 20 px cell with 14 px text gives 6*3/5 = 3.
								dF = new PointF(dRecF.X,dRecF.Y+ch*3/5);
								break;
							case vallerix.AA3_0.Component.Common.enumAlign.Right:
								// Right alignment measures from the control's full width, not from
								// the column, so it only lines up in a one-column table.
								dF = new PointF(this.Width-mSW-2*(g.MeasureString(" ", Font).Width),dRecF.Y+ch*3/5);
								break;
							default:
								dF = new PointF(dRecF.X+(cw/2),dRecF.Y+ch*3/5);
								break;
						}
						// Only during the repaint forced by a visibility change are disabled items
						// drawn in ForeColor like the rest.
						if(this.mbolVisableChange || !CheckDisableItem(mstrCell))
						{
							g.DrawString(mstrCell.ToString(), Font,  new SolidBrush(this.ForeColor) , dF);
						}
						else if(this.CheckDisableItem(mstrCell))
						{
							g.DrawString(mstrCell.ToString(), Font,  new SolidBrush(Color.FromArgb(166, 166, 166)) , dF);
						}
						else if(mstrCell == this.mstrCurrentCellString)
						{
							g.DrawString(mstrCell.ToString(), Font,  new SolidBrush(Color.FromArgb(198,195,198)) , dF);
						}
						else
						{
							g.DrawString(mstrCell.ToString(), Font,  new SolidBrush(this.ForeColor) , dF);
						}
					}
				}
			}

		}
		#region MouseIn
		protected override void OnMouseMove (System.Windows.Forms.MouseEventArgs e)
		{
			this.mintCurrentCell =0;
			this.mbolOnMouseMoved=true;
			//get the x and y value of table
			this.mintCurrentX =BelriDex.BirdMath.SkipAbsolutely((double)(e.X-this.mintGapTableToBorder)/(double)(this.mintCellWidth+this.mintGapCellX));
			this.mintCurrentY = BelriDex.BirdMath.SkipAbsolutely((double)(e.Y-this.mintGapTableToBorder)/(double)(this.mintCellHeight+this.mintGapCellY));
			//if x or y value > table x or table y, x or y  value = table row or cloum 
			if(this.mintCurrentX>=this.mintTableColumn)
			{
				this.mintCurrentX=this.mintTableColumn;
			}
			if(this.mintCurrentX <=0)
			{
				this.mintCurrentX=1;
			}
			if(this.mintCurrentY>=this.mintTableRow)
			{
				this.mintCurrentY=this.mintTableRow;
			}
			if(this.mintCurrentY<=0)
			{
				this.mintCurrentY=1;
			}
			//get the current cell and put it to the current cell value
			this.mintCurrentCell =mintCurrentX+(mintCurrentY-1)*mintTableColumn;
			// Past the last cell, snap to it. For days31, 31 % 6 = 1 puts the highlight in column
			// 1 of row 6, where cell 31 is drawn.
			if(this.mintCurrentCell >this.mintCells)
			{
				this.mintCurrentCell = mintCells;
				this.mintCurrentX = this.mintCells%this.mintTableColumn;
				if(this.mintCurrentX==0)
				{
					this.mintCurrentX=1;
				}
			}

			// A disabled cell under the mouse gets no highlight in the next paint.
			this.mbolUnreacted = this.CheckDisableItem(this.ReadCellString(this.mintCurrentCell));
			//if the last current cell value don't the sasme this value	Invalidate to paint the table.
			if(this.mintCurrentCell!=this.mintCurrentCellOld)
			{
				this.Invalidate();
				this.Update();
			}
			this.mintCurrentCellOld = mintCurrentCell;
		}
		#endregion
		#region MouseDown
		//on mouse down read value to send to other menu
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Uses the last hovered cell, not the click point. With no prior move the cell is 0,
			// which ReadCellString reads as cell 1.
			this.mstrSelectString = ReadCellString(this.mintCurrentCell);
			if(this.CheckDisableItem(this.mstrSelectString))
			{
				this.mstrSelectString="";
			}
			// Hiding raises OnVisibleChanged, which repaints.
			this.Visible =false;
		}
		#endregion 
		#region MouseLeave
		protected override void OnMouseLeave (System.EventArgs e)
		{
			base.OnMouseLeave (e);
			// Hides on leave only after at least one move inside; the flag is never cleared here,
			// so every later leave hides too.
			if(this.mbolOnMouseMoved)
			{
				this.Visible=false;
			}
		}
		#endregion 


		//select value format
		//使Button大小隨文字長度改變或長度寬度等等 若長度過長則限定長度顯示，隨滑鼠在表格上移動自動顯示所在
		//位置是否為填入格
		private void TableStyle()
		{
			if(this.mstrDisableItems.Length>0)
			{
				this.mstrDisableItems = this.mstrDisableItems.Substring(0, this.mstrDisableItems.Length);
			}
			else
			{
				this.mstrDisableItems = "";
			}
			// Disabled entries are comma separated and matched by exact text against the cell
			// labels, so a space after a comma stops a match.
			this.mDisableItems = mstrDisableItems.Split(',');
			// A format without a case keeps the previous geometry.
			switch(menumSelectBoxFormate)
			{
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.oneColumnFreedom:
					SetOneColumnFreedomStyle();
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.days31:
					mintGapTableToBorder =8;
					mintTableColumn=6;
					mintTableRow=6;
					mintCells=31;
					mintCellWidth=20;
					mintCellHeight=20;
					mintGapCellX=4;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.days30:
					mintGapTableToBorder =8;
					mintTableColumn=6;
					mintTableRow=5;
					mintCells=30;
					mintCellWidth=20;
					mintCellHeight=20;
					mintGapCellX=4;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.days29:
					mintGapTableToBorder =8;
					mintTableColumn=6;
					mintTableRow=5;
					mintCells=29;
					mintCellWidth=20;
					mintCellHeight=20;
					mintGapCellX=4;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.days28:
					mintGapTableToBorder =8;
					mintTableColumn=6;
					mintTableRow=5;
					mintCells=28;
					mintCellWidth=20;
					mintCellHeight=20;
					mintGapCellX=4;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.month:
					mintGapTableToBorder =8;
					mintTableColumn=3;
					mintTableRow=4;
					mintCells=12;
					mintCellWidth=20;
					mintCellHeight=20;
					mintGapCellX=10;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.sex:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=3;
					mintCells=3;
					mintCellWidth=60;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.bln:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=36;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.dataFormat:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=3;
					mintCells=3;
					mintCellWidth=72;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.showRank:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.showVariate:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=3;
					mintCells=3;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.showTraffic:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.hideRank:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.hideVariate:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=3;
					mintCells=3;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.hideTraffic:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.timeFormat:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=60;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.searchType:
					mintGapTableToBorder =8;
					mintTableColumn=1;
					mintTableRow=2;
					mintCells=2;
					mintCellWidth=54;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.printPEF:
					mintGapTableToBorder=8;
					mintTableColumn=1;
					mintTableRow=4;
					mintCells=4;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.printFEV1:
					mintGapTableToBorder=8;
					mintTableColumn=1;
					mintTableRow=4;
					mintCells=4;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.printNoMeasure:
					mintGapTableToBorder=8;
					mintTableColumn=1;
					mintTableRow=3;
					mintCells=3;
					mintCellWidth=120;
					mintCellHeight=18;
					mintGapCellX=0;
					mintGapCellY=2;
					break;
			}
			// set control size
			int tblColumn = mintTableColumn;
			int tblRow = mintTableRow;
			// For days31: 16 + 6*20 + 5*4 = 156 wide and 16 + 6*20 + 5*2 = 146 high; for month, 16
			// + 3*20 + 2*10 = 96 wide.
			Width = mintGapTableToBorder *2+tblColumn*mintCellWidth+(tblColumn-1)*mintGapCellX;
			Height = mintGapTableToBorder *2+tblRow*mintCellHeight+(tblRow-1)*mintGapCellY;
		}

		//mathod for read cell value
		private string ReadCellString(int currentCell)
		{
			string value="";
			//			patch against bug 
			if(currentCell == 0)
			{
				currentCell=1;
			}
			if(currentCell>this.mintCells)
			{
				currentCell=this.mintCells;
			}
			switch(menumSelectBoxFormate)
			{
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.oneColumnFreedom:
					// Indexes the split list 1-based. The cell count equals the list length after
					// SetOneColumnFreedomStyle, so the index fits the latest split.
					if(this.mItems.Length == 0)
					{
						value="none";
					}
					else if(currentCell > 0)
					{
						value=this.mItems[currentCell-1];
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.sex:
					switch(currentCell)
				{
					case 1:
						value="Female";
						break;
					case 2:
						value="Male";
						break;
					default:
						value="Diversity";
						break;
				}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.bln:
					if(currentCell ==1)
					{
						value="Yes";
					}
					else
					{
						value="No";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.showRank:
					if(currentCell ==1)
					{
						value="Set Parameters";
					}
					else
					{
						value="Show Ranking list";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.showVariate:
					switch(currentCell)
				{
					case 1:
						value="Set Variant pillar";
						break;
					case 2:
						value="Simple Variant";
						break;
					default:
						value="Show Variant pillar";
						break;
				}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.showTraffic:
					if(currentCell ==1)
					{
						value="set traffic lights";
					}
					else
					{
						value="Show Traffic lights";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.hideRank:
					if(currentCell ==1)
					{
						value="Set Parameters";
					}
					else
					{
						value="Hide Ranking list";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.hideVariate:
					switch(currentCell)
				{
					case 1:
						value="Set Variant pillar";
						break;
					case 2:
						value="Simple Variant";
						break;
					default:
						value="Hide Variant pillar";
						break;
				}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.hideTraffic:
					if(currentCell ==1)
					{
						value="set traffic lights";
					}
					else
					{
						value="Hide Traffic lights";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.dataFormat:
					switch(currentCell)
				{
					case 1:
						value="mm.dd.yyyy";
						break;
					case 2:
						value="yyyy.mm.dd";
						break;
					default:
						value="dd.mm.yyyy";
						break;
				}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.timeFormat:
					if(currentCell ==1)
					{
						value="24-hours";
					}
					else
					{
						value="12-hours";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.searchType:
					if(currentCell ==1)
					{
						value="Name";
					}
					else
					{
						value="ID";
					}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.printPEF:
					switch(currentCell)
				{
					case 1:
						value="Graph of PEF";
						break;
					case 2:
						value="Comment";
						break;
					case 3:
						value="Ranking";
						break;
					case 4:
						value="Patient Profile";
						break;
				}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.printFEV1:
					switch(currentCell)
				{
					case 1:
						value="Graph of FEV1";
						break;
					case 2:
						value="Comment";
						break;
					case 3:
						value="Ranking";
						break;
					case 4:
						value="Patient Profile";
						break;
				}
					break;
				case vallerix.AA3_0.Component.Common.enumSelectBoxFormate.printNoMeasure:
					switch(currentCell)
				{
					case 1:
						value="Comment";
						break;
					case 2:
						value="Ranking";
						break;
					case 3:
						value="Patient Profile";
						break;
				}
					break;
				default:
					// Day and month formats show the cell number itself, 1..31 or 1..12.
					value = currentCell.ToString();
					break;
			}
			return value;
		}
		private bool CheckDisableItem(string  strCell)
		{
			if(mDisableItems.Length != 0)
			{
				for(int i=0; i<mDisableItems.Length;i++)
				{
					if(strCell == this.mDisableItems[i])
						return true;
				}
			}
			return false;
		}
		private void SetOneColumnFreedomStyle()
		{
			if(this.menumSelectBoxFormate == Common.enumSelectBoxFormate.oneColumnFreedom)
			{
				if(this.mstrItems.Length>0)
				{
					this.mstrItems = this.mstrItems.Substring(0, this.mstrItems.Length);
				}
				else
				{
					this.mstrItems = "";
				}
				this.mItems = mstrItems.Split(',');
				mintGapTableToBorder =8;
				mintTableColumn=1;
				// One row per listed item. The cell width is left to grow in OnPaint to fit the
				// longest label.
				mintTableRow=mItems.Length;
				mintCells=mItems.Length;
				mintCellHeight=18;
				mintGapCellX=0;
				mintGapCellY=2;
			}
		}
		
	}//	class
	
}
