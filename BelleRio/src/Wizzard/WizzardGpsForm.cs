using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;



using BelleRio.DeviceVersion;
using BelleRio.Localization;

namespace BelleRio.Wizzard
{
    /// <summary>
    /// Altis GPS wizard. It shows the device settings (nothing in the program writes GPS settings,
    /// so they are only shown), downloads and erases the GPS*.dat flights and starts the firmware
    /// upgrade. The viewer constructor shows the settings of a loaded GPS flight.
    /// </summary>
    public partial class WizzardGpsForm : Form
    {
        // Enums

        #region Enums

        private enum COM_SETTINGS_GPS : int
        {
            /// <summary>
            /// The values equal the device codes of the COM settings byte (GPS_Record.cs
            /// C_MASK_COM_*), so a code is shown by casting it to this enum.
            /// </summary>
            None        = 0,
            JETI        = 1,
            Multiplex   = 2,
            Live_Output = 3,
            Graupner    = 4,
            Futaba      = 5,
            Frsky       = 6 // The last
        }

        #endregion

        #region Private users variables
        private bool m_viewer;
        #endregion
        List<FW_Detail> m_FW_List = new List<FW_Detail>();
        private bool m_enableDownloadMessage = true;

        #region Private members
        private Localizator m_loc;
        private Form m_parent;
        private string m_driveLetter;
        /// <summary>
        /// uint.MaxValue means no serial number and is shown as N/A.
        /// </summary>
        private uint m_serialNumber;
        private string m_currentDataPath;
        private string m_historyDataPath;
        private string m_fwVersion;
        // here will be path to applications folder
        private string m_comAppPath;

        private bool m_isNewVersion = false;
        private bool m_newFirmwareCheckByUser = false;
        private bool m_downloadFirmwareReady = false;
        private bool m_formShown = false;
        private bool m_downloadedData = false;

        /// <summary>
        /// Tenths of a second.
        /// </summary>
        private int m_sampleTime;
        private int m_COM_Settings;
        private int m_loggedData;
        #endregion

        /// <summary>
        /// m_driveLetter must be set before FillForm, which reads SETTINGS.dat from it. Parent must
        /// be mainForm for download progress and data display.
        /// </summary>
        public WizzardGpsForm(ref Localizator loc, Form parent, string sDriveLetter, uint serialNumber, bool isNewVersion, bool enableDownloadMessage, List<FW_Detail> FW_List)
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

            m_loc.UpdateTextInControls(this, true, true);
            FillForm();
        }

        /// <summary>
        /// Read-only view of the settings string of a loaded GPS flight, the "Key:value;" pairs
        /// built by GPS_Record.prepareDeviceSettingsString. No drive is touched and the device
        /// buttons are hidden.
        /// </summary>
        public WizzardGpsForm(ref Localizator loc, string deviceSettings, bool viewer)
        {
            try
            {
                m_viewer = viewer;

                m_loc = loc;

                Dictionary<string, string> settings = new Dictionary<string, string>();
                foreach (string pair in deviceSettings.Split(';'))
                {
                    int separator = pair.IndexOf(':');
                    if (separator > 0)
                    {
                        settings[pair.Substring(0, separator)] = pair.Substring(separator + 1);
                    }
                }

                m_sampleTime = int.Parse(settings["SampleTime"]);
                m_loggedData = settings["LogRCInput"] == "1" ? GPS_Parser.C_MASK_LOG_THROTTLE_IN : 0;
                m_fwVersion = settings["Firmware"];
                // The header serial is written as a signed Int32, so -1 comes back as
                // uint.MaxValue and is shown as N/A.
                m_serialNumber = (uint)int.Parse(settings["SerialNumber"]);
                // The COM_* flags of the string test the COM code as bit masks and cannot tell the
                // codes apart, so the code is taken from byte 1 of the raw settings.
                m_COM_Settings = int.Parse(settings["RawDataSettingsInHex"].Split(' ')[1], NumberStyles.HexNumber);

                InitializeComponent();
                m_loc.UpdateTextInControls(this, true, true);
                FillForm();
                // hide device operations in viewer mode
                buttonDownloadData.Visible = false;
                buttonEraseData.Visible = false;
                buttonUpgradeFirmware.Visible = false;
                progressBarDownloadGlobal.Visible = false;
                progressBarDownloadPart.Visible = false;
                labelDownloadProgerss.Visible = false;
                labelStatusBar.Visible = false;
                // The device box shrinks by 84 px (134 to 50) once its device controls are
                // hidden; the settings box and the form move up by the same amount.
                this.groupBoxGeneralDeviceInfo.Height = this.groupBoxGeneralDeviceInfo.Height - 84;
                this.groupBoxDeviceSettings.Location = new Point(groupBoxDeviceSettings.Location.X, groupBoxDeviceSettings.Location.Y - 84);
                this.Height -= 84;

                // supply the title bar by name of device and serialnumber
                if (m_serialNumber == System.UInt32.MaxValue)
                {
                    this.Text = "Altis GPS  SN: N/A";
                }
                else
                {
                    this.Text = "Altis GPS  SN: " + m_serialNumber;
                }
            }
            catch
            {
                // The caller shows its own message for any failure.
                throw new Exception();
            }
        }

