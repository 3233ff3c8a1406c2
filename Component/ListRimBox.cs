/*
 * Draws a vertical list of strings in fixed 28-pixel rows, 145 pixels wide, scrolled by a pixel
 * offset that callers set through intDrawStartY. Assigning strArrayItem, resizing or creating the
 * control runs CalculateItems, which works out the item counts and hidden heights that callers
 * read to drive scrolling. A mouse press picks the row under the pointer, after which Up and Down
 * move the selection, and the selected row is painted with a rounded highlight. Only the
 * constructor that takes a container turns on user painting and a transparent background.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using	vallerix.AA3_0.Component.Common;

using	BelriDex;	
namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// ListRimBox
	/// </summary>
	public class ListRimBox : System.Windows.Forms.Control
	{
		#region 常量
		private	const int mintRimWidth = 145;
		private	const float	mfltRimHeight = 28;
		private const int mintStringTop = 8;
		private	const int mintStringLeft = 10;
		#endregion

		#region 变量
		/// <summary>
		/// 列表栏的栏目数量
		/// </summary>
		private int mintItemsCount = 0;

		/// <summary>
		///	列表栏数组
		/// </summary>
		private string[] mstrArrayItem;

		/// <summary>
		/// 列表栏目标题高度
		/// </summary>
		private int	mintItemsHeight;

		/// <summary>
		/// 一行或多行被选中
		/// </summary>
		private	bool	mbolSelected;

		/// <summary>
		/// 索引号，0为正数的开始 range -1   -2 -4 -8
		/// </summary>
		private	int		mintSelectedIndex = -1;

		/// <summary>
		/// 所选择的值
		/// </summary>
		private	string	mstrSelectedValue = "";

		/// <summary>
		/// 可显示的内容项目个数
		/// </summary>
		private int		mintDisplayItems;

		/// <summary>
		/// 不可显示的项目的开始（顶部），去一个项目，则一么一个物理量改变，往上滚动，表示
		/// 减去去掉的项目数，向下滚动为增
		/// </summary>
		private int		mintUnDisplayItemsTop;

		/// <summary>
		/// 不可显示的项目的底下
		/// </summary>
		private int		mintUnDisplayItemsBottom;

		/// <summary>
		/// 不可显示的项目的个数（顶部）
		/// </summary>
		private	int		mintUnDisplayItems;

		/// <summary>
		/// 不可显示项目的高度
		/// </summary>
		private	int		mintUnDisplayHeight;

		/// <summary>
		/// 不可显示顶部项目的可显示高度
		/// </summary>
		private	int		mintUnDisplayHeightTop;

		/// <summary>
		/// 不可显示底部项目的可显示高度
		/// </summary>
		private int		mintUnDisplayHeightBottom;

		/// <summary>
		/// 显示的高度除去必要项目的高度，剩余的高度
		/// </summary>
		private	int		mintUnDisplayFailureHeightTop;
		#endregion

		private System.ComponentModel.Container components = null;
		#region 事件

		public event System.EventHandler geventRolledItems;
		#endregion

		#region 设计器
		public ListRimBox(System.ComponentModel.IContainer container)
		{
			// The container takes ownership, so disposing the container also disposes this
			// control.
			container.Add(this);
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint				//自绘
				| ControlStyles.ResizeRedraw				//一旦控件发生了缩放则强制执行重绘
				| ControlStyles.SupportsTransparentBackColor, true);//使控件支持透明背景颜色
			BackColor = Color.Transparent;
		}
        /// <summary>
        /// 构造函数
        /// </summary>
		public ListRimBox()
		{
			InitializeComponent();
		}
        /// <summary>
        /// 窗口设计
        /// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region 属性
        /// <summary>
        /// 获取列表每项的Rect的高度
        /// </summary>
		public float fltRimHeight
		{
			get
			{
				return mfltRimHeight;
			}
		}
        /// <summary>
        /// 设置或获取滚动项的绝对高度
        /// </summary>
		public int intDrawStartY
		{
			get
			{
				// The scroll offset is stored as a positive pixel count and exposed negated:
				// setting -56 stores 56, which moves every row up by two rows.
				return -this.mintUnDisplayHeightTop;
			}
			set
			{
				this.mintUnDisplayHeightTop = -value;
			}
		}
        /// <summary>
        /// 获取列表中项的总高度
        /// </summary>
		public int intItemsHeight
		{
			get
			{
				// Recomputes and caches the total height; CalculateItems reads this cached field,
				// so it holds the value from the last read of this property, or 0 before any read.
				mintItemsHeight = (int)(mintItemsCount * mfltRimHeight);
				return mintItemsHeight;
			}
		}
        /// <summary>
        /// 获取列表中项的大小
        /// </summary>
		public int	intItemsCount
		{
			get
			{
				return mintItemsCount;
			}
			
		}
        /// <summary>
        /// 获取显示项目的大小
        /// </summary>
		public int intDisplayItems
		{
			get
			{
				return mintDisplayItems;
			}
		}
        /// <summary>
        /// 获取不能显示项目的总高度
        /// </summary>
		public int intUnDisplayHeight
		{
			get
			{
				return mintUnDisplayHeight;
			}
		}
        /// <summary>
        /// 获取或设置不能显示项目的大小
        /// </summary>
		public int intUnDisplayItems
		{
			get
			{
				return mintUnDisplayItems;
			}
			set
			{
				mintUnDisplayItems = value;
			}
		}
        /// <summary>
        /// 获取或设置上面不能显示第一个项目的序号
        /// </summary>
		public int intUnDisplayItemsTop
		{
			get
			{
				return mintUnDisplayItemsTop;
			}
			set
			{
				mintUnDisplayItemsTop = value;
			}
		}
        /// <summary>
        /// 获取下面不能显示第一个项目的序号
        /// </summary>
		public int intUnDisplayItemsBottom
		{
			get
			{
				return mintUnDisplayItemsBottom;
			}
		}
        /// <summary>
        /// 获取或设置列表框的数组
        /// </summary>
		public string[]	strArrayItem
		{
			get
			{
				// Both accessors rerun CalculateItems; a null array leaves the previous counts in
				// place.
				CalculateItems();
				return mstrArrayItem;
			}
			set
			{
				mstrArrayItem = value;	
				CalculateItems();		
			}
		}
        /// <summary>
        /// 获取或设置列表框的下标值
        /// </summary>
		public int intSelectedIndex
		{
			get
			{
				return mintSelectedIndex;
			}
			set
			{
				// Setting the index repaints but leaves strSelectedValue unchanged.
				CalculateItems();
				mintSelectedIndex = value;
				this.Invalidate();
				this.Update();
			}
		}
        /// <summary>
        /// 获取或设置列表框的值
        /// </summary>
		public string strSelectedValue
		{
			get
			{
				return mstrSelectedValue;
			}
			set
			{
				mstrSelectedValue = value;
			}
		}
		#endregion
		
		#region 重载函数
		//重载函数
        /// <summary>
        /// 创建控件
        /// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			// Makes the control reachable with Tab, so it can take keyboard focus for the arrow
			// keys.
			this.TabStop = true;
			// Creating the control clears its selection.
			mintSelectedIndex = -1;
			// The width is fixed to the row width, so the highlight spans the whole control.
			this.Width =  mintRimWidth;
			CalculateItems();
		}
        /// <summary>
        /// 获得控件焦点
        /// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
		}
        /// <summary>
        /// 点击键盘
        /// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
		}
        /// <summary>
        /// 键盘按下
        /// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
			int lintSelected = mintSelectedIndex;

			// Arrow keys act only after a mouse press has set mbolSelected. Up stops at 0 and Down
			// stops at the last item. The selected value follows the index.
			if (mbolSelected)
			switch (e.KeyCode)
			{
				case Keys.Up:
					mintSelectedIndex --;
					// Up from no selection (-1) lands at -2 and is clamped to the first row, the
					// same as Up from row 0.
					if (mintSelectedIndex <=0)
					{
						mintSelectedIndex = 0;
					}
					break;
				case Keys.Down:
					mintSelectedIndex ++;
					// With an empty list, Down clamps back to -1, so the index is unchanged and no
					// repaint follows.
					if (mintSelectedIndex >= mintItemsCount)
					{
						mintSelectedIndex =mintItemsCount - 1;
					}
					break;
				default:
					break;
			}
			if (lintSelected != mintSelectedIndex)
			{
				if (mintSelectedIndex < mintItemsCount)
					mstrSelectedValue = mstrArrayItem[mintSelectedIndex];
				this.Invalidate();
				this.Update();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			int lintSelected =mintSelectedIndex;

			// Any press, even one outside the rows, enables the arrow keys.
			mbolSelected = true;

			// The click's position within the whole list, scroll offset plus e.Y, is divided by
			// the row height, rounded up and reduced by one to give a zero-based row.
			mintSelectedIndex = 
				BirdMath.RoundUp((mintUnDisplayHeightTop + e.Y) / (double)mfltRimHeight) - 1;
			// A row outside 0 to count - 1, such as a click below the last item, restores the
			// previous index and returns without changing the value or repainting.
			if (mintSelectedIndex > mintItemsCount - 1
				||
				mintSelectedIndex < 0)
			{
				mintSelectedIndex = lintSelected;
				return;
			}
			else
			{
				mstrSelectedValue = mstrArrayItem[mintSelectedIndex];
			}
			this.Invalidate();
			this.Update();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			CalculateItems();
		}
		#endregion

		#region 资源清理
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region 绘制
		protected override void OnPaint(PaintEventArgs pe)
		{
			// With no array nothing is drawn, not even the highlight.
			if (mstrArrayItem != null)
			{
				System.Drawing.Graphics iGraphics = pe.Graphics;
				System.Drawing.PointF	iPointF = new PointF(0,0);
				//项目栏
				using (SolidBrush brush = new SolidBrush(ForeColor))
				for(int i = 0; i < mintItemsCount; i++)
				{
					// Row i's text sits 10 pixels in and 8 pixels below the row's top, which is 28
					// * i minus the offset; with offset 56, row 2's text lands at y 8.
					iPointF = new PointF(mintStringLeft,-mintUnDisplayHeightTop + mfltRimHeight * i  + mintStringTop);
					iGraphics.DrawString(mstrArrayItem[i].ToString(),Font,brush,iPointF);
				}
				//绘制选中项
				if (mintSelectedIndex != -1)
				{
					iGraphics.SmoothingMode		 = SmoothingMode.AntiAlias;
					// The highlight is drawn after the text, across the full 145-pixel width of
					// the selected row with a 2-pixel line, in the same scrolled coordinates as
					// the text.
					ComMethod.DrawFilletRectangle(iGraphics,0,mintSelectedIndex * mfltRimHeight - mintUnDisplayHeightTop,mintRimWidth,mfltRimHeight,true,false,2,
						Color.FromArgb(255,255,243,0)
						,Color.White);
				}
			}
		}
		#endregion

		#region 函数
		/// <summary>
		/// 计算各个量
		/// </summary>
		private void CalculateItems()
		{
			if (mstrArrayItem != null)
			{
				// For example, 10 items, Height 100 and offset 40 give 3 whole visible rows, 7
				// hidden items, 180 hidden pixels, 2 rows at least partly above (the ceiling of 40
				// / 28), 16 pixels still showing of the partly hidden top row (28 - 40 % 28), and
				// 10 - 2 = 8 as the bottom item count.
				mintItemsCount		= mstrArrayItem.Length;
				mintDisplayItems	= (int)(Height / mfltRimHeight);
				mintUnDisplayItems	= mintItemsCount - mintDisplayItems;
				mintUnDisplayHeight = (int)(mintItemsCount * mfltRimHeight - Height);
				mintUnDisplayItemsTop		= (int)Math.Ceiling(mintUnDisplayHeightTop /mfltRimHeight );
				mintUnDisplayFailureHeightTop	= (int)(mfltRimHeight - mintUnDisplayHeightTop % mfltRimHeight);
				// Uses the cached mintItemsHeight, which only the intItemsHeight getter refreshes.
				mintUnDisplayHeightBottom		= mintItemsHeight	- Height - mintUnDisplayHeightTop;
				mintUnDisplayItemsBottom		= mintItemsCount - mintUnDisplayItemsTop;
			}
		}

		private void RolledItems()
		{
			// Raises geventRolledItems only when a handler is attached.
			if (geventRolledItems != null)
			{
				geventRolledItems(this,new EventArgs());
			}
		}

		#endregion
	}
}
