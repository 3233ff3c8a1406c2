/*
 * Provides an elliptical image button: the window region is set to the ellipse inscribed in the
 * control on every size change and every paint. The image for the current state is stretched to
 * the bounds before the control resizes to that image. In CommandButton style a left press
 * captures the mouse and shows the Pushed image, the release restores Normal, and a click raises
 * ClickEventHandler after Click. ButtonStyle is settable here, and any other style turns off both
 * the mouse state handling and ClickEventHandler.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel ;
using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// LVK2_PushButton 有两种状态。一种为Normal 为普通按钮状态。另一种是Pushed 为 切换按钮。
	/// ButtonState缺省为 Normal。
	/// 当ButtonState 为 Normal 。DialogResult Event 处理 缺省。
	/// </summary>
	public class RoundButton : System.Windows.Forms.Control
	{
		#region 构造函数
		#region 构造函数: LVK2_PushButton - 圆角按钮控件
		public RoundButton()
		{
			// ResizeRedraw repaints the whole control after a resize; SupportsTransparentBackColor
			// must be set before BackColor can be Transparent.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer , true);
			BackColor = Color.Transparent ;
			mButtonState = ButtonState.Normal ;
		}
		#endregion 
		#endregion 
		#region 字段(私有) (6)

		//对话框的返回值 当 DialogResult 赋值后，即执行DialogResult 。关闭相关窗口
		private DialogResult mDialogResult;
		//按钮激活时背景图像
		private Image mimgActive;
		//按钮当前无效时的背景图像
		private Image mimgInactive;
		//按钮pressed时的背景图像
		private Image mimgFeedBack;
		//标识按钮的外观和使用方式
		private enumButtonStyle menumButtonStyle = enumButtonStyle.CommandButton;
		//按钮默认属性
		private bool mbolDefault = false;
		// 缺省为 Normal 表示没有被选中的状态
		// 当被选中时(OnClick),Switch Button被设置为 Pushed。
		[Category("Behavior")]
		[DefaultValue(DialogResult.None)]
		[Description("Gets or set the value returned to the parent form when the button is clicked.")]
		private ButtonState mButtonState ;
		#endregion 
		#region 属性(公共) (4)
		#region 属性: ActiveImage - 按钮激活时背景图像

		public Image ActiveImage
		{
			get { return mimgActive ; }
			set
			{
				mimgActive = value;
				Invalidate();
				Update() ;
			}
		}
		#endregion 
		#region 属性:  InactiveImage - 按钮当前无效时的背景图像
		public Image InactiveImage
		{
			get { return mimgInactive ; }
			set
			{
				mimgInactive = value;
				Invalidate();
				Update() ;
			}
		}
		#endregion 
		#region 属性:  FeedBackImage - 反馈按钮点击状态的图像

		public Image FeedBackImage
		{
			get { return mimgFeedBack ; }
			set
			{
				mimgFeedBack = value;
				Invalidate();
				Update() ;
			}
		}
		#endregion 
		#region 属性:  ButtonStyle - 标识按钮的样式
		public enumButtonStyle ButtonStyle
		{
			get { return menumButtonStyle ; }
			set
			{
				// Changing the style away from CommandButton also stops OnMouseDown and OnMouseUp
				// from calling their base methods, so MouseDown and MouseUp subscribers get no
				// notice.
				menumButtonStyle = value ;
			}
		}
		#endregion 
		#region 属性:  ButtonState - 按钮状态
		/// <summary>
		/// 按钮的状态。
		/// </summary>
		public ButtonState ButtonState
		{
			get{ return mButtonState; }
			set
			{
				mButtonState = value;
				Invalidate();
				Update();
			}
		}
		#endregion 
		#endregion 	// 属性(公共) (4)
		#region 事件(一般事件处理) (5)
		/// <summary>
		/// 鼠标单击按钮时，绘图程序绘图
		/// </summary>
		
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			PaintStandard(pe.Graphics);
		}
		
		/// <summary>
		///  鼠标单击按钮时，绘图程序
		/// </summary>
		
		/// <param name="m"></param>
		protected override void OnMouseDown(MouseEventArgs m)
		{
			// In CommandButton style a left press is handled here without the base call, so only
			// other buttons reach MouseDown subscribers. Capture keeps mouse input coming to this
			// control until release, even outside the ellipse.
			if (menumButtonStyle == enumButtonStyle.CommandButton)
			{
				if (m.Button == MouseButtons.Left)
				{
					Focus();
					Capture = true;
					mButtonState = ButtonState.Pushed ;
					Invalidate() ;
					Update() ;
				}
				else
				{
					base.OnMouseDown(m);
				}
			}
		}
		
		/// <summary>
		/// 鼠标释放时，绘图程序
		/// </summary>
		
		/// <param name="m"></param>
		protected override void OnMouseUp(MouseEventArgs m)
		{
			if (menumButtonStyle == enumButtonStyle.CommandButton)
			{
				// Normal is restored only for a left release while Pushed; any other release goes
				// to the base method.
				if (mButtonState == ButtonState.Pushed &&
					m.Button == MouseButtons.Left)
				{
					Capture = false;
					mButtonState = ButtonState.Normal ;
					Invalidate();
					Update();
				}
				else
				{
					base.OnMouseUp(m);
				}
			}
		}
		
		#region 按钮大小改变时复位
		
		/// <summary>
		/// 当按钮大小改变时，进行按钮重绘
		/// </summary>
		
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// Under Mono a paint that changes the window's shape is lost, so the ellipse is set
			// here, before the first paint.
			PaintButtonBackGround();
			Invalidate() ;
			Update() ;
		}
		#endregion 
		#region 文本改变时复位
		
		/// <summary>
		/// 当文本写入按钮时，进行按钮重绘
		/// </summary>
		
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate() ;
			Update() ;
		}
		#endregion 
		#region 鼠标单击时复位
		
		/// <summary>
		/// 鼠标单击时，进行按钮重绘
		/// </summary>
		
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			// Click subscribers run first, then ClickEventHandler, and the latter only in
			// CommandButton style.
			base.OnClick(e);
			if (menumButtonStyle == enumButtonStyle.CommandButton )
			{
				if (ClickEventHandler != null)
				{
					ClickEventHandler(this , System.EventArgs.Empty) ;
				}
			}
		}
		#endregion 
		#endregion 	// 事件(一般事件处理)

		#region 方法(保护) (1)

		#region 方法:    PaintStandard - 普通按钮绘制
		private void PaintStandard(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle r1 = new Rectangle(0, 0, Width, Height);
			// The ellipse region is rebuilt before drawing, so the image is clipped to the current
			// size; the focus step runs only while the control has focus.
			PaintButtonBackGround();
			Draw3DBorder(r1, g);
			DrawText(r1, g);
			if (Focused)
			{
				DrawFocus(g);
			}
		}
		#endregion 

		#region 方法:   PaintButtonBackGround - 背景修饰图
		private void PaintButtonBackGround()
		{
			GraphicsPath path = new GraphicsPath() ;
			// The ellipse fills the client rectangle; outside it the window has no pixels and
			// receives no mouse input, so the corners show what lies behind.
			path.AddEllipse(0, 0, Width, Height) ;
			Region region = new Region(path);
			path.Dispose();
			Region = region;
		}
		#endregion 
		#region 	#region 方法:   Draw3DBorder - 绘制外观图。
		/// <summary>
		/// 绘制外观图。
		/// </summary>
		
		/// <param name="r"></param>
		
		/// <param name="g"></param>
		private void Draw3DBorder(Rectangle r, Graphics g)
		{
			// Unlike DrawImageUnscaled, DrawImage stretches the image to r, and then the control
			// takes the image's own size. Example: at 50 by 50 with a 40 by 30 image, the first
			// paint stretches it to 50 by 50. The resize raises OnSizeChanged, which rebuilds a 40
			// by 30 ellipse and repaints the image at its own size. A state with no image draws
			// nothing.
			if (mButtonState == ButtonState.Normal)
			{
				if (mimgActive != null)
				{
					g.DrawImage(mimgActive,r);
					this.Size=new System.Drawing.Size(mimgActive.Width,mimgActive.Height);
				}
			}
			else if (mButtonState == ButtonState.Inactive)
			{
				if (mimgInactive != null)
				{
					g.DrawImage(mimgInactive, r);
					this.Size=new System.Drawing.Size(mimgInactive.Width,mimgInactive.Height);
				}
			}
			else if (mButtonState == ButtonState.Pushed)
			{
				if (mimgFeedBack != null)
				{
					g.DrawImage(mimgFeedBack, r);
					this.Size=new System.Drawing.Size(mimgFeedBack.Width,mimgFeedBack.Height);
				}
			}
			
		}
		#endregion 	//	方法:   Draw3DBorder - 绘制外观图。
		#region 	#region 方法:   Draw3DBorderPushed - 反馈按钮的绘图方法
		/// <summary>
		/// 反馈按钮的绘图方法
		/// </summary>
		
		/// <param name="r"></param>
		
		/// <param name="g"></param>
		private void Draw3DBorderPushed(Rectangle r, Graphics g)
		{
			Pen p1 = new Pen(SystemColors.ControlDarkDark , 1);
			g.DrawEllipse(p1, r) ;
			p1.Dispose();
		}
		#endregion 	//	方法:   Draw3DBorderPushed - 反馈按钮的绘图方法
		#region 方法:   DrawText - 文字输出
		/// <summary>
		/// 文字输出
		/// </summary>
		
		/// <param name="r"></param>
		
		/// <param name="g"></param>
		private void DrawText(Rectangle r, Graphics g)
		{
		}
		#endregion 	//	DrawText - 字符串绘制方法
		#region 	#region 方法:   DrawFocus - 获得焦点后的修饰线程
		/// <summary>
		/// 获得焦点后的修饰线程
		/// </summary>
		/// <param name="g"></param>
		private void DrawFocus(Graphics g)
		{
		}
		#endregion 	#region 方法:   DrawFocus - 获得焦点后的修饰线程
		
		#endregion 

		#region 	#region 事件(一般事件处理)
		/// <summary>
		/// Raised by OnClick after Click, in CommandButton style only, with EventArgs.Empty.
		/// </summary>
		public event System.EventHandler ClickEventHandler ;
		#endregion 	//	事件(一般事件处理)

		#region 	#region 按钮属性及绘图方法

		[Category("Behavior")]
		[DefaultValue(DialogResult.None)]
		[Description("Gets or set the value returned to the parent form when the button is clicked.")]
		public virtual DialogResult DialogResult
		{
			get { return mDialogResult; }
			set { mDialogResult = value ; }
		}
		#region 无效按钮的图形
		#endregion 

		#region 反馈按钮点击状态的图形
		#endregion 

		#region 方法: NotifyDefault - 当窗口是默认窗口输入时，进行简易绘制。
		/// <summary>
		/// RoundButton does not implement IButtonControl, so a form does not call this on its own;
		/// it stores the flag and repaints synchronously.
		/// </summary>
		public void NotifyDefault(bool value)
		{
			mbolDefault = value;
			Invalidate();
			Update() ;
		}
		#endregion 
		#endregion	//	按钮属性及绘图方法
	}
}
