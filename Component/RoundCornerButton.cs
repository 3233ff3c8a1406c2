/*
 * Provides a rectangular image button that a form can use through IButtonControl. The ButtonState
 * setter ties Enabled to the state, disabling the control when Inactive. A left press captures the
 * mouse and shows the Pushed image, and the release restores Normal, with the base mouse methods
 * still called. A click, by mouse or PerformClick, first sets the top-level form's DialogResult,
 * then raises Click, then geventClick unless the button is Inactive. Each paint sets a rectangular
 * region and draws the state's image at its own size, resizing the control to it.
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
	public class RoundCornerButton : System.Windows.Forms.Control, IButtonControl
	{
		#region 构造函数
		#region 构造函数: LVK2_PushButton - 方角按钮控件
		public RoundCornerButton()
		{
			// ResizeRedraw is not set here, so OnSizeChanged below is what repaints after a
			// resize.
			SetStyle(ControlStyles.UserPaint 
				| ControlStyles.SupportsTransparentBackColor
				| ControlStyles.DoubleBuffer, true);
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
		/// <summary>
		/// Read-only, and the field starts as CommandButton, so the mouse handlers and geventClick
		/// are active.
		/// </summary>
		public enumButtonStyle ButtonStyle
		{
			get { return menumButtonStyle ; }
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
				// Assigning the current state again does nothing, not even a repaint. Any new
				// state sets Enabled: Inactive disables the control and every other state enables
				// it, so going from Inactive to Pushed enables it too. OnMouseDown and OnMouseUp
				// write the field directly and leave Enabled alone.
				if(mButtonState != value)
				{
					mButtonState = value;
					Invalidate();
					Update();
					if(mButtonState == ButtonState.Inactive)
					{
						this.Enabled = false ;
					}
					else
					{
						this.Enabled = true ;
					}
				}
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
			PaintStandard(pe.Graphics);
		}
		
		/// <summary>
		///  鼠标单击按钮时，绘图程序
		/// </summary>
		
		/// <param name="m"></param>
		protected override void OnMouseDown(MouseEventArgs m)
		{
			// A disabled control receives no mouse input, so an Inactive button never gets here.
			// Both branches call the base method, so MouseDown subscribers are notified after the
			// Pushed image is painted.
			if (menumButtonStyle == enumButtonStyle.CommandButton)
			{
				if (m.Button == MouseButtons.Left)
				{
					Focus();
					Capture = true;
					mButtonState = ButtonState.Pushed ;
					Invalidate() ;
					Update() ;
					base.OnMouseDown(m);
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
				// Normal is restored only for a left release while Pushed; because of the capture
				// taken on press, the release arrives even outside the control.
				if (mButtonState == ButtonState.Pushed &&
					m.Button == MouseButtons.Left)
				{
					Capture = false;
					mButtonState = ButtonState.Normal ;
					Invalidate();
					Update();
					base.OnMouseUp(m);
				}
				else
				{
					base.OnMouseUp(m);
				}
			}
		}
		protected override void OnMouseLeave(EventArgs m)
		{
			base.OnMouseLeave(m);
		}
		#region 按钮获得焦点时复位
		
		/// <summary>
		/// 按钮获得焦点时刷新按钮显示状态
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}
		#endregion 
		#region 按钮失去焦点时复位
		/// <summary>
		/// 按钮失去焦点时刷新按钮显示状态
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}
		#endregion 
		#region 按钮大小改变时复位
		
		/// <summary>
		/// 当按钮大小改变时，进行按钮重绘
		/// </summary>
		
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// The repaint forced here also rebuilds the region for the new size, through
			// PaintStandard.
			base.OnSizeChanged (e);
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
			//使用DialogResult返回
			((System.Windows.Forms.Form)TopLevelControl).DialogResult = mDialogResult;
			// The form's DialogResult is already set when Click subscribers run. geventClick
			// follows only in CommandButton style and when not Inactive; through PerformClick an
			// Inactive button still sets the DialogResult and raises Click.
			base.OnClick(e);
			if (menumButtonStyle == enumButtonStyle.CommandButton &&
				mButtonState != ButtonState.Inactive && geventClick != null)
			{
				geventClick(this , System.EventArgs.Empty) ;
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
			// The region is reset before drawing, so the image is clipped to the current size.
			PaintButtonBackGround();
			Draw3DBorder(r1, g);
		}
		#endregion 

		#region 方法:   PaintButtonBackGround - 背景修饰图
		private void PaintButtonBackGround()
		{
			GraphicsPath path = new GraphicsPath() ;
			path.AddRectangle(new Rectangle(0, 0, Width, Height)) ;
			// The region covers the whole client rectangle, so unlike RoundButton every pixel
			// stays part of the window.
			Region region = new Region(path);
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
			// DrawImageUnscaled draws the image at its own size from r's corner, and then the
			// control takes that size. A state whose image is null draws nothing and keeps the
			// size. A real size change raises OnSizeChanged, which repaints once more.
			if (mButtonState == ButtonState.Normal)
			{
				if (mimgActive != null)
				{
					g.DrawImageUnscaled(mimgActive,r);
					this.Size=new System.Drawing.Size(mimgActive.Width,mimgActive.Height);
				}
			}
			else if (mButtonState == ButtonState.Inactive)
			{
				if (mimgInactive != null)
				{
					g.DrawImageUnscaled(mimgInactive, r);
					this.Size=new System.Drawing.Size(mimgInactive.Width,mimgInactive.Height);
				}
			}
			else if (mButtonState == ButtonState.Pushed)
			{
				if (mimgFeedBack != null)
				{
					g.DrawImageUnscaled(mimgFeedBack, r);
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
		#endregion 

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
		/// A form calls this through IButtonControl when this button becomes its default or stops
		/// being it; it stores the flag and repaints.
		/// </summary>
		public void NotifyDefault(bool value)
		{
			mbolDefault = value;
			Invalidate();
			Update() ;
		}
		#endregion 

		#region 方法: PerformClick - 激活按钮
		/// <summary>
		/// A form calls this for AcceptButton or CancelButton keys; it runs OnClick directly, so no
		/// Pushed image is shown.
		/// </summary>
		public void PerformClick()
		{
			OnClick(System.EventArgs.Empty);
		}
		#endregion 
		#endregion 	//	按钮属性及绘图方法

		#region 事件(一般事件处理)
		/// <summary>
		/// Raised by OnClick after Click, with EventArgs.Empty.
		/// </summary>
		public event EventHandler geventClick ;
		#endregion 	//	事件(一般事件处理)
	}
}
