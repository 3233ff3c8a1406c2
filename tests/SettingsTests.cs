/*
 * Opens the settings, traffic-light, variate, help and import/export dialogs from the main window
 * and checks what they store. Each test first sets TestData.Answer. When TestData's idle handler
 * meets a modal dialog, this callback fills the dialog's fields, clicks its buttons and returns a
 * result. A result of None leaves the dialog to decide for itself whether to close. Results are
 * checked in the data file on disk, in the static Argument settings, or after a reload through
 * Program.Start.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Container;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.Forms;
using vallerix.AA3_0.ProjectOperation;
using Xunit;

namespace PeakFlow.Tests
{
	/// <summary>Settings, traffic light, variate pillar and help, as the main window opens them.</summary>
	public class SettingsTests
	{
		/// <summary>
		/// Opens the graph page, clicks the given menu button and then the menu cell, numbered from
		/// 1.
		/// </summary>
		static void GraphMenu(MainForm form, Button button, int cell)
		{
			StartTests.Press(form.northPanel, "BtnGraph");
			button.PerformClick();
			StartTests.ChooseMenuCell(form, cell);
		}

		[Fact]
		public void SettingsSavedComeBackAfterARestartAndChangeHowADateShows()
		{
			MainForm form = TestData.Window();
			TestData.Select(form, "632003-452");
			Assert.Equal("08.11.2003", TestData.Box(form.patientPanel, "txtLast").strLabel);
			// The callback fills the settings dialog's fields and answers Yes, so the label is
			// expected to switch from its day-first dotted form to a year-first one.
			TestData.Answer = box =>
			{
				TestData.Box(box, "txtDF").strText = globalDefinition.SelectBox_yyyy;
				TestData.Box(box, "txtTF").strText = globalDefinition.SelectBox_12_hours;
				TestData.Box(box, "txtSF").strText = globalDefinition.Main_ID;
				TestData.Get<ScrollTextBox>(box, "srltxtInf").strText = "Д-р Иванова\r\nПоликлиника 3";
				return DialogResult.Yes;
			};
			StartTests.Press(form.southPanel, "BtnSetting");
			Assert.Equal("2003.11.08", TestData.Box(form.patientPanel, "txtLast").strLabel);
			form.Close();

			// Rebuilding the data set and the settings object, then running Program.Start, reads
			// the settings back from disk the way a restart would.
			DataBase.gDS = new DataSet("AA3_0");
			DataBase.DataManager.SampleDatabase();
			Argument.gSettingsSetting = new SettingsSettingInf();
			Program.Start();
			Assert.Equal("yyyy.mm.dd", Argument.gSettingsSetting.DateFormat);
			Assert.Equal("ID", Argument.gSettingsSetting.SearchBy);
			Assert.Equal("12-hours", Argument.gSettingsSetting.TimeFormat);
			// Line endings are normalised so the stored text compares equal whether it comes back
			// with CRLF or LF alone.
			Assert.Equal("Д-р Иванова\r\nПоликлиника 3", Argument.gPhysician.Inf.Replace("\r", "").Replace("\n", "\r\n"));

			MainForm again = new MainForm();
			again.Show();
			patientSelectorPanel list = TestData.List(again);
			// With SearchBy set to ID, the prefix "632" must find the sample patient by its ID.
			list.strSearch = "632";
			WindowTests.ClickArrow(TestData.Get<FilletTextBox>(list, "txtSearch"));
			Assert.Equal("632003-452", list.strSelectedItem);
			again.Close();
		}

		[Fact]
		public void TrafficLightIsStoredWithThePatientAndABadPairOfRatesIsRefused()
		{
			MainForm form = TestData.Window("Абрамова");
			TestData.Select(form, "632003-452");
			GraphMenu(form, form.btnTraffic, 1);
			// With the default Yes answer, the sample patient raises exactly one dialog. Splitting
			// into at most three parts keeps any ": " inside the label text whole in part 2.
			Assert.Equal(globalDefinition.Main_Set_Traffic_Sample, TestData.Dialogs.Single().Split(new[] { ": " }, 3, StringSplitOptions.None)[2]);

			StartTests.Press(form.northPanel, "Btnpatient");
			TestData.Select(form, "Абр");
			// Three high and low pairs, taken two at a time by each opening of the traffic dialog.
			string[] rates = { "50", "60", "101", "60", "85", "60" };
			int attempt = 0;
			TestData.Answer = box =>
			{
				// Every other dialog, such as a refusal message, is answered Yes so that the
				// traffic dialog can open again.
				if (!(box is SetTrafficDialogBox))
					return DialogResult.Yes;
				TestData.Get<vallerix.AA3_0.Component.RadioButton>(box, "radSet").Checked = true;
				TestData.Box(box, "txtTarget").strText = "500";
				TestData.Box(box, "txtRateH").strText = rates[attempt++];
				TestData.Box(box, "txtRateL").strText = rates[attempt++];
				box.btnYes.PerformClick();
				// None is returned because OK has already been clicked, and the dialog decides
				// itself whether to close.
				return DialogResult.None;
			};
			GraphMenu(form, form.btnTraffic, 1);
			// A count of six means the dialog was filled three times. The failure messages show
			// that the first two pairs were refused, and the third pair was stored.
			Assert.Equal(6, attempt);
			Assert.Contains(TestData.Dialogs, d => d.EndsWith(globalDefinition.Main_Set_Traffic_failed_Content));
			Assert.Contains(TestData.Dialogs, d => d.EndsWith(globalDefinition.SetTraffic_Not_Allowed));
			DataRow patient = TestData.OnDisk().Tables["Patient"].Select("ID = 'Абр'").Single();
			// ValueH 425 and ValueL 300 are 85% and 60% of the target of 500, the stored rates.
			Assert.Equal(new object[] { 85, 60, 500, "Target", 425, 300, 0 }, new[] { patient["RateH"], patient["RateL"], patient["BestValueTarget"], patient["BestValueType"], patient["ValueH"], patient["ValueL"], patient["Sex"] });
			Assert.Equal(425, Argument.gTrafficSetting.ValueH);
			Assert.Equal("Абр", Argument.gPatient.SelectedID);
			form.Close();
		}

		[Fact]
		public void VariatePillarSettingChangesTheRatesTheChartUses()
		{
			MainForm form = TestData.Window();
			TestData.Select(form, "632003-452");
			// Two pairs are given: the first is refused with the larger-than message, and the
			// second, 45 and 15, is kept.
			string[] rates = { "10", "40", "45", "15" };
			int attempt = 0;
			TestData.Answer = box =>
			{
				if (!(box is SetVariateDialogBox))
					return DialogResult.Yes;
				TestData.Box(box, "txtRateH").strText = rates[attempt++];
				TestData.Box(box, "txtRateL").strText = rates[attempt++];
				box.btnYes.PerformClick();
				return DialogResult.None;
			};
			GraphMenu(form, form.btnVar, 1);
			Assert.Contains(TestData.Dialogs, d => d.EndsWith(globalDefinition.Setting_Large_Than_1 + " " + globalDefinition.Setting_Large_Than_2));
			Assert.Equal(45, Argument.gVariateSetting.RateH);
			Assert.Equal(15, Argument.gVariateSetting.RateL);
			form.Close();
		}

		[Fact]
		public void SimpleVariationIsWorkedOutOverTheDaysPickedFromItsListsAndIsNaWithoutMorningReadings()
		{
			MainForm form = TestData.Window();
			Argument.gPatient.SelectedID = "632003-452";
			// One evening reading is added for the sample patient, so the later range holds no
			// morning reading.
			PFMProtocol.PFM_Measure_Rec rec = new PFMProtocol.PFM_Measure_Rec();
			rec.PFM_DT = new DateTime(2003, 11, 20, 19, 0, 0);
			rec.PEF_liter = 300;
			MeasureManager.SaveDatabase(new System.Collections.ArrayList { rec });
			TestData.Select(form, "632003-452");
			string[] picked = null;
			string[] afternoon = null;
			TestData.Answer = box =>
			{
				if (!(box is SimpleVariateDialogBox))
					return DialogResult.Yes;
				TestData.Get<vallerix.AA3_0.Component.RadioButton>(box, "radBoth").Checked = true;
				TestData.Pick(box, "txtDayS", 1);
				TestData.Pick(box, "txtMonthS", 11);
				TestData.Pick(box, "txtDayE", 5);
				TestData.Get<RoundCornerButton>(box, "BtnPrint").PerformClick();
				// The fields and the result label are read while the dialog is still open, after
				// Print has worked out the variation.
				picked = new[] { TestData.Box(box, "txtDayS").strText, TestData.Box(box, "txtMonthS").strText, TestData.Box(box, "txtDayE").strText, TestData.Get<Label>(box, "lblSimpleVaraite").Text };
				// 20 to 31 November, a day that November lacks; the 20th has one afternoon reading.
				TestData.Box(box, "txtDayS").strText = "20";
				TestData.Box(box, "txtDayE").strText = "31";
				TestData.Get<RoundCornerButton>(box, "BtnPrint").PerformClick();
				// The end day is read back after Print. The test expects 31 to become 30 and the
				// result to be NA.
				afternoon = new[] { TestData.Box(box, "txtDayE").strText, TestData.Get<Label>(box, "lblSimpleVaraite").Text };
				return DialogResult.No;
			};
			GraphMenu(form, form.btnVar, 2);
			// The picked cells must land in the fields as 1, 11 and 5, with the variation shown to
			// two decimals.
			Assert.Equal(new[] { "1", "11", "5", " 19.58 %" }, picked);
			Assert.Equal(new[] { "30", " NA" }, afternoon);
			form.Close();
		}

		[Fact]
		public void HelpOpensTheShippedFileOrSaysThatNoViewerOpensIt()
		{
			// A folder unique to this test holds a script named xdg-open, which writes its first
			// argument to opened.txt.
			string bin = TestData.Root + "bin-" + Guid.NewGuid().ToString("N");
			string opened = bin + "/opened.txt";
			Directory.CreateDirectory(bin);
			File.WriteAllText(bin + "/xdg-open", "#!/bin/sh\necho \"$1\" > " + opened + "\n");
			TestData.Chmod(bin + "/xdg-open");
			string path = Environment.GetEnvironmentVariable("PATH");
			MainForm form = TestData.Window();
			try
			{
				// Putting the folder first in PATH makes the program's help viewer resolve to the
				// script.
				Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
				StartTests.Press(form.southPanel, "BtnHelp");
				// The viewer runs as a separate process, so the test polls for up to 50 × 100 ms,
				// five seconds, for its output.
				for (int i = 0; i < 50 && !File.Exists(opened); i++)
					Thread.Sleep(100);
				Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.pdf"), File.ReadAllText(opened).Trim());
				Assert.True(File.Exists(File.ReadAllText(opened).Trim()));
				Assert.Empty(TestData.Dialogs);

				File.Delete(bin + "/xdg-open");
				// With the script deleted and PATH holding only the empty folder, no viewer can be
				// found and the no-viewer message must appear.
				Environment.SetEnvironmentVariable("PATH", bin);
				StartTests.Press(form.southPanel, "BtnHelp");
				Assert.Contains(TestData.Dialogs, d => d.EndsWith(globalDefinition.Main_Acrobat_No_Content));
			}
			finally
			{
				// PATH is restored even when an assertion fails, because later tests in the run
				// share this process's environment.
				Environment.SetEnvironmentVariable("PATH", path);
			}
			form.Close();
		}
	

		/// <summary>Picks a row of PortDialogBox's folder list, after going to the folder.</summary>
		static void ChooseRow(DialogBox box, string folder, string name)
		{
			LowerFolderSelector selector = TestData.Get<LowerFolderSelector>(box, "lowerFolderSelector");
			// Setting the path first makes the folder box list that folder's entries.
			selector.strCurrentPath = folder;
			LowerFolderBox rows = TestData.Get<LowerFolderBox>(selector, "lowerFolderBox");
			string[,] items = TestData.Get<string[,]>(rows, "mstrArrayItem");
			// Column 0 of the item array holds the entry names, and First throws if the name is
			// not listed.
			int row = Enumerable.Range(0, items.GetLength(0)).First(i => items[i, 0] == name);
			// Rows are taken as 30 pixels high, and the click lands mid-row: row 2 gives y = 2 *
			// 30 + 15 = 75.
			TestData.Call(rows, "LowerFolderBox_MouseDown", rows, new MouseEventArgs(MouseButtons.Left, 1, 5, row * 30 + 15, 0));
		}

		/// <summary>
		/// Settings' export, import or CSV button; the port dialog picks the rows named, one a
		/// time, and is closed when none is left.
		/// </summary>
		static void Port(MainForm form, string button, string folder, params string[] rows)
		{
			// Each answer of the port dialog uses up the next row name, and once all are used the
			// dialog is closed with No.
			int next = 0;
			TestData.Answer = box =>
			{
				if (box is SettingDialogBox)
				{
					// The chosen export, import or CSV button opens the port dialog, and the
					// settings dialog itself then closes with No.
					TestData.Get<Button>(box, button).PerformClick();
					return DialogResult.No;
				}
				if (!(box is vallerix.AA3_0.Container.PortDialogBox))
					return DialogResult.Yes;
				if (next == rows.Length)
					return DialogResult.No;
				ChooseRow(box, folder, rows[next++]);
				// Import has its own button, while export and CSV confirm through the dialog's OK.
				if (button == "btnImport")
					TestData.Get<vallerix.AA3_0.Component.RoundCornerButton>(box, "btnImport").PerformClick();
				else
					box.btnYes.PerformClick();
				return DialogResult.None;
			};
			StartTests.Press(form.southPanel, "BtnSetting");
		}

		[Fact]
		public void ExportOfTwoPatientsComesBackWholeInAnEmptyFileAndCsvWritesTheCurrentPatient()
		{
			MainForm form = TestData.Window("Абрамова");
			Argument.gPatient.SelectedID = "Абр";
			DataLayerTests.SaveReadings(300, 310);
			string folder = TestData.Root + "port-" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(folder + "/out");
			Port(form, "btnExport", folder, "out");
			// Export writes one file per patient, named after its ID, for both the sample patient
			// and the added one.
			Assert.Equal(new[] { "632003-452.datAA3XML", "Абр.datAA3XML" }, Directory.GetFiles(folder + "/out").Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray());

			// New folder, pressed twice in the folder chosen in the upper list.
			TestData.Answer = box =>
			{
				if (box is SettingDialogBox)
				{
					TestData.Get<Button>(box, "btnExport").PerformClick();
					return DialogResult.No;
				}
				// The upper selector is moved to the test folder and its click handler is run, so
				// that the new-folder action works inside it.
				TestData.Get<UpperFolderSelector>(box, "upperFolderSelector").strCurrentPath = folder;
				TestData.Call(box, "upperFolderSelector_geventClickItem", box, EventArgs.Empty);
				// Two presses must give NewFolder and then NewFolder (2), next to the existing out
				// folder.
				TestData.Call(box, "mbmpFolder_Click", box, EventArgs.Empty);
				TestData.Call(box, "mbmpFolder_Click", box, EventArgs.Empty);
				return DialogResult.No;
			};
			StartTests.Press(form.southPanel, "BtnSetting");
			Assert.Equal(new[] { "NewFolder", "NewFolder (2)", "out" }, Directory.GetDirectories(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray());

			TestData.Select(form, "Абр");
			Port(form, "btnCSV", folder, "out");
			string[] csv = File.ReadAllLines(folder + "/out/Абр.csv");
			// A byte order mark may open the file, so it is trimmed before the first line is
			// compared.
			Assert.Equal("Фамилия,Абрамова", csv[0].TrimStart('\uFEFF'));
			// Lines from the eleventh on are readings, and their third column holds the PEF
			// values.
			Assert.Equal(new[] { "300", "310" }, csv.Skip(10).Select(l => l.Split(',')[2]).ToArray());

			// A fresh folder is made, then every table is emptied and written out, so the import
			// starts from an empty data file.
			TestData.Fresh();
			foreach (DataTable table in DataBase.gDS.Tables)
				table.Rows.Clear();
			DataBase.WriteIntoXml();
			Port(form, "btnImport", folder + "/out", "632003-452.datAA3XML", "Абр.datAA3XML");
			DataSet ds = TestData.OnDisk();
			Assert.Equal("Абрамова", ds.Tables["Patient"].Select("ID = 'Абр'").Single()["FamilyName"]);
			Assert.Equal(new[] { 300, 310 }, ds.Tables["MeasureRec"].Select("ID = 'Абр'", "MeasureID ASC").Select(r => (int)r["PEFValue"]).ToArray());
			// The sample patient's 28 readings come back from its export file next to the added
			// patient's two.
			Assert.Equal(28, ds.Tables["MeasureRec"].Select("ID = '632003-452'").Length);
			Assert.Equal(2, TestData.List(form).intItems);
			form.Close();
		}
	}
}
