/*
 * Writes patient records to the Patient table of the shared DataBase.gDS and reads them back. Each
 * write first reloads gDS from DataBase.DBFilePath and then saves it, so changes go straight to
 * the file. The read methods use gDS as it stands in memory.
 */
namespace vallerix.AA3_0.ProjectOperation
{
    using System;
    using System.Data;

    public class PatientManager
    {
        public PatientManager()
        {
        }

        /// <summary>
        /// Saves the current patient under the pending main command, then resets the command to
        /// None.
        /// </summary>
        public static void SaveDatabase()
        {
            SavePatientInf(Argument.gPatient, Argument.genumMainCommand);
            Argument.genumMainCommand = enumMainCommand.None;
        }

        /// <summary>
        /// An edit is a delete followed by an add. Unless the command is Newpatient, rows whose ID
        /// equals SelectedID are removed; unless it is DeletePatient, a new row is added under
        /// PatientTemp.ID. Removing by SelectedID lets an edit change the ID. The best-value and
        /// rate fields come from Argument.gPatient, not from PatientTemp, and ValueH and ValueL
        /// come from the traffic settings.
        /// </summary>
        public static void SavePatientInf(PatientProfileInf PatientTemp, enumMainCommand MainCommandTemp)
        {
            int num;
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable table = DataBase.gDS.Tables["Patient"];
            if (MainCommandTemp != enumMainCommand.Newpatient)
            {
                string filterExpression = " ID = '" + (PatientTemp.SelectedID ?? "").Replace("'", "''") + "'";
                DataRow[] rowArray = table.Select(filterExpression);
                for (num = 0; num < rowArray.GetLength(0); num++)
                {
                    table.Rows.Remove(rowArray[num]);
                }
            }
            if (MainCommandTemp != enumMainCommand.DeletePatient)
            {
                num = -1;
                DataRow row2 = table.NewRow();
                row2["ID"] = PatientTemp.ID;
                row2["FamilyName"] = PatientTemp.FamilyName;
                row2["GivenNames"] = PatientTemp.GivenName;
                row2["Address"] = PatientTemp.Address;
                row2["PhoneEmail"] = PatientTemp.Phone;
                row2["Birthday"] = PatientTemp.Birthday;
                string sex = PatientTemp.Sex;
                // The label becomes the code CSVFile reads back: 0, 1 or 2 for the three known
                // labels, and -1 for any other text.
                switch (sex)
                {
                    case "Женский":
                        num = 0;
                        break;

                    case "Мужской":
                        num = 1;
                        break;

                    case "Другой":
                        num = 2;
                        break;

                    default:
                        num = -1;
                        break;
                }
                row2["Sex"] = num;
                row2["PatientNotes"] = PatientTemp.PatientNotes;
                row2["BestValueType"] = Argument.gPatient.BestValueType.ToString();
                row2["BestValueTarget"] = Argument.gPatient.BestValueTarget;
                row2["RateH"] = Argument.gPatient.RateH;
                row2["RateL"] = Argument.gPatient.RateL;
                row2["ValueH"] = Argument.gTrafficSetting.ValueH;
                row2["ValueL"] = Argument.gTrafficSetting.ValueL;
                table.Rows.Add(row2);
            }
            DataBase.WriteIntoXml();
        }

        /// <summary>
        /// Removes every row with the given ID and saves the file; a null ID is treated as empty.
        /// </summary>
        public static void DeletePatientInf(string strID)
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable table = DataBase.gDS.Tables["Patient"];
            string filterExpression = " ID = '" + (strID ?? "").Replace("'", "''") + "'";
            DataRow[] rowArray = table.Select(filterExpression);
            for (int i = 0; i < rowArray.GetLength(0); i++)
            {
                table.Rows.Remove(rowArray[i]);
            }
            DataBase.WriteIntoXml();
        }

        /// <summary>
        /// Returns patient IDs sorted by family name from gDS in memory, without reloading the
        /// file; an empty table gives an empty array.
        /// </summary>
        public static string[] ReadPatient()
        {
            DataTable table = DataBase.gDS.Tables["Patient"];
            string sort = "FamilyName ASC";
            DataRow[] rowArray = table.Select("", sort);
            int length = rowArray.GetLength(0);
            string[] strArray = new string[length];
            for (int i = 0; i < length; i++)
            {
                strArray[i] = Convert.ToString(rowArray[i]["ID"]);
            }
            return strArray;
        }

        /// <summary>
        /// Returns BestValueType of the row matching the selected patient: the last one if several
        /// match, or an empty string if none does.
        /// </summary>
        public static string CheckMeasureTarget()
        {
            DataTable table = DataBase.gDS.Tables["Patient"];
            string filterExpression = " ID = '" + (Argument.gPatient.SelectedID ?? "").Replace("'", "''") + "'";
            string sort = "FamilyName ASC";
            DataRow[] rowArray = table.Select(filterExpression, sort);
            int length = rowArray.GetLength(0);
            string strBestValueType = "";
            for (int i = 0; i < length; i++)
            {
                strBestValueType = Convert.ToString(rowArray[i]["BestValueType"]);
            }
            return strBestValueType;
        }
    }
}
