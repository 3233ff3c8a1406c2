/*
 * Draws a rounded text field: a borderless inner TextBox inside a user-painted rounded rectangle,
 * with an optional caption on the left and an optional drop-down arrow image on the right. The
 * arrow acts as a button and raises geventClickedButton. ControlsLocation, run on creation and on
 * every size change, fixes the vertical positions, the minimum size and the arrow's rectangle;
 * OnPaint then measures the caption and places the inner box horizontally. Input is filtered by
 * TxtFormat: number and noneNumberic classify each key in KeyDown and roll the text back to a
 * snapshot in TextChanged and KeyUp, while isolateName strips listed characters in TextChanged. A
 * shared select-all flag makes the first click after focus arrives select the whole text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Control
{
	public class FilletTextBox : UserControl
	{
		private System.Windows.Forms.TextBox txtThis;

		private	bool				mbolLabel		= false;
		private	bool				mbolTextBox		= true;
		/// <summary>
		/// Also decides whether the arrow is hit-tested and whether the inner box leaves room for
		/// it.
		/// </summary>
		private bool				mbolButton;

		private	string				mstrLabel		= "";
		private	Color				mBorderColor		= Color.White; 
		private	int					mintLabelWidth;
		private bool				mbolTextBoxReadOnly= true; 
		private const int			mintGap			= 8;
		private const int			mintLeftLabel	= 8;
		private	int					mintLeftTextBox;
		private	int					mintLeftButton;
		private const int			mintStringHeight= 16;
		private	int					mintStringTop;
		/// <summary>
		/// Area around the arrow that is repainted on press and release, so only the arrow redraws.
		/// </summary>
		private Rectangle			mretExtinct;

		private bool				mbolReDrawButton;
		private bool				mbolSelectText	= false;
		private int					mintButtonWidth;
		private	int					mintMaxLength = 32767;
		private enumAlign			menumTextAlign;
		private enumTxtFormat		menumTxtFormat;
		/// <summary>
		/// Snapshot of the text taken on every KeyDown; a rejected key restores it.
		/// </summary>
		private string				mstrBeforeFailtKeyDown = "";
		private	bool				mbolFailtKeyDown  = false;
		/// <summary>
		/// True until the first click after focus arrives; Leave of either the inner box or the
		/// control sets it back.
		/// </summary>
		private bool				mbolSelectAll=true;
		private bool				m_ReadOnly=false;
		private System.ComponentModel.Container components;

		//Event
		public event System.EventHandler				geventClickedButton;
		public event System.EventHandler				geventKeyUp;

		public FilletTextBox()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.ResizeRedraw|ControlStyles.SupportsTransparentBackColor|ControlStyles.UserPaint,true);
			this.BackColor			= Color.Transparent;
		}
		private void InitializeComponent()
		{
			this.txtThis = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtThis
			// 
			this.txtThis.BackColor = System.Drawing.Color.White;
			this.txtThis.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtThis.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtThis.ForeColor = System.Drawing.Color.Black;
			this.txtThis.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtThis.Location = new System.Drawing.Point(50, 16);
			this.txtThis.Name = "txtThis";
			this.txtThis.TabIndex = 2;
			this.txtThis.Text = "";
			this.txtThis.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtThis_KeyDown);
			this.txtThis.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtThis_MouseDown);
			this.txtThis.TextChanged += new System.EventHandler(this.txtThis_TextChanged);
			this.txtThis.DoubleClick += new System.EventHandler(this.txtThis_DoubleClick);
			this.txtThis.Leave += new System.EventHandler(this.txtThis_Leave);
			this.txtThis.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtThis_KeyUp);
			// 
			// FilletTextBox
			// 
			this.Controls.Add(this.txtThis);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.ImeMode = System.Windows.Forms.ImeMode.On;
			this.Name = "FilletTextBox";
			this.Size = new System.Drawing.Size(200, 40);
			this.Click += new System.EventHandler(this.FilletTextBox_Click);
			this.Load += new System.EventHandler(this.FilletTextBox_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FilletTextBox_MouseUp);
			this.Leave += new System.EventHandler(this.FilletTextBox_Leave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FilletTextBox_MouseDown);
			this.ResumeLayout(false);

		}
		//initial text box
		private void FilletTextBox_Load(object sender, System.EventArgs e)
		{
			// Alignment comes from TextAlign as it stood when Load ran; a later change to
			// TextAlign is not applied here.
			txtThis.Height		= 15;
			switch (menumTextAlign)
			{
				case enumAlign.Right:
					txtThis.TextAlign	= System.Windows.Forms.HorizontalAlignment.Right;
					break;
				case enumAlign.Center:
					txtThis.TextAlign	= System.Windows.Forms.HorizontalAlignment.Center;
					break;
				default :
					txtThis.TextAlign	= System.Windows.Forms.HorizontalAlignment.Left;
					break;
			}
		}

		private void txtThis_DoubleClick(object sender, System.EventArgs e)
		{
			txtThis.SelectAll();
		}

		private void FilletTextBox_Click(object sender, System.EventArgs e)
		{
			// The first click selects all and clears the flag, and a click with text already
			// selected also clears it, so later clicks place the caret normally.
			if(mbolSelectAll)
			{
				txtThis.SelectAll();
				mbolSelectAll=false;
			}
			if (txtThis.SelectedText.Length>0)
			{
				mbolSelectAll =false;
			}
		}	
		private void txtThis_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				// A click while text is selected drops the selection first, so the next click does
				// not select everything again.
				if(txtThis.SelectedText.Length>0)
				{
					txtThis.SelectionLength = 0;
					mbolSelectAll=false;
				}
				if(mbolSelectAll)
				{
					txtThis.SelectAll();
					mbolSelectAll=false;
				}
		}

		private void txtThis_Leave(object sender, System.EventArgs e)
		{
			mbolSelectAll=true;
		}
		private void FilletTextBox_Leave(object sender, System.EventArgs e)
		{
			mbolSelectAll=true;
		}

		private void txtThis_TextChanged(object sender, System.EventArgs e)
		{


			if (menumTxtFormat ==  enumTxtFormat.isolateName)
			{
				// Rebuilds the text, keeping only characters outside the forbidden set. The inner
				// loop stops at the first match, so bolIsSame describes the current character
				// alone. Example: "ab:c" becomes "abc" and intCaret is 2, the colon's index; with
				// several removed characters, intCaret ends at the last one's original index.
				char[] achrTextBox = txtThis.Text.ToCharArray();
				if(achrTextBox.Length!=0)
				{
					string strTextBox = "";
					bool bolIsSame   = false;
					int intCaret = txtThis.SelectionStart;
					char[] achrForbidden  = 
				new char[]{'\\','?','|','>','<',':',
							  '/','*','"','+',		
							  ',',';','=','[',']'};
					for (int i=0;i<achrTextBox.GetLength(0);i++)
					{
						for (int j=0;j<achrForbidden.GetLength(0);j++)
						{
							if (achrTextBox[i]==achrForbidden[j])
							{
								bolIsSame = true;
								intCaret = i;
								break;
							}
							else
							{
								bolIsSame = false;
							}
						}
						if (!bolIsSame)
						{
							strTextBox+=achrTextBox[i].ToString();
						}
					}
					txtThis.Text = strTextBox;
					// Setting Text puts the caret at the start, so it goes back where the removed
					// character stood.
					txtThis.SelectionStart = intCaret;
				}
			}
			else
			{
				// Set by an arrow click that has a listener, so text the listener writes comes up
				// fully selected, once.
				if (mbolSelectText)
				{
					txtThis.SelectAll();
					mbolSelectText = false;
				}

				// Rolls back as soon as a rejected key changes the text; KeyUp rolls back again
				// afterwards.
				if (mbolFailtKeyDown)
				{
					//big problem: if the cursor is in the middle ,then write some error information,this opreator will let this run wrong
					
					txtThis.Text		= mstrBeforeFailtKeyDown;
					txtThis.SelectionStart = txtThis.Text.Length;
					txtThis.ScrollToCaret();
				}
			}
			

			
		}
		
		/// <summary>
		/// Hit-tests a square as wide as the arrow image, starting at mintLeftButton and one pixel
		/// above mintStringTop. A press inside repaints the arrow offset by one pixel, then raises
		/// geventClickedButton only if something listens.
		/// </summary>
		private void FilletTextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mbolButton)
			{
				if (  e.X>=mintLeftButton && 
						e.X<=mintLeftButton+mintButtonWidth &&
						e.Y>=mintStringTop-1 && 
						e.Y<=mintStringTop+mintButtonWidth-1	)
				{
					mbolReDrawButton = true;
					this.Invalidate(mretExtinct);
					this.Update();
					if (geventClickedButton!=null)
					{
						mbolSelectText		= true;
						geventClickedButton(this,new EventArgs() ) ;
					}
				}
				else
				{
					mbolReDrawButton	= false;
				}
			}
			
		}

		private void FilletTextBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mbolButton)
			{
				mbolReDrawButton	= false;
				this.Invalidate(mretExtinct);
				this.Update();
			}
		}

		/// <summary>
		/// Key values 96 to 105 are the numeric-keypad digits: number accepts only those and
		/// noneNumberic rejects only those. Other formats leave the flag as it is, and KeyUp clears
		/// it after each key.
		/// </summary>
		private void txtThis_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			mstrBeforeFailtKeyDown	= txtThis.Text;
			int intKeyValue			= e.KeyValue;
			switch (menumTxtFormat)
			{
				case  enumTxtFormat.number:
					if (intKeyValue>=96 && intKeyValue<=105)
					{
						mbolFailtKeyDown = false;
					}
					else
					{
						mbolFailtKeyDown = true;
					}
					break;
				case enumTxtFormat.noneNumberic:
					if (intKeyValue>=96 && intKeyValue<=105)
					{
						mbolFailtKeyDown	= true;
					}
					else
					{
						mbolFailtKeyDown	= false;
					}
					break;
			}
			if (mbolFailtKeyDown)
			{
				// Backspace (8) and codes 33 to 57 (page, end, home, arrow, insert, delete and
				// top-row digit keys) are accepted whatever the format decided.
				if (intKeyValue==8 || (intKeyValue>=33 && intKeyValue<=57))
				{
					mbolFailtKeyDown	= false;
				}
			}
		}

		private void txtThis_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Accepted keys are reported through geventKeyUp; rejected ones restore the snapshot
			// with the caret at the end.
			if (!mbolFailtKeyDown)
			{
				if (geventKeyUp!=null)
				{
					geventKeyUp(this,new EventArgs());
				}
			}
			else
			{
				txtThis.Text		= mstrBeforeFailtKeyDown;
				txtThis.SelectionStart = txtThis.Text.Length;
				txtThis.ScrollToCaret();
			}
			mbolFailtKeyDown		= false;
		}


		public Color	BorderColor
		{
			get		{return mBorderColor;}
			set		{mBorderColor = value;}
		}
		public	bool	bolLabel
		{
			get		{return mbolLabel;}
			set		{mbolLabel = value;}
		}
		public	string strLabel
		{
			get		{return mstrLabel;}
			set		
			{
				mstrLabel	= value;
				this.Invalidate();
				this.Update();
			}
		}
		public	int		intLabelWidth
		{
			get		{return mintLabelWidth;}
			set		{mintLabelWidth = value;}
		}
		public	bool	bolButton
		{
			get		{return mbolButton;}
			set		{mbolButton = value;}
		}
		public	bool	bolTextBox
		{
			get		{return mbolTextBox;}
			set		{mbolTextBox = value;}
		}
		public	bool	bolTextBoxReadOnly
		{
			get		{return mbolTextBoxReadOnly;}
			set		{mbolTextBoxReadOnly = value;}
		}
		public  bool    ReadOnly
		{
			get     {return m_ReadOnly;}
			set     {m_ReadOnly=value;}
		}
		/// <summary>
		/// Reading trims spaces, so the single leading space the setter adds for bold text in
		/// normal and isolateName formats is not returned. Example: setting "Tom" stores " Tom",
		/// and reading gives "Tom".
		/// </summary>
		public	string	strText
		{
			get		{return this.txtThis.Text.Trim();}
			set		
			{
				this.txtThis.Text	= value;
				
				if (this.txtThis.Font.Bold && this.txtThis.Text.Trim().Length>0)
				{
					if (menumTxtFormat ==  enumTxtFormat.normal|| 
						menumTxtFormat ==  enumTxtFormat.isolateName)
					{
						this.txtThis.Text	= " "+this.txtThis.Text;
					}
				}
				
			}
		}
		public enumTxtFormat TxtFormat
		{
			get		{return this.menumTxtFormat;}
			set		{this.menumTxtFormat = value;}
		}
		/// <summary>
		/// Passed straight to the inner TextBox; 32767 is also the TextBox's own default.
		/// </summary>
		public int intMaxLength
		{
			get		{return mintMaxLength;}
			set		
			{
				this.mintMaxLength	= value;
				this.txtThis.MaxLength = mintMaxLength;
			}
		}
		public enumAlign TextAlign
		{
			get		{return this.menumTextAlign;}
			set		{this.menumTextAlign = value;}
		}
		public int intStringTop
		{
			get		{return mintStringTop;}
			set		{mintStringTop = value;}
		}

		/// <summary>
		/// Visibility and read-only state of the inner box are copied from bolTextBox and
		/// bolTextBoxReadOnly only here.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			mbolSelectAll=true;
			if(!mbolTextBox)
			{
				txtThis.Visible			= false;
			}
			else
			{
				txtThis.Visible	= true;
			}
			this.txtThis.ReadOnly	= mbolTextBoxReadOnly;
			ControlsLocation();
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			//Managed text size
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
		/// Horizontal layout happens here because it needs a Graphics to measure the caption. With
		/// a caption 40 pixels wide, the box starts at 8+40+8 = 56; with the arrow at 180, its
		/// width is 180-56-8 = 116.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g		= e.Graphics;
			if (this.Name == "txtSex")
			{
				txtThis.ForeColor	= System.Drawing.Color.Black;
			}
			if (mbolLabel)
			{
				// Overwritten on every paint, so a width set from outside does not survive.
				intLabelWidth	= (int)g.MeasureString(mstrLabel,this.Font).Width;
				mintLeftTextBox	= mintLeftLabel+intLabelWidth+mintGap;
			}
			else
			{
				intLabelWidth	= 0;
				mintLeftTextBox	= mintLeftLabel;
			}
			
			if (mbolLabel)
			{
				txtThis.Left	= mintLeftTextBox;
				if (mbolButton)
				{
					txtThis.Width	= mintLeftButton - mintLeftTextBox-mintGap;
				}
				else
				{
					txtThis.Width	= this.Width-mintLeftTextBox-mintGap;
				}
			}
			else
			{
				txtThis.Left	= mintGap;
				if (mbolButton)
				{
					txtThis.Width	= mintLeftButton - mintGap-mintGap;
				}
				else
				{
					txtThis.Width	= this.Width-mintGap-mintGap;
				}
			}
			g.SmoothingMode		= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			//Draw rectangle	
			if (BorderColor != Color.White)
			{
				// A white BorderColor, the default, selects the borderless overload instead of an
				// outlined rectangle.
				ComMethod.DrawFilletRectangle(e.Graphics,0, 0, this.Width, this.Height, true,false,1f,mBorderColor,Color.White);
			}
			else//不需要描绘边框的TextBox
			{
				ComMethod.DrawFilletRectangle(e.Graphics,Width,Height,false);
			}
			
				// The caption shares the inner box's top, shifted one pixel down.
				PointF point	= new PointF(mintLeftLabel, mintStringTop+1);
				g.DrawString(mstrLabel, this.Font,new SolidBrush(this.ForeColor),point);
			if (mbolButton)
			{
				if(mbolReDrawButton)
				{
					g.DrawImage(ComField.gbmpComboBoxArrowDown, new System.Drawing.Point(mintLeftButton+1,mintStringTop+1));
				}
				else
				{
					g.DrawImage(ComField.gbmpComboBoxArrowDown, new System.Drawing.Point(mintLeftButton,mintStringTop));
				}
			}
		}
		
		/// <summary>
		/// For a 200 by 40 control with a 16-pixel arrow image, mintStringTop is (40-16)/2 = 12 and
		/// mintLeftButton is 200-16-4 = 180. The repaint rectangle is 24 by 24 at 178,10.
		/// </summary>
		private void ControlsLocation()
		{
			//Managed text and button location
			mintStringTop	= (this.Height - mintStringHeight)/2;
			txtThis.Top		= mintStringTop;
			//Filleted text box must > 60
			if ((this.Width < 60&&mbolLabel)|(this.Width < 60&&mbolButton))
			{
				// Width is raised to 60 only when a caption or an arrow is shown.
				this.Width	= 60;
			}
			else
			{
				this.Width	= this.Width;
			}
			//Filleted text box must not be lower than the inner text box
			if (this.Height < this.txtThis.Height)
			{
				this.Height	= this.txtThis.Height;
			}
			else
			{
				this.Height	= this.Height;
			}
			if (mbolButton)	//text box with a button(such as combobox)
			{
				mintButtonWidth		= ComField.gbmpComboBoxArrowDown.Width;
			}
			else
			{
				mintButtonWidth		= 0;
			}
			//Managed text button
			mintLeftButton		= this.Width - mintButtonWidth -(mintGap/2);
			//return to default button color
			mretExtinct.X		= mintLeftButton-2;
			mretExtinct.Y		= mintStringTop -2;
			mretExtinct.Width	= mintButtonWidth+mintGap;
			mretExtinct.Height	= mintButtonWidth+mintGap;
			this.Invalidate();
			this.Update();

		}
	}
}
