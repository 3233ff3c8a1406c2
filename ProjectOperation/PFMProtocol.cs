/*
 * Detects a measuring device and moves patient data between the database and export files.
 * PFMProtocol polls the native USB library on a WinForms timer and raises DeviceConnected or
 * DeviceDisconnected. Separately, when PollingComPort is called, it lists serial ports from the
 * registry by Windows family, sends three polling bytes and classifies the reply by its length and
 * framing as device_type 100 or 200. WaitTimer supplies the half-second wait used when a port
 * found earlier is checked again. PortManager copies one patient's rows between the shared
 * DataBase.gDS and its own static DataSet, writes or reads an XML file with the schema inline, and
 * writes a CSV report; mstrID carries the patient ID between its steps.
 */
namespace vallerix.AA3_0.ProjectOperation
{
    using Microsoft.Win32;
    using System;
    using System.Data;
    using System.IO;
    using System.Management;
    using System.Windows.Forms;
    /// <summary>
    /// Provides a one-shot half-second wait. The constructor starts a timer due after 0.5 s with a
    /// period of zero, which the threading Timer treats as no repeat, so TimerMethod runs once. A
    /// caller blocks on timerevent.WaitOne and then disposes timer, as PollingComPort does.
    /// </summary>
    public class WaitTimer
	{
		public System.Threading.Timer TickTimer;
		public WaitTimer()
		{
			//Create an event to signal the timeout count threshold in the
			//timer callback.
			timerevent = new System.Threading.ManualResetEvent(false);

			//Create an inferred delegate that invokes methods for the timer.
			timer = new System.Threading.Timer( new System.Threading.TimerCallback(TimerMethod),null, TimeSpan.FromSeconds(0.5),TimeSpan.FromSeconds(0));

		}
		/// <summary>
		/// Created unsignalled. As a manual-reset event it stays set once TimerMethod sets it, so a
		/// WaitOne that starts after the callback has run returns at once instead of blocking.
		/// </summary>
		public System.Threading.ManualResetEvent timerevent;
		public System.Threading.Timer timer;
		//This method is called by the timer delegate.
		public void TimerMethod(Object state)
		{
			Console.WriteLine("\rThe Timer invoked this method.");
			// Runs on a thread-pool thread and releases the thread blocked in WaitOne.
			timerevent.Set();
		}
		public void Tick(Object state)
		{
			Console.Write(".");
		}
	}
    /// <summary>
    /// Holds two independent detection paths: USB polling, which the constructor starts, and serial
    /// probing through comm, which runs only when PollingComPort is called.
    /// </summary>
    public class PFMProtocol
    {
        
        public event EventHandler DeviceConnected;
        public event EventHandler DeviceDisconnected;
        /// <summary>
        /// System.Windows.Forms is imported and System.Threading is not, so Timer here is the
        /// WinForms timer and its Tick is raised through the UI message loop.
        /// </summary>
        private Timer timerDetectMeter = new Timer();
        public int retryidx = 3;
        public PFMProtocol()
        {
            // 2000 ms. USB polling starts as soon as the object is built.
            this.timerDetectMeter.Interval = 2000;
            this.timerDetectMeter.Enabled = true;
            this.timerDetectMeter.Tick+=new EventHandler(this.timerDetectMeter_Tick);
        }

