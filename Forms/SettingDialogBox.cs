/*
 * A modal settings dialog with three read-only fields (date format, time format and search by), a
 * scrolling text for the physician's Inf, and three buttons that hand over to PortDialogBox. The
 * constructor fills the controls from Argument through SetArgumentsToUI. MessageBox copies them
 * back with SetUIToArguments and stores them with DialogManager.SaveSettings, but only when the
 * dialog returns Yes. Each field's button shows one shared SelectBox, and mtxtSelecting remembers
 * which field asked until the list hides and hands its choice over.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using vallerix.AA3_0.Component;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Container;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.Control.Common;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Forms
{
	/// <summary>
	/// The settings: date format, time format, search by and the physician's text, stored with
	/// DialogManager.SaveSettings; and the doors to export, import and CSV.
	/// </summary>
	public class SettingDialogBox : DialogBox
	{
		private FilletTextBox txtDF;
		private FilletTextBox txtTF;
		private FilletTextBox txtSF;
		private Label lblInf;
		private ScrollTextBox srltxtInf;
		private Button btnExport;
		private Button btnImport;
		private Button btnCSV;
		/// <summary>
		/// This single list serves all three fields; txt_geventClickedButton switches its
		/// SelectBoxFormat before showing it.
		/// </summary>
		private SelectBox sltBox;
		/// <summary>
		/// Set when a field's button is pressed and read when the list hides, so the choice lands
		/// in the field that opened the list.
		/// </summary>
		private FilletTextBox mtxtSelecting;
		/// <summary>True once an import ran, so the patient list must be read again.</summary>
		public bool bolImported = false;

		public SettingDialogBox()
		{
			InitializeComponent();
			this.Text = globalDefinition.Setting_Title;
			this.txtDF.strLabel = globalDefinition.Setting_txtDF;
			this.txtTF.strLabel = globalDefinition.Setting_txtTF;
			this.txtSF.strLabel = globalDefinition.Setting_txtSF;
			this.lblInf.Text = globalDefinition.Setting_txtInf;
			this.btnExport.Text = globalDefinition.PortDia_OK_E_Title;
			this.btnImport.Text = globalDefinition.PortDia_OK_I_Title;
			this.btnCSV.Text = globalDefinition.PortDia_OK_Title;
			this.SetArgumentsToUI();
		}

		private void InitializeComponent()
		{
			this.txtDF = new FilletTextBox();
			this.txtTF = new FilletTextBox();
			this.txtSF = new FilletTextBox();
			this.lblInf = new Label();
			this.srltxtInf = new ScrollTextBox();
			this.btnExport = new Button();
			this.btnImport = new Button();
			this.btnCSV = new Button();
			this.sltBox = new SelectBox();
			this.SuspendLayout();
			this.SelectField(this.txtDF, 20);
			this.SelectField(this.txtTF, 50);
			this.SelectField(this.txtSF, 80);
			this.lblInf.Location = new Point(30, 112);
			this.lblInf.Size = new Size(300, 18);
			this.srltxtInf.Location = new Point(30, 132);
			this.srltxtInf.Size = new Size(300, 110);
			this.PortButton(this.btnExport, 20);
			this.PortButton(this.btnImport, 56);
			this.PortButton(this.btnCSV, 92);
			this.sltBox.Font = Argument.Arial9N;
			this.sltBox.Visible = false;
			this.sltBox.VisibleChanged += new EventHandler(this.sltBox_VisibleChanged);
			this.ClientSize = new Size(470, 310);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.sltBox, this.txtDF, this.txtTF, this.txtSF, this.lblInf, this.srltxtInf, this.btnExport, this.btnImport, this.btnCSV });
			this.Name = "SettingDialogBox";
			this.ResumeLayout(false);
		}

		private void SelectField(FilletTextBox txt, int intTop)
		{
			txt.BackColor = Color.Transparent;
			txt.bolButton = true;
			txt.bolLabel = true;
			txt.bolTextBox = true;
			txt.bolTextBoxReadOnly = true;
			txt.BorderColor = Color.White;
			txt.ForeColor = Color.Black;
			txt.intLabelWidth = 130;
			txt.Location = new Point(30, intTop);
			txt.Size = new Size(300, 16);
			txt.TxtFormat = enumTxtFormat.NoFormat;
			txt.geventClickedButton += new EventHandler(this.txt_geventClickedButton);
		}

		private void PortButton(Button btn, int intTop)
		{
			btn.BackColor = Color.FromArgb(156, 182, 214);
			btn.FlatStyle = FlatStyle.Flat;
			btn.ForeColor = Color.FromArgb(8, 97, 173);
			btn.Location = new Point(350, intTop);
			btn.Size = new Size(100, 28);
			btn.Click += new EventHandler(this.PortButton_Click);
		}

		private void txt_geventClickedButton(object sender, EventArgs e)
		{
			this.mtxtSelecting = (FilletTextBox)sender;
			if (sender == this.txtDF)
				this.sltBox.SelectBoxFormat = enumSelectBoxFormat.dataFormat;
			else if (sender == this.txtTF)
				this.sltBox.SelectBoxFormat = enumSelectBoxFormat.timeFormat;
			else
				this.sltBox.SelectBoxFormat = enumSelectBoxFormat.searchType;
			// The offset of 130 equals the intLabelWidth set in SelectField, so the list opens
			// over the text part of the field, beside its label.
			this.sltBox.Location = new Point(this.mtxtSelecting.Left + 130, this.mtxtSelecting.Top);
			this.sltBox.Visible = true;
			// Keeps the list drawn above the fields and buttons it overlaps.
			this.sltBox.BringToFront();
		}

		private void sltBox_VisibleChanged(object sender, EventArgs e)
		{
			// The choice is taken when the list hides. An empty strSelectCellValue leaves the
			// field as it was.
			if (!this.sltBox.Visible && this.sltBox.strSelectCellValue != "")
				this.mtxtSelecting.strText = this.sltBox.strSelectCellValue;
		}

		/// <summary>
		/// Export and CSV open PortDialogBox in export mode, CSV with csvstate "OK"; import in
		/// import mode.
		/// </summary>
		private void PortButton_Click(object sender, EventArgs e)
		{
			if (sender == this.btnImport)
			{
				PortDialogBox.MessageBox(enumDialogFormat.import);
				// The flag is set whatever PortDialogBox returns, so the caller reads the patient
				// list again after any visit to the import dialog.
				this.bolImported = true;
				return;
			}
			// csvstate is shared static state read on the export path: "OK" selects CSV output.
			// Resetting it to "" afterwards stops a later plain export from inheriting CSV mode.
			DialogManager.csvstate = (sender == this.btnCSV) ? "OK" : "";
			PortDialogBox.MessageBox(enumDialogFormat.Vallerix);
			DialogManager.csvstate = "";
		}

		private void SetArgumentsToUI()
		{
			this.txtDF.strText = Argument.gSettingsSetting.DateFormat;
			this.txtTF.strText = Argument.gSettingsSetting.TimeFormat;
			// SearchBy is stored as "ID" or "Name" but shown as a label text. Any stored value
			// other than "ID" shows the name label. SetUIToArguments maps back the same way: the
			// ID label gives "ID" and anything else gives "Name".
			this.txtSF.strText = (Argument.gSettingsSetting.SearchBy == "ID") ? globalDefinition.Main_ID : globalDefinition.Setting_lblSearchBy;
			this.srltxtInf.strText = Argument.gPhysician.Inf;
		}

		public void SetUIToArguments()
		{
			Argument.gSettingsSetting.DateFormat = this.txtDF.strText;
			Argument.gSettingsSetting.TimeFormat = this.txtTF.strText;
			Argument.gSettingsSetting.SearchBy = (this.txtSF.strText == globalDefinition.Main_ID) ? "ID" : "Name";
			Argument.gPhysician.Inf = this.srltxtInf.strText;
		}

		/// <summary>
		/// Opens the dialog; Yes stores the settings in the data file. Returns whether the patient
		/// list must be read again after an import.
		/// </summary>
		public static bool MessageBox()
		{
			SettingDialogBox f = new SettingDialogBox();
			f.TopMost = false;
			// An import may have changed the data even when the dialog then closes without Yes.
			// The return value therefore reports the import whether or not the settings were
			// saved.
			if (f.ShowDialog() == DialogResult.Yes)
			{
				f.SetUIToArguments();
				DialogManager.SaveSettings();
			}
			return f.bolImported;
		}
	}
}
