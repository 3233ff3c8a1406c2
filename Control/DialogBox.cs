/*
 * Shows a modal message dialog with a message label, an icon picture and two image buttons whose
 * DialogResult values, Yes and No, end ShowDialog and become the caller's result. The static
 * MessageBox methods build the form, store the chosen format, show it and then dispose it. When
 * the form is created, ControlsLocation lays out the buttons and label and centres the window.
 * SetDialogFormat then reads the same stored format to pick button images from ComField and to
 * hide the parts that format does not use. Each resize runs the layout again.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using vallerix.AA3_0.Control.Common;
using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Control
{
	public class DialogBox : Form
	{
		private System.Windows.Forms.PictureBox picThis;
		private vallerix.AA3_0.Component.RoundCornerButton btnNO;
		public vallerix.AA3_0.Component.RoundCornerButton btnYes;

		/// <summary>
		/// Padding in pixels, used for the icon's corner offset and the label's bottom margin.
		/// </summary>
		private const int mintGap = 10;
		private System.Windows.Forms.Label lblThis;
		private System.ComponentModel.Container components = null;
		public bool mbolExit = true;
		/// <summary>
		/// SetDialogFormat reads this only once, from OnCreateControl, so it must be set before the
		/// form is created. Its starting value settingForm has no case of its own there and takes
		/// the default branch.
		/// </summary>
		private enumDialogFormat menumDialogFormat = enumDialogFormat.settingForm;

		public DialogBox(string strTitle, string strMessage) //this is main interface to  massage box 
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.ResizeRedraw|ControlStyles.DoubleBuffer|ControlStyles.UserPaint|ControlStyles.SupportsTransparentBackColor,true);
			InitializeComponent();
			this.Text			= strTitle;
			lblThis.Text		= strMessage;
		}
		public DialogBox()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.ResizeRedraw|ControlStyles.DoubleBuffer|ControlStyles.UserPaint|ControlStyles.SupportsTransparentBackColor,true);
			InitializeComponent();
			// SetDialogFormat later overrides these visibility settings for formats that hide the
			// label or the icon.
			lblThis.Visible		= true;
			picThis.Visible		= false;
		
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogBox));
			this.picThis = new System.Windows.Forms.PictureBox();
			this.btnNO = new vallerix.AA3_0.Component.RoundCornerButton();
			this.btnYes = new vallerix.AA3_0.Component.RoundCornerButton();
			this.lblThis = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picThis
			// 
			this.picThis.Image = ((System.Drawing.Image)(resources.GetObject("picThis.Image")));
			this.picThis.Location = new System.Drawing.Point(mintGap,mintGap);
			this.picThis.Name = "picThis";
			this.picThis.Size = new System.Drawing.Size(33, 33);
			this.picThis.TabIndex = 0;
			this.picThis.TabStop = false;
			// 
			// btnNO
			// 
			this.btnNO.ActiveImage					= null;
			this.btnNO.BackColor					= System.Drawing.Color.Transparent;
			this.btnNO.ButtonState					= System.Windows.Forms.ButtonState.Normal;
			this.btnNO.DialogResult					= System.Windows.Forms.DialogResult.No;
			this.btnNO.FeedBackImage				= null;
			this.btnNO.InactiveImage				= null;
			this.btnNO.Location = new System.Drawing.Point(184, 168);
			this.btnNO.Name = "btnNO";
			this.btnNO.Size = new System.Drawing.Size(48, 23);
			this.btnNO.TabIndex = 2;
			this.btnNO.Text = "roundConnerButton1";
			// 
			// btnYes
			// 
			this.btnYes.ActiveImage					= null;
			this.btnYes.BackColor					= System.Drawing.Color.Transparent;
			this.btnYes.ButtonState					= System.Windows.Forms.ButtonState.Normal;
			this.btnYes.DialogResult				= System.Windows.Forms.DialogResult.Yes;
			this.btnYes.FeedBackImage				= null;
			this.btnYes.InactiveImage				= null;
			this.btnYes.Location = new System.Drawing.Point(264, 168);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(40, 23);
			this.btnYes.TabIndex = 3;
			this.btnYes.Text = "roundConnerButton2";
			// 
			// lblThis
			// 
			this.lblThis.BackColor					= System.Drawing.Color.White;
			this.lblThis.Location = new System.Drawing.Point(70, 30);
			this.lblThis.Name = "lblThis";
			this.lblThis.Size = new System.Drawing.Size(242, 106);
			this.lblThis.TabIndex = 4;
			// 
			// DialogBox
			// 
			this.AutoScaleBaseSize		= new System.Drawing.Size(6, 14);
			this.BackColor				= System.Drawing.Color.White;
			this.ClientSize				= new System.Drawing.Size(354, 195);
			this.Controls.Add(this.btnNO);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.picThis);
			this.Controls.Add(this.lblThis);
			this.Font					= new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle		= System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon					= ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name					= "DialogBox";
			
			this.ShowInTaskbar			= false;
			this.ResumeLayout(false);

		}


		public enumDialogFormat DialogFormat
		{
			get		{return this.menumDialogFormat;}
			set		{this.menumDialogFormat		= value;}
		}
		public bool bolExit
		{
			get		{return this.mbolExit;}
			set		{this.mbolExit = value;}
		}
		/// <summary>
		/// Moves both buttons together, but ControlsLocation recomputes their Top from the client
		/// height on creation and on every resize.
		/// </summary>
		public int intBtnTop
		{
			get  {return btnNO.Top;}
			set	 {
					btnNO.Top = value;
					btnYes.Top= value;
				 }
		}
		/// <summary>
		/// Layout runs before SetDialogFormat because okNoIcon shifts the label relative to the
		/// position ControlsLocation has just given it.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			ControlsLocation();
			SetDialogFormat();
		}
		
		/// <summary>
		/// Each resize puts the label back at 70,30, so the okNoIcon shift does not survive a
		/// resize.
		/// </summary>
		protected override void OnResize(EventArgs e) 
		{
			base.OnResize(e);
			ControlsLocation();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Anchors both buttons to the bottom-right of the client area and centres the form. With
		/// the default 354 by 195 client area, btnYes (40 wide) gets Left 354-40-24 = 290 and Top
		/// 195-23-20 = 152. btnNO (48 wide) sits 15 pixels to its left, at 290-48-15 = 227.
		/// </summary>
		public void ControlsLocation()
		{
			this.btnYes.Left			= this.ClientSize.Width - this.btnYes.Width-20-4;
			this.btnNO.Left				= this.btnYes.Left - this.btnNO.Width-15;
			this.btnYes.Top				= this.ClientSize.Height - this.btnYes.Height-20;
			this.btnNO.Top				= this.btnYes.Top;
			// Label size follows the outer form size, not the client size, so the frame counts
			// against these margins.
			this.lblThis.Width			= this.Width - this.lblThis.Left - 30;
			this.lblThis.Height			= this.Height- this.lblThis.Top - mintGap;

			if (this.menumDialogFormat == enumDialogFormat.settingForm)
			{
				this.picThis.Left			= this.Right;
				this.lblThis.Left			= this.Right;
			}

			else
			{
				this.picThis.Left		= mintGap;
				this.picThis.Top		= mintGap;
			}

			this.lblThis.Left			= 70;
			this.lblThis.Top			= 30;

			// Width and height are each the largest working-area value among all screens, taken
			// separately, so they may come from different monitors. The form is centred in that
			// area measured from the coordinate origin, without using any monitor's offset.
			int intLoop = 0;
			System.Windows.Forms.Screen[] screens;
			screens = System.Windows.Forms.Screen.AllScreens;
			int intUpperBound=screens.GetUpperBound(0);
			int intWidth=0;
			int intHeight=0;
			for (intLoop=0;intLoop<=intUpperBound;intLoop++)
			{
				if (intWidth<screens[intLoop].WorkingArea.Width)
				{
					intWidth= screens[intLoop].WorkingArea.Width;
				}
				if (intHeight<screens[intLoop].WorkingArea.Height)
				{
					intHeight = screens[intLoop].WorkingArea.Height;
				}
			}
			this.Left = intWidth/2 -this.Width/2;
			this.Top  = intHeight/2 - this.Height/2;
		}

		/// <summary>
		/// Fills each button's active, feedback and inactive images for the format. btnYes carries
		/// the affirmative image (Yes, OK, Send, Import, Export) and btnNO the negative one, so the
		/// returned DialogResult stays Yes or No whatever the images show.
		/// </summary>
		private void SetDialogFormat()
		{

			this.lblThis.Enabled		= true;
			this.lblThis.Visible		= true;
			// Most formats keep the dialog on top; okNoIcon, import, export and the default branch
			// clear this again.
			this.TopMost				= true;

			switch (this.menumDialogFormat)
			{
				// With no buttons shown, the dialog can only be closed through the window frame,
				// which makes ShowDialog return DialogResult.Cancel.
				case enumDialogFormat.none:
					this.btnYes.Visible	= false ;
					this.btnNO.Visible	= false ;
					break;
				case enumDialogFormat.yesNo:
					this.btnYes.ActiveImage		= ComField.gbmpYesActive;
					this.btnYes.FeedBackImage	= ComField.gbmpYesFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpYesInactive;
					this.btnNO.ActiveImage	= ComField.gbmpNoActive;
					this.btnNO.FeedBackImage	= ComField.gbmpNoFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpNoInactive;
					break;
				case enumDialogFormat.yes:
					this.btnYes.ActiveImage		= ComField.gbmpYesActive;
					this.btnYes.FeedBackImage	= ComField.gbmpYesFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpYesInactive;
					this.btnNO.Enabled		= false ;
					this.btnNO.Visible		= false ;
					break;

				case enumDialogFormat.ok:

					this.btnYes.ActiveImage		= ComField.gbmpOkActive;
					this.btnYes.FeedBackImage	= ComField.gbmpOkFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpOkInactive;
					this.btnNO.Enabled		= false ;
					this.btnNO.Visible		= false;
					break;

				case enumDialogFormat.yesCancel:

					this.btnYes.ActiveImage		= ComField.gbmpYesActive;
					this.btnYes.FeedBackImage	= ComField.gbmpYesFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpYesInactive;
					this.btnNO.ActiveImage	= ComField.gbmpCancelActive;
					this.btnNO.FeedBackImage	= ComField.gbmpCancelFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpCancelInactive;
					break;
				case enumDialogFormat.okCancel:

					this.btnYes.ActiveImage		= ComField.gbmpOkActive;
					this.btnYes.FeedBackImage	= ComField.gbmpOkFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpOkInactive;
					this.btnNO.ActiveImage	= ComField.gbmpCancelActive;
					this.btnNO.FeedBackImage	= ComField.gbmpCancelFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpCancelInactive;
					break;

				case enumDialogFormat.sendCancel:

					this.btnYes.ActiveImage		= ComField.gbmpSendActive;
					this.btnYes.FeedBackImage	= ComField.gbmpSendFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpSendInactive;
					this.btnNO.ActiveImage	= ComField.gbmpCancelActive;
					this.btnNO.FeedBackImage	= ComField.gbmpCancelFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpCancelInactive;
					break;
				case enumDialogFormat.okNoIcon:

					
					this.btnYes.ActiveImage		= ComField.gbmpOkActive;
					this.btnYes.FeedBackImage	= ComField.gbmpOkFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpOkInactive;
					this.btnNO.Enabled		= false ;
					this.btnNO.Visible		= false;
					
					// With the icon hidden, the label drops 30 pixels and starts at the icon's
					// right edge. ControlsLocation has set picThis.Left to 10, so that edge is at
					// 10+33 = 43.
					this.picThis.Visible	= false;
					this.lblThis.Top		+=30;
					this.lblThis.Left		= this.picThis.Right;
					this.TopMost			= false;
					break;

				case enumDialogFormat.import:
					this.btnYes.ActiveImage		= ComField.gbmpImportActive;
					this.btnYes.FeedBackImage	= ComField.gbmpImportFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpImportInactive;
					this.btnNO.ActiveImage	= ComField.gbmpCancelActive;
					this.btnNO.FeedBackImage	= ComField.gbmpCancelFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpCancelInactive;
					// The Import button starts in its inactive state.
					this.btnYes.ButtonState		= ButtonState.Inactive;
					this.TopMost				= false;
					break;
				case enumDialogFormat.export:
					this.btnYes.ActiveImage		= ComField.gbmpExportActive;
					this.btnYes.FeedBackImage	= ComField.gbmpExportFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpExportInactive;
					this.btnNO.ActiveImage	= ComField.gbmpCancelActive;
					this.btnNO.FeedBackImage	= ComField.gbmpCancelFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpCancelInactive;
					this.btnYes.ButtonState		= ButtonState.Inactive;
					this.TopMost			    = false;
					break;
				// Also reached by settingForm, the initial format. Buttons get OK and Cancel
				// images, and the icon and label are disabled and hidden.
				default:

					this.btnYes.ActiveImage		= ComField.gbmpOkActive;
					this.btnYes.FeedBackImage	= ComField.gbmpOkFeedBack;
					this.btnYes.InactiveImage	= ComField.gbmpOkInactive;
					this.btnNO.ActiveImage	= ComField.gbmpCancelActive;
					this.btnNO.FeedBackImage	= ComField.gbmpCancelFeedBack;
					this.btnNO.InactiveImage	= ComField.gbmpCancelInactive;
					picThis.Enabled			= false;
					picThis.Visible			= false;
					lblThis.Enabled			= false;
					lblThis.Visible			= false;
					this.TopMost			= false;
					break;
			}
		}

		/// <summary>
		/// The format is stored before ShowDialog because the form reads it while being created
		/// inside that call. The form is disposed once the call returns, so the result is the only
		/// output.
		/// </summary>
		public static DialogResult MessageBox(string strTitle,string strMessage,enumDialogFormat lenumDialogFormat) 
		{
			DialogResult result; 
			DialogBox dialogBox			= new DialogBox(strTitle,strMessage);
			dialogBox.menumDialogFormat	= lenumDialogFormat;
			result					= dialogBox.ShowDialog();
			dialogBox.Dispose();
			return result;
		}
		/// <summary>
		/// The size is set before ShowDialog, so the first layout places the buttons and centres
		/// the window using these dimensions.
		/// </summary>
		public static DialogResult MessageBox(string strTitle,string strMessage,enumDialogFormat lenumDialogFormat,int intWidth, int intHeight) 
		{
			DialogResult result; 
			DialogBox dialogBox			= new DialogBox(strTitle,strMessage);
			dialogBox.menumDialogFormat	= lenumDialogFormat;
			dialogBox.Width				= intWidth;
			dialogBox.Height			= intHeight;
			result					= dialogBox.ShowDialog();
			dialogBox.Dispose();
			return result;
		}
	}
}
