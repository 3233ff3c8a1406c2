/*
 * Draws a header bar with a logo and two image buttons that switch between a patient page and a
 * graph page. Load and each resize recompute the layout from the control's size. The bottom edge
 * of the patient button becomes the white line that OnPaint uses to split a blue upper band from a
 * faintly tinted lower one. A click on the other page's button records that page, releases the
 * opposite button, swaps the visible caption and raises geventTabPageChange.
 */
namespace vallerix.AA3_0.Container
{
	#region : usings
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using vallerix.AA3_0.ProjectOperation;
	#endregion

	public class NorthPanel : System.Windows.Forms.UserControl
	{
		#region : User Controls
		private System.Windows.Forms.PictureBox PicLogo;
		public System.Windows.Forms.Label Lblpatient;
		public System.Windows.Forms.Label LblGraph;
		private vallerix.AA3_0.Component.PushButton Btnpatient;
		private vallerix.AA3_0.Component.PushButton BtnGraph;
		#endregion

		#region : variables
		private int mintWhiteLineTop;
		private int mintWhiteLineToBottom;
		private bool mbolpatientActive;		
		private bool mbolDataActive;		
		private Common.enumTabPage menumTabPage;	
		#endregion

		#region : designer variable.
		private System.ComponentModel.Container components=null;
		#endregion

		#region : Constructor
		public NorthPanel()
		{
			// This call from Windows.Forms Designer.
			//--------------------------------------
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor |  
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer , true);
			InitializeComponent();

			Lblpatient.Text = vallerix.AA3_0.Component.Common.globalDefinition.NorthPanel_Patient;
			LblGraph.Text = vallerix.AA3_0.Component.Common.globalDefinition.NorthPanel_data;
		}
		#endregion

