/*
 * Redraws the main chart for the chosen flight in a ZedGraph control. The stored record is
 * recalculated with the current filter values, and a helper builds its curves. The curves then go
 * into the pane in a fixed order and are given Y axes. A measure triangle and a marker line are
 * appended after them. The X axis is set up as seconds or as a clock format, overlay objects and a
 * watermark are added, and the chart is rescaled and repainted.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BelleRio.Helpers;
using ZedGraph;
using BelleRio.DeviceVersion;
using GarroVio;
using static BelleRio.Helpers.FormHelper;

namespace BelleRio
{
    public partial class mainForm : Form
    {
        #region private variables

        /// <summary>
        /// These three values are fed to the PWS voltage, current and power recalculation, and only
        /// in the non-GPS branch. Being readonly, they stay fixed once the form is constructed,
        /// unlike the vario and altitude filters, which are read from ConfigFile on every redraw.
        /// </summary>
        private readonly int c_pwsVoltageFilterValue;
        private readonly int c_pwsCurrentFilterValue;
        private readonly int c_pwsPowerFilterValue;

        /// <summary>
        /// The two values are handed to the measure-triangle builder on every redraw, so changing
        /// them takes effect at the next UpdateGraph call.
        /// </summary>
        private double m_trx1;
        private double m_trx2;

        /// <summary>
        /// Supplies the localized X axis titles and is passed to the graph helper for the curve
        /// labels it builds.
        /// </summary>
        private Localization.Localizator m_localizator;

        /// <summary>
        /// The element type depends on DeviceType: UpdateGraph casts entries to GPS_Record for
        /// ALTIS_GPS and to FlightRecord otherwise, so the list contents and DeviceType must agree.
        /// </summary>
        private ArrayList m_currentRecords;

        /// <summary>
        /// Its Checked state decides whether the measure triangle curve is visible, and it is also
        /// passed to CreateGraphObjList.
        /// </summary>
        private ToolStripMenuItem measureToolStripMenuItem;
        /// <summary>
        /// The pane's curve list and object list are cleared and rebuilt on every UpdateGraph call.
        /// </summary>
        private ZedGraphControl zedGraphControlGraph;

        /// <summary>
        /// Index of the chosen flight in m_currentRecords
        /// </summary>
        private int m_flightIndex;
        #endregion

        #region properties


        #endregion

        #region methods

        /// <summary>
        /// Rebuilds the whole chart from scratch rather than patching it, so it can be called after
        /// any setting, filter or flight change. Curve positions in CurveList are addressed through
        /// the GpsGraphIndex and AltisLogGraphIndex enums, so every Add below must keep its order.
        /// </summary>
        public void UpdateGraph()
        {
            // A value of -1 means that no flight is selected, and the chart is emptied instead.
            if (m_flightIndex != -1)
            {
                UpdateText();
                // GPS logs and the other logs carry different series, so each branch adds its own
                // set and count of curves.
                if (DeviceType == DEVICE.ALTIS_GPS)
                {
                    // The cast throws InvalidCastException if the entry at m_flightIndex is not a
                    // GPS_Record.
                    GPS_Record loc_record = (GPS_Record) m_currentRecords[m_flightIndex];

                    // recalcualte to ensure the modify of filter value has been done, if needed
                    loc_record.RecalculateVario(ConfigFile.SettingsContainer.varioFilterValue);
                    // Both recalculations must finish before CreateGraphItems, which builds its
                    // lines from the record's current series.
                    loc_record.RecalculateAltitude(ConfigFile.SettingsContainer.altitudeFilterValue);

                    // The GPS variant takes the height at MaxAltIndex and MinAltIndex, while the
                    // log branch passes altitude values at the same indices.
                    GraphHelper.CreateGraphItems(loc_record, ConfigFile.ProgramSettings.showHeight,
                        ConfigFile.ProgramSettings.showFiltHeight, ConfigFile.ProgramSettings.showVario,
                        ConfigFile.ProgramSettings.showSpeed, ConfigFile.ProgramSettings.showAltitude,
                        ConfigFile.ProgramSettings.showThrottleIn, ConfigFile.ProgramSettings.showDistance,
                        ConfigFile.ProgramSettings.showMark, ConfigFile.ProgramSettings.showFilledGraphArea,
                        loc_record.TotalTimeInSec, 0, loc_record.GetHeightAt(loc_record.MaxAltIndex),
                        loc_record.GetHeightAt(loc_record.MinAltIndex), GetVarioUnits(), GetAltimeterUnits(),
                        m_localizator, loc_record.DeviceType, this);

                    // With a pilot name the title reads, for example, "Flight 3 (Pilot) ",
                    // including the trailing space. Otherwise it is the bare record name.
                    if (loc_record.PilotName != "")
                    {
                        zedGraphControlGraph.GraphPane.Title.Text = loc_record.Name + " (" + loc_record.PilotName +
                                                                    ") ";
                    }
                    else
                    {
                        zedGraphControlGraph.GraphPane.Title.Text = loc_record.Name;
                    }

                    //Altis GPS variables
                    zedGraphControlGraph.GraphPane.CurveList.Clear();
                    // add all our graph lines
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.FilteredHeightLine);
                    // Positions are FILT_HEIGHT 0, HEIGHT 1, ALTITUDE 2, V_SEPEED 3, SPEED 4,
                    // THROTTLE_IN 5 and DISTANCE 6. The GpsGraphIndex values used below must match
                    // this order.
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.HeightLine);
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.AltitudeLine);
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.VarioLine);
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.SpeedLine);
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.ThrottleInPWMLine);
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.DistanceLine);

                    //set the axisId of the diagram lines, for scaling
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.FILT_HEIGHT].YAxisIndex = 0;
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.HEIGHT].YAxisIndex = 1;
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.ALTITUDE].YAxisIndex = 2;
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.V_SEPEED].YAxisIndex = 3;
                    // With IsY2Axis set, ZedGraph reads YAxisIndex against the right-hand axis
                    // list. Speed, throttle and distance therefore use right axes 0 to 2, while
                    // the first four curves use left axes 0 to 3.
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.SPEED].YAxisIndex = 0;
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.SPEED].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.THROTTLE_IN].YAxisIndex = 1;
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.THROTTLE_IN].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.DISTANCE].YAxisIndex = 2;
                    zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.DISTANCE].IsY2Axis = true;
                }
                else
                {
                    // This is the non-GPS branch, and the cast throws if the entry is not a
                    // FlightRecord.
                    FlightRecord loc_record = (FlightRecord) m_currentRecords[m_flightIndex];

                    // recalcualte to ensure the modify of filter value has been done, if needed
                    loc_record.RecalculateVario(ConfigFile.SettingsContainer.varioFilterValue);
                    loc_record.RecalculateAltitude(ConfigFile.SettingsContainer.altitudeFilterValue);
                    // The PWS series are filtered with the form's readonly values, not with
                    // ConfigFile settings.
                    loc_record.RecalculatePwsVoltage(c_pwsVoltageFilterValue);
                    loc_record.RecalculatePwsCurrent(c_pwsCurrentFilterValue);
                    loc_record.RecalculatePwsPower(c_pwsPowerFilterValue);

                    //create our plotlines
                    GraphHelper.CreateGraphItems(loc_record, ConfigFile.ProgramSettings.showHeight,
                        ConfigFile.ProgramSettings.showFiltHeight, ConfigFile.ProgramSettings.showAltitude,
                        ConfigFile.ProgramSettings.showTemperature, ConfigFile.ProgramSettings.showVario,
                        ConfigFile.ProgramSettings.showVoltage, ConfigFile.ProgramSettings.showThrottleIn,
                        ConfigFile.ProgramSettings.showThrottleOut, ConfigFile.ProgramSettings.showPwsVoltage,
                        ConfigFile.ProgramSettings.showPwsCurrent, ConfigFile.ProgramSettings.showPwsPower,
                        ConfigFile.ProgramSettings.showPwsEnergy, ConfigFile.ProgramSettings.showMark,
                        ConfigFile.ProgramSettings.showFilledGraphArea, loc_record.TotalTimeInSec, 0,
                        loc_record.GetAltitudeAt(loc_record.MaxAltIndex),
                        loc_record.GetAltitudeAt(loc_record.MinAltIndex), GetVarioUnits(), GetAltimeterUnits(),
                        m_localizator, loc_record.DeviceVersion, loc_record.DeviceType, this);

                    // The title follows the same rule as the GPS branch.
                    if (loc_record.PilotName != "")
                    {
                        zedGraphControlGraph.GraphPane.Title.Text = loc_record.Name + " (" + loc_record.PilotName +
                                                                    ") ";
                    }
                    else
                    {
                        zedGraphControlGraph.GraphPane.Title.Text = loc_record.Name;
                    }

                    zedGraphControlGraph.GraphPane.CurveList.Clear();

                    // Twelve curves are added at positions 0 to 11, as the trailing comments show,
                    // and the AltisLogGraphIndex values must match them.
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.FilteredHeightLine); //0 
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.HeightLine); //1
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.AltitudeLine); //2
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.VarioLine); //3
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.VoltageLine); //4
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.TemperatureLine); //5
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.ThrottleInPWMLine); //6
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.ThrottleOutPWMLine); //7
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.PwsVoltageLine); //8
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.PwsCurrentLine); //9
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.PwsPowerLine); //10
                    zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.PwsEnergyLine); //11

                    //set the axisId of the diagram lines, for scaling
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.FILT_HEIGHT].YAxisIndex = 0;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.HEIGHT].YAxisIndex = 1;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.ALTITUDE].YAxisIndex = 2;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.VARIO].YAxisIndex = 3;
                    // Voltage through PWS energy are placed on right-hand axes 0 to 7, one each,
                    // while the four height, altitude and vario curves keep left axes 0 to 3.
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.VOLTAGE].YAxisIndex = 0;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.VOLTAGE].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.TEMPERATURE].YAxisIndex = 1;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.TEMPERATURE].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.THROTTLE_IN].YAxisIndex = 2;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.THROTTLE_IN].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.THROTTLE_OUT].YAxisIndex = 3;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.THROTTLE_OUT].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_VOLTAGE].YAxisIndex = 4;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_VOLTAGE].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_CURRENT].YAxisIndex = 5;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_CURRENT].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_POWER].YAxisIndex = 6;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_POWER].IsY2Axis = true;

                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_ENERGY].YAxisIndex = 7;
                    zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.PWS_ENERGY].IsY2Axis = true;
                }

                //update range and interval into scale, based by current measurements
                UpdateY_Axis();

                #region messsure tool

                // UpdateY_Axis has already run, so axis scaling is based on the data curves only.
                // The triangle is appended next, landing at position 7 for GPS or 12 for logs,
                // which is where MESSSURE_TRIANGLE must point.
                GraphHelper.CreateMesssureTriangleLine(m_trx1, m_trx2, GetVarioUnits(), GetAltimeterUnits(), this);
                zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.MessureTriangleLine);

                // The triangle is always present in the list and only hidden, so the marker line
                // appended after it keeps a stable index.
                if (measureToolStripMenuItem.Checked)
                {
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.MESSSURE_TRIANGLE].IsVisible = true;
                    else
                        zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.MESSSURE_TRIANGLE].IsVisible =
                            true;
                }
                else
                {
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.MESSSURE_TRIANGLE].IsVisible =
                            false;
                    else
                        zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.MESSSURE_TRIANGLE].IsVisible =
                            false;
                }

                #endregion

                #region marker tool

                // The marker line lands after the triangle, at position 8 for GPS or 13 for logs,
                // matching MARKER_LINE.
                zedGraphControlGraph.GraphPane.CurveList.Add(GraphHelper.MarkerLine);

                // Marker visibility follows the showMark setting alone. The object list further
                // down also requires a height curve to be shown.
                if (ConfigFile.ProgramSettings.showMark)
                {
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.MARKER_LINE].IsVisible = true;
                    else
                        zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.MARKER_LINE].IsVisible = true;
                }
                else
                {
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.MARKER_LINE].IsVisible = false;
                    else
                        zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.MARKER_LINE].IsVisible = false;
                }

                // With the raw height shown, the marker shares the filtered-height curve's left
                // axis 0.
                if (ConfigFile.ProgramSettings.showHeight)
                {
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.MARKER_LINE].YAxisIndex =
                            zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.FILT_HEIGHT].YAxisIndex;
                    else
                        zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.MARKER_LINE].YAxisIndex =
                            zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.FILT_HEIGHT].YAxisIndex;
                }
                else if (ConfigFile.ProgramSettings.showFiltHeight)
                {
                    // With only the filtered height shown, the marker copies YAxisIndex 2 from the
                    // distance curve for GPS or from the throttle-in curve for logs. Its IsY2Axis
                    // is not changed here. With neither flag set, its YAxisIndex is left as it
                    // was.
                    if (DeviceType == DEVICE.ALTIS_GPS)
                        zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.MARKER_LINE].YAxisIndex =
                            zedGraphControlGraph.GraphPane.CurveList[(int) GpsGraphIndex.DISTANCE].YAxisIndex;
                    else
                        zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.MARKER_LINE].YAxisIndex =
                            zedGraphControlGraph.GraphPane.CurveList[(int) AltisLogGraphIndex.THROTTLE_IN].YAxisIndex;
                }

                #endregion
                //Update the Graph Area
                if (TimeFormat)
                {
                    // In plain number format the X axis is linear and ZedGraph chooses the label
                    // format.
                    zedGraphControlGraph.GraphPane.XAxis.Title.Text = m_localizator.GetLocalizedText("graphXAxisText", true);
                    zedGraphControlGraph.GraphPane.XAxis.Type = ZedGraph.AxisType.Linear;
                    zedGraphControlGraph.GraphPane.XAxis.Scale.FormatAuto = true;
                    zedGraphControlGraph.GraphPane.XAxis.Scale.Max = GraphHelper.GetXAxisRangeMax();
                    zedGraphControlGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
                }
                else
                {
                    // The same range maximum is compared with 3600. For example, 3000 gives an
                    // "m:ss" date axis, while 4000 gives "H:mm:ss", with the maximum taken from
                    // GetXAxisRangeMaxInTime.
                    if (GraphHelper.GetXAxisRangeMax() < 3600) // lower than an hour
                    {
                        zedGraphControlGraph.GraphPane.XAxis.Title.Text =
                            m_localizator.GetLocalizedText("Time [min:s]", true);
                        // The Date axis type shows each X value as a clock time in the fixed
                        // format set next. FormatAuto is turned off so that this format is kept.
                        zedGraphControlGraph.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
                        zedGraphControlGraph.GraphPane.XAxis.Scale.Format = "m:ss";
                        zedGraphControlGraph.GraphPane.XAxis.Scale.FormatAuto = false;
                        zedGraphControlGraph.GraphPane.XAxis.Scale.Max = GraphHelper.GetXAxisRangeMaxInTime();
                        zedGraphControlGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
                    }
                    else
                    {
                        zedGraphControlGraph.GraphPane.XAxis.Title.Text =
                            m_localizator.GetLocalizedText("Time [h:min:s]", true);
                        zedGraphControlGraph.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
                        zedGraphControlGraph.GraphPane.XAxis.Scale.Format = "H:mm:ss";
                        zedGraphControlGraph.GraphPane.XAxis.Scale.FormatAuto = false;
                        zedGraphControlGraph.GraphPane.XAxis.Scale.Max = GraphHelper.GetXAxisRangeMaxInTime();
                        zedGraphControlGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
                    }
                }

                // This call must follow the X axis setup and UpdateY_Axis, because it reads the
                // current X and Y scale limits. The marker flag is true only when showMark is on
                // and at least one height curve is shown.
                GraphHelper.CreateGraphObjList(
                    ConfigFile.ProgramSettings.showMark && (ConfigFile.ProgramSettings.showHeight ||
                                                            ConfigFile.ProgramSettings.showFiltHeight),
                    measureToolStripMenuItem.Checked, zedGraphControlGraph.GraphPane.XAxis.Scale.Max,
                    zedGraphControlGraph.GraphPane.XAxis.Scale.Min, zedGraphControlGraph.GraphPane.YAxis.Scale.Max,
                    zedGraphControlGraph.GraphPane.YAxis.Scale.Min, this);

                // The pane's objects are replaced with the helper's freshly built list, and the
                // watermark is added afterwards so that this clear does not remove it.
                zedGraphControlGraph.GraphPane.GraphObjList.Clear();
                zedGraphControlGraph.GraphPane.GraphObjList.AddRange(GraphHelper.GraphObjList);

                AddWatermarkIntoGraph();

                // The scales are joined before AxisChange recomputes the axes. ZoomOutAll then
                // drops any user zoom, and Refresh repaints the control.
                JoinScales();

                zedGraphControlGraph.AxisChange();
                zedGraphControlGraph.ZoomOutAll(zedGraphControlGraph.GraphPane);
                zedGraphControlGraph.Refresh();
            }
            else
            {
                // When no flight is selected, ClearGraph empties the chart instead of rebuilding
                // it.
                ClearGraph();
            }
        }
        #endregion
    }
}
