/*
 * Moves user settings between the shared dataset DataBase.gDS and the global Argument values.
 * FirstSettingOnProjectStart copies the stored date format, time format, search order and
 * physician text into Argument, falling back to defaults, and then empties those in-memory tables.
 * SaveSettings rereads the XML file and rewrites each of the two tables as a single row built from
 * Argument. ImportToArgumentsOfTrafficSetting fills zero traffic rates with defaults before
 * copying them into gTrafficSetting2.
 */
using System.Collections.Generic;
using System.Data;
using BelriDex;

namespace vallerix.AA3_0.ProjectOperation
{
    public class DialogManager
    {

        public DialogManager()
        {
        }

        /// <summary>
        /// SaveSettings
        /// </summary>
        public static void SaveSettings()
        {
            #region Update DateFormat

            // Reloading from the file drops unsaved changes in every table of gDS, not only the
            // two rewritten here.
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);

            DataTable dtSettingsSetting = DataBase.gDS.Tables["SettingsSetting"];
            DataRow[] drSettingsSetting = dtSettingsSetting.Select();
            // Rows are removed through the Select() snapshot, so deleting inside the loop skips
            // none; afterwards the table holds only the row added below.
            for (int i = 0; i < drSettingsSetting.GetLength(0); i++)
            {
                dtSettingsSetting.Rows.Remove(drSettingsSetting[i]);
            }
            DataRow drtSettingsSetting = dtSettingsSetting.NewRow();
            drtSettingsSetting["DateFormat"] = Argument.gSettingsSetting.DateFormat;
            drtSettingsSetting["TimeFormat"] = Argument.gSettingsSetting.TimeFormat;
            drtSettingsSetting["SearchBy"] = Argument.gSettingsSetting.SearchBy;
            dtSettingsSetting.Rows.Add(drtSettingsSetting);
            // The file is written here and again after PhysicianInf, so the settings part is
            // already stored before the second table is touched.
            DataBase.WriteIntoXml();
            #endregion
            #region update PhysicianInfomation(only save it)
            // Works on gDS as it is now, without reading the file again.
            dtSettingsSetting = DataBase.gDS.Tables["PhysicianInf"];
            drSettingsSetting = dtSettingsSetting.Select();
            for (int i = 0; i < drSettingsSetting.GetLength(0); i++)
            {
                dtSettingsSetting.Rows.Remove(drSettingsSetting[i]);
            }
            drtSettingsSetting = dtSettingsSetting.NewRow();
            drtSettingsSetting["Inf"] = Argument.gPhysician.Inf;
            dtSettingsSetting.Rows.Add(drtSettingsSetting);

            DataBase.WriteIntoXml();
            #endregion
        }


        /// <summary>
        /// Import From System Argument To Current Argument In Traffic Settings 
        /// </summary>
        public static void ImportToArgumentsOfTrafficSetting()
        {

            // Zero counts as unset; for example, RateH 0 and RateL 55 become 80 and 55.
            if (Argument.gTrafficSetting.RateH == 0)
                Argument.gTrafficSetting.RateH = 80;
            if (Argument.gTrafficSetting.RateL == 0)
                Argument.gTrafficSetting.RateL = 60;
            // TrafficSettingInf is a struct, so this copies the values.
            Argument.gTrafficSetting2 = Argument.gTrafficSetting;
        }


        //首次讀XML時，執行部分DialogManager的初始值到Argument(DialogPort Saved Parameters to Argumenet as basic Parameter)
        public static string csvstate = "";
        public static void FirstSettingOnProjectStart()
        {
            DataTable dt = DataBase.gDS.Tables["SettingsSetting"];
            // Only the first row is read; any further rows are ignored.
            if (dt.Rows.Count > 0)
            {
                Argument.gSettingsSetting.DateFormat = dt.Rows[0]["DateFormat"].ToString();
                Argument.gSettingsSetting.TimeFormat = dt.Rows[0]["TimeFormat"].ToString();
                Argument.gSettingsSetting.SearchBy = dt.Rows[0]["SearchBy"].ToString();
            }
            else
            {
                Argument.gSettingsSetting.DateFormat = Argument.gSettingsSettingSample.DateFormat;
                // The time format default is fixed to 24-hours rather than taken from
                // gSettingsSettingSample.
                Argument.gSettingsSetting.TimeFormat = "24-hours";
                Argument.gSettingsSetting.SearchBy = Argument.gSettingsSettingSample.SearchBy;
            }

            // Empties this table in memory, so later readers of gDS see no rows until the file is
            // loaded again.
            dt.Clear();


            dt = DataBase.gDS.Tables["PhysicianInf"];
            if (dt.Rows.Count > 0)
            {
                Argument.gPhysician.Inf = dt.Rows[0]["Inf"].ToString();
            }
            dt.Clear();
        }
    }
}
