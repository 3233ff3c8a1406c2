/*
 * Wraps one Windows serial port through direct kernel32 calls, keeping its handle in hComm, where
 * -1 means closed. Callers set the public settings (ReadTimeout, Parity, StopBits, ByteSize and,
 * for the one-argument Open, BaudRate) before calling Open. Open takes the port for exclusive read
 * and write, sets the timeouts and the device control block, and reports the result through
 * Opened. Read, ReadDSRBuf, CheckDSR and Write then use the handle: Read throws when the port is
 * closed, while the others return quietly. Close releases the handle, Check_Connection probes a
 * port without keeping it, and Delay busy-waits on the tick counter.
 */
using System;
using System.Runtime.InteropServices;

namespace vallerix.AA3_0.ProjectOperation
{
    public class DavyComm
    {

        /************************************************************************/
        /* Declarations for WIN32 API calls 
        /************************************************************************/

        /* Access mode */
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        /* Open/Create Flags */
        const int OPEN_EXISTING = 3;
        /* Return Values */
        const int INVALID_HANDLE_VALUE = -1;

        /* Define the Structures */

        public struct DCB
        { /* Win32 Device Control Block */
            public int DCBlength; /* sizeof(DCB) */
            public int BaudRate;  /* Baudrate at which running */
            /// <summary>
            /// Packed Win32 bit fields; Open discards whatever GetCommState returned here and sets
            /// only bits 0x1 and 0x2.
            /// </summary>
            public uint flags;
            public ushort wReserved; /* Not currently used */
            public ushort XonLim;  /* Transmit XON threshold */
            public ushort XoffLim;  /* Transmit XOFF threshold */
            public byte ByteSize; /* Number of bits/byte, 4 - 8 */
            public byte Parity; /* 0-4=no,odd,even,mark,space */
            public byte StopBits; /* 0,1,2 = 1, 1.5, 2 */
            public char XonChar;  /* Tx and Rx xon character */
            public char XoffChar; /* Tx and Rx xoff character */
            public char ErrorChar;  /* Error replacement char */
            public char EofChar;  /* End of Input character */
            public char EvtChar;  /* Received Event character */
            public ushort wReserved1; /* Reserved for future use */
        };
        
        /// <summary>
        /// Passed zeroed to ReadFile and WriteFile; the port is opened with flags 0, not for
        /// overlapped use, so both calls complete synchronously.
        /// </summary>
        struct OVERLAPPED
        {
            public int Internal;
            public int InternalHigh;
            public int Offset;
            public int OffsetHigh;
            public int hEvent;
        };

        /// <summary>
        /// Values are milliseconds; Open overwrites the read-total and write-total fields and
        /// leaves ReadIntervalTimeout as the driver reported it.
        /// </summary>
        struct COMMTIMEOUTS
        {
            public int ReadIntervalTimeout;
            public int ReadTotalTimeoutMultiplier;
            public int ReadTotalTimeoutConstant;
            public int WriteTotalTimeoutMultiplier;
            public int WriteTotalTimeoutConstant;
        }
        /// <summary>
        /// Filled by ClearCommError in CheckDSR and ReadDSRBuf; fDsrHold is the only field this
        /// class reads.
        /// </summary>
        struct COMSTAT
        {
            public int fCtsHold;
            public int fDsrHold;
            public int fRlsHold;
            public int fXoffHold;
            public int fXoffSent;
            public int fEof;
            public int fTxim;
            public int fReserved;
            public int cbInQue;
            public int cbQutQue;
        }

        /* Declare the Windows API calls we use to talk to the serial port */
        [DllImport("kernel32.dll")]
        private static extern int CreateFile (string lpFileName, uint dwDesiredAccess, int dwShareMode, int
 lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);
        [DllImport("kernel32.dll")]
        private static extern bool ReadFile (int hFile, Byte[] lpBuffer, int nNumberOfBytesToRead, ref int
        lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped);
        [DllImport("kernel32.dll")]
        private static extern bool WriteFile (int hFile, Byte[] lpBuffer, int nNumberOfBytesToWrite, ref int
        lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);
        [DllImport("kernel32.dll")]
        private static extern bool GetCommState (int hFile, ref DCB lpDCB);
        [DllImport("kernel32.dll")]
        private static extern bool BuildCommDCB (string lpDef, ref DCB
        lpDCB);
        [DllImport("kernel32.dll")]
        private static extern bool SetCommState (int hFile, ref DCB lpDCB);
        [DllImport("kernel32.dll")]
        private static extern bool GetCommTimeouts (int hFile, ref COMMTIMEOUTS lpCommTimeouts);
        [DllImport("kernel32.dll")]
        private static extern bool SetCommTimeouts (int hFile, ref COMMTIMEOUTS lpCommTimeouts);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle (int hObject);
        [DllImport("kernel32.dll")]
        private static extern int GetTickCount ();

        [DllImport("kernel32.dll")]
		private static extern bool ClearCommError(int hFile,ref int lpErrors,ref COMSTAT lpStat);

