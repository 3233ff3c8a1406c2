/*
 * Declares Win32 constants, marshalling layouts and P/Invoke entry points for device-change
 * notifications through RegisterDeviceNotification and WM_DEVICECHANGE, and for device-interface
 * enumeration through SetupAPI. Enumeration runs HidD_GetHidGuid, then SetupDiGetClassDevs, then
 * SetupDiEnumDeviceInterfaces with MemberIndex counting up from 0 until it returns 0. It then
 * calls SetupDiGetDeviceInterfaceDetail and finishes with SetupDiDestroyDeviceInfoList on the set
 * handle. A handle from RegisterDeviceNotification is released with UnregisterDeviceNotification.
 */
using System;
using System.Runtime.InteropServices;

namespace vallerix.AA3_0.ProjectOperation
{
    public class Win32DeviceAPI
    {
        #region Constants
			public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
			public const int DEVICE_NOTIFY_SERVICE_HANDLE = 1;
			public const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4;
			
			public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
			public const int DBT_DEVTYP_HANDLE = 6;
            public const int DBT_DEVICEARRIVAL = 0x8000;  // System detected a new device        
            public const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // Device is gone      

            /// <summary>
            /// For WM_DEVICECHANGE, wParam carries the event code, such as DBT_DEVICEARRIVAL. For
            /// arrival and removal, lParam points to a DEV_BROADCAST_HDR.
            /// </summary>
            public const int WM_DEVICECHANGE = 0x0219; // device change event	

            /// <summary>
            /// OR-ing DIGCF_PRESENT and DIGCF_DEVICEINTERFACE gives 0x12 for SetupDiGetClassDevs.
            /// This limits the set to present devices that expose the given interface class.
            /// </summary>
            public const short DIGCF_PRESENT = 0x0002;
            public const short DIGCF_DEVICEINTERFACE = 0x0010;

            public const int DEVNODES_CHANGED = 0x0007;
            /// <summary>
            /// DEVICEARRIVAL, DEVICEREMOVECOMPLETE and DEVTYP_DEVICEINTERFACE repeat the values of
            /// their DBT_ counterparts, so either name matches the same message.
            /// </summary>
            public const int DEVICEARRIVAL = 0x8000;
            public const int DEVICEREMOVECOMPLETE = 0x8004;

            public const int DEVTYP_DEVICEINTERFACE = 0x00000005;
        #endregion

        #region Structures
        /// <summary>
        /// These layouts are classes, so they reach the IntPtr parameters through
        /// Marshal.StructureToPtr, or are read back from lParam through Marshal.PtrToStructure.
        /// Their size field is set to Marshal.SizeOf of the class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public class DeviceBroadcast
            {
                public Int32 Size;
                public Int32 DeviceType;
                public Int32 Reserved;
                public Guid ClassGuid;
            }

            // Structure with information for RegisterDeviceNotification.
            [StructLayout(LayoutKind.Sequential)]
            public class DEV_BROADCAST_DEVICEINTERFACE
            {
                public int dbcc_size;
                public int dbcc_devicetype;
                public int dbcc_reserved;
                public Guid dbcc_classguid;
                /// <summary>
                /// dbcc_name is one 16-bit slot where the variable-length device name begins.
                /// DEV_BROADCAST_DEVICEINTERFACE_1 instead reserves a fixed 255-character array for
                /// the full name.
                /// </summary>
                public short dbcc_name;
            }

            // Structure with information for RegisterDeviceNotification.
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public class DEV_BROADCAST_DEVICEINTERFACE_1
            {
                public int dbcc_size;
                public int dbcc_devicetype;
                public int dbcc_reserved;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U1)]
                public byte[] dbcc_classguid;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
                public char[] dbcc_name;
            }

            // Structure with information for the RegisterDeviceNotification function.
            [StructLayout(LayoutKind.Sequential)]
            public class DEV_BROADCAST_HANDLE
            {
                public int dbch_size;
                public int dbch_devicetype;
                public int dbch_reserved;
                public int dbch_handle;
                public int dbch_hdevnotify;
            }

            // Structure for the SetupDiEnumDeviceInterfaces function.
            public struct SP_DEVICE_INTERFACE_DATA
            {
                /// <summary>
                /// cbSize is set before SetupDiEnumDeviceInterfaces. Because Reserved is an IntPtr,
                /// Marshal.SizeOf gives 28 bytes in a 32-bit process and 32 in a 64-bit one.
                /// </summary>
                public int cbSize;
                public Guid InterfaceClassGuid;
                public int Flags;
                public IntPtr Reserved;
            }

            // Structure for the SetupDiGetDeviceInterfaceDetail function.
            public struct SP_DEVICE_INTERFACE_DETAIL_DATA
            {
                public int cbSize;
                public string DevicePath;
            }

            // Structure for the SetupDiGetDeviceInterfaceDetail function.
            public struct SP_DEVINFO_DATA
            {
                public int cbSize;
                public Guid ClassGuid;
                public int DevInst;
                public int Reserved;
            }

            // Structure with information for the RegisterDeviceNotification function.
            [StructLayout(LayoutKind.Sequential)]
            public class DEV_BROADCAST_HDR
            {
                /// <summary>
                /// Every broadcast starts with this header, so dbch_devicetype can be read first
                /// and compared with DBT_DEVTYP_DEVICEINTERFACE or DBT_DEVTYP_HANDLE before
                /// choosing the full layout.
                /// </summary>
                public int dbch_size;
                public int dbch_devicetype;
                public int dbch_reserved;
            }
        #endregion

        #region APIs
            /// <summary>
            /// The two overloads differ only in the flags type, uint here and int below. Only this
            /// one sets SetLastError, so Marshal.GetLastWin32Error reports its failures. Being
            /// protected, it is callable only from this class and derived classes.
            /// </summary>
            [DllImport("user32.dll", SetLastError = true)]
            protected static extern IntPtr RegisterDeviceNotification(IntPtr hwnd, 
                IntPtr DeviceInterface, uint nFlags);

            [DllImport("hid.dll")]
            public static extern void HidD_GetHidGuid(ref Guid HidGuid);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr RegisterDeviceNotification(IntPtr
                hRecipient,
                IntPtr NotificationFilter, int Flags);

            [DllImport("setupapi.dll")]
            public static extern int SetupDiCreateDeviceInfoList(ref System.Guid
                ClassGuid,
                int hwndParent);

            [DllImport("setupapi.dll")]
            public static extern int SetupDiDestroyDeviceInfoList(IntPtr
                DeviceInfoSet);

            [DllImport("setupapi.dll")]
            public static extern int SetupDiEnumDeviceInterfaces(IntPtr
                DeviceInfoSet,
                int DeviceInfoData,
                ref System.Guid InterfaceClassGuid,
                int MemberIndex,
                ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

            [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SetupDiGetClassDevs(ref System.Guid
                ClassGuid,
                string Enumerator,
                int hwndParent,
                int Flags);

            /// <summary>
            /// Usually called twice: first with a zero buffer and size to learn RequiredSize, then
            /// with a buffer allocated to that size.
            /// </summary>
            [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
            public static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr
                DeviceInfoSet,
                ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
                IntPtr DeviceInterfaceDetailData,
                int DeviceInterfaceDetailDataSize,
                ref int RequiredSize,
                IntPtr DeviceInfoData);

            [DllImport("user32.dll")]
            public static extern Boolean UnregisterDeviceNotification(IntPtr
                Handle);
        #endregion
    }
}
