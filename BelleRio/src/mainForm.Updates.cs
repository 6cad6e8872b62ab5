/*
 * Checks a remote server for new application, firmware and language-file versions, and loads
 * flight records from raw bytes into the flight tree and graph. CheckNewVersionV4Availability,
 * CheckNewVersionAFM_Availability and CheckNewVersionV3Availability each download a version XML
 * with a blocking WebClient call and walk it with an XmlReader, filling form fields and firmware
 * lists. The AFM check can download an installer asynchronously; its progress and completion
 * handlers run off the UI thread and reach controls only through the *FromAnotherThread helpers,
 * which re-invoke themselves on the UI thread. parseRawData and showDownloadedData split or
 * receive record byte arrays, wrap each long-enough one in a FlightRecord and then refresh the
 * tree, form and graph.
 */
#region Using Statements
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Xml;

using ZedGraph;
using Microsoft.Win32;
using BelleRio.Helpers;
using GarroVio;
#endregion

namespace BelleRio
{
  public partial class mainForm : Form
  {
    #region Global Variables
    /// <summary>
    /// Server application version from the AFM version XML, such as "2.5.1"; it is compared with
    /// the running assembly version and also forms part of the installer file name and the download
    /// label.
    /// </summary>
    private string m_swVersion = string.Empty;
    /// <summary>
    /// Default and language-specific change logs; the language-specific text is shown when it is
    /// non-empty, otherwise the default one.
    /// </summary>
    private string m_SW_versionDescription = string.Empty;
    private string m_SW_versionDescription_lang = string.Empty;
    private string m_swDesc = string.Empty;

    /// <summary>
    /// Firmware version and change logs filled by CheckNewVersionV3Availability; they stay empty
    /// when the server could not be reached.
    /// </summary>
    private string m_fwVersion = string.Empty;
    private string m_FW_versionDescription = string.Empty;
    private string m_FW_versionDescription_lang = string.Empty;

    /// <summary>
    /// Installer download progress in units of 100 bytes, written by client_DownloadProgressChanged
    /// and read on the UI thread by refreshItemsFromAnotherThread.
    /// </summary>
    private int m_maxValueProgress = 0;
    private int m_actualValueDownload = 0;