        /// <summary>
        /// Each tick initialises USB and reads the meter ID. On success the timer stops, so
        /// DeviceConnected fires once and nothing in this class restarts polling. Every failure
        /// raises DeviceDisconnected and leaves the timer running, so while no meter answers that
        /// event repeats every 2 seconds.
        /// </summary>
        private void timerDetectMeter_Tick(object sender, EventArgs e)
        {
            if (PFMDLL.PfmInitUsb())
            {
                // The ID read here only decides success; its value is not kept.
                int id = 0;
                if (PFMDLL.PfmReadID(ref id) == 1)
                {
                    this.timerDetectMeter.Stop();
                    DeviceConnected(this, EventArgs.Empty);
                }
                else
                {
                    DeviceDisconnected(this, EventArgs.Empty);
                }
            }
            else
            {
                DeviceDisconnected(this, EventArgs.Empty);
            }
        }
        #region Variables
        public struct PFM_Measure_Rec
        {
            public DateTime PFM_DT;
            public int PEF_liter;
            public float FEV_liter;
        }
        /// <summary>
        /// Serial-port wrapper shared by Port_Open, Port_Close and PollingComPort.
        /// </summary>
        public DavyComm comm = new DavyComm();
        public byte[] pctime = new byte[6];
        public int bestvalue;
        public int idnum;
        public int idread;
        /// <summary>
        /// Zero means no port has been chosen yet, which makes PollingComPort scan. A nonzero value
        /// is the port number set during a scan, which makes the next call re-check only that port.
        /// </summary>
        private int currentportnum;
        private bool mDeviceIsConnect;
        /// <summary>
        /// Set by PollingComPort: 0 at the start of each poll, 100 for a 7-byte reply, and 200 for
        /// a 9-byte reply carrying the expected model bytes.
        /// </summary>
        public int device_type;
        public int memoryreadidx;
        public int memorylength;
        public int[] MemoryBuf= new int[1680];
        public int Memoryidx;
        public int wavereadidx;
        public int wavepointshow;
        public int indi_zoneh;
        public int indi_zonel;
        /// <summary>
        /// Copy of the port number PollingComPort last sent polling bytes to during a scan.
        /// </summary>
        public int openportnum;
        #endregion
        #region Member Functions
        /// <summary>
        /// Opens port number 2 whatever PollingComPort found.
        /// </summary>
        public void Port_Open()
        {
            comm.Open(2);
            if (comm.Opened)
            {
                Console.WriteLine("Com Port Opened= " + comm.Opened.ToString());

            }
        }
        public void Port_Close()
        {
            comm.Close();
        }
        /// <summary>
        /// Reduces the OS to a family code: 0 for the Win32Windows platform and 1 for Win32NT. Any
        /// other platform also gives 0, because type keeps its initial value. The inner switches
        /// only print a name, so an unlisted version such as NT major 6 or 10 still returns 1.
        /// PollingComPort uses the code to pick RegistryCheck for 1 or RegistryCheck98 for 0.
        /// </summary>
        public int GetWindowsVersion()
        {
            int type = 0;
            // Get the operating system information.
            OperatingSystem os = Environment.OSVersion;
            // Determine the platform.
            switch (os.Platform)
            {
                // Platform is Windows 95, Windows 98,
                // Windows 98 Second Edition, or Windows Me.
                case PlatformID.Win32Windows:
                    switch (os.Version.Minor)
                    {
                        case 0:
                            Console.WriteLine("Windows 95");
                            break;

                        case 10:
                            if (os.Version.Revision.ToString() == "2222A")
                                Console.WriteLine("Windows 98 Second Edition");
                            else
                                Console.WriteLine("Windows 98");
                            break;

                        case 90:
                            Console.WriteLine("Windows Me");
                            break;
                    }
                    type = 0;
                    break;

                // Platform is Windows NT 3.51, Windows NT 4.0, Windows 2000, or XP
                case PlatformID.Win32NT:
                    switch (os.Version.Major)
                    {
                        case 3: Console.WriteLine("Windows NT 3.51");
                            break;

                        case 4: Console.WriteLine("Windows NT 4.0");
                            break;

                        case 5:
                            if (os.Version.Minor == 0)
                            {
                                Console.WriteLine("Windows 2000");
                            }
                            else
                            {
                                Console.WriteLine("Windows XP");
                            }
                            break;
                    }
                    type = 1;
                    break;
                default:
                    break;
            }
            return type;
        }
        /// <summary>
        /// Returns the SERIALCOMM values flattened into pairs, two slots per value. Each even slot
        /// holds a value name and the odd slot after it holds that value's data, so a value
        /// \Device\Serial0 = COM1 fills two adjacent slots with \Device\Serial0 and COM1.
        /// PollingComPort finds the COM name and reads the slot before it.
        /// </summary>
        public string[] RegistryCheck()
        {
            // Read Port
            RegistryKey rkLocalMachine = Registry.LocalMachine;
            RegistryKey rkTemp = (rkLocalMachine.OpenSubKey("HARDWARE")).OpenSubKey("DEVICEMAP").OpenSubKey("SERIALCOMM");
            // Without a serial device the key is absent, and there is no port to list.
            if (rkTemp == null)
                return new string[0];
            long nlen = rkTemp.ValueCount;
            string[] strarray = new string[nlen * 2];
            string[] strValueNames = rkTemp.GetValueNames();
            try
            {
                int i = 0, j = 0;
                foreach (string str in strValueNames)
                {
                    strarray[i] = str;
                    j = i + 1;
                    strarray[j] = rkTemp.GetValue(str).ToString();
                    i += 2;
                }
                rkLocalMachine.Close();
            }
            catch
            {
                // On a read failure a message is shown, and the array is returned with the pairs
                // read so far followed by null slots.
                MessageBox.Show("Module PFMProtocol::RegistryCheck failed, please click OK to continue.");
            }
            return strarray;
        }
        /// <summary>
        /// Builds a fixed 256-slot table for the Windows 9x registry layout: for each Ports class
        /// subkey i, slot 2i gets the driver description and slot 2i+1 the COM name. A plain
        /// communications port is named COM(i+1), so subkey 0000 becomes COM1. The virtual USB port
        /// is listed only if its subkey is the one named by the USB enum key's Driver value, and
        /// then it takes that key's PORTNAME. Unfilled slots stay null; if the USB enum key is
        /// missing, all 256 are null.
        /// </summary>
        public string[] RegistryCheck98()
        {
            string strPortName = "",strDriver="",strCOMtemp="";
            string deviceidtemp = "";
            string strDriverKey = "";
            int num;
            string[] DeviceValue=new string[256];
            RegistryKey key1 = Registry.LocalMachine.OpenSubKey("Enum\\USB\\CYP0001\\WDMMDM0");
            if (key1 != null)
            {
                foreach (string strValueName in key1.GetValueNames())
                {
                    if (strValueName == "PORTNAME")
                    {
                        strPortName = key1.GetValue(strValueName).ToString();
                    }
                    if (strValueName == "Driver")
                    {
                        strDriver = key1.GetValue(strValueName).ToString();
                    }
                }
				key1.Close();
                Console.WriteLine(strPortName);
                key1 = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\Class\\Ports");
                num = key1.SubKeyCount;
                for (int i = 0; i < num; i++)
                {
                    // Pads the index to two digits so that, with the fixed 00 prefix, the subkey
                    // name has four digits: i = 3 opens Ports\0003 and i = 12 opens Ports\0012.
                    if (i < 10)
                    {
                        deviceidtemp = "0" + i.ToString();
                    }
                    else
                    {
                        deviceidtemp = i.ToString();
                    }
                    key1 = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\Class\\Ports\\00" + deviceidtemp);
                    foreach (string strValueName in key1.GetValueNames())
                    {
                        if (strValueName == "DriverDesc")
                        {
                            strCOMtemp = key1.GetValue(strValueName).ToString();
                            if ((strCOMtemp == "Communications Port") || (strCOMtemp == "Cypress USB-HID -> COM device (Virtual Port)"))
                            {
                                switch (strCOMtemp)
                                {
                                    case "Communications Port":
                                        DeviceValue[2 * i] = strCOMtemp;
                                        DeviceValue[(2 * i) + 1] = "COM" + (i + 1).ToString();
                                        break;

                                    case "Cypress USB-HID -> COM device (Virtual Port)":
                                        // Builds the same four-digit name relative to the Class
                                        // key, for example Ports\0003, to compare with the Driver
                                        // value read from the USB enum key.
                                        if (i >= 10)
                                            strDriverKey = "Ports\\00" + i.ToString();
                                        else
                                            strDriverKey = "Ports\\000" + i.ToString();
                                        if (strDriverKey == strDriver)
                                        {
                                            DeviceValue[2 * i] = strCOMtemp;
                                            DeviceValue[(2 * i) + 1] = strPortName;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
				key1.Close();
            }
            return DeviceValue;
        }
        /// <summary>
        /// Lists the WMI Win32_SerialPort instances and joins the string form of each with no
        /// separator. It appends that text as one line to a file named output in the current
        /// directory, creating the file if absent, and returns the text. With no serial ports an
        /// empty line is appended.
        /// </summary>
        public string WMI_SerialPort()
        {
            string str="";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(new SelectQuery("win32_serialport"));
            foreach (ManagementObject port in searcher.Get())
            {
                Console.WriteLine(port.ToString());
                str += port.ToString();
            }
            StreamWriter file = new StreamWriter(File.Open("output",FileMode.Append,FileAccess.Write,FileShare.Write));
            file.WriteLine(str);
            file.Close();
            return str;
        }
        /// <summary>
        /// Finds or re-checks a meter's serial port and returns true only when a reply passes the
        /// framing check. With currentportnum 0 it scans from comm.PortNum (256 when that is 0)
        /// down to 1, opening each port. A port is polled only if its COM name appears in the
        /// registry list and the entry before it names a serial or HidCom device (NT) or one of the
        /// two accepted descriptions (9x). Otherwise it re-polls through comm as it stands.
        /// </summary>
        public bool PollingComPort()
        {
            // A valid reply repeats the first two of these bytes at its start and the third just
            // before its final two bytes.
            byte[] Polling = new byte[] { 0x2c, 0x7b, 0x7d };//Polling the serial port
            byte[] readbuff = new byte[comm.BytesRead];
            bool synresult = false;
            int portnum = 0;
            bool bapp = false;
            string[] strPorts;
            int WindowsVer;
            WindowsVer = GetWindowsVersion();
            if (WindowsVer == 1)
                strPorts = RegistryCheck();
            else
                strPorts = RegistryCheck98();
            device_type = 0;
            if (currentportnum == 0)//Polling the device
            {
                if (comm.PortNum == 0)
                    comm.PortNum = 256;
                portnum = comm.PortNum;
                for (; portnum > 0; portnum--)
                {
                    comm.Open(portnum);
                    for (int j = 0; j < strPorts.Length; j++)
                    {
                        string com = "COM" + portnum.ToString();
                        if (com.CompareTo(strPorts[j]) == 0)
                        {
                            switch (WindowsVer)
                            {
                                // Slot j holds the COM name, so slot j-1 holds what the registry
                                // paired with it: a driver description in the 9x table or a device
                                // path in the NT one.
                                case 0: if (strPorts[j - 1] == "Communications Port" || strPorts[j - 1] == "Cypress USB-HID -> COM device (Virtual Port)")
                                        bapp = true;
                                    else
                                        bapp = false;
                                    break;
                                case 1: if (strPorts[j - 1].IndexOf("\\Device\\Serial") != -1 || strPorts[j - 1] == "\\Device\\HidCom0")
                                        bapp = true;
                                    else
                                        bapp = false;
                                    break;
                                default: break;
                            }
                        }
                    }
                    if (comm.Opened)
                    {
                        if (bapp)
                        {
                            // Both fields are set before the reply is checked, which records this
                            // port as the one polled.
                            openportnum = portnum;
                            currentportnum = portnum;
                            comm.Write(Polling);
                            // Gives the device half a second to answer before the buffer is read.
                            comm.Delay(500);
                            Argument.Delaytime = 500;
                            
                            readbuff = comm.ReadDSRBuf();
                                Argument.Delaytime=0;
                                try
                                {
                                    for (int k = 0; k < readbuff.Length; k++)
                                    {
                                        // Each received byte is appended in decimal to
                                        // Argument.RecordReadByte, separated by spaces, and a
                                        // newline ends the record.
                                        Argument.RecordReadByte += readbuff[k].ToString() + " ";
                                    }
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    Argument.RecordReadByte += "Error: array length=" + readbuff.Length.ToString()+"\n";
                                }
                                Argument.RecordReadByte += "\n";
                                // Accepts only a 7- or 9-byte reply whose first two bytes repeat
                                // the first two polling bytes, whose third-to-last byte repeats
                                // the last polling byte, and whose final two bytes are 0x4F then
                                // 0x4B. In a 7-byte reply these sit at indices 0, 1, 4, 5 and 6;
                                // in a 9-byte reply at 0, 1, 6, 7 and 8.
                                if (readbuff.Length == 9 || readbuff.Length == 7)
                                {
                                    if (readbuff[readbuff.Length - 1] == 0x4B && readbuff[readbuff.Length - 2] == 0x4F &&
                                        readbuff[readbuff.Length - 3] == 0x7D && readbuff[0] == 0x2C && readbuff[1] == 0x7B)
                                    {
                                        synresult = true;
                                        // Setting portnum to 0 ends the scan: the loop's decrement
                                        // makes it -1 and the portnum > 0 test fails.
                                        portnum = 0;
                                        switch (readbuff.Length)
                                        {
                                            case 7:
                                                device_type = 100;
                                                Console.WriteLine("PF100");
                                                break;
                                            case 9:
                                                // In a 9-byte reply, indices 4 and 5 must hold 0x20
                                                // and 0x56 for type 200. A 9-byte reply with other
                                                // values there still returns true but leaves
                                                // device_type at 0.
                                                if (readbuff[readbuff.Length - 5] == 0x20 && readbuff[readbuff.Length - 4] == 0x56)
                                                {
                                                    Console.WriteLine("PF200");
                                                    device_type = 200;
                                                }
                                                break;
                                            default:
                                                break;
                                        }

                                    }
                                    else
                                        comm.Close();
                                }
                                else
                                    comm.Close();
                        }
                    }
                }
            }
            else//Time out when verify it is PF-x device or not
            {
                // In the re-check branch, the port chosen by an earlier scan is polled again, and
                // WaitTimer blocks the calling thread for half a second before the read.
                comm.Write(Polling);
                WaitTimer tt=new WaitTimer();
                tt.timerevent.WaitOne();
				// The timer has already fired once WaitOne returns, so disposing it here only
				// releases it.
				tt.timer.Dispose();
            	readbuff= comm.ReadDSRBuf();
                	if (readbuff.Length == 9 || readbuff.Length==7)
                	{
                    	if (readbuff[readbuff.Length - 1] == 0x4B && readbuff[readbuff.Length - 2] == 0x4F &&
                        readbuff[readbuff.Length - 3] == 0x7D && readbuff[0] == 0x2C && readbuff[1] == 0x7B)
                    	{
                        	synresult = true;
                        	switch (readbuff.Length)
                        	{
                            	case 7:
                                	device_type = 100;
                                	Console.WriteLine("PF100");
                                	break;
                            	case 9:
                                	if (readbuff[readbuff.Length - 5] == 0x20 && readbuff[readbuff.Length - 4] == 0x56)
                                	{
                                    	Console.WriteLine("PF200");
                                    	device_type = 200;
                                	}
                                	break;
                            	default:
                                	break;
                        	}

                    	}
                    	else
                    	{
                        	// A failed re-check lowers comm.PortNum by one and clears
                        	// currentportnum, so the next call scans again from one port lower.
                        	// For example, if PortNum was 5, the next scan starts at 4.
                        	comm.PortNum -= 1;
                        	currentportnum = 0;
                        	synresult = false;
                        	comm.Close();
                    	}
                	}
                	else
                	{
                    	comm.PortNum -= 1;
                    	currentportnum = 0;
                    	synresult = false;
                    	comm.Close();
                	}
            }
            // Diagnostic output: the polling bytes and the reply are printed one decimal value per
            // line, followed by the result.
            for (int i = 0; i < Polling.Length; i++)
            {
                Console.WriteLine(Polling[i].ToString());
            }
            for (int i = 0; i < readbuff.Length; i++)
            {
                Console.WriteLine(readbuff[i].ToString());
            }

            Console.WriteLine("COM" + synresult.ToString());
            return synresult;
        }
        #endregion
    }
    /// <summary>
    /// Moves one patient's data between the global DataBase.gDS and the static mDS, which serves as
    /// the file image. Each import step reloads gDS from DataBase.DBFilePath and saves it back.
    /// ExportFile or Import sets mstrID, the ID every helper filters on, so the helpers give
    /// meaningful results only after one of those has run.
    /// </summary>
    public class PortManager
    {
        #region DataBase

        #region Methods
        /// <summary>
        /// Clears mDS and rebuilds it with the four table shapes. It then copies the patient and
        /// that patient's rows from the other three tables out of gDS as it is in memory, without
        /// reloading from disk. Finally it writes FolderPath\ID.datAA3XML with the schema inline,
        /// so Import can rebuild the tables from the file alone.
        /// </summary>
        public void ExportFile(string strExportFolderPath, string strID)
        {
            Cursor.Current = Cursors.WaitCursor;

            mstrID = strID;
            mDS.Tables.Clear();
            mDS.Tables.Add(DataBase.DataManager.CreateTablePatient());
            mDS.Tables.Add(DataBase.DataManager.CreateTableComment());
            mDS.Tables.Add(DataBase.DataManager.CreateTableMeasureRec());
            mDS.Tables.Add(DataBase.DataManager.CreateTableDataTransferLog());
            //
            //Patient
            DataRow[] rowArraySourceTemp;
            // Quotes inside the ID are doubled for the Select expression, so O'Brien becomes
            // 'O''Brien' and matches literally; a null ID matches like an empty one.
            rowArraySourceTemp = DataBase.gDS.Tables["Patient"].Select("ID = '" + (mstrID ?? "").Replace("'", "''") + "'");
            // The patient row is copied only when exactly one row matches. With no match, or with
            // duplicates, the file is written without a patient.
            if (rowArraySourceTemp.GetLength(0) == 1)
            {
                DataRow rowDestinationTemp = mDS.Tables["Patient"].NewRow();
                // ItemArray assigns by column position, so the tables built by CreateTablePatient
                // and its siblings must have the same columns, in the same order, as those in gDS.
                rowDestinationTemp.ItemArray = rowArraySourceTemp[0].ItemArray;
                mDS.Tables["Patient"].Rows.Add(rowDestinationTemp);
            }
            //Other tables
            ImportTableItemArray("MeasureRec"); //Measurement
            ImportTableItemArray("Comment"); //Comment
            ImportTableItemArray("DataTransferLog"); //Data Transfer Log
            //Write To XML of DataSet of Peak Exploration Doctor
            mDS.WriteXml(strExportFolderPath + "\\" + mstrID + ".datAA3XML", XmlWriteMode.WriteSchema);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies every row of the named table whose ID equals mstrID from gDS into the same-named
        /// table of mDS. That table must already have been added to mDS.
        /// </summary>
        private void ImportTableItemArray(string strTableName)
        {

            DataRow[] rowArraySourceTemp;
            rowArraySourceTemp = DataBase.gDS.Tables[strTableName].Select("ID ='" + (mstrID ?? "").Replace("'", "''") + "'");
            for (int i = 0; i < rowArraySourceTemp.GetLength(0); i++)
            {
                DataRow rowDestinationTemp = mDS.Tables[strTableName].NewRow();
                rowDestinationTemp.ItemArray = rowArraySourceTemp[i].ItemArray;
                mDS.Tables[strTableName].Rows.Add(rowDestinationTemp);
            }
        }

        private void WriteIntoXml(string strExportFilePath)
        {
            mDS.WriteXml(strExportFilePath, XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Loads an exported file and merges it into the database file. The patient ID is the file
        /// name up to the first dot, so A12.datAA3XML gives A12; a name with no dot makes Substring
        /// throw. Existing rows for that ID are removed from Patient, IDSynopsis, MeasureRec,
        /// Comment and DataTransferLog before rows from the file are added, so a repeated import
        /// replaces rather than duplicates. IDSynopsis is only cleared.
        /// </summary>
        public void Import(string strFilePath, string strFileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            //
            //Get the patient's ID from the file name
            int i = strFileName.IndexOf(@".");
            mstrID = strFileName.Substring(0, i);
            //
            // The tables go as well as their rows, as ExportFile drops them, so the file's
            // inline schema reads into an empty DataSet.
            mDS.Tables.Clear();
            mDS.ReadXml(strFilePath, XmlReadMode.ReadSchema);
            //Patient
            BeforeImportTableData("Patient", mstrID);
            // Runs after the patient's existing row has been removed. Its duplicate check can
            // therefore only stop a row whose ID inside the file differs from the file name and
            // already exists.
            ImportPatient();
            //Other tables(from tables in DataBase.xml to DataSet)
            BeforeImportTableData("IDSynopsis", mstrID); //IDSynopsis
            BeforeImportTableData("MeasureRec", mstrID); //Measurement
            BeforeImportTableData("Comment", mstrID); //Comment
            BeforeImportTableData("DataTransferLog", mstrID); //Data Transfer Log

            // Each step reloads gDS from disk and saves it, so these additions run against the
            // state the delete steps left on disk.
            ImportTableData("MeasureRec"); //Measurement
            ImportTableData("Comment"); //Comment
            ImportTableData("DataTransferLog"); //Data Transfer Log

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// For each patient row in mDS, fills the global Argument.gPatientTemp. If the database has
        /// no patient with that ID, it adds a row built from gPatientTemp and saves the file. The
        /// first row whose ID already exists ends the method and skips any later rows. gPatientTemp
        /// is left holding the last row processed, which BeforeImportTableData reads when given an
        /// empty ID.
        /// </summary>
        public void ImportPatient()
        {
            DataBase.gDS.Clear();
            // Reloading discards any unsaved in-memory changes to gDS before the lookup.
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable dtPatient = mDS.Tables["Patient"];
            DataTable dtPatientTemp = DataBase.gDS.Tables["Patient"];

            DataRow[] rowArraySourceTemp;
            rowArraySourceTemp = dtPatient.Select();

            for (int i = 0; i < rowArraySourceTemp.GetLength(0); i++)
            {
                Argument.gPatientTemp.Address = rowArraySourceTemp[i]["Address"].ToString();
                // Empty or null cells become empty strings, which make these Convert calls throw
                // FormatException, so Birthday, BestValueTarget, RateH and RateL must all be
                // filled in the file.
                Argument.gPatientTemp.Birthday = Convert.ToDateTime(rowArraySourceTemp[i]["Birthday"].ToString());
                Argument.gPatientTemp.Birth_Day = Argument.gPatientTemp.Birthday.Day;
                Argument.gPatientTemp.Birth_Month = Argument.gPatientTemp.Birthday.Month;
                Argument.gPatientTemp.Birth_Year = Argument.gPatientTemp.Birthday.Year;
                Argument.gPatientTemp.FamilyName = rowArraySourceTemp[i]["FamilyName"].ToString();
                Argument.gPatientTemp.GivenName = rowArraySourceTemp[i]["GivenNames"].ToString();
                Argument.gPatientTemp.ID = rowArraySourceTemp[i]["ID"].ToString();
                Argument.gPatientTemp.PatientNotes = rowArraySourceTemp[i]["PatientNotes"].ToString();
                Argument.gPatientTemp.Phone = rowArraySourceTemp[i]["PhoneEmail"].ToString();
                Argument.gPatientTemp.SelectedID = Argument.gPatientTemp.ID;
                Argument.gPatientTemp.Sex = rowArraySourceTemp[i]["Sex"].ToString();
                Argument.gPatientTemp.BestValueType = Argument.ReadEnumOfBestValueType(rowArraySourceTemp[i]["BestValueType"].ToString());
                Argument.gPatientTemp.BestValueTarget = Convert.ToInt32(rowArraySourceTemp[i]["BestValueTarget"].ToString());
                Argument.gPatientTemp.RateH = Convert.ToInt32(rowArraySourceTemp[i]["RateH"].ToString());
                Argument.gPatientTemp.RateL = Convert.ToInt32(rowArraySourceTemp[i]["RateL"].ToString());

                // Quotes are doubled as in the other filters, so an ID containing an apostrophe
                // still matches literally.
                if (dtPatientTemp.Select("ID = '" + (Argument.gPatientTemp.ID ?? "").Replace("'", "''") + "'").Length == 0)
                {
                    DataRow rowSourceTemp1 = dtPatientTemp.NewRow();
                    rowSourceTemp1["ID"] = Argument.gPatientTemp.ID;
                    rowSourceTemp1["FamilyName"] = Argument.gPatientTemp.FamilyName;
                    rowSourceTemp1["GivenNames"] = Argument.gPatientTemp.GivenName;
                    rowSourceTemp1["Address"] = Argument.gPatientTemp.Address;
                    rowSourceTemp1["PhoneEmail"] = Argument.gPatientTemp.Phone;
                    rowSourceTemp1["Birthday"] = Argument.gPatientTemp.Birthday;
                    rowSourceTemp1["Sex"] = Argument.gPatientTemp.Sex;
                    rowSourceTemp1["PatientNotes"] = Argument.gPatientTemp.PatientNotes;
                    rowSourceTemp1["BestValueType"] = Argument.gPatientTemp.BestValueType.ToString();
                    rowSourceTemp1["BestValueTarget"] = Argument.gPatientTemp.BestValueTarget;
                    rowSourceTemp1["RateH"] = Argument.gPatientTemp.RateH;
                    rowSourceTemp1["RateL"] = Argument.gPatientTemp.RateL;
                    dtPatientTemp.Rows.Add(rowSourceTemp1);
                    DataBase.WriteIntoXml();
                }
                else
                    return;
            }
        }

        /// <summary>
        /// Removes every row of one table whose ID matches and saves the file. An empty strID falls
        /// back to Argument.gPatientTemp.ID. For example, for a file named .datAA3XML, Import
        /// passes an empty mstrID and the ID left by ImportPatient is used.
        /// </summary>
        private void BeforeImportTableData(string strTableName, string strID)
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable dtSourceTemp = DataBase.gDS.Tables[strTableName];
            String strFilterExpression = "";
            if (strID == "")
            {
                strFilterExpression = " ID = '" + (Argument.gPatientTemp.ID ?? "").Replace("'", "''") + "'";
            }
            else
            {
                strFilterExpression = " ID = '" + (strID ?? "").Replace("'", "''") + "'";
            }
            DataRow[] rowArraySourceTemp = dtSourceTemp.Select(strFilterExpression);

            int intLength = rowArraySourceTemp.GetLength(0);
            for (int i = 0; i < intLength; i++)
            {
                // Select gathers the matches into an array first, so removing rows from the table
                // does not disturb this loop.
                dtSourceTemp.Rows.Remove(rowArraySourceTemp[i]);
            }

            DataBase.WriteIntoXml();
        }

        /// <summary>
        /// Appends every row of the named table in mDS to the reloaded gDS. It copies each known
        /// column as a string and relies on the column types to convert it back. The file is saved
        /// after every row, so when a row throws, the rows before it stay saved; the loop stops and
        /// false is returned. A table name other than the three handled adds nothing.
        /// </summary>
        private bool ImportTableData(string strTableName)
        {
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);

            bool blImportTable = true;
            DataTable dtSourceTemp = DataBase.gDS.Tables[strTableName];
            DataRow[] rowArraySource = mDS.Tables[strTableName].Select();

            try
            {
                for (int i = 0; i < rowArraySource.GetLength(0); i++)
                {
                    DataRow rowSourceTemp = null;

                    switch (strTableName)
                    {
                        case "MeasureRec": //Measurement
                            rowSourceTemp = dtSourceTemp.NewRow();
                            rowSourceTemp["ID"] = rowArraySource[i]["ID"].ToString();
                            rowSourceTemp["MeasureID"] = rowArraySource[i]["MeasureID"].ToString();
                            rowSourceTemp["MeasureDate"] = rowArraySource[i]["MeasureDate"].ToString();
                            rowSourceTemp["PEFValue"] = rowArraySource[i]["PEFValue"].ToString();
                            rowSourceTemp["FEV1Value"] = rowArraySource[i]["FEV1Value"].ToString();
                            dtSourceTemp.Rows.Add(rowSourceTemp);
                            break;
                        case "Comment": //Comment
                            rowSourceTemp = dtSourceTemp.NewRow();
                            rowSourceTemp["ID"] = rowArraySource[i]["ID"].ToString();
                            rowSourceTemp["CommentID"] = rowArraySource[i]["CommentID"].ToString();
                            rowSourceTemp["Degree"] = rowArraySource[i]["Degree"].ToString();
                            rowSourceTemp["StartDate"] = rowArraySource[i]["StartDate"].ToString();
                            rowSourceTemp["EndDate"] = rowArraySource[i]["EndDate"].ToString();
                            rowSourceTemp["Comment"] = rowArraySource[i]["Comment"].ToString();
                            dtSourceTemp.Rows.Add(rowSourceTemp);
                            break;
                        case "DataTransferLog": //Data Transfer Log
                            rowSourceTemp = dtSourceTemp.NewRow();
                            rowSourceTemp["ID"] = rowArraySource[i]["ID"].ToString();
                            rowSourceTemp["TransferDate"] = rowArraySource[i]["TransferDate"].ToString();
                            rowSourceTemp["NumOfRecord"] = rowArraySource[i]["NumOfRecord"].ToString();
                            dtSourceTemp.Rows.Add(rowSourceTemp);
                            break;
                    }

                    DataBase.WriteIntoXml();

                }
            }
            catch
            {
                blImportTable = false;
            }

            return blImportTable;
        }
        #endregion
        #endregion

        #region CSV
        /// <summary>
        /// Writes a CSV report for the current patient, Argument.gPatient; strID only names the
        /// file. File.CreateText writes UTF-8 without its own byte order mark, so the leading
        /// U+FEFF character becomes one. After it come label,value lines for the patient, a blank
        /// line, a header row, and one row per measurement of that patient.
        /// </summary>
        public void CSVFile(string strExportFolderPath, string strID)
        {
            string strExportFilePath, strFirstColumn, strDate, strTime, strPEF, strFEV1, strSex, strBirthday="",
                strAddress, strPhoneEmail;
            int i = 0, j = 0, Length1 = 0, Length2 = 0, Hour = 0, Count = 0;
            string sHour = "";
            //
            DataTable dtPatientTemp = DataBase.gDS.Tables["Patient"];
            DataTable dtMeasureRecTemp = DataBase.gDS.Tables["MeasureRec"];
            string strSortPatientTemp, strSortTemp;
            strSortPatientTemp = "FamilyName ASC";
            strSortTemp = "PEFValue ASC";
            DataRow[] rowArraySourceMeasureRec = dtMeasureRecTemp.Select("", strSortTemp);
            DataRow[] rowArraySourcePatient;
            rowArraySourcePatient = dtPatientTemp.Select("", strSortPatientTemp);
            Length1 = rowArraySourcePatient.GetLength(0);
            Length2 = rowArraySourceMeasureRec.GetLength(0);

            strFirstColumn = "\uFEFF";//Set BOM
            strExportFilePath = strExportFolderPath + "\\" + strID + ".csv";
            int fileidx = 1;
            // If ID.csv is open elsewhere, ID_1.csv, ID_2.csv and so on are tried until one is not
            // locked. An existing file that is not locked is overwritten.
            while (IsFileLocked(strExportFilePath) == true)
            {
                strExportFilePath = strExportFolderPath + "\\" + strID + "_" + fileidx + ".csv";
                fileidx++;
            }
            StreamWriter sw = File.CreateText(strExportFilePath);
            // These arrays are sized by the measurement rows of every patient and are indexed
            // below by MeasureID rather than by position.
            string[] SaveDate = new string[Length2];
            string[] SaveTime = new string[Length2];
            string[] SavePEF = new string[Length2];
            string[] SaveFEV1 = new string[Length2];
            #region PatientInformation
            for (i = 0; i < Length1; i++) /* Patient Information */
            {
                #region ReadTheID
                // Only the patient whose row ID equals the current patient's ID is written, and
                // the values come from Argument.gPatient, not from the row.
                if (Convert.ToString(rowArraySourcePatient[i]["ID"]) == Argument.gPatient.ID)
                {
                    strBirthday = Argument.gPatient.Birth_Year + "/" + Argument.gPatient.Birth_Month + "/" + Argument.gPatient.Birth_Day;
                    // Sex codes follow those SavePatientInf stores: 1, 0 and 2 map to the three
                    // labels, and anything else becomes N/A.
                    if (Argument.gPatient.Sex == "1")
                    {
                        strSex = "Мужской";
                    }
                    else if (Argument.gPatient.Sex == "0")
                    {
                        strSex = "Женский";
                    }
                    else if (Argument.gPatient.Sex == "2")
                    {
                        strSex = "Другой";
                    }
                    else
                    {
                        strSex = "N/A";
                    }
                    // An unset birth date builds as 0/0/0 and is printed as N/A.
                    if (strBirthday == "0/0/0")
                    {
                        strBirthday = "N/A";
                    }
                    // Quoting keeps commas in the address, phone and notes inside a single CSV
                    // field.
                    strAddress = "\"" + Argument.gPatient.Address + "\"";
                    strPhoneEmail = "\"" + Argument.gPatient.Phone + "\"";
                    string patientnote = "\"" + Argument.gPatient.PatientNotes + "\"";
                    string[] patientinf = new string[] { "Фамилия", "Имя", "Идентификатор", "Адрес", "Телефон / E-Mail", "Дата рождения", "Пол", "Заметки пациента" };
                    string[] patientinf_value = new string[] { Argument.gPatient.FamilyName, Argument.gPatient.GivenName, Argument.gPatient.ID, strAddress, strPhoneEmail, strBirthday, strSex, patientnote };
                    for (int k = 0; k < 8; k++)
                    {
                        strFirstColumn += patientinf[k] + ",";
                        strFirstColumn += patientinf_value[k] + "\n";
                    }
                }
                #endregion
            }
            #endregion
            strFirstColumn += "\n";
            #region MeasureInformation
            /* Measurement Record */
            string[] dateinf = new string[] { "Дата", "Время", "PEF(л/мин.)", "FEV1(л.)" };
            for (int k = 0; k < 4; k++)
            {
                strFirstColumn += dateinf[k] + ",";
            }
                strFirstColumn += "\n";
            DateTime tempdt;
            // Rows arrive sorted by PEFValue, but each lands in the slot given by its MeasureID,
            // so the output follows MeasureID order: IDs 2, 0, 1 print as 0, 1, 2.
            for (j = 0; j < Length2; j++) /* Measurement Record */
            {
                string strIDTemp = Convert.ToString(rowArraySourceMeasureRec[j]["ID"]);
                int intMeasureIDTemp = Convert.ToInt16(rowArraySourceMeasureRec[j]["MeasureID"]);
                if (strIDTemp == Argument.gPatient.ID)
                {
                    tempdt = Convert.ToDateTime(rowArraySourceMeasureRec[j]["MeasureDate"]);
                    Hour = tempdt.Hour;
                    strPEF = Convert.ToString(rowArraySourceMeasureRec[j]["PEFValue"]);
                    strFEV1 = Convert.ToString(rowArraySourceMeasureRec[j]["FEV1Value"]);
                    strDate = tempdt.Year + "/" + tempdt.Month + "/" + tempdt.Day;

                    if (strFEV1 == "0")
                    {
                        strFEV1 = "N/A";
                    }
                    // For example 13 gives 1 PM, 12 gives 12 PM and 0 stays 0 AM. In 24-hour mode
                    // sHour is empty, so times end with a space. Minutes have two digits: 9:05
                    // prints "9:05".
                    if (Argument.gSettingsSetting.TimeFormat == "12-hours")  //Convert from 24-hours to 12-hours
                    {
                        if (Hour >= 12)
                        {
                            if (Hour > 12)
                            {
                                Hour -= 12;
                            }
                            sHour = "PM";
                        }
                        else
                            sHour = "AM";
                    }
                    strTime = Hour + ":" + tempdt.Minute.ToString("00") + " " + sHour;
                    SaveDate[intMeasureIDTemp] = strDate;
                    SaveTime[intMeasureIDTemp] = strTime;
                    SavePEF[intMeasureIDTemp] = strPEF;
                    SaveFEV1[intMeasureIDTemp] = strFEV1;
                    Count++;
                }
            }
            // Prints the first Count slots; when this patient's measurements are numbered 0 to
            // Count-1, that covers every one of them.
            for (int k = 0; k < Count; k++)
            {
                strFirstColumn += SaveDate[k] + "," + SaveTime[k] + "," + SavePEF[k] + "," + SaveFEV1[k] + "\n";
            }
            #endregion
            sw.Write(strFirstColumn);
            sw.Close();
        }
        /// <summary>
        /// Treats a file as locked when it exists and cannot be opened read-write with no sharing.
        /// Any IOException counts as locked; other exceptions, such as denied access, propagate to
        /// the caller.
        /// </summary>
        static bool IsFileLocked(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                { return false; }
            }
            catch (IOException)
            { return true; }
        }
        #endregion
        #region Members

        /// <summary>
        /// Static, so every PortManager instance shares one DataSet for export and import;
        /// ExportFile and Import each clear its tables before use.
        /// </summary>
        private static DataSet mDS = new DataSet("AA3_0");
        /// <summary>
        /// Single shared instance, so the mstrID set by one call made through it is seen by the
        /// next.
        /// </summary>
        public static PortManager DataManager = new PortManager();
        private string mstrID = "";
        #endregion
    }
}
