/*
 * Keeps the fields that mirror the device's SETTINGS.dat in step with the wizard's controls, and
 * runs the device actions: saving settings, downloading, erasing and formatting data, and offering
 * firmware upgrades. Each control handler writes its own field or bit, and marks
 * m_changeOfParameter only once m_formShown is true, so values that FillForm puts into the
 * controls while loading never count as edits. WizzardForm_Shown runs the firmware check and then
 * sets m_formShown. SaveSettings packs the fields into a 102-byte little-endian record, and
 * SaveCommands writes COMMANDS.dat for actions the device carries out after it is reconnected.
 * Download, erase and parse work runs on worker threads, which reach the controls through
 * Invoke-based helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BelleRio.DeviceVersion;
using BelleRio.Localization;

namespace BelleRio.Wizzard
{
    public partial class WizardNanoAltForm : System.Windows.Forms.Form
    {
        #region Get-Set metod

        /// <summary>
        /// The firmware entries that checkFWVersion scans in list order and that
        /// buttonUpgradeFirmware_Click hands to FirmwareUpgradeWizard. Setting the list does not
        /// start a check by itself.
        /// </summary>
        public List<FW_Detail> FW_List
        {
            get { return m_FW_List; }
            set { m_FW_List = value; }
        }

        /// <summary>
        /// Write-only. Before the form is shown, WizzardForm_Shown runs the check itself, so the
        /// setter reruns FW_Refresh only after that point; each set then gives the user a new
        /// chance to be offered an upgrade.
        /// </summary>
        public bool DownloadFirmwareReady
        {
            set
            {
                m_downloadFirmwareReady = value;
                if (m_formShown)
                {
                    FW_Refresh();
                }
            }
        }

        /// <summary>
        /// Gates the prompt in checkFWVersion: while false, no upgrade is offered even when a newer
        /// list entry is found.
        /// </summary>
        public bool IsNewVersion
        {
            set { m_isNewVersion = value; }
        }

        /// <summary>
        /// FirmwareUpgradeWizard hands back the drive the device came back under after an upgrade.
        /// </summary>
        public string DriveLetter
        {
            // Every device path in this code is built from this field: SETTINGS.dat, COMMANDS.dat,
            // the FLT*.dat logs and the DriveInfo in GetMemoryUsage. A new value therefore
            // redirects all of them at once.
            get { return m_driveLetter; }
            set { m_driveLetter = value; }
        }

        #endregion

        #region Form set-up helpers

        /// <summary>
        /// One ToolTip instance serves every control. Each text is fetched through m_loc and passed
        /// through ConvertToolTip, and the two longest texts also pass through MultilineToolTip.
        /// </summary>
        private void CreateToolTip()
        {
            // Set up the ToolTip text for the Button and Checkbox.
            ToolTip toolTip = new ToolTip();
            // Set up the delays for the ToolTip.
            toolTip.AutoPopDelay = 10000;
            // The delays are in milliseconds: a tip appears 1 s after the pointer rests, stays for
            // 10 s, and takes 0.5 s to reappear when the pointer moves to another control.
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip.ShowAlways = true;
            // Tool Tip in tap Logging
            toolTip.SetToolTip(this.labelTrigType, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Trigger Type", true)));
            toolTip.SetToolTip(this.labelSampleTime, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Sample time", true)));
            toolTip.SetToolTip(this.labelTrigAlt, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Trigger altitude", true)));
            toolTip.SetToolTip(this.checkBoxLogAltitude, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude", true)));
            toolTip.SetToolTip(this.checkBoxLogThrottleIn, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Throttle in", true)));
            toolTip.SetToolTip(this.checkBoxLogThrottleOut, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Throttle out", true)));
            toolTip.SetToolTip(this.checkBoxLogTemp, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Temperature", true)));
            toolTip.SetToolTip(this.checkBoxLogOnBoardVolt, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Onboard Voltage", true)));
            // Tool Tip in tap Competition settings
            toolTip.SetToolTip(this.labelCompetitionType, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Competition type", true)));
            toolTip.SetToolTip(this.labelAltSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude switch", true)));
            toolTip.SetToolTip(this.labelTimeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Time switch", true)));
            // Each switch's label and check box share one localized text, so changing that text
            // affects both.
            toolTip.SetToolTip(this.checkBoxAltitudeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude switch", true)));
            toolTip.SetToolTip(this.checkBoxTimeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Time switch", true)));
            toolTip.SetToolTip(this.checkBoxF5JStartAltitudeRecord, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - F5J FAI", true)));
            // Only these two texts go through MultilineToolTip, on top of the ConvertToolTip step
            // that all the others receive.
            toolTip.SetToolTip(this.checkBoxCompetitionRestart, MultilineToolTip(ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Automatic competition restart", true))));
            toolTip.SetToolTip(this.checkBoxEmergencyMotorON, MultilineToolTip(ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Emergency Motor ON", true))));
            toolTip.SetToolTip(this.buttonF5Kaltitude, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - F5K altitudes", true)));
            // Tool Tip in tap Other
            toolTip.SetToolTip(this.comboBoxCOM, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - COM", true)));
        }

        /// <summary>
        /// Shows the COM code of byte 23 in comboBoxCOM. The combo lists COM_SETTINGS_A_COMP for
        /// competition and ERES firmware, else COM_SETTINGS_A_NORM, whose values are the device
        /// codes; the two lists are matched by name. A code that the list lacks leaves the combo
        /// without a selection and the code unchanged.
        /// </summary>
        private void setCOMSettings(int comSettings)
        {
            // The code is stored before any lookup, so SaveSettings writes it back even when the
            // combo cannot show it.
            m_COM_Settings = comSettings;

            // comboBoxCOM_SelectedIndexChanged chooses the list by the same rule. The combo index
            // is taken as the value in the shown list, so the code relies on that enum's values
            // being the combo positions, starting at 0 and without gaps.
            Type shownList = (m_competitionFW || m_competitionFW_ERES) ? typeof(COM_SETTINGS_A_COMP) : typeof(COM_SETTINGS_A_NORM);
            // The code is first read as a COM_SETTINGS_A_NORM value only to get its name. A code
            // that this enum does not define is never looked up, and the combo keeps its current
            // selection.
            if (Enum.IsDefined(typeof(COM_SETTINGS_A_NORM), comSettings))
            {
                string name = ((COM_SETTINGS_A_NORM)comSettings).ToString();
                // The name has to exist in the shown list as well. A normal-firmware name with no
                // counterpart in COM_SETTINGS_A_COMP is therefore skipped on competition firmware.
                if (Enum.IsDefined(shownList, name))
                {
                    comboBoxCOM.SelectedIndex = (int)Enum.Parse(shownList, name);
                }
            }
        }

        /// <summary>
        /// Byte 22: the screen the device shows, one of the C_MASK_SCREEN_* values, which are the
        /// SCREEN_TYPE positions in comboBoxScreen.
        /// </summary>
        private void setShowScreen(int showScreen)
        {
            // The value is stored even when it is out of range. For example, a 5 with three screen
            // entries leaves the combo on its old choice, while SaveSettings still writes 5 to
            // byte 22.
            m_showScreen = showScreen;

            if ((showScreen >= 0) && (showScreen < comboBoxScreen.Items.Count))
            {
                // Setting SelectedIndex fires comboBoxScreen_SelectedIndexChanged, which stores
                // the same index again and, after the form is shown, marks a change.
                comboBoxScreen.SelectedIndex = showScreen;
            }
        }

        /// <summary>
        /// Takes both competition option words whole, so bits without a check box are kept too,
        /// then sets every check box from its bit. The check box handlers set the same bits again.
        /// </summary>
        private void setCompetitionOptions(short competitionOptions, short competitionOptions2)
        {
            // Both words are stored before the check boxes are set. Each Checked change fires
            // checkBoxCompetition_CheckedChanged, which then ORs or clears just its own bit in the
            // word already held and calls SetCompetitionType. Setting Checked to its current state
            // fires nothing.
            m_competitionOptions = competitionOptions;
            m_competitionOptions2 = competitionOptions2;

            checkBoxAltitudeSwitch.Checked = (competitionOptions & C_MASK_COMPET_ALTITUDE_SWITCH) != 0;
            checkBoxTimeSwitch.Checked = (competitionOptions & C_MASK_COMPET_TIME_SWITCH) != 0;
            checkBoxEmergencyMotorON.Checked = (competitionOptions & C_MASK_COMPET_EMERGENCY_MOTOR_ON) != 0;
            checkBoxCompetitionRestart.Checked = (competitionOptions & C_MASK_COMPET_RESTART_EN) != 0;
            checkBoxF5JStartAltitudeRecord.Checked = (competitionOptions & C_MASK_COMPET_F5J_LIKE) != 0;
            checkBoxAntiZoom.Checked = (competitionOptions & C_MASK_COMPET_ANTI_ZOOM) != 0;
            checkBoxF3K_Mode.Checked = (competitionOptions & C_MASK_COMPET_F3K_MODE) != 0;
            checkBoxThrottleStart.Checked = (competitionOptions & C_MASK_COMPET_THROTTLE_START) != 0;
            checkBoxAltitudeStart.Checked = (competitionOptions & C_MASK_COMPET_ALTITUDE_START) != 0;
            checkBoxThrottleSwitch.Checked = (competitionOptions & C_MASK_COMPET_THROTTLE_SWITCH) != 0;
            checkBoxF3xTowHook.Checked = (competitionOptions & C_MASK_COMPET_F3X_TOWHOOK) != 0;
            checkBoxEnergySwitch.Checked = (competitionOptions & C_MASK_COMPET_ENERGY_LIMITER) != 0;
            checkBoxPwmOutDownTime.Checked = (competitionOptions & C_MASK_COMPET_SLOW_DOWN_TRHOTTLE_OFF) != 0;
            checkBoxF5K.Checked = (competitionOptions & C_COMPET_F5K) != 0;
            // The Joule bit chooses the unit of the energy limit: radioButton2 is Joule.
            radioButton2.Checked = (competitionOptions & C_MASK_COMPET_JOULE) != 0;
            // The other unit is set explicitly, so the pair always follows the Joule bit, whatever
            // state the buttons were in before.
            radioButton1.Checked = !radioButton2.Checked;
            // The height-limit bit is the sign bit of the short, so a word with it set is
            // negative. The AND is still nonzero, and the box is checked correctly.
            checkbox_height_limit.Checked = (competitionOptions & C_MASK_HEIGHT_LIMIT) != 0;

            // The custom start check is the only check box read from the second options word
            // (bytes 84-85).
            checkBoxCustomStartCheck.Checked = (competitionOptions2 & COMPET2_ZOOM_TIME_WINDOW_CHECK) != 0;
        }

        /// <summary>
        /// Called after every change of a competition value. A change the user makes leaves the
        /// chosen competition for the CUSTOM entry (Competition.C_UNSELECT_COMPETITION_INDEX);
        /// loading (form not shown yet) and the values a chosen competition brings
        /// (m_changeCompetition) keep the selection. Then each value is enabled with its check box.
        /// ERES firmware keeps the state FillForm gave it: only the altitude switch value is
        /// editable there.
        /// </summary>
        private void SetCompetitionType()
        {
            // Four conditions must all hold: the change comes from the user after loading, it is
            // not part of a chosen competition's values, the CUSTOM index exists in both the list
            // and the combo, and that entry really is CUSTOM. A list without the CUSTOM entry in
            // that place leaves the selection as it is. Setting SelectedIndex fires
            // comboBoxCompetition_SelectedIndexChanged, which copies no values for CUSTOM, so this
            // does not recurse.
            if (m_formShown && !m_changeCompetition
                && (m_competitions.Count > Competition.C_UNSELECT_COMPETITION_INDEX)
                && (comboBoxCompetition.Items.Count > Competition.C_UNSELECT_COMPETITION_INDEX)
                && (m_competitions[Competition.C_UNSELECT_COMPETITION_INDEX].name == Competition.C_UNSELECT_COMPETITION))
            {
                comboBoxCompetition.SelectedIndex = Competition.C_UNSELECT_COMPETITION_INDEX;
            }

            // The return comes after the CUSTOM switch, so on ERES firmware an edit still leaves
            // the chosen competition, but the enabled state is not touched.
            if (m_competitionFW_ERES)
            {
                return;
            }

            // Each value editor is enabled only while its check box is ticked. The anti-zoom gain
            // needs both the altitude switch and anti-zoom to be ticked, and its check box is
            // itself disabled without the altitude switch.
            numericUpDownAltSwitch.Enabled = checkBoxAltitudeSwitch.Checked;
            checkBoxAntiZoom.Enabled = checkBoxAltitudeSwitch.Checked;
            numericUpDownAntiZoom.Enabled = checkBoxAltitudeSwitch.Checked && checkBoxAntiZoom.Checked;
            numericUpDownTimeSwitch.Enabled = checkBoxTimeSwitch.Checked;
            // Both energy editors follow the one check box. radioButtonJoule_CheckedChanged
            // decides which of them is visible.
            numericUpDownEnergySwitch.Enabled = checkBoxEnergySwitch.Checked;
            numericUpDownEnergySwitchJoule.Enabled = checkBoxEnergySwitch.Checked;
            radioButton1.Enabled = checkBoxEnergySwitch.Checked;
            radioButton2.Enabled = checkBoxEnergySwitch.Checked;
            numericUpDownPwmOutDownTime.Enabled = checkBoxPwmOutDownTime.Checked;
            numericUpDownHeightLimit.Enabled = checkbox_height_limit.Checked;
            numericUpDownCustomStartTime.Enabled = checkBoxCustomStartCheck.Checked;
            buttonF5Kaltitude.Enabled = checkBoxF5K.Checked;
        }

        /// <summary>
        /// Set the progress bar and label usage for data memory in this class.
        /// </summary>
        private void SetMemoryUsageForAllComponents()
        {
            // Set memory Usage
            m_memoryUsage = GetMemoryUsage(m_driveLetter);

            // Set Device settings state
            progressBarMemUsage.Value = m_memoryUsage / 10;

            // m_memoryUsage is in per mille. For example, 457 sets the progress bar to 45 through
            // integer division and makes the label read 45.7 %.
            this.SetMemoryUsageLabel(m_memoryUsage);
        }

        /// <summary>
        /// Function count memory usage on the device
        /// </summary>
        /// <param name="driveName">Drive name  - i.e. D:</param>
        /// <returns>Used space in per mille</returns>
        private int GetMemoryUsage(string driveName)
        {
            // DriveInfo is built from the drive string, for example "D:". Used bytes are total
            // minus free, times 1000, divided by total, all in long arithmetic. For example, a
            // total of 8,000,000 and a free space of 2,000,000 give 6,000,000 × 1000 / 8,000,000 =
            // 750.
            DriveInfo di = new DriveInfo(driveName);
            long totalSpace = di.TotalSize;
            long freeSpace = di.TotalFreeSpace;

            // The multiplication by 1000 comes before the division to keep per-mille resolution;
            // dividing first would give 0 for any partly used drive. Integer division truncates,
            // so 749.9 per mille becomes 749.
            return (int)((totalSpace - freeSpace) * 1000 / totalSpace);
        }

        /// <summary>
        /// The thresholds are in per mille: below 330 (33 %) the label is lime, from 330 up to 659
        /// it is orange, and from 660 (66 %) it is red.
        /// </summary>
        private void SetMemoryUsageLabel(double memoryUsage)
        {
            if (memoryUsage < 330.0)
            {
                labelMemoryUsage.ForeColor = Color.Lime;
            }
            else if (memoryUsage >= 330.0 && memoryUsage < 660.0)
            {
                labelMemoryUsage.ForeColor = Color.Orange;
            }
            else if (memoryUsage >= 660.0)
            {
                labelMemoryUsage.ForeColor = Color.Red;
            }
            // Dividing by 10 gives percent with one decimal: 750 shows as "75 %" and 457 as "45.7
            // %". double.ToString uses the current culture, so the separator may be a comma.
            double number = (double)memoryUsage / 10;
            labelMemoryUsage.Text = number.ToString() + " %";
        }

        #endregion

        #region Event function of tap Logging settings

        /// <summary>
        /// Exactly one of the three trigger bits ends up set and the other two are cleared; other
        /// logging bits are left alone. A SelectedIndex outside 0-2, such as -1, changes no bits,
        /// but a change is still marked.
        /// </summary>
        private void comboBoxTrigType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBoxTrigType.SelectedIndex)
            {
                case 0: // Altitude Trigger
                    m_loggingOptions |= C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions &= ~C_MASK_ALWAYS_ON;
                    m_loggingOptions &= ~C_MASK_RC_TRIGGER;
                    // The trigger altitude can be edited only with the altitude trigger. Its value
                    // stays in m_triggerAltitude and is saved in bytes 10-11 for every trigger
                    // type.
                    numericUpDownTrigAlt.Enabled = true;
                    break;
                case 1: // RC Trigger
                    m_loggingOptions &= ~C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions &= ~C_MASK_ALWAYS_ON;
                    m_loggingOptions |= C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = false;
                    break;
                case 2: // Always on
                    m_loggingOptions &= ~C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions |= C_MASK_ALWAYS_ON;
                    m_loggingOptions &= ~C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = false;
                    break;
            }
            // m_formShown is false while FillForm sets the controls, so values read from the
            // device do not ask for a save on close. Every handler in this code follows the same
            // rule.
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The decimal is multiplied before the int cast, and the cast truncates: 2.55 would become
        /// 25. SaveSettings keeps only the low byte, so 25.5 s (255) is the largest value the byte
        /// holds.
        /// </summary>
        private void numericUpDownSampleTime_ValueChanged(object sender, EventArgs e)
        {
            // Tenths of a second, so 2.5 becomes 25 (byte 8).
            m_sampleTime = (int)(numericUpDownSampleTime.Value * 10);
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownTrigAlt_ValueChanged(object sender, EventArgs e)
        {
            // The cast drops any fraction. The control's range has to stay within a short, because
            // converting an out-of-range decimal to short throws.
            m_triggerAltitude = (short)numericUpDownTrigAlt.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void checkBoxOverwriteData_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOverwriteData.Checked)
            {
                // The overwrite flag shares the logging options word (bytes 6-7) with the three
                // trigger bits set by comboBoxTrigType.
                m_loggingOptions |= C_MASK_OVERWRITE_DATA;
            }
            else
            {
                m_loggingOptions &= ~C_MASK_OVERWRITE_DATA;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The log check boxes share this handler: each one sets or clears its own bit of the
        /// logged data (bytes 12-15).
        /// </summary>
        private void checkBoxLog_CheckedChanged(object sender, EventArgs e)
        {
            // mask starts at 0, so a sender that is not listed makes the OR and the AND below
            // change nothing, though a change is still marked.
            int mask = 0;
            if (sender == checkBoxLogAltitude) mask = C_MASK_LOG_ALTITUDE;
            if (sender == checkBoxLogTemp) mask = C_MASK_LOG_SENSOR_TEMP;
            if (sender == checkBoxLogThrottleIn) mask = C_MASK_LOG_IN_THROTTLE;
            if (sender == checkBoxLogOnBoardVolt) mask = C_MASK_LOG_ALTIS_VIN;
            if (sender == checkBoxLogThrottleOut) mask = C_MASK_LOG_OUT_THROTTLE;
            if (sender == checkBoxLogPwsVoltage) mask = C_MASK_LOG_PWS_VOLTAGE;
            if (sender == checkBoxLogPwsCurrent) mask = C_MASK_LOG_PWS_CURRENT;
            if (sender == checkBoxLogPwsPower) mask = C_MASK_LOG_PWS_POWER;
            if (sender == checkBoxlogPwsEnergy) mask = C_MASK_LOG_PWS_ENERGY;

            // The sender is cast to CheckBox, so this handler may be attached only to check boxes;
            // any other control makes the cast throw.
            if (((CheckBox)sender).Checked)
            {
                m_loggedData |= mask;
            }
            else
            {
                m_loggedData &= ~mask;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        #region Event function of tap Competition settings

        /// <summary>
        /// The competition check boxes share this handler: each one sets or clears its own bit of
        /// the competition options (bytes 0-1, 84-85 for the custom start check).
        /// </summary>
        private void checkBoxCompetition_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box maps to one bit; the height-limit and custom start check boxes are
            // handled specially below.
            int mask = 0;
            if (sender == checkBoxAltitudeSwitch) mask = C_MASK_COMPET_ALTITUDE_SWITCH;
            if (sender == checkBoxTimeSwitch) mask = C_MASK_COMPET_TIME_SWITCH;
            if (sender == checkBoxEmergencyMotorON) mask = C_MASK_COMPET_EMERGENCY_MOTOR_ON;
            if (sender == checkBoxCompetitionRestart) mask = C_MASK_COMPET_RESTART_EN;
            if (sender == checkBoxF5JStartAltitudeRecord) mask = C_MASK_COMPET_F5J_LIKE;
            if (sender == checkBoxAntiZoom) mask = C_MASK_COMPET_ANTI_ZOOM;
            if (sender == checkBoxF3K_Mode) mask = C_MASK_COMPET_F3K_MODE;
            if (sender == checkBoxThrottleStart) mask = C_MASK_COMPET_THROTTLE_START;
            if (sender == checkBoxAltitudeStart) mask = C_MASK_COMPET_ALTITUDE_START;
            if (sender == checkBoxThrottleSwitch) mask = C_MASK_COMPET_THROTTLE_SWITCH;
            if (sender == checkBoxF3xTowHook) mask = C_MASK_COMPET_F3X_TOWHOOK;
            if (sender == checkBoxEnergySwitch) mask = C_MASK_COMPET_ENERGY_LIMITER;
            if (sender == checkBoxPwmOutDownTime) mask = C_MASK_COMPET_SLOW_DOWN_TRHOTTLE_OFF;
            if (sender == checkBoxF5K) mask = C_COMPET_F5K;
            // unchecked keeps the bit pattern of the constant in its conversion to int, without an
            // overflow check on the sign bit.
            if (sender == checkbox_height_limit) mask = unchecked((int)C_MASK_HEIGHT_LIMIT);

            // The custom start check lives in the second options word, so mask is not used on this
            // path.
            if (sender == checkBoxCustomStartCheck)
            {
                if (checkBoxCustomStartCheck.Checked)
                {
                    m_competitionOptions2 |= COMPET2_ZOOM_TIME_WINDOW_CHECK;
                }
                else
                {
                    m_competitionOptions2 &= ~COMPET2_ZOOM_TIME_WINDOW_CHECK;
                }
            }
            else
            {
                // The options word is a short: bit 15 (height limit) is its sign bit.
                if (((CheckBox)sender).Checked)
                {
                    // The int result is cut back to its low 16 bits by the cast, which keeps the
                    // layout of bytes 0-1 that SaveSettings writes.
                    m_competitionOptions = (short)(m_competitionOptions | mask);
                }
                else
                {
                    m_competitionOptions = (short)(m_competitionOptions & ~mask);
                }
            }
            // This moves the combo to the CUSTOM entry after a user edit and refreshes which
            // editors are enabled. While a chosen competition is loading, m_changeCompetition
            // keeps the selection and only the enabling runs.
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// radioButton2 is the Joule unit of the energy limit: it sets C_MASK_COMPET_JOULE and
        /// shows the Joule value (bytes 68-69) in place of the energy limit in tens (byte 19).
        /// </summary>
        private void radioButtonJoule_CheckedChanged(object sender, EventArgs e)
        {
            // The state is read from radioButton2 rather than from the sender, so the result is
            // the same whichever button raised the event.
            if (radioButton2.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_JOULE;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_JOULE;
            }
            // Only one editor is visible, but both keep their values, and SaveSettings writes both
            // byte 19 and bytes 68-69 whichever unit is chosen.
            numericUpDownEnergySwitchJoule.Visible = radioButton2.Checked;
            numericUpDownEnergySwitch.Visible = !radioButton2.Checked;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownAltSwitch_ValueChanged(object sender, EventArgs e)
        {
            // This value is saved in bytes 2-3, low byte first.
            m_switchAltitude = (short)numericUpDownAltSwitch.Value;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownTimeSwitch_ValueChanged(object sender, EventArgs e)
        {
            // This value is saved in bytes 4-5, low byte first.
            m_switchTime = (short)numericUpDownTimeSwitch.Value;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownAntiZoom_ValueChanged(object sender, EventArgs e)
        {
            // Hundredths, so 1.23 becomes 123 (byte 27).
            m_antiZoom = (int)(numericUpDownAntiZoom.Value * 100);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The decimal is divided before the cast, which truncates: 355 also becomes 35. A loaded
        /// competition multiplies by 10, so a stored 35 shows as 350.
        /// </summary>
        private void numericUpDownEnergySwitch_ValueChanged(object sender, EventArgs e)
        {
            // Stored in tens, so 350 becomes 35 (byte 19).
            m_energyLimit = (int)(numericUpDownEnergySwitch.Value / 10);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The value goes through int, so in the default unchecked context a value above 32767
        /// wraps: 40000 becomes -25536, and SaveSettings writes the bytes 0x40 and 0x9C. This
        /// handler does not call SetCompetitionType, so editing the Joule value does not leave the
        /// chosen competition.
        /// </summary>
        private void numericUpDownEnergySwitchJoule_ValueChanged(object sender, EventArgs e)
        {
            // 0..65535 kept in the short as its 16 bits (bytes 68-69).
            m_energyLimitJoule = (short)(int)numericUpDownEnergySwitchJoule.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownPwmOutDownTime_ValueChanged(object sender, EventArgs e)
        {
            // Tenths of a second, so 1.5 becomes 15 (byte 18).
            m_pwmOutDownTime = (int)(numericUpDownPwmOutDownTime.Value * 10);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownHeightLimit_ValueChanged(object sender, EventArgs e)
        {
            // Like the Joule value, the height limit (bytes 70-71) does not call
            // SetCompetitionType, so editing it keeps the chosen competition.
            m_heightLimit = (short)numericUpDownHeightLimit.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownCustomStartTime_ValueChanged(object sender, EventArgs e)
        {
            // Byte 83.
            m_zoomTimeWindow = (int)numericUpDownCustomStartTime.Value;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Keeps the index of the chosen competition (byte 17). A competition the user chooses
        /// brings its values to the form; the CUSTOM entry keeps the values as they are.
        /// </summary>
        private void comboBoxCompetition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 occurs while the combo has no selection. Returning keeps the last competition
            // index.
            if (comboBoxCompetition.SelectedIndex < 0)
            {
                return;
            }
            m_currentCompetition = comboBoxCompetition.SelectedIndex;

            // Values are copied only for a choice made after loading. Without m_changeCompetition,
            // the value setters below would fire their handlers, whose SetCompetitionType would at
            // once move the combo back to CUSTOM.
            if (m_formShown && !m_changeCompetition && (m_currentCompetition < m_competitions.Count))
            {
                Competition competition = m_competitions[m_currentCompetition];
                if (competition.name != Competition.C_UNSELECT_COMPETITION)
                {
                    m_changeCompetition = true;
                    try
                    {
                        // The options come first, so the check boxes and their enabled editors
                        // match before the values land. The Joule value, height limit and F5K
                        // table are not part of a competition and keep their values.
                        setCompetitionOptions((short)competition.competitionOptions, (short)competition.competitionOptions2);
                        numericUpDownAltSwitch.Value = competition.switchAltitude;
                        numericUpDownTimeSwitch.Value = competition.switchTime;
                        // This is the inverse of the handler's scaling: 123 shows as 1.23, and 15
                        // below shows as 1.5 s.
                        numericUpDownAntiZoom.Value = ((decimal)competition.antizoomGain) / 100;
                        numericUpDownPwmOutDownTime.Value = ((decimal)competition.pwmOutDownTime) / 10;
                        // A NumericUpDown throws when a value falls outside its Minimum and
                        // Maximum. The catch then shows the message; any values set before the
                        // throw stay, and the finally block still clears the flag.
                        numericUpDownEnergySwitch.Value = competition.energyLimit * 10;
                        numericUpDownCustomStartTime.Value = competition.checkStartTime;
                        setShowScreen(competition.showScreen);
                        setCOMSettings(competition.COM_Settings);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Some settings are invalid. Please check your settings.", true));
                    }
                    finally
                    {
                        m_changeCompetition = false;
                    }
                }
            }
            // Choosing the CUSTOM entry also counts as a change, even though it copies no values.
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Opens the F5K launch-altitude table on m_FlightsWithAltitudes (entry 0 the number of
        /// launches, 1-15 the switch altitudes, bytes 36-67). F5Kalt writes into this very array,
        /// so an edit reaches the next SaveSettings. The viewer opens it read-only.
        /// </summary>
        private void buttonF5Kaltitude_Click(object sender, EventArgs e)
        {
            try
            {
                // The 16 shorts are copied before the dialog opens, so the comparison afterwards
                // sees F5Kalt's edits against the values from before.
                short[] altitudesBefore = (short[])m_FlightsWithAltitudes.Clone();
                F5Kalt dlg;
                if (m_viewer)
                {
                    // In the viewer, the launch count in entry 0 is passed as a separate by-ref
                    // argument; the value it may come back with is not read here.
                    Int32 flights = m_FlightsWithAltitudes[0];
                    dlg = new F5Kalt(ref m_loc, this, ref m_driveLetter, ref m_FlightsWithAltitudes, ref flights);
                }
                else
                {
                    dlg = new F5Kalt(ref m_loc, this, ref m_driveLetter, ref m_FlightsWithAltitudes);
                }
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog(this);

                // Any entry that differs marks the settings as changed, so the close prompt will
                // offer to save the new altitude table.
                for (int i = 0; i < m_FlightsWithAltitudes.Length; i++)
                {
                    if (m_FlightsWithAltitudes[i] != altitudesBefore[i])
                    {
                        m_changeOfParameter = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures both in building the dialog and in showing it.
                MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
            }
        }

        #endregion

        #region Event function of tap Other

        /// <summary>
        /// The inverse of setCOMSettings: the chosen name, read as COM_SETTINGS_A_NORM, is the
        /// device code of byte 23.
        /// </summary>
        private void comboBoxCOM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCOM.SelectedIndex < 0)
            {
                return;
            }
            // This uses the same list rule as setCOMSettings. Enum.GetValues returns the values
            // sorted by value, so the combo index picks the index-th smallest value of the shown
            // list. Its name, parsed as COM_SETTINGS_A_NORM, gives the device code, so the two
            // enums are linked by their names.
            Type shownList = (m_competitionFW || m_competitionFW_ERES) ? typeof(COM_SETTINGS_A_COMP) : typeof(COM_SETTINGS_A_NORM);
            string name = Enum.GetValues(shownList).GetValue(comboBoxCOM.SelectedIndex).ToString();
            m_COM_Settings = (int)Enum.Parse(typeof(COM_SETTINGS_A_NORM), name);
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void comboBoxScreen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxScreen.SelectedIndex < 0)
            {
                return;
            }
            // The combo position is saved directly as the screen code in byte 22.
            m_showScreen = comboBoxScreen.SelectedIndex;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownSettingsScreenDuration_ValueChanged(object sender, EventArgs e)
        {
            // Byte 26.
            m_initScreenTimeDuration = (int)numericUpDownSettingsScreenDuration.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        #region Privat button click

        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // The index is clamped, so Next on the last tab stays put.
            tabControlWizzard.SelectedIndex = tabControlWizzard.SelectedIndex + 1 < tabControlWizzard.TabCount ? tabControlWizzard.SelectedIndex + 1 : tabControlWizzard.SelectedIndex;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // The index is clamped, so Back on the first tab stays put.
            tabControlWizzard.SelectedIndex = tabControlWizzard.SelectedIndex - 1 >= 0 ? tabControlWizzard.SelectedIndex - 1 : tabControlWizzard.SelectedIndex;
        }

        private void buttonUpgradeFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                // The steps are gated in order: the drive must exist, then the data-loss question
                // must be answered Yes, and only then does the wizard open.
                bool allowContinue = true;
                // check if destination is existiong
                if (Directory.Exists(m_driveLetter) == false)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("The destination drive does not exist!", true), m_loc.GetLocalizedText("Error!", true));
                    allowContinue = false;
                }

                // decide what to do with data before firmware
                if (m_downloadedData == false && allowContinue == true)
                {
                    if (MessageBox.Show(m_loc.GetLocalizedText("Data on your device could be lost after the firmware upgrade! Do you want to continue?", true), m_loc.GetLocalizedText("Firmware upgrade warning!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        allowContinue = false;
                    }
                }

                if (allowContinue == true)
                {
                    // m_driveLetter is passed by value, so the wizard cannot change this form's
                    // drive through this argument.
                    FirmwareUpgradeWizard dlg = new FirmwareUpgradeWizard(ref m_loc, this, m_driveLetter, m_serialNumber, m_fwVersion, m_FW_List, DEVICE.ALTIS_NANO);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    try
                    {
                        if (DialogResult.Yes == dlg.ShowDialog(this))
                        {
                            // The settings are read again from the drive the device came back
                            // under. Reading is not an edit, so the handlers run as while loading.
                            m_formShown = false;
                            // FillForm reads the settings and version again, so the form matches
                            // the device after its upgrade.
                            FillForm();
                            m_formShown = true;
                            // Cleared after the reload because the form now holds exactly what was
                            // read from the device, so closing does not offer a save.
                            m_changeOfParameter = false;
                            // The check runs again against the version as it stands after the
                            // reload.
                            FW_Refresh();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_loc.GetLocalizedText("Error!", true));
            }
        }

        /// <summary>
        /// Does nothing when the drive has no FLT*.dat files. The current folder is emptied first,
        /// then each file is copied into it and into a new history folder. Parsing runs last on its
        /// own thread and ends in mainForm.showDownloadedData.
        /// </summary>
        private void buttonDownloadData_Click(object sender, EventArgs e)
        {
            bool enableDownloading;
            // check data that will be downloaded
            string[] dataFileList = Directory.GetFiles(m_driveLetter, "FLT*.dat");
            // With no FLT*.dat file on the drive, nothing happens, not even a status text.
            if (dataFileList.Length != 0)
            {
                labelStatusBar.Text = m_loc.GetLocalizedText("Downloading data", true);
                labelStatusBar.Refresh();
                // m_enableDownloadMessage chooses whether the user is asked first or the download
                // starts at once.
                if (m_enableDownloadMessage)
                {
                    enableDownloading = MessageBox.Show(m_loc.GetLocalizedText("Do you want to download data?", true), m_loc.GetLocalizedText("Data download", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                else
                {
                    enableDownloading = true;
                }
                if (enableDownloading)
                {
                    // This is set as soon as the user agrees, before any copying, and
                    // buttonUpgradeFirmware_Click reads it to skip its data-loss warning.
                    m_downloadedData = true;
                    this.Cursor = Cursors.WaitCursor;
                    // One current folder per serial number is emptied on every download. History
                    // gets one sub-folder per download under the serial-numbered folder.
                    m_currentDataPath = Path.Combine(m_comAppPath, "Altis_nano_current " + m_serialNumber);
                    // The history folder name is precise to the second, so two downloads in the
                    // same second share a folder; downloadData then skips the files already there.
                    m_historyDataPath = Path.Combine(Path.Combine(m_comAppPath, "Altis_nano_history " + m_serialNumber), DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));

                    try
                    {
                        if (!Directory.Exists(m_currentDataPath))
                        {
                            Directory.CreateDirectory(m_currentDataPath);
                        }
                        else
                        {
                            labelStatusBar.Text = m_loc.GetLocalizedText("Deleting old data", true);
                            labelStatusBar.Refresh();
                            // Start followed by Join runs the deletion on another thread while the
                            // UI thread waits, so the folder is empty before any copying starts.
                            Thread threadForDeleting = new Thread(this.deleteData);
                            threadForDeleting.Start();
                            threadForDeleting.Join();
                        }
                        if (!Directory.Exists(m_historyDataPath))
                        {
                            Directory.CreateDirectory(m_historyDataPath);
                        }
                    }
                    catch
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Unable to create Device directory!", true), m_loc.GetLocalizedText("Error!", true));
                        // Closing still runs WizzardForm_FormClosed, so the save prompt and the
                        // removal of the .sn file happen on this path too.
                        this.Close();
                        return;
                    }

                    try
                    {
                        labelStatusBar.Text = m_loc.GetLocalizedText("Copying data", true);
                        labelStatusBar.Refresh();
                        Thread threadForDownloading = new Thread(this.downloadData);
                        // The file list goes in as the thread's object argument; downloadData
                        // casts it back to string[].
                        threadForDownloading.Start(dataFileList);
                        threadForDownloading.Join();
                    }
                    catch
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Unable download data from device!", true), m_loc.GetLocalizedText("Error!", true));
                        this.Close();
                        return;
                    }

                    // parse & show data
                    labelStatusBar.Text = m_loc.GetLocalizedText("Processing data", true);
                    labelStatusBar.Refresh();

                    // This thread is not joined, so the click returns at once. The wait cursor
                    // stays until changeStatusFromAnotherThread resets it after the data is shown.
                    Thread threadForParsing = new Thread(this.parseData);
                    threadForParsing.Start();
                }
            }
        }

        /// <summary>
        /// Called by mainForm while it parses the downloaded files. Bars are left untouched while
        /// the totals are 0; both are capped at 100.
        /// </summary>
        public void ProgressBarDownload_Refresh()
        {
            // m_parent must be a mainForm, or the cast throws. The part bar is actual × 100 /
            // full, so 300 of 1200 gives 25.
            m_fullLenght = ((mainForm)m_parent).FullLengthParse;
            int numberOfFile = ((mainForm)m_parent).NumberOfParseFile;

            // With a zero total or zero file count nothing is divided, and both bars keep their
            // old values.
            if ((m_fullLenght != 0) & (numberOfFile != 0))
            {
                m_acutalLenght = ((mainForm)m_parent).ActualLengthParse;

                int orderParseFile = ((mainForm)m_parent).OrderOfParseFile;

                if ((int)((this.m_acutalLenght * 100) / m_fullLenght) > 100)
                {
                    progressBarDownloadPart.Value = 100;
                }
                else
                {
                    progressBarDownloadPart.Value = (int)((this.m_acutalLenght * 100) / m_fullLenght);
                }

                // The global bar is the file order × 100 / file count, so file 2 of 5 gives 40.
                if (((orderParseFile * 100) / numberOfFile) > 100)
                {
                    progressBarDownloadGlobal.Value = 100;
                }
                else
                {
                    progressBarDownloadGlobal.Value = ((orderParseFile * 100) / numberOfFile);
                }
            }
        }

        private void buttonEraseData_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to erase data?", true), m_loc.GetLocalizedText("Erase Data?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                labelStatusBar.Text = m_loc.GetLocalizedText("Erasing data", true);
                labelStatusBar.Refresh();

                this.Cursor = Cursors.WaitCursor;
                // This thread is not joined either. eraseData resets the status itself and then
                // asks about the flight counter on the UI thread.
                Thread threadForErasing = new Thread(this.eraseData);
                threadForErasing.Start();
            }
        }

        /// <summary>
        /// Format is only requested here by writing COMMANDS.dat. The device acts on it, which is
        /// why the user is told to reconnect.
        /// </summary>
        private void buttonFormatDevice_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_loc.GetLocalizedText("Your data and settings in device will be lost! Do you format device?", true), m_loc.GetLocalizedText("Format device!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                // SaveCommands returns false when COMMANDS.dat cannot be written, and the form
                // then stays open.
                if (this.SaveCommands(C_COMMAND_RESET_FORMAT_DISK) == false)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("Formatting the device has been unsuccessfully!", true));
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    // The message goes on its own thread so that Close below is not held up until
                    // the user dismisses it.
                    Thread thrAnonymous = new Thread(this.threadHandlerForMsgBox);
                    thrAnonymous.Start(m_loc.GetLocalizedText("The formatting is compelete, the device must disconnect device and then re-connect!", true));
                    this.Cursor = Cursors.Default;
                    // Closing runs WizzardForm_FormClosed, which may still offer to save changed
                    // settings.
                    this.Close();
                }
            }
        }

        #endregion

        #region Threads

        /// <summary>
        /// The data is shown first; Invoke makes this thread wait until showDownloadedData returns,
        /// and only then are the memory figures, status and cursor reset.
        /// </summary>
        private void parseData()
        {
            processDataFromAnotherThread();
            changeStatusFromAnotherThread();
        }

        /// <summary>
        /// The parameter is an object to fit a parameterized thread start. Each file is copied to
        /// the current folder without overwrite, which the earlier emptying allows. The history
        /// copy is skipped if the file is already there. A failure is reported for that file and
        /// the loop goes on with the next; because both copies share one try, a failed current copy
        /// also skips the history copy.
        /// </summary>
        private void downloadData(object List)
        {
            string[] file_list = (string[])List;
            for (int i = 0; i < file_list.Length; i++)
            {
                try
                {
                    File.Copy(file_list[i], Path.Combine(m_currentDataPath, Path.GetFileName(file_list[i])));
                    if (!File.Exists(Path.Combine(m_historyDataPath, Path.GetFileName(file_list[i]))))
                    {
                        File.Copy(file_list[i], Path.Combine(m_historyDataPath, Path.GetFileName(file_list[i])));
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Path.GetFileName(file_list[i]) + " " + m_loc.GetLocalizedText("is damaged!", true), m_loc.GetLocalizedText("Error!", true));
                }
            }
        }

        /// <summary>
        /// Only files directly in the current folder are deleted; sub-folders are left untouched.
        /// </summary>
        private void deleteData()
        {
            foreach (string file in Directory.GetFiles(m_currentDataPath))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Runs on a worker thread. Status and the flight-counter question are marshaled to the UI
        /// thread.
        /// </summary>
        private void eraseData()
        {
            try
            {
                // Only the FLT*.dat logs are deleted; SETTINGS.dat and COMMANDS.dat stay on the
                // drive.
                string[] file_list = Directory.GetFiles(m_driveLetter, "FLT*.dat");
                for (int i = 0; i < file_list.Length; i++)
                {
                    File.Delete(file_list[i]);
                }
                // The memory figures are refreshed before the confirmation, so the bar already
                // shows the freed space.
                changeStatusFromAnotherThread();
                MessageBox.Show(m_loc.GetLocalizedText("Data erased!", true));
            }
            catch
            {
                MessageBox.Show(m_loc.GetLocalizedText("Unable erase data from device!", true), m_loc.GetLocalizedText("Error!", true));
                // After a failure the form closes, and the return skips the flight-counter
                // question.
                this.closeFormFromAnotherThread();
                return;
            }
            // The question is asked only after a successful erase.
            this.resetFlightCounter();
        }

        /// <summary>
        /// When called on a worker thread, Invoke runs this same method on the UI thread and waits
        /// for it, so the else branch always runs on the UI thread.
        /// </summary>
        public void processDataFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                ProcessDataFromAnotherThread dIFAF = new ProcessDataFromAnotherThread(processDataFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                ((mainForm)this.m_parent).showDownloadedData(this.m_currentDataPath, this.m_fwVersion, DEVICE.ALTIS_NANO);
            }
        }

        /// <summary>
        /// This follows the same Invoke pattern: the memory figures, status text and cursor are
        /// updated only on the UI thread.
        /// </summary>
        public void changeStatusFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                ChangeStatusFromAnotherThread dIFAF = new ChangeStatusFromAnotherThread(changeStatusFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                this.SetMemoryUsageForAllComponents();

                labelStatusBar.Text = "...";
                labelStatusBar.Refresh();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Close must run on the UI thread, so worker threads call this method instead.
        /// </summary>
        public void closeFormFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                CloseFormFromAnotherThread dIFAF = new CloseFormFromAnotherThread(closeFormFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Invoke blocks the erase thread until the user answers.
        /// </summary>
        private void resetFlightCounter()
        {
            if (this.InvokeRequired)
            {
                // The ChangeStatusFromAnotherThread delegate type is reused because it accepts
                // this method, which is parameterless and returns void.
                ChangeStatusFromAnotherThread dIFAF = new ChangeStatusFromAnotherThread(resetFlightCounter);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                if (MessageBox.Show(m_loc.GetLocalizedText("Do you also want to reset flight counter?", true), m_loc.GetLocalizedText("Reset flight counter!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // SaveCommands ORs this command with any command still pending in
                    // COMMANDS.dat, so an earlier request is kept.
                    if (this.SaveCommands(C_COMMAND_RESET_FLIGHT_COUNTER) == false)
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Reseting of flight counter has been unsuccessfull!", true));
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        Thread thrAnonymous = new Thread(this.threadHandlerForMsgBox);
                        thrAnonymous.Start(m_loc.GetLocalizedText("The reseting is compelete, the device must disconnect device and then re-connect!", true));
                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// MessageBox.Show blocks its thread, so showing it on a thread of its own lets the form
        /// close at once.
        /// </summary>
        private void threadHandlerForMsgBox(object text)
        {
            MessageBox.Show((string)text);
        }

        #endregion

        #region Form events

        /// <summary>
        /// The viewer skips all of this. Otherwise the save prompt appears only after a change, the
        /// device's .sn file is removed, and the result is set for the caller.
        /// </summary>
        private void WizzardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_viewer == false)
            {
                DialogResult answer = DialogResult.None;
                if (m_changeOfParameter)
                {
                    answer = MessageBox.Show(m_loc.GetLocalizedText("Do you want to save changed settings to the device?", true), m_loc.GetLocalizedText("Save", true), MessageBoxButtons.YesNo);
                }

                if (answer == DialogResult.Yes)
                {
                    SaveSettings();
                }

                // The lock file mainForm made for this device.
                File.Delete(Path.Combine(m_comAppPath, m_serialNumber + ".sn"));

                // m_newFirmwareCheckByUser becomes true when the user answers the upgrade prompt
                // either Yes or No, so either answer gives Yes here.
                if (m_newFirmwareCheckByUser == true)
                {
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    this.DialogResult = DialogResult.No;
                }
            }
        }

        /// <summary>
        /// The firmware prompt runs only after the form is on screen.
        /// </summary>
        private void WizzardForm_Shown(object sender, EventArgs e)
        {
            // The check runs while m_formShown is still false. An upgrade started from its prompt
            // reloads the settings, and the later assignment then marks the form as shown.
            this.FW_Refresh();
            m_formShown = true;
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form whichever control has
        /// focus. PerformClick does nothing for the hidden buttons of the viewer.
        /// </summary>
        private void WizardNanoAltForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The Escape check ignores modifier keys, while the other two shortcuts need Ctrl:
            // Ctrl+D downloads and Ctrl+E erases.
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

        #endregion

        #region settings

        /// <summary>
        /// Writes SETTINGS.dat in the log version 6 layout that FillForm reads, 102 bytes low byte
        /// first, only if the file already exists. The Nano keeps in bytes 16-22 the font size,
        /// current competition, PWM-out down time, energy limit and screen; one COM port in byte
        /// 23. Bytes it does not use are written as 0.
        /// </summary>
        private void SaveSettings()
        {
            // An absent SETTINGS.dat is reported as a missing drive, and nothing is written.
            if (File.Exists(m_driveLetter + "//SETTINGS.dat"))
            {
                FileStream fs = File.OpenWrite(m_driveLetter + "//SETTINGS.dat");

                // The 200-byte buffer starts as all zeros. Only the first iterator bytes are
                // written, which is 102 after the padding step. A byte counter is enough, since it
                // never passes 255 here.
                byte[] bytes = new byte[200];
                byte iterator = 0;

                // 0-1 competition options
                bytes[iterator++] = (byte)m_competitionOptions;
                // Shifting a short right is arithmetic, and the byte cast keeps the low 8 bits: a
                // word of 0x8001 is written as 0x01 then 0x80.
                bytes[iterator++] = (byte)(m_competitionOptions >> 8);

                // 2-3 switch at altitude
                bytes[iterator++] = (byte)m_switchAltitude;
                bytes[iterator++] = (byte)(m_switchAltitude >> 8);

                // 4-5 switch time
                bytes[iterator++] = (byte)m_switchTime;
                bytes[iterator++] = (byte)(m_switchTime >> 8);

                // 6-7 logging options
                bytes[iterator++] = (byte)m_loggingOptions;
                bytes[iterator++] = (byte)(m_loggingOptions >> 8);

                // 8 sample time
                bytes[iterator++] = (byte)m_sampleTime;

                // 9 measure screen toggle time - not used by the Nano
                bytes[iterator++] = 0x00;

                // 10-11 trigger altitude
                bytes[iterator++] = (byte)m_triggerAltitude;
                bytes[iterator++] = (byte)(m_triggerAltitude >> 8);

                // 12-15 logged data
                bytes[iterator++] = (byte)m_loggedData;
                bytes[iterator++] = (byte)(m_loggedData >> 8);
                bytes[iterator++] = (byte)(m_loggedData >> 16);
                bytes[iterator++] = (byte)(m_loggedData >> 24);

                // 16 font size, 17 current competition, 18 PWM-out down time, 19 energy limit,
                // 20-21 not used, 22 screen
                bytes[iterator++] = (byte)m_fontSizeScreen;
                // This is the combo position of the chosen competition; CUSTOM is stored as its
                // own index.
                bytes[iterator++] = (byte)m_currentCompetition;
                bytes[iterator++] = (byte)m_pwmOutDownTime;
                bytes[iterator++] = (byte)m_energyLimit;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = 0x00;
                bytes[iterator++] = (byte)m_showScreen;

                // 23 COM settings
                bytes[iterator++] = (byte)m_COM_Settings;

                // 24-25 firmware version
                bytes[iterator++] = (byte)m_fw_version_h;
                bytes[iterator++] = (byte)m_fw_version_l;

                // 26 settings screen duration
                bytes[iterator++] = (byte)m_initScreenTimeDuration;

                // 27 anti-zoom
                bytes[iterator++] = (byte)m_antiZoom;

                // 28-31 serial number
                bytes[iterator++] = (byte)m_serialNumber;
                // The serial number is written low byte first: 0x00012345 becomes 45 23 01 00.
                bytes[iterator++] = (byte)(m_serialNumber >> 8);
                bytes[iterator++] = (byte)(m_serialNumber >> 16);
                bytes[iterator++] = (byte)(m_serialNumber >> 24);

                // 32-35 dummy
                bytes[iterator++] = (byte)m_dummyPWS;
                bytes[iterator++] = (byte)(m_dummyPWS >> 8);
                bytes[iterator++] = (byte)(m_dummyPWS >> 16);
                bytes[iterator++] = (byte)(m_dummyPWS >> 24);

                // 36-67 number of F5K launches and their 15 switch altitudes
                for (int i = 0; i < 16; i++)
                {
                    bytes[iterator++] = (byte)m_FlightsWithAltitudes[i];
                    bytes[iterator++] = (byte)(m_FlightsWithAltitudes[i] >> 8);
                }

                // 68-69 energy limit in Joule
                bytes[iterator++] = (byte)m_energyLimitJoule;
                bytes[iterator++] = (byte)(m_energyLimitJoule >> 8);

                // 70-71 height limit
                bytes[iterator++] = (byte)m_heightLimit;
                bytes[iterator++] = (byte)(m_heightLimit >> 8);

                // 72-75 M-link nibbles 0-7
                bytes[iterator] = (byte)(MlinkSettings[0] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[1] << 4);

                bytes[iterator] = (byte)(MlinkSettings[2] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[3] << 4);

                bytes[iterator] = (byte)(MlinkSettings[4] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[5] << 4);

                bytes[iterator] = (byte)(MlinkSettings[6] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[7] << 4);

                // 76-79 log version
                bytes[iterator++] = (byte)m_LogVersion;
                bytes[iterator++] = (byte)(m_LogVersion >> 8);
                bytes[iterator++] = (byte)(m_LogVersion >> 16);
                bytes[iterator++] = (byte)(m_LogVersion >> 24);

                // 80-82 M-link nibbles 8-12
                bytes[iterator] = (byte)(MlinkSettings[8] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[9] << 4);

                bytes[iterator] = (byte)(MlinkSettings[10] & 0x0f);
                bytes[iterator++] |= (byte)(MlinkSettings[11] << 4);

                // The thirteenth setting has no partner, so this byte's high nibble stays 0.
                // MlinkSettings must hold at least 13 entries.
                bytes[iterator++] = (byte)(MlinkSettings[12] & 0x0f);

                // 83 custom start check time, 84-85 competition options 2
                bytes[iterator++] = (byte)m_zoomTimeWindow;
                bytes[iterator++] = (byte)m_competitionOptions2;
                bytes[iterator++] = (byte)(m_competitionOptions2 >> 8);

                // 86-101 zero padding
                iterator += 16;

                // This writes 102 bytes: the 86 filled ones followed by the 16 zeros that were
                // skipped over.
                for (int i = 0; i < iterator; i++)
                {
                    fs.WriteByte(bytes[i]);
                }

                fs.Close();
                MessageBox.Show(m_loc.GetLocalizedText("Settings are successfully saved!", true), m_loc.GetLocalizedText("Settings saved!", true));

                // The flag is cleared only after a write, so the close prompt does not ask again.
                m_changeOfParameter = false;
            }
            else
            {
                MessageBox.Show(m_loc.GetLocalizedText("The destination drive does not exist!", true), m_loc.GetLocalizedText("Error!", true));
            }
        }

        #endregion

        #region send commands

        /// <summary>
        /// The command still pending in COMMANDS.dat, or 0.
        /// </summary>
        private int LoadCommands()
        {
            // BinaryReader reads little-endian 32-bit words. The command counts as valid when the
            // first two words are equal and the third is twice that value: 4, 4, 8 gives 4. A file
            // shorter than 12 bytes makes a read throw, which gives 0, and so does an absent file.
            string fileName = m_driveLetter + "//COMMANDS.dat";
            try
            {
                if (File.Exists(fileName))
                {
                    BinaryReader binReader = new BinaryReader(File.Open(fileName, FileMode.Open));

                    int command1 = binReader.ReadInt32();
                    int command2 = binReader.ReadInt32();
                    int command3 = binReader.ReadInt32();
                    binReader.Close();

                    if ((command1 == command2) && ((2 * command1) == command3))
                    {
                        return command1;
                    }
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
        /// Writes COMMANDS.dat (0x1000 bytes: command, command, twice the command, as 32-bit
        /// words, then zeros), keeping a command still pending. The device acts on it after it is
        /// reconnected.
        /// </summary>
        private bool SaveCommands(int command)
        {
            try
            {
                // Pending commands are merged by OR: a pending 1 plus a new 2 writes 3, so both
                // requests reach the device.
                command |= LoadCommands();
                if (File.Exists(m_driveLetter + "//COMMANDS.dat"))
                {
                    File.Delete(m_driveLetter + "//COMMANDS.dat");
                }
                FileStream fs = File.Create(m_driveLetter + "//COMMANDS.dat");

                byte[] bytes = new byte[0x1000];

                int iterator = 0;

                // Each word carries only the low byte of its value and zeros above it: for a
                // command of 0x10, the file starts 10 00 00 00 10 00 00 00 20 00 00 00. Everything
                // after the third word stays zero up to 0x1000 bytes.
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

                fs.Write(bytes, 0, bytes.Length);
                fs.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region firmware upgrade handling

        /// <summary>
        /// Offers the first entry of m_FW_List that is newer than the device. Entries of group 4
        /// and above (ERES and competition firmware) count only for a device of the same group.
        /// </summary>
        private void checkFWVersion()
        {
            // loadedFW takes its Group and Version_Double from the version text the device
            // reported.
            FW_Detail loadedFW = new FW_Detail();
            FW_Detail fwToOfferUpgrade = null;
            loadedFW.Version_Text = m_fwVersion;

            foreach (FW_Detail fwOD in m_FW_List)
            {
                // An entry of group 4 or above is considered only for a device of that same group;
                // lower groups apply to every device.
                if ((fwOD.Group >= 4) && (fwOD.Group != loadedFW.Group))
                {
                    continue;
                }
                // The loop stops at the first newer entry in list order, so the order of m_FW_List
                // decides which newer version is offered.
                if (fwOD.Version_Double > loadedFW.Version_Double)
                {
                    fwToOfferUpgrade = fwOD;
                    break;
                }
            }

            if ((fwToOfferUpgrade != null) && m_isNewVersion)
            {
                MessageBox.Show(m_loc.GetLocalizedText("A newer version of firmware is available!", true) + "\n" + fwToOfferUpgrade.Description, m_loc.GetLocalizedText("A newer version available!", true));
                DialogResult dialogResult = MessageBox.Show(m_loc.GetLocalizedText("Do you want to upgrade firmware now?", true), m_loc.GetLocalizedText("Firmware upgrade!", true), MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    // PerformClick runs the whole upgrade, including any reload, before the flag
                    // below is set.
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
            // This is the single entry point for the check, used by the Shown event, the
            // DownloadFirmwareReady setter and a finished upgrade.
            checkFWVersion();
        }

        #endregion
    }
}
