/*
 * Loads flight data downloaded from Altis devices into the main form, and starts device sessions
 * from the Device menu. The two loaders scan a directory for FLT*.dat or GPS*.dat files, parse
 * each file into a record, keep the non-empty ones in m_currentRecords, fill the flight tree,
 * select the first flight and redraw. The GPS loader also prepares the Html folder and adds the
 * map tab, which the FLT loader removes again. The menu handler asks for a device type and
 * dispatches to a per-model start method. Each start method locates the device with
 * getDriveLetter, checks the lowest byte of its serial against the model's code, and opens either
 * a firmware upgrade wizard or the model's wizard. A "<serial>.sn" file in m_comAppPath marks a
 * device as in use, so that a second running BelleRio instance refuses the same device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Management;

using System.Diagnostics;
using Facebook;
using System.Security.Cryptography;

using GarroVio;
using BelleRio.DeviceVersion;
using BelleRio.Helpers;
using Microsoft.Win32;

using System.Web;
using System.Web.UI.HtmlControls;
using CefSharp.WinForms;
using CefSharp;

namespace BelleRio
{
    public partial class mainForm : Form
    {


        /// <summary>
        /// Method to open specific flight data files from the given directory.
        /// It fills the tree view and builds the graph of the selected flight.
        /// </summary>
        /// <param name="pathOfDirectory"> Path directory in text format </param>
        /// <param name="firmware_version"> Firmware version </param>
        /// <param name="deviceType">  The type of the device </param>
        public void showDownloadedData(string pathOfDirectory, string firmware_version, DeviceVersion.DEVICE deviceType)
        {
            // Device version 4 is used for every FLT load, whatever deviceType says; it is passed
            // to each FlightRecord below, and the GPS loader uses 5 instead.
            m_deviceVersion = 4;
            m_deviceType = deviceType;
            string[] files;

            try
            {
                // Only FLT*.dat files in the top directory are read, in the order
                // Directory.GetFiles returns them, which is not guaranteed to be sorted. A missing
                // or unreadable directory throws here and goes to the outer catch before any
                // record state changes.
                files = Directory.GetFiles(pathOfDirectory, "FLT*.dat");

                // Records from any earlier load are discarded: the list is created on first use
                // and cleared on later loads.
                if (m_currentRecords == null)
                {
                    m_currentRecords = new ArrayList();
                }
                else
                {
                    m_currentRecords.Clear();
                }
                // The map tab is taken away if an earlier GPS load added it. The server in
                // m_nodeJsProcess is stopped only when the GE setting is off, which mirrors
                // showDownloadedDataGPS, where it is started under the same condition.
                if (mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth))
                {
                    if ((ConfigFile.SettingsContainer.GE) == false)
                    {
                        m_nodeJsProcess.killServer();
                    }
                    mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                    toolStripSeparator15.Visible = false;
                    showFeatureGPSToolStripMenuItem.Visible = false;
                }
                UpdateText();
                // index counts only the kept records, so the index given to each FlightRecord
                // equals its later position in m_currentRecords. Example: FLT1 is kept with 0;
                // FLT2 gets 1 but has no samples and is dropped; FLT3 then also gets 1.
                int index = 0;
                // Parse progress state: the counter starts at 0, the total is the number of
                // matched files, and EndOFParse becomes true only after the loop has finished.
                this.OrderOfParseFile = 0;
                this.NumberOfParseFile = files.Length;
                this.EndOFParse = false;
                foreach (string sFile in files)
                {
                    // A file that throws is reported in a message box and skipped, and the loop
                    // goes on with the next file, so one bad file does not abort the load.
                    try
                    {
                        // Each file is parsed with the altitude and vario filter values read from
                        // the settings at the time of this call.
                        FlightRecord curRec = new FlightRecord(sFile, index, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, m_deviceVersion, firmware_version, this, true, DeviceType);
                        // The counter is advanced here and again in the catch, so every file
                        // advances it once, and it reaches NumberOfParseFile even when some files
                        // fail.
                        this.OrderOfParseFile++;
                        // A record without samples is dropped silently, with no message.
                        if (!curRec.EmptySamples)
                        {
                            m_currentRecords.Add(curRec);
                            index++;

                        }
                    }
                    catch (Exception ex)
                    {
                        this.OrderOfParseFile++;
                        MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                    }
                    // Refresh repaints the form synchronously after each file, so the window stays
                    // drawn while the whole loop runs on the UI thread.
                    this.Refresh();
                }
                this.EndOFParse = true;
                if (m_currentRecords != null)
                    TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, false);

                // The loaded data is treated as an unsaved document named new_record.afr.
                // m_bNeedsSave, which is raised below, also feeds the unsaved-data flag that the
                // device wizards receive.
                m_isOpenedFile = true;
                m_actualOpenedFile = "new_record.afr";
                // When no record is kept, nothing is selected and m_flightIndex keeps its previous
                // value, but UpdateForm and UpdateGraph still run.
                if (m_currentRecords.Count > 0)
                {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                }
                UpdateForm();
                UpdateGraph();
                m_bNeedsSave = true;
            }
            catch (Exception ex)
            {
                // This catch receives failures outside the per-file catch, such as a missing
                // directory or errors in the tree, form or graph updates, and shows them with the
                // exception text.
                MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n" + "\n" +
                            m_localizator.GetLocalizedText("Exception message", true) + " :" + "\n" +
                            ex.Message, m_localizator.GetLocalizedText("Unexpected error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method to open specific flight data files from the given directory.
        /// It fills the tree view and builds the graph and Google earth track of the selected flight.
        /// </summary>
        /// <param name="pathOfDirectory"> Path directory in text format</param>
        /// <param name="firmware_version">Firmware version</param>
        public void showDownloadedDataGPS(string pathOfDirectory, string firmware_version)
        {
            // A GPS load always uses device version 5 and type ALTIS_GPS; unlike
            // showDownloadedData, it takes no device type parameter.
            m_deviceVersion = 5;
            m_deviceType = DeviceVersion.DEVICE.ALTIS_GPS;
            try
            {
                // The Html folder under m_comAppPath is created if needed; CreateDirectory does
                // nothing when the folder already exists, and a failure is only reported, so the
                // load continues.
                string pathOfHtml = Path.Combine(m_comAppPath, "Html");
                try
                {
                    Directory.CreateDirectory(pathOfHtml);
                }
                catch
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Html directory", true), m_localizator.GetLocalizedText("Error!", true));
                }

                // Every .html file in the Html folder is deleted before new records are built. The
                // deletion stops at the first file that fails, any remaining files stay, and
                // loading continues after the message.
                try
                {
                    foreach (string sHtmlFile in Directory.GetFiles(Path.Combine(m_comAppPath, "Html"), "*.html"))
                    {
                        File.Delete(sHtmlFile);
                    }
                }
                catch
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to delete Html file", true), m_localizator.GetLocalizedText("Error!", true));
                }
                // Only GPS*.dat files are read. Unlike the Html steps, a failure here is not
                // caught locally and aborts the whole load.
                string[] files = Directory.GetFiles(pathOfDirectory, "GPS*.dat");

                if (m_currentRecords == null)
                {
                    m_currentRecords = new ArrayList();
                }
                else
                {
                    m_currentRecords.Clear();
                }
                int index = 0;

                // This is only a warning, and loading continues offline. Each
                // IsConnectedToInternet call sends a fresh ping that can block for up to one
                // second: this method makes one call here, one per file and one more when
                // navigating.
                if (!IsConnectedToInternet())
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No connection! For more precision and visibility of maps, connect computer to network and continue.", true),
                        m_localizator.GetLocalizedText("Connection!", true));
                }

                this.OrderOfParseFile = 0;
                this.NumberOfParseFile = files.Length;
                this.EndOFParse = false;
                foreach (string sFile in files)
                {
                    try
                    {
                        GPS_Record curRec;

                        // With GE on, the record also receives the browser control's current
                        // height and width; with GE off, the shorter constructor without the size
                        // is used.
                        if (ConfigFile.SettingsContainer.GE)
                        {
                            // Initialization of new object
                            curRec = new GPS_Record(
                                sFile, // Path of data file
                                ref m_localizator,
                                this, // MainForm of software
                                m_deviceVersion, // Device version
                                firmware_version, // Firmware version
                                webBrowserGoogleEarth.Size.Height, // Configuration of HTML file
                                webBrowserGoogleEarth.Size.Width, // Configuration of HTML file
                                IsConnectedToInternet(), // Configuration of HTML file
                                ConfigFile.SettingsContainer.varioFilterValue,
                                DeviceVersion.DEVICE.ALTIS_GPS);
                        }
                        else
                        {
                            // Initialization of new object
                            curRec = new GPS_Record(
                                sFile, // Path of data file
                                ref m_localizator,
                                this, // MainForm of software
                                m_deviceVersion, // Device version
                                firmware_version, IsConnectedToInternet(), // Configuration of HTML file
                                ConfigFile.SettingsContainer.varioFilterValue,
                                DeviceVersion.DEVICE.ALTIS_GPS);
                        }
                        this.OrderOfParseFile++;
                        // Empty records are dropped. A record with more than two FialChecksum
                        // entries is still kept, but the user is warned first; for example, 2
                        // failures pass quietly while 3 show the message.
                        if (!curRec.EmptySamples)
                        {
                            if (curRec.FialChecksum.Count > 2)
                            {
                                MessageBox.Show(curRec.Name + " " + m_localizator.GetLocalizedText("can several contain corrupted samples! Please contact TalroRo support for more information", true));
                            }
                            // Data are loaded, add this object to list
                            m_currentRecords.Add(curRec);
                            index++;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.OrderOfParseFile++;
                        MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                    }
                    this.Refresh();
                }
                this.EndOFParse = true;
                if (m_currentRecords != null)
                    TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, true);

                m_isOpenedFile = true;
                m_actualOpenedFile = "new_record.afr";
                if (m_currentRecords.Count > 0)
                {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                    // Navigation happens only while m_isNavigated is set, and the flag is cleared
                    // afterwards, so a later GPS load navigates again only if something sets the
                    // flag again.
                    if (ConfigFile.SettingsContainer.GE)
                    {
                        if (m_isNavigated)
                        {
                            // When online, the browser opens the first record's HTML_Address; when
                            // offline, it falls back to m_webDefault.
                            string webPath = IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault;
                            webBrowserGoogleEarth.Navigate(webPath);
                            webBrowserGoogleEarth.Update();

                            m_isNavigated = false;
                        }
                    }
                    else
                    {
                        webBrowserAddress(false, false);
                    }
                }

                // The map tab is added only when it is missing, at position 1, and
                // toolStripContainerWebBrowser is moved onto it; showDownloadedData removes the
                // tab again.
                if (!mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth))
                {
                    // The Node.js server is started only when GE is off, matching the stop
                    // condition in showDownloadedData.
                    if ((ConfigFile.SettingsContainer.GE) == false)
                    {
                        m_nodeJsProcess.startServer();
                    }
                    mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);
                    mainTabPageGoogleEarth.Controls.Add(toolStripContainerWebBrowser);
                    toolStripSeparator15.Visible = true;
                    showFeatureGPSToolStripMenuItem.Visible = true;

                    // The new tab is selected once and then the previous tab is reselected, so the
                    // user stays on the same tab after the map page has been shown.
                    TabPage cp = mainTabControlMain.SelectedTab;

                    mainTabControlMain.SelectTab(mainTabPageGoogleEarth);

                    mainTabControlMain.SelectTab(cp);
                }

                UpdateForm();
                UpdateGraph();
                m_bNeedsSave = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n" + "\n" +
                            m_localizator.GetLocalizedText("Exception message", true) + " :" + "\n" +
                            ex.Message, m_localizator.GetLocalizedText("Unexpected error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method to check the connection from this conputer to Google
        /// </summary>
        /// <returns>True if the connection is available otherwise false</returns>
        public bool IsConnectedToInternet()
        {
            string host = "www.google.com";
            Ping p = new Ping();
            try
            {
                PingReply reply = p.Send(host, 1000);
                if (reply.Status == IPStatus.Success)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Event handler for share button
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments</param>
        private void facebook_button_Click(object sender, EventArgs e)
        {
            string noteFacebook = null;
            // The current graph is rendered to a PNG in memory and passed to AuthorizeFB with the
            // note; the stream is not disposed in this method.
            MemoryStream imageFacebook = new MemoryStream();
            zedGraphControlGraph.MasterPane.GetImage().Save(imageFacebook, System.Drawing.Imaging.ImageFormat.Png);
            // Sharing requires a note. When the note is empty, the description tab is opened so
            // that the user can find the note box, and nothing is sent.
            if (!string.IsNullOrEmpty(textBoxNote.Text))
            {
                // The post text is the note followed by one line per statistic, each line being a
                // localized label, a tab and the value currently shown in the matching text box.
                noteFacebook = textBoxNote.Text + "\n" +
                m_localizator.GetLocalizedText("labelFlightLength", true) + "\t" + textBoxFlightLength.Text + "\n" +
                m_localizator.GetLocalizedText("labelSampleTime", true) + "\t" + textBoxSampleTime.Text + "\n" +
                m_localizator.GetLocalizedText("labelMaxAltitude", true) + "\t" + textBoxMaxAlt.Text + "\n" +
                m_localizator.GetLocalizedText("labelMinAltitude", true) + "\t" + textBoxMinAlt.Text + "\n" +
                m_localizator.GetLocalizedText("labelMaxVario", true) + "\t" + textBoxMaxVario.Text + "\n" +
                m_localizator.GetLocalizedText("labelMinVario", true) + "\t" + textBoxMinVario.Text + "\n" +
                m_localizator.GetLocalizedText("labelF5J_Alt", true) + "\t" + textBoxF5J_Alt.Text;

                // The outer catch covers building AuthorizeFB and the inner catch covers showing
                // it; both report the same message with the exception text appended. Show is
                // modeless with this form as owner, so the handler returns at once.
                try
                {
                    m_facebookForm = new AuthorizeFB(ref m_localizator, imageFacebook, noteFacebook);
                    try
                    {
                        m_facebookForm.Show(this);
                    }
                    catch (Exception fbex)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Problem with login to Facebook!", true) + fbex.Message);
                    }
                }
                catch (Exception fbex)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Problem with login to Facebook!", true) + fbex.Message);
                }
            }
            else
            {
                mainTabControlMain.SelectedTab = mainTabPageFlightDescription;
                MessageBox.Show(m_localizator.GetLocalizedText("Please, insert text to Note for sharing on the Facebook", true));
            }
        }

        /// <summary>
        /// Lets the user pick a device model and starts the matching session with the wait cursor
        /// set; any exception is shown in a message box.
        /// </summary>
        private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeviceVersion.DEVICE typeOfDevice;

                // The local variable passed by ref starts at 0; the choice is read afterwards from
                // the form's TypeDevice property, not from this variable.
                typeOfDevice = 0;

                m_versionDeviceFrom = new VersionAltDeviceForm(ref typeOfDevice, ref m_localizator);

                m_versionDeviceFrom.StartPosition = FormStartPosition.CenterParent;
                // The dialog is modal, so the switch runs only after it closes. A TypeDevice value
                // that has no case below does nothing.
                m_versionDeviceFrom.ShowDialog();

                switch (m_versionDeviceFrom.TypeDevice)
                {
                    case DeviceVersion.DEVICE.ALTIS_MICRO:
                        this.Cursor = Cursors.WaitCursor;
                        startVersionMicro();
                        break;

                    case DeviceVersion.DEVICE.ALTIS_V3:
                        this.Cursor = Cursors.WaitCursor;
                        startVersion3();
                        break;

                    case DeviceVersion.DEVICE.ALTIS_V4:
                        this.Cursor = Cursors.WaitCursor;
                        startVersion4();
                        break;

                    case DeviceVersion.DEVICE.ALTIS_GPS:
                        this.Cursor = Cursors.WaitCursor;
                        startVersionGPS();
                        break;
                    case DeviceVersion.DEVICE.ALTIS_NANO:
                        this.Cursor = Cursors.WaitCursor;
                        startVersionNano();
                        break;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
            }
            // This line runs on every path, including after the catch, so the default cursor is
            // restored even when a start method returns early without resetting it.
            this.Cursor = Cursors.Default;
        }

        #region Altis micro
        /// <summary>
        /// Starts an Altis Micro session. The serial's byte 0 must be 6. A matching device in
        /// backup firmware must be upgraded; otherwise a lock file is written and
        /// WizardMicroAltForm is shown modally. A non-matching device is offered an upgrade only
        /// when it reports backup firmware.
        /// </summary>
        private void startVersionMicro()
        {
            bool alreadyIs = false;
            try
            {
                string letter = "";
                letter = getDriveLetter(m_deviceNameAltisMicro);

                // An empty result means getDriveLetter found nothing for m_deviceNameAltisMicro.
                if (letter == "")
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    this.Cursor = Cursors.Default;
                    return;
                }

                UInt32 serial_number = 0;

                // A device reporting N/A gets UInt32.MaxValue as its serial. All four of its bytes
                // are 255, so it never passes the check against 6 below and always ends in the
                // mismatch branch.
                if (letter.Contains("N/A"))
                {
                    serial_number = UInt32.MaxValue;
                }
                else
                {
                    // The text from getDriveLetter holds the drive before the device name and ten
                    // serial digits two spaces after it. Non-digits throw, and so does a
                    // value above 4294967295. A string shorter than 26 characters throws
                    // ArgumentOutOfRangeException. All of these end in the outer catch, which
                    // shows the message.
                    serial_number = UInt32.Parse(SerialOf(letter, m_deviceNameAltisMicro));
                }

                // BitConverter returns the bytes in machine order; on a little-endian machine,
                // byte 0 is serial % 256. Example: serial 262 (0x106) gives bytes 6, 1, 0, 0, so
                // byte 0 is 6 and the device is accepted as a Micro.
                byte[] device_type_array = BitConverter.GetBytes(serial_number);

                if (device_type_array[0] != 6)
                {
                    // On a mismatch, backup firmware leads to an upgrade that the user may
                    // decline; any other text is reported as no device found.
                    if (letter.Contains("Backup Firmware"))
                    {
                        DialogResult result = MessageBox.Show(m_localizator.GetLocalizedText("Device was found, but not recognized! Device contains backup firmware! Could you upgrade firmware for Altis Micro?", true),
                            m_localizator.GetLocalizedText("Backup Firmware!", true), MessageBoxButtons.YesNo);
                        this.Cursor = Cursors.Default;
                        if (result == DialogResult.Yes)
                        {
                            // The GPS and v4 wizard references are released before the upgrade
                            // wizard opens.
                            m_wizardFormGPS = null;
                            m_wizardFormV4 = null;

                            // The upgrade wizard receives DriveOf's result for the detected text
                            // and m_FW_Micro, and runs modally.
                            m_firmwareUpdateWizardMicro = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisMicro), m_FW_Micro, DEVICE.ALTIS_MICRO);

                            m_firmwareUpdateWizardMicro.StartPosition = FormStartPosition.CenterParent;

                            m_firmwareUpdateWizardMicro.ShowDialog();
                        }
                        return;
                    }
                    else
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // With a matching serial, backup firmware makes the upgrade mandatory: the
                    // user is informed rather than asked, and the normal wizard is not opened.
                    if (letter.Contains("Backup Firmware"))
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        this.Cursor = Cursors.Default;
                        m_firmwareUpdateWizardMicro = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisMicro), m_FW_Micro, DEVICE.ALTIS_MICRO);

                        m_firmwareUpdateWizardMicro.StartPosition = FormStartPosition.CenterParent;

                        m_firmwareUpdateWizardMicro.ShowDialog();
                        return;
                    }

                    // From here on, letter holds only DriveOf's result, which is what the wizard
                    // and the later steps use.
                    letter = DriveOf(letter, m_deviceNameAltisMicro);

                    // Lock check: m_comAppPath is searched for <serial>.sn (for example 262.sn)
                    // only when another process named BelleRio is running. A match means another
                    // instance has this device open. With a single instance, leftover lock files
                    // are ignored and removed below.
                    if (Process.GetProcessesByName("BelleRio").Length > 1)
                    {
                        string[] sn_files = Directory.GetFiles(m_comAppPath, "*.sn");

                        for (int i = 0; i < sn_files.Length; i++)
                        {
                            if (serial_number.ToString() + ".sn" == Path.GetFileName(sn_files[i]))
                            {
                                alreadyIs = true;
                            }
                        }
                    }
                    if (alreadyIs == false)
                    {
                        // All .sn files are deleted before this device's own lock file is created,
                        // so right after this step the folder holds only that one lock file.
                        foreach (string sLockFile in Directory.GetFiles(m_comAppPath, "*.sn"))
                        {
                            System.IO.File.Delete(sLockFile);
                        }

                        // File.Create returns an open stream; closing it at once leaves an empty
                        // marker file that can be deleted after the wizard closes.
                        System.IO.File.Create(m_comAppPath + '\\' + serial_number.ToString() + ".sn").Close();

                        // Only the Micro wizard reference is kept; the references to the other
                        // device wizards are released.
                        m_wizardFormGPS = null;
                        m_wizardFormV4 = null;
                        m_wizardFormNano = null;

                        // The sixth argument is true only when unsaved records are loaded, meaning
                        // m_bNeedsSave is set and a record list exists.
                        m_wizardFormMicro = new Wizzard.WizardMicroAltForm(ref m_localizator, this, letter, serial_number, m_isNewVersionMicro,
                            m_bNeedsSave && m_currentRecords != null, m_FW_Micro);

                        m_wizardFormMicro.StartPosition = FormStartPosition.CenterParent;

                        if (serial_number == UInt32.MaxValue)
                        {
                            m_wizardFormMicro.Text = "Altis Micro  SN: " + "N/A";
                        }
                        else
                        {
                            m_wizardFormMicro.Text = "Altis Micro  SN: " + serial_number;
                        }

                        try
                        {
                            this.Cursor = Cursors.Default;
                            // A Yes result clears m_isNewVersionMicro, so later Micro wizards
                            // receive false as their fifth argument. If ShowDialog throws, the
                            // catch below leaves the lock file in place, and it is removed by the
                            // next start that finds no conflict.
                            if (DialogResult.Yes == m_wizardFormMicro.ShowDialog(this))
                            {
                                m_isNewVersionMicro = false;
                            }

                            if (File.Exists(m_comAppPath + '\\' + serial_number.ToString() + ".sn"))
                            {
                                File.Delete(m_comAppPath + '\\' + serial_number.ToString() + ".sn");
                            }
                        }

                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                            this.Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        // Another running instance holds this serial's lock file, so the device is
                        // refused and no wizard opens.
                        MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true), m_localizator.GetLocalizedText("Error!", true));
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                // Serial parse errors, file-system errors and failures while building a wizard all
                // end here, shown with the exception message.
                MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Altis nano
        /// <summary>
        /// Same flow as startVersionMicro, but with expected code 17 and the Nano firmware and
        /// wizard. A mismatch has two extra outcomes: code 4 is rejected as another model, and a
        /// device without backup firmware is offered a format.
        /// </summary>
        private void startVersionNano()
        {
            bool alreadyIs = false;
            try
            {
                string letter = "";
                letter = getDriveLetter(m_deviceNameAltisNano);

                if (letter == "")
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    this.Cursor = Cursors.Default;
                    return;
                }

                UInt32 serial_number = 0;

                if (letter.Contains("N/A"))
                {
                    serial_number = UInt32.MaxValue;
                }
                else
                {
                    // The serial is parsed as for the Micro; a parse failure ends in the outer
                    // catch.
                    serial_number = UInt32.Parse(SerialOf(letter, m_deviceNameAltisNano));
                }

                byte[] device_type_array = BitConverter.GetBytes(serial_number);

                // Only byte 0 equal to 17 is accepted. Example: serial 273 (0x111) gives bytes 17,
                // 1, 0, 0 and is accepted as a Nano.
                if (device_type_array[0] != 17)
                {
                    // Byte 0 equal to 4 is the code that startVersion4 accepts, so the user is
                    // told to select the other entry instead.
                    if (device_type_array[0] == 4)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Different device found! Please select the right device.", true));
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    if (letter.Contains("Backup Firmware"))
                    {
                        DialogResult result = MessageBox.Show(m_localizator.GetLocalizedText("Device was found, but not recognized! Device contains backup firmware! Could you upgrade firmware for Altis Nano?", true),
                            m_localizator.GetLocalizedText("Backup Firmware!", true), MessageBoxButtons.YesNo);
                        this.Cursor = Cursors.Default;
                        if (result == DialogResult.Yes)
                        {
                            m_firmwareUpdateWizardNano = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisNano), m_FW_Nano, DEVICE.ALTIS_NANO);

                            m_firmwareUpdateWizardNano.StartPosition = FormStartPosition.CenterParent;

                            m_firmwareUpdateWizardNano.ShowDialog();
                        }
                        return;
                    }
                    else
                    {
                        // Choosing Yes builds WizardNanoAltForm with only the drive and returns:
                        // no dialog is shown here, no lock file is written, and the cursor is
                        // reset by deviceToolStripMenuItem_Click. Choosing No gives the no-device
                        // message.
                        if (MessageBox.Show(m_localizator.GetLocalizedText("The settings are corrupted. Device format is recommended. After format all the data will be lost, please backup your data! Do you want to format device?", true),
                            m_localizator.GetLocalizedText("Format device!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            letter = DriveOf(letter, m_deviceNameAltisNano);
                            m_wizardFormNano = new Wizzard.WizardNanoAltForm(ref m_localizator, this, letter);
                            return;
                        }
                        else
                        {
                            MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
                else
                {
                    // As for the Micro, a matching code combined with backup firmware forces the
                    // upgrade without asking.
                    if (letter.Contains("Backup Firmware"))
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        this.Cursor = Cursors.Default;
                        m_firmwareUpdateWizardNano = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisNano), m_FW_Nano, DEVICE.ALTIS_NANO);

                        m_firmwareUpdateWizardNano.StartPosition = FormStartPosition.CenterParent;

                        m_firmwareUpdateWizardNano.ShowDialog();
                        return;
                    }
                    letter = DriveOf(letter, m_deviceNameAltisNano);
                    // The lock protocol is the same as in startVersionMicro and uses the same
                    // folder and file naming.
                    if (Process.GetProcessesByName("BelleRio").Length > 1)
                    {
                        string[] sn_files = Directory.GetFiles(m_comAppPath, "*.sn");

                        for (int i = 0; i < sn_files.Length; i++)
                        {
                            if (serial_number.ToString() + ".sn" == Path.GetFileName(sn_files[i]))
                            {
                                alreadyIs = true;
                            }
                        }
                    }
                    if (alreadyIs == false)
                    {
                        foreach (string sLockFile in Directory.GetFiles(m_comAppPath, "*.sn"))
                        {
                            System.IO.File.Delete(sLockFile);
                        }

                        System.IO.File.Create(m_comAppPath + '\\' + serial_number.ToString() + ".sn").Close();

                        // The Micro, v4 and GPS references are released, so only m_wizardFormNano
                        // stays.
                        m_wizardFormGPS = null;
                        m_wizardFormV4 = null;
                        m_wizardFormMicro = null;

                        // The sixth argument follows the same unsaved-records rule as for the
                        // Micro wizard.
                        m_wizardFormNano = new Wizzard.WizardNanoAltForm(ref m_localizator, this, letter, serial_number, m_isNewVersionNano,
                            m_bNeedsSave && m_currentRecords != null, m_FW_Nano);


                        m_wizardFormNano.StartPosition = FormStartPosition.CenterParent;

                        if (serial_number == UInt32.MaxValue)
                        {
                            m_wizardFormNano.Text = "Altis Nano" + "   SN: " + "N/A";
                        }
                        else
                        {
                            m_wizardFormNano.Text = "Altis Nano" + "   SN: " + serial_number;
                        }

                        try
                        {
                            this.Cursor = Cursors.Default;
                            // A Yes result clears m_isNewVersionNano, and the lock file is then
                            // removed as on the Micro path.
                            if (DialogResult.Yes == m_wizardFormNano.ShowDialog(this))
                            {
                                m_isNewVersionNano = false;
                            }
                            if (File.Exists(m_comAppPath + '\\' + serial_number.ToString() + ".sn"))
                            {
                                File.Delete(m_comAppPath + '\\' + serial_number.ToString() + ".sn");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                            this.Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true), m_localizator.GetLocalizedText("Error!", true));
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Altis v4
        /// <summary>
        /// Same flow for the v4, expecting code 4.
        /// </summary>
        private void startVersion4()
        {
            // alreadyIs becomes true only when another BelleRio instance holds <serial>.sn for
            // this device.
            bool alreadyIs = false;
            try
            {
                string letter = "";
                letter = getDriveLetter(m_deviceNameAltisV4);

                if (letter == "")
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Backup firmware is checked before the serial is parsed, so a v4 in backup
                // firmware goes straight to the mandatory upgrade, even when its text holds N/A or
                // no parsable serial.
                if (letter.Contains("Backup Firmware"))
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                    this.Cursor = Cursors.Default;
                    m_firmwareUpdateWizardV4 = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisV4), m_FW_V4, DEVICE.ALTIS_V4);

                    m_firmwareUpdateWizardV4.StartPosition = FormStartPosition.CenterParent;
                    m_firmwareUpdateWizardV4.ShowDialog();
                    return;
                }

                UInt32 serial_number = 0;

                if (letter.Contains("N/A"))
                {
                    serial_number = UInt32.MaxValue;
                }
                else
                {
                    // The serial is parsed as for the other models. N/A gives UInt32.MaxValue,
                    // whose byte 0 of 255 fails the check against 4.
                    serial_number = UInt32.Parse(SerialOf(letter, m_deviceNameAltisV4));
                }

                byte[] device_type_array = BitConverter.GetBytes(serial_number);

                // Only byte 0 equal to 4 is accepted; for example, serial 260 (0x104) gives bytes
                // 4, 1, 0, 0.
                if (device_type_array[0] != 4)
                {
                    // Byte 0 equal to 17 is the Nano code, so the user is told to select the other
                    // entry.
                    if (device_type_array[0] == 17)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Different device found! Please select the right device.", true));
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    if (letter.Contains("Backup Firmware"))
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        this.Cursor = Cursors.Default;

                        m_firmwareUpdateWizardV4 = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisV4), m_FW_V4, DEVICE.ALTIS_V4);
                        m_firmwareUpdateWizardV4.StartPosition = FormStartPosition.CenterParent;

                        m_firmwareUpdateWizardV4.ShowDialog();
                        return;
                    }
                    else
                    {
                        // Without backup firmware, a mismatch builds WizardAltForm with only the
                        // drive, does not show it, and then reports that no device was found.
                        letter = DriveOf(letter, m_deviceNameAltisV4);

                        m_wizardFormV4 = new Wizzard.WizardAltForm(ref m_localizator, this, letter);
                        MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    if (letter.Contains("Backup Firmware"))
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        this.Cursor = Cursors.Default;
                        m_firmwareUpdateWizardV4 = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(letter, m_deviceNameAltisV4), m_FW_V4, DEVICE.ALTIS_V4);

                        m_firmwareUpdateWizardV4.StartPosition = FormStartPosition.CenterParent;

                        m_firmwareUpdateWizardV4.ShowDialog();
                        return;
                    }
                    letter = DriveOf(letter, m_deviceNameAltisV4);

                    // The same lock check as for the other models, keyed on the decimal serial.
                    if (Process.GetProcessesByName("BelleRio").Length > 1)
                    {
                        string[] sn_files = Directory.GetFiles(m_comAppPath, "*.sn");

                        for (int i = 0; i < sn_files.Length; i++)
                        {
                            if (serial_number.ToString() + ".sn" == Path.GetFileName(sn_files[i]))
                            {
                                alreadyIs = true;
                            }
                        }
                    }
                    if (alreadyIs == false)
                    {
                        // Stale lock files are cleared and this serial's marker is created and
                        // closed, exactly as on the Micro path.
                        foreach (string sLockFile in Directory.GetFiles(m_comAppPath, "*.sn"))
                        {
                            System.IO.File.Delete(sLockFile);
                        }

                        System.IO.File.Create(m_comAppPath + '\\' + serial_number.ToString() + ".sn").Close();

                        m_wizardFormGPS = null;

                        m_wizardFormMicro = null;
                        m_wizardFormNano = null;
                        // The sixth argument is true only when unsaved records are loaded,
                        // following the same rule as the Micro wizard.
                        m_wizardFormV4 = new Wizzard.WizardAltForm(ref m_localizator, this, letter, serial_number, m_isNewVersionV4,
                            m_bNeedsSave && m_currentRecords != null, m_FW_V4);

                        // The form may already be disposed after construction. In that case no
                        // dialog runs, but the lock file written above is still removed so that
                        // the serial is not left blocked.
                        if (!m_wizardFormV4.IsDisposed)
                        {
                            m_wizardFormV4.StartPosition = FormStartPosition.CenterParent;

                            if (serial_number == UInt32.MaxValue)
                            {
                                m_wizardFormV4.Text = "Altis v4  SN: " + "N/A";
                            }
                            else
                            {
                                m_wizardFormV4.Text = "Altis v4  SN: " + serial_number;
                            }

                            try
                            {
                                this.Cursor = Cursors.Default;
                                // A Yes result clears m_isNewVersionV4, as on the other model
                                // paths.
                                if (DialogResult.Yes == m_wizardFormV4.ShowDialog(this))
                                {
                                    m_isNewVersionV4 = false;
                                }
                                if (File.Exists(m_comAppPath + '\\' + serial_number.ToString() + ".sn"))
                                {
                                    File.Delete(m_comAppPath + '\\' + serial_number.ToString() + ".sn");
                                }

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                                this.Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            try
                            {
                                this.Cursor = Cursors.Default;
                                if (File.Exists(m_comAppPath + '\\' + serial_number.ToString() + ".sn"))
                                {
                                    File.Delete(m_comAppPath + '\\' + serial_number.ToString() + ".sn");
                                }

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                                this.Cursor = Cursors.Default;
                            }
                        }
                    }
                    else
                    {
                        // Another instance holds this serial's lock, so the v4 is refused and no
                        // wizard opens.
                        MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true), m_localizator.GetLocalizedText("Error!", true));
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                // Serial text that UInt32.Parse rejects, or a lock-file operation that fails, ends
                // here with the exception message.
                MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
