/*
 * Declares the plain value types and enums that carry the application's state between forms and
 * managers. They cover the patient profile and comments, peak-flow measures, transfer-log entries,
 * version, settings, ranking date ranges and print-chart geometry. Every type here is a struct or
 * an enum, so assigning one copies its fields. TransferManager, for example, adds a copy of
 * Argument.gTransfer to its list for each row it reads. Several enums give two names to one value,
 * so code comparing against either name takes the same branch.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;


namespace vallerix.AA3_0.ProjectOperation
{
    //AppArgument Group One-------------Pic/String/Color
    //Patient Comment



    public struct IDSynopsisInf
    {
        public int FirmwareID;
        public string ID;
    }

    public struct CommentInf
    {
        #region - Attribute -
        public int CommentID;
        /// <summary>
        /// DayStart and DayEnd are independent fields; nothing here keeps DayStart before DayEnd,
        /// and an unset struct holds DateTime.MinValue in both.
        /// </summary>
        public DateTime DayStart;
        public DateTime DayEnd;
        public string Inf;
        public int Degree;
        #endregion
    }
    //Patient Physician
    public struct PhysicianInf
    {
        public string Inf;
    }

    //AppArgument Group Two---------------Int/Float/Bool/DateTime/
    //Measure
    public struct MeasureInf
    {
        #region - Attribute -
        public DateTime DayMeasure;
        public int PEFValue;
        public float FEV1Value;
        public int BestValue;
        #endregion
    }

    //TransFer
    public struct TransferInf
    {
        #region - Attribute -
        /// <summary>
        /// TransferManager.ReadTransfers resets this to year 1, January 1 and leaves it there when
        /// the patient has no log rows, so that value means no transfer was found.
        /// </summary>
        public DateTime DayTransfer;
        /// <summary>
        /// Filled with Convert.ToInt16, so a stored count above 32767 throws OverflowException;
        /// TransferManager.SaveDatabase writes the list count plus one here.
        /// </summary>
        public int NumOfRecord;
        #endregion
    }

    //Version
    public enum enumVersionArea
    {
        #region - Enum Attribute -
        Europe = 0,
        Pacific = 1,
        Taiwan = 2,
        Hospital = 3,
        Home = 4,
        #endregion
    }
    public struct VersionInf
    {
        #region - Attribute -
        public string SoftWareName;
        public enumVersionArea SuitableArea;
        public string SubordinateVersionSerial;
        public DateTime AnnouncementDate;
        #endregion
    }

    //AppArgument Group Three----------------------mainWindow/Search/Sort 不需儞讀取,直接後來。
    //Main
    public enum enumMainState
    {
        Patient = 0,
        Chart = 1,
        /// <summary>
        /// PEF shares the value 0 with Patient, so a MainStateInf set to PEF compares equal to
        /// Patient.
        /// </summary>
        PEF = Patient
    }
    public struct MainStateInf
    {
        public enumMainState Inf;
    }

    //Search
    public struct SimpleVariateInf
    {
        #region - Attribute -
        public string RankType;
        #endregion
    }

    public enum enumSaveStyle
    { 
        Insert = 0,
        Update = 1,
        Delete = 2,
        None = 3,
        NewSave = Insert
    }
    //AppArgument Mix--------一起讀取
    //頭等艙
    //Patient Profile
    public enum enumBestValueType
    {
        Measure = 0,
        Target = 1
    }
    /// <summary>
    /// Birthday and the Birth_Day, Birth_Month and Birth_Year fields describe the same date
    /// separately, and nothing in the struct keeps them in step. TransferManager selects log rows
    /// by SelectedID and, on an update, rewrites them under ID.
    /// </summary>
    public struct PatientProfileInf
    {
        public string FamilyName;
        public string GivenName;
        public string ID;
        public string Address;
        public string Phone;
        public DateTime Birthday;
        public int Birth_Day;
        public int Birth_Month;
        public int Birth_Year;
        public string Sex;
        public string PatientNotes;
        public string SelectedID;
        public enumBestValueType BestValueType;
        public int BestValue;
        public int BestValueTarget;
        public int BestValueMeasure;
        public int RateH;
        public int RateL;
        public int ValueH;
        public int ValueL;
        public int MeasureBestValue;
    }

    //Protocol
    public struct ProtocolInf
    {
        public bool bolConnected;
        public int intDeviceType;
        public int intFirmWareID;
        public int intBestPEF;
        /// <summary>
        /// An ArrayList field starts as null in a new struct, and copying the struct shares the
        /// same list object rather than duplicating it.
        /// </summary>
        public ArrayList marryMeasures;
    }
    //Traffic
    public struct TrafficSettingInf
    {
        public int BestValueTemp;
        public int BestValue;
        public int RateH;
        public int RateL;
        public int ValueH;
        public int ValueL;
    }
    //經濟艙
    //Setting
    public enum enumMeasureStyle
    {
        PEF = 0,
        FEV1 = 1,
        /// <summary>
        /// Pef and Manual equal PEF (0), while Forced and SPO2 equal FEV1 (1), so the enum has only
        /// two distinct values.
        /// </summary>
        Pef = PEF,
        Forced = FEV1,
        SPO2 = FEV1,
        Manual = PEF
    }
    public struct SettingsSettingInf
    {
        #region - Attribute -
        public string DateFormat;
        public string TimeFormat;
        public string SearchBy;
        #endregion
    }
    public struct VariateSettingInf
    {
        public int RateH;
        public int RateL;
    }
    public struct MeasureStyleInf
    {
        public enumMeasureStyle Inf;
    }
    //Rank
    public struct RankSettingInf
    {
        #region - Attribute -
        public string ListType;
        public string RankType;

        /// <summary>
        /// StartDate and the three Start_ fields hold one date in two forms, as do EndDate and the
        /// End_ fields; nothing here keeps them in step.
        /// </summary>
        public DateTime StartDate;
        public int Start_Day;
        public int Start_Month;
        public int Start_Year;

        public DateTime EndDate;
        public int End_Day;
        public int End_Month;
        public int End_Year;
        #endregion
    }

    //Print
    public enum enumPosition
    {
        Top = 0,
        Bottom = 1,
        Center = 2,
        Left = 3,
        Right = 4
    }
    public struct PrintInf
    {
        /// <summary>
        /// PrinterSettings is a reference type, so every copy of a PrintInf shares one settings
        /// object.
        /// </summary>
        public PrinterSettings PrinterSettings;
        public DateTime dtBarDayDisplayStart;
        public int intBarDaysDisplay;
        public int intChartLocationX;
        public int intGraduationDayW;
        public int intCurrentSectionV;
        public int intSectionsV;
        public float fltBaseLong;
        public float fltUnitDistance;
        public float fltSectionLong;
        public int intBestValue;
        public int intMeasurePixW;
        public int intMeasureChartWidth;
        public int intMeasureChartHeight;
        public int intMeasureChartMaxSizeW;
        public int intMeasureChartMaxSizeH;
        public float fltRateW;
        public float fltRateH;
    }
    public enum enumMainCommand
    {
        None = 0,
        Selected = 1,
        Newpatient = 2,
        DeletePatient = 3,
        SendID = 4,
        DataTransfer = 5,
        Ranking = 6,
        TrafficLight = 7,
        Save = 8,
        Print = 9,
        Setting = 10,
        /// <summary>
        /// Select and Next equal Selected (1) and Search equals Newpatient (2), so a switch can
        /// hold only one case label for each group.
        /// </summary>
        Select = Selected,
        Search = Newpatient,
        Next = Selected
    }
    public enum enumModifyAction
    { 
        New = 0,
        Del = 1,
        Update = 2,
        /// <summary>
        /// TransferManager.RevisePatientID tests for Update, which editPateintID also equals (2);
        /// deletePateintID equals Del (1).
        /// </summary>
        editPateintID = Update,
        deletePateintID = Del
    }
}
