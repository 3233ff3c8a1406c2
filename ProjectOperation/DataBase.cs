/*
 * Keeps the application's data in one static DataSet that is loaded from, and saved as, a single
 * XML file with an inline schema. Building the static DataManager instance runs the start-up path.
 * It first fills the sample values into the shared Argument objects and then reads the file. A
 * missing file leads to seven empty tables being built by the Create methods, saved, and filled
 * with a sample patient, readings, comments and settings. A file whose Patient or MeasureRec
 * tables lack newer columns is upgraded in place, and every write saves the whole DataSet over the
 * file.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace vallerix.AA3_0.ProjectOperation
{


	public class DataBase
	{
		/// <summary>
		/// When PEAKFLOW_DATA is set it is used as given and the file name is appended by plain
		/// concatenation, so the value needs a trailing backslash: D:\Data gives D:\DataAsthma
		/// Analyser3.0.xml.
		/// </summary>
		public static string DBFileFolder = Environment.GetEnvironmentVariable("PEAKFLOW_DATA") ?? @"C:\Vallerix\AA Russian\";
		/// <summary>
		/// Computed once when the type is initialised; assigning DBFileFolder later does not change
		/// this path.
		/// </summary>
		public static string DBFilePath = DataBase.DBFileFolder + "Asthma Analyser3.0.xml";
		/// <summary>
		/// The one DataSet every method here works on; tables are looked up in it by name, so
		/// renaming a table changes which object those lookups return.
		/// </summary>
		public static DataSet gDS = new DataSet("AA3_0");
		/// <summary>
		/// Static initialisers run in textual order, so this must stay below gDS and the two paths:
		/// the constructor reads the file into gDS as soon as the type is first used.
		/// </summary>
		public static DataBase DataManager = new DataBase();
		/// <summary>
		/// Maps a FirmwareID integer to a patient ID of up to 30 characters; FirmwareID is the
		/// primary key, so adding a second row with the same FirmwareID throws a
		/// ConstraintException.
		/// </summary>
		public DataTable CreateIDSynopsis()
		{
			DataTable tb = new DataTable("IDSynopsis");
			tb.Columns.Add("FirmwareID");
			tb.Columns["FirmwareID"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["FirmwareID"].AllowDBNull = false;
			tb.Columns["FirmwareID"].Unique = true;
			tb.Columns["FirmwareID"].DefaultValue = 0;
			tb.Columns.Add("ID");
			tb.Columns["ID"].DataType = System.Type.GetType("System.String");
			tb.Columns["ID"].AllowDBNull = false;
			tb.Columns["ID"].MaxLength = 30;
			tb.Columns["ID"].DefaultValue = "";
			DataColumn[] r = new DataColumn[1] { tb.Columns["FirmwareID"] };
			tb.PrimaryKey = r;
			return tb;
		}
		/// <summary>
		/// Builds the Patient table keyed on ID; a row that leaves a column unset gets the default
		/// shown here, such as RateH 80, RateL 60, Sex -1 or BestValueType Measure. A string longer
		/// than 30 characters set into ID throws an ArgumentException.
		/// </summary>
		public DataTable CreateTablePatient()
		{
			DataTable tb = new DataTable("Patient");
			tb.Columns.Add("ID");
			tb.Columns["ID"].DataType = System.Type.GetType("System.String");
			tb.Columns["ID"].AllowDBNull = false;
			tb.Columns["ID"].Unique = true;
			tb.Columns["ID"].MaxLength = 30;
			tb.Columns["ID"].DefaultValue = "";
			tb.Columns.Add("FamilyName");
			tb.Columns["FamilyName"].DataType = System.Type.GetType("System.String");
			tb.Columns["FamilyName"].DefaultValue = "";
			tb.Columns.Add("GivenNames");
			tb.Columns["GivenNames"].DataType = System.Type.GetType("System.String");
			tb.Columns["GivenNames"].DefaultValue = "";
			tb.Columns.Add("Address");
			tb.Columns["Address"].DataType = System.Type.GetType("System.String");
			tb.Columns["Address"].AllowDBNull = true;
			tb.Columns["Address"].DefaultValue = "";
			tb.Columns.Add("PhoneEmail");
			tb.Columns["PhoneEmail"].DataType = System.Type.GetType("System.String");
			tb.Columns["PhoneEmail"].AllowDBNull = true;
			tb.Columns["PhoneEmail"].DefaultValue = "";
			tb.Columns.Add("Birthday");
			tb.Columns["Birthday"].DataType = System.Type.GetType("System.DateTime");
			tb.Columns["Birthday"].AllowDBNull = true;
			tb.Columns["Birthday"].DefaultValue = null;
			tb.Columns.Add("Sex");
			tb.Columns["Sex"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["Sex"].AllowDBNull = false;
			// The -1 default differs from both values WriteSamplePatientData can store here, since
			// the bool from ReadBooleanOfSex is held by this Int32 column as 1 or 0.
			tb.Columns["Sex"].DefaultValue = -1;
			tb.Columns.Add("PatientNotes");
			tb.Columns["PatientNotes"].DataType = System.Type.GetType("System.String");
			tb.Columns["PatientNotes"].AllowDBNull = true;
			tb.Columns["PatientNotes"].DefaultValue = "";
			tb.Columns.Add("BestValueType");
			tb.Columns["BestValueType"].DataType = System.Type.GetType("System.String");
			tb.Columns["BestValueType"].AllowDBNull = false;
			tb.Columns["BestValueType"].DefaultValue = "Measure";
			tb.Columns.Add("BestValueTarget");
			tb.Columns["BestValueTarget"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["BestValueTarget"].AllowDBNull = false;
			tb.Columns["BestValueTarget"].DefaultValue = 0;
			tb.Columns.Add("RateH");
			tb.Columns["RateH"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["RateH"].AllowDBNull = false;
			tb.Columns["RateH"].DefaultValue = 80;
			tb.Columns.Add("RateL");
			tb.Columns["RateL"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["RateL"].AllowDBNull = false;
			tb.Columns["RateL"].DefaultValue = 60;
			tb.Columns.Add("ValueH");
			tb.Columns["ValueH"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["ValueH"].AllowDBNull = false;
			tb.Columns["ValueH"].DefaultValue = 0;
			tb.Columns.Add("ValueL");
			tb.Columns["ValueL"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["ValueL"].AllowDBNull = false;
			tb.Columns["ValueL"].DefaultValue = 0;
			// AddField uses Rows.Find on this key to look up the sample patient.
			DataColumn[] r = new DataColumn[1] { tb.Columns["ID"] };
			tb.PrimaryKey = r;
			return tb;
		}
		/// <summary>
		/// Upgrades a file whose Patient or MeasureRec tables lack the newer columns. The loaded
		/// tables are renamed to *_Old, fresh tables take the original names, the old rows are
		/// copied into them and the old tables emptied. The sample patient and readings are added
		/// when the file lacks them. An exception in here stops the start, so a half-upgraded
		/// file is neither used nor written.
		/// </summary>
		public void AddField()
		{
			// The rename frees the name Patient, because the table collection refuses a second
			// table of the same name; the table loaded from the file keeps its older column set
			// under Patient_Old.
			if (DataBase.gDS.Tables["Patient"].TableName == "Patient")
			{
				DataBase.gDS.Tables["Patient"].TableName = "Patient_Old";
			}
			// ImportRow copies each old row's values into the same-named columns of the fresh
			// table, and columns the old table lacked, such as ValueH and ValueL, take their
			// defaults from CreateTablePatient.
			DataBase.gDS.Tables.Add(this.CreateTablePatient());
			foreach (DataRow row in DataBase.gDS.Tables["Patient_Old"].Rows)
				DataBase.gDS.Tables["Patient"].ImportRow(row);
			// The old table stays in gDS with no rows, so the file written below keeps an empty
			// Patient_Old table next to the new Patient table.
			DataBase.gDS.Tables["Patient_Old"].Rows.Clear();

			// Same three steps for the readings: rename, build the new table, copy the rows
			// across.
			if (DataBase.gDS.Tables["MeasureRec"].TableName == "MeasureRec")
			{
				DataBase.gDS.Tables["MeasureRec"].TableName = "MeasureRec_Old";
			}
			// CreateTableMeasureRec reads gPatientSample.ID for its ID default, which
			// SampleDatabase has set before this method can run.
			DataBase.gDS.Tables.Add(this.CreateTableMeasureRec());
			foreach (DataRow row in DataBase.gDS.Tables["MeasureRec_Old"].Rows)
				DataBase.gDS.Tables["MeasureRec"].ImportRow(row);
			DataBase.gDS.Tables["MeasureRec_Old"].Rows.Clear();

			// Find works because the new Patient table has ID as its primary key; a file without
			// the sample patient gets that patient and its 28 readings, while a file that has it
			// gets neither.
			if (DataBase.gDS.Tables["Patient"].Rows.Find(Argument.gPatientSample.ID) == null)
			{
				this.WriteSamplePatientData();
				this.WriteSampleMeasureData();
			}
			// Saving here means the next start finds the newer columns in the stored schema and
			// does not come back to this method.
			DataBase.WriteIntoXml();

		}
		/// <summary>
		/// Readings are keyed on the pair (ID, MeasureID), so a MeasureID need only be unique for
		/// each patient. ID defaults to the sample patient's ID as it was when this method ran, so
		/// a row that never sets ID belongs to that patient.
		/// </summary>
		public DataTable CreateTableMeasureRec()
		{
			DataTable tb = new DataTable("MeasureRec");
			tb.Columns.Add("ID");
			tb.Columns["ID"].DataType = System.Type.GetType("System.String");
			tb.Columns["ID"].AllowDBNull = false;
			tb.Columns["ID"].MaxLength = 30;
			tb.Columns["ID"].DefaultValue = Argument.gPatientSample.ID;
			tb.Columns.Add("MeasureID");
			tb.Columns["MeasureID"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["MeasureID"].AllowDBNull = false;
			tb.Columns["MeasureID"].DefaultValue = 0;
			tb.Columns.Add("MeasureDate");
			tb.Columns["MeasureDate"].DataType = System.Type.GetType("System.DateTime");
			tb.Columns["MeasureDate"].DefaultValue = null;
			tb.Columns.Add("PEFValue");
			tb.Columns["PEFValue"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["PEFValue"].DefaultValue = 0;
			tb.Columns.Add("FEV1Value");
			tb.Columns["FEV1Value"].DataType = System.Type.GetType("System.Single");
			tb.Columns["FEV1Value"].DefaultValue = 0;
			tb.Columns.Add("Error");
			tb.Columns["Error"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["Error"].DefaultValue = 0;
			tb.Columns.Add("BestValue");
			tb.Columns["BestValue"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["BestValue"].DefaultValue = 0;
			DataColumn[] r = new DataColumn[2] { tb.Columns["ID"], tb.Columns["MeasureID"] };
			tb.PrimaryKey = r;
			return tb;
		}
		/// <summary>
		/// Comments are keyed on (ID, CommentID) and, like readings, default ID to the sample
		/// patient's ID; StartDate and EndDate may be left null.
		/// </summary>
		public DataTable CreateTableComment()
		{
			DataTable tb = new DataTable("Comment");
			tb.Columns.Add("ID");
			tb.Columns["ID"].DataType = System.Type.GetType("System.String");
			tb.Columns["ID"].AllowDBNull = false;
			tb.Columns["ID"].MaxLength = 30;
			tb.Columns["ID"].DefaultValue = Argument.gPatientSample.ID;
			tb.Columns.Add("CommentID");
			tb.Columns["CommentID"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["CommentID"].AllowDBNull = false;
			tb.Columns["CommentID"].DefaultValue = 0;
			tb.Columns.Add("Degree");
			tb.Columns["Degree"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["Degree"].DefaultValue = 0;
			tb.Columns.Add("StartDate");
			tb.Columns["StartDate"].AllowDBNull = true;
			tb.Columns["StartDate"].Unique = false;
			tb.Columns["StartDate"].DataType = System.Type.GetType("System.DateTime");
			tb.Columns.Add("EndDate");
			tb.Columns["EndDate"].AllowDBNull = true;
			tb.Columns["EndDate"].Unique = false;
			tb.Columns["EndDate"].DataType = System.Type.GetType("System.DateTime");
			tb.Columns.Add("Comment");
			tb.Columns["Comment"].DataType = System.Type.GetType("System.String");
			tb.Columns["Comment"].DefaultValue = "AAA";
			DataColumn[] r = new DataColumn[2] { tb.Columns["ID"], tb.Columns["CommentID"] };
			tb.PrimaryKey = r;
			return tb;
		}
		/// <summary>
		/// No primary key is set, so the log accepts any number of rows with the same ID and date.
		/// </summary>
		public DataTable CreateTableDataTransferLog()
		{
			DataTable tb = new DataTable("DataTransferLog");
			tb.Columns.Add("ID");
			tb.Columns["ID"].DataType = System.Type.GetType("System.String");
			tb.Columns["ID"].AllowDBNull = false;
			tb.Columns["ID"].MaxLength = 30;
			tb.Columns["ID"].DefaultValue = "";
			tb.Columns.Add("TransferDate");
			tb.Columns["TransferDate"].DataType = System.Type.GetType("System.DateTime");
			tb.Columns.Add("NumOfRecord");
			tb.Columns["NumOfRecord"].DataType = System.Type.GetType("System.Int32");
			tb.Columns["NumOfRecord"].DefaultValue = 0;
			return tb;
		}
		/// <summary>
		/// Each MaxLength equals the length of its default: dd.mm.yyyy is 10 characters, 24-hours
		/// is 8 and Name is 4, so setting a longer value throws.
		/// </summary>
		public DataTable CreateTableSettingsSetting()
		{
			DataTable tb = new DataTable("SettingsSetting");
			tb.Columns.Add("DateFormat");
			tb.Columns["DateFormat"].DataType = System.Type.GetType("System.String");
			tb.Columns["DateFormat"].AllowDBNull = false;
			tb.Columns["DateFormat"].MaxLength = 10;
			tb.Columns["DateFormat"].DefaultValue = "dd.mm.yyyy";
			tb.Columns.Add("TimeFormat");
			tb.Columns["TimeFormat"].DataType = System.Type.GetType("System.String");
			tb.Columns["TimeFormat"].AllowDBNull = false;
			tb.Columns["TimeFormat"].MaxLength = 8;
			tb.Columns["TimeFormat"].DefaultValue = "24-hours";
			tb.Columns.Add("SearchBy");
			tb.Columns["SearchBy"].DataType = System.Type.GetType("System.String");
			tb.Columns["SearchBy"].AllowDBNull = false;
			tb.Columns["SearchBy"].MaxLength = 4;
			tb.Columns["SearchBy"].DefaultValue = "Name";
			return tb;
		}

		/// <summary>
		/// One text field; this default separates lines with \n, while the sample row written by
		/// WriteSampleData uses the \r\n text built in SetSampleArgument.
		/// </summary>
		public DataTable CreateTablePhysicianInf()
		{
			DataTable tb = new DataTable("PhysicianInf");
			tb.Columns.Add("Inf");
			tb.Columns["Inf"].DataType = System.Type.GetType("System.String");
			tb.Columns["Inf"].AllowDBNull = false;
			tb.Columns["Inf"].DefaultValue = "Practitioner (Physician) \nPractice \nStreet address\nZip Code and City\nPhone\nE-mail";
			return tb;
		}
		/// <summary>
		/// Runs the full load-or-create path, so constructing a DataBase fills the shared gDS; any
		/// further instance runs the same path again against that same DataSet.
		/// </summary>
		public DataBase()
		{
			this.SampleDatabase();
		}
		/// <summary>
		/// Returns true on every path that returns; any exception other than FileNotFoundException
		/// leaves the method and stops construction.
		/// </summary>
		public bool SampleDatabase()
		{
			// Creating the folder first means a missing folder ends up as FileNotFoundException
			// below, the only case that builds a new file.
			if (Directory.Exists(DataBase.DBFileFolder) == false)
			{
				Directory.CreateDirectory(DataBase.DBFileFolder);
			}
			bool val = true;
			// Must run before any Create method, because MeasureRec and Comment take their ID
			// default from gPatientSample.ID.
			SetSampleArgument();
			try
			{
				// ReadSchema builds the tables from the schema stored in the file, so an older
				// file brings its own older column set rather than the one the Create methods
				// define.
				DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
				try
				{
					DataTable tb = DataBase.gDS.Tables["Patient"];
					DataTable tb2 = DataBase.gDS.Tables["MeasureRec"];
					// These rows are only probes and are never added. Indexing a column the loaded
					// table lacks throws, which sends control to AddField; the comparison result
					// changes nothing, because val is already true.
					DataRow r = tb.NewRow();
					DataRow r2 = tb2.NewRow();
					if (r["ValueH"].ToString() != "" || r["ValueL"].ToString() != "" || r2["BestValue"].ToString() != "")
					{
						val = true;
					}
				}
				catch
				{
					// Any exception in the probe lands here, not only a missing ValueH, ValueL or
					// BestValue column.
					AddField();
				}
			}
			catch (FileNotFoundException)
			{
				// The file is missing: all seven tables are created empty and saved to disk before
				// any sample row is written.
				DataBase.gDS.Tables.Add(this.CreateIDSynopsis());
				DataBase.gDS.Tables.Add(CreateTablePatient());
				DataBase.gDS.Tables.Add(CreateTableComment());
				DataBase.gDS.Tables.Add(CreateTableMeasureRec());
				DataBase.gDS.Tables.Add(CreateTableDataTransferLog());
				DataBase.gDS.Tables.Add(CreateTableSettingsSetting());
				DataBase.gDS.Tables.Add(CreateTablePhysicianInf());
				DataBase.WriteIntoXml();
				// The sample patient row goes in first, then its readings, and WriteSampleData
				// fills the five remaining tables; each of these methods saves the file on its
				// own.
				WriteSamplePatientData();
				WriteSampleMeasureData();
				WriteSampleData();
			}
			return val;
		}
		/// <summary>
		/// Fills the shared sample objects that the Write methods copy into rows; by itself it does
		/// not touch gDS.
		/// </summary>
		public void SetSampleArgument()
		{
			Argument.gIDSynopsisSample.FirmwareID = 0;
			Argument.gIDSynopsisSample.ID = "632003-452";

			Argument.gPatientSample.FamilyName = "ОБРАЗЕЦ ПРОФИЛЯ ПАЦИЕНТА (ФАМИЛИЯ)";
			Argument.gPatientSample.GivenName = "ОБРАЗЕЦ ПРОФИЛЯ ПАЦИЕНТА (ИМЯ)";
			// Matches gIDSynopsisSample.ID, so the synopsis row, patient row, readings, comments
			// and log entry all refer to one patient.
			Argument.gPatientSample.ID = "632003-452";
			Argument.gPatientSample.Address = "УЛИЦА, ДОМ, ГОРОД (АДРЕС ПАЦИЕНТА)";
			Argument.gPatientSample.Phone = "(ТЕЛЕФОН ПАЦИЕНТА), АДРЕС ЭЛЕКТРОННОЙ ПОЧТЫ ПАЦИЕНТА";
			Argument.gPatientSample.Birthday = new System.DateTime(1957, 12, 5);
			Argument.gPatientSample.Sex = "Мужской";
			Argument.gPatientSample.PatientNotes = "ВРЕДНЫЕ ПРИВЫЧКИ: (НАПРИМЕР) КУРЕНИЕ";

			// WriteSamplePatientData builds the stored Birthday from these three fields, not from
			// the Birthday property set above, so both must be changed together.
			Argument.gPatientSample.Birth_Day = 5;
			Argument.gPatientSample.Birth_Month = 12;
			Argument.gPatientSample.Birth_Year = 1957;
			Argument.gPatientSample.SelectedID = "none";
			Argument.gPatientSample.BestValueType = vallerix.AA3_0.ProjectOperation.enumBestValueType.Measure;
			Argument.gPatientSample.BestValueTarget = 0;
			// These equal the RateH and RateL defaults in CreateTablePatient, 80 and 60.
			Argument.gPatientSample.RateH = 80;
			Argument.gPatientSample.RateL = 60;
			Argument.gPatientSample.ValueH = 0;
			Argument.gPatientSample.ValueL = 0;

			Argument.gRankSettingSample.ListType = "Best";
			Argument.gRankSettingSample.RankType = "All";
			// The year is read once, so start and end both fall on the first day of the same
			// current year even if the clock crosses a year boundary.
			int intYear = System.DateTime.Now.Year;
			Argument.gRankSettingSample.StartDate = new System.DateTime(intYear, 1, 1);
			Argument.gRankSettingSample.Start_Year = Argument.gRankSettingSample.StartDate.Year;
			Argument.gRankSettingSample.Start_Month = 1;
			Argument.gRankSettingSample.Start_Day = 1;
			Argument.gRankSettingSample.EndDate = new System.DateTime(intYear, 1, 1);
			Argument.gRankSettingSample.End_Year = intYear;
			Argument.gRankSettingSample.End_Month = 1;
			Argument.gRankSettingSample.End_Day = 1;

			Argument.gVariateSetting.RateH = 30;
			Argument.gVariateSetting.RateL = 20;

			Argument.gTrafficSettingSample.RateH = 80;
			Argument.gTrafficSettingSample.RateL = 60;
			Argument.gTrafficSettingSample.ValueH = 0;
			Argument.gTrafficSettingSample.ValueL = 0;

			// Each value fits its SettingsSetting column's MaxLength exactly.
			Argument.gSettingsSettingSample.DateFormat = "dd.mm.yyyy";
			Argument.gSettingsSettingSample.TimeFormat = "24-hours";
			Argument.gSettingsSettingSample.SearchBy = "Name";

			

			// Joining with \r\n gives six lines of placeholder text in Inf.
			string strNewLine = "\r\n";
			string strPhysician = "Практикующий врач";
			strPhysician += strNewLine + "Отделение";
			strPhysician += strNewLine + "Улица";
			strPhysician += strNewLine + "Почтовый индекс, город";
			strPhysician += strNewLine + "Телефон";
			strPhysician += strNewLine + "Адрес email";
			Argument.gPhysicianSample.Inf = strPhysician;

		}



		/// <summary>
		/// Adds the single sample patient row and saves. Because ID is the primary key, Rows.Add
		/// throws a ConstraintException when a row with that ID is already present.
		/// </summary>
		public void WriteSamplePatientData()
		{
			DataTable tb = DataBase.gDS.Tables["Patient"];
			DataRow r = tb.NewRow();
			r["ID"] = Argument.gPatientSample.ID;
			r["FamilyName"] = Argument.gPatientSample.FamilyName;
			r["GivenNames"] = Argument.gPatientSample.GivenName;
			r["Address"] = Argument.gPatientSample.Address;
			r["PhoneEmail"] = Argument.gPatientSample.Phone;
			// The date comes from Birth_Year, Birth_Month and Birth_Day; an impossible combination
			// throws ArgumentOutOfRangeException.
			r["Birthday"] = new DateTime(Argument.gPatientSample.Birth_Year, Argument.gPatientSample.Birth_Month, Argument.gPatientSample.Birth_Day);
			r["Sex"] = DataBase.ReadBooleanOfSex(Argument.gPatientSample.Sex);
			r["PatientNotes"] = Argument.gPatientSample.PatientNotes;
			r["BestValueType"] = Argument.ReadStringOfBestValueType(Argument.gPatientSample.BestValueType);
			r["BestValueTarget"] = Argument.gPatientSample.BestValueTarget;
			r["RateH"] = Argument.gPatientSample.RateH;
			r["RateL"] = Argument.gPatientSample.RateL;
			r["ValueH"] = Argument.gPatientSample.ValueH;
			r["ValueL"] = Argument.gPatientSample.ValueL;

			tb.Rows.Add(r);
			DataBase.WriteIntoXml();
		}

		/// <summary>
		/// Adds 28 readings with MeasureID 0 to 27 and saves once at the end. Rows 0 to 18 and 27
		/// get the sample ID from the column default and the others set it by hand. All 28
		/// therefore share one ID, and their MeasureIDs must stay distinct to satisfy the (ID,
		/// MeasureID) key; Error and BestValue keep their default 0.
		/// </summary>
		public void WriteSampleMeasureData()
		{
			DataRow DR;

			DataTable tb = DataBase.gDS.Tables["MeasureRec"];

			DR = tb.NewRow();
			DR["MeasureID"] = 0;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 25, 8, 15, 0);
			DR["PEFValue"] = 240;
			DR["FEV1Value"] = 0.21;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 1;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 26, 8, 06, 0);
			DR["PEFValue"] = 245;
			DR["FEV1Value"] = 1.83;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 2;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 26, 19, 07, 0);
			DR["PEFValue"] = 238;
			DR["FEV1Value"] = 0.23;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 3;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 27, 09, 08, 0);
			DR["PEFValue"] = 240;
			DR["FEV1Value"] = 0.58;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 4;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 28, 07, 02, 0);
			DR["PEFValue"] = 238;
			DR["FEV1Value"] = 2.50;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 5;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 28, 16, 44, 0);
			DR["PEFValue"] = 240;
			DR["FEV1Value"] = 0.59;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 6;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 29, 6, 06, 0);
			DR["PEFValue"] = 250;
			DR["FEV1Value"] = 1.13;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 7;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 29, 18, 15, 0);
			DR["PEFValue"] = 230;
			DR["FEV1Value"] = 0.60;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 8;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 30, 8, 15, 0);
			DR["PEFValue"] = 225;
			DR["FEV1Value"] = 0.32;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 9;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 30, 19, 6, 0);
			DR["PEFValue"] = 230;
			DR["FEV1Value"] = 2.94;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 10;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 31, 9, 7, 0);
			DR["PEFValue"] = 250;
			DR["FEV1Value"] = 0.35;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 11;
			DR["MeasureDate"] = new System.DateTime(2003, 10, 31, 18, 1, 0);
			DR["PEFValue"] = 238;
			DR["FEV1Value"] = 0.63;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 12;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 1, 8, 2, 0);
			DR["PEFValue"] = 235;
			DR["FEV1Value"] = 2.72;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 13;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 1, 17, 44, 0);
			DR["PEFValue"] = 240;
			DR["FEV1Value"] = 0.64;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 14;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 2, 7, 6, 0);
			DR["PEFValue"] = 275;
			DR["FEV1Value"] = 0.41;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 15;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 2, 18, 15, 0);
			DR["PEFValue"] = 246;
			DR["FEV1Value"] = 1.09;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 16;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 3, 8, 15, 0);
			DR["PEFValue"] = 245;
			DR["FEV1Value"] = 0.43;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 17;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 3, 17, 6, 0);
			DR["PEFValue"] = 250;
			DR["FEV1Value"] = 0.67;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 18;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 4, 7, 07, 0);
			DR["PEFValue"] = 240;
			DR["FEV1Value"] = 1.91;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 19;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 4, 16, 08, 0);
			DR["PEFValue"] = 275;
			DR["FEV1Value"] = 0.68;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 20;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 5, 6, 01, 0);
			DR["PEFValue"] = 290;
			DR["FEV1Value"] = 0.48;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 21;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 5, 18, 02, 0);
			DR["PEFValue"] = 286;
			DR["FEV1Value"] = 0.77;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 22;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 6, 8, 44, 0);
			DR["PEFValue"] = 272;
			DR["FEV1Value"] = 1.61;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 23;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 6, 19, 06, 0);
			DR["PEFValue"] = 270;
			DR["FEV1Value"] = 0.52;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 24;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 7, 9, 15, 0);
			DR["PEFValue"] = 280;
			DR["FEV1Value"] = 0.76;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 25;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 7, 18, 15, 0);
			DR["PEFValue"] = 270;
			DR["FEV1Value"] = 1.29;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["MeasureID"] = 26;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 8, 9, 06, 0);
			DR["PEFValue"] = 267;
			DR["FEV1Value"] = 0.74;
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["MeasureID"] = 27;
			DR["MeasureDate"] = new System.DateTime(2003, 11, 8, 20, 7, 0);
			DR["PEFValue"] = 250;
			DR["FEV1Value"] = 1.19;
			tb.Rows.Add(DR);

			DataBase.WriteIntoXml();
			
		}

		/// <summary>
		/// Fills IDSynopsis, Comment, DataTransferLog, SettingsSetting and PhysicianInf with sample
		/// rows and saves the whole DataSet after each table, five writes in all.
		/// </summary>
		public void WriteSampleData()
		{
			DataTable tb = DataBase.gDS.Tables["IDSynopsis"];
			DataRow DR = tb.NewRow();
			// FirmwareID 0 maps to the sample patient's ID; this is the synopsis table's only
			// sample row.
			DR["FirmwareID"] = Argument.gIDSynopsisSample.FirmwareID;
			DR["ID"] = Argument.gIDSynopsisSample.ID;
			tb.Rows.Add(DR);
			DataBase.WriteIntoXml();

			tb = DataBase.gDS.Tables["Comment"];

			// Four comments follow, with CommentID and Degree both running from 0 to 3; the third
			// spans several days, the other three a single day each.
			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["CommentID"] = 0;
			DR["Degree"] = 0;
			DR["StartDate"] = new DateTime(2003, 10, 25);
			DR["EndDate"] = new DateTime(2003, 10, 25);
			DR["Comment"] = "";
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["CommentID"] = 1;
			DR["Degree"] = 1;
			DR["StartDate"] = new DateTime(2003, 10, 28);
			DR["EndDate"] = new DateTime(2003, 10, 28);
			DR["Comment"] = "";
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["CommentID"] = 2;
			DR["Degree"] = 2;
			DR["StartDate"] = new DateTime(2003, 10, 31);
			DR["EndDate"] = new DateTime(2003, 11, 02);
			DR["Comment"] = "";
			tb.Rows.Add(DR);

			DR = tb.NewRow();
			DR["ID"] = Argument.gPatientSample.ID;
			DR["CommentID"] = 3;
			DR["Degree"] = 3;
			DR["StartDate"] = new DateTime(2003, 11, 8);
			DR["EndDate"] = new DateTime(2003, 11, 8);
			DR["Comment"] = "";
			tb.Rows.Add(DR);
			DataBase.WriteIntoXml();

			tb = DataBase.gDS.Tables["DataTransferLog"];
			DR = tb.NewRow();
			// One log entry for the sample patient recording a transfer count of 1.
			DR["ID"] = Argument.gPatientSample.ID;
			DR["TransferDate"] = new DateTime(2003, 11, 8);
			DR["NumOfRecord"] = 1;
			tb.Rows.Add(DR);
			DataBase.WriteIntoXml();

			// The settings table gets its single row from gSettingsSettingSample.
			tb = DataBase.gDS.Tables["SettingsSetting"];
			DR = tb.NewRow();
			DR["DateFormat"] = Argument.gSettingsSettingSample.DateFormat;
			DR["TimeFormat"] = Argument.gSettingsSettingSample.TimeFormat;
			DR["SearchBy"] = Argument.gSettingsSettingSample.SearchBy;
			tb.Rows.Add(DR);
			DataBase.WriteIntoXml();


			tb = DataBase.gDS.Tables["PhysicianInf"];
			DR = tb.NewRow();
			// Stores the \r\n-separated text, replacing the \n default of the Inf column.
			DR["Inf"] = Argument.gPhysicianSample.Inf;
			tb.Rows.Add(DR);
			DataBase.WriteIntoXml();
			// dispose the datatable tb
			tb.Dispose();
		}

		/// <summary>
		/// Only "Мужской", in any letter case, returns true (code 1, as PatientManager stores it).
		/// Any other text returns false. A null argument throws NullReferenceException.
		/// </summary>
		public static bool ReadBooleanOfSex(string strSex)
		{
			bool val;
			// ToLower uses the current culture to fold the Cyrillic text before the exact
			// comparison.
			if (strSex.ToLower() == "мужской")
			{
				val = true;
			}
			else
			{
				val = false;
			}
			return val;
		}

		/// <summary>
		/// Writes every table in gDS, including any emptied *_Old tables, with an inline schema and
		/// replaces the file; it returns false on every call that completes.
		/// </summary>
		public static bool WriteIntoXml()
		{
			DataBase.gDS.WriteXml(DataBase.DBFilePath, XmlWriteMode.WriteSchema);
			return false;
		}
		/// <summary>
		/// With SaveDB false the application exits without writing, so changes made in gDS since
		/// the last WriteIntoXml are lost.
		/// </summary>
		public void Quit(bool SaveDB)
		{
			if (SaveDB)
			{
				DataBase.WriteIntoXml();
			}
			Application.Exit();
		}
	}
}
