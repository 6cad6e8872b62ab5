/*
 * Shows a device's flight settings in a tabbed wizard for editing, or shows a recorded flight's
 * settings read-only. The device constructor keeps the drive and firmware context and calls
 * FillForm, which reads SETTINGS.dat through Parser and COMPETIT.DEF through CompetitionFile. The
 * viewer constructor parses a hex settings block into m_settingBytes, and FillForm decodes those
 * bytes itself. In both modes FillForm fills the flight-settings fields first and then sets
 * control ranges, combo items, values and enable states, setting m_initForm before the competition
 * selection and SetCompetitionType. A third constructor only writes a format command to the drive
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32.SafeHandles;
using System.Management;
using System.Xml.Serialization;
using System.Linq.Expressions;
using ZedGraph;
using System.Drawing.Imaging;
using Microsoft.Win32;

using System.Web;
using Facebook;
using BelleRio.Wizzard;
using BelleRio.Localization;

namespace BelleRio.Wizzard
{
    public partial class WizardAltForm : Form
    {
        // Commands written to COMMANDS.dat; the device acts on them after it is reconnected.
        private const int C_COMMAND_RESET_FLIGHT_COUNTER        = 1;
        /// <summary>
        /// Sent by the three-argument constructor through SaveCommands, which then tells the user
        /// to reconnect the device.
        /// </summary>
        private const int C_COMMAND_RESET_FORMAT_DISK           = 2;

        // Bits of the first competition options word (bytes 0-1).
        private const int C_MASK_COMPET_ALTITUDE_SWITCH         = 1;
        /// <summary>
        /// The masks are single bits, so several can be set together, e.g. a word of 3 has both the
        /// altitude-switch and time-switch bits set.
        /// </summary>
        private const int C_MASK_COMPET_TIME_SWITCH             = 2;
        private const int C_MASK_COMPET_ANTI_ZOOM               = 32;
        private const int C_MASK_COMPET_ENERGY_LIMITER          = 2048;
        private const int C_MASK_COMPET_SLOW_DOWN_TRHOTTLE_OFF  = 4096;
        /// <summary>
        /// Bit 14: FillForm shows the joule spinner only when this bit is set in the loaded options
        /// word.
        /// </summary>
        private const int C_MASK_COMPET_JOULE                   = 16384;
        /// <summary>
        /// Bit 15, the top bit of the 16-bit word built from bytes 0 and 1.
        /// </summary>
        private const int C_MASK_HEIGHT_LIMIT                   = 32768;

        // Bits of the second competition options word (bytes 84-85).
        private const int COMPET2_ZOOM_TIME_WINDOW_CHECK        = 1;

        // Logging options (bytes 6-7): the trigger bits and the overwrite bit.
        private const int C_MASK_ALTITUDE_TRIGGER               = 0x01;
        /// <summary>
        /// The bit values 0x01, 0x02 and 0x04 correspond to trigger combo indices 0, 1 and 2 in
        /// FillForm.
        /// </summary>
        private const int C_MASK_RC_TRIGGER                     = 0x02;
        private const int C_MASK_ALWAYS_ON                      = 0x04;
        /// <summary>
        /// FillForm tests this bit with the literal 8 to set the overwrite checkbox.
        /// </summary>
        private const int C_MASK_OVERWRITE_DATA                 = 0x08;

        // Show screen (byte 16): selector values, not bits.
        private const int C_MASK_SCREEN_F5J                     = 0;
        /// <summary>
        /// Byte 16 is passed unchanged to setShowScreen.
        /// </summary>
        private const int C_MASK_SCREEN_MEAS                    = 1;

        // Measure-screen codes (bytes 17-22), the same codes as the Nano's.
        private const int C_MASK_MS_SHOW_NONE                   = 0;
        private const int C_MASK_MS_SHOW_ALTITUDE               = 1;
        private const int C_MASK_MS_SHOW_VARIO                  = 2;
        private const int C_MASK_MS_SHOW_SENS_TEMP              = 3;
        private const int C_MASK_MS_SHOW_V_IN                   = 4;
        private const int C_MASK_MS_SHOW_THROTTLE_IN            = 5;
        private const int C_MASK_MS_SHOW_MAX_ALT                = 6;
        private const int C_MASK_MS_SHOW_F5J_ALT                = 7;
        private const int C_MASK_MS_SHOW_THROTTLE_OUT           = 8;
        private const int C_MASK_MS_SHOW_GLOBAL_TIMER           = 9;
        private const int C_MASK_MS_SHOW_PRESSURE               = 10;
        private const int C_MASK_MS_SHOW_MAX_ALT_PER_FLIGHT     = 11;
        private const int C_MASK_MS_SHOW_FREE_MEMORY            = 12;
        private const int C_MASK_MS_SHOW_V_IN_MAX               = 13;
        private const int C_MASK_MS_SHOW_V_IN_MIN               = 14;
        private const int C_MASK_MS_SHOW_VIRTUAL_ALTITUDE       = 15;
        private const int C_MASK_MS_SHOW_FLIGHT_NUMBER          = 16;
        private const int C_MASK_MS_SHOW_PWS_VOLTAGE            = 17;
        private const int C_MASK_MS_SHOW_PWS_CURRENT            = 18;
        private const int C_MASK_MS_SHOW_PWS_POWER              = 19;
        private const int C_MASK_MS_SHOW_PWS_ENERGY             = 20;
        private const int C_MASK_MS_SHOW_FILTERED_PRESSURE      = 24;

        /// <summary>
        /// The entries of the six measure-screen combos, in combo order. The names are the keys of
        /// the Nano's MEASURE_TYPE names.
        /// </summary>
        private readonly List<MeasureType> S_MEASURE = new List<MeasureType>
        {
            new MeasureType("--", "None",                    C_MASK_MS_SHOW_NONE),
            new MeasureType("A",  "Altitude",                C_MASK_MS_SHOW_ALTITUDE),
            new MeasureType("V",  "Vario",                   C_MASK_MS_SHOW_VARIO),
            new MeasureType("T",  "Temperature",             C_MASK_MS_SHOW_SENS_TEMP),
            new MeasureType("U",  "Voltage",                 C_MASK_MS_SHOW_V_IN),
            new MeasureType("I",  "Throttle_In",             C_MASK_MS_SHOW_THROTTLE_IN),
            new MeasureType("Mg", "Max_Altitude",            C_MASK_MS_SHOW_MAX_ALT),
            new MeasureType("F",  "F5J_Altitude",            C_MASK_MS_SHOW_F5J_ALT),
            new MeasureType("O",  "Throttle_Out",            C_MASK_MS_SHOW_THROTTLE_OUT),
            new MeasureType("t",  "Global_Timer",            C_MASK_MS_SHOW_GLOBAL_TIMER),
            new MeasureType("P",  "Pressure",                C_MASK_MS_SHOW_PRESSURE),
            new MeasureType("Mf", "Max_Altitude_Per_Flight", C_MASK_MS_SHOW_MAX_ALT_PER_FLIGHT),
            new MeasureType("FM", "Free_Memory",             C_MASK_MS_SHOW_FREE_MEMORY),
            new MeasureType("UM", "Max_Voltage",             C_MASK_MS_SHOW_V_IN_MAX),
            new MeasureType("Um", "Min_Voltage",             C_MASK_MS_SHOW_V_IN_MIN),
            new MeasureType("VA", "Virtual_Altitude",        C_MASK_MS_SHOW_VIRTUAL_ALTITUDE),
            new MeasureType("FN", "Flight_Number",           C_MASK_MS_SHOW_FLIGHT_NUMBER),
            new MeasureType("Up", "Pws_Voltage",             C_MASK_MS_SHOW_PWS_VOLTAGE),
            new MeasureType("Ip", "Pws_Current",             C_MASK_MS_SHOW_PWS_CURRENT),
            new MeasureType("Pp", "Pws_Power",               C_MASK_MS_SHOW_PWS_POWER),
            new MeasureType("Ec", "Pws_Energy",              C_MASK_MS_SHOW_PWS_ENERGY),
            new MeasureType("Pf", "Filtered_Pressure",       C_MASK_MS_SHOW_FILTERED_PRESSURE)
        };

        /// <summary>
        /// Device mode only: the SETTINGS.dat reader whose properties FillForm copies into the
        /// fields below.
        /// </summary>
        private Parser              m_parser;
        /// <summary>
        /// Stays null in viewer mode and when opening COMPETIT.DEF throws, and FillForm then does
        /// not select the stored competition.
        /// </summary>
        private CompetitionFile     m_compFile;
        /// <summary>
        /// Its order is the order of comboBoxCompetition's items, so m_currentCompetition serves
        /// directly as the combo index.
        /// </summary>
        private List<Competition>   m_competitions = new List<Competition>();
        /// <summary>
        /// Viewer mode only: the 32, 36, 80 or 100 settings bytes of a flight.
        /// </summary>
        private byte[]              m_settingBytes;
        /// <summary>
        /// Set only by the viewer constructor; it makes FillForm decode m_settingBytes and skip
        /// every drive access.
        /// </summary>
        private bool                m_viewer;
        private Localizator         m_loc;
        private Form                m_parent;
        /// <summary>
        /// Prefixed to "//SETTINGS.dat" and "//COMPETIT.DEF"; when it is a letter followed by a
        /// colon it also names the volume chkdsk checks.
        /// </summary>
        private string              m_driveLetter;
        /// <summary>
        /// The high and low firmware bytes joined by a dot, e.g. 5 and 12 give "5.12"; FillForm
        /// picks the firmware family from its first character.
        /// </summary>
        private string              m_fwVersion;
        /// <summary>
        /// A folder under the machine-wide common application data folder, set by the device
        /// constructor.
        /// </summary>
        private string              m_comAppPath;
        private string              m_currentDataPath;
        private string              m_historyDataPath;
        private List<FW_Detail>     m_FW_List = new List<FW_Detail>();
        private bool                m_isNewVersion;
        private bool                m_newFirmwareCheckByUser;
        private bool                m_downloadFirmwareReady;
        private bool                m_enableDownloadMessage = true;
        private bool                m_downloadedData;
        /// <summary>
        /// False until Shown, so the handlers raised while the form is filled are not user edits.
        /// </summary>
        private bool                m_formShown;
        /// <summary>
        /// Cleared at the end of both settings constructors, so a freshly filled form starts with
        /// no pending change.
        /// </summary>
        private bool                m_changeOfParameter;
        /// <summary>
        /// Set by FillForm once every control holds the device's values; SetCompetitionType does
        /// nothing before.
        /// </summary>
        private bool                m_initForm;
        /// <summary>
        /// True while a competition is applied to the controls or selected by SetCompetitionType,
        /// so the handlers raised meanwhile do not pick another one.
        /// </summary>
        private bool                m_changeCompetition;
        /// <summary>
        /// True for a version starting with 5, 6, 7 or 8; the COM and screen tabs are then disabled
        /// and COM A lists the competition entries.
        /// </summary>
        private bool                m_competitionFW;
        /// <summary>
        /// True for a version starting with 4; on the COM tab only the altitude switch stays
        /// enabled, stepping by 50 up to 200.
        /// </summary>
        private bool                m_competitionFW_ERES;
        /// <summary>
        /// Set when a loaded value does not fit its spinner or COMPETIT.DEF yields no competitions;
        /// FillForm then shows one warning.
        /// </summary>
        private bool                NotCorrectSettings;
        private int                 m_memoryUsage;
        private long                m_acutalLenght;
        private long                m_fullLenght;

        //////  Flight settings (SETTINGS.dat)
        private int                 m_competitionOptions;
        private int                 m_competitionOptions2;
        private int                 m_switchAltitude;
        private int                 m_switchTime;
        private int                 m_loggingOptions;
        /// <summary>
        /// Shown divided by 10 after FillForm forces any value outside 1-255 to 1.
        /// </summary>
        private int                 m_sampleTime;
        private int                 m_measScreenBigSwitchTime;
        private int                 m_triggerAltitude;
        /// <summary>
        /// 32 bits from bytes 12-15; the values 1, 2, 4, 8, 16, 32, 64, 128 and 256 drive the nine
        /// log checkboxes.
        /// </summary>
        private int                 m_loggedData;
        private int                 m_showScreen;
        private int[]               m_measScreen = new int[6];
        /// <summary>
        /// Byte 23: the low nibble goes to COM A and the high nibble to COM B, e.g. 0x21 gives A =
        /// 1 and B = 2.
        /// </summary>
        private int                 m_COMA_COMB_Settings;
        private int                 m_COMA_Settings;
        private int                 m_COMB_Settings;
        private int                 m_fw_version_h;
        private int                 m_fw_version_l;
        private int                 m_initScreenTimeDuration;
        private int                 m_antiZoom;
        /// <summary>
        /// uint.MaxValue, all four bytes 0xFF, is shown as N/A.
        /// </summary>
        private uint                m_serialNumber;
        /// <summary>
        /// Shown multiplied by 10, so a byte of 30 shows as 300 within the spinner's 0-2550 range.
        /// </summary>
        private int                 m_energyLimit;
        /// <summary>
        /// Index into m_competitions and comboBoxCompetition; byte 34 in viewer mode.
        /// </summary>
        private int                 m_currentCompetition;
        /// <summary>
        /// Shown divided by 10 in a spinner ranging from 0 to 25.5.
        /// </summary>
        private int                 m_pwmOutDownTime;
        private int                 m_dummy1;
        private int                 m_reserved;
        /// <summary>
        /// Entry 0 is the number of flights, entries 1-15 the switch altitudes (bytes 36-67).
        /// </summary>
        private int[]               m_FlightsWithAltitudes = new int[16];
        private int                 m_energyLimitJoule;
        private int                 m_heightLimit;
        /// <summary>
        /// In viewer mode the four bytes 72-75, little-endian.
        /// </summary>
        private uint                m_linkSettings;
        private uint                m_linkSettings2;
        /// <summary>
        /// In viewer mode the four bytes 76-79, little-endian.
        /// </summary>
        private int                 m_LogVersion;
        /// <summary>
        /// Byte 83 in viewer mode; shown in the custom start-time spinner, whose range is 0-250.
        /// </summary>
        private int                 m_checkStartTime;
        /// <summary>
        /// 13 four-bit M-Link values (bytes 72-75 and 80-82).
        /// </summary>
        private int[]               MlinkSettings = new int[13];

        //-----------------------------------------------------------------------------
        public WizardAltForm(ref Localizator loc, Form parent, string sDriveLetter, uint serialNumber, bool isNewVersion, bool enableDownloadMessage, List<FW_Detail> FW_List)
        {
            // FillForm reads m_driveLetter, m_loc and m_serialNumber, so these must be stored
            // before it runs.
            m_loc          = loc;
            m_parent       = parent;
            m_FW_List      = FW_List;
            m_driveLetter  = sDriveLetter;
            m_isNewVersion = isNewVersion;
            m_serialNumber = serialNumber;
            m_enableDownloadMessage = enableDownloadMessage;

            // Only combines the path; no folder is created here.
            m_comAppPath   = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));

            InitializeComponent();

            // Designer texts are localized before FillForm adds its own localized combo items and
            // labels.
            m_loc.UpdateTextInControls(this, true, true);

            // Reads the device files and applies their values to every control.
            FillForm();

            // FillForm closes (and so disposes) the form when SETTINGS.dat cannot be read; the
            // caller then checks IsDisposed.
            if (IsDisposed)
            {
                return;
            }

            // Runs only for a form that FillForm did not close.
            CreateToolTip();

            // reset user click on
            m_changeOfParameter = false;
        }

        //-----------------------------------------------------------------------------
        public WizardAltForm(ref Localizator loc, string deviceSettings, bool viewer)
        {
            // A missing marker, a bad hex token or a wrong length all end in the catch below,
            // which throws a plain Exception to the caller.
            try
            {
                m_viewer = viewer;
                m_loc    = loc;

                // The text between "RawDataSettingsInHex:" and " ;RawDataHeaderInHex:" is the
                // settings block as hex bytes separated by single spaces.
                string[] data = deviceSettings.Split(new string[] { "RawDataSettingsInHex:", " ;RawDataHeaderInHex:" }, StringSplitOptions.None)[1].Split(' ');

                // The V4 settings block is 32 (log 1-3), 36 (log 4), 80 (log 5) or 100 (log 6)
                // bytes long, the lengths FillForm decodes.
                if ((data.Length != 32) & (data.Length != 36) & (data.Length != 80) & (data.Length != 100))
                {
                    // Only block lengths FillForm can decode get past this check.
                    throw new Exception();
                }

                m_settingBytes = new byte[data.Length];

                for (int i = 0; i < data.Length; i++)
                {
                    // Each token is parsed as hex, e.g. "2C" gives 44; an empty token from a
                    // doubled space makes int.Parse throw.
                    m_settingBytes[i] = (byte)int.Parse(data[i], System.Globalization.NumberStyles.HexNumber);
                }

                // The controls must exist before FillForm writes to them.
                InitializeComponent();

                m_loc.UpdateTextInControls(this, true, true);

                // With m_viewer already set, FillForm decodes m_settingBytes and skips the drive
                // files and the memory usage.
                FillForm();

                // hide device operations in viewer mode
                buttonDownloadData.Visible        = false;
                buttonEraseData.Visible           = false;
                buttonUpgradeFirmware.Visible     = false;
                progressBarDownloadGlobal.Visible = false;
                progressBarDownloadPart.Visible   = false;
                labelMemUsage.Visible             = false;
                labelMemoryUsage.Visible          = false;
                progressBarMemUsage.Visible       = false;
                labelDownloadProgerss.Visible     = false;
                labelStatusBar.Visible            = false;

                // disable parts of GUI
                groupBoxGeneralDeviceInfo.Enabled          = false;
                groupBoxGeneralLoggingSettings.Enabled     = false;
                groupBoxLogData.Enabled                    = false;
                groupBoxGeneralCompetitionSettings.Enabled = false;
                groupBoxMotorSettings.Enabled              = false;
                groupBoxCOM.Enabled                        = false;
                groupBoxScreen.Enabled                     = false;
                groupBoxMeasScreens.Enabled                = false;

                // remove tabpage
                tabControlWizzard.TabPages.Remove(tabFinish);

                // The device box loses the 109 px of its hidden rows; the tab control, both buttons
                // and the form move or shrink by the same amount.
                groupBoxGeneralDeviceInfo.Height = groupBoxGeneralDeviceInfo.Height - 109;
                tabControlWizzard.Location = new System.Drawing.Point(tabControlWizzard.Location.X, tabControlWizzard.Location.Y - 109);
                buttonBack.Location = new System.Drawing.Point(buttonBack.Location.X, buttonBack.Location.Y - 109);
                buttonNext.Location = new System.Drawing.Point(buttonNext.Location.X, buttonNext.Location.Y - 109);
                Height -= 109;

                // FillForm has read the serial number from bytes 28-31.
                if (m_serialNumber == uint.MaxValue)
                {
                    Text = "Altis v4  SN: N/A";
                }
                else
                {
                    Text = "Altis v4  SN: " + m_serialNumber;
                }

                // The form opens with no pending change even though FillForm set many controls.
                m_changeOfParameter = false;
            }
            catch (Exception)
            {
                // The caught exception and its message are not passed on; callers only learn that
                // the settings could not be shown.
                throw new Exception();
            }
        }

        //-----------------------------------------------------------------------------
        public WizardAltForm(ref Localizator loc, Form parent, string sDriveLetter)
        {
            // Only the format command is sent here; neither InitializeComponent nor FillForm runs.
            m_loc          = loc;
            m_parent       = parent;
            m_driveLetter  = sDriveLetter;

            // SaveCommands writes the command for the device to act on; if it returns false the
            // user is told and the constructor returns at once.
            if (!SaveCommands(C_COMMAND_RESET_FORMAT_DISK))
            {
                MessageBox.Show(m_loc.GetLocalizedText("Formatting the device has been unsuccessfully!", true));
                return;
            }

            // The notice runs on its own thread, so the constructor goes on to close the form
            // without waiting for the message box.
            Thread threadForMsgBox = new Thread(this.threadHandlerForMsgBox);
            threadForMsgBox.Start(m_loc.GetLocalizedText("The formatting is compelete, the device must disconnect device and then re-connect!", true));

            Cursor = Cursors.Default;

            // The caller receives an already closed form.
            Close();
        }

        //-----------------------------------------------------------------------------
        private void tabControlWizzard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The status label is disabled on every page change.
            labelStatusBar.Enabled = false;

            // Back is hidden on the first page and Next on the last.
            buttonBack.Visible = (tabControlWizzard.SelectedIndex == 0) ? false : true;
            buttonNext.Visible = (tabControlWizzard.SelectedIndex == (tabControlWizzard.TabCount - 1)) ? false : true;
        }

        //***********************************************************************
        private void setDefaultCompetitions()
        {
            // Every preset name is padded to exactly 8 characters, as in COMPETIT.DEF. Index 0 is
            // the custom entry (Competition.C_UNSELECT_COMPETITION_INDEX).
            m_competitions.Add(new Competition("CUSTOM  ",    0,    0,0,0,1,0, 0,  0,           0,0    ));
            // Index 1 is the NONE entry; presets follow in the order the combo shows them.
            m_competitions.Add(new Competition("NONE    ",    0,    0,0,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("F5J     ",  662 ,   0,30,0,0,0, 0,  8,           0,0    ));

            m_competitions.Add(new Competition("ALES100 ",  647,  100,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("ALES150 ",  647,  150,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("ALES200 ",  647,  200,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("ALOT    ",  647,  300,90,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("F3G 350 ", 2710,    0,30,0,1,0,35,188,           0,0    ));
            m_competitions.Add(new Competition("ALES123 ",  647,  123,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("F3X TH  ", 1024,    0,0,0,1,0, 0,  7,           0,0    ));
            m_competitions.Add(new Competition("F5J   19", 658,   0,30,0,0,0, 0,  8,           0,0    ));
        }

        //***********************************************************************
        private void setInfoCompetitions()
        {
            // The viewer only names the competition the flight was recorded with.
            m_competitions.Add(new Competition("COMPET " + m_currentCompetition.ToString(), 0, 0, 0, 0, 1, 0, 0, 0, 0, 0));
        }

        /// <summary>
        /// Fills the fields from the drive or the viewer bytes, loads the competition list, then
        /// sets ranges, combo items, checkboxes, spinners, combo selections, COM and competition
        /// options, and finally the competition type and labels. Every spinner value is assigned
        /// inside a try: a value outside the range throws, the spinner gets a fixed replacement and
        /// NotCorrectSettings is set, so a single warning appears at the end and the fill is not
        /// aborted.
        /// </summary>
        private void FillForm()
        {
            buttonBack.Visible = (tabControlWizzard.SelectedIndex == 0 ? false : true);
            // Back is hidden on the first page and Next only when page index 4 is selected.
            buttonNext.Visible = (tabControlWizzard.SelectedIndex == 4 ? false : true);

            // These enable states follow the check states the controls hold now, before the device
            // values are applied further down.
            if (checkBoxAltitudeSwitch.Checked == false)
            {
                numericUpDownAltSwitch.Enabled = false;
                checkBoxAntiZoom.Enabled = false;
            }

            if (checkBoxTimeSwitch.Checked == false)
            {
                numericUpDownTimeSwitch.Enabled = false;
            }

            // The anti-zoom spinner stays usable only when its checkbox is both checked and
            // enabled, and that checkbox follows the altitude switch.
            if ((checkBoxAntiZoom.Checked == false) || (checkBoxAntiZoom.Enabled == false))
            {
                numericUpDownAntiZoom.Enabled = false;
            }

            if (checkBoxEnergySwitch.Checked == false)
            {
                numericUpDownEnergySwitch.Enabled = false;
                numericUpDownEnergySwitchJoule.Enabled = false;
                radioButton1.Enabled = false;
                radioButton2.Enabled = false;
            }

            if (checkBoxPwmOutDownTime.Checked == false)
            {
                numericUpDownPwmOutDownTime.Enabled = false;
            }

            if (checkBoxCustomStartCheck.Checked == false)
            {
                numericUpDownCustomStartTime.Enabled = false;
            }

            // Ranges are set before any value, so an out-of-range device value throws in the try
            // blocks below; 32767 is the largest signed 16-bit value.
            numericUpDownTrigAlt.Maximum = 32767;
            numericUpDownTrigAlt.Minimum = 0;
            numericUpDownAltSwitch.Maximum = 32767;
            numericUpDownAltSwitch.Minimum = 0;
            // 2.55 and 25.5 are a byte's 255 shown in hundredths and in tenths.
            numericUpDownAntiZoom.Maximum = 2.55M;
            numericUpDownAntiZoom.Minimum = 0;
            numericUpDownTimeSwitch.Maximum = 32767;
            numericUpDownTimeSwitch.Minimum = 0;
            numericUpDownEnergySwitch.Maximum = 2550;
            numericUpDownEnergySwitch.Minimum = 0;
            numericUpDownEnergySwitchJoule.Maximum = 65535;
            numericUpDownEnergySwitchJoule.Minimum = 0;
            numericUpDownPwmOutDownTime.Maximum = 25.5M;
            numericUpDownPwmOutDownTime.Minimum = 0;
            numericUpDownSampleTime.Maximum = 25.5M;
            // 0.1 is a sample-time byte of 1 shown in tenths, the smallest value the clamp further
            // down allows.
            numericUpDownSampleTime.Minimum = 0.1M;
            numericUpDownSettingsScreenDuration.Maximum = 255;
            numericUpDownSettingsScreenDuration.Minimum = 0;
            numericUpDownScreenToggleTime.Maximum = 255;
            numericUpDownScreenToggleTime.Minimum = 0;
            numericUpDownCustomStartTime.Minimum = 0;
            numericUpDownCustomStartTime.Maximum = 250;
            numericUpDownCustomStartTime.Increment = 1;

            if (checkbox_height_limit.Checked == false)
            {
                numericUpDownHeightLimit.Enabled = false;
            }

            //load flight manager settings
            try
            {
                // Viewer mode: multi-byte fields are rebuilt little-endian, low byte at the lower
                // index, e.g. bytes 2-3 of 0x2C and 0x01 give a switch altitude of 300.
                if (m_viewer)
                {
                    m_competitionOptions = m_settingBytes[1];
                    m_competitionOptions = m_competitionOptions << 8;
                    m_competitionOptions = m_competitionOptions | m_settingBytes[0];

                    m_switchAltitude = m_settingBytes[3];
                    m_switchAltitude = m_switchAltitude << 8;
                    m_switchAltitude = m_switchAltitude | m_settingBytes[2];

                    m_switchTime = m_settingBytes[5];
                    m_switchTime = m_switchTime << 8;
                    m_switchTime = m_switchTime | m_settingBytes[4];

                    m_loggingOptions = m_settingBytes[7];
                    m_loggingOptions = m_loggingOptions << 8;
                    m_loggingOptions = m_loggingOptions | m_settingBytes[6];

                    m_sampleTime = m_settingBytes[8];

                    m_measScreenBigSwitchTime = m_settingBytes[9];

                    m_triggerAltitude = m_settingBytes[11];
                    m_triggerAltitude = m_triggerAltitude << 8;
                    m_triggerAltitude = m_triggerAltitude | m_settingBytes[10];

                    // Four bytes, 12 to 15, with byte 15 the most significant.
                    m_loggedData = m_settingBytes[15];
                    m_loggedData = m_loggedData << 8;
                    m_loggedData = m_loggedData | m_settingBytes[14];
                    m_loggedData = m_loggedData << 8;
                    m_loggedData = m_loggedData | m_settingBytes[13];
                    m_loggedData = m_loggedData << 8;
                    m_loggedData = m_loggedData | m_settingBytes[12];

                    m_showScreen = m_settingBytes[16];

                    for (int i = 0; i < 6; i++)
                        m_measScreen[i] = m_settingBytes[17 + i];

                    // The low nibble is COM A and the high nibble COM B.
                    m_COMA_COMB_Settings = m_settingBytes[23];

                    m_COMA_Settings = m_COMA_COMB_Settings & 0x0F;
                    m_COMB_Settings = m_COMA_COMB_Settings >> 4 & 0x0F;

                    m_fw_version_h = m_settingBytes[24];
                    m_fw_version_l = m_settingBytes[25];

                    m_initScreenTimeDuration = m_settingBytes[26];
                    m_antiZoom = m_settingBytes[27];

                    // Bytes 28-31 in a uint, so 0xFFFFFFFF survives and is later shown as N/A.
                    m_serialNumber = m_settingBytes[31];
                    m_serialNumber = m_serialNumber << 8;
                    m_serialNumber = m_serialNumber | m_settingBytes[30];
                    m_serialNumber = m_serialNumber << 8;
                    m_serialNumber = m_serialNumber | m_settingBytes[29];
                    m_serialNumber = m_serialNumber << 8;
                    m_serialNumber = m_serialNumber | m_settingBytes[28];

                    // A 36-byte block adds the energy limit, PWM time and competition index; the
                    // 32-byte block has none of them, so they are zeroed.
                    if (m_settingBytes.Length == 36)
                    {
                        m_energyLimit = m_settingBytes[32];
                        m_currentCompetition = m_settingBytes[34];
                        m_pwmOutDownTime = m_settingBytes[33];
                    }
                    else
                    {
                        m_energyLimit = 0;
                        m_currentCompetition = 0;
                        m_pwmOutDownTime = 0;
                    }

                    // 80- and 100-byte blocks also carry bytes 32-35, so the zeros set just above
                    // are overwritten; a 100-byte block is read here from 32 to 79 and below from
                    // 80 to 85.
                    if ((m_settingBytes.Length == 80) || (m_settingBytes.Length == 100))
                    {
                        m_energyLimit = m_settingBytes[32];
                        m_currentCompetition = m_settingBytes[34];
                        m_pwmOutDownTime = m_settingBytes[33];
                        m_dummy1 = m_settingBytes[35];

                        // Sixteen words from bytes 36-67: entry k comes from byte 36+2k (low) and
                        // 37+2k (high), e.g. entry 15 from bytes 66 and 67.
                        m_FlightsWithAltitudes[0] = m_settingBytes[37];
                        m_FlightsWithAltitudes[0] = m_FlightsWithAltitudes[0] << 8;
                        m_FlightsWithAltitudes[0] = m_FlightsWithAltitudes[0] | m_settingBytes[36];

                        m_FlightsWithAltitudes[1] = m_settingBytes[39];
                        m_FlightsWithAltitudes[1] = m_FlightsWithAltitudes[1] << 8;
                        m_FlightsWithAltitudes[1] = m_FlightsWithAltitudes[1] | m_settingBytes[38];

                        m_FlightsWithAltitudes[2] = m_settingBytes[41];
                        m_FlightsWithAltitudes[2] = m_FlightsWithAltitudes[2] << 8;
                        m_FlightsWithAltitudes[2] = m_FlightsWithAltitudes[2] | m_settingBytes[40];

                        m_FlightsWithAltitudes[3] = m_settingBytes[43];
                        m_FlightsWithAltitudes[3] = m_FlightsWithAltitudes[3] << 8;
                        m_FlightsWithAltitudes[3] = m_FlightsWithAltitudes[3] | m_settingBytes[42];

                        m_FlightsWithAltitudes[4] = m_settingBytes[45];
                        m_FlightsWithAltitudes[4] = m_FlightsWithAltitudes[4] << 8;
                        m_FlightsWithAltitudes[4] = m_FlightsWithAltitudes[4] | m_settingBytes[44];

                        m_FlightsWithAltitudes[5] = m_settingBytes[47];
                        m_FlightsWithAltitudes[5] = m_FlightsWithAltitudes[5] << 8;
                        m_FlightsWithAltitudes[5] = m_FlightsWithAltitudes[5] | m_settingBytes[46];

                        m_FlightsWithAltitudes[6] = m_settingBytes[49];
                        m_FlightsWithAltitudes[6] = m_FlightsWithAltitudes[6] << 8;
                        m_FlightsWithAltitudes[6] = m_FlightsWithAltitudes[6] | m_settingBytes[48];

                        m_FlightsWithAltitudes[7] = m_settingBytes[51];
                        m_FlightsWithAltitudes[7] = m_FlightsWithAltitudes[7] << 8;
                        m_FlightsWithAltitudes[7] = m_FlightsWithAltitudes[7] | m_settingBytes[50];

                        m_FlightsWithAltitudes[8] = m_settingBytes[53];
                        m_FlightsWithAltitudes[8] = m_FlightsWithAltitudes[8] << 8;
                        m_FlightsWithAltitudes[8] = m_FlightsWithAltitudes[8] | m_settingBytes[52];

                        m_FlightsWithAltitudes[9] = m_settingBytes[55];
                        m_FlightsWithAltitudes[9] = m_FlightsWithAltitudes[9] << 8;
                        m_FlightsWithAltitudes[9] = m_FlightsWithAltitudes[9] | m_settingBytes[54];

                        m_FlightsWithAltitudes[10] = m_settingBytes[57];
                        m_FlightsWithAltitudes[10] = m_FlightsWithAltitudes[10] << 8;
                        m_FlightsWithAltitudes[10] = m_FlightsWithAltitudes[10] | m_settingBytes[56];

                        m_FlightsWithAltitudes[11] = m_settingBytes[59];
                        m_FlightsWithAltitudes[11] = m_FlightsWithAltitudes[11] << 8;
                        m_FlightsWithAltitudes[11] = m_FlightsWithAltitudes[11] | m_settingBytes[58];

                        m_FlightsWithAltitudes[12] = m_settingBytes[61];
                        m_FlightsWithAltitudes[12] = m_FlightsWithAltitudes[12] << 8;
                        m_FlightsWithAltitudes[12] = m_FlightsWithAltitudes[12] | m_settingBytes[60];

                        m_FlightsWithAltitudes[13] = m_settingBytes[63];
                        m_FlightsWithAltitudes[13] = m_FlightsWithAltitudes[13] << 8;
                        m_FlightsWithAltitudes[13] = m_FlightsWithAltitudes[13] | m_settingBytes[62];

                        m_FlightsWithAltitudes[14] = m_settingBytes[65];
                        m_FlightsWithAltitudes[14] = m_FlightsWithAltitudes[14] << 8;
                        m_FlightsWithAltitudes[14] = m_FlightsWithAltitudes[14] | m_settingBytes[64];

                        m_FlightsWithAltitudes[15] = m_settingBytes[67];
                        m_FlightsWithAltitudes[15] = m_FlightsWithAltitudes[15] << 8;
                        m_FlightsWithAltitudes[15] = m_FlightsWithAltitudes[15] | m_settingBytes[66];

                        // Joule limit from 68-69, height limit from 70-71, link settings from
                        // 72-75 and log version from 76-79.
                        if (m_settingBytes.Length >= 80)
                        {
                            m_energyLimitJoule = m_settingBytes[69];
                            m_energyLimitJoule = m_energyLimitJoule << 8;
                            m_energyLimitJoule = m_energyLimitJoule | m_settingBytes[68];

                            m_heightLimit = m_settingBytes[71];
                            m_heightLimit = m_heightLimit << 8;
                            m_heightLimit = m_heightLimit | m_settingBytes[70];

                            // The field starts at zero, so OR-ing in the top byte first and then
                            // shifting builds the same little-endian word as the fields above.
                            m_linkSettings = m_linkSettings | m_settingBytes[75];
                            m_linkSettings = m_linkSettings << 8;
                            m_linkSettings = m_linkSettings | m_settingBytes[74];
                            m_linkSettings = m_linkSettings << 8;
                            m_linkSettings = m_linkSettings | m_settingBytes[73];
                            m_linkSettings = m_linkSettings << 8;
                            m_linkSettings = m_linkSettings | m_settingBytes[72];

                            m_LogVersion = m_LogVersion | m_settingBytes[79];
                            m_LogVersion = m_LogVersion << 8;
                            m_LogVersion = m_LogVersion | m_settingBytes[78];
                            m_LogVersion = m_LogVersion << 8;
                            m_LogVersion = m_LogVersion | m_settingBytes[77];
                            m_LogVersion = m_LogVersion << 8;
                            m_LogVersion = m_LogVersion | m_settingBytes[76];
                        }

                        // Only the 100-byte block has three link bytes at 80-82, the start-check
                        // byte 83 and the second options word at 84-85; bytes 86-99 are not read.
                        if (m_settingBytes.Length >= 100)
                        {
                            m_linkSettings2 = m_linkSettings2 | m_settingBytes[82];
                            m_linkSettings2 = m_linkSettings2 << 8;
                            m_linkSettings2 = m_linkSettings2 | m_settingBytes[81];
                            m_linkSettings2 = m_linkSettings2 << 8;
                            m_linkSettings2 = m_linkSettings2 | m_settingBytes[80];

                            m_checkStartTime = m_settingBytes[83];

                            m_competitionOptions2 = m_settingBytes[85];
                            m_competitionOptions2 = m_competitionOptions2 << 8;
                            m_competitionOptions2 = m_competitionOptions2 | m_settingBytes[84];
                        }
                    }

                    // Built after the branch so every viewer block length gets a version string.
                    m_fwVersion = m_fw_version_h.ToString() + "." + m_fw_version_l.ToString();
                }
                else
                {
                    // Device mode: Parser reads SETTINGS.dat from the drive and its properties
                    // take the place of the byte decoding above.
                    try
                    {
                        m_parser = new Parser(m_driveLetter + "//SETTINGS.dat", true);
                    }
                    catch (Exception ex)
                    {
                        // The form is closed before the messages and FillForm returns, so the
                        // constructor sees IsDisposed and stops.
                        Close();
                        MessageBox.Show("Error!" + ex.Message);
                        MessageBox.Show(m_loc.GetLocalizedText("Please reconnect device!", true));
                        return;
                    }

                    m_competitionOptions = m_parser.CompetitionOptions;
                    m_switchAltitude = m_parser.SwitchAltitude;
                    m_switchTime = m_parser.SwitchTime;
                    m_loggingOptions = m_parser.LoggingOptions;
                    m_sampleTime = m_parser.SampleTime;
                    m_measScreenBigSwitchTime = m_parser.MeasScreenToogleTime;
                    m_triggerAltitude = m_parser.TriggerAltitude;
                    m_loggedData = m_parser.LoggedData;
                    m_showScreen = m_parser.ShowScreen;
                    m_measScreen = m_parser.MeasScreen;
                    m_COMA_COMB_Settings = m_parser.COMSettings;
                    m_COMA_Settings = m_COMA_COMB_Settings & 0x0F;
                    m_COMB_Settings = m_COMA_COMB_Settings >> 4 & 0x0F;
                    m_fw_version_h = m_parser.FW_Version_High;
                    m_fw_version_l = m_parser.FW_Version_Low;
                    m_initScreenTimeDuration = m_parser.InitScreenTimeDuration;
                    m_reserved = m_parser.Reserved;
                    m_fwVersion = m_fw_version_h.ToString() + "." + m_fw_version_l.ToString();
                    m_antiZoom = m_parser.AntiZoom;
                    m_energyLimit = m_parser.EnergyLimit;
                    m_currentCompetition = m_parser.CurrentCompetition;
                    m_pwmOutDownTime = m_parser.PwmOutDownTime;

                    // Entry 0 is the number of flights and entries 1-15 the switch altitudes, the
                    // same layout as the viewer branch.
                    m_FlightsWithAltitudes[0] = m_parser.NumberOfFlights;
                    m_FlightsWithAltitudes[1] = m_parser.SwitchAltitude1;
                    m_FlightsWithAltitudes[2] = m_parser.SwitchAltitude2;
                    m_FlightsWithAltitudes[3] = m_parser.SwitchAltitude3;
                    m_FlightsWithAltitudes[4] = m_parser.SwitchAltitude4;
                    m_FlightsWithAltitudes[5] = m_parser.SwitchAltitude5;
                    m_FlightsWithAltitudes[6] = m_parser.SwitchAltitude6;
                    m_FlightsWithAltitudes[7] = m_parser.SwitchAltitude7;
                    m_FlightsWithAltitudes[8] = m_parser.SwitchAltitude8;
                    m_FlightsWithAltitudes[9] = m_parser.SwitchAltitude9;
                    m_FlightsWithAltitudes[10] = m_parser.SwitchAltitude10;
                    m_FlightsWithAltitudes[11] = m_parser.SwitchAltitude11;
                    m_FlightsWithAltitudes[12] = m_parser.SwitchAltitude12;
                    m_FlightsWithAltitudes[13] = m_parser.SwitchAltitude13;
                    m_FlightsWithAltitudes[14] = m_parser.SwitchAltitude14;
                    m_FlightsWithAltitudes[15] = m_parser.SwitchAltitude15;


                    m_energyLimitJoule = m_parser.EnergyLimitJoule;
                    m_heightLimit = m_parser.HeightLimit;
                    m_LogVersion = m_parser.logVer;
                    // MlinkSettings is filled only here; in viewer mode it keeps its 13 zeros.
                    MlinkSettings = m_parser.MlinkSetParser;

                    m_checkStartTime = m_parser.ZoomTimeWindow;

                    m_competitionOptions2 = m_parser.CompetitionOptions2;
                }

            }//try
            catch (Exception ex)
            {
                // Fields loaded before the exception keep their values, and the controls are still
                // filled from them.
                MessageBox.Show(m_loc.GetLocalizedText("Problem with settings reading!", true) + "\n" + ex.Message, m_loc.GetLocalizedText("Error!", true));
            }

            //LOAD COMPETITIONS
            try
            {
                // Device mode reads COMPETIT.DEF; the viewer gets the single named entry from
                // setInfoCompetitions.
                if (!m_viewer)
                {
                    m_compFile = new CompetitionFile(m_driveLetter + "//COMPETIT.DEF");
                    m_competitions = m_compFile.Competitions;
                    // An empty result means the built-in presets are used, the file is deleted
                    // and, for a letter-colon drive, chkdsk is run on that volume.
                    if (m_competitions.Count == 0)
                    {
                        setDefaultCompetitions();

                        //delete broken competition
                        File.Delete(m_driveLetter + "//COMPETIT.DEF");

                        //try to rebuild it
                        string drive = (m_driveLetter ?? string.Empty).TrimEnd('\\', '/');
                        // Trailing slashes are trimmed first, so "E:\" and "E:/" both become "E:";
                        // any other form, including null, skips the check.
                        if (drive.Length == 2 && char.IsLetter(drive[0]) && drive[1] == ':')
                        {
                            // /C makes cmd.exe exit once chkdsk ends; /f and /r make chkdsk repair
                            // errors and scan for bad sectors.
                            string param = "/C chkdsk " + drive + " /f /r";

                            Process p = new Process();

                            ProcessStartInfo info = new ProcessStartInfo();
                            info.WindowStyle = ProcessWindowStyle.Hidden;
                            info.FileName = "cmd.exe";
                            info.Arguments = param;

                            p.StartInfo = info;
                            p.Start();

                            // FillForm, and so the UI thread, waits until chkdsk exits.
                            p.WaitForExit();
                        }

                        // Triggers the single warning shown at the end of FillForm.
                        NotCorrectSettings = true;
                    }
                }
                else
                {
                    setInfoCompetitions();
                }
            }
            catch (Exception)
            {
                // If reading or rebuilding throws, the presets are used instead; m_compFile may
                // then be null, which skips the stored competition selection below.
                setDefaultCompetitions();
            }

            // m_fwVersion is null only when the settings read threw before it was set; no firmware
            // branch runs then and COM A gets the normal list below.
            if (m_fwVersion != null)
            {
                // Only the first character is compared, so "5.12" and "57.0" both count as
                // competition firmware and "10.3" goes to the normal branch.
                if (m_fwVersion[0] == '5' || m_fwVersion[0] == '7' || m_fwVersion[0] == '8' || m_fwVersion[0] == '6')
                {
                    m_competitionFW = true;
                    tabComSet.Enabled = false;
                    tabScreen.Enabled = false;
                    comboBoxCOMB.Enabled = false;
                    comboBoxCOMA.Items.Clear();
                    foreach (var t in Enum.GetValues(typeof(COM_SETTINGS_A_COMP)))
                    {
                        comboBoxCOMA.Items.Add(m_loc.GetLocalizedText(t.ToString(), true));
                    }
                }
                else if (m_fwVersion[0] == '4')
                {
                    m_competitionFW_ERES = true;

                    // Walks two levels: the tab's direct children keep their state, and each of
                    // their children is disabled unless it is the altitude switch spinner.
                    foreach (Control collection in tabComSet.Controls)
                    {
                        foreach (Control item in collection.Controls)
                        {
                            if (item.Name == "numericUpDownAltSwitch")
                            {
                                item.Enabled = true;
                            }
                            else
                            {
                                item.Enabled = false;
                            }
                        }
                    }

                    tabScreen.Enabled = false;
                    comboBoxCOMB.Enabled = false;
                    comboBoxCOMA.Items.Clear();
                    foreach (var t in Enum.GetValues(typeof(COM_SETTINGS_A_COMP_ALES)))
                    {
                        comboBoxCOMA.Items.Add(m_loc.GetLocalizedText(t.ToString(), true));
                    }
                }
                else
                {
                    // Normal firmware re-enables everything a previous branch could have disabled.
                    m_competitionFW = false;
                    tabComSet.Enabled = true;
                    tabScreen.Enabled = true;
                    comboBoxCOMB.Enabled = true;
                    comboBoxCOMA.Items.Clear();

                    foreach (var t in Enum.GetValues(typeof(COM_SETTINGS_A_NORM)))
                    {
                        comboBoxCOMA.Items.Add(m_loc.GetLocalizedText(t.ToString(), true));
                    }
                }
            }

            //measures
            comboBoxMeas1.Items.Clear();
            comboBoxMeas2.Items.Clear();
            comboBoxMeas3.Items.Clear();
            comboBoxMeas4.Items.Clear();
            comboBoxMeas5.Items.Clear();
            comboBoxMeas6.Items.Clear();

            comboBoxCompetition.Items.Clear();

            // COM A is cleared again only for normal firmware, so the competition lists filled
            // above are kept and normal firmware is refilled once further down.
            if (!m_competitionFW && !m_competitionFW_ERES)
            {
                comboBoxCOMA.Items.Clear();
            }

            comboBoxCOMB.Items.Clear();
            comboBoxTrigType.Items.Clear();

            // Every measure combo gets the items in S_MEASURE order, so a combo index equals a
            // list index, e.g. index 7 is F5J altitude with code 7.
            foreach (MeasureType item in S_MEASURE)
            {
                comboBoxMeas1.Items.Add(m_loc.GetLocalizedText(item.name, true) + "  ( " + item.shortcut + " ) ");
                comboBoxMeas2.Items.Add(m_loc.GetLocalizedText(item.name, true) + "  ( " + item.shortcut + " ) ");
                comboBoxMeas3.Items.Add(m_loc.GetLocalizedText(item.name, true) + "  ( " + item.shortcut + " ) ");
                comboBoxMeas4.Items.Add(m_loc.GetLocalizedText(item.name, true) + "  ( " + item.shortcut + " ) ");
                comboBoxMeas5.Items.Add(m_loc.GetLocalizedText(item.name, true) + "  ( " + item.shortcut + " ) ");
                comboBoxMeas6.Items.Add(m_loc.GetLocalizedText(item.name, true) + "  ( " + item.shortcut + " ) ");
            }

            // Items follow m_competitions order, keeping the combo index equal to the competition
            // index.
            foreach (Competition item in m_competitions)
            {
                comboBoxCompetition.Items.Add(m_loc.GetLocalizedText(item.name, true));
            }

            foreach (var item in Enum.GetValues(typeof(TRIGGER_TYPE)))
            {
                comboBoxTrigType.Items.Add(m_loc.GetLocalizedText(item.ToString(), true));
            }

            if (!m_competitionFW && !m_competitionFW_ERES)
            {
                foreach (var item in Enum.GetValues(typeof(COM_SETTINGS_A_NORM)))
                {
                    comboBoxCOMA.Items.Add(m_loc.GetLocalizedText(item.ToString(), true));
                }
            }
            foreach (var item in Enum.GetValues(typeof(COM_SETTINGS_B)))
            {
                comboBoxCOMB.Items.Add(m_loc.GetLocalizedText(item.ToString(), true));
            }

            //set logging options
            if ((m_loggedData & 2) != 0) 
                checkBoxLogTemp.Checked = true;
            else 
                checkBoxLogTemp.Checked = false;

            // Log bits: 1 altitude, 2 temperature, 4 throttle in, 8 on-board voltage, 16 throttle
            // out, and 32 to 256 the four PWS values.
            if ((m_loggedData & 4) != 0) 
                checkBoxLogThrottleIn.Checked = true;
            else 
                checkBoxLogThrottleIn.Checked = false;

            if ((m_loggedData & 16) != 0) 
                checkBoxLogThrottleOut.Checked = true;
            else 
                checkBoxLogThrottleOut.Checked = false;

            if ((m_loggedData & 1) != 0) 
                checkBoxLogAltitude.Checked = true;
            else 
                checkBoxLogAltitude.Checked = false;

            if ((m_loggedData & 8) != 0) 
                checkBoxLogOnBoardVolt.Checked = true;
            else 
                checkBoxLogOnBoardVolt.Checked = false;

            if ((m_loggedData & 32) != 0) 
                checkBoxLogPwsVoltage.Checked = true;
            else 
                checkBoxLogPwsVoltage.Checked = false;

            if ((m_loggedData & 64) != 0) 
                checkBoxLogPwsCurrent.Checked = true;
            else 
                checkBoxLogPwsCurrent.Checked = false;

            if ((m_loggedData & 128) != 0)
                checkBoxLogPwsPower.Checked = true;
            else 
                checkBoxLogPwsPower.Checked = false;

            if ((m_loggedData & 256) != 0) 
                checkBoxlogPwsEnergy.Checked = true;
            else 
                checkBoxlogPwsEnergy.Checked = false;

            //Overwrite Data
            if ((m_loggingOptions & 8) != 0) 
                checkBoxOverwriteData.Checked = true;
            else 
                checkBoxOverwriteData.Checked = false;

            //set sliders
            try
            {
                // Value throws ArgumentOutOfRangeException outside 0-32767, which the catch turns
                // into 1 plus the warning flag.
                numericUpDownAltSwitch.Value = m_switchAltitude;
                // The range is narrowed after the value is set, so a loaded value above 200 is
                // clamped to 200 by the new Maximum.
                if (m_competitionFW_ERES)
                {
                    numericUpDownAltSwitch.Maximum = 200;
                    numericUpDownAltSwitch.Minimum = 0;
                    numericUpDownAltSwitch.Increment = 50;
                }

            }
            catch (Exception)
            {
                numericUpDownAltSwitch.Value = 1;
                NotCorrectSettings = true;
            }


            // Stepping up then down, or down then up at the maximum where UpButton would clamp,
            // returns to the loaded value when it lies at least one Increment below the maximum
            // and raises ValueChanged on the way; the same pair follows each spinner below.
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

            try
            {
                numericUpDownTimeSwitch.Value = m_switchTime;
            }
            catch (Exception)
            {
                numericUpDownTimeSwitch.Value = 1;
                NotCorrectSettings = true;
            }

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

            try
            {
                // With a range of 0-250, a start-check byte of 251-255 is replaced by 1.
                numericUpDownCustomStartTime.Value = m_checkStartTime;
            }
            catch (Exception)
            {
                numericUpDownCustomStartTime.Value = 1;
                NotCorrectSettings = true;
            }

            if (numericUpDownCustomStartTime.Maximum == numericUpDownCustomStartTime.Value)
            {
                numericUpDownCustomStartTime.DownButton();
                numericUpDownCustomStartTime.UpButton();
            }
            else
            {
                numericUpDownCustomStartTime.UpButton();
                numericUpDownCustomStartTime.DownButton();
            }

            try
            {
                // Shown multiplied by 10, e.g. 30 shows as 300; a byte of 255 gives exactly the
                // 2550 maximum.
                numericUpDownEnergySwitch.Value = m_energyLimit * 10;
            }
            catch (Exception)
            {
                // The replacement 10 is an energy byte of 1 shown multiplied by 10.
                numericUpDownEnergySwitch.Value = 10;
                NotCorrectSettings = true;
            }

            if (numericUpDownEnergySwitch.Maximum == numericUpDownEnergySwitch.Value)
            {
                numericUpDownEnergySwitch.DownButton();
                numericUpDownEnergySwitch.UpButton();
            }
            else
            {
                numericUpDownEnergySwitch.UpButton();
                numericUpDownEnergySwitch.DownButton();
            }

            try
            {
                // The 0-65535 range holds any two-byte value.
                numericUpDownEnergySwitchJoule.Value = m_energyLimitJoule;
            }
            catch (Exception)
            {
                numericUpDownEnergySwitchJoule.Value = 1;
                NotCorrectSettings = true;
            }

            if (numericUpDownEnergySwitchJoule.Maximum == numericUpDownEnergySwitchJoule.Value)
            {
                numericUpDownEnergySwitchJoule.DownButton();
                numericUpDownEnergySwitchJoule.UpButton();
            }
            else
            {
                numericUpDownEnergySwitchJoule.UpButton();
                numericUpDownEnergySwitchJoule.DownButton();
            }

            try
            {
                numericUpDownTrigAlt.Value = m_triggerAltitude;
            }
            catch (Exception)
            {
                numericUpDownTrigAlt.Value = 10;
                NotCorrectSettings = true;
            }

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


            // No try is needed here: values outside 1-255 become 1, so the shown value always lies
            // in 0.1-25.5.
            if (m_sampleTime < 1 || m_sampleTime > 255)
                m_sampleTime = 1;

            // Decimal division keeps the tenths, e.g. 5 shows as 0.5.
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


            try
            {
                // In viewer mode byte 9 always fits the 0-255 range; the catch covers parser
                // values outside it.
                numericUpDownScreenToggleTime.Value = m_measScreenBigSwitchTime;
            }
            catch (Exception)
            {
                numericUpDownScreenToggleTime.Value = 1;
                NotCorrectSettings = true;
            }

            if (numericUpDownScreenToggleTime.Maximum == numericUpDownScreenToggleTime.Value)
            {
                numericUpDownScreenToggleTime.DownButton();
                numericUpDownScreenToggleTime.UpButton();
            }
            else
            {
                numericUpDownScreenToggleTime.UpButton();
                numericUpDownScreenToggleTime.DownButton();
            }

            try
            {
                numericUpDownSettingsScreenDuration.Value = m_initScreenTimeDuration;
            }
            catch (Exception)
            {
                numericUpDownSettingsScreenDuration.Value = 1;
                NotCorrectSettings = true;
            }

            if (numericUpDownSettingsScreenDuration.Maximum == numericUpDownSettingsScreenDuration.Value)
            {
                numericUpDownSettingsScreenDuration.DownButton();
                numericUpDownSettingsScreenDuration.UpButton();
            }
            else
            {
                numericUpDownSettingsScreenDuration.UpButton();
                numericUpDownSettingsScreenDuration.DownButton();
            }

            try
            {
                // Hundredths: 150 shows as 1.50 and the byte maximum 255 is exactly 2.55; the
                // replacement 1 shows as 1.00.
                numericUpDownAntiZoom.Value = (decimal)m_antiZoom / 100;
            }
            catch (Exception)
            {
                numericUpDownAntiZoom.Value = 1;
                NotCorrectSettings = true;
            }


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


            try
            {
                // Tenths: 25 shows as 2.5.
                numericUpDownPwmOutDownTime.Value = (decimal)m_pwmOutDownTime / 10;
            }
            catch (Exception)
            {
                numericUpDownPwmOutDownTime.Value = 1;
                NotCorrectSettings = true;
            }

            if (numericUpDownPwmOutDownTime.Maximum == numericUpDownPwmOutDownTime.Value)
            {
                numericUpDownPwmOutDownTime.DownButton();
                numericUpDownPwmOutDownTime.UpButton();
            }
            else
            {
                numericUpDownPwmOutDownTime.UpButton();
                numericUpDownPwmOutDownTime.DownButton();
            }


            try
            {
                // FillForm sets no range for this spinner, so its designer range decides whether
                // the catch runs.
                numericUpDownHeightLimit.Value = m_heightLimit;
            }
            catch (Exception)
            {
                numericUpDownHeightLimit.Value = 1;
                NotCorrectSettings = true;
            }

            if (numericUpDownHeightLimit.Maximum == numericUpDownHeightLimit.Value)
            {
                numericUpDownHeightLimit.DownButton();
                numericUpDownHeightLimit.UpButton();
            }
            else
            {
                numericUpDownHeightLimit.UpButton();
                numericUpDownHeightLimit.DownButton();
            }

            S_MEASURE.FindIndex(x => x.value == m_measScreen[0]);
            // Codes above 25 select None; listed codes select their list index, e.g. code 24 gives
            // 21 (filtered pressure), while codes 21-23 and 25 are not in S_MEASURE, so FindIndex
            // returns -1 and the combo shows no selection.
            comboBoxMeas1.SelectedIndex = (m_measScreen[0] > 25) ? 0 : S_MEASURE.FindIndex(x => x.value == m_measScreen[0]);
            comboBoxMeas2.SelectedIndex = (m_measScreen[1] > 25) ? 0 : S_MEASURE.FindIndex(x => x.value == m_measScreen[1]);
            comboBoxMeas3.SelectedIndex = (m_measScreen[2] > 25) ? 0 : S_MEASURE.FindIndex(x => x.value == m_measScreen[2]);
            comboBoxMeas4.SelectedIndex = (m_measScreen[3] > 25) ? 0 : S_MEASURE.FindIndex(x => x.value == m_measScreen[3]);
            comboBoxMeas5.SelectedIndex = (m_measScreen[4] > 25) ? 0 : S_MEASURE.FindIndex(x => x.value == m_measScreen[4]);
            comboBoxMeas6.SelectedIndex = (m_measScreen[5] > 25) ? 0 : S_MEASURE.FindIndex(x => x.value == m_measScreen[5]);
            setShowScreen(m_showScreen);

            // When the F5J screen and the sixth measure radio are both checked, the stored measure
            // codes are zeroed; the combos keep the selections made just above.
            if (radioButtonF5J.Checked == true && radioButtonMeas6R.Checked == true)
            {
                radioButtonMeas6R.Checked = true;
                for (int i = 0; i < m_measScreen.Length; i++)
                {
                    m_measScreen[i] = 0;
                }
            }

            // The bits are tested in the order 1, 4, 2 and each match overwrites the index, so a
            // value of 0x06 ends on index 1; with none set the combo keeps its prior selection.
            if ((m_loggingOptions & 1) != 0)
            {
                comboBoxTrigType.SelectedIndex = 0;
            }
            if ((m_loggingOptions & 4) != 0)
            {
                comboBoxTrigType.SelectedIndex = 2;
            }
            if ((m_loggingOptions & 2) != 0)
            {
                comboBoxTrigType.SelectedIndex = 1;
            }
            // The nibbles decoded above go to the COM combos and both options words to the
            // competition controls.
            setCOMSettings(m_COMA_Settings, m_COMB_Settings);
            setCompetitionOptions(m_competitionOptions, m_competitionOptions2);
            // Altitude logging is always shown checked, whatever bit 1 of the logged data holds.
            checkBoxLogAltitude.Checked = true;
            // Set before the selection and SetCompetitionType below, which acts only once it is
            // true.
            m_initForm = true;

            // Only in device mode with COMPETIT.DEF read and only for an index the combo holds,
            // e.g. index 11 is skipped with the 11 presets (0-10).
            if (m_compFile != null && m_currentCompetition < comboBoxCompetition.Items.Count)
            {
                comboBoxCompetition.SelectedIndex = m_currentCompetition;
            }

            // The joule spinner is visible only with the joule bit, 16384, set in the loaded
            // options.
            if ((m_competitionOptions & C_MASK_COMPET_JOULE) == C_MASK_COMPET_JOULE)
            {
                numericUpDownEnergySwitchJoule.Visible = true;
            }
            else
            {
                numericUpDownEnergySwitchJoule.Visible = false;
            }

            SetCompetitionType();

            // The M-Link button is enabled only when COM A is on its third entry, index 2.
            if (comboBoxCOMA.SelectedIndex == 2)
            {
                buttonMlinkA.Enabled = true;
            }
            else
            {
                buttonMlinkA.Enabled = false;
            }



            // 4294967295 is uint.MaxValue, a serial whose four bytes are all 0xFF.
            if (m_serialNumber == 4294967295) //4294967295
            {

                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  N/A";
            }
            else
            {
                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  " + m_serialNumber;
            }

            labelFWVersion.Text = m_loc.GetLocalizedText("FW Version :", true) + "  " + m_fwVersion;


            labelStatusBar.Text = "...";
            labelStatusBar.Enabled = false;

            // One message covers every replaced spinner value above as well as an empty
            // COMPETIT.DEF.
            if (NotCorrectSettings == true)
            {
                MessageBox.Show(m_loc.GetLocalizedText("Some settings are invalid. Please check your settings.", true));
            }

            if (!m_viewer)
            {
                // The memory-usage controls are hidden in viewer mode, so they are filled only for
                // a device.
                SetMemoryUsageForAllComponents();
            }
            // Repaints the form with every loaded value applied.
            this.Refresh();

        }//FillForm
    }
}
