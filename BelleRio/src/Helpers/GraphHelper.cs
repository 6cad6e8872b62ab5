/*
 * Turns a loaded flight log into ZedGraph curves, marker annotations and a two-point measurement
 * triangle, and keeps all of it in static fields that callers read back through the properties at
 * the end. One CreateGraphItems overload handles a FlightRecord and the other a GPS_Record. Each
 * one resets the point lists it fills, sets parent.TimeFormat from the log length, converts every
 * sample index to an x value, builds the LineItems, and then calls a marker builder and
 * CreateMesssureTriangleLine. CreateGraphObjList rebuilds the marker objects for new axis extents
 * and collects the visible overlays, and CreateMesssureTriangleLine can be called again with two
 * cursor positions to redraw the triangle and its labels. All state is shared and static, so every
 * getter and later call works on whichever record was loaded last. A CreateGraphItems call has to
 * come first, because the later methods read the record, the point lists and the curves it sets.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using GarroVio;
using BelleRio.Localization;
using static BelleRio.ConfigFile;
using System.Windows.Forms;
using System.Drawing;
using BelleRio.DeviceVersion;

namespace BelleRio.Helpers
{
    [Serializable]
    public static class GraphHelper
    {
        /// <summary>
        /// Barometric log shown most recently; set only by the FlightRecord overload, and read by
        /// the marker builder and by the triangle code whenever the device type is not ALTIS_GPS.
        /// </summary>
        private static FlightRecord m_record = null;
        /// <summary>
        /// GPS log shown most recently; set only by the GPS_Record overload and read by
        /// CreateMarkersObjGPSList.
        /// </summary>
        private static GPS_Record m_GPSrecord = null;
        /// <summary>
        /// Visibility flags copied from the caller. m_showHeight also decides which curve, raw or
        /// filtered height, the measurement triangle takes its heights from, and whether the
        /// filtered curve may get a fill.
        /// </summary>
        private static bool m_showHeight = false;
        private static bool m_showFiltHeight = false;
        private static bool m_showAltitude = false;
        private static bool m_showTemp = false;
        private static bool m_showVario = false;
        private static bool m_showVoltage = false;
        private static bool m_showThrottleIn = false;
        private static bool m_showThrottleOut = false;
        private static bool m_showDistance = false;
        /// <summary>
        /// m_showMarkers and m_showMeasTrianObj are overwritten by CreateGraphObjList and decide
        /// whether the marker objects and the triangle labels go into m_graphObjList.
        /// </summary>
        private static bool m_showMarkers = false;
        private static bool m_showMeasTrianObj = false;
        private static bool m_showSpeed = false;
        private static bool m_showPwsVoltage = false;
        private static bool m_showPwsCurrent = false;
        private static bool m_showPwsPower = false;
        private static bool m_showPwsEnergy = false;
        /// <summary>
        /// Per-sample (x, y) lists behind the curves. x is either elapsed seconds or a day
        /// fraction, depending on parent.TimeFormat. A CreateGraphItems call replaces the lists it
        /// fills with new instances, so curves built earlier keep pointing at the old data.
        /// </summary>
        private static PointPairList m_pointPairListHeight = null;
        private static PointPairList m_pointPairListAltitude = null;
        private static PointPairList m_pointPairListFiltHeight = null;
        private static PointPairList m_pointPairListTemperature = null;
        private static PointPairList m_pointPairListVario = null;
        private static PointPairList m_pointPairListVoltage = null;
        private static PointPairList m_pointPairListThrottleInPWM = null;
        private static PointPairList m_pointPairListDistance = null;
        private static PointPairList m_pointPairListThrottleOutPWM = null;
        /// <summary>
        /// Vertex path of the measurement triangle; replaced with a fresh list on each in-range
        /// CreateMesssureTriangleLine call.
        /// </summary>
        private static PointPairList m_pointPairListMesTr = null;
        /// <summary>
        /// Marker positions: real altitude at marked samples and NaN at unmarked ones, so symbols
        /// only appear where a marker exists.
        /// </summary>
        private static PointPairList m_pointPairListMarker = null;
        private static PointPairList m_pointPairListSpeed = null;
        private static PointPairList m_pointPairListPwsVoltage = null;
        private static PointPairList m_pointPairListPwsCurrent = null;
        private static PointPairList m_pointPairListPwsPower = null;
        private static PointPairList m_pointPairListPwsEnergy = null;
        /// <summary>
        /// Curves handed out by the getters below; each wraps one of the point lists above together
        /// with a localized legend label, a colour and a line width.
        /// </summary>
        private static LineItem m_heightLineItem = null;
        private static LineItem m_altitudeLineItem = null;
        private static LineItem m_filtHeightLineItem = null;
        private static LineItem m_temperatureLineItem = null;
        private static LineItem m_varioLineItem = null;
        private static LineItem m_speedLineItem = null;
        private static LineItem m_distanceLineItem = null;
        private static LineItem m_voltageLineItem = null;
        private static LineItem m_throttleInPWLineItem = null;
        private static LineItem m_throttleOutPWMlineItem = null;
        private static LineItem m_pwsVoltagelineItem = null;
        private static LineItem m_pwsCurrentlineItem = null;
        private static LineItem m_pwsPowerlineItem = null;
        private static LineItem m_pwsEnergylineItem = null;
        private static LineItem m_measureTriangleLineItem = null;
        private static LineItem m_markerLine = null;
        /// <summary>
        /// Overlay list exposed through the GraphObjList property. CreateGraphObjList clears and
        /// refills it from the marker objects and the triangle labels.
        /// </summary>
        private static GraphObjList m_graphObjList = null;
        /// <summary>
        /// Arrow and text objects added in pairs, one pair per marked sample, by the marker
        /// builders.
        /// </summary>
        private static GraphObjList m_graphObjListMarkers = null;
        private static GraphObjList m_graphObjListQuotes = null;
        /// <summary>
        /// Total log duration in seconds. It sets the 600 s threshold for TimeFormat and the upper
        /// bound that CreateMesssureTriangleLine checks cursor positions against.
        /// </summary>
        private static double m_xAxisRange = 0.0;
        /// <summary>
        /// Extremes read from the record at its stored min/max indices; the axis range getters add
        /// margins to them, and MaxAltitude/MinAltitude return them unchanged.
        /// </summary>
        private static double m_minAltitude = 0.0;
        private static double m_maxAltitude = 0.0;
        private static double m_minTemperature = 0.0;
        private static double m_maxTemperature = 0.0;
        private static double m_minVario = 0.0;
        private static double m_maxVario = 0.0;
        /// <summary>
        /// Speed extremes, set only by the GPS overload.
        /// </summary>
        private static double m_minSpeed = 0.0;
        private static double m_maxSpeed = 0.0;
        /// <summary>
        /// Sample period in seconds. The triangle code divides by it to turn a time into a sample
        /// index and to scale the interpolation step.
        /// </summary>
        private static double m_sampleTime = 0.0;
        private static int m_deviceVersion = 0;
        /// <summary>
        /// Device family of the current log. It selects where x values come from, how the
        /// ParametersToLog bits are read, which marker builder runs, and whether the triangle
        /// counts markers in the barometric record.
        /// </summary>
        private static DeviceVersion.DEVICE m_deviceType = DeviceVersion.DEVICE.NONE;
        /// <summary>
        /// Labels of the measurement triangle: height difference, climb rate and elapsed time.
        /// CreateMesssureTriangleLine replaces them, and CreateGraphObjList adds these three to the
        /// overlay list.
        /// </summary>
        private static TextObj m_altTo = null;
        private static TextObj m_rateTo = null;
        private static TextObj m_timeTo = null;
        private static TextObj m_tempTo = null;

        /// <summary>
        /// Pre-allocates part of the lists so the GraphObjList property returns an empty list
        /// rather than null before any log is loaded; fields not set here stay null until the first
        /// CreateGraphItems call.
        /// </summary>
        static GraphHelper()
        {
            m_graphObjListMarkers = new GraphObjList();
            m_pointPairListHeight = new PointPairList();
            m_pointPairListTemperature = new PointPairList();
            m_pointPairListVario = new PointPairList();
            m_graphObjList = new GraphObjList();
            m_graphObjListQuotes = new GraphObjList();
            m_pointPairListVoltage = new PointPairList();
            m_pointPairListThrottleInPWM = new PointPairList();
            m_pointPairListThrottleOutPWM = new PointPairList();
        }

        /// <summary>
        /// Loads a barometric FlightRecord. It resets every barometric point list and the triangle
        /// labels, copies the visibility flags, reads the extremes, and fills the lists in one pass
        /// over TotalSamples. It then builds one curve per channel and finishes with the markers
        /// and an empty triangle. maxX/minX/maxY/minY are only passed on to the marker builder to
        /// size label offsets.
        /// </summary>
        public static void CreateGraphItems(FlightRecord record, bool showHeight, bool showFiltHeight, bool showAltitude, bool showTemp, bool showVario, bool showVoltage, bool showThrottleIn, bool showThrottleOut, bool showPwsVolt, bool showPwsCurrent, bool showPwsPower, bool showPwsEnergy, bool showMarkers, bool showFilledGraphArea, double maxX, double minX, double maxY, double minY, String varioUnit, String altitudeUnit, Localizator loc, int deviceVersion, DEVICE deviceType, mainForm parent)
        {
            m_graphObjListMarkers = new GraphObjList();
            m_pointPairListHeight = new PointPairList();
            m_pointPairListAltitude = new PointPairList();
            m_pointPairListFiltHeight = new PointPairList();
            m_pointPairListTemperature = new PointPairList();
            m_pointPairListVario = new PointPairList();
            m_pointPairListMarker = new PointPairList();
            m_pointPairListThrottleInPWM = new PointPairList();
            m_pointPairListThrottleOutPWM = new PointPairList();
            m_pointPairListVoltage = new PointPairList();
            m_pointPairListPwsVoltage = new PointPairList();
            m_pointPairListPwsCurrent = new PointPairList();
            m_pointPairListPwsPower = new PointPairList();
            m_pointPairListPwsEnergy = new PointPairList();
            m_graphObjList = new GraphObjList();
            m_graphObjListQuotes = new GraphObjList();
            m_altTo = new TextObj();
            m_tempTo = new TextObj();
            m_rateTo = new TextObj();
            m_timeTo = new TextObj();
            m_record = record;
            m_showHeight = showHeight;
            m_showFiltHeight = showFiltHeight;
            m_showAltitude = showAltitude;
            m_showTemp = showTemp;
            m_showVario = showVario;
            m_showMarkers = showMarkers;
            m_showThrottleIn = showThrottleIn;
            m_showThrottleOut = showThrottleOut;
            m_showVoltage = showVoltage;
            m_showPwsVoltage = showPwsVolt;
            m_showPwsCurrent = showPwsCurrent;
            m_showPwsPower = showPwsPower;
            m_showPwsEnergy = showPwsEnergy;
            m_deviceVersion = deviceVersion;
            m_deviceType = deviceType;
            // Duration in seconds; GetXAxisRangeMax returns this value, and the next test uses it
            // to choose the x format.
            m_xAxisRange = m_record.TotalTimeInSec;
            m_minAltitude = m_record.GetAltitudeAt(m_record.MinAltIndex);
            m_maxAltitude = m_record.GetAltitudeAt(m_record.MaxAltIndex);
            m_minTemperature = m_record.GetTemperatureAt(m_record.MinTempIndex);
            m_maxTemperature = m_record.GetTemperatureAt(m_record.MaxTempIndex);
            m_minVario = m_record.GetDiffAt(m_record.MinDiffIndex);
            m_maxVario = m_record.GetDiffAt(m_record.MaxDiffIndex);
            m_sampleTime = m_record.SampleTimeInSec;
            // DateTime(0L) has zero ticks. For an elapsed time under one day, DateTime.ToOADate
            // treats the ticks as a time of day and returns the fraction of a day; for example
            // 1800 s gives 1800 / 86400 ≈ 0.02083. A span of one day or more cannot be converted
            // this way.
            DateTime baseDate = new DateTime(0L);
            // Logs shorter than 600 s use plain seconds on x; longer ones use the day-fraction
            // form. For example, a 300 s log sets TimeFormat to true and a 900 s log sets it to
            // false. Every later x conversion and the triangle's back-conversion depend on this
            // flag.
            if (GetXAxisRangeMax() < 600)
            {
                parent.TimeFormat = true;
            }
            else
            {
                parent.TimeFormat = false;
            }
            // The counter is a double so that t * SampleTimeInSec stays floating-point; it is cast
            // to int wherever it indexes the record.
            for (double t = 0; t < m_record.TotalSamples; t++)
            {
                double xValue;
                // For these three device types, x comes from the time the record stores for each
                // sample. Other devices assume even spacing, so sample t sits at t *
                // SampleTimeInSec; with a 0.5 s period, sample 7 is at 3.5 s.
                if (m_deviceType == DEVICE.ALTIS_V4 || m_deviceType == DEVICE.ALTIS_MICRO || deviceType == DEVICE.ALTIS_NANO)
                {
                    if (parent.TimeFormat)
                    {
                        xValue = m_record.GetTimeAt((int)t);
                    }
                    else
                    {
                        // The TimeSpan takes whole milliseconds, so the seconds are multiplied by
                        // 1000 and truncated. For example, 12.3456 s becomes 12345 ms before
                        // conversion to a day fraction.
                        xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(m_record.GetTimeAt((int)t) * 1000))).ToOADate();
                    }
                }
                else
                {
                    if (parent.TimeFormat)
                    {
                        xValue = t * m_record.SampleTimeInSec;
                    }
                    else
                    {
                        xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(t * m_record.SampleTimeInSec * 1000))).ToOADate();
                    }
                }
                // These four lists get an entry for every sample, so list index i is sample i. The
                // triangle code indexes the height lists directly by sample number and depends on
                // this.
                m_pointPairListHeight.Add(xValue, m_record.GetAltitudeAt((int)t));
                m_pointPairListFiltHeight.Add(xValue, m_record.GetFilteredAltitudeAt((int)t));
                m_pointPairListAltitude.Add(xValue, m_record.GetAbsAltitudeAt((int)t));
                m_pointPairListVario.Add(xValue, m_record.GetDiffAt((int)t));
                // Optional channels are added only when their bit is set in ParametersToLog. For
                // these devices the bits are: 2 temperature, 4 throttle in, 8 voltage, 16 throttle
                // out, and 32/64/128/256 PWS voltage, current, power and energy. For example, a
                // value of 10 (2 + 8) fills only temperature and voltage.
                if (m_deviceType == DEVICE.ALTIS_V4 || m_deviceType == DEVICE.ALTIS_MICRO || deviceType == DEVICE.ALTIS_NANO)
                {
                    if ((m_record.ParametersToLog & 2) == 2)
                    {
                        m_pointPairListTemperature.Add(xValue, m_record.GetTemperatureAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 8) == 8)
                    {
                        m_pointPairListVoltage.Add(xValue, m_record.GetVoltageAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 4) == 4)
                    {
                        m_pointPairListThrottleInPWM.Add(xValue, m_record.GetThrottleInLevelAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 16) == 16)
                    {
                        m_pointPairListThrottleOutPWM.Add(xValue, m_record.GetThrottleOutLevelAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 32) == 32)
                    {
                        m_pointPairListPwsVoltage.Add(xValue, m_record.GetPwsFiltVoltageAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 64) == 64)
                    {
                        m_pointPairListPwsCurrent.Add(xValue, m_record.GetPwsFiltCurrentAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 128) == 128)
                    {
                        m_pointPairListPwsPower.Add(xValue, m_record.GetPwsFiltPowerAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 256) == 256)
                    {
                        m_pointPairListPwsEnergy.Add(xValue, m_record.GetPwsEnergyAt((int)t));
                    }
                }
                else
                {
                    // Other devices use a different bit layout: 1 temperature, 2 voltage, 4
                    // throttle in. The same value 2 that means temperature for the family above
                    // means voltage here.
                    if ((m_record.ParametersToLog & 1) == 1)
                    {
                        m_pointPairListTemperature.Add(xValue, m_record.GetTemperatureAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 2) == 2)
                    {
                        m_pointPairListVoltage.Add(xValue, m_record.GetVoltageAt((int)t));
                    }
                    if ((m_record.ParametersToLog & 4) == 4)
                    {
                        m_pointPairListThrottleInPWM.Add(xValue, m_record.GetThrottleInLevelAt((int)t));
                    }
                }

            }
            // Each curve gets a localized legend text; the last argument is the line width, so the
            // altitude curves (1.5, 1.75, 2.0) draw thicker than the default-width channels below.
            m_heightLineItem = new LineItem(loc.GetLocalizedText("Rel. altitude", true), m_pointPairListHeight, Color.Red, SymbolType.None, 1.5f);
            if (showFilledGraphArea)
            {
                // Fill with alpha 112 of 255, so the curves behind remain visible through the area
                // under the relative-altitude line.
                m_heightLineItem.Line.Fill = new Fill(Color.FromArgb(112, Color.Red.R, Color.Green.G, Color.Red.B));
            }
            m_heightLineItem.Line.IsAntiAlias = true;
            m_altitudeLineItem = new LineItem(loc.GetLocalizedText("Abs. altitude", true), m_pointPairListAltitude, Color.Coral, SymbolType.None, 1.75f);
            m_altitudeLineItem.Line.IsAntiAlias = true;
            m_filtHeightLineItem = new LineItem(loc.GetLocalizedText("Filtered altitude", true), m_pointPairListFiltHeight, Color.LimeGreen, SymbolType.None, 2.0f);
            // In this overload the filtered curve gets a fill only when the raw height curve is
            // hidden and filling is requested.
            if (!m_showHeight)
            {
                if (showFilledGraphArea)
                {
                    m_filtHeightLineItem.Line.Fill = new Fill(Color.FromArgb(112, Color.LimeGreen.R, Color.LimeGreen.G, Color.LimeGreen.B));
                }
                m_filtHeightLineItem.Line.IsAntiAlias = true;
            }
            m_filtHeightLineItem.Line.IsAntiAlias = true;
            // The remaining curves are built regardless of their show flags or whether their list
            // received any points; visibility flags are not consulted here.
            m_temperatureLineItem = new LineItem(loc.GetLocalizedText("Temperature", true), m_pointPairListTemperature, Color.Green, SymbolType.None);
            m_varioLineItem = new LineItem(loc.GetLocalizedText("Vario", true), m_pointPairListVario, Color.Blue, SymbolType.None);
            m_voltageLineItem = new LineItem(loc.GetLocalizedText("Voltage", true), m_pointPairListVoltage, Color.Purple, SymbolType.None);
            m_throttleInPWLineItem = new LineItem(loc.GetLocalizedText("Throttle In", true), m_pointPairListThrottleInPWM, Color.HotPink, SymbolType.None);
            m_throttleOutPWMlineItem = new LineItem(loc.GetLocalizedText("Throttle Out", true), m_pointPairListThrottleOutPWM, Color.Orange, SymbolType.None);
            m_pwsVoltagelineItem = new LineItem(loc.GetLocalizedText("PWS Voltage", true), m_pointPairListPwsVoltage, Color.OrangeRed, SymbolType.None);
            m_pwsCurrentlineItem = new LineItem(loc.GetLocalizedText("PWS Current", true), m_pointPairListPwsCurrent, Color.DarkRed, SymbolType.None);
            m_pwsPowerlineItem = new LineItem(loc.GetLocalizedText("PWS Power", true), m_pointPairListPwsPower, Color.DarkSlateBlue, SymbolType.None);
            m_pwsEnergylineItem = new LineItem(loc.GetLocalizedText("PWS Energy", true), m_pointPairListPwsEnergy, Color.Orchid, SymbolType.None);
            // The marker builder needs parent.TimeFormat, which was set above. The triangle starts
            // at x1 = x2 = 0, which matches neither the x1 < x2 nor the x1 > x2 branch, so it
            // yields an empty triangle line. It still reads the point at the computed index and
            // the one after it, so the height list needs at least two entries.
            CreateMarkersObjList(maxX, minX, maxY, minY, parent);
            CreateMesssureTriangleLine(0, 0, varioUnit, altitudeUnit, parent);
        }

        /// <summary>
        /// Loads a GPS_Record using the same pattern, with evenly spaced x values t *
        /// SampleTimeInSec. It resets only the lists it fills, so temperature, voltage and PWS
        /// lists and curves keep whatever the last barometric load left. m_minVario and m_maxVario
        /// are also not updated, so the Y2 range getters return the previous log's values.
        /// </summary>
        public static void CreateGraphItems(GPS_Record GPSrecord, bool showHeight, bool showFiltHeight, bool showVario, bool showSpeed, bool showAltitude, bool showThottleIn, bool showDistance, bool showMarkers, bool showFilledGraphArea, double maxX, double minX, double maxY, double minY, String varioUnit, String altitudeUnit, Localizator loc, DEVICE deviceType, mainForm parent)
        {
            m_graphObjListMarkers = new GraphObjList();
            m_pointPairListMarker = new PointPairList();
            m_pointPairListHeight = new PointPairList();
            m_pointPairListFiltHeight = new PointPairList();
            m_pointPairListAltitude = new PointPairList();
            m_pointPairListSpeed = new PointPairList();
            m_pointPairListVario = new PointPairList();
            m_pointPairListThrottleInPWM = new PointPairList();
            m_pointPairListDistance = new PointPairList();
            m_altTo = new TextObj();
            m_tempTo = new TextObj();
            m_rateTo = new TextObj();
            m_timeTo = new TextObj();
            m_deviceType = deviceType;
            m_GPSrecord = GPSrecord;
            m_showHeight = showHeight;
            m_showFiltHeight = showFiltHeight;
            m_showVario = showVario;
            m_showSpeed = showSpeed;
            m_showAltitude = showAltitude;
            m_showThrottleIn = showThottleIn;
            m_showDistance = showDistance;
            m_showMarkers = showMarkers;
            // Altitude extremes come from GetHeightAt at the record's min/max indices, the same
            // accessor that feeds the height curve.
            m_xAxisRange = m_GPSrecord.TotalTimeInSec;
            m_minAltitude = m_GPSrecord.GetHeightAt(m_GPSrecord.MinAltIndex);
            m_maxAltitude = m_GPSrecord.GetHeightAt(m_GPSrecord.MaxAltIndex);
            m_minSpeed = m_GPSrecord.MinSpeed;
            m_maxSpeed = m_GPSrecord.MaxSpeed;
            m_sampleTime = m_GPSrecord.SampleTimeInSec;
            DateTime baseDate = new DateTime(0L);
            if (GetXAxisRangeMax() < 600)
            {
                parent.TimeFormat = true;
            }
            else
            {
                parent.TimeFormat = false;
            }
            for (double t = 0; t < m_GPSrecord.TotalSamples; t++)
            {
                double xValue;
                if (parent.TimeFormat)
                {
                    xValue = t * m_GPSrecord.SampleTimeInSec;
                }
                else
                {
                    xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(t * m_GPSrecord.SampleTimeInSec * 1000))).ToOADate();
                }
                m_pointPairListHeight.Add(xValue, m_GPSrecord.GetHeightAt((int)t));
                m_pointPairListAltitude.Add(xValue, m_GPSrecord.GetAltitudeAt((int)t));
                m_pointPairListVario.Add(xValue, m_GPSrecord.GetVarioAt((int)t));
                // The global ProgramSettings.showPedestrianMode setting chooses between
                // FilteredSpeedForPedestrian (called with 100) and the raw per-sample speed.
                m_pointPairListSpeed.Add(xValue, (ConfigFile.ProgramSettings.showPedestrianMode) ? m_GPSrecord.FilteredSpeedForPedestrian((int)t, 100) : m_GPSrecord.GetSpeedAt((int)t));
                m_pointPairListDistance.Add(xValue, m_GPSrecord.GetDistanceAt((int)t));
                m_pointPairListFiltHeight.Add(xValue, m_GPSrecord.GetFilteredHeightAt((int)t));
                // The RC input channel is filled only when bit 0x1 of LogParametres is set;
                // otherwise its list stays empty and the curve draws nothing.
                if ((m_GPSrecord.LogParametres & 0x1) == 0x1)
                {
                    m_pointPairListThrottleInPWM.Add(xValue, m_GPSrecord.GetThrottleInAt((int)t));
                }
            }
            m_heightLineItem = new LineItem(loc.GetLocalizedText("Altitude", true), m_pointPairListHeight, Color.Red, SymbolType.None, 1.5f);
            if (showFilledGraphArea)
            {
                m_heightLineItem.Line.Fill = new Fill(Color.FromArgb(112, Color.Red.R, Color.Red.G, Color.Red.B));
            }
            m_heightLineItem.Line.IsAntiAlias = true;
            m_filtHeightLineItem = new LineItem(loc.GetLocalizedText("Filtered altitude", true), m_pointPairListFiltHeight, Color.LimeGreen, SymbolType.None, 2.0f);
            // Unlike the barometric overload, the filtered curve is filled whenever the raw height
            // curve is hidden, whether or not showFilledGraphArea is set.
            if (!m_showHeight)
            {
                m_filtHeightLineItem.Line.Fill = new Fill(Color.FromArgb(112, Color.LimeGreen.R, Color.LimeGreen.G, Color.LimeGreen.B));
                m_filtHeightLineItem.Line.IsAntiAlias = true;
            }
            m_filtHeightLineItem.Line.IsAntiAlias = true;
            m_altitudeLineItem = new LineItem(loc.GetLocalizedText("Abs. altitude", true), m_pointPairListAltitude, Color.Coral, SymbolType.None, 1.75f);
            m_varioLineItem = new LineItem(loc.GetLocalizedText("Vario", true), m_pointPairListVario, Color.Blue, SymbolType.None);
            m_speedLineItem = new LineItem(loc.GetLocalizedText("Speed", true), m_pointPairListSpeed, Color.Purple, SymbolType.None);
            m_distanceLineItem = new LineItem(loc.GetLocalizedText("Distance", true), m_pointPairListDistance, Color.HotPink, SymbolType.None);
            m_throttleInPWLineItem = new LineItem(loc.GetLocalizedText("RC Input", true), m_pointPairListThrottleInPWM, Color.Green, SymbolType.None);
            // For GPS logs the marker builder reads heights and marker names from m_GPSrecord.
            CreateMarkersObjGPSList(maxX, minX, maxY, minY, parent);
            CreateMesssureTriangleLine(0, 0, varioUnit, altitudeUnit, parent);
        }

        /// <summary>
        /// Rebuilds marker symbols and labels for a barometric log. It walks all samples again,
        /// recomputing x exactly as CreateGraphItems does. For each marked sample it adds a point
        /// at the sample's altitude plus an arrow and a text label. Labels rotate through four
        /// vertical offsets so that neighbouring markers do not stack. Other samples add a NaN
        /// point.
        /// </summary>
        private static void CreateMarkersObjList(double maxX, double minX, double maxY, double minY, mainForm parent)
        {
            m_graphObjListMarkers.Clear();
            int offset = 1;
            double ex, ey;
            // Axis extents passed in by the caller; yRange sets how far labels sit from their
            // marker.
            double xRange = maxX - minX;
            double yRange = maxY - minY;
            AlignH alignH = AlignH.Right;
            AlignV alignV = AlignV.Top;
            ex = xRange / 50;
            DateTime baseDate = new DateTime(0L);
            for (double t = 0; t < m_record.TotalSamples; t++)
            {
                double xValue;
                if (m_deviceType == DEVICE.ALTIS_V4 || m_deviceType == DEVICE.ALTIS_MICRO || m_deviceType == DEVICE.ALTIS_NANO)
                {
                    if (parent.TimeFormat)
                    {
                        xValue = m_record.GetTimeAt((int)t);
                    }
                    else
                    {
                        xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(m_record.GetTimeAt((int)t) * 1000))).ToOADate();
                    }
                }
                else
                {
                    if (parent.TimeFormat)
                    {
                        xValue = t * m_record.SampleTimeInSec;
                    }
                    else
                    {
                        xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(t * m_record.SampleTimeInSec * 1000))).ToOADate();
                    }
                }
                double yValue = m_record.GetAltitudeAt((int)t);
                if (m_record.IsMarkedAt((int)t))
                {
                    m_pointPairListMarker.Add(new PointPair(xValue, yValue));
                    // Four-step cycle: 1 puts the label yRange/6 above, 2 yRange/6 below, 3
                    // yRange/10 above and 4 yRange/10 below, then it repeats. For example, with
                    // yRange 300 the offsets are +50, -50, +30, -30. Positive offsets align the
                    // text bottom-right so it sits above the arrow tail; negative ones align it
                    // top-left.
                    if (offset == 1)
                    {
                        ey = yRange / 6;
                        ex = 0;
                        alignH = AlignH.Right;
                        alignV = AlignV.Bottom;
                    }
                    else if (offset == 2)
                    {
                        ey = -yRange / 6;
                        ex = 0;
                        alignH = AlignH.Left;
                        alignV = AlignV.Top;
                    }
                    else if (offset == 3)
                    {
                        ey = yRange / 10;
                        ex = 0;
                        alignH = AlignH.Right;
                        alignV = AlignV.Bottom;
                    }
                    else if (offset == 4)
                    {
                        ey = -yRange / 10;
                        ex = 0;
                        alignH = AlignH.Left;
                        alignV = AlignV.Top;
                    }
                    else
                    {
                        ey = yRange / 6;
                        ex = 0;
                        alignH = AlignH.Right;
                        alignV = AlignV.Bottom;
                    }
                    offset++;
                    if (offset > 4)
                    {
                        offset = 1;
                    }
                    ArrowObj arr;
                    TextObj txt;
                    // Every offset branch sets ex to 0, so each arrow is vertical from (x, y + ey)
                    // to the marker point, and this test reduces to comparing x with xRange.
                    // Markers past it use font size 10 and the joined preamble; the others use
                    // size 11 and a spaced preamble.
                    if (xValue > xRange - ex)
                    {
                        arr = new ArrowObj(xValue - ex, yValue + ey, xValue, yValue);
                        arr.IsArrowHead = true;
                        if (m_record.DeviceType == DEVICE.ALTIS_V4 || m_record.DeviceType == DEVICE.ALTIS_MICRO || m_record.DeviceType == DEVICE.ALTIS_NANO)
                        {
                            // For these devices, a marker name starting with "F5J" is relabelled
                            // as its first two space-separated words followed by the altitude at
                            // that sample, formatted "#0.0" (123.456 gives "123.5"). Such names
                            // need at least two words, because data[1] is read.
                            if (m_record.GetMarkerName((int)t).StartsWith("F5J"))
                            {
                                string[] data = m_record.GetMarkerName((int)t).Split(' ');
                                string preambula = data[0] + data[1];
                                // The unit suffix follows the global units setting: "m", "ft" or
                                // "yd", with "m" for any other value. The altitude number itself
                                // is printed as the record returns it.
                                if (ConfigFile.SettingsContainer.units == Units.METERS)
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " m", xValue - ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.FEETS)
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " ft", xValue - ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.YARDS)
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " yd", xValue - ex, yValue + ey);
                                }
                                else
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " m", xValue - ex, yValue + ey);
                                }
                            }
                            else
                            {
                                txt = new TextObj(m_record.GetMarkerName((int)t), xValue - ex, yValue + ey);
                            }
                        }
                        else
                        {
                            txt = new TextObj(m_record.GetMarkerName((int)t), xValue - ex, yValue + ey);
                        }
                        // A visible fill behind the text keeps the label readable over the curves.
                        txt.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
                        txt.FontSpec.Fill.IsVisible = true;
                        txt.Location.AlignH = alignH;
                        txt.Location.AlignV = alignV;
                    }
                    else
                    {
                        arr = new ArrowObj(xValue + ex, yValue + ey, xValue, yValue);
                        arr.IsArrowHead = true;
                        if (m_record.DeviceType == DEVICE.ALTIS_V4 || m_record.DeviceType == DEVICE.ALTIS_MICRO || m_record.DeviceType == DEVICE.ALTIS_NANO)
                        {
                            if (m_record.GetMarkerName((int)t).StartsWith("F5J"))
                            {
                                string[] data = m_record.GetMarkerName((int)t).Split(' ');
                                string preambula = data[0] + " " + data[1] + " ";
                                if (ConfigFile.SettingsContainer.units == Units.METERS)
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " m", xValue + ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.FEETS)
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " ft", xValue + ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.YARDS)
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " yd", xValue + ex, yValue + ey);
                                }
                                else
                                {
                                    txt = new TextObj(preambula + m_record.GetAltitudeAt((int)t).ToString("#0.0") + " m", xValue + ex, yValue + ey);
                                }
                            }
                            else
                            {
                                txt = new TextObj(m_record.GetMarkerName((int)t), xValue + ex, yValue + ey);
                            }
                        }
                        else
                        {
                            txt = new TextObj(m_record.GetMarkerName((int)t), xValue + ex, yValue + ey);
                        }
                        txt.FontSpec = new FontSpec("Arial", 11, Color.Black, false, false, false);
                        txt.FontSpec.Fill.IsVisible = true;
                        txt.Location.AlignH = alignH;
                        txt.Location.AlignV = alignV;
                    }
                    // Arrow and text are added as a pair, so m_graphObjListMarkers holds two
                    // objects per marked sample.
                    m_graphObjListMarkers.Add(arr);
                    m_graphObjListMarkers.Add(txt);
                }
                else
                {
                    // ZedGraph treats NaN as a missing value, so unmarked samples draw no symbol
                    // and the marker curve shows only the marked points.
                    m_pointPairListMarker.Add(new PointPair(xValue, Double.NaN));
                }
            }
            // The empty label keeps the marker curve out of the legend. Its symbols are hollow,
            // with a 2 px border and size 6.
            m_markerLine = new LineItem("", m_pointPairListMarker, Color.Black, SymbolType.None);
            m_markerLine.Symbol.IsVisible = true;
            m_markerLine.Symbol.Fill.IsVisible = false;
            m_markerLine.Symbol.Border.Width = 2f;
            m_markerLine.Symbol.Size = 6;
        }

        /// <summary>
        /// GPS counterpart of CreateMarkersObjList. It uses the same four-step label offsets, the
        /// same "F5J" relabelling and the same unit suffixes, but reads heights and marker names
        /// from m_GPSrecord.
        /// </summary>
        private static void CreateMarkersObjGPSList(double maxX, double minX, double maxY, double minY, mainForm parent)
        {
            m_graphObjListMarkers.Clear();
            int offset = 1;
            double ex, ey;
            double xRange = maxX - minX;
            double yRange = maxY - minY;
            AlignH alignH = AlignH.Right;
            AlignV alignV = AlignV.Top;
            ex = xRange / 50;
            DateTime baseDate = new DateTime(0L);
            for (double t = 0; t < m_GPSrecord.TotalSamples; t++)
            {
                double xValue;
                if (m_deviceType == DEVICE.ALTIS_V4 || m_deviceType == DEVICE.ALTIS_MICRO || m_deviceType == DEVICE.ALTIS_NANO)
                {
                    if (parent.TimeFormat)
                    {
                        xValue = t * m_GPSrecord.SampleTimeInSec;
                    }
                    else
                    {
                        xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(t * m_record.SampleTimeInSec * 1000))).ToOADate();
                    }
                }
                else
                {
                    if (parent.TimeFormat)
                    {
                        xValue = t * m_GPSrecord.SampleTimeInSec;
                    }
                    else
                    {
                        xValue = baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(t * m_GPSrecord.SampleTimeInSec * 1000))).ToOADate();
                    }
                }
                // Markers sit on the same GetHeightAt values that form the GPS height curve, so
                // each symbol lands on that line.
                double yValue = m_GPSrecord.GetHeightAt((int)t);
                if (m_GPSrecord.IsMarkedAt((int)t))
                {
                    m_pointPairListMarker.Add(new PointPair(xValue, yValue));
                    if (offset == 1)
                    {
                        ey = yRange / 6;
                        ex = 0;
                        alignH = AlignH.Right;
                        alignV = AlignV.Bottom;
                    }
                    else if (offset == 2)
                    {
                        ey = -yRange / 6;
                        ex = 0;
                        alignH = AlignH.Left;
                        alignV = AlignV.Top;
                    }
                    else if (offset == 3)
                    {
                        ey = yRange / 10;
                        ex = 0;
                        alignH = AlignH.Right;
                        alignV = AlignV.Bottom;
                    }
                    else if (offset == 4)
                    {
                        ey = -yRange / 10;
                        ex = 0;
                        alignH = AlignH.Left;
                        alignV = AlignV.Top;
                    }
                    else
                    {
                        ey = yRange / 6;
                        ex = 0;
                        alignH = AlignH.Right;
                        alignV = AlignV.Bottom;
                    }
                    offset++;
                    if (offset > 4)
                    {
                        offset = 1;
                    }
                    ArrowObj arr;
                    TextObj txt;
                    if (xValue > xRange - ex)
                    {
                        arr = new ArrowObj(xValue - ex, yValue + ey, xValue, yValue);
                        arr.IsArrowHead = true;
                        if (m_GPSrecord.DeviceType == DEVICE.ALTIS_V4 || m_GPSrecord.DeviceType == DEVICE.ALTIS_MICRO || m_GPSrecord.DeviceType == DEVICE.ALTIS_NANO)
                        {
                            if (m_GPSrecord.GetMarkerName((int)t).StartsWith("F5J"))
                            {
                                string[] data = m_GPSrecord.GetMarkerName((int)t).Split(' ');
                                string preambula = data[0] + data[1];
                                if (ConfigFile.SettingsContainer.units == Units.METERS)
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " m", xValue - ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.FEETS)
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " ft", xValue - ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.YARDS)
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " yd", xValue - ex, yValue + ey);
                                }
                                else
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " m", xValue - ex, yValue + ey);
                                }
                            }
                            else
                            {
                                txt = new TextObj(m_GPSrecord.GetMarkerName((int)t), xValue - ex, yValue + ey);
                            }
                        }
                        else
                        {
                            txt = new TextObj(m_GPSrecord.GetMarkerName((int)t), xValue - ex, yValue + ey);
                        }
                        txt.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
                        txt.FontSpec.Fill.IsVisible = true;
                        txt.Location.AlignH = alignH;
                        txt.Location.AlignV = alignV;
                    }
                    else
                    {
                        arr = new ArrowObj(xValue + ex, yValue + ey, xValue, yValue);
                        arr.IsArrowHead = true;
                        if (m_GPSrecord.DeviceType == DEVICE.ALTIS_V4 || m_GPSrecord.DeviceType == DEVICE.ALTIS_MICRO || m_GPSrecord.DeviceType == DEVICE.ALTIS_NANO)
                        {
                            if (m_GPSrecord.GetMarkerName((int)t).StartsWith("F5J"))
                            {
                                string[] data = m_GPSrecord.GetMarkerName((int)t).Split(' ');
                                string preambula = data[0] + " " + data[1] + " ";
                                if (ConfigFile.SettingsContainer.units == Units.METERS)
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " m", xValue + ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.FEETS)
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " ft", xValue + ex, yValue + ey);
                                }
                                else if (ConfigFile.SettingsContainer.units == Units.YARDS)
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " yd", xValue + ex, yValue + ey);
                                }
                                else
                                {
                                    txt = new TextObj(preambula + m_GPSrecord.GetHeightAt((int)t).ToString("#0.0") + " m", xValue + ex, yValue + ey);
                                }
                            }
                            else
                            {
                                txt = new TextObj(m_GPSrecord.GetMarkerName((int)t), xValue + ex, yValue + ey);
                            }
                        }
                        else
                        {
                            txt = new TextObj(m_GPSrecord.GetMarkerName((int)t), xValue + ex, yValue + ey);
                        }
                        txt.FontSpec = new FontSpec("Arial", 11, Color.Black, false, false, false);
                        txt.FontSpec.Fill.IsVisible = true;
                        txt.Location.AlignH = alignH;
                        txt.Location.AlignV = alignV;
                    }
                    m_graphObjListMarkers.Add(arr);
                    m_graphObjListMarkers.Add(txt);
                }
                else
                {
                    m_pointPairListMarker.Add(new PointPair(xValue, Double.NaN));
                }
            }
            m_markerLine = new LineItem("", m_pointPairListMarker, Color.Black, SymbolType.None);
            m_markerLine.Symbol.IsVisible = true;
            m_markerLine.Symbol.Fill.IsVisible = false;
            m_markerLine.Symbol.Border.Width = 2f;
            m_markerLine.Symbol.Size = 6;
        }

        /// <summary>
        /// Rebuilds the marker objects for new axis extents, then refills the shared overlay list.
        /// Marker arrows and texts are added only when showMarkers is set, and the three triangle
        /// labels only when showMTO is set. The triangle labels are the objects from the latest
        /// CreateMesssureTriangleLine call, so that call should come first for the labels to match
        /// the cursors.
        /// </summary>
        public static void CreateGraphObjList(bool showMarkers, bool showMTO, double maxX, double minX, double maxY, double minY, mainForm parent)
        {
            m_showMarkers = showMarkers;
            m_showMeasTrianObj = showMTO;
            m_graphObjList.Clear();
            // ALTIS_GPS logs use the GPS builder; every other device type uses the barometric one,
            // which reads m_record.
            if (m_deviceType == DEVICE.ALTIS_GPS)
            {
                CreateMarkersObjGPSList(maxX, minX, maxY, minY, parent);
            }
            else
            {
                CreateMarkersObjList(maxX, minX, maxY, minY, parent);
            }
            if (m_showMarkers)
            {
                m_graphObjList.AddRange(m_graphObjListMarkers);
            }
            if (m_showMeasTrianObj)
            {
                m_graphObjList.Add(m_altTo);
                m_graphObjList.Add(m_rateTo);
                m_graphObjList.Add(m_timeTo);
            }
        }

        /// <summary>
        /// Measures between two cursor x positions. Each position is turned into a sample index,
        /// the height there is linearly interpolated, and a right triangle is built with labels for
        /// height difference, elapsed time and climb rate. Nothing changes when either position is
        /// negative or beyond m_xAxisRange.
        /// </summary>
        public static void CreateMesssureTriangleLine(double x1, double x2, String varioUnit, String altitudeUnit, mainForm parent)
        {
            double meassureSampleOffset = 0.0;
            if ((x1 >= 0 && x1 <= GetXAxisRangeMax()) && (x2 >= 0 && x2 <= GetXAxisRangeMax()))
            {
                double sec1 = 0.0;
                double sec2 = 0.0;
                int offsetSamples = 0;
                int offsetSamples2 = 0;
                // In day-fraction mode x is converted back to seconds since midnight. For example,
                // 0.0208333 becomes 30 Dec 1899 00:30, and subtracting that day's midnight gives
                // 1800 s.
                if (!parent.TimeFormat)
                {
                    DateTime date1 = DateTime.FromOADate(x1);
                    DateTime date2 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0);
                    sec1 = date1.Subtract(date2).TotalSeconds;
                    date1 = DateTime.FromOADate(x2);
                    date2 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0);
                    sec2 = date1.Subtract(date2).TotalSeconds;
                }
                else
                {
                    sec1 = x1;
                    sec2 = x2;
                }
                // For barometric logs, the number of marked samples whose stored time is at or
                // before sec1 (and sec2) is added to the index computed from time alone. For
                // example, with a 0.1 s period, sec1 = 2.0 and two earlier markers, the index is
                // 20 + 2 = 22.
                if (m_deviceType != DEVICE.ALTIS_GPS)
                {
                    for (int i = 0; i < m_record.Samples.Count; i++)
                    {
                        if (m_record.IsMarkedAt(i) & m_record.GetTimeAt(i) <= sec1)
                        {
                            offsetSamples++;
                        }
                        if (m_record.IsMarkedAt(i) & m_record.GetTimeAt(i) <= sec2)
                        {
                            offsetSamples2++;
                        }
                    }
                    // With StartTrigger set, one counted marker is dropped from each count, and
                    // every time is shifted by m_sampleTime - OffsetTime before dividing. For
                    // example, a 0.1 s period and OffsetTime 0.04 give a shift of 0.06, so sec1 =
                    // 2.0 maps to (int)(2.06 / 0.1) = 20.
                    if (m_record.StartTrigger)
                    {
                        if (offsetSamples > 0)
                        {
                            offsetSamples--;
                        }
                        if (offsetSamples2 > 0)
                        {
                            offsetSamples2--;
                        }
                        meassureSampleOffset = m_sampleTime - m_record.OffsetTime;
                    }
                }
                double y1;
                // The height comes from the raw curve when it is shown and otherwise from the
                // filtered one; both lists share the same x values and indexing.
                if (m_showHeight)
                {
                    y1 = m_heightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples].Y;
                }
                else
                {
                    y1 = m_filtHeightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples].Y;
                }
                double y2;
                if (m_showHeight)
                {
                    y2 = m_heightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2].Y;
                }
                else
                {
                    y2 = m_filtHeightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2].Y;
                }
                // diff1 is how many seconds the cursor lies past the x of the chosen sample. In
                // day-fraction mode that sample's x is converted back to seconds before
                // subtracting.
                double diff1;
                if (!parent.TimeFormat)
                {
                    DateTime date1 = DateTime.FromOADate(m_heightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples].X);
                    DateTime date2 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0);
                    double sec12 = date1.Subtract(date2).TotalSeconds;
                    diff1 = sec1 - sec12;
                }
                else
                {
                    diff1 = sec1 - m_heightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples].X;
                }
                // predictY1 = y1 + diff1 * (next sample's y - y1) / sampleTime, a linear
                // interpolation between the sample and its successor. For example, y1 = 100, next
                // = 101, period 0.5 s and diff1 = 0.2 give 100.4. The successor is always read, so
                // the cursor may not fall on the last sample.
                double div1 = m_sampleTime;
                double dif21;
                if (m_showHeight)
                {
                    dif21 = m_heightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples + 1].Y - m_heightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples].Y;
                }
                else
                {
                    dif21 = m_filtHeightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples + 1].Y - m_filtHeightLineItem.Points[(int)((sec1 + meassureSampleOffset) / m_sampleTime) + offsetSamples].Y;
                }
                double predictY1 = (diff1 * dif21 / div1) + y1;
                double diff2;
                if (!parent.TimeFormat)
                {
                    DateTime date1 = DateTime.FromOADate(m_heightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2].X);
                    DateTime date2 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0);
                    double sec12 = date1.Subtract(date2).TotalSeconds;
                    diff2 = sec2 - sec12;
                }
                else
                {
                    diff2 = sec2 - m_heightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2].X;
                }
                double div2 = m_sampleTime;
                double dif22;
                if (m_showHeight)
                {
                    dif22 = m_heightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2 + 1].Y - m_heightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2].Y;
                }
                else
                {
                    dif22 = m_filtHeightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2 + 1].Y - m_filtHeightLineItem.Points[(int)((sec2 + meassureSampleOffset) / m_sampleTime) + offsetSamples2].Y;
                }
                double predictY2 = (diff2 * dif22 / div2) + y2;
                double diffHeight1 = 0.0;
                double diffTime1 = 0.0;
                double diffVario1 = 0.0;
                // A new list is made on each call. If x1 equals x2 or the two interpolated heights
                // are equal, no branch adds points, and the three labels keep their previous
                // objects.
                m_pointPairListMesTr = new PointPairList();
                // Left-to-right rising case. The path (x1,y1) to (x2,y2) to (x1,y2) and back
                // closes a right triangle whose vertical leg is at x1. The height label sits left
                // of that leg, the rate at the hypotenuse midpoint, and the time above the top
                // edge. The rate here is rounded to 4 decimals; the other cases use 2.
                if (x1 < x2)
                {
                    if (predictY1 < predictY2)
                    {
                        m_pointPairListMesTr.Add(x1, predictY1);
                        m_pointPairListMesTr.Add(x2, predictY2);
                        m_pointPairListMesTr.Add(x1, predictY2);
                        m_pointPairListMesTr.Add(x1, predictY1);
                        diffHeight1 = Math.Round(predictY2 - predictY1, 2);
                        diffTime1 = Math.Round(sec2 - sec1, 2);
                        // Rate = height change / elapsed time. For example, heights 100.4 and
                        // 130.4 at 10 s and 40 s give 30 / 30 = 1.
                        diffVario1 = Math.Round(diffHeight1 / diffTime1, 4);
                        m_altTo = new TextObj(diffHeight1.ToString() + " " + altitudeUnit, x1, (predictY1 - predictY2) / 2 + predictY2);
                        m_altTo.Location.AlignH = AlignH.Right;
                        m_altTo.Location.AlignV = AlignV.Center;
                        m_rateTo = new TextObj(diffVario1.ToString() + " " + varioUnit, (x2 - x1) / 2 + x1, (predictY1 - predictY2) / 2 + predictY2);
                        m_rateTo.Location.AlignH = AlignH.Left;
                        m_rateTo.Location.AlignV = AlignV.Center;
                        m_timeTo = new TextObj(diffTime1.ToString() + " [s]", (x2 - x1) / 2 + x1, predictY2);
                        m_timeTo.Location.AlignH = AlignH.Center;
                        m_timeTo.Location.AlignV = AlignV.Bottom;
                    }
                    else if (predictY1 > predictY2)
                    {
                        m_pointPairListMesTr.Add(x1, predictY1);
                        m_pointPairListMesTr.Add(x2, predictY2);
                        m_pointPairListMesTr.Add(x2, predictY1);
                        m_pointPairListMesTr.Add(x1, predictY1);
                        diffHeight1 = Math.Round(predictY1 - predictY2, 2);
                        diffTime1 = Math.Round(sec2 - sec1, 2);
                        diffVario1 = Math.Round(-1 * diffHeight1 / diffTime1, 2);
                        m_altTo = new TextObj(diffHeight1.ToString() + " " + altitudeUnit, x2, (predictY1 - predictY2) / 2 + predictY2);
                        m_altTo.Location.AlignH = AlignH.Left;
                        m_altTo.Location.AlignV = AlignV.Center;
                        m_rateTo = new TextObj(diffVario1.ToString() + " " + varioUnit, (x2 - x1) / 2 + x1, (predictY1 - predictY2) / 2 + predictY2);
                        m_rateTo.Location.AlignH = AlignH.Right;
                        m_rateTo.Location.AlignV = AlignV.Center;
                        m_timeTo = new TextObj(diffTime1.ToString() + " [s]", (x2 - x1) / 2 + x1, predictY1);
                        m_timeTo.Location.AlignH = AlignH.Center;
                        m_timeTo.Location.AlignV = AlignV.Bottom;
                    }
                }
                // Cursors in reverse order mirror the two cases above. The rate sign still follows
                // the height change from the earlier to the later time: a lower height at the
                // larger x gives a negative rate, and a higher one a positive rate.
                if (x1 > x2)
                {
                    if (predictY1 < predictY2)
                    {
                        m_pointPairListMesTr.Add(x1, predictY1);
                        m_pointPairListMesTr.Add(x1, predictY2);
                        m_pointPairListMesTr.Add(x2, predictY2);
                        m_pointPairListMesTr.Add(x1, predictY1);
                        diffHeight1 = Math.Round(predictY2 - predictY1, 2);
                        diffTime1 = Math.Round(sec1 - sec2, 2);
                        diffVario1 = Math.Round(-1 * diffHeight1 / diffTime1, 2);
                        m_altTo = new TextObj(diffHeight1.ToString() + " " + altitudeUnit, x1, (predictY1 - predictY2) / 2 + predictY2);
                        m_altTo.Location.AlignH = AlignH.Left;
                        m_altTo.Location.AlignV = AlignV.Center;
                        m_rateTo = new TextObj(diffVario1.ToString() + " " + varioUnit, (x2 - x1) / 2 + x1, (predictY1 - predictY2) / 2 + predictY2);
                        m_rateTo.Location.AlignH = AlignH.Right;
                        m_rateTo.Location.AlignV = AlignV.Center;
                        m_timeTo = new TextObj(diffTime1.ToString() + " [s]", (x2 - x1) / 2 + x1, predictY2);
                        m_timeTo.Location.AlignH = AlignH.Center;
                        m_timeTo.Location.AlignV = AlignV.Bottom;
                    }
                    else if (predictY1 > predictY2)
                    {
                        m_pointPairListMesTr.Add(x1, predictY1);
                        m_pointPairListMesTr.Add(x2, predictY1);
                        m_pointPairListMesTr.Add(x2, predictY2);
                        m_pointPairListMesTr.Add(x1, predictY1);
                        diffHeight1 = Math.Round(predictY1 - predictY2, 2);
                        diffTime1 = Math.Round(sec1 - sec2, 2);
                        diffVario1 = Math.Round(diffHeight1 / diffTime1, 2);
                        m_altTo = new TextObj(diffHeight1.ToString() + " " + altitudeUnit, x2, (predictY1 - predictY2) / 2 + predictY2);
                        m_altTo.Location.AlignH = AlignH.Right;
                        m_altTo.Location.AlignV = AlignV.Center;
                        m_rateTo = new TextObj(diffVario1.ToString() + " " + varioUnit, (x2 - x1) / 2 + x1, (predictY1 - predictY2) / 2 + predictY2);
                        m_rateTo.Location.AlignH = AlignH.Left;
                        m_rateTo.Location.AlignV = AlignV.Center;
                        m_timeTo = new TextObj(diffTime1.ToString() + " [s]", (x2 - x1) / 2 + x1, predictY1);
                        m_timeTo.Location.AlignH = AlignH.Center;
                        m_timeTo.Location.AlignV = AlignV.Bottom;
                    }
                }
                // Circle symbols mark the triangle vertices; the empty label keeps the triangle
                // out of the legend.
                m_measureTriangleLineItem = new LineItem("", m_pointPairListMesTr, Color.Black, SymbolType.Circle);
            }
        }

        /// <summary>
        /// The same list instance is kept across CreateGraphObjList calls, which clear and refill
        /// it; the FlightRecord overload replaces it with a new instance.
        /// </summary>
        public static GraphObjList GraphObjList
        {
            get { return m_graphObjList; }
        }

        public static double GetXAxisRangeMax()
        {
            return m_xAxisRange;
        }

        /// <summary>
        /// The x maximum in day-fraction form, matching the x values used when TimeFormat is false.
        /// For example, 1800 s gives 0.0208333.
        /// </summary>
        public static double GetXAxisRangeMaxInTime()
        {
            DateTime baseDate = new DateTime(0L);
            return baseDate.Add(new TimeSpan(0, 0, 0, 0, (int)(m_xAxisRange * 1000))).ToOADate();
        }

        /// <summary>
        /// Adds a fifth of the value itself as margin. For example, a minimum of -10 gives -12,
        /// while a minimum of 50 gives 60; a maximum of 200 gives 240 (see GetYAxisRangeMax).
        /// </summary>
        public static double GetYAxisRangeMin()
        {
            return m_minAltitude + m_minAltitude / 5;
        }

        public static double GetYAxisRangeMax()
        {
            return m_maxAltitude + m_maxAltitude / 5;
        }

        /// <summary>
        /// Vario margins are a tenth of each extreme: a minimum of -3 gives -3.3 and a maximum of 4
        /// gives 4.4.
        /// </summary>
        public static double GetY2AxisRangeMin()
        {
            return (m_minVario + (m_minVario / 10));
        }

        public static double GetY2AxisRangeMax()
        {
            return (m_maxVario + (m_maxVario / 10));
        }

        /// <summary>
        /// Each curve getter returns the current static instance. After a reload it returns a new
        /// object, while references taken earlier stay tied to the old data.
        /// </summary>
        public static LineItem HeightLine
        {
            get { return m_heightLineItem; }
        }

        public static LineItem FilteredHeightLine
        {
            get { return m_filtHeightLineItem; }
        }

        public static LineItem AltitudeLine
        {
            get { return m_altitudeLineItem; }
        }

        public static LineItem TemperatureLine
        {
            get { return m_temperatureLineItem; }
        }

        public static LineItem VarioLine
        {
            get { return m_varioLineItem; }
        }

        public static LineItem VoltageLine
        {
            get { return m_voltageLineItem; }
        }

        public static LineItem ThrottleInPWMLine
        {
            get { return m_throttleInPWLineItem; }
        }

        public static LineItem PwsVoltageLine
        {
            get { return m_pwsVoltagelineItem; }
        }

        public static LineItem PwsCurrentLine
        {
            get { return m_pwsCurrentlineItem; }
        }

        public static LineItem PwsPowerLine
        {
            get { return m_pwsPowerlineItem; }
        }

        public static LineItem PwsEnergyLine
        {
            get { return m_pwsEnergylineItem; }
        }

        /// <summary>
        /// DistanceLine and SpeedLine are built only by the GPS overload and are null until the
        /// first GPS log is loaded.
        /// </summary>
        public static LineItem DistanceLine
        {
            get { return m_distanceLineItem; }
        }
        public static LineItem ThrottleOutPWMLine
        {
            get { return m_throttleOutPWMlineItem; }
        }

        /// <summary>
        /// Set by CreateMesssureTriangleLine, which each CreateGraphItems call runs with both
        /// cursors at 0, leaving an empty triangle until real cursor positions are given.
        /// </summary>
        public static LineItem MessureTriangleLine
        {
            get { return m_measureTriangleLineItem; }
        }

        public static LineItem SpeedLine
        {
            get { return m_speedLineItem; }
        }

        /// <summary>
        /// Rebuilt by each marker-builder run, so it is replaced whenever CreateGraphObjList runs.
        /// </summary>
        public static LineItem MarkerLine
        {
            get { return m_markerLine; }
        }

        /// <summary>
        /// Raw altitude and vario extremes of the current log, without the margins the axis range
        /// getters add.
        /// </summary>
        public static double MaxAltitude
        {
            get { return m_maxAltitude; }
        }

        public static double MinAltitude
        {
            get { return m_minAltitude; }
        }

        public static double MaxVario
        {
            get { return m_maxVario; }
        }

        public static double MinVario
        {
            get { return m_minVario; }
        }
    }
}
