/*
 * Drives the main window through the sample patient list, row clicks and the print flow, and
 * checks the shared Argument state and the patient fields. Each test opens its own window and
 * closes it at the end.
 */
using System;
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
	/// <summary>The panels and dialogs as the main window joins them.</summary>
	public class WindowTests
	{
		/// <summary>A click on the arrow square of a FilletTextBox.</summary>
		public static void ClickArrow(FilletTextBox box)
		{
			// Adds 2 to the stored left and top offsets so that the click lands just inside the
			// arrow square.
			TestData.Click(box, TestData.Get<int>(box, "mintLeftButton") + 2, TestData.Get<int>(box, "mintStringTop") + 2);
		}

		[Fact]
		public void SamplePatientIsListedAndASearchByNameSelectsIt()
		{
			MainForm form = TestData.Window();
			patientSelectorPanel list = TestData.List(form);
			// Column 2 of the first detail row holds the patient ID.
			Assert.Equal(new[] { "632003-452" }, new[] { list.strArrayItemDetail[0, 2] });
			Assert.StartsWith(Argument.gPatientSample.FamilyName, list.strArrayItem[0]);

			list.strSearch = "образец";
			// Setting strSearch alone runs no search; the arrow click does.
			ClickArrow(TestData.Get<FilletTextBox>(list, "txtSearch"));
			Assert.Equal(0, list.intSelectedIndex);
			Assert.Equal("632003-452", Argument.gPatient.SelectedID);
			Assert.Equal(Argument.gPatientSample.FamilyName, TestData.Box(form.patientPanel, "txtFamily").strText);
			Assert.Equal("632003-452", TestData.Box(form.patientPanel, "txtID").strText);
			Assert.Equal("Мужской", TestData.Box(form.patientPanel, "txtSex").strText);
			form.Close();
		}
	

		[Fact]
		public void AClickOnAnotherRowSelectsItAndAClickOnTheSelectedRowRaisesNothing()
		{
			MainForm form = TestData.Window("Абрамова");
			patientSelectorPanel list = TestData.List(form);
			int raised = 0;
			list.geventSelectedItem += delegate { raised++; };
			ListRimBox rows = TestData.Get<ListRimBox>(list, "listRimBox");
			int before = list.intSelectedIndex;

			// The asserts show that y 42 maps to row 1 and that y 14 and 10 map to row 0.
			TestData.Click(rows, 10, 28 + 14);
			Assert.Equal(1, raised);
			Assert.Equal(1, list.intSelectedIndex);
			// intBeforeSelectedIndex keeps the index that was selected before the click.
			Assert.Equal(before, list.intBeforeSelectedIndex);
			Assert.Equal("632003-452", Argument.gPatient.SelectedID);

			TestData.Click(rows, 10, 14);
			Assert.Equal(2, raised);
			Assert.Equal(0, list.intSelectedIndex);
			Assert.Equal(1, list.intBeforeSelectedIndex);
			Assert.Equal("Абрамова", TestData.Box(form.patientPanel, "txtFamily").strText);

			// A click on the row that is already selected leaves the event count and the previous
			// index unchanged.
			TestData.Click(rows, 10, 10);
			Assert.Equal(2, raised);
			Assert.Equal(1, list.intBeforeSelectedIndex);
			form.Close();
		}

		[Fact]
		public void PrintAsksForAPatientFirstAndOnTheGraphPageOffersThePefAndFev1Reports()
		{
			MainForm form = TestData.Window();
			StartTests.Press(form.southPanel, "BtnPrint");
			// With no patient selected, print shows exactly one dialog, and its text ends with the
			// select prompt.
			Assert.EndsWith(globalDefinition.Main_Print_Select, Assert.Single(TestData.Dialogs));

			TestData.Select(form, "632003-452");
			StartTests.Press(form.northPanel, "BtnGraph");
			// The page that was opened last decides the greyed reports: none on the graph page,
			// PEF and FEV1 on the patient page.
			Assert.Equal("", PrintReportsDisabled());
			StartTests.Press(form.northPanel, "Btnpatient");
			Assert.Equal(globalDefinition.PrePrint_PEF + "," + globalDefinition.PrePrint_FEV1, PrintReportsDisabled());
			form.Close();
		}

		/// <summary>The reports that the print preview, as it loads, offers greyed out.</summary>
		static string PrintReportsDisabled()
		{
			using (PreviewPrintDialogBox box = new PreviewPrintDialogBox())
			{
				// Runs the load handler by name on a dialog that is never shown; the using block
				// disposes it.
				TestData.Call(box, "PreviewPrintDialogBox_Load", box, EventArgs.Empty);
				return TestData.Get<SelectBox>(box, "sltBox").strDisableItems;
			}
		}
	}
}
