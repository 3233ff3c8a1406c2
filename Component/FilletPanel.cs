/*
 * Draws a rounded panel that shows either a centred label or, when strInf is non-empty, the info
 * text at its top-left corner. The border flag, colours and border width are passed to
 * ComMethod.DrawFilletRectangle on every paint. With bolAutoSize on, painting the info text
 * resizes the panel to fit it plus 5 pixels on each side.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Component
{
	public class FilletPanel : System.Windows.Forms.Control
	{
		private Color	mcolorBorder = Color.White;
		private Color	mcolorBackGround = Color.White;
		private int		mintBorderSize = 1;
		private bool	mbolBorder;
		private string	mstrLabelText = "";
		private string	mstrInf = "";
		private bool	mbolAutoSize = true;
		private const int mintGap = 5;

		private System.ComponentModel.Container components = null;

		public FilletPanel()
		{
			// 该调用是设计器 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "FilletPanel";
			this.Size = new System.Drawing.Size(80, 80);
		}


		/// <summary>
		/// 必要边界
		/// </summary>
		public bool bolBorder
		{
			get
			{
				return mbolBorder;
			}
			set
			{
				mbolBorder = value;
				this.Invalidate();
				this.Update();
			}
		}

		/// <summary>
		/// 边界颜色
		/// </summary>
		public Color colorBorder
		{
			get
			{
				return mcolorBorder;
			}
			set
			{
				// colorBorder, intBorderSize and bolAutoSize store their value without repainting,
				// so their change shows at the next paint; the flag and text setters repaint at
				// once.
				mcolorBorder = value;
			}
		}

		/// <summary>
		/// 背景颜色
		/// </summary>
		public Color colorBackGround
		{
			get
			{
				return mcolorBackGround;
			}
			set
			{
				// Repaints only when the colour actually changes.
				if (mcolorBackGround != value)
				{
					mcolorBackGround = value;
					this.Invalidate();
					this.Update();
				}	
			}
		}

		/// <summary>
		/// 边界厚度
		/// </summary>
		public int intBorderSize
		{
			get
			{
				return mintBorderSize;
			}
			set
			{
				mintBorderSize = value;
			}
		}

		/// <summary>
		/// 必须设置信息
		/// </summary>
		public string strLabelText
		{
			get
			{
				return mstrLabelText;
			}
			set
			{
				mstrLabelText = value;
				this.Invalidate();
				this.Update();
			}
		}

		/// <summary>
		/// 自动大小
		/// </summary>
		public bool bolAutoSize
		{
			get
			{
				return mbolAutoSize;
			}
			set
			{
				mbolAutoSize = value;
			}
		}

		/// <summary>
		/// 图像信息
		/// </summary>
		public string strInf
		{
			get
			{
				return mstrInf;
			}
			set
			{
				mstrInf = value;
				this.Invalidate();
				this.Update();
			}
		}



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

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			System.Drawing.Graphics iGraphics = e.Graphics;
			SolidBrush iSolidBrush = new SolidBrush(ForeColor );

			iGraphics.SmoothingMode = SmoothingMode.AntiAlias;

			if (mbolBorder)
			{
				// The two calls differ only in their first flag, which follows bolBorder.
				ComMethod.DrawFilletRectangle(e.Graphics,0,0,this.Width,this.Height,true,true,mintBorderSize,mcolorBorder,mcolorBackGround);
			}
			else
			{
				ComMethod.DrawFilletRectangle(e.Graphics,0,0,this.Width,this.Height,false,true,mintBorderSize,mcolorBorder,mcolorBackGround);
			}
			int lintWidthString;
			int lintHeightString;
			lintWidthString	= (int)(iGraphics.MeasureString(mstrLabelText,Font).Width);
			lintHeightString = (int)(iGraphics.MeasureString ( mstrLabelText,Font).Height);
			// Centres the label with small offsets: an 80 by 80 panel and a 40 by 12 label give
			// left (80 - 40) / 2 + 1 = 21 and top (5 + 80 - 12) / 2 - 1 = 35.
			int lintWidthLeft = (this.Width - lintWidthString)/2 + 1;
			int lintHeightTop	= (mintGap + this.Height	- lintHeightString )/2 - 1;	
			// Without info text only the label is drawn; with info text the label is not drawn at
			// all.
			if (mstrInf.Length == 0)
			{
				iGraphics.DrawString(mstrLabelText,Font,iSolidBrush,lintWidthLeft,lintHeightTop);
				iSolidBrush.Dispose();
				return;
			}

			lintWidthString	= (int)(iGraphics.MeasureString ( strInf,Font).Width);
			lintHeightString = (int)(iGraphics.MeasureString ( strInf,Font).Height);
			iGraphics.DrawString(mstrInf,Font,iSolidBrush,mintGap,mintGap);
			iSolidBrush.Dispose();
			
			if (mbolAutoSize)
			{
				// For example, a 60 by 13 info text makes the panel 70 by 23.
				this.Width =  lintWidthString + mintGap + mintGap;
				this.Height = lintHeightString + mintGap + mintGap;
			}
		}
	}
}
