/*
 * A bottom bar user control with five round buttons (save, print, settings, help, quit), each with
 * a caption label. A click stores which button was pressed in menumButton and then raises
 * geventButtonClick with empty EventArgs. Handlers therefore read TriggerButton to tell the
 * buttons apart. On Load and on every Resize the layout is recomputed in proportion to the
 * control's size. OnPaint draws a white rule along the top edge, and btnState pushes one button
 * state to all five buttons.
 */
using System;
using Drawing = System.Drawing;
using Collections = System.Collections;
using ComponentModel = System.ComponentModel;
using Data = System.Data;
using Text = System.Text;
using Windows = System.Windows.Forms;
using System.Windows.Forms;
using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Container
{
	public class SouthPanel : Windows.UserControl
	{
		
		#region inner design
		private Windows.Label LblSave;
		private Windows.Label LblPrint;
		private Windows.Label LblSetting;
		private Windows.Label LblHelp;
		private Windows.Label LblQuit;
		private vallerix.AA3_0.Component.RoundButton BtnSave;
		private vallerix.AA3_0.Component.RoundButton BtnPrint;
		private vallerix.AA3_0.Component.RoundButton BtnSetting;
		private vallerix.AA3_0.Component.RoundButton BtnHelp;
		private vallerix.AA3_0.Component.RoundButton BtnQuit;
		private System.ComponentModel.Container components = null;
		#endregion
		/// <summary>
		/// Holds the last clicked button. It is written before the event fires and can also be
		/// overwritten through TriggerButton.
		/// </summary>
		public Common.enumSouthPanelButton menumButton;
		#region events

		/// <summary>
		/// The event carries no button information, so subscribers must read TriggerButton inside
		/// the handler.
		/// </summary>
		public event System.EventHandler geventButtonClick;
		
		#endregion
		
		#region constructor

		public SouthPanel()
		{
			// ResizeRedraw repaints the whole control on resize, so the top rule in OnPaint always
			// spans the current width.
			SetStyle(ControlStyles.UserPaint|
				ControlStyles.ResizeRedraw|
				ControlStyles.SupportsTransparentBackColor|
				ControlStyles.AllPaintingInWmPaint|
				ControlStyles.DoubleBuffer, true);
			InitializeComponent();

			// Must follow InitializeComponent, which creates the labels; these texts replace the
			// designer captions.
			LblSave.Text = Component.Common.globalDefinition.SouthPanel_LblSave;
			LblPrint.Text = Component.Common.globalDefinition.SouthPanel_LblPrint;
			LblSetting.Text = Component.Common.globalDefinition.SouthPanel_LblSetting;
			LblHelp.Text = Component.Common.globalDefinition.SouthPanel_LblHelp;
			LblQuit.Text = Component.Common.globalDefinition.SouthPanel_LblQuit;
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SouthPanel));
			LblSave = new System.Windows.Forms.Label();
			LblPrint = new System.Windows.Forms.Label();
			LblSetting = new System.Windows.Forms.Label();
			LblHelp = new System.Windows.Forms.Label();
			LblQuit = new System.Windows.Forms.Label();
			this.BtnSave = new vallerix.AA3_0.Component.RoundButton();
			this.BtnPrint = new vallerix.AA3_0.Component.RoundButton();
			this.BtnSetting = new vallerix.AA3_0.Component.RoundButton();
			this.BtnHelp = new vallerix.AA3_0.Component.RoundButton();
			this.BtnQuit = new vallerix.AA3_0.Component.RoundButton();
			this.SuspendLayout();
			// 
			// LblSave
			// 
			LblSave.AutoSize = true;
			LblSave.BackColor = System.Drawing.Color.Transparent;
			LblSave.Font = new Drawing.Font("Arial", 8.998808F);
			LblSave.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(156)), ((System.Byte)(182)), ((System.Byte)(214)));
			LblSave.Location = new System.Drawing.Point(352, 96);
			LblSave.Name = "LblSave";
			LblSave.Size = new System.Drawing.Size(31, 14);
			LblSave.TabIndex = 5;
			LblSave.Text = "save";
			// 
			// LblPrint
			// 
			LblPrint.AutoSize = true;
			LblPrint.BackColor = System.Drawing.Color.Transparent;
			LblPrint.Font = new Drawing.Font("Arial", 8.998808F);
			LblPrint.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(156)), ((System.Byte)(182)), ((System.Byte)(214)));
			LblPrint.Location = new System.Drawing.Point(440, 96);
			LblPrint.Name = "LblPrint";
			LblPrint.Size = new System.Drawing.Size(29, 14);
			LblPrint.TabIndex = 6;
			LblPrint.Text = "print";
			// 
			// LblSetting
			// 
			LblSetting.AutoSize = true;
			LblSetting.BackColor = System.Drawing.Color.Transparent;
			LblSetting.Font = new Drawing.Font("Arial", 8.998808F);
			LblSetting.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(156)), ((System.Byte)(182)), ((System.Byte)(214)));
			LblSetting.Location = new System.Drawing.Point(528, 96);
			LblSetting.Name = "LblSetting";
			LblSetting.Size = new System.Drawing.Size(47, 14);
			LblSetting.TabIndex = 7;
			LblSetting.Text = "settings";
			// 
			// LblHelp
			// 
			LblHelp.AutoSize = true;
			LblHelp.BackColor = System.Drawing.Color.Transparent;
			LblHelp.Font = new Drawing.Font("Arial", 8.998808F);
			LblHelp.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(156)), ((System.Byte)(182)), ((System.Byte)(214)));
			LblHelp.Location = new System.Drawing.Point(600, 96);
			LblHelp.Name = "LblHelp";
			LblHelp.Size = new System.Drawing.Size(28, 14);
			LblHelp.TabIndex = 8;
			LblHelp.Text = "help";
			// 
			// LblQuit
			// 
			LblQuit.AutoSize = true;
			LblQuit.BackColor = System.Drawing.Color.Transparent;
			LblQuit.Font = new Drawing.Font("Arial", 8.998808F);
			LblQuit.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(156)), ((System.Byte)(182)), ((System.Byte)(214)));
			LblQuit.Location = new System.Drawing.Point(672, 96);
			LblQuit.Name = "LblQuit";
			LblQuit.Size = new System.Drawing.Size(24, 14);
			LblQuit.TabIndex = 9;
			LblQuit.Text = "quit";
			// 
			// BtnSave
			// 
			this.BtnSave.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnSave.ActiveImage")));
			this.BtnSave.BackColor = System.Drawing.Color.Transparent;
			this.BtnSave.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.BtnSave.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.RECT;
			this.BtnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnSave.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnSave.FeedBackImage")));
			this.BtnSave.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnSave.InactiveImage")));
			this.BtnSave.Location = new System.Drawing.Point(344, 48);
			this.BtnSave.Name = "BtnSave";
			this.BtnSave.Size = new System.Drawing.Size(41, 41);
			this.BtnSave.TabIndex = 10;
			this.BtnSave.Text = "mlRoundButton1";
			this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
			// 
			// BtnPrint
			// 
			this.BtnPrint.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.ActiveImage")));
			this.BtnPrint.BackColor = System.Drawing.Color.Transparent;
			this.BtnPrint.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.BtnPrint.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.RECT;
			this.BtnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnPrint.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.FeedBackImage")));
			this.BtnPrint.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.InactiveImage")));
			this.BtnPrint.Location = new System.Drawing.Point(440, 48);
			this.BtnPrint.Name = "BtnPrint";
			this.BtnPrint.Size = new System.Drawing.Size(41, 41);
			this.BtnPrint.TabIndex = 11;
			this.BtnPrint.Text = "mlRoundButton2";
			this.BtnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
			// 
			// BtnSetting
			// 
			this.BtnSetting.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnSetting.ActiveImage")));
			this.BtnSetting.BackColor = System.Drawing.Color.Transparent;
			this.BtnSetting.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.BtnSetting.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.RECT;
			this.BtnSetting.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnSetting.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnSetting.FeedBackImage")));
			this.BtnSetting.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnSetting.InactiveImage")));
			this.BtnSetting.Location = new System.Drawing.Point(528, 48);
			this.BtnSetting.Name = "BtnSetting";
			this.BtnSetting.Size = new System.Drawing.Size(41, 41);
			this.BtnSetting.TabIndex = 12;
			this.BtnSetting.Text = "mlRoundButton3";
			this.BtnSetting.Click += new System.EventHandler(this.BtnSetting_Click);
			// 
			// BtnHelp
			// 
			this.BtnHelp.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnHelp.ActiveImage")));
			this.BtnHelp.BackColor = System.Drawing.Color.Transparent;
			this.BtnHelp.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.BtnHelp.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.RECT;
			this.BtnHelp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnHelp.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnHelp.FeedBackImage")));
			this.BtnHelp.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnHelp.InactiveImage")));
			this.BtnHelp.Location = new System.Drawing.Point(592, 48);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(41, 41);
			this.BtnHelp.TabIndex = 13;
			this.BtnHelp.Text = "mlRoundButton4";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// BtnQuit
			// 
			this.BtnQuit.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnQuit.ActiveImage")));
			this.BtnQuit.BackColor = System.Drawing.Color.Transparent;
			this.BtnQuit.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.BtnQuit.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.RECT;
			this.BtnQuit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnQuit.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnQuit.FeedBackImage")));
			this.BtnQuit.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnQuit.InactiveImage")));
			this.BtnQuit.Location = new System.Drawing.Point(672, 48);
			this.BtnQuit.Name = "BtnQuit";
			this.BtnQuit.Size = new System.Drawing.Size(41, 41);
			this.BtnQuit.TabIndex = 14;
			this.BtnQuit.Text = "mlRoundButton5";
			this.BtnQuit.Click += new System.EventHandler(this.BtnQuit_Click);
			// 
			// SouthPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(173)));
			this.Controls.AddRange(new Windows.Control[] {
															 this.BtnQuit,
															 this.BtnHelp,
															 this.BtnSetting,
															 this.BtnPrint,
															 this.BtnSave,
															 LblQuit,
															 LblHelp,
															 LblSetting,
															 LblPrint,
															 LblSave
														 });
			this.Name = "SouthPanel";
			this.Size = new Drawing.Size(768, 114);
			this.Resize += new EventHandler(this_Resize);
			this.Load += new System.EventHandler(this_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region inner design event

		private void this_Load(object sender, System.EventArgs e)
		{
			ControlsLocation();
		}

		/// <summary>
		/// Every size change re-runs the proportional layout.
		/// </summary>
		private void this_Resize(object sender, System.EventArgs e)
		{
			ControlsLocation();
		}
		
		private void BtnSave_Click(object sender, System.EventArgs e)
		{
			menumButton = vallerix.AA3_0.Container.Common.enumSouthPanelButton.save;
			OnButtonClick();
		}

		private void BtnPrint_Click(object sender, System.EventArgs e)
		{
			menumButton = vallerix.AA3_0.Container.Common.enumSouthPanelButton.print;
			OnButtonClick();
		}

		private void BtnSetting_Click(object sender, System.EventArgs e)
		{
			menumButton = vallerix.AA3_0.Container.Common.enumSouthPanelButton.setting;
			OnButtonClick();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			menumButton = vallerix.AA3_0.Container.Common.enumSouthPanelButton.help;
			OnButtonClick();
		}

		private void BtnQuit_Click(object sender, System.EventArgs e)
		{
			menumButton = vallerix.AA3_0.Container.Common.enumSouthPanelButton.quit;
			OnButtonClick();
		}
		#endregion
		#region functions

		/// <summary>
		/// Raises the event only when at least one handler is attached, since invoking a null event
		/// would throw.
		/// </summary>
		private void OnButtonClick()
		{
			if (geventButtonClick!=null)
			{
				geventButtonClick(this, new System.EventArgs());
			}
		}

		#endregion
		#region properties
		public Common.enumSouthPanelButton TriggerButton
		{
			get
			{
				return menumButton;
			}
			set
			{
				menumButton = value;
			}
		}
		
		/// <summary>
		/// The getter reports only BtnSave's state and relies on SetBtnState keeping all five
		/// buttons in step.
		/// </summary>
		public System.Windows.Forms.ButtonState btnState
		{
			set
			{
				SetBtnState(value);
			}
			get
			{
				return BtnSave.ButtonState;
			}
		}
		#endregion

		#region Clean up any resources being used.

		/// <summary>
		/// Disposes the designer components container only on explicit disposal, then lets the base
		/// class release the control.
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
		#endregion

		/// <summary>
		/// Draws a 3-pixel white line across the top edge and disposes the pen right after.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			Drawing.Pen myPen;
			myPen = new Drawing.Pen(System.Drawing.Color.White, 3.0F);
			pe.Graphics.DrawLine(myPen,0,0,this.Width,0);
			myPen.Dispose();
		}

		/// <summary>
		/// Buttons are spread between fixed fractions of the width. At width 800, Save sits at 420
		/// and Quit at 724. With 41-pixel buttons the gap is (724 - 461 - 123) / 4 = 35, which puts
		/// Print at 496, Settings at 572 and Help at 648.
		/// </summary>
		private void ControlsLocation()
		{
			int intButtonGap = 0;
			BtnSave.Left = 420 * this.Width /800;
			BtnQuit.Left = 724 * this.Width /800;
			intButtonGap = (BtnQuit.Left - BtnSave.Right - BtnSave.Width*3)/4;
			BtnPrint.Left = BtnSave.Right + intButtonGap;
			BtnSetting.Left = BtnPrint.Right + intButtonGap;
			BtnHelp.Left = BtnSetting.Right + intButtonGap;

			// At height 114 the labels go to 68 (114 * 0.6 truncated). The caption gap is 342 / 84
			// = 4, so the buttons go to 68 - 4 - 41 = 23.
			LblSave.Top = (int)(this.Height*0.6);
			LblPrint.Top = LblSave.Top;
			LblSetting.Top = LblSave.Top;
			LblHelp.Top = LblSave.Top;
			LblQuit.Top = LblSave.Top;

			int intCaptionGap = 0;
			intCaptionGap = 3*this.Height/84;
			BtnSave.Top = LblSave.Top - intCaptionGap - BtnSave.Height;
			BtnPrint.Top = BtnSave.Top;
			BtnSetting.Top = BtnSave.Top;
			BtnHelp.Top = BtnSave.Top;
			BtnQuit.Top = BtnSave.Top;

			// Centres each auto-sized label under its button. A 31-pixel label gets (31 - 41) / 2
			// = -5, so it shifts 5 pixels right; integer division truncates odd differences.
			int intButtonWidth = BtnSave.Width;
			LblSave.Left = BtnSave.Left - (LblSave.Width - intButtonWidth)/2;
			LblPrint.Left = BtnPrint.Left - (LblPrint.Width - intButtonWidth)/2;
			LblSetting.Left = BtnSetting.Left - (LblSetting.Width - intButtonWidth)/2;
			LblHelp.Left = BtnHelp.Left - (LblHelp.Width - intButtonWidth)/2;
			LblQuit.Left = BtnQuit.Left - (LblQuit.Width - intButtonWidth)/2;

			// Forces an immediate repaint after the controls have moved.
			this.Refresh();
		}

		/// <summary>
		/// Applies one state to all five buttons. Normal is first set as Pushed and then as Normal,
		/// so every button passes through Pushed; any other state is set directly.
		/// </summary>
		public void SetBtnState(Windows.ButtonState btnSt)
		{ 
			if (btnSt == Windows.ButtonState.Normal)
			{
				btnSt = Windows.ButtonState.Pushed;
				BtnSave.ButtonState = btnSt;
				BtnPrint.ButtonState = btnSt;
				BtnSetting.ButtonState = btnSt;
				BtnHelp.ButtonState = btnSt;
				BtnQuit.ButtonState = btnSt;
				btnSt = Windows.ButtonState.Normal;
			}
			
			BtnSave.ButtonState = btnSt;
			BtnPrint.ButtonState = btnSt;
			BtnSetting.ButtonState = btnSt;
			BtnHelp.ButtonState = btnSt;
			BtnQuit.ButtonState = btnSt;
		}
	}
}