		#region : InitializeComponent
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NorthPanel));
			this.PicLogo = new System.Windows.Forms.PictureBox();
			this.Lblpatient = new System.Windows.Forms.Label();
			this.LblGraph = new System.Windows.Forms.Label();
			this.Btnpatient = new vallerix.AA3_0.Component.PushButton();
			this.BtnGraph = new vallerix.AA3_0.Component.PushButton();
			this.SuspendLayout();
			// 
			// PicLogo
			// 
			this.PicLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PicLogo.BackgroundImage")));
			this.PicLogo.Location = new System.Drawing.Point(0, 16);
			this.PicLogo.Name = "PicLogo";
			this.PicLogo.Size = new System.Drawing.Size(136, 32);
			this.PicLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.PicLogo.TabIndex = 1;
			this.PicLogo.TabStop = false;
			// 
			// Lblpatient
			// 
			this.Lblpatient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Lblpatient.AutoSize = true;
			this.Lblpatient.BackColor = System.Drawing.Color.Transparent;
			this.Lblpatient.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lblpatient.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(173)));
			this.Lblpatient.Location = new System.Drawing.Point(448, 80);
			this.Lblpatient.Name = "Lblpatient";
			this.Lblpatient.Size = new System.Drawing.Size(56, 22);
			this.Lblpatient.TabIndex = 5;
			this.Lblpatient.Text = "patient";
			// 
			// LblGraph
			// 
			this.LblGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LblGraph.AutoSize = true;
			this.LblGraph.BackColor = System.Drawing.Color.Transparent;
			this.LblGraph.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblGraph.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(173)));
			this.LblGraph.Location = new System.Drawing.Point(520, 80);
			this.LblGraph.Name = "LblGraph";
			this.LblGraph.Size = new System.Drawing.Size(38, 22);
			this.LblGraph.TabIndex = 7;
			this.LblGraph.Text = "data";
			this.LblGraph.Visible = false;
			// 
			// Btnpatient
			// 
			this.Btnpatient.ActiveImage = ((System.Drawing.Image)(resources.GetObject("Btnpatient.ActiveImage")));
			this.Btnpatient.BackColor = System.Drawing.Color.Transparent;
			this.Btnpatient.ButtonState = System.Windows.Forms.ButtonState.Pushed;
			this.Btnpatient.DialogResult = System.Windows.Forms.DialogResult.None;
			this.Btnpatient.InactiveImage = ((System.Drawing.Image)(resources.GetObject("Btnpatient.InactiveImage")));
			this.Btnpatient.Location = new System.Drawing.Point(440, 16);
			this.Btnpatient.Name = "Btnpatient";
			this.Btnpatient.PressedImage = ((System.Drawing.Image)(resources.GetObject("Btnpatient.PressedImage")));
			this.Btnpatient.Size = new System.Drawing.Size(66, 56);
			this.Btnpatient.TabIndex = 8;
			this.Btnpatient.Text = "mlPushButton1";
			this.Btnpatient.Click += new System.EventHandler(this.Btnpatient_Click);
			// 
			// BtnGraph
			// 
			this.BtnGraph.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnGraph.ActiveImage")));
			this.BtnGraph.BackColor = System.Drawing.Color.Transparent;
			this.BtnGraph.ButtonState = System.Windows.Forms.ButtonState.Normal;
			this.BtnGraph.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtnGraph.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnGraph.InactiveImage")));
			this.BtnGraph.Location = new System.Drawing.Point(520, 16);
			this.BtnGraph.Name = "BtnGraph";
			this.BtnGraph.PressedImage = ((System.Drawing.Image)(resources.GetObject("BtnGraph.PressedImage")));
			this.BtnGraph.Size = new System.Drawing.Size(68, 56);
			this.BtnGraph.TabIndex = 9;
			this.BtnGraph.Text = "mlPushButton2";
			this.BtnGraph.Click += new System.EventHandler(this.BtnGraph_Click);
			// 
			// NorthPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.BtnGraph);
			this.Controls.Add(this.Btnpatient);
			this.Controls.Add(this.LblGraph);
			this.Controls.Add(this.Lblpatient);
			this.Controls.Add(this.PicLogo);
			this.Name = "NorthPanel";
			this.Size = new System.Drawing.Size(800, 88);
			this.Resize += new System.EventHandler(this.this_Resize);
			this.Load += new System.EventHandler(this.this_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region : Global Events and delegate ###
		/// <summary>
		/// Raised only when a click actually changes the page. Handlers can read TabPageNo to learn
		/// the new page.
		/// </summary>
		public event System.EventHandler geventTabPageChange;
		#endregion

		#region : Control Events(Public)
		private void this_Load(object sender, System.EventArgs e)
		{	
			mbolpatientActive = true;
			mbolDataActive = !mbolpatientActive;
			ControlsLocation();
		}
		private void this_Resize(object sender, System.EventArgs e)	
		{
			ControlsLocation();
		}
		private void Btnpatient_Click(object sender, System.EventArgs e)
		{
			if(menumTabPage != Common.enumTabPage.patientPage)
			{
				// This undoes the one-pixel overlap that the graph click adds, so BtnGraph moves
				// from Right-1 back to Btnpatient.Right.
				if ((this.BtnGraph.Left == this.Btnpatient.Right - 1))
				{
					this.BtnGraph.Left = this.BtnGraph.Left + 1;
				}
				menumTabPage = Common.enumTabPage.patientPage;
				this.BtnGraph.ButtonState = ButtonState.Normal;
				this.Lblpatient.Visible = true;
				this.LblGraph.Visible = false;
				if(geventTabPageChange != null)
				{
					geventTabPageChange(this,new System.EventArgs());
				}
			}
			else
			{
				// Clicking the current page's button raises no event and only reasserts its pushed
				// look.
				this.Btnpatient.ButtonState = ButtonState.Pushed;
			}
		}

		private void BtnGraph_Click(object sender, System.EventArgs e)
		{
			// Unless the main command is Next, the graph page cannot be reached. The button is
			// reset to normal and nothing else changes.
			if(Argument.genumMainCommand != enumMainCommand.Next)
			{
				this.BtnGraph.ButtonState = ButtonState.Normal ;
				return;
			}

			if(menumTabPage != Common.enumTabPage.graphPage)
			{
				// While the graph page is active, BtnGraph overlaps Btnpatient by one pixel.
				// ControlsLocation removes that overlap on any resize, whichever page is active.
				if ((this.BtnGraph.Left == (this.Btnpatient.Right)))
				{
					this.BtnGraph.Left = this.BtnGraph.Left - 1;
				}
				menumTabPage = Common.enumTabPage.graphPage;
				this.Btnpatient.ButtonState = ButtonState.Normal;
				this.Lblpatient.Visible = false;
				this.LblGraph.Visible = true;
				if(geventTabPageChange != null)
				{
					geventTabPageChange(this,EventArgs.Empty);
				}
			}
			else
			{				
				this.BtnGraph.ButtonState = ButtonState.Pushed;
			}
		}
		#endregion

		#region : coordinate system (private)
		private void ControlsLocation()
		{
			this.PicLogo.Top = (int)(this.Height * 0.25);
			this.PicLogo.Left = 0;
			// Left scales from an 800-pixel design width. At Width 1000 it is 480*1000/800 = 600,
			// and multiplying first keeps integer precision.
			this.Btnpatient.Left = 480*this.Width/800;
			// The button's bottom lands at 77% of the height. At Height 88 that is (int)67.76 =
			// 67, so with a 56-high button Top is 11.
			this.Btnpatient.Top = (int)(this.Height* 0.77) - this.Btnpatient.Height;
			this.BtnGraph.Left = this.Btnpatient.Right;
			this.BtnGraph.Top = this.Btnpatient.Top;
			int intButtonWidth=this.Btnpatient.Width;
			this.Lblpatient.Top = this.Btnpatient.Bottom + 3;
			// The patient caption is offset by two thirds of the width difference, while LblGraph
			// is centred. With a 66-wide button and a 56-wide label the offset is 10*2/3 = 6.
			this.Lblpatient.Left = this.Btnpatient.Left+(intButtonWidth - this.Lblpatient.Width)*2/3;
			this.LblGraph.Top = this.Lblpatient.Top;
			this.LblGraph.Left = this.BtnGraph.Left + (intButtonWidth - this.LblGraph.Width)/2;
			// Both values are recomputed on every layout, so anything assigned through their
			// properties is overwritten on the next resize.
			mintWhiteLineTop=this.Btnpatient.Top+this.Btnpatient.Height;
			mintWhiteLineToBottom = this.Height - mintWhiteLineTop;
			LocationOFParentChanged();
			this.Refresh();
		}
		#endregion

        private void LocationOFParentChanged()
        {
            // If the labels have been moved into another container, their top is pinned to 0 there
            // instead of the offset computed for this control.
            if (this.Lblpatient.Parent != this)
            {
                this.Lblpatient.Top = 0;
                this.LblGraph.Top = 0;
            }
        }

		#region : designer variable.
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

		#region : Properties
		public Common.enumTabPage TabPageNo 
			{
			set{ menumTabPage=value;  }
			get{ return menumTabPage; }
		}

		public int intWhiteLineTop 
		{
			get { return mintWhiteLineTop; }
			set { mintWhiteLineTop = value; }
		}

		public int intWhiteLineToBottom 
		{
			get { return mintWhiteLineToBottom; }
			set { mintWhiteLineToBottom = value; }
		}
		public bool 	bolpatientActive 
		{
			get { return mbolpatientActive; }
			set { mbolpatientActive = value; }
		}

		public bool 	bolDataActive 
		{
			get { return mbolDataActive; }
			set { mbolDataActive = value; }
		}
		#endregion

		#region : Override Prodecdures.
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint(pe);
			SolidBrush blueBrush = new SolidBrush(Color.FromArgb(8,97,173));		
			Rectangle mSourceRectangle = new Rectangle(0,0, this.Width, mintWhiteLineTop);
			Region mSourceRegion = new Region(mSourceRectangle);
			pe.Graphics.FillRegion(blueBrush, mSourceRegion);

			Pen whitePen = new Pen(Color.White,2);
			// The 2-pixel line is centred one pixel above mintWhiteLineTop, so it straddles the
			// lower edge of the blue band.
			pe.Graphics.DrawLine(whitePen,0,this.Btnpatient.Top+this.Btnpatient.Height-1,this.Width,this.Btnpatient.Top+this.Btnpatient.Height-1 	);

			// Alpha 10 of 255 leaves only a faint tint over the background that base.OnPaint
			// already drew.
			SolidBrush tintBrush = new SolidBrush(Color.FromArgb(10,156,182,214));
			mSourceRectangle.Y = mintWhiteLineTop;
			mSourceRectangle.Height = this.Height;
			mSourceRegion.Dispose();
			mSourceRegion = new Region(mSourceRectangle);
			pe.Graphics.FillRegion(tintBrush, mSourceRegion);
			mSourceRegion.Dispose();

			tintBrush.Dispose();
			blueBrush.Dispose();
			whitePen.Dispose();		
		}
		#endregion
	}
}
