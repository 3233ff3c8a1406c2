/*
 * Accepts dragged text and marks where the pointer is after a drop. Dragging text in copies it
 * into Text. The drop sets a flag, and the next mouse move records that position and repaints.
 * Each paint shows the size and the last recorded position, plus a red box and the dragged text
 * only while the flag is set.
 */
using	System.Drawing;
using	System.Windows.Forms;

using	vallerix.AA3_0.Component.Common;

using BelriDex;
namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// DragDropPanel
	/// </summary>
	public class DragDropPanel : System.Windows.Forms.Control 
	{
		private int		mintRecX = 0;
		private int		mintRecY = 0;
		private bool	mbolRec = false;

		private System.ComponentModel.Container components = null;

		public DragDropPanel()
		{
			// 该调用是设计器 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "DragDropPanel";
			this.Size = new System.Drawing.Size(80, 80);
		}
		#endregion

		protected override void OnDragEnter(DragEventArgs e)
		{
			// Only text data is accepted; any other format gets no drop effect.
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;	
				this.Text = e.Data.GetData(DataFormats.Text).ToString();
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
		protected override void OnDragDrop(DragEventArgs e)
		{
			mbolRec = true;	
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (mbolRec)
			{
				mintRecX = e.X;
				mintRecY = e.Y;
				// Update paints at once while mbolRec is still true, so the red box and text
				// appear in this paint; clearing the flag afterwards leaves later paints without
				// them.
				this.Invalidate();
				this.Update();
				mbolRec = false;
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

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			System.Drawing.Graphics iGraphics = e.Graphics;
			iGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			SolidBrush brush = new SolidBrush(ForeColor);
			if (mbolRec)
			{
				using (Pen pen = new Pen(Color.Red,2))
					iGraphics.DrawRectangle(pen,mintRecX,mintRecY,20,10);
				iGraphics.DrawString(this.Text,Font,brush,0,0);
			}
			iGraphics.DrawString(this.Width.ToString()+ "  " + this.Height.ToString(),Font,brush,20,20);
			iGraphics.DrawString(mintRecX.ToString()+ "  " + mintRecY.ToString(),Font,brush,30,30);
			brush.Dispose();


		}

		#endregion

	}
}