        [DllImport("Kernel32.dll")]
        private static extern int GetLastError();


        /* Public Variables */
        public int PortNum = 256;
        /// <summary>
        /// Used only by Open(int); Open(int, int) takes its rate from the argument instead.
        /// </summary>
        public int BaudRate = 9600;
        public byte Parity = 0;
        public byte StopBits = 0;
        public byte ByteSize = 8;
        /// <summary>
        /// Milliseconds; copied into ReadTotalTimeoutConstant when a port is opened, so a change
        /// has no effect on a port that is already open.
        /// </summary>
        public int ReadTimeout = 50;

        /* Private Variables */
        private int hComm = -1;
        /// <summary>
        /// Set only by the Open overloads; Close leaves it unchanged, so it can read true after the
        /// port is closed.
        /// </summary>
        public bool Opened = false;
        /// <summary>
        /// Set to 0 by CheckDSR and to the received count by ReadDSRBuf; Read uses a local of the
        /// same name and leaves this field alone.
        /// </summary>
        public int BytesRead = 0;

		/// <summary>
		/// Opens the port only to learn the error code, then closes it again so the port stays free
		/// for Open.
		/// </summary>
		public int Check_Connection(int portnum)
		{
			int Open_Status = -1;
            Open_Status = CreateFile("\\\\.\\COM" + portnum.ToString(), GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
			// Taken before CloseHandle, which could replace the last error value.
			int intError = GetLastError();
            CloseHandle(Open_Status);
			return intError;
			
		}

        /* Open the Specified Serial Port */
        public void Open (int portnum)
        {
        
            DCB dcbCommPort = new DCB();
            COMMTIMEOUTS @ctoCommPort = new COMMTIMEOUTS();

            // The \\.\COM prefix opens the device by its full name, so ports above 9 work too; for
            // example, portnum 12 becomes \\.\COM12. Share mode 0 makes the open fail while
            // another program holds the port.
            hComm = CreateFile("\\\\.\\COM" + portnum.ToString(), GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);

            // hComm still holds -1 here, so Read throws and Write does nothing until a later Open
            // succeeds.
            if (hComm == INVALID_HANDLE_VALUE) 
            {
                this.Opened = false;
                return;
            }

            /* Configure the port parameters */
            GetCommTimeouts (hComm, ref ctoCommPort);
            // With the multiplier at 0, a ReadFile call waits at most ReadTimeout milliseconds in
            // total, whatever number of bytes is asked for; for example, 50 ms for both 1 and 2048
            // bytes.
            ctoCommPort.ReadTotalTimeoutConstant = ReadTimeout;
            ctoCommPort.ReadTotalTimeoutMultiplier  = 0;
            // Both write timeouts at 0 mean Write has no total timeout and returns when the driver
            // has taken all bytes.
            ctoCommPort.WriteTotalTimeoutMultiplier = 0;
            ctoCommPort.WriteTotalTimeoutConstant = 0;
            SetCommTimeouts (hComm, ref ctoCommPort);
            // Starting from the driver's current state keeps the fields not set below, such as
            // XonLim, XoffLim and the special characters.
            GetCommState (hComm, ref dcbCommPort);
            dcbCommPort.BaudRate = BaudRate;
            // Clearing first drops every flow-control flag the driver had, so only the binary bit
            // and, when Parity is above 0, the parity bit remain.
            dcbCommPort.flags = 0;
            dcbCommPort.flags |= 0x1;     /* Turn on the Binary Flag */
            if (Parity > 0) dcbCommPort.flags |= 0x2;  /* Turn on the Parity Flag */
            dcbCommPort.Parity = Parity;
            dcbCommPort.ByteSize = ByteSize;
            dcbCommPort.StopBits = StopBits;

            // On failure hComm still holds the open handle, so Close is needed to release it.
            if (! SetCommState (hComm, ref dcbCommPort)) 
            {
                Opened = false;
                return;
            }
            Opened = true;
            
        }

        /* Open the Specified Serial Port witch specified boundrate */
        public void Open(int portnum, int baudrate)
        {

            DCB dcbCommPort = new DCB();
            COMMTIMEOUTS @ctoCommPort = new COMMTIMEOUTS();

            hComm = CreateFile("\\\\.\\COM" + portnum.ToString(), GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);

            if (hComm == INVALID_HANDLE_VALUE)
            {
                this.Opened = false;
                return;
            }

            /* Configure the port parameters */
            GetCommTimeouts(hComm, ref ctoCommPort);
            ctoCommPort.ReadTotalTimeoutConstant = ReadTimeout;
            ctoCommPort.ReadTotalTimeoutMultiplier = 0;
            ctoCommPort.WriteTotalTimeoutMultiplier = 0;
            ctoCommPort.WriteTotalTimeoutConstant = 0;
            SetCommTimeouts(hComm, ref ctoCommPort);
            GetCommState(hComm, ref dcbCommPort);
            // Same steps as Open(int); only the baud rate comes from the argument rather than the
            // BaudRate field.
            dcbCommPort.BaudRate = baudrate;
            dcbCommPort.flags = 0;
            dcbCommPort.flags |= 0x1;     /* Turn on the Binary Flag */
            if (Parity > 0) dcbCommPort.flags |= 0x2;  /* Turn on the Parity Flag */
            dcbCommPort.Parity = Parity;
            dcbCommPort.ByteSize = ByteSize;
            dcbCommPort.StopBits = StopBits;

            if (!SetCommState(hComm, ref dcbCommPort))
            {
                Opened = false;
                return;
            }
            Opened = true;

        }

        /* Close the Serial Port */
        public void Close ()
        {
            // hComm goes back to -1, so Read, Write and a second Close do nothing after it.
            if (hComm != -1) { CloseHandle (hComm); hComm = -1; }
        }

        /* Read a number of bytes from the port */
        public Byte[] Read (int NumBytes)
        {
            Byte[] ReadBytes;
            Byte[] RetBytes;
            OVERLAPPED ovlCommPort = new OVERLAPPED();
            // Local variable that hides the field of the same name, so the field is not updated by
            // Read.
            int BytesRead = 0;

            // NumBytes of 0 gives an empty result, and a negative value throws when the array is
            // created.
            ReadBytes = new Byte[NumBytes];

            if (hComm != -1)
            {
                // The return value is not checked; a failed read or a timeout leaves BytesRead at
                // the count actually received, possibly 0.
                ReadFile (hComm, ReadBytes, NumBytes, ref BytesRead, ref ovlCommPort);
                /* Copy the bytes read into a Return Buffer */
                RetBytes = new Byte[BytesRead];
                // The result is trimmed to the received count; for example, asking for 10 bytes
                // when 4 arrive before the timeout returns a 4-byte array.
                Array.Copy(ReadBytes, RetBytes, BytesRead);
            }
            else
            {
                throw new ApplicationException ("Comm Port Not Open");
            }
            return RetBytes;
        }


		/// <summary>
		/// Returns 1 when the fDsrHold value reported by ClearCommError equals readbuf. It returns
		/// 0 otherwise, and also when the port is closed.
		/// </summary>
		public int CheckDSR(int readbuf)
		{
			int iReturn=0;

			int lpErrors = 0;
			COMSTAT lpStat = new COMSTAT();
			if (hComm != -1)
			{
			    BytesRead = 0;

				// Also clears the port's error state; the error bits in lpErrors are not used.
				ClearCommError(hComm, ref lpErrors, ref lpStat);
				if (lpStat.fDsrHold == readbuf)
					iReturn = 1;
			}

            return iReturn;
		}

		/// <summary>
		/// Reads as many bytes as the fDsrHold value reports, capped by the 2048-byte buffer, and
		/// returns them in an array of exactly that size.
		/// </summary>
		public Byte[] ReadDSRBuf()
		{
			Byte[] ReadBytes;
			Byte[] RetBytes;
            Byte[] ZeroByte = new Byte[1];
            ReadBytes = new Byte[2048];
			int lpErrors = 0;
			COMSTAT lpStat = new COMSTAT();
			OVERLAPPED ovlCommPort = new OVERLAPPED();
			if(hComm != -1)
			{
				BytesRead = 0;
				ClearCommError(hComm, ref lpErrors, ref lpStat);
				if(lpStat.fDsrHold>0)
				{	
				    // For example, an fDsrHold of 3000 reads at most 2048 bytes, and 12 reads at
				    // most 12.
				    ReadFile(hComm, ReadBytes, Math.Min(lpStat.fDsrHold, ReadBytes.Length), ref BytesRead, ref ovlCommPort);

					RetBytes = new Byte[BytesRead];
					Array.Copy(ReadBytes, RetBytes, BytesRead);

					return RetBytes;

				}
				else
				{
				  // A one-byte array holding 0 also comes back when the port is closed, so callers
				  // cannot tell it apart from a single received zero byte.
				  return ZeroByte;
				}
			}
			else
			{
                return ZeroByte;
			}
		}

		/* Write an array of bytes to the port */
        public void Write(Byte[] WriteBytes)
        {
            // Writes the whole array in one synchronous call and ignores both the result and the
            // written count; a null array throws on Length.
            int BytesWritten = 0;
            OVERLAPPED ovlCommPort = new OVERLAPPED();

            if (hComm != -1)
            {
                // Nothing is sent while the port is closed, and no error is raised.
                WriteFile(hComm, WriteBytes, WriteBytes.Length, ref BytesWritten, ref ovlCommPort);
            }

        }
        
		/* Kill time - wait loop.  Compatible win 95, 98 & NT */
        public void Delay(int ticks)
        {
            // Loops only counts iterations and is never read.
            long Loops = 0;
            long StartTick = 0;

            // Spins on the CPU for about ticks milliseconds, since GetTickCount counts
            // milliseconds; a ticks value of 0 or less still makes one pass and returns.
            StartTick = GetTickCount();
            // The difference is taken in int, so it stays right when the counter wraps.
            do
            {
                Loops++;
            } while (GetTickCount() - (int)StartTick < ticks);

        }
        
    }
}
