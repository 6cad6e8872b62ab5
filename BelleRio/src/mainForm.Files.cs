/*
 * Loads flight records into the main form's shared list m_currentRecords and writes that list back
 * as an .afr file. Both OpenFile overloads follow one path. They first offer to save pending
 * changes, then build or extend the list according to the file extension and set DeviceType. Next
 * they show or hide the map tab, starting or stopping the node server when the GE setting is off.
 * Finally they fill the flight tree, select the first flight and refresh the form. SaveFile and
 * SaveFileAs choose the GPS or flight save routine from DeviceType. NewFile resets the same state
 * to an empty "new_record.afr" document. Errors are reported in message boxes and are not
 * rethrown.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using GarroVio;
using BelleRio.DeviceVersion;
using BelleRio.Localization;
using System.Runtime.Serialization.Formatters.Binary;
using BelleRio.Helpers;
using CefSharp;
using CefSharp.WinForms;
using System.Xml.Serialization;

namespace BelleRio {
    public partial class mainForm : Form {

        /// <summary>
        /// Open file dialog box for opening a TalroRo Flight Record file.
        /// </summary>
        private void OpenFile() {

            // Runs before the dialog, so any pending changes are dealt with even if the user then
            // cancels.
            CheckSaveIfChanges();

            OpenFileDialog openFile = new OpenFileDialog();

            // Directory.Exists returns false for a null or empty path, so an unset or stale
            // setting falls back to the common application data folder, for example
            // C:\ProgramData\TalroRo\BelleRio.
            if (Directory.Exists(m_configFile.OpenDirectory) && m_configFile.OpenDirectory.Length != 0) {
                m_openDirectory = m_configFile.OpenDirectory;
            }
            else {
                m_openDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            }

            openFile.InitialDirectory = m_openDirectory;
            openFile.Filter = m_fileFilter;
            openFile.FilterIndex = 1;
            openFile.RestoreDirectory = true;
            // Several files can be picked, but only the .dat path and the fallback path for other
            // extensions read more than the first one.
            openFile.Multiselect = true;

            if (openFile.ShowDialog() == DialogResult.OK) {
                this.Cursor = Cursors.WaitCursor;
                // The folder of the first selected file becomes the start folder the next time the
                // dialog opens.
                m_openDirectory = Path.GetDirectoryName(openFile.FileName);
                m_configFile.OpenDirectory = m_openDirectory;

                // A fresh formatter is made on every accepted open, and only the .alr branch uses
                // it.
                m_binaryFormater = new BinaryFormatter();

                bool containsDatFiles = false;

                // The extension test is case-insensitive, so "FLIGHT.DAT" also counts. One .dat
                // file in the selection sends the whole selection down the .dat path, and non-.dat
                // files in it are then skipped.
                foreach (string fileName in openFile.SafeFileNames) {
                    if (Path.GetExtension(fileName).ToLower() == ".dat")
                        containsDatFiles = true;
                }

                if (containsDatFiles) {
                    // The previous records are dropped here. If an outer catch returns later, the
                    // list stays empty while the tree and tabs still show the old data.
                    m_currentRecords = new ArrayList();

                    try {
                        int flightNumber = 0;

                        // The GPS decision is made once, from the name of the first selected file,
                        // and applies to every .dat file in the selection. The "GPS" prefix test
                        // is case-sensitive.
                        bool gpsDevice = Path.GetFileName(openFile.FileNames[0]).StartsWith("GPS");

                        foreach (string fileName in openFile.FileNames)
                            if (Path.GetExtension(fileName).ToLower() == ".dat")
                                try {
                                    if (gpsDevice) {
                                        // The connection check runs for each GPS file, so the
                                        // warning can appear once per file. Loading still goes
                                        // ahead without a connection.
                                        if (!IsConnectedToInternet()) {
                                            MessageBox.Show(m_localizator.GetLocalizedText("Missing internet connection! For visibility of maps, connect computer to the internet and continue.", true), m_localizator.GetLocalizedText("Connection!", true));
                                        }

                                        DeviceType = DEVICE.ALTIS_GPS;

                                        createHtmlFolder();

                                        GPS_Record record;

                                        // With the GE setting on, the record is built with the
                                        // embedded browser's height and width. Otherwise it is
                                        // built without a size.
                                        if (ConfigFile.SettingsContainer.GE)
                                            record = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, webBrowserGoogleEarth.Size.Height, webBrowserGoogleEarth.Size.Width, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DEVICE.ALTIS_GPS);
                                        else
                                            record = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DEVICE.ALTIS_GPS);

                                        // A file with no samples is reported and left out, and the
                                        // loop goes on to the next file.
                                        if (!record.EmptySamples)
                                            m_currentRecords.Add(record);
                                        else
                                            MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!", true), m_localizator.GetLocalizedText("Error!", true));

                                    }
                                    else {
                                        DeviceType = DEVICE.ALTIS_V4;

                                        // flightNumber is pre-incremented, so the first V4 flight
                                        // is numbered 1, the second 2, and so on. GPS files do not
                                        // advance it.
                                        GarroVio.FlightRecord record = new FlightRecord(fileName, ++flightNumber, ConfigFile.SettingsContainer.altitudeFilterValue,
                                            ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, m_deviceType);
                                        if (!record.EmptySamples)
                                            m_currentRecords.Add(record);
                                        else
                                            MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!", true), m_localizator.GetLocalizedText("Error!", true));
                                    }
                                }
                                catch (Exception e) {
                                    MessageBox.Show(e.Message);
                                }
                    }
                    catch (UnauthorizedAccessException) {
                        // On this early return the cursor is restored, but m_isOpenedFile, the
                        // tree, the tabs and m_bNeedsSave are left as they were.
                        MessageBox.Show(
                            m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                            m_localizator.GetLocalizedText("Access denied error!", true),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception e) {
                        MessageBox.Show(
                            m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                            m_localizator.GetLocalizedText("Unexpected error!", true),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else {
                    // The extension tests from here on are case-sensitive and look only at the
                    // first selected file's name, so "TRIP.AFR" falls through to the last branch.
                    if (Path.GetExtension(openFile.SafeFileName) == ".afr") {

                        m_currentRecords = new ArrayList();

                        createHtmlFolder();

                        try {
                            // loadRecords fills m_currentRecords through the ref argument and
                            // returns the device type stored with the records. Its value decides
                            // below whether the map tab is shown.
                            DeviceType = m_flightSaveLoadManager.loadRecords(openFile.FileName, ref m_currentRecords, this);
                        }
                        catch (UnauthorizedAccessException) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                                m_localizator.GetLocalizedText("Access denied error!", true),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);

                            this.Cursor = Cursors.Default;

                            return;
                        }
                        catch (Exception e) {
                            MessageBox.Show(
                               m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                               m_localizator.GetLocalizedText("Unexpected error!", true),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);

                            this.Cursor = Cursors.Default;

                            return;
                        }

                    }
                    else if (Path.GetExtension(openFile.SafeFileName) == ".alr") {

                        try {
                            // DeviceType is cleared before loading, so the tab logic below treats
                            // legacy records as non-GPS and hides the map tab.
                            DeviceType = DEVICE.NONE;
                            m_binaryFormater.Binder = new LegacyRecordBinder();
                            m_fileStream = File.OpenRead(openFile.FileName);
                            // An empty file skips deserializing, and the loop below then walks
                            // whatever SaveContainer.recordList already held.
                            if (m_fileStream.Length != 0)
                                SaveContainer.recordList = (ArrayList)m_binaryFormater.Deserialize(m_fileStream);

                            m_fileStream.Close();

                            m_currentRecords = new ArrayList();

                            // Each legacy Record is turned into a flight object by
                            // ConvertRecordToFlight. The list keeps the order of the saved list.
                            foreach (Record record in SaveContainer.recordList) {
                                m_currentRecords.Add(ConvertRecordToFlight(record));
                            }

                        }
                        catch (UnauthorizedAccessException) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                                m_localizator.GetLocalizedText("Access denied error!", true),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);

                            this.Cursor = Cursors.Default;

                            return;
                        }
                        catch (Exception e) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                                m_localizator.GetLocalizedText("Unexpected error!", true),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            this.Cursor = Cursors.Default;

                            return;
                        }
                    }
                    else if (Path.GetExtension(openFile.SafeFileName) == ".flt") {
                        // A single .flt file is loaded as flight number 0. DeviceType is not
                        // changed here, and the current m_deviceType is passed to the record
                        // instead.
                        try {
                            m_currentRecords = new ArrayList();
                            GarroVio.FlightRecord record = new FlightRecord(openFile.FileName, 0, ConfigFile.SettingsContainer.altitudeFilterValue,
                                ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, m_deviceType);

                            if (!record.EmptySamples)
                                m_currentRecords.Add(record);
                            else
                                MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!", true), m_localizator.GetLocalizedText("Error!", true));
                        }
                        catch (Exception e) {
                            MessageBox.Show(e.Message);
                        }
                    }
                    else {
                        // This branch handles any other extension. The cursor is restored early,
                        // so the parsing below runs under the normal cursor.
                        this.Cursor = Cursors.Default;

                        m_currentRecords = new ArrayList();

                        int flightNumber = 0;

                        foreach (string fileName in openFile.FileNames) {
                            try {
                                // Each selected file is numbered from 1 and parsed with the
                                // current DeviceType. Any exception is reported as "Unknown
                                // format!" with that file's full path.
                                GarroVio.FlightRecord record = new FlightRecord(fileName, ++flightNumber, ConfigFile.SettingsContainer.altitudeFilterValue,
                                          ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, DeviceType);

                                if (!record.EmptySamples)
                                    m_currentRecords.Add(record);
                                else
                                    MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!", true), m_localizator.GetLocalizedText("Error!", true));
                            }
                            catch (Exception) {
                                MessageBox.Show(m_localizator.GetLocalizedText("Unknown format!", true) + " " + fileName);
                            }
                        }
                    }
                }

                // The document counts as open even when no record was loaded, so SaveFile will
                // still write.
                m_isOpenedFile = true;

                // Only .afr and .alr sources become the current file and enter the recent list.
                // Their path takes the .afr extension, for example "D:\f\trip.alr" becomes
                // "D:\f\trip.afr". Every other source gets the placeholder "new_record.afr".
                if (Path.GetExtension(openFile.SafeFileName) == ".afr" | Path.GetExtension(openFile.SafeFileName) == ".alr") {
                    m_actualOpenedFile = Path.ChangeExtension(openFile.FileName, ".afr");
                    m_recentFiles.Add(m_actualOpenedFile);
                }
                else {
                    m_actualOpenedFile = "new_record.afr";
                }

                // The map tab appears only for GPS data with at least one record. An empty GPS
                // load falls to the else branch, which removes the tab.
                if (DeviceType == DEVICE.ALTIS_GPS && m_currentRecords.Count > 0) {
                    if (!mainTabControlMain.Contains(mainTabPageGoogleEarth)) {
                        if (!ConfigFile.SettingsContainer.GE) {
                            m_nodeJsProcess.startServer();
                        }

                        // Index 1 places the map tab directly after the first tab. The Contains
                        // check above keeps it from being inserted twice.
                        mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);

                        toolStripContainerWebBrowser.ContentPanel.Controls.Add(m_webBrowser);

                        toolStripSeparator15.Visible = true;
                        showFeatureGPSToolStripMenuItem.Visible = true;

                        // The map tab is selected once and the saved tab reselected, so the map
                        // tab has been shown while the user ends up on the same tab.
                        TabPage tabPageSaver = mainTabControlMain.SelectedTab;
                        mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                        mainTabControlMain.SelectTab(tabPageSaver);
                    }
                }
                else {
                    if (mainTabControlMain.Contains(mainTabPageGoogleEarth)) {
                        if (!ConfigFile.SettingsContainer.GE) {
                            // The node server is stopped only when the GE setting is off, which
                            // mirrors the condition under which it was started.
                            m_nodeJsProcess.killServer();
                        }

                        mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                        toolStripSeparator15.Visible = false;
                        showFeatureGPSToolStripMenuItem.Visible = false;
                    }
                }

                mainTabControlMain.SelectedTab = mainTabPageGraph;

                // The last argument tells the tree helper whether the records are GPS records.
                TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, DeviceType == DEVICE.ALTIS_GPS);

                if (m_currentRecords.Count > 0) {
                    // The first flight becomes the current one. With no records the index is -1,
                    // which marks that no flight is selected.
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;

                    if (DeviceType == DEVICE.ALTIS_GPS) {
                        if (ConfigFile.SettingsContainer.GE) {                            
                            // Offline, the Google Earth browser shows m_webDefault instead of the
                            // record's own page. m_isNavigated is cleared after the navigation.
                            webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                            webBrowserGoogleEarth.Update();
                            m_isNavigated = false;
                        }
                        else {
                            // Without GE, the Cesium page for the current record is loaded from
                            // the local node server.
                            webBrowserAddress(false, false);
                        }
                    }
                }
                else
                    m_flightIndex = -1;

                // The refresh calls come after m_flightIndex is set, so they work on the new first
                // flight or on the empty state.
                UpdateText();
                UpdateForm();
                UpdateGraph();

                this.Cursor = Cursors.Default;
                // A freshly opened document has no unsaved changes.
                m_bNeedsSave = false;
            }
        }

        /// <summary>
        /// Loads either a waiting page sized to the browser or the full map page for the current
        /// flight. The full page needs m_flightIndex to point at a GPS_Record in m_currentRecords,
        /// because the cast fails for any other record type. Its base URL is the node server's port
        /// on localhost, so the server has to be running.
        /// </summary>
        private void webBrowserAddress(bool saveCameraPosition, bool blankPage) {

            if (blankPage) {
                m_webBrowser.LoadHtml(m_htmlFileIndex.WaitingWebPage(m_webBrowser.Width, m_webBrowser.Height), Path.Combine(m_cesiumPath, "Blank.html"));
            }
            else {
                m_webBrowser.LoadHtml(m_htmlFileIndex.FullWebPage(((GPS_Record)m_currentRecords[m_flightIndex]).RecordName, saveCameraPosition, IsConnectedToInternet()), "http://localhost:" + m_nodeJsProcess.PortNumber + "/Index_AFM.html");
            }
        }

        /// <summary>
        /// Opens one known path without a dialog. appendFile matters only for .dat files. In that
        /// case the new record is added to the current list, and a new list is created only when
        /// none exists. .afr and .alr always replace the list. A path with another extension
        /// returns without changing anything apart from the save prompt.
        /// </summary>
        private void OpenFile(string fileName, bool appendFile) {

            CheckSaveIfChanges();

            this.Cursor = Cursors.WaitCursor;

            if (File.Exists(fileName)) {

                if (Path.GetExtension(fileName).ToLower() == ".dat") {

                    if (appendFile) {
                        if (m_currentRecords == null)
                            m_currentRecords = new ArrayList();
                    }
                    else
                        m_currentRecords = new ArrayList();

                    try {
                        // The "GPS" prefix is tested on the file name without its folder, and the
                        // test is case-sensitive.
                        bool gpsDevice = Path.GetFileName(fileName).StartsWith("GPS");
                        try {
                            if (gpsDevice) {
                                if (!IsConnectedToInternet()) {
                                    MessageBox.Show(m_localizator.GetLocalizedText("No connection! For more precision and visibility of maps, connect computer to network and continue.", true), m_localizator.GetLocalizedText("Connection!", true));
                                }

                                DeviceType = DEVICE.ALTIS_GPS;

                                createHtmlFolder();

                                GPS_Record record;
                                if (ConfigFile.SettingsContainer.GE)
                                    record = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, webBrowserGoogleEarth.Size.Height, webBrowserGoogleEarth.Size.Width, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DEVICE.ALTIS_GPS);
                                else
                                    record = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DEVICE.ALTIS_GPS);

                                if (!record.EmptySamples)
                                    m_currentRecords.Add(record);
                                else
                                    MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!", true), m_localizator.GetLocalizedText("Error!", true));
                            }
                            else {

                                DeviceType = DEVICE.ALTIS_V4;

                                // Unlike the dialog version, the record is always numbered 0 here,
                                // even when it is appended to an existing list.
                                GarroVio.FlightRecord record = new FlightRecord(fileName, 0, ConfigFile.SettingsContainer.altitudeFilterValue,
                                    ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, m_deviceType);
                                if (!record.EmptySamples)
                                    m_currentRecords.Add(record);
                                else
                                    MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!", true), m_localizator.GetLocalizedText("Error!", true));
                            }
                        }
                        catch (Exception e) {
                            MessageBox.Show(e.Message);
                        }
                    }
                    catch (UnauthorizedAccessException) {
                        MessageBox.Show(
                            m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                            m_localizator.GetLocalizedText("Access denied error!", true),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception e) {
                        MessageBox.Show(
                            m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                            m_localizator.GetLocalizedText("Unexpected error!", true),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }

                }
                else {
                    // These extension tests are case-sensitive, unlike the .dat test above.
                    if (Path.GetExtension(fileName) == ".afr") {

                        createHtmlFolder();

                        m_currentRecords = new ArrayList();

                        try {
                            DeviceType = m_flightSaveLoadManager.loadRecords(fileName, ref m_currentRecords, this);

                            // For .afr files the map tab is handled here, right after loading.
                            // Because the tab is then already present, the later check does not
                            // insert it again. This branch does not check the record count.
                            if (DeviceType == DEVICE.ALTIS_GPS) {
                                if (!mainTabControlMain.Contains(mainTabPageGoogleEarth)) {
                                    if (!ConfigFile.SettingsContainer.GE) {
                                        m_nodeJsProcess.startServer();
                                    }

                                    mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);

                                    toolStripSeparator15.Visible = true;
                                    showFeatureGPSToolStripMenuItem.Visible = true;

                                    TabPage tabPageSaver = mainTabControlMain.SelectedTab;
                                    mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                                    mainTabControlMain.SelectTab(tabPageSaver);
                                }
                            }
                            else {
                                if (mainTabControlMain.Contains(mainTabPageGoogleEarth)) {
                                    if (!ConfigFile.SettingsContainer.GE) {
                                        m_nodeJsProcess.killServer();
                                    }

                                    mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                                    toolStripSeparator15.Visible = false;
                                    showFeatureGPSToolStripMenuItem.Visible = false;
                                }
                            }
                        }
                        catch (UnauthorizedAccessException) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                                m_localizator.GetLocalizedText("Access denied error!", true),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        catch (Exception e) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                                m_localizator.GetLocalizedText("Unexpected error!", true),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                    else if (Path.GetExtension(fileName) == ".alr") {

                        m_binaryFormater = new BinaryFormatter();

                        try {
                            m_binaryFormater.Binder = new LegacyRecordBinder();
                            m_fileStream = File.OpenRead(fileName);
                            // When the stream is empty, SaveContainer.recordList keeps its earlier
                            // contents, and those are what gets converted.
                            if (m_fileStream.Length != 0)
                                SaveContainer.recordList = (ArrayList)m_binaryFormater.Deserialize(m_fileStream);

                            m_fileStream.Close();

                            m_currentRecords = new ArrayList();

                            foreach (Record record in SaveContainer.recordList) {
                                m_currentRecords.Add(ConvertRecordToFlight(record));
                            }
                        }
                        catch (UnauthorizedAccessException) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                                m_localizator.GetLocalizedText("Access denied error!", true),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        catch (Exception e) {
                            MessageBox.Show(
                                m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                                m_localizator.GetLocalizedText("Unexpected error!", true),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                    else {
                        // Unsupported extensions leave the records, tree and current file
                        // untouched.
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                m_isOpenedFile = true;
                // The given path is stored as is, without changing its extension to .afr, and it
                // is added to the recent list whatever its type.
                m_actualOpenedFile = fileName;
                m_recentFiles.Add(m_actualOpenedFile);

                // This adds toolStripContainerWebBrowser to the tab page itself, while the dialog
                // version adds m_webBrowser to the container's content panel.
                if (!mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth) && DeviceType == DEVICE.ALTIS_GPS && m_currentRecords.Count > 0) {
                    if (!ConfigFile.SettingsContainer.GE) {
                        m_nodeJsProcess.startServer();
                    }

                    mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);
                    mainTabPageGoogleEarth.Controls.Add(toolStripContainerWebBrowser);
                    toolStripSeparator15.Visible = true;
                    showFeatureGPSToolStripMenuItem.Visible = true;

                    TabPage tabPageSaver = mainTabControlMain.SelectedTab;
                    mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                    mainTabControlMain.SelectTab(tabPageSaver);
                }
                else if ((m_currentRecords.Count == 0 || DeviceType != DEVICE.ALTIS_GPS) && mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth)) {
                    if (!ConfigFile.SettingsContainer.GE) {
                        m_nodeJsProcess.killServer();
                    }

                    mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                    toolStripSeparator15.Visible = false;
                    showFeatureGPSToolStripMenuItem.Visible = false;
                }

                mainTabControlMain.SelectedTab = mainTabPageGraph;


                TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, DeviceType == DEVICE.ALTIS_GPS);

                if (m_currentRecords.Count > 0) {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;

                    // With GE on, the browser navigates only if m_isNavigated is set, and the flag
                    // is cleared afterwards.
                    if (ConfigFile.SettingsContainer.GE == true) {
                        if (m_isNavigated && DeviceType == DEVICE.ALTIS_GPS) {
                            webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                            webBrowserGoogleEarth.Update();
                            m_isNavigated = false;
                        }
                    }
                    else {
                        if (DeviceType == DEVICE.ALTIS_GPS)
                            webBrowserAddress(false, false);
                    }
                }
                else
                    m_flightIndex = -1;

                // Unlike the dialog version, UpdateText is not called here.
                UpdateForm();
                UpdateGraph();

                m_bNeedsSave = false;
            }
            else {
                // A missing path is reported after the save prompt and the wait cursor have
                // already been applied. The cursor is restored below on this path too.
                MessageBox.Show(m_localizator.GetLocalizedText("File does not exist", true),
                    m_localizator.GetLocalizedText("File does not exist Caption", true));
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Create Html folder if extracting datas from GPS Device.
        /// </summary>
        private void createHtmlFolder() {
            // The folder sits under m_comAppPath. CreateDirectory does nothing when it already
            // exists.
            string htmlPath = Path.Combine(m_comAppPath, "Html");

            try {
                Directory.CreateDirectory(htmlPath);
            }
            catch {
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Html directory", true), m_localizator.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// Save file if open.
        /// </summary>
        private void SaveFile() {
            // Does nothing until a document has been opened or created.
            if (m_isOpenedFile) {
                this.Cursor = Cursors.WaitCursor;
                try {

                    // The current path is rebuilt with an .afr extension before saving, for
                    // example "C:\x\flight.alr" becomes "C:\x\flight.afr". The placeholder
                    // "new_record.afr" has no folder, so it stays a bare relative name.
                    if (Path.GetExtension(m_actualOpenedFile) != "afr") {
                        m_actualOpenedFile = Path.Combine(Path.GetDirectoryName(m_actualOpenedFile), Path.GetFileNameWithoutExtension(m_actualOpenedFile) + ".afr");
                    }

                    createHtmlFolder();

                    // The save routine follows DeviceType, so it has to match the kind of objects
                    // held in m_currentRecords.
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        m_flightSaveLoadManager.saveGpsRecords(m_actualOpenedFile, m_currentRecords);
                    else
                        m_flightSaveLoadManager.saveFlightRecords(m_actualOpenedFile, m_currentRecords);

                    // The flag is cleared only when the save did not throw. UpdateForm below runs
                    // in both cases.
                    m_bNeedsSave = false;
                }
                catch (UnauthorizedAccessException) {
                    MessageBox.Show(
                        m_localizator.GetLocalizedText("Access to the path", true) + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                        m_localizator.GetLocalizedText("Access denied error!", true),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (Exception e) {
                    MessageBox.Show(
                        m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                        m_localizator.GetLocalizedText("Unexpected error!", true),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                UpdateForm();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saver file as dialog box for saving a TalroRo Flight Record file.
        /// </summary>
        private void SaveFileAs() {

            SaveFileDialog saveFile = new SaveFileDialog();

            // The start folder comes from the config setting, with the same fallback as the open
            // dialog.
            if (Directory.Exists(m_configFile.SaveDirectory) && m_configFile.SaveDirectory.Length != 0) {
                m_saveDirectory = m_configFile.SaveDirectory;
            }
            else {
                m_saveDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            }

            saveFile.InitialDirectory = m_saveDirectory;
            saveFile.Filter = m_fileSaveFilter;
            saveFile.FilterIndex = 1;
            saveFile.RestoreDirectory = true;
            saveFile.AddExtension = true;
            // The current file's folder and base name are offered without an extension.
            // AddExtension then appends the chosen filter's extension.
            saveFile.FileName = Path.Combine(Path.GetDirectoryName(m_actualOpenedFile), Path.GetFileNameWithoutExtension(m_actualOpenedFile));

            if (saveFile.ShowDialog() == DialogResult.OK) {
                this.Cursor = Cursors.WaitCursor;

                // The chosen folder is stored before saving, so it is kept even if the save fails.
                m_saveDirectory = Path.GetDirectoryName(saveFile.FileName);
                m_configFile.SaveDirectory = m_saveDirectory;

                try {
                    createHtmlFolder();
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        m_flightSaveLoadManager.saveGpsRecords(saveFile.FileName, m_currentRecords);
                    else
                        m_flightSaveLoadManager.saveFlightRecords(saveFile.FileName, m_currentRecords);

                    m_bNeedsSave = false;

                    // The current file, the open flag and the recent list change only after a
                    // successful save.
                    m_actualOpenedFile = saveFile.FileName;
                    m_isOpenedFile = true;

                    m_recentFiles.Add(m_actualOpenedFile);
                }
                catch (UnauthorizedAccessException) {
                    MessageBox.Show(
                        m_localizator.GetLocalizedText("Access to the path", true) + " \"" + saveFile.FileName + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                        m_localizator.GetLocalizedText("Access denied error!", true),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (Exception e) {
                    MessageBox.Show(
                        m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + e.Message,
                        m_localizator.GetLocalizedText("Unexpected error!", true),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                UpdateForm();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Create and initialize new file.
        /// </summary>
        private void NewFile() {

            // Pending changes are offered for saving before anything is cleared.
            CheckSaveIfChanges();

            ClearGraph();

            m_actualOpenedFile = "new_record.afr";
            // The new empty document counts as open, so a later SaveFile writes to
            // "new_record.afr".
            m_isOpenedFile = true;
            // Both indices use -1 to mean that nothing is selected.
            m_flightIndex = -1;
            m_markerIndex = -1;
            obtenexTreeViewFT_Flights.ClearAllNodes();
            UpdateForm();
            m_currentRecords = new ArrayList();

        }
    }
}
