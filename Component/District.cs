/*
 * Declares a bare control that paints itself, can take a transparent background and is skipped by
 * Tab navigation; it adds no drawing or input handling of its own.
 */
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Component
{
	public class District : System.Windows.Forms.Control
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public District()
		{
			// 该调用是设计器 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint // 自绘
				| ControlStyles.ResizeRedraw // 一旦控件发生了缩放则强制执行重绘
				| ControlStyles.SupportsTransparentBackColor, true);//使控件支持透明背景颜色
			this.TabStop = false;			
		}

		
		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
