/*
 * Checks a remote update server for new firmware and application versions and acts on what it
 * finds, and loads flight records into the main form from a raw file or from device data. The
 * firmware check parses an XML feed into four product lists and hands those lists to any open
 * wizard forms. It also mirrors the listed .fir files into the Firmware folder. The application
 * check compares the feed's version with the running assembly, offers an installer download, may
 * switch the map mode and restart, and refreshes per-language localization files. Callers on
 * background threads reach the UI through the *FromAnotherThread methods, which re-enter
 * themselves on the UI thread with Invoke. Both record loaders fill m_currentRecords, rebuild the
 * flight tree and select the first flight before redrawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using ZedGraph;
using System.Reflection;
using SytaBex;
using Facebook;

namespace BelleRio
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        #region Version

        /// <summary>
        /// The main update check routine for V4
        /// </summary>
        private void CheckNewVersionV4Availability()
        {
            // Path for firmware
            string PATH_FILES = System.IO.Path.Combine(m_comAppPath, "Firmware");

            // if doesn't exist the directory, create it
            try
            {
                // CreateDirectory does nothing when the folder already exists, so this fails only
                // on access or path errors; the later GetFiles and DownloadFile calls all depend
                // on this folder.
                System.IO.Directory.CreateDirectory(PATH_FILES);
            }
            catch (Exception)
            {
                // Error!
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Firmware directory", true), m_localizator.GetLocalizedText("Error!", true));
                // Aborts the thread held in m_updateCheckV4Thread after the error box is closed;
                // when that thread is not the one running this method, execution continues below
                // without a Firmware folder.
                m_updateCheckV4Thread.Abort();
            }

            // Download the firmware
            string url = "http://updates.example/altisV4_version.xml";
            // This one WebClient serves both the XML fetch and every firmware file download below,
            // and all of these run synchronously on the calling thread.
            WebClient client = new WebClient();
            string xmlDoc = string.Empty;
            // Assigned in both branches of the try below, so it always has a value before the
            // check that gates all parsing and file work.
            bool netVersionInfoAvailable;

            try
            {
                // The whole response is decoded with the system default code page; the localized
                // change log further down is turned back into bytes and decoded again as UTF-8.
                xmlDoc = System.Text.Encoding.Default.GetString(client.DownloadData(url));
                netVersionInfoAvailable = true;
            }
            catch (Exception)
            {
                // A failed download skips the rest of the method without any message, and the
                // firmware lists and wizard forms keep whatever they already held.
                netVersionInfoAvailable = false;
            }

            // if the file available
            if (netVersionInfoAvailable)
            {
                // A single try covers parsing, the wizard updates and every file delete and
                // download, so the first exception anywhere stops all remaining product checks and
                // is shown to the user only as its message.
                try
                {
                    // XmlResolver is null, so external entities and DTD references in the feed are
                    // not fetched.
                    XmlReader xReader = new XmlTextReader(new StringReader(xmlDoc)) { XmlResolver = null };
                    // Used to build the name of the localized change log element; for example,
                    // language "ES" gives "change_log_es".
                    string lang = m_localizator.ActualLanguage.ToLowerInvariant();
                    // Collects one firmware entry as star-separated fields in document order:
                    // version "1.2", group "A", fileUrl "f" and change_log "c" give "1.2*A*f*c*",
                    // and a localized log is then appended with no trailing star.
                    string line = string.Empty;
                    bool forced = false;
                    // These four flags record which product sections the reader is inside. They
                    // are set on the start tag and cleared on the end tag, so an entry goes into
                    // every list whose flag is still open at its closing firmware tag.
                    bool altis_v4 = false;
                    bool altis_micro = false;
                    bool altis_gps = false;
                    bool altis_nano = false;
                    // Set by a firmware start tag and required at the firmware end tag, so fields
                    // read outside a firmware element are never stored as an entry.
                    bool isFirmware = false;

                    // Pull parsing keeps its state only in the local flags and in line, so the
                    // meaning of each child element depends on which start tags came before it.
                    while (xReader.Read())
                    {
                        switch (xReader.NodeType)
                        {
                            case XmlNodeType.None:
                                break;
                            case XmlNodeType.Element:
                                // Element names are compared case-sensitively, and any element not
                                // listed here is ignored.
                                if (xReader.Name == "altis_v4")
                                {
                                    // Begin V4
                                    altis_v4 = true;
                                }
                                else if (xReader.Name == "altis_micro")
                                {
                                    // Begin Micro
                                    altis_micro = true;
                                }
                                else if (xReader.Name == "altis_gps")
                                {
                                    // Begin GPS
                                    altis_gps = true;
                                }
                                else if (xReader.Name == "altis_nano")
                                {
                                    // Begin Nano
                                    altis_nano = true;
                                }
                                else if (xReader.Name == "firmware") 
                                {
                                    // Begin firmware element
                                    isFirmware = true;
                                }
                                else if (xReader.Name == "version")
                                {
                                    // Firmware Version
                                    line = xReader.ReadElementContentAsString() + "*";
                                }
                                else if (xReader.Name == "group")
                                {
                                    // Firmware group
                                    line += xReader.ReadElementContentAsString() + "*";
                                }
                                else if (xReader.Name == "forced")
                                {
                                    // Forced firmware
                                    forced = bool.Parse(xReader.ReadElementContentAsString());
                                }
                                else if (xReader.Name == "fileUrl")
                                {
                                    // Firmware file url
                                    line += xReader.ReadElementContentAsString() + "*";
                                }
                                else if (xReader.Name == "change_log")
                                {
                                    // Firmware change log
                                    line += xReader.ReadElementContentAsString() + "*";
                                }
                                else if (xReader.Name == "change_log_" + lang.ToLower())
                                {
                                    // Firmware change log in the actual language
                                    Byte[] bytes = Encoding.Default.GetBytes(xReader.ReadElementContentAsString());
                                    // No star is added here, so the localized log must come last
                                    // among an entry's fields to keep the earlier fields
                                    // separated.
                                    line += Encoding.UTF8.GetString(bytes);
                                }
                                break;
                            case XmlNodeType.Text:
                                break;
                            case XmlNodeType.EndElement:
                                // Mirrors the start-tag branches: closing a product element ends
                                // its section, and closing a firmware element is the point where
                                // an entry is committed.
                                if (xReader.Name == "altis_v4")
                                {
                                    // End V4
                                    altis_v4 = false;
                                }
                                else if (xReader.Name == "altis_micro")
                                {
                                    // End Micro
                                    altis_micro = false;
                                }
                                else if (xReader.Name == "altis_gps")
                                {
                                    // End GPS
                                    altis_gps = false;
                                }
                                else if (xReader.Name == "altis_nano")
                                {
                                    // End Nano
                                    altis_nano = false;
                                }
                                else if (xReader.Name == "firmware")
                                {
                                    // Set into list new firmware available
                                    if (line != string.Empty && isFirmware)
                                    {
                                        // The four ifs are independent, so a firmware element
                                        // inside nested product sections becomes a separate
                                        // FW_Detail in each matching list.
                                        if (altis_v4)
                                        {
                                            FW_Detail fw_v4 = new FW_Detail(line, forced);
                                            // The lists are only appended to here and nothing in
                                            // this method clears them, so entries from earlier
                                            // calls stay in them.
                                            m_FW_V4.Add(fw_v4);
                                        }
                                        if (altis_micro)
                                        {
                                            FW_Detail fw_micro = new FW_Detail(line, forced);
                                            m_FW_Micro.Add(fw_micro);
                                        }
                                        if (altis_nano)
                                        {
                                            FW_Detail fw_nano = new FW_Detail(line, forced);
                                            m_FW_Nano.Add(fw_nano);
                                        }
                                        if (altis_gps)
                                        {
                                            FW_Detail fw_gps = new FW_Detail(line, forced);
                                            m_FW_Gps.Add(fw_gps);
                                        }
                                    }
                                    // Reset after every firmware end tag, whether or not the entry
                                    // was stored, so neither the fields nor the forced flag carry
                                    // over into the next entry.
                                    line = string.Empty;
                                    forced = false;
                                    isFirmware = false;
                                }
                                break;
                        }
                    }

                    // Each open wizard receives the same list object that this form keeps filling,
                    // not a copy made at this point.
                    if (m_wizardFormV4 != null)
                    {
                        m_wizardFormV4.FW_List = m_FW_V4;
                    }
                    if (m_firmwareUpdateWizardV4 != null)
                    {
                        m_firmwareUpdateWizardV4.FW_List = m_FW_V4;
                    }

                    if (m_wizardFormMicro != null)
                    {
                        m_wizardFormMicro.FW_List = m_FW_Micro;
                    }
                    if (m_firmwareUpdateWizardMicro != null)
                    {
                        m_firmwareUpdateWizardMicro.FW_List = m_FW_Micro;
                    }

                    if (m_wizardFormNano != null)
                    {
                        m_wizardFormNano.FW_List = m_FW_Nano;
                    }
                    if (m_firmwareUpdateWizardNano != null)
                    {
                        m_firmwareUpdateWizardNano.FW_List = m_FW_Nano;
                    }

                    if (m_wizardFormGPS != null)
                    {
                        m_wizardFormGPS.FW_List = m_FW_Gps;
                    }
                    if (m_firmwareUpdateWizardGps != null)
                    {
                        m_firmwareUpdateWizardGps.FW_List = m_FW_Gps;
                    }

                    xReader.Close();

                    // Snapshot of the local firmware files, taken once before any deletes or
                    // downloads; all four product checks compare against this same array.
                    string[] files = System.IO.Directory.GetFiles(PATH_FILES, "*.fir");
                    bool exist = false;

                    // Check firmware Altis V4
                    for (int i = 0; i < m_FW_V4.Count; i++)
                    {
                        // exist ends true only when every entry is non-forced and already present.
                        // A forced entry leaves it false and stops the loop; for example, A
                        // present then B forced ends false at B. With an empty list the loop never
                        // runs and exist stays false.
                        exist = false;

                        // Do not check if the file is obligatory
                        if (!m_FW_V4[i].Forced)
                        {
                            // Check if exists in the computer
                            foreach (string file in files)
                            {
                                // Only the file name part is compared, case-sensitively, with the
                                // name that FW_Detail supplies.
                                if (m_FW_V4[i].NameWithExtension == System.IO.Path.GetFileName(file))
                                {
                                    exist = true;
                                }
                            }
                        }

                        // if isn't exists, next file
                        if (!exist)
                        {
                            // One file isnt exists
                            break;
                        }
                    }

                    // New firmware Altis V4
                    if (!exist)
                    {
                        // Delete all files in the directory
                        foreach (string file in files)
                        {
                            // By filter
                            if (System.IO.Path.GetFileName(file).StartsWith("AltisV4"))
                            {
                                // When any entry is missing or forced, every local .fir file whose
                                // name starts with this product's prefix is deleted first, and the
                                // listed set is then fetched again.
                                File.Delete(file);
                            }
                        }

                        // Download all files indicated
                        foreach (FW_Detail fw in m_FW_V4)
                        {
                            // Only if is not downloaded previously
                            if (!System.IO.File.Exists(System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension)))
                            {
                                // Files already present are skipped. A failure in this synchronous
                                // download throws into the outer catch, which leaves the later
                                // products unchecked.
                                client.DownloadFile(fw.URL, System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension));
                            }
                            // Set inside the loop, so it becomes true as soon as the list has one
                            // entry, whether or not a download was needed.
                            m_downloadFirmwareReady = true;
                            if (m_wizardFormV4 != null)
                            {
                                m_wizardFormV4.DownloadFirmwareReady = m_downloadFirmwareReady;
                            }
                        }
                    }
                    // Set destination for firmware update
                    m_isNewVersionV4 = true;
                    // m_isNewVersionV4 was set true just above whenever the feed parsed,
                    // regardless of whether anything was downloaded.
                    if (m_wizardFormV4 != null)
                    {
                        m_wizardFormV4.IsNewVersion = m_isNewVersionV4;
                    }

                    // Check firmware Altis Micro
                    exist = false;
                    // Same check as for V4, using the Micro list and the "AltisMicro" prefix;
                    // exist is reset before the loop so the V4 result cannot carry over.
                    for (int i = 0; i < m_FW_Micro.Count; i++)
                    {
                        exist = false;

                        // Do not check if the file is obligatory
                        if (!m_FW_Micro[i].Forced)
                        {
                            // Check if exists in the computer
                            foreach (string file in files)
                            {
                                if (m_FW_Micro[i].NameWithExtension == System.IO.Path.GetFileName(file))
                                {
                                    exist = true;
                                }
                            }
                        }

                        // if isn't exists, next file
                        if (!exist)
                        {
                            // One file isnt exists
                            break;
                        }
                    }

                    // New firmware Altis Micro
                    if (!exist)
                    {
                        // Delete all files in the directory
                        foreach (string file in files)
                        {
                            // By filter
                            if (System.IO.Path.GetFileName(file).StartsWith("AltisMicro"))
                            {
                                // Only files from the earlier snapshot whose names start with
                                // "AltisMicro" are removed; the other products' files stay.
                                File.Delete(file);
                            }
                        }

                        // Download all files indicated
                        foreach (FW_Detail fw in m_FW_Micro)
                        {
                            // Only if is not downloaded previously
                            if (!System.IO.File.Exists(System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension)))
                            {
                                // Fetched into the shared Firmware folder under the entry's own
                                // file name.
                                client.DownloadFile(fw.URL, System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension));
                            }
                            m_downloadFirmwareReady = true;
                            if (m_wizardFormMicro != null)
                            {
                                m_wizardFormMicro.DownloadFirmwareReady = m_downloadFirmwareReady;
                            }
                        }
                    }
                    // Set destination for firmware update
                    m_isNewVersionMicro = true;
                    if (m_wizardFormMicro != null)
                    {
                        m_wizardFormMicro.IsNewVersion = m_isNewVersionMicro;
                    }

                    // Check firmware Altis Nano
                    exist = false;
                    // Same check again, for the Nano list with the "AltisNano" prefix and the Nano
                    // wizard.
                    for (int i = 0; i < m_FW_Nano.Count; i++)
                    {
                        exist = false;

                        // Do not check if the file is obligatory
                        if (!m_FW_Nano[i].Forced)
                        {
                            // Check if exists in the computer
                            foreach (string file in files)
                            {
                                if (m_FW_Nano[i].NameWithExtension == System.IO.Path.GetFileName(file))
                                {
                                    exist = true;
                                }
                            }
                        }

                        // if isn't exists, next file
                        if (!exist)
                        {
                            // One file isnt exists
                            break;
                        }
                    }

                    // New firmware Altis Nano
                    if (!exist)
                    {
                        // Delete all files in the directory
                        foreach (string file in files)
                        {
                            // By filter
                            if (System.IO.Path.GetFileName(file).StartsWith("AltisNano"))
                            {
                                // Only files from the snapshot whose names start with "AltisNano"
                                // are removed.
                                File.Delete(file);
                            }
                        }

                        // Download all files indicated
                        foreach (FW_Detail fw in m_FW_Nano)
                        {
                            // Only if is not downloaded previously
                            if (!System.IO.File.Exists(System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension)))
                            {
                                client.DownloadFile(fw.URL, System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension));
                            }
                            m_downloadFirmwareReady = true;
                            if (m_wizardFormNano != null)
                            {
                                m_wizardFormNano.DownloadFirmwareReady = m_downloadFirmwareReady;
                            }
                        }
                    }
                    // Set destination for firmware update
                    m_isNewVersionNano = true;
                    if (m_wizardFormNano != null)
                    {
                        m_wizardFormNano.IsNewVersion = m_isNewVersionNano;
                    }

                    // Check firmware Altis Gps
                    exist = false;
                    // Same check again, for the Gps list with the "AltisGps" prefix; here the
                    // wizard field is m_wizardFormGPS.
                    for (int i = 0; i < m_FW_Gps.Count; i++)
                    {
                        exist = false;

                        // Do not check if the file is obligatory
                        if (!m_FW_Gps[i].Forced)
                        {
                            // Check if exists in the computer
                            foreach (string file in files)
                            {
                                if (m_FW_Gps[i].NameWithExtension == System.IO.Path.GetFileName(file))
                                {
                                    exist = true;
                                }
                            }
                        }

                        // if isn't exists, next file
                        if (!exist)
                        {
                            // One file isnt exists
                            break;
                        }
                    }

                    // New firmware Altis Gps
                    if (!exist)
                    {
                        // Delete all files in the directory
                        foreach (string file in files)
                        {
                            // By filter
                            if (System.IO.Path.GetFileName(file).StartsWith("AltisGps"))
                            {
                                // Only files from the snapshot whose names start with "AltisGps"
                                // are removed.
                                File.Delete(file);
                            }
                        }

                        // Download all files indicated
                        foreach (FW_Detail fw in m_FW_Gps)
                        {
                            // Only if is not downloaded previously
                            if (!System.IO.File.Exists(System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension)))
                            {
                                client.DownloadFile(fw.URL, System.IO.Path.Combine(PATH_FILES, fw.NameWithExtension));
                            }
                            m_downloadFirmwareReady = true;
                            if (m_wizardFormGPS != null)
                            {
                                m_wizardFormGPS.DownloadFirmwareReady = m_downloadFirmwareReady;
                            }
                        }
                    }
                    // Set destination for firmware update
                    m_isNewVersionGps = true;
                    if (m_wizardFormGPS != null)
                    {
                        m_wizardFormGPS.IsNewVersion = m_isNewVersionGps;
                    }
                }
                catch (Exception ex)
                {
                    // ERROR!
                    MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                }
            }
        }

        /// <summary>
        /// The main update check routine for Controls
        /// </summary>
        private void CheckNewVersionAFM_Availability()
        {
            #region Check Installer

            // Download the version information
            string url = "http://updates.example/download/afm/afm_version.xml";
            WebClient client = new WebClient();
            string xmlData = string.Empty;
            bool sw_localization_flag = false;
            // One slot for each LANGUAGE name, indexed by the enum's ordinal. A slot stays 0 for
            // any language the feed does not list, so that language never looks newer than the
            // local record.
            int[] records = new int[Enum.GetNames(typeof(LANGUAGE)).Length];

            // get data
            try
            {
                xmlData = System.Text.Encoding.Default.GetString(client.DownloadData(url));
                // Unlike in the V4 check, this result is kept in a field, so other code can read
                // whether the AFM feed was reachable.
                m_netVersionInfoAFM_Available = true;
            }
            catch (Exception)
            {
                m_netVersionInfoAFM_Available = false;
            }

            // if the file available
            if (m_netVersionInfoAFM_Available)
            {
                // Load into xml format
                XmlReader xReader = new XmlTextReader(new StringReader(xmlData)) { XmlResolver = null };
                string lang = m_localizator.ActualLanguage.ToLowerInvariant();

                // descenting
                while (xReader.Read())
                {
                    switch (xReader.NodeType)
                    {
                        case XmlNodeType.None:
                            break;
                        case XmlNodeType.Element:
                            // sw_localization only sets a flag; the child elements under it are
                            // matched against LANGUAGE names by the last branch.
                            if (xReader.Name == "sw_version")
                            {
                                // SW Version
                                m_swVersion = xReader.ReadElementContentAsString();
                            }
                            else if (xReader.Name == "sw_change_log")
                            {
                                // SW Description
                                m_SW_versionDescription = xReader.ReadElementContentAsString();
                            }
                            else if (xReader.Name == "sw_change_log" + "_" + lang.ToLower())
                            {
                                // SW Description in the actual language
                                Byte[] bytes = Encoding.Default.GetBytes(xReader.ReadElementContentAsString());
                                // Uses the same default-to-UTF-8 re-decoding as the firmware feed;
                                // m_swDesc prefers this text over the plain change log when it is
                                // not empty.
                                m_SW_versionDescription_lang = Encoding.UTF8.GetString(bytes);
                            }
                            else if (xReader.Name == "sw_localization")
                            {
                                sw_localization_flag = true;
                            }

                            else if (xReader.Name == "sw_map")
                            {
                                string map = xReader.ReadElementContentAsString();

                                // Any value other than "G" or "C" maps to 'N', which matches
                                // neither restart condition, so no prompt appears.
                                switch (map)
                                {
                                    case "G":
                                        m_GE_Web = 'G';
                                        break;
                                    case "C":
                                        m_GE_Web = 'C';
                                        break;
                                    default:
                                        m_GE_Web = 'N';
                                        break;
                                }

                                // Because && short-circuits, the question is asked only when the
                                // server's choice differs from the current GE setting: 'C' while
                                // GE is true, or 'G' while it is false. Answering No leaves the
                                // setting unchanged.
                                if (((m_GE_Web == 'C' && BelleRio.ConfigFile.SettingsContainer.GE)
                                    || (m_GE_Web == 'G' && !BelleRio.ConfigFile.SettingsContainer.GE)) && MessageBox.Show(m_localizator.GetLocalizedText("The application will be automatically restarted for the change maps.", true), m_localizator.GetLocalizedText("Restart", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    #region restart

                                    // Both update-check threads are stopped, if still running,
                                    // before the application restarts.
                                    if (m_updateCheckV3Thread.IsAlive)
                                    {
                                        m_updateCheckV3Thread.Abort();
                                    }
                                    if (m_updateCheckV4Thread.IsAlive)
                                    {
                                        m_updateCheckV4Thread.Abort();
                                    }

                                    // This test runs before the setting is flipped, so the
                                    // m_nodeJsProcess server and CefSharp are shut down only when
                                    // the application is leaving the GE == false mode.
                                    if (ConfigFile.SettingsContainer.GE == false)
                                    {
                                        if (m_nodeJsProcess != null)
                                        {
                                            m_nodeJsProcess.killServer();
                                        }
                                        CefSharp.Cef.Shutdown();
                                    }

                                    if (m_GE_Web == 'G')
                                    {
                                        ConfigFile.SettingsContainer.GE = true;
                                    }
                                    else if (m_GE_Web == 'C')
                                    {
                                        ConfigFile.SettingsContainer.GE = false;
                                    }

                                    // Recent files are copied into the config before it is saved,
                                    // so they survive the restart together with the new GE value.
                                    m_configFile.RecentFiles = m_recentFiles;
                                    m_configFile.SaveConfigFile();

                                    // Starts a new instance of the application, which will read
                                    // the saved settings, and shuts this one down.
                                    Application.Restart();

                                    #endregion
                                }
                            }
                            else if (sw_localization_flag)
                            {
                                // Reached only for elements inside sw_localization that match none
                                // of the names above. The element text must parse as an integer;
                                // otherwise ReadElementContentAsInt throws, and the exception
                                // leaves this method because no try surrounds this parsing.
                                for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
                                {
                                    if (xReader.Name == Enum.GetName(typeof(LANGUAGE), i))
                                    {
                                        records[i] = xReader.ReadElementContentAsInt();
                                    }
                                }
                            }
                            break;
                        case XmlNodeType.Text:
                            break;
                        case XmlNodeType.EndElement:
                            if (xReader.Name == "sw_localization")
                            {
                                //End sw_localization
                                sw_localization_flag = false;
                            }
                            break;
                    }
                }
            }

            // Version of the software actual
            string[] versionActual = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
            string versionActual_txt = versionActual[0] + "." + versionActual[1] + "." + versionActual[2];

            // Version of the new SW available
            string[] versionNew = m_swVersion.Split('.');

            int versionNew_int = 0;
            int versionActual_int = 0;

            if (versionNew.Length >= 3 && versionActual.Length >= 3)
            {
                versionNew_int = new Version(int.Parse(versionNew[0]), int.Parse(versionNew[1]), int.Parse(versionNew[2]))
                    .CompareTo(new Version(int.Parse(versionActual[0]), int.Parse(versionActual[1]), int.Parse(versionActual[2])));
            }

            // Check new version
            bool newVersion = false;
            // versionActual_int stays 0, so this only tests whether the comparison above was
            // positive.
            if (versionNew_int > versionActual_int)
            {
                newVersion = true;
            }

            // Set new version description
            m_swDesc = string.Empty;
            // The localized change log wins whenever one was read; otherwise the plain
            // sw_change_log text is used.
            if (m_SW_versionDescription_lang != string.Empty)
            {
                m_swDesc = m_SW_versionDescription_lang;
            }
            else
            {
                m_swDesc = m_SW_versionDescription;
            }

            if (newVersion)
            {
                // Register and Unregister bracket this single Show call, so the Yes and No
                // captions set here apply only to this box. Cancel skips the download entirely.
                MessageBoxManager.Yes = m_localizator.GetLocalizedText("Now", true);
                MessageBoxManager.No = m_localizator.GetLocalizedText("After exit", true);
                MessageBoxManager.Register();
                DialogResult result = MessageBox.Show(
                    m_localizator.GetLocalizedText("A newer version of BelleRio is available.", true) + " \n" +
                    m_localizator.GetLocalizedText("Would you like to download current version?", true) + "\n\n" +
                    m_localizator.GetLocalizedText("Your version is: ", true) + versionActual_txt + "\n" +
                    m_localizator.GetLocalizedText("Current version is: ", true) + m_swVersion + "\n\n" +
                    m_localizator.GetLocalizedText("Change Log:", true) + "\n" + m_swDesc,
                    m_localizator.GetLocalizedText("A newer version available!", true),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                MessageBoxManager.Unregister();

                if (result == DialogResult.Yes)
                {
                    // Download the installation and execute
                    visibleItemsFromAnotherThread();

                    WebClient client2 = new WebClient();
                    client2.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                    client2.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                    // Downloads the installer asynchronously to Program.exe in the application
                    // folder. Because m_installNewVersionOnClose is false on this path, the
                    // completion handler sets it and closes the form.
                    client2.DownloadFileAsync(new Uri("http://updates.example/download/afm/install_afm_" + m_swVersion + ".exe"), System.IO.Path.Combine(m_comAppPath, Path.Combine("Program.exe")));
                }
                else if (result == DialogResult.No)
                {
                    // Download after exit
                    visibleItemsFromAnotherThread();

                    // Set before the download starts, so the completion handler finds it already
                    // true and leaves the form open.
                    m_installNewVersionOnClose = true;

                    WebClient client3 = new WebClient();
                    client3.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                    client3.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                    client3.DownloadFileAsync(new Uri("http://updates.example/download/afm/install_afm_" + m_swVersion + ".exe"), System.IO.Path.Combine(m_comAppPath, Path.Combine("Program.exe")));
                }
            }

            #endregion

            #region New version localization

            string PATH_LOC = System.IO.Path.Combine(m_comAppPath, "Localization");
            string PATH_LOC_FILE = System.IO.Path.Combine(PATH_LOC, "loc_version.mb");
            // Holds the local record for each language, read from loc_version.mb. When that file
            // is missing, no downloads happen and these zeros are written out below.
            int[] records_current = new int[Enum.GetNames(typeof(LANGUAGE)).Length];

            if (File.Exists(PATH_LOC_FILE))
            {
                try
                {
                    // Each line is expected as NAME=number; lines without exactly one '=' or with
                    // a name not in LANGUAGE are ignored.
                    StreamReader sr = new StreamReader(PATH_LOC_FILE);
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        string[] values = line.Split('=');

                        if (values.Length == 2)
                        {
                            for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
                            {
                                if (values[0] == Enum.GetName(typeof(LANGUAGE), i))
                                {
                                    // A non-integer value throws, and the catch below returns from
                                    // the method, which skips both the downloads and the rewrite
                                    // of the record file.
                                    records_current[i] = int.Parse(values[1]);
                                }
                            }
                        }
                    }
                    sr.Close();
                }
                catch (Exception)
                {
                    return;
                }

                // Web and local version
                for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
                {
                    // A language is refreshed only when the server's counter is strictly higher:
                    // local 4 with server 5 downloads, local 5 with server 5 does not.
                    if (records_current[i] < records[i])
                    {
                        // The steps are: back up the current file, download into the application
                        // folder, replace the copy in Localization, then remove the temporary file
                        // and the backup. The record advances only when the downloaded file
                        // exists.
                        try
                        {
                            // Download file
                            if (File.Exists(System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
                                File.Copy(System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb"), System.IO.Path.Combine(PATH_LOC, "backup_loc.mb"));

                            WebClient client4 = new WebClient();

                            client4.DownloadFile(new Uri("http://updates.example/download/afm/" + Enum.GetName(typeof(LANGUAGE), i) + ".mb"), System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));

                            if (File.Exists(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
                            {
                                // Copy to application directory
                                File.Delete(System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                                // The old file is deleted before the copy because File.Copy
                                // without overwrite fails when the target already exists.
                                File.Copy(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"), System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));

                                // Delete local file
                                File.Delete(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));

                                File.Delete(System.IO.Path.Combine(PATH_LOC, "backup_loc.mb"));

                                // Update record
                                records_current[i] = records[i];
                            }
                        }
                        catch (Exception)
                        {
                            // On any failure, the temporary download and the Localization copy are
                            // removed and the backup, if one was made, is copied back.
                            // records_current keeps its old number, so this language is tried
                            // again on the next check.
                            if (File.Exists(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
                            {
                                File.Delete(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                            }
                            if (File.Exists(System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
                            {
                                File.Delete(System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                            }
                            if (File.Exists(System.IO.Path.Combine(PATH_LOC, "backup_loc.mb")))
                            {
                                File.Copy(System.IO.Path.Combine(PATH_LOC, "backup_loc.mb"), System.IO.Path.Combine(PATH_LOC, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                                File.Delete(System.IO.Path.Combine(PATH_LOC, "backup_loc.mb"));
                            }
                        }
                    }
                }
            }

            // Save update records file
            try
            {
                // Rewrites the whole record file with one NAME=number line per language, including
                // languages that were not updated. A missing Localization folder or a write error
                // is swallowed.
                StreamWriter sw = new StreamWriter(PATH_LOC_FILE);

                for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
                {
                    sw.WriteLine(Enum.GetName(typeof(LANGUAGE), i) + "=" + records_current[i].ToString());
                }
                sw.Close();
            }
            catch (Exception)
            {
            }

            #endregion
        }

        /// <summary>
        /// The main update check routine for V3
        /// </summary>
        private void CheckNewVersionV3Availability()
        {
            // Check Updates
            string url = "http://updates.example/altis_version.xml";
            WebClient client = new WebClient();
            string xmlDoc = string.Empty;

            try
            {
                xmlDoc = System.Text.Encoding.Default.GetString(client.DownloadData(url));
                // Kept in a field, as with the AFM flag, so other code can tell whether this feed
                // was fetched.
                m_netVersionInfoAvailable = true;
            }
            catch (Exception)
            {
                m_netVersionInfoAvailable = false;
            }

            // if the file available
            if (m_netVersionInfoAvailable)
            {
                XmlReader xReader = new XmlTextReader(new StringReader(xmlDoc)) { XmlResolver = null };
                string lang = m_localizator.ActualLanguage.ToLowerInvariant();

                while (xReader.Read())
                {
                    switch (xReader.NodeType)
                    {
                        case XmlNodeType.None:
                            break;
                        case XmlNodeType.Element:
                            // Only stores the firmware version and its change logs in fields;
                            // nothing is compared or downloaded here, and elements absent from the
                            // feed leave their fields unchanged.
                            if (xReader.Name == "fw_version")
                            {
                                // Firmware Version
                                m_fwVersion = xReader.ReadElementContentAsString();
                            }
                            else if (xReader.Name == "fw_change_log")
                            {
                                // Firmware change log
                                m_FW_versionDescription = xReader.ReadElementContentAsString();
                            }
                            else if (xReader.Name == "fw_change_log" + "_" + lang.ToLower())
                            {
                                // Firmware change log in the actual language
                                Byte[] bytes = Encoding.Default.GetBytes(xReader.ReadElementContentAsString());
                                m_FW_versionDescription_lang = Encoding.UTF8.GetString(bytes);
                            }
                            break;
                        case XmlNodeType.Text:
                            break;
                    }
                }
            }
        }

        #endregion

        #region Social-Webs

        /// <summary>
        /// Called from another thread, this re-invokes itself through Invoke, which blocks until
        /// the UI thread has run RefreshWebPage.
        /// </summary>
        public void refreshWebPageFromAnotherThread()
        {
            // We check if the InvokeRequired is set to true
            if (this.InvokeRequired)
            {
                RefreshWebPageFromAnotherThread SDD = new RefreshWebPageFromAnotherThread(refreshWebPageFromAnotherThread);
                this.Invoke(SDD, new object[] { });
            }
            else
            {
                // Update every thread and if is need restart
                RefreshWebPage();
            }
        }

        #endregion

        #region VisibleUpdateStatus

        /// <summary>
        /// Close must run on the UI thread, so callers off that thread, such as the
        /// download-completed handler, reach it through this Invoke wrapper.
        /// </summary>
        public void closeAppFromAnotherThread()
        {
            // We check if the InvokeRequired is set to true
            if (this.InvokeRequired)
            {
                CloseAppFromAnotherThread SDD = new CloseAppFromAnotherThread(closeAppFromAnotherThread);
                this.Invoke(SDD, new object[] { });
            }
            else
            {

                // Update every thread and if is need restart
                Close();
            }
        }

        /// <summary>
        /// Shows the download label, using the version in m_swVersion, together with the progress
        /// bar; both installer paths call this before starting their download.
        /// </summary>
        public void visibleItemsFromAnotherThread()
        {
            // We check if the InvokeRequired is set to true
            if (this.InvokeRequired)
            {
                VisibleItemsFromAnotherThread SDD = new VisibleItemsFromAnotherThread(visibleItemsFromAnotherThread);
                this.Invoke(SDD, new object[] { });
            }
            else
            {
                // Update every thread and if is need restart
                labelInstallationDownload.Text = m_localizator.GetLocalizedText("Download version", true) + " " + m_swVersion;
                labelInstallationDownload.Visible = true;
                progressBarDownloadInstallation.Visible = true;
            }
        }

        /// <summary>
        /// The return after Invoke keeps the ad code from also running on the calling thread once
        /// the UI thread has finished it.
        /// </summary>
        public void startBrowserFromAnotherThread()
        {
            // We check if the InvokeRequired is set to true
            if (this.InvokeRequired)
            {
                StartBrowserFromAnotherThread SDD = new StartBrowserFromAnotherThread(startBrowserFromAnotherThread);
                this.Invoke(SDD, new object[] { });
                return;
            }

            #region AD

            AdForm ad = new AdForm(ref m_localizator, this, m_indexAd, m_widthAd, m_heigthAd);
            try
            {
                // While the ad dialog is modal, the main form is disabled and its banners are
                // greyed; both exit paths restore the normal images and re-enable the form.
                this.Enabled = false;
                pictureBoxBanner.BackgroundImage = BelleRio.Properties.Resources.afm_logo_grey;
                pictureBoxBannerRest.Image = BelleRio.Properties.Resources.afm_backg_grey;

                ad.ShowDialog();

                pictureBoxBanner.BackgroundImage = BelleRio.Properties.Resources.afm_logo;
                pictureBoxBannerRest.Image = BelleRio.Properties.Resources.afm_backg;
                this.Enabled = true;
            }
            catch (Exception)
            {
                // no ads
                pictureBoxBanner.BackgroundImage = BelleRio.Properties.Resources.afm_logo;
                // If swapping the images or showing the dialog throws, the form is restored in the
                // same way as after a normal close.
                pictureBoxBannerRest.Image = BelleRio.Properties.Resources.afm_backg;
                this.Enabled = true;
            }

            #endregion
        }

        #endregion

        #region Some functions

        public void refreshItemsFromAnotherThread()
        {
            // We check if the InvokeRequired is set to true
            if (this.InvokeRequired)
            {
                RefreshItemsFromAnotherThread SDD = new RefreshItemsFromAnotherThread(refreshItemsFromAnotherThread);
                this.Invoke(SDD, new object[] { });
                return;
            }

            // Update
            progressBarDownloadInstallation.Maximum = m_maxValueProgress;
            progressBarDownloadInstallation.Value = m_actualValueDownload;

            // When the two counts match, the download is treated as finished and the label and bar
            // are hidden.
            if (m_maxValueProgress == m_actualValueDownload)
            {
                labelInstallationDownload.Visible = false;
                progressBarDownloadInstallation.Visible = false;
            }
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

            // The long is cast to int before the division, so progress is counted in units of 100
            // bytes; for example, 2,500,000 total bytes gives a maximum of 25,000.
            m_maxValueProgress = (int)e.TotalBytesToReceive / 100;
            m_actualValueDownload = (int)e.BytesReceived / 100;

            // Progress events can arrive off the UI thread, so the controls are updated through
            // the Invoke wrapper.
            refreshItemsFromAnotherThread();
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download clears the install flag, so neither installer path
            // closes the form.
            if (e.Error != null || e.Cancelled)
            {
                // Download not completed, nothing to install
                m_installNewVersionOnClose = false;
                return;
            }

            // False here means the user chose "Now": the flag is set true and the form is closed.
            // After "After exit" the flag is already true and the form stays open.
            if (!m_installNewVersionOnClose)
            {
                try
                {
                    m_installNewVersionOnClose = true;

                    // Simple update software
                    closeAppFromAnotherThread();
                }
                catch (Exception)
                {
                    // Shown only if closing the form throws; the flag has already been set true by
                    // then.
                    MessageBox.Show(m_localizator.GetLocalizedText("Installation failed!", true), m_localizator.GetLocalizedText("Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        #endregion

        /// <summary>
        /// The dialog receives the current vario filter value and the selected flight and is shown
        /// modally; the graph is redrawn after it closes, whatever the user chose.
        /// </summary>
        private void varioFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_varioFilterForm = new VarioFilterSettings(ref m_localizator, ConfigFile.SettingsContainer.varioFilterValue, m_flightIndex, this);
            m_varioFilterForm.StartPosition = FormStartPosition.CenterParent;
            m_varioFilterForm.ShowDialog();
            // update graph
            UpdateGraph();
        }

        /// <summary>
        /// Same pattern for the altitude filter: modal dialog with the current value, then a
        /// redraw.
        /// </summary>
        private void altitudeFiltertoolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_altitudeFilterForm = new AltitudeFilterSettings(ref m_localizator, ConfigFile.SettingsContainer.altitudeFilterValue, m_flightIndex, this);
            m_altitudeFilterForm.StartPosition = FormStartPosition.CenterParent;
            m_altitudeFilterForm.ShowDialog();
            // update graph
            UpdateGraph();
        }

        /// <summary>
        /// Same pattern for altitude correction, except that no stored setting value is passed in.
        /// </summary>
        private void altitudeCorrectiontoolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_altitudeCorrectionForm = new AltitudeCorrectionSettings(ref m_localizator, m_flightIndex, this);
            m_altitudeCorrectionForm.StartPosition = FormStartPosition.CenterParent;
            m_altitudeCorrectionForm.ShowDialog();
            // update graph
            UpdateGraph();
        }

        private void parseRawData(string path)
        {
            // Reads the whole file, one byte at a time, into a single buffer before splitting it.
            BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open));
            int i = 0;
            int length = (int)reader.BaseStream.Length;
            byte[] DataBuff = new byte[length];

            for (; i < length; i++)
                DataBuff[i] = reader.ReadByte();

            reader.Close();

            // Splits the buffer at each occurrence of the three-byte delimiter; a null result ends
            // the method before the current records are touched.
            List<byte[]> records = m_deviceForm.SplitData(DataBuff, new byte[] { 0x46, 0x4C, 0x41 }); //Delimitador 'FLA'

            if (records == null) return;

            // The record list is created on first use and emptied on every later load.
            if (m_currentRecords == null) m_currentRecords = new System.Collections.ArrayList();
            m_currentRecords.Clear();

            int j = 0;
            foreach (byte[] data in records)
            {
                // Chunks of 7 bytes or fewer are skipped, and j counts only the chunks kept, so
                // record indexes run from 0 without gaps.
                if (data.Length > 7)
                {
                    GarroVio.FlightRecord record = new GarroVio.FlightRecord(data, j, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, "");
                    m_currentRecords.Add(record);
                    j++;
                }
                // Repaints after every chunk, skipped or not, so the form stays drawn during a
                // long load.
                this.Refresh();
            }
            // Populate control
            Helpers.TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, false);
            m_isOpenedFile = true;
            // Marks the data as an unsaved new record rather than a file opened from disk.
            m_actualOpenedFile = "new_record.afr";
            // With no records, the tab and the tree selection are left as they were and
            // m_flightIndex is not reset.
            if (m_currentRecords.Count > 0)
            {
                mainTabControlMain.SelectedTab = mainTabPageGraph;
                obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                m_flightIndex = 0;
            }

            // Update Form
            UpdateForm();
            UpdateGraph();
            // Only this loader restores the default cursor; showDownloadedData leaves the cursor
            // unchanged.
            this.Cursor = Cursors.Default;
        }

        public System.Collections.ArrayList CurrentRecords
        {
            get { return m_currentRecords; }
        }

        public void showDownloadedData(List<byte[]> records, string deviceSettings)
        {
            // The device type is set to V3 before the null check, so it changes even when no
            // records are given.
            m_deviceType = DeviceVersion.DEVICE.ALTIS_V3;
            m_deviceVersion = 3;

            // Loader
            if (records == null) return;

            if (m_currentRecords == null)
            {
                m_currentRecords = new System.Collections.ArrayList();
            }
            else
            {
                m_currentRecords.Clear();
            }

            // The Google Earth tab and its GPS menu items are removed if present; when GE is
            // false, the m_nodeJsProcess server is killed first.
            if (mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth))
            {
                if (ConfigFile.SettingsContainer.GE == false)
                {
                    m_nodeJsProcess.killServer();
                }
                mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);

                toolStripSeparator15.Visible = false;
                showFeatureGPSToolStripMenuItem.Visible = false;
            }

            int j = 0;
            foreach (byte[] data in records)
            {
                if (data.Length > 7)
                {
                    // Unlike parseRawData, this passes the device settings string to each record.
                    GarroVio.FlightRecord record = new GarroVio.FlightRecord(data, j, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, deviceSettings);
                    m_currentRecords.Add(record);
                    j++;
                }
                this.Refresh();
            }
            Helpers.TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, false);
            m_isOpenedFile = true;
            m_actualOpenedFile = "new_record.afr";
            if (m_currentRecords.Count > 0)
            {
                mainTabControlMain.SelectedTab = mainTabPageGraph;
                obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                m_flightIndex = 0;
            }
            UpdateForm();
            UpdateGraph();
            // Marks the loaded data as needing a save; parseRawData does not set this flag.
            m_bNeedsSave = true;
        }
    }
}
