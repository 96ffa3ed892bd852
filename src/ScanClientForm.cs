/*
 * Drives a scanner through the UseInterfaceClass device API. A background thread waits on
 * scanDeviceEvent, searches for devices with the saved connection settings and enables or disables
 * the command buttons by the result. Each command button builds a packet of header, body, optional
 * value and end character, writes it with SendCharData and reads the reply one character at a time
 * until an ACK, ENQ or NAK terminator, leaving the formatted text in strResultShow. readLock is
 * entered by the send side and exited by the matching receive call, so a send must be followed on
 * the same thread by a receive, and the polling thread that reads scan data every 100 ms cannot
 * take bytes meant for a command reply. Image capture runs on its own thread, streams a gray
 * frame, shows it in the panel and saves it; connection settings go to the app config and the save
 * path to PathConfig.xml.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Configuration;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Timers;
using System.Xml;
namespace ScanClient
{
    /// <summary>
    /// Client main form
    /// </summary>
    public partial class ClientMainForm : Form
    {
        #region Global Variable

        /// <summary>
        /// Set by each BreFindDevice pass; CatchPictruebutton_Click refuses to capture when it is
        /// above 1.
        /// </summary>
        private int totalDeviceNum = 0;                      //the total device num
        /// <summary>
        /// appSettings keys shared by ReadSetting in Load and WriteSetting in FormClosing; renaming
        /// one orphans values already saved under the old key.
        /// </summary>
        public static string BAUD_RATE_KEY = "BaudRate";
        public static string IGNORE_COM1_KEY = "IgnoreCOM1";
        public static string IGNORE_HID_KEY = "IgnoreHID";
        public static string USE_SPECIFY_COM_KEY = "UseSpecifyCOM";
        public static string SPECIFY_COM_KEY = "SpecifyCOM";
        public static string MANUAL_UPGRADE_KEY = "UseManualUpgrace";
        public static string BATCH_UPGRADE_NUM_KEY = "BatchUpgradeNum";

        /// <summary>
        /// Connection settings: loaded from the config in Load, edited through SettingsForm, read
        /// by AutoConnectThreadProc on every search pass and saved on closing.
        /// </summary>
        private int baudRate = 115200;
        private bool ignoreCOM1 = true;
        private bool ignoreHID = false;
        /// <summary>
        /// Not a saved setting: Load sets it true when no existing "ScanDeviceEvent" handle can be
        /// opened, and it is passed to both BreOpen and BreFindDevice.
        /// </summary>
        private bool ignoreVS = false;
        private bool useSpecifyCOM = false;
        private string specifyCOM = "";

        /// <summary>
        /// Auto-reset event that wakes AutoConnectThreadProc for one search pass; Load and
        /// RefreshDeviceButton_Click signal it.
        /// </summary>
        private EventWaitHandle scanDeviceEvent = null;
        /// <summary>
        /// Managed id of the UI thread, captured at the start of Load; ButtonState, SetText and
        /// SetLabel compare against it to decide whether to marshal through BeginInvoke.
        /// </summary>
        private int mainThreadId = 0;
        /// <summary>
        /// Starts true; every command handler checks it before sending and otherwise only shows a
        /// message box.
        /// </summary>
        bool DataSerialPortAlwaysOpen = true;
        /// <summary>
        /// Serializes device I/O. A command holds it from SendCharData until its receive call exits
        /// it, and the polling thread takes it around each BreRead, so unsolicited reads cannot
        /// interleave with a command reply.
        /// </summary>
        object readLock = new object();
        Thread AutoConnectThread = null;
        int curDeviceIdx = 0;
        /// <summary>
        /// Checked by SettingsButton_Click and AutoConnectThreadProc; both branches of the search
        /// pass unlock the device whichever value it has.
        /// </summary>
        bool isInUpgradeState = false;
        bool exitUpgradeStateFinished = true;
        /// <summary>
        /// Chosen in the Encode menu; DataSerialPortRecvScanData reads it on every chunk to choose
        /// how received bytes are decoded.
        /// </summary>
        AnalyseFormat charAnalyseFormat = AnalyseFormat.UTF;
        SerialPort DataSerialPort = new SerialPort();
        /// <summary>
        /// Packet built by SZNTSendPacket and written by SendCharData; shared between the two, so
        /// both must run under readLock on one thread.
        /// </summary>
        char[] m_bSendBuff;
        /// <summary>
        /// Formatted reply of the last command, cleared and then filled by
        /// DataSerialPortRecvCmdData; callers read it right after the receive returns.
        /// </summary>
        string strResultShow;
        Thread DataSerialPortRecvThread;
        Thread picture_recv_thread;

        /// <summary>
        /// Interval 1000 with theout as handler; the constructor leaves it disabled.
        /// </summary>
        private System.Timers.Timer t = new System.Timers.Timer(1000);
        /// <summary>
        /// Index 0 holds imagePath, 1 filePath and 2 upgradeFolder, in the order ReadPathConfig
        /// fills them and FormClosing writes them back.
        /// </summary>
        string[] ArrPath = new string[3];

        Dictionary<string, int> ParameterSetting = new Dictionary<string, int>();
        bool useManualUpgrade = false;

        /// <summary>
        /// Starts true, so CheckNewPlatform returns its first argument unless this flag is cleared.
        /// </summary>
        private bool NewPlatformFlag = true;
        /// <summary>
        /// Holds the '_'-separated fields of the picture header reply: wh[0] is compared with
        /// "NoImage" and "TimeOut", wh[1] and wh[2] are parsed as width and height. With only four
        /// slots, a header with more fields throws inside picture_process.
        /// </summary>
        private string[] wh = new string[4];
        private bool OneOrMoreFlag = false;
        /// <summary>
        /// Resolved against the current working directory, not the executable folder, so starting
        /// the program from another directory looks for the XML elsewhere.
        /// </summary>
        private static string strFileName = System.Environment.CurrentDirectory + "\\PathConfig.xml";
        #endregion
        #region AutoConnectThread
        /// <summary>
        /// Auto connect thread procedure.
        /// </summary>
        unsafe private void AutoConnectThreadProc()
        {
            // Runs for the life of the process; as a background thread it does not keep the
            // application alive after the form closes.
            while (true)
            {
                // Blocks until Load or Refresh signals; because the event is auto-reset, a Set
                // that arrives during a pass leaves it signaled and causes exactly one more pass.
                scanDeviceEvent.WaitOne();
                // Buttons stay disabled for the whole search and are re-enabled only if some
                // device type is found.
                ButtonState(false);
                SetLabel("");
                if (useSpecifyCOM)
                    SetText("Scan Device " + specifyCOM + " At Baudrate: " + baudRate.ToString());
                else
                    SetText("Scan Device At Baudrate: " + baudRate.ToString());
                // Appends an empty line to separate this pass from the earlier output.
                SetText("");
                // Locked for the whole search and released at the end of the pass in either branch
                // below.
                UseInterfaceClass.BreLockDevice();     
                // Copies the port name into a buffer one char longer and ends it with '\0', so the
                // native side gets a terminated string; an empty specifyCOM yields a one-char
                // buffer holding only the terminator.
                char[] szComPort = specifyCOM.ToCharArray();
                char[] nszCom = new char[szComPort.Length + 1];
                Array.Copy(szComPort, nszCom, szComPort.Length);
                nszCom[szComPort.Length] = '\0';
                // Pins the buffer so its address stays valid while BreFindDevice runs.
                fixed (char* pszCom = nszCom)
                {
                    //If Connect CX_HID,wait time
                    Thread.Sleep(1000);
                    //Find the device to connect
                    totalDeviceNum = UseInterfaceClass.BreFindDevice(baudRate, Handle, ignoreCOM1, ignoreHID, ignoreVS, useSpecifyCOM, pszCom);//Must resume the main threads's message pump!
                }
                // Success needs at least one device of the VS, SUPERCOM or XML type; any other
                // found device counts as failure here.
                int curHIDCommandNum = UseInterfaceClass.BreGetDeviceNumByType((int)SCANDEVICETYPE.VS);     
                int curCOMCommandNum = UseInterfaceClass.BreGetDeviceNumByType((int)SCANDEVICETYPE.SUPERCOM);
                int curXMLCommandNum = UseInterfaceClass.BreGetDeviceNumByType((int)SCANDEVICETYPE.XML);
                // Example: one SUPERCOM device and no others gives counts 0, 1, 0, so the label
                // shows "Sucess!" and every command button is enabled.
                if ((curCOMCommandNum > 0) || (curHIDCommandNum > 0) || (curXMLCommandNum > 0))
                {    
                    //if search sucess
                    SetLabel("Sucess!");
                    ButtonState(true);
                }
                else
                {
                    //if search fail
                    SetLabel("Fail!");
                    ButtonState(false);                
                }
                // Outside upgrade state, a pending exit of that state is marked finished before
                // the device is unlocked.
                if (isInUpgradeState == false)
                {
                    //For not upgrade state,mark the exit of upgrade state as finished
                    if (exitUpgradeStateFinished == false)
                    {
                        exitUpgradeStateFinished = true;
                    }
                    UseInterfaceClass.BreUnlockDevice();
                }
                else
                {
                    UseInterfaceClass.BreUnlockDevice();
                }
            }
        }
        #endregion

        #region Settings

        /// <summary>
        /// Returns "" both for a missing key and when the config file cannot be read, so callers
        /// treat "" as "use the default".
        /// </summary>
        private static string ReadSetting(string key)
        {
            try
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                // The ?? maps a key absent from appSettings to "".
                string ret = appSettings[key] ?? "";
                return ret;
            }
            catch (ConfigurationErrorsException)
            {
                return "";
            }
        }

        /// <summary>
        /// Adds the key if absent, otherwise overwrites it, then saves only changed entries;
        /// configuration errors are swallowed, so a failed save is silent.
        /// </summary>
        private static void WriteSetting(string key, string value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                configFile.Save(ConfigurationSaveMode.Modified);
                // Refreshes the cached section so a later ReadSetting in this process sees the new
                // value instead of the value loaded at start.
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException)
            {
            }
        }
        #endregion
        #region  ClientMainForm Control
        /// <summary>
        /// Order matters: the UI thread id is stored first, settings are loaded, the device API is
        /// opened, and only then is the search thread started and signaled and the scan-data
        /// polling thread started.
        /// </summary>
        private void ClientMainForm_Load(object sender, EventArgs e)
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            // An empty value falls back to the default; a non-numeric value makes int.Parse throw
            // out of Load.
            string reads = ReadSetting(BAUD_RATE_KEY);
            if (reads == "")
                baudRate = 115200;
            else
                baudRate = int.Parse(reads);

            // Boolean.Parse accepts only "True" or "False" without regard to case, which is what
            // bool.ToString writes in FormClosing; any other non-empty text throws.
            reads = ReadSetting(IGNORE_COM1_KEY);
            if (reads == "")
                ignoreCOM1 = true;
            else
                ignoreCOM1 = Boolean.Parse(reads);

            reads = ReadSetting(IGNORE_HID_KEY);
            if (reads == "")
                ignoreHID = false;
            else
                ignoreHID = Boolean.Parse(reads);
            reads = ReadSetting(USE_SPECIFY_COM_KEY);
            if (reads == "")
                useSpecifyCOM = false;
            else
                useSpecifyCOM = Boolean.Parse(reads);
            specifyCOM = ReadSetting(SPECIFY_COM_KEY);

            // OpenExisting throws when no event of that name exists; the catch is how the code
            // tells whether the virtual serial port process created it.
            try
            {   //open sucess,indicate virtual serial port is the parent process 
                scanDeviceEvent = EventWaitHandle.OpenExisting("ScanDeviceEvent");
                ignoreVS = false;
            }
            catch
            {   //open fail,indicate virtual serial port is not the parent process 
                ignoreVS = true;
            }

            // If the device API cannot be opened, the application exits before any thread starts.
            if (UseInterfaceClass.BreOpen(ignoreVS, ignoreHID, 2000) == false)
            {
                System.Windows.Forms.MessageBox.Show("Open Fail", "indicate", MessageBoxButtons.OK);
                Application.Exit();
                return;
            }

            if (ignoreVS)
            {
                System.Windows.Forms.MessageBox.Show("Not Support Virtual Serial Port", "indicate", MessageBoxButtons.OK);
                // When no existing event was found, this process creates the named auto-reset
                // event itself, so scanDeviceEvent is non-null in both cases before Set is called
                // below.
                scanDeviceEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "ScanDeviceEvent");
            }
            
            AutoConnectThread = new Thread(new ThreadStart(AutoConnectThreadProc));
            AutoConnectThread.IsBackground = true;
            AutoConnectThread.Start();
            // Triggers the first search pass right after the thread starts, without waiting for
            // the user to press Refresh.
            scanDeviceEvent.Set();
            StartDataSerialPortRecvScanDataThread();
        }
        #endregion
        #region FW decoder version
        /// <summary>
        /// Check new platform
        /// </summary>
        /// <param name="strIfNew"></param>
        /// <param name="strIfOld"></param>
        /// <returns></returns>
        public string CheckNewPlatform(string strIfNew, string strIfOld)
        {
            // Used where a command body or expected reply depends on platform, for example
            // CheckNewPlatform("CA2", "D90") in picture_process.
            if (NewPlatformFlag == true)
                return strIfNew;
            else
                return strIfOld;
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientMainForm"/> class.
        /// </summary>
        public ClientMainForm()
        {
            // Must run first so the designer controls exist before the About item, timer and path
            // textbox are used.
            InitializeComponent();
            // Adds an About entry beside the Encode menu; the using disposes the dialog after it
            // closes.
            menuStrip1.Items.Add("About", null, delegate { using (AboutForm about = new AboutForm()) about.ShowDialog(this); });   //About screen
            // Lets worker threads such as picture_process and theout set progressBar1 directly,
            // which would otherwise throw in debug runs.
            Control.CheckForIllegalCrossThreadCalls = false;    //Disable the check for cross thread manipulation
            t.Elapsed += new System.Timers.ElapsedEventHandler(theout);//Register and process the time event
            t.AutoReset = true;
            t.Enabled = false;
            //Read path settings
            ArrPath = ReadPathConfig();
            if (ArrPath[1] != "")
            {
                FilePathtextBox.Text = ArrPath[1];
            }
        }
        #endregion
        #region Serial Trigger button status control
        /// <summary>
        /// Serial Trigger button status control
        /// </summary>
        /// <param name="bflag"></param>
        private void ButtonState(bool bflag)
        {
            // A BeginInvoke from a worker returns at once, so the change is applied later on the
            // UI thread, not before this call returns.
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId) { BeginInvoke(new Action<bool>(ButtonState), bflag); return; }   //Under Mono, only the UI thread may change controls
            // The Encode menu, Settings, Refresh, Path and Clear buttons are never touched here,
            // so they stay usable during a search or capture.
            RestoreFactorybutton.Enabled =bflag;
            GetVersionbutton.Enabled = bflag;
            TriggerClickbutton.Enabled = bflag;
            Continuebutton.Enabled =  bflag;
            StartEncodbutton.Enabled =  bflag;
            Stopbutton.Enabled =  bflag;
            Writebutton.Enabled =bflag;
            Readbutton.Enabled =  bflag;
            CatchPictruebutton.Enabled =  bflag;
        }
        #endregion
        #region Send command and receive returns
        /// <summary>
        /// Set or read configuration command to send
        /// </summary>
        /// <param name="CommandHeader"></param>
        /// <param name="CommandBody"></param>
        /// <param name="HexadecimalNumber"></param>
        /// <param name="CommmandEnd"></param>
        /// <param name="commandtype"></param>
        unsafe private void SendCharData(char[] CommandHeader, char[] CommandBody, char[] HexadecimalNumber, char[] CommmandEnd, CommandType commandtype)
        {
            // Enters readLock and never exits it here; the matching DataSerialPortRecvCmdData or
            // RecvRawCharData call on the same thread releases it. The lock is still held if an
            // exception is caught below, so the following receive still releases it.
            Monitor.Enter(readLock);
            try
            {
                // Rebuilds m_bSendBuff for this command before it is pinned and written.
                SZNTSendPacket(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, commandtype);
                fixed(char *szBuf=m_bSendBuff)
                {
                    // Writes the whole packet to device index 0; every command in this form
                    // targets the first device.
                    UseInterfaceClass.BreWriteW(0, szBuf, m_bSendBuff.Length);
                }
            }
            catch (Exception ex)
            {
                SetText(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Send the raw command
        /// </summary>
        /// <param name="data"></param>
        unsafe private void SendRawCharData(char[] data)
        {
            // Same lock rule as SendCharData: RecvRawCharData is the call that releases it.
            Monitor.Enter(readLock);
            try
            {
                fixed (char* szBuf = data)
                {
                    UseInterfaceClass.BreWriteW(0, szBuf, data.Length);
                }
            }
            catch (Exception ex)
            {
                SetText(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Receive the raw command return data
        /// </summary>
        unsafe private void RecvRawCharData(out int validLen, out char[] response, int maxLen, int nTimeout)
        {
            // validLen stays 0 when a read fails or maxLen characters arrive without a terminator,
            // so 0 means "no complete reply".
            validLen = 0;
            response = new char[maxLen + 2];
            try
            {
                // Reads one character per call so the loop can stop right after the first ACK, ENQ
                // or NAK and leave later bytes for the next reader.
                for (int i = 0; i < maxLen; i++)
                {
                    char sz;
                    if (UseInterfaceClass.BreReadW(0, &sz, 1, nTimeout) <= 0)
                    {
                        throw new Exception("Receive Error");
                    }
                    response[i] = sz; 
                    if (response[i] == (char)end_char.ACK || response[i] == (char)end_char.ENQ || response[i] == (char)end_char.NAK)
                    {
                        // validLen counts the terminator; for "OK" followed by ACK it is 3.
                        validLen = i + 1;
                        break; //to the end ACK NCK return
                    }
                }
            }
            catch (Exception ex)
            {
                SetText(ex.Message.ToString());
            }
            finally
            {
                // Releases the lock taken by SendRawCharData even when a read error was caught
                // above.
                Monitor.Exit(readLock);
            }
        }
        /// <summary>
        /// Generate the command
        /// </summary>
        /// <param name="CommandHeader"></param>
        /// <param name="CommandBody"></param>
        /// <param name="HexadecimalNumber"></param>
        /// <param name="CommmandEnd"></param>
        /// <param name="commandtype"></param>
        private void SZNTSendPacket(char[] CommandHeader, char[] CommandBody, char[] HexadecimalNumber, char[] CommmandEnd, CommandType commandtype)
        {
            // Layout is header, body, value, end. Only the first three header chars and the first
            // end char are copied, so a header shorter than 3 throws and extra header or end chars
            // leave '\0' slots in the buffer.
            int m_bLen = 0;
            switch (commandtype)
            {
                // Example: the Read button with parameter "0021" and Current gives 3 + 4 + 2 + 1 =
                // 10 chars: 0x16, 'Q', 0x0D, "0021", 'H', '?', '!'.
                case CommandType.ASK:
                    m_bLen = CommandHeader.Length + CommandBody.Length + HexadecimalNumber.Length + CommmandEnd.Length;
                    m_bSendBuff = new char[m_bLen];
                    m_bSendBuff[0] = CommandHeader[0];
                    m_bSendBuff[1] = CommandHeader[1];
                    m_bSendBuff[2] = CommandHeader[2];
                    for (int i = 0; i < CommandBody.Length; i++)
                    {
                        m_bSendBuff[3 + i] = CommandBody[i];
                    }
                    for (int j = 0; j < HexadecimalNumber.Length; j++)
                    {
                        m_bSendBuff[3 + CommandBody.Length + j] = HexadecimalNumber[j];
                    }
                    m_bSendBuff[3 + CommandBody.Length + HexadecimalNumber.Length] = CommmandEnd[0];
                    break;

                // OPERATION ignores HexadecimalNumber; Get Version builds 3 + 0 + 1 = 4 chars:
                // 0x16, 'V', 0x0D, '!'.
                case CommandType.OPERATION:
                    m_bLen = CommandHeader.Length + CommandBody.Length + CommmandEnd.Length;
                    m_bSendBuff = new char[m_bLen];
                    m_bSendBuff[0] = CommandHeader[0];
                    m_bSendBuff[1] = CommandHeader[1];
                    m_bSendBuff[2] = CommandHeader[2];
                    for (int i = 0; i < CommandBody.Length; i++)
                    {
                        m_bSendBuff[3 + i] = CommandBody[i];
                    }

                    m_bSendBuff[3 + CommandBody.Length] = CommmandEnd[0];
                    break;

                // Built exactly like ASK; the command letter and value, not this branch, tell the
                // two apart. Trigger gives 3 + 4 + 5 + 1 = 13 chars ending "0021H0000.".
                case CommandType.SET:
                    m_bLen = CommandHeader.Length + CommandBody.Length + HexadecimalNumber.Length + CommmandEnd.Length;
                    m_bSendBuff = new char[m_bLen];
                    m_bSendBuff[0] = CommandHeader[0];
                    m_bSendBuff[1] = CommandHeader[1];
                    m_bSendBuff[2] = CommandHeader[2];
                    for (int i = 0; i < CommandBody.Length; i++)
                    {
                        m_bSendBuff[3 + i] = CommandBody[i];
                    }
                    for (int j = 0; j < HexadecimalNumber.Length; j++)
                    {
                        m_bSendBuff[3 + CommandBody.Length + j] = HexadecimalNumber[j];
                    }
                    m_bSendBuff[3 + CommandBody.Length + HexadecimalNumber.Length] = CommmandEnd[0];
                    break;
            }
        }

        /// <summary>
        /// resolution data
        /// </summary>
        /// <param name="recieve"></param>
        /// <param name="mlenght"></param>
        private string SZNTAnalysisPacket(char[] recieve, int mlenght)
        {
            // A length of 0 means nothing was read and gives an empty string.
            if (0 != mlenght)
            {
                // The last counted char is taken as the status terminator, so only the first
                // mlenght - 1 chars become text.
                char[] strResult = new char[mlenght - 1];
                string responseStatus = "";
                for (int i = 0; i < mlenght - 1; i++)
                {
                    strResult[i] = recieve[i];
                }
                String strResultChar = new string(strResult);
                // Maps the terminator to a suffix: ACK to "ACK Return", ENQ to "NCK Return", NAK
                // to "Error Return". Example: "V1.0" plus ACK with mlenght 5 gives "V1.0ACK
                // Return". If the last char is none of the three, no suffix is added and that char
                // is dropped.
                if (recieve[mlenght - 1] == (char)end_char.ACK)
                {
                    responseStatus = "ACK Return";
                }
                if (recieve[mlenght - 1] == (char)end_char.ENQ)
                {
                    responseStatus = "NCK Return";
                }
                if (recieve[mlenght - 1] == (char)end_char.NAK)
                {
                    responseStatus = "Error Return";
                }
                // Callers such as WriteBreConfig test success with EndsWith("ACK Return"), so the
                // suffix text must stay as it is.
                string resultString =
                    strResultChar + responseStatus;
                return resultString;
            }
            else
            {
                return "";
            }
        }

        #endregion
        #region Receive return data of analysis
        /// <summary>
        /// Receive return data of analysis
        /// </summary>
        /// <param name="dataLen"></param>
        private unsafe void DataSerialPortRecvCmdData(int dataLen, int nTimeout,bool releaseReadLock=true)
        {
            // Reads up to dataLen chars from device 0, each with nTimeout, stopping after a
            // terminator; the result goes to strResultShow, not a return value.
            int len = 0;
            // Cleared first so a caller never sees the previous command's reply after a failure.
            strResultShow = "";
            char[] szValue = new char[dataLen + 2];
            try
            {
                len = 0;
                for (; len < dataLen; len++)
                {
                    char sz;
                    if (UseInterfaceClass.BreReadW(0, &sz, 1, nTimeout) <= 0)
                    {
                        throw new Exception("Receive Error");
                    }
                    szValue[len] = sz;
                    if (szValue[len] == (char)end_char.ACK || szValue[len] == (char)end_char.ENQ || szValue[len] == (char)end_char.NAK)
                    {
                        // Counts the terminator so SZNTAnalysisPacket sees it as the last char;
                        // with "OK" then ACK, len ends at 3.
                        len++;
                        break; //to the end ACK NCK return
                    }
                }
                strResultShow = SZNTAnalysisPacket(szValue, len);
            }
            catch
            {
                // A partial reply is still formatted into strResultShow before the generic error
                // is raised, so callers that catch can still inspect what arrived.
                if (len > 0)
                {
                    strResultShow = SZNTAnalysisPacket(szValue, len);
                }
                throw new Exception("Receive Error");
            }
            finally
            {
                // Passing false keeps the lock held after the reply; picture_process uses this so
                // the image stream that follows cannot be read by the polling thread, and it exits
                // the lock in its own finally.
                if (releaseReadLock)
                {
                    Monitor.Exit(readLock);
                }
            }
        }

        #endregion
        #region Asynchronous receiving

        /// <summary>
        /// open receive thread
        /// </summary>
        private void StartDataSerialPortRecvScanDataThread()
        {
            // Background thread so it does not keep the process alive; started once from Load.
            DataSerialPortRecvThread = new Thread(new ThreadStart(DataSerialPortRecvScanData));
            DataSerialPortRecvThread.IsBackground = true;
            DataSerialPortRecvThread.Start();
        }
        /// <summary>
        /// receive thread
        /// </summary>
        unsafe private void DataSerialPortRecvScanData()
        {
            // The port encoding is chosen only once, at thread start; later menu changes affect
            // only the decoding below, which reads charAnalyseFormat on each chunk.
            if (charAnalyseFormat == AnalyseFormat.UTF || charAnalyseFormat == AnalyseFormat.GBK)
            {   //If UTF8 or GB2312 encoded, first receive as UTF8
                DataSerialPort.Encoding = Encoding.UTF8;
            }
            else if (charAnalyseFormat == AnalyseFormat.UNICODE)
            {   //If it is Unicode encoded, first receive as Unicode
                DataSerialPort.Encoding = Encoding.Unicode;
            }
            string receiveString = "";
            byte[] readBytes = new byte[1024];
            while (true)
            {
                // Sleeps before each poll so the lock is free most of the time for command
                // senders.
                System.Threading.Thread.Sleep(100);
                try
                {
                    int readLength = 0;
                    fixed (byte* pReadBytes = readBytes)
                    {
                        // The read uses timeout 0 and returns whatever is buffered; holding
                        // readLock means it waits while a command is between send and reply.
                        Monitor.Enter(readLock);
                        readLength = UseInterfaceClass.BreRead(0, pReadBytes, 1024, 0);
                        Monitor.Exit(readLock);
                    }
                    if (readLength > 0)
                    {
                        // Copies only the bytes read, so the reused 1024-byte buffer's stale tail
                        // never reaches the decoder.
                        byte[] recvBytesT = new byte[readLength];
                        Array.Copy(readBytes, recvBytesT, readLength);
                        for (int i = 0; i < readLength; i++)
                        {
                            if (recvBytesT[i] == 0)     //replace 0 with space
                            {
                                recvBytesT[i] = 32;
                            }
                        }
                        if (charAnalyseFormat == AnalyseFormat.UTF)
                        {
                            receiveString = Encoding.UTF8.GetString(recvBytesT);
                        }
                        else if (charAnalyseFormat == AnalyseFormat.GBK)
                        {
                            // GB2312 bytes are converted to UTF-8 and then decoded as UTF-8,
                            // giving the same text a direct GB2312 decode would.
                            byte[] recvGBKBytes = Encoding.Convert(Encoding.GetEncoding("GB2312"), Encoding.UTF8, recvBytesT);
                            receiveString = Encoding.UTF8.GetString(recvGBKBytes);
                        }
                        else if (charAnalyseFormat == AnalyseFormat.UNICODE)
                        {
                            receiveString = Encoding.Unicode.GetString(recvBytesT);
                        }

                        // Every non-empty chunk becomes its own line in the result box, so one
                        // scan split across two polls shows on two lines.
                        SetText(receiveString);
                    }
                }
                catch (Exception exc)
                {
                    // Errors are logged and the loop goes on; the thread never exits on its own.
                    SetText(exc.Message); 
                }
            }
        }
        #endregion
        #region UI Control and key function

        /// <summary>
        /// Display Control
        /// </summary>
        /// <param name="inputData"></param>
        private void SetText(string inputData)
        {
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId) { BeginInvoke(new Action<string>(SetText), inputData); return; }   //Under Mono, only the UI thread may change controls
            // Caps the log near 32767 chars: once the box holds that many, the next message
            // replaces the whole text instead of being appended.
            if (AnalyseResulttextBox.Text.Length >= Int16.MaxValue)
            {
                AnalyseResulttextBox.Text = inputData;
                AnalyseResulttextBox.Select(AnalyseResulttextBox.TextLength, 0);
                AnalyseResulttextBox.ScrollToCaret();
            }
            else
            {
                // Each message is prefixed with a line break, so after Clear the first line of the
                // box is empty.
                AnalyseResulttextBox.Text = AnalyseResulttextBox.Text + "\r\n" + inputData;
                // Moves the caret to the end and scrolls there so the newest line stays visible.
                AnalyseResulttextBox.Select(AnalyseResulttextBox.TextLength, 0);
                AnalyseResulttextBox.ScrollToCaret();
            }
        }
        /// <summary>
        /// Save picture path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilePathbutton_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked: on Cancel, SelectedPath keeps its preset value, so
            // the stored path stays the same, or becomes "" if none was preset.
            FolderBrowserDialog foldDlg = new FolderBrowserDialog();
            if (ArrPath[1] != "")
            {
                foldDlg.SelectedPath = ArrPath[1];
            }
            foldDlg.Description = "Select a Location to save file";
            foldDlg.ShowDialog();
            FilePathtextBox.Text = foldDlg.SelectedPath;
            // Kept in ArrPath as well as the textbox so FormClosing can write it to
            // PathConfig.xml.
            ArrPath[1] = foldDlg.SelectedPath;
        }
        /// <summary>
        /// Clear text data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Clearbutton_Click(object sender, EventArgs e)
        {
            AnalyseResulttextBox.Text = "";
        }
        /// <summary>
        /// Output by UTF8 code
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each encoding handler sets the format and moves the tick image so only the chosen
            // item shows it.
            charAnalyseFormat = AnalyseFormat.UTF;
            uTF8ToolStripMenuItem.Image = global::ScanClient.Properties.Resources.good_or_tick;
            uNICODEToolStripMenuItem.Image = null;
            gBKToolStripMenuItem.Image = null;
        }
        /// <summary>
        /// Output by UNICODE code
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uNICODEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            charAnalyseFormat = AnalyseFormat.UNICODE;
            uNICODEToolStripMenuItem.Image = global::ScanClient.Properties.Resources.good_or_tick;
            uTF8ToolStripMenuItem.Image = null;
            gBKToolStripMenuItem.Image = null;
        }
        /// <summary>
        /// Output by GBK code
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gBKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            charAnalyseFormat = AnalyseFormat.GBK;
            gBKToolStripMenuItem.Image = global::ScanClient.Properties.Resources.good_or_tick;
            uTF8ToolStripMenuItem.Image = null;
            uNICODEToolStripMenuItem.Image = null;
        }

        /// <summary>
        /// Read firmware version number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetVersionbutton_Click(object sender, EventArgs e)
        {
            // OPERATION packet with empty body and value: 0x16, 'V', 0x0D, '!'.
            char[] CommandHeader = new char[3];     //命令头
            char[] CommandBody = new char[0];       //命令体
            char[] HexadecimalNumber = new char[0];
            char[] CommmandEnd = new char[1];       //命令尾

            CommandHeader[0] = Convert.ToChar(0x16);         //控制符
            CommandHeader[1] = Convert.ToChar(0x56);         //V
            CommandHeader[2] = Convert.ToChar(0x0D);         //回车
            CommmandEnd[0] = Convert.ToChar(0x21);           //!
            GetVersionbutton.Enabled = false;               //按钮失效
            try
            {
                SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.OPERATION);
                // Accepts up to 200 reply chars, more than the other operation buttons, since this
                // reply carries text before its terminator.
                DataSerialPortRecvCmdData(200, 2500);
                SetText(strResultShow);
            }
            catch (Exception exc)
            {
                SetText(exc.Message.ToString());
            }
            GetVersionbutton.Enabled = true;                //按钮生效     
        }
        /// <summary>
        /// Restore factory settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestoreFactorybutton_Click(object sender, EventArgs e)
        {
            // Asks first; any answer other than Yes sends nothing.
            DialogResult res = MessageBox.Show("Recover factory settings,Are You Sure?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (res == DialogResult.Yes)
            {
                char[] CommandHeader = new char[3];     //命令头
                char[] CommandBody = new char[0];       //命令体
                char[] HexadecimalNumber = new char[0];
                char[] CommmandEnd = new char[1];       //命令尾

                CommandHeader[0] = Convert.ToChar(0x16);         //控制符
                CommandHeader[1] = Convert.ToChar(0x46);         //F
                CommandHeader[2] = Convert.ToChar(0x0D);         //回车
                CommmandEnd[0] = Convert.ToChar(0x2E);           //.

                if (DataSerialPortAlwaysOpen)
                {
                    RestoreFactorybutton.Enabled = false;         //按钮失效
                    try
                    {
                        SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.OPERATION);
                        // Reads at most 2 chars with a longer timeout than the other commands,
                        // enough for a bare terminator or one char and a terminator.
                        DataSerialPortRecvCmdData(2, 5000);
                        SetText(strResultShow);
                    }
                    catch (Exception exc)
                    {
                        SetText(exc.Message.ToString());
                    }
                    RestoreFactorybutton.Enabled = true;          //按钮生效
                }
                else
                {
                    MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
                }
            }
            else if (res == DialogResult.No)
            {
                return;
            }
        }
        /// <summary>
        /// Set configuration parameter value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Writebutton_Click(object sender, EventArgs e)
        {
            try
            {
                Writebutton.Enabled = false;                            //按钮失效
                // PadLeft only lengthens: "21" becomes "0021", while "12345" stays as typed and is
                // sent unchanged.
                if (AlterSystemParametercomboBox.Text.Length != 4)      //系统参数是4位
                {
                    AlterSystemParametercomboBox.Text = AlterSystemParametercomboBox.Text.PadLeft(4, '0');//补零
                }
                // The parameter number must be exactly 4 chars; the return inside try still runs
                // finally, so the button is re-enabled.
                if (AlterParametercomboBox.Text.Length != 4)//参数是4位
                {
                    MessageBox.Show("The parameter is wrong. Please enter the parameter number four-digit.");
                    AlterParametercomboBox.Text = "";  //清空
                    return;
                }
                else
                {
                    char jinzhi;
                    // 'D' or 'H' is sent right before the value so the device reads it as decimal
                    // or hexadecimal.
                    if (DecimalradioButton.Checked)
                    {
                        jinzhi = 'D';
                    }
                    else
                    {
                        jinzhi = 'H';
                    }
                    WriteBreConfig(AlterParametercomboBox.Text, AlterSystemParametercomboBox.Text, jinzhi,true);
                }
            }
            catch (Exception exc)
            {
                SetText(exc.Message);
            }
            finally
            {
                Writebutton.Enabled = true;                             //按钮有效
            }
        }
        /// <summary>
        /// Builds and sends a SET packet and reports whether the reply ended in an ACK. Example:
        /// paraType "0021", paraValue "0002", 'H' gives 0x16, 'M', 0x0D, "0021", "H0002", '.', 13
        /// chars.
        /// </summary>
        private bool WriteBreConfig(string paraType, string paraValue, char jinzhi,bool showFeedback=false)
        {
            bool result = false;
            string strType = paraType;
            string strvalue = paraValue;
            int mLen = strType.Length;   //参数数值
            int vLen = strvalue.Length;   //参数数值
            // The sized arrays are replaced at once by ToCharArray, so their lengths come from the
            // strings themselves.
            char[] m_pType = new char[mLen];
            m_pType = strType.ToCharArray();
            char[] m_pvalue = new char[vLen];
            m_pvalue = strvalue.ToCharArray();

            char[] CommandHeader = new char[3];     //命令头            
            char[] CommandBody = new char[mLen];    //命令体

            // One slot longer than the value to hold the radix char in front.
            char[] HexadecimalNumber = new char[vLen + 1];
            char[] CommmandEnd = new char[1];       //命令尾
            CommandHeader[0] = Convert.ToChar(0x16);         //控制符
            CommandHeader[1] = Convert.ToChar(0x4D);         //M
            CommandHeader[2] = Convert.ToChar(0x0D);         //回车

            for (int i = 0; i < mLen; i++)
            {
                CommandBody[i] = m_pType[i];
            }
            HexadecimalNumber[0] = jinzhi;              //读写参数类型
            for (int i = 0; i < vLen; i++)
            {
                HexadecimalNumber[i + 1] = m_pvalue[i];
            }
            CommmandEnd[0] = Convert.ToChar(0x2E);           //.
            try
            {
                SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.SET);
                // SUPERCOM devices get 5000 as read timeout, others 2500; both accept at most 20
                // reply chars.
                int devType=UseInterfaceClass.BreGetDeviceType(0);
                if (devType==(int)SCANDEVICETYPE.SUPERCOM)
                        DataSerialPortRecvCmdData(20, 5000);
                else
                        DataSerialPortRecvCmdData(20, 2500);
                //analysis result
                if (strResultShow.EndsWith("ACK Return"))
                {
                    // Any reply not ending in "ACK Return", including an empty one after a read
                    // failure, leaves the result false.
                    result = true;
                }
                // Writebutton_Click passes true to echo the reply; callers passing false only get
                // the bool.
                if(showFeedback)
                        SetText(strResultShow);           //In the returned data
            }
            catch (Exception exc)
            {
                SetText("Write Parameters Error"+ exc.Message.ToString());
            }
            return result;
        }
        /// <summary>
        /// Read configuration parameter value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Readbutton_Click(object sender, EventArgs e)
        {
            // Same 4-char rule as the Write button, but the input is never padded here.
            bool con = true;      //可以处理为true
            if (SelectParametercomboBox.Text.Length != 4)//输入参数大于4提示
            {
                MessageBox.Show("The parameter is wrong. Please enter the parameter number four-digit.");
                SelectParametercomboBox.Text = "";  //清空
                con = false;
            }
            if (con)
            {
                //以下代码为提取绑定值
                string strType = SelectParametercomboBox.Text;
                int mLen = strType.Length;   //获取输入数据的长度
                char[] m_pType = new char[mLen];
                m_pType = strType.ToCharArray();

                // Stays a space if no option is checked; the three radio buttons share one group
                // box, so normally exactly one is.
                char dingyi = ' ';
                if (DefaultradioButton.Checked)  //得到默认值
                {
                    dingyi = '^';
                }
                if (CurrentradioButton.Checked)  //得到当前参数
                {
                    dingyi = '?';
                }
                if (RangeradioButton.Checked)  //得到数值范围
                {
                    dingyi = '*';
                }
                char[] CommandHeader = new char[3];     //命令头            
                char[] CommandBody = new char[mLen];    //命令体
                char[] m_bHexadecimalNumber = new char[2];    //二进制数值
                char[] m_bCommandEnd = new char[1];             //命令尾
                CommandHeader[0] = Convert.ToChar(0x16);         //控制符
                CommandHeader[1] = Convert.ToChar(0x51);         //Q
                CommandHeader[2] = Convert.ToChar(0x0D);         //回车
                for (int i = 0; i < mLen; i++)
                {
                    CommandBody[i] = m_pType[i];
                }

                // The value part is always 'H' plus the query char, so the packet is 3 + 4 + 2 + 1
                // = 10 chars for a 4-char parameter.
                m_bHexadecimalNumber[0] = Convert.ToChar(0x48);   //H
                m_bHexadecimalNumber[1] = dingyi;                 // ^,?,*
                m_bCommandEnd[0] = Convert.ToChar(0x21);          //！
                if (DataSerialPortAlwaysOpen)
                {
                    Readbutton.Enabled = false;                           //按钮失效
                    try
                    {
                        SendCharData(CommandHeader, CommandBody, m_bHexadecimalNumber, m_bCommandEnd, CommandType.ASK);
                        DataSerialPortRecvCmdData(20, 2500);
                        SetText(strResultShow);
                    }
                    catch (Exception exc)
                    {
                        SetText(exc.Message.ToString());
                    }
                    Readbutton.Enabled = true;                            //按钮有效
                }
                else
                {
                    MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
                }
            }
        }
        /// <summary>
        /// Start identifying code
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartEncodbutton_Click(object sender, EventArgs e)
        {
            char[] CommandHeader = new char[3];     //命令头
            char[] CommandBody = new char[0];       //命令体
            char[] HexadecimalNumber = new char[0];
            char[] CommmandEnd = new char[1];       //命令尾

            CommandHeader[0] = Convert.ToChar(0x16);         //控制符
            CommandHeader[1] = Convert.ToChar(0x54);         //T
            CommandHeader[2] = Convert.ToChar(0x0D);         //回车
            CommmandEnd[0] = Convert.ToChar(0x21);           //!

            if (DataSerialPortAlwaysOpen)
            {
                StartEncodbutton.Enabled = false;                     //按钮失效
                try
                {
                    SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.OPERATION);
                    // Start and Stop expect only a bare terminator, hence a 2-char limit.
                    DataSerialPortRecvCmdData(2, 2500);
                    SetText(strResultShow);
                }
                catch (Exception exc)
                {
                    SetText(exc.Message.ToString());
                }
                StartEncodbutton.Enabled = true;                      //按钮生效
            }
            else
            {
                MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Stop identifying code
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Stopbutton_Click(object sender, EventArgs e)
        {
            char[] CommandHeader = new char[3];     //命令头
            char[] CommandBody = new char[0];       //命令体
            char[] HexadecimalNumber = new char[0];
            char[] CommmandEnd = new char[1];       //命令尾
            CommandHeader[0] = Convert.ToChar(0x16);         //控制符
            // Same OPERATION layout as Start, differing only in the command letter.
            CommandHeader[1] = Convert.ToChar(0x55);         //U
            CommandHeader[2] = Convert.ToChar(0x0D);         //回车
            CommmandEnd[0] = Convert.ToChar(0x21);           //!
            if (DataSerialPortAlwaysOpen)
            {
                Stopbutton.Enabled = false;                       //按钮失效
                try
                {
                    SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.OPERATION);
                    DataSerialPortRecvCmdData(2, 2500);
                    SetText(strResultShow);
                }
                catch (Exception exc)
                {
                    SetText(exc.Message.ToString());
                }
                Stopbutton.Enabled = true;                            //按钮生效
            }
            else
            {
                MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Closed window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Save settings
            WriteSetting(BAUD_RATE_KEY, baudRate.ToString());
            // Saved values are read back by Load on the next start; bool.ToString writes "True" or
            // "False", which Boolean.Parse accepts.
            WriteSetting(IGNORE_COM1_KEY, ignoreCOM1.ToString());
            WriteSetting(IGNORE_HID_KEY, ignoreHID.ToString());
            WriteSetting(USE_SPECIFY_COM_KEY, useSpecifyCOM.ToString());
            WriteSetting(SPECIFY_COM_KEY, specifyCOM);

            WriteSetting(MANUAL_UPGRADE_KEY, useManualUpgrade.ToString());
            
            // The device API is closed before the path file is written, so an XML error below
            // cannot leave the device open.
            UseInterfaceClass.BreClose();                                          //close the device
            if (DataSerialPortAlwaysOpen)
            {
                DataSerialPort.Close();                                             //Close the serial port
            }
            //Write data update to path settings
            UpdatePathConfig("imagePath", ArrPath[0]);                         //Update the path to the Xml file
            // A missing or malformed PathConfig.xml throws here during closing.
            UpdatePathConfig("filePath", ArrPath[1]);                          //Update the path to the Xml file
            UpdatePathConfig("upgradeFolder", ArrPath[2]);                     //Update the path to the Xml file
            if (e.CloseReason != CloseReason.ApplicationExitCall)   //Under Mono, Application.Exit raises FormClosing again
                Application.Exit();
        }
        /// <summary>
        /// Receive the picture data
        /// 
        ///  8 bytes preheader
        /// 16 byte image header
        ///  6 bytes poster (comma painting ends with 0d)
        ///  2 bytes check
        ///  
        /// total 200 bytes
        /// </summary>
        /// <returns></returns>
        private unsafe int receive_picture(byte[] picture_buff)
        {
            int len = 0;
            try
            {
                // The buffer is allocated 200 bytes larger than the picture, so only Length - 200
                // bytes are read and the rest stays zero.
                int nRemain = picture_buff.Length - 200;
                int nWriteIdx = 0;
                while (nRemain > 0)
                {
                    // Re-pinned every pass; pBuff + nWriteIdx continues where the last read
                    // stopped.
                    fixed (byte* pBuff = picture_buff)
                    {
                        // Reads at most 8192 bytes per call. Example: a 10,000-byte picture reads
                        // 8192 then 1808, and the bar shows 81 then 100.
                        len = UseInterfaceClass.BreRead(0, pBuff + nWriteIdx, nRemain > 8192 ? 8192 : nRemain, 5000);
                    }
                    // A read that returns nothing or fails ends the transfer with -1, even if
                    // earlier chunks already arrived.
                    if (len <= 0)
                    {
                        return -1;
                    }
                    nRemain -= len;
                    nWriteIdx += len;
                    // Runs on the capture thread; setting the bar works because the constructor
                    // turned off the cross-thread check.
                    progressBar1.Value = nWriteIdx * 100 / (picture_buff.Length - 200);
                }
                return nWriteIdx;
            }
            catch (Exception ex)
            {
                SetText(ex.Message);
                return len;
            }
        }
        /// <summary>
        /// Convert the grey picture data to a bitmap
        /// </summary>
        /// <param name="yuvFrame"></param>
        /// <param name="rgbFrame"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private static Bitmap ConvertY2RGB(byte[] yuvFrame, byte[] rgbFrame, int width, int height)
        {
            // yuvFrame must hold width*height gray bytes and rgbFrame 3*width*height; R, G and B
            // are stored as separate planes at 0, width*height and 2*width*height.
            int planeSize = width * height;
            int offset = planeSize + ((width * height) >> 2);
            int offset2 = width * height;
            int offset3 = offset2 * 2;
            int y = 0;
            Bitmap SaveImage = new Bitmap(width, height);
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    // Example: width 4, height 4, pixel (i=2, j=1) reads index 6 and writes R at
                    // 6, G at 22 and B at 38, all the same gray value.
                    y = yuvFrame[j * width + i];
                    rgbFrame[j * width + i] = (byte)(y < 0 ? 0 : (y > 255 ? 255 : y));
                    rgbFrame[offset2 + j * width + i] = (byte)(y < 0 ? 0 : (y > 255 ? 255 : y)); // 目前只有Y（灰度），赋给r,g,b
                    rgbFrame[offset3 + j * width + i] = (byte)(y < 0 ? 0 : (y > 255 ? 255 : y));
                    Color color = Color.FromArgb(rgbFrame[j * width + i], rgbFrame[offset2 + j * width + i], rgbFrame[offset3 + j * width + i]); // 目前只有Y（灰度），赋给r,g,b
                    // SetPixel is called once per pixel; rgbFrame is filled as a side effect and
                    // reused by WriteBMP.
                    SaveImage.SetPixel(i, j, color); // 图像上标记某个像素点的颜色
                }
            }
            return SaveImage;
        }
        /// <summary>
        /// Save photo
        /// </summary>
        /// <param name="rgbFrame"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="bmpFile"></param>
        private static void WriteBMP(byte[] rgbFrame, int width, int height, String bmpFile)
        {
            // BMP rows must be multiples of 4 bytes. Example: width 5 gives 15 bytes, 15 % 4 = 3,
            // so 1 pad byte and 16-byte rows; width 1640 gives 4920 with no padding.
            int lineByte = (width * 3) % 4;
            int lineValidLength =0;
            if (lineByte != 0)
                lineByte = 4 - lineByte;
            lineValidLength = width * 3 + lineByte;
            using (System.IO.FileStream fs = System.IO.File.Open(bmpFile, System.IO.FileMode.Create))
            {
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                {
                    // BinaryWriter writes an ASCII char as one byte, so 'B','M' are the two
                    // signature bytes.
                    bw.Write('B');
                    bw.Write('M');
                    // File size is the 14-byte file header plus the 40-byte info header plus pixel
                    // data, hence 54 added to rows times height.
                    bw.Write((int)(lineValidLength * height + 54));
                    bw.Write((int)0);
                    bw.Write((int)54);
                    bw.Write((int)40);
                    // A positive height marks the image as bottom-up, which is why the copy loop
                    // below reverses rows.
                    bw.Write((int)width);
                    bw.Write((int)height);
                    bw.Write((ushort)1);
                    bw.Write((ushort)24);
                    bw.Write((int)0);
                    bw.Write((int)(lineValidLength * height));
                    // The last four header ints (horizontal and vertical resolution, palette
                    // counts) are zero, valid for an uncompressed 24-bit image.
                    bw.Write((int)0);
                    bw.Write((int)0);
                    bw.Write((int)0);
                    bw.Write((int)0);
                    byte[] imageBuf = new byte[lineValidLength * height];
                    int offset2 = width * height;
                    int offset3 = offset2 * 2;
                    // Source row rI goes to file row height-1-rI, so the top of the capture lands
                    // at the end of the file as bottom-up storage requires.
                    for (int i = height - 1,rI=0; i >= 0; i--,rI++)
                    {
                        for (int j = 0, index = 0; j < width; j++)
                        {
                            // 24-bit BMP stores each pixel as B, G, R, taken from the three
                            // planes; pad bytes at row ends stay zero.
                            imageBuf[i * lineValidLength + index++] = rgbFrame[offset3 + rI * width + j];    // B
                            imageBuf[i * lineValidLength + index++] = rgbFrame[offset2 + rI * width + j];    // G
                            imageBuf[i * lineValidLength + index++] = rgbFrame[rI * width + j];    // R
                        }
                    }
                    bw.Write(imageBuf, 0, imageBuf.Length);
                    bw.Flush();
                }
            }
        }
        /// <summary>
        /// Capture a picture from the device, display and save it
        /// </summary>
        private void picture_process()
        {
            // Runs on picture_recv_thread. A query is sent first and capture only goes on if its
            // reply equals an expected string; then the capture command is sent, a '_'-separated
            // header is read with the lock kept, the pixel bytes are streamed, and the lock is
            // released in finally.
            int picture_length = 0;
            string strTemp0 = CheckNewPlatform("CA2", "D90");
            int m_bLen = strTemp0.Length;   //参数数值
            char[] m_pType = new char[m_bLen];
            m_pType = strTemp0.ToCharArray();
            char[] CommandHeader = new char[3];     //命令头
            char[] CommandBody = new char[m_bLen];  //命令体
            char[] m_bHexadecimalNumber = new char[2];    //二进制数值
            char[] m_bCommandEnd = new char[1];             //命令尾
            CommandHeader[0] = Convert.ToChar(0x16);        //控制符
            CommandHeader[1] = Convert.ToChar(0x51);        //Q
            CommandHeader[2] = Convert.ToChar(0x0D);        //回车
            for (int i = 0; i < m_bLen; i++)
            {
                CommandBody[i] = m_pType[i];
            }
            m_bHexadecimalNumber[0] = Convert.ToChar(0x48);  //H
            m_bHexadecimalNumber[1] = Convert.ToChar(0x3F);  //?
            m_bCommandEnd[0] = Convert.ToChar(0x21);         //！
            if (DataSerialPortAlwaysOpen)
            {
                try
                {
                    SendCharData(CommandHeader, CommandBody, m_bHexadecimalNumber, m_bCommandEnd, CommandType.ASK);
                    // This receive releases readLock normally; the capture command below takes it
                    // again.
                    DataSerialPortRecvCmdData(20, 2500);
                }
                catch (Exception exc)
                {
                    SetText(exc.Message.ToString());
                    ButtonState(true);
                }
            }
            else
            {
                MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
            }
            // An exact string match is required; any other reply ends the method here without
            // sending the capture command.
            if (strResultShow == CheckNewPlatform("ST,XSize = 0014H\r!ACK Return", "*SE01S90CA200CHIDH,000CK!ACK Return") || strResultShow == CheckNewPlatform("ST,XSize = 0014H\r!ACK Return", "*SE01S90CA200CHIDH,000CK!ACK Return"))
            {
                char[] CommandHeader1 = new char[3];     //命令头
                char[] CommandBody1 = new char[1];       //命令体              
                char[] HexadecimalNumber = new char[0];
                char[] CommmandEnd1 = new char[1];       //命令尾
                CommandHeader1[0] = Convert.ToChar(0x16);         //控制符
                CommandHeader1[1] = Convert.ToChar(0x49);         //I
                CommandHeader1[2] = Convert.ToChar(0x0D);         //回车
                // The body byte chooses the capture mode: 0x03 for Current Picture, 0x04 for
                // Success Code.
                if (CurrentPicradioButton.Checked)  //当前解码图片模式
                {
                    CommandBody1[0] = Convert.ToChar(0x03); //解码图片 
                    OneOrMoreFlag = false;  //为了兼容之前的逻辑,保证后续输出文字能正常
                }
                else   //连续解码图片模式
                {
                    CommandBody1[0] = Convert.ToChar(0x04); //解码图片 
                    OneOrMoreFlag = false;  //为了兼容之前的逻辑,保证后续输出文字能正常
                }
                CommmandEnd1[0] = Convert.ToChar(0x21);          //!
                if (DataSerialPortAlwaysOpen)
                {
                    try
                    {
                        // Stays false, so whether pixels are read depends only on wh[0].
                        bool backNowPicDataTextFlag = false;//默认一定要图片数据流

                        SetText("Capturing picture...");
                        SendCharData(CommandHeader1, CommandBody1, HexadecimalNumber, CommmandEnd1, CommandType.OPERATION);
                        if (OneOrMoreFlag)//显示文字：图像：0000_SIZEX0123H_SIZEY0123H_US
                        {

                        }
                        else//不显示文字：TOTAL：0...
                        {
                            // Passing false keeps readLock after the header so the polling thread
                            // cannot take the pixel bytes that follow; the finally below releases
                            // it.
                            DataSerialPortRecvCmdData(1000, 25000,false);
                            SetText(strResultShow);
                            string[] strRetults = strResultShow.Split('_');
                            //提取：1640_H538_U16
                            for (int i_str = 0; i_str < strRetults.Length; i_str++)
                            {
                                wh[i_str] = strRetults[i_str];
                            }
                            // wh[1] times wh[2] gives one gray byte per pixel; a non-numeric field
                            // throws FormatException, which the catch below logs.
                            picture_length = int.Parse(wh[1]) * int.Parse(wh[2]);
                        }
                        if (("NoImage" != wh[0] && "TimeOut" != wh[0]) || backNowPicDataTextFlag)
                        {
                            SetText("Picture Total Len: "+picture_length.ToString()+" bytes...");
                            byte[] picture_buff = new byte[picture_length + 200];
                            int receiveLength=receive_picture(picture_buff);
                            SetText("Picture Real Len: "+picture_length.ToString()+" bytes...");
                            progressBar1.Value = 100;     

                            //重建YUV全尺寸buff
                            byte[] pictureBuffRebuild = new byte[int.Parse(wh[1]) * int.Parse(wh[2])];
                            // A complete transfer is copied as is; a shorter one is copied to the
                            // end of the buffer. Example: 10,000 expected and 9,000 received puts
                            // the bytes at 1,000 to 9,999 and leaves the first 1,000 pixels black.
                            if (receiveLength == picture_length)
                                Array.Copy(picture_buff, 0, pictureBuffRebuild, 0, int.Parse(wh[1]) * int.Parse(wh[2]));
                            else
                                Array.Copy(picture_buff, 0, pictureBuffRebuild, picture_length - receiveLength, receiveLength);
                            byte[] rgbBuf = new byte[3 * int.Parse(wh[1]) * int.Parse(wh[2])];
                            using (Bitmap bmp = ConvertY2RGB(pictureBuffRebuild, rgbBuf, int.Parse(wh[1]), int.Parse(wh[2])))
                            {
                                // The old panel image is disposed before being replaced; the first
                                // capture disposes the image loaded by the designer.
                                if (CatchResultPanel.BackgroundImage != null)
                                {
                                    CatchResultPanel.BackgroundImage.Dispose();
                                }
                                // Draws into a new bitmap so the panel keeps an image that
                                // survives bmp being disposed at the end of the using.
                                Bitmap bb = new Bitmap(bmp.Width, bmp.Height);
                                Graphics g = Graphics.FromImage(bb);
                                g.DrawImage(bmp, 0, 0);
                                CatchResultPanel.BackgroundImage = bb;
                      
                                g.Dispose();
                                bmp.Dispose();
                            }
                            SetText("Picture Displayed...");
                       
                            //Check photo path
                            try
                            {
                                // Saving happens only when both path and name are set; a default
                                // name of "image" is preset in the designer.
                                if (FilePathtextBox.Text != "" && FileNametextBox.Text != "")
                                {
                                    WriteBMP(rgbBuf, int.Parse(wh[1]), int.Parse(wh[2]), FilePathtextBox.Text + "\\" + FileNametextBox.Text + ".bmp");
                                    SetText(FilePathtextBox.Text + "\\" + FileNametextBox.Text + ".bmp");

                                    // Writes the raw received buffer, including the 200 unused
                                    // bytes, under a name carrying width and height, such as
                                    // image_W_H.ppm.
                                    System.IO.File.WriteAllBytes(FilePathtextBox.Text + "\\" + FileNametextBox.Text + "_" + wh[1] + "_" + wh[2] + ".ppm", picture_buff);
                                    SetText(FilePathtextBox.Text + "\\" + FileNametextBox.Text + "_" + wh[1] + "_" + wh[2] + ".ppm");
                                }
                            }
                            catch (Exception exc)
                            {
                                MessageBox.Show(exc.Message.ToString());
                                ButtonState(true);
                            }
                        }
                        else //解码失败
                        {
                            SetText("Capture Finished");
                        }
                        // Reset even when no picture was returned.
                        progressBar1.Value = 0;
                    }
                    catch (Exception exc)
                    {
                        SetText(exc.Message);
                        ButtonState(true);
                    }
                    finally
                    {
                        // Balances the lock kept by the header read with releaseReadLock false;
                        // Monitor is reentrant, so this single exit matches the second
                        // SendCharData.
                        Monitor.Exit(readLock);
                    }
                }
                else
                {
                    MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
                }
                //解码过程完成，让所有按钮有效
                ButtonState(true);
            }
        }
        /// <summary>
        /// Read and save the picture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CatchPictruebutton_Click(object sender, EventArgs e)
        {
            //Multi devices connect forbiden light capture
            if (totalDeviceNum > 1)
            {
                MessageBox.Show("Multi-Devices Not Support...!", "Message", MessageBoxButtons.OK);
                return;
            }
            // Capture is refused for SUPERCOM devices; only device index 0 is checked.
            if (UseInterfaceClass.BreGetDeviceType(0) == (int)SCANDEVICETYPE.SUPERCOM)
            {
                MessageBox.Show("Only Support JIC/HID...!", "Message", MessageBoxButtons.OK);
                return;
            }
            // Buttons are disabled before the thread starts so no other command can run while the
            // stream is read; picture_process re-enables them.
            ButtonState(false);                         //开线程之前设置所有按钮失效，捕捉完成后有效
            picture_recv_thread = new Thread(new ThreadStart(picture_process));
            picture_recv_thread.IsBackground = true;
            picture_recv_thread.Start();
        }
        /// <summary>
        /// Timer event: advance the progress bar
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void theout(object source, ElapsedEventArgs e)
        {
            // Adds 4 while the value is at most 90, so the bar stops at 94 at most; for example 88
            // becomes 92 and the next tick does nothing.
            if (progressBar1.Value <= 90)
            {
                progressBar1.Value += 4;      
            }
           
        }
        /// <summary>
        /// Trigger button decoding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TriggerClickbutton_Click(object sender, EventArgs e)
        {
            // SET packet writing parameter "0021" with hexadecimal value "0000";
            // Continuebutton_Click_1 sends the same packet with last digit '2'.
            char[] CommandHeader = new char[3];     //命令头
            char[] CommandBody = new char[4];       //命令体
            char[] HexadecimalNumber = new char[5];
            char[] CommmandEnd = new char[1];       //命令尾

            CommandHeader[0] = Convert.ToChar(0x16);         //控制符
            CommandHeader[1] = Convert.ToChar(0x4D);         //M
            CommandHeader[2] = Convert.ToChar(0x0D);         //回车
            CommandBody[0] = '0';
            CommandBody[1] = '0';
            CommandBody[2] = '2';
            CommandBody[3] = '1';
            HexadecimalNumber[0] = 'H';
            HexadecimalNumber[1] = '0';
            HexadecimalNumber[2] = '0';
            HexadecimalNumber[3] = '0';
            HexadecimalNumber[4] = '0';
            CommmandEnd[0] = Convert.ToChar(0x2E);           //.

            if (DataSerialPortAlwaysOpen)
            {
                try
                {
                    SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.SET);
                    // Accepts up to 100 reply chars, read from device 0 with timeout 2500.
                    DataSerialPortRecvCmdData(100, 2500);
                    SetText(strResultShow);
                }
                catch (Exception exc)
                {
                    SetText(exc.Message.ToString());
                }
            }
            else
            {
                MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Trigger continuous decoding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Continuebutton_Click_1(object sender, EventArgs e)
        {
            char[] CommandHeader = new char[3];     //命令头
            char[] CommandBody = new char[4];       //命令体
            char[] HexadecimalNumber = new char[5];
            char[] CommmandEnd = new char[1];       //命令尾

            CommandHeader[0] = Convert.ToChar(0x16);         //控制符
            CommandHeader[1] = Convert.ToChar(0x4D);         //M
            CommandHeader[2] = Convert.ToChar(0x0D);         //回车
            CommandBody[0] = '0';
            CommandBody[1] = '0';
            CommandBody[2] = '2';
            CommandBody[3] = '1';
            HexadecimalNumber[0] = 'H';
            HexadecimalNumber[1] = '0';
            HexadecimalNumber[2] = '0';
            HexadecimalNumber[3] = '0';
            HexadecimalNumber[4] = '2';
            CommmandEnd[0] = Convert.ToChar(0x2E);           //.

            if (DataSerialPortAlwaysOpen)
            {
                try
                {
                    SendCharData(CommandHeader, CommandBody, HexadecimalNumber, CommmandEnd, CommandType.SET);
                    DataSerialPortRecvCmdData(100, 2500);
                    SetText(strResultShow);
                }
                catch (Exception exc)
                {
                    SetText(exc.Message.ToString());
                }
            }
            else
            {
                MessageBox.Show("Serial port is not opened,Please check if port is correct!", "Message", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// ReadPath
        /// </summary>
        /// <returns></returns>
        public static string[] ReadPathConfig()
        {
            // Only the last child of the root "scanClient" element is kept, since each pass
            // overwrites all three slots; with no children every slot stays null.
            string[] value = new string[3];
            XmlDocument Doc = new XmlDocument();
            Doc.XmlResolver = null;
            Doc.Load(strFileName);
            XmlNode xn = Doc.SelectSingleNode("scanClient");
            XmlNodeList xnl = xn.ChildNodes;
            foreach (XmlNode node in xnl)
            {
                // A child lacking any of the three elements makes SelectSingleNode return null and
                // throws here.
                value[0] = node.SelectSingleNode("imagePath").InnerText;
                value[1] = node.SelectSingleNode("filePath").InnerText;
                value[2] = node.SelectSingleNode("upgradeFolder").InnerText;
            }
            return value;
        }

        /// <summary>
        /// For changing the default value of the path
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void UpdatePathConfig(string key, string value)
        {
            // Writes the same value into the key element of every child of "scanClient", then
            // saves the file again; the file is reloaded for each of the three keys FormClosing
            // updates.
            XmlDocument Doc = new XmlDocument();
            Doc.XmlResolver = null;
            Doc.Load(strFileName);
            XmlNode xn = Doc.SelectSingleNode("scanClient");
            XmlNodeList xnl = xn.ChildNodes;
            foreach (XmlNode node in xnl)
            {
                node.SelectSingleNode(key).InnerText = value;
            }
            Doc.Save(strFileName);
        }
        /// <summary>
        /// Activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientMainForm_Activated(object sender, EventArgs e)
        {
            // Runs each time the window is activated, so focus returns to the path box after any
            // dialog closes.
            FilePathtextBox.Focus();
        }

        /// <summary>
        /// Device show
        /// </summary>
        /// <param name="str"></param>
        private void SetLabel(string str)
        {
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId) { BeginInvoke(new Action<string>(SetLabel), str); return; }   //Under Mono, only the UI thread may change controls
            DeviceInfoLabel.Text = str;
        }
        /// <summary>
        /// Refresh 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshDeviceButton_Click(object sender, EventArgs e)
        {
            // Called with null arguments, which Clearbutton_Click ignores.
            Clearbutton_Click(null, null);                                              //刷新前清空之前数据
            // Wakes AutoConnectThreadProc for a new search pass; a press during a pass queues one
            // more.
            scanDeviceEvent.Set();
        }
        /// <summary>
        /// detail setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingsButton_Click(object sender, EventArgs e)
        {
            // Settings cannot be opened while in upgrade state.
            if (isInUpgradeState)
            {
                MessageBox.Show("Please Quit Upgrade State First!", "Message", MessageBoxButtons.OK);
                return;
            }
            // Remembers the old value to detect a change from ignoring HID devices to using them.
            bool old = ignoreHID;
            SettingsForm sForm = new SettingsForm();
            sForm.BaudRate = baudRate;
            sForm.ignoreCOM1.Checked = ignoreCOM1;
            sForm.ignoreHID.Checked = ignoreHID;
            sForm.specifyCOM.Checked = useSpecifyCOM;
            sForm.ComList.Text = specifyCOM;
            sForm.useManualUpgrade.Checked = useManualUpgrade;
            if (sForm.ShowDialog() == DialogResult.OK)
            {
                // New values apply to the next search pass at once, but BreOpen received ignoreHID
                // in Load, so that change needs a restart; values reach the config file only in
                // FormClosing.
                baudRate = sForm.BaudRate;
                ignoreCOM1 = sForm.ignoreCOM1.Checked;
                ignoreHID = sForm.ignoreHID.Checked;
                useManualUpgrade = sForm.useManualUpgrade.Checked;
                useSpecifyCOM = sForm.specifyCOM.Checked;
                specifyCOM = sForm.ComList.Text;
                sForm.Close();
                // Warns only when HID devices were ignored before and no longer are.
                if (!ignoreHID & old)
                {
                    MessageBox.Show("Notice: Mouse or Keyboard maybe inactive cause software setting has been altered, in this case,\nyou should restart the device manually.", "Message", MessageBoxButtons.OK);
                }
                DialogResult res=MessageBox.Show("Restart The Program?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Yes)
                {
                    // Restart closes this form, which goes through FormClosing and saves the new
                    // settings before the new instance reads them.
                    Application.Restart();
                }
            }
            else
            {
                sForm.Close();
            }
        }
        #endregion
    }
}
