/*
 * Keeps the program's shared state in static fields. This includes the current patient, settings
 * and comment records, UI flags and a set of Arial fonts scaled to the screen. It also holds the
 * routines that reset the patient and work out the patient's best value and thresholds.
 * SetBestValue takes the stored maximum from MeasureManager and the target type from
 * PatientManager. It then chooses between the target and the measured value and calls UpdateData.
 * When the protocol is connected, UpdateData copies the rates from gTrafficSetting into gPatient
 * and sets the high and low values as percentages of the best value. gPatient, gTrafficSetting and
 * gProtocol must be filled before either routine runs.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace vallerix.AA3_0.ProjectOperation
{
    public class Argument
    {
        public static VersionInf gVersionInf;
        public static PatientProfileInf gPatient;
        public static PatientProfileInf gPatientSample;
        public static PatientProfileInf gPatientTemp;
        public static IDSynopsisInf gIDSynopsis;
        public static IDSynopsisInf gIDSynopsisSample;
        public static RankSettingInf gRankSetting;
        public static RankSettingInf gRankSettingSample;
        public static SimpleVariateInf gSimpleVariate;
        public static VariateSettingInf gVariateSetting;
        public static TrafficSettingInf gTrafficSetting;
        public static TrafficSettingInf gTrafficSettingSample;
        public static TrafficSettingInf gTrafficSetting2;
        public static SettingsSettingInf gSettingsSetting;
        public static SettingsSettingInf gSettingsSettingSample;
        public static PhysicianInf gPhysician;
        public static PhysicianInf gPhysicianSample;
        public static MeasureInf gMeasure;
        public static MainStateInf gMainState;
        public static MeasureStyleInf gMeasureStyle;
        public static PrintInf gPrint;
        public static PrintInf gPrintPEF;
        public static PrintInf gPrintFEV1;
        public static CommentInf gComment;
        public static CommentInf gComment2;
        public static CommentInf gCommentTemp;
        public static CommentInf gCommentPrint;
        public static TransferInf gTransfer;
        public static ProtocolInf gProtocol;

        /// <summary>
        /// SetBestValue compares this with "Update" and "NoChange" when a device is connected.
        /// </summary>
        public static string CheckBestValue = "";
        public static int MeasureBestValue = 0;
        public static string RecordReadByte = "";

        public static int Delaytime = 0;

        /// <summary>
        /// Static initializers run in textual order, so SampleFont must stay above FontRatio and
        /// FontRatio above the fonts that use it. FontRatio scales each size so that a 10-point
        /// Arial line measures 15.33 pixels. For example, if GetHeight returns 23 pixels, the ratio
        /// is about 0.67 and Arial12N is created at about 8 points.
        /// </summary>
        public static Font SampleFont = new Font("Arial", 10);
        public static float FontRatio = 15.33f / (SampleFont.GetHeight());

        public static Font Arial6N = new Font("Arial", 6 * FontRatio);
        public static Font Arial8N = new Font("Arial", 8 * FontRatio);
        public static Font Arial85N = new Font("Arial", 8.5f * FontRatio);
        public static Font Arial9N = new Font("Arial", 9 * FontRatio);
        public static Font Arial10N = new Font("Arial", 10 * FontRatio);
        public static Font Arial11N = new Font("Arial", 11 * FontRatio);
        public static Font Arial12N = new Font("Arial", 12 * FontRatio);

        public static Font Arial6B = new Font("Arial", 6 * FontRatio, FontStyle.Bold);
        public static Font Arial8B = new Font("Arial", 8 * FontRatio, FontStyle.Bold);
        public static Font Arial9B = new Font("Arial", 9 * FontRatio, FontStyle.Bold);
        public static Font Arial10B = new Font("Arial", 10 * FontRatio, FontStyle.Bold);
        public static Font Arial11B = new Font("Arial", 11 * FontRatio, FontStyle.Bold);
        public static Font Arial12B = new Font("Arial", 12 * FontRatio, FontStyle.Bold);

        public static bool gbolDesignMode = true;
        public static bool gbolHaveFEV1 = true;
        public static enumMainCommand genumMainCommand = enumMainCommand.None;
        public static enumMainCommand genumMainCommand2 = enumMainCommand.None;
        public static bool gbolHaveEdited = false;
        public static bool gbolpatientSelected = false;
        public static enumSaveStyle genumSaveStyle = enumSaveStyle.None;

        /// <summary>
        /// Win32 call that writes the short (8.3) form of path into shortPath, up to
        /// shortPathLength characters, and returns the length of that form.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string path,             
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, 
            int shortPathLength                                       
        );

        public Argument()
        {
            
        }

        /// <summary>
        /// Puts the current patient back to an empty profile. RateH 80 and RateL 60 are the default
        /// percentages that UpdateData applies to the best value. The birthday of 1/1/1 equals
        /// DateTime.MinValue.
        /// </summary>
        public static void ClearPatient()
        {
            Argument.gPatient.Address = "";
            Argument.gPatient.BestValue = 0;
            Argument.gPatient.BestValueMeasure = 0;
            Argument.gPatient.BestValueTarget = 0;
            Argument.gPatient.BestValueType = enumBestValueType.Measure;
            Argument.gPatient.RateH = 80;
            Argument.gPatient.RateL = 60;
            Argument.gPatient.Birth_Day = 0;
            Argument.gPatient.Birth_Month = 0;
            Argument.gPatient.Birth_Year = 0;
            Argument.gPatient.Birthday = new DateTime(1, 1, 1);
            Argument.gPatient.FamilyName = "";
            Argument.gPatient.GivenName = "";
            Argument.gPatient.ID = "";
            Argument.gPatient.SelectedID = "";
            Argument.gPatient.Sex = "";
        }

        /// <summary>
        /// Any value other than Target maps to "Measure", so only the two names ever leave this
        /// method.
        /// </summary>
        public static String ReadStringOfBestValueType(enumBestValueType BestValueType)
        {
            string BestValueTypeInString;
            if (BestValueType == enumBestValueType.Target)
            {
                BestValueTypeInString = "Target";
            }
            else
            {
                BestValueTypeInString = "Measure";
            }
            return BestValueTypeInString;
        }

        /// <summary>
        /// Inverse of ReadStringOfBestValueType. The match is exact and case-sensitive, and any
        /// other text, including null, gives Measure.
        /// </summary>
        public static enumBestValueType ReadEnumOfBestValueType(string strBestValueType)
        {
            enumBestValueType BestValueType;
            if (strBestValueType == "Target")
            {
                BestValueType = enumBestValueType.Target;
            }
            else
            {
                BestValueType = enumBestValueType.Measure;
            }
            return BestValueType;
        }

        public static void SetBestValue()
        { 
            // BestValueMeasure is the fresh maximum from the stored records. MeasureBestValue is
            // the value already kept on the patient, and the branches below compare the two.
            Argument.gPatient.BestValueMeasure = MeasureManager.GetMaxMeasureRecOfPEFValue();//重新设置在数据库中最大最佳值
            string CheckTargetType = PatientManager.CheckMeasureTarget();
            // Caps the stored maximum at 900 before any comparison.
            if (Argument.gPatient.BestValueMeasure > 900)
            {
                Argument.gPatient.BestValueMeasure = 900;
            }
            if (Argument.gPatient.BestValueTarget != 0)          //如果目标值设置过
            {
                // With a target set, the target becomes the best value unless MeasureBestValue is
                // larger. When it is not larger, UpdateData is not called and the thresholds are
                // left as they were.
                Argument.gPatient.BestValueType = enumBestValueType.Target;         //最佳值设置方式设为目标
                Argument.gPatient.BestValue = Argument.gPatient.BestValueTarget;    //把新设出来的目标值设到最佳值上
                if (Argument.gPatient.MeasureBestValue > Argument.gPatient.BestValue)   //如果在数据库中的测量值大于目标值--连接缓和病人才更新最佳值
                {
                    if ((gProtocol.bolConnected == true) && (CheckBestValue == "Update")) //病人修改过测量值时
                    {
                        // A connected device that reports "Update" lets the larger measured value
                        // replace the target.
                        Argument.gPatient.BestValueType = enumBestValueType.Measure;//按测量值更新
                        Argument.gPatient.BestValue = Argument.gPatient.MeasureBestValue;  //在数据库中的测量值
                        Argument.gTrafficSetting.BestValue = Argument.gPatient.BestValueMeasure;   
                        UpdateData();                //更新范围 
                    }
                    else if (((gProtocol.bolConnected == true) && (CheckBestValue == "NoChange"))||(CheckTargetType=="Target"))//病人没修改过测量值时
                    {
                        // The target is kept when the device reports "NoChange", or when
                        // PatientManager reports a "Target" type whatever the connection.
                        Argument.gPatient.BestValueType = enumBestValueType.Target;//不更新
                        Argument.gPatient.BestValue = Argument.gPatient.BestValueTarget;   //保持目标值
                    }
                    else//其他，更新
                    {
                        // Reached when disconnected without a "Target" type, or when connected
                        // with any other CheckBestValue. In the first case UpdateData changes
                        // nothing because it needs a connection.
                        Argument.gPatient.BestValueType = enumBestValueType.Measure;//按测量值更新
                        Argument.gPatient.BestValue = Argument.gPatient.MeasureBestValue;  //在数据库中的测量值
                        UpdateData();                //更新范围
                    }
                }
            }
            else//如果目标值没设置过
            {
                Argument.gPatient.BestValueType = enumBestValueType.Measure;
                // Example: BestValueMeasure 520 and MeasureBestValue 480 give 520.
                // BestValueMeasure 300 and MeasureBestValue 480 give 480. BestValueMeasure 0 and
                // MeasureBestValue 480 give 0, so no stored records clears the best value.
                if (Argument.gPatient.MeasureBestValue == 0 || Argument.gPatient.BestValueMeasure > Argument.gPatient.MeasureBestValue)  //如果以前没测量过 或 测量设置值大于以前测量值 ，更新最佳值
                {
                    Argument.gPatient.BestValue = Argument.gPatient.BestValueMeasure;
                }
                else if (Argument.gPatient.BestValueMeasure != 0)                  //如果测量设置值不为零
                {
                    Argument.gPatient.BestValue = Argument.gPatient.MeasureBestValue;     //最此最佳值=测量最佳值
                }
                else                                             //如果测量设置值为零
                {
                    Argument.gPatient.BestValue = 0;
                }
                UpdateData(); 
            }
            // Fills the setting's best value only when it is still zero, so an existing nonzero
            // value is kept.
            if (Argument.gTrafficSetting.BestValue == 0)
            {
                Argument.gTrafficSetting.BestValue = Argument.gPatient.BestValue;
            }
        }

        /// <summary>
        /// Does nothing when disconnected. The rates flow from gTrafficSetting to gPatient, and the
        /// best value flows the other way. The thresholds are recomputed only for the Measure type.
        /// For example, BestValue 500 with rates 80 and 60 gives ValueH 400 and ValueL 300.
        /// </summary>
        public static void UpdateData()
        {
            if (gProtocol.bolConnected == true)
            {
                Argument.gPatient.RateH = Argument.gTrafficSetting.RateH;
                Argument.gPatient.RateL = Argument.gTrafficSetting.RateL;
                Argument.gTrafficSetting.BestValue = Argument.gPatient.BestValue;
                if (Argument.gPatient.BestValueType != enumBestValueType.Target)
                {
                    Argument.gTrafficSetting.ValueH = Argument.gPatient.BestValue * Argument.gPatient.RateH / 100;
                    Argument.gTrafficSetting.ValueL = Argument.gPatient.BestValue * Argument.gPatient.RateL / 100;
                }
            }
        }
    }
}