    /// <summary>
    /// Appends the firmware entries from the V4 version XML to four product lists and hands the
    /// lists to any open wizards. For each product it then decides whether the local Firmware
    /// folder must be refreshed, and downloads whatever is missing.
    /// </summary>
    private void CheckNewVersionV4Availability()
    {
      string cFirmwareFolder = System.IO.Path.Combine(m_comAppPath, "Firmware");

      /////////////////////////////////////////////////////   FIRMWARE DIRECTORY  ////////////////////////////////////////////
      try
      {
        // CreateDirectory does nothing when the folder already exists, so this only fails on a
        // real I/O or permission error.
        System.IO.Directory.CreateDirectory(cFirmwareFolder);
      }
      catch
      {
        System.Windows.Forms.MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Firmware directory", true), m_localizator.GetLocalizedText("Error!", true));
        m_updateCheckV4Thread.Abort();
      }

      string url = "http://www.vendor.example/altisV4_version.xml";
      WebClient client = new WebClient();
      string content = string.Empty;
      bool connected = false;

      ///////////////////////////////////////////////////    CONNECTED   /////////////////////////////////////////////////////
      try
      {
        // DownloadData blocks until the whole file arrives. Any failure, such as having no
        // network, leaves connected false, so the lists, the wizards and the Firmware folder are
        // not touched.
        content = Encoding.Default.GetString(client.DownloadData(url));
        connected = true;
      }
      catch (Exception)
      {
        connected = false;
      }

      ///////////////////////////////////////////////////   READ XML    /////////////////////////////////////////////////////      
      if (connected)
      {
        XmlDocument document = new XmlDocument();
        try
        {
          // With XmlResolver set to null the reader does not fetch external DTDs or entities named
          // in the downloaded text.
          XmlReader reader = new XmlTextReader(new System.IO.StringReader(content)) { XmlResolver = null };
          string language = m_localizator.ActualLanguage.ToLowerInvariant();
          string firmwareInfo = string.Empty;
          bool firmwareForced = false;
          // Each product flag is on between the start and end tag of its section, so a firmware
          // entry is filed under every product whose section encloses it.
          bool firmwareV4, firmwareMicro, firmwarNano, firmwareGps;
          firmwareV4 = firmwareMicro = firmwarNano = firmwareGps = false;
          bool firmware = false;

          while (reader.Read())
          {
            switch (reader.NodeType)
            {
              case XmlNodeType.Element:
                if (reader.Name == "altis_v4")
                {
                  firmwareV4 = true;
                }
                else if (reader.Name == "altis_micro")
                {
                  firmwareMicro = true;
                }
                else if (reader.Name == "altis_gps")
                {
                  firmwareGps = true;
                }
                else if (reader.Name == "altis_nano")
                {
                  firmwarNano = true;
                }
                else if (reader.Name == "firmware")
                {
                  firmware = true;
                }
                else if (reader.Name == "version")
                {
                  // A version element starts a new info string by assignment, and later fields are
                  // appended with '*' separators in the order they appear in the XML. For example,
                  // version 1.2, group A, file f.fir, change log x and localized log y give
                  // "1.2*A*f.fir*x*y".
                  firmwareInfo = reader.ReadElementContentAsString() + "*";
                }
                else if (reader.Name == "group")
                {
                  firmwareInfo = firmwareInfo + reader.ReadElementContentAsString() + "*";
                }
                else if (reader.Name == "forced")
                {
                  // Boolean.Parse accepts only "true" or "false", ignoring case and surrounding
                  // spaces. Any other text throws into the outer catch, which shows the message
                  // and skips all of the download steps below.
                  firmwareForced = Boolean.Parse(reader.ReadElementContentAsString());
                }
                else if (reader.Name == "fileUrl")
                {
                  firmwareInfo = firmwareInfo + reader.ReadElementContentAsString() + "*";
                }
                else if (reader.Name == "change_log")
                {
                  firmwareInfo = firmwareInfo + reader.ReadElementContentAsString() + "*";
                }
                else if (reader.Name == "change_log_" + language.ToLower())
                {
                  // The whole file was decoded with Encoding.Default, so turning the text back
                  // into those bytes and decoding them as UTF-8 reads only the localized change
                  // log as UTF-8.
                  byte[] temp_ = System.Text.Encoding.Default.GetBytes(reader.ReadElementContentAsString());
                  firmwareInfo += System.Text.Encoding.UTF8.GetString(temp_);
                }
                break;

              case XmlNodeType.EndElement:
                if (reader.Name == "altis_v4")
                {
                  firmwareV4 = false;
                }
                else if (reader.Name == "altis_micro")
                {
                  firmwareMicro = false;
                }
                else if (reader.Name == "altis_gps")
                {
                  firmwareGps = false;
                }
                else if (reader.Name == "altis_nano")
                {
                  firmwarNano = false;
                }
                else if (reader.Name == "firmware")
                {
                  // A finished firmware element is added once for each product flag that is still
                  // on. The info, forced flag and firmware flag are then reset, so values never
                  // leak into the next entry.
                  if (firmwareInfo != string.Empty & firmware & firmwareV4)
                  {
                    FW_Detail tempFwDetails = new FW_Detail(firmwareInfo, firmwareForced);
                    m_FW_V4.Add(tempFwDetails);
                  }
                  if (firmwareInfo != string.Empty & firmware & firmwareMicro)
                  {
                    FW_Detail tempFwDetails = new FW_Detail(firmwareInfo, firmwareForced);
                    m_FW_Micro.Add(tempFwDetails);
                  }
                  if (firmwareInfo != string.Empty & firmware & firmwarNano)
                  {
                    FW_Detail tempFwDetails = new FW_Detail(firmwareInfo, firmwareForced);
                    m_FW_Nano.Add(tempFwDetails);
                  }
                  if (firmwareInfo != string.Empty & firmware & firmwareGps)
                  {
                    FW_Detail tempFwDetails = new FW_Detail(firmwareInfo, firmwareForced);
                    m_FW_Gps.Add(tempFwDetails);
                  }

                  firmwareInfo = string.Empty;
                  firmwareForced = false;
                  firmware = false;
                }
                break;
            }
          }

          // Each wizard is null unless it is open; an open one receives the list of its own
          // product.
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

          reader.Close();

          // This snapshot of .fir files is taken once, before any deletion below, and is reused
          // for all four products.
          string[] filesFirmware = System.IO.Directory.GetFiles(cFirmwareFolder, "*.fir");
          // The loop clears updatedFirmwares for each entry and sets it only when a non-forced
          // entry's file name is found in the snapshot; it stops at the first entry that fails.
          // Example: with entries a (present) and b (forced), b leaves the flag false and forces a
          // refresh. An empty list also leaves it false.
          bool updatedFirmwares = false;

          ///////////////////////////////////////////////////    FIRMWARE V4 TO DOWNLOAD   /////////////////////////////////////////////////////
          for (int i = 0; i < m_FW_V4.Count; i++)
          {
            updatedFirmwares = false;
            if (!m_FW_V4[i].Forced)//No obligatorio
            {
              foreach (string file in filesFirmware)
              {
                if (m_FW_V4[i].NameWithExtension == System.IO.Path.GetFileName(file))
                {
                  updatedFirmwares = true;
                }
              }
            }

            if (!updatedFirmwares)
            {
              break;
            }
          }

          // A refresh deletes every snapshot file that has this product's prefix, even ones listed
          // in the XML, so those entries are downloaded again below.
          if (!updatedFirmwares)
          {
            foreach (string file in filesFirmware)
            {
              if (System.IO.Path.GetFileName(file).StartsWith("AltisV4"))
              {
                System.IO.File.Delete(file);
              }
            }

            foreach (FW_Detail fwDetail in m_FW_V4)
            {
              // File.Exists checks the disk now, after the deletions. Only files still in place
              // are skipped, such as ones whose names lack the product prefix.
              if (!System.IO.File.Exists(System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension)))
              {
                // DownloadFile is synchronous. A failure jumps to the outer catch, and the
                // products that come later are then not processed.
                client.DownloadFile(fwDetail.URL, System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension));//DOWNLOAD FW                
              }

              // The ready flag is set only inside the loop, so a product with no entries never
              // sets it.
              m_downloadFirmwareReady = true;
              if (m_wizardFormV4 != null)
              {
                m_wizardFormV4.DownloadFirmwareReady = m_downloadFirmwareReady;
              }
            }
          }

          // Set after parsing succeeds, whether or not any file was downloaded.
          m_isNewVersionV4 = true;

          if (m_wizardFormV4 != null)
          {
            m_wizardFormV4.IsNewVersion = m_isNewVersionV4;
          }

          ///////////////////////////////////////////////////    FIRMWARE MICRO TO DOWNLOAD   /////////////////////////////////////////////////////          

          updatedFirmwares = false;
          // The same decide, delete and download steps as for V4, using the micro list, wizard and
          // "AltisMicro" file prefix.
          for (int i = 0; i < m_FW_Micro.Count; i++)
          {
            updatedFirmwares = false;
            if (!m_FW_Micro[i].Forced)//No obligatorio
            {
              foreach (string file in filesFirmware)
              {
                if (m_FW_Micro[i].NameWithExtension == System.IO.Path.GetFileName(file))
                {
                  updatedFirmwares = true;
                }
              }
            }

            if (!updatedFirmwares)
            {
              break;
            }
          }

          if (!updatedFirmwares)
          {
            foreach (string file in filesFirmware)
            {
              if (System.IO.Path.GetFileName(file).StartsWith("AltisMicro"))
              {
                System.IO.File.Delete(file);
              }
            }

            foreach (FW_Detail fwDetail in m_FW_Micro)
            {
              if (!System.IO.File.Exists(System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension)))
              {
                client.DownloadFile(fwDetail.URL, System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension));//DOWNLOAD FW                
              }

              m_downloadFirmwareReady = true;
              if (m_wizardFormMicro != null)
              {
                m_wizardFormMicro.DownloadFirmwareReady = m_downloadFirmwareReady;
              }
            }
          }
          m_isNewVersionMicro = true;

