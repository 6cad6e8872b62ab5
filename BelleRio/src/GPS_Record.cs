/*
 * Holds one GPS log as an ordered ArrayList of GPS_Sample objects, together with the extremes,
 * speed bands, camera view and map documents derived from it. A record is built in one of three
 * ways: by parsing a log file through GPS_Parser, from an imported CSV sample list, or from
 * samples whose extreme indices were computed earlier. The parsing and CSV paths run
 * SamplesCorrection and fill 21 speed limits. The log-file and prebuilt-sample constructors then
 * give the whole record to KML_FileGenerator, and some of them also pass its XML to
 * HTML_FileGenerator. Trimming, splitting and re-filtering later change the same samples in place
 * and rebuild these documents.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;


namespace BelleRio
{
    /// <summary>
    /// Every index field below points into m_samples, so any step that removes, adds or reorders
    /// samples must recompute those indices before they are read again.
    /// </summary>
    public class GPS_Record
    {
        // Masks of device settings
        public const int C_MASK_RC_IN_SET_REF = 0x01;
        /// <summary>
        /// These values are ANDed with parser.COMSettings in prepareDeviceSettingsString, and each
        /// result is written as a 1 or 0 flag in the device settings string.
        /// </summary>
        private const int C_MASK_COM_NONE = 0x00;
        private const int C_MASK_COM_JETI = 0x01;
        private const int C_MASK_COM_MULTIPLEX = 0x02;
        private const int C_MASK_COM_LIVE = 0x03;
        private const int C_MASK_COM_GRAUPNER = 0x04;
        private const int C_MASK_COM_FUTABA = 0x05;
        private const int C_MASK_COM_FRSKY = 0x06;




        /////////////////////////////////////////////////////////////////////////////////////
        private const int NUMBER_SAMPLES_FOR_MEDIAN = 20;
        /// <summary>
        /// A valid sample must lie within this many degrees of the median latitude and the median
        /// longitude. The CSV constructor also reuses the value as the rounding step, in km/h, for
        /// its speed limits.
        /// </summary>
        private const double C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES = 10.0;

        /// <summary>
        /// The three camera strings are formatted with the invariant culture, so they always use a
        /// decimal point. CameraCoordinates fills them only when the GE setting is on; otherwise
        /// they keep what the constructor received, or stay empty.
        /// </summary>
        private string m_cameraLongitude = String.Empty;
        private string m_cameraLatitude = String.Empty;
        private string m_cameraAltitude = String.Empty;
        /// <summary>
        /// Serialized KML of the current samples. Every path that changes samples rebuilds it,
        /// because HTML_FileGenerator is built from this string and not from the samples.
        /// </summary>
        private string m_xDoc;
        private string m_HTML_Address = String.Empty;
        private string m_airportName = String.Empty;
        private string m_pilotName = String.Empty;
        private string m_note = String.Empty;
        /// <summary>
        /// Replaced by the first sample's time once the parsing or CSV constructors have samples,
        /// so the initial Now only survives for an empty record.
        /// </summary>
        private DateTime m_recordDateTime = System.DateTime.Now;
        private DeviceVersion.DEVICE m_deviceType = BelleRio.DeviceVersion.DEVICE.NONE;

        // Variables for automatic detection FIX timepoint in record
        private const double VALID_FIX_TIME = 2.0f; // Time in secondns for investigation 
        /// <summary>
        /// A sample within the start window that is faster than this clears validFirstFix.
        /// </summary>
        private const double GOOD_FIX_SPEED = 5.0f; // Km/hours 
        /// <summary>
        /// Once false, SamplesCorrection moves the height zero to the visible sample with the
        /// lowest filtered GPS altitude.
        /// </summary>
        private bool validFirstFix = true;

        private int m_webH;
        private int m_webW;
        /// <summary>
        /// Height of the previous sample, used for the vario difference. It starts at 0, so the
        /// first sample's vario is its height divided by the sample time.
        /// </summary>
        private double m_prevAltValue=0.0f;
        /// <summary>
        /// Raw altitude subtracted from every parsed altitude to give relative height. Parse takes
        /// it from the log header, and a reset-reference marker replaces it.
        /// </summary>
        private double m_zeroAltitude;
        /// <summary>
        /// Running total of the absolute-altitude corrections; RecalculateAbsAltitude adds to it,
        /// and AddSpeedColorAndDistance applies it to every sample's absAltitude.
        /// </summary>
        private double m_absAltDifference;

        /// <summary>
        /// Bit field of logged channels copied from parser.LoggedData and exposed as LogParametres.
        /// </summary>
        private int m_loggedParametres;
        /// <summary>
        /// Log format version from the parser header; Split copies it to both parts.
        /// </summary>
        private int m_logVersion;
        private double m_averageAltitude;
        private double m_averageSpeed;
        private double m_averageLongitude;
        private double m_averageLatitude;
        private int m_distnceSampleInterpol;
        /// <summary>
        /// Receives parse progress through FullLengthParse and ActualLengthParse; only the log-file
        /// constructors set it, and Parse needs it.
        /// </summary>
        private mainForm m_parent;
        /// <summary>
        /// Semicolon-separated "key:value;" text built by prepareDeviceSettingsString or passed in
        /// by the prebuilt-sample constructors.
        /// </summary>
        private string m_deviceSettings;
        /// <summary>
        /// Used to localize record names and the error messages Parse throws.
        /// </summary>
        private Localization.Localizator m_loc;
        private bool m_setNewZeroAlt = false;
        private int m_deviceVersion;
        /// <summary>
        /// Total duration. Most paths compute it as (samples - 1) × sample time, for example 101
        /// samples at 0.2 s give 20 s.
        /// </summary>
        private float m_totalTimeInSec;
        private float m_sampleTimeInSec;
        private string m_recordName;
        private int m_recordIndex;
        private string m_firmwareVersion;
        /// <summary>
        /// Live list shared with callers through Samples and with the KML generator through this
        /// record; each accessor casts its items to GPS_Sample.
        /// </summary>
        private ArrayList m_samples;
        /// <summary>
        /// The six index fields give the positions of the height, vario and speed extremes. They
        /// are valid only until the sample list changes again.
        /// </summary>
        private int m_minHeightIndex;
        private int m_maxHeightIndex;
        private int m_minVarioIndex;
        private int m_maxVarioIndex;
        private int m_minSpeedIndex;
        private int m_maxSpeedIndex;

        /// <summary>
        /// Twenty-one limits define twenty colour bands: a sample gets band j when its km/h speed
        /// is at most limit j and above the earlier limits.
        /// </summary>
        private double[] m_speedLimits = new double[21];
        /// <summary>
        /// Nineteen sampled positions, one fewer than NUMBER_SAMPLES_FOR_MEDIAN. After sorting,
        /// element 10 is used as the reference position.
        /// </summary>
        private double[] arrayMedianLatitude = new double[19];
        private double[] arrayMedianLongitude = new double[19];

        /// <summary>
        /// Starting at the Int32 extremes makes the first compared sample replace each value.
        /// </summary>
        private double m_minHeight = (Int32.MaxValue);
        private double m_maxHeight = (Int32.MinValue);
        private double m_minVario = Int32.MaxValue;
        private double m_maxSpeed = Int32.MinValue;
        private double m_minSpeed = Int32.MaxValue;
        private double m_maxVario = Int32.MinValue;
        /// <summary>
        /// Bounding box in degrees of the valid samples, filled by SamplesCorrection and read by
        /// CameraCoordinates.
        /// </summary>
        private double m_latiMin = Double.MaxValue;
        private double m_latiMax = Double.MinValue;
        private double m_longMin = Double.MaxValue;
        private double m_longMax = Double.MinValue;
        private double m_elevationGE_in_m = 0;

        /// <summary>
        /// Checksum failures reported by the parser, exposed unchanged through FialChecksum.
        /// </summary>
        private List<long> m_failChecksum = new List<long>();
        private bool m_isConnectedToNet;
        /// <summary>
        /// Both generators are rebuilt after each change to the samples. m_HTML stays null on paths
        /// that never build it.
        /// </summary>
        KML_FileGenerator m_KML;
        HTML_FileGenerator m_HTML;

        /// <summary>
        /// Compared with parser.MarkerType while parsing; the value 1 means a fix was obtained and
        /// 2 means the altitude reference was reset.
        /// </summary>
        enum GPS_MARKER_TYPE
        {
            GPS_MARKER_GET_FIX = 1,
            GPS_MARKER_RESET_ALT
        };

        //----------------------------------------------------------------------------------
        public const byte C_MASK_GPSLOG_THROTTLE_IN = 0x01;


       
      
       /// <summary>
       /// Creates a record with an empty sample list and default fields. Split uses it and then
       /// sets each field directly.
       /// </summary>
       public GPS_Record()
        {
            this.m_samples = new ArrayList();
        }

        //------------------------ selretor V2 ---------------------------
        public GPS_Record(ArrayList samples, float sampleTime, float totalTime,
                     string name, int deviceVersion, string fw_version, int webBrowserH,
                     int webBrowserW, double ZeroAltitude, string note, string pilot,
                     string airport, DateTime recordDateTime, DeviceVersion.DEVICE deviceType, string camLongitude,string camLatitude,string camAltitude,
                     int minVarioIndex,int maxVarioIndex,int minHeightIndex,int maxHeightIndex,
                     int minSpeedIndex, int maxSpeedIndex,double[] speedLimits,string deviceSettings)
        {
            // Rebuilds a record from already prepared samples without parsing or correction. The
            // caller's ArrayList and speed-limit array are kept by reference, not copied.
            this.m_speedLimits = speedLimits;
            this.m_deviceVersion = deviceVersion;
            this.m_deviceSettings = deviceSettings;


            this.m_deviceType = deviceType;
            this.m_firmwareVersion = fw_version;
            this.m_samples = samples;
            this.m_sampleTimeInSec = sampleTime;
            this.m_recordName = name;
            this.m_webH = webBrowserH;
            this.m_webW = webBrowserW;
            this.m_cameraAltitude = camAltitude;
            this.m_cameraLatitude = camLatitude;
            this.m_cameraLongitude = camLongitude;
            this.m_zeroAltitude = ZeroAltitude;



            this.m_minHeightIndex = minHeightIndex;
            // The stored extremes are read back from the given indices, so each index must lie
            // inside samples. Each value is read from the sample at its index, in metric
            // units.
            this.m_minHeight = GetHeightInOnlyMetricAt(m_minHeightIndex);
            this.m_maxHeightIndex = maxHeightIndex;
            this.m_maxHeight = GetHeightInOnlyMetricAt(m_maxHeightIndex);
            this.m_minVarioIndex = minVarioIndex;
            // Vario extremes are read straight from the sample field, so they stay in m/s whatever
            // the display units are.
            this.m_minVario = ((GPS_Sample)m_samples[m_minVarioIndex]).vario;
            this.m_maxVarioIndex = maxVarioIndex;
            this.m_maxVario = ((GPS_Sample)m_samples[m_maxVarioIndex]).vario;
            this.m_minSpeedIndex = minSpeedIndex;
            this.m_minSpeed = GetSpeedOnlyMetricAt(m_minSpeedIndex);
            this.m_maxSpeedIndex = maxSpeedIndex;
            this.m_maxSpeed = GetSpeedOnlyMetricAt(m_maxSpeedIndex);


            // Note, pilot, airport and date go through their property setters, which only store
            // the values.
            this.Note = note;
            this.PilotName = pilot;
            this.AirportName = airport;
            this.RecordDateTime = recordDateTime;
            // The totalTime argument is stored here, and then the value computed from the sample
            // count replaces it.
            m_totalTimeInSec = totalTime;
            this.m_firmwareVersion = fw_version;
            m_totalTimeInSec = (m_samples.Count - 1) * m_sampleTimeInSec;

            // KML is built only after the samples and extremes are set, because the generator is
            // given the whole record.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;
            // The page is built from the KML string together with the camera strings passed in, so
            // no camera position is recomputed here.
            m_HTML = new HTML_FileGenerator(m_xDoc, m_webH, m_webW,
                                                  m_recordName,
                                                  m_cameraLongitude, m_cameraLatitude, m_cameraAltitude);
            m_HTML_Address = m_HTML.HTML_Address;
        }

        //----------------- late selretor V2 -----------------------------
        public GPS_Record(ArrayList samples, float sampleTime, float totalTime,
                     string name, int deviceVersion, string fw_version, 
                     double ZeroAltitude, string note, string pilot,
                     string airport, DateTime recordDateTime, DeviceVersion.DEVICE deviceType, string camLongitude,string camLatitude,string camAltitude,
                     int minVarioIndex,int maxVarioIndex,int minHeightIndex,int maxHeightIndex,
                     int minSpeedIndex, int maxSpeedIndex,double[] speedLimits,string deviceSettings)
        {
            // Same rebuild as the previous constructor, but without a browser size and without
            // HTML. m_HTML stays null and HTML_Address stays empty until Refresh_KML_HTML runs
            // with GE on.
            this.m_speedLimits = speedLimits;
            this.m_deviceVersion = deviceVersion;
            this.m_deviceSettings = deviceSettings;

            

            this.m_deviceType = deviceType;
            this.m_firmwareVersion = fw_version;
            this.m_samples = samples;
            this.m_sampleTimeInSec = sampleTime;
            this.m_recordName = name;
            this.m_cameraAltitude = camAltitude;
            this.m_cameraLatitude = camLatitude;
            this.m_cameraLongitude = camLongitude;
            this.m_zeroAltitude = ZeroAltitude;
            


            this.m_minHeightIndex = minHeightIndex;
            this.m_minHeight = GetHeightInOnlyMetricAt(m_minHeightIndex);
            this.m_maxHeightIndex = maxHeightIndex;
            this.m_maxHeight = GetHeightInOnlyMetricAt(m_maxHeightIndex);
            this.m_minVarioIndex = minVarioIndex;
            this.m_minVario = ((GPS_Sample)m_samples[m_minVarioIndex]).vario;
            this.m_maxVarioIndex = maxVarioIndex;
            this.m_maxVario = ((GPS_Sample)m_samples[m_maxVarioIndex]).vario;
            this.m_minSpeedIndex = minSpeedIndex;
            this.m_minSpeed = GetSpeedOnlyMetricAt(m_minSpeedIndex);
            this.m_maxSpeedIndex = maxSpeedIndex;
            this.m_maxSpeed = GetSpeedOnlyMetricAt(m_maxSpeedIndex);
            

            this.Note = note;
            this.PilotName = pilot;
            this.AirportName = airport;
            this.RecordDateTime = recordDateTime;
            m_totalTimeInSec = totalTime;
            this.m_firmwareVersion = fw_version;
            m_totalTimeInSec = (m_samples.Count - 1) * m_sampleTimeInSec;

            // The KML is ready at this point, but no HTML page is generated.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;

        }
 
        //------------------ import CSV -------------------------------
        public GPS_Record(ArrayList samples, double sampleTime, string altUnits, string speedUnits, int varioFilterValue)
        {
            
            // The CSV import always marks the record as ALTIS_GPS with a fixed name, and uses the
            // current time until the first sample's time replaces it.
            this.m_deviceType = BelleRio.DeviceVersion.DEVICE.ALTIS_GPS;
            this.m_pilotName = String.Empty;
            this.m_recordDateTime = DateTime.Now;

            // The sample time comes from the caller, because a CSV list carries no header.
            this.m_sampleTimeInSec = (float)sampleTime;
            this.m_recordName = "GPS_CSV #1";
            this.m_samples = samples;
            // A new filter per record means vario smoothing starts fresh for this sample list.
            Helpers.Filter varioFilter = new Helpers.Filter(varioFilterValue, 1);

            foreach (GPS_Sample sample in m_samples)
            {
                // Units are converted in place on the caller's sample objects, so the list holds
                // metres after this loop, for example 100 ft becomes 30.48 m. Any other unit
                // string is taken as already metric.
                if (altUnits == "ft")
                {
                    sample.height *= (0.3048);//convert ft -> m
                }
                else if (altUnits == "yd")
                {
                    sample.height *= (0.9144);//convert yd -> m
                }

                if (speedUnits == "mph")
                {
                    // Dividing by 0.6214 turns mph into km/h, for example 62.14 mph becomes 100
                    // km/h.
                    sample.speed /= (0.6214);//convert mph ->km/h 
                }

                // Raw climb rate from consecutive heights: heights 1 m then 2 m at 0.5 s give 2
                // m/s before the filter.
                double vario = (sample.height - m_prevAltValue) / SampleTimeInSec;
                vario = varioFilter.filterIIR(vario);
                sample.vario = vario;
                m_prevAltValue = sample.height;
                // Each new extreme looks up its index with IndexOf, which searches the list from
                // the start every time.
                if (sample.height > m_maxHeight)
                {
                    m_maxHeightIndex = m_samples.IndexOf(sample);
                    m_maxHeight = sample.height;

                }
                if (sample.height < m_minHeight)
                {
                    m_minHeightIndex = m_samples.IndexOf(sample);
                    m_minHeight = sample.height;
                }

                if (sample.vario > m_maxVario)
                {
                    m_maxVarioIndex = m_samples.IndexOf(sample);
                    m_maxVario = sample.vario;

                }
                if (sample.vario < m_minVario)
                {
                    m_minVarioIndex = m_samples.IndexOf(sample);
                    m_minVario = sample.vario;
                }


                if (sample.speed > m_maxSpeed)
                {
                    m_maxSpeedIndex = m_samples.IndexOf(sample);
                    m_maxSpeed = sample.speed;

                }
                if (sample.speed < m_minSpeed)
                {
                    m_minSpeedIndex = m_samples.IndexOf(sample);
                    m_minSpeed = sample.speed;
                }
            }

            // SamplesCorrection continues from the extremes found above, because those fields are
            // not reset first. It may also remove leading samples that lie far from the median
            // position.
            try
            {
                double longSum;
                double latiSum;
                int hiddenSamplesCount;
                // The sums and the hidden count come back through out parameters so
                // CameraCoordinates can average only the valid positions.
                SamplesCorrection(out longSum, out latiSum, out hiddenSamplesCount);
                if (ConfigFile.SettingsContainer.GE)
                {
                    CameraCoordinates(longSum, latiSum, hiddenSamplesCount);
                }

                // The CSV speed limits start at the minimum speed floored to a multiple of 10
                // km/h. For example, min 3 and max 197 give a start of 0, a span of 200, a step of
                // 10 and limits 0, 10, …, 200. The step is computed with integer division.
                int speedMin = (int)(Math.Floor((m_minSpeed / C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES)) * C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES);
                double speedDelta = ((int)((Math.Floor((m_maxSpeed - speedMin) / C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES) + 1) * C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES) - speedMin) / (m_speedLimits.Length - 1);

                for (int i = 0; i < m_speedLimits.Length; i++)
                {
                    m_speedLimits[i] = (int)speedMin + ((double)i * speedDelta);
                }

            }
            catch (Exception ex)
            {
                throw new Exception(m_loc.GetLocalizedText( ex.Message + "\n\rProblem to generate record!", true));
            }


            // The record date is the first remaining sample's time, which comes after any leading
            // samples removed by SamplesCorrection.
            if (m_samples.Count > 0)
            {
                m_recordDateTime = ((GPS_Sample)this.m_samples[0]).time;
            }

            // Here the duration is sample time × count, for example 50 samples at 0.2 s give 10 s.
            m_totalTimeInSec = m_sampleTimeInSec * this.m_samples.Count;

        }
       /* This constructor uses to parse GPS_Logging file.
        * In this constructor uses next param
        *   1. string  path - path to *.log file contaiden GPS_Logging(Jeti Logging file)
        *   2. Localizator loc - link to localizator.
        */
        public GPS_Record(string path, ref Localization.Localizator loc,
             mainForm parent, int deviceVersion, int webBrowserH, int webBrowserW, bool isConnectedToNet,
             int varioFilterValue, DeviceVersion.DEVICE deviceType)
        {

            // Only the file name without extension is used to build the record name.
            string str = System.IO.Path.GetFileNameWithoutExtension(path);
            this.m_parent = parent;
            this.m_loc = loc;
            this.m_webH = webBrowserH;
            this.m_webW = webBrowserW;
            this.m_deviceVersion = deviceVersion;
            this.m_deviceType = deviceType;
            this.m_isConnectedToNet = isConnectedToNet;
            // A stem of "GPS" plus five characters, such as "GPS00012", becomes the localized
            // prefix plus " #12". Convert.ToInt32 throws if those five characters are not a
            // number, for example "GPSabcde". Any other stem is appended unchanged after a space.
            if ((str.StartsWith("GPS") & (str.Length == 8)))
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " #" + Convert.ToInt32(str.Substring(3)).ToString();

            }
            else
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " " + str;
            }

            // Any exception from Parse leaves this constructor, so no KML or HTML is built for a
            // log that fails to parse.
            try
            {
                Parse(path, varioFilterValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Computed after parsing, so any hidden fill-in samples added at fix markers count
            // toward the duration.
            m_totalTimeInSec = (m_samples.Count - 1) * m_sampleTimeInSec;

            // The KML, and then the HTML built from it, needs the corrected samples, extremes and
            // camera strings that Parse has just set.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;
            // Browser width and height are passed to the generator together with the camera
            // strings computed in Parse.
            m_HTML = new HTML_FileGenerator(m_xDoc, m_webH, m_webW,
                                                m_recordName,
                                                m_cameraLongitude, m_cameraLatitude, m_cameraAltitude);
            m_HTML_Address = m_HTML.HTML_Address;
        }

        // This constructor is used for converting to HTML record
        public GPS_Record(string path, ref Localization.Localizator loc, 
             mainForm parent, int deviceVersion, bool isConnectedToNet, int varioFilterValue, DeviceVersion.DEVICE deviceType)
        {

            // Parses the same way as the previous constructor but builds only KML. It is used
            // where no browser size exists, so HTML_Address stays empty.
            string str = System.IO.Path.GetFileNameWithoutExtension(path);
            this.m_parent = parent;
            this.m_loc = loc;
            this.m_deviceVersion = deviceVersion;
            this.m_deviceType = deviceType;
            this.m_isConnectedToNet = isConnectedToNet;
            if ((str.StartsWith("GPS") & (str.Length == 8)))
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " #" + Convert.ToInt32(str.Substring(3)).ToString();

            }
            else
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " " + str;
            }

            try
            {
                Parse(path, varioFilterValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            m_totalTimeInSec = (m_samples.Count - 1) * m_sampleTimeInSec;
            
            // The KML is built from the parsed samples. No HTML generator is created.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;

        }

        /*------------- selretor V2 Log version 2 -----------*/
        public GPS_Record(string path, ref Localization.Localizator loc,
             mainForm parent, int deviceVersion, string fw_version,
             int webBrowserH, int webBrowserW, bool isConnectedToNet, int varioFilterValue, DeviceVersion.DEVICE deviceType)
        {
           
            // Same flow as the log-file constructor above, but it also takes a firmware version
            // string.
            string str = System.IO.Path.GetFileNameWithoutExtension(path);

            this.m_isConnectedToNet = isConnectedToNet;
            this.m_parent = parent;
            this.m_loc = loc;
            this.m_webH = webBrowserH;
            this.m_webW = webBrowserW;
            this.m_deviceVersion = deviceVersion;
            this.m_deviceType = deviceType;
            if ((str.StartsWith("GPS") & (str.Length == 8)))
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " #" + Convert.ToInt32(str.Substring(3)).ToString();

            }
            else
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " " + str;
            }
            // Parse overwrites this with the "high.low" firmware version read from the log header.
            this.m_firmwareVersion = fw_version;
            // Parse must finish before the duration and the KML below are computed.
            try
            {
                Parse(path, varioFilterValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            m_totalTimeInSec = (m_samples.Count - 1) * m_sampleTimeInSec;

            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;
            m_HTML = new HTML_FileGenerator(m_xDoc, m_webH, m_webW,
                                                  m_recordName,
                                                  m_cameraLongitude, m_cameraLatitude, m_cameraAltitude);
            m_HTML_Address = m_HTML.HTML_Address;
        }
 
        // This constructor is used for converting to HTML record
        /*------------- selretor V2 Log version 2 -----------*/
        public GPS_Record(string path, ref Localization.Localizator loc,
             mainForm parent, int deviceVersion, string fw_version,
              bool isConnectedToNet, int varioFilterValue, DeviceVersion.DEVICE deviceType)
        {

            // Same as the previous constructor without browser size: it parses and builds KML
            // only.
            string str = System.IO.Path.GetFileNameWithoutExtension(path);
           
            this.m_isConnectedToNet = isConnectedToNet;
            this.m_parent = parent;
            this.m_loc = loc;

            this.m_deviceVersion = deviceVersion;
            this.m_deviceType = deviceType;
            if ((str.StartsWith("GPS") & (str.Length == 8)))
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " #" + Convert.ToInt32(str.Substring(3)).ToString();

            }
            else
            {
                this.m_recordName = m_loc.GetLocalizedText("GPS", true) + " " + str;
            }
            this.m_firmwareVersion = fw_version;
            try
            {
                Parse(path, varioFilterValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            m_totalTimeInSec = (m_samples.Count - 1) * m_sampleTimeInSec;

            // No HTML is produced; HTML_Address remains empty.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;

        }

        // Function to calculating average value(for example)
        // member - new value, average - current average, memberAmount - number of members in sample.
        private double AverageParametre(double member, double average, int memberAmount)
        {
            if (memberAmount == 0) return member;
            else
                return ((((double)memberAmount * average) + member) / (double)(memberAmount + 1));
        }
        /// <summary>
        /// Reads the log frame by frame. A marker frame (type 3) only sets a pending flag that the
        /// next data frame (type 0) takes over. Any other frame type ends reading. The sample list
        /// is then corrected, camera and speed limits are computed, and distances and colours are
        /// added. Any exception in this work is rethrown as a new Exception whose message joins the
        /// localized original text, a localized download-problem text and the file name.
        /// </summary>
        private void Parse(string path, int varioFilterValue)
        {
            try
            {
                // trying to parse GPS_Log file
                GPS_Parser parser = new GPS_Parser(path);
                // The settings string is built from header data before any sample is read.
                prepareDeviceSettingsString(parser);

                // A new list replaces any earlier samples, so Parse always starts from an empty
                // record.
                m_samples = new ArrayList();
                GPS_Sample sample = new GPS_Sample();
                Helpers.Filter varioFilter = new Helpers.Filter(varioFilterValue, 1);
                // Heights are relative to the zero altitude taken from the header until a
                // reset-reference marker changes it.
                m_zeroAltitude = parser.ZeroAltitude;
                m_logVersion = parser.LogVersion;
                m_loggedParametres = parser.LoggedData;
                // Progress is reported by giving the parent the total length and then the length
                // read so far.
                m_parent.FullLengthParse = parser.LenghtOfFile;
                m_parent.ActualLengthParse = parser.LenghtOfActualData;
                this.m_sampleTimeInSec = (float)parser.SampleTimeInSec;
                // Firmware is formatted as "high.low", for example 2 and 15 give "2.15".
                this.m_firmwareVersion = parser.FW_Version_High.ToString() + "." + parser.FW_Version_Low.ToString();
                // Set by a marker frame and cleared by the next data frame, which takes the
                // marker.
                bool setNewMarkerFlag = false;
                // The list object from the parser is kept by reference.
                m_failChecksum = parser.FailChecksum;
                // Each pass reads one frame; the parser then reports its type and values through
                // its properties.
                while (!parser.EndOfData)
                {
                    parser.ReadData();
                    // A marker frame carries no sample of its own; the parser tells through
                    // IsMarker whether it really is a marker.
                    if (parser.TypeFrame == 3) // marker
                    {
                        if (parser.IsMarker)
                        {
                            setNewMarkerFlag = true;
                        }
                    }
                    else if (parser.TypeFrame == 0)
                    {


                        // Each data frame gets a fresh sample object, so samples already added are
                        // not changed.
                        sample = new GPS_Sample();
                        // Only the first data frame after a marker gets mark = true and a marker
                        // name.
                        if (setNewMarkerFlag) /* If current frame is marker (set new altitude zero of etc.) */
                        {
                            setNewMarkerFlag = false;
                            sample.mark = true; /* Marker Flag */
                            switch (parser.MarkerType)
                            {
                                // A fix marker fills the gap since the last sample with hidden
                                // samples that repeat its position. For example, last sample at
                                // 10.0 s, log clock 11.0 s and 0.5 s per sample add hidden samples
                                // timed 10.0, 10.5 and 11.0. Nothing is filled in when no sample
                                // exists yet.
                                case ((int)GPS_MARKER_TYPE.GPS_MARKER_GET_FIX):
                                    {
                                        // Nothing is filled in before the first real sample.
                                        if (m_samples.Count > 0)
                                        {
                                            DateTime tmpSampleTime;
                                            tmpSampleTime = ((GPS_Sample)(m_samples[m_samples.Count - 1])).time;
                                            GPS_Sample hiddenSample;
                                            // The loop runs while the log clock is not earlier
                                            // than the next fill-in time.
                                            while (parser.Clock.CompareTo(tmpSampleTime) != -1)
                                            {
                                                
                                                hiddenSample = new GPS_Sample();
                                                hiddenSample.time = tmpSampleTime;
                                                hiddenSample.hide = true;
                                                hiddenSample.latitude = ((GPS_Sample)m_samples[m_samples.Count - 1]).latitude;
                                                hiddenSample.longitude = ((GPS_Sample)m_samples[m_samples.Count - 1]).longitude;
                                                // Each hidden sample advances the time by one sample
                                                // interval in milliseconds.
                                                tmpSampleTime = tmpSampleTime.Add(TimeSpan.FromMilliseconds((this.SampleTimeInSec * 1000)));
                                                m_samples.Add(hiddenSample);
                                            }
                                        }
                                        sample.name = "Fix";
                                    }
                                    break;

                                // The altitude of the marker frame becomes the new zero, so this
                                // sample's height is 0 and later heights are measured from it.
                                case ((int)GPS_MARKER_TYPE.GPS_MARKER_RESET_ALT):// если метка определяет что была сброшена высота(т. е. 0)
                                    {
                                        sample.name = "Reset reference";
                                        // Only heights after this point use the new zero; samples
                                        // already added keep theirs.
                                        m_zeroAltitude = parser.Altitude;
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        // For example, altitude 312.4 with zero 300 gives height 12.4, while
                        // absAltitude keeps the raw 312.4.
                        sample.height = parser.Altitude - m_zeroAltitude;
                        sample.absAltitude = parser.Altitude;
                        sample.pressure = parser.Pressure;
                        sample.longitude = parser.Longitude;
                        sample.latitude = parser.Latitude;
                        sample.speed = parser.Speed;
                        // Throttle is read only when the log records it; otherwise the sample
                        // keeps its default value.
                        if (parser.LogThrottleIn)
                        {
                            sample.throttleIn = parser.ThrottleIn;
                        }

                        // filter implementation
                        double vario = (sample.height - m_prevAltValue) / SampleTimeInSec;
                        // The raw climb rate passes through the vario filter before it is stored.
                        vario = varioFilter.filterIIR(vario);
                        // On a reset-reference marker type the stored vario is forced to 0, so the
                        // jump to the new zero is not shown as a climb or sink. The filter has
                        // still been given that jump.
                        if (parser.MarkerType == (int)GPS_MARKER_TYPE.GPS_MARKER_RESET_ALT)
                        {
                            sample.vario = 0;
                        }
                        else
                        {
                            sample.vario = vario;
                        }


                    

                        // The sample time is the frame clock plus its sample number times the
                        // interval; clock 12:00:00, sample 4 and 0.5 s give 12:00:02.
                        sample.time = parser.Clock.Add(TimeSpan.FromMilliseconds((parser.NumberOfSample * (this.SampleTimeInSec * 1000))));

                        m_samples.Add(sample);
                        m_prevAltValue = sample.height;

                        // Progress is updated after each data frame is added.
                        m_parent.ActualLengthParse = parser.LenghtOfActualData;

                    }
                    else
                    {
                        // Any frame type other than 3 or 0 ends the read loop, and the data read
                        // so far is kept.
                        break;
                    }

                }
                m_parent.ActualLengthParse = parser.LenghtOfActualData;

                double longSum;
                double latiSum;
                int hiddenSampleCount;
                // Correction needs the full list, because it takes evenly spaced samples to find
                // the median position.
                SamplesCorrection(out longSum, out latiSum, out hiddenSampleCount);
                // Camera coordinates are computed only when the GE setting is on; otherwise the
                // camera strings stay empty.
                if (ConfigFile.SettingsContainer.GE)
                {
                    CameraCoordinates(longSum, latiSum, hiddenSampleCount);
                }

                // Speed limits start at the minimum speed rounded to 0.1 km/h.
                double speedMin = Math.Round(m_minSpeed, 1);
                // The step is (rounded span + minimum) / 20, rounded to 0.1. For example, min 2.0
                // and max 82.0 give a step of 4.1 and limits 2.0, 6.1, …, 84.0.
                double speedDelta = Math.Round(((Math.Round((m_maxSpeed - m_minSpeed), 1) + speedMin) / (m_speedLimits.Length - 1)), 1);
                for (int i = 0; i < m_speedLimits.Length; i++)
                {
                    m_speedLimits[i] = speedMin + ((double)i * speedDelta);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(m_loc.GetLocalizedText(ex.Message, true) + "\n\r" + m_loc.GetLocalizedText( "Problem with data download!",true) + " " + System.IO.Path.GetFileName(path));
            }

            // Runs after the speed limits are set, because it colours each sample against them and
            // also accumulates distance.
            AddSpeedColorAndDistance();
            if (m_samples.Count > 0)
            {
                m_recordDateTime = ((GPS_Sample)this.m_samples[0]).time;
            }
        }

        /// <summary>
        /// Needs at least one sample, because the median loop reads sample 0; an empty list throws.
        /// With fewer than 20 samples the stride is 0, so the median is sample 0's position.
        /// Samples more than 10° from the median are removed while no valid sample has been seen
        /// yet, and hidden and zeroed after that. Valid samples update the extremes, the bounding
        /// box and the position sums. Large speed jumps are replaced by the previous speed.
        /// </summary>
        private void SamplesCorrection(out double longSum, out double latiSum, out int hiddenSamplesCount)
        {

            bool startFlag = false;
            // For example, 2.0 s / 0.3 s = 6.67, which truncates to 6 indices.
            int sampleValidityStartTime = (int)(VALID_FIX_TIME / this.SampleTimeInSec);


            longSum = 0.0f;
            latiSum = 0.0f;
            hiddenSamplesCount = 0;
            // With 1000 samples the stride is 50, so samples 0, 50, …, 900 fill the 19 slots.
            for (int i = 0; i < NUMBER_SAMPLES_FOR_MEDIAN-1; i++)
            {
                arrayMedianLatitude[i] = ((GPS_Sample)m_samples[(i * ((int)(m_samples.Count / NUMBER_SAMPLES_FOR_MEDIAN)))]).latitude;
                arrayMedianLongitude[i] = ((GPS_Sample)m_samples[(i * ((int)(m_samples.Count / NUMBER_SAMPLES_FOR_MEDIAN)))]).longitude;
            }
            // Latitude and longitude are sorted separately, so the reference point need not be a
            // real sample.
            Array.Sort<double>(arrayMedianLatitude);
            Array.Sort<double>(arrayMedianLongitude);

            // The count is read on every pass, because removing samples shortens the list during
            // the loop.
            for (int i = 0; i < m_samples.Count; i++)
            {
                // A sample is invalid when either coordinate is more than 10° from the sorted
                // element 10.
                if (Math.Abs(GetLatitudeAt(i) - arrayMedianLatitude[10]) > C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES ||
                    Math.Abs(GetLongitudeAt(i) - arrayMedianLongitude[10]) > C_COORDINATES_MEDIAN_DERIVATION_IN_DEGREES)
                {
                    // After the first valid sample, an invalid one keeps its slot so times stay
                    // evenly spaced. It is zeroed, hidden and given the previous position.
                    if (startFlag)
                    {
                        ((GPS_Sample)m_samples[i]).absAltitude = 0;
                        ((GPS_Sample)m_samples[i]).height = 0;
                        ((GPS_Sample)m_samples[i]).speed = 0;
                        ((GPS_Sample)m_samples[i]).vario = 0;
                        ((GPS_Sample)m_samples[i]).pressure = 0;
                        ((GPS_Sample)m_samples[i]).throttleIn = 0;
                        ((GPS_Sample)m_samples[i]).mark = false;
                        ((GPS_Sample)m_samples[i]).latitude = ((GPS_Sample)m_samples[i - 1]).latitude;
                        ((GPS_Sample)m_samples[i]).longitude = ((GPS_Sample)m_samples[i - 1]).longitude;
                        ((GPS_Sample)m_samples[i]).hide = true;
                        hiddenSamplesCount++;
                    }
                    else
                    {
                        // An invalid sample before any valid one is removed, and i is stepped back
                        // so the sample that moved into this slot is checked next.
                        m_samples.RemoveAt(i);
                        i--;
                    }
                }
                else
                {
                    startFlag = true;
                    // Only valid samples with index below the start window are tested, and one
                    // fast sample is enough to clear the flag.
                    if (validFirstFix && i < sampleValidityStartTime)
                    {
                        if (GetSpeedOnlyMetricAt(i) > GOOD_FIX_SPEED)
                            validFirstFix = false;
                    }



                    if (GetHeightInOnlyMetricAt(i) < m_minHeight)
                    {
                        m_minHeight = GetHeightInOnlyMetricAt(i);
                        if (m_samples.Count > 0)
                        {
                            m_minHeightIndex = i;
                        }
                    }
                    if (GetHeightInOnlyMetricAt(i) > m_maxHeight)
                    {
                        m_maxHeight = GetHeightInOnlyMetricAt(i);
                        if (m_samples.Count > 0)
                        {
                        m_maxHeightIndex = i;
                        }
                    }
                    if (GetVarioAt(i) < m_minVario)
                    {
                        m_minVario = GetVarioAt(i);
                        if (m_samples.Count > 0)
                        {
                            m_minVarioIndex = i;
                        }
                    }
                    if (GetVarioAt(i) > m_maxVario)
                    {
                        m_maxVario = GetVarioAt(i);
                        if (m_samples.Count > 0)
                        {
                            m_maxVarioIndex = i;
                        }
                    }

                    // GPS Speed smoothing
                    if (Samples.Count > 1 && i > 0)
                    {
                        // A speed change larger than 3600 × sample time km/h between neighbours,
                        // for example 720 km/h at 0.2 s, is replaced by the previous speed before
                        // the speed extremes are checked.
                        if (Math.Abs(GetSpeedOnlyMetricAt(i) - GetSpeedOnlyMetricAt(i - 1)) > (3600 * SampleTimeInSec))
                        {
                            SetSpeedAt(GetSpeedOnlyMetricAt(i - 1), i);
                        }
                    }

                    if (GetSpeedOnlyMetricAt(i) < m_minSpeed)
                    {
                        m_minSpeed = GetSpeedOnlyMetricAt(i);
                        if (m_samples.Count > 0)
                        {
                            m_minSpeedIndex = i;
                        }
                    }
                    if (GetSpeedOnlyMetricAt(i) > m_maxSpeed)
                    {
                        m_maxSpeed = GetSpeedOnlyMetricAt(i);
                        if (m_samples.Count > 0)
                        {
                            m_maxSpeedIndex = i;
                        }
                    }
                    if (GetLatitudeAt(i) < m_latiMin)
                    {
                        m_latiMin = GetLatitudeAt(i);
                    }
                    if (GetLatitudeAt(i) > m_latiMax)
                    {
                        m_latiMax = GetLatitudeAt(i);
                    }
                    if (GetLongitudeAt(i) < m_longMin)
                    {
                        m_longMin = GetLongitudeAt(i);
                    }
                    if (GetLongitudeAt(i) > m_longMax)
                    {
                        m_longMax = GetLongitudeAt(i);
                    }
                    

                    // Only valid samples are summed; CameraCoordinates divides by the count minus
                    // the hidden ones.
                    longSum += GetLongitudeAt(i);
                    latiSum += GetLatitudeAt(i);
                    
                    
                    
                }

            }

            // The record started moving within the start window, so its first height is not taken
            // as ground level. The zero moves to the lowest filtered GPS altitude among the
            // visible samples.
            if (!validFirstFix)
            {
                double gpsAlt = Double.MaxValue;
                int minAltGPSIndex = 0;


                // The filter is given this record and a width of NUMBER_SAMPLES_FOR_MEDIAN
                // samples.
                Helpers.ArithmeticFilter filter = new Helpers.ArithmeticFilter(this,NUMBER_SAMPLES_FOR_MEDIAN);
                for (int i = 0; i < m_samples.Count; i++)
                {
                    // Hidden samples hold zeroed values and are left out of the search.
                    if (ShowSample(i))
                    {

                        if (filter.calculateFilterAltGPSAt(i) < gpsAlt)
                        {
                            gpsAlt = filter.calculateFilterAltGPSAt(i);
                            minAltGPSIndex = i;
                        }
                    }
                }
                // SetZeroAltitude subtracts the height of the chosen sample from every visible
                // sample. When the lowest point is index 0, heights stay as they are.
                SetZeroAltitude(GetAltitudeAt(minAltGPSIndex), minAltGPSIndex);
            }
        
        }

        /// <summary>
        /// Derives a view for the page from the valid samples. The altitude is the larger of the
        /// two span-based estimates, the longitude is the mean longitude, and the latitude is the
        /// mean latitude minus half the sum of both spans.
        /// </summary>
        private void CameraCoordinates(double longSum, double latiSum, int hiddenSampleCount)
        {
            // For example, a latitude span of 0.01° gives about 1222 m, and a longitude span of
            // 0.009° gives 750 m.
            double altitudeHeight = Math.Abs(m_latiMin - m_latiMax) * 55000 / 0.45; // Широта умножается на 55км. Поле зрения камеры 0.45
            double altitudeWight = Math.Abs(m_longMin - m_longMax) * 55000 / 0.66;
            // The larger estimate is kept and formatted with no decimals, for example "1222".
            this.m_cameraAltitude = ((altitudeHeight < altitudeWight) ? altitudeWight : altitudeHeight).ToString("f0",CultureInfo.InvariantCulture);
            // The mean uses only valid samples. If every sample was removed, the division is 0/0
            // and gives NaN.
            this.m_cameraLongitude = ((longSum) / (m_samples.Count - hiddenSampleCount)).ToString(CultureInfo.InvariantCulture);
            // For example, a mean of 50.0 with spans 0.01 and 0.009 gives 50.0 − 0.0095 = 49.9905.
            this.m_cameraLatitude = (((latiSum) / (m_samples.Count - hiddenSampleCount)) - (Math.Abs(m_longMin - m_longMax) + Math.Abs(m_latiMin - m_latiMax)) / 2).ToString(CultureInfo.InvariantCulture);

        }


        private void RequestGEServer()
        {
            bool isStatus = false;
            bool isTrue = true;
            bool isElevation = false;
            XmlTextReader textReader = new XmlTextReader("http://maps.googleapis.com/maps/api/elevation/xml?locations=" + GetLatitudeAt(m_minHeightIndex).ToString(CultureInfo.InvariantCulture) + "," + GetLongitudeAt(m_minHeightIndex).ToString(CultureInfo.InvariantCulture) + "&sensor=false");
            textReader.DtdProcessing = DtdProcessing.Prohibit;
            textReader.XmlResolver = null;
            while (textReader.Read() & isTrue)
            {
                switch (textReader.NodeType)
                {
                    case XmlNodeType.Element: // Номер таблицы большой
                        if (textReader.Name == "status")
                        {
                            isStatus = true;
                        }
                        if (textReader.Name == "elevation")
                        {
                            isElevation = true;
                        }
                        break;
                    case XmlNodeType.Text: //Вывод текста
                        if (isStatus & (textReader.Value == "OK"))
                        {
                            isStatus = false;
                        }
                        else if (isStatus & (textReader.Value != "OK"))
                        {
                            isStatus = false;
                            isElevation = false;
                        }
                        if (isElevation)
                        {
                            isElevation = false;
                            m_elevationGE_in_m = Convert.ToDouble(textReader.Value, CultureInfo.InvariantCulture);
                        }
                        break;
                }
            }
            
            
        }


        /// <summary>
        /// In one pass this applies the stored absolute-altitude correction, sums speeds for the
        /// average, builds cumulative distance and assigns speed colours.
        /// </summary>
        private void AddSpeedColorAndDistance()
        {
            double speedSumm = 0;
            for (int i = 0; i < m_samples.Count; i++)
            {

                ((GPS_Sample)m_samples[i]).absAltitude += this.m_absAltDifference;
                // Hidden samples have speed 0 and still count, so the average covers the whole
                // record.
                speedSumm += GetSpeedOnlyMetricAt(i);
                // подсчёт пути пройденного.
                if (i == 0)
                {
                    ((GPS_Sample)m_samples[i]).distance = 0;
                }
                else
                {
                    // Speed in km/h divided by 3.6 gives m/s; 36 km/h becomes 10 m/s.
                    double speedMS = ((GPS_Sample)m_samples[i]).speed / 3.6f; // км/ч переводим в м/c
                    double HeightDist = GetHeightInOnlyMetricAt(i) - GetHeightInOnlyMetricAt(i - 1);

                    // Within 7 samples of the end, the height step is the one-sample difference
                    // with divisor 1. At an index divisible by 7 it is the climb over the next 7
                    // samples divided by 7.
                    int interpolatedFrequncy = 7;
                    // The test i + 7 > Count − 1 keeps i + 7 inside the list for the seven-sample
                    // difference below.
                    if (i + 7 > m_samples.Count - 1)
                    {
                        HeightDist = GetHeightInOnlyMetricAt(i) - GetHeightInOnlyMetricAt(i - 1);
                        interpolatedFrequncy = 1;
                    }
                    else if (((i % 7) == 0))
                    {
                        HeightDist = GetHeightInOnlyMetricAt(i + 7) - GetHeightInOnlyMetricAt(i);
                        interpolatedFrequncy = 7;
                    }
                    // Each step combines vertical and horizontal movement. For example, 10 m/s at
                    // 0.5 s gives 5 m across and a 7 m climb over 7 samples gives 1 m up, so the
                    // step is √26 ≈ 5.10 m, added to the previous distance.
                    double dist = Math.Sqrt(((HeightDist / interpolatedFrequncy) * (HeightDist / interpolatedFrequncy)) + (Math.Abs(speedMS * SampleTimeInSec) * Math.Abs(speedMS * SampleTimeInSec)));
                    ((GPS_Sample)m_samples[i]).distance = dist + ((GPS_Sample)m_samples[i - 1]).distance;
                }


                // The colour is the first band j ≥ 1 whose upper limit is at least the speed. A
                // speed above the last limit keeps its previous colour. The comparison uses the
                // stored km/h speed, the same unit as the limits.
                for (int j = 1; j < m_speedLimits.Length; j++)
                {
                    if (GetSpeedOnlyMetricAt(i) <= m_speedLimits[j])
                    {
                        ((GPS_Sample)m_samples[i]).speedColor = j;
                        break;
                    }
                }
            }
            // An empty list leaves the average at 0 and avoids dividing by zero.
            if (m_samples.Count > 0)
                m_averageSpeed = speedSumm / (double)m_samples.Count;

        }

        /// <summary>
        /// Only filterHeight is rewritten; the raw height, vario and extremes are unchanged.
        /// GetFilteredHeightAt returns meaningful values only after this has run.
        /// </summary>
        public void RecalculateAltitude(int altitudeFilterValue)
        {
            // A new filter with the chosen width is built on each call and evaluated at every
            // index.
            Helpers.ArithmeticFilter filter = new Helpers.ArithmeticFilter(this, altitudeFilterValue);
            for (int index = 0; index < m_samples.Count; index++)
            {
                ((GPS_Sample)this.Samples[index]).filterHeight = filter.calculateFilterAltGPSAt(index);
            }
        }
        /// <summary>
        /// Shifts every sample's absAltitude by the correction, hidden samples included, and adds
        /// it to the running total. For example, +5 and then −2 leave a total of 3.
        /// </summary>
        public void RecalculateAbsAltitude(double altitudeCorrectionValue)
        {
            // The total is kept so later readers of AbsAltDifference see the sum of all
            // corrections applied.
            m_absAltDifference += altitudeCorrectionValue;
            for (int index = 0; index < m_samples.Count; index++)
            {
                ((GPS_Sample)this.Samples[index]).absAltitude += altitudeCorrectionValue;
            }
        }

        // varioFilterValue - time since sample was dated to time in which vario value is calculating( must be in millisec)
        public void RecalculateVario(int varioFilterValue)
        {
            // Recomputes vario for all samples from metric heights, with a fresh filter and a
            // previous height starting at 0. Only the four extreme indices are updated; the stored
            // extreme values are not.
            Helpers.Filter varioFilter = new Helpers.Filter(varioFilterValue, 1);
            // The first sample's raw vario is its height divided by the sample time, as in Parse.
            double prevAlt = 0.0f;
            double min = 0.0f;
            double max = 0.0f;
            double minSpeed = 0.0f;
            double maxSpeed = 0.0f;
            double vario;
            int tempMaxIndex = 0, tempMinIndex = 0, tempMaxSpeedIndex = 0, tempMinSpeedIndex = 0;
            for (int index = 0; index < m_samples.Count; index++)
            {
                // filter implementation
                vario = (GetHeightInOnlyMetricAt(index) - prevAlt) / SampleTimeInSec;
                SetVarioAt(varioFilter.filterIIR(vario), index);

                // Maximums start at 0, so a positive value is needed. If every vario is zero or
                // negative, the index stays 0.
                if (GetVarioAt(index) > max)
                {
                    // Indices 0 and 1 never become the maximum vario or maximum speed index.
                    if (index > 1)
                    {
                        tempMaxIndex = index;
                        max = GetVarioAt(index);
                    }
                }
                // The minimum starts at 0, so only a negative vario moves this index.
                if (GetVarioAt(index) < min)
                {
                    tempMinIndex = index;
                    min = GetVarioAt(index);
                }
                // Unit conversion multiplies by a positive factor, so comparing display-unit
                // speeds picks the same indices as comparing km/h.
                if (GetSpeedAt(index) > maxSpeed)
                {
                    if (index > 1)
                    {
                        tempMaxSpeedIndex = index;
                        maxSpeed = GetSpeedAt(index);
                    }
                }
                if (GetSpeedAt(index) < minSpeed)
                {
                    tempMinSpeedIndex = index;
                    minSpeed = GetSpeedAt(index);
                }

                // The metric height, not the displayed one, feeds the next difference.
                prevAlt = GetHeightInOnlyMetricAt(index);
                
            }

            // The indices are written only after the whole pass, so readers never see a
            // half-updated set.
            m_maxVarioIndex = tempMaxIndex;
            m_minVarioIndex = tempMinIndex;
            m_maxSpeedIndex = tempMaxSpeedIndex;
            m_minSpeedIndex = tempMinSpeedIndex;
        }

        private void ControlAltitude()
        {
            ArrayList arr = new ArrayList();
            int j = 0;
            double temp = 0.0f;
            foreach (GPS_Sample sample in m_samples)
            {
                temp += sample.height;
                j++;
                if (j == 10 | (m_samples.Count - 1) == m_samples.IndexOf(sample))
                {
                    arr.Add(temp / j);
                    j = 0;
                    temp = 0;
                }
            }
        }

        /// <summary>
        /// Drops the samples before zeroIndex, so the sample at zeroIndex becomes the first. Zero
        /// or a negative value does nothing, and an index past the end throws from GetRange.
        /// Extremes are rebuilt from the kept samples, distances are rebased so the first kept
        /// sample is at 0, and KML, HTML and duration are regenerated.
        /// </summary>
        public void SetNewZero(int zeroIndex)
        {
            // Index 0 already is the start, so nothing needs trimming.
            if (zeroIndex <= 0)
            {
                return;
            }
            ArrayList tmpSamples = new ArrayList();
            double currentDistance = 0.0f;

            // The list object stays the same, so references held through Samples see the trimmed
            // content.
            tmpSamples.AddRange(m_samples.GetRange(zeroIndex, m_samples.Count - zeroIndex));
            m_samples.Clear();
            m_samples.AddRange(tmpSamples);
            // Every extreme is reset before the rescan, so none can point past the shorter list.
            m_minHeightIndex = 0;
            this.m_minHeight = (Int32.MaxValue);
            m_maxHeightIndex = 0;
            this.m_maxHeight = (Int32.MinValue);
            m_minVarioIndex = 0;
            this.m_minVario = Int32.MaxValue;
            m_maxVarioIndex = 0;
            this.m_maxVario = Int32.MinValue;
            m_minSpeedIndex = 0;
            this.m_minSpeed = Double.MaxValue;
            m_maxSpeedIndex = 0;
            this.m_maxSpeed = Double.MinValue;
            // The distance of the new first sample is subtracted from each kept sample: cutting at
            // 120 m turns a later 150 m into 30 m. The sample objects themselves are changed.
            currentDistance = GetDistanceOnlyMetricAt(0);
            for (int i = 0; i < m_samples.Count; i++)
            {
                GPS_Sample sample = ((GPS_Sample)m_samples[i]);


                ((GPS_Sample)m_samples[i]).distance -= currentDistance;
                // set max/min parametres
                if (sample.height < m_minHeight)
                {
                    m_minHeightIndex = i;
                    m_minHeight = sample.height;
                }
                if (sample.height > m_maxHeight)
                {
                    m_maxHeightIndex = i;
                    m_maxHeight = sample.height;
                }
                if (sample.speed < this.m_minSpeed)
                {
                    m_minSpeedIndex = i;
                    this.m_minSpeed = sample.speed;
                }
                if (sample.speed > this.m_maxSpeed)
                {
                    m_maxSpeedIndex = i;
                    this.m_maxSpeed = sample.speed;
                }
                if (sample.vario < this.m_minVario)
                {
                    m_minVarioIndex = i;
                    m_minVario = sample.vario;
                }
                if (sample.vario > this.m_maxVario)
                {
                    m_maxVarioIndex = i;
                    m_maxVario = sample.vario;
                }
            }
            // The KML is rebuilt from the trimmed samples; the HTML follows only when GE is on.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;

            // With GE off, m_HTML and HTML_Address keep their earlier values.
            if (ConfigFile.SettingsContainer.GE)
            {
                m_HTML = new HTML_FileGenerator(m_xDoc, m_webH, m_webW, m_recordIndex.ToString(),
                                                m_cameraLongitude, m_cameraLatitude, m_cameraAltitude);
                m_HTML_Address = m_HTML.HTML_Address;
            }


            // For example, 37 samples at 0.3 s give 36 × 0.3 = 10.8 s, rounded to one decimal.
            m_totalTimeInSec = (float)Math.Round((Double)((m_samples.Count - 1) * SampleTimeInSec), 1);
        }

        /// <summary>
        /// Keeps samples 0 through endIndex inclusive. An index at or past the end does nothing.
        /// Distances are not rebased, because the start is unchanged. Extremes, KML, HTML and
        /// duration are rebuilt as in SetNewZero.
        /// </summary>
        public void SetNewEnd(int endIndex)
        {
            // An end at or beyond the last slot would keep everything, so the method returns
            // early.
            if (endIndex >= m_samples.Count)
            {
                return;
            }
            ArrayList tmpSamples = new ArrayList();

            // endIndex + 1 samples are kept, for example index 40 keeps 41 samples.
            tmpSamples.AddRange(m_samples.GetRange(0, endIndex + 1));
            m_samples.Clear();
            m_samples.AddRange(tmpSamples);
            m_minHeightIndex = 0;
            this.m_minHeight = (Int32.MaxValue);
            m_maxHeightIndex = 0;
            this.m_maxHeight = (Int32.MinValue);
            m_minVarioIndex = 0;
            this.m_minVario = Int32.MaxValue;
            m_maxVarioIndex = 0;
            this.m_maxVario = Int32.MinValue;
            m_minSpeedIndex = 0;
            this.m_minSpeed = Double.MaxValue;
            m_maxSpeedIndex = 0;
            this.m_maxSpeed = Double.MinValue;
            for (int i = 0; i < m_samples.Count; i++)
            {
                GPS_Sample sample = ((GPS_Sample)m_samples[i]);

                // set max/min parametres
                if (sample.height < m_minHeight)
                {
                    m_minHeightIndex = i;
                    m_minHeight = sample.height;
                }
                if (sample.height > m_maxHeight)
                {
                    m_maxHeightIndex = i;
                    m_maxHeight = sample.height;
                }
                if (sample.speed < m_minSpeed)
                {
                    m_minSpeedIndex = i;
                    m_minSpeed = sample.speed;
                }
                if (sample.speed > m_maxSpeed)
                {
                    m_maxSpeedIndex = i;
                    m_maxSpeed = sample.speed;
                }
                if (sample.vario < m_minVario)
                {
                    m_minVarioIndex = i;
                    m_minVario = sample.vario;
                }
                if (sample.vario > m_maxVario)
                {
                    m_maxVarioIndex = i;
                    m_maxVario = sample.vario;
                }
            }
            // Regenerated after the rescan, so the KML sees the new extremes.
            m_KML = new KML_FileGenerator(this);
            m_xDoc = m_KML.XDOC.OuterXml;

            if (ConfigFile.SettingsContainer.GE)
            {
                m_HTML = new HTML_FileGenerator(m_xDoc, m_webH, m_webW, m_recordIndex.ToString(),
                                                m_cameraLongitude, m_cameraLatitude, m_cameraAltitude);
                m_HTML_Address = m_HTML.HTML_Address;
            }


            // The duration is rounded to 0.1 s, as in SetNewZero.
            m_totalTimeInSec = (float)Math.Round((Double)((m_samples.Count - 1) * SampleTimeInSec), 1);
        }

        /// <summary>
        /// Subtracts the height of the sample at actualIndex from every visible sample, so that
        /// sample reads 0 afterwards. Index 0 or an index outside the list does nothing. For
        /// example, a height of 3.5 m at index 40 moves every visible height down by 3.5 m.
        /// </summary>
        public void SetZeroAltitude(double zeroAltitude,int actualIndex)
        {
            // Index 0 is rejected along with out-of-range indices, so the first sample can never
            // become the zero.
            if ((actualIndex <= 0) || actualIndex >= m_samples.Count)
            {
                return;
            }

            // The delta is read once before the loop, because the loop also changes this sample's
            // height.
            double deltaHeight = (((GPS_Sample)m_samples[actualIndex]).height);
            foreach (GPS_Sample sample in m_samples)
            {
                // Hidden samples keep their zeroed heights.
                if (!sample.hide)
                {
                    sample.height = sample.height - deltaHeight;
                    
                }
            }


        }

        /// <summary>
        /// Builds the settings text from the parser's header fields as "key:value;" pairs. Flags
        /// become 1 or 0 by ANDing the masks, and the raw settings and header bytes are written as
        /// two-digit uppercase hex followed by a space, for example 0x0A becomes "0A ". Parse calls
        /// it before reading any frame.
        /// </summary>
        private void prepareDeviceSettingsString(GPS_Parser parser)
        {
            // Assignment, not +=, so each parse starts the string fresh.
            this.m_deviceSettings = "LogVersion:" + parser.LogVersion + ";";
            m_deviceSettings += "UID:" + parser.UID + ";";
            m_deviceSettings += "SerialNumber:" + parser.SerialNumberFromHeader + ";";
            m_deviceSettings += "ZeroPressure:" + parser.ZeroPressure + ";";
            m_deviceSettings += "SampleTime:" + parser.SampleTime + ";";

            
            // The throttle-logging flag comes straight from the parser's boolean.
            m_deviceSettings += "LogRCInput:" + ((parser.LogThrottleIn)?"1":"0") + ";";
            m_deviceSettings += "SetReferernce:" + (((parser.RC_InputSettings & C_MASK_RC_IN_SET_REF) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_None:" + (((parser.COMSettings & C_MASK_COM_NONE) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_Jeti:" + (((parser.COMSettings & C_MASK_COM_JETI) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_Multiplex:" + (((parser.COMSettings & C_MASK_COM_MULTIPLEX) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_Live_Output:" + (((parser.COMSettings & C_MASK_COM_LIVE) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_Graupner:" + (((parser.COMSettings & C_MASK_COM_GRAUPNER) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_Futaba:" + (((parser.COMSettings & C_MASK_COM_FUTABA) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "COM_Frsky:" + (((parser.COMSettings & C_MASK_COM_FRSKY) != 0) ? "1" : "0") + ";";
            m_deviceSettings += "Firmware:" + parser.FW_Version_High.ToString() + "." + parser.FW_Version_Low + ";";
            m_deviceSettings += "RawDataSettingsInHex:";
            // Each byte is appended with a trailing space, so the list ends with a space before
            // the ";".
            foreach (byte b in parser.RawSettingsDataInHex)
            {
                m_deviceSettings += b.ToString("X2") + " ";
            }
            m_deviceSettings += ";";
            m_deviceSettings += "RawDataHeaderInHex:";
            foreach (byte b in parser.RawHeaderDataInHex)
            {
                m_deviceSettings += b.ToString("X2") + " ";
            }
            m_deviceSettings += ";";
        }

        /// <summary>
        /// Returns two new records that overlap at splitIndex. The first holds samples
        /// 0..splitIndex and the second holds splitIndex..end: 100 samples split at 40 give 41 and
        /// 60. If splitIndex is 0 or less, the second part keeps every sample. If it is at or past
        /// the end, the first part is not trimmed and SetNewZero throws from GetRange.
        /// </summary>
        public List<GPS_Record> Split(int splitIndex)
        {
            List<GPS_Record> result = new List<GPS_Record>();

            // Fields are set directly on the empty record, because the default constructor parses
            // nothing.
            GPS_Record record = new GPS_Record();
            

            record.AirportName = this.AirportName;
            record.Name = this.Name + "_1";
            // The browser size is copied only when GE is on; otherwise both parts keep 0.
            if (ConfigFile.SettingsContainer.GE)
            {
                record.m_webH = this.m_webH;
                record.m_webW = this.m_webW;
            }
            record.m_cameraLatitude = this.m_cameraLatitude;
            record.m_cameraLongitude = this.m_cameraLongitude;
            record.m_cameraAltitude = this.m_cameraAltitude;
            record.Note = this.Note;
            record.PilotName = this.PilotName;
            record.RecordDateTime = this.RecordDateTime;
            record.FirmwareVersion = this.FirmwareVersion;
            record.DeviceVersion = this.DeviceVersion;
            record.DeviceType = this.DeviceType;
            record.m_sampleTimeInSec = this.SampleTimeInSec;
            record.m_loggedParametres = this.LogParametres;
            record.LogVersion = this.LogVersion;
            record.RecordDateTime = this.RecordDateTime;
            // This copies the list but not the samples, so the first part shares its sample
            // objects with this record. Marker or height edits on either show up in both.
            record.m_samples = new ArrayList(this.m_samples);
            // The same limits array is shared by this record and both parts.
            record.m_speedLimits = this.SpeedLimits;
            record.m_deviceSettings = this.m_deviceSettings;

            // These resets are repeated inside SetNewEnd, which rescans the kept samples.
            record.m_minHeightIndex = 0;
            record.m_minHeight = (Int32.MaxValue);
            record.m_maxHeightIndex = 0;
            record.m_maxHeight = (Int32.MinValue);
            record.m_minSpeed = Double.MaxValue;
            record.m_maxSpeed = Double.MinValue;

            // Trims the shared list down to 0..splitIndex without changing any sample object.
            record.SetNewEnd(splitIndex);

            // Rebuilt from the trimmed list, so the KML holds only the first part.
            record.m_KML = new KML_FileGenerator(record);
            record.m_xDoc = record.m_KML.XDOC.OuterXml;

            if (ConfigFile.SettingsContainer.GE)
            {
                record.m_HTML = new HTML_FileGenerator(record.m_xDoc, record.m_webH, record.m_webW,
                                                 record.m_recordName,
                                                 record.m_cameraLongitude, record.m_cameraLatitude, record.m_cameraAltitude);
                record.m_HTML_Address = record.m_HTML.HTML_Address;
            }

            record.m_totalTimeInSec = (float)Math.Round((Double)((record.m_samples.Count - 1) * record.SampleTimeInSec), 1);
            result.Add(record);

            // The second part is filled the same way, except that its samples are copied one by
            // one.
            GPS_Record recordSecond = new GPS_Record();

            recordSecond.AirportName = this.AirportName;
            recordSecond.Name = this.Name + "_2";
            if (ConfigFile.SettingsContainer.GE)
            {
                recordSecond.m_webH = this.m_webH;
                recordSecond.m_webW = this.m_webW;
            }
            recordSecond.m_cameraLatitude = this.m_cameraLatitude;
            recordSecond.m_cameraLongitude = this.m_cameraLongitude;
            recordSecond.m_cameraAltitude = this.m_cameraAltitude;
            recordSecond.Note = this.Note;
            recordSecond.PilotName = this.PilotName;
            recordSecond.FirmwareVersion = this.FirmwareVersion;
            recordSecond.DeviceVersion = this.DeviceVersion;
            recordSecond.DeviceType = this.DeviceType;
            recordSecond.m_sampleTimeInSec = this.SampleTimeInSec;
            recordSecond.m_loggedParametres = this.LogParametres;
            recordSecond.LogVersion = this.LogVersion;
            recordSecond.RecordDateTime = this.RecordDateTime;
            // Copies are needed because SetNewZero rebases each kept sample's distance in place.
            recordSecond.m_samples = new ArrayList();
            foreach (GPS_Sample sample in this.m_samples)
                recordSecond.m_samples.Add(sample.Copy());
            // The shared limits mean both parts colour speeds with the original bands.
            recordSecond.m_speedLimits = this.SpeedLimits;
            recordSecond.m_deviceSettings = this.m_deviceSettings;

            recordSecond.m_minHeightIndex = 0;
            recordSecond.m_minHeight = (Int32.MaxValue);
            recordSecond.m_maxHeightIndex = 0;
            recordSecond.m_maxHeight = (Int32.MinValue);
            recordSecond.m_minSpeed = Double.MaxValue;
            recordSecond.m_maxSpeed = Double.MinValue;

            // SetNewZero subtracts the split sample's distance from each sample it keeps. These
            // samples are copies, so this record and the first part keep their distances.
            recordSecond.SetNewZero(splitIndex);

            recordSecond.m_KML = new KML_FileGenerator(recordSecond);
            recordSecond.m_xDoc = recordSecond.m_KML.XDOC.OuterXml;

            if (ConfigFile.SettingsContainer.GE)
            {
                recordSecond.m_HTML = new HTML_FileGenerator(recordSecond.m_xDoc, recordSecond.m_webH, recordSecond.m_webW,
                                                 recordSecond.m_recordName,
                                                 recordSecond.m_cameraLongitude, recordSecond.m_cameraLatitude, recordSecond.m_cameraAltitude);
                recordSecond.m_HTML_Address = recordSecond.m_HTML.HTML_Address;
            }
            // The duration of the second part follows its own sample count, rounded to 0.1 s.
            recordSecond.m_totalTimeInSec = (float)Math.Round((Double)((recordSecond.m_samples.Count - 1) * recordSecond.SampleTimeInSec), 1);
            result.Add(recordSecond);

            return result;
        }

        /// <summary>
        /// Rebuilds the KML from the current samples. With GE off the KML is converted to ellipsoid
        /// heights before it is serialized, and no HTML is produced. With GE on the HTML page is
        /// rebuilt from the new KML.
        /// </summary>
        public void Refresh_KML_HTML()
        {
            m_KML = new KML_FileGenerator(this);
            // The conversion is applied to the generator's live document, so XDocToXml returns the
            // converted KML too.
            if (!ConfigFile.SettingsContainer.GE)
            {
                m_KML.ConvertToEllipsoid();
            }
            m_xDoc = m_KML.XDOC.OuterXml;
            // With GE off, m_HTML and HTML_Address keep their previous values.
            if (ConfigFile.SettingsContainer.GE)
            {
                m_HTML = new HTML_FileGenerator(m_xDoc, m_webH, m_webW, m_recordName,
                                                m_cameraLongitude, m_cameraLatitude, m_cameraAltitude);
                m_HTML_Address = m_HTML.HTML_Address;
            }
            
        }

        /// <summary>
        /// True for samples added as fix fill-ins or marked invalid by SamplesCorrection.
        /// </summary>
        public bool HideSample(int index)
        {
            return ((GPS_Sample)m_samples[index]).hide;
        }
        public bool ShowSample(int index)
        {
            return !((GPS_Sample)m_samples[index]).hide;
        }

        /// <summary>
        /// Counts hidden samples too.
        /// </summary>
        public int TotalSamples
        {
            get { return m_samples.Count; }
        }
        /// <summary>
        /// Returns the live list, not a copy, so changes through it affect this record and its
        /// index fields.
        /// </summary>
        public ArrayList Samples
        {
            get { return m_samples; }
        }

        public float TotalTimeInSec
        {
            get { return m_totalTimeInSec; }
        }

        /// <summary>
        /// Times are those set during parsing, fill-ins included.
        /// </summary>
        public DateTime GetTimeAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).time;
        }


        /// <summary>
        /// Always returns metres relative to the current zero, whatever the unit setting.
        /// </summary>
        public double GetHeightInOnlyMetricAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).height;
        }
        /// <summary>
        /// Converts metres for display: 30.48 m is 100 ft or 33.33 yd. Any unrecognized unit
        /// setting falls back to metres.
        /// </summary>
        public double GetHeightAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return ((GPS_Sample)m_samples[index]).height;

            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                // The same metres-to-feet divisor as the CSV import uses in reverse.
                return ((GPS_Sample)m_samples[index]).height / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return ((GPS_Sample)m_samples[index]).height / 0.9144;
            }
            else
            {
                return ((GPS_Sample)m_samples[index]).height;

            }
        }
        public String GetMarkerName(int markerIndex)
        {
            return ((GPS_Sample)m_samples[markerIndex]).name;
        }

        /// <summary>
        /// The raw logged altitude plus any corrections added by RecalculateAbsAltitude.
        /// </summary>
        public double GetAltitudeInMetresAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).absAltitude;
        }

        /// <summary>
        /// Same unit conversion as GetHeightAt, applied to the absolute altitude.
        /// </summary>
        public double GetAltitudeAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return (((GPS_Sample)m_samples[index]).absAltitude);

            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return ((GPS_Sample)m_samples[index]).absAltitude / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return ((GPS_Sample)m_samples[index]).absAltitude / 0.9144;
            }
            else
            {
                return (((GPS_Sample)m_samples[index]).absAltitude);
            }
        }
        /// <summary>
        /// Reads filterHeight, which RecalculateAltitude fills; before that call it holds the
        /// sample's default.
        /// </summary>
        public double GetFilteredHeightAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return ((GPS_Sample)m_samples[index]).filterHeight;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return ((GPS_Sample)m_samples[index]).filterHeight / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return ((GPS_Sample)m_samples[index]).filterHeight / 0.9144;
            }
            else
            {
                return ((GPS_Sample)m_samples[index]).filterHeight;
            }
            
        }
        /// <summary>
        /// Stored km/h times 0.6214 gives mph, so 100 km/h reads 62.14. Any other setting returns
        /// km/h.
        /// </summary>
        public double GetSpeedAt(int index)
        {
            if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.KILOMETERS_PER_HOUR)
            {
                return (((GPS_Sample)m_samples[index]).speed);
            }
            else if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR)
            {
                return (((GPS_Sample)m_samples[index]).speed) * 0.6214;
            }
            else
            {
                return (((GPS_Sample)m_samples[index]).speed);
            }
        }
        /// <summary>
        /// Builds a new filter of the given width on every call and evaluates it only at this
        /// index, so calling it for each sample repeats the filter setup each time.
        /// </summary>
        public double FilteredSpeedForPedestrian(int index,int speedFilterValue)
        {
            Helpers.ArithmeticFilter filter = new Helpers.ArithmeticFilter(this, speedFilterValue);
            if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.KILOMETERS_PER_HOUR)
            {
                return filter.calculateFilterSpeedGPSAt(index);
            }
            else if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR)
            {
                return (filter.calculateFilterSpeedGPSAt(index)) * 0.6214;
            }
            else
            {
                return filter.calculateFilterSpeedGPSAt(index);
            }
        }

        /// <summary>
        /// Always km/h, the unit the speed limits and smoothing use.
        /// </summary>
        public double GetSpeedOnlyMetricAt(int index)
        {
            return (((GPS_Sample)m_samples[index]).speed);
        }

        /// <summary>
        /// Only the stored speed changes; extremes, colours and distances are not recomputed.
        /// </summary>
        public void SetSpeedAt(double value, int index)
        {
            ((GPS_Sample)m_samples[index]).speed = value;
        }



        /// <summary>
        /// Vario is stored in m/s and converted with the same factors as height.
        /// </summary>
        public double GetVarioAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return (((GPS_Sample)m_samples[index]).vario);

            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return (((GPS_Sample)m_samples[index]).vario) / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return (((GPS_Sample)m_samples[index]).vario) / 0.9144;
            }
            else
            {
                return (((GPS_Sample)m_samples[index]).vario);
            }
            
        }
        public void SetVarioAt(double value, int index)
        {
            ((GPS_Sample)m_samples[index]).vario = value;
        }
        /// <summary>
        /// Degrees; hidden samples repeat the previous position.
        /// </summary>
        public double GetLatitudeAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).latitude;
        }
        public double GetLongitudeAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).longitude;
        }
        public double GetThrottleInAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).throttleIn;
        }

        /// <summary>
        /// The band index set by AddSpeedColorAndDistance.
        /// </summary>
        public int GetSpeedColorAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).speedColor;
        }
        /// <summary>
        /// Cumulative path length, converted like height; SetNewZero rebases it to start at 0.
        /// </summary>
        public double GetDistanceAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return (((GPS_Sample)m_samples[index]).distance);

            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return (((GPS_Sample)m_samples[index]).distance) / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return (((GPS_Sample)m_samples[index]).distance) / 0.9144;
            }
            else
            {
                return (((GPS_Sample)m_samples[index]).distance);
            }
        }
        /// <summary>
        /// Metres, as stored by AddSpeedColorAndDistance.
        /// </summary>
        public double GetDistanceOnlyMetricAt(int index)
        {
            return (((GPS_Sample)m_samples[index]).distance);
        }

        /// <summary>
        /// The index properties are valid only after the last recompute for the current sample
        /// list.
        /// </summary>
        public int MaxAltIndex
        {
            get { return m_maxHeightIndex; }
        }
        public int MinAltIndex
        {
            get { return m_minHeightIndex; }
        }

        /// <summary>
        /// The extremes are kept as doubles in km/h and narrowed to float on return.
        /// </summary>
        public float MaxSpeed
        {
            get { return (float)m_maxSpeed; }
        }
        public float MinSpeed
        {
            get { return (float)m_minSpeed; }
        }

        public int MaxVarioIndex
        {
            get { return m_maxVarioIndex; }
        }
        public int MinVarioIndex
        {
            get { return m_minVarioIndex; }
        }
        public int MaxSpeedIndex
        {
            get { return m_maxSpeedIndex; }
        }
        public int MinSpeedIndex
        {
            get { return m_minSpeedIndex; }
        }

        /// <summary>
        /// True also for a record made by the default constructor before any samples are set.
        /// </summary>
        public bool EmptySamples
        {
            get { return (m_samples.Count == 0); }
        }

        /// <summary>
        /// Seconds between samples, from the log header or the CSV caller.
        /// </summary>
        public float SampleTimeInSec
        {
            get { return m_sampleTimeInSec; }
        }

        public int AverageAltitude
        {
            get { return (int)(m_averageAltitude); }
        }
        public double AverageLatitude
        {
            get { return (m_averageLatitude); }
        }
        public double AverageLongitude
        {
            get { return (m_averageLongitude); }
        }

        /// <summary>
        /// Shares m_recordName with RecordName; Split sets it to add "_1" or "_2".
        /// </summary>
        public string Name
        {
            get
            {
                return m_recordName;
            }
            set
            {
                m_recordName = value;
            }
        }

        /// <summary>
        /// A snapshot string from the last KML build; it does not follow later changes until the
        /// KML is rebuilt.
        /// </summary>
        public string XDocToString
        {
            get
            {
                return m_xDoc;
            }
        }

        /// <summary>
        /// The generator's live document, which exists only after a KML build.
        /// </summary>
        public XmlDocument XDocToXml
        {
            get
            {
                return m_KML.XDOC;
            }
        }
        /// <summary>
        /// Writing depends on m_KML having been built.
        /// </summary>
        public void SaveKmlGeoid(string filePath)
        {
            m_KML.SaveKmlGeoid(filePath);
        }
        /// <summary>
        /// Empty until an HTML generator has been built for this record.
        /// </summary>
        public string HTML_Address
        {
            get
            {
                return m_HTML_Address;
            }
        }

        /// <summary>
        /// Split copies this to both parts through the setter.
        /// </summary>
        public int DeviceVersion
        {
            get
            {
                return m_deviceVersion;
            }
            set
            {
                m_deviceVersion = value;
            }
        }

        public string FirmwareVersion
        {
            get
            {
                return m_firmwareVersion;
            }
            set
            {
                m_firmwareVersion = value;
            }
        }

        /// <summary>
        /// Setting it only stores the value; sample heights are not shifted.
        /// </summary>
        public double ZeroAltitude
        {
            get
            {
                return m_zeroAltitude;
            }
            set
            {
                m_zeroAltitude = value;
            }
        }
        public int Web_H
        {
            get
            {
                return m_webH;
            }
        }
        public int Web_W
        {
            get
            {
                return m_webW;
            }
        }

        /// <summary>
        /// Setting it only replaces the stored total; no sample's absAltitude changes.
        /// </summary>
        public double AbsAltDifference
        {
            get
            {
                return m_absAltDifference;
            }
            set
            {
                this.m_absAltDifference = value;
            }
        }
        /// <summary>
        /// Returns the internal array, so changes to it alter the colour bands of this record and
        /// of any record sharing the array.
        /// </summary>
        public double[] SpeedLimits
        {
            get
            {
                return m_speedLimits;
            }
        }
        /// <summary>
        /// Returns a fresh 21-element array in mph, for example 100 km/h becomes 62.14.
        /// </summary>
        public double[] SpeedLimitsInMiles
        {
            get
            {
                double[] temp = new double[21];
                for (int i = 0; i < m_speedLimits.Length; i++)
                {
                    temp[i] = m_speedLimits[i] * 0.6214;
                }
                return temp;
            }
        }

        /// <summary>
        /// Read-only alias of Name.
        /// </summary>
        public string RecordName
        {
            get
            {
                return m_recordName;
            }
        }

        public string AirportName
        {
            get { return m_airportName; }
            set { m_airportName = value; }
        }
        public string PilotName
        {
            get { return m_pilotName; }
            set { m_pilotName = value; }
        }
        public string Note
        {
            get { return m_note; }
            set { m_note = value; }
        }
        public DateTime RecordDateTime
        {
            get { return m_recordDateTime; }
            set { m_recordDateTime = value; }
        }
        public int LogVersion
        {
            get { return m_logVersion; }
            set { m_logVersion = value; }
        }

        public DeviceVersion.DEVICE DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }

        /// <summary>
        /// True for the sample that followed a marker frame, or one set by AddMarkerAt.
        /// </summary>
        public bool IsMarkedAt(int index)
        {
            return ((GPS_Sample)m_samples[index]).mark;
        }
        /// <summary>
        /// The logged-channel bits read from the parser header.
        /// </summary>
        public int LogParametres
        {
            get { return m_loggedParametres; }
        }
        /// <summary>
        /// The camera strings stay empty unless CameraCoordinates ran or a constructor was given
        /// values.
        /// </summary>
        public string CameraLongitude
        {
            get { return m_cameraLongitude; }
        }
        public string CameraLatitude
        {
            get { return m_cameraLatitude; }
        }
        public string CameraAltitude
        {
            get { return m_cameraAltitude; }
        }

        /// <summary>
        /// Only the flag is cleared; the marker's name and note remain on the sample. The KML
        /// changes only after a rebuild such as Refresh_KML_HTML.
        /// </summary>
        public void RemoveMarkerAt(int index)
        {
            ((GPS_Sample)m_samples[index]).mark = false;
        }
        public void AddMarkerAt(int index)
        {
            ((GPS_Sample)m_samples[index]).mark = true;
        }
        /// <summary>
        /// Reads the note stored on the sample at that index.
        /// </summary>
        public String GetMarkerNote(int markerIndex)
        {
            return ((GPS_Sample)m_samples[markerIndex]).note;
        }
        public void SetMarkerNote(int markerIndex, string n)
        {
            ((GPS_Sample)m_samples[markerIndex]).note = n;
        }
        public void SetMarkerName(int markerIndex, string n)
        {
            ((GPS_Sample)m_samples[markerIndex]).name = n;
        }
        /// <summary>
        /// The mean of all samples, hidden zeros included, converted for display with the same
        /// factor as GetSpeedAt.
        /// </summary>
        public double AverageSpeed
        {
            get 
            {
                if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.KILOMETERS_PER_HOUR)
                {
                    return (m_averageSpeed);
                }
                else if (ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR)
                {
                    return (m_averageSpeed) * 0.6214;
                }
                else
                {
                    return (m_averageSpeed);
                }
             
            }
        }
        /// <summary>
        /// Returns the parser's list by reference.
        /// </summary>
        public List<long> FialChecksum
        {
            get { return m_failChecksum; }
        }
        /// <summary>
        /// The settings string in "key:value;" form, either built while parsing or passed to a
        /// prebuilt-sample constructor.
        /// </summary>
        public string DeviceSettings
        {
            get { return m_deviceSettings; }
        }

    }
}
