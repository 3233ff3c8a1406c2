/*
 * Draws a radio button entirely by hand on a white background: a 10-pixel circle near the left
 * edge, filled when Checked, then an optional image and the text. ControlsLocation computes the
 * circle, image and text positions on creation and on each resize and stores them in fields that
 * OnPaint reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using system = System;
namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// Summary description for RadioButton.
	/// </summary>
	public class RadioButton : System.Windows.Forms.RadioButton
	{
		private System.ComponentModel.Container components = null;
		private const int mintGap = 5;
		private const int mRadioSize = 10;
		private const int mRadioLeft = 1;
		/// <summary>
		/// Computed by ControlsLocation; they stay 0 until the control is created.
		/// </summary>
		private int mImageLeft ;
		private int mTextLeft ;
		private int mRadioTop ;
		private int mImageTop ;
		private int mTextTop ;
		public RadioButton()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor , true);
			this.BackColor = Color.Transparent ;
		}
		#region 	//	覆盖用户代码
		#region 	/*构造器*/
		#region 	/*InitializeComponent*/
		private void InitializeComponent()
		{
		}
		#endregion 	//	InitializeComponent
		#endregion 	//	构造器

		#region 	/*事件*/
		#region 	#region 	-	创建事件
		/** <summary>
		/// 创建事件
		/// </summary>*/
		protected override void OnCreateControl()
		{
			// Layout needs the final Height, Font and Image, which are known once the control is
			// created.
			ControlsLocation() ;
		}
		#endregion 	//	创建事件
		#region 	#region 	-	重建事件
		/** <summary>
		/// 重建事件
		/// </summary>*/
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			ControlsLocation() ;
			this.Invalidate() ;
			this.Update() ;
		}
		#endregion 	//	重建事件
		#region 	#region 	-	选择变化事件
		/** <summary>
		/// 选择变化事件
		/// </summary>*/
		protected override void OnCheckedChanged(EventArgs e)
		{
			// The filled circle depends on Checked, so the control repaints as soon as the state
			// changes.
			base.OnCheckedChanged (e);
			this.Invalidate() ;
			this.Update() ;
		}
		#endregion 	//	选择变化事件
		#endregion 	//	事件
		#region 	#region 	/*方法*/
		#region 	#region 	-	重绘事件
		/** <summary>
		/// 重绘事件
		/// </summary>*/
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g = e.Graphics ;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality ;
			// The rectangle reaches one pixel past every edge, so the whole client area is covered
			// in white.
			RectangleF r = new RectangleF(-1 , -1 , Width + 1 , Height + 1);
			g.FillRectangle(new SolidBrush(Color.White) , r);
			if(Enabled)
			{
				g.DrawEllipse(new Pen(Color.Black , 1)
					, mRadioLeft , mRadioTop , mRadioSize , mRadioSize) ;
			}
			else
			{
				// A disabled button draws the circle outline with a mostly transparent black pen
				// instead of solid black.
				g.DrawEllipse(new Pen(Color.FromArgb(40 , 0 , 0 , 0) , 1)
					, mRadioLeft , mRadioTop , mRadioSize , mRadioSize) ;
			}
			if(Checked)
			{
				g.FillEllipse(new SolidBrush(Color.FromArgb(8 , 93 , 173))
					, mRadioLeft , mRadioTop , mRadioSize , mRadioSize) ;
			}
			if(Image != null)
			{
				g.DrawImage(Image , new Point(mImageLeft , mImageTop)) ;
			}
			PointF pf = new PointF(mTextLeft , mTextTop);
			g.DrawString(Text ,Font , new SolidBrush(ForeColor) , pf);
		}
		#endregion 	//	重绘事件
		#region 	#region 	-	Dispose - 清理所有正在使用的资源。
		/** <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">是否正在释放对象</param>*/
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
		#region 	#region 	-	ControlsLocation - 布局设置
		/** <summary>
		/// 布局设置
		/// </summary>*/
		private void ControlsLocation()
		{
			// Here 16 is the left edge of the image, or of the text when there is no image, and
			// the image width serves as its height for vertical centring. Example with Height 20,
			// an image 24 wide and Font.Height 13: ImageLeft 18, TextLeft 18+24+7 = 49, RadioTop
			// 10-5 = 5, ImageTop 10-12 = -2, TextTop 10-52/9 = 5.
			int size = 16 ;
			int imgSize = 13 ;
			if(Image != null)
			{
				imgSize = Image.Width ;
				mImageLeft = size + 2;
				mTextLeft = mImageLeft + imgSize + 7 ;
			}
			//如果没有图像
			else
			{
				// With no image OnPaint skips the image, so nothing is drawn at this position.
				mImageLeft = Right ;
				mTextLeft = size ;
			}
			mRadioTop = Height / 2 - mintGap ;
			mImageTop = Height / 2 - imgSize / 2 ;
			mTextTop = Height / 2 - (Font.Height * 4 / 9);
		}
		#endregion 	//	ControlsLocation - 布局设置
		#endregion 	//	方法
		#endregion	//	覆盖用户代码
	}
}
