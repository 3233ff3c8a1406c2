/*
 * Drives the main window's meter polling and transfer buttons against a meter state file that each
 * test writes as key and value lines, then reads back after the program has acted. The constructor
 * points PFM_METER_FILE at a file unique to the test, and Dispose clears the variable and the
 * shared connection flag. Tick and FinishBar call private timer handlers by reflection and then
 * pump messages. Any dialog this raises is answered by TestData's idle handler and recorded in
 * TestData.Dialogs, which Said searches.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Forms;
using vallerix.AA3_0.ProjectOperation;
using Xunit;

namespace PeakFlow.Tests
{
	/// <summary>The meter through the stand-in of its driver, its state file written here.</summary>
	public class MeterTests : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance keeps every test's meter file apart, since xUnit builds one
		/// instance per test.
		/// </summary>
		readonly string meter = TestData.Root + "meter-" + Guid.NewGuid().ToString("N") + ".txt";

		public MeterTests()
		{
			Environment.SetEnvironmentVariable("PFM_METER_FILE", meter);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PFM_METER_FILE", null);
			// Argument is static and shared by every test in the run, so a flag left set would let
			// the next test start out connected.
			Argument.gProtocol.bolConnected = false;
		}

		/// <summary>One tick of the program's meter polling.</summary>
		static void Tick(MainForm form)
		{
			TestData.Call(form.protocol, "timerDetectMeter_Tick", null, EventArgs.Empty);
			Application.DoEvents();
		}

		/// <summary>The transfer's progress bar run to its end, one tick at a time.</summary>
		static void FinishBar(MainForm form)
		{
			// The loop ends only once the bar has disposed itself, and each call advances it by
			// one tick.
			while (!form.progressBar.IsDisposed)
				TestData.Call(form.progressBar, "mtmrProgress_Tick", null, EventArgs.Empty);
			Application.DoEvents();
		}

		/// <summary>
		/// Two reading lines, each a timestamp, a PEF value and an FEV1 value, which the assertions
		/// read back as MeasureDate, PEFValue and FEV1Value.
		/// </summary>
		const string Readings = "reading 2026-12-01 08:00:00 420 3.10\nreading 2026-12-02 20:30:00 440 3.25\n";

		static bool Said(string text)
		{
			// Dialogs entries join type, title and label with ": ", so an entry "Box: Title: text"
			// matches Said("text").
			return TestData.Dialogs.Any(d => d.EndsWith(": " + text));
		}

		string Line(string key)
		{
			// Returns the text after the key and its space on the first matching line, so
			// "clock_offset 3600" gives "3600". It throws if the file or the key is absent.
			return File.ReadAllLines(meter).First(l => l.StartsWith(key + " ")).Substring(key.Length + 1);
		}

		[Fact]
		public void MeterHoldingAnIDConnectsSelectsItsPatientSetsItsClockAndIsMissedOnceWhenGone()
		{
			MainForm form = TestData.Window("Абрамова");
			// Stores firmware ID 5 for this patient while it is selected, then clears the
			// selection so that only the meter's ID can select it again.
			Argument.gPatient.SelectedID = "Абр";
			IDSynopsisManager.SaveDatabase(5);
			Argument.gPatient.SelectedID = "";
			// The meter's clock is off by 3600 seconds, and the later assertion expects the
			// program to bring the offset back to within five seconds.
			File.WriteAllText(meter, "id 5\nclock_offset 3600\n" + Readings);
			Tick(form);
			FinishBar(form);
			Assert.True(Said(globalDefinition.Main_Has_Data_Content));
			Assert.Equal(2, TestData.OnDisk().Tables["MeasureRec"].Select("ID = 'Абр'").Length);
			Assert.True(Argument.gProtocol.bolConnected);
			Assert.Equal("Абр", Argument.gPatient.SelectedID);
			Assert.Equal("Абр", TestData.List(form).strSelectedItem);
			Assert.InRange(int.Parse(Line("clock_offset")), -5, 5);
			Assert.True(Said(globalDefinition.Main_AA_Connect_1 + 5 + globalDefinition.Main_AA_Connect_2));

			// With the file gone the meter is absent, and two ticks must still raise exactly one
			// disconnect dialog.
			File.Delete(meter);
			Tick(form);
			Tick(form);
			Assert.False(Argument.gProtocol.bolConnected);
			Assert.Single(TestData.Dialogs.Where(d => d.EndsWith(globalDefinition.Main_Disconnect_Content)));

			// An ID that no stored patient holds gives the no-ID message and leaves the current
			// selection in place.
			File.WriteAllText(meter, "id 9\n");
			Tick(form);
			Assert.True(Said(globalDefinition.Main_PF_NO_ID));
			Assert.Equal("Абр", Argument.gPatient.SelectedID);
			form.Close();
		}

		[Fact]
		public void SendIDGivesANewPatientAMeterIDThatTheMeterThenHolds()
		{
			MainForm form = TestData.Window("Абрамова");
			// ID 0 is a meter that holds no patient ID. Sending assigns the next one, 1, while the
			// sample patient keeps FirmwareID 0.
			File.WriteAllText(meter, "id 0\n");
			Tick(form);
			TestData.Select(form, "Абр");
			StartTests.Press(form.patientButtons, "BtnSend");
			Assert.Equal("1", Line("id"));
			Assert.Equal("Абр", IDSynopsisManager.InputFirmwareIDReturnID(1));
			Assert.Equal("0", TestData.OnDisk().Tables["IDSynopsis"].Select("ID = '632003-452'")[0]["FirmwareID"].ToString());
			form.Close();
		}

		[Fact]
		public void DataTransferStoresTheReadingsOnceWithALogRowAfterTheBarAndAsksTheBestValueOnce()
		{
			MainForm form = TestData.Window("Абрамова", "Борисова");
			File.WriteAllText(meter, "id 0\nbest 430\n");
			Tick(form);
			// The readings are appended after the first tick, so only the data transfer meets
			// them.
			File.AppendAllText(meter, Readings);
			TestData.Select(form, "Абр");
			TestData.Answer = box => DialogResult.Yes;
			StartTests.Press(form.patientButtons, "BtnData");
			// The reading lines leave the file as soon as the button runs, but the count dialog
			// waits until the bar has finished.
			Assert.DoesNotContain("reading", File.ReadAllText(meter));
			Assert.False(Said(globalDefinition.DataTransfer_content_1 + 2 + globalDefinition.DataTransfer_content_2));
			FinishBar(form);
			DataSet ds = TestData.OnDisk();
			DataRow[] rows = ds.Tables["MeasureRec"].Select("ID = 'Абр'", "MeasureID ASC");
			Assert.Equal(new[] { 420, 440 }, rows.Select(r => (int)r["PEFValue"]).ToArray());
			Assert.Equal(new DateTime(2026, 12, 2, 20, 30, 0), rows[1]["MeasureDate"]);
			Assert.Equal(3.25f, (float)rows[1]["FEV1Value"]);
			// The Yes answer accepted the meter's best value, 430, on every stored row.
			Assert.All(rows, r => Assert.Equal(430, (int)r["BestValue"]));
			Assert.Single(ds.Tables["DataTransferLog"].Select("ID = 'Абр'"));
			Assert.True(Said(globalDefinition.DataTransfer_content_1 + 2 + globalDefinition.DataTransfer_content_2));

			// The second press finds no readings, so it adds no rows and raises a single dialog.
			TestData.Dialogs.Clear();
			StartTests.Press(form.patientButtons, "BtnData");
			FinishBar(form);
			Assert.Equal(2, TestData.OnDisk().Tables["MeasureRec"].Select("ID = 'Абр'").Length);
			Assert.Single(TestData.Dialogs);

			File.AppendAllText(meter, Readings);
			TestData.Select(form, "Бор");
			// Answering No to the best value stores 0 in BestValue for the other patient's rows.
			TestData.Answer = box => DialogResult.No;
			StartTests.Press(form.patientButtons, "BtnData");
			FinishBar(form);
			rows = TestData.OnDisk().Tables["MeasureRec"].Select("ID = 'Бор'");
			Assert.Equal(2, rows.Length);
			Assert.All(rows, r => Assert.Equal(0, (int)r["BestValue"]));
			form.Close();
		}

		[Fact]
		public void WithoutAMeterTheProgramRunsOnAndReportsNone()
		{
			MainForm form = TestData.Window("Абрамова");
			// Without a meter file the ticks leave the program disconnected, and both buttons then
			// do nothing: no dialog, no rows and no file created.
			Tick(form);
			Tick(form);
			Assert.False(Argument.gProtocol.bolConnected);
			TestData.Select(form, "Абр");
			StartTests.Press(form.patientButtons, "BtnData");
			StartTests.Press(form.patientButtons, "BtnSend");
			Assert.Empty(TestData.Dialogs);
			Assert.Empty(TestData.OnDisk().Tables["MeasureRec"].Select("ID = 'Абр'"));
			Assert.False(File.Exists(meter));
			form.Close();
		}
	}
}
