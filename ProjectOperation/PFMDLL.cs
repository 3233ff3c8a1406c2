/*
 * Declares P/Invoke entry points into the native PFMHID.dll and the two structures they marshal.
 * Callers reach them as static methods. The polling timer in PFMProtocol calls PfmInitUsb and then
 * PfmReadID on every tick.
 */
namespace vallerix.AA3_0.ProjectOperation
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native entry points of PFMHID.dll. timerDetectMeter_Tick treats a return of 1 from
    /// PfmReadID as success.
    /// </summary>
    public class PFMDLL
    {
        /// <summary>
        /// Takes no arguments. PFMProtocol calls it before PfmReadID and treats a false return as
        /// no meter present, raising DeviceDisconnected.
        /// </summary>
        [DllImport("PFMHID.dll")]
        public static extern bool PfmInitUsb();
        [DllImport("PFMHID.dll")]
        public static extern short PfmReadID(ref int id);
        [DllImport("PFMHID.dll")]
        public static extern short PfmWriteID(int ID);
        [DllImport("PFMHID.dll")]
        public static extern short PfmReadTime(ref SystemTime lpSystemTime);
        [DllImport("PFMHID.dll")]
        public static extern short PfmWriteTime(SystemTime time);
        [DllImport("PFMHID.dll")]
        public static extern short PfmReadMemory(ref int TotalDataNumber, ref PfmData Data);
        [DllImport("PFMHID.dll")]
        public static extern short PfmReadWave(ref int TotalWaveNumber, ref int PEF, ref float FEV1, ref float FVC, params int[] WaveData);
        [DllImport("PFMHID.dll")]
        public static extern short PfmClearMemory();
        [DllImport("PFMHID.dll")]
        public static extern bool PfmDisconnect();
        [DllImport("PFMHID.dll")]
        public static extern short PfmIfNewWave(ref bool result);
        [DllImport("PFMHID.dll")]
        public static extern bool PfmDetectChip();
        [DllImport("PFMHID.dll")]
        public static extern short PfmReadMemoryToFile(string FileNameChar);
        [DllImport("PFMHID.dll")]
        public static extern short PfmReadBestValue(ref int BestValue);
        [DllImport("PFMHID.dll")]
        public static extern short PfmWriteBestValue(int BestValue);
        /// <summary>
        /// Each array is marshalled inline as a fixed block of 400 elements. When the struct is
        /// passed, an array of any other length makes the marshalling fail.
        /// </summary>
        public struct PfmData
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=400)]
            public int[] PEF;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=400)]
            public float[] FEV1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=400)]
            public PFMDLL.SystemTime[] time;
        }

        /// <summary>
        /// The field order and the 16-bit types match the Win32 SYSTEMTIME layout field for field,
        /// from year to milliseconds.
        /// </summary>
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
    }
}