          if (m_wizardFormMicro != null)
          {
            m_wizardFormMicro.IsNewVersion = m_isNewVersionMicro;
          }

          ///////////////////////////////////////////////////    FIRMWARE NANO TO DOWNLOAD   /////////////////////////////////////////////////////          

          updatedFirmwares = false;
          // The same steps again, for the nano list and the "AltisNano" prefix.
          for (int i = 0; i < m_FW_Nano.Count; i++)
          {
            updatedFirmwares = false;
            if (!m_FW_Nano[i].Forced)//No obligatorio
            {
              foreach (string file in filesFirmware)
              {
                if (m_FW_Nano[i].NameWithExtension == System.IO.Path.GetFileName(file))
                {
                  updatedFirmwares = true;
                }
              }
            }

            if (!updatedFirmwares)
            {
              break;
            }
          }

          if (!updatedFirmwares)
          {
            foreach (string file in filesFirmware)
            {
              if (System.IO.Path.GetFileName(file).StartsWith("AltisNano"))
              {
                System.IO.File.Delete(file);
              }
            }

            foreach (FW_Detail fwDetail in m_FW_Nano)
            {
              if (!System.IO.File.Exists(System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension)))
              {
                client.DownloadFile(fwDetail.URL, System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension));//DOWNLOAD FW                
              }

