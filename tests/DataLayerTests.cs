/*
 * End-to-end tests of the XML data layer, driven through the managers' static methods and the
 * shared Argument state the way the UI drives them. Each test starts from TestData.Fresh and
 * checks the written file through TestData.OnDisk. They cover creating a missing file with the
 * sample patient and upgrading an old file, and carrying a patient's rename and delete through
 * every table that holds its ID. They also cover the numbering and ranking of readings, comment
 * insert, update and delete, and the export, CSV and import of one patient. Because the helpers
 * set globals before each SaveDatabase call, the order of the calls matters.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using vallerix.AA3_0.ProjectOperation;
using Xunit;

namespace PeakFlow.Tests
{
	public class DataLayerTests
	{
		/// <summary>
		/// With Newpatient and an empty selectedID this adds a row; with Selected and the old ID it
		/// rewrites that patient's row under the new id. Sex is passed as its label, and the rename
		/// test expects it stored as code 0.
		/// </summary>
		static void SavePatient(string id, string family, enumMainCommand command, string selectedID)
		{
			Argument.gPatient.ID = id;
			Argument.gPatient.SelectedID = selectedID;
			Argument.gPatient.FamilyName = family;
			Argument.gPatient.GivenName = "Иван";
			Argument.gPatient.Address = "";
			Argument.gPatient.Phone = "";
			Argument.gPatient.Birthday = new DateTime(1980, 3, 4);
			Argument.gPatient.Sex = "Женский";
			Argument.gPatient.PatientNotes = "";
			Argument.genumMainCommand = command;
			PatientManager.SaveDatabase();
			// After the save the new id becomes the selected one, and the tests then read readings
			// and comments back under that ID.
			Argument.gPatient.SelectedID = id;
		}

		/// <summary>
		/// Makes one reading per value on consecutive days from 1 December 2026 at 08:05, each with
		/// FEV 2.5. For example, SaveReadings(330, 340) gives 330 on 1 December and 340 on 2
		/// December.
		/// </summary>
		public static void SaveReadings(params int[] pefs)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < pefs.Length; i++)
			{
				PFMProtocol.PFM_Measure_Rec rec = new PFMProtocol.PFM_Measure_Rec();
				rec.PFM_DT = new DateTime(2026, 12, 1 + i, 8, 5, 0);
				rec.PEF_liter = pefs[i];
				rec.FEV_liter = 2.5f;
				list.Add(rec);
			}
			MeasureManager.SaveDatabase(list);
		}

		static DataRow[] Rows(DataSet ds, string table, string id)
		{
			// The ID is quoted straight into the filter; the IDs used in these tests contain no
			// quote marks.
			return ds.Tables[table].Select("ID = '" + id + "'");
		}

		[Fact]
		public void MissingFileIsCreatedWithSampleDataAndOldFileIsUpgradedWithItsPatientsAndReadings()
		{
			TestData.Fresh();
			DataSet ds = TestData.OnDisk();
			// A fresh file holds exactly one patient, the sample 632003-452, together with its
			// readings and SearchBy "Name". Loading it also sets the global DateFormat.
			Assert.Single(ds.Tables["Patient"].Rows);
			Assert.Equal("632003-452", ds.Tables["Patient"].Rows[0]["ID"]);
			Assert.NotEmpty(Rows(ds, "MeasureRec", "632003-452"));
			Assert.Equal("Name", ds.Tables["SettingsSetting"].Rows[0]["SearchBy"]);
			Assert.Equal("dd.mm.yyyy", Argument.gSettingsSetting.DateFormat);

			SavePatient("U1", "Старов", enumMainCommand.Newpatient, "");
			SaveReadings(330, 340);
			// Dropping ValueH and BestValue and writing the file makes an older file layout.
			// Resetting gDS and calling SampleDatabase reloads it. The test expects both columns
			// back, a Patient_Old table present but empty, both patients kept, the sample's 28
			// readings, and U1's 330 and 340 in order.
			DataBase.gDS.Tables["Patient"].Columns.Remove("ValueH");
			DataBase.gDS.Tables["MeasureRec"].Columns.Remove("BestValue");
			DataBase.WriteIntoXml();
			DataBase.gDS = new DataSet("AA3_0");
			DataBase.DataManager.SampleDatabase();
			ds = TestData.OnDisk();
			Assert.True(ds.Tables["Patient"].Columns.Contains("ValueH"));
			Assert.True(ds.Tables["MeasureRec"].Columns.Contains("BestValue"));
			Assert.Empty(ds.Tables["Patient_Old"].Rows);
			Assert.Equal(new[] { "632003-452", "U1" }, ds.Tables["Patient"].Select("", "ID ASC").Select(r => (string)r["ID"]).ToArray());
			Assert.Equal("Старов", Rows(ds, "Patient", "U1")[0]["FamilyName"]);
			Assert.Equal(28, Rows(ds, "MeasureRec", "632003-452").Length);
			Assert.Equal(new[] { 330, 340 }, ds.Tables["MeasureRec"].Select("ID = 'U1'", "MeasureID ASC").Select(r => (int)r["PEFValue"]).ToArray());
		}

		[Fact]
		public void PatientIsSavedEditedWithItsRowsAndDeletedWithThem()
		{
			TestData.Fresh();
			SavePatient("P1", "Петров", enumMainCommand.Newpatient, "");
			SaveReadings(300, 310);
			// A BestValue of 470 on both readings lets the rename check that values other than the
			// ID travel with the rows.
			foreach (DataRow reading in Rows(DataBase.gDS, "MeasureRec", "P1"))
				reading["BestValue"] = 470;
			DataBase.WriteIntoXml();
			// Together with the IDSynopsis and transfer rows below, this gives P1 a row in every
			// table, so the rename and the delete have something to move or remove in each one.
			// This patient is expected to get firmware ID 1.
			Argument.gCommentTemp.CommentID = CommentManager.NewCommentID();
			Argument.gCommentTemp.DayStart = new DateTime(2026, 12, 1);
			Argument.gCommentTemp.DayEnd = new DateTime(2026, 12, 2);
			CommentManager.SaveDatabase(enumSaveStyle.Insert);
			Assert.Equal(1, IDSynopsisManager.DoSendIDAndReturnFirmwareID());
			TransferManager.ReadTransfers();
			TransferManager.SaveDatabase();
			Assert.Equal(new[] { "632003-452", "P1" }, PatientManager.ReadPatient().OrderBy(x => x).ToArray());

			// The rename saves P2 over P1. SelectedID is then set back to the old ID P1 before
			// each manager's RevisePatientID, while gPatient.ID holds P2. Every table is revised
			// by its own manager, so all four calls are needed for the loop's checks to pass.
			SavePatient("P2", "Сидоров", enumMainCommand.Selected, "P1");
			Argument.gPatient.SelectedID = "P1";
			IDSynopsisManager.RevisePatientID(enumModifyAction.Update);
			CommentManager.RevisePatientID(enumModifyAction.Update);
			MeasureManager.RevisePatientID(enumModifyAction.Update);
			TransferManager.RevisePatientID(enumModifyAction.Update);
			DataSet ds = TestData.OnDisk();
			Assert.Empty(Rows(ds, "Patient", "P1"));
			Assert.Equal("Сидоров", Rows(ds, "Patient", "P2")[0]["FamilyName"]);
			Assert.Equal(0, (int)Rows(ds, "Patient", "P2")[0]["Sex"]);
			foreach (string table in new[] { "MeasureRec", "Comment", "IDSynopsis", "DataTransferLog" })
			{
				Assert.Empty(Rows(ds, table, "P1"));
				Assert.NotEmpty(Rows(ds, table, "P2"));
			}
			Assert.Equal(new object[] { 470, 470 }, Rows(ds, "MeasureRec", "P2").Select(r => r["BestValue"]).ToArray());
			// Firmware ID 1 now resolves to the new ID.
			Assert.Equal("P2", IDSynopsisManager.InputFirmwareIDReturnID(1));

			Argument.gPatient.SelectedID = "P2";
			// Delete follows the same pattern: SaveDatabase with DeletePatient removes the patient
			// row, and the Del revisions clear the other tables. The sample patient and its
			// readings must stay.
			Argument.genumMainCommand = enumMainCommand.DeletePatient;
			PatientManager.SaveDatabase();
			IDSynopsisManager.RevisePatientID(enumModifyAction.Del);
			CommentManager.RevisePatientID(enumModifyAction.Del);
			MeasureManager.RevisePatientID(enumModifyAction.Del);
			TransferManager.RevisePatientID(enumModifyAction.Del);
			ds = TestData.OnDisk();
			foreach (string table in new[] { "Patient", "MeasureRec", "Comment", "IDSynopsis", "DataTransferLog" })
			{
				Assert.Empty(Rows(ds, table, "P2"));
			}
			Assert.Single(ds.Tables["Patient"].Rows);
			Assert.NotEmpty(Rows(ds, "MeasureRec", "632003-452"));
		}

		[Fact]
		public void ReadingsGetNewMeasureIDsAndAreRankedAsTheSettingsSay()
		{
			TestData.Fresh();
			SavePatient("R1", "Рангов", enumMainCommand.Newpatient, "");
			SaveReadings(320, 450);
			// The second save continues the numbering, so the three readings get MeasureIDs 0, 1
			// and 2. Both 320 and 280 fall on 1 December and 450 on 2 December.
			SaveReadings(280);
			DataRow[] rows = TestData.OnDisk().Tables["MeasureRec"].Select("ID = 'R1'", "MeasureID ASC");
			Assert.Equal(new[] { 0, 1, 2 }, rows.Select(r => (int)r["MeasureID"]).ToArray());
			Assert.Equal(new[] { 320, 450, 280 }, rows.Select(r => (int)r["PEFValue"]).ToArray());

			// A PEF ranking over all days lists each line starting with the value and a space,
			// followed by the date in dd.MM.yyyy order. Best puts 450 first and 280 last; Lowest
			// puts 280 first.
			Argument.gMeasureStyle.Inf = enumMeasureStyle.PEF;
			Argument.gRankSetting.RankType = "All";
			Argument.gRankSetting.ListType = "Best";
			string[] best = MeasureManager.ExportMeasureRank();
			Assert.Equal(3, best.Length);
			Assert.StartsWith("450 ", best[0]);
			Assert.StartsWith("280 ", best[2]);
			Assert.Contains("02.12.2026", best[0]);
			Argument.gRankSetting.ListType = "Lowest";
			Assert.StartsWith("280 ", MeasureManager.ExportMeasureRank()[0]);

			// Starting from 2 December excludes both 1 December readings, leaving only 450.
			// Substring(0, 3) relies on three-digit values.
			Argument.gRankSetting.RankType = "Start";
			Argument.gRankSetting.StartDate = new DateTime(2026, 12, 2);
			Assert.Equal(new[] { 450 }, MeasureManager.ExportMeasureRank().Select(s => int.Parse(s.Substring(0, 3))).ToArray());
		}

		[Fact]
		public void CommentsAreInsertedUpdatedAndDeleted()
		{
			TestData.Fresh();
			SavePatient("C1", "Комментов", enumMainCommand.Newpatient, "");
			Argument.gCommentTemp.CommentID = CommentManager.NewCommentID();
			Argument.gCommentTemp.Degree = 2;
			Argument.gCommentTemp.DayStart = new DateTime(2026, 12, 1);
			Argument.gCommentTemp.DayEnd = new DateTime(2026, 12, 3);
			CommentManager.SaveDatabase(enumSaveStyle.Insert);
			// After one insert for C1, the next free comment ID is 1.
			Assert.Equal(1, CommentManager.NewCommentID());
			Argument.gCommentTemp.Inf = "кашель";
			// Update rewrites the comment held in gCommentTemp, so Degree 2 is kept alongside the
			// new text.
			CommentManager.SaveDatabase(enumSaveStyle.Update);
			ArrayList comments = CommentManager.ReadComments();
			Assert.Single(comments);
			Assert.Equal("кашель", ((CommentInf)comments[0]).Inf);
			Assert.Equal(2, ((CommentInf)comments[0]).Degree);

			CommentManager.SaveDatabase(enumSaveStyle.Delete);
			Assert.Empty(Rows(TestData.OnDisk(), "Comment", "C1"));
		}

		[Fact]
		public void ExportedPatientIsImportedWholeAndCsvListsReadingsInMeasureIDOrder()
		{
			TestData.Fresh();
			SavePatient("E1", "Экспортов", enumMainCommand.Newpatient, "");
			SaveReadings(400, 350, 420);
			DataRow patient = Rows(DataBase.gDS, "Patient", "E1")[0];
			// Rates written straight into the row let the test check that export and import carry
			// them.
			patient["RateH"] = 85;
			patient["RateL"] = 55;
			DataBase.WriteIntoXml();
			Argument.gCommentTemp.CommentID = 0;
			Argument.gCommentTemp.DayStart = new DateTime(2026, 12, 1);
			Argument.gCommentTemp.DayEnd = new DateTime(2026, 12, 1);
			CommentManager.SaveDatabase(enumSaveStyle.Insert);
			// A unique folder keeps the files of separate runs apart.
			string folder = TestData.Root + "export-" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(folder);
			PortManager.DataManager.ExportFile(folder, "E1");
			Argument.gSettingsSetting.TimeFormat = "24-hours";
			PortManager.DataManager.CSVFile(folder, "E1");

			string[] csv = File.ReadAllText(Path.Combine(folder, "E1.csv")).Split('\n');
			Assert.Equal("Фамилия,Экспортов", csv[0]);
			Assert.Equal("Идентификатор,E1", csv[2]);
			Assert.Equal("Дата,Время,PEF(л/мин.),FEV1(л.),", csv[9]);
			Assert.Equal(new[] { "2026/12/1,8:05 ,400,2.5", "2026/12/2,8:05 ,350,2.5", "2026/12/3,8:05 ,420,2.5" }, csv.Skip(10).Take(3).Select(l => l.Replace(',' + "2,5", ",2.5")).ToArray());

			// The data is made fresh and the patient cleared first, so E1 exists afterwards only
			// if the .datAA3XML file brings it back: its birthday, rates, readings in order and
			// its comment.
			TestData.Fresh();
			Argument.ClearPatient();
			PortManager.DataManager.Import(Path.Combine(folder, "E1.datAA3XML"), "E1.datAA3XML");
			DataSet ds = TestData.OnDisk();
			Assert.Equal("Экспортов", Rows(ds, "Patient", "E1")[0]["FamilyName"]);
			Assert.Equal(new DateTime(1980, 3, 4), Rows(ds, "Patient", "E1")[0]["Birthday"]);
			Assert.Equal(new object[] { 85, 55 }, new[] { Rows(ds, "Patient", "E1")[0]["RateH"], Rows(ds, "Patient", "E1")[0]["RateL"] });
			Assert.Equal(new[] { 400, 350, 420 }, ds.Tables["MeasureRec"].Select("ID = 'E1'", "MeasureID ASC").Select(r => (int)r["PEFValue"]).ToArray());
			Assert.Single(Rows(ds, "Comment", "E1"));
		}
	}
}
