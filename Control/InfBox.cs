using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelriDex;

namespace vallerix.AA3_0.Control
{
	/// <summary>
	/// Bordered read-only box that shows an information message.
	/// </summary>
	public class InfBox : System.Windows.Forms.UserControl
	{
		private vallerix.AA3_0.Component.FilletPanel filletPanel;
		private System.Windows.Forms.TextBox txtThis;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Sets styles after InitializeComponent. The white back color set there still applies.
		/// </summary>
		public InfBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
		}
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.filletPanel = new vallerix.AA3_0.Component.FilletPanel();
            this.txtThis = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // filletPanel
            // 
            this.filletPanel.bolBorder = true;
            this.filletPanel.colorBackGround = System.Drawing.Color.White;
            this.filletPanel.colorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(97)))), ((int)(((byte)(173)))));
            this.filletPanel.intBorderSize = 1;
            this.filletPanel.Location = new System.Drawing.Point(5, 5);
            this.filletPanel.Name = "filletPanel";
            this.filletPanel.Size = new System.Drawing.Size(160, 96);
            this.filletPanel.strLabelText = "";
            this.filletPanel.TabIndex = 0;
            this.filletPanel.Text = "filletPanel1";
            // 
            // txtThis
            // 
            this.txtThis.BackColor = System.Drawing.Color.White;
            this.txtThis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtThis.Location = new System.Drawing.Point(16, 16);
            this.txtThis.Multiline = true;
            this.txtThis.Name = "txtThis";
            this.txtThis.ReadOnly = true;
            this.txtThis.Size = new System.Drawing.Size(104, 72);
            this.txtThis.TabIndex = 2;
            this.txtThis.Text = "";
            this.txtThis.WordWrap = false;
            // 
            // InfBox
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtThis);
            this.Controls.Add(this.filletPanel);
            this.Name = "InfBox";
            this.Size = new System.Drawing.Size(184, 112);
            this.Resize += new System.EventHandler(this.InfBox_Resize);
            this.Load += new System.EventHandler(this.InfBox_Load);
            this.ResumeLayout(false);

        }


		private void InfBox_Load(object sender, EventArgs e)
		{
			ControlsLocation();
		}

		private void InfBox_Resize(object sender, EventArgs e)
		{
			ControlsLocation();
		}
		#region Property
		///<summary>
		/// Gets or Sets inf message that the control will show.
		///</summary> 
		public string strInf
		{
			set
			{
				// Re-sizes the frame right after new text. Sizing comes from the text box's
				// current size, not the text length.
				this.txtThis.Text = value;
				ControlsLocation();
			}
			get
			{
				return this.txtThis.Text;
			}
		}

		#endregion Property



		#region Events
        protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			ControlsLocation();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion EventProcess
        #region UserDefineMethod
		///<summary> 
		/// ControlsLocation() will change the com`s size based on the inf size.
		///</summary> 
		private void ControlsLocation()
		{
			// The panel is 20 px larger than the text box in each direction, and the control is 10
			// px larger than the panel. Example: 104x72 text box → 124x92 panel → 134x102 control.
			this.filletPanel.Width = this.txtThis.Width + 20;
			this.filletPanel.Height = this.txtThis.Height + 20;

			// Setting Width/Height raises Resize, which calls this again. The second pass sets the
			// same sizes, so it stops there.
			this.Width = this.filletPanel.Width + 10;
			this.Height = this.filletPanel.Height + 10;
		}
		#endregion
    }
}
