/*
 * A Windows Forms wizard for the settings of an altimeter device. It defines bit masks and index
 * tables for competition options, triggers, logged channels, screens, shown measures and COM
 * modes, and holds the settings in fields. Its constructors cover four cases. The first builds the
 * full form for a connected device, calls FillForm and adds tooltips. The second sets paths and
 * calls FW_Refresh without building controls. The third parses settings bytes from a hex string
 * and opens a read-only viewer. The fourth sends a format command and closes.
 * setDefaultCompetitions and setInfoCompetitions append entries to m_competitions.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO;
using System.Xml;
using System.IO.Ports;
using Microsoft.Win32;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ZedGraph;

using BelleRio;
using BelleRio.Localization; 

namespace BelleRio.Wizzard
{
	public partial class WizardNanoAltForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts empty, but the first constructor replaces it with the list the caller passes in,
		/// so both share that list.
		/// </summary>
		private List<FW_Detail> m_FW_List = new List<FW_Detail>();
		
		/// <summary>
		/// Command codes passed to SaveCommands; the formatting constructor sends
		/// C_COMMAND_RESET_FORMAT_DISK.
		/// </summary>
		public const int C_COMMAND_RESET_FLIGHT_COUNTER        = 1;
		public const int C_COMMAND_RESET_FORMAT_DISK           = 2;
		
		/// <summary>
		/// Each flag is a separate power of two, so flags combine with OR and are tested with AND.
		/// Read as a sum of these flags, the F5J preset value 662 is 512+128+16+4+2: throttle
		/// switch, throttle start, F5J-like, emergency motor on and time switch.
		/// </summary>
		public const int C_MASK_COMPET_NONE                    = 0;
		public const int C_MASK_COMPET_ALTITUDE_SWITCH         = 1;
		public const int C_MASK_COMPET_TIME_SWITCH             = 2;
		public const int C_MASK_COMPET_EMERGENCY_MOTOR_ON      = 4;
		public const int C_MASK_COMPET_RESTART_EN              = 8;
		public const int C_MASK_COMPET_F5J_LIKE                = 16;
		public const int C_MASK_COMPET_ANTI_ZOOM               = 32;
		public const int C_MASK_COMPET_F3K_MODE                = 64;
		public const int C_MASK_COMPET_THROTTLE_START          = 128;
		public const int C_MASK_COMPET_ALTITUDE_START          = 256;
		public const int C_MASK_COMPET_THROTTLE_SWITCH         = 512;
		public const int C_MASK_COMPET_F3X_TOWHOOK             = 1024;
		public const int C_MASK_COMPET_ENERGY_LIMITER          = 2048;
		public const int C_MASK_COMPET_SLOW_DOWN_TRHOTTLE_OFF  = 4096;
		public const int C_COMPET_F5K                          = 8192;
		public const int C_MASK_COMPET_JOULE                   = 16384;
		/// <summary>
		/// Declared as uint, unlike the int flags above.
		/// </summary>
		public const uint C_MASK_HEIGHT_LIMIT                  = 32768;
		
		/// <summary>
		/// Flags for a second option word, numbered from 1 again and kept apart from the first set.
		/// </summary>
		public const int COMPET2_MASK_COMPET_NONE                    =      0;
		public const int COMPET2_ZOOM_TIME_WINDOW_CHECK              =      1;


		/// <summary>
		/// Trigger flags, one bit each, from 0x01 to 0x08.
		/// </summary>
		public const int C_MASK_ALTITUDE_TRIGGER               = 0x01;
		public const int C_MASK_RC_TRIGGER                     = 0x02;
		public const int C_MASK_ALWAYS_ON                      = 0x04;
		public const int C_MASK_OVERWRITE_DATA                 = 0x08;

		/// <summary>
		/// Logged channel bits; the ninth channel is 0x100, so the full mask does not fit in one
		/// byte.
		/// </summary>
		public const int C_MASK_LOG_ALTITUDE                   = 0x01;
		public const int C_MASK_LOG_SENSOR_TEMP                = 0x02;
		public const int C_MASK_LOG_IN_THROTTLE                = 0x04;
		public const int C_MASK_LOG_ALTIS_VIN                  = 0x08;
		public const int C_MASK_LOG_OUT_THROTTLE               = 0x10;
		public const int C_MASK_LOG_PWS_VOLTAGE                = 0x20;
		public const int C_MASK_LOG_PWS_CURRENT                = 0x40;
		public const int C_MASK_LOG_PWS_POWER                  = 0x80;
		public const int C_MASK_LOG_PWS_ENERGY                 = 0x100;			

		/// <summary>
		/// Consecutive values 0 to 4, used as choices rather than single bits.
		/// </summary>
		public const int C_MASK_SCREEN_F5J                     = 0;
		public const int C_MASK_SCREEN_MEAS                    = 1;
		public const int C_MASK_SCREEN_F5K                     = 2;
		public const int C_MASK_SCREEN_ENERGY                  = 3;
		public const int C_MASK_SCREEN_ERES                    = 4;

		/// <summary>
		/// Measure indexes from 0 to 20; C_MASK_MS_SHOW_MAXIMUM_CONSTANT equals the last index, 20,
		/// the same value as C_MASK_MS_SHOW_PWS_ENERGY.
		/// </summary>
		public const int C_MASK_MS_SHOW_NONE                       = 0;
		public const int C_MASK_MS_SHOW_ALTITUDE                   = 1;
		public const int C_MASK_MS_SHOW_VARIO                      = 2;
		public const int C_MASK_MS_SHOW_SENS_TEMP                  = 3;
		public const int C_MASK_MS_SHOW_V_IN                       = 4;
		public const int C_MASK_MS_SHOW_THROTTLE_IN                = 5;
		public const int C_MASK_MS_SHOW_MAX_ALT                    = 6;
		public const int C_MASK_MS_SHOW_F5J_ALT                    = 7;
		public const int C_MASK_MS_SHOW_THROTTLE_OUT               = 8;
		public const int C_MASK_MS_SHOW_GLOBAL_TIMER               = 9;
		public const int C_MASK_MS_SHOW_PRESSURE                   = 10;
		public const int C_MASK_MS_SHOW_MAX_ALT_PER_FLIGHT         = 11;
		public const int C_MASK_MS_SHOW_FREE_MEMORY                = 12;
		public const int C_MASK_MS_SHOW_V_IN_MAX                   = 13;
		public const int C_MASK_MS_SHOW_V_IN_MIN                   = 14;
		public const int C_MASK_MS_SHOW_VIRTUAL_ALTITUDE           = 15;
		public const int C_MASK_MS_SHOW_FLIGHT_NUMBER              = 16;
		public const int C_MASK_MS_SHOW_PWS_VOLTAGE                = 17;
		public const int C_MASK_MS_SHOW_PWS_CURRENT                = 18;
		public const int C_MASK_MS_SHOW_PWS_POWER                  = 19;
		public const int C_MASK_MS_SHOW_PWS_ENERGY                 = 20;
		public const int C_MASK_MS_SHOW_MAXIMUM_CONSTANT           = 20;

		/// <summary>
		/// Private COM mode choices, numbered consecutively from 0 to 12.
		/// </summary>
		private const int C_MASK_COM_A_NONE                    = 0;
		private const int C_MASK_COM_A_JETI                    = 1;
		private const int C_MASK_COM_A_MULTIPLEX               = 2;
		private const int C_MASK_COM_A_LIVE_OUTPUT             = 3;
		private const int C_MASK_COM_A_GRAUPNER                = 4;
		private const int C_MASK_COM_A_FUTABA                  = 5;
		private const int C_MASK_COM_A_FRSKY                   = 6;
		private const int C_MASK_COM_A_TOW_HOOK                = 7;
		private const int C_MASK_COM_A_ADT                     = 8;
		private const int C_MASK_COM_A_SPEKTRUM                = 9;
		private const int C_MASK_COM_A_HITEC                   = 10;
		private const int C_MASK_COM_A_KEYBOARD                = 11;
		private const int C_MASK_COM_A_POWER_SENSOR            = 12;

		private const int C_MASK_FONT_BIG_SCREEN = 0;
		private const int C_MASK_FONT_NORMAL_SCREEN = 1;
		
		/// <summary>
		/// Holds 21 entries, one per measure index 0 to 20. For example, C_MASK_MS_SHOW_VARIO (2)
		/// gives "V" and C_MASK_MS_SHOW_PWS_ENERGY (20) gives "Ec".
		/// </summary>
		readonly string[] S_MEASURE_SHORTCUT = {"--", "A", "V", "T", "U", "I", "Mg", "F", "O", "t", "P", "Mf", "FM","UM", "Um", "VA", "FN", "Up", "Ip", "Pp", "Ec"};
		
		private Parser           m_parser;
		private CompetitionFile  m_compFile;
		/// <summary>
		/// The viewer constructor fills this array by parsing hex. Its length is 32, 68, 80 or 100.
		/// </summary>
		private byte[]           m_settingBytes;
		private Localizator      m_loc;
		private Form             m_parent;
		private string           m_driveLetter;
		private uint             m_serialNumber;
		private List<Competition> m_competitions = new List<Competition>();
		private uint             m_dummyPWS;
		private int              m_memoryUsage;
		private string           m_currentDataPath;
		private string           m_historyDataPath;
		private string           m_deviceSettings;
		private string           m_fwVersion;
		private string           m_comAppPath;
		private bool             m_isNewVersion;
		private bool             m_competitionFW;
		private bool             m_competitionFW_ERES;
		
		private bool             m_enableDownloadMessage = true;
		
		private bool             m_newFirmwareCheckByUser;
		private bool             m_downloadFirmwareReady;
		private bool             m_formShown;
		private bool             m_changeOfParameter;
		private bool             m_downloadedData;
		private long             m_acutalLenght;
		private long             m_fullLenght;
		private bool             m_viewer;
		private bool             m_changeCompetition;
		private string           m_newVersion = "0.0";
		private bool             m_initForm;
		private int              m_LogVersion;
		private bool             NotCorrectSettings;
		/// <summary>
		/// Sixteen entries; the first constructor sets element 0 to 100 before anything else runs.
		/// </summary>
		public  short[]          m_FlightsWithAltitudes = new short[16]; 
		
		/// <summary>
		/// Thirteen integer slots; nothing in this class writes to them.
		/// </summary>
		public  int[]            MlinkSettings          = new int[13];
		
		//////  Flight setting
		private short            m_competitionOptions;
		/// <summary>
		/// Second option word, for the COMPET2_ flags. m_competitionOptions above is the word the
		/// viewer tests against C_COMPET_F5K.
		/// </summary>
		private short            m_competitionOptions2;
		private short            m_switchAltitude;
		private short            m_switchTime;
		private short            m_loggingOptions;
		private int              m_sampleTime;
		private short            m_triggerAltitude;
		private int              m_loggedData;
		private int              m_fontSizeScreen;
		
		private int              m_currentCompetition;
		private int              m_pwmOutDownTime;
		private int              m_energyLimit;
		private int              m_showScreen;
		private int              m_COM_Settings;
		private short            m_energyLimitJoule;
		private int              m_fw_version_h;
		private int              m_fw_version_l;
		private int              m_initScreenTimeDuration;
		private short            m_heightLimit;
		private int              m_reserved;
		private int              m_antiZoom;
		private uint             m_linkSettings;
		private int              m_zoomTimeWindow;
		private uint             m_linkSettings2;
		public  short            m_NumberOfFlights;
		private int              FlightSettings;
		
		/// <summary>
		/// Designer-created controls; they exist only after InitializeComponent has run.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControlWizzard;
		private System.Windows.Forms.TabPage tabLogSet;
		private System.Windows.Forms.TabPage tabComSet;
		private System.Windows.Forms.TabPage tabFinish;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonF5Kaltitude;
		private System.Windows.Forms.Button buttonDownloadData;
		private System.Windows.Forms.Button buttonUpgradeFirmware;
		private System.Windows.Forms.Label labelSerialNumber;
		private System.Windows.Forms.CheckBox checkBoxLogOnBoardVolt;
		private System.Windows.Forms.CheckBox checkBoxLogThrottleIn;
		private System.Windows.Forms.CheckBox checkBoxLogTemp;
		private System.Windows.Forms.CheckBox checkBoxLogAltitude;
		private System.Windows.Forms.Label labelSampleTime;
		private System.Windows.Forms.GroupBox groupBoxLogData;
		private System.Windows.Forms.ComboBox comboBoxCompetition;
		private System.Windows.Forms.GroupBox groupBoxSafeTrainSettings;
		private System.Windows.Forms.CheckBox checkBoxCompetitionRestart;
		private System.Windows.Forms.CheckBox checkBoxEmergencyMotorON;
		private System.Windows.Forms.ComboBox comboBoxTrigType;
		private System.Windows.Forms.Label labelTrigType;
		private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt;
		private System.Windows.Forms.Label labelTrigAlt;
		private System.Windows.Forms.Label labelCompetitionType;
		private System.Windows.Forms.GroupBox groupBoxGeneralDeviceInfo;
		private System.Windows.Forms.Label labelMemoryUsage;
		private System.Windows.Forms.ProgressBar progressBarMemUsage;
		private System.Windows.Forms.Label labelMemUsage;
		private System.Windows.Forms.CheckBox checkBoxTimeSwitch;
		private System.Windows.Forms.CheckBox checkBoxAltitudeSwitch;
		private System.Windows.Forms.Button buttonSaveSettings;
		private System.Windows.Forms.CheckBox checkBoxF5JStartAltitudeRecord;
		private System.Windows.Forms.CheckBox checkBoxF5K;
		private System.Windows.Forms.NumericUpDown numericUpDownTimeSwitch;
		private System.Windows.Forms.Label labelTimeSwitch;
		private System.Windows.Forms.Label labelAntiZoom;
		private System.Windows.Forms.NumericUpDown numericUpDownAltSwitch;
		private System.Windows.Forms.Button buttonEraseData;
		private System.Windows.Forms.GroupBox groupBoxGeneralCompetitionSettings;
		private System.Windows.Forms.GroupBox groupBoxGeneralLoggingSettings;
		private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
		private System.Windows.Forms.Label labelFWVersion;
		private System.Windows.Forms.ProgressBar progressBarDownloadPart;
		private System.Windows.Forms.ProgressBar progressBarDownloadGlobal;
		private System.Windows.Forms.Label labelDownloadProgerss;
		private System.Windows.Forms.CheckBox checkBoxLogThrottleOut;
		private System.Windows.Forms.Label labelAltSwitch;
		private System.Windows.Forms.NumericUpDown numericUpDownAntiZoom;
		private System.Windows.Forms.CheckBox checkBoxAntiZoom;
		private System.Windows.Forms.Label labelStatusBar;
		private System.Windows.Forms.CheckBox checkBoxF3K_Mode;
		private System.Windows.Forms.Button buttonFormatDevice;
		private System.Windows.Forms.CheckBox checkBoxThrottleSwitch;
		private System.Windows.Forms.CheckBox checkBoxThrottleStart;
		private System.Windows.Forms.CheckBox checkBoxAltitudeStart;
		private System.Windows.Forms.CheckBox checkBoxOverwriteData;
		private System.Windows.Forms.CheckBox checkBoxF3xTowHook;
		private System.Windows.Forms.TabPage tabOther;
		private System.Windows.Forms.Label labelScreen;
		private System.Windows.Forms.Label labelComUsage;
		private System.Windows.Forms.ComboBox comboBoxScreen;
		private System.Windows.Forms.ComboBox comboBoxCOM;
		private System.Windows.Forms.GroupBox groupBoxScreen;
		private System.Windows.Forms.Label labelSettingsScreenDuration;
		private System.Windows.Forms.NumericUpDown numericUpDownSettingsScreenDuration;
		private System.Windows.Forms.GroupBox groupBoxCOM;
		private System.Windows.Forms.CheckBox checkBoxLogPwsVoltage;
		private System.Windows.Forms.CheckBox checkBoxlogPwsEnergy;
		private System.Windows.Forms.CheckBox checkBoxLogPwsPower;
		private System.Windows.Forms.CheckBox checkBoxLogPwsCurrent;
		private System.Windows.Forms.NumericUpDown numericUpDownEnergySwitch;
		private System.Windows.Forms.Label labelEnergySwitch;
		private System.Windows.Forms.CheckBox checkBoxEnergySwitch;
		private System.Windows.Forms.Label labelPwmOutDownTime;
		private System.Windows.Forms.CheckBox checkBoxPwmOutDownTime;
		private System.Windows.Forms.NumericUpDown numericUpDownPwmOutDownTime;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.NumericUpDown numericUpDownEnergySwitchJoule;
		private System.Windows.Forms.CheckBox checkbox_height_limit;
		private System.Windows.Forms.Label labelHeightLimit;
		private System.Windows.Forms.NumericUpDown numericUpDownHeightLimit;
		private System.Windows.Forms.Button buttonMlinkA;
		private System.Windows.Forms.CheckBox checkBoxCustomStartCheck;
		private System.Windows.Forms.NumericUpDown numericUpDownCustomStartTime;
		private System.Windows.Forms.Label labelCustomTimeCheck;
		

		//-----------------------------------------------------------------------------
		public WizardNanoAltForm(ref Localizator loc, Form parent, string sDriveLetter, uint serialNumber, bool isNewVersion, bool enableDownloadMessage, List<FW_Detail> FW_List)
		{
	        // Sets up the form for a connected device. The fields are assigned first, and
	        // m_FW_List takes the caller's list. The final step clears m_changeOfParameter after
	        // FillForm and CreateToolTip, so the form opens with no pending change whatever those
	        // calls set.
	        m_FlightsWithAltitudes[0] = 100;
			
			m_loc          = loc;
			m_parent       = parent;
			m_FW_List        = FW_List;
			m_driveLetter  = sDriveLetter;
			m_isNewVersion = isNewVersion;
			m_serialNumber = serialNumber;
			m_enableDownloadMessage = enableDownloadMessage;

			// Under CommonApplicationData this resolves to a TalroRo\BelleRio subfolder, shared by
			// all users of the machine.
			m_comAppPath   = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
			
			// InitializeComponent must come before UpdateTextInControls and FillForm, because both
			// work on the controls it creates.
			InitializeComponent();
			
			m_loc.UpdateTextInControls(this, true, true);

			FillForm();
			CreateToolTip();
			
			m_changeOfParameter = false;
		}
		
		//-----------------------------------------------------------------------------
		public WizardNanoAltForm(ref Localizator loc, string sDriveLetter)
		{
			// This constructor never calls InitializeComponent, so the designer controls stay
			// null. It only sets the drive letter, the shared path and a "0.0" firmware version,
			// then calls FW_Refresh.
			m_loc          = loc;
			m_driveLetter  = sDriveLetter;
			m_comAppPath   = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
			
			m_loc.UpdateTextInControls(this, true, true);
			
	        m_fwVersion = "0.0";
			FW_Refresh();

		}
		
		//-----------------------------------------------------------------------------
		public WizardNanoAltForm(ref Localizator loc, string deviceSettings, bool viewer)
		{
			// Any failure while parsing, filling or laying out the form is rethrown as a plain
			// Exception with no message. The caller learns only that the viewer could not be
			// built.
			try
			{
				m_viewer         = viewer;
				m_loc            = loc;
				
				// Splitting on both markers keeps element [1], the text between
				// "RawDataSettingsInHex:" and " ;RawDataHeaderInHex:". For example,
				// "...RawDataSettingsInHex:0A FF 01 ;RawDataHeaderInHex:..." yields "0A FF 01",
				// which then splits into three tokens. If the first marker is missing, index [1]
				// throws and the catch below takes over.
				string[] data    = deviceSettings.Split(new string[]{"RawDataSettingsInHex:", " ;RawDataHeaderInHex:"}, StringSplitOptions.None)[1].Split(' ');

				// Only 32, 68, 80 or 100 tokens are accepted. The non-short-circuit & gives the
				// same result as && here, since every operand is a plain comparison.
				if((data.Length != 32) & (data.Length != 80) & (data.Length != 68) & (data.Length != 100))
				{
					throw new Exception();
				}
				
				m_settingBytes   = new byte[data.Length];

				for(int i=0; i<data.Length; i++)
				{
					// Each token is read as hexadecimal, so "0A" becomes 10 and "FF" becomes 255.
					// An empty token from a doubled space fails to parse and lands in the catch.
					m_settingBytes[i] = (byte)int.Parse(data[i], NumberStyles.HexNumber);
				}

				InitializeComponent();
				
				m_loc.UpdateTextInControls(this, true, true);
				
				// FillForm runs after m_settingBytes is set and before the controls are disabled
				// below.
				FillForm();
				
				// In viewer mode the buttons that act on the device, along with the progress and
				// memory displays, are hidden.
				buttonDownloadData.Visible = false;
				buttonEraseData.Visible    = false;
				buttonFormatDevice.Visible = false;
				buttonUpgradeFirmware.Visible = false;
					
				progressBarDownloadGlobal.Visible = false;
				progressBarDownloadPart.Visible   = false;
				
				labelMemUsage.Visible             = false;
				labelMemoryUsage.Visible          = false;
				progressBarMemUsage.Visible       = false;
				labelDownloadProgerss.Visible     = false;
				labelStatusBar.Visible            = false;

				// The settings groups and selectors are disabled, so the viewer only displays
				// values.
				groupBoxGeneralDeviceInfo.Enabled = false;
				FlightSettings = 1;
				groupBoxGeneralLoggingSettings.Enabled = false;
				groupBoxLogData.Enabled                = false;
				groupBoxSafeTrainSettings.Enabled      = false;
				comboBoxCOM.Enabled                    = false;
				comboBoxScreen.Enabled                 = false;
				numericUpDownSettingsScreenDuration.Enabled = false;
                buttonMlinkA.Enabled                   = false;
				
				
                // Every control in the competition group is disabled except buttons, and buttons
                // stay enabled only when the C_COMPET_F5K bit (8192) is set. For example, options
                // 8192 leave the F5K altitude button enabled; options 662 disable everything. Note
                // that checkBoxF5K is ticked inside the loop, on each matching button.
                foreach (Control c in groupBoxGeneralCompetitionSettings.Controls)
                {
					if(((m_competitionOptions & C_COMPET_F5K) == C_COMPET_F5K) && (c as Button is Button))
					{
						checkBoxF5K.Checked = true;
						c.Enabled = true;
					}
					else
					{
		                c.Enabled = false;
					}
				}

	            // Removing the Finish tab lowers TabCount, so the Next button now hides on an
	            // earlier tab.
	            tabControlWizzard.TabPages.Remove(tabFinish);
	            
	        	// The same 109 pixels is removed from the device info group, the tab control, both
	        	// navigation buttons and the form height, so the layout closes the gap without
	        	// overlapping.
	        	groupBoxGeneralDeviceInfo.Height = groupBoxGeneralDeviceInfo.Height - 109;
	            tabControlWizzard.Location = new System.Drawing.Point(tabControlWizzard.Location.X, tabControlWizzard.Location.Y - 109);
	            buttonBack.Location  = new System.Drawing.Point(buttonBack.Location.X, buttonBack.Location.Y  - 109);
	            buttonNext.Location  = new System.Drawing.Point(buttonNext.Location.X, buttonNext.Location.Y - 109);
	            Height              -= 109;
	            
	            // uint.MaxValue is shown as "N/A"; any other value is appended in decimal, so 1234
	            // gives "Altis Nano  SN: 1234".
	            if(m_serialNumber == uint.MaxValue)
	            {
					Text = "Altis Nano  SN: N/A";
	            }
	            else
	            {
		            Text = "Altis Nano  SN: " + m_serialNumber;
	            }
				
				// Cleared last, so the values loaded by FillForm do not count as user edits.
				m_changeOfParameter = false;
			}
			catch(Exception)
			{
				throw new Exception();
			}
		}
		
		//-----------------------------------------------------------------------------
		public WizardNanoAltForm(ref Localizator loc, Form parent, string sDriveLetter)
		{
			// This constructor never calls InitializeComponent; it only sends the format command.
			// If SaveCommands returns false, it shows an error and returns without calling Close.
			m_loc          = loc;
			m_parent       = parent;
			m_driveLetter  = sDriveLetter;

			if(!SaveCommands(C_COMMAND_RESET_FORMAT_DISK))
			{
				MessageBox.Show(m_loc.GetLocalizedText("Formatting the device has been unsuccessfully!", true));
				return;
			}
			
			// The localized text is passed as the thread's start argument. The constructor goes on
			// to reset the cursor and Close without waiting for that thread.
			Thread threadForMsgBox = new Thread(this.threadHandlerForMsgBox);
			threadForMsgBox.Start(m_loc.GetLocalizedText("The formatting is compelete, the device must disconnect device and then re-connect!", true));
			
			Cursor = Cursors.Default;
			
			Close();
		}

		//-----------------------------------------------------------------------------
		private void tabControlWizzard_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The Back button is hidden on the first tab and the Next button on the last. For
			// example, with four tabs, index 0 hides Back and index 3 hides Next.
			labelStatusBar.Enabled = false;
			
			buttonBack.Visible = (tabControlWizzard.SelectedIndex == 0) ? false : true;
			buttonNext.Visible = (tabControlWizzard.SelectedIndex == (tabControlWizzard.TabCount -1)) ? false : true;
		}
		
		//***********************************************************************
		private void setDefaultCompetitions()
		{	
			// Entries are appended without clearing the list, so a second call duplicates all
			// eleven. Names are padded to eight characters, for example "F5J     ".
			m_competitions.Add(new Competition("CUSTOM  ",    0,    0,0,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("NONE    ",    0,    0,0,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("F5J     ",  662 ,   0,30,0,0,0, 0,  8,           0,0    ));

            // The ALES and ALOT entries share 647 (512+128+4+2+1) and differ in the third value:
            // 100, 150, 200, 300 or 123.
            m_competitions.Add(new Competition("ALES100 ",  647,  100,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("ALES150 ",  647,  150,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("ALES200 ",  647,  200,30,0,1,0, 0,  0,           0,0    ));
            m_competitions.Add(new Competition("ALOT    ",  647,  300,90,0,1,0, 0,  0,           0,0    ));
            // 2710 is 2048+512+128+16+4+2, which adds the energy limiter bit to the F5J flags.
            m_competitions.Add(new Competition("F3G 350 ", 2710,    0,30,0,1,0,35,188,           0,0    ));
            m_competitions.Add(new Competition("ALES123 ",  647,  123,30,0,1,0, 0,  0,           0,0    ));
            // Uses the tow-hook flag directly, 1024, with no other bits set.
            m_competitions.Add(new Competition("F3X TH  ", C_MASK_COMPET_F3X_TOWHOOK, 0,0,0,1,0, 0,  7,           0,0    ));
            // 658 is 512+128+16+2, which is the F5J value 662 without the emergency motor bit (4).
            m_competitions.Add(new Competition("F5J   19", 658,   0,30,0,0,0, 0,  8,           0,0    ));
		}
	
		//***********************************************************************
        private void setInfoCompetitions()
        {
            // Appends a single entry named from the current index, so 3 gives "COMPET 3". All its
            // values are zero except the sixth, which is 1, the same pattern as the CUSTOM and
            // NONE rows.
            m_competitions.Add(new Competition("COMPET " + m_currentCompetition.ToString(), 0, 0, 0, 0, 1, 0, 0, 0, 0, 0));
        }
	}
	

}
