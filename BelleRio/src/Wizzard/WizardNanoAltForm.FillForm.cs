#region

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BelleRio.Localization;

#endregion

namespace BelleRio.Wizzard
{
    public partial class WizardNanoAltForm : Form
    {
        /// <summary>
        /// FillForm decodes the settings either through Parser from SETTINGS.dat on the device
        /// drive or from the raw m_settingBytes in viewer mode, then populates every control. Bad
        /// values do not stop it: they get fallbacks, set NotCorrectSettings, and a single warning
        /// is shown at the end.
        /// </summary>
        private void FillForm()
        {
            buttonBack.Visible = (tabControlWizzard.SelectedIndex == 0 ? false : true);
            buttonNext.Visible = (tabControlWizzard.SelectedIndex == 4 ? false : true);

            // These blocks only disable controls. Nothing here re-enables a control whose checkbox
            // is checked.
            if (checkBoxAltitudeSwitch.Checked == false)
            {
                numericUpDownAltSwitch.Enabled = false;
                checkBoxAntiZoom.Enabled = false;
            }
            if (checkbox_height_limit.Checked == false)
            {
                numericUpDownHeightLimit.Enabled = false;
            }
            if (checkBoxTimeSwitch.Checked == false)
            {
                numericUpDownTimeSwitch.Enabled = false;
            }
            // This must come after the altitude-switch block, because that block can disable the
            // anti-zoom checkbox, and a disabled checkbox also disables its value.
            if ((checkBoxAntiZoom.Checked == false) || (checkBoxAntiZoom.Enabled == false))
            {
                numericUpDownAntiZoom.Enabled = false;
            }
            if (checkBoxEnergySwitch.Checked == false)
            {
                numericUpDownEnergySwitch.Enabled = false;
                numericUpDownEnergySwitchJoule.Enabled = false;
                radioButton1.Enabled = false;
                radioButton2.Enabled = false;
            }
            if (checkBoxPwmOutDownTime.Checked == false)
            {
                numericUpDownPwmOutDownTime.Enabled = false;
            }
            if (!checkBoxCustomStartCheck.Checked)
            {
                numericUpDownCustomStartTime.Enabled = false;
            }
            // Ranges must be set before any Value is assigned. A Value outside Minimum..Maximum
            // throws ArgumentOutOfRangeException, which the catch blocks below turn into a
            // fallback value plus NotCorrectSettings. 32767 is the largest signed 16-bit value.
            // 2.55, 25.5 and 2550 are a byte of 255 after the /100, /10 and *10 scalings used
            // further down.
            numericUpDownTrigAlt.Maximum = 32767;
            numericUpDownTrigAlt.Minimum = 0;
            numericUpDownAltSwitch.Maximum = 32767;
            numericUpDownAltSwitch.Minimum = 0;
            numericUpDownAntiZoom.Maximum = ((decimal)2.55);
            numericUpDownAntiZoom.Minimum = ((decimal)0);
            numericUpDownTimeSwitch.Maximum = 32767;
            numericUpDownTimeSwitch.Minimum = 0;
            numericUpDownEnergySwitchJoule.Maximum = 65535;
            numericUpDownEnergySwitchJoule.Minimum = 0;
            numericUpDownEnergySwitch.Maximum = 2550;
            numericUpDownEnergySwitch.Minimum = 0;
            numericUpDownPwmOutDownTime.Maximum = ((decimal)25.5);
            numericUpDownPwmOutDownTime.Minimum = 0;
            numericUpDownSampleTime.Maximum = ((decimal)25.5);
            // The minimum of 0.1 matches a raw sample time of 1, the lowest value the clamp
            // further down allows.
            numericUpDownSampleTime.Minimum = ((decimal)0.1);
            numericUpDownSettingsScreenDuration.Maximum = 255;
            numericUpDownSettingsScreenDuration.Minimum = 0;
            numericUpDownCustomStartTime.Minimum = 0;
            numericUpDownCustomStartTime.Maximum = 250;
            numericUpDownCustomStartTime.Increment = ((decimal)1);

            try
            {
                if (m_viewer == false)
                {
                    m_parser = new Parser(m_driveLetter + "//SETTINGS.dat", true);
                    m_competitionOptions = m_parser.CompetitionOptions;
                    m_switchAltitude = m_parser.SwitchAltitude;
                    m_switchTime = m_parser.SwitchTime;
                    m_loggingOptions = m_parser.LoggingOptions;
                    m_sampleTime = m_parser.SampleTime;
                    m_triggerAltitude = m_parser.TriggerAltitude;
                    m_loggedData = m_parser.LoggedData;
                    m_fontSizeScreen = m_parser.FontSizeScreen;
                    m_currentCompetition = m_parser.MeasScreen[0];
                    m_pwmOutDownTime = m_parser.MeasScreen[1];
                    m_energyLimit = m_parser.MeasScreen[2];
                    m_showScreen = m_parser.MeasScreen[5];
                    m_COM_Settings = m_parser.COMSettings;
                    m_fw_version_h = m_parser.FW_Version_High;
                    m_fw_version_l = m_parser.FW_Version_Low;
                    m_initScreenTimeDuration = m_parser.InitScreenTimeDuration;
                    // The version is "high.low", so 5 and 12 give "5.12". Only its first character
                    // drives the firmware checks below.
                    m_fwVersion = m_fw_version_h.ToString() + "." + m_fw_version_l.ToString();
                    m_antiZoom = m_parser.AntiZoom;
                    m_serialNumber = m_parser.SerialNumberFromSettings;

                    // COMPETITION AND LOGGING
                    m_FlightsWithAltitudes[0] = m_parser.NumberOfFlights;
                    m_FlightsWithAltitudes[1] = m_parser.SwitchAltitude1;
                    m_FlightsWithAltitudes[2] = m_parser.SwitchAltitude2;
                    m_FlightsWithAltitudes[3] = m_parser.SwitchAltitude3;
                    m_FlightsWithAltitudes[4] = m_parser.SwitchAltitude4;
                    m_FlightsWithAltitudes[5] = m_parser.SwitchAltitude5;
                    m_FlightsWithAltitudes[6] = m_parser.SwitchAltitude6;
                    m_FlightsWithAltitudes[7] = m_parser.SwitchAltitude7;
                    m_FlightsWithAltitudes[8] = m_parser.SwitchAltitude8;
                    m_FlightsWithAltitudes[9] = m_parser.SwitchAltitude9;
                    m_FlightsWithAltitudes[10] = m_parser.SwitchAltitude10;
                    m_FlightsWithAltitudes[11] = m_parser.SwitchAltitude11;
                    m_FlightsWithAltitudes[12] = m_parser.SwitchAltitude12;
                    m_FlightsWithAltitudes[13] = m_parser.SwitchAltitude13;
                    m_FlightsWithAltitudes[14] = m_parser.SwitchAltitude14;
                    m_FlightsWithAltitudes[15] = m_parser.SwitchAltitude15;
                    m_energyLimitJoule = m_parser.EnergyLimitJoule;
                    m_heightLimit = m_parser.HeightLimit;
                    m_LogVersion = m_parser.logVer;
                    MlinkSettings = m_parser.MlinkSetParser;
                    m_zoomTimeWindow = m_parser.ZoomTimeWindow;
                    m_competitionOptions2 = m_parser.CompetitionOptions2;

                }
                else
                {
                    // Multi-byte fields are little-endian: the byte at the higher offset is
                    // shifted up. For example, 0x12 at 0x01 and 0x34 at 0x00 give 0x1234. The same
                    // pattern repeats for every field below.
                    m_competitionOptions = m_settingBytes[0x01];
                    m_competitionOptions <<= 8;
                    m_competitionOptions |= m_settingBytes[0x00];
                    m_switchAltitude = m_settingBytes[0x03];
                    m_switchAltitude <<= 8;
                    m_switchAltitude |= m_settingBytes[0x02];
                    m_switchTime = m_settingBytes[0x05];
                    m_switchTime <<= 8;
                    m_switchTime |= m_settingBytes[0x04];
                    m_loggingOptions = m_settingBytes[0x07];
                    m_loggingOptions <<= 8;
                    m_loggingOptions |= m_settingBytes[0x06];
                    m_sampleTime = m_settingBytes[0x08];
                    m_triggerAltitude = m_settingBytes[0x0B];
                    m_triggerAltitude <<= 8;
                    m_triggerAltitude |= m_settingBytes[0x0A];
                    // Four bytes are packed here, with the byte at 0x0C in the lowest position.
                    // The bit tests below reach only up to 256, so only the two lowest bytes
                    // affect the checkboxes.
                    m_loggedData = m_settingBytes[C_MASK_MS_SHOW_VIRTUAL_ALTITUDE];
                    m_loggedData <<= 8;
                    m_loggedData |= m_settingBytes[C_MASK_MS_SHOW_V_IN_MIN];
                    m_loggedData <<= 8;
                    m_loggedData |= m_settingBytes[C_MASK_MS_SHOW_V_IN_MAX];
                    m_loggedData <<= 8;
                    m_loggedData |= m_settingBytes[0x0c];
                    m_fontSizeScreen = m_settingBytes[0x10];
                    m_currentCompetition = m_settingBytes[C_MASK_MS_SHOW_PWS_VOLTAGE];
                    m_pwmOutDownTime = m_settingBytes[C_MASK_MS_SHOW_PWS_CURRENT];
                    m_energyLimit = m_settingBytes[C_MASK_MS_SHOW_PWS_POWER];
                    m_showScreen = m_settingBytes[0x16];
                    m_COM_Settings = m_settingBytes[0x17];
                    m_fw_version_h = m_settingBytes[0x18];
                    m_fw_version_l = m_settingBytes[0x19];
                    m_initScreenTimeDuration = m_settingBytes[0x1A];
                    m_antiZoom = m_settingBytes[0x1B];
                    // The serial number is 32 bits from 0x1C..0x1F, with 0x1F as the most
                    // significant byte.
                    m_serialNumber = m_settingBytes[0x1F];
                    m_serialNumber <<= 8;
                    m_serialNumber |= m_settingBytes[0x1E];
                    m_serialNumber <<= 8;
                    m_serialNumber |= m_settingBytes[0x1D];
                    m_serialNumber <<= 8;
                    m_serialNumber |= m_settingBytes[0x1C];
                    // The flight, limit and link blocks are decoded only for arrays of exactly 68,
                    // 80 or 100 bytes. Any other length leaves those fields at the values they
                    // already held.
                    if ((m_settingBytes.Length == 80) | (m_settingBytes.Length == 68) | (m_settingBytes.Length == 100))
                    {
                        m_dummyPWS |= m_settingBytes[0x23];
                        m_dummyPWS <<= 8;
                        m_dummyPWS |= m_settingBytes[0x22];
                        m_dummyPWS <<= 8;
                        m_dummyPWS |= m_settingBytes[0x21];
                        m_dummyPWS <<= 8;
                        m_dummyPWS |= m_settingBytes[0x20];
                        m_dummyPWS <<= 8;
                        // COMPETITION AND LOGGING
                        m_FlightsWithAltitudes[0] = m_settingBytes[0x25];
                        m_FlightsWithAltitudes[0] <<= 8;
                        m_FlightsWithAltitudes[0] |= m_settingBytes[0x24];
                        m_FlightsWithAltitudes[1] = m_settingBytes[0x27];
                        m_FlightsWithAltitudes[1] <<= 8;
                        m_FlightsWithAltitudes[1] |= m_settingBytes[0x26];
                        m_FlightsWithAltitudes[2] = m_settingBytes[0x29];
                        m_FlightsWithAltitudes[2] <<= 8;
                        m_FlightsWithAltitudes[2] |= m_settingBytes[0x28];
                        m_FlightsWithAltitudes[3] = m_settingBytes[0x2B];
                        m_FlightsWithAltitudes[3] <<= 8;
                        m_FlightsWithAltitudes[3] |= m_settingBytes[0x2A];
                        m_FlightsWithAltitudes[4] = m_settingBytes[0x2D];
                        m_FlightsWithAltitudes[4] <<= 8;
                        m_FlightsWithAltitudes[4] |= m_settingBytes[0x2C];
                        m_FlightsWithAltitudes[5] = m_settingBytes[0x2F];
                        m_FlightsWithAltitudes[5] <<= 8;
                        m_FlightsWithAltitudes[5] |= m_settingBytes[0x2E];
                        m_FlightsWithAltitudes[6] = m_settingBytes[0x31];
                        m_FlightsWithAltitudes[6] <<= 8;
                        m_FlightsWithAltitudes[6] |= m_settingBytes[0x30];
                        m_FlightsWithAltitudes[7] = m_settingBytes[0x33];
                        m_FlightsWithAltitudes[7] <<= 8;
                        m_FlightsWithAltitudes[7] |= m_settingBytes[0x32];
                        m_FlightsWithAltitudes[8] = m_settingBytes[0x35];
                        m_FlightsWithAltitudes[8] <<= 8;
                        m_FlightsWithAltitudes[8] |= m_settingBytes[0x34];
                        m_FlightsWithAltitudes[9] = m_settingBytes[0x37];
                        m_FlightsWithAltitudes[9] <<= 8;
                        m_FlightsWithAltitudes[9] |= m_settingBytes[0x36];
                        m_FlightsWithAltitudes[10] = m_settingBytes[0x39];
                        m_FlightsWithAltitudes[10] <<= 8;
                        m_FlightsWithAltitudes[10] |= m_settingBytes[0x38];
                        m_FlightsWithAltitudes[11] = m_settingBytes[0x3B];
                        m_FlightsWithAltitudes[11] <<= 8;
                        m_FlightsWithAltitudes[11] |= m_settingBytes[0x3A];
                        m_FlightsWithAltitudes[12] = m_settingBytes[0x3D];
                        m_FlightsWithAltitudes[12] <<= 8;
                        m_FlightsWithAltitudes[12] |= m_settingBytes[0x3C];
                        m_FlightsWithAltitudes[13] = m_settingBytes[0x3F];
                        m_FlightsWithAltitudes[13] <<= 8;
                        m_FlightsWithAltitudes[13] |= m_settingBytes[0x3E];
                        m_FlightsWithAltitudes[14] = m_settingBytes[0x41];
                        m_FlightsWithAltitudes[14] <<= 8;
                        m_FlightsWithAltitudes[14] |= m_settingBytes[0x40];
                        m_FlightsWithAltitudes[15] = m_settingBytes[0x43];
                        m_FlightsWithAltitudes[15] <<= 8;
                        m_FlightsWithAltitudes[15] |= m_settingBytes[0x42];

                        // Offsets 0x44..0x4F exist only in 80- and 100-byte arrays. A 68-byte
                        // array stops at 0x43.
                        if (m_settingBytes.Length >= 80)
                        {

                            m_energyLimitJoule = m_settingBytes[0x45];
                            m_energyLimitJoule <<= 8;
                            m_energyLimitJoule |= m_settingBytes[0x44];
                            m_heightLimit = m_settingBytes[0x47];
                            m_heightLimit <<= 8;
                            m_heightLimit |= m_settingBytes[0x46];
                            m_linkSettings |= m_settingBytes[0x4B];
                            m_linkSettings <<= 8;
                            m_linkSettings |= m_settingBytes[0x4A];
                            m_linkSettings <<= 8;
                            m_linkSettings |= m_settingBytes[0x49];
                            m_linkSettings <<= 8;
                            m_linkSettings |= m_settingBytes[0x48];
                            m_LogVersion |= m_settingBytes[0x4F];
                            m_LogVersion <<= 8;
                            m_LogVersion |= m_settingBytes[0x4E];
                            m_LogVersion <<= 8;
                            m_LogVersion |= m_settingBytes[0x4D];
                            m_LogVersion <<= 8;
                            m_LogVersion |= m_settingBytes[0x4C];

                        }
                        // Offsets 0x50..0x55 are read only from 100-byte arrays.
                        if (m_settingBytes.Length >= 100)
                        {
                            m_linkSettings2 |= m_settingBytes[0x52];
                            m_linkSettings2 <<= 8;
                            m_linkSettings2 |= m_settingBytes[0x51];
                            m_linkSettings2 <<= 8;
                            m_linkSettings2 |= m_settingBytes[0x50];
                            m_zoomTimeWindow = m_settingBytes[0x53];
                            m_competitionOptions2 = m_settingBytes[0x55];
                            m_competitionOptions2 <<= 8;
                            m_competitionOptions2 |= m_settingBytes[0x54];

                        }
                    }
                    // The version string is built in viewer mode too, because the firmware checks
                    // below read it in both modes.
                    m_fwVersion = m_fw_version_h.ToString() + "." + m_fw_version_l.ToString();
                }
            }
            catch (Exception ex)
            {
                // A read failure is reported, and filling continues with whatever fields were
                // decoded before the exception.
                MessageBox.Show(m_loc.GetLocalizedText("Problem with settings reading!", true) + "\n" + ex.Message, m_loc.GetLocalizedText("Error!", true));
            }
            try
            {
                if (m_viewer == false)
                {
                    m_compFile = new CompetitionFile(m_driveLetter + "//COMPETIT.DEF");
                    m_competitions = m_compFile.Competitions;
                    if (m_competitions.Count == 0)
                    {
                        setDefaultCompetitions();
                        // remove and check the drive
                        File.Delete(m_driveLetter + "//COMPETIT.DEF");
                        // The list being empty leads to defaults, deletion of the definition file,
                        // and a chkdsk run with /f /r on the device drive. WaitForExit means this
                        // method does not return until chkdsk finishes, and NotCorrectSettings
                        // triggers the warning at the end.
                        string x = m_driveLetter + " /f /r";
                        var p = new Process();
                        var info = new ProcessStartInfo();
                        info.WindowStyle = ProcessWindowStyle.Hidden;
                        info.FileName = "chkdsk.exe";
                        info.Arguments = x;
                        p.StartInfo = info;
                        p.Start();
                        p.WaitForExit();
                        NotCorrectSettings = true;
                    }
                }
                else
                {
                    setInfoCompetitions();
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading competitions falls back to the defaults. Unlike the
                // other fallbacks, this one does not set NotCorrectSettings.
                setDefaultCompetitions();
            }
            // comp and com settings
            if (m_fwVersion != null)
                if ((m_fwVersion[0] == '5') || (m_fwVersion[0] == '6') || (m_fwVersion[0] == '7') || (m_fwVersion[0] == '8'))
                {
                    // Only the first character of the version string is tested. Leading 5 to 8
                    // selects competition firmware and disables the whole COM tab. A version such
                    // as "10.2" starts with '1' and falls through to the normal branch. When
                    // m_fwVersion is null, neither flag is changed here.
                    m_competitionFW = true;
                    m_competitionFW_ERES = false;
                    tabComSet.Enabled = false;
                }
                else
                {
                    // Firmware starting with '4' selects the ERES mode. In this mode only
                    // numericUpDownAltSwitch stays enabled among the COM tab's page controls.
                    if (m_fwVersion[0] == '4')
                    {
                        m_competitionFW = false;
                        m_competitionFW_ERES = true;
                        // This walks the tab pages and then only their direct children. Controls
                        // nested inside containers on a page are not visited.
                        foreach (Control tabpage in tabComSet.Controls)
                        {
                            foreach (Control control in tabpage.Controls)
                            {
                                if (control.Name == "numericUpDownAltSwitch")
                                {
                                    control.Enabled = true;

                                }
                                else
                                {
                                    control.Enabled = false;
                                }

                            }
                        }
                    }
                    else
                    {
                        // For all other firmware the COM tab and the screen combo are enabled
                        // again. Both may have been disabled by an earlier call.
                        m_competitionFW = false;
                        m_competitionFW_ERES = false;
                        tabComSet.Enabled = true;
                        comboBoxScreen.Enabled = true;
                    }

                }
            // The lists are cleared before filling so that calling FillForm again does not
            // duplicate entries.
            comboBoxCompetition.Items.Clear();
            comboBoxCOM.Items.Clear();
            comboBoxTrigType.Items.Clear();
            comboBoxScreen.Items.Clear();
            try
            {
                // The combo entries follow the order of m_competitions, so m_currentCompetition is
                // used directly as an index into them.
                foreach (Competition temp in m_competitions)
                {
                    comboBoxCompetition.Items.Add(m_loc.GetLocalizedText(temp.name, true));
                }
            }
            catch (Exception ex)
            {
                NotCorrectSettings = true;
            }
            try
            {
                // The COM choices depend on the firmware flags set just above, so this fill has to
                // stay after the version check.
                foreach (var temp in Enum.GetValues(m_competitionFW || m_competitionFW_ERES ? typeof(COM_SETTINGS_A_COMP) : typeof(COM_SETTINGS_A_NORM)))
                {
                    comboBoxCOM.Items.Add(m_loc.GetLocalizedText(temp.ToString(), true));
                }
            }
            catch (Exception ex)
            {
                NotCorrectSettings = true;
            }

            try
            {
                // The order of TRIGGER_TYPE sets the combo indices 0, 1 and 2 that are chosen from
                // the logging options further down.
                foreach (var temp in Enum.GetValues(typeof(TRIGGER_TYPE)))
                {
                    comboBoxTrigType.Items.Add(m_loc.GetLocalizedText(temp.ToString(), true));
                }
            }
            catch (Exception ex)
            {
                NotCorrectSettings = true;
            }
            try
            {
                foreach (var temp in Enum.GetValues(typeof(SCREEN_TYPE)))
                {
                    comboBoxScreen.Items.Add(m_loc.GetLocalizedText(temp.ToString(), true));
                }
            }
            catch (Exception ex)
            {
                NotCorrectSettings = true;
            }

            // Bit map of m_loggedData: 0x01 altitude, 0x02 temperature, 0x04 throttle in, 0x08
            // on-board voltage, 0x10 throttle out, 32 PWS voltage, 64 PWS current, 128 PWS power,
            // 256 PWS energy.
            if ((m_loggedData & 0x2) != 0)
            {
                checkBoxLogTemp.Checked = true;
            }
            else
            {
                checkBoxLogTemp.Checked = false;
            }
            if ((m_loggedData & 0x4) != 0)
            {
                checkBoxLogThrottleIn.Checked = true;


            }
            else
            {
                checkBoxLogThrottleIn.Checked = false;

            }
            if ((m_loggedData & 0x10) != 0)
            {
                checkBoxLogThrottleOut.Checked = true;


            }
            else
            {
                checkBoxLogThrottleOut.Checked = false;

            }

            if ((m_loggedData & 0x01) != 0)
            {
                checkBoxLogAltitude.Checked = true;

            }
            else
            {
                checkBoxLogAltitude.Checked = false;

            }
            if ((m_loggedData & 0x8) != 0)
            {
                checkBoxLogOnBoardVolt.Checked = true;

            }
            else
            {
                checkBoxLogOnBoardVolt.Checked = false;

            }
            if ((m_loggedData & 32) != 0)
            {
                checkBoxLogPwsVoltage.Checked = true;

            }
            else
            {
                checkBoxLogPwsVoltage.Checked = false;

            }
            if ((m_loggedData & 64) != 0)
            {
                checkBoxLogPwsCurrent.Checked = true;

            }
            else
            {
                checkBoxLogPwsCurrent.Checked = false;

            }
            if ((m_loggedData & 128) != 0)
            {
                checkBoxLogPwsPower.Checked = true;

            }
            else
            {
                checkBoxLogPwsPower.Checked = false;

            }
            if ((m_loggedData & 256) != 0)
            {
                checkBoxlogPwsEnergy.Checked = true;

            }
            else
            {
                checkBoxlogPwsEnergy.Checked = false;

            }
            // In m_loggingOptions, bit 0x08 is the overwrite flag. Bits 0x01, 0x02 and 0x04 select
            // the trigger type further down.
            if ((m_loggingOptions & 0x8) != 0)
            {
                checkBoxOverwriteData.Checked = true;

            }
            else
            {
                checkBoxOverwriteData.Checked = false;

            }
            try
            {
                // The value is assigned before the ERES range of 0..200 with steps of 50 is
                // applied. The range is therefore not in force when the stored value is first
                // checked against Maximum.
                numericUpDownAltSwitch.Value = m_switchAltitude;
                if (m_competitionFW_ERES)
                {
                    numericUpDownAltSwitch.Maximum = 200;
                    numericUpDownAltSwitch.Minimum = 0;
                    numericUpDownAltSwitch.Increment = 50;
                }
            }
            catch (Exception ex)
            {
                // The fallback of 1 lies inside every range set above, so the catch blocks
                // themselves cannot throw.
                numericUpDownAltSwitch.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownAltSwitch.Maximum == numericUpDownAltSwitch.Value)
            {
                // Stepping down and back up (or up and back down) changes Value and then restores
                // it, so the control redraws. At Maximum the down step has to come first, because
                // an up step there would be clamped and the value would not change.
                numericUpDownAltSwitch.DownButton();
                numericUpDownAltSwitch.UpButton();
            }
            else
            {

                numericUpDownAltSwitch.UpButton();
                numericUpDownAltSwitch.DownButton();
            }

            try
            {
                numericUpDownCustomStartTime.Value = m_zoomTimeWindow;
            }
            catch (Exception ex)
            {
                numericUpDownCustomStartTime.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownCustomStartTime.Maximum == numericUpDownCustomStartTime.Value)
            {
                numericUpDownCustomStartTime.DownButton();
                numericUpDownCustomStartTime.UpButton();
            }
            else
            {

                numericUpDownCustomStartTime.UpButton();
                numericUpDownCustomStartTime.DownButton();
            }
            try
            {
                numericUpDownTimeSwitch.Value = m_switchTime;
            }
            catch (Exception ex)
            {
                numericUpDownTimeSwitch.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownTimeSwitch.Maximum == numericUpDownTimeSwitch.Value)
            {
                numericUpDownTimeSwitch.DownButton();
                numericUpDownTimeSwitch.UpButton();
            }
            else
            {

                numericUpDownTimeSwitch.UpButton();
                numericUpDownTimeSwitch.DownButton();
            }

            try
            {
                numericUpDownEnergySwitchJoule.Value = m_energyLimitJoule;
            }
            catch (Exception ex)
            {
                numericUpDownEnergySwitchJoule.Value = 1;
                NotCorrectSettings = true;
            }

            try
            {
                // The stored energy limit is in units of 10. A raw 25 shows as 250, and a raw 255
                // shows as 2550, which is exactly Maximum.
                numericUpDownEnergySwitch.Value = m_energyLimit * 10;
            }
            catch (Exception ex)
            {
                // The fallback of 10 corresponds to a raw value of 1, the same fallback used by
                // the other controls.
                numericUpDownEnergySwitch.Value = 10;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownEnergySwitch.Maximum == numericUpDownEnergySwitch.Value)
            {
                numericUpDownEnergySwitch.DownButton();
                numericUpDownEnergySwitch.UpButton();
            }
            else
            {

                numericUpDownEnergySwitch.UpButton();
                numericUpDownEnergySwitch.DownButton();
            }
            try
            {
                numericUpDownTrigAlt.Value = m_triggerAltitude;
            }
            catch (Exception ex)
            {
                numericUpDownTrigAlt.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownTrigAlt.Maximum == numericUpDownTrigAlt.Value)
            {
                numericUpDownTrigAlt.DownButton();
                numericUpDownTrigAlt.UpButton();
            }
            else
            {

                numericUpDownTrigAlt.UpButton();
                numericUpDownTrigAlt.DownButton();
            }
            // Raw values outside 1..255 are reset to 1, so the division below always stays within
            // 0.1..25.5. That is why this assignment has no try block. For example, a raw 5 shows
            // as 0.5.
            if ((m_sampleTime < 1) || (m_sampleTime > 255))
            {
                m_sampleTime = 1;
            }

            numericUpDownSampleTime.Value = ((decimal)m_sampleTime) / 10;
            // for updating scrollbar
            if (numericUpDownSampleTime.Maximum == numericUpDownSampleTime.Value)
            {
                numericUpDownSampleTime.DownButton();
                numericUpDownSampleTime.UpButton();
            }
            else
            {

                numericUpDownSampleTime.UpButton();
                numericUpDownSampleTime.DownButton();
            }

            try
            {
                // Anti-zoom is stored in hundredths: a raw 150 shows as 1.50. The fallback of 1
                // therefore equals a raw 100.
                numericUpDownAntiZoom.Value = ((decimal)m_antiZoom) / 100;
            }
            catch (Exception ex)
            {
                numericUpDownAntiZoom.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownAntiZoom.Maximum == numericUpDownAntiZoom.Value)
            {
                numericUpDownAntiZoom.DownButton();
                numericUpDownAntiZoom.UpButton();
            }
            else
            {

                numericUpDownAntiZoom.UpButton();
                numericUpDownAntiZoom.DownButton();
            }
            try
            {
                // Down time is stored in tenths: a raw 30 shows as 3.0.
                numericUpDownPwmOutDownTime.Value = ((decimal)m_pwmOutDownTime) / 10;
            }
            catch (Exception ex)
            {
                numericUpDownPwmOutDownTime.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownPwmOutDownTime.Maximum == numericUpDownPwmOutDownTime.Value)
            {
                numericUpDownPwmOutDownTime.DownButton();
                numericUpDownPwmOutDownTime.UpButton();
            }
            else
            {
                numericUpDownPwmOutDownTime.UpButton();
                numericUpDownPwmOutDownTime.DownButton();
            }
            try
            {
                numericUpDownSettingsScreenDuration.Value = m_initScreenTimeDuration;
            }
            catch (Exception ex)
            {
                numericUpDownSettingsScreenDuration.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownSettingsScreenDuration.Maximum == numericUpDownSettingsScreenDuration.Value)
            {
                numericUpDownSettingsScreenDuration.DownButton();
                numericUpDownSettingsScreenDuration.UpButton();
            }
            else
            {
                numericUpDownSettingsScreenDuration.UpButton();
                numericUpDownSettingsScreenDuration.DownButton();
            }
            try
            {
                numericUpDownHeightLimit.Value = m_heightLimit;
            }
            catch (Exception ex)
            {
                numericUpDownHeightLimit.Value = 1;
                NotCorrectSettings = true;
            }
            // for updating scrollbar
            if (numericUpDownHeightLimit.Maximum == numericUpDownHeightLimit.Value)
            {
                numericUpDownHeightLimit.DownButton();
                numericUpDownHeightLimit.UpButton();
            }
            else
            {
                numericUpDownHeightLimit.UpButton();
                numericUpDownHeightLimit.DownButton();
            }

            // The bits are tested in the order 0x01, 0x04, 0x02. When several are set, 0x02 wins
            // over 0x04, and 0x04 wins over 0x01. When none is set, the freshly cleared combo
            // keeps no selection.
            if ((m_loggingOptions & 0x1) != 0)
            {
                comboBoxTrigType.SelectedIndex = 0;
            }
            if ((m_loggingOptions & 0x04) != 0)
            {
                comboBoxTrigType.SelectedIndex = 2;
            }
            if ((m_loggingOptions & 0x2) != 0)
            {
                comboBoxTrigType.SelectedIndex = 1;

            }

            // com
            setCOMSettings(m_COM_Settings);
            // setScreen
            setShowScreen(m_showScreen);
            // setCompetitionoptions
            setCompetitionOptions(m_competitionOptions, m_competitionOptions2);
            // Altitude logging always ends up checked, whatever bit 0x01 of m_loggedData held.
            checkBoxLogAltitude.Checked = true;
            // init done
            m_initForm = true;
            // m_compFile is assigned in this method only on the drive path. In viewer mode the
            // selection is made only if it was assigned earlier.
            if ((m_compFile != null) && (m_currentCompetition < comboBoxCompetition.Items.Count))
            {
                comboBoxCompetition.SelectedIndex = m_currentCompetition;
            }
            //joule
            if ((m_competitionOptions & C_MASK_COMPET_JOULE) == C_MASK_COMPET_JOULE)
            {
                // The Joule box is shown only when every bit of C_MASK_COMPET_JOULE is set in the
                // competition options.
                numericUpDownEnergySwitchJoule.Visible = true;
            }
            else
            {
                numericUpDownEnergySwitchJoule.Visible = false;

            }
            // competion type
            SetCompetitionType();
            // serial number
            if (m_serialNumber == 0xFFFFFFFF)
            {
                // A serial number with all 32 bits set is shown as N/A instead of as a number.
                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  N/A";
            }
            else
            {

                labelSerialNumber.Text = m_loc.GetLocalizedText("Serial Number :", true) + "  " + m_serialNumber.ToString();
            }
            labelFWVersion.Text = m_loc.GetLocalizedText("FW Version :", true) + "  " + m_fwVersion;
            labelStatusBar.Text = "...";
            labelStatusBar.Enabled = false;
            //message box
            if (NotCorrectSettings == true)
            {
                MessageBox.Show(m_loc.GetLocalizedText("Some settings are invalid. Please check your settings.", true));
            }
            // Memory usage is computed only when a device drive is in use.
            if (m_viewer == false)
            {
                SetMemoryUsageForAllComponents();
            }
            this.Refresh();

        }
        /// <summary>
        /// Each backslash becomes a line break, so "A\B" becomes "A", a line break, then "B".
        /// </summary>
        private string ConvertToolTip(string localizedText)
        {
            return localizedText.Replace(@"\", "\r\n");
        }
        private string MultilineToolTip(string inLineText)
        {
            var maxCount = 70;
            var line = "";
            // Texts of 100 characters or fewer (70 + 30) are returned unchanged.
            if (inLineText.Length > maxCount + 30)
            {
                while (inLineText.Length > maxCount)
                {
                    // Find nearest word and divide
                    var divider = inLineText.IndexOf(' ', maxCount);
                    // The split happens at the first space at or after index 70 of the remaining
                    // text, and the space is kept at the end of the line. If no such space exists,
                    // the rest stays on one line.
                    if (divider < 0)
                    {
                        break;
                    }
                    line = line + inLineText.Substring(0, divider + 1) + "\r\n";
                    inLineText = inLineText.Substring(divider + 1);
                }
                line = line + inLineText;
                return line;
            }
            return inLineText;
        }
    }
}
