/*
 * Builds the main window and routes its events. NorthPanel's tab change swaps the patient page and
 * the graph page, the patient and South buttons drive PatientPanel, dialogs and the meter, and the
 * graph buttons open a SelectBox whose choice is applied when it hides. Meter work starts once the
 * window is shown: PFMProtocol raises connect and disconnect events, and the shared
 * Argument.gProtocol.bolConnected flag turns each into one-time work. SetButtonState runs after
 * actions that may change the selected patient or the connection, because the send-ID and data
 * buttons need both.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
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
	/// The main window: NorthPanel's two tabs over the patient page and the graph page, and
	/// SouthPanel's buttons below; the panels are laid out from an 800-pixel design width.
	/// </summary>
	public class MainForm : Form
	{
		public NorthPanel northPanel;
		public SouthPanel southPanel;
		public ExtPicturePanel extPicturePanel;
		public System.Windows.Forms.Panel pnlPatient;
		public System.Windows.Forms.Panel pnlGraph;
		public patientButtonPanel patientButtons;
		public PatientPanel patientPanel;
		public DataPanel dataPanel;
		public Button btnRank;
		public Button btnVar;
		public Button btnTraffic;
		public Button btnData;
		public SelectBox sltMenu;
		/// <summary>
		/// Created when the window is shown and replaced by a new instance on each connect.
		/// </summary>
		public PFMProtocol protocol;
		/// <summary>
		/// A new bar is made for each transfer; it is removed and disposed when it finishes.
		/// </summary>
		public vallerix.AA3_0.Component.ProgressBar progressBar;
		/// <summary>
		/// Number of readings read in the last transfer, shown once the progress bar finishes.
		/// </summary>
		private int intTransferred;

		public MainForm()
		{
			InitializeComponent();
			// Disables send-ID and data from the start, since no meter is connected yet.
			this.SetButtonState();
		}

		private void InitializeComponent()
		{
			this.northPanel = new NorthPanel();
			this.southPanel = new SouthPanel();
			this.extPicturePanel = new ExtPicturePanel();
			this.pnlPatient = new System.Windows.Forms.Panel();
			this.pnlGraph = new System.Windows.Forms.Panel();
			this.patientButtons = new patientButtonPanel();
			this.patientPanel = new PatientPanel();
			this.dataPanel = new DataPanel();
			this.btnRank = new Button();
			this.btnVar = new Button();
			this.btnTraffic = new Button();
			this.btnData = new Button();
			this.sltMenu = new SelectBox();
			this.SuspendLayout();
			// 
			// northPanel
			// 
			this.northPanel.Dock = DockStyle.Top;
			this.northPanel.Height = 88;
			this.northPanel.geventTabPageChange += new EventHandler(this.northPanel_geventTabPageChange);
			// 
			// southPanel
			// 
			this.southPanel.Dock = DockStyle.Bottom;
			this.southPanel.Height = 114;
			this.southPanel.geventButtonClick += new EventHandler(this.southPanel_geventButtonClick);
			// 
			// extPicturePanel: the two-tone backdrop behind both pages
			// 
			this.extPicturePanel.Dock = DockStyle.Fill;
			this.extPicturePanel.intSplitLineTop = 84;
			this.extPicturePanel.Controls.Add(this.pnlPatient);
			this.extPicturePanel.Controls.Add(this.pnlGraph);
			this.pnlPatient.BringToFront();
			this.pnlGraph.BringToFront();
			// 
			// pnlPatient
			// 
			this.pnlPatient.BackColor = Color.Transparent;
			this.pnlPatient.Dock = DockStyle.Fill;
			this.pnlPatient.Controls.Add(this.patientPanel);
			this.pnlPatient.Controls.Add(this.patientButtons);
			this.patientButtons.Dock = DockStyle.Top;
			this.patientButtons.Height = 84;
			this.patientButtons.geventpatientModeChange += new vallerix.AA3_0.Container.Common.SelectEventHandler(this.patientButtons_geventpatientModeChange);
			this.patientPanel.Location = new Point(26, 84);
			this.patientPanel.Size = new Size(747, 300);
			this.patientPanel.geventSelectedItem += new EventHandler(this.patientPanel_ButtonState);
			this.patientPanel.ResetButtonState += new EventHandler(this.patientPanel_ButtonState);
			// 
			// pnlGraph: DataPanel with its row of four buttons and their menu
			// 
			this.pnlGraph.BackColor = Color.Transparent;
			this.pnlGraph.Dock = DockStyle.Fill;
			this.pnlGraph.Visible = false;
			this.pnlGraph.Controls.Add(this.sltMenu);
			this.pnlGraph.Controls.Add(this.dataPanel);
			this.pnlGraph.Controls.Add(this.btnRank);
			this.pnlGraph.Controls.Add(this.btnVar);
			this.pnlGraph.Controls.Add(this.btnTraffic);
			this.pnlGraph.Controls.Add(this.btnData);
			this.dataPanel.Location = new Point(26, 84);
			this.dataPanel.Size = new Size(747, 300);
			this.GraphButton(this.btnRank, globalDefinition.GraphBtn_Rank, 399);
			this.GraphButton(this.btnVar, globalDefinition.GraphBtn_Var, 500);
			this.GraphButton(this.btnTraffic, globalDefinition.GraphBtn_Traffic, 601);
			this.GraphButton(this.btnData, globalDefinition.GraphBtn_Data, 702);
			this.sltMenu.Visible = false;
			this.sltMenu.Font = Argument.Arial9N;
			this.sltMenu.VisibleChanged += new EventHandler(this.sltMenu_VisibleChanged);
			// 
			// MainForm
			// 
			this.ClientSize = new Size(800, 586);
			this.Controls.Add(this.extPicturePanel);
			this.Controls.Add(this.northPanel);
			this.Controls.Add(this.southPanel);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = globalDefinition.Title;
			this.Shown += new EventHandler(this.MainForm_Shown);
			this.ResumeLayout(false);
		}

		private void GraphButton(Button btn, string strText, int intLeft)
		{
			btn.BackColor = Color.FromArgb(156, 182, 214);
			btn.FlatStyle = FlatStyle.Flat;
			btn.Font = Argument.Arial9N;
			btn.ForeColor = Color.FromArgb(8, 97, 173);
			// Lefts 399, 500, 601 and 702 are 101 apart, leaving 5-pixel gaps between the 96-wide
			// buttons; the last one ends at 798, inside the 800-pixel client width.
			btn.Location = new Point(intLeft, 30);
			btn.Size = new Size(96, 40);
			btn.Text = strText;
			btn.Click += new EventHandler(this.GraphButton_Click);
		}

		#region Events
		private void northPanel_geventTabPageChange(object sender, EventArgs e)
		{
			if (this.northPanel.TabPageNo == vallerix.AA3_0.Container.Common.enumTabPage.graphPage)
			{
				// Runs while the patient page is still shown, before it is hidden.
				this.patientPanel.CheckEditWhenExit();
				Argument.gMainState.Inf = enumMainState.Chart;
				this.pnlPatient.Visible = false;
				this.pnlGraph.Visible = true;
				this.ChangePatientChartInf();
			}
			else
			{
				// Hiding a shown menu raises VisibleChanged, so MenuCommand runs with the menu's
				// current cell value.
				this.sltMenu.Visible = false;
				Argument.gMainState.Inf = enumMainState.Patient;
				this.pnlGraph.Visible = false;
				this.pnlPatient.Visible = true;
			}
		}

		/// <summary>
		/// 1 New, 2 Delete, 3 Send ID, 4 Data transfer.
		/// </summary>
		private void patientButtons_geventpatientModeChange(int intMode)
		{
			switch (intMode)
			{
				case 1:
					this.patientPanel.MainCommand = enumMainCommand.Newpatient;
					break;
				case 2:
					// With no patient selected, Delete does nothing but refresh the buttons.
					if (Argument.gPatient.SelectedID.Length == 0)
						break;
					if (DialogBox.MessageBox(globalDefinition.Main_DeleteID_Title, globalDefinition.Main_DeleteID_Content, enumDialogFormat.YesNo) == DialogResult.Yes)
					{
						Argument.genumMainCommand = enumMainCommand.DeletePatient;
						this.patientPanel.DeletePatient(true);
						Argument.ClearPatient();
					}
					break;
				case 3:
					this.SendID();
					break;
				case 4:
					this.DataTransfer();
					break;
			}
			// Runs for every mode, since delete, send and transfer can change the selection or the
			// meter state.
			this.SetButtonState();
		}

		/// <summary>
		/// DataPanel fills the comment box from the comment list as it finds it, before its chart
		/// reads the patient's comments: the list is read for the patient first.
		/// </summary>
		private void ChangePatientChartInf()
		{
			CommentManager.ReSetCommentManager();
			this.dataPanel.ChangePatientChartInf();
		}

		private void patientPanel_ButtonState(object sender, EventArgs e)
		{
			this.SetButtonState();
		}

		private void SetButtonState()
		{
			this.patientButtons.SetButtonState();
			// Example: a meter is connected but no patient is selected (SelectedID ""), so both
			// buttons are disabled.
			bool bolMeter = Argument.gProtocol.bolConnected && Argument.gPatient.SelectedID.Length > 0;
			this.patientButtons.bolBtnSendEnable = bolMeter;
			this.patientButtons.bolBtnDataEnable = bolMeter;
		}

		private void southPanel_geventButtonClick(object sender, EventArgs e)
		{
			switch (this.southPanel.TriggerButton)
			{
				case vallerix.AA3_0.Container.Common.enumSouthPanelButton.save:
					this.patientPanel.SaveDataBase();
					// A save can store a changed ID in Argument.gPatient.SelectedID, so the
					// buttons are refreshed afterwards.
					this.SetButtonState();
					break;
				case vallerix.AA3_0.Container.Common.enumSouthPanelButton.print:
					// Printing needs a selected patient first and an installed printer second;
					// only then is the preview opened.
					if (Argument.gPatient.SelectedID.Length == 0)
					{
						DialogBox.MessageBox(globalDefinition.Main_Print_Title, globalDefinition.Main_Print_Select, enumDialogFormat.OK);
					}
					else if (PrinterSettings.InstalledPrinters.Count == 0)
					{
						DialogBox.MessageBox(globalDefinition.Main_Print_Title, globalDefinition.Main_Add_Printer_1 + " " + globalDefinition.Main_Add_Printer_2, enumDialogFormat.OK);
					}
					else
					{
						PreviewPrintDialogBox.MessageBox();
					}
					break;
				case vallerix.AA3_0.Container.Common.enumSouthPanelButton.setting:
					SettingDialogBox.MessageBox();
					// The list is rebuilt after the dialog closes, whatever the user chose in it.
					this.ReloadPatient();
					break;
				case vallerix.AA3_0.Container.Common.enumSouthPanelButton.help:
					this.Help();
					break;
				case vallerix.AA3_0.Container.Common.enumSouthPanelButton.quit:
					this.Quit();
					break;
			}
		}

		/// <summary>
		/// Reads the patient list again and shows the selected patient anew, after a change of
		/// the settings or the data.
		/// </summary>
		public void ReloadPatient()
		{
			// The ID is taken before the list is rebuilt and is selected again in the new list; an
			// empty ID skips the reselection.
			string strID = Argument.gPatient.SelectedID;
			this.patientPanel.ImportToPatientSelectorArray();
			if (strID.Length > 0)
				this.patientPanel.InputIDthenSetSelectedIndex(strID);
			if (this.pnlGraph.Visible)
				this.ChangePatientChartInf();
			this.SetButtonState();
		}

		/// <summary>
		/// Opens the help file shipped beside the program with the system's viewer.
		/// </summary>
		public void Help()
		{
			// The file is looked for beside the program's base directory, not in the working
			// directory.
			string strHelp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.pdf");
			if (!File.Exists(strHelp))
			{
				DialogBox.MessageBox(globalDefinition.Main_HelpErr_Title, globalDefinition.Main_HelpErr_Content, enumDialogFormat.OK);
				return;
			}
			try
			{
				// Mono opens no document by itself: the desktop's opener is asked on Linux.
				if (Environment.OSVersion.Platform == PlatformID.Unix)
					Process.Start("xdg-open", "\"" + strHelp + "\"");
				else
					Process.Start(strHelp);
			}
			catch (Exception)
			{
				// Any failure to start a viewer ends here with the no-viewer message.
				DialogBox.MessageBox(globalDefinition.Main_Acrobat_No_Title, globalDefinition.Main_Acrobat_No_Content, enumDialogFormat.OK);
			}
		}

		public void Quit()
		{
			// Order: pending edits are handled, the boxes are reset, the meter is disconnected,
			// and then DataManager closes.
			this.patientPanel.CheckEditWhenExit();
			// After No the boxes still hold the edit; shown anew from the list, they hold none,
			// so PatientPanel.Dispose asks no second question while the program closes.
			this.patientPanel.ReSet();
			PFMDLL.PfmDisconnect();
			DataBase.DataManager.Quit(false);
		}

		/// <summary>
		/// Opens the menu of a graph button; each menu names the state it would change to.
		/// </summary>
		private void GraphButton_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			if (btn == this.btnRank)
				this.sltMenu.SelectBoxFormat = this.dataPanel.bolShowRankingInf ? enumSelectBoxFormat.hideRank : enumSelectBoxFormat.showRank;
			else if (btn == this.btnVar)
				this.sltMenu.SelectBoxFormat = this.dataPanel.bolVariatePillar ? enumSelectBoxFormat.hideVariate : enumSelectBoxFormat.showVariate;
			else if (btn == this.btnTraffic)
				this.sltMenu.SelectBoxFormat = this.dataPanel.bolTrafficLight ? enumSelectBoxFormat.hideTraffic : enumSelectBoxFormat.showTraffic;
			else
			{
				// The Data button opens no menu; it transfers at once.
				this.DataTransfer();
				return;
			}
			// The left edge is clamped to pnlGraph.Width - 200; for btnTraffic at 601 this takes
			// effect only when the panel is narrower than 801.
			this.sltMenu.Location = new Point(Math.Min(btn.Left, this.pnlGraph.Width - 200), btn.Bottom);
			this.sltMenu.Visible = true;
			this.sltMenu.BringToFront();
		}

		/// <summary>
		/// The menu hides itself on a click, with the chosen item's text, or when the mouse leaves.
		/// </summary>
		private void sltMenu_VisibleChanged(object sender, EventArgs e)
		{
			// Only hiding acts; showing the menu raises this event too and does nothing.
			if (!this.sltMenu.Visible)
			{
				this.MenuCommand(this.sltMenu.strSelectCellValue);
			}
		}

		public void MenuCommand(string strItem)
		{
			// Items are matched by their display text; text matching no item falls through every
			// branch and changes nothing.
			if (strItem == globalDefinition.SelectBox_Set_Parameters)
			{
				SetRankDialogBox.MessageBox();
				this.dataPanel.ReSetMeasureBox();
			}
			else if (strItem == globalDefinition.SelectBox_Show_Ranking_list || strItem == globalDefinition.SelectBox_Hide_Ranking_list)
				this.dataPanel.bolShowRankingInf = strItem == globalDefinition.SelectBox_Show_Ranking_list;
			else if (strItem == globalDefinition.SelectBox_Simple_Variate)
				SimpleVariateDialogBox.MessageBox();
			else if (strItem == globalDefinition.SelectBox_Set_Variate_pillar)
			{
				if (SetVariateDialogBox.MessageBox() == DialogResult.Yes)
					this.ChangePatientChartInf();
			}
			else if (strItem == globalDefinition.SelectBox_Set_Traffic_light)
			{
				if (SetTrafficDialogBox.MessageBox() == DialogResult.Yes)
					this.ReloadPatient();
			}
			else if (strItem == globalDefinition.SelectBox_Show_Variate_pillar || strItem == globalDefinition.SelectBox_Hide_Variate_pillar)
				this.dataPanel.bolVariatePillar = strItem == globalDefinition.SelectBox_Show_Variate_pillar;
			else if (strItem == globalDefinition.SelectBox_Show_Traffic_light || strItem == globalDefinition.SelectBox_Hide_Traffic_light)
				this.dataPanel.bolTrafficLight = strItem == globalDefinition.SelectBox_Show_Traffic_light;
		}
		#endregion

		#region Meter
		/// <summary>
		/// The meter is looked for once the window is up; both events are handled before the
		/// first tick.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Also called from protocol_DeviceConnected to make a fresh watcher after a meter
			// answers.
			this.protocol = new PFMProtocol();
			this.protocol.DeviceConnected += new EventHandler(this.protocol_DeviceConnected);
			this.protocol.DeviceDisconnected += new EventHandler(this.protocol_DeviceDisconnected);
		}

		/// <summary>
		/// PFMProtocol stops looking once a meter answers, so a new one keeps watching for the
		/// meter going away. The meter's ID selects its patient and the meter's clock is set.
		/// </summary>
		private void protocol_DeviceConnected(object sender, EventArgs e)
		{
			this.MainForm_Shown(sender, e);
			// A repeat connect event while already connected stops here, after only the watcher
			// has been renewed.
			if (Argument.gProtocol.bolConnected)
				return;
			// The flag is set before any dialog, so a repeat connect event returns at the check
			// above.
			Argument.gProtocol.bolConnected = true;
			int intFirmwareID = 0;
			PFMDLL.PfmReadID(ref intFirmwareID);
			Argument.gProtocol.intFirmWareID = intFirmwareID;
			this.SetButtonState();
			DialogBox.MessageBox(globalDefinition.Main_Device_Inf, globalDefinition.Main_AA_Connect_1 + intFirmwareID + globalDefinition.Main_AA_Connect_2, enumDialogFormat.OK);
			string strID = IDSynopsisManager.InputFirmwareIDReturnID(intFirmwareID);
			// An empty string means no patient has this meter ID; nothing is selected then.
			if (strID == "")
			{
				DialogBox.MessageBox(globalDefinition.Main_Device_Inf, globalDefinition.Main_PF_NO_ID, enumDialogFormat.OK);
			}
			else
			{
				this.patientPanel.InputIDthenSetSelectedIndex(strID);
				if (this.pnlGraph.Visible)
					this.ChangePatientChartInf();
			}
			if (DialogBox.MessageBox(globalDefinition.Main_Device_Inf, globalDefinition.Main_Sync_Time_Content, enumDialogFormat.YesNo) == DialogResult.Yes)
			{
				DateTime dtNow = DateTime.Now;
				PFMDLL.SystemTime time = new PFMDLL.SystemTime();
				time.wYear = (ushort)dtNow.Year;
				time.wMonth = (ushort)dtNow.Month;
				// DayOfWeek casts to 0 for Sunday through 6 for Saturday.
				time.wDayOfWeek = (ushort)dtNow.DayOfWeek;
				time.wDay = (ushort)dtNow.Day;
				time.wHour = (ushort)dtNow.Hour;
				time.wMinute = (ushort)dtNow.Minute;
				time.wSecond = (ushort)dtNow.Second;
				PFMDLL.PfmWriteTime(time);
			}
			// Held readings are offered for the meter's own patient, who is now selected.
			int intTotal = 0;
			PFMDLL.PfmData data = new PFMDLL.PfmData();
			// Short-circuit order: the meter memory is not read when no patient was found, and the
			// question is asked only when the read returns 1 and holds readings.
			if (strID != "" && PFMDLL.PfmReadMemory(ref intTotal, ref data) == 1 && intTotal > 0
				&& DialogBox.MessageBox(globalDefinition.Main_Has_Data_Title, globalDefinition.Main_Has_Data_Content, enumDialogFormat.YesNo) == DialogResult.Yes)
			{
				this.DataTransfer();
			}
		}

		/// <summary>
		/// Raised on every tick while no meter answers: the user is told once, when a connected
		/// meter goes away.
		/// </summary>
		private void protocol_DeviceDisconnected(object sender, EventArgs e)
		{
			if (!Argument.gProtocol.bolConnected)
				return;
			// The flag is cleared before the message, so the ticks that follow while no meter
			// answers return at the check above.
			Argument.gProtocol.bolConnected = false;
			this.SetButtonState();
			DialogBox.MessageBox(globalDefinition.Main_Disconnect_Title, globalDefinition.Main_Disconnect_Content, enumDialogFormat.OK);
		}

		/// <summary>
		/// Gives the selected patient a meter ID and writes it into the meter.
		/// </summary>
		public void SendID()
		{
			if (!Argument.gProtocol.bolConnected || Argument.gPatient.SelectedID.Length == 0)
				return;
			int intFirmwareID = IDSynopsisManager.DoSendIDAndReturnFirmwareID();
			// The new ID is kept and reported only when the meter accepts it (return 1); otherwise
			// nothing is shown.
			if (PFMDLL.PfmWriteID(intFirmwareID) == 1)
			{
				Argument.gProtocol.intFirmWareID = intFirmwareID;
				DialogBox.MessageBox(globalDefinition.Main_SendID_Title, globalDefinition.Main_SendID_Content_1 + Argument.gPatient.SelectedID + globalDefinition.Main_SendID_Content_2 + " "
					+ globalDefinition.Main_NewFirmwareID_Content_1 + intFirmwareID + globalDefinition.Main_NewFirmwareID_Content_2, enumDialogFormat.OK);
			}
		}

		/// <summary>
		/// Stores the meter's readings under the selected patient, with its best value as the user
		/// answers, and logs the transfer.
		/// </summary>
		public void DataTransfer()
		{
			if (!Argument.gProtocol.bolConnected || Argument.gPatient.SelectedID.Length == 0)
				return;
			int intTotal = 0;
			PFMDLL.PfmData data = new PFMDLL.PfmData();
			// Any return other than 1 leaves the meter and the database untouched.
			if (PFMDLL.PfmReadMemory(ref intTotal, ref data) != 1)
				return;
			ArrayList arryMeasures = new ArrayList();
			// Reading i comes from time[i], PEF[i] and FEV1[i]. With intTotal 0 the list stays
			// empty and the steps below still run.
			for (int i = 0; i < intTotal; i++)
			{
				PFMProtocol.PFM_Measure_Rec rec = new PFMProtocol.PFM_Measure_Rec();
				PFMDLL.SystemTime time = data.time[i];
				// A field out of range, such as month 0, makes the DateTime constructor throw
				// before anything is saved.
				rec.PFM_DT = new DateTime(time.wYear, time.wMonth, time.wDay, time.wHour, time.wMinute, time.wSecond);
				rec.PEF_liter = data.PEF[i];
				rec.FEV_liter = data.FEV1[i];
				arryMeasures.Add(rec);
			}
			int intBest = 0;
			PFMDLL.PfmReadBestValue(ref intBest);
			Argument.MeasureBestValue = intBest;
			Argument.CheckBestValue = "NoChange";
			// Example: stored best 400 and meter best 450; a Yes sets "Update". With equal values
			// no question is asked and "NoChange" stays.
			if (intBest != Argument.gPatient.MeasureBestValue && DialogBox.MessageBox(globalDefinition.Main_Warning, globalDefinition.Main_New_Best_1 + intBest
				+ globalDefinition.Main_New_Best_2 + globalDefinition.Main_New_Best_3, enumDialogFormat.YesNo) == DialogResult.Yes)
			{
				Argument.CheckBestValue = "Update";
			}
			MeasureManager.SaveDatabase(arryMeasures);
			// The meter is cleared only after SaveDatabase returns, so a failing save leaves the
			// readings on the meter.
			PFMDLL.PfmClearMemory();
			TransferManager.ReadTransfers();
			// The bar stores the transfer log and counts from where it stopped: one a transfer.
			this.intTransferred = intTotal;
			this.progressBar = new vallerix.AA3_0.Component.ProgressBar();
			// Centred in the 800x586 client: left (800-300)/2 = 250, top 586/2 = 293.
			this.progressBar.Bounds = new Rectangle((this.ClientSize.Width - 300) / 2, this.ClientSize.Height / 2, 300, 12);
			this.progressBar.geventAfterProgress += new EventHandler(this.progressBar_geventAfterProgress);
			this.Controls.Add(this.progressBar);
			this.progressBar.BringToFront();
			this.progressBar.TriggerProgress();
			this.patientPanel.dtLastTransferDate = DateTime.Now.Date;
			MeasureManager.ReadMeasuresRank();
			Argument.SetBestValue();
			if (this.pnlGraph.Visible)
				this.ChangePatientChartInf();
		}

		private void progressBar_geventAfterProgress(object sender, EventArgs e)
		{
			// The sender is the bar that finished; it is removed and disposed before the count is
			// reported.
			this.Controls.Remove((System.Windows.Forms.Control)sender);
			((System.Windows.Forms.Control)sender).Dispose();
			DialogBox.MessageBox(globalDefinition.GraphBtn_Data, globalDefinition.DataTransfer_content_1 + this.intTransferred + globalDefinition.DataTransfer_content_2, enumDialogFormat.OK);
		}
		#endregion
	}
}
