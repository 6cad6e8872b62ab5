/*
 * Builds and refreshes the main window. The constructor sets up the shared data folder and the
 * config file, then one of two map browsers and the graph. It ticks the series menu items from the
 * stored settings and fills the start page, texts and form. Last it either opens the file it was
 * given or shows the start page. UpdateForm and UpdateFlightProperties read the record at
 * m_flightIndex in m_currentRecords. They cast it to GPS_Record or FlightRecord by DeviceType, so
 * that index and the device type must agree with the loaded records. The unit helpers add the
 * bracketed unit after each shown value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using BelleRio.DeviceVersion;
using BelleRio.Helpers;
using BelleRio.Localization;
using BelleRio.Wizzard;
using CefSharp.WinForms;
using GarroVio;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        #region private variables

        /// <summary>
        /// Positions of the curves in the graph's curve list, as UpdateGraph adds them. For the GPS
        /// logger TEMPERATURE_CURVE carries the RC input and THR_IN_CURVE the distance.
        /// </summary>
        private enum GraphCurveID
        {
            /// <summary>
            /// HFILT_CURVE is 0 and each following member is one higher, up to PWS_ENERGY_CURVE at
            /// 11. Reordering or inserting members shifts every index into the curve list.
            /// </summary>
            HFILT_CURVE,
            H_CURVE,
            H_ABS_CURVE,
            VARIO_CURVE,
            VOLTAGE_CURVE,
            TEMPERATURE_CURVE,
            THR_IN_CURVE,
            THR_OUT_CURVE,
            PWS_VOLTAGE_CURVE,
            PWS_CURRENT_CURVE,
            PWS_POWER_CURVE,
            PWS_ENERGY_CURVE
        }

        private static class Lang
        {
            public const string EMPTY = "";
        }

        // files and state
        private string m_comAppPath;
        private ConfigFile m_configFile;
        private RecentFiles m_recentFiles;
        /// <summary>
        /// This default name is how the save button recognises an untitled workspace, and it sends
        /// that case to Save As instead of Save.
        /// </summary>
        private string m_actualOpenedFile = "new_record.afr";
        private bool m_isOpenedFile;
        /// <summary>
        /// The text box handlers set this flag when a record field is edited. The GPS wizard is
        /// told about it together with whether any records are loaded.
        /// </summary>
        private bool m_bNeedsSave;
        private DEVICE m_deviceType = DEVICE.NONE;
        private int m_deviceVersion;
        /// <summary>
        /// -1 means no marker is selected. The marker note box is then cleared, and edits to it are
        /// not stored.
        /// </summary>
        private int m_markerIndex = -1;
        private string m_openDirectory;
        private string m_saveDirectory;
        private FileStream m_fileStream;
        private BinaryFormatter m_binaryFormater = new BinaryFormatter();
        private FlightSaveLoad m_flightSaveLoadManager = new FlightSaveLoad();

        // dialog filters
        private string m_fileFilter = "TalroRo Flight Manager files (*.afr)|*.afr|Altis log files (FLT*.dat;GPS*.dat;*.flt)|FLT*.dat;GPS*.dat;*.flt|Old workspace files (*.alr)|*.alr|All files (*.*)|*.*";
        private string m_fileSaveFilter = "TalroRo Flight Manager files (*.afr)|*.afr";
        private string m_fileFilterFLT = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        private string m_fileFilterCSV = "CSV files (*.csv)|*.csv";
        private string m_fileFilterJPG = "Image files (*.jpg;*.png;*.bmp;*.gif)|*.jpg;*.png;*.bmp;*.gif";
        private string m_fileFilterKML = "KML files (*.kml)|*.kml";
        private string m_fileFilterIGC = "IGC files (*.igc)|*.igc";
        private string m_fileFilterText = "Text files (*.txt)|*.txt";
        private string m_mapSaveFilter = "JPEG image (*.jpg)|*.jpg|GIF image (*.gif)|*.gif|PNG image (*.png)|*.png|TIFF image (*.tif)|*.tif|Bitmap image (*.bmp)|*.bmp";

        // map
        private WebBrowser webBrowserGoogleEarth;
        private ChromiumWebBrowser m_webBrowser;
        private ToolStripContainer toolStripContainerWebBrowser;
        private HTML_FileGenerator m_htmlFileIndex;
        private NodeJS m_nodeJsProcess;
        private string m_webDefault = "about:blank";
        private bool m_isNavigated;
        /// <summary>
        /// 'N' is neither 'G' nor 'C'. If it is still 'N' on close, the stored browser choice is
        /// left as it was.
        /// </summary>
        private char m_GE_Web = 'N';

        // devices and firmware
        private WizardAltForm m_wizardFormV4;
        private WizardMicroAltForm m_wizardFormMicro;
        private WizardNanoAltForm m_wizardFormNano;
        private WizzardGpsForm m_wizardFormGPS;
        private FirmwareUpgradeWizard m_firmwareUpdateWizardV4;
        private FirmwareUpgradeWizard m_firmwareUpdateWizardMicro;
        private FirmwareUpgradeWizard m_firmwareUpdateWizardNano;
        private FirmwareUpgradeWizard m_firmwareUpdateWizardGps;
        private List<FW_Detail> m_FW_V4 = new List<FW_Detail>();
        private List<FW_Detail> m_FW_Micro = new List<FW_Detail>();
        private List<FW_Detail> m_FW_Nano = new List<FW_Detail>();
        private List<FW_Detail> m_FW_Gps = new List<FW_Detail>();
        /// <summary>
        /// The GPS flag is cleared when the GPS wizard returns Yes.
        /// </summary>
        private bool m_isNewVersionV4;
        private bool m_isNewVersionMicro;
        private bool m_isNewVersionNano;
        private bool m_isNewVersionGps;
        private bool m_downloadFirmwareReady;
        private Device.DeviceAltFormADB m_deviceForm;
        private VersionAltDeviceForm m_versionDeviceFrom;

        /// <summary>
        /// Start of the drive model names; getDriveLetter's entries put the serial right after
        /// "E: " + name + two spaces, at 13 for the V4 and GPS names and at 16 for Micro and Nano.
        /// </summary>
        private string m_deviceNameAltisV4 = "Altis V4";
        private string m_deviceNameAltisGPS = "AltisGPS";
        private string m_deviceNameAltisMicro = "Altis Micro";
        /// <summary>
        /// The trailing space makes this name 11 characters long, the same as the Micro name. The
        /// serial offset of 16 depends on that.
        /// </summary>
        private string m_deviceNameAltisNano = "Altis Nano ";

        // update checks and advertisement
        private Thread m_updateCheckV3Thread;
        /// <summary>
        /// This thread, the one above and the two below are aborted, in that order, once closing is
        /// confirmed.
        /// </summary>
        private Thread m_updateCheckV4Thread;
        private Thread m_updateCheckAFMThread;
        private Thread m_updateCheckAds;
        /// <summary>
        /// When set, a confirmed close starts the installer from the shared data folder and ends
        /// the process with exit code 1.
        /// </summary>
        private bool m_installNewVersionOnClose;
        private bool m_netVersionInfoAvailable;
        private bool m_netVersionInfoAFM_Available;
        private string m_indexAd;
        private int m_widthAd;
        private int m_heigthAd;
        private int m_versionAd;

        // dialogs and tool modes
        private GPS_SpeedLegendForm m_legend;
        private ToolTip legendToolTip;
        private AuthorizeFB m_facebookForm;
        private AltitudeFilterSettings m_altitudeFilterForm;
        private AltitudeCorrectionSettings m_altitudeCorrectionForm;
        private VarioFilterSettings m_varioFilterForm;
        private bool m_toolStripButtonsEnabled = true;
        private bool m_isClicked;
        private ToolStripMenuItem m_toolStripMenuItemZoomInZedGraphContextMenu;
        private ToolStripMenuItem m_toolStripMenuItemZoomOutZedGraphContextMenu;
        private int m_timeFormatUsed;

        // parsing progress of downloaded files
        private long m_actualLenghtParse;
        private long m_fullLengthParse;
        private bool m_endOfParse;
        private int m_numberOfParseFile;
        private int m_orderOfParseFile;
        #endregion

        public mainForm(string file, string localizationPath)
        {
            // The shared data folder later holds the .sn markers that keep two instances off one
            // device, and the installer started on close.
            m_comAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            m_cesiumPath = Path.Combine(m_comAppPath, "Cesium");
            m_localizator = new Localizator(localizationPath);

            InitializeComponent();

            // The band of ArithmeticFilter's own default: one sample on each side.
            c_pwsVoltageFilterValue = 1;
            c_pwsCurrentFilterValue = 1;
            c_pwsPowerFilterValue = 1;
            // An empty list with index -1 means no flight is selected. Every form, graph and text
            // handler checks for -1 before reading a record.
            m_currentRecords = new ArrayList();
            m_flightIndex = -1;

            // A missing config file is written with the defaults and reported once; it is then
            // read like any other.
            try
            {
                m_configFile = new ConfigFile(ref m_localizator);
            }
            catch (FileNotFoundException)
            {
                m_configFile = new ConfigFile(ref m_localizator);
            }
            // These are copies taken once at start. On close m_recentFiles is written back to the
            // config file, which is then saved.
            m_recentFiles = m_configFile.RecentFiles;
            m_openDirectory = m_configFile.OpenDirectory;
            m_saveDirectory = m_configFile.SaveDirectory;

            // The map page: the Google Earth plug-in page in a WebBrowser, or the Cesium page in
            // the Chromium browser. Its tab is shown only while a GPS flight is open.
            webBrowserGoogleEarth = new WebBrowser();
            webBrowserGoogleEarth.Dock = DockStyle.Fill;
            webBrowserGoogleEarth.Navigated += webBrowserGoogleEarth_Navigated;
            webBrowserGoogleEarth.Resize += webBrowserGoogleEarth_Resize;
            m_webBrowser = new ChromiumWebBrowser();
            m_webBrowser.ConsoleMessage += OnWebBrowserConsoleMessage;
            m_webBrowser.FrameLoadEnd += OnFrameLoadEnd;
            toolStripContainerWebBrowser = new ToolStripContainer();
            toolStripContainerWebBrowser.Dock = DockStyle.Fill;
            // The browser is chosen from the stored setting only here. A change made through
            // m_GE_Web is stored on close and takes effect on the next start.
            toolStripContainerWebBrowser.ContentPanel.Controls.Add(ConfigFile.SettingsContainer.GE ? (Control)webBrowserGoogleEarth : m_webBrowser);
            mainTabPageGoogleEarth.Controls.Add(toolStripContainerWebBrowser);
            // The page is filled with its browser first and then taken out of the tab control, so
            // the window opens without the map tab.
            mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
            m_htmlFileIndex = new HTML_FileGenerator(Path.Combine(m_cesiumPath, "Index_AFM.html"), Path.Combine(m_cesiumPath, "Blank.html"));
            // This server is stopped on close only when the Chromium view is the one in use.
            m_nodeJsProcess = new NodeJS(NodeJS.DEFAULT_PORT, m_comAppPath, this);

            TreeViewHelper.PrepareTreeView(imageListTreeView, contextMenuStripTreeView, obtenexTreeViewFT_Flights);
            PrepareZedGraphContextMenuItems();
            InitializeGraph();

            // The check box list starts with the four series every device has; the rest follows
            // the device type.
            showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showAltitudeToolStripMenuItem", true));
            showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showFilterAltToolStripMenuItem", true));
            showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showAbsAltitudeToolStripMenuItem", true));
            showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showRateToolStripMenuItem", true));
            showCheckedBoxItems_MouseUp(this, null);

            // Any of these assignments that changes Checked raises that item's handler, which
            // writes the same value back to the settings. While no flight is selected, the
            // handlers only refresh the graph control. If both track options are stored as true
            // and the wall handler runs, it clears the pedestrian setting before the pedestrian
            // line reads it, so the wall option wins.
            showAltitudeToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showHeight;
            showFilterAltToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showFiltHeight;
            showAbsAltitudeToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showAltitude;
            showRateToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showVario;
            showSpeedToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showSpeed;
            showVoltageToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showVoltage;
            showTemperatureToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showTemperature;
            showThrottleInChannellPWMToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showThrottleIn;
            showThrottleOutChannellPWMToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showThrottleOut;
            showPwsVoltageToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showPwsVoltage;
            showPwsCurrentToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showPwsCurrent;
            showPwsPowerToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showPwsPower;
            showPwsEnergyToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showPwsEnergy;
            showDistanceToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showDistance;
            showMarkersToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showMark;
            showFilledGraphsToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showFilledGraphArea;
            TrajWallToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showTrajectWall;
            SpeedPointToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showSpeedPoint;
            AeroMarkToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showAeroplaneMark;
            pedestrianModeToolStripMenuItem.Checked = ConfigFile.ProgramSettings.showPedestrianMode;

            // At this point no flight is selected, so UpdateForm clears the fields and UpdateGraph
            // draws with no record.
            UpdateRecentFiles();
            UpdateText();
            UpdateForm();
            UpdateGraph();

            // An empty argument means no file was passed in. A file is opened with false as its
            // second argument, as the recent-file labels do, while dropped .dat logs pass true.
            if (file != "")
            {
                OpenFile(file, false);
            }
            else
            {
                mainTabControlMain.SelectedTab = mainTabPageStartPage;
            }
            // The handler is called directly because the tab control raises SelectedIndexChanged
            // only when the selection actually changes.
            mainTabControlMain_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fills the flight description and properties from the chosen flight, or clears them.
        /// The text boxes' own handlers store what they are given, so filling them is no change
        /// of the workspace.
        /// </summary>
        public void UpdateForm()
        {
            // Setting the text boxes below raises their TextChanged handlers, which set
            // m_bNeedsSave to true. The value saved here is restored at the end, so merely showing
            // a flight does not mark the workspace as changed.
            bool needsSave = m_bNeedsSave;
            // The index must be both set and inside the list. For example, index 3 with three
            // records counts as no flight, and the boxes are cleared instead of indexing past the
            // end.
            bool flight = m_flightIndex != -1 && m_flightIndex < m_currentRecords.Count;

            if (flight && DeviceType == DEVICE.ALTIS_GPS)
            {
                GPS_Record record = (GPS_Record)m_currentRecords[m_flightIndex];
                textBoxPilotName.Text = record.PilotName;
                textBoxAirportName.Text = record.AirportName;
                textBoxNote.Text = record.Note;
                // With no marker selected the box is given an empty string, and its handler then
                // just clears it.
                textBoxMarkerNote.Text = m_markerIndex != -1 ? record.GetMarkerNote(m_markerIndex) : "";
                // GPS record times are converted to local time before they are shown. FlightRecord
                // times below are shown as stored.
                dateTimePickerFlightDateTime.Value = record.RecordDateTime.ToLocalTime();
            }
            else if (flight)
            {
                FlightRecord record = (FlightRecord)m_currentRecords[m_flightIndex];
                textBoxPilotName.Text = record.PilotName;
                textBoxAirportName.Text = record.AirportName;
                textBoxNote.Text = record.Note;
                textBoxMarkerNote.Text = m_markerIndex != -1 ? record.GetMarkerNote(m_markerIndex) : "";
                dateTimePickerFlightDateTime.Value = record.RecordDateTime;
            }
            else
            {
                textBoxPilotName.Clear();
                textBoxAirportName.Clear();
                textBoxNote.Clear();
                textBoxMarkerNote.Clear();
            }

            // The GPS logger shows maximum and average speed, and the other devices show the F5J
            // altitude in that place.
            labelMaxSpeed.Visible = textBoxMaxSpeed.Visible = DeviceType == DEVICE.ALTIS_GPS;
            labelAvrgSpeed.Visible = textBoxAvrgSpeed.Visible = DeviceType == DEVICE.ALTIS_GPS;
            labelF5J_Alt.Visible = textBoxF5J_Alt.Visible = DeviceType != DEVICE.ALTIS_GPS;
            showCheckedBoxItems_MouseUp(this, null);
            UpdateFlightProperties();
            // This restores the flag saved at the start and undoes the true that the handlers set
            // while the boxes were filled.
            m_bNeedsSave = needsSave;
        }

        /// <summary>
        /// Shows the chosen flight's length, sample time, altitude and vario range, and its F5J
        /// altitude or, for the GPS logger, its speeds, in the display units.
        /// </summary>
        public void UpdateFlightProperties()
        {
            // Every text box in the group is emptied, including any speed or F5J box that is
            // hidden at the moment.
            if (m_flightIndex == -1 || m_flightIndex >= m_currentRecords.Count)
            {
                foreach (Control c in groupBoxFlightProperties.Controls)
                {
                    if (c is TextBox) c.Text = "";
                }
                return;
            }

            if (DeviceType == DEVICE.ALTIS_GPS)
            {
                GPS_Record record = (GPS_Record)m_currentRecords[m_flightIndex];
                // Values have one decimal, so 12.34 s is shown as "12.3". Measured values get the
                // unit from the settings appended, as in "152.4 [ft]".
                textBoxFlightLength.Text = record.TotalTimeInSec.ToString("0.0");
                textBoxSampleTime.Text = record.SampleTimeInSec.ToString("0.0");
                // The record stores only the index of each extreme. The value is read at that
                // index, through GetHeightAt for GPS records and GetAltitudeAt for others.
                textBoxMaxAlt.Text = record.GetHeightAt(record.MaxAltIndex).ToString("0.0") + " " + GetAltimeterUnits();
                textBoxMinAlt.Text = record.GetHeightAt(record.MinAltIndex).ToString("0.0") + " " + GetAltimeterUnits();
                textBoxMaxVario.Text = record.GetVarioAt(record.MaxVarioIndex).ToString("0.0") + " " + GetVarioUnits();
                textBoxMinVario.Text = record.GetVarioAt(record.MinVarioIndex).ToString("0.0") + " " + GetVarioUnits();
                textBoxMaxSpeed.Text = record.GetSpeedAt(record.MaxSpeedIndex).ToString("0.0") + " " + GetSpeedUnits();
                textBoxAvrgSpeed.Text = record.AverageSpeed.ToString("0.0") + " " + GetSpeedUnits();
            }
            else
            {
                FlightRecord record = (FlightRecord)m_currentRecords[m_flightIndex];
                textBoxFlightLength.Text = record.TotalTimeInSec.ToString("0.0");
                textBoxSampleTime.Text = record.SampleTimeInSec.ToString("0.0");
                textBoxMaxAlt.Text = record.GetAltitudeAt(record.MaxAltIndex).ToString("0.0") + " " + GetAltimeterUnits();
                textBoxMinAlt.Text = record.GetAltitudeAt(record.MinAltIndex).ToString("0.0") + " " + GetAltimeterUnits();
                textBoxMaxVario.Text = record.GetDiffAt(record.MaxDiffIndex).ToString("0.0") + " " + GetVarioUnits();
                textBoxMinVario.Text = record.GetDiffAt(record.MinDiffIndex).ToString("0.0") + " " + GetVarioUnits();
                textBoxF5J_Alt.Text = record.F5J_Altitude.ToString("0.0") + " " + GetAltimeterUnits();
            }
        }

        /// <summary>
        /// Puts the window's texts, menus and graph context menu into the chosen language.
        /// </summary>
        public void UpdateText()
        {
            m_localizator.UpdateTextInControls(this, true, false);
            m_localizator.UpdateTextInMenu(contextMenuStripTreeView.Items, true);
            m_toolStripMenuItemZoomInZedGraphContextMenu.Text = m_localizator.GetLocalizedText("Zoom In", true);
            m_toolStripMenuItemZoomOutZedGraphContextMenu.Text = m_localizator.GetLocalizedText("Zoom Out", true);
        }

        /// <summary>
        /// Shows the five recent workspaces on the start page; "..." marks an empty slot.
        /// </summary>
        private void UpdateRecentFiles()
        {
            Label[] labels = { labelRW1, labelRW2, labelRW3, labelRW4, labelRW5 };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = m_recentFiles.GetFileAt(i) == string.Empty ? "..." : m_recentFiles.GetFileAt(i);
                // Mono draws no text at all in a label its maximum height cuts, and its font needs 17 px.
                if (Type.GetType("Mono.Runtime") != null)
                    labels[i].MaximumSize = new System.Drawing.Size(labels[i].MaximumSize.Width, 0);
            }
        }

        /// <summary>
        /// Any unit setting other than feet or yards gives metres.
        /// </summary>
        private string GetAltimeterUnits()
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS) return "[ft]";
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS) return "[yd]";
            return "[m]";
        }

        /// <summary>
        /// The vario units follow the same unit setting as the altitude, per second.
        /// </summary>
        private string GetVarioUnits()
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS) return "[ft/s]";
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS) return "[yd/s]";
            return "[m/s]";
        }

        /// <summary>
        /// Any speed setting other than miles per hour gives km/h.
        /// </summary>
        private string GetSpeedUnits()
        {
            if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR) return "[mph]";
            return "[km/h]";
        }

        /// <summary>
        /// The temperature unit does not depend on any setting.
        /// </summary>
        private string GetTemperatureUnits()
        {
            return "[°C]";
        }
    }
}
