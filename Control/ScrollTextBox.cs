using System;
using System.Drawing;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Control
{
	/// <summary>
	/// Rounded white box holding a borderless multiline TextBox with a vertical scroll bar.
	/// </summary>
	public class ScrollTextBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtThis;

		public ScrollTextBox()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtThis = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// txtThis
			//
			this.txtThis.BackColor = System.Drawing.Color.White;
			this.txtThis.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtThis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtThis.Multiline = true;
			this.txtThis.Name = "txtThis";
			this.txtThis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtThis.TabIndex = 0;
			this.txtThis.Text = "";
			//
			// ScrollTextBox
			//
			this.Controls.Add(this.txtThis);
			this.Name = "ScrollTextBox";
			this.Padding = new System.Windows.Forms.Padding(6, 4, 2, 4);
			this.Size = new System.Drawing.Size(200, 80);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The text as set or as typed; nothing is trimmed.
		/// </summary>
		public string strText
		{
			get		{return this.txtThis.Text;}
			set		{this.txtThis.Text = value;}
		}

		/// <summary>
		/// Paints the white rounded background, as FilletTextBox does for a white border.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			ComMethod.DrawFilletRectangle(e.Graphics, this.Width, this.Height, false);
		}
	}
}
