/*
 * Implements a dialog that configures an altitude-logging device over a serial port through
 * ADB_Comm.ADB_Protocol and downloads its recorded data. When the form is shown it opens the
 * configured port, ConnectToDevice wakes the device and stops its logging, and
 * ReadSettingsAllInOne pulls serial number, settings, firmware version and memory pointer into the
 * controls. Each request is resent every 33 ms until m_adbProtocol_MessageReceived decodes a
 * matching reply and sets a flag field; those flags are the state shared between the sending loops
 * and the handler. Control changes are folded into the m_controlType bit mask and the
 * logged-parameter byte in m_settings, which WriteSettingsAllInOne packs into an 11-byte payload.
 * A download runs on RefreshThread, bounded by timerMDR, then saves the raw bytes, splits them
 * into flights and hands them with a settings summary string to the parent form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using BelleRio.Localization;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

namespace BelleRio.Device
{
    public partial class DeviceAltFormADB : Form
    {
        /// <summary>
        /// Used by ReadMeasuredData as the download timeout when the memory-based interval works
        /// out below 300 ms.
        /// </summary>
        private const int communicationStartDelay = 500; //delay in ms between fixed part of data
        private String m_inputBuffer = String.Empty;
        /// <summary>
        /// Raw bytes of the last download, filled by GetDownloadedData in RefreshThread and split
        /// into flights by MeasuredData.
        /// </summary>
        private byte[] m_readData;
        /// <summary>
        /// Set only after a download produced a non-null buffer; read through DataReady.
        /// </summary>
        private bool m_dataReady = false;
        private Localizator m_loc;    
        /// <summary>
        /// Bit mask built from the C_MASK_* constants; it is what WriteSettingsAllInOne sends and
        /// what FormClosed stores back into the configuration.
        /// </summary>
        private int m_controlType = 0;
        /// <summary>
        /// True only while SetControlType pushes a mask into the controls, so the change handlers
        /// it triggers do not overwrite m_controlType with a partly built mask.
        /// </summary>
        private bool m_updateControlType = false;
        private Thread m_refreshThread;
        /// <summary>
        /// Set by timerMDR_Tick and polled by RefreshThread to end a download that runs past its
        /// time budget.
        /// </summary>
        private bool m_measuredDataTimeout = false;
        /// <summary>
        /// Set by the presence reply; cleared only in DeviceAltForm_Shown, so later ConnectToDevice
        /// calls skip the presence loop.
        /// </summary>
        private bool m_isConnected = false;
        /// <summary>
        /// Shown and compared in CheckFwVersion; it keeps this default until a firmware-version
        /// reply arrives.
        /// </summary>
        private string m_fw_version = "0.0.0";
        private string m_device;
        private long m_serialNumber;
        /// <summary>
        /// Becomes true at the end of InitForm; until then the RC-trigger check and the
        /// logging-checkbox writes to the configuration are skipped.
        /// </summary>
        private bool m_formLoaded = false;
        private string m_webFwVersion = String.Empty;
        private string m_fWchangeLog = String.Empty;
        /// <summary>
        /// Semicolon-separated "Key:value;" summary built by prepareDeviceSettingsString and passed
        /// to the parent along with downloaded flights.
        /// </summary>
        private string m_deviceSettings = "";
        /// <summary>
        /// Taken from byte 11 of the settings reply and copied into the emergency checkbox after a
        /// read.
        /// </summary>
        private bool m_allowEmergencyMotorON = false;
        /// <summary>
        /// Percentage of the 131072-unit memory in use, rounded to two places; zero disables the
        /// read-data action.
        /// </summary>
        private double m_memoryUsage = 0;
        /// <summary>
        /// Start altitude from the settings reply, in hundredths divided down; 655.35 is what bytes
        /// 0xFF 0xFF give and is shown as a placeholder.
        /// </summary>
        private double m_f5j_Altitude = 0;
        /// <summary>
        /// Shared counter for every wait loop; each loop resets it before its first send.
        /// </summary>
        private int m_communicationTries = 0;
        /// <summary>
        /// Owner form; ShowData and RefreshThread cast it to mainForm, so it must be one for a
        /// download to be delivered.
        /// </summary>
        private Form m_parent;

        /**************************************************************/
        /*   CONTROL TYPE BITFIELD MASK DEFINITIONS                   */
        /*                                                            */
        /*  bit0 - enable altitude switch                             */
        /*  bit1 - enable time switch                                 */
        /*  bit2 - enable altitude trigger                            */
        /*  bit3 - enable RC trigger                                  */
        /*  bit4 - enable always on                                   */
        /*  bit5 - enable f5j max altitude record                     */
        /*  bit6 - enable competition restart                         */
        /**************************************************************/
        public const ushort C_MASK_ALTITUDE_SWITCH = 0x0001;
        public const ushort C_MASK_TIME_SWITCH = 0x0002;
        public const ushort C_MASK_ALTITUDE_TRIGGER = 0x0004;
        public const ushort C_MASK_RC_TRIGGER = 0x0008;
        public const ushort C_MASK_ALWAYS_ON = 0x0010;
        public const ushort C_MASK_START_ALTITUDE_RECORD = 0x0020;
        public const ushort C_MASK_COMPETITION_RESTART = 0x0040;
        /// <summary>
        /// A wait loop gives up once the counter exceeds this, so a request is sent at most 31
        /// times, about 1 s of 33 ms sleeps.
        /// </summary>
        private const int MAX_COMM_TRIES = 30;
        /**************************************************************/

        private ADB_Comm.ADB_Protocol m_adbProtocol;
        /// <summary>
        /// These four flags are cleared before a request and set by m_adbProtocol_MessageReceived
        /// once a reply of the right length arrives.
        /// </summary>
        public bool m_settingsReceived = false;
        public bool m_snReceived = false;
        public bool m_fwvReceived = false;
        public bool m_mempointReceived = false;
        /// <summary>
        /// Set by the reply to ERASE_MEMORY, STOP_LOGGING, SET_SETTINGS or WRITE_SERIAL_NUMBER
        /// alike, so each command clears it just before its own wait loop.
        /// </summary>
        private bool m_adbCommandDone = false;
        /// <summary>
        /// Length reported by the memory pointer reply, capped at 131072, and passed to
        /// ADB_GetMeasuredData as the amount to download.
        /// </summary>
        private UInt64 m_measDataLength = 0;
        /// <summary>
        /// Pause after each send; it sets the resend rate of all wait loops and, with
        /// MAX_COMM_TRIES, their timeout.
        /// </summary>
        private const int THREAD_SLEEP_TIME = 33; // ms

        /// <summary>
        /// Message IDs sent to and matched from the device; they take the values 0 to 14 in the
        /// order listed, so inserting or reordering members changes the IDs on the wire.
        /// </summary>
        public enum ADB_ALTIS_MESSAGES_ID
        {
            IS_THERE_DEVICE,
            GET_PRESSURE,
            GET_TEMPERATURE,
            GET_ALTITUDE,
            GET_VARIO,
            GET_ALL_MEASURED_PARAMETERS,
            GET_SETTINGS,
            SET_SETTINGS,
            ERASE_MEMORY,
            GET_SERIAL_NUMBER,
            GET_FIRMWARE_VERSION,
            GET_ACTUAL_MEMORY_POINTER,
            STOP_LOGGING,
            GET_MEASURED_DATA,
            WRITE_SERIAL_NUMBER,            
        }


        /// <summary>
        /// Holds the values decoded from a settings reply; the V4 masks are the ones the logging
        /// checkboxes use on loggedParameters.
        /// </summary>
        public class AltisSettings
        {
            public const byte C_MASK_V3_LOG_TEMP = 0x01;
            public const byte C_MASK_V3_LOG_VOLTAGE = 0x02;
            public const byte C_MASK_V3_LOG_THROTTLE_IN = 0x04;

            public const int C_MASK_V4_LOG_TEMP = 0x0000002;
            public const int C_MASK_V4_LOG_THROTTLE_IN = 0x00000004;
            public const int C_MASK_V4_LOG_VOLTAGE = 0x00000008;
            public const int C_MASK_V4_LOG_THROTTLE_OUT = 0x00000010;
            public const int C_MASK_V4_LOG_PWS_VOLTAGE = 0x00000020;
            public const int C_MASK_V4_LOG_PWS_CURRENT = 0x00000040;
            public const int C_MASK_V4_LOG_PWS_POWER = 0x00000080;
            public const int C_MASK_V4_LOG_PWS_ENERGY = 0x00000100;

            public const byte C_MASK_GPS_LOG_THROTTLE_IN = 0x01;

            
            public double sampleTime;
            public ushort switchAltitude;
            public double switchTime;
            public ushort trigerAltitude;
            public ushort controlType;
            public Boolean settingsData;
            /// <summary>
            /// One byte of logging flags; with the V4 masks, temperature is 0x02, throttle input
            /// 0x04 and board voltage 0x08.
            /// </summary>
            public byte loggedParameters;
            /// <summary>
            /// Set when the device reports a serial number of zero.
            /// </summary>
            public Boolean settingsChanged;
        }
        /// <summary>
        /// A fresh instance, so loggedParameters starts at 0 until a settings reply or a logging
        /// checkbox changes it.
        /// </summary>
        private AltisSettings m_settings = new AltisSettings();
        /// <summary>
        /// Trigger index before the latest change, used to restore the combo when an RC trigger
        /// selection is refused.
        /// </summary>
        private int prevSelectedIndex;

        /// <summary>
        /// Signatures for calls that RefreshThread marshals onto the UI thread with Invoke.
        /// </summary>
        private delegate void SetTextCallback(string text, int value, bool buttonEnabled);
        private delegate void ShowDataCallback();

        /// <summary>
        /// Fills the trigger combo before InitForm, because SetControlType assigns SelectedIndex 0
        /// to 2 and those items must already exist. Progress is scaled 0 to 100, and the web
        /// firmware version and change log are kept for CheckFwVersion.
        /// </summary>
        public DeviceAltFormADB(ref Localizator loc, string fwVersion, string fwChangeLog, Form parent)
        {
            m_loc = loc;
            InitializeComponent();
            FillFunctionTypeCombo();
            InitForm();
            UpdateText();
            m_parent = parent;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            m_webFwVersion = fwVersion;
            m_fWchangeLog = fwChangeLog;
        }

        /// <summary>
        /// Loads the last saved settings from ConfigFile into the controls before any device reply,
        /// converting altitudes to the display unit.
        /// </summary>
        private void InitForm()
        {
            numericUpDownSwitchAltitude.Value = GetCorrectAltitudeUnit(ConfigFile.SettingsContainer.switchAltitude);
            numericUpDownSampleTime.Value = (decimal)ConfigFile.SettingsContainer.sampleTime;
            numericUpDownTriggerAltitude.Value = GetCorrectAltitudeUnit(ConfigFile.SettingsContainer.triggerAltitude);
            SetControlType(ConfigFile.SettingsContainer.controlType);
            checkBoxAllowEmergencyMotorON.Checked = ConfigFile.SettingsContainer.allowMotorEmergencyON;                       
            // The F5J record bit decides which stored switch time is shown, matching the slot
            // WriteSettingsAllInOne saves to.
            if ((m_controlType & C_MASK_START_ALTITUDE_RECORD) == C_MASK_START_ALTITUDE_RECORD)
            {
                numericUpDownSwitchTime.Value = (decimal)ConfigFile.SettingsContainer.f5j_switchTime;
            }
            else
            {
                numericUpDownSwitchTime.Value = (decimal)ConfigFile.SettingsContainer.switchTime;
            }
            // m_settings is still fresh here, so loggedParameters is 0 and all three logging boxes
            // come out cleared.
            setLoggedParrametersCheckBoxes();
            
            m_formLoaded = true;
        }

        /// <summary>
        /// Sets each logging checkbox from its V4 bit in m_settings.loggedParameters; for 0x0A only
        /// voltage and temperature are checked.
        /// </summary>
        private void setLoggedParrametersCheckBoxes()
        {
            checkBoxLogBoardVoltage.Checked = (m_settings.loggedParameters & AltisSettings.C_MASK_V4_LOG_VOLTAGE) == AltisSettings.C_MASK_V4_LOG_VOLTAGE;
            checkBoxLogTemperature.Checked = (m_settings.loggedParameters & AltisSettings.C_MASK_V4_LOG_TEMP) == AltisSettings.C_MASK_V4_LOG_TEMP;
            checkBoxLogThrottlePWM.Checked = (m_settings.loggedParameters & AltisSettings.C_MASK_V4_LOG_THROTTLE_IN) == AltisSettings.C_MASK_V4_LOG_THROTTLE_IN;
        }

        /// <summary>
        /// Copies a control-type mask into the checkboxes, the enabled state of the numeric inputs
        /// and the trigger combo.
        /// </summary>
        private void SetControlType(int controlType)
        {
            m_controlType = controlType;
            // Raising this flag first keeps the CheckedChanged and SelectedIndexChanged handlers
            // fired below from replacing m_controlType.
            m_updateControlType = true;
            if ((m_controlType & DeviceAltFormADB.C_MASK_ALTITUDE_SWITCH) == DeviceAltFormADB.C_MASK_ALTITUDE_SWITCH)
            {
                checkBoxAltitudeSwitch.Checked = true;
                numericUpDownSwitchAltitude.Enabled = true;
                
            }
            else
            {
                checkBoxAltitudeSwitch.Checked = false;
                numericUpDownSwitchAltitude.Enabled = false;
            }
            if ((m_controlType & DeviceAltFormADB.C_MASK_TIME_SWITCH) == DeviceAltFormADB.C_MASK_TIME_SWITCH)
            {
                checkBoxTimeSwitch.Checked = true;
                numericUpDownSwitchTime.Enabled = true;                            
            }
            else
            {
                checkBoxTimeSwitch.Checked = false;
                numericUpDownSwitchTime.Enabled = false;
            }
            if ((m_controlType & DeviceAltFormADB.C_MASK_START_ALTITUDE_RECORD) == DeviceAltFormADB.C_MASK_START_ALTITUDE_RECORD)
            {
                checkBoxF5JStartAltitudeRecord.Checked = true;
            }
            else
            {
                checkBoxF5JStartAltitudeRecord.Checked = false;
            }
            if ((m_controlType & DeviceAltFormADB.C_MASK_COMPETITION_RESTART) == DeviceAltFormADB.C_MASK_COMPETITION_RESTART)
            {
                checkBoxAllowCompetitionRestart.Checked = true;
            }
            else
            {
                checkBoxAllowCompetitionRestart.Checked = false;
            }
            // RC trigger wins over altitude trigger, which wins over always-on; a mask with none
            // of these bits leaves the combo selection unchanged.
            if ((m_controlType & DeviceAltFormADB.C_MASK_RC_TRIGGER) == DeviceAltFormADB.C_MASK_RC_TRIGGER)
            {
                comboBoxTriggerType.SelectedIndex = 0;
            }
            else if ((m_controlType & DeviceAltFormADB.C_MASK_ALTITUDE_TRIGGER) == DeviceAltFormADB.C_MASK_ALTITUDE_TRIGGER)
            {
                comboBoxTriggerType.SelectedIndex = 1;
            }
            else if ((m_controlType & DeviceAltFormADB.C_MASK_ALWAYS_ON) == DeviceAltFormADB.C_MASK_ALWAYS_ON)
            {
                comboBoxTriggerType.SelectedIndex = 2;
            }
            m_updateControlType = false;

        }

        /// <summary>
        /// Colours the memory box by thresholds: 32.99 is lime, 33 orange, 66 and above red.
        /// </summary>
        private void SetMemoryUsageTextBox(double memoryUsage)
        {        

            if (memoryUsage < 33) //memory usage from 0 to 32 %
            {
                textBoxMemoryUsage.BackColor = System.Drawing.Color.Lime;
            }
            else if (memoryUsage >= 33 && memoryUsage < 66) // memory usage from 33 to 65 %
            {
                textBoxMemoryUsage.BackColor = System.Drawing.Color.Orange;
            }
            else if (memoryUsage >= 66) // memory usage from 66 to 100 %
            {
                textBoxMemoryUsage.BackColor = System.Drawing.Color.Red;
            }
            // Uses the current culture, so 12.5 shows as "12.5%" or "12,5%"; zero gives exactly
            // "0%", which EraseMemory checks.
            textBoxMemoryUsage.Text = memoryUsage.ToString() + "%";
        }

        /// <summary>
        /// Converts metres to the configured display unit, rounding to whole units; 100 m gives 328
        /// ft or 109 yd, and any other unit value returns metres.
        /// </summary>
        private int GetCorrectAltitudeUnit(int altInM)
        {

            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return altInM;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return (int)Math.Round((altInM / 0.3048), 0);
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return (int)Math.Round((altInM / 0.9144), 0);
            }
            return altInM;
        }

        /// <summary>
        /// Inverse of GetCorrectAltitudeUnit; 328 ft gives 99.97, rounded to 100 m, so a round trip
        /// can shift a value by one unit.
        /// </summary>
        private int GetCorrectAltitudeInMeters(int alt)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return alt;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return (int)Math.Round((alt * 0.3048), 0);
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return (int)Math.Round((alt * 0.9144), 0);
            }
            return alt;
        }

        public void UpdateText()
        {
            m_loc.UpdateTextInControls(this, true, false);
        }

        /// <summary>
        /// Disables all four action buttons while a blocking exchange or a download runs.
        /// </summary>
        public void UpdateButtons(bool enabled)
        {            
            buttonEraseMemory.Enabled = enabled;
            buttonReadData.Enabled = enabled;
            buttonReadSettings.Enabled = enabled;
            buttonWriteSettings.Enabled = enabled;
        }

        /// <summary>
        /// Item order fixes the index meaning used everywhere: 0 is RC trigger, 1 altitude trigger,
        /// 2 always on.
        /// </summary>
        public void FillFunctionTypeCombo()
        {
            comboBoxTriggerType.Items.Add(m_loc.GetLocalizedText(ConfigFile.TriggerType.RC_TRIGGER.ToString(), true));
            comboBoxTriggerType.Items.Add(m_loc.GetLocalizedText(ConfigFile.TriggerType.ALTITUDE_TRIGGER.ToString(), true));
            comboBoxTriggerType.Items.Add(m_loc.GetLocalizedText(ConfigFile.TriggerType.ALWAYS_ON.ToString(), true));
        }

        private void ShowCommunicationErrorMessage()
        {
            MessageBox.Show(m_loc.GetLocalizedText("An error occurred during communication with device!", true),
            m_loc.GetLocalizedText("Communication Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowBadSerialNumberErrorMessage()
        {
            MessageBox.Show(m_loc.GetLocalizedText("The connected device has incorrect serial number!", true)+"\n"+m_loc.GetLocalizedText("Serial number", true)+ " : " + m_serialNumber.ToString()+"\n\n"+m_loc.GetLocalizedText("Please contact TalroRo support.", true),
            m_loc.GetLocalizedText("Incorrect Serial Number!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowUnableToConnectErrorMessage()
        {
            MessageBox.Show(m_loc.GetLocalizedText("Cannot connect to the device!", true)+"\n"+m_loc.GetLocalizedText("Check following", true)+ " :\n" 
                + m_loc.GetLocalizedText("Is the ALink USB interface connected to the PC?", true)+"\n"
                + m_loc.GetLocalizedText("Is correct COM port selected?", true)+"\n"
                + m_loc.GetLocalizedText("Is Altis device connected to the ALink interface?", true) +"\n",
            m_loc.GetLocalizedText("Communication Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region NEW settings communication
        /// <summary>
        /// Packs the controls into an 11-byte big-endian payload, saves the same values to
        /// ConfigFile, then resends SET_SETTINGS until the device acknowledges.
        /// </summary>
        private void WriteSettingsAllInOne()
        {

            // Layout: sample time, switch altitude (2), switch time (2), trigger altitude (2),
            // control type (2), emergency flag, logged parameters; the settings reply differs by
            // placing start altitude at 9 to 10.
            byte[] data = new byte[11];      
            
            double sampleTime = (double)numericUpDownSampleTime.Value; //min 0.1s   max 25.5s     CONST max 255
            // Sent in tenths of a second, so 2.5 s goes out as 25.
            data[0] = (byte)(sampleTime * 10);
            ConfigFile.SettingsContainer.sampleTime = sampleTime;
            

            // Altitudes go to the device in metres; 1000 ft becomes 305 m, sent as 0x01, 0x31.
            ushort switchAltitude = (ushort)GetCorrectAltitudeInMeters((int)numericUpDownSwitchAltitude.Value); //0 to 16000 m      CONST max   65535
            data[1] = (byte)(switchAltitude >> 8);
            data[2] = (byte)(switchAltitude);
            ConfigFile.SettingsContainer.switchAltitude = switchAltitude;

            // Sent in whole seconds without unit conversion; the control's maximum of 9999 fits in
            // two bytes.
            ushort switchTime =  (ushort)numericUpDownSwitchTime.Value; //1 to 1000 s                 CONST max   65535
            data[3] = (byte)(switchTime >> 8);
            data[4] = (byte)(switchTime);
            // The value is saved to the F5J slot or the normal slot according to bit 5 of the
            // current mask.
            if ((m_controlType & C_MASK_START_ALTITUDE_RECORD) == C_MASK_START_ALTITUDE_RECORD)
            {
                ConfigFile.SettingsContainer.f5j_switchTime = switchTime;
            }
            else
            {
                ConfigFile.SettingsContainer.switchTime = switchTime;
            }
            

            ushort triggerAltitude = (ushort)GetCorrectAltitudeInMeters((int)numericUpDownTriggerAltitude.Value);// 0 to 650 meters    CONST max   65535
            data[5] = (byte)(triggerAltitude >> 8);
            data[6] = (byte)(triggerAltitude);
            ConfigFile.SettingsContainer.triggerAltitude = triggerAltitude;


            // The mask fits in the low byte for the defined bits, so data[7] is 0 for them.
            ushort controlType = (ushort)m_controlType;
            data[7] = (byte)(controlType >> 8);
            data[8] = (byte)(controlType);
            ConfigFile.SettingsContainer.controlType = m_controlType;

            if (checkBoxAllowEmergencyMotorON.Checked)
            {
                data[9] = 1;
            }
            else
            {
                data[9] = 0;
            }
            ConfigFile.SettingsContainer.allowMotorEmergencyON = checkBoxAllowEmergencyMotorON.Checked;

            // The configuration is updated before the send, so it holds the new values even if the
            // device never acknowledges.
            data[10] = m_settings.loggedParameters; //loggedParameters
            ConfigFile.SettingsContainer.parametersToLog = m_settings.loggedParameters;

            // If 31 sends draw no acknowledgement the error box is shown and the settings string
            // is left as it was.
            m_adbCommandDone = false;
            m_communicationTries = 0;
            while (m_adbCommandDone == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowCommunicationErrorMessage();
                    return;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendArray(0x01, (int)ADB_ALTIS_MESSAGES_ID.SET_SETTINGS, data, 11);
               
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
            // Rebuilds the summary so it matches what was just written.
            prepareDeviceSettingsString();
        }

        /// <summary>
        /// Requests serial number, settings, firmware version and memory pointer in that order,
        /// each in its own retry loop, then fills the controls from the decoded fields.
        /// </summary>
        private void ReadSettingsAllInOne()
        {
            // Clearing all four flags first keeps a reply from an earlier read from satisfying
            // these loops.
            m_settingsReceived = false;
            m_snReceived = false;
            m_fwvReceived = false;
            m_mempointReceived = false;

            m_communicationTries = 0;
            // A failure in any loop returns at once, leaving the controls and the settings string
            // unchanged.
            while (m_snReceived == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {                    
                    ShowCommunicationErrorMessage();
                    return;
                }
                m_communicationTries++;
                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.GET_SERIAL_NUMBER, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
            m_communicationTries = 0; 
            while (m_settingsReceived == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {                
                    ShowCommunicationErrorMessage();
                    return;
                }
                m_communicationTries++;
                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.GET_SETTINGS, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
            m_communicationTries = 0;   
            while (m_fwvReceived == false)
            {               
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowCommunicationErrorMessage();
                    return;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.GET_FIRMWARE_VERSION, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
            m_communicationTries = 0;
            while (m_mempointReceived == false)
            {               
                if (m_communicationTries > MAX_COMM_TRIES)
                {   
                    ShowCommunicationErrorMessage();
                    return;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.GET_ACTUAL_MEMORY_POINTER, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }

            // Setting Value outside the control's Minimum and Maximum throws, so the device values
            // must fall within the ranges set in the designer.
            numericUpDownSampleTime.Value = (decimal)m_settings.sampleTime;
            // The Up/Down pair returns to the same value; at the maximum the order is reversed
            // because UpButton would stay put and DownButton would then lower it.
            if (numericUpDownSampleTime.Value == numericUpDownSampleTime.Maximum)
            {
                numericUpDownSampleTime.DownButton();
                numericUpDownSampleTime.UpButton();
            }
            else
            {
                numericUpDownSampleTime.UpButton();
                numericUpDownSampleTime.DownButton();
            }

            numericUpDownSwitchAltitude.Value = GetCorrectAltitudeUnit(m_settings.switchAltitude);
            if (numericUpDownSwitchAltitude.Value == numericUpDownSwitchAltitude.Maximum)
            {
                numericUpDownSwitchAltitude.DownButton();
                numericUpDownSwitchAltitude.UpButton();
            }
            else
            {
                numericUpDownSwitchAltitude.UpButton();
                numericUpDownSwitchAltitude.DownButton();
            }

            numericUpDownTriggerAltitude.Value = GetCorrectAltitudeUnit(m_settings.trigerAltitude);
            if (numericUpDownTriggerAltitude.Value == numericUpDownTriggerAltitude.Maximum)
            {
                numericUpDownTriggerAltitude.DownButton();
                numericUpDownTriggerAltitude.UpButton();
            }
            else
            {
                numericUpDownTriggerAltitude.UpButton();
                numericUpDownTriggerAltitude.DownButton();
            }
            
            numericUpDownSwitchTime.Value = (decimal)m_settings.switchTime;
            if (numericUpDownSwitchTime.Value == numericUpDownSwitchTime.Maximum)
            {
                numericUpDownSwitchTime.DownButton();
                numericUpDownSwitchTime.UpButton();
            }
            else
            {
                numericUpDownSwitchTime.UpButton();
                numericUpDownSwitchTime.DownButton();
            }

            // Applied after the numeric values so the enable states it sets are final.
            SetControlType(m_settings.controlType);

            // 655.35 comes from the bytes 0xFF 0xFF and is shown as "---.-"; other values keep one
            // decimal place.
            if (m_f5j_Altitude != 655.35)
            {
                textBoxStartAltitude.Text = m_f5j_Altitude.ToString("#0.0");
            }
            else
            {
                textBoxStartAltitude.Text = "---.-";
            }

            setLoggedParrametersCheckBoxes();

            // The label keeps the localized prefix, so prepareDeviceSettingsString includes it in
            // the SerialNumber value.
            labelSerialNumber.Text = m_loc.GetLocalizedText("Serial number : ", true) + m_serialNumber;
            labelFirmwareVersion.Text = m_loc.GetLocalizedText("FW Version : ", true) + m_fw_version;
           
            SetMemoryUsageTextBox(m_memoryUsage);
            checkBoxAllowEmergencyMotorON.Checked = m_allowEmergencyMotorON;
            prepareDeviceSettingsString();
        }

        /// <summary>
        /// Builds "Key:value;" pairs from what the controls show now; flags are written as "1" or
        /// "0" and numeric inputs with invariant culture, so decimals use a point.
        /// </summary>
        private void prepareDeviceSettingsString()
        {
            m_deviceSettings = "SerialNumber:" + labelSerialNumber.Text + ";";
            m_deviceSettings = m_deviceSettings + "Firmware:" + labelFirmwareVersion.Text + ";";
            m_deviceSettings = m_deviceSettings + "MemoryUsage:" + textBoxMemoryUsage.Text + ";";

            m_deviceSettings = m_deviceSettings + "AltitudeSwitchFlag:" + (checkBoxAltitudeSwitch.Checked ? "1" : "0") + ";";
            m_deviceSettings = m_deviceSettings + "AltitudeSwitch:" + numericUpDownSwitchAltitude.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + ";";
            m_deviceSettings = m_deviceSettings + "F5Jflag:" + (checkBoxF5JStartAltitudeRecord.Checked ? "1" : "0") + ";";
            // String.ToString with a format provider returns the string as is, so the start height
            // keeps the format it had when the text box was filled.
            m_deviceSettings = m_deviceSettings + "F5JstartHeight:" + textBoxStartAltitude.Text.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + ";";
            m_deviceSettings = m_deviceSettings + "TimeSwitchFlag:" + (checkBoxTimeSwitch.Checked ? "1" : "0") + ";";
            m_deviceSettings = m_deviceSettings + "TimeSwitch:" + numericUpDownSwitchTime.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + ";";
            m_deviceSettings = m_deviceSettings + "AllowEmergencyOn:" + (checkBoxAllowEmergencyMotorON.Checked ? "1" : "0") + ";";
            // The trigger is recorded as the combo index, 0 to 2, not as mask bits.
            m_deviceSettings = m_deviceSettings + "TriggerType:" + comboBoxTriggerType.SelectedIndex.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + ";";
            m_deviceSettings = m_deviceSettings + "TriggerAltitude:" + numericUpDownTriggerAltitude.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + ";";
            m_deviceSettings = m_deviceSettings + "SampleTime:" + numericUpDownSampleTime.Value.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + ";";
            m_deviceSettings = m_deviceSettings + "LogTemperature:" + (checkBoxLogTemperature.Checked ? "1" : "0") + ";";
            m_deviceSettings = m_deviceSettings + "LogOnBoardVoltage:" + (checkBoxLogBoardVoltage.Checked ? "1" : "0") + ";";
            m_deviceSettings = m_deviceSettings + "LogThrottlePWM:" + (checkBoxLogThrottlePWM.Checked ? "1" : "0") + ";";

        }        
        #endregion

        /// <summary>
        /// Sends the low 32 bits of the number big-endian to the given address, resending
        /// WRITE_SERIAL_NUMBER until acknowledged.
        /// </summary>
        private void WriteSerialNumber(byte address, Int64 serialNumber)
        {
            byte[] data = new byte[4];

            m_adbCommandDone = false;
            m_communicationTries = 0;
            // 0x01020304 becomes the bytes 01 02 03 04.
            data[0] = (byte)(serialNumber >> 24);
            data[1] = (byte)(serialNumber >> 16);
            data[2] = (byte)(serialNumber >> 8);
            data[3] = (byte)(serialNumber);
            while (m_adbCommandDone == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowCommunicationErrorMessage();
                    return;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendArray(address, (int)ADB_ALTIS_MESSAGES_ID.WRITE_SERIAL_NUMBER, data, 4);

                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
        }

        /// <summary>
        /// Starts a download: refreshes the memory pointer, arms the timeout, asks the protocol for
        /// that many bytes and starts RefreshThread; it returns without waiting for the data.
        /// </summary>
        private void ReadMeasuredData()
        {
            this.m_measuredDataTimeout = false;

            m_dataReady = false;
            m_readData = null;
            progressBar.Value = 0;
            progressBar.Maximum = 100;
            // A new thread object is made for each download because a Thread can be started only
            // once.
            if (m_refreshThread == null)
            {
                m_refreshThread = new Thread(new ThreadStart(this.RefreshThread));
            }
            else
            {
                m_refreshThread.Abort();
                m_refreshThread = new Thread(new ThreadStart(this.RefreshThread));
            }

            // The pointer is re-read so m_measDataLength and the timeout reflect the device's
            // current contents.
            m_mempointReceived = false;
            m_communicationTries = 0;
            while (m_mempointReceived == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowCommunicationErrorMessage();
                    m_refreshThread.Abort();
                    return;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.GET_ACTUAL_MEMORY_POINTER, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }

            // The budget is 300 ms per percent of memory used, covering the whole download; 50%
            // gives 15000 ms.
            timerMDR.Interval = (int)(m_memoryUsage * 300); //timer for response from device timeout
            if (timerMDR.Interval < 300)
            {
                timerMDR.Interval = communicationStartDelay;
            }
            // The timer is armed before the request so a device that never answers still ends the
            // download loop.
            timerMDR.Enabled = true;

            // The protocol's ReceivingMode is what keeps RefreshThread's loop running.
            m_adbProtocol.ADB_GetMeasuredData(m_measDataLength);
            
            m_refreshThread.Start();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke; buttonEnabled re-enables the action buttons when
        /// the download has ended.
        /// </summary>
        private void RefreshData(string text, int value, bool buttonEnabled)
        {
            this.Text = text;
            progressBar.Value = value;
            this.Refresh();
            UpdateButtons(buttonEnabled);            
        }

        /// <summary>
        /// Requires m_parent to be a mainForm; it passes the split flights and the settings
        /// summary.
        /// </summary>
        private void ShowData()
        {
            mainForm parentForm = (mainForm)m_parent;
            parentForm.showDownloadedData(MeasuredData, m_deviceSettings); 
        }
        /// <summary>
        /// Worker loop that mirrors download progress into the title and progress bar until the
        /// protocol leaves receive mode or the timer fires, then either reports a timeout or
        /// stores, saves and delivers the data, and reconnects to the device in both cases.
        /// </summary>
        public void RefreshThread()
        {
            // WinForms timer ticks are handled on the UI thread, which sets m_measuredDataTimeout
            // for this loop to see.
            timerMDR.Start();
            SetTextCallback stc = new SetTextCallback(RefreshData);
            ShowDataCallback sd = new ShowDataCallback(ShowData);

            int progress = 0;
            bool isFinished = false;
            while (m_adbProtocol.ReceivingMode)
            {
                
                //refresh progress bar
                if (this.InvokeRequired)
                {
                    // Progress above 100 is clamped and marks the download finished; isFinished
                    // then stays true for later passes and enables the buttons.
                    progress = m_adbProtocol.DataDownloadProgress;
                    if (progress > 100)
                    {
                        progress = 100;                        
                        isFinished = true;
                    }
                    else if (progress < 0)
                    {
                        progress = 0;
                        isFinished = false;
                    }
                    
                    // Invoke blocks until RefreshData runs on the UI thread, so each loop pass
                    // waits for one repaint.
                    this.Invoke(stc, new object[] { m_loc.GetLocalizedText("Downloading data ", true) + progress.ToString() + "%", progress, isFinished });
                }
                else
                {
                    this.Text = m_loc.GetLocalizedText("Downloading data ", true) + progress.ToString() + " %";
                    progressBar.Value = progress;
                }
                // Checked after the progress update, so the last shown value is the one reached
                // before the timeout.
                if (m_measuredDataTimeout)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            timerMDR.Stop();
            
            // On timeout no data is read from the protocol and nothing is passed to the parent.
            if (m_measuredDataTimeout)
            {          
   
                progress = 0;
                if (this.InvokeRequired)
                {               
                    this.Invoke(stc, new object[] { m_loc.GetLocalizedText(m_device, true), progress, true });
                }
                else
                {
                    this.Text = m_loc.GetLocalizedText(m_device, true);
                    progressBar.Value = progress;
                }
                MessageBox.Show(m_loc.GetLocalizedText("Timeout occurred during the data downloading.", true),
                 m_loc.GetLocalizedText("Data Downloading Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                m_measuredDataTimeout = false;
                // After a timeout the device is reconnected through ConnectToDevice, and no data
                // is passed to the main window. The protocol leaves its receive mode first, or the
                // reconnect replies would be taken as more measured data.
                m_adbProtocol.ReceivingMode = false;
                ConnectToDevice();
                return;
            }
             
            
            // Final progress is read once more so the bar shows where the transfer ended.
            progress = m_adbProtocol.DataDownloadProgress;
            if (progress > 100)
            {
                progress = 100;
            }
            else if (progress < 0)
            {
                progress = 0;
            }

            if (this.InvokeRequired)
            {
                
                this.Invoke(stc, new object[] { m_loc.GetLocalizedText(m_device, true), progress, true });

            }
            else
            {
                this.Text = m_loc.GetLocalizedText(m_device, true);
                progressBar.Value = progress;
            }
            // Fills m_readData by reference with the bytes collected by the protocol.
            m_adbProtocol.GetDownloadedData(ref m_readData);
       
            //Save data as "rawdata.dat"
            string AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
            // FileMode.Create replaces the file from the previous download.
            BinaryWriter writer = new BinaryWriter(new FileStream(Path.Combine(AppDataPath, "rawdata.dat"), FileMode.Create));
            foreach (byte element in m_readData)
            {
                // BinaryWriter.Write(sbyte) writes one byte, so the file holds exactly the
                // received bytes.
                sbyte sb = (sbyte)element;                
                writer.Write(sb);
            }
            writer.Close();
            if (m_readData != null)
            {
                m_dataReady = true;
            }

            // ShowData reads MeasuredData, which splits m_readData into flights on the UI thread.
            if (this.InvokeRequired)
            {

                this.Invoke(sd);

            }
            else
            {
                mainForm parentForm = (mainForm)m_parent;
                parentForm.showDownloadedData(MeasuredData, m_deviceSettings); 
            }

            // Reconnecting stops logging again and puts the device back into command mode.
            ConnectToDevice();
        }

        /// <summary>
        /// Reconnects, asks for confirmation unless usage already shows "0%", sends ERASE_MEMORY
        /// until acknowledged, then re-reads the pointer so the usage box shows the new level.
        /// </summary>
        private void EraseMemory()
        {
            // A failed connection has already shown its message and closed the port.
            if (ConnectToDevice() == false)
            {
                return;
            }
            // Relies on the exact text SetMemoryUsageTextBox writes for zero usage.
            if (textBoxMemoryUsage.Text != "0%")
            {
                if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to erase data?", true),
                m_loc.GetLocalizedText("Erase Data?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    // The erase acknowledgement sets the shared command flag, which was cleared
                    // just before the loop.
                    m_adbCommandDone = false;
                    m_communicationTries = 0;
                    while (m_adbCommandDone == false)
                    {
                        if (m_communicationTries > MAX_COMM_TRIES)
                        {
                            ShowCommunicationErrorMessage();
                            if (m_refreshThread != null)
                            {
                                m_refreshThread.Abort();
                            }
                            return;
                        }
                        m_communicationTries++;

                        m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.ERASE_MEMORY, 0);                      
                        System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
                    }
                    // Reading the pointer after the erase updates m_measDataLength and
                    // m_memoryUsage for the next download.
                    m_mempointReceived = false;
                    m_communicationTries = 0;
                    while (m_mempointReceived == false)
                    {
                        if (m_communicationTries > MAX_COMM_TRIES)
                        {
                            ShowCommunicationErrorMessage();
                            if (m_refreshThread != null)
                            {
                                m_refreshThread.Abort();
                            }
                            return;
                        }
                        m_communicationTries++;

                        m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.GET_ACTUAL_MEMORY_POINTER, 0);

                        System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
                    }

                    SetMemoryUsageTextBox(m_memoryUsage);
                }

            }
        }

        /// <summary>
        /// Finds every position where splitSequence occurs in data and cuts data into chunks
        /// starting at those positions; returns null when there is none.
        /// </summary>
        public List<byte[]> SplitData(byte[] data, byte[] splitSequence)
        {
            List<int> indexes = new List<int>();
            List<byte[]> outputList = new List<byte[]>();
            int length = 0;
            byte[] array = null;
            // get flight start indexes sequence "FLA" or "FLT"
            for (int i = 0; i < data.Length - splitSequence.Length; ++i)
            {
                bool search = false;
                // A position counts only if all bytes of the sequence match; the first mismatch
                // stops the inner loop.
                for (int j = 0; j < splitSequence.Length; ++j)
                {
                    if (splitSequence[j] == data[i + j])
                    {
                        search = true;
                    }
                    else
                    {
                        search = false;
                        break;
                    }
                }

                if (search)
                {
                    indexes.Add(i);
                }
            }

            // flight start indexes sequence "FLA" or "FLT" has not found
            if (indexes.Count == 0)
            {
                // MeasuredData uses this null to retry with the second marker.
                return null;
            }
           
            // split 
            for (int i = 0; i < indexes.Count - 1; ++i)
            {
                // Chunks run from one match to the next, so each keeps its marker at the start.
                length = indexes[i + 1] - indexes[i];
                // Chunks of 8 bytes or fewer are dropped; with matches at 0, 5 and 40 the first
                // chunk (5 bytes) is discarded and 5 to 40 is kept.
                if (length > 8)

                {
                    array = new byte[length];
                    Array.Copy(data, indexes[i], array, 0, length);
                    outputList.Add(array);
                }
                
            }
            // last one
            length = data.Length - indexes[indexes.Count - 1] - 4;
            // The last chunk ends 4 bytes before the end of data; with 100 bytes and a final match
            // at 40 it is 56 bytes long.
            array = new byte[length];
            Array.Copy(data, indexes[indexes.Count - 1], array, 0, length);
            outputList.Add(array);

            return outputList;
        }

        /// <summary>
        /// Changes the checkbox with its CheckedChanged handler detached, so
        /// ChangeControlTypeSettings is not re-entered; the two helpers below follow the same
        /// pattern.
        /// </summary>
        private void SetCheckBoxAltitudeSwitch(bool check)
        {
            this.checkBoxAltitudeSwitch.CheckedChanged -= new System.EventHandler(this.checkBoxAltitudeSwitch_CheckedChanged);
            checkBoxAltitudeSwitch.Checked = check;
            this.checkBoxAltitudeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxAltitudeSwitch_CheckedChanged);
        }

        private void SetCheckBoxF5JSwitch(bool check)
        {
            this.checkBoxF5JStartAltitudeRecord.CheckedChanged -= new System.EventHandler(this.checkBoxStartAltitudeRecord_CheckedChanged);
            checkBoxF5JStartAltitudeRecord.Checked = check;
            this.checkBoxF5JStartAltitudeRecord.CheckedChanged += new System.EventHandler(this.checkBoxStartAltitudeRecord_CheckedChanged);
        }

        private void SetCheckBoxTimeSwitch(bool check)
        {

            this.checkBoxTimeSwitch.CheckedChanged -= new System.EventHandler(this.checkBoxTimeSwitch_CheckedChanged);
            checkBoxTimeSwitch.Checked = check;
            this.checkBoxTimeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxTimeSwitch_CheckedChanged);  
        }

        /// <summary>
        /// Rebuilds m_controlType from the trigger combo and all four competition checkboxes after
        /// one of them changes, and applies the rules that tie the switch-time input to the F5J
        /// record option.
        /// </summary>
        private void ChangeControlTypeSettings(object sender)
        {
            // Built from scratch each time, so bits are never left over from an earlier state.
            int newControlType = 0;
            if (comboBoxTriggerType.SelectedIndex == 0)
            {
                newControlType = newControlType | C_MASK_RC_TRIGGER; //C_MASK_RC_TRIGGER = 8;
            }
            else if (comboBoxTriggerType.SelectedIndex == 1)
            {
                newControlType = newControlType | C_MASK_ALTITUDE_TRIGGER; //C_MASK_ALTITUDE_TRIGGER = 4;
            }
            else if (comboBoxTriggerType.SelectedIndex == 2)
            {
                newControlType = newControlType | C_MASK_ALWAYS_ON; //C_MASK_ALWAYS_ON = 16;
            }

            // Dispatches on the control name as set in the designer; the competition-restart box
            // has no case and only contributes its bit below.
            switch (((CheckBox)sender).Name)
            {
                case "checkBoxAltitudeSwitch":
                    {
                        if (checkBoxAltitudeSwitch.Checked)
                        {
                            numericUpDownSwitchAltitude.Value = GetCorrectAltitudeUnit(ConfigFile.SettingsContainer.switchAltitude);
                            numericUpDownSwitchAltitude.Enabled = true;
                        }
                        else
                        {
                            numericUpDownSwitchAltitude.Enabled = false; ;
                        }
                        break;
                    }
                case "checkBoxF5JStartAltitudeRecord":
                    {
                        // F5J record needs the time switch, so checking it forces the time switch
                        // on and loads the stored F5J switch time.
                        if (checkBoxF5JStartAltitudeRecord.Checked)
                        {
                            if (checkBoxTimeSwitch.Checked == false)
                            {
                                SetCheckBoxTimeSwitch(true);
                                numericUpDownSwitchTime.Enabled = true;
                            }
                            numericUpDownSwitchTime.Value = (decimal)ConfigFile.SettingsContainer.f5j_switchTime;
                        }
                        break;
                    }
                case "checkBoxTimeSwitch":
                    {
                        if (checkBoxTimeSwitch.Checked)
                        {
                            numericUpDownSwitchTime.Enabled = true;
                        }
                        else
                        {
                            // Unticking the time switch while F5J record is on puts the tick back
                            // without re-entering this handler.
                            if (checkBoxF5JStartAltitudeRecord.Checked)
                            {
                                SetCheckBoxTimeSwitch(true);
                                numericUpDownSwitchTime.Enabled = true;
                            }
                            else
                            {
                                numericUpDownSwitchTime.Enabled = false;
                            }
                        }
                        break;
                    }

            }

            // Bits are read after the switch above, so changes it forced are included.
            if (checkBoxF5JStartAltitudeRecord.Checked)
            {
                newControlType = newControlType | C_MASK_START_ALTITUDE_RECORD;
            }
            if (checkBoxAltitudeSwitch.Checked)
            {
                newControlType = newControlType | C_MASK_ALTITUDE_SWITCH;
            }
            if (checkBoxTimeSwitch.Checked)
            {
                newControlType = newControlType | C_MASK_TIME_SWITCH;
            }
            if (checkBoxAllowCompetitionRestart.Checked)
            {
                newControlType = newControlType | C_MASK_COMPETITION_RESTART;
            }
            // While SetControlType is applying a mask, the partly updated controls would give a
            // wrong value, so it is discarded.
            if (m_updateControlType == false)
            {
                m_controlType = newControlType;
            }
        }

        #region Control events

        /// <summary>
        /// Blocks the UI thread for the duration of the exchange; buttons are disabled for that
        /// time and the device title is restored afterwards.
        /// </summary>
        private void buttonReadSettings_Click(object sender, EventArgs e)
        {
            UpdateButtons(false);
            this.Text = m_loc.GetLocalizedText("Reading Device Settings ...", true);
            ReadSettingsAllInOne();
            
            this.Text = m_loc.GetLocalizedText("Altis v3", true);
            UpdateButtons(true);
        }

        private void buttonWriteSettings_Click(object sender, EventArgs e)
        {
            UpdateButtons(false);
            this.Text = m_loc.GetLocalizedText("Writing Device Settings ...", true);
            WriteSettingsAllInOne();
            // Short pause after the write before the buttons come back.
            System.Threading.Thread.Sleep(50);
            this.Text = m_loc.GetLocalizedText("Altis v3", true);
            UpdateButtons(true);
        }

        /// <summary>
        /// Does nothing when the last pointer reading showed empty memory.
        /// </summary>
        private void buttonReadData_Click(object sender, EventArgs e)
        {
            if (m_memoryUsage > 0)
            {
                // Gives the main window a chance to save unsaved data before the new download
                // replaces it.
                if (m_parent is mainForm)
                {
                    (m_parent as mainForm).CheckSaveIfChanges();
                }
                this.Cursor = Cursors.WaitCursor;               
                                
                ReadMeasuredData();
                // ReadMeasuredData returns once the worker starts, so the normal cursor comes back
                // while the download is still running.
                this.Cursor = Cursors.Default;
            }
        }

        private void buttonEraseMemory_Click(object sender, EventArgs e)
        {
            UpdateButtons(false);
            EraseMemory();            
            UpdateButtons(true);
        }

        /// <summary>
        /// Releases the device and port, keeps the current control-type mask in the configuration
        /// and stops any download thread.
        /// </summary>
        private void DeviceAltForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Errors while deactivating or closing are ignored so the remaining cleanup still
            // runs.
            try
            {
                if (m_adbProtocol != null)
                {
                    m_adbProtocol.DeactivateDevice();
                    m_adbProtocol.ClosePort();
                }
            }
            catch (Exception)
            {

            }
            ConfigFile.SettingsContainer.controlType = m_controlType;
            if (m_refreshThread != null)
            {
                m_refreshThread.Abort();
            }
        }

        /// <summary>
        /// Accepts a serial number only when its lowest byte is 0x01, for example 0x12345601.
        /// </summary>
        private bool isSerialNumberCorrect(Int64 serialNumber)
        {
            if ((serialNumber & 0xFF) == 0x001)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the device link, waits for a presence reply and then for STOP_LOGGING
        /// acknowledgements, returning false after closing the port if any stage runs out of tries.
        /// </summary>
        private bool ConnectToDevice()
        {
            // The 50 ms and 100 ms pauses give the device time between deactivation, activation
            // and the first request.
            m_adbProtocol.DeactivateDevice();
            System.Threading.Thread.Sleep(50);
            m_adbProtocol.ActivateDevice();
            System.Threading.Thread.Sleep(100);            

            m_communicationTries = 0;
            // Ends only when the presence reply sets m_isConnected.
            while (m_isConnected == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowUnableToConnectErrorMessage();
                    m_adbProtocol.DeactivateDevice();
                    m_adbProtocol.ClosePort();
                    return false;
                }
                m_communicationTries++;
                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.IS_THERE_DEVICE, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);

            }
            // STOP_LOGGING is acknowledged only by a one-byte reply of 'u', and the exchange is
            // done twice, each with its own retry count.
            m_adbCommandDone = false;
            m_communicationTries = 0;
            while (m_adbCommandDone == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowCommunicationErrorMessage();
                    m_adbProtocol.DeactivateDevice();
                    m_adbProtocol.ClosePort();
                    return false;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.STOP_LOGGING, 0);               
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
            m_adbCommandDone = false;            
            m_communicationTries = 0;
            while (m_adbCommandDone == false)
            {
                if (m_communicationTries > MAX_COMM_TRIES)
                {
                    ShowCommunicationErrorMessage();
                    m_adbProtocol.DeactivateDevice();
                    m_adbProtocol.ClosePort();                   
                    return false;
                }
                m_communicationTries++;

                m_adbProtocol.ADB_SendByte(0x01, (byte)ADB_ALTIS_MESSAGES_ID.STOP_LOGGING, 0);
                System.Threading.Thread.Sleep(THREAD_SLEEP_TIME);
            }
            return true;
        }
        
        /// <summary>
        /// Runs the start-up sequence once the form is visible: validates the configured port,
        /// creates and opens the protocol, connects, reads all settings and offers a firmware
        /// update. Any failure closes the form.
        /// </summary>
        private void DeviceAltForm_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            this.Text = m_loc.GetLocalizedText("Connecting to the device ...", true);
            m_isConnected = false;
            UpdateButtons(false);
            this.Cursor = Cursors.WaitCursor;
            this.Refresh();

            // With no port configured the form stays open with its buttons disabled.
            if (ConfigFile.SettingsContainer.comunicationPort == "")
            {
                MessageBox.Show(m_loc.GetLocalizedText("Please choose correct serial port.", true),
                                m_loc.GetLocalizedText("Error!", true));
                m_isConnected = false;
                UpdateButtons(false);
                m_device = "No device connected";
                this.Cursor = Cursors.Default;
                return; ;
            }

            // The port name must match one reported by SerialPort.GetPortNames exactly.
            String[] Available_Ports = System.IO.Ports.SerialPort.GetPortNames();
            bool foundPort = false;
            foreach (string port in Available_Ports)
            {
                if (port == ConfigFile.SettingsContainer.comunicationPort)
                {
                    foundPort = true;
                    break;
                }
            }
            if (foundPort == false)
            {
                ShowUnableToConnectErrorMessage();

                
                this.Cursor = Cursors.Default;

                Close();
                return;
            }


            // Opens at 115200 baud with this side as master.
            m_adbProtocol = new ADB_Comm.ADB_Protocol(ConfigFile.SettingsContainer.comunicationPort, 115200, ADB_Comm.ADB_Protocol.ADB_Type.MASTER, 0);

            // The handler is attached before the port opens so no early reply is missed.
            m_adbProtocol.MessageReceived += m_adbProtocol_MessageReceived;
            bool res = true;
            try
            {
                res = m_adbProtocol.OpenPort();                
            }
            catch (Exception)
            {
                ShowUnableToConnectErrorMessage();

                this.Cursor = Cursors.Default;
                Close();
                return;
            }
            // A true result from OpenPort is treated as failure to open.
            if (res)
            {
                ShowUnableToConnectErrorMessage();
                this.Cursor = Cursors.Default;
                Close();
                return;
            }

            if(ConnectToDevice() == false)
            {
                this.Cursor = Cursors.Default;
                Close();
                return;
            }

            this.Cursor = Cursors.Default;
            this.Text = m_loc.GetLocalizedText("Altis v3", true);
            progressBar.Value = progressBar.Maximum;
            this.Text = m_loc.GetLocalizedText("Downloading Device Settings ...", true);
            
            
            // Fills the controls and m_fw_version, which CheckFwVersion then compares.
            ReadSettingsAllInOne();
            this.Text = m_loc.GetLocalizedText("Altis v3", true);
            CheckFwVersion();
            UpdateButtons(true);
            this.Refresh();
        }

        /// <summary>
        /// Decodes device replies and sets the fields the wait loops poll; replies with an error
        /// code or an unexpected data length are ignored, so the sender simply resends.
        /// </summary>
        private void m_adbProtocol_MessageReceived(object sender, ADB_Comm.ADB_Protocol.ADB_EventArgs e)
        {            
            if (e.message.error != 0)
            {
                return;
            }
            switch ((ADB_ALTIS_MESSAGES_ID)(e.message.ID))
            {
                // Any one-byte presence reply marks the device connected.
                case ADB_ALTIS_MESSAGES_ID.IS_THERE_DEVICE:                    
                        if (e.message.data.Length != 1)
                        {
                            return;
                        }
                        m_device = "Altis v3";
                        m_isConnected = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.GET_SETTINGS:
                    if (e.message.data.Length != 13)
                    {
                        return;
                    }
                    // Multi-byte fields are big-endian; data[0] = 25 gives a sample time of 2.5 s.
                    m_settings.sampleTime = (double)e.message.data[0] / 10;
                    ushort data1 = e.message.data[1];
                    data1 = (ushort)((data1 << 8) + e.message.data[2]);
                    m_settings.switchAltitude = data1;
                    ushort data2 = e.message.data[3];
                    data2 = (ushort)((data2 << 8) + e.message.data[4]);
                    m_settings.switchTime = data2;
                    ushort data3 = e.message.data[5];
                    data3 = (ushort)((data3 << 8) + e.message.data[6]);
                    m_settings.trigerAltitude = data3;
                    ushort data4 = e.message.data[7];
                    data4 = (ushort)((data4 << 8) + e.message.data[8]);
                    m_settings.controlType = data4;
                    // Start altitude arrives in hundredths; 0x30 0x39 is 12345, giving 123.45.
                    ushort data = e.message.data[9];
                    data = (ushort)((data << 8) + e.message.data[10]);
                    m_f5j_Altitude = (double)data/100;
                    data4 = e.message.data[11];
                    if (data4 == 1)
                    {
                        m_allowEmergencyMotorON = true;
                    }
                    else
                    {
                        m_allowEmergencyMotorON = false;
                    }
                    m_settings.loggedParameters = e.message.data[12];
                    m_settingsReceived = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.GET_SERIAL_NUMBER:
                    if (e.message.data.Length != 4)
                    {
                        return;
                    }
                    // Four bytes big-endian into a 64-bit field, so the value is at most
                    // 0xFFFFFFFF.
                    m_serialNumber = e.message.data[0];
                    m_serialNumber = (m_serialNumber << 8) + e.message.data[1];
                    m_serialNumber = (m_serialNumber << 8) + e.message.data[2];
                    m_serialNumber = (m_serialNumber << 8) + e.message.data[3];
                    // A zero serial number marks the settings as changed.
                    if (m_serialNumber == 0x00000000)
                    {
                        m_settings.settingsChanged = true;
                    }
                    m_snReceived = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.GET_FIRMWARE_VERSION:
                    if (e.message.data.Length != 2)
                    {
                        return;
                    }
                    // Two bytes become "major.minor"; 3 and 12 give "3.12".
                    m_fw_version = e.message.data[0].ToString() + ".";
                    m_fw_version += e.message.data[1].ToString();
                    m_fwvReceived = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.GET_ACTUAL_MEMORY_POINTER:
                    if (e.message.data.Length != 3)
                    {
                        return;
                    }
                    // A 24-bit big-endian length; 0x00 0x80 0x00 is 32768, which is 25% of 131072.
                    UInt64 measDataLength = e.message.data[0];
                    measDataLength = (measDataLength << 8) + e.message.data[1];
                    measDataLength = (measDataLength << 8) + e.message.data[2];
                    // The cap keeps usage at or below 100%.
                    if (measDataLength > 131072)
                    {
                        measDataLength = 131072;
                    }
                    m_measDataLength = measDataLength;
                    m_memoryUsage = Math.Round((((double)m_measDataLength / 131072) * 100),2);
                    m_mempointReceived = true;
                    break;
                // Erase, settings write and serial write are acknowledged without checking the
                // reply data.
                case ADB_ALTIS_MESSAGES_ID.ERASE_MEMORY:                    
                    m_adbCommandDone = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.STOP_LOGGING:
                    if (e.message.data.Length != 1 || e.message.data[0] != 'u')
                    {
                        return;
                    }
                    m_adbCommandDone = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.SET_SETTINGS:
                    m_adbCommandDone = true;
                    break;
                case ADB_ALTIS_MESSAGES_ID.WRITE_SERIAL_NUMBER:
                    m_adbCommandDone = true;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Compares major and minor of the web version with the device version and, if the web one
        /// is newer, offers to open its download; nothing happens when no web version was supplied.
        /// </summary>
        private void CheckFwVersion()
        {
            if (m_webFwVersion != string.Empty)
            {
                string[] webSplit = m_webFwVersion.Split('.');
                string[] DevSplit = m_fw_version.Split('.');
                int webMajor = 0;
                int webMinor = 0;
                int devMajor = 0;
                int devMinor = 0;
                // With fewer than two parts on either side all four numbers stay 0 and no update
                // is offered.
                if (webSplit.Length >= 2 && DevSplit.Length >= 2)
                {
                    webMajor = int.Parse(webSplit[0]);
                    webMinor = int.Parse(webSplit[1]);
                    devMajor = int.Parse(DevSplit[0]);
                    devMinor = int.Parse(DevSplit[1]);
                }
                bool update = false;
                // 2.0 beats 1.9 on major; with equal majors 1.4 beats 1.3; extra parts beyond the
                // minor are ignored.
                if (webMajor > devMajor)
                {
                    update = true;
                }
                else if (webMajor == devMajor && webMinor > devMinor)
                {
                    update = true;
                }
                else
                {
                    update = false;
                }
                if (update)
                {
                    if (MessageBox.Show(m_loc.GetLocalizedText("A newer version of Altis v3 firmware is available.", true) + " \n" +
                           m_loc.GetLocalizedText("Would you like to download current version?", true) + "\n\n" +
                           m_loc.GetLocalizedText("Your version is: ", true) + m_fw_version + "\n" +
                           m_loc.GetLocalizedText("Current version is: ", true) + m_webFwVersion + "\n\n" +
                           m_loc.GetLocalizedText("Change Log:", true) + "\n" +
                           m_fWchangeLog,
                           m_loc.GetLocalizedText("A newer version available!", true),
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Opens the download address with the web version escaped by
                        // Uri.EscapeDataString, leaving it to the system's default handler.
                        Process.Start("http://www.talroro.example/download/Altis%20v3%20" + Uri.EscapeDataString(m_webFwVersion) + "%20firmware.zip");
                    }
                }
            }
        }

        /// <summary>
        /// The four competition checkboxes share ChangeControlTypeSettings, which tells them apart
        /// by the sender's name.
        /// </summary>
        private void checkBoxAllowCompetitionRestart_CheckedChanged(object sender, EventArgs e)
        {
            ChangeControlTypeSettings(sender);
        }
        private void checkBoxAltitudeSwitch_CheckedChanged(object sender, EventArgs e)
        {
            ChangeControlTypeSettings(sender);
        }
        
        private void checkBoxTimeSwitch_CheckedChanged(object sender, EventArgs e)
        {
            ChangeControlTypeSettings(sender);
        }

        private void checkBoxStartAltitudeRecord_CheckedChanged(object sender, EventArgs e)
        {                     
            ChangeControlTypeSettings(sender);
        }

        /// <summary>
        /// Rebuilds the mask from the checkboxes plus the selected trigger and sets whether the
        /// trigger altitude can be edited; RC trigger is refused after loading while altitude
        /// switch or F5J record is on.
        /// </summary>
        private void comboBoxTriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int newControlType = 0;
            if (checkBoxAltitudeSwitch.Checked)
            {
                newControlType = newControlType | C_MASK_ALTITUDE_SWITCH;
            }
            if (checkBoxTimeSwitch.Checked)
            {
                newControlType = newControlType | C_MASK_TIME_SWITCH;
            }
            if (checkBoxF5JStartAltitudeRecord.Checked)
            {
                newControlType = newControlType | C_MASK_START_ALTITUDE_RECORD;
            }
            if (checkBoxAllowCompetitionRestart.Checked)
            {
                newControlType = newControlType | C_MASK_COMPETITION_RESTART;
            }
            if (comboBoxTriggerType.SelectedIndex == 0)
            {                
                // The check is skipped before m_formLoaded, so InitForm and early SetControlType
                // calls can select RC trigger without a message.
                if ((checkBoxAltitudeSwitch.Checked || checkBoxF5JStartAltitudeRecord.Checked) && m_formLoaded)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("Can not select RC trigger if competition settings are enabled!", true), m_loc.GetLocalizedText("Selection error!", true));
                    // Assigning SelectedIndex here raises SelectedIndexChanged again, which reruns
                    // this handler for the restored index; an earlier index of 0 falls back to
                    // always on.
                    if (prevSelectedIndex == 1)
                    {
                        comboBoxTriggerType.SelectedIndex = 1;
                        newControlType = newControlType | C_MASK_ALTITUDE_TRIGGER; //C_MASK_ALTITUDE_TRIGGER = 4;
                        numericUpDownTriggerAltitude.Enabled = true;
                    }
                    else if (prevSelectedIndex == 2)
                    {
                        comboBoxTriggerType.SelectedIndex = 2;
                        newControlType = newControlType | C_MASK_ALWAYS_ON; //C_MASK_ALWAYS_ON = 16;
                        numericUpDownTriggerAltitude.Enabled = false;
                    }
                    else
                    {
                        comboBoxTriggerType.SelectedIndex = 2;
                        newControlType = newControlType | C_MASK_ALWAYS_ON; //C_MASK_ALWAYS_ON = 16;
                        numericUpDownTriggerAltitude.Enabled = false;
                    }
                    
                }
                else
                {                    
                    newControlType = newControlType | C_MASK_RC_TRIGGER; //C_MASK_RC_TRIGGER = 8;
                    numericUpDownTriggerAltitude.Enabled = false;
                }
            }else if (comboBoxTriggerType.SelectedIndex == 1)
            {
                newControlType = newControlType | C_MASK_ALTITUDE_TRIGGER; //C_MASK_ALTITUDE_TRIGGER = 4;
                numericUpDownTriggerAltitude.Enabled = true;
            }else if (comboBoxTriggerType.SelectedIndex == 2)
            {
                newControlType = newControlType | C_MASK_ALWAYS_ON; //C_MASK_ALWAYS_ON = 16;
                numericUpDownTriggerAltitude.Enabled = false;
            }
            // During SetControlType the mask being applied is kept rather than rebuilt from
            // half-updated controls.
            if (m_updateControlType == false)
            {
                m_controlType = newControlType;
            }
            // Recorded after any restore, so a refused RC selection leaves the restored index as
            // the previous one.
            prevSelectedIndex = comboBoxTriggerType.SelectedIndex;
        }

        /// <summary>
        /// Fires once per download: it flags the timeout for RefreshThread and stops itself.
        /// </summary>
        private void timerMDR_Tick(object sender, EventArgs e)
        {
            this.m_measuredDataTimeout = true;

            timerMDR.Stop();
        }
        /// <summary>
        /// Escape closes the dialog, which runs the FormClosed cleanup.
        /// </summary>
        private void DeviceAltFormADB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Sets or clears the temperature bit (0x02) in the logged-parameter byte; the two handlers
        /// below do the same for voltage (0x08) and throttle input (0x04).
        /// </summary>
        private void checkBoxLogTemperature_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLogTemperature.Checked)
            {
                // With voltage already set, 0x08 becomes 0x0A; the cast is needed because the mask
                // is an int.
                m_settings.loggedParameters = (byte)(m_settings.loggedParameters | AltisSettings.C_MASK_V4_LOG_TEMP);
            }
            else
            {
                m_settings.loggedParameters = (byte)(m_settings.loggedParameters & ~AltisSettings.C_MASK_V4_LOG_TEMP);
            }
            // The configuration is updated only for changes made after InitForm.
            if (m_formLoaded)
            {
                ConfigFile.SettingsContainer.parametersToLog = m_settings.loggedParameters;
            }
        }

        private void checkBoxLogBoardVoltage_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLogBoardVoltage.Checked)
            {
                m_settings.loggedParameters = (byte)(m_settings.loggedParameters | AltisSettings.C_MASK_V4_LOG_VOLTAGE);
            }
            else
            {
                m_settings.loggedParameters = (byte)(m_settings.loggedParameters & ~AltisSettings.C_MASK_V4_LOG_VOLTAGE);
            }
            if (m_formLoaded)
            {
                ConfigFile.SettingsContainer.parametersToLog = m_settings.loggedParameters;
            }
        }

        private void checkBoxLogThrottlePWM_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLogThrottlePWM.Checked)
            {
                m_settings.loggedParameters = (byte)(m_settings.loggedParameters | AltisSettings.C_MASK_V4_LOG_THROTTLE_IN);
            }
            else
            {
                m_settings.loggedParameters = (byte)(m_settings.loggedParameters & ~AltisSettings.C_MASK_V4_LOG_THROTTLE_IN);
            }
            if (m_formLoaded)
            {
                ConfigFile.SettingsContainer.parametersToLog = m_settings.loggedParameters;
            }
        }
        /// <summary>
        /// Splits the last download into flights on the "FLA" marker, falling back to "FLT" when
        /// that finds none; null when neither occurs.
        /// </summary>
        public List<byte[]> MeasuredData
        {
            get
            {
                    List<byte[]> flightData = SplitData(m_readData, Encoding.ASCII.GetBytes("FLA"));
                    if (flightData == null)
                        flightData = SplitData(m_readData, Encoding.ASCII.GetBytes("FLT"));

                    return flightData;
            }
        }

        /// <summary>
        /// Reports whether the last download produced a buffer.
        /// </summary>
        public bool DataReady
        {
            get
            {
                return m_dataReady;
            }
        }

        /// <summary>
        /// Start altitude from the last settings reply, with 655.35 for the all-ones value.
        /// </summary>
        public double F5J_Altitude
        {
            get { return m_f5j_Altitude; }
        }
    }
}
