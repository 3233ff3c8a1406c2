/*
 * Provides an image-backed button whose look and size follow its state: each paint clips the
 * window to its rectangle, draws the image for Normal, Pushed or Inactive at its own size and
 * resizes the control to that image. A click toggles a Normal or Pushed button and raises
 * PushedEventHandler or UnPushedEventHandler, then raises Click and copies DialogResult to the
 * top-level form. Through IButtonControl a form can call NotifyDefault and PerformClick, and
 * PerformClick takes the same path as a mouse click.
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
	public class PushButton : System.Windows.Forms.Control, IButtonControl
	{
		#region	/*构造器*/
		#region 	-	构造器: LVK2_PushButton
		public PushButton()
		{
			// AllPaintingInWmPaint with DoubleBuffer paints into an off-screen buffer without a
			// separate background erase, and SupportsTransparentBackColor must be set before
			// BackColor can be Transparent.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer , true);
			BackColor = Color.Transparent ;
			// Overrides the field initializer of Inactive, so a new button starts Normal and shows
			// ActiveImage.
			mButtonState = ButtonState.Normal ;
		}
		#endregion 	//	构造器: LVK2_PushButton
		#endregion 	//	构造器

		#region 	#region 属性(公共) (4)

		#region 	#region 属性:  ActiveImage - 按钮激活时背景图像
		public Image ActiveImage
		{
			get { return mimgActive ; }
			// Invalidate followed by Update repaints at once instead of waiting for the message
			// loop; the same pair follows each image and state change in this class.
			set
			{
				mimgActive = value;
				Invalidate();
				Update() ;
			}
		}
		#endregion 

		#region 属性: InactiveImage - 按钮当前无效时的背景图像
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

		#region 属性:  PressedImage - 按钮Pressed时的背景图像
		public Image PressedImage
		{
			get { return mimgPress ; }
			set
			{
				mimgPress = value;
				Invalidate();
				Update() ;
			}
		}
		#endregion 

		#region 属性:  ButtonStyle - ButtonStyle属性定义按钮的外观和使用方式。
		/// <summary>
		/// There is no setter, and the field starts as SwitchButton, so OnClick takes its toggle
		/// branch.
		/// </summary>
		public enumButtonStyle ButtonStyle
		{
			get { return menumButtonStyle ; }
		}
		#endregion 

		#region 属性:  ButtonState - 按钮的状态。
		/// <summary>
		/// 按钮的状态。
		/// </summary>
		public ButtonState ButtonState
		{
			get{ return mButtonState; }
			// Assigning the state here repaints but raises neither PushedEventHandler nor
			// UnPushedEventHandler; only OnClick raises those.
			set
			{
				mButtonState = value;
				Invalidate();
				Update();
			}
		}
		#endregion 
		#endregion 	// 属性(公共) (4)
		#region 	#region 事件(一般事件处理) (5)
		/// <summary>
		/// 按钮绘图程序
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			PaintStandard(pe.Graphics);
		}

		/// <summary>
		/// 按钮获得焦点时，按钮绘图程序
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		/// <summary>
		/// 按钮失去焦点时，按钮绘图程序
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			Invalidate() ;
			Update() ;
		}

		protected override void OnClick(EventArgs e)
		{
			// Pushed becomes Normal and raises UnPushedEventHandler, and Normal becomes Pushed and
			// raises PushedEventHandler. An Inactive button matches neither branch and keeps its
			// state, though Click and the DialogResult copy below still happen.
			if (menumButtonStyle == enumButtonStyle.SwitchButton)
			{
				if (mButtonState == ButtonState.Pushed)
				{
					mButtonState = ButtonState.Normal ;
					Invalidate();
					Update() ;
					if (UnPushedEventHandler != null)
					{
						UnPushedEventHandler(this , System.EventArgs.Empty) ;
					}
				}
				else if(mButtonState == ButtonState.Normal )
				{
					mButtonState = ButtonState.Pushed ;
					Invalidate() ;
					Update() ;
					if (PushedEventHandler != null)
					{
						PushedEventHandler(this , System.EventArgs.Empty) ;
					}
				}
			}
			// Click subscribers run after the new state is painted and after the Pushed or
			// UnPushed handlers. The next line then casts the top-level control to Form and sets
			// its DialogResult, which closes a modal dialog when the value is not None.
			base.OnClick(System.EventArgs.Empty);
			((System.Windows.Forms.Form)TopLevelControl).DialogResult = mDialogResult;
		}

		#endregion 	// 事件(一般事件处理)
		#region 	#region 方法(保护) (1)

		#region 	#region 方法:    PaintStandard - 普通(CommandButton)按钮绘制
		/// <summary>
		/// 普通(CommandButton)按钮绘制
		/// </summary>
		/// <param name="g"></param>
		private void PaintStandard(Graphics g)
		{
			
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle r1 = new Rectangle(0, 0, Width, Height);			
			// The region is set before the image is drawn, so the image is clipped to the current
			// rectangle.
			PaintButtonBackGround();
			Draw3DBorder(r1, g);
		}
		#endregion 

		#region 方法:   PaintButtonBackGround - 背景修饰图
		/// <summary>
		/// 背景修饰图
		/// </summary>
		private void PaintButtonBackGround()
		{
			// The Region is built from the path, which can then be disposed; the region matches
			// the full client rectangle at the current size.
			GraphicsPath path = new GraphicsPath() ;
			path.AddRectangle(new Rectangle(0, 0, Width, Height)) ;
			Region region = new Region(path);
			path.Dispose();
			Region = region;
		}
		#endregion 
		#region 	#region 方法:   Draw3DBorder - 绘制指定图形
		/// <summary>
		/// 绘制指定图形
		/// </summary>
		/// <param name="r"></param>
		/// <param name="g"></param>
		private void Draw3DBorder(Rectangle r, Graphics g)
		{
			// If the current state has no image, nothing is drawn and the size stays the same.
			// Otherwise the image is drawn at its own size and the control takes that size. A real
			// change raises OnSizeChanged, which repaints again, while setting an equal size
			// raises nothing, so later paints settle.
			if (mButtonState == ButtonState.Pushed)
			{
				if (mimgPress != null)
				{
					g.DrawImageUnscaled(mimgPress,r);
					this.Size=new System.Drawing.Size(mimgPress.Width,mimgPress.Height);
				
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
			else if (mButtonState == ButtonState.Normal)
			{
				if (mimgActive != null)
				{
					g.DrawImageUnscaled(mimgActive, r);
					this.Size=new System.Drawing.Size(mimgActive.Width,mimgActive.Height);
				}
			}
		}
		#endregion 	//	Draw3DBorder - 绘制指定图形

		#region 方法:   Draw3DBorderPushed - 绘制指定图形
		/// <summary>
		/// 绘制指定图形
		/// </summary>
		/// <param name="r"></param>
		/// <param name="g"></param>
		private void Draw3DBorderPushed(Rectangle r, Graphics g)
		{
			Pen p1 = new Pen(SystemColors.ControlDarkDark , 1);
			g.DrawEllipse(p1, r) ;
			p1.Dispose();
		}
		#endregion 
		#endregion 

		#region 	#region 按钮属性及绘图方法

		#region 	#region 激活按钮的图形
		[Category("Behavior")]
		[DefaultValue(DialogResult.None)]
		[Description("Gets or set the value returned to the parent form when the button is clicked.")]
		public virtual DialogResult DialogResult
		{
			get { return mDialogResult; }
			set { mDialogResult = value ; }
		}
		#endregion 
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
		/// A form calls this for AcceptButton or CancelButton keys; routing through OnClick toggles
		/// the state and sets the form's DialogResult just as a mouse click does.
		/// </summary>
		public void PerformClick()
		{
			OnClick(System.EventArgs.Empty);
		}
		#endregion 
		#endregion 	//	按钮属性及绘图方法

		#region 事件(一般事件处理) (2)
		public event EventHandler PushedEventHandler ;
		public event EventHandler UnPushedEventHandler ;
		#endregion 	// 事件(一般事件处理)

		#region 	#region 字段(私有) (6)
		//对话框的返回值 当 DialogResult 赋值后，即执行DialogResult 。关闭相关窗口
		private DialogResult mDialogResult;
		//按钮激活时背景图像
		private Image mimgActive;
		//按钮当前无效时的背景图像
		private Image mimgInactive;
		//按钮pressed时的背景图像
		private Image mimgPress;
		//按钮默认属性
		private bool mbolDefault = false;
		//标识按钮的外观和使用方式
		private enumButtonStyle menumButtonStyle = enumButtonStyle.SwitchButton;
		// 缺省为 Normal 表示没有被选中的状态
		// 当被选中时(OnClick),Switch Button被设置为 Pushed。
		[Category("Behavior")]
		[DefaultValue(DialogResult.None)]
		[Description("Gets or set the value returned to the parent form when the button is clicked.")]
		private ButtonState mButtonState = ButtonState.Inactive ;
		#endregion 	// 字段(私有) (6)
	}
}
