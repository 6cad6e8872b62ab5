/*
 * Starts the Altis GPS and V3 device tools and handles the main form's start page, menus, text
 * boxes, drag and drop and display toggles. For GPS, getDriveLetter builds text entries holding a
 * drive, the device name, a serial and a status word, either from WMI disk models or by scanning
 * every drive for settings or flight files. startVersionGPS takes the chosen entry apart with
 * DriveOf and SerialOf, checks the device type byte and opens the firmware wizard or the settings
 * wizard. A marker file named after the serial in m_comAppPath stops a second running instance
 * from opening the same device. The text box and toggle handlers write into the record at
 * m_flightIndex in m_currentRecords, set m_bNeedsSave or the saved display settings, and redraw
 * the graph or regenerate the map pages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Threading;

using ZedGraph;


using GarroVio;
using SytaBex;
using BelleRio;
using BelleRio.Wizzard;

using BelleRio.Device;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        #region ------------- Start altis GPS
        /// <summary>
        /// Finds one entry through getDriveLetter and stops with a message if there is none. A
        /// backup-firmware entry goes to the firmware wizard. Otherwise the serial is parsed, its
        /// type byte must match Altis GPS, and WizzardGpsForm is shown modally while the serial's
        /// marker file exists. Any exception the inner block does not catch, including a serial
        /// that fails to parse, ends in the single message box at the end.
        /// </summary>
        private void startVersionGPS()
        {
                // Becomes true only when another BelleRio process is running and a marker file for
                // this serial already exists. In that case the wizard is not opened.
                bool exists = false;
            try
            {
                string devicePath="";

                //  vyhlada cestu k zariadeniu
                devicePath = getDriveLetter(m_deviceNameAltisGPS);

                if (devicePath == "")
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true), m_localizator.GetLocalizedText("Error!", true));
                    return;
                }

                // getDriveLetter puts "Backup Firmware" in the entry for an "AE_DISK   B" volume.
                // Only the firmware wizard is offered then, on the entry's drive, such as "E:".
                if (devicePath.Contains("Backup Firmware"))
                {
                    // The firmware wizard gets only the drive part of the entry. For the entry "E:
                    // " plus the name plus "  0000012345 Backup Firmware", DriveOf yields "E:".
                    MessageBox.Show(m_localizator.GetLocalizedText("Device contain backup firmware! Upgrade firmware is necessary.", true), m_localizator.GetLocalizedText("Backup Firmware!", true));
                    Cursor = Cursors.Default;
                    m_firmwareUpdateWizardGps = new FirmwareUpgradeWizard(ref m_localizator, this, DriveOf(devicePath, m_deviceNameAltisGPS), m_FW_Gps, DeviceVersion.DEVICE.ALTIS_GPS);
                    m_firmwareUpdateWizardGps.StartPosition = FormStartPosition.CenterParent;
                    m_firmwareUpdateWizardGps.ShowDialog();
                    return;
                }

                uint serialNumberSettings = 0;
                // The serial is read as 10 characters two spaces after the device name. That only
                // holds for entries built by getDriveLetter's drive scan: the drive, the device
                // name, two spaces, then the serial zero-padded by "D10". Changing the separator
                // or the padding moves the serial. A Parse failure ends in the outer catch.
                if (devicePath.Contains("N/A")) serialNumberSettings = uint.MaxValue;
                else serialNumberSettings = System.UInt32.Parse(SerialOf(devicePath, m_deviceNameAltisGPS));

                // BitConverter returns the bytes in machine order, so on little-endian machines
                // index 0 is the lowest byte of the serial. Serial 261 (0x105) gives 5. That byte
                // is compared with the Altis GPS device value.
                ushort devicetype = System.BitConverter.GetBytes(serialNumberSettings)[0];

                // A wrong type byte shows the same message as finding no device at all, so a drive
                // of another kind is treated as absent.
                if (devicetype != (byte)DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("No device found! Please connect the device or check cabling.", true));
                    return;
                }

                // From here on devicePath holds just the drive or mount path, and that is what the
                // wizard receives.
                devicePath = DriveOf(devicePath, m_deviceNameAltisGPS);
                // The marker check runs only when more than one process named BelleRio exists.
                // With a single instance, leftover markers are ignored and then deleted below.
                if (Process.GetProcessesByName("BelleRio").Length > 1)
                {
                    string[] sn_codes = Directory.GetFiles(m_comAppPath, "*.sn");

                    for (int q = 0; q < sn_codes.Length; q++)
                    {
                        // Only the file name is compared, such as "261.sn" for serial 261, against
                        // every marker in the application folder.
                        if (serialNumberSettings.ToString()+".sn" == Path.GetFileName(sn_codes[q]))
                        {
                            exists = true;
                        }
                    }
                }


                if (!exists)
                {
                    // Every existing marker is removed before this instance writes its own, so at
                    // this point the folder holds only this serial's marker.
                    foreach (string s in Directory.GetFiles(m_comAppPath, "*.sn"))
                        File.Delete(s);

                    // Close releases the handle that File.Create returns. The empty file is the
                    // marker another instance looks for.
                    File.Create(m_comAppPath + "\\" + serialNumberSettings.ToString() + ".sn").Close();

                    // The wizards for the other device types are dropped, so only the GPS wizard
                    // is referenced while it runs.
                    m_wizardFormV4 = null;
                    m_wizardFormNano = null;
                    m_wizardFormMicro = null;

                    // The wizard is told whether unsaved records are loaded. m_bNeedsSave alone
                    // does not decide this, because m_currentRecords may be null.
                    m_wizardFormGPS = new WizzardGpsForm(ref m_localizator, this, devicePath, serialNumberSettings, m_isNewVersionGps, (m_bNeedsSave && m_currentRecords != null), m_FW_Gps);

                    m_wizardFormGPS.StartPosition = FormStartPosition.CenterParent;
                    
                    // uint.MaxValue is the value set above when the entry contained "N/A" instead
                    // of serial digits.
                    if (serialNumberSettings == uint.MaxValue)  // N/A
                    {
                        m_wizardFormGPS.Text = "Altis GPS  SN: N/A";
                    }
                    else
                    {
                        m_wizardFormGPS.Text = "Altis GPS  SN: " + serialNumberSettings;
                    }

                    try
                    {
                        this.Cursor = Cursors.Default;
                        // A Yes result clears m_isNewVersionGps, so later openings of the wizard
                        // receive false.
                        if (DialogResult.Yes == m_wizardFormGPS.ShowDialog(this))
                        {
                            m_isNewVersionGps = false;
                        }

                        // The marker is deleted once the dialog closes, so another instance can
                        // open this device again. When ShowDialog throws, this delete is skipped
                        // and the catch below shows the message.
                        if (File.Exists(m_comAppPath + "\\" + serialNumberSettings.ToString() + ".sn"))
                            File.Delete(m_comAppPath + "\\" + serialNumberSettings.ToString() + ".sn");
                    }
                    catch (Exception e)
                    {
                        // The exception message itself is passed to the localizer as the text to
                        // look up.
                        MessageBox.Show(m_localizator.GetLocalizedText(e.Message, true), m_localizator.GetLocalizedText("Error!", true));
                    }
                }
                else
                {
                    // Reached when another instance already holds this serial's marker file.
                    MessageBox.Show(m_localizator.GetLocalizedText("Use the identical device in others applications!",true),
                                    m_localizator.GetLocalizedText("Error!", true));
                }
            }
            catch (Exception e)
            {
                // Shows the raw exception message, while the inner catch passes it through the
                // localizer.
                MessageBox.Show(e.Message, m_localizator.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// The drive of a getDriveLetter entry: the text before the device name, such as "E:", or
        /// the mount path where drives have no letters.
        /// </summary>
        private static string DriveOf(string entry, string typeDevice)
        {
            // Splits at the last occurrence of the device name, so a mount path that itself
            // contains the name still splits at the right place. For "E: " plus the name plus "
            // 0000012345 USB Device", the text before the name is "E: " and TrimEnd gives "E:". If
            // the name is missing, LastIndexOf returns -1 and Substring throws.
            return entry.Substring(0, entry.LastIndexOf(typeDevice)).TrimEnd(' ');
        }

        /// <summary>
        /// The ten serial digits of a getDriveLetter entry, two spaces after the device name.
        /// </summary>
        private static string SerialOf(string entry, string typeDevice)
        {
            // Skips the name and the two spaces that getDriveLetter puts between the name and the
            // serial, then takes exactly ten characters, the width of the "D10" format. For "E: "
            // plus the name plus "  0000012345 USB Device" this yields "0000012345", which
            // uint.Parse reads as 12345. N/A entries have a single space and no digits here, which
            // is why startVersionGPS tests for "N/A" first.
            return entry.Substring(entry.LastIndexOf(typeDevice) + typeDevice.Length + 2, 10);
        }

        // finding a path to the device. Drives are known by their volume label; where drives have
        // no labels (Mono), the label is the mount path and its last folder stands for the label.
        private string getDriveLetter(string typeDevice)
        {
            // Collects one entry per matching drive. The caller gets an empty string when there is
            // none, the only entry when there is one, and the user's choice when there are
            // several. WMI entries are the logical disk name, a space and the disk model, so they
            // carry no serial digits.
            List<string> DeviceList = new List<string>();
            // find device by physical connected disk between pc
            try
            {
                // control altis micro
                if (typeDevice == m_deviceNameAltisMicro)
                    throw new Exception();
                // control altis nano
                if (typeDevice == m_deviceNameAltisNano)
                    throw new Exception();
                // control altis gps
                if (typeDevice == m_deviceNameAltisGPS)
                    throw new Exception();

                // control altis v3
                ManagementObjectSearcher query = new ManagementObjectSearcher("select * from win32_diskdrive");
                // Disks are walked through WMI, from disk drive to partition to logical disk. Any
                // exception, including the ones thrown on purpose above for Micro, Nano and GPS,
                // switches to scanning every drive instead. An empty WMI result without an
                // exception does not switch.
                ManagementObjectCollection queryCollection = query.Get();

                foreach (ManagementObject mo in queryCollection)
                {
                    foreach (ManagementObject b in mo.GetRelated("Win32_DiskPartition"))
                    {
                        // find related logical disk
                        foreach (ManagementObject c in b.GetRelated("Win32_LogicalDisk"))
                        {                                                        
                            // The logical disk Name is a drive such as "E:", while Model belongs
                            // to the physical disk. Every partition of a matching disk therefore
                            // adds its own entry.
                            string last_char = c["Name"].ToString();
                            string value = mo["Model"].ToString();                            
                            // control if address is on the device
                            if (value.StartsWith(typeDevice))
                            {
                                DeviceList.Add(last_char + " " + value);
                                // DriveInfo is built from the logical disk name, such as "E:", to
                                // read the volume label.
                                DriveInfo di = new DriveInfo(last_char);
                                if (Path.GetFileName(di.VolumeLabel) == "AE_DISK   B")
                                {
                                    // The replacement only changes the entry when the model text
                                    // contains "USB Device". startVersionGPS later looks for
                                    // "Backup Firmware" in the entry.
                                    DeviceList[DeviceList.Count - 1] = DeviceList[DeviceList.Count - 1]
                                        .Replace("USB Device", "Backup Firmware");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)   // find device by all possible disc
            {
                // Every drive the system reports is tried in turn. A drive that is not ready, or
                // whose files cannot be read or parsed, throws and is skipped by the empty catch
                // at the end of this loop.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    try
                    {
                        // SETTINGS.dat in the drive root is tried first, and its serial is taken
                        // from SerialNumberFromSettings.
                        string currentFolder = Path.Combine(drive.Name, "SETTINGS.dat");
                        // control altis
                        if (typeDevice == m_deviceNameAltisMicro ||
                            typeDevice == m_deviceNameAltisV4 ||
                            typeDevice == m_deviceNameAltisNano)
                        {
                            Parser fileSettings = null;
                            // If the Parser constructor throws on an existing SETTINGS.dat, the
                            // catch skips this drive, so no flight file is tried for it.
                            if (File.Exists(currentFolder))
                            {
                                fileSettings = new Parser(currentFolder, true);
                            }

                            if (fileSettings == null)
                            {
                                // Without a settings file, the serial comes from the header of the
                                // first FLT*.dat file that the directory listing returns.
                                string[] fileNames = Directory.GetFiles(drive.Name, "FLT*.dat");

                                if (fileNames.Length == 0)
                                {
                                    // With neither file, the entry gets "N/A" after a single space
                                    // instead of the serial. Only drives labelled AE_DISK or
                                    // "AE_DISK   B" add entries; all other drives add nothing.
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + 
                                            " N/A        USB Device");
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK   B")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + 
                                            " N/A        Backup Firmware");
                                }
                                else
                                {
                                    // read the flight file
                                    fileSettings = new Parser(fileNames[0], "Serial Number");

                                    // Entry layout: drive.Name with its backslash turned into a
                                    // space, the device name, two spaces, the serial padded to ten
                                    // digits, then the status word. For "E:\" and serial 12345
                                    // this gives "E: " plus the name plus "  0000012345 USB
                                    // Device".
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                            fileSettings.SerialNumberFromHeader.ToString("D10") + " USB Device");
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK   B")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                            fileSettings.SerialNumberFromHeader.ToString("D10") + " Backup Firmware");
                                }
                            }
                            else
                            {
                                if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK")
                                    DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                        fileSettings.SerialNumberFromSettings.ToString("D10") + " USB Device");
                                if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK   B")
                                    DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " + 
                                        fileSettings.SerialNumberFromSettings.ToString("D10") + " Backup Firmware");
                            }
                        }
                        else if (typeDevice == m_deviceNameAltisGPS)
                        {
                            // Same steps as the branch above, but with GPS_Parser and GPS*.dat
                            // flight files. Any other device name adds no entry during this scan.
                            GPS_Parser fileSettings = null;
                            if (File.Exists(currentFolder))
                            {
                                fileSettings = new GPS_Parser(currentFolder, true);
                            }

                            if (fileSettings == null)
                            {
                                // read the flight file from device
                                string[] fileNames = Directory.GetFiles(drive.Name, "GPS*.dat");

                                if (fileNames.Length == 0)
                                {
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + " N/A        USB Device");
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK   B")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + " N/A        Backup Firmware");
                                }
                                else
                                {
                                    fileSettings = new GPS_Parser(fileNames[0], "Serial Number");

                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                            fileSettings.SerialNumberFromHeader.ToString("D10") + " USB Device");
                                    if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK   B")
                                        DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                            fileSettings.SerialNumberFromHeader.ToString("D10") + " Backup Firmware");
                                }
                            }
                            else
                            {
                                if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK")
                                    DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                        fileSettings.SerialNumberFromSettings.ToString("D10") + " USB Device");
                                if (Path.GetFileName(drive.VolumeLabel) == "AE_DISK   B")
                                    DeviceList.Add(drive.Name.Replace("\\", " ") + typeDevice + "  " +
                                        fileSettings.SerialNumberFromSettings.ToString("D10") + " Backup Firmware");
                            }
                        }  
                    }
                    catch {}
                }
            }

            // An empty string means no entry at all, which is what startVersionGPS tests for.
            if (DeviceList.Count == 0)
            {
                return "";
            }

            // A single entry is returned without asking the user.
            if (DeviceList.Count == 1)
            {
                return DeviceList[0];
            }

            // With several entries, the user picks one in FormChooseDevice. The returned entry is
            // indexed by the form's m_deviceIndex once the dialog closes, not by the local
            // deviceIndex.
            int deviceIndex = -1;
            string title = m_localizator.GetLocalizedText("Choose the device", true);
            FormChooseDevice deviceChoiceFormMicro = new FormChooseDevice(DeviceList, ref deviceIndex,
                title);
            deviceChoiceFormMicro.StartPosition = FormStartPosition.CenterParent;
            deviceChoiceFormMicro.ShowDialog();
            return DeviceList[deviceChoiceFormMicro.m_deviceIndex];        
        }
        #endregion

        #region ------------- Start altis V3
        // start altis version 3
        private void startVersion3()
        {
            // Opens DeviceAltFormADB modally with the current firmware version and a description.
            // The language-specific description is used whenever it is not empty. Both catches
            // show the message and restore the default cursor: the inner one for errors while the
            // dialog is shown, the outer one for errors while it is built.
            try
            {
                string FW_versionDescription = string.Empty;

                if (m_FW_versionDescription_lang != string.Empty)
                {
                    FW_versionDescription = m_FW_versionDescription_lang;
                }
                else
                {
                    FW_versionDescription = m_FW_versionDescription;
                }

                m_deviceForm = new DeviceAltFormADB(ref m_localizator, m_fwVersion, FW_versionDescription, this);

                this.Cursor = Cursors.Default;
                m_deviceForm.StartPosition = FormStartPosition.CenterParent;
                try
                {
                    m_deviceForm.ShowDialog(this);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message, m_localizator.GetLocalizedText("Error!", true));
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, m_localizator.GetLocalizedText("Error!", true));
                Cursor = Cursors.Default;
            }
        }
#endregion
        /// <summary>
        /// Open form a actualise form for the workspace
        /// </summary>
        #region ------------- Open Workspace
        // first opened file
        private void labelRW1_Click(object sender, EventArgs e)
        {
            // An empty string marks an empty recent-file slot, shown as "...". The same check
            // guards the other four labels.
            if (m_recentFiles.GetFileAt(0) != string.Empty)
            {
                // Slot 0 is the first entry of the recent list. OpenFile gets false here, as for
                // dropped .afr and .afm files; only dropped .dat files pass true.
                OpenFile(m_recentFiles.GetFileAt(0), false);
            }
        }

        // second opened file
        private void labelRW2_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(1) != string.Empty)
            {
                OpenFile(m_recentFiles.GetFileAt(1), false);
            }
        }

        //  third opened file
        private void labelRW3_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(2) != string.Empty)
            {
                OpenFile(m_recentFiles.GetFileAt(2), false);
            }
        }

        // fourth opened file
        private void labelRW4_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(3) != string.Empty)
            {
                OpenFile(m_recentFiles.GetFileAt(3), false);
            }
        }

        // fifth opened file
        private void labelRW5_Click(object sender, EventArgs e)
        {
            if (m_recentFiles.GetFileAt(4) != string.Empty)
            {
                OpenFile(m_recentFiles.GetFileAt(4), false);
            }
        }

        // label arrow clicked -> open file 
        private void labelOpenWorkspace_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        // label arrow clicked -> save new file
        private void labelNewWorkSpace_Click(object sender, EventArgs e)
        {
            NewFile();
        }
        #endregion
        /// <summary>
        /// if you close AFM, save all imformation into the config file
        /// </summary>
        #region-------------Form closing
        private void FormMainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result from CheckSaveIfChanges cancels the close before any of the steps
            // below run.
            if (CheckSaveIfChanges())
                e.Cancel = false;
            else
            {
                // Cancelling keeps the form open, and the threads, browser engine and
                // configuration are left untouched.
                e.Cancel = true;
                return;
            }

            // block auto check versions
            m_updateCheckV3Thread.Abort();
            m_updateCheckV4Thread.Abort();
            m_updateCheckAFMThread.Abort();
            m_updateCheckAds.Abort();

            // The Node.js server and CefSharp are shut down only when the Google Earth setting is
            // off. The setting is read before the update below, so the value in effect until now
            // decides.
            if (!ConfigFile.SettingsContainer.GE)
            {
                if (m_nodeJsProcess != null)
                {
                    m_nodeJsProcess.killServer();
                }
                CefSharp.Cef.Shutdown();
            }

            // m_GE_Web picks the stored mode: 'G' sets Google Earth on, 'C' sets it off, and any
            // other value keeps the stored setting.
            if (m_GE_Web == 'G')
            {
                ConfigFile.SettingsContainer.GE = true;
            }
            else if (m_GE_Web == 'C')
            {
                ConfigFile.SettingsContainer.GE = false;
            }
            // Recent files and settings are saved once closing has been confirmed.
            m_configFile.RecentFiles = m_recentFiles;
            // SaveConfigFile writes the recent list assigned on the line before, so these two
            // lines must stay in this order.
            m_configFile.SaveConfigFile();

            // With an install pending, Program.exe from the application folder is started and the
            // process exits at once with code 1. If starting it throws, a message is shown and the
            // form closes normally with the configuration already saved.
            if (m_installNewVersionOnClose)
            {
                try
                {
                    Process.Start(Path.Combine(m_comAppPath, "Program.exe"));
                    Environment.Exit(1);
                }
                catch
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Installation failed!", true),
                        m_localizator.GetLocalizedText("Error!", true),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region ------------- Appearance of save button ----------
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // A workspace still named new_record.afr has no file of its own yet, so the button
            // asks for a name through SaveFileAs. Any other workspace is saved in place.
            if (m_actualOpenedFile == "new_record.afr")
                SaveFileAs();
            else
                SaveFile();
        }

        #endregion
        #region ------------- Tool strip menu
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
            // Save As from the menu works only while a file is open; otherwise the click does
            // nothing.
            if (m_isOpenedFile)
                SaveFileAs();
        }
        #endregion
        #region -------------Open or SAVE tool strip
        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        #endregion
        /// <summary>
        /// Appearance for HTML file
        /// </summary>
        #region --------------HTML file
        private void hTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GenerateHTML();
        }
        #endregion
        #region ------------Copy tool strip manu clicked
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion
        // copy the information into textBox and label for the (Pilot, Airport, Note, the name of marker, the note of marker) and save the thread if is any change
        #region --------------Text Box part - Pilot films for the graph label
        // pilot name
        private void textBoxPilotName_TextChanged(object sender, EventArgs e)
        {
            // An edit goes into the selected flight's record, cast to GPS_Record or FlightRecord
            // according to DeviceType, and marks the workspace unsaved. The pilot name is drawn on
            // the graph, so this handler calls UpdateGraph in both branches, unlike the airport
            // and note handlers.
            if (m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    ((GPS_Record)m_currentRecords[m_flightIndex]).PilotName = textBoxPilotName.Text;
                else
                    ((FlightRecord)m_currentRecords[m_flightIndex]).PilotName = textBoxPilotName.Text;
                m_bNeedsSave = true;
                UpdateGraph();
            }
            else
            {
                // With no flight selected the box is emptied, so typed text never stays visible
                // without a record to hold it.
                textBoxPilotName.Clear();
                UpdateGraph();
            }
        }

        // airport name
        private void textBoxAirportName_TextChanged(object sender, EventArgs e)
        {
            if (m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    ((GPS_Record)m_currentRecords[m_flightIndex]).AirportName = textBoxAirportName.Text;
                else
                    ((FlightRecord)m_currentRecords[m_flightIndex]).AirportName = textBoxAirportName.Text;
                m_bNeedsSave = true;
            }
            else
            {
                // Same rule as for the pilot name, but the airport name does not trigger a graph
                // redraw.
                textBoxAirportName.Clear();
            }
        }

        // flight note
        private void textBoxNote_TextChanged(object sender, EventArgs e)
        {
            if (m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    ((GPS_Record)m_currentRecords[m_flightIndex]).Note = textBoxNote.Text;
                else
                    ((FlightRecord)m_currentRecords[m_flightIndex]).Note = textBoxNote.Text;
                m_bNeedsSave = true;
            }
            else
            {
                textBoxNote.Clear();
            }
        }

        // marker note
        private void textBoxMarkerNote_TextChanged(object sender, EventArgs e)
        {
            // A marker note needs both a selected flight and a selected marker. m_markerIndex
            // picks the marker within that flight through SetMarkerNote.
            if (m_markerIndex != -1 && m_flightIndex != -1)
            {
                if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    ((GPS_Record)m_currentRecords[m_flightIndex]).SetMarkerNote(m_markerIndex, textBoxMarkerNote.Text);
                else
                    ((FlightRecord)m_currentRecords[m_flightIndex]).SetMarkerNote(m_markerIndex, textBoxMarkerNote.Text);
                m_bNeedsSave = true;
            }
            else
            {
                textBoxMarkerNote.Clear();
            }
        }

#endregion
        /// <summary>
        /// when it will be DragDrop, you can open different formt of file and manu methods as show the Altitude, showFilter Altitude, Altitidude absolute, speed, rate, the marker etc.
        /// </summary>
        #region ---------------Drag and Drop----------------

        private void mainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. Anything else gets the no-drop effect, so DragDrop is
            // not raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        private void mainForm_DragDrop(object sender, DragEventArgs e)
        {
            // The extension of the first dropped file decides the kind. For .afr or .afm only that
            // one file is opened and the rest are ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            string extension = Path.GetExtension(files[0]);
            string filename = Path.GetFileName(files[0]);

            if (extension.ToLower() == ".afr" || extension.ToLower() == ".afm")
            {
                if (File.Exists(files[0]))
                    OpenFile(files[0], false);
                else
                    MessageBox.Show(m_localizator.GetLocalizedText("Cannot open file", true), m_localizator.GetLocalizedText("Cannot open file Caption", true));
            }
            else if (extension.ToLower() == ".dat")
            {
                // For .dat drops, the first file's name prefix picks FLT or GPS, and every dropped
                // file with the same prefix is opened with true. Dropping FLT001.dat, FLT002.dat
                // and GPS001.dat opens the two FLT files only. The prefix tests are
                // case-sensitive.
                for (int i = 0; i < files.Length; i++)
                {
                    string file = Path.GetFileName(files[i]);
                    if (filename.StartsWith("FLT") && file.StartsWith("FLT"))
                    {
                        if (File.Exists(files[i]))
                            OpenFile(files[i], true);
                        else
                            MessageBox.Show(m_localizator.GetLocalizedText("Cannot open file", true), m_localizator.GetLocalizedText("Cannot open file Caption", true));
                    }

                    if (filename.StartsWith("GPS") && file.StartsWith("GPS"))
                    {
                        if (File.Exists(files[i]))
                            OpenFile(files[i], true);
                        else
                            MessageBox.Show(m_localizator.GetLocalizedText("Cannot open file", true), m_localizator.GetLocalizedText("Cannot open file Caption", true));
                    }
                }
            }
        }
        #endregion
        #region ---------------parameters in graph--------------

        // clickedChanged on ShowAltitude
        private void showAltitudeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Each graph toggle stores its flag in ProgramSettings and mirrors it into
            // showCheckedBoxItems at a fixed index: altitude 0, filtered altitude 1, absolute
            // altitude 2, rate 3, speed 4, temperature 5. It redraws only while a flight is
            // selected and refreshes the control in every case.
            ConfigFile.ProgramSettings.showHeight = showAltitudeToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(0, showAltitudeToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // clickedChanged on  Show Filter Altitude
        private void showFilterAltToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showFiltHeight = showFilterAltToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(1, showFilterAltToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // click on Show Absolute altitude 
        private void showAbsAltitudeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showAltitude = showAbsAltitudeToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(2, showAbsAltitudeToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // clicked temperature
        private void showTemperatureToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showTemperature = showTemperatureToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(5, showTemperatureToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // clicked showRate 
        private void showRateToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showVario = showRateToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(3, showRateToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // clicked show speed
        private void showSpeedToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showSpeed = showSpeedToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(4, showSpeedToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // show markers 
        private void showMarkersToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showMark = showMarkersToolStripMenuItem.Checked;
            // The marker item is at index 7 in the GPS list and at 12 in the list for other
            // devices, so the index follows DeviceType.
            if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                showCheckedBoxItems.SetItemChecked(7, showMarkersToolStripMenuItem.Checked);
            else
                showCheckedBoxItems.SetItemChecked(12, showMarkersToolStripMenuItem.Checked);
            if (m_flightIndex != -1)
                UpdateGraph();
            zedGraphControlGraph.Refresh();
        }

        // show airplane in Google
        private void AeroMarkToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // A map toggle only stores its setting unless records are loaded and the device is
            // Altis GPS. In that case the current record's KML and HTML are rebuilt and shown
            // again.
            ConfigFile.ProgramSettings.showAeroplaneMark = AeroMarkToolStripMenuItem.Checked;
            if (m_currentRecords != null)
            {
                if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    GPS_Record record = (GPS_Record)m_currentRecords[m_flightIndex];
                    // The page is regenerated first, so the style edit below works on the new
                    // file.
                    record.Refresh_KML_HTML();
                    if (ConfigFile.SettingsContainer.GE)
                    {
                    // úprava css section
                    string data = System.IO.File.ReadAllText(record.HTML_Address);
                    // Splitting on the text "div" makes elements[1] everything between the first
                    // and the second "div". Replacing it sets the id map3d and a size 25 pixels
                    // smaller than the browser in each direction: a browser of 800 by 600 gives
                    // width 775px and height 575px.
                    string[] elements = System.Text.RegularExpressions.Regex.Split(data, "div");
                    data = data.Replace(elements[1], " id=\"map3d\" style=\"height: " + (webBrowserGoogleEarth.Size.Height - 25) + "px; width: " + (webBrowserGoogleEarth.Size.Width - 25) + "px;\"></");
                    System.IO.File.WriteAllText(record.HTML_Address, data);
                    }
                    // RefreshKMLForAllRecords runs on a new thread, so the other records' files
                    // are rebuilt without blocking the UI. The navigation below does not wait for
                    // it.
                    Thread updateThread = new Thread(new ThreadStart(RefreshKMLForAllRecords));
                    updateThread.Start();

                    if (ConfigFile.SettingsContainer.GE)
                    {
                        // Without an internet connection the browser shows m_webDefault instead of
                        // the record's page. When Google Earth is off, webBrowserAddress loads the
                        // page instead.
                        webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                        webBrowserGoogleEarth.Update();
                    }
                    else
                    {
                        webBrowserAddress(true, false);
                    }
                }
            }
        }

        // pedestrian mode
        private void pedestrianModeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Pedestrian mode and the trajectory wall exclude each other, so switching this one on
            // clears the wall setting and unchecks its menu item. If that item was checked,
            // unchecking it raises its CheckStateChanged, so its handler also runs and stores
            // false.
            ConfigFile.ProgramSettings.showPedestrianMode = pedestrianModeToolStripMenuItem.Checked;
            if (ConfigFile.ProgramSettings.showPedestrianMode)
                ConfigFile.ProgramSettings.showTrajectWall = TrajWallToolStripMenuItem.Checked = false;
            if (m_currentRecords != null)
            {
                if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    GPS_Record record = (GPS_Record)m_currentRecords[m_flightIndex];
                    record.Refresh_KML_HTML();
                    if (ConfigFile.SettingsContainer.GE)
                    {
                    // úprava css section
                    string data = System.IO.File.ReadAllText(record.HTML_Address);
                    string[] elements = System.Text.RegularExpressions.Regex.Split(data, "div");
                    data = data.Replace(elements[1], " id=\"map3d\" style=\"height: " + (webBrowserGoogleEarth.Size.Height - 25) + "px; width: " + (webBrowserGoogleEarth.Size.Width - 25) + "px;\"></");
                    System.IO.File.WriteAllText(record.HTML_Address, data);
                    }
                    
                    Thread updateThread = new Thread(new ThreadStart(RefreshKMLForAllRecords));
                    updateThread.Start();

                    if (ConfigFile.SettingsContainer.GE)
                    {
                        webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                        webBrowserGoogleEarth.Update();
                    }
                    else
                    {
                        webBrowserAddress(true, false);
                    }
                    // Among the map toggles, only this one also redraws the graph.
                    UpdateGraph();
                }
            }
        }
        // Trajectory wall
        private void TrajWallToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Turning the wall on clears pedestrian mode and unchecks its item, the reverse of the
            // pedestrian handler. The page then goes through the same regenerate, resize and
            // reload steps.
            ConfigFile.ProgramSettings.showTrajectWall = TrajWallToolStripMenuItem.Checked;
            if (ConfigFile.ProgramSettings.showTrajectWall)
                ConfigFile.ProgramSettings.showPedestrianMode = pedestrianModeToolStripMenuItem.Checked = false;
            if (m_currentRecords != null)
            {
                if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    GPS_Record record = (GPS_Record)m_currentRecords[m_flightIndex];
                    record.Refresh_KML_HTML();
                    if (ConfigFile.SettingsContainer.GE)
                    {
                        // úprava css section
                        string data = System.IO.File.ReadAllText(record.HTML_Address);
                        string[] elements = System.Text.RegularExpressions.Regex.Split(data, "div");
                        data = data.Replace(elements[1], " id=\"map3d\" style=\"height: " + (webBrowserGoogleEarth.Size.Height - 25) + "px; width: " + (webBrowserGoogleEarth.Size.Width - 25) + "px;\"></");
                        System.IO.File.WriteAllText(record.HTML_Address, data);
                    }
                    Thread updateThread = new Thread(new ThreadStart(RefreshKMLForAllRecords));
                    updateThread.Start();

                    if (ConfigFile.SettingsContainer.GE)
                    {
                        webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                        webBrowserGoogleEarth.Update();
                    }
                    else
                    {
                        webBrowserAddress(true, false);
                    }
                }
            }
        }
        // Individual speed display
        private void SpeedPointToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Runs the same regenerate, resize and reload steps as the other map toggles, here for
            // the per-point speed display.
            ConfigFile.ProgramSettings.showSpeedPoint = SpeedPointToolStripMenuItem.Checked;
            if (m_currentRecords != null)
            {
                if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    GPS_Record record = (GPS_Record)m_currentRecords[m_flightIndex];
                    record.Refresh_KML_HTML();
                    if (ConfigFile.SettingsContainer.GE)
                    {
                    // úprava css section
                    string data = System.IO.File.ReadAllText(record.HTML_Address);
                    string[] elements = System.Text.RegularExpressions.Regex.Split(data, "div");
                    data = data.Replace(elements[1], " id=\"map3d\" style=\"height: " + (webBrowserGoogleEarth.Size.Height - 25) + "px; width: " + (webBrowserGoogleEarth.Size.Width - 25) + "px;\"></");
                    System.IO.File.WriteAllText(record.HTML_Address, data);
                    }
                    Thread updateThread = new Thread(new ThreadStart(RefreshKMLForAllRecords));
                    updateThread.Start();

                    if (ConfigFile.SettingsContainer.GE)
                    {
                        webBrowserGoogleEarth.Navigate(IsConnectedToInternet() ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                        webBrowserGoogleEarth.Update();
                    }
                    else
                    {
                        webBrowserAddress(true, false);
                    }
                }
            }
        }

        #endregion
    }
}
