using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Control.Common;
using BelriDex;

namespace vallerix.AA3_0.Control
{
	/// <summary>
	/// Scrollable frame around a LowerFolderBox.
	/// </summary>
	public class LowerFolderSelector : System.Windows.Forms.UserControl
	{
		private vallerix.AA3_0.Component.District districtTop;
		private vallerix.AA3_0.Component.District districtBottom;
		private vallerix.AA3_0.Component.ScrollBar scrollBar;

		private LowerFolderBox lowerFolderBox;
		/// <summary>
		/// Static and shared by every selector. The setter also pushes the value to the inner box,
		/// whose own format is static too.
		/// </summary>
		private static enumDialogFormat menumDialogFormat = enumDialogFormat.export; 

		private string mstrCurrentPath = @"C:\";

		private const int mintGapToBorder = 2;
		private int mintDisplaySections;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region EventDefine
		/// <summary>
		/// The event to notify parent that a item was selected.
		/// </summary>
		public event EventHandler geventSelectedItem;
		/// <summary>
		/// The event to notify parent that current path changed.
		/// </summary>
		public event EventHandler geventChangeCurrentPath;//notify parent to call explorer;
		#endregion EventDefine

		///<summary>
		/// LowerFolderSelector() is a constructor function
		///</summary>
		public LowerFolderSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//user self paint,must to override the paint event
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); 		

			this.BackColor = Color.Transparent;		
		
			this.scrollBar.Parent = this;

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.scrollBar = new vallerix.AA3_0.Component.ScrollBar();
			this.lowerFolderBox = new vallerix.AA3_0.Control.LowerFolderBox();
			this.districtTop = new vallerix.AA3_0.Component.District();
			this.districtBottom = new vallerix.AA3_0.Component.District();
			this.SuspendLayout();
			// 
			// scrollBar
			// 
			this.scrollBar.BackColor = System.Drawing.Color.White;
			this.scrollBar.intCurrentSection = 0;
			this.scrollBar.intSections = 1;
			this.scrollBar.intTimerInterval = 150;
			this.scrollBar.Location = new System.Drawing.Point(480, 0);
			this.scrollBar.Name = "scrollBar";
			this.scrollBar.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.Simple;
			this.scrollBar.Size = new System.Drawing.Size(21, 400);
			this.scrollBar.TabIndex = 0;
			this.scrollBar.TabStop = false;
			this.scrollBar.Text = "scrollBar";
            this.scrollBar.geventChangedCurrentSection += new System.EventHandler(this.scrollBar_geventChangedCurrentSection);
			this.scrollBar.geventChangedCursorMoveVax += new System.EventHandler(this.scrollBar_geventChangedCursorMoveVax);
			// 
			// lowerFolderBox
			// 
			this.lowerFolderBox.BackColor = System.Drawing.Color.Transparent;
			this.lowerFolderBox.Location = new System.Drawing.Point(16, 16);
			this.lowerFolderBox.Name = "lowerFolderBox";
			this.lowerFolderBox.Size = new System.Drawing.Size(456, 360);
			this.lowerFolderBox.strCurrentPath = "/";
			this.lowerFolderBox.TabIndex = 1;
            this.lowerFolderBox.geventChangeCurrentPath += new System.EventHandler(this.lowerFolderBox_geventChangeCurrentPath);
			this.lowerFolderBox.geventSelectedItem += new System.EventHandler(this.lowerFolderBox_geventSelectedItem);
			// 
			// districtTop
			// 
			this.districtTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
			this.districtTop.Name = "districtTop";
			this.districtTop.Size = new System.Drawing.Size(504, 8);
			this.districtTop.TabIndex = 5;
			this.districtTop.TabStop = false;
			this.districtTop.Text = "district1";
			// 
			// districtBottom
			// 
			this.districtBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
			this.districtBottom.Location = new System.Drawing.Point(16, 392);
			this.districtBottom.Name = "districtBottom";
			this.districtBottom.Size = new System.Drawing.Size(456, 8);
			this.districtBottom.TabIndex = 6;
			this.districtBottom.TabStop = false;
			this.districtBottom.Text = "district1";
			// 
			// LowerFolderSelector
			// 
			this.Controls.Add(this.districtBottom);
			this.Controls.Add(this.districtTop);
			this.Controls.Add(this.lowerFolderBox);
			this.Controls.Add(this.scrollBar);
			this.Name = "LowerFolderSelector";
			this.Size = new System.Drawing.Size(504, 400);
			this.Resize += new System.EventHandler(this.LowerFolderSelector_Resize);
			this.Load += new System.EventHandler(this.LowerFolderSelector_Load);
			this.ResumeLayout(false);

		}

		private void LowerFolderSelector_Load(object sender, EventArgs e)
		{
			ControlsLocation();
		}

		private void LowerFolderSelector_Resize(object sender, EventArgs e)
		{

			ControlsLocation();
		}
		#endregion

        #region EventProcess

		#region LowerFolderBox Event process
		private void lowerFolderBox_geventSelectedItem(object sender, System.EventArgs e)
		{
			if(geventSelectedItem != null)
			{
				geventSelectedItem(this,new EventArgs());
			}
		}
		private void lowerFolderBox_geventChangeCurrentPath(object sender, System.EventArgs e)
		{
			// The path changed, so the row count may have changed. Re-lays out to resize the
			// scroll range.
			this.mstrCurrentPath = lowerFolderBox.strCurrentPath;
			this.ControlsLocation();
			//notify system folder have been selected
			if(geventChangeCurrentPath != null)
			{
				geventChangeCurrentPath(this,new EventArgs());
			}
		}
		#endregion LowerFolderBox Event process
		#region ScrollBar Event process
		private void scrollBar_geventChangedCurrentSection(object sender, System.EventArgs e)
		{			
			// Each section moves the box up one row. Example: section 3 → Top = -90.
			this.lowerFolderBox.Top = -scrollBar.intCurrentSection * lowerFolderBox.intItemHeight;
		}
		private void scrollBar_geventChangedCursorMoveVax(object sender, EventArgs e)
		{

			// Dragging scrolls by a fraction of the box height minus (displayed rows - 1) rows.
			// Example: 600 px box, 10 rows displayed → range 330, so 0.5 → Top = -165.
			this.lowerFolderBox.Top = -(int)(scrollBar.fltPixPassedPercent*(lowerFolderBox.Height - (mintDisplaySections-1) * lowerFolderBox.intItemHeight));
		}
		#endregion ScrollBar Event process
		/// <summary>
		/// Paint the flleterrectangge and its background color.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;//for drawing lines smooth
            //draw Filled rectangle.           
            ComMethod.DrawFilletRectangle(g, 0, 0, this.Width, this.Height, true, false,1,Color.FromArgb(132,130,132),Color.White);			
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
		
