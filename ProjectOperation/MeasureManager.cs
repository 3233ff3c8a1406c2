/*
 * Stores PEF and FEV1 measurements in the MeasureRec table and builds the lists the rest of the
 * program reads, filtered by Argument.gPatient.SelectedID. SaveDatabase and RevisePatientID reload
 * the XML file, change rows and write it back, while the readers work on gDS as it stands.
 * ReadMeasures fills marryMeasures in date order and records the first and last measurement dates.
 * ReadMeasuresRank fills marryMeasuresRank within the rank dates, sorted by value, and stores the
 * patient's best values. Both refill shared static lists and pass each row through the global
 * Argument.gMeasure, which ends up holding the last row read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using BelriDex;

namespace vallerix.AA3_0.ProjectOperation
{
    public class MeasureManager
    {
        /// <summary>
        /// Shared lists cleared and refilled by ReadMeasures and ReadMeasuresRank; the arry
        /// properties return these same instances.
        /// </summary>
        public static ArrayList marryMeasures = new ArrayList();
        public static ArrayList marryMeasuresRank = new ArrayList();

        public static ArrayList arryMeasures
        {
            get { return marryMeasures; }
        }

        public static ArrayList arryMeasuresRank
        {
            get { return marryMeasuresRank; }
        }

        /// <summary>
        /// Both hold 1/1/0001 when the patient has no measurements; HaveMeasures tests for that
        /// value.
        /// </summary>
        public static DateTime mdtMeasureDayStart;
        public static DateTime mdtMeasureDayEnd;

        public static DateTime dtMeasureDayStart
        {

            get { return mdtMeasureDayStart; }
            set { mdtMeasureDayStart = value; }
        }

        public static DateTime dtMeasureDayEnd
        {

            get { return mdtMeasureDayEnd; }
            set { mdtMeasureDayEnd = value; }
        }

        public MeasureManager() { }


        /// <summary>
        /// save firmware measure into databse
        /// </summary>
        /// <param name="arryFirmwareMeasure">measure record arryList From firmware</param>
        public static void SaveDatabase(ArrayList arryFirmwareMeasure)
        {
            ///convert log to measure
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable dtMeasureEntireRec = DataBase.gDS.Tables["MeasureRec"];

            // NewMeasureID sees the rows added earlier in this loop, so IDs keep increasing; for
            // example, with 0 and 1 stored, three new records get 2, 3 and 4.
            for (int i = 0; i < arryFirmwareMeasure.Count; i++)
            {
                // Every element must be a PFM_Measure_Rec, or the cast throws before anything is
                // written.
                PFMProtocol.PFM_Measure_Rec pfm_measure_rec = (PFMProtocol.PFM_Measure_Rec)arryFirmwareMeasure[i];

                DataRow drtMeasureRec = dtMeasureEntireRec.NewRow();
                drtMeasureRec["ID"] = Argument.gPatient.SelectedID;
                drtMeasureRec["MeasureID"] = NewMeasureID();
                drtMeasureRec["MeasureDate"] = pfm_measure_rec.PFM_DT;
                drtMeasureRec["PEFValue"] = pfm_measure_rec.PEF_liter;
                drtMeasureRec["FEV1Value"] = pfm_measure_rec.FEV_liter;

                // BestValue is written only when connected with "Update" requested, or when the
                // patient's best-value type is Measure and the setting is not "NoChange".
                if ((Argument.gProtocol.bolConnected && Argument.CheckBestValue == "Update") || (Argument.CheckBestValue != "NoChange" && Argument.gPatient.BestValueType == enumBestValueType.Measure))
                {
                    drtMeasureRec["BestValue"] = Argument.MeasureBestValue;
                }

                dtMeasureEntireRec.Rows.Add(drtMeasureRec);
            }

            DataBase.WriteIntoXml();
        }



        public static void RevisePatientID(enumModifyAction ModifyAction)
        {

            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);

            DataTable dtMeasureRec = DataBase.gDS.Tables["MeasureRec"];

            string strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";

            int intMeasureID = -1;

            DataRow[] drtSearchResult = dtMeasureRec.Select(strfilter);

            DataRow drtMeasureRec = dtMeasureRec.NewRow();

            if (drtSearchResult.GetLength(0) > 0)
            {
                for (int i = 0; i < drtSearchResult.GetLength(0); i++)
                {

                    // Every matching row is removed; for Update it is re-added with its MeasureID,
                    // date, PEF, FEV1 and BestValue kept.
                    intMeasureID = Convert.ToInt32(drtSearchResult[i]["MeasureID"]);
                    object objBestValue = drtSearchResult[i]["BestValue"];
                    Argument.gMeasure.DayMeasure = Convert.ToDateTime(drtSearchResult[i]["MeasureDate"]);
                    Argument.gMeasure.PEFValue = Convert.ToInt32(drtSearchResult[i]["PEFValue"]);
					Argument.gMeasure.FEV1Value = Convert.ToSingle(drtSearchResult[i]["FEV1Value"]);

                    // Removing through the Select() snapshot keeps the loop from skipping rows.
                    dtMeasureRec.Rows.Remove(drtSearchResult[i]);

                    if (ModifyAction == enumModifyAction.Update)
                    {
                        drtMeasureRec["ID"] = Argument.gPatient.ID;
                        drtMeasureRec["MeasureID"] = intMeasureID;
                        drtMeasureRec["MeasureDate"] = Argument.gMeasure.DayMeasure;
                        drtMeasureRec["PEFValue"] = Argument.gMeasure.PEFValue;
						drtMeasureRec["FEV1Value"] = Argument.gMeasure.FEV1Value;
                        drtMeasureRec["BestValue"] = objBestValue;
                        dtMeasureRec.Rows.Add(drtMeasureRec);
                        // A fresh row is needed because a DataRow can belong to the table only
                        // once.
                        drtMeasureRec = dtMeasureRec.NewRow();
                    }
                }

                DataBase.WriteIntoXml();
            }
        }

        public static ArrayList ReadMeasures()
        {
            // Starts false and turns true below only when some list entry has a positive FEV1.
            Argument.gbolHaveFEV1 = false;

            DataTable dtMeasureRec = DataBase.gDS.Tables["MeasureRec"];

            // Reset first, so they keep the 1/1/0001 value when no row matches.
            mdtMeasureDayStart = new DateTime(1, 1, 1);
            mdtMeasureDayEnd = new DateTime(1, 1, 1);

            string strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            string strSort = "MeasureDate ASC";

            DataRow[] drMeasureRec = dtMeasureRec.Select(strfilter, strSort);

            marryMeasures.Clear();

            int rowCount = drMeasureRec.GetLength(0);
            if (rowCount > 0)
            {
                mdtMeasureDayStart = Convert.ToDateTime(drMeasureRec[0]["MeasureDate"]);
                mdtMeasureDayEnd = Convert.ToDateTime(drMeasureRec[rowCount - 1]["MeasureDate"]);

                for (int i = 0; i < rowCount; i++)
                {
                    Argument.gMeasure.DayMeasure = Convert.ToDateTime(drMeasureRec[i]["MeasureDate"]);
                    Argument.gMeasure.PEFValue = Convert.ToInt32(drMeasureRec[i]["PEFValue"]);
					Argument.gMeasure.FEV1Value = Convert.ToSingle(drMeasureRec[i]["FEV1Value"]);

                    // The caps change only the list copies; the stored rows keep their values, so
                    // a PEF of 950 is listed as 900.
                    if (Argument.gMeasure.PEFValue > 900)
                    {
                        Argument.gMeasure.PEFValue = 900;
                    }

                    if (Argument.gMeasure.FEV1Value > 9.9f)
                    {
                        Argument.gMeasure.FEV1Value = 9.9f;
                    }
                                        
                    marryMeasures.Add(Argument.gMeasure);

					if (!Argument.gbolHaveFEV1 && Argument.gMeasure.FEV1Value > 0)
					{
						Argument.gbolHaveFEV1 = true;
					}
                }
            }
            return marryMeasures;

        }


        public static ArrayList ReadMeasuresRank()
        {
            DataTable dtMeasureRec = DataBase.gDS.Tables["MeasureRec"];

            string strFilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            // One day is added, so the "< end" tests below take in the whole of the end date.
            DateTime dtEndDate = Argument.gRankSetting.EndDate.AddDays(1);
            switch (Argument.gRankSetting.RankType)
            {
                case "Start":
                    // Strictly after midnight of the start date, so only a measurement stamped
                    // exactly at that midnight is left out.
                    strFilter += " AND MeasureDate > " + "#" + BirdDateTime.DateTimeFormat(Argument.gRankSetting.StartDate, "yyyy/MM/dd") + "#";
                    break;

                case "End":
                    strFilter += " AND MeasureDate < " + "#" + BirdDateTime.DateTimeFormat(dtEndDate, "yyyy/MM/dd") + "#";
                    break;

                case "Both":
                    strFilter += " AND MeasureDate >= " + "#" + BirdDateTime.DateTimeFormat(Argument.gRankSetting.StartDate, "yyyy/MM/dd") + "#";
                    strFilter += " AND MeasureDate < " + "#" + BirdDateTime.DateTimeFormat(dtEndDate, "yyyy/MM/dd") + "#";
                    break;

                // Any other RankType, including null, adds no date limit.
                default:
                    break;
            }

            string strSort = "PEFValue ASC";
            // A null ListType keeps PEF ascending; "lowest" in any case sorts ascending, and any
            // other value sorts descending by the current measure style.
            if (Argument.gRankSetting.ListType != null)
            {
                if (Argument.gRankSetting.ListType.ToLower() == "lowest")
                {
                    if (Argument.gMeasureStyle.Inf == enumMeasureStyle.PEF)
                        strSort = "PEFValue ASC";
                    if (Argument.gMeasureStyle.Inf == enumMeasureStyle.FEV1)
                        strSort = "FEV1Value ASC";
                }
                else
                {
                    if (Argument.gMeasureStyle.Inf == enumMeasureStyle.PEF)
                        strSort = "PEFValue DESC";
                    if (Argument.gMeasureStyle.Inf == enumMeasureStyle.FEV1)
                        strSort = "FEV1Value DESC";
                }
            }

            marryMeasuresRank.Clear();

            DataRow[] drMeasureRec = dtMeasureRec.Select(strFilter, strSort);

            int rowCount = drMeasureRec.GetLength(0);
            int BestValue = 0;
            if (rowCount > 0)
            {
                int BestValueMeasure = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    Argument.gMeasure.DayMeasure = Convert.ToDateTime(drMeasureRec[i]["MeasureDate"]);
                    Argument.gMeasure.PEFValue = Convert.ToInt32(drMeasureRec[i]["PEFValue"]);
                    Argument.gMeasure.FEV1Value = Convert.ToSingle(drMeasureRec[i]["FEV1Value"]);
                    // A row saved without a BestValue counts as 0.
                    Argument.gMeasure.BestValue = drMeasureRec[i]["BestValue"] == DBNull.Value ? 0 : Convert.ToInt32(drMeasureRec[i]["BestValue"]);

                    // Keeps the largest stored BestValue among the matching rows.
                    if (BestValue < Argument.gMeasure.BestValue)
                        BestValue = Argument.gMeasure.BestValue;

                    marryMeasuresRank.Add(Argument.gMeasure);

                    // Takes the highest PEF; list entries are not capped here, only the stored
                    // best value below.
                    if (BestValueMeasure <= Argument.gMeasure.PEFValue)
                        BestValueMeasure = Argument.gMeasure.PEFValue;

                }

                Argument.gPatient.BestValueMeasure = BestValueMeasure;
                // When no row matches, MeasureBestValue keeps its earlier value, and only
                // BestValueMeasure is reset.
                Argument.gPatient.MeasureBestValue = BestValue;

                if (Argument.gPatient.BestValueMeasure > 900)
                {
                    Argument.gPatient.BestValueMeasure = 900;
                }


            }
            else
            {
                Argument.gPatient.BestValueMeasure = 0;
            }

            return marryMeasuresRank;
        }

        public static void ReSetMeasureManager()
        {
            ReadMeasures();
        }

        public static void ReSetMeasureManagerRank()
        {
            ReadMeasuresRank();
        }

        public static int GetMaxMeasureRecOfPEFValue()
        {
            int intBestValueMeasure = 0;

            DataBase.DataManager.CreateTableMeasureRec();
            DataTable dtMeasureRec = DataBase.gDS.Tables["MeasureRec"];

            string strFilter = " ID = '" + Argument.gPatient.SelectedID + "'";

            string strSort = "PEFValue ASC";

            DataRow[] drMeasureRec = dtMeasureRec.Select(strFilter, strSort);
            int rowCount = drMeasureRec.GetLength(0);

            for (int i = 0; i < rowCount; i++)
            {
                // The value passes through double and is cut down to a whole number; for example,
                // 412.7 becomes 412.
                int intMeasureValue = (int)Convert.ToDouble(drMeasureRec[i]["PEFValue"]);

                if (intBestValueMeasure < intMeasureValue)
                {
                    intBestValueMeasure = intMeasureValue;
                }
            }

            if (intBestValueMeasure > 900)
            {
                intBestValueMeasure = 900;
            }


            return intBestValueMeasure;
        }

        /// <summary>
        /// Builds an entry without the caps and leaves BestValue at its default.
        /// </summary>
        public static MeasureInf GetMeasureByDataRow(DataRow dr)
        {
            MeasureInf TempMeasure = new MeasureInf();
            TempMeasure.DayMeasure = Convert.ToDateTime(dr["MeasureDate"]);
            TempMeasure.PEFValue = Convert.ToInt32(dr["PEFValue"]);
            TempMeasure.FEV1Value = (float)Convert.ToDouble(dr["FEV1Value"]);

            return TempMeasure;
        }


        public static Boolean HaveMeasures()
        {
            marryMeasures.Clear();
            marryMeasures = ReadMeasures();

            // The sentinel dates stay only when ReadMeasures found no row for the patient.
            if (mdtMeasureDayStart == new DateTime(1, 1, 1) || mdtMeasureDayEnd == new DateTime(1, 1, 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        public static int NewMeasureID()
        {
            int tmpNewMeasureID = 0;
            DataTable dtMeasureRec = DataBase.gDS.Tables["MeasureRec"];
            string strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            if (dtMeasureRec.Select(strfilter).GetLength(0) > 0)
            {
                tmpNewMeasureID = 0;
                // Lowest MeasureID unused by this patient; for example, with 0, 1 and 3 it gives
                // 2. Other patients' IDs are not checked, so two patients can share a number.
                for (; tmpNewMeasureID < 99999; tmpNewMeasureID++)
                {
                    strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";
                    strfilter = strfilter + " AND MeasureID = " + tmpNewMeasureID.ToString();
                    if (dtMeasureRec.Select(strfilter).GetLength(0) == 0)
                        break;
                }
            }
            else
            {
                tmpNewMeasureID = 0;

            }
            return tmpNewMeasureID;
        }


        /// <summary>
        /// Export Measure Rank
        /// </summary>
        public static string[] ExportMeasureRank()
        {
            ReSetMeasureManagerRank();
            string[] strArray = new string[arryMeasuresRank.Count];
            if (arryMeasuresRank.Count > 0)
            {
                for (int i = 0; i < arryMeasuresRank.Count; i++)
                {
                    Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasuresRank[i];

                    String strTmp = "";
                    if (Argument.gMeasureStyle.Inf == enumMeasureStyle.PEF)
                    {
                        strTmp = Argument.gMeasure.PEFValue.ToString();
                        // Right-aligns short values; for example, 5 becomes four spaces and 5, 85
                        // becomes two spaces and 85, and 120 stays as it is.
                        if (strTmp.Length == 1)
                        {
                            strTmp = "    " + strTmp;
                        }
                        else if (strTmp.Length == 2)
                        {
                            strTmp = "  " + strTmp;
                        }


                        strArray[i] += strTmp + " л./мин.  ";

                    }
                    if (Argument.gMeasureStyle.Inf == enumMeasureStyle.FEV1)
                    {
                        // Always two decimals, with a group separator; for example, 2.5 gives
                        // 2.50.
                        strTmp = Argument.gMeasure.FEV1Value.ToString("#,0.00");
                        strArray[i] += "  " + strTmp + " л.    ";
                    }

                    strArray[i] += BelriDex.BirdDateTime.DateTimeFormat(Argument.gMeasure.DayMeasure, Argument.gSettingsSetting.DateFormat);
                    strArray[i] += "  ";
                    string TimeFormat = Argument.gSettingsSetting.TimeFormat;
                    // The 12-hour setting is swapped for its short form before formatting.
                    if (TimeFormat == "12-hours")
                        TimeFormat = "12-hours-short";
                    strArray[i] += BelriDex.BirdDateTime.DateTimeFormat(Argument.gMeasure.DayMeasure, TimeFormat).ToLower();
                }
            }
            else
            {
                // Callers get null, not an empty array, when no row is in the rank.
                strArray = null;
            }

            return strArray;
        }
    } //end of class
} //end of namespace
