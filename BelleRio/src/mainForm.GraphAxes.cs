/*
 * Configures the ZedGraph chart's four left and eight right Y axes and their curves from the
 * program settings and the connected device type, and resets the chart when a record is cleared.
 * UpdateY_Axis shows or hides each axis, its major grid and the curve in the matching GraphCurveID
 * slot, and fills in localized titles and legend labels with units. It then lets ZedGraph
 * autoscale, calls JoinScales to put related axes on one shared range, rescales and redraws. On
 * the GPS device three right-axis slots carry different quantities, and the remaining right axes
 * are always hidden. ClearGraph removes all curves and objects and then runs the same scale join
 * and redraw steps on the empty pane.
 */
using System.Windows.Forms;
using System.Resources;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using Microsoft.Win32;
using ZedGraph;
using BelleRio.DeviceVersion;
using BelleRio.Localization;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        #region Graph operations methods.
        /// <summary>
        /// Main Y axis operations.
        /// </summary>
        private void UpdateY_Axis()
        {
            #region Configure Y axis #1 - Filtered altitude
            // Left axis 0 holds the filtered altitude. Its range is later copied from axis 1 by
            // JoinScales whenever showHeight is on, so its own autoscaled range only shows when
            // plain altitude is off.
            if (ConfigFile.ProgramSettings.showFiltHeight)
            {
                // The axis, its major grid and its curve are switched together, so a hidden
                // quantity leaves no axis, no grid lines and no legend entry behind.
                this.zedGraphControlGraph.GraphPane.YAxisList[0].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.YAxisList[0].MajorGrid as MinorGrid).IsVisible = true;

                (this.zedGraphControlGraph.GraphPane.YAxisList[0].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Filtered Altitude", true) + " " + GetAltimeterUnits();

                // The curve list can be shorter than the fixed GraphCurveID index, for example
                // right after ClearGraph empties it, so each curve access is guarded and only the
                // axis is changed when the curve is missing.
                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.HFILT_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.HFILT_CURVE].IsVisible = true;
                    // The legend label is rewritten on every call rather than once, so a changed
                    // language setting is picked up the next time the axes are updated.
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.HFILT_CURVE].Label.Text = m_localizator.GetLocalizedText("Filtered Altitude", true);
                }
            }
            else
            {
                // With the setting off, the axis and grid are hidden even when no curve exists
                // yet, so the pane layout does not reserve room for them.
                this.zedGraphControlGraph.GraphPane.YAxisList[0].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.YAxisList[0].MajorGrid as MinorGrid).IsVisible = false;

                // The same bound check as the visible branch; with an index of 2 and only 2
                // curves, the curve step is skipped.
                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.HFILT_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.HFILT_CURVE].IsVisible = false;
                    // Hiding the curve is not enough on its own, because its legend text is set
                    // too, here to the localized Lang.EMPTY entry, in place of the quantity name.
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.HFILT_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y axis #2 - Altitude
            // Axis 1 is the reference scale for axis 0: when it is shown, JoinScales copies its
            // min and max onto the filtered altitude axis, so both altitude lines can be compared
            // on one scale.
            if (ConfigFile.ProgramSettings.showHeight)
            {
                this.zedGraphControlGraph.GraphPane.YAxisList[1].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.YAxisList[1].MajorGrid as MinorGrid).IsVisible = true;

                (this.zedGraphControlGraph.GraphPane.YAxisList[1].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Altitude", true) + " " + GetAltimeterUnits();

                // The plain altitude curve sits at H_CURVE; as with every slot, the index is
                // compared against the current curve count before use.
                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.H_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_CURVE].Label.Text = m_localizator.GetLocalizedText("Altitude", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.YAxisList[1].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.YAxisList[1].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.H_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y axis #3 - Absolute altitude
            // Left axis 2 shows absolute altitude in the same altimeter units as the other
            // altitude axes, but it keeps its own autoscaled range because JoinScales never
            // touches it.
            if (ConfigFile.ProgramSettings.showAltitude)
            {
                this.zedGraphControlGraph.GraphPane.YAxisList[2].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.YAxisList[2].MajorGrid as MinorGrid).IsVisible = true;

                (this.zedGraphControlGraph.GraphPane.YAxisList[2].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Abs. Altitude", true) + " " + GetAltimeterUnits();

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.H_ABS_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_ABS_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_ABS_CURVE].Label.Text = m_localizator.GetLocalizedText("Abs. Altitude", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.YAxisList[2].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.YAxisList[2].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.H_ABS_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_ABS_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.H_ABS_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y axis #4 - Vario
            // Left axis 3 shows the vario reading, and its title takes its units from
            // GetVarioUnits instead of the altimeter units.
            if (ConfigFile.ProgramSettings.showVario)
            {
                this.zedGraphControlGraph.GraphPane.YAxisList[3].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.YAxisList[3].MajorGrid as MinorGrid).IsVisible = true;

                (this.zedGraphControlGraph.GraphPane.YAxisList[3].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Vario", true) + " " + GetVarioUnits();

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.VARIO_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VARIO_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VARIO_CURVE].Label.Text = m_localizator.GetLocalizedText("Vario", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.YAxisList[3].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.YAxisList[3].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.VARIO_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VARIO_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VARIO_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #1 - Voltage or Speed (if GPS version)
            // The first right axis depends on the device type. Other devices show voltage here,
            // and the GPS device shows speed. Both use the curve at VOLTAGE_CURVE, so that slot's
            // meaning follows DeviceType.
            if (ConfigFile.ProgramSettings.showVoltage && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[0].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[0].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[0].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Voltage", true) + "  [V]";

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.VOLTAGE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VOLTAGE_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VOLTAGE_CURVE].Label.Text = m_localizator.GetLocalizedText("Voltage", true);
                }
            }
            else if (ConfigFile.ProgramSettings.showSpeed && (DeviceType == DEVICE.ALTIS_GPS))
            {
                // This branch is reached only for the GPS device, because the first branch
                // excludes it. Here the showSpeed flag, not showVoltage, decides visibility.
                this.zedGraphControlGraph.GraphPane.Y2AxisList[0].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[0].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[0].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Speed", true) + " " + GetSpeedUnits();

                // The same VOLTAGE_CURVE slot is relabelled "Speed", so the legend matches the
                // axis title above it.
                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.VOLTAGE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VOLTAGE_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VOLTAGE_CURVE].Label.Text = m_localizator.GetLocalizedText("Speed", true);
                }
            }
            else
            {
                // Reached when the relevant flag for the current device is off. For example, the
                // GPS device with showSpeed false lands here even if showVoltage is true.
                this.zedGraphControlGraph.GraphPane.Y2AxisList[0].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[0].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.VOLTAGE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VOLTAGE_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.VOLTAGE_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #2 - Temperature or RC input (for GPS version)
            // The second right axis shows temperature on other devices and RC input on the GPS
            // device, both through the TEMPERATURE_CURVE slot.
            if (ConfigFile.ProgramSettings.showTemperature && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[1].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Temperature", true) + " " + GetTemperatureUnits();

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.TEMPERATURE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.TEMPERATURE_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.TEMPERATURE_CURVE].Label.Text = m_localizator.GetLocalizedText("Temperature", true);
                }
            }
            else if (ConfigFile.ProgramSettings.showThrottleIn && (DeviceType == DEVICE.ALTIS_GPS))
            {
                // On the GPS device the showThrottleIn flag controls this RC input axis, while on
                // other devices the same flag controls right axis 2. One setting therefore moves
                // between slots depending on DeviceType.
                this.zedGraphControlGraph.GraphPane.Y2AxisList[1].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("RC Input", true) + " [us]";

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.TEMPERATURE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.TEMPERATURE_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.TEMPERATURE_CURVE].Label.Text = m_localizator.GetLocalizedText("RC Input", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[1].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.TEMPERATURE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.TEMPERATURE_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.TEMPERATURE_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #3 - Throttle input or GPS distance (for GPS version)
            // The third right axis shows throttle input on other devices and distance on the GPS
            // device, both through the THR_IN_CURVE slot. On other devices it is joined with axis
            // 3 in JoinScales.
            if (ConfigFile.ProgramSettings.showThrottleIn && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[2].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Throttle In", true) + " [us]";

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.THR_IN_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_IN_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_IN_CURVE].Label.Text = m_localizator.GetLocalizedText("Throttle In", true);
                }
            }
            else if (ConfigFile.ProgramSettings.showDistance && (DeviceType == DEVICE.ALTIS_GPS))
            {
                // Distance is titled with the altimeter units, the same as the altitude axes,
                // rather than with its own unit helper.
                this.zedGraphControlGraph.GraphPane.Y2AxisList[2].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Distance", true) + " " + GetAltimeterUnits();

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.THR_IN_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_IN_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_IN_CURVE].Label.Text = m_localizator.GetLocalizedText("Distance", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[2].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.THR_IN_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_IN_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_IN_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #4 - Throttle out
            // Throttle output exists only for devices other than GPS. On the GPS device, this axis
            // and the four PWS axes after it fall into their else branches, so they are always
            // hidden there.
            if (ConfigFile.ProgramSettings.showThrottleOut && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[3].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("Throttle Out", true) + " [us]";
                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.THR_OUT_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_OUT_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_OUT_CURVE].Label.Text = m_localizator.GetLocalizedText("Throttle Out", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[3].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.THR_OUT_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_OUT_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.THR_OUT_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #5 - PWS voltage
            // Right axes 4 to 7 carry the PWS voltage, current, power and energy curves. Each
            // follows the same pattern with fixed units in the title.
            if (ConfigFile.ProgramSettings.showPwsVoltage && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[4].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[4].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("PWS Voltage", true) + " [V]";
                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_VOLTAGE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_VOLTAGE_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_VOLTAGE_CURVE].Label.Text = m_localizator.GetLocalizedText("PWS Voltage", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[4].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_VOLTAGE_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_VOLTAGE_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_VOLTAGE_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #6 - PWS current
            // PWS current is shown only when its own flag is set and the device is not the GPS
            // model.
            if (ConfigFile.ProgramSettings.showPwsCurrent && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[5].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[5].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("PWS Current", true) + " [A]";

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_CURRENT_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_CURRENT_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_CURRENT_CURVE].Label.Text = m_localizator.GetLocalizedText("PWS Current", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[5].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_CURRENT_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_CURRENT_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_CURRENT_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #7 - PWS power
            // PWS power follows the same pattern: the flag and the non-GPS check together decide
            // visibility.
            if (ConfigFile.ProgramSettings.showPwsPower && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[6].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[6].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("PWS Power", true) + " [W]";

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_POWER_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_POWER_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_POWER_CURVE].Label.Text = m_localizator.GetLocalizedText("PWS Power", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[6].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_POWER_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_POWER_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_POWER_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            #region Configure Y2 axis #8 - PWS energy
            // PWS energy is titled in watt-minutes; like the other PWS axes, it is hidden on the
            // GPS device.
            if (ConfigFile.ProgramSettings.showPwsEnergy && (DeviceType != DEVICE.ALTIS_GPS))
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[7].IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MajorGrid as MinorGrid).IsVisible = true;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[7].Title as ZedGraph.Label).Text = m_localizator.GetLocalizedText("PWS Energy", true) + " [Wmin]";

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_ENERGY_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_ENERGY_CURVE].IsVisible = true;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_ENERGY_CURVE].Label.Text = m_localizator.GetLocalizedText("PWS Energy", true);
                }
            }
            else
            {
                this.zedGraphControlGraph.GraphPane.Y2AxisList[7].IsVisible = false;
                (this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MajorGrid as MinorGrid).IsVisible = false;

                if (this.zedGraphControlGraph.GraphPane.CurveList.Count > (int)GraphCurveID.PWS_ENERGY_CURVE)
                {
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_ENERGY_CURVE].IsVisible = false;
                    this.zedGraphControlGraph.GraphPane.CurveList[(int)GraphCurveID.PWS_ENERGY_CURVE].Label.Text = m_localizator.GetLocalizedText(Lang.EMPTY, true);
                }
            }
            #endregion

            // The first AxisChange autoscales every axis from the curves now visible, so
            // JoinScales reads current ranges; without it JoinScales would copy ranges left over
            // from the previous configuration.
            this.zedGraphControlGraph.AxisChange();
            // Must run between the two AxisChange calls: after autoscaling has produced ranges to
            // compare, and before the layout is recalculated.
            JoinScales();

            // Recalculates the axis layout after JoinScales has overwritten some Min and Max
            // values.
            this.zedGraphControlGraph.AxisChange();
            // Zooming out all the way clears any zoom the user had applied, so the newly
            // configured axes are shown over their full range.
            this.zedGraphControlGraph.ZoomOutAll(this.zedGraphControlGraph.GraphPane);

            // Refresh repaints the control; the axis and curve changes above only change the
            // pane's state until it is redrawn.
            this.zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// Align scales.
        /// </summary>
        private void JoinScales()
        {
            // Throttle in (right axis 2) and throttle out (right axis 3) share one range only when
            // both are shown on a non-GPS device. This check reads m_deviceType, while
            // UpdateY_Axis reads DeviceType.
            if ((m_deviceType != DEVICE.ALTIS_GPS) && ConfigFile.ProgramSettings.showThrottleOut && ConfigFile.ProgramSettings.showThrottleIn)
            {
                // The shared range is the union of both ranges. For example, if axis 3 has min 900
                // and axis 2 has min 1000, axis 2's min becomes 900; if axis 3's min is not lower,
                // axis 3 takes axis 2's min.
                if (this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.Min < this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.Min)
                {
                    this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.Min = this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.Min;
                }
                else
                {
                    // Reached when axis 3's min is equal to or above axis 2's min, so axis 3 is
                    // widened down to axis 2's min and both axes end with the same lower bound.
                    this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.Min = this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.Min;
                }
                // The max is handled the same way in the other direction. For example, with axis 3
                // at 2000 and axis 2 at 1900, axis 2 becomes 2000. With the previous example's
                // mins, both axes end at 900 to 2000.
                if (this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.Max > this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.Max)
                {
                    this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.Max = this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.Max;
                }
                else
                {
                    this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.Max = this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.Max;
                }
            }

            // Only the altitude axis's visibility is checked here, not the filtered one. The
            // filtered altitude axis simply takes the altitude axis's range, whether or not its
            // own axis is shown.
            if (ConfigFile.ProgramSettings.showHeight)
            {
                // This is a one-way copy, not a union: filtered altitude values outside axis 1's
                // autoscaled range fall outside the shared scale.
                this.zedGraphControlGraph.GraphPane.YAxisList[0].Scale.Max = this.zedGraphControlGraph.GraphPane.YAxisList[1].Scale.Max;
                this.zedGraphControlGraph.GraphPane.YAxisList[0].Scale.Min = this.zedGraphControlGraph.GraphPane.YAxisList[1].Scale.Min;
            }
        }

        /// <summary>
        /// Clear graph.
        /// </summary>
        private void ClearGraph()
        {
            // Removing every curve leaves CurveList empty, so later UpdateY_Axis calls skip all
            // curve steps through their count checks until curves are added again.
            this.zedGraphControlGraph.GraphPane.CurveList.Clear();
            // Clearing the graph objects removes every item drawn on the pane apart from curves,
            // including anything added by an earlier AddWatermarkIntoGraph call.
            this.zedGraphControlGraph.GraphPane.GraphObjList.Clear();

            // The pane title is reset to the localized generic "Record" text.
            this.zedGraphControlGraph.GraphPane.Title.Text = m_localizator.GetLocalizedText("Record", true);

            // Zooming out here drops any zoom kept from the cleared record before the pane is
            // rebuilt.
            zedGraphControlGraph.ZoomOutAll(this.zedGraphControlGraph.GraphPane);
            // Called after GraphObjList.Clear, so whatever it adds is not wiped by that clear.
            AddWatermarkIntoGraph();
            // With no curves left, JoinScales works on the scale values the axes still hold; it
            // only copies Min and Max between axes and reads no curve data.
            JoinScales();

            // AxisChange recalculates the axes for the now empty curve list before the control is
            // repainted.
            zedGraphControlGraph.AxisChange();
            // The cleared pane becomes visible only when the control is repainted here.
            this.zedGraphControlGraph.Refresh();
        }
        #endregion
    }
}
