/*
 * Opens, saves and starts flight documents for the main form. Both OpenFile overloads fill
 * m_currentRecords from altimeter logs, GPS logs, .afr workspaces or legacy .alr lists, set
 * DeviceType and show or hide the GPS map tab. They then rebuild the flight tree, select the first
 * flight and redraw; the dialog overload can read several files at once, the path overload reads
 * one. SaveFile and SaveFileAs write m_currentRecords as a workspace through
 * m_flightSaveLoadManager, with the GPS or altimeter saver picked by DeviceType. The methods share
 * m_currentRecords, m_flightIndex, m_actualOpenedFile, m_isOpenedFile and m_bNeedsSave: opening
 * and NewFile call CheckSaveIfChanges first, and a completed open or a save without exception
 * clears m_bNeedsSave.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using BelleRio.FeatureManagement;
using BelleRio.Helpers;
using BelleRio.Localization;
using BelleRio.Pilot;
using BelleRio.Helpers.Uav;
using GarroVio;
using SytaBex.AFM_TreeViewFT;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;
using CefSharp.WinForms;
using BelleRio.Helpers.Model;
using Rectangle = System.Drawing.Rectangle;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        #region MainForm_Creation_Destruction

        /// <summary>
        /// Lets the user pick files and replaces m_currentRecords with their flights. If any chosen
        /// file is .dat, all chosen .dat files are read as logs and files of other extensions are
        /// skipped. Otherwise the extension of the first chosen file picks the .afr, .alr or .flt
        /// branch, and any other extension reads every chosen file as an altimeter log. The .afr,
        /// .alr and .flt tests are case-sensitive, so a name ending in .AFR takes the last branch.
        /// </summary>
        private void OpenFile()
        {

            // Runs before the dialog, while m_currentRecords still holds the flights that are open
            // now.
            CheckSaveIfChanges();
            OpenFileDialog openDialog = new OpenFileDialog();

            // if the file directory exists and its not an empty string go there, otherwise go to the common application data folder
            if (System.IO.Directory.Exists(m_configFile.OpenDirectory) && m_configFile.OpenDirectory.Length != 0)
            {
                m_openDirectory = m_configFile.OpenDirectory;
            }
            else
            {
                // With no usable remembered folder the dialog starts in the shared application
                // data folder, for example ProgramData\TalroRo\BelleRio on a usual Windows setup.
                m_openDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), System.IO.Path.Combine("TalroRo", "BelleRio"));
            }
            openDialog.InitialDirectory = m_openDirectory;
            // filter kind of files
            openDialog.Filter = m_fileFilter;
            // FilterIndex counts from 1, so the first pattern of m_fileFilter is preselected.
            openDialog.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog, so
            // browsing does not move the base of relative paths.
            openDialog.RestoreDirectory = true;
            openDialog.Multiselect = true; // allows the user to select more than one file to open.	
            // if a user clicked ok
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                // The folder of the first chosen file is stored in the config file and becomes the
                // start folder of the next open.
                m_openDirectory = System.IO.Path.GetDirectoryName(openDialog.FileName);
                m_configFile.OpenDirectory = m_openDirectory;

                // A new formatter for each open; only the .alr branch uses it, after giving it
                // LegacyRecordBinder.
                m_binaryFormater = new BinaryFormatter();

                // checks if a file is a .dat or an .afr
                bool isGpsFile = false;
                // SafeFileNames holds names without folders, which is enough for the extension
                // test; a single .dat among the chosen files sends the whole selection down the
                // .dat branch.
                foreach (string fileName in openDialog.SafeFileNames)
                {
                    if (Path.GetExtension(fileName).ToLower() == ".dat")
                    {
                        isGpsFile = true;
                    }
                }
                if (isGpsFile)
                {
                    m_currentRecords = new ArrayList();
                    try
                    {
                        // counter gives the altimeter flights the numbers 1, 2, 3 in load order;
                        // it advances before each record is built, so an empty file still uses up
                        // its number.
                        int counter = 0;

                        // GPS or not is decided once, from the first file's name: if it starts
                        // with "GPS" (case-sensitive), every .dat file is read as a GPS_Record,
                        // otherwise each is read as a FlightRecord.
                        bool m_isGPSfile = Path.GetFileName(openDialog.FileNames[0]).StartsWith("GPS");

                        foreach (string fileName in openDialog.FileNames) //each selected file generates a new flight
                        {
                            if (Path.GetExtension(fileName).ToLower() == ".dat")
                            {
                                try
                                {

                                    if (m_isGPSfile)
                                    {
                                        // A missing connection is only reported; loading goes on
                                        // and the connection state is passed to the record.
                                        if (!IsConnectedToInternet())
                                        {
                                            MessageBox.Show(m_localizator.GetLocalizedText("Missing internet connection! For visibility of maps, connect computer to the internet and continue.",true), m_localizator.GetLocalizedText("Connection!", true));
                                        }

                                        // DeviceType is set for each file, so after the loop it
                                        // holds the type of the last .dat that was read, and the
                                        // tab handling below follows it.
                                        DeviceType = DeviceVersion.DEVICE.ALTIS_GPS;
                                        // The Html folder under m_comAppPath is made sure of
                                        // before a GPS record is built.
                                        createHtmlFolder();
                                        GPS_Record newFlight;
                                        // With the GE setting on, the record is also given the
                                        // current height and width of webBrowserGoogleEarth.
                                        if (ConfigFile.SettingsContainer.GE)
                                        {
                                            newFlight = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, webBrowserGoogleEarth.Size.Height, webBrowserGoogleEarth.Size.Width, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DeviceVersion.DEVICE.ALTIS_GPS);
                                        }
                                        else
                                        {
                                            newFlight = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DeviceVersion.DEVICE.ALTIS_GPS);
                                        }
                                        // A record without samples is reported and left out, so
                                        // m_currentRecords can end up shorter than the file list,
                                        // or empty.
                                        if (!newFlight.EmptySamples)
                                        {
                                            m_currentRecords.Add(newFlight);
                                        }
                                        else
                                        {
                                            MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!"), m_localizator.GetLocalizedText("Error!"));
                                        }

                                    }
                                    else
                                    {
                                        DeviceType = DeviceVersion.DEVICE.ALTIS_V4;
                                        FlightRecord newFlight = new FlightRecord(fileName, ++counter, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, m_deviceType);


                                        if (!newFlight.EmptySamples)
                                        {
                                            m_currentRecords.Add(newFlight);
                                        }
                                        else
                                        {
                                            MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!"), m_localizator.GetLocalizedText("Error!"));
                                        }
                                    }

                                }
                                catch (Exception excep)
                                {
                                    // An error in one file is shown and the loop goes on with the
                                    // next, so flights already loaded stay in the list.
                                    MessageBox.Show(excep.Message);
                                }
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // These outer handlers end the whole open: the cursor is reset and the
                        // method returns before the tree, graph, opened-file name and save flag
                        // are updated.
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception fileException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else if (Path.GetExtension(openDialog.SafeFileName) == ".afr")
                {
                    // .afr: the workspace is read into a new list, and the loader's return value
                    // becomes the device type of the document.
                    m_currentRecords = new ArrayList();
                    createHtmlFolder();
                    try
                    {

                        // The list is filled through ref and the form is passed as parent.
                        DeviceType = m_flightSaveLoadManager.loadRecords(openDialog.FileName, ref m_currentRecords, this);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception fileException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else if (Path.GetExtension(openDialog.SafeFileName) == ".alr")
                {
                    try
                    {
                        // Legacy lists carry no device type, so NONE is set.
                        DeviceType = DeviceVersion.DEVICE.NONE;
                        // With this binder Deserialize throws SerializationException for any type
                        // outside its list; that ends in the general catch below.
                        m_binaryFormater.Binder = new LegacyRecordBinder();
                        m_fileStream = File.OpenRead(openDialog.FileName);
                        // For an empty file Deserialize is skipped and SaveContainer.recordList
                        // keeps what it held before, so the loop below converts that earlier
                        // content.
                        if (m_fileStream.Length != 0)
                        {
                            SaveContainer.recordList = (ArrayList)m_binaryFormater.Deserialize(m_fileStream);
                        }
                        m_fileStream.Close();
                        m_currentRecords = new ArrayList();
                        // foreach casts each element to Record; any other element throws
                        // InvalidCastException, which the general catch reports.
                        foreach (Record record in SaveContainer.recordList)
                        {
                            // ConvertRecordToFlight turns each legacy Record into the flight type
                            // that the tree and graph use.
                            m_currentRecords.Add(ConvertRecordToFlight(record));
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception fileException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else if (Path.GetExtension(openDialog.SafeFileName) == ".flt")
                {
                    try
                    {
                        // .flt: only the first chosen file is read, with index 0 and the current
                        // m_deviceType.
                        m_currentRecords = new ArrayList();
                        FlightRecord newFlight = new FlightRecord(openDialog.FileName, 0, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, m_deviceType);
                        if (!newFlight.EmptySamples)
                        {
                            m_currentRecords.Add(newFlight);
                        }
                        else
                        {
                            MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!"), m_localizator.GetLocalizedText("Error!"));
                        }
                    }
                    catch (Exception excep)
                    {

                        // A failure here is only shown and the method goes on, so an empty list
                        // still reaches the tree and graph below.
                        MessageBox.Show(excep.Message);
                    }

                }
                else
                {
                    // Any other extension: every chosen file is tried as an altimeter log with the
                    // current DeviceType, numbered from 1 like the .dat flights.
                    this.Cursor = Cursors.Default;
                    m_currentRecords = new ArrayList();
                    int counter = 0;
                    foreach (string fileName in openDialog.FileNames) //each selected file generates a new flight
                    {
                        try
                        {
                            FlightRecord newFlight = new FlightRecord(fileName, ++counter, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, this.DeviceType);


                            if (!newFlight.EmptySamples)
                            {
                                m_currentRecords.Add(newFlight);
                            }
                            else
                            {
                                MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!"), m_localizator.GetLocalizedText("Error!"));
                            }
                        }
                        catch (Exception)
                        {
                            // A file that can't be read is named in the message and skipped; the
                            // rest are still tried.
                            MessageBox.Show(m_localizator.GetLocalizedText("Unknown format!") + " " + fileName);
                        }
                    }



                }

                // From here on the flights count as an open document, even when no file gave a
                // record.
                m_isOpenedFile = true;

                // Only workspace and legacy opens get a real document name: .alr becomes the same
                // path with .afr, so D:\logs\trip.alr turns into D:\logs\trip.afr and a save
                // writes a workspace beside the legacy file. Log opens get the placeholder
                // new_record.afr and are not added to recent files.
                if (Path.GetExtension(openDialog.SafeFileName) == ".afr" || Path.GetExtension(openDialog.SafeFileName) == ".alr")
                {
                    m_actualOpenedFile = Path.ChangeExtension(openDialog.FileName, ".afr");
                    m_recentFiles.Add(m_actualOpenedFile);
                }
                else
                {
                    m_actualOpenedFile = "new_record.afr";
                }
                // The map tab is shown only for GPS data. It is inserted as the second tab, with
                // the node server started unless GE is set, and for other data it is removed with
                // the server stopped.
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    if (!mainTabControlMain.Contains(mainTabPageGoogleEarth))
                    {
                        if(!ConfigFile.SettingsContainer.GE)
                            m_nodeJsProcess.startServer();
                        mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);
                        // The shared m_webBrowser goes into the tab's tool strip container when
                        // the tab is added and is taken out again when the tab is removed.
                        toolStripContainerWebBrowser.ContentPanel.Controls.Add(m_webBrowser);
                        toolStripSeparator15.Visible = true;
                        showFeatureGPSToolStripMenuItem.Visible = true;
                        // Selecting the map tab and then the earlier tab lets WinForms show the
                        // new tab once, while the user ends on the tab they were on.
                        TabPage tPage = mainTabControlMain.SelectedTab;
                        mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                        mainTabControlMain.SelectTab(tPage);
                    }

                }
                else
                {
                    if (mainTabControlMain.Contains(mainTabPageGoogleEarth))
                    {

                        if (!ConfigFile.SettingsContainer.GE)
                            m_nodeJsProcess.killServer();
                        toolStripContainerWebBrowser.ContentPanel.Controls.Remove(m_webBrowser);
                        mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                        toolStripSeparator15.Visible = false;
                        showFeatureGPSToolStripMenuItem.Visible = false;
                    }
                }
                // The graph tab is selected after the map tab handling, so an open ends on the
                // graph.
                mainTabControlMain.SelectedTab = mainTabPageGraph;
                // The tree is rebuilt from m_currentRecords in GPS or altimeter mode; each record
                // node is named after its list index, which TreeViewHelper later reads back.
                TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, DeviceType == DeviceVersion.DEVICE.ALTIS_GPS);
                if (m_currentRecords.Count > 0)
                {
                    // The first flight is selected and m_flightIndex is set to match; with no
                    // records both keep their earlier values.
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {

                        if (ConfigFile.SettingsContainer.GE)
                        {
                            // With GE, the browser goes to the record's own page when online and
                            // to m_webDefault when not; m_isNavigated is then cleared.
                            webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                            webBrowserGoogleEarth.Update();

                            m_isNavigated = false;
                        }
                        else
                        {
                            // Without GE the embedded browser loads the full page of flight 0,
                            // with no saved camera position.
                            webBrowserAddress(false, false);
                        }

                    }
                }
                // Texts first, then form state and graph, which read the new m_currentRecords and
                // m_flightIndex.
                UpdateText();

                //update the track selector
                UpdateForm();
                UpdateGraph();
                this.Cursor = Cursors.Default;
                // Cleared last, so the freshly loaded flights start as unchanged.
                m_bNeedsSave = false;
            }
        }

        /// <summary>
        /// Loads a page into m_webBrowser. With blankPage it loads a waiting page sized to the
        /// browser; otherwise it loads the full page of the current flight, and saveCameraPosition
        /// is passed on to FullWebPage.
        /// </summary>
        private void webBrowserAddress(bool saveCameraPosition, bool blankPage)
        {
            if (blankPage)
            {
                // LoadHtml gives the generated HTML the second argument as its address, here
                // Blank.html in m_cesiumPath, so relative links resolve against that folder.
                m_webBrowser.LoadHtml(m_htmlFileIndex.WaitingWebPage(m_webBrowser.Width, m_webBrowser.Height), Path.Combine(m_cesiumPath, "Blank.html"));

            }
            else
            {
                // m_flightIndex must point at a GPS_Record, or the cast throws; the page is
                // addressed as Index_AFM.html on the local node server's port, so relative links
                // go to that server.
                m_webBrowser.LoadHtml(m_htmlFileIndex.FullWebPage(((GPS_Record)m_currentRecords[m_flightIndex]).RecordName, saveCameraPosition, IsConnectedToInternet()), "http://localhost:" + m_nodeJsProcess.PortNumber + "/Index_AFM.html"); ;

            }
        }

        /// <summary>
        /// Opens one file by path, with no dialog. Only .dat honours appendFile: with it, the new
        /// flight joins the current list, which is created if null; .afr and .alr always replace
        /// the list. .dat is matched in any letter case, .afr and .alr only in lower case. A file
        /// that does not exist only gives a message.
        /// </summary>
        private void OpenFile(string fileName, bool appendFile)
        {
            CheckSaveIfChanges();
            this.Cursor = Cursors.WaitCursor;
            if (File.Exists(fileName))
            {
                if (Path.GetExtension(fileName).ToLower() == ".dat")//for now, it just support .dat files
                {
                    if (appendFile)
                    {
                        // Appending keeps the flights already loaded; a null list, as before the
                        // first open, is created here.
                        if (m_currentRecords == null)
                        {
                            m_currentRecords = new ArrayList();
                        }
                    }
                    else
                    {
                        m_currentRecords = new ArrayList();
                    }
                    try
                    {

                        // The same GPS test as in the dialog path: the file name must start with
                        // "GPS".
                        bool m_isGPSfile = Path.GetFileName(fileName).StartsWith("GPS");
                        try
                        {
                            if (m_isGPSfile)
                            {
                                if (!IsConnectedToInternet())
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("No connection! For more precision and visibility of maps, connect computer to network and continue.",true), m_localizator.GetLocalizedText("Connection!", true));
                                }
                                DeviceType = DeviceVersion.DEVICE.ALTIS_GPS;
                                createHtmlFolder();
                                GPS_Record newFlight;
                                if (ConfigFile.SettingsContainer.GE)
                                {
                                    newFlight = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, webBrowserGoogleEarth.Size.Height, webBrowserGoogleEarth.Size.Width, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DeviceVersion.DEVICE.ALTIS_GPS);
                                }
                                else
                                {
                                    newFlight = new GPS_Record(fileName, ref m_localizator, this, m_deviceVersion, IsConnectedToInternet(), ConfigFile.SettingsContainer.varioFilterValue, DeviceVersion.DEVICE.ALTIS_GPS);
                                }
                                if (!newFlight.EmptySamples)
                                {
                                    m_currentRecords.Add(newFlight);
                                }
                                else
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!"), m_localizator.GetLocalizedText("Error!"));
                                }
                            }
                            else
                            {
                                DeviceType = DeviceVersion.DEVICE.ALTIS_V4;
                                // Index 0 here, unlike the numbered flights of the dialog path.
                                FlightRecord newFlight = new FlightRecord(fileName, 0, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, 4, "0.0", this, false, m_deviceType);
                                if (!newFlight.EmptySamples)
                                {
                                    m_currentRecords.Add(newFlight);
                                }
                                else
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("File does not contain data!"), m_localizator.GetLocalizedText("Error!"));
                                }
                            }
                            
                        }
                        catch (Exception excep)
                        {
                            // Errors of the record constructors end here and the open goes on, so
                            // the outer handlers only see errors raised outside this inner block.
                            MessageBox.Show(excep.Message);
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception fileException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else if (Path.GetExtension(fileName) == ".afr")
                {
                    createHtmlFolder();
                    m_currentRecords = new ArrayList();
                    try
                    {
                        // Here the map tab is added or removed inside the try, right after
                        // loading, so a load error leaves the tabs as they were.
                        DeviceType = m_flightSaveLoadManager.loadRecords(fileName, ref m_currentRecords, this);
                        if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                        {
                            if (!mainTabControlMain.Contains(mainTabPageGoogleEarth))
                            {
                                if (!ConfigFile.SettingsContainer.GE)
                                    m_nodeJsProcess.startServer();
                                mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);
                                toolStripSeparator15.Visible = true;
                                showFeatureGPSToolStripMenuItem.Visible = true;
                                TabPage tPage = mainTabControlMain.SelectedTab;
                                mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                                mainTabControlMain.SelectTab(tPage);
                            }
                        }
                        else
                        {
                            if (mainTabControlMain.Contains(mainTabPageGoogleEarth))
                            {
                                if (!ConfigFile.SettingsContainer.GE)
                                    m_nodeJsProcess.killServer();
                                mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
                                toolStripSeparator15.Visible = false;
                                showFeatureGPSToolStripMenuItem.Visible = false;
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception fileException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }


                }
                else if (Path.GetExtension(fileName) == ".alr")
                {
                    // A new formatter for this open, given LegacyRecordBinder before it reads.
                    m_binaryFormater = new BinaryFormatter();
                    try
                    {

                        m_binaryFormater.Binder = new LegacyRecordBinder();
                        m_fileStream = File.OpenRead(fileName);
                        if (m_fileStream.Length != 0)
                        {
                            SaveContainer.recordList = (ArrayList)m_binaryFormater.Deserialize(m_fileStream);
                        }
                        // As in the dialog path, an empty file leaves SaveContainer.recordList as
                        // it was before the conversion.
                        m_fileStream.Close();


                        m_currentRecords = new ArrayList();
                        foreach (Record record in SaveContainer.recordList)
                        {
                            m_currentRecords.Add(ConvertRecordToFlight(record));
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    catch (Exception fileException)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // Any other extension, including .AFR or .ALR in capitals: nothing is loaded
                    // or changed beyond the save prompt already shown.
                    this.Cursor = Cursors.Default;
                    return;
                }
                m_isOpenedFile = true;
                // The path is kept as given, with its own extension, and added to recent files.
                m_actualOpenedFile = fileName;
                m_recentFiles.Add(m_actualOpenedFile);
                // This only adds: a GPS open inserts the map tab if it is missing and puts
                // toolStripContainerWebBrowser on it, with the node server started unless GE is
                // set.
                if (!mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth))
                {
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        if (!ConfigFile.SettingsContainer.GE)
                            m_nodeJsProcess.startServer();
                        mainTabControlMain.TabPages.Insert(1, mainTabPageGoogleEarth);
                        mainTabPageGoogleEarth.Controls.Add(toolStripContainerWebBrowser);
                        toolStripSeparator15.Visible = true;
                        showFeatureGPSToolStripMenuItem.Visible = true;
                        TabPage tPage = mainTabControlMain.SelectedTab;
                        mainTabControlMain.SelectTab(mainTabPageGoogleEarth);
                        mainTabControlMain.SelectTab(tPage);
                    }

                }
                mainTabControlMain.SelectedTab = mainTabPageGraph;
                TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, DeviceType == DeviceVersion.DEVICE.ALTIS_GPS);
                if (m_currentRecords.Count > 0)
                {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                    // With GE, the browser is navigated only while m_isNavigated is set, and the
                    // flag is then cleared; without GE a GPS open reloads the embedded page for
                    // flight 0.
                    if (ConfigFile.SettingsContainer.GE)
                    {
                        if (m_isNavigated && DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                        {
                            webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                            webBrowserGoogleEarth.Update();

                            m_isNavigated = false;
                        }
                    }
                    else if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        webBrowserAddress(false, false);
                    }
                }

                //update the track selector
                UpdateForm();
                UpdateGraph();
                // Cleared after the redraw, so the opened or appended flights start as unchanged.
                m_bNeedsSave = false;
            }
            else
            {
                MessageBox.Show(m_localizator.GetLocalizedText("File does not exist"), m_localizator.GetLocalizedText("File does not exist Caption"));
            }
            // Reached on every path except the early returns above, which reset the cursor
            // themselves.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Makes sure m_comAppPath\Html exists. A failure to check or create it is only reported by
        /// a message, and callers carry on either way.
        /// </summary>
        private void createHtmlFolder()
        {
            String htmlDirectory = Path.Combine(m_comAppPath, "Html");
            try
            {

                //Create HTML folder
                if (!Directory.Exists(htmlDirectory))
                {
                    System.IO.Directory.CreateDirectory(htmlDirectory);
                }

            }
            catch
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Html directory"), m_localizator.GetLocalizedText("Error!"));
            }

        }

        /// <summary>
        /// Saves m_currentRecords as a workspace under m_actualOpenedFile, with the GPS or
        /// altimeter saver picked by DeviceType. Nothing happens while no document is open.
        /// </summary>
        private void SaveFile()
        {
            if (m_isOpenedFile)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The name is rebuilt with .afr: D:\logs\trip.flt becomes D:\logs\trip.afr and
                    // D:\logs\trip.afr stays as it is. A bare placeholder such as new_record.afr
                    // has no folder, so it stays relative to the current directory.
                    if (Path.GetExtension(m_actualOpenedFile) != "afr")
                    {
                        m_actualOpenedFile = Path.Combine(Path.GetDirectoryName(m_actualOpenedFile), Path.GetFileNameWithoutExtension(m_actualOpenedFile) + ".afr");
                    }
                    createHtmlFolder();
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        m_flightSaveLoadManager.saveGpsRecords(m_actualOpenedFile, m_currentRecords);
                    }
                    else
                    {
                        m_flightSaveLoadManager.saveFlightRecords(m_actualOpenedFile, m_currentRecords);
                    }
                    // Cleared only when the save raised no exception; after a failed save the
                    // document still counts as changed.
                    m_bNeedsSave = false;
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + m_actualOpenedFile + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception fileException)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after success and failure alike, so the form shows the state the save left.
                UpdateForm();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for a file name and saves there. On success the document takes that path, counts as
        /// open and saved, and is added to recent files. Cancel changes nothing, and a failed save
        /// keeps the old name and the changed state.
        /// </summary>
        private void SaveFileAs()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            if (System.IO.Directory.Exists(m_configFile.SaveDirectory) && m_configFile.SaveDirectory.Length != 0)
            {
                m_saveDirectory = m_configFile.SaveDirectory;
            }
            else
            {
                m_saveDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), System.IO.Path.Combine("TalroRo", "BelleRio"));
            }
            saveDialog.InitialDirectory = m_saveDirectory;
            saveDialog.Filter = m_fileSaveFilter;
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;
            saveDialog.AddExtension = true;
            // ChangeExtension with null drops the extension, so the dialog offers new_record for
            // new_record.afr; AddExtension then appends the selected filter's extension if the
            // user types none.
            saveDialog.FileName = Path.ChangeExtension(m_actualOpenedFile, null);
            // if a user clicked ok
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                m_saveDirectory = System.IO.Path.GetDirectoryName(saveDialog.FileName);
                // The folder is stored in the config file before the save, so it is kept even when
                // the save then fails.
                m_configFile.SaveDirectory = m_saveDirectory;

                try
                {
                    createHtmlFolder();
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        m_flightSaveLoadManager.saveGpsRecords(saveDialog.FileName, m_currentRecords);
                    }
                    else
                    {
                        m_flightSaveLoadManager.saveFlightRecords(saveDialog.FileName, m_currentRecords);
                    }
                    m_bNeedsSave = false;
                    m_actualOpenedFile = saveDialog.FileName;
                    m_isOpenedFile = true;
                    m_recentFiles.Add(m_actualOpenedFile);
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Access to the path") + " \"" + saveDialog.FileName + "\" " + m_localizator.GetLocalizedText("is denied.") + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory."), m_localizator.GetLocalizedText("Access denied error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception fileException)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information") + "\n\n" + m_localizator.GetLocalizedText("Exception message") + " :\n" + fileException.Message, m_localizator.GetLocalizedText("Unexpected error!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                UpdateForm();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts an empty document. After the save prompt the graph and tree are cleared and the
        /// flight and marker indexes are set to -1, meaning nothing is selected. The placeholder
        /// new_file.afr counts as open, so SaveFile can write it.
        /// </summary>
        private void NewFile()
        {
            CheckSaveIfChanges();
            ClearGraph();
            m_actualOpenedFile = "new_file.afr";
            m_isOpenedFile = true;
            m_flightIndex = -1;
            m_markerIndex = -1;
            obtenexTreeViewFT_Flights.ClearAllNodes();
            UpdateForm();
            // UpdateForm runs while m_currentRecords still holds the earlier flights; the empty
            // list is set only after it.
            m_currentRecords = new ArrayList();
        }
        #endregion
    }
}
