/*
 * Holds the state of the main form: parameter-count limits, mode and progress flags, stored
 * values, user-interface text fields, FTDI device handles, a background worker, bindings, control
 * references and two kernel32 imports for loading a native library at run time. The class is
 * declared partial, so every field here can be read and written by any member of MainForm,
 * whichever source file declares that member. None of the fields has an initializer, so each
 * string, array, list and control reference starts null, each bool false and each number zero. The
 * two imports are static and do not depend on any of these fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Drawing.Imaging;
using FTD2XX_NET;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

using System.Security.Cryptography;
using System.Security;

namespace LS_Tool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Upper limit of 22. As a const, its value is copied into each place that uses it at
        /// compile time, so a change only takes effect after a rebuild.
        /// </summary>
        private const int TotNumParMax = 22;
        /// <summary>
        /// Upper limit of 12. It is compiled in the same way as the limit above, so a change also
        /// needs a rebuild.
        /// </summary>
        private const int SetNumParMax = 12;

        /// <summary>
        /// Holds a language value that stays null until it is assigned, so any comparison made
        /// before that sees null rather than an empty string.
        /// </summary>
        private string lang;
        private string rtb_adv_doc;

        private int screenN;

        /// <summary>
        /// Device wrapper type from the FTD2XX_NET library. The field is null until an FTDI object
        /// is created, so every call through it must come after that.
        /// </summary>
        private FTDI myFtdiDevice;
        /// <summary>
        /// Array of the library's per-device information nodes. Its length is fixed once it is
        /// allocated, so it has to be allocated again if a different number of devices is to be
        /// stored.
        /// </summary>
        private FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
        private string responseStr;

        /// <summary>
        /// This block and the ones that follow are plain flags and counters. Each bool starts false
        /// and each int starts 0 when the form is constructed, and keeps that value until something
        /// assigns it.
        /// </summary>
        private bool ChkSavedParams;
        private bool cmdBoxProg;
        private bool cmdPanProg;
        private string[] serialDev;

        private bool ConnectedDeviceChk;
        private bool UpdTouch;
        private bool LoopESPscan;
        private bool FirstESPscan;
        private bool ConnectedDeviceTouchChk;
        private int TouchCounterFW;
        private bool FT230xFound;
        private bool FT230xOpened;
        private string serialLast;
        private bool EscCmdExecuted;
        private bool InfoCmdExecuted;
        private bool BoxDetected;
        private bool InfoParsed;
        private bool GetAllPCmdParsed;
        private bool ScandeviceEnabled;

        private bool buttonStartFlash;
        private bool ModelSelectionFlash;
        private bool PanNotPresent;
        private bool buttonDownloadFlash;
        private bool syncFlash;
        private bool buttonProgUsed;
        private int UpdateInProgress;
        private bool FirstDriverInstall;
        private bool FirmwareSTD;
        private int ConnectCounter;
        private int buttonCONtimeout;
        /// <summary>
        /// Declared int. An eight-digit value in the shape its name spells, at most 99991231, fits
        /// well below int.MaxValue, which is 2,147,483,647.
        /// </summary>
        private int yyyymmdd_limit;
        private int yyyymmdd;
        private int yyyymmdd_old;
        private bool BOX_app_absent;
        private bool FirstRST;
        private bool msg_critical_upd_start;
        /// <summary>
        /// Declared long because a fourteen-digit value in the shape its name spells, such as
        /// 99991231235959, is larger than int.MaxValue and would overflow an int.
        /// </summary>
        private long yyyymmddhhmmss;

        private int NewBox;

        private int InfoRequest;

        private string LicType;

        /// <summary>
        /// Three string arrays that stay null until they are assigned. Indexing one of them before
        /// then throws a NullReferenceException.
        /// </summary>
        string[] ImageList;
        string[] USBimageList;
        string[] USBTOUCHimageList;

        private string TouchGattDateTimeOld;
        private string TouchGattDateTimeNew;

        private int LastRowEdit;
        private int LastColEdit;
        private int UserEdit;

        /// <summary>
        /// Declared uint, which is the count type that FTD2XX_NET uses when it reports the number
        /// of connected devices, so that value can be stored here without a cast.
        /// </summary>
        private uint LastftdiDeviceCount;

        private int TotNumPar;
        private int SetNumPar;
        /// <summary>
        /// The parallel arrays in this block, from here through SetP_str_mem, are each null until
        /// allocated. Each array's length is fixed when it is created, so an index past that length
        /// throws an IndexOutOfRangeException.
        /// </summary>
        string[] SetParamCmdString;
        string[] DataGridMinValue;
        string[] DataGridMaxValue;
        string DataGridBeginEditValue;
        private int SetParamCmdNum;
        /// <summary>
        /// Integer array. Like the other arrays it is null until allocated, and its length is then
        /// fixed.
        /// </summary>
        private int[] SetParamCmdNumSel;
        bool[] cmdSetParam;
        string[] SetP_str_mem;

        private int USBimageListIndex;

        /// <summary>
        /// Text fields whose names are padded with underscores to a common width. Each one is null
        /// until it is assigned, so using one earlier passes null to whatever displays it.
        /// </summary>
        private string STR_OK________________________ ;
        private string STR_CANCEL____________________ ;
        private string STR_RETRY_____________________ ;
        private string STR_IGNORE____________________ ;
        private string STR_ABORT_____________________ ;
        private string STR_YES_______________________ ;
        private string STR_NO________________________ ;

        private string STR_START_____________________ ;
        private string STR_MODEL_SELECTION___________ ;
        private string STR_LANGUAGE__________________ ;
        private string STR_STATUS____________________ ;
        private string STR_MODEL_CHOICE______________ ;
        private string STR_STANDARD__________________ ;
        private string STR_ADVANCED__________________ ;
        private string STR_CHOOSE_MODEL______________ ;
        private string STR_UPDATES___________________ ;
        private string STR_INFO______________________ ;


        private string STR_HARDWARE_MODEL_MISMATCH___ ;
        private string STR_COMPLETE_MODEL_SELECTION__ ;
        private string STR_SYSTEM_NOT_DETECTED_______ ;
        private string STR_SYSTEM_UPDATE_IN_PROGRESS_ ;
        private string STR_SYSTEM_UPDATE_COMPLETE____ ;
        private string STR_FILE_READ_ERROR___________ ;
        private string STR_BROWSER_NOT_FOUND_________ ;

        private string STR_WARNING___________________ ;
        private string STR_ERROR_____________________ ;
        private string STR_CANCELLED_________________ ;
        private string STR_DOWNLOAD_ERROR____________ ;
        private string STR_FILE_CORRUPTED_RETRY______ ;
        private string STR_RUN_MODE_IS_ENABLED_______ ;
        private string STR_IMPORTANT_ISSUE___________ ;

        private string STR_QUESTION_DETAILS__________ ;
        private string STR_RUNNING_QUESTION_DETAILS__ ;
        private string STR_RUN_MODE_MUST_BE_ENABLED__ ;
        private string STR_EXEC_ALL_STEPS_TO_DETECT__ ;
        private string STR_FILE_CORRUPTED_REINST_APP_ ;
        private string STR_CONNECT_BOX_______________ ;
        private string STR_CONNECT_BOX_FIRST_TIME____ ;
        private string STR_SYSTEM_DETECT_CLICK_START_ ;


        private string STR_BOX_UPDATE_PROGRESS_______ ;
        /// <summary>
        /// The only field in this group without trailing underscores. It is still a separate string
        /// field and is null until assigned.
        /// </summary>
        private string STR_PANEL_UPDATE_PROGRESS_ZERO;
        private string STR_PANEL_UPDATE_PROGRESS_____ ;
        private string STR_PANEL_NOT_DETECTED________ ;
        private string STR_TOTAL_UPDATE_PROGRESS_____ ;
        private string STR_NEW_APP_VERSION_FOUND_____ ;
        private string STR_NEW_DATABASE_VERSION_FOUND ;
        private string STR_DATABASE_UPDATED__________ ;
        private string STR_DATABASE_ALREADY_UPDATED__ ;
        private string STR_BOX_CONNECTION_TIMEOUT____ ;
        private string STR_DOWNLOAD_ERROR_RETRY______ ;
        private string STR_DRIVER_UPDATED_REBOOT_____ ;
        private string STR_HW_DETECTED_______________ ;
        private string STR_PRESS_OK_TO_EXIT__________ ;
        private string STR_BAD_INPUT_ERROR___________ ;
        private string STR_MINIMUM_RANGE_ERROR_______ ;
        private string STR_MAXIMUM_RANGE_ERROR_______ ;
        private string STR_READ_ONLY_PARAMETER_______ ;
        private string STR_PARAMETERS_COM_ERROR______ ;
        private string STR_PARAMETERS_SUCCESS_UPDATE_ ;
        private string STR_OK_ENTER_ADVANCED_MODE____ ;
        private string STR_OK_REMAIN_ADVANCED_MODE___ ;
        private string STR_DATABASE_VERSION__________ ;
        private string STR_DATAGRID_PARAMETER________ ;
        private string STR_DATAGRID_VALUE____________ ;
        private string STR_SYSTEM_MUST_BE_UPDATED____ ;
        private string STR_ERROR_SYSTEM_MISMATCH_____ ;
        private string STR_COMMUNICATION_ERROR_______ ;
        private string STR_ALREADY_CONNECTED_________ ;
        private string STR_COM_PORT_NOT_DETECTED_____ ;
        private string STR_CRITICAL_UPDATE_START_____ ;
        private string STR_CRITICAL_UPDATE_STOP______ ;
        private string STR_OLD_PARAMETER_FILE________ ;
        private string STR_ASTM_PARAMETER_COM_ERROR__ ;

        private string STR_TOUCH_PAN_RECOMMEN_UPDATE_ ;
        private string STR_CONNECT_TOUCH_PANEL_______ ;
        private string STR_TOUCH_PANEL_UPDATED_______ ;

        
        /// <summary>
        /// BackgroundWorker runs its DoWork handler on a thread-pool thread. Controls may be
        /// changed only from ProgressChanged or RunWorkerCompleted, which run on the thread that
        /// created the form, or through Invoke.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Byte buffer that is null until assigned. Its length is fixed once it is created.
        /// </summary>
        private Byte[] data;
        private int XModemResult;
        private bool InhibitRead;
        private string FW;
        private bool BoxProgCmdExecuted;
        private bool BoxProgrammable;

        private bool PanProgCmdExecuted;
        private bool PanProgrammable;

        private bool BoxUpdateSuccess;
        private bool PanUpdateSuccess;

        private bool BoxProgrammed;
        private bool PanProgrammed;

        private bool Running;

        private bool GetAllPExecuted;

        /// <summary>
        /// Bool array that is null until allocated. Each element of a newly allocated bool array
        /// starts false.
        /// </summary>
        private bool[] cmdSetParamExecuted;

        private bool RunCmdExecuted;
        private bool RunCmdSequence;

        private bool buttonRunFlash;
        private bool buttonCONFlash;

        private string box_fw;
        private string pan_fw;
        private string pan_touch_BOOT_fw;
        private string pan_touch_PART_fw;
        private string pan_touch_APPL_fw;



        /// <summary>
        /// List that is null until it is constructed. After that it grows as needed, and it allows
        /// duplicate entries and null entries.
        /// </summary>
        private List<string> SystemModels;


        /// <summary>
        /// These WinForms BindingSource objects are null until they are created. Each one has to be
        /// given a DataSource before any control bound to it shows data.
        /// </summary>
        private System.Windows.Forms.BindingSource bs;
        private System.Windows.Forms.BindingSource bs1P2P_Msat1;
        private System.Windows.Forms.BindingSource bs1P2P_Msat2;

        /// <summary>
        /// Rectangular two-dimensional array. Both of its dimensions are fixed when it is created,
        /// and each element is addressed with a pair of indices.
        /// </summary>
        string[,] SNCOM;
        private string LastCOM;
        private string LastSN;
        private int MeltatorBox;
        private bool ImgConnectUSB;
        private bool dynscanEnabled;

        private bool TryToDisconnect;
        private bool disconnected;
        private bool ConfirmFlag;

        private bool crc16_model_KO;

  


        private string LastB;
        private string LastP;
        private string LastPRTM;
        private string LastFCTM;


        private string LastAUTH;

        private string LastMATH;
        private string LastMAXR;
        private string LastMAXP;

        private string LastCALR;
        private string LastCALP;

        private string LastCASR;
        private string LastCASP;

        private string LastHFR;
        private string LastHBK;
        private string LastLLNG;
        private string LastLSHT;

        private string LastILNF;
        private string LastILNB;

        private string LastISHF;
        private string LastISHB;

        private string LastCSR;
        private string LastCSP;

        private string LastSIZE;
        private string LastASTM;
        private string LastCRCfile;


        private string InfoBOXFW;
        private string InfoPANFW;

        private string LastModel;

        private bool listBoxModelEnabled;
        private int lastSelectedIndex;

        private bool MustBeClose;

        /// <summary>
        /// List of Part objects that is null until it is constructed.
        /// </summary>
        private List<Part> parts;

        /// <summary>
        /// String array that is null until assigned. Its length is fixed once it is created.
        /// </summary>
        private string[] availableSerialPorts;

        private string PrevLastSerialPort;

        /// <summary>
        /// The control fields from here onward are null until each control is instantiated. Calling
        /// a member on one before then throws a NullReferenceException.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label labelDBVer;
        private System.Windows.Forms.GroupBox groupBoxDBVer;
        private System.Windows.Forms.GroupBox groupBoxPCMEMRW;
        private System.Windows.Forms.Label labelBOX;
        private System.Windows.Forms.Label labelPAN;
        private AdvRichTextBox richTextBoxAdvanced;
        private System.Windows.Forms.Button buttonWLA;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonLoad;
        /// <summary>
        /// Three text-box column fields named Value, Parameter and ID. They are separate from the
        /// grid field that follows.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonCON;
        private System.Windows.Forms.Button buttonDIS;
        private System.Windows.Forms.Button buttonGet;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Label labelSQFWBOX;
        private System.Windows.Forms.Label labelSQFWPAN;
        private System.Windows.Forms.Label labelBoxNewFW;
        private System.Windows.Forms.Label labelPanNewFW;
        private System.Windows.Forms.Button buttonInfo;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.GroupBox groupBoxFRAMRW;
        private System.Windows.Forms.GroupBox groupBoxFW;
        private System.Windows.Forms.Label labelBoxFWversion;
        private System.Windows.Forms.Label labelPanFWversion;
        /// <summary>
        /// Tab control type and tab drawer type from the GrayIris controls library.
        /// </summary>
        private GrayIris.Utilities.UI.Controls.YaTabControl _tabs;
        private GrayIris.Utilities.UI.Controls.XlTabDrawer _xlTabDrawer;
        private System.Windows.Forms.ListBox listBoxModel;
        private System.Windows.Forms.Label labelErr;
        private System.Windows.Forms.Label
            labelCom;
        private System.Windows.Forms.Label labelPanHWdetected;
        private System.Windows.Forms.Label labelBoxHWdetected;
        private System.Windows.Forms.Button buttonLedPan;
        private System.Windows.Forms.GroupBox groupBoxHWdetected;
        private System.Windows.Forms.Button buttonLedBox;
        /// <summary>
        /// The WinForms Timer raises Tick on the thread that owns the form, so a Tick handler can
        /// update controls directly. It raises Tick only while it is enabled.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox
            pictureBoxLangENG;
        private System.Windows.Forms.PictureBox pictureBoxLangITA;
        private System.Windows.Forms.PictureBox pictureBoxLangFRA;
        private System.Windows.Forms.PictureBox pictureBoxLangGER;
        private System.Windows.Forms.PictureBox pictureBoxLangNET;
        private System.Windows.Forms.PictureBox pictureBoxLangESP;
        private System.Windows.Forms.Label labelModel;
        private GrayIris.Utilities.UI.Controls.YaTabPage tabPageAdvanced;
        private System.Windows.Forms.PictureBox pictureBoxStep;
        private AdvRichTextBox richTextBoxStep;
        private System.Windows.Forms.Button buttonStart;
        private GrayIris.Utilities.UI.Controls.YaTabPage tabPageStandard;
        private ProgressBar progressBar;
        private System.Windows.Forms.Button buttonLedCom;
        private System.Windows.Forms.Button buttonLedErr;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.GroupBox groupBoxLang;
        private System.Windows.Forms.GroupBox groupBoxAntSel;
        private CheckBox checkBox1;
        private System.Windows.Forms.Button buttonAR;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private Panel panelUM;
        private Label labelUM;
        #region unmanaged code for dynamic loading library
        /// <summary>
        /// Calls the kernel32 function that maps a DLL into the process. It returns IntPtr.Zero on
        /// failure. No CharSet is given, so the string is marshaled as ANSI and the call binds to
        /// LoadLibraryA. Each successful load raises the module's reference count, and the module
        /// stays mapped until FreeLibrary has been called once for each successful load.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Lowers the reference count of a module handle returned by LoadLibrary and returns false
        /// on failure. The module is unmapped when the count reaches zero. SetLastError is not set
        /// on the attribute, so the Win32 error code is not kept for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);
        #endregion
    }
}
