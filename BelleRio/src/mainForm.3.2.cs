/*
 * Loads flight data downloaded from Altis devices into the main form and starts the per-device
 * setup wizards. showDownloadedData and showDownloadedDataGPS parse each matching .dat file in a
 * folder into m_currentRecords, fill the flight tree, select the first flight and mark the session
 * as an unsaved "new_record.afr". The GPS loader also rebuilds the Html folder and restores the
 * map tab, while the altitude loader removes that tab. The Device menu handler asks which device
 * type to use and calls a start method, which finds the device drive, reads its serial number,
 * checks the firmware state and opens the matching wizard. A "<serial>.sn" file in m_comAppPath
 * marks a device as in use, so a second running BelleRio process refuses to open the same device.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections;
using System.Data;

using System.Diagnostics;
using System.Drawing;

using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarroVio;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;

using TalroRo_messagebox;
using ZedGraph;
using Facebook;
using CefSharp;
using CefSharp.WinForms;
using BelleRio.Wizzard;
using System.Net.NetworkInformation;
using BelleRio.Firmware.Update;
using System.IO.Compression;
using BelleRio.DeviceVersion;
using System.Management.Instrumentation;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        #region Download the file from Altis
        /// <summary>
        /// Parses every FLT*.dat file in pathOfDirectory as a FlightRecord for the given device and
        /// replaces any records already loaded. Records with no samples are dropped, and a file
        /// that throws is reported and skipped. An exception outside the per-file loop is shown as
        /// a localized error and resets the cursor, and it is not rethrown.
        /// </summary>
        public void showDownloadedData(string pathOfDirectory, string firmware_version, DeviceVersion.DEVICE deviceType)
        {
            // Version 4 is passed into every FlightRecord built below; the GPS loader uses 5
            // instead.
            m_deviceVersion = 4;
            m_deviceType = deviceType;
            try
            {
                // Only names that start with FLT and end in .dat are read. If the folder is
                // missing, Directory.GetFiles throws into the outer catch, and by then only the
                // two device fields above have been changed.
                string[] filePaths = Directory.GetFiles(pathOfDirectory, "FLT*.dat");

                // The existing list object is cleared and reused rather than replaced, so any
                // other holder of this reference also sees it emptied.
                if (m_currentRecords == null)
                    m_currentRecords = new ArrayList();
                else
                    m_currentRecords.Clear();

                //remove google earth tab
                if (mainTabControlMain.TabPages.Contains(this.mainTabPageGoogleEarth))
                {
                    // When the GE setting is off, the map tab depends on the m_nodeJsProcess
                    // server, so the server is stopped along with the tab. showDownloadedDataGPS
                    // starts the server again when it re-inserts the tab.
                    if (!ConfigFile.SettingsContainer.GE)
                        m_nodeJsProcess.killServer();
                    mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                    // The separator and the GPS feature menu item belong with the map tab, so they
                    // are hidden together with it.
                    toolStripSeparator15.Visible = false;
                    showFeatureGPSToolStripMenuItem.Visible = false;
                }

                UpdateText();
                // count is the index handed to each new record, and it only grows for records that
                // are kept, so indices match positions in m_currentRecords. Example: with files A
                // (no samples) and B, A is built with 0 and dropped, then B is also built with 0
                // and stored at position 0.
                int count = 0;
                // OrderOfParseFile, NumberOfParseFile and EndOFParse are shared progress state.
                // The counter advances once per file whether the file parsed or threw, and
                // EndOFParse is raised only after the whole loop has finished.
                OrderOfParseFile = 0;
                NumberOfParseFile = filePaths.Length;
                EndOFParse = false;
                foreach (string path in filePaths)
                {
                    try
                    {
                        // The filter values, the localizator, the device version and the firmware
                        // string are read at this moment and handed to each record.
                        FlightRecord temp_record = new FlightRecord(path, count, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, m_deviceVersion, firmware_version, this, true, DeviceType);
                        OrderOfParseFile++;
                        // A file that parses but yields no samples is skipped silently and does
                        // not use up an index.
                        if (!temp_record.EmptySamples)
                        {
                            m_currentRecords.Add(temp_record);
                            count++;
                        }
                    }
                    catch (Exception ex)
                    {
                        OrderOfParseFile++;
                        // The error box is modal, so the loop waits on each bad file until the
                        // user dismisses the box.
                        System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                    }
                    // The form is repainted after every file, including files that failed.
                    Refresh();
                }
                EndOFParse = true;
                if (m_currentRecords != null)
                    Helpers.TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, false);



                m_isOpenedFile = true;
                // The session gets a placeholder file name, and m_bNeedsSave is set further down,
                // so the downloaded flights count as unsaved.
                m_actualOpenedFile = "new_record.afr";

                // If no records were kept, nothing is selected and m_flightIndex keeps its earlier
                // value, yet UpdateForm and UpdateGraph still run.
                if (m_currentRecords.Count > 0)
                {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                }

                // The form fields and the graph are refreshed only after the selection step, so
                // they show the first flight.
                UpdateForm();
                UpdateGraph();
                m_bNeedsSave = true;
            }
            catch (Exception ex)
            {
                // The message joins three localized pieces with the raw exception text. Because
                // nothing is rethrown, callers get no sign that loading failed.
                MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n"
                            + m_localizator.GetLocalizedText("Exception message", true) + " :\n"
                            + ex.Message,
                    m_localizator.GetLocalizedText("Unexpected error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Only the failure path resets the cursor here; on success the cursor is left as
                // the caller set it.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// GPS counterpart of showDownloadedData. It parses GPS*.dat files as GPS_Record objects
        /// with device version 5 and type ALTIS_GPS. It also prepares the Html folder, checks
        /// connectivity, warns about checksum failures, loads the first flight's map page and makes
        /// sure the map tab is present.
        /// </summary>
        public void showDownloadedDataGPS(string pathOfDirectory, string firmware_version)
        {
            m_deviceVersion = 5;
            m_deviceType = DeviceVersion.DEVICE.ALTIS_GPS;

            try
            {
                // The Html folder under m_comAppPath is created if it is absent, then emptied of
                // old .html files before any parsing starts.
                string path_Html = Path.Combine(m_comAppPath, @"Html");
                try
                {
                    Directory.CreateDirectory(path_Html);
                }
                catch
                {
                    // A failure here is only reported and the method carries on, so the deletion
                    // step below may fail as well and show its own message.
                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Html directory", true), m_localizator.GetLocalizedText("Error!", true));
                }

                try
                {
                    // If one file is locked, the exception ends the loop at that file and the
                    // remaining .html files are not deleted.
                    foreach (string delPath in Directory.GetFiles(@Path.Combine(m_comAppPath, @"Html"), "*.html"))
                    {
                        File.Delete(delPath);
                    }
                }
                catch
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to delete Html file", true), m_localizator.GetLocalizedText("Error!", true));
                }


                string[] filePaths = Directory.GetFiles(pathOfDirectory, "GPS*.dat");

                if (m_currentRecords == null)
                    m_currentRecords = new ArrayList();
                else
                    m_currentRecords.Clear();

                int count = 0;

                // This ping only decides whether to show a warning. Each record below pings again,
                // so an offline folder of N files waits through at least N+1 one-second timeouts.
                if (!IsConnectedToInternet())
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No connection! For more precision and visibility of maps, connect computer to network and continue.", true), m_localizator.GetLocalizedText("Connection!", true));
                }
                OrderOfParseFile = 0;
                NumberOfParseFile = filePaths.Length;
                EndOFParse = false;
                foreach (string path in filePaths)
                {
                    try
                    {
                        GPS_Record temp_record;
                        // With GE set, the record also receives the browser control's current
                        // height and width; without it, a constructor that takes no size is used.
                        if (ConfigFile.SettingsContainer.GE)
                        {
                            temp_record = new GPS_Record(path, ref m_localizator, this, m_deviceVersion, firmware_version, this.webBrowserGoogleEarth.Size.Height, this.webBrowserGoogleEarth.Size.Width, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DeviceVersion.DEVICE.ALTIS_GPS);
                        }
                        else
                        {
                            temp_record = new GPS_Record(path, ref m_localizator, this, m_deviceVersion, firmware_version, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DeviceVersion.DEVICE.ALTIS_GPS);
                        }
                        OrderOfParseFile++;
                        if (!temp_record.EmptySamples)
                        {
                            // More than two checksum failures trigger a warning, but the record is
                            // still kept. One or two failures are accepted without any message.
                            if (temp_record.FialChecksum.Count > 2)
                            {
                                MessageBox.Show(temp_record.Name + " " + m_localizator.GetLocalizedText("can several contain corrupted samples! Please contact TalroRo support for more information", true));
                            }
                            m_currentRecords.Add(temp_record);
                            count++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The counter still advances for a file that threw, so the progress state
                        // stays in step with NumberOfParseFile.
                        OrderOfParseFile++;
                        System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                    }
                    Refresh();
                }
                EndOFParse = true;
                if (m_currentRecords != null)
                    Helpers.TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, true);



                m_isOpenedFile = true;
                m_actualOpenedFile = "new_record.afr";

                // For GPS data, the first flight also drives the map view, either through the GE
                // browser or through webBrowserAddress.
                if (m_currentRecords.Count > 0)
                {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                    // Google earth navigate
                    if (ConfigFile.SettingsContainer.GE)
                    {
                        // m_isNavigated allows a single navigation. Once the browser has been
                        // pointed at the first flight's page, or at m_webDefault when offline, the
                        // flag is cleared, and later loads skip this block unless the flag has
                        // been set again.
                        if (m_isNavigated)
                        {
                            if (IsConnectedToInternet())
                                webBrowserGoogleEarth.Navigate(((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address);
                            else
                                webBrowserGoogleEarth.Navigate(m_webDefault);
                            webBrowserGoogleEarth.Update();
                            m_isNavigated = false;
                        }
                    }
                    else
                    {
                        webBrowserAddress(false, false);
                    }
                }

                // The map tab is rebuilt only when it is missing, for example after an altitude
                // load removed it. For the non-GE case the server is started, the page is put back
                // at index 1, the browser container is moved onto it and the GPS menu items
                // reappear.
                if (!mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth))
                {
                    if (!ConfigFile.SettingsContainer.GE)
                        m_nodeJsProcess.startServer();
                    mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);
                    mainTabPageGoogleEarth.Controls.Add(toolStripContainerWebBrowser);
                    toolStripSeparator15.Visible = true;
                    showFeatureGPSToolStripMenuItem.Visible = true;
                    // The map page is selected and then the previous tab is selected again, so the
                    // page is shown once while the user ends up on the same tab as before.
                    TabPage backupTab = mainTabControlMain.SelectedTab;
                    mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                    mainTabControlMain.SelectTab(backupTab);
                }
                UpdateForm();
                UpdateGraph();
                m_bNeedsSave = true;
            }
            catch (Exception ex)
            {
                // This is the same localized unexpected-error report as the altitude loader: the
                // cursor is reset and nothing is rethrown.
                MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n"
                            + m_localizator.GetLocalizedText("Exception message", true) + " :\n"
                            + ex.Message,
                    m_localizator.GetLocalizedText("Unexpected error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only if one ICMP echo to a fixed host succeeds within 1000 ms. A timeout,
        /// an unreachable host, a failed name lookup or any exception from Send all give false. The
        /// call blocks the calling thread for up to the timeout, and the GPS loader calls it
        /// several times per load.
        /// </summary>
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
        /// Shares the current graph and flight statistics. The chart's master pane is rendered to a
        /// PNG in memory and passed, together with the note text, to the AuthorizeFB form. A note
        /// is required: without one, the user is sent to the description tab and nothing is shared.
        /// </summary>
        private void facebook_button_Click(object sender, EventArgs e)
        {
            string noteOnFB = null;
            System.IO.MemoryStream flightImage = new MemoryStream();
            // The image stream is filled before the note check, so it is built even when sharing
            // is then refused.
            zedGraphControlGraph.MasterPane.GetImage().Save(flightImage, System.Drawing.Imaging.ImageFormat.Png);

            if (!string.IsNullOrEmpty(textBoxNote.Text))
            {
                // After the user's note, each statistic is appended on its own line as a localized
                // label, a tab and the text box's current value.
                noteOnFB = textBoxNote.Text
                    + "\n" + m_localizator.GetLocalizedText("labelFlightLength", true) + "\t" + textBoxFlightLength.Text
                    + "\n" + m_localizator.GetLocalizedText("labelSampleTime", true) + "\t" + textBoxSampleTime.Text
                    + "\n" + m_localizator.GetLocalizedText("labelMaxAltitude", true) + "\t" + textBoxMaxAlt.Text
                    + "\n" + m_localizator.GetLocalizedText("labelMinAltitude", true) + "\t" + textBoxMinAlt.Text
                    + "\n" + m_localizator.GetLocalizedText("labelMaxVario", true) + "\t" + textBoxMaxVario.Text
                    + "\n" + m_localizator.GetLocalizedText("labelMinVario", true) + "\t" + textBoxMinVario.Text
                    + "\n" + m_localizator.GetLocalizedText("labelF5J_Alt", true) + "\t" + textBoxF5J_Alt.Text;

                try
                {
                    // The form is shown modelessly with this form as owner, so the main window
                    // stays usable. Failures in construction and in Show are both reported with
                    // the same localized prefix followed by the exception message.
                    m_facebookForm = new AuthorizeFB(ref m_localizator, flightImage, noteOnFB);

                    try
                    {
                        m_facebookForm.Show(this);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Problem with login to Facebook!", true) + ex.Message);
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Problem with login to Facebook!", true) + ex.Message);
                }
            }
            else
            {
                mainTabControlMain.SelectedTab = mainTabPageFlightDescription;
                MessageBox.Show(m_localizator.GetLocalizedText("Please, insert text to Note for sharing on the Facebook", true));
            }
        }

        /// <summary>
        /// Asks the user which device type to work with, then calls the matching start method. A
        /// type not listed in the switch leads to no action.
        /// </summary>
        private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // device is passed by ref into the chooser, but the choice is read back from the
                // TypeDevice property after the dialog closes.
                DeviceVersion.DEVICE device = new BelleRio.DeviceVersion.DEVICE();
                m_versionDeviceFrom = new VersionAltDeviceForm(ref device, ref m_localizator);
                m_versionDeviceFrom.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the chooser closes, so TypeDevice is read only once the
                // user has finished.
                m_versionDeviceFrom.ShowDialog();

                switch (m_versionDeviceFrom.TypeDevice)
                {
                    case DeviceVersion.DEVICE.ALTIS_MICRO:
                        // Each branch sets the wait cursor before its start method runs, and those
                        // methods reset it to Default on most of their exit paths.
                        Cursor = Cursors.WaitCursor;
                        startVersionMicro();
                        break;
                    case DeviceVersion.DEVICE.ALTIS_V3:
                        Cursor = Cursors.WaitCursor;
                        startVersion3();
                        break;
                    case DeviceVersion.DEVICE.ALTIS_V4:
                        Cursor = Cursors.WaitCursor;
                        startVersion4();
                        break;
                    case DeviceVersion.DEVICE.ALTIS_GPS:
                        Cursor = Cursors.WaitCursor;
                        startVersionGPS();
                        break;
                    case DeviceVersion.DEVICE.ALTIS_NANO:
                        Cursor = Cursors.WaitCursor;
                        startVersionNano();
                        break;
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
            }
            // This runs after both the normal path and the catch path, so the wait cursor is
            // always cleared when the handler ends.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Prepares an Altis Micro. It finds the device's drive and reads the serial number.
        /// Depending on the device code and the firmware state, it then offers a firmware upgrade
        /// or opens the Micro wizard guarded by a serial marker file.
        /// </summary>
        private void startVersionMicro()
        {
            bool noSetProgram = false;
            try
            {
                string driveLetter = string.Empty;
                // An empty result means no device. Otherwise the first two characters are used as
                // the drive, ten characters from index 16 as the decimal serial number, and the
                // text is also searched for "N/A" and "Backup Firmware".
                driveLetter = getDriveLetter(m_deviceNameAltisMicro);

                int j = 0;

                if (driveLetter == "")
                {
                    System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    Cursor = Cursors.Default;
                    return;
                }

                uint serialNumber = 0x00;

                // A serial reported as N/A becomes uint.MaxValue, and the wizard title later shows
                // it as "SN: N/A". Its low byte is 255, so it never matches the Micro code and
                // takes the not-recognized branch.
                if (driveLetter.Contains("N/A"))
                {
                    serialNumber = uint.MaxValue;
                }
                else
                {
                    // uint.Parse throws on non-digit text or on a value above uint.MaxValue, and
                    // the outer catch then shows the exception message.
                    serialNumber = uint.Parse(driveLetter.Substring(16, 10));
                }

                // On a little-endian machine, data[0] is the least significant byte of the serial,
                // and the checks below use it as the device code. For example, serial 262 (0x106)
                // gives data[0] = 6.
                byte[] data = BitConverter.GetBytes(serialNumber);

                if (data[0] != 6) //Altis Micro
                {
                    // A device with a different code that runs backup firmware can still be
                    // upgraded to Micro firmware if the user agrees. Without backup firmware it is
                    // reported as not found.
                    if (driveLetter.Contains("Backup Firmware"))
                    {
                        DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device was found, but not recognized! Device contains backup firmware! Could you upgrade firmware for Altis Micro?", true), m_localizator.GetLocalizedText("Backup Firmware!", true), MessageBoxButtons.YesNo);
                        Cursor = Cursors.Default;
                        if (dialogResult == DialogResult.Yes)
                        {
                            // The GPS and V4 wizard references are dropped before the firmware
                            // wizard opens.
                            m_wizardFormGPS = null;
                            m_wizardFormV4 = null;

                            m_firmwareUpdateWizardMicro = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_Micro, DeviceVersion.DEVICE.ALTIS_MICRO);
                            m_firmwareUpdateWizardMicro.StartPosition = FormStartPosition.CenterParent;
                            m_firmwareUpdateWizardMicro.ShowDialog();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                        Cursor = Cursors.Default;
                    }
                    return;
                }
                else
                {
                    // A recognized Micro that runs backup firmware goes straight to the upgrade
                    // wizard, without asking the user.
                    if (driveLetter.Contains("Backup Firmware"))
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        Cursor = Cursors.Default;
                        m_firmwareUpdateWizardMicro = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_Micro, DeviceVersion.DEVICE.ALTIS_MICRO);
                        m_firmwareUpdateWizardMicro.StartPosition = FormStartPosition.CenterParent;
                        m_firmwareUpdateWizardMicro.ShowDialog();
                    }
                    else
                    {
                        // From here on, driveLetter holds only the two-character drive.
                        driveLetter = driveLetter.Substring(0, 2);

                        // The marker check runs only when more than one BelleRio process exists. A
                        // single instance ignores leftover markers, and the step below deletes
                        // them.
                        if (Process.GetProcessesByName("BelleRio").Length > 1)
                        {
                            string[] filePaths = Directory.GetFiles(m_comAppPath, "*.sn");

                            for (j = 0; j < filePaths.Length; j++)
                            {
                                // Markers are compared by exact file name, "<serial>.sn". A match
                                // means another instance is working with this device.
                                if (serialNumber.ToString() + ".sn" == Path.GetFileName(filePaths[j]))
                                {
                                    noSetProgram = true;
                                }
                            }
                        }

                        if (!noSetProgram)
                        {
                            // Every marker in the folder is deleted, not only this device's, and
                            // then an empty marker for this serial is created.
                            string[] filePaths = System.IO.Directory.GetFiles(m_comAppPath, "*.sn");
                            foreach (string path in filePaths)
                            {
                                System.IO.File.Delete(path);
                            }

                            System.IO.File.Create(m_comAppPath + "\\" + serialNumber.ToString() + ".sn").Close();

                            m_wizardFormGPS = null;
                            m_wizardFormV4 = null;
                            m_wizardFormNano = null;
                            // The wizard is told whether there are unsaved records, meaning
                            // m_bNeedsSave is set and the list is not null, and it receives
                            // m_isNewVersionMicro and m_FW_Micro.
                            m_wizardFormMicro = new WizardMicroAltForm(ref m_localizator, this, driveLetter, serialNumber, m_isNewVersionMicro, m_bNeedsSave && m_currentRecords != null, m_FW_Micro);
                            m_wizardFormMicro.StartPosition = FormStartPosition.CenterParent;

                            if (serialNumber == uint.MaxValue)
                            {
                                m_wizardFormMicro.Text = "Altis Micro  SN: N/A";
                            }
                            else
                            {
                                m_wizardFormMicro.Text = "Altis Micro  SN: " + serialNumber;
                            }


                            try
                            {
                                Cursor = Cursors.Default;
                                // A Yes result clears m_isNewVersionMicro, so later Micro wizards
                                // are built with false. The marker is removed afterwards whatever
                                // the result was.
                                if (DialogResult.Yes == m_wizardFormMicro.ShowDialog(this))
                                {
                                    m_isNewVersionMicro = false;
                                }
                                if (System.IO.File.Exists(m_comAppPath + "\\" + serialNumber.ToString() + ".sn"))
                                {
                                    System.IO.File.Delete(m_comAppPath + "\\" + serialNumber.ToString() + ".sn");
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                                Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            // Shown when another instance holds this serial's marker; no wizard is
                            // opened in that case.
                            System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true), m_localizator.GetLocalizedText("Error!", true));
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Follows the same flow as startVersionMicro for the Altis Nano, using device code 17. It
        /// also rejects a V4 device explicitly and offers to format a device that is not recognized
        /// and has no backup firmware.
        /// </summary>
        private void startVersionNano()
        {
            bool noSetProgram = false;

            try
            {
                string driveLetter = string.Empty;
                driveLetter = getDriveLetter(m_deviceNameAltisNano);

                int j = 0;

                if (driveLetter == "")
                {
                    System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    Cursor = Cursors.Default;
                    return;
                }

                uint serialNumber = 0x00;

                if (driveLetter.Contains("N/A"))
                {
                    serialNumber = uint.MaxValue;
                }
                else
                {
                    serialNumber = uint.Parse(driveLetter.Substring(16, 10));
                }

                byte[] data = BitConverter.GetBytes(serialNumber);

                // Code 4 is taken as a V4 and rejected, so a V4 is neither upgraded nor formatted
                // as a Nano.
                if (data[0] != 17) //Altis Nano
                {
                    if (data[0] == 4) //Altis V4
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Different device found! Please select the right device.", true));
                        Cursor = Cursors.Default;
                        return;
                    }

                    if (driveLetter.Contains("Backup Firmware"))
                    {
                        DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device was found, but not recognized! Device contains backup firmware! Could you upgrade firmware for Altis Nano?", true), m_localizator.GetLocalizedText("Backup Firmware!", true), MessageBoxButtons.YesNo);
                        Cursor = Cursors.Default;
                        if (dialogResult == DialogResult.Yes)
                        {
                            m_firmwareUpdateWizardNano = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_Nano, DeviceVersion.DEVICE.ALTIS_NANO);
                            m_firmwareUpdateWizardNano.StartPosition = FormStartPosition.CenterParent;
                            m_firmwareUpdateWizardNano.ShowDialog();
                        }
                        return;
                    }

                    // If the user declines the format, the device is reported as not found. If the
                    // user accepts, a WizardNanoAltForm is constructed from the drive alone, and
                    // this method does not call ShowDialog on that path.
                    if (System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("The settings are corrupted. Device format is recommended. After format all the data will be lost, please backup your data! Do you want to format device?", true), m_localizator.GetLocalizedText("Format device!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                        Cursor = Cursors.Default;
                    }
                    else
                    {
                        driveLetter = driveLetter.Substring(0, 2);
                        m_wizardFormNano = new WizardNanoAltForm(ref m_localizator, this, driveLetter);
                    }
                    return;
                }
                else
                {
                    if (driveLetter.Contains("Backup Firmware"))
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        Cursor = Cursors.Default;
                        m_firmwareUpdateWizardNano = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_Nano, DeviceVersion.DEVICE.ALTIS_NANO);
                        m_firmwareUpdateWizardNano.StartPosition = FormStartPosition.CenterParent;
                        m_firmwareUpdateWizardNano.ShowDialog();
                    }
                    else
                    {
                        driveLetter = driveLetter.Substring(0, 2);

                        // This is the same marker check as for the Micro: it runs only when
                        // another BelleRio process exists.
                        if (Process.GetProcessesByName("BelleRio").Length > 1)
                        {
                            string[] filePaths = Directory.GetFiles(m_comAppPath, "*.sn");

                            for (j = 0; j < filePaths.Length; j++)
                            {
                                if (serialNumber.ToString() + ".sn" == Path.GetFileName(filePaths[j]))
                                {
                                    noSetProgram = true;
                                }
                            }
                        }

                        if (!noSetProgram)
                        {
                            string[] filePaths = System.IO.Directory.GetFiles(m_comAppPath, "*.sn");
                            foreach (string path in filePaths)
                            {
                                System.IO.File.Delete(path);
                            }

                            System.IO.File.Create(m_comAppPath + "\\" + serialNumber.ToString() + ".sn").Close();

                            m_wizardFormGPS = null;
                            m_wizardFormV4 = null;
                            m_wizardFormMicro = null;
                            // Takes the same arguments as the Micro wizard, with
                            // m_isNewVersionNano and m_FW_Nano in their place.
                            m_wizardFormNano = new WizardNanoAltForm(ref m_localizator, this, driveLetter, serialNumber, m_isNewVersionNano, m_bNeedsSave && m_currentRecords != null, m_FW_Nano);
                            m_wizardFormNano.StartPosition = FormStartPosition.CenterParent;

                            if (serialNumber == uint.MaxValue)
                            {
                                m_wizardFormNano.Text = "Altis Nano   SN: N/A";
                            }
                            else
                            {
                                m_wizardFormNano.Text = "Altis Nano   SN: " + serialNumber;
                            }

                            try
                            {
                                Cursor = Cursors.Default;
                                // A Yes result clears m_isNewVersionNano, and then this serial's
                                // marker file is deleted.
                                if (DialogResult.Yes == m_wizardFormNano.ShowDialog(this))
                                {
                                    m_isNewVersionNano = false;
                                }
                                if (File.Exists(m_comAppPath + "\\" + serialNumber.ToString() + ".sn"))
                                {
                                    File.Delete(m_comAppPath + "\\" + serialNumber.ToString() + ".sn");
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                                Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true), m_localizator.GetLocalizedText("Error!", true));
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Altis V4 variant of the start flow. Backup firmware is handled before the serial is
        /// parsed, the serial is read from index 13 instead of 16, and the wizard it creates may
        /// already be disposed when its constructor returns.
        /// </summary>
        private void startVersion4()
        {
            bool noSetProgram = false;

            try
            {
                string driveLetter = string.Empty;
                driveLetter = getDriveLetter(m_deviceNameAltisV4);

                int j = 0;

                if (driveLetter == "")
                {
                    System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    Cursor = Cursors.Default;
                    return;
                }

                // Any device text containing "Backup Firmware" goes to the V4 upgrade wizard and
                // returns here, so the serial is never parsed for such a device.
                if (driveLetter.Contains("Backup Firmware"))
                {
                    System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                    Cursor = Cursors.Default;
                    m_firmwareUpdateWizardV4 = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_V4, DeviceVersion.DEVICE.ALTIS_V4);
                    m_firmwareUpdateWizardV4.StartPosition = FormStartPosition.CenterParent;
                    m_firmwareUpdateWizardV4.ShowDialog();
                    return;
                }

                uint serialNumber = 0x00;

                if (driveLetter.Contains("N/A"))
                {
                    serialNumber = uint.MaxValue;
                }
                else
                {
                    // In the V4 device text, the ten-digit serial starts at index 13.
                    serialNumber = uint.Parse(driveLetter.Substring(13, 10));
                }

                byte[] data = BitConverter.GetBytes(serialNumber);

                if (data[0] != 4) //Altis V4
                {
                    // A device with the Nano code is rejected as the wrong device.
                    if (data[0] == 17) //Altis Nano
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Different device found! Please select the right device.", true));
                        Cursor = Cursors.Default;
                        return;
                    }

                    if (driveLetter.Contains("Backup Firmware"))
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        Cursor = Cursors.Default;
                        m_firmwareUpdateWizardV4 = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_V4, DeviceVersion.DEVICE.ALTIS_V4);
                        m_firmwareUpdateWizardV4.StartPosition = FormStartPosition.CenterParent;
                        m_firmwareUpdateWizardV4.ShowDialog();
                        return;
                    }

                    // For any other code, a WizardAltForm is constructed from the drive alone and
                    // the user is told no device was found. That form is not shown with ShowDialog
                    // here.
                    driveLetter = driveLetter.Substring(0, 2);
                    m_wizardFormV4 = new WizardAltForm(ref m_localizator, this, driveLetter);

                    System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                    Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    if (driveLetter.Contains("Backup Firmware"))
                    {
                        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                        Cursor = Cursors.Default;
                        m_firmwareUpdateWizardV4 = new FirmwareUpgradeWizard(ref m_localizator, this, driveLetter.Substring(0, 2), m_FW_V4, DeviceVersion.DEVICE.ALTIS_V4);
                        m_firmwareUpdateWizardV4.StartPosition = FormStartPosition.CenterParent;
                        m_firmwareUpdateWizardV4.ShowDialog();
                    }
                    else
                    {
                        driveLetter = driveLetter.Substring(0, 2);

                        // This is the same cross-process marker check as for Micro and Nano.
                        if (Process.GetProcessesByName("BelleRio").Length > 1)
                        {
                            string[] filePaths = Directory.GetFiles(m_comAppPath, "*.sn");

                            for (j = 0; j < filePaths.Length; j++)
                            {
                                if (serialNumber.ToString() + ".sn" == Path.GetFileName(filePaths[j]))
                                {
                                    noSetProgram = true;
                                }
                            }
                        }

                        if (!noSetProgram)
                        {
                            string[] filePaths = System.IO.Directory.GetFiles(m_comAppPath, "*.sn");
                            foreach (string path in filePaths)
                            {
                                System.IO.File.Delete(path);
                            }

                            System.IO.File.Create(m_comAppPath + "\\" + serialNumber.ToString() + ".sn").Close();

                            m_wizardFormGPS = null;
                            m_wizardFormMicro = null;
                            m_wizardFormNano = null;
                            // Takes the same arguments as the other wizards, with m_isNewVersionV4
                            // and m_FW_V4.
                            m_wizardFormV4 = new WizardAltForm(ref m_localizator, this, driveLetter, serialNumber, m_isNewVersionV4, m_bNeedsSave && m_currentRecords != null, m_FW_V4);
                            // The wizard constructor can leave the form disposed. In that case the
                            // form is not shown and only this serial's marker file is removed.
                            if (!m_wizardFormV4.IsDisposed)
                            {
                                m_wizardFormV4.StartPosition = FormStartPosition.CenterParent;

                                if (serialNumber == uint.MaxValue)
                                {
                                    m_wizardFormV4.Text = "Altis v4  SN: N/A";
                                }
                                else
                                {
                                    m_wizardFormV4.Text = "Altis v4  SN: " + serialNumber;
                                }

                                try
                                {
                                    Cursor = Cursors.Default;
                                    // A Yes result clears m_isNewVersionV4, and the marker is
                                    // deleted whatever the dialog returned.
                                    if (DialogResult.Yes == m_wizardFormV4.ShowDialog(this))
                                    {
                                        m_isNewVersionV4 = false;
                                    }
                                    if (File.Exists(m_comAppPath + "\\" + serialNumber.ToString() + ".sn"))
                                    {
                                        File.Delete(m_comAppPath + "\\" + serialNumber.ToString() + ".sn");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                                    Cursor = Cursors.Default;
                                }
                            }
                            else
                            {
                                try
                                {
                                    Cursor = Cursors.Default;
                                    if (File.Exists(m_comAppPath + "\\" + serialNumber.ToString() + ".sn"))
                                    {
                                        File.Delete(m_comAppPath + "\\" + serialNumber.ToString() + ".sn");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                                    Cursor = Cursors.Default;
                                }
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true), m_localizator.GetLocalizedText("Error!", true));
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                Cursor = Cursors.Default;
            }
        }
    }
}
