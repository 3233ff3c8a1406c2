/*
 * Draws a box with two label and value text rows, one above and one below the vertical middle,
 * inside a frame drawn by a shared helper. CalculateLocation computes the row positions when the
 * control is created and on each resize. OnPaint measures the font height that the next layout
 * uses, so the two methods share mintFontH and the position fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel ;
using System.Drawing.Text;
using vallerix.AA3_0.Component.Common;
namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// PeriodBox 的摘要说明。
	/// </summary>
	public class PeriodBox : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components = null;
		private string mstrLabelStart = "Start :";
		private string mstrLabelEnd = "End :";
		private string mstrValueStart = "25.10.2001";
		private string mstrValueEnd = "08.11.2001";
		private Color mBorderColor = Color.FromArgb(255 , 121 , 0);
		private int mintGap = 5 ;
		/// <summary>
		/// Starts at 13, and OnPaint replaces it with the measured font height; CalculateLocation
		/// reads whatever value the last paint left here.
		/// </summary>
		private int mintFontH = 13 ;
		/// <summary>
		/// These four positions are only starting values; CalculateLocation overwrites all of them
		/// from Width, Height, mintGap and mintFontH.
		/// </summary>
		private int mintLabelLeft = 5 ;
		private int mintValueLeft = 80;
		private int mintStartTop = 10 ;
		private int mintEndTop = 35 ;
		public PeriodBox()
		{
			//	This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// SupportsTransparentBackColor must be set before BackColor can be made Transparent
			// below, and ResizeRedraw repaints the whole control after a resize.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor , true);
			BackColor = Color.Transparent ;
		}
		#region 	//	覆盖用户代码
		#region 	/*构造器*/
		private void InitializeComponent()
		{
			this.Name = "PeriodBox";
			this.Size = new System.Drawing.Size(165, 60);
		}
		#endregion 	//	构造器

		#region 	/*属性*/
		#region 	/*BorderColor - 边框颜色*/
		/** <summary>
		/// 边框颜色
		/// </summary>*/
		public Color BorderColor
		{
			// The setter does not invalidate, so a new colour appears only at the next paint.
			get { return mBorderColor ; }
			set { mBorderColor = value ; } 
		}
		#endregion 	//	BorderColor - 边框颜色

		#region 	/*strLabelStart - 开始时间 标签*/
		/** <summary>
		/// 开始时间 标签
		/// </summary>*/
		public string strLabelStart
		{
			// Neither label setter calls Invalidate, so a new label is drawn only at the next
			// repaint.
			get { return mstrLabelStart ; }
			set { mstrLabelStart = value ; }
		}
		#endregion 	//	strLabelStart - 开始时间 标签

		#region 	/*strLabelEnd - 结束时间 标签*/
		/** <summary>
		/// 结束时间 标签
		/// </summary>*/
		public string strLabelEnd
		{
			get { return mstrLabelEnd ; }
			set { mstrLabelEnd = value ; }
		}
		#endregion 	//	strLabelEnd - 结束时间 标签

		#region 	/*strValueStart - 开始时间 值*/
		/** <summary>
		/// 开始时间 值
		/// </summary>*/
		public string strValueStart
		{
			// The value setters queue a repaint, so a new start or end value appears without
			// further calls.
			get { return mstrValueStart ; }
			set { mstrValueStart = value ; Invalidate() ; }
		}
		#endregion 	//	strValueStart - 开始时间 值

		#region 	/*strValueEnd - 结束时间 值*/
		/** <summary>
		/// 结束时间 值
		/// </summary>*/
		public string strValueEnd
		{
			get { return mstrValueEnd ; }
			set { mstrValueEnd = value ; Invalidate() ; }
		}
		#endregion 	//	strValueEnd - 结束时间 值
		#endregion 	//	属性

		#region 	/*事件*/
		#region 	/*创建事件*/
		/** <summary>
		/// 创建事件
		/// </summary>*/
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
 
			// Layout runs once the control exists, using the starting font height of 13 because no
			// paint has measured the real one yet.
			CalculateLocation() ;
		}
		#endregion 	//	创建事件

		#region 	/*OnResize - 重建事件*/
		/** <summary>
		/// 重建事件
		/// </summary>*/
		protected override void OnResize(EventArgs e)
		{
			// Layout is recomputed for the new size, then Invalidate and Update repaint
			// synchronously before returning.
			CalculateLocation();
			Invalidate() ;
			Update() ;
		}
		#endregion 	//	OnResize - 重建事件
		#endregion 	//	事件

		#region 	/*方法*/
		#region 	/*Dispose - 清理所有正在使用的资源*/
		/** <summary>
		/// 清理所有正在使用的资源。
		/// </summary>*/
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
		#endregion 	//	Dispose - 清理所有正在使用的资源
		#region 	//	OnPaint - 覆盖控件
		/** <summary>
		/// 覆盖控件。
		/// </summary>*/
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics ;
			// Measuring "Ay" covers both an ascender and a descender; the result moves the rows
			// only at the next CalculateLocation, not in this paint.
			mintFontH = (int)g.MeasureString("Ay" , Font).Height ;
			g.SmoothingMode = SmoothingMode.HighQuality;
			ComMethod.DrawFilletRectangle(e.Graphics ,
				0 , 0 , Width , Height , true , true , 2 , mBorderColor ,
				Color.White );
			g.DrawString(mstrLabelStart , Font ,
				new SolidBrush(ForeColor) , mintLabelLeft , mintStartTop) ;
			g.DrawString(mstrLabelEnd , Font ,
				new SolidBrush(ForeColor) , mintLabelLeft , mintEndTop) ;
			g.DrawString(mstrValueStart , Font ,
				new SolidBrush(ForeColor) , mintValueLeft , mintStartTop) ;
			g.DrawString(mstrValueEnd , Font ,
				new SolidBrush(ForeColor) , mintValueLeft , mintEndTop) ;
		}
		#endregion 	//	OnPaint - 覆盖控件

		#region 	/*CalculateLocation - 布局*/
		/** <summary>
		/// 布局。
		/// </summary>*/
		private void CalculateLocation()
		{
			// Labels sit mintGap from the left and values start at half the width; the start row
			// ends mintGap above the middle and the end row begins mintGap below it. With the
			// default 165 by 60 and a font height of 13: ValueLeft 82, middle 30, StartTop 30-13-5
			// = 12, EndTop 35.
			mintLabelLeft = mintGap ;
			mintValueLeft = Width / 2 ;
			int middle = Height / 2 ;
			mintStartTop = middle - mintFontH - mintGap ;
			mintEndTop = middle + mintGap ;
		}
		#endregion 	//	CalculateLocation - 布局
		#endregion 	//	方法
		#endregion 	//	覆盖用户代码
	}
}
