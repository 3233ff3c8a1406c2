/*
 * Clicks through the main window's patient, graph, ranking, birth-date and quit actions, and
 * checks the data file and the window's state. Press and ChooseMenuCell call private handlers by
 * reflection and pump messages, so dialogs raised along the way are answered by TestData.Answer
 * and recorded in TestData.Dialogs. Patient reads a row back from the file on disk, so each check
 * sees what was saved, not the in-memory data set. Press and ChooseMenuCell are public and are
 * also used by the meter and settings tests.
 */
using System;
using System.Data;
using System.Linq;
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
	/// <summary>Each job of the main window, clicked through as a user does.</summary>
	public class StartTests
	{
		public static void Press(object panel, string button)
		{
			// The panel itself is passed as the sender, and the handler is found by the button's
			// name followed by "_Click".
			TestData.Call(panel, button + "_Click", panel, EventArgs.Empty);
			Application.DoEvents();
		}

		static DataRow Patient(string id)
		{
			// Returns null when no row has the ID, and throws if more than one row does.
			return TestData.OnDisk().Tables["Patient"].Select("ID = '" + id + "'").SingleOrDefault();
		}

		[Fact]
		public void NewPatientTypedInAndSavedStandsInTheFileAndTheListSelectedAndShown()
		{
			// A click on the first row, then on the sample patient: the row left is the one that
			// the new patient's row takes.
			MainForm form = TestData.Window("Абрамова");
			// List rows are 28 pixels high here, so y 14 and y 42 fall in the middle of the first
			// and second rows.
			TestData.Click(TestData.Get<ListRimBox>(TestData.List(form), "listRimBox"), 10, 14);
			TestData.Click(TestData.Get<ListRimBox>(TestData.List(form), "listRimBox"), 10, 28 + 14);
			Press(form.patientButtons, "BtnNew");
			Assert.Equal("", TestData.Box(form.patientPanel, "txtYear").strText);
			TestData.Box(form.patientPanel, "txtFamily").strText = "Петрова";
			TestData.Box(form.patientPanel, "txtGiven").strText = "Ольга";
			TestData.Box(form.patientPanel, "txtID").strText = "P-1";
			Press(form.southPanel, "BtnSave");
			Assert.Equal("Петрова", Patient("P-1")["FamilyName"]);
			patientSelectorPanel list = TestData.List(form);
			Assert.Equal("P-1", list.strSelectedItem);
			// Three items: the sample patient, the added one and the new one.
			Assert.Equal(3, list.intItems);
			Assert.Equal("Петрова", TestData.Box(form.patientPanel, "txtFamily").strText);
			Assert.Empty(TestData.Dialogs);
			form.Close();
		}

		[Fact]
		public void EditedPatientWhoseRowMovesIsSavedSelectedAndShown()
		{
			MainForm form = TestData.Window("Абрамова");
			TestData.Select(form, "Абр");
			TestData.Box(form.patientPanel, "txtFamily").strText = "Яковлева";
			TestData.Box(form.patientPanel, "txtID").strText = "Я-2";
			Press(form.southPanel, "BtnSave");
			Assert.Null(Patient("Абр"));
			Assert.Equal("Яковлева", Patient("Я-2")["FamilyName"]);
			Assert.Equal("Я-2", TestData.List(form).strSelectedItem);
			// The changed family name moves the row, and the assertion pins index 1 as its new
			// place.
			Assert.Equal(1, TestData.List(form).intSelectedIndex);
			Assert.Equal("Яковлева", TestData.Box(form.patientPanel, "txtFamily").strText);
			Assert.Equal("Я-2", Argument.gPatient.SelectedID);
			form.Close();
		}

		[Fact]
		public void DeletedPatientLeavesTheFileWithItsReadingsAfterTheUserConfirms()
		{
			MainForm form = TestData.Window("Абрамова");
			Argument.gPatient.SelectedID = "Абр";
			DataLayerTests.SaveReadings(300, 310);
			TestData.Select(form, "Абр");

			// The No answer must leave both the patient and its readings in the file.
			TestData.Answer = box => DialogResult.No;
			Press(form.patientButtons, "BtnDelete");
			Assert.NotNull(Patient("Абр"));

			TestData.Answer = box => DialogResult.Yes;
			Press(form.patientButtons, "BtnDelete");
			DataSet ds = TestData.OnDisk();
			Assert.Null(Patient("Абр"));
			Assert.Empty(ds.Tables["MeasureRec"].Select("ID = 'Абр'"));
			Assert.NotEmpty(ds.Tables["MeasureRec"].Select("ID = '632003-452'"));
			Assert.Equal(1, TestData.List(form).intItems);
			// Two dialogs, one for each press of Delete.
			Assert.Equal(2, TestData.Dialogs.Count);
			form.Close();
		}

		[Fact]
		public void GraphTabOpensOnlyForASavedPatientAndDrawsItsReadings()
		{
			MainForm form = TestData.Window();
			// No patient is selected yet, so the graph page must stay hidden.
			Press(form.northPanel, "BtnGraph");
			Assert.False(form.pnlGraph.Visible);

			TestData.Select(form, "632003-452");
			Press(form.northPanel, "BtnGraph");
			Assert.True(form.pnlGraph.Visible);
			Assert.False(form.pnlPatient.Visible);
			// The in-memory measure list must hold exactly the readings stored in the file for
			// this patient.
			Assert.Equal(TestData.OnDisk().Tables["MeasureRec"].Select("ID = '632003-452'").Length, MeasureManager.arryMeasures.Count);
			Assert.Equal("632003-452", TestData.Get<Label>(form.dataPanel, "lblPatientNo").Text);

			Press(form.northPanel, "Btnpatient");
			Assert.True(form.pnlPatient.Visible);
			form.Close();
		}

		/// <summary>A click on the cell of the graph page's menu.</summary>
		public static void ChooseMenuCell(MainForm form, int cell)
		{
			// The y value follows y = 8 + (cell − 1) × 20 + 9, so cell 1 gives 17 and cell 2 gives
			// 37. The move comes before the press at the same point.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 20, 8 + (cell - 1) * 20 + 9, 0);
			TestData.Call(form.sltMenu, "OnMouseMove", e);
			TestData.Call(form.sltMenu, "OnMouseDown", e);
			Application.DoEvents();
		}

		[Fact]
		public void ShowRankingListFillsTheRankingBox()
		{
			MainForm form = TestData.Window();
			TestData.Select(form, "632003-452");
			Press(form.northPanel, "BtnGraph");
			form.btnRank.PerformClick();
			Assert.True(form.sltMenu.Visible);
			ChooseMenuCell(form, 2);
			Assert.True(form.dataPanel.bolShowRankingInf);
			Label ranks = TestData.Get<Label>(TestData.Get<MeasureBox>(form.dataPanel, "measureBox"), "lblString");
			Assert.StartsWith("" + MeasureManager.GetMaxMeasureRecOfPEFValue(), ranks.Text.Trim());

			// Choosing the same cell a second time hides the ranking information again.
			form.btnRank.PerformClick();
			ChooseMenuCell(form, 2);
			Assert.False(form.dataPanel.bolShowRankingInf);
			form.Close();
		}

		[Fact]
		public void RankingFromAStartDatePickedInItsSettingsCoversTheDaysFromIt()
		{
			MainForm form = TestData.Window();
			TestData.Select(form, "632003-452");
			Press(form.northPanel, "BtnGraph");
			TestData.Answer = box =>
			{
				// Start-date mode with day 28 picked on screen, while the month stays as the
				// dialog shows it.
				TestData.Get<vallerix.AA3_0.Component.RadioButton>(box, "radStart").Checked = true;
				TestData.Pick(box, "txtDayS", 28);
				return DialogResult.Yes;
			};
			form.btnRank.PerformClick();
			ChooseMenuCell(form, 1);
			// The measure box shows the same start date in day-first dotted form.
			Assert.Equal(new DateTime(2003, 10, 28), Argument.gRankSetting.StartDate);
			Assert.Equal("28.10.2003", TestData.Get<MeasureBox>(form.dataPanel, "measureBox").strValueStart);

			// A day of 0 and a pasted month that is no number read as the first.
			TestData.Answer = box =>
			{
				TestData.Box(box, "txtDayS").strText = "0";
				TestData.Box(box, "txtMonthS").strText = "ab";
				return DialogResult.Yes;
			};
			form.btnRank.PerformClick();
			ChooseMenuCell(form, 1);
			Assert.Equal(new DateTime(2003, 1, 1), Argument.gRankSetting.StartDate);
			form.Close();
		}

		[Fact]
		public void BirthDatePartsThatMakeNoDateAreRefused()
		{
			MainForm form = TestData.Window("Абрамова");
			TestData.Select(form, "Абр");
			// Day 31 with month 4 is no date, and leaving the age field must bring up the invalid
			// message and clear the day.
			TestData.Box(form.patientPanel, "txtDay").strText = "31";
			TestData.Box(form.patientPanel, "txtMonth").strText = "4";
			TestData.Box(form.patientPanel, "txtYear").strText = "";
			TestData.Box(form.patientPanel, "txtAge").strText = "30";
			TestData.Call(form.patientPanel, "txtAge_Leave", form.patientPanel, EventArgs.Empty);
			Assert.EndsWith(globalDefinition.PatientPanel_Invalid, TestData.Dialogs.Last());
			Assert.Equal("", TestData.Box(form.patientPanel, "txtDay").strText);

			TestData.Box(form.patientPanel, "txtYear").strText = "2000";
			TestData.Box(form.patientPanel, "txtMonth").strText = "13";
			// With year 2000 and month 13, opening the day list must use the daySet1 format.
			TestData.Call(form.patientPanel, "txtDay_geventClickedButton", form.patientPanel, EventArgs.Empty);
			Assert.Equal(enumSelectBoxFormat.daySet1, TestData.Get<SelectBox>(form.patientPanel, "sltBox").SelectBoxFormat);
			form.Close();
		}

		[Fact]
		public void QuitOffersToSaveAnEditOnceAndWritesTheFileBackOnYesOnly()
		{
			MainForm form = TestData.Window("Абрамова");
			TestData.Select(form, "Абр");
			TestData.Box(form.patientPanel, "txtGiven").strText = "Мария";
			// The No answer must leave the file unchanged after a single save prompt.
			TestData.Answer = box => DialogResult.No;
			Press(form.southPanel, "BtnQuit");
			Assert.Single(TestData.Dialogs);
			Assert.Equal("Анна", Patient("Абр")["GivenNames"]);

			// Window resets Answer to Yes, so this second quit saves the edit.
			form = TestData.Window("Абрамова");
			TestData.Select(form, "Абр");
			TestData.Box(form.patientPanel, "txtGiven").strText = "Мария";
			Press(form.southPanel, "BtnQuit");
			Assert.Single(TestData.Dialogs);
			Assert.Equal("Мария", Patient("Абр")["GivenNames"]);
		}
	}
}
