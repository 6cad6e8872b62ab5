/*
 * Finds a connected logger drive and starts the matching device dialog, and handles the main
 * window's recent-file labels, closing, save and open commands, flight text fields, file drag and
 * drop, graph series toggles and 3D map options. getDriveLetter builds one description string per
 * matching drive, such as "E: <type>  <ten-digit serial> USB Device", a "Backup Firmware" variant
 * or an N/A form. startVersionGPS reads the serial back out of fixed positions in that string, so
 * both sides must keep the same layout. A <serial>.sn file in the application folder marks a
 * device as in use while its wizard is open, so a second running instance refuses the same device.
 * The text and option handlers write into the record at m_flightIndex in m_currentRecords, cast by
 * device type, and set m_bNeedsSave so the close handler asks to save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;

using TalroRoDeviceAccess;


using ZedGraph;
using impuls = GarroVio.FlightRecord.ImpulsOptions;
using HttpBuilder = Facebook.FBHttpClientBuilder;
using System.Text.RegularExpressions;
using System.Diagnostics;

//Google earth
using CefSharp;
using CefSharp.WinForms;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        //gps device


        private void startVersionGPS()
        {
            // Set only when another running instance already holds this device's serial marker. It
            // decides between opening the wizard and refusing with an error.
            bool alreadyRunning = false;

            // Any exception from the drive scan, the serial parsing or the marker file handling
            // below ends in the outer handler, which shows its message in a box.
            try
            {
                // check if device is connected

                string driveNameGPS = "";
                // The result is a whole description such as "E: <type>  0000001234 USB Device",
                // not a bare drive letter. The checks below read the backup marker, the N/A marker
                // and the serial from it before it is cut down to its first two characters.
                driveNameGPS = getDriveLetter(m_deviceNameAltisGPS);
                if (driveNameGPS == "") 
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true),
                     m_localizator.GetLocalizedText("Error!", true));
                    return;
                }

                // A drive labelled as backup firmware can't be used until it is upgraded. The
                // firmware wizard gets only the "E:" part, and the method returns without opening
                // the GPS wizard.
                if (driveNameGPS.Contains("Backup Firmware"))
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true),
                        m_localizator.GetLocalizedText("Backup Firmware!", true));
                    // The cursor is reset before every modal dialog this method opens.
                    this.Cursor = Cursors.Default;
                    m_firmwareUpdateWizardGps = new FirmwareUpgradeWizard
                        (ref m_localizator, this, driveNameGPS.Substring(0,2), m_FW_Gps, DeviceVersion.DEVICE.ALTIS_GPS);
                    
                    m_firmwareUpdateWizardGps.StartPosition = FormStartPosition.CenterParent;
                    m_firmwareUpdateWizardGps.ShowDialog();
                    return;
                }

                //get the serial number
                uint gpsSN = 0;
                // The drive scan writes "N/A" when there is neither a settings file nor a GPS*.dat
                // record to read a serial from. UInt32.MaxValue then marks the serial as unknown
                // and is compared again when the wizard title is set.
                if (driveNameGPS.Contains("N/A"))
                {
                    gpsSN = UInt32.MaxValue;
                }
                else
                {
                     // Characters 13 to 22 of the drive string hold the serial as ten digits. For
                     // example, "E: Altis GPS  0000001234 USB Device" gives 1234. The string is
                     // built in the drive scan as drive +
                     // typeDevice + two spaces + ToString("D10"). A different name length or
                     // spacing moves the serial and makes Parse throw.
                     gpsSN = UInt32.Parse(driveNameGPS.Substring(13, 10));
                }

                // GetBytes returns the bytes in machine order, so on little-endian Windows element
                // 0 is the lowest byte of the serial. For example, 261 is 0x00000105, which gives
                // 5 and passes. 1234 is 0x000004D2, which gives 0xD2 (210) and is rejected as no
                // device.
                Byte[] gpsSNByteArr = BitConverter.GetBytes(gpsSN);
                if (gpsSNByteArr[0] != 5) // 5 for gps device
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                    return;
                }

                // From here on only the "E:" prefix is needed, both for the wizard and for the
                // marker check.
                driveNameGPS = driveNameGPS.Substring(0, 2);
                // Markers are compared only when more than one process with this name runs. With a
                // single instance, any .sn file left in the folder is treated as stale and removed
                // below.
                if (Process.GetProcessesByName("BelleRio").Length > 1)
                {
                    string[] allsnFiles = System.IO.Directory.GetFiles(m_comAppPath, "*.sn");
                    for (int i = 0; i < allsnFiles.Length; i++)
                    {
                        // A file named exactly "<serial>.sn", for example "1234.sn" for serial
                        // 1234, means another instance has this same device open.
                        if (gpsSN.ToString() + ".sn" == Path.GetFileName(allsnFiles[i]))
                        {
                            alreadyRunning = true;
                        }
                    }
                }

                // Only a device without another instance's marker reaches the wizard; otherwise
                // the error in the else branch is shown.
                if (alreadyRunning == false)
                {
                    // delete old files
                    string[] snFiles = System.IO.Directory.GetFiles(m_comAppPath, "*.sn");
                    // Every .sn file in the folder is removed, not only this serial's, before this
                    // device's marker is created.
                    foreach (string item in snFiles)
                    {
                        System.IO.File.Delete(item);
                    }

                    // File.Create returns an open stream, which is closed at once so the empty
                    // marker file is not held open. The marker exists while the wizard below is
                    // open and is deleted after the wizard closes.
                    System.IO.File.Create(m_comAppPath + "\\" + gpsSN.ToString() + ".sn").Close();

                    // start the wizard if device is connected and driverloader found

                    m_wizardFormV4 = null;
                    // The other device wizard references are cleared, so only the GPS wizard is
                    // held in these fields.
                    m_wizardFormNano = null;
                    m_wizardFormMicro = null;
                    // The save flag uses the non-short-circuit &, which on two bools gives the
                    // same result as &&. It is true only when there are unsaved changes and
                    // records are loaded.
                    m_wizardFormGPS = new Wizzard.WizzardGpsForm(ref m_localizator, this, driveNameGPS, gpsSN, m_isNewVersionGps, (m_bNeedsSave & (m_currentRecords != null)), m_FW_Gps);

                    m_wizardFormGPS.StartPosition = FormStartPosition.CenterParent;
                    // UInt32.MaxValue is the value set above for a drive entry carrying "N/A".
                    if (gpsSN == UInt32.MaxValue)
                    {
                        m_wizardFormGPS.Text = "Altis GPS  SN: N/A";
                    }
                    else
                    {
                        m_wizardFormGPS.Text = "Altis GPS  SN: " + gpsSN.ToString();
                      
                    }
                    try
                    {
                        this.Cursor = Cursors.Default;
                        // A Yes result clears m_isNewVersionGps, which is passed into the wizard
                        // the next time it is created.
                        if(DialogResult.Yes == m_wizardFormGPS.ShowDialog(this))
                        {
                            m_isNewVersionGps = false;
                        }

                        // Deleting the marker after the dialog closes lets other instances use
                        // this serial again.
                        if (System.IO.File.Exists(m_comAppPath + "\\" + gpsSN.ToString() + ".sn"))
                        {
                            System.IO.File.Delete(m_comAppPath + "\\" + gpsSN.ToString() + ".sn");
                        }
                    }
                    catch (Exception exc)
                    {
                        // The exception text is passed through the localizer in the same way as
                        // the fixed messages.
                        MessageBox.Show(m_localizator.GetLocalizedText(exc.Message, true),
                         m_localizator.GetLocalizedText("Error!", true));
                    }
                }
                else
                {
                    // Reached when a matching marker was found while another process with this
                    // name is running.
                    MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!", true),
                         m_localizator.GetLocalizedText("Error!", true));
                }

            }
            catch (Exception swwG)
            {
                MessageBox.Show(swwG.Message, m_localizator.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// Returns "" when no drive matches, the only entry when exactly one matches, and the entry
        /// picked in a chooser dialog when several match. Each entry starts with the two-character
        /// drive name and a space, which callers cut back to with Substring(0, 2).
        /// </summary>
        private string getDriveLetter( string typeDevice)
        {
            // Collects one description string per matching drive, from either the WMI query or the
            // drive scan in the catch.
            List<string> lsDrives = new List<string>();
            try
            {

                // Micro, Nano and GPS devices always throw here to skip the WMI query and use the drive
                // scan in the catch below. Any WMI failure for the other types lands in the same
                // fallback.
                if (typeDevice == m_deviceNameAltisMicro) throw new Exception();
                if (typeDevice == m_deviceNameAltisNano) throw new Exception();
                if (typeDevice == m_deviceNameAltisGPS) throw new Exception();

                // The WMI walk goes from disk drive to partition to logical disk, which ties a
                // drive letter to the physical disk's model string. If the query succeeds but
                // matches nothing, the result is empty and the drive scan is not tried, because
                // only an exception reaches the catch.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                "select * from win32_diskdrive");

                foreach (ManagementObject man in searcher.Get())
                {

                    foreach (ManagementObject b in man.GetRelated(
                        "Win32_DiskPartition"))
                    {
                        foreach (ManagementObject m in b.GetRelated(
                            "Win32_LogicalDisk"))
                        {

                            // "D:"
                            string driveNameDI = m["Name"].ToString();
                            // An entry is added when the disk model begins with the requested
                            // device name, and the entry carries the full model text after the
                            // drive name.
                            string model = man["Model"].ToString();
                            //is altis
                            if (model.StartsWith(typeDevice))
                            {
                                // add drive to path
                                lsDrives.Add(driveNameDI + " " + model);
                                // The volume label "AE_DISK   B" (three spaces before the B) marks
                                // backup firmware. The entry just added is rewritten so that
                                // callers find "Backup Firmware" in it. Replace changes nothing if
                                // the model text lacks "USB Device".
                                DriveInfo gr  = new DriveInfo(driveNameDI);
                                if (gr.VolumeLabel == "AE_DISK   B")
                                {
                                    lsDrives[lsDrives.Count -1] = lsDrives[lsDrives.Count -1].Replace("USB Device", "Backup Firmware");
                                }
                            }

                        }
                    }
                }

             
            }
            catch (Exception)
            {
                // search un different manner
                foreach(DriveInfo asd in DriveInfo.GetDrives())
                {
                    // The try is per drive, so a drive that can't be read is skipped without
                    // stopping the scan of the others. Examples are a drive that is not ready,
                    // where VolumeLabel or GetFiles throws, and a record that fails to parse.
                    try
                    {
                        // Each drive root is probed for SETTINGS.dat. The serial stored there
                        // takes precedence, and the header of the first record file is used only
                        // when SETTINGS.dat is absent.
                        string path = Path.Combine(asd.Name, "SETTINGS.dat");
                        // Micro, V4 and Nano share this branch with Parser and FLT*.dat files. V4
                        // reaches the scan only when the WMI query threw.
                        if (typeDevice == m_deviceNameAltisMicro || typeDevice == m_deviceNameAltisV4 || typeDevice == m_deviceNameAltisNano)
                        {
                            Parser pr = null;
                            if (System.IO.File.Exists(path))
                            {
                                pr = new Parser(path, true);
                            }
                          
                            if (pr == null) // no file settings
                            {
                                // check if new record
                                string[] files = System.IO.Directory.GetFiles(asd.Name, "FLT*.dat");
                                // With neither a settings file nor a record file, no serial can be
                                // read. The entry then carries " N/A" padded with spaces, which
                                // startVersionGPS detects as text instead of parsing a number.
                                if (files.Length == 0)
                                {
                                    // Only drives labelled exactly "AE_DISK" or "AE_DISK   B" are
                                    // added. Any other label is skipped even when device files are
                                    // present, and because the two labels exclude each other, a
                                    // drive adds at most one entry.
                                    if (asd.VolumeLabel == "AE_DISK")
                                    {
                                        // A drive name such as "E:\" becomes "E: " once the
                                        // backslash is replaced, so the entry reads "E: <type> N/A
                                        // USB Device".
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + @" N/A        USB Device");
                                    }

                                    if (asd.VolumeLabel == "AE_DISK   B")
                                    {
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + @" N/A        Backup Firmware");
                                    }
                                }
                                else
                                {
                                    // Only the first file GetFiles returns is read, and its header
                                    // serial is used for the entry.
                                    pr = new Parser(files[0], "Serial Number");

                                    if (asd.VolumeLabel == "AE_DISK")
                                    {
                                        // D10 pads the serial to ten digits, for example 1234
                                        // becomes "0000001234". "E: " is three characters and the
                                        // separator is two spaces, so the serial starts at index
                                        // 13 only when typeDevice is eight characters long (3 + 8
                                        // + 2 = 13).
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromHeader.ToString("D10") + " USB Device");
                                    }

                                    if (asd.VolumeLabel == "AE_DISK   B")
                                    {
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromHeader.ToString("D10") + " Backup Firmware");
                                    }
                                }

                            }
                            else
                            {

                                if (asd.VolumeLabel == "AE_DISK")
                                {
                                    // Here the serial comes from SETTINGS.dat rather than from a
                                    // record header. The entry layout stays the same, so parsing
                                    // by position still works.
                                    lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromSettings.ToString("D10") + " USB Device");
                                }

                                if (asd.VolumeLabel == "AE_DISK   B")
                                {
                                    lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromSettings.ToString("D10") + " Backup Firmware");
                                }
                            }
                        }
                        else if (typeDevice == m_deviceNameAltisGPS)
                        {
                            // The GPS branch mirrors the one above, using GPS_Parser and GPS*.dat
                            // records in place of Parser and FLT*.dat.
                            GPS_Parser pr = null;
                            if (System.IO.File.Exists(path))
                            {
                                pr = new GPS_Parser(path, true);

                            }
                          
                            if (pr == null) // no file settings
                            {
                                // check if new record
                                string[] files = System.IO.Directory.GetFiles(asd.Name, "GPS*.dat");
                                // No settings file and no GPS record gives the same N/A entry form
                                // as for the other devices.
                                if (files.Length == 0)
                                {
                                    if (asd.VolumeLabel == "AE_DISK")
                                    {
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + @" N/A        USB Device");
                                    }

                                    if (asd.VolumeLabel == "AE_DISK   B")
                                    {
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + @" N/A        Backup Firmware");
                                    }
                                }
                                else
                                {
                                    // As above, the serial comes from the header of the first
                                    // GPS*.dat file found on the drive.
                                    pr = new GPS_Parser(files[0], "Serial Number");

                                    if (asd.VolumeLabel == "AE_DISK")
                                    {
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromHeader.ToString("D10") + " USB Device");
                                    }
                                    if (asd.VolumeLabel == "AE_DISK   B")
                                    {
                                        lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromHeader.ToString("D10") + " Backup Firmware");
                                    }
                                }

                            }
                            else
                            {

                                if (asd.VolumeLabel == "AE_DISK")
                                {
                                    // The GPS serial from SETTINGS.dat is padded to ten digits
                                    // like the others.
                                    lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromSettings.ToString("D10") + " USB Device");
                                }

                                if (asd.VolumeLabel == "AE_DISK   B")
                                {
                                    lsDrives.Add(asd.Name.Replace(@"\", " ") + typeDevice + "  " + pr.SerialNumberFromSettings.ToString("D10") + " Backup Firmware");
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // An empty string tells callers that no device was found.
            if (lsDrives.Count == 0)
            {
              return "";
            }
            else if (lsDrives.Count == 1)
            {
                return lsDrives[0];
            }
            else
            {
                // devIndex is passed by ref, but the chosen index is read afterwards from the
                // form's m_deviceIndex field, and that index selects the returned entry.
                int devIndex = -1;
                string strTitilePost = m_localizator.GetLocalizedText("Choose the device", true);
                FormChooseDevice fchos = new FormChooseDevice(lsDrives, ref devIndex, strTitilePost);
                fchos.StartPosition = FormStartPosition.CenterParent;
                fchos.ShowDialog();

                return lsDrives[fchos.m_deviceIndex];

             
            }


        }

        private void startVersion3()
        {
            try
            {     
               
                string versionDescribe = string.Empty;
                // The localized firmware description is preferred, and an empty one falls back to
                // the default text.
                if (m_FW_versionDescription_lang != string.Empty)
                {
                    versionDescribe = m_FW_versionDescription_lang;
                }
                else
                {
                    versionDescribe = m_FW_versionDescription;
                }
                // The device form gets the current firmware version and the chosen description.
                m_deviceForm = new Device.DeviceAltFormADB(ref m_localizator, m_fwVersion, versionDescribe, this);                   
                this.Cursor = Cursors.Default;
                m_deviceForm.StartPosition = FormStartPosition.CenterParent;
                // The inner catch covers failures while the dialog runs, and the outer one covers
                // failures while the form is built. Both show the message and restore the default
                // cursor.
                try
                {
                    m_deviceForm.ShowDialog(this);  
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, m_localizator.GetLocalizedText("Error!", true));
                    this.Cursor = Cursors.Default;
                }
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, m_localizator.GetLocalizedText("Error!", true));
                this.Cursor = Cursors.Default;
            }
        }
        #region Works of GUI elements
        #region Besides menu

        /// <summary>
        /// The five labels map to recent-file slots 0 to 4. The text "..." marks an empty slot,
        /// which is not opened. The false flag is the same one used for dropped .afr and .afm
        /// files, while dropped .dat records pass true.
        /// </summary>
        private void labelRW1_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(0) != "...")
            {
                OpenFile(m_recentFiles.GetFileAt(0), false);
            }

        }

        /// <summary>
        /// Slot 1, under the same empty-slot rule.
        /// </summary>
        private void labelRW2_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(1) != "...")
            {
                OpenFile(m_recentFiles.GetFileAt(1), false);
            }
        }

        /// <summary>
        /// Slot 2, under the same empty-slot rule.
        /// </summary>
        private void labelRW3_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(2) != "...")
            {
                OpenFile(m_recentFiles.GetFileAt(2), false);
            }
        }

        /// <summary>
        /// Slot 3, under the same empty-slot rule.
        /// </summary>
        private void labelRW4_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(3) != "...")
            {
                OpenFile(m_recentFiles.GetFileAt(3), false);
            }
        }

        /// <summary>
        /// Slot 4, the last of the five recent-file slots.
        /// </summary>
        private void labelRW5_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(4) != "...")
            {
                OpenFile(m_recentFiles.GetFileAt(4), false);
            }
        }
        /// <summary>
        /// Opens a workspace through the no-argument OpenFile, like the toolbar and menu open
        /// commands.
        /// </summary>
        private void labelOpenWorkspace_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        #endregion

        private void labelNewWorkSpace_Click(object sender, EventArgs e)
        {
            NewFile();
        }

        /// <summary>
        /// Closing is cancelled before anything is shut down when CheckSaveIfChanges returns false.
        /// Only when it returns true does shutdown proceed.
        /// </summary>
        private void FormMainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the user cancels the save prompt, closing is cancelled before anything is shut down.
            if (CheckSaveIfChanges())
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                return;
            }

            //Kil update check thread if it is running
            m_updateCheckV3Thread.Abort();
            m_updateCheckV4Thread.Abort();
            m_updateCheckAFMThread.Abort();
            //Kill update ads thread
            m_updateCheckAds.Abort();

            //except prog is restarted
            // if the program is restarted, then the prozess do not exist
            if (!ConfigFile.SettingsContainer.GE)
            {
                // The GE setting still holds the mode this session ran with, because it is
                // rewritten from m_GE_Web only further down. When it is false, the embedded
                // Chromium browser and the server process were in use, so both are shut down here.
                if (m_nodeJsProcess != null)
                {
                    m_nodeJsProcess.killServer();
                }
                CefSharp.Cef.Shutdown();
            }

            // m_GE_Web stores the map mode for the next start: 'G' sets GE to true and 'C' sets it
            // to false. Any other value leaves the setting unchanged.
            if (m_GE_Web == 'G')
            {
                ConfigFile.SettingsContainer.GE = true;
            }
            else if (m_GE_Web == 'C')
            {
                ConfigFile.SettingsContainer.GE = false;
            }
            
            //save config files
            m_configFile.RecentFiles = m_recentFiles;
            // The recent-file list is copied into the config before saving, so the labels show the
            // same files on the next start.
            m_configFile.SaveConfigFile();

            

            // Exit skips the rest of the form closing, so the installer starts while this process
            // ends.
            if (m_installNewVersionOnClose)
            {
                try
                {
                    // Program.exe is started from the application folder, and Environment.Exit
                    // then ends this process with code 1. If Process.Start throws, the error is
                    // shown and the form goes on closing without the installer.
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(m_comAppPath, "Program.exe"));
                    Environment.Exit(1);
                }
                catch
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Installation failed!", true),
                        m_localizator.GetLocalizedText("Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        #endregion

        #region Menu functions
        #region Workspace

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // A workspace still named "new_record.afr" is saved through Save As, which asks for a
            // path. Any other name is saved in place.
            if (m_actualOpenedFile == "new_record.afr")
            {
                SaveFileAs();
            }
            else
            {
                SaveFile();
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save As does nothing until a file has been opened.
            if (m_isOpenedFile)
            {
                SaveFileAs();
            }
           
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void hTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GenerateHTML();
        }

        #region Edit

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #endregion

        #region Condition filters

        private void textBoxPilotName_TextChanged(object sender, EventArgs e)
        {
            // An m_flightIndex of -1 means no flight is selected, and then the typed text is
            // cleared instead of stored. The record is cast by device type: GPS_Record for the GPS
            // device and FlightRecord for the others.
            if (m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)m_currentRecords[m_flightIndex]).PilotName = textBoxPilotName.Text;
                }
                else
                {
                    ((GarroVio.FlightRecord)m_currentRecords[m_flightIndex]).PilotName = textBoxPilotName.Text;
                }

                // Only the pilot name redraws the graph, even when no flight is selected. Changes
                // to the airport and the note just mark the workspace as needing a save.
                m_bNeedsSave = true;
                UpdateGraph();
            }
            else
            {
                textBoxPilotName.Clear();
                UpdateGraph();
            }
        }

        private void textBoxAirportName_TextChanged(object sender, EventArgs e)
        {
            // Same flow as the pilot name, but without the graph update.
            if (m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)m_currentRecords[m_flightIndex]).AirportName = textBoxAirportName.Text;
                }
                else
                {
                    ((GarroVio.FlightRecord)m_currentRecords[m_flightIndex]).AirportName = textBoxAirportName.Text;
                }
                

                m_bNeedsSave = true;
            }
            else
            {
                textBoxAirportName.Clear();
            }
        }

        private void textBoxNote_TextChanged(object sender, EventArgs e)
        {
            // The note is stored in the selected flight the same way, and is cleared when no
            // flight is selected.
            if (m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)m_currentRecords[m_flightIndex]).Note = textBoxNote.Text;
                }
                else
                {
                    ((GarroVio.FlightRecord)m_currentRecords[m_flightIndex]).Note = textBoxNote.Text;
                }

                m_bNeedsSave = true;
            }
            else
            {
                textBoxNote.Clear();
            }
        }

        private void textBoxMarkerNote_TextChanged(object sender, EventArgs e)
        {
            // A marker note needs both a selected flight and a selected marker. The text is stored
            // at m_markerIndex within that flight.
            if (m_markerIndex != -1 && m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    ((GPS_Record)m_currentRecords[m_flightIndex]).SetMarkerNote(m_markerIndex, textBoxMarkerNote.Text);
                }
                else
                {
                    ((GarroVio.FlightRecord)m_currentRecords[m_flightIndex]).SetMarkerNote(m_markerIndex, textBoxMarkerNote.Text);
                }

                m_bNeedsSave = true;
            }
            else
            {
                textBoxMarkerNote.Clear();
            }
        }
        #endregion

        private void mainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, and any other drag payload shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void mainForm_DragDrop(object sender, DragEventArgs e)
        {
            string[] dragFileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Despite its name, this holds the extension of the first dropped file, and that
            // extension alone decides how the whole drop is handled.
            string filePath = Path.GetExtension(dragFileName[0]);
            string fileName = Path.GetFileName(dragFileName[0]);
            // check for backup, open backup file
            if (filePath.ToLower() == ".afr" || filePath.ToLower() == ".afm")
            {
                // For .afr and .afm only the first file is opened, and the method then returns, so
                // any other dropped files are ignored.
                if (File.Exists(dragFileName[0]))
                {
                    OpenFile(dragFileName[0], false);
                }
                else
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Cannot open file", true),
                            m_localizator.GetLocalizedText("Cannot open file Caption", true));
                }
                return;
            }
            // For records, each dropped file whose name starts with the same prefix as the first
            // file's is opened with the true flag. For example, dropping FLT001.dat, GPS002.dat
            // and FLT003.dat opens FLT001 and FLT003. The prefix checks are case-sensitive while
            // the extension check is not, and other extensions do nothing.
            if (filePath.ToLower() == ".dat")
            {
                for (int i = 0; i < dragFileName.Length; i++)
                {
                    string fileNameT = Path.GetFileName(dragFileName[i]);
                    if(fileName.StartsWith("FLT") && fileNameT.StartsWith("FLT"))
                    {
                        if (File.Exists(dragFileName[i]))
                        {
                            OpenFile(dragFileName[i], true);
                        }
                        else
                        {
                            MessageBox.Show(m_localizator.GetLocalizedText("Cannot open file", true),
                                    m_localizator.GetLocalizedText("Cannot open file Caption", true));
                        }
                    }
               
                    if(fileName.StartsWith("GPS") && fileNameT.StartsWith("GPS")) 
                    {
                        if (File.Exists(dragFileName[i]))
                        {
                            OpenFile(dragFileName[i], true);
                        }
                        else
                        {
                            MessageBox.Show(m_localizator.GetLocalizedText("Cannot open file", true),
                                    m_localizator.GetLocalizedText("Cannot open file Caption", true));
                        }
                    }
     
                }
            }
        }

        #region edit types of Views
        #region show options

        /// <summary>
        /// Each show toggle stores its setting, ticks the matching row of showCheckedBoxItems,
        /// redraws when a flight is selected, and always refreshes the graph control. The row
        /// indices are 0 altitude, 1 filtered altitude, 2 absolute altitude, 3 rate, 4 speed and 5
        /// temperature.
        /// </summary>
        private void showAltitudeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showHeight = showAltitudeToolStripMenuItem.Checked;
            this.showCheckedBoxItems.SetItemChecked(0, showAltitudeToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showFilterAltToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showFiltHeight = showFilterAltToolStripMenuItem.Checked;
            this.showCheckedBoxItems.SetItemChecked(1, showFilterAltToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showAbsAltitudeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showAltitude = showAbsAltitudeToolStripMenuItem.Checked;
            this.showCheckedBoxItems.SetItemChecked(2, showAbsAltitudeToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showTemperatureToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showTemperature = showTemperatureToolStripMenuItem.Checked;
            this.showCheckedBoxItems.SetItemChecked(5, showTemperatureToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showRateToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showVario = showRateToolStripMenuItem.Checked;
            this.showCheckedBoxItems.SetItemChecked(3, showRateToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showSpeedToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showSpeed = showSpeedToolStripMenuItem.Checked;

            this.showCheckedBoxItems.SetItemChecked(4, showSpeedToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showMarkersToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showMark = showMarkersToolStripMenuItem.Checked;
            // The markers row is 7 in the GPS list and 12 for the other devices, so the row index
            // depends on the device type.
            if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                this.showCheckedBoxItems.SetItemChecked(7, showMarkersToolStripMenuItem.Checked);
            }
            else
            {
                this.showCheckedBoxItems.SetItemChecked(12, showMarkersToolStripMenuItem.Checked);
            }
            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }
        #endregion

        #region google earth options

        /// <summary>
        /// Each 3D map option stores its setting. When records are loaded for the GPS device, it
        /// also rebuilds the current record's KML and HTML and reloads the map view. m_flightIndex
        /// is used without a check, so a flight has to be selected for this branch.
        /// </summary>
        private void AeroMarkToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showAeroplaneMark = AeroMarkToolStripMenuItem.Checked;
            if (m_currentRecords != null && m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                //(re)set the html-file
                GPS_Record tempRecord = (GPS_Record)m_currentRecords[m_flightIndex];

                tempRecord.Refresh_KML_HTML();
                if (ConfigFile.SettingsContainer.GE)
                {
                    string stt = File.ReadAllText(tempRecord.HTML_Address);

                    // Splitting on "div" puts the text between the first two "div" occurrences at
                    // index 1. For <div id="x" style="..."></div> that is ` id="x"
                    // style="..."></`. Every occurrence of it is replaced with the map3d id and a
                    // size 25 px smaller than the browser, for example 575 by 775 px for a 600 by
                    // 800 control.
                    string[] FileResult2 = System.Text.RegularExpressions.Regex.Split(stt, "div");
                    stt = stt.Replace(FileResult2[1], @" id=""map3d"" style=""height: " + (webBrowserGoogleEarth.Size.Height - 25).ToString() + @"px; width: " + (webBrowserGoogleEarth.Size.Width - 25).ToString() + @"px;""></");
                    File.WriteAllText(tempRecord.HTML_Address, stt);
                }
                // we need to do this because,(re)set by each Refresh_KML_HTML is only the stored Record
                Thread t = new Thread(RefreshKMLForAllRecords);
                // The other records are rebuilt on a separate thread while this handler goes on to
                // reload the current one.
                t.Start();

                // In GE mode the browser loads the record's HTML only when an internet connection
                // is detected, and m_webDefault otherwise. In the other mode, webBrowserAddress
                // reloads the embedded Chromium view.
                if (ConfigFile.SettingsContainer.GE)
                {
                    //Reload Webbrowser
                    webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                    webBrowserGoogleEarth.Update();
                }
                else
                {
                    webBrowserAddress(true, false);
                }


            }
        }
        private void pedestrianModeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showPedestrianMode = pedestrianModeToolStripMenuItem.Checked;
            if (ConfigFile.ProgramSettings.showPedestrianMode)
            {
                // Pedestrian mode and the trajectory wall exclude each other. Turning one on
                // unchecks the other item, which raises that item's CheckStateChanged handler, and
                // that handler rebuilds the map once more with its own setting off.
                ConfigFile.ProgramSettings.showTrajectWall = TrajWallToolStripMenuItem.Checked = false;
            }
            if (m_currentRecords != null && m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                //(re)set the html-file
                GPS_Record tempRecord = (GPS_Record)m_currentRecords[m_flightIndex];

                // Same rebuild and reload as for the aircraft mark. This option also redraws the
                // graph at the end.
                tempRecord.Refresh_KML_HTML();

                if (ConfigFile.SettingsContainer.GE)
                {
                    string stt = File.ReadAllText(tempRecord.HTML_Address);


                    string[] FileResult2 = System.Text.RegularExpressions.Regex.Split(stt, "div");
                    stt = stt.Replace(FileResult2[1], @" id=""map3d"" style=""height: " + (webBrowserGoogleEarth.Size.Height - 25).ToString() + @"px; width: " + (webBrowserGoogleEarth.Size.Width - 25).ToString() + @"px;""></");
                    File.WriteAllText(tempRecord.HTML_Address, stt);
                }
                // we need to do this because,(re)set by each Refresh_KML_HTML is only the stored Record
                Thread t = new Thread(RefreshKMLForAllRecords);
                t.Start();


                if (ConfigFile.SettingsContainer.GE)
                {
                    //Reload Webbrowser
                    webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                    webBrowserGoogleEarth.Update();
                }
                else
                {
                    webBrowserAddress(true, false);
                }

                //Update the graph
                UpdateGraph();
            }
        }
        private void TrajWallToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showTrajectWall = TrajWallToolStripMenuItem.Checked;
            if (ConfigFile.ProgramSettings.showTrajectWall)
            {
                // The same exclusion applies in the other direction. The unchecked pedestrian
                // item's handler runs, rebuilds the map and redraws the graph.
                ConfigFile.ProgramSettings.showPedestrianMode = pedestrianModeToolStripMenuItem.Checked = false;
            }
            if (m_currentRecords != null && m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                //(re)set the html-file
                GPS_Record tempRecord = (GPS_Record)m_currentRecords[m_flightIndex];

                tempRecord.Refresh_KML_HTML();
                if (ConfigFile.SettingsContainer.GE)
                {
                    string stt = File.ReadAllText(tempRecord.HTML_Address);

                    string[] FileResult2 = System.Text.RegularExpressions.Regex.Split(stt, "div");
                    stt = stt.Replace(FileResult2[1], @" id=""map3d"" style=""height: " + (webBrowserGoogleEarth.Size.Height - 25).ToString() + @"px; width: " + (webBrowserGoogleEarth.Size.Width - 25).ToString() + @"px;""></");
                    File.WriteAllText(tempRecord.HTML_Address, stt);
                }
                // we need to do this because,(re)set by each Refresh_KML_HTML is only the stored Record
                Thread t = new Thread(RefreshKMLForAllRecords);
                t.Start();


                if (ConfigFile.SettingsContainer.GE)
                {
                    //Reload Webbrowser
                    webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                    webBrowserGoogleEarth.Update();
                }
                else
                {
                    webBrowserAddress(true, false);
                }
            }
        }
        /// <summary>
        /// As with the other map options, only the GPS device's records are rebuilt. For other
        /// devices the setting is only stored.
        /// </summary>
        private void SpeedPointToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showSpeedPoint = SpeedPointToolStripMenuItem.Checked;
            // check for opened record!
            if (m_currentRecords != null && m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                //(re)set the html-file
                GPS_Record tempRecord = (GPS_Record)m_currentRecords[m_flightIndex];

                tempRecord.Refresh_KML_HTML();
                if (ConfigFile.SettingsContainer.GE)
                {
                    string stt = File.ReadAllText(tempRecord.HTML_Address);

                    string[] FileResult2 = System.Text.RegularExpressions.Regex.Split(stt, "div");
                    stt = stt.Replace(FileResult2[1], @" id=""map3d"" style=""height: " + (webBrowserGoogleEarth.Size.Height - 25).ToString() + @"px; width: " + (webBrowserGoogleEarth.Size.Width - 25).ToString() + @"px;""></");
                    File.WriteAllText(tempRecord.HTML_Address, stt);
                }
                // we need to do this because,(re)set by each Refresh_KML_HTML is only the stored Record
                Thread t = new Thread(RefreshKMLForAllRecords);
                t.Start();


                if (ConfigFile.SettingsContainer.GE)
                {
                    //Reload Webbrowser
                    webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                    webBrowserGoogleEarth.Update();
                }
                else
                {
                    webBrowserAddress(true, false);
                }
            }
        }       
        #endregion
        #endregion
        #endregion

    }
}