        #region Private methods

        private void FillForm()
        {
            #region Reading settings

            if (m_viewer == false)
            {
                try
                {
                    // SETTINGS.dat holds the raw settings block, the same file getDriveLetter
                    // reads the serial number from.
                    GPS_Parser parser = new GPS_Parser(m_driveLetter + @"//SETTINGS.dat", true);

                    m_sampleTime = parser.SampleTime;
                    m_COM_Settings = parser.COM_Settings;
                    m_loggedData = parser.LoggedData;
                    m_fwVersion = parser.FW_Version_High.ToString() + "." + parser.FW_Version_Low.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("Problem with settings reading!", true) + "\n" + ex.Message, m_loc.GetLocalizedText("Error!", true));
                }
            }

            #endregion

            // Set labels on device infromation
            if (m_serialNumber == System.UInt32.MaxValue)
            {
                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  N/A";
            }
            else
            {
                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  " + m_serialNumber.ToString();
            }
            labelFWVersion.Text = m_loc.GetLocalizedText("FW Version :", true) + "  " + m_fwVersion;

            // Stored in tenths of a second, so 25 shows as 2.5.
            labelSampleTimeValue.Text = ((decimal)m_sampleTime / 10).ToString();
            // A code outside the enum is shown as its number.
            labelComValue.Text = m_loc.GetLocalizedText(((COM_SETTINGS_GPS)m_COM_Settings).ToString(), true);
            checkBoxLogThrottleIn.Checked = (m_loggedData & GPS_Parser.C_MASK_LOG_THROTTLE_IN) != 0;

