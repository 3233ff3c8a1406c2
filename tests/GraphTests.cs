/*
 * UI tests on a real MainForm. They select patients, press north-panel buttons, and drive the
 * graph page's CommentBar and MeasureChart by calling their mouse handlers through TestData.Call
 * at pixel positions computed with GetXFromDate. Private fields such as mintGraduationDayW,
 * mstrMeasureInf and mbolShowVariantInf are read with TestData.Get, and comment edits are checked
 * in the written file through TestData.OnDisk.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.Forms;
using vallerix.AA3_0.ProjectOperation;
using Xunit;

namespace PeakFlow.Tests
{
	/// <summary>The graph page: comments, variation pillars and the PEF/FEV1 switch.</summary>
	public class GraphTests
	{
		static MeasurePanel Panel(MainForm form)
		{
			return TestData.Get<MeasurePanel>(form.dataPanel, "measurePanel");
		}

		/// <summary>
		/// DoEvents lets queued work from the handler run before the next event or assertion.
		/// </summary>
		static void Mouse(Control control, string handler, MouseButtons button, int x, int y)
		{
			TestData.Call(control, handler, new MouseEventArgs(button, 0, x, y, 0));
			Application.DoEvents();
		}

		/// <summary>
		/// Абрамова with an afternoon reading ten days ago, two days of readings nine and eight
		/// days ago (the second her last), and today's transfer log row.
		/// </summary>
		static MainForm WindowWithReadings()
		{
			MainForm form = TestData.Window("Абрамова");
			Argument.gPatient.SelectedID = "Абр";
			ArrayList list = new ArrayList();
			// The offsets in hours give: 10 days ago at 20:00; 9 days ago at 08:00 and 20:00; 8
			// days ago at 08:18 and 19:54. The PEF values are picked by list.Count, so they run
			// 410, 400, 430, 455, 478 in that order.
			foreach (double hours in new[] { -10 * 24 + 20, -9 * 24 + 8, -9 * 24 + 20, -8 * 24 + 8.3, -8 * 24 + 19.9 })
			{
				PFMProtocol.PFM_Measure_Rec rec = new PFMProtocol.PFM_Measure_Rec();
				rec.PFM_DT = DateTime.Today.AddHours(hours);
				rec.PEF_liter = new[] { 410, 400, 430, 455, 478 }[list.Count];
				list.Add(rec);
			}
			MeasureManager.SaveDatabase(list);
			// The transfer log gets today's row.
			TransferManager.ReadTransfers();
			TransferManager.SaveDatabase();
			return form;
		}

		[Fact]
		public void CommentKeepsItsTypedTextWhenItsEndDayIsDraggedOnAndAGripPressedInPlaceKeepsItsDay()
		{
			MainForm form = TestData.Window();
			TestData.Select(form, "632003-452");
			StartTests.Press(form.northPanel, "BtnGraph");
			CommentBar bar = TestData.Get<CommentBar>(Panel(form), "CommentBar");
			CommentBox box = TestData.Get<CommentBox>(form.dataPanel, "commentBox");
			// The day width in pixels. The x used here is the middle of 31 October 2003, and a
			// click there is expected to select comment 2.
			int day = TestData.Get<int>(bar, "mintGraduationDayW");
			int x = bar.GetXFromDate(new DateTime(2003, 10, 31)) + day / 2;
			Mouse(bar, "OnMouseDown", MouseButtons.Left, x, 2);
			Mouse(bar, "OnMouseUp", MouseButtons.Left, x, 2);
			Assert.Equal(2, box.intCommentID);

			box.strInf = "Ночной кашель";
			// KeyUp after setting strInf lets the box's handler take the text as if it had been
			// typed.
			TestData.Call(box, "txtThis_KeyUp", box, new KeyEventArgs(Keys.L));
			// Two pixels inside the right edge of 2 November grabs the end grip. Dragging by one
			// day width should set EndDate to 3 November while keeping the typed text, both in the
			// file and in the box.
			x = bar.GetXFromDate(new DateTime(2003, 11, 2)) + day - 2;
			Mouse(bar, "OnMouseDown", MouseButtons.Left, x, 2);
			Mouse(bar, "OnMouseMove", MouseButtons.Left, x + day, 2);
			Mouse(bar, "OnMouseUp", MouseButtons.Left, x + day, 2);
			DataRow row = TestData.OnDisk().Tables["Comment"].Select("ID = '632003-452' AND CommentID = 2").Single();
			Assert.Equal(new DateTime(2003, 11, 3), row["EndDate"]);
			Assert.Equal("Ночной кашель", row["Comment"]);
			Assert.Equal("Ночной кашель", box.strInf);

			// One pixel past the start of 31 October is the start grip. Pressing and releasing it
			// without a move must leave StartDate at 31 October.
			x = bar.GetXFromDate(new DateTime(2003, 10, 31)) + 1;
			Mouse(bar, "OnMouseDown", MouseButtons.Left, x, 2);
			Mouse(bar, "OnMouseUp", MouseButtons.Left, x, 2);
			row = TestData.OnDisk().Tables["Comment"].Select("ID = '632003-452' AND CommentID = 2").Single();
			Assert.Equal(new DateTime(2003, 10, 31), row["StartDate"]);
			form.Close();
		}

		[Fact]
		public void CommentBoxShowsTheSelectedPatientsLastCommentAndIsClearedForOneWithout()
		{
			MainForm form = TestData.Window("Абрамова");
			TestData.Select(form, "632003-452");
			StartTests.Press(form.northPanel, "BtnGraph");
			CommentBox box = TestData.Get<CommentBox>(form.dataPanel, "commentBox");
			// The sample patient's last comment has ID 3 and starts on 08.11.2003. Switching to
			// Абр, who has no comments, empties strValueStart.
			Assert.Equal(3, box.intCommentID);
			Assert.Equal("08.11.2003", box.strValueStart);

			StartTests.Press(form.northPanel, "Btnpatient");
			TestData.Select(form, "Абр");
			StartTests.Press(form.northPanel, "BtnGraph");
			Assert.Equal("", box.strValueStart);
			form.Close();
		}

		[Fact]
		public void VariationTipNamesAndStandsAtThePillarsOwnDayTheLastDayHasItsPillarAndAHalfDayNone()
		{
			MainForm form = WindowWithReadings();
			TestData.Select(form, "Абр");
			StartTests.Press(form.northPanel, "BtnGraph");
			form.dataPanel.bolVariatePillar = true;
			MeasureChart chart = TestData.Get<MeasureChart>(Panel(form), "measureChart");
			// The handlers take x as intChartLocationX + 1 plus GetXFromDate, so GetXFromDate
			// counts from the plot's left edge. Using the bottom pixel row keeps the pointer at
			// pillar height.
			int left = chart.intChartLocationX + 1;

			Mouse(chart, "OnMouseMove", MouseButtons.None, left + chart.GetXFromDate(DateTime.Today.AddDays(-9)), chart.Height - 1);
			// Nine days ago has a morning and an evening reading. The tip ends with that date and
			// its box stands at that day's x.
			Assert.EndsWith(DateTime.Today.AddDays(-9).ToString("dd.MM.yyyy"), TestData.Get<string>(chart, "mstrMeasureInf"));
			Assert.Equal(chart.GetXFromDate(DateTime.Today.AddDays(-9)), TestData.Get<int>(chart, "mintInfBoxX"));

			Mouse(chart, "OnMouseMove", MouseButtons.None, left + chart.GetXFromDate(DateTime.Today.AddDays(-8)), chart.Height - 1);
			// The last day has its pillar. The expected 4.93 matches (478 − 455) divided by the
			// mean 466.5, times 100.
			Assert.Equal("Variant  4.93 %\n" + DateTime.Today.AddDays(-8).ToString("dd.MM.yyyy"), TestData.Get<string>(chart, "mstrMeasureInf"));

			Mouse(chart, "OnMouseMove", MouseButtons.None, left + chart.GetXFromDate(DateTime.Today.AddDays(-10)), chart.Height - 1);
			// Ten days ago has only an afternoon reading, a half day, so no variation tip is
			// shown.
			Assert.False(TestData.Get<bool>(chart, "mbolShowVariantInf"));
			form.Close();
		}

		[Fact]
		public void CommentBarKeepsTheChartsFirstDayAcrossAPefFev1Switch()
		{
			MainForm form = WindowWithReadings();
			TestData.Select(form, "632003-452");
			StartTests.Press(form.northPanel, "BtnGraph");
			StartTests.Press(form.northPanel, "Btnpatient");
			TestData.Select(form, "Абр");
			StartTests.Press(form.northPanel, "BtnGraph");
			CommentBar bar = TestData.Get<CommentBar>(Panel(form), "CommentBar");
			MeasureChart chart = TestData.Get<MeasureChart>(Panel(form), "measureChart");
			// This is the bar's first day for Абр after coming from the sample patient. Two
			// ChangeMeasureStyle calls switch to FEV1 and back, and the first day must stay put,
			// with the chart placing that day at x = 0.
			DateTime first = bar.dtBarDayDisplayStart;

			form.dataPanel.ChangeMeasureStyle();
			form.dataPanel.ChangeMeasureStyle();
			Assert.Equal(first, bar.dtBarDayDisplayStart);
			Assert.Equal(0, chart.GetXFromDate(first));
			form.Close();
		}
	}
}
