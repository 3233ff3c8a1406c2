using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Control
{
	/// <summary>
	/// The patient list: a search box above a ListRimBox (one row a patient, the selected row
	/// framed) with a ScrollBar beside it. This panel keeps its own copies of the items and
	/// selection and pushes them to the box.
	/// </summary>
	public class patientSelectorPanel : System.Windows.Forms.UserControl
	{
		private vallerix.AA3_0.Control.FilletTextBox txtSearch;
		private vallerix.AA3_0.Component.ListRimBox listRimBox;
		private vallerix.AA3_0.Component.ScrollBar scrollBar;

		private string[] mstrArrayItem;
		private string[,] mstrArrayItemDetail;
		private int mintSelectedIndex = -1;
		private int mintBeforeSelectedIndex = -1;

		#region EventDefine
		/// <summary>
		/// The user clicked a row other than the selected one.
		/// </summary>
		public event System.EventHandler geventSelectedItem;
		/// <summary>
		/// A search starts (before any row is selected by it).
		/// </summary>
		public event System.EventHandler geventSearchClick;
		/// <summary>
		/// A search or InputIDthenSetSelectedIndex selected a row.
		/// </summary>
		public event System.EventHandler geventSearchItem;
		#endregion EventDefine

		public patientSelectorPanel()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtSearch = new vallerix.AA3_0.Control.FilletTextBox();
			this.listRimBox = new vallerix.AA3_0.Component.ListRimBox();
			this.scrollBar = new vallerix.AA3_0.Component.ScrollBar();
			this.SuspendLayout();
			//
			// txtSearch
			//
			this.txtSearch.BackColor = System.Drawing.Color.Transparent;
			this.txtSearch.bolButton = true;
			this.txtSearch.bolTextBoxReadOnly = false;
			this.txtSearch.Location = new System.Drawing.Point(0, 0);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(186, 26);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.geventClickedButton += new System.EventHandler(this.txtSearch_geventClickedButton);
			//
			// listRimBox
			//
			this.listRimBox.BackColor = System.Drawing.Color.White;
			this.listRimBox.Location = new System.Drawing.Point(2, 34);
			this.listRimBox.Name = "listRimBox";
			this.listRimBox.Size = new System.Drawing.Size(145, 262);
			this.listRimBox.TabIndex = 1;
			this.listRimBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listRimBox_Selected);
			this.listRimBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listRimBox_Selected);
			//
			// scrollBar
			//
			this.scrollBar.Location = new System.Drawing.Point(164, 34);
			this.scrollBar.Name = "scrollBar";
			this.scrollBar.ScrollFormat = vallerix.AA3_0.Component.Common.enumScrollFormat.Vertical;
			this.scrollBar.Size = new System.Drawing.Size(20, 262);
			this.scrollBar.TabStop = false;
			this.scrollBar.geventChangedCurrentSection += new System.EventHandler(this.scrollBar_geventChangedCurrentSection);
			this.scrollBar.geventChangedCursorMoveVax += new System.EventHandler(this.scrollBar_geventChangedCurrentSection);
			//
			// patientSelectorPanel
			//
			this.Controls.Add(this.scrollBar);
			this.Controls.Add(this.listRimBox);
			this.Controls.Add(this.txtSearch);
			this.Name = "patientSelectorPanel";
			this.Size = new System.Drawing.Size(186, 300);
			this.Load += new System.EventHandler(this.patientSelectorPanel_Load);
			this.Resize += new System.EventHandler(this.patientSelectorPanel_Resize);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// ListRimBox clears its selection when it is created, which happens just
		/// before this Load, so the selection is pushed to it again here.
		/// </summary>
		private void patientSelectorPanel_Load(object sender, EventArgs e)
		{
			this.listRimBox.intSelectedIndex = this.mintSelectedIndex;
			this.ControlsLocation();
		}

		private void patientSelectorPanel_Resize(object sender, EventArgs e)
		{
			this.ControlsLocation();
		}
		#endregion

		#region EventProcess
		/// <summary>
		/// ListRimBox moves its selection on mouse down (or arrow key) and tells no one; a row
		/// other than the selected one becomes the selection here and is reported.
		/// </summary>
		private void listRimBox_Selected(object sender, EventArgs e)
		{
			if (this.listRimBox.intSelectedIndex != this.mintSelectedIndex)
			{
				this.mintBeforeSelectedIndex = this.mintSelectedIndex;
				this.mintSelectedIndex = this.listRimBox.intSelectedIndex;
				if (geventSelectedItem != null)
				{
					geventSelectedItem(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Selects the first row whose family name (SearchBy "Name") or ID (SearchBy "ID") starts
		/// with the search text, ignoring case.
		/// </summary>
		private void txtSearch_geventClickedButton(object sender, EventArgs e)
		{
			if (geventSearchClick != null)
			{
				geventSearchClick(this, new EventArgs());
			}
			int lintColumn = (Argument.gSettingsSetting.SearchBy == "ID") ? 2 : 0;
			for (int i = 0; i < this.intItems && this.mstrArrayItemDetail != null && this.strSearch.Length > 0; i++)
			{
				if (this.mstrArrayItemDetail[i, lintColumn].StartsWith(this.strSearch, StringComparison.CurrentCultureIgnoreCase))
				{
					this.SelectThenRaiseSearchItem(i);
					return;
				}
			}
		}

		/// <summary>
		/// Each section is one row: section 3 draws the list from row 3.
		/// </summary>
		private void scrollBar_geventChangedCurrentSection(object sender, EventArgs e)
		{
			this.listRimBox.intDrawStartY = -(int)(this.scrollBar.intCurrentSection * this.listRimBox.fltRimHeight);
			this.listRimBox.Invalidate();
		}

		/// <summary>
		/// White rounded frame behind the list and the scroll bar.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			ComMethod.DrawFilletRectangle(pe.Graphics, 0, this.listRimBox.Top - 2, this.Width, this.Height - this.listRimBox.Top + 2, true, true, 1, Color.FromArgb(132, 130, 132), Color.White);
		}
		#endregion EventProcess

		#region UserDefineMethod
		/// <summary>
		/// Lays out the parts, sizes the scroll range (rows that do not fit) and scrolls so the
		/// selected row is in view.
		/// </summary>
		private void ControlsLocation()
		{
			this.txtSearch.Width = this.Width;
			this.listRimBox.Top = this.txtSearch.Bottom + 8;
			this.listRimBox.Height = this.Height - this.listRimBox.Top - 2;
			this.scrollBar.Top = this.listRimBox.Top;
			this.scrollBar.Height = this.listRimBox.Height;
			this.scrollBar.Left = this.Width - this.scrollBar.Width - 2;

			int lintRows = (int)(this.listRimBox.Height / this.listRimBox.fltRimHeight);
			this.scrollBar.intSections = this.intItems - lintRows;
			this.scrollBar.Visible = this.intItems > lintRows;

			int lintTop = this.scrollBar.intCurrentSection;
			if (this.mintSelectedIndex >= 0 && this.mintSelectedIndex < lintTop)
			{
				lintTop = this.mintSelectedIndex;
			}
			if (this.mintSelectedIndex >= lintTop + lintRows)
			{
				lintTop = this.mintSelectedIndex - lintRows + 1;
			}
			this.scrollBar.intCurrentSection = Math.Max(0, Math.Min(lintTop, this.intItems - lintRows));
			this.scrollBar_geventChangedCurrentSection(this, EventArgs.Empty);
		}

		private void SelectThenRaiseSearchItem(int intIndex)
		{
			// -1: no row was left by the user, so SaveDataBase's "selected != before" holds.
			this.mintBeforeSelectedIndex = -1;
			this.intSelectedIndex = intIndex;
			if (geventSearchItem != null)
			{
				geventSearchItem(this, new EventArgs());
			}
		}

		/// <summary>
		/// Selects the row whose ID is strID and raises geventSearchItem; an unknown ID changes
		/// nothing.
		/// </summary>
		public void InputIDthenSetSelectedIndex(string strID)
		{
			for (int i = 0; i < this.intItems && this.mstrArrayItemDetail != null; i++)
			{
				if (this.mstrArrayItemDetail[i, 2] == strID)
				{
					this.SelectThenRaiseSearchItem(i);
					return;
				}
			}
		}
		#endregion UserDefineMethod

		#region Public Property
		/// <summary>
		/// The rows as shown; the getter returns the very array set. The selection is kept (the
		/// list is rebuilt with the same rows when edits are dropped); the row left before is not.
		/// </summary>
		public string[] strArrayItem
		{
			get		{return this.mstrArrayItem;}
			set
			{
				this.mstrArrayItem = value;
				this.mintBeforeSelectedIndex = -1;
				this.listRimBox.strArrayItem = value;
				this.ControlsLocation();
			}
		}

		/// <summary>
		/// One line a row: column 0 FamilyName, column 2 ID (null allowed).
		/// </summary>
		public string[,] strArrayItemDetail
		{
			get		{return this.mstrArrayItemDetail;}
			set		{this.mstrArrayItemDetail = value;}
		}

		/// <summary>
		/// -1 for none. Setting it repaints and scrolls the row into view; it raises nothing.
		/// </summary>
		public int intSelectedIndex
		{
			get		{return this.mintSelectedIndex;}
			set
			{
				this.mintSelectedIndex = value;
				this.listRimBox.intSelectedIndex = value;
				this.ControlsLocation();
			}
		}

		/// <summary>
		/// The row selected before the last click (-1 after a search or a selection by ID).
		/// </summary>
		public int intBeforeSelectedIndex
		{
			get		{return this.mintBeforeSelectedIndex;}
			set		{this.mintBeforeSelectedIndex = value;}
		}

		public int intItems
		{
			get		{return (this.mstrArrayItem == null) ? 0 : this.mstrArrayItem.Length;}
		}

		/// <summary>
		/// The selected row's ID, "" when none.
		/// </summary>
		public string strSelectedItem
		{
			get
			{
				if (this.mintSelectedIndex < 0 || this.mintSelectedIndex >= this.intItems || this.mstrArrayItemDetail == null)
				{
					return "";
				}
				return this.mstrArrayItemDetail[this.mintSelectedIndex, 2];
			}
		}

		/// <summary>
		/// The ID to select again once the list is reloaded: the one the selected patient has now,
		/// which a save of a changed ID has just stored in Argument.gPatient.SelectedID.
		/// </summary>
		public string strSelectedIDTarget
		{
			get		{return Argument.gPatient.SelectedID;}
		}

		/// <summary>
		/// The search box's text (trimmed, as FilletTextBox reads it).
		/// </summary>
		public string strSearch
		{
			get		{return this.txtSearch.strText;}
			set		{this.txtSearch.strText = value;}
		}
		#endregion Public Property
	}
}