            labelStatusBar.Text = "...";
            // Refresh GUI
            this.Refresh();
        }

        #endregion

        #region Privat button click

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
                    FirmwareUpgradeWizard dlg = new FirmwareUpgradeWizard(ref m_loc, this, m_driveLetter, m_serialNumber, m_fwVersion, m_FW_List, DEVICE.ALTIS_GPS);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    try
                    {
                        if (System.Windows.Forms.DialogResult.Yes == dlg.ShowDialog(this))
                        {
                            // The upgrade wizard has set DriveLetter to the drive the device came
                            // back under; the settings are read again from there.
                            FillForm();
                            FW_Refresh();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// Does nothing when the drive has no GPS*.dat files. The current folder is emptied first,
        /// then each file is copied into it and into a new history folder, and the main window
        /// parses and shows them.
        /// </summary>
        private void buttonDownloadData_Click(object sender, EventArgs e)
        {
            // check data that will be downloaded
            string[] dataFileList = System.IO.Directory.GetFiles(m_driveLetter, "GPS*.dat");
            if (dataFileList.Length == 0)
            {
                return;
            }
            if (m_enableDownloadMessage)
            {
                if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to download data?", true), m_loc.GetLocalizedText("Data download", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            m_downloadedData = true;
            this.Cursor = Cursors.WaitCursor;
            labelStatusBar.Text = m_loc.GetLocalizedText("Copying data", true);
            labelStatusBar.Refresh();

            // One current folder per serial number is emptied on every download. History gets one
            // sub-folder per second-resolution timestamp under the serial-numbered folder.
            m_currentDataPath = Path.Combine(m_comAppPath, "Altis_gps_current " + m_serialNumber);
            m_historyDataPath = Path.Combine(m_comAppPath, "Altis_gps_history " + m_serialNumber);
            m_historyDataPath = Path.Combine(m_historyDataPath, DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));

            try
            {
                Directory.CreateDirectory(m_currentDataPath);
                foreach (string file in Directory.GetFiles(m_currentDataPath))
                {
                    File.Delete(file);
                }
                Directory.CreateDirectory(m_historyDataPath);

                foreach (string file in dataFileList)
                {
                    File.Copy(file, Path.Combine(m_currentDataPath, Path.GetFileName(file)), true);
                    File.Copy(file, Path.Combine(m_historyDataPath, Path.GetFileName(file)), true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(m_loc.GetLocalizedText("Unable download data from device!", true) + "\n" + ex.Message, m_loc.GetLocalizedText("Error!", true));
                labelStatusBar.Text = "...";
                this.Cursor = Cursors.Default;
                return;
            }

            // parse & show data
            labelStatusBar.Text = m_loc.GetLocalizedText("Processing data", true);
            labelStatusBar.Refresh();

            ((mainForm)m_parent).showDownloadedDataGPS(m_currentDataPath + Path.DirectorySeparatorChar, m_fwVersion);

            labelStatusBar.Text = "...";
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called by the parent while it parses. Requires m_parent to be the mainForm given to the
        /// first constructor. Bars are left untouched while the totals are 0, which avoids a
        /// division by zero. Both are capped at 100.
        /// </summary>
        public void ProgressBarDownload_Refresh()
        {
            long fullLenght = ((mainForm)m_parent).FullLengthParse;
            int numberOfFile = ((mainForm)m_parent).NumberOfParseFile;

            if ((fullLenght != 0) & (numberOfFile != 0))
            {
                long acutalLenght = ((mainForm)m_parent).ActualLengthParse;
                int orderParseFile = ((mainForm)m_parent).OrderOfParseFile;

                if ((int)((acutalLenght * 100) / fullLenght) > 100)
                {
                    progressBarDownloadPart.Value = 100;
                }
                else
                {
                    progressBarDownloadPart.Value = (int)((acutalLenght * 100) / fullLenght);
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

        private void buttonEraseData_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to erase data?", true), m_loc.GetLocalizedText("Erase Data?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Files deleted before a failure stay deleted.
                    foreach (string file in Directory.GetFiles(m_driveLetter, "GPS*.dat"))
                    {
                        File.Delete(file);
                    }
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(m_loc.GetLocalizedText("Data erased!", true));
                }
                catch
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(m_loc.GetLocalizedText("Unable erase data from device!", true), m_loc.GetLocalizedText("Error!", true));
                }
            }
        }

        private void WizzardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_viewer == false)
            {
                // Yes tells the caller the user answered the firmware question, whichever answer
                // was given.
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
        /// The firmware prompt runs only after the form is on screen. DownloadFirmwareReady repeats
        /// it only after this point.
        /// </summary>
        private void WizzardForm_Shown(object sender, EventArgs e)
        {
            if (m_viewer == false)
            {
                this.FW_Refresh();
            }
            m_formShown = true;
        }

        #endregion

        /// <summary>
        /// Offers the first entry in m_FW_List order that is newer than the device, as the Micro
        /// wizard does. Both answers set m_newFirmwareCheckByUser, so the dialog ends with
        /// DialogResult.Yes.
        /// </summary>
        private void checkFWVersion()
        {
            // No version is known when the settings could not be read.
            if (m_fwVersion == null)
            {
                return;
            }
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

            if ((newVersion != null) && (m_isNewVersion == true))
            {
                DialogResult answer;
                MessageBox.Show(m_loc.GetLocalizedText("A newer version of firmware is available!", true) + "\n" + newVersion.Description, m_loc.GetLocalizedText("A newer version available!", true));
                answer = MessageBox.Show(m_loc.GetLocalizedText("Do you want to upgrade firmware now?", true), m_loc.GetLocalizedText("Firmware upgrade!", true), System.Windows.Forms.MessageBoxButtons.YesNo);
                if (answer == System.Windows.Forms.DialogResult.Yes)
                {
                    buttonUpgradeFirmware.PerformClick();
                    m_newFirmwareCheckByUser = true;
                }
                if (answer == System.Windows.Forms.DialogResult.No)
                {
                    m_newFirmwareCheckByUser = true;
                }
            }
        }

        private void FW_Refresh()
        {
            checkFWVersion();
        }

        /// <summary>
        /// KeyPreview is on in the designer, so Escape reaches the form whichever control has
        /// focus.
        /// </summary>
        private void WizzardGpsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #region Get-Set metod

        /// <summary>
        /// Replaces the list that the next firmware check searches.
        /// </summary>
        public List<FW_Detail> FW_List
        {
            get { return m_FW_List; }
            set { m_FW_List = value; }
        }

        /// <summary>
        /// Before Shown this only stores the flag. The check then runs from WizzardForm_Shown.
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

        public bool IsNewVersion
        {
            set { m_isNewVersion = value; }
        }

        public string DriveLetter
        {
            get { return m_driveLetter; }
            set { m_driveLetter = value; }
        }

        #endregion
    }
}
