/*
 * Holds the part of the altimeter wizard form that writes the device's settings to SETTINGS.dat
 * and the pending command bits to COMMANDS.dat on the device drive, offers a firmware upgrade when
 * a newer build is listed, and handles keyboard shortcuts and the custom start-time controls. The
 * form's fields are the shared state: handlers change them and set m_changeOfParameter once the
 * form is shown, and SaveSettings packs them into a fixed byte layout and then clears that flag.
 * DriveLetter must be set before any file is read or written, because every path is built from it.
 * FW_List must be set before DownloadFirmwareReady is set on a shown form, because that setter
 * starts the firmware check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Management;
using BelleRio;
using BelleRio.Localization;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace BelleRio.Wizzard
{
    public partial class WizardAltForm : Form
    {
        /// <summary>
        /// checkFWVersion walks this list with no null check, and the first matching entry wins, so
        /// the list order decides which build is offered.
        /// </summary>
        public System.Collections.Generic.List<FW_Detail> FW_List
        {
            get { return m_FW_List; }
            set { m_FW_List = value; }
        }

        public bool DownloadFirmwareReady
        {
            // Before the form is shown the flag is only stored. Afterwards, each assignment runs
            // the firmware check again, even if the value has not changed.
            set { m_downloadFirmwareReady = value; if (m_formShown) FW_Refresh(); }
        }

        public bool IsNewVersion
        {
            // checkFWVersion only shows its upgrade prompt while this is true.
            set { m_isNewVersion = value; }
        }

        /// <summary>
        /// This is used as a plain prefix: "//SETTINGS.dat" or "//COMMANDS.dat" is appended to it,
        /// with no separator handling.
        /// </summary>
        public string DriveLetter
        {
            get { return m_driveLetter; }
            set { m_driveLetter = value; }
        }
        private void WizardAltForm_Load(object sender, EventArgs e)
        {

        }

        private void checkBoxAltitudeSwitch_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxAntiZoom_CheckedChanged(object sender, EventArgs e)
        {

        }
        #region settings

        /// <summary>
        /// Saves settings to the disk
        /// </summary>
        private void SaveSettings()
        {
            // the "SETTINGS.dat" should exist and so we can simply overwrite it.
            if (File.Exists(m_driveLetter + "//SETTINGS.dat"))
            {
                // OpenWrite opens the existing file at offset 0 without truncating it, so any
                // bytes past the 102 written here keep their old values.
                FileStream fs = File.OpenWrite(m_driveLetter + "//SETTINGS.dat");

                //first calculate the values that can be calculated

                m_COMA_COMB_Settings = m_COMB_Settings;
                // COMB goes in the high nibble and COMA in the low nibble. For example, COMB=2 and
                // COMA=3 give 0x23, which is stored as a single byte further down.
                m_COMA_COMB_Settings <<= 4;
                m_COMA_COMB_Settings |= m_COMA_Settings;


                // The buffer has 200 bytes, but only the first `iterator` bytes are written, which
                // is 102 with this layout. Because `iterator` is a byte, the layout must stay
                // below both limits.
                byte[] bytes = new byte[200];

                byte iterator = 0;

                //first word = competition options
                bytes[iterator++] = (byte)m_competitionOptions;
                // Multi-byte values are stored little-endian, low byte first. For example, a
                // switch altitude of 300 (0x012C) becomes 0x2C followed by 0x01.
                bytes[iterator++] = (byte)(m_competitionOptions >> 8);

                //second word = switch at altitude

                bytes[iterator++] = (byte)m_switchAltitude;
                bytes[iterator++] = (byte)(m_switchAltitude >> 8);

                //third word = switch Time
                bytes[iterator++] = (byte)m_switchTime;
                bytes[iterator++] = (byte)(m_switchTime >> 8);

                //4th word = logging options
                bytes[iterator++] = (byte)m_loggingOptions;
                bytes[iterator++] = (byte)(m_loggingOptions >> 8);

                //first byte is sample time
                bytes[iterator++] = (byte)m_sampleTime;

                //next one is time for measscreen switching
                bytes[iterator++] = (byte)m_measScreenBigSwitchTime;

                // trigger altitude
                bytes[iterator++] = (byte)m_triggerAltitude;
                bytes[iterator++] = (byte)(m_triggerAltitude >> 8);

                // This is a full 32-bit value in little-endian order, so it fills offsets 12 to
                // 15.
                bytes[iterator++] = (byte)m_loggedData;
                bytes[iterator++] = (byte)(m_loggedData >> 8);
                bytes[iterator++] = (byte)(m_loggedData >> 16);
                bytes[iterator++] = (byte)(m_loggedData >> 24);


                bytes[iterator++] = (byte)m_showScreen;
                // Six measurement-screen entries follow the show-screen byte, one byte each, at
                // offsets 17 to 22.
                bytes[iterator++] = (byte)m_measScreen[0]; //prvni
                bytes[iterator++] = (byte)m_measScreen[1]; //druhy
                bytes[iterator++] = (byte)m_measScreen[2]; //treti
                bytes[iterator++] = (byte)m_measScreen[3];
                bytes[iterator++] = (byte)m_measScreen[4];
                bytes[iterator++] = (byte)m_measScreen[5];

                bytes[iterator++] = (byte)m_COMA_COMB_Settings;

                // The firmware version is written high part first, at offsets 24 and 25.
                bytes[iterator++] = (byte)m_fw_version_h;
                bytes[iterator++] = (byte)m_fw_version_l;

                bytes[iterator++] = (byte)m_initScreenTimeDuration;

                //zoom off
                bytes[iterator++] = (byte)m_antiZoom;

                // The serial number takes four little-endian bytes at offsets 28 to 31.
                bytes[iterator++] = (byte)m_serialNumber;
                bytes[iterator++] = (byte)(m_serialNumber >> 8);
                bytes[iterator++] = (byte)(m_serialNumber >> 16);
                bytes[iterator++] = (byte)(m_serialNumber >> 24);

                //uschovani hodnoty cas jedne aktivity
                bytes[iterator++] = (byte)m_energyLimit;

                bytes[iterator++] = (byte)m_pwmOutDownTime;

                bytes[iterator++] = (byte)m_currentCompetition;

                //reserved - spare
                bytes[iterator++] = 0x00; //0

                //flight with altitudes
                bytes[iterator++] = (byte)m_FlightsWithAltitudes[0];
                // Each of the 16 flight entries is a 16-bit little-endian word, so this block
                // covers offsets 36 to 67.
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[0] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[1];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[1] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[2];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[2] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[3];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[3] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[4];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[4] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[5];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[5] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[6];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[6] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[7];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[7] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[8];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[8] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[9];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[9] >> 8);
                
                bytes[iterator++] = (byte)m_FlightsWithAltitudes[10];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[10] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[11];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[11] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[12];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[12] >> 8);

                // The last three entries use indices taken from named constants. Their positions
                // in the file follow this line order, whatever index each constant selects.
                bytes[iterator++] = (byte)m_FlightsWithAltitudes[C_MASK_MS_SHOW_V_IN_MAX];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[C_MASK_MS_SHOW_V_IN_MAX] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[C_MASK_MS_SHOW_V_IN_MIN];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[C_MASK_MS_SHOW_V_IN_MIN] >> 8);

                bytes[iterator++] = (byte)m_FlightsWithAltitudes[C_MASK_MS_SHOW_VIRTUAL_ALTITUDE];
                bytes[iterator++] = (byte)(m_FlightsWithAltitudes[C_MASK_MS_SHOW_VIRTUAL_ALTITUDE] >> 8);

                // Energy limit in joules and height limit are each 16-bit, at offsets 68 to 71.
                bytes[iterator++] = (byte)m_energyLimitJoule;
                bytes[iterator++] = (byte)(m_energyLimitJoule >> 8);

                bytes[iterator++] = (byte)m_heightLimit;
                bytes[iterator++] = (byte)(m_heightLimit >> 8);

                //mlink settings

                bytes[iterator] = (byte)(MlinkSettings[0] & 0x0f);
                // Two MlinkSettings values share one byte: the even index goes in the low nibble
                // and the odd index in the high nibble. For example, [0]=0x3 and [1]=0x5 give
                // 0x53. The cast to byte drops any bits shifted above bit 7.
                bytes[iterator++] |= (byte)(MlinkSettings[1] << 4);

                bytes[iterator] = (byte)(MlinkSettings[2] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[3] << 4);

                bytes[iterator] = (byte)(MlinkSettings[4] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[5] << 4);

                bytes[iterator] = (byte)(MlinkSettings[6] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[7] << 4);

                // log version
                bytes[iterator++] = (byte)m_LogVersion;
                // The log version takes four bytes, at offsets 76 to 79.
                bytes[iterator++] = (byte)(m_LogVersion >> 8);
                bytes[iterator++] = (byte)(m_LogVersion >> 16);
                bytes[iterator++] = (byte)(m_LogVersion >> C_MASK_MS_SHOW_FILTERED_PRESSURE);

                bytes[iterator] = (byte)(MlinkSettings[8] & 0x0f);
                // The second Mlink group continues the same nibble pairing for indices 8 to 11, at
                // offsets 80 and 81.
                bytes[iterator++] |= (byte)(MlinkSettings[9] << 4);

                bytes[iterator] = (byte)(MlinkSettings[10] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[11] << 4);

                bytes[iterator] = (byte)(MlinkSettings[12] & 0x0f);
                // Index 12 has no partner, so its high nibble stays zero, and this statement only
                // moves past offset 82.
                bytes[iterator++] |= 0x00;

                // Only the low byte of the custom start time is stored, at offset 83. The second
                // options word follows at offsets 84 and 85; its bit 0 is the custom start check.
                bytes[iterator++] = (byte)m_checkStartTime;
                bytes[iterator++] = (byte)m_competitionOptions2;
                bytes[iterator++] = (byte)(m_competitionOptions2 >> 8);

                // Sixteen zero bytes pad the record from offset 86, which brings the total written
                // to 102.
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;



                // The byte-by-byte loop writes exactly `iterator` bytes, not the whole buffer.
                for (int i = 0; i < iterator; i++)
                {
                    fs.WriteByte(bytes[i]);
                }

                // The file is closed before the message box so that the data is flushed to the
                // device first.
                fs.Close();
                MessageBox.Show(m_loc.GetLocalizedText("Settings are successfully saved!", true), m_loc.GetLocalizedText("Settings saved!", true));


                // Clearing this marks the current settings as saved.
                m_changeOfParameter = false;
            }
            else
            {
                // SaveSettings never creates SETTINGS.dat. When the file is missing, nothing is
                // written and the change flag stays set.
                MessageBox.Show(m_loc.GetLocalizedText("The destination drive does not exist!", true), m_loc.GetLocalizedText("Error!", true));
            }
        }
        #endregion


        #region send commands
        /// <summary>
        /// Load commands on the basis of the file that should be stored in the flights manager directory
        /// </summary>
        private int LoadCommands()
        {
            string fileName = m_driveLetter + "//COMMANDS.dat";
            try
            {
                if (File.Exists(fileName))
                {
                    // The reader expects three little-endian Int32 values. A file shorter than 12
                    // bytes throws, and the catch below turns that into 0.
                    BinaryReader binReader = new BinaryReader(File.Open(fileName, FileMode.Open));

                    int command1 = binReader.ReadInt32();
                    int command2 = binReader.ReadInt32();
                    int command3 = binReader.ReadInt32();
                    binReader.Close();

                    // The value is accepted only when the first two numbers match and the third is
                    // their double. For example, 5, 5, 10 returns 5, while 5, 5, 9 returns 0.
                    if ((command1 == command2) && ((2 * command1) == command3))
                    {
                        return command1;
                    }
                    // 0 is the only result for a missing, unreadable or inconsistent file, so
                    // callers cannot tell these cases from "no command".
                    return 0x0000;
                }
                return 0x0000;
            }
            catch (Exception)
            {
                return 0x0000;
            }
        }

        /// <summary>
        /// Saves commands as .dat file in the FM directory
        /// </summary>
        private bool SaveCommands(int command)
        {
            try
            {
                // The new bits are merged with whatever is already pending. For example, a stored
                // 0x02 plus a new 0x04 is saved as 0x06.
                int loadedCommand = LoadCommands();
                command |= loadedCommand;
                if (File.Exists(m_driveLetter + "//COMMANDS.dat"))
                {
                    // The old file is deleted and recreated, so no stale bytes from it remain.
                    File.Delete(m_driveLetter + "//COMMANDS.dat");
                }
                FileStream fs = File.Create(m_driveLetter + "//COMMANDS.dat");

                // The whole 0x1000-byte buffer is written, so the file is always 4096 bytes: the
                // three values LoadCommands checks, followed by zeros.
                byte[] bytes = new byte[0x1000];

                int iterator = 0;

                // Only the low byte of each value is written, and the upper three bytes of each
                // Int32 are zero. This gives the same command, command, double-command layout that
                // LoadCommands validates.
                bytes[iterator++] = (byte)command;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;


                bytes[iterator++] = (byte)command;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;

                bytes[iterator++] = (byte)(2 * command);
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;


                for (int i = 0; i < 0x1000; i++)
                {
                    fs.WriteByte(bytes[i]);
                }

                fs.Close();

                return true;
            }
            catch
            {
                // Any failure, including file access errors, is reported only as false.
                return false;
            }
        }
        #endregion

        private void groupBoxGeneralDeviceInfo_Enter(object sender, EventArgs e)
        {

        }

        private void tabLogSet_Click(object sender, EventArgs e)
        {

        }

        private void groupBoxGeneralLoggingSettings_Enter(object sender, EventArgs e)
        {

        }

        #region firnmware upgrade handling

        void checkFWVersion()
        {
            // The device's version text is wrapped in an FW_Detail so that its Group and
            // Version_Double can be compared with each listed build.
            FW_Detail loadedFW = new FW_Detail();
            FW_Detail fwToOfferUpgrade = null;
            loadedFW.Version_Text = m_fwVersion;

            // The loop stops at the first match, so earlier list entries take priority over later
            // ones.
            foreach (FW_Detail fwOD in m_FW_List)
            {
                // pro zarizeni verze 4,5 a 8
                // u zarizeni bez ID se nyni jen kontroluje, zda je novejsi fw nez na zarizeni
                if (fwOD.Group >= 4)
                {
                    // A group-5 entry seen while the device reports exactly 5.7 (compared as a
                    // double) ends the search with nothing offered.
                    if ((fwOD.Group == 5) && (loadedFW.Version_Double == 5.7))
                    {
                        break;
                    }
                    // Entries of group 4 or above are only compared against a device in the same
                    // group.
                    if (fwOD.Group != loadedFW.Group)
                    {
                        continue;
                    }
                    if (fwOD.Version_Double > loadedFW.Version_Double)
                    {
                        fwToOfferUpgrade = fwOD;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    // An entry below group 4 is offered whenever its version is higher, whatever
                    // the device's group is.
                    if (fwOD.Version_Double > loadedFW.Version_Double)
                    {
                        fwToOfferUpgrade = fwOD;
                        break;
                    }
                }
            }

            // pokud existuje novejsi verze, nez u aktualniho FW - zobraz hlasku
            if ((fwToOfferUpgrade != null) && m_isNewVersion)
            {
                // Both answers set m_newFirmwareCheckByUser. Yes also triggers the upgrade
                // button's own Click handler.
                MessageBox.Show(m_loc.GetLocalizedText("A newer version of firmware is available!", true) + "\n" + fwToOfferUpgrade.Description, m_loc.GetLocalizedText("A newer version available!", true));
                DialogResult dialogResult = MessageBox.Show(m_loc.GetLocalizedText("Do you want to upgrade firmware now?", true), m_loc.GetLocalizedText("Firmware upgrade!", true), MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    buttonUpgradeFirmware.PerformClick();
                    m_newFirmwareCheckByUser = true;
                }
                if (dialogResult == DialogResult.No)
                {
                    m_newFirmwareCheckByUser = true;
                }
            }
        }


        private void FW_Refresh()
        {
            // This only forwards to checkFWVersion.
            checkFWVersion();
        }



        #endregion

        private void WizardAltForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. Ctrl+D and Ctrl+E click the download and erase buttons, so
            // those buttons' own handlers and checks run.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.D && e.Control)
            {
                buttonDownloadData.PerformClick();
            }
            if (e.Control && e.KeyCode == Keys.E)
            {
                buttonEraseData.PerformClick();
            }
        }

        private void numericUpDownCustomStartTime_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is cast to short, which drops any fractional part, and
            // SetCompetitionType is then run again with the new value.
            m_checkStartTime = (short)numericUpDownCustomStartTime.Value;
            SetCompetitionType();
            // While the form is still being filled in before it is shown, value changes are not
            // counted as unsaved edits.
            if (this.m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownCustomStartTime_EnabledChanged(object sender, EventArgs e)
        {
            // The label is enabled or disabled together with the numeric control, which follows
            // the checkbox below.
            labelCustomTimeCheck.Enabled = numericUpDownCustomStartTime.Enabled;
        }

        private void checkBoxCustomStartCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCustomStartCheck.Checked == true)
            {
                // Bit 0 of the second options word mirrors the checkbox, and clearing it leaves
                // the other bits unchanged.
                m_competitionOptions2 |= 0x1;
                numericUpDownCustomStartTime.Enabled = true;
            }
            else
            {
                m_competitionOptions2 &= ~0x1;
                numericUpDownCustomStartTime.Enabled = false;
            }
            SetCompetitionType();
            if (this.m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // This is the standard designer disposal: components created by the designer are
            // released only when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