              m_downloadFirmwareReady = true;
              if (m_wizardFormNano != null)
              {
                m_wizardFormNano.DownloadFirmwareReady = m_downloadFirmwareReady;
              }
            }
          }
          m_isNewVersionNano = true;

          if (m_wizardFormNano != null)
          {
            m_wizardFormNano.IsNewVersion = m_isNewVersionNano;
          }

          ///////////////////////////////////////////////////    FIRMWARE GPS TO DOWNLOAD   /////////////////////////////////////////////////////          

          updatedFirmwares = false;
          // The same steps again, for the GPS list and the "AltisGps" prefix.
          for (int i = 0; i < m_FW_Gps.Count; i++)
          {
            updatedFirmwares = false;
            if (!m_FW_Gps[i].Forced)//No obligatorio
            {
              foreach (string file in filesFirmware)
              {
                if (m_FW_Gps[i].NameWithExtension == System.IO.Path.GetFileName(file))
                {
                  updatedFirmwares = true;
                }
              }
            }

            if (!updatedFirmwares)
            {
              break;
            }
          }

          if (!updatedFirmwares)
          {
            foreach (string file in filesFirmware)
            {
              if (System.IO.Path.GetFileName(file).StartsWith("AltisGps"))
              {
                System.IO.File.Delete(file);
              }
            }

            foreach (FW_Detail fwDetail in m_FW_Gps)
            {
              if (!System.IO.File.Exists(System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension)))
              {
                client.DownloadFile(fwDetail.URL, System.IO.Path.Combine(cFirmwareFolder, fwDetail.NameWithExtension));//DOWNLOAD FW                
              }

              m_downloadFirmwareReady = true;
              if (m_wizardFormGPS != null)
              {
                m_wizardFormGPS.DownloadFirmwareReady = m_downloadFirmwareReady;
              }
            }
          }
          m_isNewVersionGps = true;

          if (m_wizardFormGPS != null)
          {
            m_wizardFormGPS.IsNewVersion = m_isNewVersionGps;
          }
        }
        catch (Exception ex)
        {
          // Catches XML, parse, file and download errors from every step above. The products
          // already handled keep their state.
          System.Windows.Forms.MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
        }
      }
    }

    /// <summary>
    /// Reads the AFM version XML, which holds the application version, change logs, the map mode
    /// and per-language file versions. It may restart the application to switch map mode, offers to
    /// download a newer installer, and updates outdated localization files.
    /// </summary>
    private void CheckNewVersionAFM_Availability()
    {
      string url = "http://www.vendor.example/download/afm/afm_version.xml";
      WebClient client = new WebClient();
      string content = string.Empty;
      bool localization = false;

      // Indexed by the integer value of LANGUAGE. Languages missing from the XML stay 0, so they
      // never count as newer than the local file.
      int[] serverVersionLocFiles = new int[Enum.GetNames(typeof(LANGUAGE)).Length];

      ///////////////////////////////////////////////////    CONNECTED   /////////////////////////////////////////////////////
      try
      {
        content = Encoding.Default.GetString(client.DownloadData(url));
        m_netVersionInfoAFM_Available = true;
      }
      catch (Exception)
      {
        m_netVersionInfoAFM_Available = false;
      }

      ///////////////////////////////////////////////////   READ XML    /////////////////////////////////////////////////////
      if (m_netVersionInfoAFM_Available)
      {
        XmlReader reader = new XmlTextReader(new System.IO.StringReader(content)) { XmlResolver = null };
        // Element names are compared with the lowercase language, so a change log element must end
        // in the lowercase language name.
        string language = m_localizator.ActualLanguage.ToLowerInvariant();

        while (reader.Read())
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element:
              if (reader.Name == "sw_version")
              {
                m_swVersion = reader.ReadElementContentAsString();
              }
              else if (reader.Name == "sw_change_log")
              {
                m_SW_versionDescription = reader.ReadElementContentAsString();
              }
              else if (reader.Name == "sw_change_log_" + language.ToLower())
              {
                byte[] temp_ = System.Text.Encoding.Default.GetBytes(reader.ReadElementContentAsString());
                m_SW_versionDescription_lang = System.Text.Encoding.UTF8.GetString(temp_);
              }
              else if (reader.Name == "sw_localization")
              {
                localization = true;
              }
              else if (reader.Name == "sw_map")
              {              
                // The map code becomes 'G', 'C' or 'N'. Any other text, including an empty
                // element, gives 'N', which never triggers the restart below.
                switch (reader.ReadElementContentAsString())
                {
                  case "G":
                    this.m_GE_Web = 'G';
                    break;
                  case "C":
                    this.m_GE_Web = 'C';
                    break;
                  default:
                    this.m_GE_Web = 'N';
                    break;
                }

                // A restart is offered only when the server's map mode disagrees with the saved
                // setting, such as 'C' while GE is true, and the user answers Yes.
                if ((((this.m_GE_Web == 'C') && ConfigFile.SettingsContainer.GE) || ((this.m_GE_Web == 'G') && (!ConfigFile.SettingsContainer.GE))) &&
                    (MessageBox.Show(m_localizator.GetLocalizedText("The application will be automatically restarted for the change maps.", true),
                   m_localizator.GetLocalizedText("Restart", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.Yes)
                {
                  // Both update-check threads are stopped when still running, before the
                  // application restarts.
                  if (m_updateCheckV3Thread.IsAlive)
                  {
                    m_updateCheckV3Thread.Abort();
                  }

                  if (m_updateCheckV4Thread.IsAlive)
                  {
                    m_updateCheckV4Thread.Abort();
                  }

                  // With GE off, the web map runs on the Node.js server and CefSharp. Both are
                  // shut down before the setting is flipped.
                  if (!ConfigFile.SettingsContainer.GE)
                  {
                    if(m_nodeJsProcess != null)
                      m_nodeJsProcess.killServer();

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

                  // The recent files and the flipped setting are written to disk first, because
                  // Application.Restart ends this instance.
                  m_configFile.RecentFiles = m_recentFiles;
                  m_configFile.SaveConfigFile();
                  Application.Restart();
                }
              }
              else
              {
                // Inside sw_localization, each element whose name equals a LANGUAGE member name
                // stores its integer version at that member's index, so renaming an enum member
                // stops its version from being read.
                if (localization)
                {
                  for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
                  {
                    if (reader.Name == Enum.GetName(typeof(LANGUAGE), i))
                      serverVersionLocFiles[i] = reader.ReadElementContentAsInt();
                  }
                }
              }
              break;

            case XmlNodeType.EndElement:
              if (reader.Name == "sw_localization")
              {
                localization = false;               
              }
              break;
          }
        }
      }

      ///////////////////////////////////////////////////////////////////////////// GET INFORMATION //////////////////////////////////////////////////////////////////////////
      string[] version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
      // Only major.minor.build are compared; the fourth part of the assembly version is ignored.
      string actualVersion = version[0] + "." + version[1] + "." + version[2];

      string[] serverTmpVersion = m_swVersion.Split('.');

      int globalValueServ = 0;
      int globalValueCurr = 0;

      if ((serverTmpVersion.Length >= 3) && (version.Length >= 3))
      {
        globalValueServ = new Version(Int32.Parse(serverTmpVersion[0]), Int32.Parse(serverTmpVersion[1]), Int32.Parse(serverTmpVersion[2])).CompareTo(
                          new Version(Int32.Parse(version[0]), Int32.Parse(version[1]), Int32.Parse(version[2])));
      }

      bool newVersion = false;

      // globalValueCurr stays 0, so this tests whether the server version is strictly newer.
      if (globalValueServ > globalValueCurr)
      {
        newVersion = true;
      }

      m_swDesc = string.Empty;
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
        // Relabels Yes and No for this one dialog. Unregister restores the normal captions, so the
        // pair must stay around the Show call.
        MessageBoxManager.Yes = m_localizator.GetLocalizedText("Now", true);
        MessageBoxManager.No = m_localizator.GetLocalizedText("After exit", true);
        MessageBoxManager.Register();
        DialogResult result = MessageBox.Show(m_localizator.GetLocalizedText("A newer version of BelleRio is available.", true)
                                              + " \n" + m_localizator.GetLocalizedText("Would you like to download current version?", true) + "\n\n" + m_localizator.GetLocalizedText("Your version is: ", true) +
                                              actualVersion + "\n" + m_localizator.GetLocalizedText("Current version is: ", true) + m_swVersion + "\n\n" + m_localizator.GetLocalizedText("Change Log:", true) + "\n" + m_swDesc,
                                              m_localizator.GetLocalizedText("A newer version available!", true), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        MessageBoxManager.Unregister();

        // Yes: the installer downloads in the background, and since the install-on-close flag is
        // still false, the completion handler closes the form at once.
        if (result == DialogResult.Yes)
        {
          visibleItemsFromAnotherThread();
          WebClient wc = new WebClient();
          string path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
          wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
          wc.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
          wc.DownloadFileAsync(new System.Uri("http://www.vendor.example/download/afm/install_afm_" + m_swVersion + ".exe", UriKind.Absolute), System.IO.Path.Combine(m_comAppPath, "Program.exe"));
        }
        else if (result == DialogResult.No)
        {
          // No: the flag is set before the download starts, so the completion handler leaves the
          // form open. Cancel does nothing at all.
          visibleItemsFromAnotherThread();
          this.m_installNewVersionOnClose = true;
          WebClient wc = new WebClient();
          string path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
          wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
          wc.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
          wc.DownloadFileAsync(new System.Uri("http://www.vendor.example/download/afm/install_afm_" + m_swVersion + ".exe", UriKind.Absolute), System.IO.Path.Combine(m_comAppPath, "Program.exe"));
        }
      }

      ///////////////////////////////////////////////////////////////////////////// LOCALIZATION //////////////////////////////////////////////////////////////////////////
      string destinationLoca = System.IO.Path.Combine(m_comAppPath, "Localization");
      // Holds one "language=version" line per LANGUAGE member, such as "czech=3".
      string localFileVersion = System.IO.Path.Combine(destinationLoca, "loc_version.mb");
      int[] actualVersionLocFiles = new int[Enum.GetNames(typeof(LANGUAGE)).Length];

      // With no version file, nothing is downloaded and the file is only written below with every
      // version 0. On the next run every language with a server version above 0 is fetched.
      if (System.IO.File.Exists(localFileVersion))
      {
        try
        {
          StreamReader sr = new StreamReader(localFileVersion);
          while (!sr.EndOfStream)
          {
            // Lines without exactly one '=' are ignored. A non-numeric version makes Int32.Parse
            // throw, and the method then returns without rewriting the file.
            string[] dataLocation = sr.ReadLine().Split('=');
            if (dataLocation.Length == 2)
            {
              for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
              {
                if (dataLocation[0] == Enum.GetName(typeof(LANGUAGE), i))
                  actualVersionLocFiles[i] = Int32.Parse(dataLocation[1]);
              }
            }
          }
          sr.Close();
        }
        catch (Exception)
        {
          return;
        }

        for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
        {
          // A language is fetched only when the server version is strictly higher than the local
          // one.
          if (actualVersionLocFiles[i] < serverVersionLocFiles[i])
          {
            try
            {
              // A language not installed yet has no file to back up here, nor to put back below if the
              // download fails; it is fetched all the same.
              if (System.IO.File.Exists(System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
                System.IO.File.Copy(System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb"), System.IO.Path.Combine(destinationLoca, "backup_loc.mb"));

              // The new file goes to the application folder first. The current file in
              // Localization is replaced only after the download has finished.
              client.DownloadFile(new System.Uri("http://www.vendor.example/download/afm/" + Enum.GetName(typeof(LANGUAGE), i) + ".mb", UriKind.Absolute), System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));

              if (System.IO.File.Exists(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
              {
                System.IO.File.Delete(System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                System.IO.File.Copy(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"), System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                System.IO.File.Delete(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
                System.IO.File.Delete(System.IO.Path.Combine(destinationLoca, "backup_loc.mb"));

                // The recorded version rises only after the file has been moved into place, so a
                // failed language keeps its old number and is tried again next run.
                actualVersionLocFiles[i] = serverVersionLocFiles[i];
              }
            }
            catch (Exception)
            {
              // Rollback removes the partial download and the target file, then restores the
              // backup if one was made. A language without a backup is left with no file.
              if (System.IO.File.Exists(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
              {
                System.IO.File.Delete(System.IO.Path.Combine(m_comAppPath, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
              }

              if (System.IO.File.Exists(System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb")))
              {
                System.IO.File.Delete(System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));
              }

              if (System.IO.File.Exists(System.IO.Path.Combine(destinationLoca, "backup_loc.mb")))
                System.IO.File.Copy(System.IO.Path.Combine(destinationLoca, "backup_loc.mb"), System.IO.Path.Combine(destinationLoca, Enum.GetName(typeof(LANGUAGE), i) + ".mb"));

              if (System.IO.File.Exists(System.IO.Path.Combine(destinationLoca, "backup_loc.mb")))
              {
                System.IO.File.Delete(System.IO.Path.Combine(destinationLoca, "backup_loc.mb"));
              }
            }
          }
        }
      }

      // The file is rewritten in LANGUAGE order with current values, updated or not. Write errors
      // are ignored.
      try
      {
        StreamWriter sw = new StreamWriter(localFileVersion);
        for (int i = 0; i < Enum.GetNames(typeof(LANGUAGE)).Length; i++)
        {
          sw.WriteLine(Enum.GetName(typeof(LANGUAGE), i) + "=" + actualVersionLocFiles[i].ToString());
        }
        sw.Close();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Reads the firmware version and change logs from the V3 version XML into form fields and sets
    /// m_netVersionInfoAvailable to show whether the download worked. Nothing is downloaded or
    /// shown to the user.
    /// </summary>
    private void CheckNewVersionV3Availability()
    {
      string url = "http://www.vendor.example/altis_version.xml";
      WebClient client = new WebClient();
      string content = string.Empty;

      ///////////////////////////////////////////////////    CONNECTED   /////////////////////////////////////////////////////
      try
      {
        content = Encoding.Default.GetString(client.DownloadData(url));
        m_netVersionInfoAvailable = true;
      }
      catch (Exception)
      {
        m_netVersionInfoAvailable = false;
      }

      ///////////////////////////////////////////////////   READ XML    /////////////////////////////////////////////////////
      if (m_netVersionInfoAvailable)
      {
        XmlReader reader = new XmlTextReader(new System.IO.StringReader(content)) { XmlResolver = null };
        string language = m_localizator.ActualLanguage.ToLowerInvariant();

        while (reader.Read())
        {
          XmlNodeType nType = reader.NodeType;

          if (nType == XmlNodeType.Element)
          {
            if (reader.Name == "fw_version")
            {
              m_fwVersion = reader.ReadElementContentAsString();
            }
            else if (reader.Name == "fw_change_log")
            {
              m_FW_versionDescription = reader.ReadElementContentAsString();
            }
            else if (reader.Name == "fw_change_log_" + language.ToLower())
            {
              byte[] temp_ = System.Text.Encoding.Default.GetBytes(reader.ReadElementContentAsString());
              m_FW_versionDescription_lang = System.Text.Encoding.UTF8.GetString(temp_);
            }
          }
        }
      }
    }

    /// <summary>
    /// Off the UI thread, the method wraps itself in a delegate and calls Invoke, which blocks the
    /// caller until the UI thread re-enters the method and InvokeRequired is false there.
    /// </summary>
    public void refreshWebPageFromAnotherThread()
    {
      if (this.InvokeRequired)
      {
        RefreshWebPageFromAnotherThread d = new RefreshWebPageFromAnotherThread(refreshWebPageFromAnotherThread);
        this.Invoke(d, new object[] { });
      }
      else
      {
        RefreshWebPage();
      }
    }

    /// <summary>
    /// Uses the same self-invoke pattern, so Close runs on the UI thread that owns the form.
    /// </summary>
    public void closeAppFromAnotherThread()
    {
      if (this.InvokeRequired)
      {
        CloseAppFromAnotherThread d = new CloseAppFromAnotherThread(closeAppFromAnotherThread);
        this.Invoke(d, new object[] { });
      }
      else
      {
        this.Close();
      }
    }

    /// <summary>
    /// Shows the download label, with m_swVersion, and the progress bar. It is called before
    /// DownloadFileAsync starts, so they are visible before the first progress event.
    /// </summary>
    public void visibleItemsFromAnotherThread()
    {
      if (this.InvokeRequired)
      {
        VisibleItemsFromAnotherThread d = new VisibleItemsFromAnotherThread(visibleItemsFromAnotherThread);
        this.Invoke(d, new object[] { });
      }
      else
      {
        labelInstallationDownload.Text = m_localizator.GetLocalizedText("Download version", true) + " " + m_swVersion;
        labelInstallationDownload.Visible = true;
        progressBarDownloadInstallation.Visible = true;
      }
    }

    /// <summary>
    /// Shows AdForm modally while the main form is disabled and its banner images are grey. The
    /// normal images and enabled state come back after the dialog closes or if it throws.
    /// </summary>
    public void startBrowserFromAnotherThread()
    {
      if (this.InvokeRequired)
      {
        StartBrowserFromAnotherThread d = new StartBrowserFromAnotherThread(startBrowserFromAnotherThread);
        this.Invoke(d, new object[] { });
      }
      else
      {
        AdForm formA = new AdForm(ref m_localizator, this, m_indexAd, m_widthAd, m_heigthAd);
        try
        {
          this.Enabled = false;
          pictureBoxBanner.BackgroundImage = BelleRio.Properties.Resources.afm_logo_grey;
          pictureBoxBannerRest.Image = BelleRio.Properties.Resources.afm_backg_grey;
          formA.ShowDialog();
          pictureBoxBanner.BackgroundImage = BelleRio.Properties.Resources.afm_logo;
          pictureBoxBannerRest.Image = BelleRio.Properties.Resources.afm_backg;
          this.Enabled = true;
        }
        catch (Exception)
        {
          pictureBoxBanner.BackgroundImage = BelleRio.Properties.Resources.afm_logo;
          pictureBoxBannerRest.Image = BelleRio.Properties.Resources.afm_backg;
          this.Enabled = true;
        }
      }
    }

    public void refreshItemsFromAnotherThread()
    {
      if (this.InvokeRequired)
      {
        RefreshItemsFromAnotherThread d = new RefreshItemsFromAnotherThread(refreshItemsFromAnotherThread);
        this.Invoke(d, new object[] { });
      }
      else
      {
        // Maximum is set before Value, because the ProgressBar throws when Value is outside the
        // Minimum to Maximum range.
        progressBarDownloadInstallation.Maximum = m_maxValueProgress;
        progressBarDownloadInstallation.Value = m_actualValueDownload;
        // Equal values mean the download is complete, so the label and bar are hidden. An empty
        // download, where both are 0, hides them at once.
        if (m_maxValueProgress == m_actualValueDownload)
        {
          labelInstallationDownload.Visible = false;
          progressBarDownloadInstallation.Visible = false;
        }
      }
    }

    void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
      // The cast comes before the division, so the byte counts are stored in whole hundreds. For
      // example, 1,234,567 bytes becomes 12,345.
      m_maxValueProgress = (int)e.TotalBytesToReceive / 100;
      m_actualValueDownload = (int)e.BytesReceived / 100;
      refreshItemsFromAnotherThread();
    }

    void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
      // On an error or cancellation the install-on-close flag is cleared, so a failed download is
      // never installed on exit.
      if (e.Error != null || e.Cancelled)
      {
        m_installNewVersionOnClose = false;
        MessageBox.Show(m_localizator.GetLocalizedText("Installation failed!", true), m_localizator.GetLocalizedText("Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      // A false flag means the user chose Now. The flag is set and the form closes, which leaves
      // the install to the closing code. A true flag, from choosing After exit, leaves the form
      // open.
      if (!m_installNewVersionOnClose)
      {
        try
        {
          m_installNewVersionOnClose = true;
          closeAppFromAnotherThread();
        }
        catch (Exception)
        {
          MessageBox.Show(m_localizator.GetLocalizedText("Installation failed!", true), m_localizator.GetLocalizedText("Error!", true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
    }
    #endregion

    /// <summary>
    /// ShowDialog blocks until the dialog closes. The dialog receives the saved vario filter value,
    /// the selected flight index and this form, and the graph is redrawn afterwards.
    /// </summary>
    private void varioFilterToolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_varioFilterForm = new VarioFilterSettings(ref m_localizator, ConfigFile.SettingsContainer.varioFilterValue, m_flightIndex, this);
      m_varioFilterForm.StartPosition = FormStartPosition.CenterParent;
      m_varioFilterForm.ShowDialog();

      this.UpdateGraph();
    }

    /// <summary>
    /// Same as the vario filter handler, with the saved altitude filter value.
    /// </summary>
    private void altitudeFiltertoolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_altitudeFilterForm = new AltitudeFilterSettings(ref m_localizator, ConfigFile.SettingsContainer.altitudeFilterValue, m_flightIndex, this);
      m_altitudeFilterForm.StartPosition = FormStartPosition.CenterParent;
      m_altitudeFilterForm.ShowDialog();

      this.UpdateGraph();
    }

    /// <summary>
    /// Same pattern; this dialog receives no saved filter value.
    /// </summary>
    private void altitudeCorrectiontoolStripMenuItem_Click(object sender, EventArgs e)
    {
      m_altitudeCorrectionForm = new AltitudeCorrectionSettings(ref m_localizator, m_flightIndex, this);
      m_altitudeCorrectionForm.StartPosition = FormStartPosition.CenterParent;
      m_altitudeCorrectionForm.ShowDialog();

      this.UpdateGraph();
    }

    /// <summary>
    /// Reads a raw dump file, splits it into records with m_deviceForm.SplitData at the given byte
    /// marker, and replaces the loaded flights with them. Unlike showDownloadedData, it leaves the
    /// device type and the unsaved flag unchanged.
    /// </summary>
    private void parseRawData(string path)
    {
      BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open));
      int i = 0;
      // The file length is cast to int, and the buffer is filled one byte at a time.
      int totalSize = (int)reader.BaseStream.Length;
      byte[] buffer = new byte[totalSize];
      for (; i < totalSize; i++)
      {
        buffer[i] = reader.ReadByte();
      }
      reader.Close();

      byte[] trigger = { 0x46, 0x4c, 0x41 };
      List<byte[]> data = m_deviceForm.SplitData(buffer, trigger);

      // A null result returns before m_currentRecords is cleared, so the flights already loaded
      // stay.
      if (data == null)
      {
        return;
      }

      if (m_currentRecords == null)
      {
        m_currentRecords = new ArrayList();
      }

      m_currentRecords.Clear();

      int index = 0;

      foreach (byte[] record in data)
      {
        // Records of 7 bytes or fewer are skipped without using an index, so lengths 20, 5 and 30
        // give flights 0 and 1.
        if (record.Length > 7)
        {
          FlightRecord flight = new FlightRecord(record, index, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, "");
          m_currentRecords.Add(flight);
          index++;
        }
        // Repaints the form after each record, including skipped ones.
        this.Refresh();
      }

      TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, false);

      m_isOpenedFile = true;
      // Marks the data as an opened file named "new_record.afr".
      m_actualOpenedFile = "new_record.afr";

      // Only a non-empty result switches to the graph tab and selects the first flight; with none,
      // m_flightIndex keeps its old value.
      if (m_currentRecords.Count > 0)
      {
        mainTabControlMain.SelectedTab = this.mainTabPageGraph;
        obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
        m_flightIndex = 0;
      }

      this.UpdateForm();
      this.UpdateGraph();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Returns the same ArrayList the form uses, not a copy. It is null until the first load.
    /// </summary>
    public ArrayList CurrentRecords
    {
      get { return m_currentRecords; }
    }

    /// <summary>
    /// Replaces the loaded flights with records downloaded from a device, closes the map tab if it
    /// is open, and marks the data as unsaved. deviceSettings is passed to every FlightRecord.
    /// </summary>
    public void showDownloadedData(List<byte[]> records, string deviceSettings)
    {
      // The device type and version are set before the null check, so even a null records list
      // switches the form to V3.
      m_deviceType = DeviceVersion.DEVICE.ALTIS_V3;
      m_deviceVersion = 3;

      if (records == null)
      {
        return;
      }

      if (m_currentRecords == null)
      {
        m_currentRecords = new ArrayList();
      }
      else
      {
        m_currentRecords.Clear();
      }

      // When the map tab is shown, the Node.js server is stopped in web mode (GE off) and the tab
      // and GPS menu items are hidden.
      if (mainTabControlMain.TabPages.Contains(mainTabPageGoogleEarth))
      {
        if (!ConfigFile.SettingsContainer.GE)
        {
          m_nodeJsProcess.killServer();
        }
        mainTabControlMain.TabPages.Remove(mainTabPageGoogleEarth);
        toolStripSeparator15.Visible = false;
        showFeatureGPSToolStripMenuItem.Visible = false;
      }

      int index = 0;

      foreach (byte[] record in records)
      {
        // The same 7-byte minimum and gap-free index numbering as in parseRawData.
        if (record.Length > 7)
        {
          FlightRecord flight = new FlightRecord(record, index, ConfigFile.SettingsContainer.altitudeFilterValue, ConfigFile.SettingsContainer.varioFilterValue, m_localizator, deviceSettings);
          m_currentRecords.Add(flight);
          index++;
        }
        this.Refresh();
      }

      TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, false);

      m_isOpenedFile = true;
      m_actualOpenedFile = "new_record.afr";

      if (m_currentRecords.Count > 0)
      {
        mainTabControlMain.SelectedTab = this.mainTabPageGraph;
        obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
        m_flightIndex = 0;
      }

      this.UpdateForm();
      this.UpdateGraph();
      // Set last, so the new records are flagged unsaved even when none passed the length filter.
      m_bNeedsSave = true;
    }
  }
}
