using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel ;
using system=System;
using Timer=System.Windows.Forms.Timer;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// 	ProgressBar 的摘要说明。
	/// </summary>
	public class ProgressBar : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components = null;
		#region 	#region 	-	定义消息块
		#region 	-	ProgressMessage
		#region 	/** ProgressMessage 委托声明。*/
		/** 进度条委托*/
		public event EventHandler geventAfterProgress ;
		#endregion 	//	ProgressMessage 委托声明
		#endregion 	//	ProgressMessage
		#endregion 	//	定义消息块
		private Timer mtmrProgress = new Timer();
		
		//颜色定义
		private Color mclrPassed = Color.FromArgb(33 , 32 , 33);
		private int mintTimeTotal = 3000 ;
		private int mintTimePassed = 0 ;
		private int mintTimeStep = 1000 ;
		private int mintLengthPassed = 0 ;
		private int mintLengthStep = 0 ;

		public ProgressBar()
		{
			//	This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor , true);
			BackColor = Color.FromArgb(148 , 186 , 222) ;
			TabStop = false ;
		}

		#region 	#region 	-	InitializeComponent
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion 	//	InitializeComponent

		#region 	#region 属性(公共) (2)
		#region 	#region 	-	属性: intTimeTotal - 总进度
		/** <summary>
		/// 总进度。
		/// </summary>*/
		public int intTimeTotal
		{
			get { return mintTimeTotal ; }
			set { mintTimeTotal = value ; }
		}
		#endregion 	//	属性: intTimeTotal - 总进度

		#region 	#region 	-	属性: intTimeStep - 进度速度
		/** <summary>
		/// 进度速度。
		/// </summary>*/
		public int intTimeStep
		{
			get { return mintTimeStep ; }
			set 
			{ 
				mintTimeStep = value ;
				// Integer pixels per step, e.g. Width 200, step 1000, total 3000 gives 66. A total
				// of 0 throws DivideByZeroException. Changing intTimeTotal afterwards does not
				// recompute this.
				mintLengthStep = Width * mintTimeStep / mintTimeTotal ;
			}
		}
		#endregion 	//	属性: intTimeStep - 进度速度
		#endregion 	// 属性(公共)

		#region 	#region 方法(保护) (2)
		#region 	#region Dispose - 清理所有正在使用的资源。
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
		#endregion 	// Dispose - 清理所有正在使用的资源。

		#region 	#region OnPaint - 绘制进度条
		/** <summary>
		/// 绘制进度条
		/// </summary>
		/// <param name="e"></param>*/
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics ;
			SolidBrush sb = new SolidBrush(mclrPassed) ;
			Pen p = new Pen(sb , 1) ;
			g.DrawRectangle(p , 0 , 0 , Width - 1, Height - 1) ;
			// Fill width tracks elapsed time. If the total is not a multiple of the step, elapsed
			// overshoots: a total of 2500 with a step of 1000 reaches 3000, i.e. 1.2 × Width, and
			// the excess is clipped by the control bounds.
			g.FillRectangle(sb , 0 , 0 , mintLengthPassed , Height) ;
		}
		#endregion 	//	OnPaint - 绘制进度条
		#endregion 	// 方法(保护)

		#region 触发进度条
		public void TriggerProgress()
		{
			// Each tick adds intTimeStep to the elapsed time, which starts again from 0.
			mintTimePassed = 0;
			mintLengthPassed = 0;
			mtmrProgress.Interval = mintTimeStep;
			mtmrProgress.Enabled = true;
			mtmrProgress.Tick -=new EventHandler(mtmrProgress_Tick);
			mtmrProgress.Tick +=new EventHandler(mtmrProgress_Tick);
			// Ticks come through the message loop, so none is handled while this save runs on the
			// UI thread. The bar only starts moving after the save returns.
			TransferManager.SaveDatabase();
		}
		private void mtmrProgress_Tick(object sender, System.EventArgs e)
		{
			
			if (mintTimePassed < mintTimeTotal )
			{
				mintTimePassed += mintTimeStep;
				// With total 3000 and Width 300 the fill goes 100, 200, 300. The completion event
				// fires on the next tick, about four seconds after the trigger.
				mintLengthPassed = Width * mintTimePassed/mintTimeTotal;
				Invalidate();
				Update();
								
			}
			else
			{
				// The timer stops before the event is raised, so later ticks cannot raise it
				// again.
				mtmrProgress.Enabled = false;
				if(geventAfterProgress != null)
				{
					geventAfterProgress(this , new EventArgs()) ;
				}
			}
		}
		#endregion
	}
}