//======region:user define method========
		#region UserDefineMethod
		///<summary>
		/// This method determines the current control`s components location and size.
		///</summary> 
		private void  ControlsLocation()
		{
			// Puts the box back at the top, 1 px down and 2 px in from the border.
			lowerFolderBox.Top = 1;
			lowerFolderBox.Left = mintGapToBorder;

			mintDisplaySections = BirdMath.RoundUp((double)this.Height/lowerFolderBox.intItemHeight);
		

			// Counts the rows that do not fit. At zero or below, no scrolling is needed and the
			// bar is hidden.
			scrollBar.intSections = lowerFolderBox.intItemsCount - mintDisplaySections;
		

			if(scrollBar.intSections> 0)
			{
				scrollBar.Visible = true;
				// With the bar shown, the box keeps its row-based height and is narrowed to leave
				// room for the bar.
				lowerFolderBox.Width = this.Width - scrollBar.Width - 6;
			}
			else
			{
				scrollBar.Visible = false;
				lowerFolderBox.Width = this.Width - scrollBar.Width - 2;
				// With no bar, the box fills the frame height minus 4.
				lowerFolderBox.Height = this.Height - 4;
			}		
		
			scrollBar.Left = lowerFolderBox.Right;
			scrollBar.Top = lowerFolderBox.Top;
			scrollBar.Height = this.Height - 4;

			//set district
			this.districtTop.Width = this.Width - mintGapToBorder*5;
			// Top and bottom 1 px lines, 10 px narrower than the control and starting 6 px in.
			this.districtBottom.Width = this.districtTop.Width;

			this.districtTop.Height = 1;
			this.districtBottom.Height = this.districtTop.Height ;	

			this.districtTop.Left = mintGapToBorder * 3;
			this.districtBottom.Left = this.districtTop.Left;

			this.districtTop.Top = 0;
			this.districtBottom.Top = this.Height - districtTop.Height;
		}
		///<summary>
		/// Make current control return to the initial statue .
		///</summary> 
		public void ReSet()
		{
			this.lowerFolderBox.ReSet();
		}
		#endregion

		//=========region:public property
		#region Public Property
		///<summary>
		/// Set or get dialog Format.
		///</summary>
		public enumDialogFormat DialogFormat
		{
			get
			{
				return LowerFolderSelector.menumDialogFormat;
			}
			set
			{
				LowerFolderSelector.menumDialogFormat = value;
				// Keeps the inner box in the same format, since its list and port values depend on
				// it.
				this.lowerFolderBox.DialogFormat = LowerFolderSelector.menumDialogFormat;
			}
		}

		///<summary>
		/// Set or get current selected directory
		///</summary>
		public string strCurrentPath
		{
			set
			{
				this.mstrCurrentPath = value;
				// A null path is stored here but not passed to the box or laid out.
				if(this.mstrCurrentPath == null) 
					return;
				this.lowerFolderBox.strCurrentPath = this.mstrCurrentPath;
				this.ControlsLocation();
			}
			get
			{
				return this.mstrCurrentPath;
			}
		}
		
		/// <summary>
		/// Get user selected directory file.
		/// </summary>
		public string strPortPath
		{
			get
			{
				return this.lowerFolderBox.strPortPath;
			}
		}

		/// <summary>
		/// Get user select file only when .dat file  format
		/// </summary>
		public string strPortFileFolder
		{
			get
			{
				return this.lowerFolderBox.strPortFileFolder;
			}

		}

		#endregion Public Property
	}
}
