/*
 * A modal settings dialog for a device that appears as a drive: it reads a 32-byte settings
 * record, either from SETTINGS.dat through Parser or from hex text in viewer mode, spreads it into
 * fields and controls, and writes the fields back in the same byte order. Control event handlers
 * keep the fields, the bit masks and the competition preset combo in step. SetCompetitionType
 * recognises presets, and m_formShown decides whether a control change counts as a user edit.
 * Device actions copy FLT*.dat flight files to a current folder and a history folder, delete them,
 * or queue format and flight-counter-reset bits in COMMANDS.dat, using worker threads that marshal
 * back through Invoke. A firmware list is compared with the device version to offer an upgrade,
 * and closing the form offers to save unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;



using BelleRio.DeviceVersion;
using BelleRio.Localization;
using System.Threading;

namespace BelleRio.Wizzard
{
    public partial class WizardMicroAltForm : Form
    {
        // Enums

        #region Enums

        private enum MEASURE_TYPE : int
        {
            /// <summary>
            /// Values 0 to 14 line up one to one with the 15 entries of S_MEASURE_SHORTCUT below,
            /// so a member added anywhere but the end would shift every later shortcut.
            /// </summary>
            None                    = 0,
            Altitude                = 1,
            Vario                   = 2,
            Temperature             = 3,
            Voltage                 = 4,
            Throttle_In             = 5,     
            Max_Altitude            = 6,
            F5J_Altitude            = 7,
            Throttle_Out            = 8,
            Global_Timer            = 9,
            Pressure                = 10,
            Max_Altitude_Per_Flight = 11,
            Free_Memory             = 12,   
            Max_Voltage             = 13,   
            Min_Voltage             = 14, // min voltage must be last                
        }


        /// <summary>
        /// FillForm adds one combo item per member in value order, so the LED combo index equals
        /// this value, which comboBoxLED_SelectedIndexChanged compares directly with the LED codes
        /// 0 and 1.
        /// </summary>
        private enum LED_SHOW : int
        {            
            F5J_Altitude    = 0,
            Max_Altitude    = 1 // max altitude must be last
        }

        /// <summary>
        /// The trigger combo is filled in this order, and comboBoxTrigType_SelectedIndexChanged
        /// maps index 0, 1 and 2 to exactly one of the three trigger bits in m_loggingOptions.
        /// </summary>
        private enum TRIGGER_TYPE : int
        {
            Altitude_Trigger    = 0,
            RC_Trigger          = 1,
            Always_On           = 2 // Always on must be last
        }

        /// <summary>
        /// Exists only on the form: User_Define (1) is what most competition handlers select first,
        /// and SetCompetitionType moves the combo to None, F5J, ALES150 or ALES200 when the
        /// controls match a preset. SaveSettings writes no preset value, only the individual bits
        /// and switch values.
        /// </summary>
        private enum COMPETITION_SETTINGS : int
        {
            None        = 0,
            User_Define = 1,
            F5J         = 2,
            ALES150     = 3,
            ALES200     = 4 //ALES must be last
        }

        /// <summary>
        /// These positions are combo indexes, not the codes stored on the device; FillForm and
        /// comboBoxCOMA_SelectedIndexChanged translate between them. For example, index 5
        /// (Device_Terminal) is code 0x08 and index 9 is code 0x0A.
        /// </summary>
        private enum COM_SETTINGS_MICRO : int
        {
            None = 0,
            JETI_Model_Duplex_EX    = 1,
            Multiplex_MSB           = 2,
            Live_Output             = 3,
            Graupner_Hott           = 4,
            Device_Terminal         = 5,
            Futaba_with_TI          = 6,
            Frsky_with_TI           = 7,
            Spektrum_with_TI        = 8,
            Hitec_with_TI           = 9 // The last 
        }

        // the order of configuration is important
        private readonly string[] S_MEASURE_SHORTCUT = {
            "--",
            "A",
            "V",
            "T",
            "U",
            "I",
            "Mg",
            "F",
            "O",
            "t",
            "P",
            "Mf",
            "FM",
            "UM",
            "Um"
        };

        #endregion


        #region Private const

        // Commands
        private const int C_COMMAND_RESET_FLIGHT_COUNTER = 0x01;
        /// <summary>
        /// SaveCommands ORs command bits together with any already pending, so a flight counter
        /// reset (0x01) and a format (0x02) can both be queued as 0x03.
        /// </summary>
        private const int C_COMMAND_RESET_FORMAT_DISK    = 0x02;

        // Competition options
        private const short C_MASK_COMPET_NONE          = 0x0000;
        /// <summary>
        /// Each competition flag is one bit of the 16-bit m_competitionOptions, stored in bytes 0
        /// and 1 of the settings record; 0x0011, for example, means altitude switch plus the
        /// F5J-like record.
        /// </summary>
        private const short C_MASK_COMPET_ALTITUDE_SWITCH   = 0x0001;
        private const short C_MASK_COMPET_TIME_SWITCH       = 0x0002;
        private const short C_MASK_COMPET_EMERGENCY_MOTOR_ON = 0x0004;
        private const short C_MASK_COMPET_RESTART_EN      = 0x0008;
        private const short C_MASK_COMPET_F5J_LIKE          = 0x0010;
        private const short C_MASK_COMPET_ANTI_ZOOM         = 0x0020;
        private const short C_MASK_COMPET_F3K_MODE          = 0x0040;
        /// <summary>
        /// 0x0100 and 0x0200 fall in the high byte (offset 1), while 0x0080 is still in the low
        /// byte at offset 0.
        /// </summary>
        public const short C_MASK_COMPET_THROTTLE_START     = 0x0080;
        public const short C_MASK_COMPET_ALTITUDE_START     = 0x0100;
        public const short C_MASK_COMPET_THROTTLE_SWITCH    = 0x0200;

        // Logging
        private const int C_MASK_ALTITUDE_TRIGGER   = 0x00000001;
        /// <summary>
        /// comboBoxTrigType_SelectedIndexChanged keeps trigger bits 0x01 to 0x04 mutually
        /// exclusive; the overwrite bit 0x08 is independent and set only by its own check box.
        /// </summary>
        private const int C_MASK_RC_TRIGGER         = 0x00000002;
        private const int C_MASK_ALWAYS_ON          = 0x00000004;
        public const int C_MASK_OVERWRITE_DATA      = 0x00000008;

        // Logged data options
        private const int C_MASK_LOG_ALTITUDE       = 0x00000001;
        /// <summary>
        /// Logged-data bits go into the 32-bit m_loggedData at record bytes 12 to 15; FillForm
        /// always forces the altitude bit 0x01 on.
        /// </summary>
        private const int C_MASK_LOG_SENSOR_TEMP    = 0x00000002;
        private const int C_MASK_LOG_IN_THROTTLE    = 0x00000004;
        private const int C_MASK_LOG_ALTIS_VIN      = 0x00000008;
        private const int C_MASK_LOG_OUT_THROTTLE   = 0x00000010;
        
        // device COM settings
        private const int C_MASK_COM_NONE                 = 0x00000000;
        /// <summary>
        /// Despite the MASK prefix, these are whole codes compared with ==, stored in one byte at
        /// offset 23, and not in combo order from 5 upward.
        /// </summary>
        private const int C_MASK_COM_JETI                 = 0x00000001;
        private const int C_MASK_COM_MULTIPLEX            = 0x00000002;
        private const int C_MASK_COM_LIVE_OUTPUT          = 0x00000003;
        private const int C_MASK_COM_GRAUPNER             = 0x00000004;
        private const int C_MASK_COM_FUTABA               = 0x00000005;
        private const int C_MASK_COM_FRSKY                = 0x00000006;
        private const int C_MASK_COM_ADT                  = 0x00000008;
        private const int C_MASK_COM_SPEKTRUM             = 0x00000009;
        private const int C_MASK_COM_HITEC                = 0x0000000A;

        // LED's options
        private const int C_MASK_LED_F5J                  = 0x00000000;
        /// <summary>
        /// The LED codes 0 and 1 equal the LED_SHOW values, which is what allows the combo index to
        /// be compared with them directly.
        /// </summary>
        private const int C_MASK_LED_MAX_ALT              = 0x00000001; 
        #endregion

        #region Private members

        /// <summary>
        /// FillForm creates this in device mode to read SETTINGS.dat from the drive; its properties
        /// supply every settings field below.
        /// </summary>
        private Parser m_parser;

        #endregion

        #region Private users variables
        /// <summary>
        /// True only for the hex-text constructor. In that mode FillForm decodes m_settingBytes
        /// instead of reading the drive, and closing the form skips the save prompt and the .sn
        /// file cleanup.
        /// </summary>
        private bool m_viewer;
        /// <summary>
        /// The 32 raw bytes of one settings record, in the order SaveSettings writes them; filled
        /// only in viewer mode.
        /// </summary>
        private byte[] m_settingBytes;
        #endregion
        /// <summary>
        /// checkFWVersion scans these firmware entries in list order for the first one newer than
        /// m_fwVersion; the list is also passed to FirmwareUpgradeWizard.
        /// </summary>
        List<FW_Detail> m_FW_List = new List<FW_Detail>();
        /// <summary>
        /// When false, buttonDownloadData_Click starts the download without asking first.
        /// </summary>
        private bool m_enableDownloadMessage = true;

        #region Private members
        private string m_newVersion = "0.0";
        private Localizator m_loc;
        /// <summary>
        /// The owner form. The progress refresh and the parsed-data display cast it to mainForm, so
        /// those paths need the first constructor with such a parent.
        /// </summary>
        private Form m_parent;
        /// <summary>
        /// The root of the mounted device. File names are appended straight onto it, as in
        /// m_driveLetter + "//SETTINGS.dat".
        /// </summary>
        private string m_driveLetter;
        /// <summary>
        /// UInt32.MaxValue is shown as N/A in the labels and title; in viewer mode the value is
        /// rebuilt from record bytes 28 to 31.
        /// </summary>
        private uint m_serialNumber;
        /// <summary>
        /// Used space in per mille, 0 to 1000, as returned by GetMemoryUsage.
        /// </summary>
        private int m_memoryUsage;
        /// <summary>
        /// A folder per serial number under m_comAppPath that holds only the latest download; it is
        /// emptied before each copy.
        /// </summary>
        private string m_currentDataPath;
        /// <summary>
        /// A timestamped subfolder of the per-serial history folder; a file already present there
        /// is not copied again.
        /// </summary>
        private string m_historyDataPath;
        private string m_deviceSettings;
        /// <summary>
        /// Firmware version as "high.low", built from two settings bytes. If the first character is
        /// '5', FillForm disables the competition and other tabs.
        /// </summary>
        private string m_fwVersion;
        // here will be path to applications folder
        private string m_comAppPath;

        /// <summary>
        /// Whether the caller allows the newer-firmware prompt in checkFWVersion.
        /// </summary>
        private bool m_isNewVersion = false;
        /// <summary>
        /// Set once the user has answered the firmware upgrade question with Yes or No; closing the
        /// form then reports DialogResult.Yes.
        /// </summary>
        private bool m_newFirmwareCheckByUser = false;
        private bool m_downloadFirmwareReady = false;
        /// <summary>
        /// Stays false while the constructors and FillForm set controls, so the resulting change
        /// events do not count as user edits; WizzardForm_Shown sets it.
        /// </summary>
        private bool m_formShown = false;
        /// <summary>
        /// Every edit handler sets this once the form is shown. Closing with it true asks whether
        /// to save, and SaveSettings clears it.
        /// </summary>
        private bool m_changeOfParameter = false;
        /// <summary>
        /// Set when a download starts; the firmware upgrade shows its data-loss warning only while
        /// this is false.
        /// </summary>
        private bool m_downloadedData = false;
        /// <summary>
        /// Parse progress, copied from the parent form by ProgressBarDownload_Refresh and used to
        /// compute percentages.
        /// </summary>
        private long m_acutalLenght;
        private long m_fullLenght;




        // competition options
        private short m_competitionOptions;
        /// <summary>
        /// m_competitionOptions and the fields below mirror the settings record field by field.
        /// Edit handlers change them, and SaveSettings serialises them in this order, low byte
        /// first for multi-byte values.
        /// </summary>
        private short m_switchAltitude;
        private short m_switchTime;
        private short m_loggingOptions;
        /// <summary>
        /// Sample time in tenths of a second, 1 to 255, shown on screen as 0.1 to 25.5 s.
        /// </summary>
        private int m_sampleTime;
        private int m_measScreenBigSwitchTime;
        /// <summary>
        /// Trigger altitude, stored as two bytes at offsets 10 and 11.
        /// </summary>
        private short m_triggerAltitude;
        private int m_loggedData;
        private int m_fontSizeScreen; 
        /// <summary>
        /// Six screen entries, copied byte for byte at offsets 17 to 22. No control on the form
        /// edits them, but they are written back unchanged on save.
        /// </summary>
        private int[] m_measScreen = new int[6];
        /// <summary>
        /// The COM code as stored on the device, not the combo index.
        /// </summary>
        private int m_COM_Settings;
        private int m_fw_version_h;
        private int m_fw_version_l;
        private int m_LED_show;
        private int m_reserved;
        /// <summary>
        /// Anti-zoom in hundredths: 0 to 255 stands for 0.00 to 2.55, stored at offset 27.
        /// </summary>
        private int m_antiZoom;


        #endregion
        /// <summary>
        /// Device-mode constructor. The drive, serial number and localiser must be set before
        /// FillForm runs, because FillForm reads SETTINGS.dat from the drive and writes the serial
        /// number into the labels.
        /// </summary>
        public WizardMicroAltForm(ref Localizator loc, Form parent, string sDriveLetter, uint serialNumber, bool isNewVersion, bool enableDownloadMessage, List<FW_Detail> FW_List)
        {
            m_loc = loc;
            m_parent = parent;
            m_FW_List = FW_List;
            m_driveLetter = sDriveLetter;

            m_isNewVersion = isNewVersion;
            m_serialNumber = serialNumber;
            m_enableDownloadMessage = enableDownloadMessage;
            // ---- path to applications folder
            m_comAppPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));

            InitializeComponent();

            // Localises the designer texts first; FillForm then sets its own localised labels and
            // combo items.
            m_loc.UpdateTextInControls(this, true, true);
            FillForm();
            
            // Tool tips take their texts from the localiser and are created once per form
            // instance.
            CreateToolTip();
            // reset user click on
            m_changeOfParameter = false;
        }


        // support for Firmupdate
        public WizardMicroAltForm(ref Localizator loc, string sDriveLetter)
        {
            // initialize the object
            m_loc = loc;
            // A lighter constructor that never calls InitializeComponent, so no designer controls
            // exist on this instance. Only the localiser, the drive and a firmware version of
            // "0.0" are set before FW_Refresh compares that version with m_FW_List.
            m_driveLetter = sDriveLetter;
            // ---- path to applications folder
            m_comAppPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            m_loc.UpdateTextInControls(this, true, true);
            m_fwVersion = "0.0";
            FW_Refresh();
        }
        /// <summary>
        /// Viewer constructor: shows settings taken from saved text instead of a connected drive,
        /// with every editing control disabled and every device action hidden.
        /// </summary>
        public WizardMicroAltForm(ref Localizator loc, string deviceSettings, bool viewer)
        {
            try
            {
                // m_viewer must be set before FillForm, which checks it to decide whether to parse
                // m_settingBytes or open SETTINGS.dat.
                m_viewer = viewer;

                m_loc = loc;
    
                // Takes the text between the "RawDataSettingsInHex:" marker and the "
                // ;RawDataHeaderInHex:" marker and splits it on single spaces. Because the second
                // marker includes its leading space, the last token carries no trailing space; a
                // space right after the first marker would add an empty token. If neither marker
                // is present, indexing [1] throws and the outer catch handles it.
                string[] tmp = deviceSettings.Split(new[] {"RawDataSettingsInHex:"," ;RawDataHeaderInHex:"}, StringSplitOptions.None)[1].Split(' ');
                
                // Exactly 32 tokens are required, the same length SaveSettings writes and FillForm
                // decodes; any other count aborts the constructor.
                if (tmp.Length != 32) // setting bytes lenght is 32
                {
                    throw new Exception();
                }
                // alocate memory for settings
                m_settingBytes = new byte[tmp.Length];    
                
                // put data to array of settings that will be send to device
                for (int i = 0; i < tmp.Length; i++)
                {
                    // Each token is parsed as hexadecimal and cast to a byte, so "1E" gives 30; a
                    // token that is not hex throws.
                    m_settingBytes[i] = (byte)int.Parse(tmp[i], System.Globalization.NumberStyles.HexNumber);
                }
                    
                // Controls are created only after the bytes are in place, because FillForm runs
                // immediately afterwards and decodes them.
                InitializeComponent();
                m_loc.UpdateTextInControls(this, true, true);
                FillForm();
                // hide device operations in viewer mode
                buttonDownloadData.Visible  = false;
                buttonEraseData.Visible     = false;
                buttonFormatDevice.Visible  = false;
                buttonUpgradeFirmware.Visible = false;
                progressBarDownloadGlobal.Visible = false;
                progressBarDownloadPart.Visible = false;
                labelMemUsage.Visible  = false;
                labelMemoryUsage.Visible  = false;
                progressBarMemUsage.Visible = false;
                labelDownloadProgerss.Visible = false;
                labelStatusBar.Visible = false;
                // disable parts of GUI
                groupBoxGeneralDeviceInfo.Enabled = false;
                // Disabling a group box also disables every control inside it, so no check box or
                // spinner in these groups can be changed.
                groupBoxGeneralCompetitionSettings.Enabled = false;                    
                groupBoxGeneralLoggingSettings.Enabled = false;
                groupBoxLogData.Enabled = false;
                groupBoxSafeTrainSettings.Enabled = false;
                comboBoxCOMA.Enabled = false;
                comboBoxLED.Enabled = false;
                labelComUsage.Enabled = false;
                labelLEDDisplay.Enabled = false;
                // remove tabpage
                this.tabControlWizzard.TabPages.Remove(this.tabFinish);
                // change location of controls on this form
                this.groupBoxGeneralDeviceInfo.Height = this.groupBoxGeneralDeviceInfo.Height - 109;
                // Everything below the device info box moves up by the 109 pixels the box lost.
                // The box goes from 159 to 50 high, the tab control from y 170 to 61 and the Back
                // and Next buttons from y 436 to 327, and then the form itself shrinks by 109.
                this.tabControlWizzard.Location = new Point(tabControlWizzard.Location.X, tabControlWizzard.Location.Y - 109);
                this.buttonBack.Location = new Point(this.buttonBack.Location.X, this.buttonBack.Location.Y - 109);
                this.buttonNext.Location = new Point(this.buttonNext.Location.X, this.buttonNext.Location.Y - 109);
                this.Height -= 109;
                
                // supply the title bar by name of device and serialnumber
                if (m_serialNumber == System.UInt32.MaxValue)
                {
                    // By this point FillForm has rebuilt m_serialNumber from record bytes 28 to
                    // 31.
                    this.Text = "Altis Micro  SN: N/A";
                }
                else
                {
                    this.Text = "Altis Micro  SN: " + m_serialNumber;
                }
                // reset user click on
                m_changeOfParameter = false;
            }
            catch(Exception ex)
            {                                      
                // Any failure, such as a wrong token count or a bad hex token, reaches the caller
                // as a new plain Exception.
                throw new Exception();
            }
        }

        #region Private methods

        /// <summary>
        /// Runs on every tab change: Back is hidden on the first tab and Next on the last. With
        /// four tabs, Next disappears at index 3; with the Finish tab removed in viewer mode, it
        /// disappears at index 2.
        /// </summary>
        private void tabControlWizzard_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelStatusBar.Enabled = false;
            buttonBack.Visible = tabControlWizzard.SelectedIndex == 0 ? false : true;
            buttonNext.Visible = tabControlWizzard.SelectedIndex == tabControlWizzard.TabPages.Count - 1 ? false : true;
        }

        /// <summary>
        /// Loads the settings either from m_settingBytes (viewer) or from SETTINGS.dat through
        /// Parser, then pushes each value into the controls. Setting a control raises its handler,
        /// which writes the value back into the same field. m_formShown decides whether that counts
        /// as an edit, which is why the firmware-upgrade path clears m_changeOfParameter itself
        /// after calling this.
        /// </summary>
        private void FillForm()
        {
            // Clear all comboBoxes
            comboBoxComType.Items.Clear();
            comboBoxCOMA.Items.Clear();
            comboBoxLED.Items.Clear();
            comboBoxTrigType.Items.Clear();

            // Items are added in enum value order, so each combo index equals the enum value it
            // shows; the member names serve as the localiser keys.
            foreach (System.Enum m in System.Enum.GetValues(typeof(COMPETITION_SETTINGS)))
            {
                comboBoxComType.Items.Add(m_loc.GetLocalizedText(m.ToString(),true));
            }
            foreach (System.Enum m in System.Enum.GetValues(typeof(TRIGGER_TYPE)))
            {
                comboBoxTrigType.Items.Add(m_loc.GetLocalizedText(m.ToString(),true));
            }
            foreach (System.Enum m in System.Enum.GetValues(typeof(COM_SETTINGS_MICRO)))
            {
                comboBoxCOMA.Items.Add(m_loc.GetLocalizedText(m.ToString(), true));
            }
            foreach (System.Enum m in System.Enum.GetValues(typeof(LED_SHOW)))
            {
                comboBoxLED.Items.Add(m_loc.GetLocalizedText(m.ToString(), true));
            }
            // Set previous and next button
            buttonBack.Visible = tabControlWizzard.SelectedIndex == 0 ? false : true;
            buttonNext.Visible = tabControlWizzard.SelectedIndex == tabControlWizzard.TabCount ? false : true;

            // Sets the initial enable state of the switch spinners; the check box handlers update
            // it whenever the boxes change.
            if (!checkBoxAltitudeSwitch.Checked)
            {
                numericUpDownAltSwitch.Enabled = false;
            }
            if (!checkBoxTimeSwitch.Checked)
            {
                numericUpDownTimeSwitch.Enabled = false;
            }

            // Setup information in combo box
            comboBoxCOMA.SelectedIndex = 0;
            comboBoxTrigType.SelectedIndex = 0;

            comboBoxComType.SelectedIndex = 0;
            comboBoxLED.SelectedIndex = 0;

            // Setup number boxes
            numericUpDownTrigAlt.Maximum = 32767;
            numericUpDownTrigAlt.Minimum = 0;
            numericUpDownAltSwitch.Maximum = 32767;
            numericUpDownAltSwitch.Minimum = 0;
            numericUpDownAntiZoom.Maximum = (decimal)2.55;
            numericUpDownAntiZoom.Minimum = (decimal)0.00;
            numericUpDownTimeSwitch.Maximum = 32767;
            numericUpDownTimeSwitch.Minimum = 0;
            numericUpDownSampleTime.Maximum = (decimal)25.5;
            numericUpDownSampleTime.Minimum = (decimal)0.1;
            // Setup Diferent settings in spacial way


                #region Reading settings


            try
            {
                // Viewer mode decodes the record little-endian: each multi-byte field starts from
                // its highest byte and shifts left by eight before ORing in the next lower byte.
                // For example, bytes 0 and 1 holding 0x11 and 0x00 give m_competitionOptions
                // 0x0011.
                if (m_viewer)
                {
                    m_competitionOptions = m_settingBytes[1];
                    m_competitionOptions <<= 8;
                    m_competitionOptions |= m_settingBytes[0];

                    m_switchAltitude = m_settingBytes[3];
                    m_switchAltitude <<= 8;
                    m_switchAltitude |= m_settingBytes[2];

                    m_switchTime = m_settingBytes[5];
                    m_switchTime <<= 8;
                    m_switchTime |= m_settingBytes[4];

                    m_loggingOptions = m_settingBytes[7];
                    m_loggingOptions <<= 8;
                    m_loggingOptions |= m_settingBytes[6];

                    // Single-byte fields: sample time at offset 8 and screen toggle time at offset
                    // 9.
                    m_sampleTime = m_settingBytes[8];

                    m_measScreenBigSwitchTime = m_settingBytes[9];

                    m_triggerAltitude = m_settingBytes[11];
                    m_triggerAltitude <<= 8;
                    m_triggerAltitude |= m_settingBytes[10];

                    // Bytes 12 to 15 form the 32-bit logged-data mask; bytes 0x01, 0x00, 0x00,
                    // 0x00 give 0x00000001, altitude only.
                    m_loggedData = m_settingBytes[15];
                    m_loggedData <<= 8;
                    m_loggedData |= m_settingBytes[14];
                    m_loggedData <<= 8;
                    m_loggedData |= m_settingBytes[13];
                    m_loggedData <<= 8;
                    m_loggedData |= m_settingBytes[12];

                    m_fontSizeScreen = m_settingBytes[16];

                    // The screen entries occupy offsets 17 to 22. They are followed by the COM
                    // code (23), firmware high and low (24, 25), LED code (26), anti-zoom (27) and
                    // serial number (28 to 31).
                    for (int i = 0; i < 6; i++)
                    {
                        m_measScreen[i] = m_settingBytes[17 + i];
                    }
                    m_COM_Settings = m_settingBytes[23];
                    m_fw_version_h = m_settingBytes[24];
                    m_fw_version_l = m_settingBytes[25];
                    m_LED_show = m_settingBytes[26];

                    // The serial number is rebuilt the same way as a 32-bit unsigned value; four
                    // 0xFF bytes give UInt32.MaxValue, which the labels show as N/A.
                    m_serialNumber = m_settingBytes[31];
                    m_serialNumber <<= 8;
                    m_serialNumber |= m_settingBytes[30];
                    m_serialNumber <<= 8;
                    m_serialNumber |= m_settingBytes[29];
                    m_serialNumber <<= 8;
                    m_serialNumber |= m_settingBytes[28];

                    // The version text joins the high and low bytes with a dot, so 2 and 10 give
                    // "2.10".
                    m_fwVersion = m_fw_version_h.ToString() + "." + m_fw_version_l.ToString();

                    m_antiZoom = m_settingBytes[27];
                }
                else
                {
                    // Device mode reads the settings file on the mounted drive through Parser,
                    // filling the same fields as the viewer branch.
                    m_parser = new Parser(m_driveLetter + @"//SETTINGS.dat", true);

                    m_competitionOptions = m_parser.CompetitionOptions;
                    m_switchAltitude = m_parser.SwitchAltitude;
                    m_switchTime = m_parser.SwitchTime;
                    m_loggingOptions = m_parser.LoggingOptions;
                    m_sampleTime = m_parser.SampleTime;
                    m_measScreenBigSwitchTime = m_parser.MeasScreenToogleTime;
                    m_triggerAltitude = m_parser.TriggerAltitude;
                    m_loggedData = m_parser.LoggedData;
                    m_fontSizeScreen = m_parser.FontSizeScreen;
                    m_measScreen = m_parser.MeasScreen;
                    m_COM_Settings = m_parser.COMSettings;
                    m_fw_version_h = m_parser.FW_Version_High;
                    m_fw_version_l = m_parser.FW_Version_Low;
                    m_LED_show = m_parser.LED_Show;
                    m_reserved = m_parser.Reserved;

                    m_fwVersion = m_fw_version_h.ToString() + "." + m_fw_version_l.ToString();
                   
                    m_antiZoom = m_parser.AntiZoom;
                }
            }
            catch (Exception ex)
            {
                // A read failure only shows a message. Fields not yet assigned keep their previous
                // values, and the rest of FillForm still runs.
                MessageBox.Show(m_loc.GetLocalizedText("Problem with settings reading!", true) + "\n" + ex.Message, m_loc.GetLocalizedText("Error!", true));
            }


            #endregion

            // m_fwVersion is still null only when a first read failed; in that case both tabs keep
            // their current enable state.
            if (m_fwVersion != null)
            {
                // Only the first character is checked, so "5.0" and "5.12" both lock the tabs.
                if (m_fwVersion[0] == '5')  // do not allow to change settings if it is extender
                {
                    tabComSet.Enabled = false;
                    tabOther.Enabled = false;
                }
                else  // allow to change the settings
                {
                    tabComSet.Enabled = true;
                    tabOther.Enabled = true;
                }
            }


            #region // control the settings on user interface

            // Each competition bit sets its check box. When the box actually changes, its handler
            // ORs or clears the same bit again, so the mask stays as loaded; most of those
            // handlers also move the combo to User_Define and re-run SetCompetitionType.
            if ((m_competitionOptions & C_MASK_COMPET_F5J_LIKE) == C_MASK_COMPET_F5J_LIKE)
            {
                checkBoxF5JStartAltitudeRecord.Checked = true;
            }
            else
            {
                checkBoxF5JStartAltitudeRecord.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_ALTITUDE_SWITCH) == C_MASK_COMPET_ALTITUDE_SWITCH)
            {
                checkBoxAltitudeSwitch.Checked = true;
            }
            else
            {
                checkBoxAltitudeSwitch.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_EMERGENCY_MOTOR_ON) == C_MASK_COMPET_EMERGENCY_MOTOR_ON)
            {
                checkBoxEmergencyMotorON.Checked = true;
            }
            else
            {
                checkBoxEmergencyMotorON.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_RESTART_EN) == C_MASK_COMPET_RESTART_EN)
            {
                checkBoxCompetitionRestart.Checked = true;
            }
            else
            {
                checkBoxCompetitionRestart.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_TIME_SWITCH) == C_MASK_COMPET_TIME_SWITCH)
            {
                checkBoxTimeSwitch.Checked = true;
            }
            else
            {
                checkBoxTimeSwitch.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_ANTI_ZOOM) == C_MASK_COMPET_ANTI_ZOOM)
            {
                checkBoxAntiZoom.Checked = true;
            }
            else
            {
                checkBoxAntiZoom.Checked = false;
            }
            // When the F3K bit is loaded, its handler also disables most of the competition
            // controls.
            if ((m_competitionOptions & C_MASK_COMPET_F3K_MODE) == C_MASK_COMPET_F3K_MODE)
            {
                checkBoxF3K_Mode.Checked = true;
            }
            else
            {
                checkBoxF3K_Mode.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_THROTTLE_START) == C_MASK_COMPET_THROTTLE_START)
            {
                checkBoxThrottleStart.Checked = true;
            }
            else
            {
                checkBoxThrottleStart.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_THROTTLE_SWITCH) == C_MASK_COMPET_THROTTLE_SWITCH)
            {
                checkBoxThrottleSwitch.Checked = true;
            }
            else
            {
                checkBoxThrottleSwitch.Checked = false;
            }
            if ((m_competitionOptions & C_MASK_COMPET_ALTITUDE_START) == C_MASK_COMPET_ALTITUDE_START)
            {
                checkBoxAltitudeStart.Checked = true;
            }
            else
            {
                checkBoxAltitudeStart.Checked = false;
            }
            // previus versions of Altis  have no Comp set
            if (m_competitionOptions == C_MASK_COMPET_NONE)
            {
                comboBoxComType.SelectedIndex = 0; // None
            }
            // Set check box in tab logdeset

            if ((m_loggedData & C_MASK_LOG_SENSOR_TEMP) != 0)
            {
                // Logged-data bits map onto their check boxes; each box's handler rewrites its own
                // bit, which keeps m_loggedData in step.
                checkBoxLogTemp.Checked = true;
            }
            else
            {
                checkBoxLogTemp.Checked = false;
            }
            if ((m_loggedData & C_MASK_LOG_IN_THROTTLE) != 0)
            {
                checkBoxLogThrottleIn.Checked = true;
            }
            else
            {
                checkBoxLogThrottleIn.Checked = false;
            }
            if ((m_loggedData & C_MASK_LOG_OUT_THROTTLE) != 0)
            {
                checkBoxLogThrottleOut.Checked = true;
            }
            else
            {
                checkBoxLogThrottleOut.Checked = false;
            }
            if ((m_loggedData & C_MASK_LOG_ALTITUDE) != 0)
            {
                checkBoxLogAltitude.Checked = true;
            }
            else
            {
                checkBoxLogAltitude.Checked = false;
            }
            if ((m_loggedData & C_MASK_LOG_ALTIS_VIN) != 0)
            {
                checkBoxLogOnBoardVolt.Checked = true;
            }
            else
            {
                checkBoxLogOnBoardVolt.Checked = false;
            }
            // The overwrite flag lives in m_loggingOptions, next to the trigger bits, not in
            // m_loggedData.
            if ((m_loggingOptions & C_MASK_OVERWRITE_DATA) != 0)
            {
                checkBoxOverwriteData.Checked = true;
            }
            else
            {
                checkBoxOverwriteData.Checked = false;
            }
            // Setting Value raises ValueChanged only when the value differs, so a stored value
            // equal to the control's current one would never reach the handler. The
            // UpButton/DownButton pair forces two events that end on the same value, and the order
            // is reversed at the maximum because UpButton would clamp there. For example, 0
            // becomes 1 and then 0, while 32767 becomes 32766 and then 32767.
            numericUpDownAltSwitch.Value = m_switchAltitude;
            if (numericUpDownAltSwitch.Maximum == numericUpDownAltSwitch.Value)
            {
                numericUpDownAltSwitch.DownButton();
                numericUpDownAltSwitch.UpButton();
            }
            else
            {
                numericUpDownAltSwitch.UpButton();
                numericUpDownAltSwitch.DownButton();
            }
            // The same nudge for the time switch, so its handler stores m_switchTime and re-runs
            // SetCompetitionType.
            numericUpDownTimeSwitch.Value = m_switchTime;
            if (numericUpDownTimeSwitch.Maximum == numericUpDownTimeSwitch.Value)
            {
                numericUpDownTimeSwitch.DownButton();
                numericUpDownTimeSwitch.UpButton();
            }
            else
            {
                numericUpDownTimeSwitch.UpButton();
                numericUpDownTimeSwitch.DownButton();
            }
            // The trigger altitude uses the same nudge. Its handler also moves the competition
            // combo to User_Define, which the SetCompetitionType call at the end of this block can
            // change again.
            numericUpDownTrigAlt.Value = m_triggerAltitude;
            if (numericUpDownTrigAlt.Maximum == numericUpDownTrigAlt.Value)
            {
                numericUpDownTrigAlt.DownButton();
                numericUpDownTrigAlt.UpButton();
            }
            else
            {
                numericUpDownTrigAlt.UpButton();
                numericUpDownTrigAlt.DownButton();
            }
            // A sample time outside 1 to 255, such as 0, is reset to 1, the spinner minimum of 0.1
            // s, because NumericUpDown rejects a Value outside Minimum and Maximum.
            if (m_sampleTime < 1 || m_sampleTime > 255)
            {
                m_sampleTime = 1;
            }
            // Converts tenths to seconds: 5 becomes 0.5, and 255 becomes 25.5.
            numericUpDownSampleTime.Value = (decimal)m_sampleTime / 10;
            if (numericUpDownSampleTime.Maximum == numericUpDownSampleTime.Value)
            {
                numericUpDownSampleTime.DownButton();
                numericUpDownSampleTime.UpButton();
            }
            else
            {
                numericUpDownSampleTime.UpButton();
                numericUpDownSampleTime.DownButton();
            }

            // Converts hundredths to the spinner unit, so 150 becomes 1.50. Before the form is
            // shown, the handler's 0.01 floor does not apply, so a loaded 0 stays 0.
            numericUpDownAntiZoom.Value = (decimal)(m_antiZoom / 100f);
            if (numericUpDownAntiZoom.Maximum == numericUpDownAntiZoom.Value)
            {
                numericUpDownAntiZoom.DownButton();
                numericUpDownAntiZoom.UpButton();
            }
            else
            {
                numericUpDownAntiZoom.UpButton();
                numericUpDownAntiZoom.DownButton();
            }

            // The checks run in the order altitude, always on, RC, so when several trigger bits
            // are set the last match wins: 0x05 selects Always on and 0x07 selects RC Trigger.
            // Whenever the index changes, its handler rewrites the mask so that only that trigger
            // bit remains.
            if ((m_loggingOptions & C_MASK_ALTITUDE_TRIGGER) != 0)
            {
                comboBoxTrigType.SelectedIndex = 0; // Altitude Trigger
            }
            if ((m_loggingOptions & C_MASK_ALWAYS_ON) != 0)
            {
                comboBoxTrigType.SelectedIndex = 2; // Always on
            }
            if ((m_loggingOptions & C_MASK_RC_TRIGGER) != 0)
            {
                comboBoxTrigType.SelectedIndex = 1; // RC Trigger
            }
            
            // COM settings
            if (m_COM_Settings == C_MASK_COM_NONE)
            {
                // Translates the stored COM code into a combo index; codes 5 and above are not in
                // index order (0x08 is index 5, 0x05 is index 6). A code with no match, such as 7,
                // leaves the earlier index 0 without raising the handler, so m_COM_Settings keeps
                // that code.
                comboBoxCOMA.SelectedIndex = 0; // None
            }
            if (m_COM_Settings == C_MASK_COM_JETI)
            {
                comboBoxCOMA.SelectedIndex = 1; // JETI_Model_Duplex_EX
            }
            if (m_COM_Settings == C_MASK_COM_MULTIPLEX)
            {
                comboBoxCOMA.SelectedIndex = 2; // Multiplex_MSB
            }
            if (m_COM_Settings == C_MASK_COM_LIVE_OUTPUT)
            {
                comboBoxCOMA.SelectedIndex = 3; // Live_Output
            }
            if (m_COM_Settings == C_MASK_COM_GRAUPNER)
            {
                comboBoxCOMA.SelectedIndex = 4; // Graupner_Hott
            }
            if (m_COM_Settings == C_MASK_COM_ADT)
            {
                comboBoxCOMA.SelectedIndex = 5; // Device_Terminal settings
            }
            if (m_COM_Settings == C_MASK_COM_FUTABA)
            {
                comboBoxCOMA.SelectedIndex = 6; // Futaba_with_TI
            }
            if (m_COM_Settings == C_MASK_COM_FRSKY)
            {
                comboBoxCOMA.SelectedIndex = 7; // Frsky_with_TI
            }
            if (m_COM_Settings == C_MASK_COM_SPEKTRUM)
            {
                comboBoxCOMA.SelectedIndex = 8; // Spektrum_wit_TI
            }
            if (m_COM_Settings == C_MASK_COM_HITEC)
            {
                comboBoxCOMA.SelectedIndex = 9; // Hitec_with_TI
            }

            // LED Display
            if (m_LED_show == C_MASK_LED_F5J)
            {
                // Any LED code other than 0 or 1 likewise leaves the combo on index 0 and
                // m_LED_show as read.
                comboBoxLED.SelectedIndex = 0; // F5J altitude
            }
            else if (m_LED_show == C_MASK_LED_MAX_ALT)
            {
                comboBoxLED.SelectedIndex = 1; // Max altitude
            }
            // set Altitude logging check box to perment logging   

            checkBoxLogAltitude.Checked = true;
            // Re-evaluates the competition preset now that all boxes and spinners hold the loaded
            // values, and sets the anti-zoom enable state from the altitude switch.
            SetCompetitionType();


            #endregion 


            // Set labels on tab device infromation
            if (m_serialNumber == System.UInt32.MaxValue)
            {
                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  N/A";
            }
            else
            {
                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  " + m_serialNumber.ToString();
            }
            labelFWVersion.Text = m_loc.GetLocalizedText("FW Version :", true) + "  " + m_fwVersion;

            labelStatusBar.Text = "...";
            labelStatusBar.Enabled = false;

            // Get and show memory usage
            if (m_viewer == false)
            {
                // Drive space exists only for a connected device, so the viewer skips the memory
                // gauge.
                SetMemoryUsageForAllComponents();
            }
            // Refresh GUI
            this.Refresh();
        }

        /// <summary>
        /// Localised tool tip texts mark line breaks with a backslash; each one becomes CR LF, so
        /// a\b shows as two lines.
        /// </summary>
        private string ConvertToolTip(string localizedText)
        {
            return localizedText.Replace(@"\","\r\n");
        }

        /// <summary>
        /// Wraps a long tool tip text into several lines.
        /// </summary>
        /// <param name="inLineText">Input string</param>
        /// <returns>Reaturn string with enters(line moves) after each 70 and more characters until line ending with blank space.</returns>
        private string MultilineToolTip(string inLineText)
        {
            // Only texts longer than 100 characters (70 + 30) are wrapped. Each pass cuts at the
            // first space at or after position 70 and keeps that space at the end of the line. A
            // 150-character text with spaces at 74 and 140 gives a 75-character line; in the
            // 75-character remainder the space sits at position 65, before 70, so the loop stops
            // and the remainder becomes the last line.
            int numOfCharacterInLine = 70;
            string multiLineText = "";
            if(inLineText.Length > (numOfCharacterInLine + 30))
            {
                while(inLineText.Length > numOfCharacterInLine)
                {
                    // find next char
                    int indexOfBlankChar;

                    // The loop condition keeps the length above 70, so the start index passed to
                    // IndexOf is always inside the string.
                    indexOfBlankChar = inLineText.IndexOf(' ', numOfCharacterInLine);
                    // If text nested breaker return not multiLineText
                    if(indexOfBlankChar < 0)
                        break;
                    multiLineText = multiLineText + inLineText.Substring(0, indexOfBlankChar + 1) + "\r\n";
                    inLineText = inLineText.Substring(indexOfBlankChar + 1);
                }
                // Add last line;
                multiLineText = multiLineText + inLineText;
                return multiLineText;
            }
            return inLineText;
        }


        /// <summary>
        /// One ToolTip component serves every control. Delays are in milliseconds: a tip shows
        /// after 1 s, hides after 10 s, and appears 0.5 s after moving to another control.
        /// </summary>
        private void CreateToolTip()
        {
            // Set up the ToolTip text for the Button and Checkbox.
            ToolTip toolTip = new ToolTip();
            // Set up the delays for the ToolTip.
            toolTip.AutoPopDelay = 10000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip.ShowAlways = true;
            // Tool Tip in tap Tooltip Tap Logging
            toolTip.SetToolTip(this.labelTrigType, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Trigger Type", true)));
            toolTip.SetToolTip(this.labelSampleTime, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Sample time", true)));
            toolTip.SetToolTip(this.labelTrigAlt, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Trigger altitude", true)));
            toolTip.SetToolTip(this.checkBoxLogAltitude, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude", true)));
            toolTip.SetToolTip(this.checkBoxLogThrottleIn, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Throttle in", true)));
            toolTip.SetToolTip(this.checkBoxLogThrottleOut, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Throttle out", true)));
            toolTip.SetToolTip(this.checkBoxLogTemp, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Temperature", true)));
            toolTip.SetToolTip(this.checkBoxLogOnBoardVolt, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Onboard Voltage", true)));
            // Tool Tip in tap Tooltip Tap CompetitionSettings
            toolTip.SetToolTip(this.labelCompetitionType, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Competition type", true)));
            toolTip.SetToolTip(this.labelAntiZoom, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude switch", true)));
            toolTip.SetToolTip(this.labelTimeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Time switch", true)));
            toolTip.SetToolTip(this.checkBoxAltitudeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude switch", true)));
            toolTip.SetToolTip(this.checkBoxTimeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Time switch", true)));
            toolTip.SetToolTip(this.checkBoxF5JStartAltitudeRecord, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - F5J FAI", true)));
            // Only the two long safety texts go through MultilineToolTip; the others keep just the
            // breaks added by ConvertToolTip.
            toolTip.SetToolTip(this.checkBoxCompetitionRestart, MultilineToolTip(ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Automatic competition restart", true))));
            toolTip.SetToolTip(this.checkBoxEmergencyMotorON, MultilineToolTip(ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Emergency Motor ON", true))));
         
            // Tool Tip in tap Tooltip Tap Other
            toolTip.SetToolTip(this.comboBoxCOMA, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - COM", true)));
            toolTip.SetToolTip(this.comboBoxLED, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - LED", true)));

        }

        /// <summary>
        /// Set the progress bar and label usage for data memory in this class.
        /// </summary>
        private void SetMemoryUsageForAllComponents()
        {
            // Set memory Usage
            m_memoryUsage = GetMemoryUsage(m_driveLetter);

            // Set Device settings state
            progressBarMemUsage.Value = m_memoryUsage / 10;

            // Per mille is divided by 10 with integer division for the 0 to 100 progress bar, so
            // 755 becomes 75, while the label keeps one decimal place and shows 75.5 %.
            this.SetMemoryUsageLabel(m_memoryUsage);
        }


        /// <summary>
        /// Function count memory usage on the device
        /// </summary>
        /// <param name="driveName">Drive name  - i.e. D:</param>
        /// <returns>Used space in per mille</returns>
        private int GetMemoryUsage(string driveName)
        {
            // Uses the drive's total and free bytes: with 1000 MB total and 250 MB free the result
            // is (1000 - 250) * 1000 / 1000 = 750 per mille. Multiplying before dividing keeps the
            // integer result precise to 0.1 %.
            DriveInfo di = new DriveInfo(driveName);
            long totalSpace = di.TotalSize;
            long freeSpace = di.TotalFreeSpace;

            return (int)((totalSpace - freeSpace) * 1000 / totalSpace);
        }

        /// <summary>
        /// The colour bands are in per mille: below 330 is lime, 330 up to 660 is orange, and 660
        /// or more is red. The text is the value divided by 10, formatted in the current culture,
        /// plus " %", so 750 reads 75 % and 755 reads 75.5 %.
        /// </summary>
        private void SetMemoryUsageLabel(double memoryUsage)
        {
            // change color
            if (memoryUsage < 330.0)
            {
                labelMemoryUsage.ForeColor = Color.Lime;
            }
            else if (memoryUsage >= 330.0 && memoryUsage < 660.0)
            {
                labelMemoryUsage.ForeColor = Color.Orange;

            }
            else if (memoryUsage >= 660.0)
            {
                labelMemoryUsage.ForeColor = Color.Red;
            }
            // set a lebel           
            double number = (double)memoryUsage / 10;
            labelMemoryUsage.Text = number.ToString() + " %";
        }

        #region Event function of TapCompetitionType

        /// <summary>
        /// Most competition check boxes follow one pattern: switch the combo to User_Define, set or
        /// clear the box's bit, let SetCompetitionType reselect a preset if the controls now match
        /// one, and mark an edit only after the form is shown. Selecting index 1 raises
        /// comboBoxComType_SelectedIndexChanged, which has no case for it and so changes no boxes.
        /// </summary>
        private void checkBoxF5JStartAltitudeRecord_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxF5JStartAltitudeRecord.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_F5J_LIKE;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_F5J_LIKE;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// No preset matches while emergency motor on is set, so SetCompetitionType can only leave
        /// User_Define or, when altitude switch, F5J record and time switch are all off, None.
        /// </summary>
        private void checkBoxEmergencyMotorON_CheckStateChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxEmergencyMotorON.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_EMERGENCY_MOTOR_ON;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_EMERGENCY_MOTOR_ON;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Restart enable is likewise required to be clear by every preset test in
        /// SetCompetitionType.
        /// </summary>
        private void checkBoxCompetitionRestart_CheckStateChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxCompetitionRestart.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_RESTART_EN;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_RESTART_EN;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Also enables the time spinner only while the bit is set; m_switchTime keeps its last
        /// value while the spinner is disabled.
        /// </summary>
        private void checkBoxTimeSwitch_CheckStateChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxTimeSwitch.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_TIME_SWITCH;
                numericUpDownTimeSwitch.Enabled = true;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_TIME_SWITCH;
                numericUpDownTimeSwitch.Enabled = false;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The altitude switch enables its spinner and, through SetCompetitionType, the anti-zoom
        /// check box and spinner.
        /// </summary>
        private void checkBoxAltitudeSwitch_CheckStateChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxAltitudeSwitch.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_ALTITUDE_SWITCH;
                numericUpDownAltSwitch.Enabled = true;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_ALTITUDE_SWITCH;
                numericUpDownAltSwitch.Enabled = false;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Unlike the other competition boxes, this one does not select User_Define, because no
        /// preset tests it. SetCompetitionType still runs and sets the spinner to disabled whenever
        /// the altitude switch is off, overriding the enable set here.
        /// </summary>
        private void checkBoxAntiZoom_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxAntiZoom.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_ANTI_ZOOM;
                numericUpDownAntiZoom.Enabled = true;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_ANTI_ZOOM;
                numericUpDownAntiZoom.Enabled = false;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        #region Event function of TapLoggingSetting

        /// <summary>
        /// The logged-data handlers only toggle their bit in m_loggedData and mark an edit once the
        /// form is shown; they leave the competition combo alone. This box is disabled in the
        /// designer and forced on by FillForm.
        /// </summary>
        private void checkBoxLogAltitude_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxLogAltitude.Checked)
            {
                m_loggedData |= C_MASK_LOG_ALTITUDE;
            }
            else
            {
                m_loggedData &= ~C_MASK_LOG_ALTITUDE;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Temperature is bit 0x02 of m_loggedData, stored in record byte 12.
        /// </summary>
        private void checkBoxLogTemp_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxLogTemp.Checked)
            {
                m_loggedData |= C_MASK_LOG_SENSOR_TEMP;
            }
            else
            {
                m_loggedData &= ~C_MASK_LOG_SENSOR_TEMP;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Throttle in is bit 0x04 of m_loggedData.
        /// </summary>
        private void checkBoxLogThrottleIn_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxLogThrottleIn.Checked)
            {
                m_loggedData |= C_MASK_LOG_IN_THROTTLE;
            }
            else
            {
                m_loggedData &= ~C_MASK_LOG_IN_THROTTLE;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Throttle out is bit 0x10 of m_loggedData.
        /// </summary>
        private void checkBoxLogThrottleOut_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxLogThrottleOut.Checked)
            {
                m_loggedData |= C_MASK_LOG_OUT_THROTTLE;
            }
            else
            {
                m_loggedData &= ~C_MASK_LOG_OUT_THROTTLE;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// On-board voltage is bit 0x08 of m_loggedData.
        /// </summary>
        private void checkBoxLogOnBoardVolt_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxLogOnBoardVolt.Checked)
            {
                m_loggedData |= C_MASK_LOG_ALTIS_VIN;
            }
            else
            {
                m_loggedData &= ~C_MASK_LOG_ALTIS_VIN;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }
        /// <summary>
        /// Overwrite is bit 0x08 of m_loggingOptions, stored in record byte 6 beside the trigger
        /// bits.
        /// </summary>
        private void checkBoxOverwriteData_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOverwriteData.Checked)
            {
                m_loggingOptions |= C_MASK_OVERWRITE_DATA;
            }
            else
            {
                m_loggingOptions &= ~C_MASK_OVERWRITE_DATA;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        # region Event function of TapCompetitionType

        /// <summary>
        /// F3K mode disables the whole competition setup when checked: the preset combo, the switch
        /// and anti-zoom controls, the F5J box, the start and switch boxes and the safety group.
        /// Clearing it re-enables all of them. Only the F3K bit itself changes; the other
        /// competition bits keep their values and are still saved.
        /// </summary>
        private void checkBoxF3K_Mode_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxF3K_Mode.Checked)
            {
                comboBoxComType.Enabled = false;
                labelCompetitionType.Enabled = false;
                labelAltSwitch.Enabled = false;
                labelTimeSwitch.Enabled = false;
                labelAntiZoom.Enabled = false;

                checkBoxAltitudeSwitch.Enabled = false;
                numericUpDownAltSwitch.Enabled = false;
                checkBoxTimeSwitch.Enabled = false;
                numericUpDownTimeSwitch.Enabled = false;
                checkBoxAntiZoom.Enabled = false;
                numericUpDownAntiZoom.Enabled = false;
                checkBoxF5JStartAltitudeRecord.Enabled = false;
                groupBoxSafeTrainSettings.Enabled = false;
                checkBoxThrottleStart.Enabled = false;
                checkBoxThrottleSwitch.Enabled = false;
                checkBoxAltitudeStart.Enabled = false;

                m_competitionOptions |= C_MASK_COMPET_F3K_MODE;
            }
            else
            {
                comboBoxComType.Enabled = true;
                labelCompetitionType.Enabled = true;
                labelAltSwitch.Enabled = true;
                labelTimeSwitch.Enabled = true;
                labelAntiZoom.Enabled = true;

                checkBoxAltitudeSwitch.Enabled = true;
                numericUpDownAltSwitch.Enabled = true;
                checkBoxTimeSwitch.Enabled = true;
                numericUpDownTimeSwitch.Enabled = true;
                checkBoxAntiZoom.Enabled = true;
                numericUpDownAntiZoom.Enabled = true;
                checkBoxF5JStartAltitudeRecord.Enabled = true;
                groupBoxSafeTrainSettings.Enabled = true;
                checkBoxThrottleStart.Enabled = true;
                checkBoxThrottleSwitch.Enabled = true;
                checkBoxAltitudeStart.Enabled = true;

                m_competitionOptions &= ~C_MASK_COMPET_F3K_MODE;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Altitude start must be clear for F5J and both ALES presets, so checking it keeps
        /// SetCompetitionType from selecting any of them.
        /// </summary>
        private void checkBoxAltitudeStart_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxAltitudeStart.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_ALTITUDE_START;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_ALTITUDE_START;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Throttle start is required by F5J and both ALES presets, so clearing it leaves
        /// User_Define or None.
        /// </summary>
        private void checkBoxThrottleStart_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxThrottleStart.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_THROTTLE_START;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_THROTTLE_START;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Throttle switch is bit 0x0200, in the high byte of the options, and the presets require
        /// it in the same way as throttle start.
        /// </summary>
        private void checkBoxThrottleSwitch_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            if (checkBoxThrottleSwitch.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_THROTTLE_SWITCH;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_THROTTLE_SWITCH;
            }
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        #region Update High level variable from on form controls



        /// <summary>
        /// The cast to Int16 stays in range because FillForm caps the spinner at 32767. This
        /// handler also moves the competition combo to User_Define.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            m_triggerAltitude = (Int16)numericUpDownTrigAlt.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The time switch value is part of the preset match: F5J, ALES150 and ALES200 all need 30.
        /// </summary>
        private void numericUpDownTimeSwitch_ValueChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            m_switchTime = (Int16)numericUpDownTimeSwitch.Value;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Converts seconds back to tenths, so 2.5 becomes 25; the 0.1 to 25.5 range keeps the
        /// result between 1 and 255, which fits in one byte.
        /// </summary>
        private void numericUpDownSampleTime_ValueChanged(object sender, EventArgs e)
        {
            m_sampleTime = (short)(numericUpDownSampleTime.Value * 10);
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }


        /// <summary>
        /// An altitude switch value of 150 or 200 is what lets SetCompetitionType pick ALES150 or
        /// ALES200.
        /// </summary>
        private void numericUpDownAltSwitch_ValueChanged(object sender, EventArgs e)
        {
            comboBoxComType.SelectedIndex = 1;
            m_switchAltitude = (Int16)numericUpDownAltSwitch.Value;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// After the form is shown, a value below 0.01 is raised to 0.01. That assignment raises
        /// this handler again, so m_antiZoom ends at 1. Otherwise the value is stored in
        /// hundredths: 1.25 becomes 125.
        /// </summary>
        private void numericUpDownAntiZoom_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_formShown & this.numericUpDownAntiZoom.Value < (decimal)0.01)
            {
                this.numericUpDownAntiZoom.Value = (decimal)0.01;
            }
            m_antiZoom = (int)(numericUpDownAntiZoom.Value * 100);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Applies a preset by setting boxes and spinners. Each assignment that changes a control
        /// raises that control's handler, which switches the combo to User_Define, updates the bits
        /// and values and calls SetCompetitionType, so the combo can pass through User_Define
        /// before the preset is recognised again. Case 1 (User_Define) changes nothing.
        /// </summary>
        private void comboBoxComType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(comboBoxComType.SelectedIndex)
            {
                case 0: // None
                    // None clears only the three boxes that SetCompetitionType checks for None;
                    // every other option keeps its state.
                    checkBoxAltitudeSwitch.Checked = false;
                    checkBoxTimeSwitch.Checked = false;
                    checkBoxF5JStartAltitudeRecord.Checked = false;
                    break;
                case 2: // F5J
                    checkBoxAltitudeSwitch.Checked = false;
                    checkBoxTimeSwitch.Checked = true;
                    checkBoxCompetitionRestart.Checked = false;
                    checkBoxEmergencyMotorON.Checked = false;
                    checkBoxF5JStartAltitudeRecord.Checked = true;
                    checkBoxAltitudeStart.Checked = false;
                    checkBoxThrottleStart.Checked = true;
                    checkBoxThrottleSwitch.Checked = true;
                    // F5J sets altitude switch 0 and time switch 30; the F5J test in
                    // SetCompetitionType checks only the time value.
                    numericUpDownAltSwitch.Value = 0;
                    numericUpDownTimeSwitch.Value = 30;
                    break;
                case 3: // ALES150
                    checkBoxAltitudeSwitch.Checked = true;
                    checkBoxCompetitionRestart.Checked = false;
                    checkBoxTimeSwitch.Checked = true;
                    checkBoxEmergencyMotorON.Checked = false;
                    checkBoxF5JStartAltitudeRecord.Checked = false;
                    checkBoxAltitudeStart.Checked = false;
                    checkBoxThrottleStart.Checked = true;
                    checkBoxThrottleSwitch.Checked = true;

                    // ALES150 and ALES200 differ only in the altitude switch value, 150 or 200.
                    numericUpDownAltSwitch.Value = 150;
                    numericUpDownTimeSwitch.Value = 30;
                    break;
                case 4: // ALES200
                    checkBoxAltitudeSwitch.Checked = true;
                    checkBoxCompetitionRestart.Checked = false;
                    checkBoxTimeSwitch.Checked = true;
                    checkBoxEmergencyMotorON.Checked = false;
                    checkBoxF5JStartAltitudeRecord.Checked = false;
                    checkBoxAltitudeStart.Checked = false;
                    checkBoxThrottleStart.Checked = true;
                    checkBoxThrottleSwitch.Checked = true;

                    numericUpDownAltSwitch.Value = 200;
                    numericUpDownTimeSwitch.Value = 30;
                    break;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Keeps exactly one trigger bit set: index 0 sets 0x01, index 1 sets 0x02 and index 2 sets
        /// 0x04, clearing the other two. The trigger altitude spinner is enabled only for the
        /// altitude trigger, and the overwrite bit 0x08 is left untouched.
        /// </summary>
        private void comboBoxTrigType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBoxTrigType.SelectedIndex)
            {
                case 0: // Altitude Trigger
                    m_loggingOptions |= C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions &= ~C_MASK_ALWAYS_ON;
                    m_loggingOptions &= ~C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = true;
                    break;
                case 1: // RC Trigger
                    m_loggingOptions &= ~C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions &= ~C_MASK_ALWAYS_ON;
                    m_loggingOptions |= C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = false;
                    break;
                case 2: // Always on
                    m_loggingOptions &= ~C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions |= C_MASK_ALWAYS_ON;
                    m_loggingOptions &= ~C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = false;
                    break;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }


        #endregion

        /// <summary>
        /// The inverse of the mapping in FillForm, from combo index to device code: index 5 stores
        /// 0x08 and index 9 stores 0x0A. An index outside 0 to 9, such as -1 after the items are
        /// cleared, leaves m_COM_Settings unchanged.
        /// </summary>
        private void comboBoxCOMA_SelectedIndexChanged(object sender, EventArgs e)
        {         
            if (comboBoxCOMA.SelectedIndex == 0)
            {
                m_COM_Settings = C_MASK_COM_NONE;
            }
            if (comboBoxCOMA.SelectedIndex == 1)
            {
                m_COM_Settings = C_MASK_COM_JETI;
            }
            if (comboBoxCOMA.SelectedIndex == 2)
            {
                m_COM_Settings = C_MASK_COM_MULTIPLEX;
            }
            if (comboBoxCOMA.SelectedIndex == 3)
            {
                m_COM_Settings = C_MASK_COM_LIVE_OUTPUT;
            }
            if (comboBoxCOMA.SelectedIndex == 4)
            {
                m_COM_Settings = C_MASK_COM_GRAUPNER;
            }
            if (comboBoxCOMA.SelectedIndex == 5)
            {
                m_COM_Settings = C_MASK_COM_ADT;
            }
            if (comboBoxCOMA.SelectedIndex == 6)
            {
                m_COM_Settings = C_MASK_COM_FUTABA;
            }
            if (comboBoxCOMA.SelectedIndex == 7)
            {
                m_COM_Settings = C_MASK_COM_FRSKY;
            }
            if (comboBoxCOMA.SelectedIndex == 8)
            {
                m_COM_Settings = C_MASK_COM_SPEKTRUM;
            }
            if (comboBoxCOMA.SelectedIndex == 9)
            {
                m_COM_Settings = C_MASK_COM_HITEC;
            }



            if (m_formShown)
            {
                m_changeOfParameter = true;
            }

        }

        /// <summary>
        /// The combo index and the LED code coincide (0 and 1), so the index is compared with the
        /// codes directly.
        /// </summary>
        private void comboBoxLED_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxLED.SelectedIndex == C_MASK_LED_F5J)
            {
                m_LED_show = C_MASK_LED_F5J;
            }  
            if (comboBoxLED.SelectedIndex == C_MASK_LED_MAX_ALT)
            {
                m_LED_show = C_MASK_LED_MAX_ALT;
            } 

            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
            
        }
        /// <summary>
        /// Derives the preset shown in comboBoxComType from the controls. The four tests are
        /// mutually exclusive, because the ALES presets need the altitude switch, F5J needs it off
        /// with the time switch on, and None needs both off, so at most one assignment happens. If
        /// none matches, the combo keeps the caller's choice, usually User_Define. For example,
        /// altitude switch 200, time switch 30, with time switch, throttle start and throttle
        /// switch checked and the other four boxes clear, selects ALES200.
        /// </summary>
        private void SetCompetitionType()
        {
            if (!checkBoxAltitudeSwitch.Checked && !checkBoxF5JStartAltitudeRecord.Checked && !checkBoxTimeSwitch.Checked)
            {
                comboBoxComType.SelectedIndex = (int)COMPETITION_SETTINGS.None;
            }
            if (checkBoxAltitudeSwitch.Checked && !checkBoxCompetitionRestart.Checked && !checkBoxEmergencyMotorON.Checked && !checkBoxF5JStartAltitudeRecord.Checked
                && numericUpDownAltSwitch.Value == 150 && numericUpDownTimeSwitch.Value == 30 && checkBoxTimeSwitch.Checked && checkBoxThrottleStart.Checked && checkBoxThrottleSwitch.Checked && !checkBoxAltitudeStart.Checked)
            {
                comboBoxComType.SelectedIndex = (int)COMPETITION_SETTINGS.ALES150;
            }
            if (checkBoxAltitudeSwitch.Checked && !checkBoxCompetitionRestart.Checked && !checkBoxEmergencyMotorON.Checked && !checkBoxF5JStartAltitudeRecord.Checked
                && numericUpDownAltSwitch.Value == 200 && numericUpDownTimeSwitch.Value == 30 && checkBoxTimeSwitch.Checked && checkBoxThrottleStart.Checked && checkBoxThrottleSwitch.Checked && !checkBoxAltitudeStart.Checked)
            {
                comboBoxComType.SelectedIndex = (int)COMPETITION_SETTINGS.ALES200;
            }
            if (!checkBoxAltitudeSwitch.Checked && !checkBoxCompetitionRestart.Checked && !checkBoxEmergencyMotorON.Checked && checkBoxF5JStartAltitudeRecord.Checked
                && numericUpDownTimeSwitch.Value == 30 && checkBoxTimeSwitch.Checked && checkBoxThrottleStart.Checked && checkBoxThrottleSwitch.Checked && !checkBoxAltitudeStart.Checked)
            {
                comboBoxComType.SelectedIndex = (int)COMPETITION_SETTINGS.F5J;
            }


            // Anti-zoom is offered only with the altitude switch: the box follows that switch, and
            // the spinner also needs the box to be checked.
            if (this.checkBoxAltitudeSwitch.Checked )
            {
                checkBoxAntiZoom.Enabled = true;
                numericUpDownAntiZoom.Enabled = this.checkBoxAntiZoom.Checked;
            }
            else
            {
                checkBoxAntiZoom.Enabled = false;
                numericUpDownAntiZoom.Enabled = false;
            }
        }


        #endregion

        #region Privat button click

        /// <summary>
        /// Writes the current fields to the device at once; SaveSettings clears
        /// m_changeOfParameter, so closing afterwards does not prompt again.
        /// </summary>
        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Moves forward one tab and stays on the last one; the index change raises
            // tabControlWizzard_SelectedIndexChanged, which updates the buttons.
            tabControlWizzard.SelectedIndex = tabControlWizzard.SelectedIndex + 1 < tabControlWizzard.TabCount ? tabControlWizzard.SelectedIndex + 1 : tabControlWizzard.SelectedIndex;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Moves back one tab and stays on the first one.
            tabControlWizzard.SelectedIndex = tabControlWizzard.SelectedIndex - 1 >= 0 ? tabControlWizzard.SelectedIndex - 1 : tabControlWizzard.SelectedIndex;
        }

        /// <summary>
        /// Checks that the drive exists and warns about data loss unless data was downloaded in
        /// this session, then runs FirmwareUpgradeWizard modally. A Yes result reloads everything
        /// with FillForm. Because the form is already shown, the reload's control events set
        /// m_changeOfParameter, so the flag is cleared straight afterwards and the firmware check
        /// runs again.
        /// </summary>
        private void buttonUpadateFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                bool allowContinue = true;
                // check if destination is existiong
                if (System.IO.Directory.Exists(m_driveLetter) == false)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("The destination drive does not exist!", true), m_loc.GetLocalizedText("Error!", true));
                    allowContinue = false;
                }

                // decide what to do with data before firmware
                if (m_downloadedData == false && allowContinue == true)
                {
                    if (MessageBox.Show(m_loc.GetLocalizedText("Data on your device could be lost after the firmware upgrade! Do you want to continue?", true), m_loc.GetLocalizedText("Firmware upgrade warning!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        allowContinue = false;
                    }
                }

                if (allowContinue == true)
                {
                    FirmwareUpgradeWizard dlg = new FirmwareUpgradeWizard(ref m_loc, this, m_driveLetter, m_serialNumber, m_fwVersion, m_FW_List, DEVICE.ALTIS_MICRO);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    try
                    {
                        if (System.Windows.Forms.DialogResult.Yes == dlg.ShowDialog(this))
                        {
                            FillForm();
                            m_changeOfParameter = false;
                            FW_Refresh();
                        }
                    }
                    catch(Exception ex)  
                    {
                        MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// The download sequence for the FLT*.dat files in the drive root: confirm (unless messages
        /// are disabled), prepare a current folder and a timestamped history folder, copy the
        /// files, then hand the current folder to the parent form for parsing. The delete and copy
        /// threads are joined at once, so the UI thread waits for them; only the parse thread keeps
        /// running afterwards.
        /// </summary>
        private void buttonDownloadData_Click(object sender, EventArgs e)
        {
            bool enableDownloading;
            // check data that will be downloaded
            string[] dataFileList = System.IO.Directory.GetFiles(m_driveLetter, "FLT*.dat");
            // If no file matches, nothing happens, not even a status text.
            if (dataFileList.Length != 0)
            {
                labelStatusBar.Text = m_loc.GetLocalizedText("Downloading data", true);
                labelStatusBar.Refresh();
                if (m_enableDownloadMessage)
                {
                    if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to download data?", true), m_loc.GetLocalizedText("Data download", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        enableDownloading = true;
                    }
                    else
                    {
                        enableDownloading = false;
                    }
                }
                else
                {
                    enableDownloading = true;
                }
                if (enableDownloading)
                {
                    m_downloadedData = true;
                    this.Cursor = Cursors.WaitCursor;
                    // Folders are keyed by serial number under m_comAppPath. The history subfolder
                    // is named after the local time as year_month_day_hour_minute_second, so each
                    // download gets its own folder.
                    m_currentDataPath = Path.Combine(m_comAppPath, "Altis_micro_current " + m_serialNumber);

                    string tmp = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");

                    m_historyDataPath = Path.Combine(m_comAppPath, "Altis_micro_history " + m_serialNumber);
                    m_historyDataPath = Path.Combine(m_historyDataPath, tmp);

                    try
                    {
                        // An existing current folder is emptied first, so it only ever holds the
                        // latest download and the later File.Copy calls, which do not overwrite,
                        // find no name clash.
                        if (!Directory.Exists(m_currentDataPath))
                        {
                            Directory.CreateDirectory(m_currentDataPath);
                        }
                        else
                        {
                            labelStatusBar.Text = m_loc.GetLocalizedText("Deleting old data", true);
                            labelStatusBar.Refresh();
                            Thread threadForDeleting = new Thread(this.deleteData);
                            threadForDeleting.Start();
                            threadForDeleting.Join();
                        }
                        if (!Directory.Exists(m_historyDataPath))
                        {
                            Directory.CreateDirectory(m_historyDataPath);
                        }
 
                        
                    }
                    catch
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Unable to create Device directory!", true), m_loc.GetLocalizedText("Error!", true));
                        this.Close();
                    }

                    try
                    {
                        labelStatusBar.Text = m_loc.GetLocalizedText("Copying data", true);
                        labelStatusBar.Refresh();
                        Thread threadForDownloading = new Thread(this.downloadData);
                        // The file list is passed as the thread argument; downloadData reports
                        // each failed file itself and carries on with the next.
                        threadForDownloading.Start(dataFileList);
                        threadForDownloading.Join();
                    }
                    catch
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Unable download data from device!", true), m_loc.GetLocalizedText("Error!", true));
                        this.Close();
                    }
                    
                    // parse & show data

                    labelStatusBar.Text = m_loc.GetLocalizedText("Processing data", true);
                    labelStatusBar.Refresh();
                    
                    // Parsing runs on its own thread and is not joined; parseData marshals its
                    // work back to the UI thread and resets the cursor and status when it is done.
                    Thread threadForParsing = new Thread(this.parseData);
                    threadForParsing.Start();
                }
            }
        }

        /// <summary>
        /// Reads parse progress from the parent form, which must be a mainForm, and shows it as
        /// percentages: 300 of 1200 bytes sets the part bar to 25, and file 2 of 4 sets the global
        /// bar to 50. Both bars are capped at 100, and nothing changes while either total is 0,
        /// which also avoids dividing by zero.
        /// </summary>
        public void ProgressBarDownload_Refresh()
        {
            m_fullLenght = 0;
            m_fullLenght = ((mainForm)m_parent).FullLengthParse;
            int numberOfFile = ((mainForm)m_parent).NumberOfParseFile; 

            if ((m_fullLenght != 0) & (numberOfFile != 0 ))
            {
               m_acutalLenght = 0;
               m_acutalLenght = ((mainForm)m_parent).ActualLengthParse;

               int orderParseFile = ((mainForm)m_parent).OrderOfParseFile; 

               if ((int)((this.m_acutalLenght * 100) / m_fullLenght) > 100)
               {
                   progressBarDownloadPart.Value = 100;
               }
               else
               {
                   progressBarDownloadPart.Value = (int)((this.m_acutalLenght * 100) / m_fullLenght);
               }

               if (((orderParseFile * 100) / numberOfFile) > 100)
               {
                   progressBarDownloadGlobal.Value = 100;
               }
               else
               {
                   progressBarDownloadGlobal.Value = ((orderParseFile * 100) / numberOfFile);
               }
            }
        }

        /// <summary>
        /// The deletion runs on a worker thread that is not joined; the wait cursor stays until
        /// changeStatusFromAnotherThread restores it.
        /// </summary>
        private void buttonEraseData_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to erase data?", true), m_loc.GetLocalizedText("Erase Data?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                labelStatusBar.Text = m_loc.GetLocalizedText("Erasing data", true);
                labelStatusBar.Refresh();

                this.Cursor = Cursors.WaitCursor;
                Thread threadForErasing = new Thread(this.eraseData);
                threadForErasing.Start();
            }
        }

        /// <summary>
        /// Runs on the parse thread. It shows the downloaded data through the parent form, then
        /// refreshes the memory usage, status text and cursor, each through Invoke on the UI
        /// thread.
        /// </summary>
        private void parseData()
        {
            processDataFromAnotherThread();
            changeStatusFromAnotherThread();
        }

        // ---------
        #region Thread control
        private delegate void ChangeStatusFromAnotherThread();
        /// <summary>
        /// Parameterless delegate types used with Invoke; resetFlightCounter reuses
        /// ChangeStatusFromAnotherThread because it has the same void() shape.
        /// </summary>
        private delegate void CloseFormFromAnotherThread();
        private delegate void ProcessDataFromAnotherThread();
        #endregion threadControling


        /// <summary>
        /// Worker for buttonDownloadData_Click. It copies every file into the current folder and,
        /// unless the name already exists there, into the history folder. A failing file is
        /// reported as damaged and the loop moves on, so one bad file does not stop the rest.
        /// </summary>
        private void downloadData(object List)
        {
            string[] file_list = (string[])List;
            for (int i = 0; i < file_list.Length; i++)
            {
                try
                {
                    File.Copy(file_list[i], m_currentDataPath + "\\" + Path.GetFileName(file_list[i]));
                    if (!File.Exists(m_historyDataPath + "\\" + Path.GetFileName(file_list[i])))
                    {
                        File.Copy(file_list[i], m_historyDataPath + "\\" + Path.GetFileName(file_list[i]));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Path.GetFileName(file_list[i]) + " " + m_loc.GetLocalizedText("is damaged!", true), m_loc.GetLocalizedText("Error!", true));
                }
            }

        }

        /// <summary>
        /// Deletes every file in the current data folder, the same as deleteData.
        /// </summary>
        private void precessData()
        {
            foreach (string file in Directory.GetFiles(m_currentDataPath))
            {
                File.Delete(file);
            }

        }

        /// <summary>
        /// Runs on the thread that buttonDownloadData_Click starts and joins, to empty the current
        /// data folder; it removes files only, not subfolders.
        /// </summary>
        private void deleteData()
        { 
            foreach (string file in Directory.GetFiles(m_currentDataPath))
            {
                File.Delete(file);
            }

        }

        /// <summary>
        /// Worker for the erase button. It deletes the FLT*.dat files in the drive root, then
        /// refreshes the status on the UI thread and asks about resetting the flight counter. Any
        /// failure shows a message and closes the form through the UI thread, skipping the counter
        /// question.
        /// </summary>
        private void eraseData()
        {
            string[] file_list = Directory.GetFiles(m_driveLetter, "FLT*.dat");
            try
            {
                for (int i = 0; i < file_list.Length; i++)
                {
                    File.Delete(file_list[i]);
                }
                changeStatusFromAnotherThread();
                MessageBox.Show(m_loc.GetLocalizedText("Data erased!", true));
            }
            catch
            {
                MessageBox.Show(m_loc.GetLocalizedText("Unable erase data from device!", true), m_loc.GetLocalizedText("Error!", true));
                this.closeFormFromAnotherThread();
                return;
            }
            this.resetFlightCounter();
        }


        /// <summary>
        /// Callable from any thread. Off the UI thread it re-invokes itself through Invoke and
        /// waits; on the UI thread it passes the current folder path with a trailing backslash, the
        /// firmware version and the device kind to the parent's showDownloadedData.
        /// </summary>
        public void processDataFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                ProcessDataFromAnotherThread dIFAF = new ProcessDataFromAnotherThread(processDataFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
               ((mainForm)this.m_parent).showDownloadedData(this.m_currentDataPath + "\\", this.m_fwVersion, DEVICE.ALTIS_MICRO);
            }
        }

        /// <summary>
        /// Uses the same marshalling pattern to restore the memory usage, the "..." status and the
        /// default cursor after a download or erase.
        /// </summary>
        public void changeStatusFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                ChangeStatusFromAnotherThread dIFAF = new ChangeStatusFromAnotherThread(changeStatusFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                // Set memory Usage
                this.SetMemoryUsageForAllComponents();

                labelStatusBar.Text = "...";
                labelStatusBar.Refresh();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets a worker thread close the form, with Close running on the UI thread.
        /// </summary>
        public void closeFormFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                CloseFormFromAnotherThread dIFAF = new CloseFormFromAnotherThread(closeFormFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// The format is requested from the device by writing the format bit into COMMANDS.dat; the
        /// drive is not formatted here. On success the notice is shown on a separate thread, so
        /// this dialog closes at once instead of waiting on the message box.
        /// </summary>
        private void buttonFormatDevice_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_loc.GetLocalizedText("Your data and settings in device will be lost! Do you format device?", true), m_loc.GetLocalizedText("Format device!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                if (this.SaveCommands(C_COMMAND_RESET_FORMAT_DISK) == false)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("Formatting the device has been unsuccessfully!", true));
                }
                else
                {
                    Thread thrAnonymous = new Thread(this.threadHandlerForMsgBox);
                    thrAnonymous.Start(m_loc.GetLocalizedText("The formatting is compelete, the device must disconnect device and then re-connect!", true));
                    this.Cursor = Cursors.Default;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Called from the erase thread, it re-invokes itself on the UI thread before asking its
        /// question. A confirmed reset adds bit 0x01 to COMMANDS.dat and closes the form, with the
        /// notice shown on its own thread.
        /// </summary>
        private void resetFlightCounter()
        {
            if (this.InvokeRequired)
            {
                ChangeStatusFromAnotherThread dIFAF = new ChangeStatusFromAnotherThread(resetFlightCounter);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                if (MessageBox.Show(m_loc.GetLocalizedText("Do you also want to reset flight counter?", true), m_loc.GetLocalizedText("Reset flight counter!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (this.SaveCommands(C_COMMAND_RESET_FLIGHT_COUNTER) == false)
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Reseting of flight counter has been unsuccessfull!", true));
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        Thread thrAnonymous = new Thread(this.threadHandlerForMsgBox);
                        thrAnonymous.Start(m_loc.GetLocalizedText("The reseting is compelete, the device must disconnect device and then re-connect!", true));
                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                }
            }
        }

        private void buttonResetFlightCounter_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The thread body for the notices above. It shows the text on its own thread without an
        /// owner window, so closing the form does not wait for it.
        /// </summary>
        private void threadHandlerForMsgBox(object text)
        {
            MessageBox.Show((string)text);
        }
        

        /// <summary>
        /// Does nothing in viewer mode. Otherwise it asks to save when an edit was recorded and
        /// deletes the file named after the serial number with extension .sn in m_comAppPath; if
        /// that file is not found, it waits 500 ms and deletes again. It then sets DialogResult to
        /// Yes only if the user answered the firmware upgrade question.
        /// </summary>
        private void WizzardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_viewer == false)
            {
                DialogResult answer = DialogResult.None;
                if (m_changeOfParameter)
                {
                    answer = MessageBox.Show(m_loc.GetLocalizedText("Do you want to save changed settings to the device?", true), m_loc.GetLocalizedText("Save", true), MessageBoxButtons.YesNo);
                }

                if (answer == DialogResult.Yes)
                {
                    SaveSettings();
                }

                if (File.Exists(m_comAppPath + "\\" + m_serialNumber + ".sn"))
                {
                    File.Delete(m_comAppPath + "\\" + m_serialNumber + ".sn");
                }
                else
                {
                    Thread.Sleep(500);
                    File.Delete(m_comAppPath + "\\" + m_serialNumber + ".sn");
                }

                if (m_newFirmwareCheckByUser == true)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                }
            }
        }

        /// <summary>
        /// Runs the firmware check before m_formShown becomes true, so an upgrade started from that
        /// check reloads the controls without counting them as edits; from then on, control events
        /// mark changes.
        /// </summary>
        private void WizzardForm_Shown(object sender, EventArgs e)
        {
            this.FW_Refresh();
            m_formShown = true;
        }

        #endregion

        #region Settings commads

        /// <summary>
        /// Writes the 32-byte settings record to SETTINGS.dat, but only when that file already
        /// exists on the drive. Fields are written little-endian in the order FillForm's viewer
        /// branch reads them: options 0-1, altitude switch 2-3, time switch 4-5, logging options
        /// 6-7, sample time 8, screen toggle 9, trigger altitude 10-11, logged data 12-15, font
        /// size 16, screens 17-22, COM 23, firmware 24-25, LED 26, anti-zoom 27, serial 28-31.
        /// </summary>
        private void SaveSettings()
        {
            // Download setting to device settings
            if (File.Exists(m_driveLetter + "//SETTINGS.dat"))
            {
                FileStream SettingStream = File.OpenWrite(m_driveLetter + "//SETTINGS.dat");

                // Only the first writeCounter bytes of the 200-byte buffer are written; after the
                // serial number, writeCounter is 32.
                byte[] buffer= new byte[200]; // all parameters of device
                byte writeCounter = 0;

                // Competition Options
                buffer[writeCounter++] = (byte)m_competitionOptions;
                // The byte cast keeps only the low eight bits of each shifted value, so 0x0211
                // gives bytes 0x11 and 0x02.
                buffer[writeCounter++] = (byte)(m_competitionOptions >> 8);

                // Altitude switch
                buffer[writeCounter++] = (byte)m_switchAltitude;
                buffer[writeCounter++] = (byte)(m_switchAltitude >> 8);

                // Time switch
                buffer[writeCounter++] = (byte)m_switchTime;
                buffer[writeCounter++] = (byte)(m_switchTime >> 8);


                // Logging settings
                buffer[writeCounter++] = (byte)m_loggingOptions;
                buffer[writeCounter++] = (byte)(m_loggingOptions >> 8);

                buffer[writeCounter++] = (byte)m_sampleTime;
                
                // Measuremtnt screen master slow time
                buffer[writeCounter++] = (byte)m_measScreenBigSwitchTime;

                // Logged altitude
                buffer[writeCounter++] = (byte)m_triggerAltitude;
                buffer[writeCounter++] = (byte)(m_triggerAltitude >> 8);

                buffer[writeCounter++] = (byte)m_loggedData;
                buffer[writeCounter++] = (byte)(m_loggedData >> 8);
                buffer[writeCounter++] = (byte)(m_loggedData >> 16);
                buffer[writeCounter++] = (byte)(m_loggedData >> 24);

                buffer[writeCounter++] = (byte)m_fontSizeScreen;
                // Measurement screens setting
                buffer[writeCounter++] = (byte)m_measScreen[0];
                buffer[writeCounter++] = (byte)m_measScreen[1];
                buffer[writeCounter++] = (byte)m_measScreen[2];
                buffer[writeCounter++] = (byte)m_measScreen[3];
                buffer[writeCounter++] = (byte)m_measScreen[4];
                buffer[writeCounter++] = (byte)m_measScreen[5];

                // COM settings     *** 
                buffer[writeCounter++] = (byte)m_COM_Settings;

                // FW_Version_High, Low
                buffer[writeCounter++] = (byte)m_fw_version_h;
                buffer[writeCounter++] = (byte)m_fw_version_l;    

                // LED Show     ***
                buffer[writeCounter++] = (byte)m_LED_show;
                // AntiZoom 
                buffer[writeCounter++] = (byte)m_antiZoom;

                // Serial number
                buffer[writeCounter++] = (byte)m_serialNumber;
                buffer[writeCounter++] = (byte)(m_serialNumber >> 8);
                buffer[writeCounter++] = (byte)(m_serialNumber >> 16);
                buffer[writeCounter++] = (byte)(m_serialNumber >> 24);

                
                for (int i = 0; i < writeCounter; i++)
                {
                    SettingStream.WriteByte(buffer[i]);
                }


                SettingStream.Close();
                MessageBox.Show(m_loc.GetLocalizedText("Settings are successfully saved!", true), m_loc.GetLocalizedText("Settings saved!", true));
                // A successful write clears the edit flag, so closing no longer offers to save.
                m_changeOfParameter = false;
            }
            else
            {
                MessageBox.Show(m_loc.GetLocalizedText("The destination drive does not exist!", true), m_loc.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// Reads the pending command word from COMMANDS.dat as three little-endian Int32 values. It
        /// accepts the word only when the second value equals the first and the third is twice the
        /// first, so 3, 3, 6 returns 3. A missing file, a short file, a failed check or any other
        /// exception returns 0.
        /// </summary>
        private int LoadCommands()
        {
            // create full path to commands file
            string dataFilePAth = m_driveLetter + "//COMMANDS.dat";
            try
            {
                if (System.IO.File.Exists(dataFilePAth))
                {

                    BinaryReader reader = new BinaryReader(System.IO.File.Open(dataFilePAth, FileMode.Open));
                    int com = reader.ReadInt32();
                    int check1 = reader.ReadInt32();
                    int check2 = reader.ReadInt32();

                    reader.Close();

                    if (com == check1 && (com*2) == check2)
                    {
                        return com;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
                
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Adds a command to those already pending: the stored word is ORed with the new bit, the
        /// file is deleted and recreated, and the three values are written in the layout
        /// LoadCommands checks. Any exception returns false.
        /// </summary>
        private bool SaveCommands(int command)
        {
            try
            {
                int com = LoadCommands();  // load commands from the disk if comand links reset than only these commands are loaded
                com |= command; // add this commands

                if (System.IO.File.Exists(m_driveLetter + "//COMMANDS.dat"))
                {
                    System.IO.File.Delete(m_driveLetter + "//COMMANDS.dat");
                }


                System.IO.FileStream SettingStream = System.IO.File.Create(m_driveLetter + "//COMMANDS.dat");
                
                // Each Int32 is written as its low byte followed by three zero bytes; with a
                // pending reset (0x01) plus a format (0x02), the file becomes 03 00 00 00, 03 00
                // 00 00, 06 00 00 00.
                byte[] buffer = new byte[12]; // reset commands has 12 bytes

                int counter = 0;
                buffer[counter++] = ((byte)com);
                buffer[counter++] = 0x00;
                buffer[counter++] = 0x00;
                buffer[counter++] = 0x00;
                buffer[counter++] = ((byte)com);
                buffer[counter++] = 0x00;
                buffer[counter++] = 0x00;
                buffer[counter++] = 0x00;
                buffer[counter++] = ((byte)(2 * com));
                buffer[counter++] = 0x00;
                buffer[counter++] = 0x00;
                buffer[counter++] = 0x00;

                for (int i = 0; i < counter; i++)
                {
                    SettingStream.WriteByte(buffer[i]);
                }



                    SettingStream.Close();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }


        #endregion

        /// <summary>
        /// Finds the first list entry newer than the device version and, when the caller allows it,
        /// offers an upgrade. The current version's FW_Detail is built from m_fwVersion through
        /// Version_Text. Entries whose Group is 5 or more must also match the current Group; other
        /// entries only need a higher Version_Double.
        /// </summary>
        private void checkFWVersion()
        {
            FW_Detail currentVersion = new FW_Detail();
            FW_Detail newVersion = null;
            currentVersion.Version_Text = m_fwVersion;

            foreach (FW_Detail checkVersion in m_FW_List)
            {
                if (checkVersion.Group >= 5)
                {
                    if ((checkVersion.Group == currentVersion.Group) && (checkVersion.Version_Double > currentVersion.Version_Double))
                    {
                        newVersion = checkVersion;
                        break;
                    }
                }
                else
                {
                    if (checkVersion.Version_Double > currentVersion.Version_Double)
                    {
                        newVersion = checkVersion;
                        break;
                    }
                }
            }

            // An empty list, or one with no newer entry, ends the check without any message.
            if ((newVersion != null) && (m_isNewVersion == true))
            {
                DialogResult answer;
                MessageBox.Show(m_loc.GetLocalizedText("A newer version of firmware is available!", true) + "\n" + newVersion.Description, m_loc.GetLocalizedText("A newer version available!", true));
                answer = MessageBox.Show(m_loc.GetLocalizedText("Do you want to upgrade firmware now?", true), m_loc.GetLocalizedText("Firmware upgrade!", true), System.Windows.Forms.MessageBoxButtons.YesNo);
                if (answer == System.Windows.Forms.DialogResult.Yes)
                {
                    // A Yes starts the upgrade by clicking the upgrade button, so the same drive
                    // and data-loss checks apply; either answer records that the user was asked.
                    buttonUpgradeFirmware.PerformClick();
                    m_newFirmwareCheckByUser = true;
                }
                if (answer == System.Windows.Forms.DialogResult.No)
                {
                    m_newFirmwareCheckByUser = true;
                }
            }
        }

        /// <summary>
        /// The single entry point for the firmware check, used by the lighter constructor, the
        /// Shown event, DownloadFirmwareReady and a completed upgrade.
        /// </summary>
        private void FW_Refresh()
        {
                checkFWVersion();
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form even when a child control
        /// has focus. Escape closes, Ctrl+D downloads and Ctrl+E erases, each through the same
        /// button click and its confirmations.
        /// </summary>
        private void WizardAltForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if ((e.KeyCode == Keys.D) && e.Control == true)
            {
                    buttonDownloadData.PerformClick();
            }
            if ((e.Control == true) && (e.KeyCode == Keys.E))
            {
                buttonEraseData.PerformClick();
            }

        }

        #region Get-Set metod

        /// <summary>
        /// Replaces the list that checkFWVersion scans; the change takes effect at the next check.
        /// </summary>
        public List<FW_Detail> FW_List
        {
            get { return m_FW_List; }
            set { m_FW_List = value;
            }
        }

        /// <summary>
        /// Setting this re-runs the firmware check, but only once the form has been shown.
        /// </summary>
        public bool DownloadFirmwareReady
        {
            set
            {
                m_downloadFirmwareReady = value;
                if (m_formShown)
                {
                    FW_Refresh();
                }
            }
        }

        /// <summary>
        /// Turns the upgrade prompt on or off for later checks.
        /// </summary>
        public bool IsNewVersion
        {
            set { m_isNewVersion = value; }
        }
        /// <summary>
        /// Changing the drive affects later file operations only; the settings already shown are
        /// not reloaded.
        /// </summary>
        public string DriveLetter
        {
            get { return m_driveLetter; }
            set { m_driveLetter = value; }
        }

        #endregion
    }
}
