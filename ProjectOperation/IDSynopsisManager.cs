/*
 * Maintains the IDSynopsis table, which pairs each patient ID with a numeric FirmwareID, and lists
 * a patient's transfer entries. DoSendIDAndReturnFirmwareID chains the steps.
 * CheckRepIDAndReturnFirmwareID reloads the XML file and takes out the selected patient's single
 * row, keeping its FirmwareID; NewFirmwareID supplies the lowest free number when there was none;
 * SaveDatabase reloads again and stores the pairing. Methods that reload write the file back after
 * changing gDS, while the lookups and ReadIDSynopsis read gDS as it stands. Most methods select
 * rows by Argument.gPatient.SelectedID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace vallerix.AA3_0.ProjectOperation
{
    public class IDSynopsisManager
    {

        #region Prop

        /// <summary>
        /// Shared list that ReadIDSynopsis clears and refills in place; arryIDSynopsis returns this
        /// same instance.
        /// </summary>
        public static ArrayList marryIDSynopsis = new ArrayList();
        
        public static ArrayList arryIDSynopsis
        {
            get { return marryIDSynopsis; }
        }

        #endregion Prop

        public IDSynopsisManager() { }

        /// <summary>
        /// Give firmware an ID and return FirmwareID.
        /// </summary>
        /// <returns>new FirmwareID</returns>
        public static int DoSendIDAndReturnFirmwareID()
        {
            // For example, a patient whose row holds FirmwareID 7 loses that row, gets 7 back and
            // has it stored again, so the patient still has exactly one row.
            int intNewFirmwareID = CheckRepIDAndReturnFirmwareID();
            if (intNewFirmwareID < 0)
                intNewFirmwareID = NewFirmwareID();
            SaveDatabase(intNewFirmwareID);
            return intNewFirmwareID;
        } //end of func



        /// <summary>
        /// check and delete repeat ID
        /// </summary>
        /// <returns>Firmware ID</returns>
        public static int CheckRepIDAndReturnFirmwareID()
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);

            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];
            int intFirmwareID = -1;
            string strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            DataRow[] drtSearchResult = dtIDSynopsis.Select(strfilter);

            // With two or more matching rows nothing is removed and -1 is returned, so the caller
            // assigns a new number and adds another row.
            if (drtSearchResult.GetLength(0) == 1)
            {
                intFirmwareID = Convert.ToInt32(drtSearchResult[0]["FirmwareID"]);
                dtIDSynopsis.Rows.Remove(drtSearchResult[0]);
            }

            // The file is written even when no row matched.
            DataBase.WriteIntoXml();

            return intFirmwareID;

        } //end of func



        /// <summary>
        /// Same lookup as CheckRepIDAndReturnFirmwareID, but on gDS as already loaded, with no
        /// removal and no write.
        /// </summary>
        public static int ReturnCurrentFirmwareIDinXML()
        {
            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];
            int intFirmwareID = -1;
            string strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            DataRow[] drtSearchResult = dtIDSynopsis.Select(strfilter);

            if (drtSearchResult.GetLength(0) == 1)
            {
                intFirmwareID = Convert.ToInt32(drtSearchResult[0]["FirmwareID"]);
            }

            return intFirmwareID;
        } //end of func



        public static void SaveDatabase(int intNewFirmwareID)
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);

            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];
            DataRow drtIDSynopsis = dtIDSynopsis.NewRow();

            drtIDSynopsis["FirmwareID"] = intNewFirmwareID;
            drtIDSynopsis["ID"] = Argument.gPatient.SelectedID;

            dtIDSynopsis.Rows.Add(drtIDSynopsis);

            DataBase.WriteIntoXml();

        } //end of func



        public static void RevisePatientID(enumModifyAction ModifyAction)
        {

            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);

            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];

            string strfilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            int intFirmwareID = -1;

            DataRow[] drtSearchResult = dtIDSynopsis.Select(strfilter);
            DataRow drtIDSynopsis = dtIDSynopsis.NewRow();

            // Every row for SelectedID is removed; with Update each one is added again with its
            // FirmwareID under Argument.gPatient.ID, and any other action only deletes.
            if (drtSearchResult.GetLength(0) > 0)
            {
                for (int i = 0; i < drtSearchResult.GetLength(0); i++)
                {
                    intFirmwareID = Convert.ToInt32(drtSearchResult[i]["FirmwareID"]);
                    dtIDSynopsis.Rows.Remove(drtSearchResult[i]);

                    if (ModifyAction == enumModifyAction.Update)
                    {
                        drtIDSynopsis["FirmwareID"] = intFirmwareID;
                        drtIDSynopsis["ID"] = Argument.gPatient.ID;
                        dtIDSynopsis.Rows.Add(drtIDSynopsis);
                        // A fresh row is needed because a DataRow can belong to the table only
                        // once.
                        drtIDSynopsis = dtIDSynopsis.NewRow();
                    }
                }

                DataBase.WriteIntoXml();
            }            
        }

        public static ArrayList ReadIDSynopsis()
        {
            DataTable dt = DataBase.gDS.Tables["IDSynopsis"];
            string strFilter = " ID = '" + Argument.gPatient.SelectedID + "'";
            string strSort = "NumOfRecord ASC";
            DataRow[] drEntire = dt.Select(strFilter, strSort);
            // Cleared before filling, so anyone holding the list sees the new contents.
            marryIDSynopsis.Clear();
            int rowCount = drEntire.GetLength(0);

            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    Argument.gTransfer.DayTransfer = Convert.ToDateTime(drEntire[i]["TransferDate"]);
                    Argument.gTransfer.NumOfRecord = Convert.ToInt16(drEntire[i]["NumOfRecord"]);
                    // gTransfer is a struct, so each entry is a separate copy.
                    marryIDSynopsis.Add(Argument.gTransfer);
                }
            }
            // When the loop ran, Argument.gTransfer is left holding the values of the last row.
            return marryIDSynopsis;
        }


        public static void ReSetIDSynopsisManager()
        {
            ReadIDSynopsis();
        }



        public static Boolean FirmwareIDExistInXML(int intFirmwareID)
        {
            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];
            // Searches gDS as loaded, with no file reload.
            string strfilter = "FirmwareID = '" + intFirmwareID.ToString() + "'";
            DataRow[] drtSearchResult = dtIDSynopsis.Select(strfilter);

            if (drtSearchResult.GetLength(0) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public static string InputFirmwareIDReturnID(int FirmwareID)
        {
            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];
            string strfilter = "FirmwareID = '" + FirmwareID.ToString() + "'";
            DataRow[] drtSearchResult = dtIDSynopsis.Select(strfilter);

            if (drtSearchResult.GetLength(0) > 0)
            {
                return Convert.ToString(drtSearchResult[0]["ID"]);
            }
            else
            {
                // An empty string means no row carries this FirmwareID.
                return "";
            }

        }

        public static int NewFirmwareID()
        {
            int tmpNewFirmwareID = 0;
            DataTable dtIDSynopsis = DataBase.gDS.Tables["IDSynopsis"];


            if (dtIDSynopsis.Select().GetLength(0) > 0)
            {
                tmpNewFirmwareID = 0;
                // Returns the lowest unused number; for example, with 0, 1 and 3 present it
                // returns 2. If 0 to 9998 are all taken, the loop ends and 9999 is returned
                // without a check.
                for (; tmpNewFirmwareID < 9999; tmpNewFirmwareID++)
                {
                    string strfilter = " FirmwareID = " + tmpNewFirmwareID.ToString();
                    if (dtIDSynopsis.Select(strfilter).GetLength(0) == 0)
                        break;
                }
            }
            else
            {
                tmpNewFirmwareID = 0;

            }
            return tmpNewFirmwareID;
        }
    }
}
