/*
 * Keeps each patient's data-transfer log in the DataTransferLog table of the shared DataBase.gDS
 * dataset. ReadTransfers fills a static list for the patient in Argument.gPatient.SelectedID.
 * SaveDatabase numbers a new entry from that list, so it depends on a ReadTransfers for the same
 * patient. SaveDatabase and RevisePatientID first reload the dataset from the XML file, which
 * discards in-memory changes, then pass the result to DataBase.WriteIntoXml.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace vallerix.AA3_0.ProjectOperation
{
    public class TransferManager
    {
        public static ArrayList marryTransfers = new ArrayList();

        #region - Constructor -
        public TransferManager()
        {
        }
        #endregion

        #region - Properties -
        public static ArrayList arryTransfers
        {
            get { return marryTransfers;}
        }
        #endregion

        #region - Method -
        static string EscapeFilterValue(string value)
        {
            // Doubling each single quote keeps the value inside the quoted filter literal, so
            // O'Neil becomes O''Neil; null is turned into an empty string first.
            return (value ?? string.Empty).Replace("'", "''");
        }

        public static ArrayList ReadTransfers()
        {
            DataTable tblTransfer = DataBase.gDS.Tables["DataTransferLog"];
            string criteriaSelect = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
            string criteriaSort = "NumOfRecord ASC";
            DataRow[] rowSelected = tblTransfer.Select(criteriaSelect, criteriaSort);
            // Argument.gTransfer doubles as a row buffer and is reset here. TransferInf is a
            // struct, so each Add boxes a copy and the list entries stay independent. After the
            // loop the buffer holds the last, highest-numbered row.
            marryTransfers.Clear();
            Argument.gTransfer.DayTransfer = new DateTime(1, 1, 1);
            Argument.gTransfer.NumOfRecord = 0;
            int intRowCount = rowSelected.GetLength(0);
            if (intRowCount > 0)
            {
                for (int intRow = 0; intRow < intRowCount; intRow++)
                {
                    Argument.gTransfer.DayTransfer = Convert.ToDateTime(rowSelected[intRow]["TransferDate"]);
                    Argument.gTransfer.NumOfRecord = Convert.ToInt16(rowSelected[intRow]["NumOfRecord"]);
                    marryTransfers.Add(Argument.gTransfer);
                }
            }
            return marryTransfers;
        }

        public static void ReSetTransferManager()
        {
            ReadTransfers();
        }
        #endregion

        #region - Save Database -
        public static void SaveDatabase()
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable tblTransfer = DataBase.gDS.Tables["DataTransferLog"];
            DataRow rowTransfer = tblTransfer.NewRow();

            rowTransfer["ID"] = Argument.gPatient.SelectedID;
            rowTransfer["TransferDate"] = System.DateTime.Now.Date;
            // Numbering follows the list count: with three transfers read earlier for this
            // patient, the new row gets 4.
            rowTransfer["NumOfRecord"] = marryTransfers.Count + 1;
            tblTransfer.Rows.Add(rowTransfer);

            DataBase.WriteIntoXml();
        }
        #endregion
        #region - 更改病人的 ID -
        public static void RevisePatientID(enumModifyAction ModifyAction)
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable tblTransfer = DataBase.gDS.Tables["DataTransferLog"];
            string criteriaSelect = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
            DataRow[] rowSelected = tblTransfer.Select(criteriaSelect);
            // A DataRow can be added to a table only once, so a fresh row is made before the loop
            // and again after each add.
            DataRow rowTransfer = tblTransfer.NewRow();

            if (rowSelected.GetLength(0) > 0)
            {
                for (int intRow = 0; intRow < rowSelected.GetLength(0); intRow++)
                {
                    Argument.gTransfer.DayTransfer = Convert.ToDateTime(rowSelected[intRow]["TransferDate"]);
                    Argument.gTransfer.NumOfRecord = Convert.ToInt16(rowSelected[intRow]["NumOfRecord"]);
                    // Removing rows does not disturb the loop, because rowSelected is an array
                    // taken before any change.
                    tblTransfer.Rows.Remove(rowSelected[intRow]);
                    // Only Update, which editPateintID also reaches, re-adds each row under the
                    // new Argument.gPatient.ID and keeps its date and number. Every other action
                    // only removes the patient's rows.
                    if (ModifyAction == ProjectOperation.enumModifyAction.Update)
                    {
                        rowTransfer["ID"] = Argument.gPatient.ID;
                        rowTransfer["TransferDate"] = Argument.gTransfer.DayTransfer;
                        rowTransfer["NumOfRecord"] = Argument.gTransfer.NumOfRecord;
                        tblTransfer.Rows.Add(rowTransfer);
                        rowTransfer = tblTransfer.NewRow();
                    }
                }
                // Nothing is written back when the patient has no log rows.
                DataBase.WriteIntoXml();
            }
        }
        #endregion
    }
}
