/*
 * Holds the parts of the settings wizard form that fill the controls and react to them. The fill
 * methods set check boxes, combos and numeric boxes from device values and then store those exact
 * values in m_ fields. Each handler writes a change back into those fields as option bits or
 * scaled integers. Competition-related handlers then call SetCompetitionType to show which
 * predefined competition, if any, still matches. Once WizardAltForm_Shown has set m_formShown,
 * handlers also set m_changeOfParameter. The buttons move between tabs, save, start the firmware
 * wizard, and download or erase FLT*.dat files on worker threads that return to the UI thread
 * through Invoke. On close, the form offers to save if m_changeOfParameter is set.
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
    public partial class WizardAltForm : Form
    {
        #region Fill the controls

        /// <summary>
        /// Sets the competition check boxes from the two competition options words. Their handlers
        /// set or clear their own bits; the words then get every other bit back as given.
        /// </summary>
        private void setCompetitionOptions(int options, int options2)
        {
            // Each Checked assignment raises checkBoxCompetition_CheckedChanged when the state
            // changes, so the handler edits m_competitionOptions and re-enables the value boxes
            // while this method runs.
            checkBoxAltitudeSwitch.Checked   = (options & C_MASK_COMPET_ALTITUDE_SWITCH) != 0;
            checkBoxTimeSwitch.Checked       = (options & C_MASK_COMPET_TIME_SWITCH) != 0;
            checkBoxAntiZoom.Checked         = (options & C_MASK_COMPET_ANTI_ZOOM) != 0;
            checkBoxEnergySwitch.Checked     = (options & C_MASK_COMPET_ENERGY_LIMITER) != 0;
            // The Joule bit is compared against the whole mask with ==, so if the mask had several
            // bits, all of them would have to be set. radioButton1 is set to the opposite, so
            // exactly one of the pair ends up checked.
            radioButton2.Checked             = (options & C_MASK_COMPET_JOULE) == C_MASK_COMPET_JOULE;
            radioButton1.Checked             = !radioButton2.Checked;
            checkBoxPwmOutDownTime.Checked   = (options & C_MASK_COMPET_SLOW_DOWN_TRHOTTLE_OFF) != 0;
            checkbox_height_limit.Checked    = (options & C_MASK_HEIGHT_LIMIT) != 0;
            // Only the custom start check comes from the second word; checkbox_height_limit above
            // reads C_MASK_HEIGHT_LIMIT from the first word.
            checkBoxCustomStartCheck.Checked = (options2 & COMPET2_ZOOM_TIME_WINDOW_CHECK) != 0;

            // These must come after the Checked assignments. The radio-button handler also
            // rewrites the Joule bit, so assigning here makes the stored words equal the arguments
            // whatever the handlers did on the way.
            m_competitionOptions  = options;
            m_competitionOptions2 = options2;
        }

        /// <summary>
        /// F5J screen or measurement screens. Other codes (a screen this form has no button for)
        /// select the measurement screens button but are kept as the device has them.
        /// </summary>
        private void setShowScreen(int screen)
        {
            // Any other code, C_MASK_SCREEN_MEAS included, takes the else branch.
            if (screen == C_MASK_SCREEN_F5J)
            {
                radioButtonF5J.Checked = true;
            }
            else
            {
                // Checking this button raises radioButtonScreen_CheckedChanged, which writes
                // C_MASK_SCREEN_MEAS into m_showScreen; the next line puts the given code back.
                radioButtonMeas6R.Checked = true;
            }
            // This is assigned after the buttons so an unknown screen code survives the handler's
            // rewrite, because IsCompetitionSet compares this raw value.
            m_showScreen = screen;
        }

        /// <summary>
        /// The list port A offers depends on the firmware (FillForm fills the combo from it).
        /// </summary>
        private Type COMAListType()
        {
            // m_competitionFW is tested first, so if both flags are set the plain competition list
            // is used.
            if (m_competitionFW)
            {
                return typeof(COM_SETTINGS_A_COMP);
            }
            if (m_competitionFW_ERES)
            {
                return typeof(COM_SETTINGS_A_COMP_ALES);
            }
            return typeof(COM_SETTINGS_A_NORM);
        }

        /// <summary>
        /// Selects the two COM combos. Port A is stored as a COM_SETTINGS_A_NORM code; the
        /// competition lists hold some of the same options at other positions, so the item is
        /// found by name. A code no list item stands for leaves the combo without a selection and
        /// is kept as the device has it.
        /// </summary>
        private void setCOMSettings(int comA, int comB)
        {
            // Enum.GetName returns null for a value with no named member. Array.IndexOf then finds
            // no match and returns -1. Example: a name at position 3 in COM_SETTINGS_A_NORM but at
            // position 1 in the competition list selects item 1.
            string nameA = Enum.GetName(typeof(COM_SETTINGS_A_NORM), comA);
            int indexA = Array.IndexOf(Enum.GetNames(COMAListType()), nameA);
            // A -1 passes through and clears the selection, which
            // comboBoxCOMA_SelectedIndexChanged ignores. The count check only guards an index past
            // the combo's last item.
            comboBoxCOMA.SelectedIndex = (indexA < comboBoxCOMA.Items.Count) ? indexA : -1;

            // COM_SETTINGS_B runs from 0 without gaps, so its code is the combo index.
            comboBoxCOMB.SelectedIndex = (comB < comboBoxCOMB.Items.Count) ? comB : -1;

            // These are stored after both combos. The handlers convert port A back through names
            // and take port B's index, and these lines override that with the exact codes given,
            // including codes no item stands for.
            m_COMA_Settings = comA;
            m_COMB_Settings = comB;
        }

        /// <summary>
        /// True when the current settings are those of the competition.
        /// </summary>
        private bool IsCompetitionSet(Competition competition)
        {
            // The parser gives the 16-bit words as signed shorts; COMPETIT.DEF as unsigned values.
            return ((m_competitionOptions & 0xFFFF) == competition.competitionOptions)
                && ((m_competitionOptions2 & 0xFFFF) == competition.competitionOptions2)
                && ((m_switchAltitude & 0xFFFF) == competition.switchAltitude)
                && ((m_switchTime & 0xFFFF) == competition.switchTime)
                && (m_antiZoom == competition.antizoomGain)
                && (m_showScreen == competition.showScreen)
                && (m_pwmOutDownTime == competition.pwmOutDownTime)
                && (m_energyLimit == competition.energyLimit)
                && (((m_COMB_Settings << 4) | m_COMA_Settings) == competition.COM_Settings)
                && (m_checkStartTime == competition.checkStartTime);
        }

        /// <summary>
        /// Shows which competition the settings are: the selected one while it still matches,
        /// else the first one that matches, else the custom entry (index 0).
        /// </summary>
        private void SetCompetitionType()
        {
            // Before FillForm has filled every control, the values are not the device's yet.
            if (!m_initForm || m_changeCompetition)
            {
                // m_changeCompetition is set while comboBoxCompetition_SelectionChangeCommitted
                // pushes a competition into the controls one by one. Without this return, each
                // value handler would match a half-applied set and could flip the combo to custom
                // part-way.
                return;
            }

            // The smaller count is used so that neither m_competitions nor the combo is indexed
            // past its end when their lengths differ.
            int count = Math.Min(m_competitions.Count, comboBoxCompetition.Items.Count);
            if (count == 0)
            {
                return;
            }

            // The search starts at the custom entry and stays there when nothing matches.
            int selected = Competition.C_UNSELECT_COMPETITION_INDEX;
            // Checking the current selection first matters when two competitions have identical
            // settings. The one the user picked stays shown instead of jumping to the first
            // duplicate.
            if ((comboBoxCompetition.SelectedIndex > Competition.C_UNSELECT_COMPETITION_INDEX) && (comboBoxCompetition.SelectedIndex < count)
                && IsCompetitionSet(m_competitions[comboBoxCompetition.SelectedIndex]))
            {
                selected = comboBoxCompetition.SelectedIndex;
            }
            else
            {
                // The scan starts after the custom index, so the custom entry is never tested.
                // Example: with entries 1 and 2 both matching and neither selected, the loop stops
                // at 1.
                for (int i = Competition.C_UNSELECT_COMPETITION_INDEX + 1; i < count; i++)
                {
                    if (IsCompetitionSet(m_competitions[i]))
                    {
                        selected = i;
                        break;
                    }
                }
            }

            // Setting SelectedIndex in code raises SelectedIndexChanged but not
            // SelectionChangeCommitted, so the controls are not reloaded from the competition.
            comboBoxCompetition.SelectedIndex = selected;
            // This keeps m_currentCompetition in step with the combo for any code that reads it.
            m_currentCompetition = selected;
        }

        /// <summary>
        /// A competition's value out of the control's range is set to the nearest limit.
        /// </summary>
        private void SetNumericValue(NumericUpDown control, decimal value)
        {
            // Clamps the value into the control's range; for example, Minimum 0, Maximum 500 and
            // value 650 give 500. NumericUpDown throws ArgumentOutOfRangeException for a Value
            // outside its range, and ValueChanged then fires only if the clamped value differs
            // from the current one.
            control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }

        /// <summary>
        /// Localized tooltip texts use a backslash as their line separator.
        /// </summary>
        private string ConvertToolTip(string localizedText)
        {
            // Every backslash becomes CRLF, so a tooltip cannot show a literal backslash; for
            // example, "a\b" shows as two lines.
            return localizedText.Replace(@"\", "\r\n");
        }

        /// <summary>
        /// Builds one ToolTip shared by the logging, competition and COM controls. Each text comes
        /// from m_loc and is passed through ConvertToolTip.
        /// </summary>
        private void CreateToolTip()
        {
            ToolTip toolTip = new ToolTip();
            // The delays are in milliseconds: a tip appears after 1 s, stays 10 s, and takes 0.5 s
            // when moving between controls. ShowAlways lets tips appear even while the form is not
            // the active window.
            toolTip.AutoPopDelay = 10000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
            // Logging
            toolTip.SetToolTip(this.labelTrigType, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Trigger Type", true)));
            toolTip.SetToolTip(this.labelSampleTime, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Sample time", true)));
            toolTip.SetToolTip(this.labelTrigAlt, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Trigger altitude", true)));
            toolTip.SetToolTip(this.checkBoxLogAltitude, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude", true)));
            toolTip.SetToolTip(this.checkBoxLogThrottleIn, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Throttle in", true)));
            toolTip.SetToolTip(this.checkBoxLogThrottleOut, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Throttle out", true)));
            toolTip.SetToolTip(this.checkBoxLogTemp, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Temperature", true)));
            toolTip.SetToolTip(this.checkBoxLogOnBoardVolt, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Onboard Voltage", true)));
            // Competition
            toolTip.SetToolTip(this.labelCompetitionType, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Competition type", true)));
            toolTip.SetToolTip(this.checkBoxAltitudeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Altitude switch", true)));
            toolTip.SetToolTip(this.checkBoxTimeSwitch, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - Time switch", true)));
            // COM
            toolTip.SetToolTip(this.comboBoxCOMA, ConvertToolTip(m_loc.GetLocalizedText("Tooltip - COM", true)));
        }

        /// <summary>
        /// Set the progress bar and label usage for data memory in this class.
        /// </summary>
        private void SetMemoryUsageForAllComponents()
        {
            // The figure is read from m_driveLetter on every call, so it follows the drive after a
            // download or erase.
            m_memoryUsage = GetMemoryUsage(m_driveLetter);

            // Converts per mille to percent for the bar by integer division: 734 becomes 73.
            progressBarMemUsage.Value = m_memoryUsage / 10;

            // The label gets the full per-mille value, so it can show one decimal: 734 shows as
            // 73.4 %.
            this.SetMemoryUsageLabel(m_memoryUsage);
        }

        /// <summary>
        /// Used space of the device drive in per mille.
        /// </summary>
        private int GetMemoryUsage(string driveName)
        {
            // TotalFreeSpace counts all free space on the volume, not only the space the current
            // user's quota allows, which would be AvailableFreeSpace.
            DriveInfo di = new DriveInfo(driveName);
            long totalSpace = di.TotalSize;
            long freeSpace = di.TotalFreeSpace;

            // Multiplying before dividing keeps precision in long arithmetic. Example:
            // 8,000,000,000 total and 2,000,000,000 free give 6,000,000,000 * 1000 / 8,000,000,000
            // = 750.
            return (int)((totalSpace - freeSpace) * 1000 / totalSpace);
        }

        /// <summary>
        /// Colours: below 330 lime, 330 to 659 orange, 660 and up red.
        /// </summary>
        private void SetMemoryUsageLabel(double memoryUsage)
        {
            // The three ranges meet at 330 and 660 with no gap between them, so any ordinary
            // number gets a colour.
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
            // Dividing in double keeps the tenth (734 gives 73.4). ToString uses the current
            // culture, so some locales print 73,4.
            double number = (double)memoryUsage / 10;
            labelMemoryUsage.Text = number.ToString() + " %";
        }

        #endregion

        #region Competition settings handlers

        /// <summary>
        /// One handler for the competition check boxes: sets or clears the box's bit, then
        /// enables the values of the checked boxes. Wired to CheckedChanged, which Mono also raises
        /// when code sets Checked (CheckStateChanged it raises only for clicks).
        /// </summary>
        private void checkBoxCompetition_CheckedChanged(object sender, EventArgs e)
        {
            // Any sender not tested below falls to C_MASK_HEIGHT_LIMIT, so wiring another box to
            // this handler would toggle the height-limit bit.
            int mask;
            if (sender == checkBoxAltitudeSwitch)
            {
                mask = C_MASK_COMPET_ALTITUDE_SWITCH;
            }
            else if (sender == checkBoxTimeSwitch)
            {
                mask = C_MASK_COMPET_TIME_SWITCH;
            }
            else if (sender == checkBoxAntiZoom)
            {
                mask = C_MASK_COMPET_ANTI_ZOOM;
            }
            else if (sender == checkBoxEnergySwitch)
            {
                mask = C_MASK_COMPET_ENERGY_LIMITER;
            }
            else if (sender == checkBoxPwmOutDownTime)
            {
                mask = C_MASK_COMPET_SLOW_DOWN_TRHOTTLE_OFF;
            }
            else
            {
                mask = C_MASK_HEIGHT_LIMIT;
            }

            // Only this box's bit changes, so every other bit of m_competitionOptions, including
            // the Joule bit and bits with no box, keeps its value.
            if (((CheckBox)sender).Checked)
            {
                m_competitionOptions |= mask;
            }
            else
            {
                m_competitionOptions &= ~mask;
            }

            // ERES firmware leaves only the altitude switch value editable. Anti-zoom can only be
            // set together with the altitude switch.
            bool editable = !m_competitionFW_ERES;
            // Under ERES the altitude value stays enabled even with its box cleared. Every other
            // value needs its box checked and non-ERES firmware.
            numericUpDownAltSwitch.Enabled = checkBoxAltitudeSwitch.Checked || m_competitionFW_ERES;
            checkBoxAntiZoom.Enabled = checkBoxAltitudeSwitch.Checked && editable;
            // This follows checkBoxAntiZoom.Enabled, so clearing the altitude switch also disables
            // the anti-zoom value while its check mark stays.
            numericUpDownAntiZoom.Enabled = checkBoxAntiZoom.Enabled && checkBoxAntiZoom.Checked;
            numericUpDownTimeSwitch.Enabled = checkBoxTimeSwitch.Checked && editable;
            numericUpDownEnergySwitch.Enabled = checkBoxEnergySwitch.Checked && editable;
            numericUpDownEnergySwitchJoule.Enabled = checkBoxEnergySwitch.Checked && editable;
            radioButton1.Enabled = checkBoxEnergySwitch.Checked && editable;
            radioButton2.Enabled = checkBoxEnergySwitch.Checked && editable;
            numericUpDownPwmOutDownTime.Enabled = checkBoxPwmOutDownTime.Checked && editable;
            numericUpDownHeightLimit.Enabled = checkbox_height_limit.Checked && editable;

            // Re-matches a competition after each bit change. SetCompetitionType itself returns
            // early while a competition is being applied or before the form is filled.
            SetCompetitionType();
            // Before WizardAltForm_Shown sets m_formShown, changes come from filling the form and
            // must not count as edits. Otherwise the close prompt would offer to save settings the
            // user never touched.
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// radioButton1 sets the energy limit in tens (byte 32), radioButton2 in Joule (bytes
        /// 68-69); the Joule bit says which one the device uses.
        /// </summary>
        private void radioButtonEnergy_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons share this handler, and one switch raises it twice, once for the button
            // losing its check. Returning on that call applies the change only once.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            // radioButton2 decides the bit whichever button raised the event.
            if (radioButton2.Checked)
            {
                m_competitionOptions |= C_MASK_COMPET_JOULE;
            }
            else
            {
                m_competitionOptions &= ~C_MASK_COMPET_JOULE;
            }
            // Only one energy box is visible at a time, but m_energyLimit and m_energyLimitJoule
            // both keep their values.
            numericUpDownEnergySwitchJoule.Visible = radioButton2.Checked;
            numericUpDownEnergySwitch.Visible = !radioButton2.Checked;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Copies the altitude switch value into m_switchAltitude, dropping any fraction,
        /// re-matches a competition, and marks an edit once the form is shown.
        /// </summary>
        private void numericUpDownAltSwitch_ValueChanged(object sender, EventArgs e)
        {
            m_switchAltitude = (int)numericUpDownAltSwitch.Value;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Does the same as the altitude handler for the time switch value in m_switchTime.
        /// </summary>
        private void numericUpDownTimeSwitch_ValueChanged(object sender, EventArgs e)
        {
            m_switchTime = (int)numericUpDownTimeSwitch.Value;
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
            // Any rounding from the multiply is dropped by the cast, so 1.239 also stores 123.
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The cast truncates, so 259 also stores 25, which reads back as 250 when a competition is
        /// applied.
        /// </summary>
        private void numericUpDownEnergySwitch_ValueChanged(object sender, EventArgs e)
        {
            // Tens, so 250 becomes 25 (byte 32).
            m_energyLimit = (int)(numericUpDownEnergySwitch.Value / 10);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Unlike the tens value, this one does not call SetCompetitionType: the Joule value is not
        /// among the fields IsCompetitionSet compares, only the Joule bit is.
        /// </summary>
        private void numericUpDownEnergySwitchJoule_ValueChanged(object sender, EventArgs e)
        {
            m_energyLimitJoule = (int)numericUpDownEnergySwitchJoule.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownPwmOutDownTime_ValueChanged(object sender, EventArgs e)
        {
            // Tenths, so 1.2 becomes 12 (byte 34).
            m_pwmOutDownTime = (int)(numericUpDownPwmOutDownTime.Value * 10);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// This also skips SetCompetitionType, because m_heightLimit is not part of the competition
        /// match; only its enable bit in the options word is.
        /// </summary>
        private void numericUpDownHeightLimit_ValueChanged(object sender, EventArgs e)
        {
            m_heightLimit = (int)numericUpDownHeightLimit.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Code-driven selections from SetCompetitionType land here too. An index of -1 (no
        /// selection) leaves m_currentCompetition as it was.
        /// </summary>
        private void comboBoxCompetition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCompetition.SelectedIndex >= 0)
            {
                m_currentCompetition = comboBoxCompetition.SelectedIndex;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Raised only when the user picks a competition: its settings go to the controls (and,
        /// through their handlers, to the fields). The custom entry changes nothing.
        /// </summary>
        private void comboBoxCompetition_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int index = comboBoxCompetition.SelectedIndex;
            // The custom entry and any index past the loaded list return without touching a
            // control.
            if ((index <= Competition.C_UNSELECT_COMPETITION_INDEX) || (index >= m_competitions.Count))
            {
                return;
            }
            Competition competition = m_competitions[index];

            // Blocks SetCompetitionType until every control holds the new competition's value. It
            // is cleared before the final match.
            m_changeCompetition = true;
            // The check boxes go first so their handlers enable the matching value boxes. The
            // options words are then restored to exactly the competition's values.
            setCompetitionOptions(competition.competitionOptions, competition.competitionOptions2);
            SetNumericValue(numericUpDownAltSwitch, competition.switchAltitude);
            SetNumericValue(numericUpDownTimeSwitch, competition.switchTime);
            // Competition values are scaled integers: antizoomGain 123 becomes 1.23,
            // pwmOutDownTime 12 becomes 1.2 and energyLimit 25 becomes 250. The value handlers
            // scale them back into the fields.
            SetNumericValue(numericUpDownAntiZoom, (decimal)competition.antizoomGain / 100);
            SetNumericValue(numericUpDownPwmOutDownTime, (decimal)competition.pwmOutDownTime / 10);
            SetNumericValue(numericUpDownEnergySwitch, competition.energyLimit * 10);
            SetNumericValue(numericUpDownCustomStartTime, competition.checkStartTime);
            setShowScreen(competition.showScreen);
            // COM_Settings packs port A in the low nibble and port B in the high nibble: 0x21
            // gives A = 1 and B = 2. This matches the (B << 4) | A test in IsCompetitionSet.
            setCOMSettings(competition.COM_Settings & 0x0F, competition.COM_Settings >> 4 & 0x0F);
            // Cleared before the final match, so the match runs once over the complete set. A
            // value clamped by SetNumericValue can make it fall back to custom.
            m_changeCompetition = false;

            SetCompetitionType();
            // Set without checking m_formShown, because this path runs only on the user's pick.
            m_changeOfParameter = true;
        }

        #endregion

        #region Logging settings handlers

        /// <summary>
        /// One handler for the nine logged-data boxes; box i stands for bit 1 &lt;&lt; i of
        /// m_loggedData (bytes 12-15).
        /// </summary>
        private void checkBoxLog_CheckedChanged(object sender, EventArgs e)
        {
            // The array order fixes the bit numbers: altitude is bit 0, temperature 1, throttle in
            // 2, onboard voltage 3, throttle out 4, and the four Pws boxes bits 5 to 8.
            CheckBox[] boxes = { checkBoxLogAltitude, checkBoxLogTemp, checkBoxLogThrottleIn, checkBoxLogOnBoardVolt, checkBoxLogThrottleOut,
                                 checkBoxLogPwsVoltage, checkBoxLogPwsCurrent, checkBoxLogPwsPower, checkBoxlogPwsEnergy };
            // Example: checkBoxLogOnBoardVolt is at index 3, so its mask is 8.
            int mask = 1 << Array.IndexOf(boxes, sender);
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

        /// <summary>
        /// Toggles only C_MASK_OVERWRITE_DATA and leaves the trigger bits in m_loggingOptions
        /// alone.
        /// </summary>
        private void checkBoxOverwriteData_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOverwriteData.Checked)
            {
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
        /// After a selection exactly one trigger bit is set; the trigger altitude is editable only
        /// for the altitude trigger.
        /// </summary>
        private void comboBoxTrigType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1, or any index outside the three cases, changes neither the bits nor
            // the trigger altitude box.
            switch (comboBoxTrigType.SelectedIndex)
            {
                // The combo index is compared with the TRIGGER_TYPE values, so the combo's item
                // order must follow the enum.
                case (int)TRIGGER_TYPE.Altitude_Trigger:
                    m_loggingOptions |= C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions &= ~C_MASK_ALWAYS_ON;
                    m_loggingOptions &= ~C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = true;
                    break;
                case (int)TRIGGER_TYPE.RC_Trigger:
                    m_loggingOptions &= ~C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions &= ~C_MASK_ALWAYS_ON;
                    m_loggingOptions |= C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = false;
                    break;
                case (int)TRIGGER_TYPE.Always_On:
                    m_loggingOptions &= ~C_MASK_ALTITUDE_TRIGGER;
                    m_loggingOptions |= C_MASK_ALWAYS_ON;
                    m_loggingOptions &= ~C_MASK_RC_TRIGGER;
                    numericUpDownTrigAlt.Enabled = false;
                    break;
            }
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The cast truncates, so 2.57 also stores 25.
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
            // The trigger altitude is kept as a whole number, with any fraction dropped.
            m_triggerAltitude = (int)numericUpDownTrigAlt.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        #region COM and screen handlers

        private void comboBoxCOMA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // setCOMSettings leaves -1 when no item fits, and returning here keeps the code it
            // stored.
            if (comboBoxCOMA.SelectedIndex < 0)
            {
                return;
            }
            // Maps the position in the firmware's list back to a COM_SETTINGS_A_NORM code by name,
            // the reverse of setCOMSettings. Enum.Parse throws ArgumentException for a name the
            // normal enum lacks.
            string name = Enum.GetNames(COMAListType())[comboBoxCOMA.SelectedIndex];
            m_COMA_Settings = (int)Enum.Parse(typeof(COM_SETTINGS_A_NORM), name);
            // The M-Link button is enabled only while port A is set to Multiplex_MSB.
            buttonMlinkA.Enabled = (m_COMA_Settings == (int)COM_SETTINGS_A_NORM.Multiplex_MSB);
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void comboBoxCOMB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCOMB.SelectedIndex < 0)
            {
                return;
            }
            // The index is used as the code directly, as in setCOMSettings.
            m_COMB_Settings = comboBoxCOMB.SelectedIndex;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// The M-Link values of port A: each of the 13 gets a 4-bit address (0-15), saved at bytes
        /// 72-75 and 80-82.
        /// </summary>
        private void buttonMlinkA_Click(object sender, EventArgs e)
        {
            // Builds the dialog in code: one label and one 0-15 box per MlinkSettings entry, with
            // rows 26 px apart.
            Form dialog = new Form();
            dialog.Text = m_loc.GetLocalizedText("M-Link settings", true);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            // The height grows with the entry count. 13 entries give 26 * 13 + 48 = 386 px, enough
            // for the rows plus the button row at 26 * 13 + 14 = 352.
            dialog.ClientSize = new Size(250, 26 * MlinkSettings.Length + 48);

            NumericUpDown[] addresses = new NumericUpDown[MlinkSettings.Length];
            for (int i = 0; i < MlinkSettings.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 14 + 26 * i);
                label.Text = m_loc.GetLocalizedText("M-Link value", true) + " " + (i + 1);
                dialog.Controls.Add(label);

                addresses[i] = new NumericUpDown();
                addresses[i].Location = new Point(160, 12 + 26 * i);
                addresses[i].Size = new Size(60, 20);
                addresses[i].Minimum = 0;
                addresses[i].Maximum = 15;
                // Only the low 4 bits are shown, so a stored value above 15 appears as its low
                // nibble (18 shows as 2), and Value never exceeds Maximum.
                addresses[i].Value = MlinkSettings[i] & 0x0F;
                dialog.Controls.Add(addresses[i]);
            }

            Button buttonOk = new Button();
            buttonOk.Text = m_loc.GetLocalizedText("OK", true);
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(12, 26 * MlinkSettings.Length + 14);
            dialog.Controls.Add(buttonOk);

            Button buttonCancel = new Button();
            buttonCancel.Text = m_loc.GetLocalizedText("Cancel", true);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(145, 26 * MlinkSettings.Length + 14);
            dialog.Controls.Add(buttonCancel);

            dialog.AcceptButton = buttonOk;
            dialog.CancelButton = buttonCancel;

            // Passing this as owner lets CenterParent center the dialog on the form. Cancel,
            // Escape or closing the dialog leaves MlinkSettings untouched.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                for (int i = 0; i < MlinkSettings.Length; i++)
                {
                    // Each entry gets the box's whole value, 0 to 15, so any higher bits it held
                    // before are gone.
                    MlinkSettings[i] = (int)addresses[i].Value;
                }
                // Set without checking m_formShown, since the button can only be clicked on a
                // shown form.
                m_changeOfParameter = true;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // together with its child controls.
            dialog.Dispose();
        }

        /// <summary>
        /// One handler for both screen buttons.
        /// </summary>
        private void radioButtonScreen_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the call for the button losing its check, so the value is written once per
            // switch.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            // Only the two known screen codes can come out of this line.
            m_showScreen = radioButtonF5J.Checked ? C_MASK_SCREEN_F5J : C_MASK_SCREEN_MEAS;
            SetCompetitionType();
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// One handler for the six measure-screen combos; combo item i is S_MEASURE[i].
        /// </summary>
        private void comboBoxMeas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The array position is the index into m_measScreen, so comboBoxMeas1 writes
            // m_measScreen[0].
            ComboBox[] combos = { comboBoxMeas1, comboBoxMeas2, comboBoxMeas3, comboBoxMeas4, comboBoxMeas5, comboBoxMeas6 };
            ComboBox combo = (ComboBox)sender;
            if (combo.SelectedIndex < 0)
            {
                return;
            }
            // Stores the S_MEASURE entry's value, not the combo index, so combo items must be in
            // S_MEASURE order.
            m_measScreen[Array.IndexOf(combos, combo)] = S_MEASURE[combo.SelectedIndex].value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownScreenToggleTime_ValueChanged(object sender, EventArgs e)
        {
            // A whole number is stored; any fraction in the box is dropped.
            m_measScreenBigSwitchTime = (int)numericUpDownScreenToggleTime.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        private void numericUpDownSettingsScreenDuration_ValueChanged(object sender, EventArgs e)
        {
            m_initScreenTimeDuration = (int)numericUpDownSettingsScreenDuration.Value;
            if (m_formShown)
            {
                m_changeOfParameter = true;
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Writes the settings when asked. Closing the form prompts again only while
        /// m_changeOfParameter is set.
        /// </summary>
        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Stays on the last tab instead of moving past TabCount - 1.
            tabControlWizzard.SelectedIndex = tabControlWizzard.SelectedIndex + 1 < tabControlWizzard.TabCount ? tabControlWizzard.SelectedIndex + 1 : tabControlWizzard.SelectedIndex;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Stays on the first tab instead of going below index 0.
            tabControlWizzard.SelectedIndex = tabControlWizzard.SelectedIndex - 1 >= 0 ? tabControlWizzard.SelectedIndex - 1 : tabControlWizzard.SelectedIndex;
        }

        private void buttonUpgradeFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                bool allowContinue = true;
                // A missing drive stops the upgrade before any question about data is asked.
                if (System.IO.Directory.Exists(m_driveLetter) == false)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("The destination drive does not exist!", true), m_loc.GetLocalizedText("Error!", true));
                    allowContinue = false;
                }

                // decide what to do with data before firmware
                if (m_downloadedData == false && allowContinue == true)
                {
                    // Asked only while m_downloadedData is false; buttonDownloadData_Click sets it
                    // when a download starts.
                    if (MessageBox.Show(m_loc.GetLocalizedText("Data on your device could be lost after the firmware upgrade! Do you want to continue?", true), m_loc.GetLocalizedText("Firmware upgrade warning!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        allowContinue = false;
                    }
                }

                if (allowContinue == true)
                {
                    // The wizard gets m_loc by ref, this form as parent, the current drive, serial
                    // number, firmware version and firmware list, and ALTIS_V4 as the device.
                    FirmwareUpgradeWizard dlg = new FirmwareUpgradeWizard(ref m_loc, this, m_driveLetter, m_serialNumber, m_fwVersion, m_FW_List, DEVICE.ALTIS_V4);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    try
                    {
                        // Only a Yes result reloads; any other result keeps the form as it is.
                        if (System.Windows.Forms.DialogResult.Yes == dlg.ShowDialog(this))
                        {
                            // Re-read the settings (the wizard may have set a new DriveLetter). The
                            // form is filled again from the start, so the competition list is
                            // rebuilt and SetCompetitionType waits for the end of FillForm.
                            m_initForm = false;
                            m_competitions = new List<Competition>();
                            FillForm();
                            // m_formShown is already true here, so handlers raised during FillForm
                            // set the flag. Clearing it after the refill limits the close prompt
                            // to real edits.
                            m_changeOfParameter = false;
                            // Runs the firmware prompt again for the newly read version, as
                            // WizardAltForm_Shown does on first show.
                            FW_Refresh();
                        }
                    }
                    catch (Exception ex)
                    {
                        // This inner catch covers the wizard and the refill; the outer one covers
                        // the drive check and the prompt.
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
        /// Copies every FLT*.dat of the drive to the current folder (emptied first) and to a new
        /// history folder, then lets mainForm parse the current folder on its own thread.
        /// </summary>
        private void buttonDownloadData_Click(object sender, EventArgs e)
        {
            bool enableDownloading;
            // The files are listed before anything else, so with none on the drive the click does
            // nothing, not even a status text.
            string[] dataFileList = System.IO.Directory.GetFiles(m_driveLetter, "FLT*.dat");
            if (dataFileList.Length != 0)
            {
                labelStatusBar.Text = m_loc.GetLocalizedText("Downloading data", true);
                labelStatusBar.Refresh();
                // With m_enableDownloadMessage cleared, the download starts without asking.
                if (m_enableDownloadMessage)
                {
                    if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to download data?", true), m_loc.GetLocalizedText("Data download", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        enableDownloading = true;
                    }
                    else
                    {
                        enableDownloading = false;
                    }
                }
                else
                {
                    enableDownloading = true;
                }
                if (enableDownloading)
                {
                    m_downloadedData = true;
                    this.Cursor = Cursors.WaitCursor;
                    // The current folder is one per serial number and is reused. Each download
                    // gets a new history subfolder named from local time in yyyy_MM_dd_HH_mm_ss
                    // form.
                    m_currentDataPath = Path.Combine(m_comAppPath, "Altis_v4_current " + m_serialNumber);

                    // The name has second resolution, so two downloads in the same second share a
                    // history folder, and downloadData then skips files already there.
                    string tmp = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");

                    m_historyDataPath = Path.Combine(m_comAppPath, "Altis_v4_history " + m_serialNumber);
                    m_historyDataPath = Path.Combine(m_historyDataPath, tmp);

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
                            // Start followed by Join keeps the UI thread waiting until the old
                            // files are gone, so the copy below never meets them. The Refresh
                            // calls paint the status first, because no messages are handled during
                            // the wait.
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
                        this.Close();
                    }

                    try
                    {
                        labelStatusBar.Text = m_loc.GetLocalizedText("Copying data", true);
                        labelStatusBar.Refresh();
                        // The file list goes in as the thread's start object. Join waits for every
                        // copy to finish before parsing starts.
                        Thread threadForDownloading = new Thread(this.downloadData);
                        threadForDownloading.Start(dataFileList);
                        threadForDownloading.Join();
                    }
                    catch
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Unable download data from device!", true), m_loc.GetLocalizedText("Error!", true));
                        this.Close();
                    }

                    // parse & show data
                    labelStatusBar.Text = m_loc.GetLocalizedText("Processing data", true);
                    labelStatusBar.Refresh();

                    // Parsing is not joined, so the click handler returns. parseData reaches the
                    // UI thread through Invoke to show the data, then resets the status and
                    // cursor.
                    Thread threadForParsing = new Thread(this.parseData);
                    threadForParsing.Start();
                }
            }
        }

        private void buttonEraseData_Click(object sender, EventArgs e)
        {
            // Erasing runs on an unjoined worker thread. eraseData restores the cursor and status
            // from there through Invoke.
            if (MessageBox.Show(m_loc.GetLocalizedText("Do you want to erase data?", true), m_loc.GetLocalizedText("Erase Data?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                labelStatusBar.Text = m_loc.GetLocalizedText("Erasing data", true);
                labelStatusBar.Refresh();

                this.Cursor = Cursors.WaitCursor;
                Thread threadForErasing = new Thread(this.eraseData);
                threadForErasing.Start();
            }
        }

        #endregion

        #region Download, erase and reset (threads)

        /// <summary>
        /// Called by mainForm while it parses. The bars are left as they are while the totals are
        /// 0, and both are capped at 100.
        /// </summary>
        public void ProgressBarDownload_Refresh()
        {
            // mainForm keeps the form of the format constructor too, which has no controls.
            if (this.IsDisposed)
            {
                return;
            }

            // The totals are read from m_parent cast to mainForm, so this method needs a mainForm
            // parent.
            m_fullLenght = 0;
            m_fullLenght = ((mainForm)m_parent).FullLengthParse;
            int numberOfFile = ((mainForm)m_parent).NumberOfParseFile;

            // Zero totals leave both bars unchanged, which also keeps both divisions below away
            // from zero.
            if ((m_fullLenght != 0) & (numberOfFile != 0))
            {
                m_acutalLenght = 0;
                m_acutalLenght = ((mainForm)m_parent).ActualLengthParse;

                int orderParseFile = ((mainForm)m_parent).OrderOfParseFile;

                // Example: 300 of 1200 gives 25. An actual length past the full length gives more
                // than 100, which is capped.
                if ((int)((this.m_acutalLenght * 100) / m_fullLenght) > 100)
                {
                    progressBarDownloadPart.Value = 100;
                }
                else
                {
                    progressBarDownloadPart.Value = (int)((this.m_acutalLenght * 100) / m_fullLenght);
                }

                // File order over file count: file 2 of 4 gives 50.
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

        private void parseData()
        {
            // Shows the parsed data first, then refreshes memory, status and cursor. Both calls
            // move to the UI thread themselves.
            processDataFromAnotherThread();
            changeStatusFromAnotherThread();
        }

        private void downloadData(object List)
        {
            string[] file_list = (string[])List;
            for (int i = 0; i < file_list.Length; i++)
            {
                try
                {
                    // File.Copy without the overwrite flag throws if the target exists. The
                    // current folder was created or emptied just before; for the history folder,
                    // the check below avoids a clash.
                    File.Copy(file_list[i], Path.Combine(m_currentDataPath, Path.GetFileName(file_list[i])));
                    if (!File.Exists(Path.Combine(m_historyDataPath, Path.GetFileName(file_list[i]))))
                    {
                        File.Copy(file_list[i], Path.Combine(m_historyDataPath, Path.GetFileName(file_list[i])));
                    }
                }
                catch (Exception)
                {
                    // Any copy failure is reported as a damaged file, and the loop goes on to the
                    // next one. The box is shown on the worker thread, so the joined UI thread
                    // waits until it is dismissed.
                    MessageBox.Show(Path.GetFileName(file_list[i]) + " " + m_loc.GetLocalizedText("is damaged!", true), m_loc.GetLocalizedText("Error!", true));
                }
            }
        }

        private void deleteData()
        {
            // Only files at the top level of the current folder are deleted; subfolders stay.
            foreach (string file in Directory.GetFiles(m_currentDataPath))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Runs on a worker thread. Deletes every FLT*.dat, then asks (on the UI thread) whether
        /// to reset the flight counter too.
        /// </summary>
        private void eraseData()
        {
            string[] file_list = Directory.GetFiles(m_driveLetter, "FLT*.dat");
            try
            {
                // A failing delete ends the loop, leaves the remaining files, and closes the form
                // without the counter question.
                for (int i = 0; i < file_list.Length; i++)
                {
                    File.Delete(file_list[i]);
                }
                // Status and memory are refreshed before the "Data erased" box, so the bar already
                // shows the freed space while the box is open.
                changeStatusFromAnotherThread();
                MessageBox.Show(m_loc.GetLocalizedText("Data erased!", true));
            }
            catch
            {
                MessageBox.Show(m_loc.GetLocalizedText("Unable erase data from device!", true), m_loc.GetLocalizedText("Error!", true));
                this.closeFormFromAnotherThread();
                return;
            }
            // Reached only when every listed file was deleted.
            this.resetFlightCounter();
        }

        private void processDataFromAnotherThread()
        {
            // Invoke blocks the worker until the UI thread has run the call. The same method then
            // runs there with InvokeRequired false.
            if (this.InvokeRequired)
            {
                ProcessDataFromAnotherThread dIFAF = new ProcessDataFromAnotherThread(processDataFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                ((mainForm)this.m_parent).showDownloadedData(this.m_currentDataPath + Path.DirectorySeparatorChar, this.m_fwVersion, DEVICE.ALTIS_V4);
            }
        }

        private void changeStatusFromAnotherThread()
        {
            if (this.InvokeRequired)
            {
                ChangeStatusFromAnotherThread dIFAF = new ChangeStatusFromAnotherThread(changeStatusFromAnotherThread);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                // Recomputes the memory figures, since a download or erase has just read or
                // changed the drive.
                this.SetMemoryUsageForAllComponents();

                labelStatusBar.Text = "...";
                labelStatusBar.Refresh();

                this.Cursor = Cursors.Default;
            }
        }

        private void closeFormFromAnotherThread()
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
        /// Asks on the UI thread whether to reset the flight counter; the reset is a command in
        /// COMMANDS.dat that the device runs after it is reconnected.
        /// </summary>
        private void resetFlightCounter()
        {
            if (this.InvokeRequired)
            {
                // ChangeStatusFromAnotherThread also wraps this method, as both take no parameters
                // and return nothing.
                ChangeStatusFromAnotherThread dIFAF = new ChangeStatusFromAnotherThread(resetFlightCounter);
                this.Invoke(dIFAF, new object[] { });
            }
            else
            {
                if (MessageBox.Show(m_loc.GetLocalizedText("Do you also want to reset flight counter?", true), m_loc.GetLocalizedText("Reset flight counter!", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // SaveCommands signals failure by returning false; the form then stays open
                    // with the cursor reset.
                    if (this.SaveCommands(C_COMMAND_RESET_FLIGHT_COUNTER) == false)
                    {
                        MessageBox.Show(m_loc.GetLocalizedText("Reseting of flight counter has been unsuccessfull!", true));
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        // The final message is shown on its own thread, so Close below runs
                        // without waiting for the user to dismiss it.
                        Thread thrAnonymous = new Thread(this.threadHandlerForMsgBox);
                        thrAnonymous.Start(m_loc.GetLocalizedText("The reseting is compelete, the device must disconnect device and then re-connect!", true));
                        this.Cursor = Cursors.Default;
                        // Closing raises FormClosed, which may also ask whether to save changed
                        // settings.
                        this.Close();
                    }
                }
            }
        }

        private void threadHandlerForMsgBox(object text)
        {
            MessageBox.Show((string)text);
        }

        #endregion

        #region Form events

        /// <summary>
        /// The firmware prompt runs only once the form is on screen.
        /// </summary>
        private void WizardAltForm_Shown(object sender, EventArgs e)
        {
            // FW_Refresh runs before m_formShown is set, so any control changes it causes do not
            // count as edits.
            this.FW_Refresh();
            m_formShown = true;
        }

        /// <summary>
        /// Viewer mode skips all of this. The save prompt appears only after a user edit.
        /// </summary>
        private void WizardAltForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_viewer == false)
            {
                DialogResult answer = DialogResult.None;
                // Without a change, answer stays None and nothing is saved.
                if (m_changeOfParameter)
                {
                    answer = MessageBox.Show(m_loc.GetLocalizedText("Do you want to save changed settings to the device?", true), m_loc.GetLocalizedText("Save", true), MessageBoxButtons.YesNo);
                }

                if (answer == DialogResult.Yes)
                {
                    SaveSettings();
                }

                // Yes tells mainForm the user answered the firmware question.
                if (m_newFirmwareCheckByUser == true)
                {
                    // m_newFirmwareCheckByUser alone chooses the result, whether or not settings
                    // were saved.
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                }
            }
        }

        #endregion
    }
}
