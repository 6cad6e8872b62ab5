/*
 * Keeps the graph's series-visibility choices in step across three places: the ProgramSettings
 * flags, the toolstrip menu check items and the showCheckedBoxItems checked list. When a flight is
 * loaded it also redraws the ZedGraph chart. Each menu handler saves its flag, mirrors it into a
 * list row by index and redraws. The list handler saves the flag and sets the menu item; for items
 * whose menu handler appears here, that item's change event then redraws. The list has four shared
 * rows (height, filtered height, altitude, variometer) followed by four GPS rows or nine non-GPS
 * rows, rebuilt on mouse-up to match the device. A separate routine regenerates KML/HTML for every
 * record except the selected flight and can resize the embedded map block to the browser.
 */
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Management.Instrumentation;
using System.Windows.Forms;
using BelleRio.Localization;
using ZedGraph;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Regenerates output for every loaded record except the one at m_flightIndex, and each
        /// entry must be a GPS_Record or the cast throws. When the GE setting is on, it also
        /// rewrites each record's HTML file in place so the map block fits the browser.
        /// </summary>
        private void RefreshKMLForAllRecords()
        {
            for (int i = 0; i < m_currentRecords.Count; i++)
            {
                if (i != m_flightIndex)
                {
                    GPS_Record l_record = (GPS_Record)m_currentRecords[i];
                    l_record.Refresh_KML_HTML();

                    /* fit the map area to the browser size */
                    if (ConfigFile.SettingsContainer.GE)
                    {
                        string l_HTMLContent = File.ReadAllText(l_record.HTML_Address);
                        // Splitting on the literal "div" makes element [1] the text between the
                        // first two occurrences, so `<div id="a" style="h"></div>` gives [1] = `
                        // id="a" style="h"></`. The file must contain at least one "div" or
                        // indexing [1] fails.
                        string[] l_startE = System.Text.RegularExpressions.Regex.Split(l_HTMLContent, "div");
                        // Replaces that fragment with a map3d id and a pixel size 25 smaller than
                        // the browser in each direction, so an 800×600 browser gives height 575px
                        // and width 775px. The trailing "</" restores the closing-tag start that
                        // the split consumed. String.Replace swaps every occurrence of the
                        // fragment, not just the first.
                        l_HTMLContent = l_HTMLContent.Replace(l_startE[1],
                                                                   " id=\"map3d\" style=\"height: " + (webBrowserGoogleEarth.Size.Height - 25).ToString() + "px;" +
                                                                   " width: " + (webBrowserGoogleEarth.Size.Width - 25).ToString() + "px;\">" + "</");
                        // Writes the resized page back over the same file the record points to.
                        File.WriteAllText(l_record.HTML_Address, l_HTMLContent);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the voltage flag, mirrors it into list row 4 (the voltage row in the 13-row
        /// layout) and redraws.
        /// </summary>
        private void showVoltageToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showVoltage = showVoltageToolStripMenuItem.Checked;

            // Setting a row's check raises ItemCheck, not SelectedIndexChanged, so this mirror
            // does not re-enter the list handler below.
            showCheckedBoxItems.SetItemChecked(4, showVoltageToolStripMenuItem.Checked);

            // An m_flightIndex of -1 means no flight is selected, so there is no data to rebuild
            // the graph from. The control is still refreshed either way.
            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// The throttle-in row moves with the layout: it is index 5 in the 8-row GPS list and index
        /// 6 in the 13-row list.
        /// </summary>
        private void showThrottleInChannellPWMToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showThrottleIn = showThrottleInChannellPWMToolStripMenuItem.Checked;

            if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                showCheckedBoxItems.SetItemChecked(5, showThrottleInChannellPWMToolStripMenuItem.Checked);
            }
            else
            {
                showCheckedBoxItems.SetItemChecked(6, showThrottleInChannellPWMToolStripMenuItem.Checked);
            }

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// Throttle-out uses row 7, its place in the 13-row layout.
        /// </summary>
        private void showThrottleOutChannellPWMToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showThrottleOut = showThrottleOutChannellPWMToolStripMenuItem.Checked;

            showCheckedBoxItems.SetItemChecked(7, showThrottleOutChannellPWMToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// The four power-supply toggles write rows 8 to 11, which exist only in the 13-row layout.
        /// </summary>
        private void showPwsVoltageToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showPwsVoltage = showPwsVoltageToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(8, showPwsVoltageToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showPwsCurrentToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showPwsCurrent = showPwsCurrentToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(9, showPwsCurrentToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showPwsPowerToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showPwsPower = showPwsPowerToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(10, showPwsPowerToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        private void showPWSEnergyToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showPwsEnergy = showPwsEnergyToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(11, showPwsEnergyToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// Distance uses row 6, its place in the 8-row GPS layout.
        /// </summary>
        private void showDistanceToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showDistance = showDistanceToolStripMenuItem.Checked;
            showCheckedBoxItems.SetItemChecked(6, showDistanceToolStripMenuItem.Checked);

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// Fill mode has no list row, so only the setting changes before the redraw.
        /// </summary>
        private void showFilledGraphsToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ProgramSettings.showFilledGraphArea = showFilledGraphsToolStripMenuItem.Checked;

            if (m_flightIndex != -1)
            {
                UpdateGraph();
            }
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// Copies the check state of the newly selected list row into its setting and menu item.
        /// Rows 0 to 3 mean the same for every device. From row 4 on, the meaning depends on
        /// DeviceType, so each branch must match the layout that MouseUp built. A SelectedIndex of
        /// -1 matches no branch and changes nothing.
        /// </summary>
        private void showCheckedBoxItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            int l_selectedIndex = showCheckedBoxItems.SelectedIndex;

            /* all devices
             * show height
             * show fitered height
             * show altitude
             * show variometer
             */
            if (l_selectedIndex == 0)
            {
                ConfigFile.ProgramSettings.showHeight = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                // Assigning Checked raises the menu item's CheckStateChanged only when the value
                // actually changes. If the state is unchanged, no redraw follows from this path.
                showAltitudeToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
            }
            else if (l_selectedIndex == 1)
            {
                ConfigFile.ProgramSettings.showFiltHeight = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                showFilterAltToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
            }
            else if (l_selectedIndex == 2)
            {
                ConfigFile.ProgramSettings.showAltitude = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                showAbsAltitudeToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
            }
            else if (l_selectedIndex == 3)
            {
                ConfigFile.ProgramSettings.showVario = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                showRateToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
            }

            //Items
            //items 4 to 12
            //item 4, voltage
            //item 5, temperature
            //item 6, throttle in
            //item 7, throttle out

            //flag GPS items
            //item 4, speed
            //item 5, throttle in
            //item 6, distance
            //item 7, markers
            else
            {
                if (l_selectedIndex == 4)
                {
                    // In the GPS layout rows 4 to 7 are speed, throttle in, distance and markers.
                    // Otherwise they are voltage, temperature, throttle in and throttle out.
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        ConfigFile.ProgramSettings.showSpeed = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showSpeedToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                    else
                    {
                        ConfigFile.ProgramSettings.showVoltage = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        // When the value changes, this triggers the voltage menu handler above,
                        // which writes row 4 again with the same value and redraws.
                        showVoltageToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                }
                else if (l_selectedIndex == 5)
                {
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        ConfigFile.ProgramSettings.showThrottleIn = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showThrottleInChannellPWMToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                    else
                    {
                        ConfigFile.ProgramSettings.showTemperature = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showTemperatureToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                }
                else if (l_selectedIndex == 6)
                {
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        ConfigFile.ProgramSettings.showDistance = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showDistanceToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                    else
                    {
                        ConfigFile.ProgramSettings.showThrottleIn = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showThrottleInChannellPWMToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                }
                else if (l_selectedIndex == 7)
                {
                    if (DeviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        ConfigFile.ProgramSettings.showMark = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showMarkersToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                    else
                    {
                        ConfigFile.ProgramSettings.showThrottleOut = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                        showThrottleOutChannellPWMToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    }
                }
                else if (l_selectedIndex == 8)
                {
                    // Rows 8 to 12 exist only in the 13-row non-GPS layout, so these branches
                    // carry no device check.
                    ConfigFile.ProgramSettings.showPwsVoltage = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    showPwsVoltageToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                }
                else if (l_selectedIndex == 9)
                {
                    ConfigFile.ProgramSettings.showPwsCurrent = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    showPwsCurrentToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                }
                else if (l_selectedIndex == 10)
                {
                    ConfigFile.ProgramSettings.showPwsPower = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    showPwsPowerToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                }
                else if (l_selectedIndex == 11)
                {
                    ConfigFile.ProgramSettings.showPwsEnergy = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    showPwsEnergyToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                }
                else if (l_selectedIndex == 12)
                {
                    // Row 12 is markers in the 13-row layout. In the GPS layout, markers sit at
                    // row 7 instead.
                    ConfigFile.ProgramSettings.showMark = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                    showMarkersToolStripMenuItem.Checked = showCheckedBoxItems.GetItemChecked(l_selectedIndex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list's tail on mouse-up so that rows from 4 on match the current device: 8
        /// rows for GPS, 13 otherwise. The list needs at least 4 rows already, because rows 0 to 3
        /// are resynced from ProgramSettings first.
        /// </summary>
        private void showCheckedBoxItems_MouseUp(object sender, MouseEventArgs e)
        {
            /* update checked box items */
            showCheckedBoxItems.SetItemChecked(0, ConfigFile.ProgramSettings.showHeight);
            showCheckedBoxItems.SetItemChecked(1, ConfigFile.ProgramSettings.showFiltHeight);
            showCheckedBoxItems.SetItemChecked(2, ConfigFile.ProgramSettings.showAltitude);
            showCheckedBoxItems.SetItemChecked(3, ConfigFile.ProgramSettings.showVario);

            if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
            {
                // Eight rows already means the GPS layout is in place. The early return leaves
                // rows 4 to 7 untouched; only rows 0 to 3 were refreshed.
                if (showCheckedBoxItems.Items.Count == 8)
                {
                    return;
                }

                if (showCheckedBoxItems.Items.Count == 13)
                {
                    // The loop runs for i = 13 down to 5, making nine removals from the end and
                    // cutting 13 rows down to the 4 shared ones. A count other than 8 or 13 skips
                    // both checks and the new rows are appended directly.
                    for (int i = 13; i > 4; i--)
                    {
                        showCheckedBoxItems.Items.RemoveAt(showCheckedBoxItems.Items.Count - 1);
                    }
                }

                /* add new for GPS */
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showSpeedToolStripMenuItem", true));
                // Row labels are looked up with each menu item's name as the key. The order of
                // these calls fixes GPS rows 4 to 7 as speed, throttle in, distance and markers.
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showRcInputToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showDistanceToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showMarkersToolStripMenuItem", true));

                // Check states for the appended rows come from the menu items, not from
                // ProgramSettings. The menu items' current state therefore decides what the
                // rebuilt rows show.
                showCheckedBoxItems.SetItemChecked(4, showSpeedToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(5, showThrottleInChannellPWMToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(6, showDistanceToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(7, showMarkersToolStripMenuItem.Checked);
            }
            else
            {
                // Thirteen rows already means the non-GPS layout is in place. Only rows 0 to 3
                // were refreshed before returning.
                if (showCheckedBoxItems.Items.Count == 13)
                {
                    return;
                }

                if (showCheckedBoxItems.Items.Count == 8)
                {
                    // i runs from 8 down to 5, making four removals that leave the 4 shared rows.
                    for (int i = 8; i > 4; i--)
                    {
                        showCheckedBoxItems.Items.RemoveAt(showCheckedBoxItems.Items.Count - 1);
                    }
                }

                // The order of these nine additions fixes rows 4 to 12 as voltage, temperature,
                // throttle in, throttle out, the four power-supply series and markers. These are
                // the indices the handlers above write to.
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showVoltageToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showTemperatureToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showThrottleInChannellPWMToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showThrottleOutChannellPWMToolStripMenuItem", true));

                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showPwsVoltageToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showPwsCurrentToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showPwsPowerToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showPwsEnergyToolStripMenuItem", true));
                showCheckedBoxItems.Items.Add(m_localizator.GetLocalizedText("showMarkersToolStripMenuItem", true));

                // As in the GPS branch, each new row's check is copied from its menu item so both
                // controls agree after the rebuild.
                showCheckedBoxItems.SetItemChecked(4, showVoltageToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(5, showTemperatureToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(6, showThrottleInChannellPWMToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(7, showThrottleOutChannellPWMToolStripMenuItem.Checked);

                showCheckedBoxItems.SetItemChecked(8, showPwsVoltageToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(9, showPwsCurrentToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(10, showPwsPowerToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(11, showPwsEnergyToolStripMenuItem.Checked);
                showCheckedBoxItems.SetItemChecked(12, showMarkersToolStripMenuItem.Checked);
            }
        }
    }
}
