/*
 * Shows a blue panel whose lower part is a stretched picture box. Each resize moves that box's top
 * to the stored split line and stretches it down to the control's bottom edge.
 */
#region : using directive
using System;

using System.Drawing;			
using System.ComponentModel;
using System.Windows.Forms;
#endregion
namespace vallerix.AA3_0.Container
{
	public class ExtPicturePanel : System.Windows.Forms.UserControl
	{
		
		public System.Windows.Forms.PictureBox pictureBoxBottom;
		private int mintSplitLineTop;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components=null;
		#region : Constructor
		public ExtPicturePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region : InitializeComponent
		private void InitializeComponent()
		{
			this.pictureBoxBottom = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBoxBottom
			// 
			this.pictureBoxBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(156)), ((System.Byte)(178)), ((System.Byte)(214)));
			this.pictureBoxBottom.Location = new System.Drawing.Point(0, 160);
			this.pictureBoxBottom.Name = "pictureBoxBottom";
			this.pictureBoxBottom.Size = new System.Drawing.Size(656, 136);
			this.pictureBoxBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxBottom.TabIndex = 0;
			this.pictureBoxBottom.TabStop = false;
			// 
			// ExtPicturePanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(173)));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pictureBoxBottom});
			this.Name = "ExtPicturePanel";
			this.Size = new System.Drawing.Size(640, 296);
			this.Resize += new System.EventHandler(this.this_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		#region ： Events
		private void this_Resize(object sender, System.EventArgs e)
		{
			pictureBoxBottom.Top= mintSplitLineTop;
			pictureBoxBottom.Height=this.Height-mintSplitLineTop;
		}
		#endregion

		#region ：Properties
		/// <summary>
		/// Setting this only stores the value, and the picture box moves on the next Resize. If it
		/// is never set it stays 0, so the picture covers the whole control.
		/// </summary>
		public int intSplitLineTop
		{
			set{mintSplitLineTop=value;}
			get{return mintSplitLineTop;}
		}
		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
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
	}
}
