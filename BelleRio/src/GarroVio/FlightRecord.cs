/*
 * Builds an in-memory flight log as a list of Sample objects and keeps the indices of its extreme
 * altitude, temperature and climb rate. A record comes from one of four sources: a stored sample
 * list, a CSV sample list, an FLT file read through Parser, or a raw byte block that ParseRecord
 * hands to ParseRecordBMP085 or ParseRecordFLA according to its three-byte signature. Each parser
 * turns digital pressure readings into altitude relative to a zero reference, derives a filtered
 * climb rate from consecutive altitudes and places named marker samples in time order. Afterwards
 * the list can be trimmed, split, re-zeroed or refiltered, and the getters convert stored metres
 * into the unit chosen in SettingsContainer. The parsers share the sample list, m_prevAltValue,
 * m_numberOfMarker and the start-trigger fields, and update them as they go.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BelleRio;
using BelleRio.Helpers;
using BelleRio.Localization;
using System.Collections;
using System.IO;
using static BelleRio.ConfigFile;

namespace GarroVio
{
    /// <summary>
    /// One flight. It holds the ordered sample list, header data such as pilot, place, device and
    /// firmware, and six indices that point at the extreme samples. The Serializable attribute lets
    /// the runtime serialize an instance field by field, so the sample list and the header fields
    /// below go with it.
    /// </summary>
    [Serializable]
    public class FlightRecord
    {
        /// <summary>
        /// Holds Sample objects, which the parsers keep in time order. Every accessor casts the
        /// elements back to Sample, so adding anything else makes those casts throw. The parsers
        /// replace this list, AddMarker inserts into it, and SetNewZero and SetNewEnd rebuild it in
        /// place.
        /// </summary>
        private System.Collections.ArrayList m_samples;                        // Lista de todas las muestras logueadas
        private string m_recordNote = string.Empty;
        private string m_recordName = string.Empty;
        private string m_pilotName = string.Empty;
        private string m_airportName = string.Empty;
        private string m_firmwareVersion = string.Empty;

        /// <summary>
        /// The raw parsers take this from a header byte divided by 10, so a byte of 5 gives 0.5 s.
        /// Every climb-rate calculation divides by it, and so does the F5J search window in
        /// ParseRecordFLA.
        /// </summary>
        private float m_sampleTimeInSec;                                // Tiempo en segundos entre cada muestra
        /// <summary>
        /// Most constructors and the trim methods set this to the time of the last sample rounded
        /// to 0.1 s, and Split rounds it to 0.01 s. The raw-log constructor uses the sample count
        /// times the sample time instead.
        /// </summary>
        private float m_totalTimeInSec;                                 // Tiempo total del registro en segundos
        /// <summary>
        /// Defaults to the moment of construction until a constructor or the RecordDateTime
        /// property replaces it.
        /// </summary>
        private DateTime m_recordDateTime = DateTime.Now;

        /// <summary>
        /// Read by IsFollowMarker and IsFollowOverflowMarker as well as by the raw parsers, so it
        /// must be set before ParseRecord runs. Only the byte-array constructor sets it.
        /// </summary>
        private byte[] m_rawRecord;                                     // Datos crudos leidos de la memoria

        /// <summary>
        /// Built from three header bytes, most significant first. For example, the bytes 0x01, 0x86
        /// and 0xA0 give 65536 + 34304 + 160 = 100000. This is also the starting value of the
        /// running sum that the body steps are subtracted from.
        /// </summary>
        private int m_zeroAltDigitalData;                               // Dato digital de la presion al lanzar registro
        /// <summary>
        /// ParseRecordBMP085 and ParseRecordFLA store the undivided digital value here, while
        /// ParseRecordB stores the CalculatePressureMPX result, which feeds its logarithmic
        /// altitude.
        /// </summary>
        private double m_zeroAltPressure;                               // Presión barométrica al lanzar registro (Pa)
        /// <summary>
        /// Holds the previous sample's altitude for the climb-rate derivative. It is 0 in a new
        /// instance and ParseRecordFLT resets it to 0, so the first parsed sample's rate is its
        /// altitude divided by the sample time.
        /// </summary>
        private double m_prevAltValue;                                  // Altitud anterior al procesar el parseo
        private double m_prevDiffValue;                                 // Variometro anterior al procesar el parseo
        /// <summary>
        /// These six indices point into m_samples and are exposed through the MaxAltIndex-style
        /// properties. Any method that removes or reorders samples has to rescan them, as
        /// SetNewZero, SetNewEnd and Split do, and RecalculateVario redoes the two rate indices.
        /// </summary>
        private int m_indexOfMinAltValue;                               // Índice de valor mínimo de altitud
        private int m_indexOfMaxAltValue;                               // Índice de valor máximo de altitud
        private int m_indexOfMinTempValue;                              // Índice de valor mínimo de temperatura
        private int m_indexOfMaxTempValue;                              // Índice de valor máximo de temperatura
        private int m_indexOfMinDiffValue;                              // Índice de valor mínimo de variometro
        private int m_indexOfMaxDiffValue;                              // Índice de valor máximo de variometro
        /// <summary>
        /// Incremented by AddMarker. ParseRecordFLT clears the whole list when the marker count
        /// plus two reaches the sample count. AddMarker uses the marker count plus one to put an
        /// F5J marker at index 1 in a record that holds almost nothing else.
        /// </summary>
        private int m_numberOfMarker;                                   // Número total de marcadores en el registro
        /// <summary>
        /// Altitude of the zero reference. The stored-samples constructor adds it to each relative
        /// altitude to rebuild absAltitude.
        /// </summary>
        private double m_zeroAltitude;                                  // Altitud al lanzar el registro
        /// <summary>
        /// Copied into each raw-parsed sample. A temperature tag updates it, so a reading holds
        /// until the next tag.
        /// </summary>
        private double m_actualTemperature;                             // Temperatura actual durante el procesado
        /// <summary>
        /// The parsing constructors call GetLocalizedText on this for the record name and for every
        /// marker name, so it must not be null there.
        /// </summary>
        private Localizator m_loc;                                      // Objeto para la localización del software
        /// <summary>
        /// Stored in metres. The F5J_Altitude property converts it to the display unit, and Split
        /// keeps it only in a part that contains an F5J-named sample.
        /// </summary>
        private double m_f5jAltitude;                                   // Altitud marcada como 4:00 en F5J

        /// <summary>
        /// For FLA blocks this is the header mask byte, and ParseRecordFLA tests it against
        /// c_boardVoltageLogMask and c_throttleLogMask to know which optional bytes follow each
        /// step. For FLT files it is the parser's logged-data word.
        /// </summary>
        private int m_loggedParameters;                                 // Máscara de bits de los parámetros registrados
        /// <summary>
        /// Decides, in the stored-samples constructor, whether sample times are kept or recomputed
        /// from the sample index.
        /// </summary>
        private BelleRio.DeviceVersion.DEVICE m_deviceType = BelleRio.DeviceVersion.DEVICE.NONE; // Tipo de equipo que generó los datos
        private int m_deviceVersion;                                    // Versión del firmware en el equipo (1/2/3/4).
        /// <summary>
        /// Seconds on the device clock at which a start or logging-start marker was read. AddMarker
        /// subtracts it so that marker times line up with the record's own clock.
        /// </summary>
        private double m_startTime;                                     // Tiempo inicial (en caso de que se haya habilitado Altitude trigger).
        /// <summary>
        /// Set by the RC and altitude trigger markers. Once it is set, ParseRecordFLT no longer
        /// builds the time-zero sample, and the StartTrigger property reports it.
        /// </summary>
        private bool m_startTrigger;                                    // Habilitación del stop/start por disparo sensado.

        /// <summary>
        /// Used only when m_isDownloaded is true, to publish parse progress through FullLengthParse
        /// and ActualLengthParse.
        /// </summary>
        private mainForm m_parent;                                      // Formulario que muestra el avance de la descarga
        private bool m_isDownloaded;                                    // Indica si el registro viene de una descarga
        private int m_logVersion;                                       // Versión del formato del registro
        /// <summary>
        /// The gap from the start marker to the next whole sample period. ParseRecordFLT restarts
        /// its clock at this value.
        /// </summary>
        private double m_offsetTime;                                    // Desfase de tiempo desde el disparo
        /// <summary>
        /// Semicolon-separated Key:value text. prepareDeviceSettingsString fills it for FLT files,
        /// and the other constructors take it from their caller or leave it empty.
        /// </summary>
        private string m_deviceSettings;                                // Configuración del equipo en texto
        private bool flagRestart;
        private long counter;

        /// <summary>
        /// Reference pressure that ParseRecordFLT and AddMarker pass to parser.ZeroAltitude for
        /// every relative altitude. It is taken from the file header and replaced by the current
        /// pressure at a MARKER_MOTOR_SWITCH_ON_RA marker, so later altitudes are measured from
        /// that point.
        /// </summary>
        private double m_zeroPressure = 0;                              // Presión de referencia para la altitud cero
        /// <summary>
        /// This filter and the two after it are created and used only by ParseRecordB.
        /// </summary>
        private Filter m_filterAltitude;                                // Filtro para alturas
        private Filter m_filterRate;                                    // Filtro para global
        private Filter m_filterRateA;                                   // Filtro 2 para global

        private enum COM_SETTINGS
        {
            None = 0x00,
            JETI_Model_Duplex_EX = 0x01,
            Multiplex_MSB = 0x02,
        }

        private enum TRIGGER_TYPE
        {
            Altitude_Trigger = 0x00,
            RC_Trigger = 0x01,
            Always_On = 0x02,
        }

        private enum MEASURE_TYPE
        {
            None = 0x00,
            Altitude = 0x01,
            Vario = 0x02,
            Temperature = 0x03,
            Voltage = 0x04,
            Throttle_In = 0x05,
            Max_Altitude = 0x06,
            F5J_Altitude = 0x07,
            Throttle_Out = 0x08,
            Global_Timer = 0x09,
            Pressure = 0x0A,
            Max_Altitude_Per_Flight = 0x0B,
        }

        /// <summary>
        /// The values are compared with parser.MarkerType in ParseRecordFLT's switch. A marker
        /// value that is not listed falls to the default branch, which adds nothing to the sample
        /// list.
        /// </summary>
        private enum MARKER_TYPE
        {
            MARKER_RC = 0x00,
            MARKER_MOTOR_SWITCH_ON = 0x01,
            MARKER_MOTOR_SWITCH_OFF = 0x02,
            MARKER_MOTOR_READY = 0x03,
            MARKER_ALTITUDE_SWITCH = 0x04,
            MARKER_TIME_SWITCH = 0x05,
            MARKER_F5J_ALTITUDE = 0x06,
            MARKER_MOTOR_ON = 0x07,
            MARKER_MOTOR_OFF = 0x08,
            MARKER_ALT_TRIGGER = 0x09,
            MARKER_COMPETITION_RESTART = 0x0A,
            MARKER_EMERGENCY_MOTOR_ON = 0x0B,
            MARKER_MOTOR_SWITCH_OFF10 = 0x0C,
            MARKER_FIRST_SAMPLE = 0x0D,
            MARKER_TRACKING_EN = 0x0E,
            MARKER_TRACKING_DIS = 0x0F,
            MARKER_THROTTLE_REARMED = 0x10,
            MARKER_F3K_START = 0x11,
            MARKER_ALTITUDE_SWITCH_ON = 0x12,
            MARKER_TOW_HOOK_HOOKED = 0x13,
            MARKER_TOW_HOOK_UNHOOKED = 0x14,
            MARKER_ENERGY_LIMIT_SWITCH = 0x15,
            MARKER_COMPETITION_RESTART_BY_BUTTON = 0x16,
            MARKER_MOTOR_SWITCH_ON_RA = 0x17,                           // Marker for actuator mode - switched on during launch on ground
            MARKER_MOTOR_SWITCH_OFF_LIMIT = 0x18,                       // Marker for altitude limit switch - switched off
            MARKER_MOTOR_SWITCH_ON_LIMIT = 0x19,                        // Marker for altitude limit switch - switched on
        }
        

        /// <summary>
        /// Bits of the device's competition options word. prepareDeviceSettingsString tests the
        /// same bit values to write each competition flag as 1 or 0.
        /// </summary>
        public const short C_MASK_COMPET_NONE = 0x0000;
        public const short C_MASK_COMPET_ALTITUDE_SWITCH = 0x0001;
        public const short C_MASK_COMPET_TIME_SWITCH = 0x0002;
        public const short C_MASK_COMPET_EMERGENCY_MOTOR_ON = 0x0004;
        public const short C_MASK_COMPET_RESTART_EN = 0x008;
        public const short C_MASK_COMPET_F5J_LIKE = 0x0010;
        public const short C_MASK_COMPET_ANTI_ZOOM = 0x0020;
        public const short C_MASK_COMPET_F3K_MODE = 0x0040;
        public const short C_MASK_COMPET_THROTTLE_START = 0x0080;
        public const short C_MASK_COMPET_ALTITUDE_START = 0x0100;
        public const short C_MASK_COMPET_THROTTLE_SWITCH = 0x0200;
        public const short C_MASK_COMPET_F3X_TOWHOOK = 0x0400;

        /// <summary>
        /// Bits of the logging options word, tested in the same way for the AltitudeTrigger,
        /// RCTrigger and AlwaysOn settings entries.
        /// </summary>
        public const short C_MASK_ALTITUDE_TRIGGER = 0x0001;
        public const short C_MASK_RC_TRIGGER = 0x0002;
        public const short C_MASK_ALWAYS_ON = 0x0004;

        /// <summary>
        /// Bits of the logged-parameters word: altitude, sensor temperature, throttle in, board
        /// voltage and throttle out.
        /// </summary>
        public const Int32 C_MASK_LOG_ALTITUDE = 0x0001;
        public const Int32 C_MASK_LOG_SENSOR_TEMP = 0x0002;
        public const Int32 C_MASK_LOG_IN_THROTTLE = 0x0004;
        public const Int32 C_MASK_LOG_ALTIS_VIN = 0x0008;
        public const Int32 C_MASK_LOG_OUT_THROTTLE = 0x0010;

        /// <summary>
        /// Screen selectors given as plain numbers from 0 to 3, not as independent bits.
        /// </summary>
        public const int C_MASK_SCREEN_F5J = 0x00;
        public const int C_MASK_SCREEN_MEAS = 0x01;
        public const int C_MASK_SCREEN_MEAS_BIG = 0x02;
        public const int C_MASK_SCREEN_F5J_QR = 0x03;

        /// <summary>
        /// Values from 0 to 0x0B for what a measurement-screen slot shows.
        /// C_MASK_MS_SHOW_MAXIMUM_CONSTANT equals the highest listed value.
        /// </summary>
        public const int C_MASK_MS_SHOW_NONE = 0x00;
        public const int C_MASK_MS_SHOW_ALTITUDE = 0x01;
        public const int C_MASK_MS_SHOW_VARIO = 0x02;
        public const int C_MASK_MS_SHOW_SENS_TEMP = 0x03;
        public const int C_MASK_MS_SHOW_V_IN = 0x04;
        public const int C_MASK_MS_SHOW_THROTTLE_IN = 0x05;
        public const int C_MASK_MS_SHOW_MAX_ALT = 0x06;
        public const int C_MASK_MS_SHOW_F5J_ALT = 0x07;
        public const int C_MASK_MS_SHOW_THROTTLE_OUT = 0x08;
        public const int C_MASK_MS_SHOW_GLOBAL_TIMER = 0x09;
        public const int C_MASK_MS_SHOW_PRESSURE = 0x0A;
        public const int C_MASK_MS_SHOW_MAX_ALT_PER_FLIGHT = 0x0B;
        public const int C_MASK_MS_SHOW_MAXIMUM_CONSTANT = 0x0B;

        private const int C_MASK_COM_A_NONE = 0x00;
        private const int C_MASK_COM_A_JETI = 0x01;
        private const int C_MASK_COM_A_MULTIPLEX = 0x02;
        private const int C_MASK_COM_A_LIVE_OUTPUT = 0x03;
        private const int C_MASK_COM_A_GRAUPNER = 0x04;
        private const int C_MASK_COM_A_FUTABA = 0x05;
        private const int C_MASK_COM_A_FRSKY = 0x06;
        private const int C_MASK_COM_A_KEYBOARD = 0x08;
        private const int C_MASK_COM_B_NONE = 0x00;
        private const int C_MASK_COM_B_LIVE_OUTPUT = 0x01;
        private const int C_MASK_COM_B_FUTABA = 0x05;
        private const int C_MASK_COM_B_FRSKY = 0x06;
        private const int C_MASK_COM_B_DEVICE_TERMINAL = 0x08;

        /// <summary>
        /// Bits of the logged-parameters byte in the FLA header. ParseRecordFLA reads one voltage
        /// byte per record when bit 0x02 is set and one throttle byte when bit 0x04 is set. The
        /// temperature bit adds no per-record byte, because temperature arrives through its own
        /// tags.
        /// </summary>
        public const byte c_temperatureLogMask = 0x01;
        public const byte c_boardVoltageLogMask = 0x02;
        public const byte c_throttleLogMask = 0x04;

        /// <summary>
        /// Bit layout of the newer logged-data word. The bits up to 0x0010 match C_MASK_LOG, and
        /// 0x0020 to 0x0100 add the power-sensor voltage, current, power and energy channels.
        /// </summary>
        public const int C_MASK_V4LOG_ALTITUDE = 0x0001;
        public const int C_MASK_V4LOG_SENSOR_TEMP = 0x0002;
        public const int C_MASK_V4LOG_IN_THROTTLE = 0x0004;
        public const int C_MASK_V4LOG_ALTIS_VIN = 0x0008;
        public const int C_MASK_V4LOG_OUT_THROTTLE = 0x0010;
        public const int C_MASK_V4LOG_PWS_VOLTAGE = 0x0020;
        public const int C_MASK_V4LOG_PWS_CURRENT = 0x0040;
        public const int C_MASK_V4LOG_PWS_POWER = 0x0080;
        public const int C_MASK_V4LOG_PWS_ENERGY = 0x0100;

        /// <summary>
        /// Constructor used to reconstruct a log file
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="sampleTime"></param>
        /// <param name="totalTime"></param>
        /// <param name="name"></param>
        /// <param name="note"></param>
        /// <param name="pilot"></param>
        /// <param name="airport"></param>
        /// <param name="recordDateTime"></param>
        /// <param name="f5jAltitude"></param>
        /// <param name="parametersToLog"></param>
        /// <param name="deviceSettings"></param>
        /// <param name="deviceVersion"></param>
        /// <param name="fw_version"></param>
        /// <param name="zeroAltitude"></param>
        /// <param name="deviceType"></param>
        public FlightRecord(System.Collections.ArrayList samples, float sampleTime, float totalTime, string name, string note, string pilot, string airport, DateTime recordDateTime, double f5jAltitude, int parametersToLog, string deviceSettings, int deviceVersion, string fw_version, double zeroAltitude, BelleRio.DeviceVersion.DEVICE deviceType)
        {
            // The caller's list is kept by reference, not copied, so altitude, absAltitude and,
            // for most device types, time are rewritten in the caller's own Sample objects.
            m_deviceVersion = deviceVersion;
            m_deviceType = deviceType;
            m_firmwareVersion = fw_version;
            m_samples = samples;
            m_sampleTimeInSec = sampleTime;
            m_zeroAltitude = zeroAltitude;
            m_recordName = name;
            this.Note = note;
            this.PilotName = pilot;
            this.AirportName = airport;
            this.RecordDateTime = recordDateTime;
            m_f5jAltitude = f5jAltitude;
            m_loggedParameters = parametersToLog;

            // ALTIS_V4, ALTIS_MICRO and ALTIS_NANO keep their stored per-sample times. Every other
            // device type gets evenly spaced times, so with 0.2 s samples, index 5 becomes 1.0 s.
            if (m_deviceType != BelleRio.DeviceVersion.DEVICE.ALTIS_V4 && m_deviceType != BelleRio.DeviceVersion.DEVICE.ALTIS_MICRO && m_deviceType != BelleRio.DeviceVersion.DEVICE.ALTIS_NANO)
            {
                for (int i = 0; i < m_samples.Count; i++)
                {
                    ((Sample)m_samples[i]).time = i * m_sampleTimeInSec;
                }
            }
            // Takes the time of the last sample, rounded to one decimal. An empty list makes the
            // index -1, and ArrayList then throws ArgumentOutOfRangeException.
            m_totalTimeInSec = (float)(System.Math.Round(((Sample)m_samples[m_samples.Count - 1]).time, 1));

            // These locals are seeded from sample 0 inside the loop rather than from 0, so
            // negative rates and altitudes below the zero reference are found as well as positive
            // ones.
            double min_diff = 0, max_diff = 0;
            double min_alt = 0, max_alt = 0;
            double min_temp = 0, max_temp = 0;

            m_deviceSettings = deviceSettings;
            // absAltitude is rebuilt as the relative altitude plus m_zeroAltitude, so 35.0 m above
            // a 420.0 m zero gives 455.0 m.
            for (int i = 0; i < samples.Count; i++)
            {
                ((Sample)samples[i]).absAltitude = ((Sample)samples[i]).altitude + m_zeroAltitude;

                // Sample 0 seeds all six extremes and sets all six indices to 0. Later samples
                // replace an extreme only when they are strictly beyond it, so a tie keeps the
                // earliest index.
                if (i == 0)
                {
                    min_diff = max_diff = ((Sample)samples[i]).diff;
                    min_alt = max_alt = ((Sample)samples[i]).altitude;
                    min_temp = max_temp = ((Sample)samples[i]).temperature;

                    this.m_indexOfMaxAltValue = this.m_indexOfMaxDiffValue = this.m_indexOfMaxTempValue = this.m_indexOfMinAltValue = this.m_indexOfMinDiffValue = this.m_indexOfMinTempValue = 0;

                }
                else
                {
                    if (((Sample)samples[i]).diff < min_diff)
                    {
                        min_diff = ((Sample)samples[i]).diff;
                        this.m_indexOfMinDiffValue = i;
                    }

                    if (((Sample)samples[i]).diff > max_diff)
                    {
                        max_diff = ((Sample)samples[i]).diff;
                        this.m_indexOfMaxDiffValue = i;
                    }

                    if (((Sample)samples[i]).temperature < min_temp)
                    {
                        min_temp = ((Sample)samples[i]).temperature;
                        this.m_indexOfMinTempValue = i;
                    }

                    if (((Sample)samples[i]).temperature > max_temp)
                    {
                        max_temp = ((Sample)samples[i]).temperature;
                        this.m_indexOfMaxTempValue = i;
                    }

                    if (((Sample)samples[i]).altitude < min_alt)
                    {
                        min_alt = ((Sample)samples[i]).altitude;
                        this.m_indexOfMinAltValue = i;
                    }

                    if (((Sample)samples[i]).altitude > max_alt)
                    {
                        max_alt = ((Sample)samples[i]).altitude;
                        this.m_indexOfMaxAltValue = i;
                    }
                }
            }
        }

        public FlightRecord()
        {
            // Starts with an empty list so that Split can fill a new record sample by sample. The
            // other fields keep their defaults, including a sample time of 0, until the caller
            // sets them.
            this.m_samples = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Constructor usado para reconstruir un archivo FLT
        /// </summary>
        /// <param name="pathOfFile">Ruta del archivo de entrada</param>
        /// <param name="recordIndex">Indice en el log leido</param>
        public FlightRecord(string pathOfFile, int recordIndex, int altitudeFilterValue, int varioFilterValue, Localizator loc, int deviceVersion, string fw_version,
            mainForm parent, bool isDownloaded, BelleRio.DeviceVersion.DEVICE deviceType)
        {
            // m_parent is stored even when isDownloaded is false, but ParseRecordFLT touches it
            // only for downloads.
            m_parent = parent;

            string fileName = System.IO.Path.GetFileNameWithoutExtension(pathOfFile);
            
            this.m_loc = loc;
            this.m_isDownloaded = isDownloaded;
            m_deviceVersion = deviceVersion;
            m_deviceType = deviceType;

            // A file name of exactly FLT plus five characters is numbered from those characters,
            // so FLT00012 becomes Flight #12, and Convert.ToInt32 throws FormatException if they
            // are not digits. Any other name is appended unchanged after the localized word.
            if (fileName.StartsWith("FLT") & fileName.Length == 8)
                m_recordName = m_loc.GetLocalizedText("Flight",true) + " #" + Convert.ToInt32(fileName.Substring(3)).ToString();
            else
                m_recordName = m_loc.GetLocalizedText("Flight", true) + " " + fileName;

            m_firmwareVersion = fw_version;

            try
            {
                // ParseRecordFLT fills the samples and the device settings, and it overwrites
                // m_deviceType and m_firmwareVersion set above with the values found in the file.
                ParseRecordFLT(pathOfFile, altitudeFilterValue, varioFilterValue);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            // ParseRecordFLT may empty the list when it holds too few samples beyond its markers,
            // so the total time is taken only when a sample exists. Otherwise it stays 0.
            if (m_samples.Count != 0)
                m_totalTimeInSec = (float)(System.Math.Round(((Sample)m_samples[m_samples.Count - 1]).time, 1));
        }

        /// <summary>
        /// Constructor para procesar la data de un .log
        /// </summary>
        /// <param name="recordIndex">Indice en el log leido</param>
        public FlightRecord(byte[] rawRecord, int recordIndex, int altitudeFilterValue, int varioFilterValue, Localizator loc, string deviceSettings)
        {
            // The block must start with one of the two signatures that ParseRecord checks. Records
            // made here are tagged as device version 3, ALTIS_V3, whatever the block holds.
            m_rawRecord = rawRecord;
            m_deviceVersion = 3;
            m_deviceType = BelleRio.DeviceVersion.DEVICE.ALTIS_V3;
            m_loc = loc;
            // recordIndex is zero-based, so index 0 is shown as #1.
            m_recordName = m_loc.GetLocalizedText("Flight",true) + " #" + (recordIndex + 1).ToString();
            m_firmwareVersion = "unnammed";
            ParseRecord(altitudeFilterValue, varioFilterValue);
            // Times are laid out after parsing, at the index times the header sample time. Marker
            // samples count as samples and take a time slot, while temperature and F5J tags add no
            // sample.
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                ((Sample)m_samples[i]).time = i * m_sampleTimeInSec;
            }
            // Uses the sample count rather than the last time, so 10 samples at 0.5 s give 5.0 s
            // even though the last sample sits at 4.5 s.
            m_totalTimeInSec = m_samples.Count * m_sampleTimeInSec;
            this.m_deviceSettings = deviceSettings;
        }

        /// <summary>
        /// Builds a record from CSV samples. Altitudes are converted to metres in place, and diff
        /// becomes the climb rate in metres per second, 0 for the first sample.
        /// </summary>
        public FlightRecord(System.Collections.ArrayList samples, double sampleTime, string units)
        {
            // Carries the previous converted altitude, so each rate uses metres on both sides of
            // the subtraction.
            double prevAltitude = 0;

            m_pilotName = string.Empty;
            m_recordDateTime = DateTime.Now;
            m_sampleTimeInSec = (float)sampleTime;
            m_recordName = "Flight_CSV #1";
            m_samples = samples;

            // The extremes start at 0, not at the first sample. A maximum index therefore moves
            // only for a positive value and a minimum index only for a negative one, so with all
            // altitudes positive the minimum altitude index stays at its default of 0.
            double minDiff = 0, maxDiff = 0, maxAlt = 0, minAlt = 0;
            
            m_deviceSettings = string.Empty;
            foreach (Sample s in m_samples)
            {
                // Any unit text other than ft or yd is treated as metres and left unchanged. 100
                // ft becomes 30.48 m and 100 yd becomes 91.44 m, and the conversion is written
                // back into the caller's Sample objects.
                if (units == "ft")
                    s.altitude *= 0.3048;

                else if (units == "yd")
                    s.altitude *= 0.9144;

                // With a 1 s sample time, altitudes of 10 m then 12 m give the second sample a
                // rate of 2 m/s. The first sample's rate is forced to 0 instead of being measured
                // from 0 m.
                s.diff = m_samples.IndexOf(s) == 0 ? 0 : (s.altitude - prevAltitude) / m_sampleTimeInSec;
                prevAltitude = s.altitude;

                if (s.altitude > maxAlt)
                {
                    m_indexOfMaxAltValue = m_samples.IndexOf(s);
                    maxAlt = s.altitude;
                }
                if (s.altitude < minAlt)
                {
                    m_indexOfMinAltValue = m_samples.IndexOf(s);
                    minAlt = s.altitude;
                }
                if (s.diff > maxDiff)
                {
                    m_indexOfMaxDiffValue = m_samples.IndexOf(s);
                    maxDiff = s.diff;
                }
                if (s.diff < minDiff)
                {
                    m_indexOfMinDiffValue = m_samples.IndexOf(s);
                    minDiff = s.diff;
                }
            }

            // Times are not computed here, so the total comes from the last sample's time exactly
            // as the CSV data supplied it, without rounding. An empty list throws here.
            m_totalTimeInSec = (float)((Sample)m_samples[m_samples.Count - 1]).time;
        }

        /// <summary>
        /// Linear scaling of a raw reading: 8192 gives (0.5 + 0.095) / 0.009, about 66.11.
        /// ParseRecordB takes the logarithm of a ratio of two results, so only their ratio affects
        /// its altitudes.
        /// </summary>
        private double CalculatePressureMPX(int digitalData)
        {
            return (((double)digitalData / 16384.0) + 0.095) / 0.009;
        }

        /// <summary>
        /// Works in integer arithmetic until the return. The product is divided by 32 with
        /// truncation before 25000 is added, so 33 gives 3300 / 32 = 103 and a result of 25103.
        /// </summary>
        private double CalculatePressureINT(int digitalData)
        {
            return ((digitalData * 100) / 32) + (2500 * 10);
        }

        /// <summary>
        /// Procesa los datos crudos del registro con el sensor BMP085 (Altis Input)
        /// </summary>
        private void ParseRecordBMP085(int altitudeFilterValue, int varioFilterValue)
        {
            // Replaces any existing list. All samples come from m_rawRecord, which ParseRecord has
            // already identified by its signature.
            m_samples = new System.Collections.ArrayList();
            Sample newSample;
            int prevDigitalValue = 0;
            short altDiff = 0;
            
            double minDiff = 0, maxDiff = 0;
            double minAlt = 0, maxAlt = 0;
            // The temperature extremes start at the widest bounds, so the first sample sets them.
            // The altitude and rate extremes start at 0, so they move only for values beyond 0.
            double minTemp = double.MaxValue, maxTemp = double.MinValue;
            double value = 0;
            double altitudeOffset = 0;
           
            // Header layout: byte 3 is the sample time in tenths of a second, bytes 4 to 6 the
            // starting digital value high byte first, and byte 7 the starting temperature. The
            // body begins at byte 8, where each plain byte is a signed step subtracted from the
            // running value and three-byte tags mark events.
            m_sampleTimeInSec = m_rawRecord[3] / 10f;
            m_zeroAltDigitalData = (m_rawRecord[4] << 16) + (m_rawRecord[5] << 8) + m_rawRecord[6];
            // The zero altitude comes from the same polynomial as every sample, so subtracting it
            // makes a reading equal to the starting value come out at 0 m.
            m_zeroAltitude = CalculateAltitude5thOrderPolynomial(m_zeroAltDigitalData);
            m_actualTemperature = m_rawRecord[7];
            m_zeroAltPressure = m_zeroAltDigitalData;
            prevDigitalValue = m_zeroAltDigitalData;

            // Filtro para Teoria-Practica
            Filter myFilter = new Filter(varioFilterValue, 1);

            // Sample 0 is the launch reference, with altitude 0, rate 0 and the header
            // temperature. It is not counted in the extremes, so the altitude and rate extremes
            // still start from 0.
            newSample = new Sample();
            newSample.mark = false;
            newSample.altitude = 0;
            newSample.diff = 0;
            newSample.temperature = m_actualTemperature;
            m_samples.Add(newSample);

            // i moves one byte per pass. The marker branches add the tag length and any extra
            // payload bytes to it, so the loop's own increment steps past the last byte they used.
            for (int i = 8; i < this.m_rawRecord.Length; i++)
            {
                string word;
                // Se analiza si viene un marcador y si le sigue un overflow
                bool isFollowFromMarker = IsFollowMarker(i);
                // An overflow tag can sit directly after another tag, at i + 3. In that case the
                // first marker's step is read as 16 bits instead of 8.
                bool isFollowFromOverflowMarker = isFollowFromMarker && IsFollowOverflowMarker(i + 3);

                // Finalizar parseado si el registro termina con un marcador de temperatura incompleto
                if ((i + 1 == m_rawRecord.Length && m_rawRecord[i] == 0x54) || // T
                    (i + 2 == m_rawRecord.Length && m_rawRecord[i] == 0x54 && m_rawRecord[i + 1] == 0x4D) || // TM
                    (i + 3 == m_rawRecord.Length && m_rawRecord[i] == 0x54 && m_rawRecord[i + 1] == 0x4D && m_rawRecord[i + 1] == 0x50)) // TMP
                {
                    break;
                }

                // Si viene un marcador de alguna actividad (marker) se procesa
                if (isFollowFromMarker)
                {
                    // The three tag bytes are read as characters so that the switch can match them
                    // as text. After i += 3, i points at the payload.
                    word = "" + (char)m_rawRecord[i] + (char)m_rawRecord[i + 1] + (char)m_rawRecord[i + 2];
                    i += 3;
                    newSample = new Sample();

                    switch (word)
                    {
                        // The RC marker number is the count of samples already in the list, not a
                        // count of RC markers, so the first RC marker after ten samples is
                        // labelled #10.
                        case "RMR": newSample.name = m_loc.GetLocalizedText("RC Marker", true) + " #" + (m_samples.Count).ToString(); break;
                        case "MS0": newSample.name = m_loc.GetLocalizedText("Motor Off", true); break;
                        case "MS1": newSample.name = m_loc.GetLocalizedText("Motor On", true); break;
                        case "MST": newSample.name = m_loc.GetLocalizedText("Motor timeout Off", true); break;
                        case "MRM": newSample.name = m_loc.GetLocalizedText("Motor enabled", true); break;
                        case "ATM": newSample.name = m_loc.GetLocalizedText("Altitude trigger", true); break;                       
                        case "SAM": newSample.name = m_loc.GetLocalizedText("Motor Off + 10s", true); break;
                        case "FSM": newSample.name = m_loc.GetLocalizedText("F5J Start", true); break;
                        case "HSM": newSample.name = m_loc.GetLocalizedText("Altitude switch", true); break;
                        case "MON": newSample.name = m_loc.GetLocalizedText("Motor On", true); break;
                        case "MOF": newSample.name = m_loc.GetLocalizedText("Motor Off", true); break;
                        // A temperature tag only updates m_actualTemperature from the next signed
                        // byte and adds no sample. continue lets the loop increment step over that
                        // byte.
                        case "TMP": if (i < this.m_rawRecord.Length) m_actualTemperature = (sbyte)m_rawRecord[i]; continue;

                        // Marcador de altitud F5J
                        case "F5J":
                            // The payload is two bytes, high first, in hundredths of a metre, so
                            // 0x27 followed by 0x10 is 10000, which is 100.0 m. The i++ here
                            // together with the loop increment consumes both bytes.
                            if (i + 1 < this.m_rawRecord.Length)
                            {
                                byte alt1 = m_rawRecord[i];
                                byte alt2 = m_rawRecord[i + 1];
                                i++;
                                double maxAltF5J = double.MinValue;
                                bool isMotorOn = false;
                                int indexOfF5J = 0;

                                // Calcula la altitud F5J
                                m_f5jAltitude = ((double)((alt1 << 8) + alt2) / 100);

                                // Marca en el grafico la primera muestra registrada con motor en On
                                for (int j = 0; j < this.m_samples.Count; j++)
                                {
                                    // Scans from sample 0 and stops at the first sample met while
                                    // a motor-on name has been seen without a later Motor Off +
                                    // 10s name. Any rounded altitude beats double.MinValue, so
                                    // that first sample wins and is relabelled with the F5J
                                    // altitude. If no sample qualifies, sample 0 gets the label.
                                    if (((Sample)m_samples[j]).name == m_loc.GetLocalizedText("Motor On",false))
                                        isMotorOn = true;

                                    if (((Sample)m_samples[j]).name == m_loc.GetLocalizedText("Motor Off + 10s", true))
                                        isMotorOn = false;

                                    if (System.Math.Round(((Sample)m_samples[j]).altitude, 1) > maxAltF5J &&
                                        isMotorOn)
                                    {
                                        maxAltF5J = System.Math.Round(((Sample)m_samples[j]).altitude, 1);
                                        indexOfF5J = j;
                                        break;
                                    }
                                }

                                ((Sample)m_samples[indexOfF5J]).mark = true;
                                ((Sample)m_samples[indexOfF5J]).name = m_loc.GetLocalizedText("F5J alt.", true) + " " + m_f5jAltitude.ToString("#0.0") + " m";
                            }
                            continue;
                    }

                    // Se asignan los valores si no se encontro un marcador como OVF
                    if (word != "OVF")
                        newSample.mark = true;

                    // Cuando viene un Overflow en el registro, se asigna como short por la magnitud
                    if (isFollowFromOverflowMarker)
                    {   
                        // Steps over the following overflow tag, then reads the step as a signed
                        // 16-bit value, high byte first. 0x01 0x2C is 300 and 0xFF 0x38 is -200.
                        // The i++ and the loop increment together pass both bytes.
                        i += 3;
                        if ((i + 1) < this.m_rawRecord.Length)
                        {
                            altDiff = (short)((m_rawRecord[i] << 8) + m_rawRecord[i + 1]);
                            i++;
                        }
                    }
                    
                    // Decodificar el valor de ovf
                    else if (word == "OVF")
                    {
                        if ((i + 1) < this.m_rawRecord.Length)
                        {
                            altDiff = (short)((m_rawRecord[i] << 8) + m_rawRecord[i + 1]);
                            i++;
                        }
                    }
                    
                    // Valor normal (no marcador o overflow)
                    else if (i < this.m_rawRecord.Length)
                    {
                        // A marker without an overflow carries a normal signed 8-bit step. 0xFB is
                        // -5, which raises the running value by 5.
                        altDiff = (sbyte)m_rawRecord[i];
                    }

                    // Se omite el ultimo valor del registro
                    if (i == (this.m_rawRecord.Length - 1) && altDiff != 0)
                        altDiff = 0;
                    
                    // The step is subtracted from the running value, which is itself updated only
                    // at the end of this branch. A running value of 100000 with a step of -5 gives
                    // 100005.
                    value = prevDigitalValue - altDiff;
                    
                    newSample.pressure = value;

                    // Calcular la altitud en metros
                    newSample.altitude = CalculateAltitude5thOrderPolynomial((float)value) - m_zeroAltitude + altitudeOffset;

                    // Calcular la variometria a partir de la muestra anterior
                    double alt = (newSample.altitude - m_prevAltValue) / SampleTimeInSec;  // Derivada basica de altitud
                    // One Filter instance serves the whole record and is fed in sample order,
                    // marker and plain samples alike, so dropping or reordering a call changes the
                    // smoothed rate of every later sample.
                    alt = myFilter.filterIIR(alt);                                          // Filtro para que la derivada sea menos volatil.
                    newSample.diff = alt;                                                   // Se asigna como la muestra final actual

                    newSample.temperature = m_actualTemperature;

                    // Agregar la muestra en la coleccion
                    m_samples.Add(newSample);

                    // Guardar el indice de la muestra de mayor o menor altitud para marcarla en el grafico
                    if (newSample.altitude > maxAlt)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(newSample);
                        maxAlt = newSample.altitude;
                    }

                    if (newSample.altitude < minAlt)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(newSample);
                        minAlt = newSample.altitude;
                    }

                    // Guardar el indice a la muestra de mayor o menor temperatura para el grafico
                    if (newSample.temperature > maxTemp)
                    {
                        m_indexOfMaxTempValue = m_samples.IndexOf(newSample);
                        maxTemp = newSample.temperature;
                    }

                    if (newSample.temperature < minTemp)
                    {
                        m_indexOfMinTempValue = m_samples.IndexOf(newSample);
                        minTemp = newSample.temperature;
                    }

                    // Guardar el variometro mayor y menor
                    if (newSample.diff > maxDiff)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(newSample);
                        maxDiff = newSample.diff;
                    }

                    if (newSample.diff < minDiff)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(newSample);
                        minDiff = newSample.diff;
                    }

                    m_prevAltValue = newSample.altitude;
                    m_prevDiffValue = newSample.diff;
                    // The running value moves only after the sample is built, so for the next byte
                    // it again equals the value just stored in pressure.
                    prevDigitalValue -= altDiff;

                }
                else
                {
                    // Si no viene un marcador este es el caso mayoritario
                    newSample = new Sample();
                    newSample.mark = false;
                    
                    // Valor normal (no marcador o overflow)
                    if (i < this.m_rawRecord.Length)
                    {
                        // Plain steps are one signed byte, from -128 to 127 digital units per
                        // sample. Only the overflow tags carry a wider 16-bit step.
                        altDiff = (sbyte)m_rawRecord[i];
                    }

                    // Se omite el ultimo valor del registro
                    if (i == (this.m_rawRecord.Length - 1) && altDiff != 0)
                        altDiff = 0;

                    value = prevDigitalValue - altDiff;
                    newSample.pressure = value;

                    // Calcular la altitud en metros
                    float alt_m = CalculateAltitude5thOrderPolynomial((float)value);
                    // The altitude is relative to the launch reading, so a value equal to
                    // m_zeroAltDigitalData gives 0 m before altitudeOffset is added.
                    newSample.altitude = alt_m - m_zeroAltitude + altitudeOffset;

                    // Calcular la variometria a partir de la muestra anterior
                    double alt = (newSample.altitude - m_prevAltValue)/SampleTimeInSec; // Derivada basica de altitud
                    alt = myFilter.filterIIR(alt);                                      // Filtro para que la derivada sea menos volatil.
                    newSample.diff = alt;                                               // Se asigna como la muestra final actual

                    newSample.temperature = m_actualTemperature;

                    // Agregar la muestra en la coleccion
                    m_samples.Add(newSample);

                    // Guardar el indice de la muestra de mayor o menor altitud para marcarla en el grafico
                    if (newSample.altitude > maxAlt)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(newSample);
                        maxAlt = newSample.altitude;
                    }
                    
                    if (newSample.altitude < minAlt)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(newSample);
                        minAlt = newSample.altitude;
                    }

                    // Guardar el indice a la muestra de mayor o menor temperatura para el grafico
                    if (newSample.temperature > maxTemp)
                    {
                        m_indexOfMaxTempValue = m_samples.IndexOf(newSample);
                        maxTemp = newSample.temperature;
                    }

                    if (newSample.temperature < minTemp)
                    {
                        m_indexOfMinTempValue = m_samples.IndexOf(newSample);
                        minTemp = newSample.temperature;
                    }

                    // Guardar el variometro mayor y menor
                    if (newSample.diff > maxDiff)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(newSample);
                        maxDiff = newSample.diff;
                    }

                    if (newSample.diff < minDiff)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(newSample);
                        minDiff = newSample.diff;
                    }

                    m_prevAltValue = newSample.altitude;
                    m_prevDiffValue = newSample.diff;
                    prevDigitalValue -= altDiff;
                }
            }
        }


        /// <summary>
        /// Guarda en las estructuras de variables apropiadas los datos contenidos
        /// en el registro crudo leido (m_rawData)
        /// </summary>
        private void ParseRecord(int AltitudeFilterValue, int VarioFilterValue)
        {
            // BMP085 type of log
            if (this.m_rawRecord[0] == 0x46 && m_rawRecord[1] == 0x4C &&
                m_rawRecord[2] == 0x54)
            {
                // The layout is chosen by the first three bytes. The two signatures share their
                // first two bytes and differ in the third. A block matching neither signature runs
                // neither parser, so m_samples is not created.
                ParseRecordBMP085(AltitudeFilterValue,VarioFilterValue);
            }

            // Integrated sensor type A
            if (this.m_rawRecord[0] == 0x46 && m_rawRecord[1] == 0x4C &&
                m_rawRecord[2] == 0x41)
            {
                ParseRecordFLA(AltitudeFilterValue, VarioFilterValue);                 
            }
        }

        private bool IsFollowMarker(int i)
        {
            // A tag needs three bytes, so any position closer than three bytes to the end never
            // matches. The overflow and temperature tags are included here, so callers still have
            // to tell them apart by the decoded word.
            if (i + 2 < this.m_rawRecord.Length)
            {
                // RC Marker
                if (this.m_rawRecord[i] == 0x52 && m_rawRecord[i + 1] == 0x4D &&
                    this.m_rawRecord[i + 2] == 0x52) { return true; }

                // Motor Off
                if (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x53 &&
                    this.m_rawRecord[i + 2] == 0x30) { return true; }

                // Motor On
                if (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x53 &&
                    this.m_rawRecord[i + 2] == 0x31) { return true; }

                // Motor timeout Off
                if (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x53 &&
                    this.m_rawRecord[i + 2] == 0x54) { return true; }

                // Motor Ready
                if (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x52 &&
                    this.m_rawRecord[i + 2] == 0x4D) { return true; }

                // Altitude Switch Marker
                if (this.m_rawRecord[i] == 0x41 && m_rawRecord[i + 1] == 0x54 &&
                    this.m_rawRecord[i + 2] == 0x4D) { return true; }

                // Time Switch Marker
                if (this.m_rawRecord[i] == 0x53 && m_rawRecord[i + 1] == 0x41 &&
                    this.m_rawRecord[i + 2] == 0x4d) { return true; }

                 // Altitude Trigger (Triple Mode)
                if (this.m_rawRecord[i] == 0x46 && m_rawRecord[i + 1] == 0x53 &&
                    this.m_rawRecord[i + 2] == 0x4D) { return true; }

                 // Altitude Switch Marker (Triple Mode)
                if (this.m_rawRecord[i] == 0x48 && m_rawRecord[i + 1] == 0x53 &&
                    this.m_rawRecord[i + 2] == 0x4D) { return true; }

                 // RC Motor On (Triple Mode)
                if (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x4F &&
                    this.m_rawRecord[i + 2] == 0x4E) { return true; }

                 // RC Motor Off (Triple Mode)
                if (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x4F &&
                    this.m_rawRecord[i + 2] == 0x46) { return true; }

                 // F5J Altitude Marker (Triple Mode)
                if (this.m_rawRecord[i] == 0x46 && m_rawRecord[i + 1] == 0x35 &&
                    this.m_rawRecord[i + 2] == 0x4A) { return true; }

                 // Marker Overflow
                if (this.m_rawRecord[i] == 0x4F && m_rawRecord[i + 1] == 0x56 &&
                    this.m_rawRecord[i + 2] == 0x46) { return true; }

                // Motor-Value Overflow
                if (this.m_rawRecord[i] == 0x54 && m_rawRecord[i + 1] == 0x4D &&
                    this.m_rawRecord[i + 2] == 0x50) { return true; }
            }
            return false;
        }
        
        private bool IsFollowOverflowMarker(int i)
        {
            // Matches only the overflow tag. ParseRecordBMP085 calls it at i + 3 to learn whether
            // a second tag follows the first.
            if (i + 2 < this.m_rawRecord.Length)
            {
                if (this.m_rawRecord[i] == 0x4F && m_rawRecord[i + 1] == 0x56 &&
                this.m_rawRecord[i + 2] == 0x46) { return true; }
            }
            return false;
        }


        /// <summary>
        /// Procesa los datos crudos del registro con el sensor TALRORO (Altis)
        /// </summary>
        private void ParseRecordFLT(string pathOfFile, int altitudeFilterValue, int varioFilterValue)
        {
            Parser parser;
            // Until a start marker calls ClearParametres, the altitude and rate extremes start at
            // 0 and the temperature extremes at the widest bounds. After that call, all six start
            // at the widest bounds, so the first kept sample sets them.
            double min_diff = 0, max_diff = 0;
            double min_alt = 0, max_alt = 0;
            double min_temp = double.MaxValue, max_temp = double.MinValue;
            try
            {
                // Se abre y se lee la cabecera del archivo FLT
                parser = new Parser(pathOfFile);

                // Convert DeviceSettingsString
                prepareDeviceSettingsString(parser);

                // Se crea el filtro para el variometro
                Filter myFilter = new Filter(varioFilterValue, 1);

                // Crear el tipo de dispositivo escogido
                byte[] bytes = BitConverter.GetBytes(parser.SerialNumberFromSettings);
                // BitConverter uses the machine's byte order, so on a little-endian machine
                // bytes[0] is the low-order byte of the serial number. That byte is cast to the
                // device type.
                m_deviceType = (BelleRio.DeviceVersion.DEVICE)bytes[0];

                m_loggedParameters = parser.LoggedData;

                // Longitud del archivo FLT
                if (this.m_isDownloaded) m_parent.FullLengthParse = parser.LenghtOfFile;

                // Longitud del archivo FLT sin relleno por RLE al final
                if (this.m_isDownloaded) m_parent.ActualLengthParse = parser.LenghtOfActualData;

                // Resets the derivative base, so the first rate in the file is measured from 0 m.
                m_prevAltValue = 0;

                m_samples = new System.Collections.ArrayList();
                // The header zero pressure is the reference for relative altitude until a
                // MARKER_MOTOR_SWITCH_ON_RA marker replaces it.
                this.m_zeroPressure = parser.ZeroPressure;
                // The record's own clock. It advances by one sample time for each stored plain
                // sample and restarts at m_offsetTime on a start or logging-start marker.
                double currentTime = 0;

                m_sampleTimeInSec = (float)parser.SampleTimeInSec;
                m_loggedParameters = parser.LoggedData;
                m_logVersion = parser.LogVersion;
                // Firmware text is high.low with no padding, so a high part of 3 and a low part of
                // 5 give 3.5, not 3.05.
                m_firmwareVersion = parser.FW_Version_High.ToString() + "." + parser.FW_Version_Low;

                // Each pass reads the parser's values after BodyParser. Plain records become
                // samples, while marker records go to AddMarker, which builds and inserts its own
                // marker sample.
                while (!parser.EndOfData())
                {
                    Sample sample = new Sample();
                    ///////////////////////
                    /// Se actualizan las variables asociadas a cada muestra
                    ///
                    parser.BodyParser();

                    // Se actualiza la altitud del piso con la presion cero del registro
                    m_zeroAltitude = parser.ZeroAltitude(parser.ZeroPressure);

                    // Se agrega el tiempo al log del punto de medición (#0)
                    if (currentTime == 0 & !this.m_startTrigger && !parser.Marker)
                    {
                        // This block runs only while no time has accumulated, no start trigger has
                        // been seen and the record is plain. It stores that record as sample 0 at
                        // time 0 with rate 0, then calls BodyParser again so that the rest of the
                        // pass handles the next record.
                        sample.time = currentTime;

                        if (parser.LogAltitude)
                        {
                            // The relative altitude uses the stored reference pressure rather than
                            // the header value used for m_zeroAltitude above, so a reference moved
                            // by a marker applies here too.
                            sample.altitude = parser.Altitude - parser.ZeroAltitude(this.m_zeroPressure);
                        }
                        sample.absAltitude = parser.Altitude;
                        sample.pressure = parser.Pressure;
                        sample.zeroPressure = m_zeroPressure;
                        sample.diff = 0;
                        sample.mark = false;
                        sample.note = String.Empty;
                        if (parser.LogTemperature) { sample.temperature = parser.Temperature; }
                        if (parser.LogVoltage) { sample.voltage = (parser.Voltage); }
                        if (parser.LogThrottleIn) { sample.throttleIn = parser.ThrottleIn; }
                        if (parser.LogThrottleOut) { sample.throttleOut = parser.ThrottleOut; }
                        if (parser.LogPwsVoltage) { sample.pwsVoltage = parser.PwsVoltage; }
                        if (parser.LogPwsCurrent) { sample.pwsCurrent = (parser.PwsCurrent); }
                        if (parser.LogPwsPower) { sample.pwsPower = parser.PwsPower; }
                        if (parser.LogPwsEnergy) { sample.pwsEnergy = (parser.PwsEnergy); }

                        // Sample 0 is stored only while more data follows. It is not counted in
                        // the extremes and does not move m_prevAltValue.
                        if (!parser.EndOfData())
                            this.m_samples.Add(sample);

                        // m_startTime stays 0 in this case, so the later marker times from the
                        // device clock are used without a shift.
                        this.m_startTime = currentTime;
                        currentTime += parser.SampleTimeInSec;
                        sample = new Sample();
                        parser.BodyParser();
                    }
                    // Se agrega el tiempo al registro de la medición siguiente
                    sample.time = currentTime;

                    // When altitude is not logged, altitude keeps the value a new Sample holds,
                    // and the rate below is computed from it.
                    if (parser.LogAltitude)
                    {
                        sample.altitude = parser.Altitude - parser.ZeroAltitude(this.m_zeroPressure);
                        sample.absAltitude = parser.Altitude;
                    }
                    sample.pressure = parser.Pressure;
                    sample.zeroPressure = m_zeroPressure;

                    // Calcular la variometria a partir de la muestra anterior
                    double diff = (sample.altitude - m_prevAltValue) / SampleTimeInSec;
                    // Marker records pass through this filter here, and AddMarker filters its own
                    // rate with the same instance. A marker record therefore feeds the filter
                    // twice in a row.
                    diff = myFilter.filterIIR(diff);
                    sample.diff = diff;

                    ///////////////////////
                    /// Se procesa el marcador
                    ///
                    if (parser.Marker)
                    {
                        // The record itself is not added to the list. AddMarker builds and inserts
                        // its own marker sample, so setting sample.mark on this object has no
                        // effect on the stored data.
                        sample.mark = true;  // Se marca la muestra
                        switch (parser.MarkerType)
                        {
                            // Start or Trigger
                            case (int)MARKER_TYPE.MARKER_RC:
                                // An RC start discards every sample so far, resets the extremes
                                // and restarts the clock at the offset to the next sample period.
                                // With MarkerTime at 12300 ms and 0.5 s samples, 12.3 % 0.5 is
                                // 0.3, so currentTime restarts at 0.2 s.
                                this.m_startTrigger = true;
                                this.m_startTime = parser.MarkerTime / 1000f;
                                this.m_offsetTime = (parser.SampleTimeInSec - (this.m_startTime % parser.SampleTimeInSec));
                                currentTime = m_offsetTime;
                                m_samples.Clear();
                                ClearParametres(ref min_diff, ref max_diff, ref min_alt, ref max_alt, ref min_temp, ref max_temp);
                                // With triggerMarker set, the marker is placed at time 0, and its
                                // rate comes from the fresh sample's altitude minus 0. It becomes
                                // the first entry of the cleared list.
                                AddMarker(parser,m_loc.GetLocalizedText("RC Marker",true), false, true, myFilter);
                                sample.mark = false;
                                break;

                            // Motor On
                            case (int)MARKER_TYPE.MARKER_MOTOR_SWITCH_ON:
                                AddMarker(parser,m_loc.GetLocalizedText("Motor switch On", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor Off
                            case (int)MARKER_TYPE.MARKER_MOTOR_SWITCH_OFF:
                                AddMarker(parser,m_loc.GetLocalizedText("Motor switch Off", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor Ready
                            case (int)MARKER_TYPE.MARKER_MOTOR_READY:
                                AddMarker(parser,m_loc.GetLocalizedText("Motor Ready", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Altitude Switch Marker
                            case (int)MARKER_TYPE.MARKER_ALTITUDE_SWITCH:
                                AddMarker(parser,m_loc.GetLocalizedText("Altitude switch", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Time Switch Marker
                            case (int)MARKER_TYPE.MARKER_TIME_SWITCH:
                                AddMarker(parser,m_loc.GetLocalizedText("Time switch", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Altitude F5J Marker
                            case (int)MARKER_TYPE.MARKER_F5J_ALTITUDE:
                                // F5J markers are placed by their own time search in AddMarker and
                                // take their altitude from MarkerValue instead of the current
                                // reading.
                                AddMarker(parser,m_loc.GetLocalizedText("F5J alt.",true), true, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor On
                            case (int)MARKER_TYPE.MARKER_MOTOR_ON:
                                AddMarker(parser,m_loc.GetLocalizedText("Motor On", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor Off
                            case (int)MARKER_TYPE.MARKER_MOTOR_OFF:
                                AddMarker(parser,m_loc.GetLocalizedText("Motor Off", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Measurement trigger
                            case (int)MARKER_TYPE.MARKER_ALT_TRIGGER:
                                this.m_startTrigger = true;
                                this.m_startTime = parser.MarkerTime / 1000f;
                                this.m_offsetTime = (parser.SampleTimeInSec - (this.m_startTime % parser.SampleTimeInSec));
                                currentTime = m_offsetTime;
                                // Clears samples and extremes like the RC trigger.
                                m_samples.Clear();
                                ClearParametres(ref min_diff, ref max_diff, ref min_alt, ref max_alt, ref min_temp, ref max_temp);
                                AddMarker(parser,m_loc.GetLocalizedText("Altitude trigger", true), false, true, myFilter);
                                sample.mark = false;
                                break;

                            // Competition Restart
                            case (int)MARKER_TYPE.MARKER_COMPETITION_RESTART:
                                AddMarker(parser,m_loc.GetLocalizedText("Competition restart", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Emergency Motor On
                            case (int)MARKER_TYPE.MARKER_EMERGENCY_MOTOR_ON:
                                AddMarker(parser,m_loc.GetLocalizedText("Emergency motor on", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor OFF + 10s
                            case (int)MARKER_TYPE.MARKER_MOTOR_SWITCH_OFF10:
                                AddMarker(parser,m_loc.GetLocalizedText("Motor Off + 10s", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Logging start
                            case (int)MARKER_TYPE.MARKER_FIRST_SAMPLE:
                                // A logging-start marker clears the list like a trigger but leaves
                                // m_startTrigger unchanged. It is added as an ordinary marker, so
                                // its time is MarkerTime in seconds minus the start time just set,
                                // which is 0 s.
                                m_samples.Clear();
                                ClearParametres(ref min_diff, ref max_diff, ref min_alt, ref max_alt, ref min_temp, ref max_temp);

                                this.m_startTime = parser.MarkerTime / 1000f;
                                this.m_offsetTime = (parser.SampleTimeInSec - (this.m_startTime % parser.SampleTimeInSec));
                                currentTime = this.m_offsetTime;
                                AddMarker(parser, m_loc.GetLocalizedText("Logging start", true), false, false, myFilter);
                                sample.mark = true;
                                break;

                            // Tracking enabled
                            case (int)MARKER_TYPE.MARKER_TRACKING_EN:
                                AddMarker(parser, m_loc.GetLocalizedText("Tracking Enable", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Tracking disabled
                            case (int)MARKER_TYPE.MARKER_TRACKING_DIS:
                                AddMarker(parser, m_loc.GetLocalizedText("Tracking Disable", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Throttle Rearmed
                            case (int)MARKER_TYPE.MARKER_THROTTLE_REARMED:
                                AddMarker(parser, m_loc.GetLocalizedText("Throttle Rearmed", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // F3K_Start
                            case (int)MARKER_TYPE.MARKER_F3K_START:
                                AddMarker(parser, m_loc.GetLocalizedText("F3K Start", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Altitude Switch Marker ON
                            case (int)MARKER_TYPE.MARKER_ALTITUDE_SWITCH_ON:
                                AddMarker(parser, m_loc.GetLocalizedText("Altitude switch On", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Tow hook hooked
                            case (int)MARKER_TYPE.MARKER_TOW_HOOK_HOOKED:
                                AddMarker(parser, m_loc.GetLocalizedText("Tow hook hooked", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Tow hook unhooked
                            case (int)MARKER_TYPE.MARKER_TOW_HOOK_UNHOOKED:
                                AddMarker(parser, m_loc.GetLocalizedText("Tow hook unhooked", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Energy Limit Switch
                            case (int)MARKER_TYPE.MARKER_ENERGY_LIMIT_SWITCH:
                                AddMarker(parser,m_loc.GetLocalizedText("Energy Limit Switch", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Competition Restart by button
                            case (int)MARKER_TYPE.MARKER_COMPETITION_RESTART_BY_BUTTON:
                                AddMarker(parser,m_loc.GetLocalizedText("Competition restart by button", true), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor On
                            case (int)MARKER_TYPE.MARKER_MOTOR_SWITCH_ON_RA:
                                // Moves the altitude reference to the current pressure before the
                                // marker is added, so the marker and every later sample measure
                                // altitude from this pressure.
                                this.m_zeroPressure = parser.Pressure;
                                AddMarker(parser, m_loc.GetLocalizedText("Motor switch On", false), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor Altitude limit Off
                            case (int)MARKER_TYPE.MARKER_MOTOR_SWITCH_OFF_LIMIT:
                                AddMarker(parser, m_loc.GetLocalizedText("Motor Altitude Limit switch Off", false), false, false, myFilter);
                                sample.mark = false;
                                break;

                            // Motor Altitude limit On
                            case (int)MARKER_TYPE.MARKER_MOTOR_SWITCH_ON_LIMIT:
                                AddMarker(parser, m_loc.GetLocalizedText("Motor Altitude Limit switch On", false), false, false, myFilter);
                                sample.mark = false;
                                break;

                            default: break;
                        }

                        if (this.m_isDownloaded) m_parent.ActualLengthParse = parser.LenghtOfActualData;
                    }
                    else
                    {
                        ///////////////////////
                        /// Se actualiza la muestra con valores regulares si no es un marcador
                        ///
                        sample.mark = false;
                        sample.note = String.Empty;

                        if (parser.LogTemperature) { sample.temperature = parser.Temperature; }
                        if (parser.LogVoltage) { sample.voltage = (parser.Voltage); }
                        if (parser.LogThrottleIn) { sample.throttleIn = parser.ThrottleIn; }
                        if (parser.LogThrottleOut) { sample.throttleOut = parser.ThrottleOut; }
                        if (parser.LogPwsVoltage) { sample.pwsVoltage = parser.PwsVoltage; }
                        if (parser.LogPwsCurrent) { sample.pwsCurrent = (parser.PwsCurrent); }
                        if (parser.LogPwsPower) { sample.pwsPower = parser.PwsPower; }
                        if (parser.LogPwsEnergy) { sample.pwsEnergy = (parser.PwsEnergy); }

                        // Feed the samples array
                        if (!parser.EndOfData())
                        {
                            // A plain record becomes a sample only while EndOfData is still false
                            // after it was read. Only stored samples move the extremes, the
                            // derivative base and the clock.
                            this.m_samples.Add(sample);

                            // Saving indexes maximum and minimum values for the graph
                            if (sample.altitude > max_alt)
                            {
                                m_indexOfMaxAltValue = m_samples.IndexOf(sample);
                                max_alt = sample.altitude;
                            }

                            if (sample.altitude < min_alt)
                            {
                                m_indexOfMinAltValue = m_samples.IndexOf(sample);
                                min_alt = sample.altitude;
                            }

                            // Saving indexes maximum and minimum values for the graph
                            if (sample.temperature > max_temp)
                            {
                                m_indexOfMaxTempValue = m_samples.IndexOf(sample);
                                max_temp = sample.temperature;
                            }

                            if (sample.temperature < min_temp)
                            {
                                m_indexOfMinTempValue = m_samples.IndexOf(sample);
                                min_temp = sample.temperature;
                            }

                            // Saving indexes maximum and minimum values for the graph
                            if (sample.diff > max_diff)
                            {
                                m_indexOfMaxDiffValue = m_samples.IndexOf(sample);
                                max_diff = sample.diff;
                            }

                            if (sample.diff < min_diff)
                            {
                                m_indexOfMinDiffValue = m_samples.IndexOf(sample);
                                min_diff = sample.diff;
                            }

                            // Only plain samples move the derivative base and the clock. Markers
                            // are slotted in between them by time.
                            this.m_prevAltValue = sample.altitude;
                            currentTime += parser.SampleTimeInSec;

                            if (this.m_isDownloaded) m_parent.ActualLengthParse = parser.LenghtOfActualData;
                        }
                    }
                } // While (!parser.EndOfData())

                if (this.m_isDownloaded) m_parent.ActualLengthParse = parser.LenghtOfFile;

                // Si tiene dos o menos muestras fuera de los marcadores, entonces se elimina esta data
                if ((m_numberOfMarker + 2) >= m_samples.Count)
                    m_samples.Clear();
            } // Try
            catch (Exception e)
            {
                // Any failure, whether from the Parser or from indexing above, is rethrown as a
                // new Exception that combines the localized message with the file name.
                throw new Exception(m_loc.GetLocalizedText(e.Message, true) + "\n\r" + m_loc.GetLocalizedText("Problem with data download!",true) + " " + System.IO.Path.GetFileName(pathOfFile));
            }
        }

        /// <summary>
        /// Resets the min/max locals to the widest bounds and all six extreme indices to 0. It is
        /// used when a start marker discards earlier samples, so the first sample kept sets them.
        /// </summary>
        private void ClearParametres(ref double minDiff, ref double maxDiff, ref double minAlt, ref double maxAlt, ref double minTemp, ref double maxTemp)
        {
            minDiff = double.MaxValue;
            maxDiff = double.MinValue;
            minAlt = double.MaxValue;
            maxAlt = double.MinValue;
            minTemp = double.MaxValue;
            maxTemp = double.MinValue;
            // The indices go back to 0 because the list has just been cleared. The next sample
            // added sets the real values through IndexOf.
            this.m_indexOfMaxAltValue = 0;
            this.m_indexOfMaxDiffValue = 0;
            this.m_indexOfMaxTempValue = 0;
            this.m_indexOfMinAltValue = 0;
            this.m_indexOfMinDiffValue = 0;
            this.m_indexOfMinTempValue = 0;
        }

        /// <summary>
        /// This function adds a marker into the flight record.
        /// Markers are events that records when a specific condition happens, as motor on or motor off.
        /// </summary>
        /// <param name="parser"> Altis-Flight-Record file's parser </param>
        /// <param name="diffFilter"> Variometer's filter </param>
        /// <param name="nameMarker"> Name of the marker added</param>
        /// <param name="F5Jmarker"> Checks if this marker is of type F5Jmarker.</param>
        /// <param name="triggerMarker"> Checks if this marker was triggered by a start marker.</param>
        private void AddMarker(Parser parser, string nameMarker, bool F5Jmarker, bool triggerMarker, Filter diffFilter)
        {
            // Stays -1 for every non-F5J marker, and the insert code further down skips any F5J
            // placement while it is negative.
            int F5J_marker = -1; //variable used to find the marker in the event that
                         //the altitude is taken in 4:00:00
            
            Sample markerSample = new Sample();

            int markerTime = 0;

            if (F5Jmarker)
            {
                // F5J marker times are made relative to the start marker here. For example,
                // MarkerTime at 252300 ms with a start at 12.3 s gives 240000 ms, which is 240 s.
                markerTime = parser.MarkerTime - ((int)(m_startTime * 1000));
            }
            else
            {
                markerTime = parser.MarkerTime;
            }
            //Find the marker for the 4:00 value.
            if (F5Jmarker & m_samples.Count != 0)
            {
                F5J_marker = 1;
                // Walks back from the end while samples are at or after the marker time, then
                // turns the step count into the index just after the last earlier sample. With
                // times 0, 0.5, 1.0 and 1.5 and a marker at 0.7 s, the walk stops at step 3, and
                // the index is 4 - 3 + 1 = 2.
                while (!(((Sample)m_samples[m_samples.Count - F5J_marker]).time < markerTime / 1000f))
                {
                    F5J_marker++;
                }
                F5J_marker = m_samples.Count - F5J_marker + 1;

            }

            // An index past the end is pulled back to the last sample, so the channel copies below
            // read a valid entry.
            if (F5J_marker >= m_samples.Count)
            {
                F5J_marker = m_samples.Count - 1;
            }

            double diff;
            // For a start marker, the rate is worked out before markerSample.altitude is set, so
            // it uses the value a new Sample holds. For other markers it is the step from the last
            // listed sample to the current reading, and 0 when the list is empty.
            if (triggerMarker)
                diff = (markerSample.altitude - 0) / SampleTimeInSec;
            
            else if (m_samples.Count != 0)
                diff = (parser.Altitude - parser.ZeroAltitude(m_zeroPressure) - ((Sample)m_samples[m_samples.Count - 1]).altitude) / (SampleTimeInSec);

            else
                diff = 0;

            // The caller passes its single filter, so marker rates are smoothed in sequence with
            // the plain samples.
            diff = diffFilter.filterIIR(diff);

            // If the record holds hardly more samples than markers,
            // the F5J marker goes right after the first sample
            if (((m_numberOfMarker + 1) >= m_samples.Count) & F5Jmarker)
                F5J_marker = 1;

            markerSample.diff = diff;

            if (parser.LogTemperature) { markerSample.temperature = parser.Temperature; }
            if (parser.LogThrottleIn) { markerSample.throttleIn = parser.ThrottleIn; }
            if (parser.LogThrottleOut) { markerSample.throttleOut = parser.ThrottleOut; }
            if (parser.LogVoltage) { markerSample.voltage = (parser.Voltage); }
            if (parser.LogPwsVoltage) { markerSample.pwsVoltage = (parser.PwsVoltage); }
            if (parser.LogPwsCurrent) { markerSample.pwsCurrent = (parser.PwsCurrent); }
            if (parser.LogPwsPower) { markerSample.pwsPower = (parser.PwsPower); }
            if (parser.LogPwsEnergy) { markerSample.pwsEnergy = (parser.PwsEnergy); }

            // These readings describe the record at the marker. The F5J branch below overrides the
            // altitude and copies the other channels from the sample at the found index.
            markerSample.pressure = parser.Pressure;
            markerSample.zeroPressure = m_zeroPressure;
            markerSample.altitude = parser.Altitude - parser.ZeroAltitude(m_zeroPressure);
            markerSample.absAltitude = parser.Altitude;
            markerSample.mark = true;

            // Start markers sit at MarkerTime minus the start time just set, which is 0 s. F5J
            // markers keep their already-relative time. Every other marker, with or without a
            // trigger, sits at MarkerTime in seconds minus m_startTime.
            if (triggerMarker) 
                markerSample.time = (markerTime / 1000f) - m_startTime;
            
            else if (F5Jmarker) 
                markerSample.time = (markerTime / 1000d);
            
            else if (this.m_startTrigger) 
                markerSample.time = (markerTime / 1000d) - m_startTime;

            else 
                markerSample.time = (markerTime / 1000d) - m_startTime;
            if (F5Jmarker)
            {
                if (F5J_marker >= 0)
                {
                    markerSample.pressure = parser.Pressure;
                    markerSample.zeroPressure = m_zeroPressure;
                    // MarkerValue is used directly as the relative altitude, and the reference
                    // altitude is added back for absAltitude. It also becomes the record's F5J
                    // altitude.
                    markerSample.altitude = (parser.MarkerValue);
                    markerSample.absAltitude = parser.MarkerValue + parser.ZeroAltitude(m_zeroPressure);
                    m_f5jAltitude = parser.MarkerValue;

                    // The channels come from the sample at the F5J index, so the marker shows the
                    // values at its place in the list rather than those read with the tag.
                    if (parser.LogTemperature) { markerSample.temperature = ((Sample)this.m_samples[F5J_marker]).temperature; }
                    if (parser.LogThrottleIn) { markerSample.throttleIn = ((Sample)this.m_samples[F5J_marker]).throttleIn; }
                    if (parser.LogThrottleOut) { markerSample.throttleOut = ((Sample)this.m_samples[F5J_marker]).throttleOut; }
                    if (parser.LogVoltage) { markerSample.voltage = ((Sample)this.m_samples[F5J_marker]).voltage; }
                    if (parser.LogPwsVoltage) { markerSample.pwsVoltage = ((Sample)this.m_samples[F5J_marker]).pwsVoltage; }
                    if (parser.LogPwsCurrent) { markerSample.pwsCurrent = ((Sample)this.m_samples[F5J_marker]).pwsCurrent; }
                    if (parser.LogPwsPower) { markerSample.pwsPower = ((Sample)this.m_samples[F5J_marker]).pwsPower; }
                    if (parser.LogPwsEnergy) { markerSample.pwsEnergy = ((Sample)this.m_samples[F5J_marker]).pwsEnergy; }
                    
                    // The name carries the altitude to one decimal, for example 100.0 m. Split
                    // looks for the text F5J in sample names to decide whether to keep
                    // m_f5jAltitude.
                    markerSample.name = m_loc.GetLocalizedText("F5J alt.", true) + " " + m_f5jAltitude.ToString("#0.0") + " m";
                }
            }
            else
                markerSample.name = m_loc.GetLocalizedText(nameMarker, true);

            int index;

            //To add the new marker in the right order to the FlightRecord, first we need to find the
            //position of the marker.

            if (!F5Jmarker)
            {
                if (m_samples.Count != 0)
                {
                    // Uses the same backward walk as the F5J search. With times 0, 0.5, 1.0 and
                    // 1.5 and a marker at 0.7 s, it stops at index 3, and the insert goes to 4 - 3
                    // + 1 = 2, between 0.5 and 1.0.
                    index = 1;

                    //Find the position of the marker
                    while (!(((Sample)m_samples[m_samples.Count - index]).time < markerSample.time))
                    {
                        index++;
                        if ((m_samples.Count - index) < 0)//If the position is 
                            break;                 //the first marker to be added
                    }
                    // The insert happens only when the walk found a valid position, while
                    // m_numberOfMarker is increased in either case.
                    if (m_samples.Count - index >= 0)//If the position is valid
                        m_samples.Insert(m_samples.Count - index + 1, markerSample);

                    m_numberOfMarker++;
                }
                else //If there is no other marker, it is added at the end.
                {
                    m_samples.Add(markerSample);
                    m_numberOfMarker++;
                }
            }
            else
            {
                if (F5J_marker >= 0)
                {
                    // F5J markers go straight to the found index. When markers nearly outnumber
                    // samples, that index was forced to 1 above.
                    m_samples.Insert(F5J_marker, markerSample);
                    m_numberOfMarker++;
                }
            }
        }

        private void prepareDeviceSettingsString(Parser parser)
        {
            // Builds Key:value; pairs in a fixed order, for example LogVersion:4;. Flags are
            // written as 1 or 0 from bit tests on the parser's option words or from its Log
            // booleans.
            m_deviceSettings = "LogVersion:" + (parser.LogVersion).ToString() + ";";

            m_deviceSettings += "UID:" + (parser.UID).ToString() + ";";

            m_deviceSettings += "SerialNumber:" + (parser.SerialNumberFromHeader).ToString() + ";";

            // ToString on a numeric value uses the current culture, so a fractional value here may
            // come out with a comma as the decimal separator on some machines.
            m_deviceSettings += "ZeroPressure:" + (parser.ZeroPressure).ToString() + ";";

            m_deviceSettings += "NoneCompetitionOpt:";
            if ((parser.CompetitionOptions & 0) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "AltitudeSwitchEnable:";
            // The competition bits follow the C_MASK_COMPET constants, from 0x0001 for the
            // altitude switch to 0x0400 for the tow hook.
            if ((parser.CompetitionOptions & 0x0001) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "TimeSwitchEnable:";
            if ((parser.CompetitionOptions & 0x02) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "EmergencyMotorOn:";
            if ((parser.CompetitionOptions & 0x04) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "RestartEnable:";
            if ((parser.CompetitionOptions & 0x08) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "F5JCompetition:";
            if ((parser.CompetitionOptions & 0x10) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "AntiZoomEnable:";
            if ((parser.CompetitionOptions & 0x0020) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "F3KMode:";
            if ((parser.CompetitionOptions & 0x0040) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "ThrottleStart:";
            if ((parser.CompetitionOptions & 0x0080) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "AltitudeStart:";
            if ((parser.CompetitionOptions & 0x0100) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "ThrottleSwitch:";
            if ((parser.CompetitionOptions & 0x0200) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "TowHook:";
            if ((parser.CompetitionOptions & 0x0400) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "SwitchAltitude:" + (parser.SwitchAltitude).ToString() + ";";
            m_deviceSettings += "SwitchTime:" + (parser.SwitchTime).ToString() + ";";
            m_deviceSettings += "AntoZoom:" + (parser.AntiZoom).ToString() + ";";

            m_deviceSettings += "AltitudeTrigger:";
            // Bit 0x01 is the altitude trigger, 0x02 the RC trigger and 0x04 always on, matching
            // the C_MASK trigger constants. The entries are written in the order AltitudeTrigger,
            // AlwaysOn, RCTrigger.
            if ((parser.LoggingOptions & 0x01) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "AlwaysOn:";
            if ((parser.LoggingOptions & 0x04) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "RCTrigger:";
            if ((parser.LoggingOptions & 0x02) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "SampleTime:" + (parser.SampleTime).ToString() + ";";
            m_deviceSettings += "MeasScreenToogleTime:" + (parser.MeasScreenToogleTime).ToString() + ";";
            m_deviceSettings += "TriggerAltitude:" + (parser.TriggerAltitude).ToString() + ";";

            m_deviceSettings += "LogAltitude:";
            // The logged-channel flags are taken from the parser's booleans rather than from a
            // mask test here.
            if (parser.LogAltitude) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogTemperature:";
            if (parser.LogTemperature) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogOnBoardVoltage:";
            if (parser.LogVoltage) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogThrottleIn:";
            if (parser.LogThrottleIn) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogThrottleOut:";
            if (parser.LogThrottleOut) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogPWSVoltage:";
            if (parser.LogPwsVoltage) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogPWSCurrent:";
            if (parser.LogPwsCurrent) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogPWSPower:";
            if (parser.LogPwsPower) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "LogPWSEnergy:";
            if (parser.LogPwsEnergy) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "F5JScreen:";
            if ((parser.ShowScreen & 0) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "MeasScreen3R:";
            if ((parser.ShowScreen & 2) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "MeasScreen6R:";
            if ((parser.ShowScreen & 1) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "F5J_QRScreen:";
            if ((parser.ShowScreen & 3) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            // Exactly six elements are read, MeasScreen[0] to [5], each followed by a comma, so
            // the entry looks like MeasScreenElements:1,2,3,4,5,6,; and MeasScreen must hold at
            // least six items.
            m_deviceSettings += "MeasScreenElements:" +
                (parser.MeasScreen[0]).ToString() + "," +
                (parser.MeasScreen[1]).ToString() + "," +
                (parser.MeasScreen[2]).ToString() + "," +
                (parser.MeasScreen[3]).ToString() + "," +
                (parser.MeasScreen[4]).ToString() + "," +
                (parser.MeasScreen[5]).ToString() + ",";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_None:";
            if ((parser.COMSettings & 0x00) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Jeti:";
            if ((parser.COMSettings & 0x01) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Multiplex:";
            if ((parser.COMSettings & 0x02) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Live_Output:";
            if ((parser.COMSettings & 0x03) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Graupner:";
            if ((parser.COMSettings & 0x04) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Futaba:";
            if ((parser.COMSettings & 0x05) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Frsky:";
            if ((parser.COMSettings & 0x06) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_A_Keyboard:";
            if ((parser.COMSettings & 0x08) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_B_None:";
            if ((parser.COMSettings & 0x00) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_B_Live_Output:";
            if ((parser.COMSettings & 0x01) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_B_Futaba:";
            if ((parser.COMSettings & 0x05) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_B_Frsky:";
            if ((parser.COMSettings & 0x06) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";

            m_deviceSettings += "COM_B_Device_Terminal";
            if ((parser.COMSettings & 0x08) != 0) m_deviceSettings += "1"; else m_deviceSettings += "0";
            m_deviceSettings += ";";
            
            // Written as high.low with no padding, the same way as m_firmwareVersion.
            m_deviceSettings += "Firmware:" + (parser.FW_Version_High).ToString() + "." + (parser.FW_Version_Low).ToString() + ";";

            m_deviceSettings += "InitScreenTimeDuration:" + (parser.InitScreenTimeDuration).ToString() + ";";

            m_deviceSettings += "RawDataSettingsInHex:";
            // Each raw byte is written as two uppercase hex digits and a space, so the bytes 10
            // and 255 come out as 0A FF followed by a space.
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
        /// Procesa los datos crudos del registro con el sensor TALRORO (Altis)
        /// </summary>
        private void ParseRecordFLA(int altitudeFilterValue, int varioFilterValue)
        {
            // Replaces any existing list, and every sample comes from m_rawRecord.
            m_samples = new System.Collections.ArrayList();
            Sample newSample;
            int prevDigitalValue = 0;
            short altDiff = 0;

            double minDiff = 0, maxDiff = 0;
            double minAlt = 0, maxAlt = 0;
            // The temperature extremes start at the widest bounds, while the altitude and rate
            // extremes start at 0.
            double minTemp = double.MaxValue, maxTemp = double.MinValue;

            Filter myFilter = new Filter(varioFilterValue, 1);

            newSample = new Sample();

            // Header layout: byte 3 is the logged-parameters mask, byte 4 the sample time in
            // tenths of a second, bytes 5 to 7 the starting value high byte first, byte 8 the
            // temperature, byte 9 the voltage in tenths, and byte 10 the throttle input divided by
            // 10. Records begin at byte 11.
            m_loggedParameters = m_rawRecord[3];
            m_sampleTimeInSec = m_rawRecord[4] / 10f;
            m_zeroAltDigitalData = (m_rawRecord[5] << 16) + (m_rawRecord[6] << 8) + m_rawRecord[7];
            m_zeroAltPressure = m_zeroAltDigitalData;
            prevDigitalValue = (int)m_zeroAltPressure;
            m_zeroAltitude = CalculateAltitude5thOrderPolynomial(m_zeroAltDigitalData);
            m_actualTemperature = m_rawRecord[8];
 
            // Sample 0 carries the header voltage and throttle, so a byte of 74 gives 7.4 and a
            // byte of 15 gives 150.
            newSample.voltage = m_rawRecord[9] / 10.0;
            newSample.throttleIn = (ushort)(m_rawRecord[10] * 10);
            newSample.mark = false;
            newSample.altitude = 0;
            newSample.diff = 0;
            newSample.temperature = m_actualTemperature;
            m_samples.Add(newSample);

            // Unlike ParseRecordBMP085, this loop moves i only through explicit increments as
            // bytes are read, so each branch must consume exactly the bytes of its record or the
            // following records shift.
            int i = 11;
            while (i < m_rawRecord.Length)
            {
                bool isFollowFromMarker = IsFollowMarker(i);
                bool isFollowFromOverflowMarker = false;

                newSample = new Sample();

                // Finalizar parseado si el registro termina con un marcador de temperatura incompleto
                if ((i + 1 == m_rawRecord.Length && m_rawRecord[i] == 0x54) || // T
                    (i + 2 == m_rawRecord.Length && m_rawRecord[i] == 0x54 && m_rawRecord[i + 1] == 0x4D) || // TM
                    (i + 3 == m_rawRecord.Length && m_rawRecord[i] == 0x54 && m_rawRecord[i + 1] == 0x4D && m_rawRecord[i + 1] == 0x50)) // TMP
                {
                    break;
                }
                
                // Si viene un marcador de alguna actividad (marker) se procesa
                if (isFollowFromMarker)
                {
                    // Every tag except overflow marks the sample. The overflow case clears the
                    // mark again and switches the step to 16 bits.
                    newSample.mark = true;
                    string word = "" + (char)m_rawRecord[i] + (char)m_rawRecord[i + 1] + (char)m_rawRecord[i + 2];
                    i += 3;
                    switch (word)
                    {
                        case "RMR": newSample.name = m_loc.GetLocalizedText("RC Marker", true) + " #" + (m_samples.Count).ToString(); break;
                        case "MS0": newSample.name = m_loc.GetLocalizedText("Motor Off",true); break;
                        case "MS1": newSample.name = m_loc.GetLocalizedText("Motor On", true); break;
                        case "MST": newSample.name = m_loc.GetLocalizedText("Motor timeout Off",true); break;
                        case "MRM": newSample.name = m_loc.GetLocalizedText("Motor enabled", true); break;
                        case "ATM": newSample.name = m_loc.GetLocalizedText("Altitude trigger",true); break;
                        case "SAM": newSample.name = m_loc.GetLocalizedText("Motor Off + 10s", true); break;
                        case "FSM": newSample.name = m_loc.GetLocalizedText("F5J Start", true); break;
                        case "HSM": newSample.name = m_loc.GetLocalizedText("Altitude switch", true); break;
                        case "MON": newSample.name = m_loc.GetLocalizedText("Motor On", true); break;
                        case "MOF": newSample.name = m_loc.GetLocalizedText("Motor Off", true); break;
                        case "OVF":
                            newSample.mark = false;
                            isFollowFromOverflowMarker = true;
                            break;
                        // The temperature byte is consumed with i++ before continue, since this
                        // loop has no automatic increment. No sample is added.
                        case "TMP": if (i < this.m_rawRecord.Length) m_actualTemperature = (sbyte)m_rawRecord[i++]; continue;

                        // Marcador de altitud F5J
                        case "F5J":
                            // Both altitude bytes are consumed, high first, in hundredths of a
                            // metre, so 0x27 0x10 gives 100.0 m.
                            if (i + 1 < this.m_rawRecord.Length)
                            {
                                byte alt1 = m_rawRecord[i++];
                                byte alt2 = m_rawRecord[i++];
                                m_f5jAltitude = ((double)((alt1 << 8) + alt2)/100);
                                double maxAltF5J = double.MinValue;
                                bool isMotorOn = false;
                                int indexOfF5J = 0;

                                // Marca en el grafico la altitud maxima con motor en On durante los ultimos 40 segundos
                                int restartIndex = m_samples.Count - (int)(40 / m_sampleTimeInSec) - 1;
                                
                                // The window covers the last 40 seconds of samples plus one. At
                                // 0.5 s per sample that is 80 samples, so with 200 samples the
                                // scan starts at 200 - 80 - 1 = 119. The int cast truncates, so at
                                // 0.3 s the window is 133 samples. A short record starts at 0.
                                if (restartIndex < 0)
                                    restartIndex = 0;

                                // Unlike ParseRecordBMP085, this scan does not stop early. It
                                // keeps the highest rounded altitude seen while the motor-on name
                                // is in effect. If the window holds no such sample, indexOfF5J
                                // stays 0 and sample 0 gets the label.
                                for (int j = restartIndex; j < (this.m_samples.Count); j++)
                                {
                                    if (((Sample)m_samples[j]).name == m_loc.GetLocalizedText("Motor On",false))
                                        isMotorOn = true;

                                    if (((Sample)m_samples[j]).name == m_loc.GetLocalizedText("Motor Off + 10s", true))
                                        isMotorOn = false;

                                    if (System.Math.Round(((Sample)m_samples[j]).altitude, 1) > maxAltF5J &&
                                        isMotorOn)
                                    {
                                        maxAltF5J = System.Math.Round(((Sample)m_samples[j]).altitude, 1);
                                        indexOfF5J = j;
                                    }
                                }

                                ((Sample)m_samples[indexOfF5J]).mark = true;
                                ((Sample)m_samples[indexOfF5J]).name = m_loc.GetLocalizedText("F5J alt.", true) + " " + m_f5jAltitude.ToString("#0.0") + " m";
                            }
                            continue;
                    }

                    // Cuando viene un Overflow en el registro, se asigna como short por la magnitud de las marcas
                    if (isFollowFromOverflowMarker)
                    {
                        if ((i + 1) < this.m_rawRecord.Length)
                        {
                            // Both bytes are consumed, high first. C# evaluates operands left to
                            // right, so the first i++ reads the high byte.
                            altDiff = (short)((m_rawRecord[i++] << 8) + m_rawRecord[i++]);
                        }
                    }
                    // Decodificar el valor diferencial frente al anterior
                    else if (i < this.m_rawRecord.Length)
                    {   
                            altDiff = (sbyte)m_rawRecord[i++];
                    }

                    // Se pone en las muestras opcionales
                    if ((this.m_loggedParameters & FlightRecord.c_boardVoltageLogMask) == FlightRecord.c_boardVoltageLogMask &
                        i < this.m_rawRecord.Length)
                    {
                        // Optional bytes follow the step in a fixed order, voltage then throttle,
                        // and they are present in marker records too.
                        newSample.voltage = (double)this.m_rawRecord[i++] / 10;
                    }
                    if ((this.m_loggedParameters & FlightRecord.c_throttleLogMask) == FlightRecord.c_throttleLogMask &
                        i < this.m_rawRecord.Length)
                    {
                        newSample.throttleIn = (ushort)(this.m_rawRecord[i++] * 10);
                    }
                }
                else
                {
                    // Si no viene un marcador este es el caso mayoritario
                    newSample.mark = false;
                    if (i < this.m_rawRecord.Length)
                    {
                        altDiff = (sbyte)this.m_rawRecord[i++];
                    }

                    if ((this.m_loggedParameters & FlightRecord.c_boardVoltageLogMask) == FlightRecord.c_boardVoltageLogMask &
                        i < this.m_rawRecord.Length)
                    {
                        newSample.voltage = (double)this.m_rawRecord[i++] / 10;
                    }
                    if ((this.m_loggedParameters & FlightRecord.c_throttleLogMask) == FlightRecord.c_throttleLogMask &
                        i < this.m_rawRecord.Length)
                    {
                        newSample.throttleIn = (ushort)(this.m_rawRecord[i++] * 10);
                    }
                }

                // Updates the running value and uses it for this sample in one step, so a running
                // value of 100000 with a step of 3 gives 99997 for both.
                double value = prevDigitalValue = prevDigitalValue - altDiff;

                newSample.pressure = value;

                // Calcular la altitud en metros
                newSample.altitude = CalculateAltitude5thOrderPolynomial((float)value) - m_zeroAltitude;
                
                // Calcular la variometria a partir de la muestra anterior
                double alt = (newSample.altitude - m_prevAltValue) / SampleTimeInSec; // Derivada basica de altitud
                alt = myFilter.filterIIR(alt);                                      // Filtro para que la derivada sea menos volatil.
                newSample.diff = alt;                                               // Se asigna como la muestra final actual

                newSample.temperature = m_actualTemperature;

                // Agregar la muestra en la coleccion
                m_samples.Add(newSample);

                // Guardar el indice de la muestra de mayor o menor altitud para marcarla en el grafico
                if (newSample.altitude > maxAlt)
                {
                    m_indexOfMaxAltValue = m_samples.IndexOf(newSample);
                    maxAlt = newSample.altitude;
                }

                if (newSample.altitude < minAlt)
                {
                    m_indexOfMinAltValue = m_samples.IndexOf(newSample);
                    minAlt = newSample.altitude;
                }

                // Guardar el indice a la muestra de mayor o menor temperatura para el grafico
                if (newSample.temperature > maxTemp)
                {
                    m_indexOfMaxTempValue = m_samples.IndexOf(newSample);
                    maxTemp = newSample.temperature;
                }

                if (newSample.temperature < minTemp)
                {
                    m_indexOfMinTempValue = m_samples.IndexOf(newSample);
                    minTemp = newSample.temperature;
                }

                // Guardar el variometro
                if (newSample.diff > maxDiff)
                {
                    m_indexOfMaxDiffValue = m_samples.IndexOf(newSample);
                    maxDiff = newSample.diff;
                }

                if (newSample.diff < minDiff)
                {
                    m_indexOfMinDiffValue = m_samples.IndexOf(newSample);
                    minDiff = newSample.diff;
                }

                m_prevAltValue = newSample.altitude;
                m_prevDiffValue = newSample.diff;
            }

            // Se completan los valores vacios de la ultima muestra con los de la anterior
            if (m_samples.Count >= 2)
            {
                // Any zero field on the last sample is filled from the sample before it, so a last
                // voltage of 0 after 7.4 becomes 7.4. A field that really is 0 while its
                // predecessor is not is overwritten as well.
                if (((Sample)m_samples[m_samples.Count - 1]).altitude == 0 &&
                    ((Sample)m_samples[m_samples.Count - 2]).altitude != 0)
                    ((Sample)m_samples[m_samples.Count - 1]).altitude = ((Sample)m_samples[m_samples.Count - 2]).altitude;

                if (((Sample)m_samples[m_samples.Count - 1]).pressure == 0 &&
                    ((Sample)m_samples[m_samples.Count - 2]).pressure != 0)
                    ((Sample)m_samples[m_samples.Count - 1]).pressure = ((Sample)m_samples[m_samples.Count - 2]).pressure;

                if (((Sample)m_samples[m_samples.Count - 1]).temperature == 0 &&
                    ((Sample)m_samples[m_samples.Count - 2]).temperature != 0)
                    ((Sample)m_samples[m_samples.Count - 1]).temperature = ((Sample)m_samples[m_samples.Count - 2]).temperature;

                if (((Sample)m_samples[m_samples.Count - 1]).throttleIn == 0 &&
                    ((Sample)m_samples[m_samples.Count - 2]).throttleIn != 0)
                    ((Sample)m_samples[m_samples.Count - 1]).throttleIn = ((Sample)m_samples[m_samples.Count - 2]).throttleIn;

                if (((Sample)m_samples[m_samples.Count - 1]).voltage == 0 &&
                    ((Sample)m_samples[m_samples.Count - 2]).voltage != 0)
                    ((Sample)m_samples[m_samples.Count - 1]).voltage = ((Sample)m_samples[m_samples.Count - 2]).voltage;
            }
        }

        private void ParseRecordB()
        {
            // Older layout: byte 3 is the sample time in tenths of a second, bytes 4 and 5 a
            // 16-bit starting value high byte first, and records start at byte 6 with one signed
            // step each.
            m_samples = new System.Collections.ArrayList();
            Sample newSample;
            int prevDigitalValue = 0;
            sbyte altDiff = 0;

            double minDiff = 0, maxDiff = 0;
            double minAlt = 0, maxAlt = 0;
            double pressure;

            m_sampleTimeInSec = (float)(m_rawRecord[3] / 10.0);
            m_zeroAltDigitalData = (m_rawRecord[4] * 256) + m_rawRecord[5];
            // Here the zero reference is converted to pressure first, so each altitude comes from
            // the ratio of two CalculatePressureMPX results.
            m_zeroAltPressure = CalculatePressureMPX(m_zeroAltDigitalData);
            prevDigitalValue = m_zeroAltDigitalData;

            m_filterAltitude = new Filter(1.0);
            m_filterRate = new Filter(4);
            m_filterRateA = new Filter(0.25);

            newSample = new Sample();
            newSample.mark = false;
            newSample.altitude = 0;
            newSample.diff = 0;
            m_samples.Add(newSample);

            for (int i = 6; i < this.m_rawRecord.Length; i++)
            {
                // This layout recognizes four tags, and each is followed by a single signed step
                // byte, which the loop increment passes.
                if ((this.m_rawRecord[i] == 0x52 && m_rawRecord[i + 1] == 0x4D && this.m_rawRecord[i + 2] == 0x52) ||
                    (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x53 && this.m_rawRecord[i + 2] == 0x4F) ||
                    (this.m_rawRecord[i] == 0x4D && m_rawRecord[i + 1] == 0x52 && this.m_rawRecord[i + 2] == 0x4D) ||
                    (this.m_rawRecord[i] == 0x41 && m_rawRecord[i + 1] == 0x54 && this.m_rawRecord[i + 2] == 0x4D))
                {
                    string word = "" + (char)this.m_rawRecord[i] + (char)this.m_rawRecord[i + 1] + (char)this.m_rawRecord[i + 2];
                    i += 3;

                    newSample = new Sample();
                    newSample.mark = true;

                    altDiff = (sbyte)this.m_rawRecord[i];
                    int value = prevDigitalValue - altDiff;

                    pressure = CalculatePressureMPX(value);
                    // -29.153 × 293 equals 8541.829, the same factor used in the plain branch. A
                    // pressure ratio of 0.99 gives ln(0.99) × -8541.829, about 85.85 m.
                    newSample.altitude = System.Math.Log(pressure / this.m_zeroAltPressure) * (-29.153) * 293;

                    // Altitudes go through the FIR filter and are rounded to centimetres before
                    // the rate is taken from them.
                    newSample.altitude = System.Math.Round(m_filterAltitude.Filtering_FIR(newSample.altitude), 2);

                    switch (word)
                    {
                        case "RMR": newSample.name = "RC Marker #" + (m_samples.Count).ToString(); break;
                        case "MSO": newSample.name = "Motor Switch Off"; break;
                        case "MRM": newSample.name = "Motor Ready To Run"; break;
                        case "ATM": newSample.name = "Altitude Trigger"; break;
                    }
                    // Marker rates are stored unfiltered, while plain rates below pass through two
                    // filters.
                    newSample.diff = (newSample.altitude - m_prevAltValue) / SampleTimeInSec;

                    this.m_samples.Add(newSample);

                    if (newSample.altitude > maxAlt)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(newSample);
                        maxAlt = newSample.altitude;
                    }

                    if (newSample.altitude < minAlt)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(newSample);
                        minAlt = newSample.altitude;
                    }

                    if (newSample.diff > maxDiff)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(newSample);
                        maxDiff = newSample.diff;
                    }

                    if (newSample.diff < minDiff)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(newSample);
                        minDiff = newSample.diff;
                    }

                    m_prevAltValue = newSample.altitude;
                    m_prevDiffValue = newSample.diff;
                    prevDigitalValue -= altDiff;

                }
                else
                {
                    newSample = new Sample();
                    newSample.mark = false;

                    altDiff = (sbyte)this.m_rawRecord[i];
                    int value = prevDigitalValue - altDiff;

                    pressure = CalculatePressureMPX(value);
                    newSample.altitude = System.Math.Log(pressure / this.m_zeroAltPressure) * (-8541.829);

                    newSample.altitude = System.Math.Round(m_filterAltitude.Filtering_FIR(newSample.altitude), 2);

                    newSample.diff = (newSample.altitude - m_prevAltValue) / SampleTimeInSec;
                    // Plain rates pass through m_filterRate and then m_filterRateA, and the result
                    // is rounded to 0.01.
                    newSample.diff = System.Math.Round(m_filterRateA.Filtering_FIR(m_filterRate.Filtering(newSample.diff)), 2);

                    this.m_samples.Add(newSample);


                    if (newSample.altitude > maxAlt)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(newSample);
                        maxAlt = newSample.altitude;
                    }

                    if (newSample.altitude < minAlt)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(newSample);
                        minAlt = newSample.altitude;
                    }

                    if (newSample.diff > maxDiff)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(newSample);
                        maxDiff = newSample.diff;
                    }

                    if (newSample.diff < minDiff)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(newSample);
                        minDiff = newSample.diff;
                    }

                    m_prevAltValue = newSample.altitude;
                    m_prevDiffValue = newSample.diff;
                    prevDigitalValue -= altDiff;
                }
            }
        }

        /// <summary>
        /// Recalcula las muestras de altitud en base al nuevo valor de filtro
        /// </summary>
        /// <param name="altitudeFilterValue">Valor del filtro de altitud</param>
        public void RecalculateAltitude(int altitudeFilterValue)
        {
            // Builds one ArithmeticFilter over this record and stores its result per index in
            // filter_alt, which GetFilteredAltitudeAt returns. The altitude values themselves are
            // left unchanged.
            BelleRio.Helpers.ArithmeticFilter myFilter = new BelleRio.Helpers.ArithmeticFilter(this, altitudeFilterValue);
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                ((Sample)this.Samples[i]).filter_alt = myFilter.calculateFilterAltAt(i);
            }
        }

        public void RecalculatePwsVoltage(int voltageFilterValue)
        {
            // Same pattern for the power-sensor voltage, stored in filt_pwsVoltage and read back
            // by GetPwsFiltVoltageAt.
            BelleRio.Helpers.ArithmeticFilter myFilter = new BelleRio.Helpers.ArithmeticFilter(this, voltageFilterValue);
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                ((Sample)this.Samples[i]).filt_pwsVoltage = myFilter.calculateFilterVoltageAt(i);
            }
        }

        public void RecalculatePwsCurrent(int currentFilterValue)
        {
            // Same pattern for the power-sensor current, stored in filt_pwsCurrent and read back
            // by GetPwsFiltCurrentAt.
            BelleRio.Helpers.ArithmeticFilter myFilter = new BelleRio.Helpers.ArithmeticFilter(this, currentFilterValue);
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                ((Sample)this.Samples[i]).filt_pwsCurrent = myFilter.calculateFilterCurrentAt(i);
            }
        }

        public void RecalculatePwsPower(int currentFilterValue)
        {
            // Same pattern for the power-sensor power, stored in filt_pwsPower and read back by
            // GetPwsFiltPowerAt.
            BelleRio.Helpers.ArithmeticFilter myFilter = new BelleRio.Helpers.ArithmeticFilter(this, currentFilterValue);
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                ((Sample)this.Samples[i]).filt_pwsPower = myFilter.calculateFilterPowerAt(i);
            }
        }

        /// <summary>
        /// Recalcula el variometro en base al nuevo valor de filtro
        /// </summary>
        /// <param name="varioFilterValue">Valor del filtro de altitud</param>
        public void RecalculateVario(int varioFilterValue)
        {
            // Rebuilds every rate with a fresh filter, so the result does not depend on any
            // earlier filtering. The first rate is measured from 0 m, so a first altitude of 0
            // gives a first rate of 0.
            Filter myFilter = new Filter(varioFilterValue, 1);
            double prevAlt = 0;
            double minDiff = 0, maxDiff = 0;
            double diff;
            int indexOfFinalMaxAlt = 0, indexOfFinalMinAlt = 0;

            for (int i = 0; i < this.m_samples.Count; i++)
            {
                diff = (((Sample)this.m_samples[i]).altitude - prevAlt) / SampleTimeInSec;
                ((Sample)this.m_samples[i]).diff = myFilter.filterIIR(diff);

                // The maximum search skips samples 0 and 1, while the minimum search covers all
                // samples. Both start at 0, so the maximum index stays 0 when no later rate is
                // positive.
                if (((Sample)this.m_samples[i]).diff > maxDiff && i>1)
                {
                    indexOfFinalMaxAlt = i;
                    maxDiff = ((Sample)this.m_samples[i]).diff;
                }

                if (((Sample)this.m_samples[i]).diff < minDiff)
                {
                    indexOfFinalMinAlt = i;
                    minDiff = ((Sample)this.m_samples[i]).diff;
                }

                prevAlt = ((Sample)this.m_samples[i]).altitude;
            }

            // Only the two rate indices are updated. The altitude and temperature indices keep
            // their values.
            m_indexOfMaxDiffValue = indexOfFinalMaxAlt;
            m_indexOfMinDiffValue = indexOfFinalMinAlt;
        }

        public void recalculate(double corrValue)
        {
        }

        public double GetAltitudeInOnlyMetresAt(int index)
        {
            // Returns the stored metres without the unit conversion that GetAltitudeAt applies.
            return ((Sample)m_samples[index]).altitude;
        }

        /// <summary>
        /// Return if the flight record is empty
        /// </summary>
        public bool EmptySamples
        {
            get { return (m_samples.Count == 0); }
        }

        /// <summary>
        /// Get the Zero Altitude for de flight record
        /// </summary>
        public double GetZeroAltitude
        {
            get { return m_zeroAltitude; }
        }

        /// <summary>
        /// Return the altitude of the flight record at a specified index
        /// </summary>
        /// <param name="index">The position in the flight record</param>
        /// <returns>The altitude at this point in the FlightRecord</returns>
        public double GetAltitudeAt(int index)
        {
            // Stored altitudes are in metres. Feet divide by 0.3048 and yards by 0.9144, so 100 m
            // reads 328.08 ft or 109.36 yd, and any other unit returns metres. An index outside
            // the list makes ArrayList throw ArgumentOutOfRangeException, as in every indexed
            // getter here.
            if (SettingsContainer.units == Units.METERS)
                return ((Sample)m_samples[index]).altitude;

            if (SettingsContainer.units == Units.FEETS)
                return ((Sample)m_samples[index]).altitude / 0.3048;

            if (SettingsContainer.units == Units.YARDS)
                return ((Sample)m_samples[index]).altitude / 0.9144;

            return ((Sample)m_samples[index]).altitude;
        }

        public double GetAbsAltitudeAt(int index)
        {
            // Applies the same conversion to the absolute altitude.
            if (SettingsContainer.units == Units.METERS)
                return ((Sample)m_samples[index]).absAltitude;

            if (SettingsContainer.units == Units.FEETS)
                return ((Sample)m_samples[index]).absAltitude / 0.3048;

            if (SettingsContainer.units == Units.YARDS)
                return ((Sample)m_samples[index]).absAltitude / 0.9144;

            return ((Sample)m_samples[index]).absAltitude;
        }

        public double GetFilteredAltitudeAt(int index)
        {
            // filter_alt holds what RecalculateAltitude last stored, so until that method runs it
            // reads as the value a new Sample holds.
            if (SettingsContainer.units == Units.METERS)
                return ((Sample)m_samples[index]).filter_alt;

            if (SettingsContainer.units == Units.FEETS)
                return ((Sample)m_samples[index]).filter_alt / 0.3048;

            if (SettingsContainer.units == Units.YARDS)
                return ((Sample)m_samples[index]).filter_alt / 0.9144;

            return ((Sample)m_samples[index]).filter_alt;
        }

        public double GetStartTimeAt()
        {
            // Seconds on the device clock at the start or logging-start marker. It stays 0 when
            // ParseRecordFLT saw neither.
            return m_startTime;
        }

        /// <summary>
        /// Return the time of the flight record at a specified index
        /// </summary>
        /// <param name="index">The position in the flight record</param>
        /// <returns>The time at this point in the FlightRecord</returns>
        public double GetTimeAt(int index)
        {
            return ((Sample)m_samples[index]).time;
        }
        
        /// <summary>
        /// Returns the on board voltage in digital pure voltage
        /// </summary>
        /// <param name="index">The position in the flight record</param>
        /// <returns>The on board voltage at this point in the FlightRecord</returns>
        public double GetPwsVoltageAt(int index)
        {
            // Returns the raw stored value. GetPwsFiltVoltageAt returns the smoothed one.
            return ((Sample)m_samples[index]).pwsVoltage;
        }

        public double GetPwsFiltVoltageAt(int index)
        {
            return ((Sample)m_samples[index]).filt_pwsVoltage;
        }

        public double GetPwsFiltCurrentAt(int index)
        {
            return ((Sample)m_samples[index]).filt_pwsCurrent;
        }

        public double GetPwsCurrentAt(int index)
        {
            return ((Sample)m_samples[index]).pwsCurrent;
        }

        public double GetPwsPowerAt(int index)
        {
            return ((Sample)m_samples[index]).pwsPower;
        }

        public double GetPwsFiltPowerAt(int index)
        {
            return ((Sample)m_samples[index]).filt_pwsPower;
        }

        public double GetPwsEnergyAt(int index)
        {
            return ((Sample)m_samples[index]).pwsEnergy;
        }

        /// <summary>
        /// Returns the temperature data for a specific point in the record
        /// </summary>
        /// <param name="index">Point in the record to return</param>
        /// <returns>Temperature in the point specified</returns>
        public double GetTemperatureAt(int index)
        {
            return ((Sample)m_samples[index]).temperature;
        }

        /// <summary>
        /// Returns the voltage data for a specific point in the record
        /// </summary>
        /// <param name="index">Point in the record to return</param>
        /// <returns>Voltage in the point specified</returns>
        public double GetVoltageAt(int index)
        {
            return ((Sample)m_samples[index]).voltage;
        }

        /// <summary>
        /// Returns the throttle data for a specific point in the record
        /// </summary>
        /// <param name="index">Point in the record to return</param>
        /// <returns>Throttle input value in the point specified</returns>
        public double GetThrottleInLevelAt(int index)
        {
            return ((Sample)m_samples[index]).throttleIn;
        }

        /// <summary>
        /// Returns the throttle data for a specific point in the record
        /// </summary>
        /// <param name="index">Point in the record to return</param>
        /// <returns>Throttle output value in the point specified</returns>
        public double GetThrottleOutLevelAt(int index)
        {
            return ((Sample)m_samples[index]).throttleOut;
        }

        public double GetDiffAt(int index)
        {
            // Rates are in metres per second and use the same divisors as altitude, so 2 m/s reads
            // 6.56 ft/s.
            if (SettingsContainer.units == Units.METERS)
                return ((Sample)m_samples[index]).diff;

            if (SettingsContainer.units == Units.FEETS)
                return ((Sample)m_samples[index]).diff / 0.3048;

            if (SettingsContainer.units == Units.YARDS)
                return ((Sample)m_samples[index]).diff / 0.9144;

            return ((Sample)m_samples[index]).diff;
        }

        /// <summary>
        /// Return whether the sample at a specified index is a marker
        /// </summary>
        /// <param name="index">The position in the flight record</param>
        /// <returns>True if the sample is marked</returns>
        public bool IsMarkedAt(int index)
        {
            return ((Sample)m_samples[index]).mark;
        }

        /// <summary>
        /// Remove selected point as marker
        /// </summary>
        /// <param name="index">Selected point index</param>
        public void RemoveMarkerAt(int index)
        {
            ((Sample)m_samples[index]).mark = false;
        }

        /// <summary>
        /// Only sets the flag. The sample's name and the marker count used during parsing stay as
        /// they were.
        /// </summary>
        public void AddMarkerAt(int index)
        {
            ((Sample)m_samples[index]).mark = true;
        }

        /// <summary>
        /// Gets the note attached to a marker
        /// </summary>
        /// <param name="markerIndex">Marker index</param>
        /// <returns>String with the note</returns>
        public string GetMarkerNote(int markerIndex)
        {
            return ((Sample)m_samples[markerIndex]).note;
        }

        /// <summary>
        /// Sets the note field for a marker
        /// </summary>
        /// <param name="markerIndex">Marker index</param>
        /// <param name="n">String with the note</param>
        public void SetMarkerNote(int markerIndex, string n)
        {
            ((Sample)m_samples[markerIndex]).note = n;
        }

        /// <summary>
        /// Gets the name of a marker
        /// </summary>
        /// <param name="markerIndex">Marker index</param>
        /// <returns>String with the name</returns>
        public string GetMarkerName(int markerIndex)
        {
            return ((Sample)m_samples[markerIndex]).name;
        }

        /// <summary>
        /// Sets the name field for a marker
        /// </summary>
        /// <param name="markerIndex">Marker index</param>
        /// <param name="n">String with the name</param>
        public void SetMarkerName(int markerIndex, string n)
        {
            ((Sample)m_samples[markerIndex]).name = n;
        }

        public void SetNewZero(int zeroIndex, double zeroTime)
        {
            // An index of 0 or less leaves the record unchanged.
            if (zeroIndex <= 0) return;

            System.Collections.ArrayList newArray = new System.Collections.ArrayList();
            int index;

            // Snaps the cut to the last sample at or before zeroTime whose successor is at or
            // after it. With times 0, 0.5, 1.0 and 1.5 and a zeroTime of 0.7, that is index 1 at
            // 0.5 s. If no pair brackets the time, the given index and time are used as they are.
            for (int i = 0; i < m_samples.Count - 1; i++)
            {
                if (((Sample)m_samples[i]).time <= zeroTime & ((Sample)m_samples[i + 1]).time >= zeroTime)
                {
                    zeroIndex = i;
                    zeroTime = ((Sample)m_samples[i]).time;
                    break;
                }
            }

            newArray = new System.Collections.ArrayList();
            // GetRange returns a view onto m_samples, so the tail is copied into newArray before
            // m_samples is cleared and refilled.
            newArray.AddRange(this.m_samples.GetRange(zeroIndex, m_samples.Count - zeroIndex));
            this.m_samples.Clear();
            this.m_samples.AddRange(newArray);

            index = 0;
            int index2 = 0;
            int index3 = 0;
            int index4 = 0;
            int index5 = 0;
            int index6 = 0;
            // Shifts every time so that the cut sample becomes 0 s, and rescans all six extremes
            // against the current best sample, so ties keep the earliest index. The example above
            // leaves times 0, 0.5 and 1.0.
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                Sample sample = (Sample)this.m_samples[i];
                ((Sample)m_samples[i]).time -= zeroTime;
                if (sample.altitude > ((Sample)m_samples[index]).altitude)
                {
                    index = i;
                }
                if (sample.diff > ((Sample)m_samples[index2]).diff)
                {
                    index2 = i;
                }
                if (sample.altitude < ((Sample)m_samples[index3]).altitude)
                {
                    index3 = i;
                }
                if (sample.diff < ((Sample)m_samples[index4]).diff)
                {
                    index4 = i;
                }
                if (sample.temperature > ((Sample)m_samples[index5]).temperature)
                {
                    index5 = i;
                }
                if (sample.temperature < ((Sample)m_samples[index6]).temperature)
                {
                    index6 = i;
                }
            }
            this.m_indexOfMaxAltValue = index;
            this.m_indexOfMaxDiffValue = index2;
            this.m_indexOfMinAltValue = index3;
            this.m_indexOfMinDiffValue = index4;
            this.m_indexOfMaxTempValue = index5;
            this.m_indexOfMinTempValue = index6;
            // The total time is the last shifted time rounded to one decimal.
            m_totalTimeInSec = (float)System.Math.Round(((Sample)m_samples[m_samples.Count - 1]).time, 1);
        }

        public void SetNewEnd(int endIndex, double endTime)
        {
            // An end index at or past the last position leaves the record unchanged.
            if (endIndex >= m_samples.Count)
                return;

            System.Collections.ArrayList newArray = new System.Collections.ArrayList();
            int index;

            // Uses the same snapping as SetNewZero. With times 0, 0.5, 1.0 and 1.5 and an endTime
            // of 0.7, the end becomes index 1, and samples 0 and 1 remain. Times are not shifted.
            for (int i = 0; i < m_samples.Count - 1; i++)
            {
                if (((Sample)m_samples[i]).time <= endTime & ((Sample)m_samples[i + 1]).time >= endTime)
                {
                    endIndex = i;
                    endTime = ((Sample)m_samples[i]).time;
                    break;
                }
            }

            newArray = new System.Collections.ArrayList();
            // Copies the range before clearing, as in SetNewZero. endIndex + 1 keeps the end
            // sample itself.
            newArray.AddRange(this.m_samples.GetRange(0, endIndex + 1));
            this.m_samples.Clear();
            this.m_samples.AddRange(newArray);

            index = 0;
            int index2 = 0;
            int index3 = 0;
            int index4 = 0;
            int index5 = 0;
            int index6 = 0;
            for (int i = 0; i < this.m_samples.Count; i++)
            {
                Sample sample = (Sample)this.m_samples[i];
                if (sample.altitude > ((Sample)m_samples[index]).altitude)
                {
                    index = i;
                }
                if (sample.diff > ((Sample)m_samples[index2]).diff)
                {
                    index2 = i;
                }
                if (sample.altitude < ((Sample)m_samples[index3]).altitude)
                {
                    index3 = i;
                }
                if (sample.diff < ((Sample)m_samples[index4]).diff)
                {
                    index4 = i;
                }
                if (sample.temperature > ((Sample)m_samples[index5]).temperature)
                {
                    index5 = i;
                }
                if (sample.temperature < ((Sample)m_samples[index6]).temperature)
                {
                    index6 = i;
                }
            }
            this.m_indexOfMaxAltValue = index;
            this.m_indexOfMaxDiffValue = index2;
            this.m_indexOfMinAltValue = index3;
            this.m_indexOfMinDiffValue = index4;
            this.m_indexOfMaxTempValue = index5;
            this.m_indexOfMinTempValue = index6;
            m_totalTimeInSec = (float)System.Math.Round(((Sample)m_samples[m_samples.Count - 1]).time, 1);
        }

        /// <summary>
        /// Parte el registro en dos registros usando el punto del grafico medio y el tiempo indicado
        /// </summary>
        /// <param name="splitIndex"></param>
        /// <param name="splitTime"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<FlightRecord> Split(int splitIndex, double splitTime)
        {
            // Each part's extremes start at its first sample, index 0.
            double minDiff = ((Sample)m_samples[0]).diff, maxDiff = minDiff;
            double minAlt = ((Sample)m_samples[0]).altitude, maxAlt = minAlt;
            double maxTemp = ((Sample)m_samples[0]).temperature, minTemp = maxTemp;
            // Set when a copied sample's name contains F5J, so the F5J altitude goes only to the
            // part that holds that marker.
            bool F5Jmark = false;

            System.Collections.Generic.List<FlightRecord> rVal = new System.Collections.Generic.List<FlightRecord>();
            FlightRecord record1, record2;

            // Uses the same snapping as SetNewZero. With times 0, 0.5, 1.0 and 1.5 and a splitTime
            // of 0.7, the split falls at index 1.
            for (int i = 0; i < m_samples.Count - 1; i++)
            {
                if (((Sample)m_samples[i]).time <= splitTime & ((Sample)m_samples[i + 1]).time >= splitTime)
                {
                    splitIndex = i;
                    splitTime = ((Sample)m_samples[i]).time;
                    break;
                }
            }

            // Each part is a new record that copies the header fields, and the original record is
            // not modified. Only the Sample fields listed below are copied, so absAltitude, the
            // power-sensor values and the filtered values start fresh in both parts.
            record1 = new FlightRecord();
            record1.AirportName = this.AirportName;
            record1.Name = this.Name + "_1";
            record1.Note = this.Note;
            record1.PilotName = this.PilotName;
            record1.RecordDateTime = this.RecordDateTime;
            record1.FirmwareVersion = this.FirmwareVersion;
            record1.DeviceVersion = this.DeviceVersion;
            record1.DeviceType = this.DeviceType;
            record1.m_sampleTimeInSec = this.SampleTimeInSec;
            record1.ParametersToLog = this.ParametersToLog;
            record1.DeviceSettings = this.DeviceSettings;
            record1.LogVersion = this.LogVersion;
            record1.RecordDateTime = this.RecordDateTime;

            // The first part takes samples 0 through splitIndex inclusive, with their times
            // unchanged.
            for (int i = 0; i <= splitIndex; i++)
            {
                Sample sample = new Sample();

                sample.altitude = ((Sample)this.m_samples[i]).altitude;
                sample.diff = ((Sample)this.m_samples[i]).diff;
                sample.mark = ((Sample)this.m_samples[i]).mark;
                sample.name = ((Sample)this.m_samples[i]).name;
                sample.note = ((Sample)this.m_samples[i]).note;
                sample.temperature = ((Sample)this.m_samples[i]).temperature;
                sample.throttleIn = ((Sample)this.m_samples[i]).throttleIn;
                sample.voltage = ((Sample)this.m_samples[i]).voltage;
                sample.pressure = ((Sample)this.m_samples[i]).pressure;
                sample.zeroPressure = ((Sample)this.m_samples[i]).zeroPressure;
                sample.time = ((Sample)this.m_samples[i]).time;
                sample.throttleOut = ((Sample)this.m_samples[i]).throttleOut;
                record1.m_samples.Add(sample);

                if (sample.name.Contains("F5J")) F5Jmark = true;

                if (sample.altitude > maxAlt)
                {
                    record1.m_indexOfMaxAltValue = record1.m_samples.IndexOf(sample);
                    maxAlt = sample.altitude;
                }

                if (sample.altitude < minAlt)
                {
                    record1.m_indexOfMinAltValue = record1.m_samples.IndexOf(sample);
                    minAlt = sample.altitude;
                }

                if (sample.temperature > maxTemp)
                {
                    record1.m_indexOfMaxTempValue = record1.m_samples.IndexOf(sample);
                    maxTemp = sample.temperature;
                }

                if (sample.temperature < minTemp)
                {
                    record1.m_indexOfMinTempValue = record1.m_samples.IndexOf(sample);
                    minTemp = sample.temperature;
                }

                if (sample.diff > maxDiff)
                {
                    record1.m_indexOfMaxDiffValue = record1.m_samples.IndexOf(sample);
                    maxDiff = sample.diff;
                }

                if (sample.diff < minDiff)
                {
                    record1.m_indexOfMinDiffValue = record1.m_samples.IndexOf(sample);
                    minDiff = sample.diff;
                }
            }
            if (F5Jmark) record1.m_f5jAltitude = this.m_f5jAltitude;
            else record1.m_f5jAltitude = 0;

            // In both parts, the total time is the last sample's time rounded to two decimals.
            record1.m_totalTimeInSec = (float)System.Math.Round(((Sample)record1.m_samples[record1.m_samples.Count - 1]).time, 2);
            rVal.Add(record1);

            // The second part's extremes are seeded from the split sample, which becomes its index
            // 0.
            minDiff = maxDiff = ((Sample)m_samples[splitIndex]).diff;
            minAlt = maxAlt = ((Sample)m_samples[splitIndex]).altitude;
            maxTemp = minTemp = ((Sample)m_samples[splitIndex]).temperature;
            F5Jmark = false;

            record2 = new FlightRecord();
            record2.AirportName = this.AirportName;
            record2.Name = this.Name + "_2";
            record2.Note = this.Note;
            record2.PilotName = this.PilotName;
            record2.FirmwareVersion = this.FirmwareVersion;
            record2.DeviceVersion = this.DeviceVersion;
            record2.DeviceType = this.DeviceType;
            record2.m_sampleTimeInSec = this.SampleTimeInSec;
            record2.ParametersToLog = this.ParametersToLog;
            record2.DeviceSettings = this.DeviceSettings;
            record2.LogVersion = this.LogVersion;
            record2.RecordDateTime = this.RecordDateTime;

            // This loop starts at splitIndex again, so the split sample ends the first part and
            // opens the second. With the split at 0.5 s, the second part's times 0.5, 1.0 and 1.5
            // become 0, 0.5 and 1.0.
            for (int i = splitIndex; i < m_samples.Count; i++)
            {
                Sample sample = new Sample();

                sample.altitude = ((Sample)this.m_samples[i]).altitude;
                sample.diff = ((Sample)this.m_samples[i]).diff;
                sample.mark = ((Sample)this.m_samples[i]).mark;
                sample.name = ((Sample)this.m_samples[i]).name;
                sample.note = ((Sample)this.m_samples[i]).note;
                sample.temperature = ((Sample)this.m_samples[i]).temperature;
                sample.throttleIn = ((Sample)this.m_samples[i]).throttleIn;
                sample.voltage = ((Sample)this.m_samples[i]).voltage;
                sample.pressure = ((Sample)this.m_samples[i]).pressure;
                sample.zeroPressure = ((Sample)this.m_samples[i]).zeroPressure;
                sample.time = ((Sample)this.m_samples[i]).time - ((Sample)this.m_samples[splitIndex]).time;
                sample.throttleOut = ((Sample)this.m_samples[i]).throttleOut;
                record2.m_samples.Add(sample);

                if (sample.name.Contains("F5J")) F5Jmark = true;

                if (sample.altitude > maxAlt)
                {
                    record2.m_indexOfMaxAltValue = record2.m_samples.IndexOf(sample);
                    maxAlt = sample.altitude;
                }

                if (sample.altitude < minAlt)
                {
                    record2.m_indexOfMinAltValue = record2.m_samples.IndexOf(sample);
                    minAlt = sample.altitude;
                }

                if (sample.temperature > maxTemp)
                {
                    record2.m_indexOfMaxTempValue = record2.m_samples.IndexOf(sample);
                    maxTemp = sample.temperature;
                }

                if (sample.temperature < minTemp)
                {
                    record2.m_indexOfMinTempValue = record2.m_samples.IndexOf(sample);
                    minTemp = sample.temperature;
                }

                if (sample.diff > maxDiff)
                {
                    record2.m_indexOfMaxDiffValue = record2.m_samples.IndexOf(sample);
                    maxDiff = sample.diff;
                }

                if (sample.diff < minDiff)
                {
                    record2.m_indexOfMinDiffValue = record2.m_samples.IndexOf(sample);
                    minDiff = sample.diff;
                }
            }

            if (F5Jmark)
                record2.m_f5jAltitude = this.m_f5jAltitude;
            else
                record2.m_f5jAltitude = 0;

            record2.m_totalTimeInSec = (float)System.Math.Round(((Sample)record2.m_samples[record2.m_samples.Count - 1]).time, 2);
            rVal.Add(record2);

            return rVal;
        }

        private float CalculateAltitude_IS(float p)
        {
            float n = 0;
            float m = 0;

            // Piecewise linear: each pressure band has its own slope m and offset n, and the
            // result is n - p × m. At p = 100000 the band below 100600 gives 8710 - 8600 = 110.
            // Pressures of 110000 or more leave n and m at 0 and return 0.
            if (p < 34900)
            {
                m = 0.21f;
                n = 15464;
            }
            else if (p < 40050)
            {
                m = 0.186f;
                n = 14626;
            }
            else if (p < 45000)
            {
                m = 0.168f;
                n = 13905;
            }
            else if (p < 49900)
            {
                m = 0.154f;
                n = 13275;
            }
            else if (p < 54900)
            {
                m = 0.142f;
                n = 12676;
            }
            else if (p < 60000)
            {
                m = 0.132f;
                n = 12127;
            }
            else if (p < 65000)
            {
                m = 0.123f;
                n = 11587;
            }
            else if (p < 70000)
            {
                m = 0.116f;
                n = 11132;
            }
            else if (p < 74800)
            {
                m = 0.109f;
                n = 10642;
            }
            else if (p < 80000)
            {
                m = 0.104f;
                n = 10268;
            }
            else if (p < 85000)
            {
                m = 0.098f;
                n = 9788;
            }
            else if (p < 89750)
            {
                m = 0.094f;
                n = 9448;
            }
            else if (p < 94750)
            {
                m = 0.09f;
                n = 9089;
            }
            else if (p < 100600)
            {
                m = 0.086f;
                n = 8710;
            }
            else if (p < 110000)
            {
                m = 0.081f;
                n = 8207;
            }

            return n - p * m;
        }

        public const float G = 9.810665f;
        public const float R = 287.05f;
        public const float ADD_KELVIN = 273.15f;
        public const float CORRECTION = 0f;

        /// <summary>
        /// Coefficients for CalculateAltitude5thOrderPolynomial, from p1 on the fifth power down to
        /// the constant p6.
        /// </summary>
        public const float p1 = -4.3202985E-12f;
        public const float p2 = 2.0996767E-8f;
        public const float p3 = -4.3326156E-5f;
        public const float p4 = 0.050567817f;
        public const float p5 = -41.95618f;
        public const float p6 = 18148.986f;

        private float CalculateAltitude5thOrderPolynomial(float p)
        {
            // The input is divided by 100 and the polynomial is evaluated by Horner's rule, so an
            // input of 101325 gives close to 0 m. The last steps cancel terms near 18149, where
            // one float step is about 0.002.
            p = p / 100;
            return (float)(((((p1 * p + p2) * p + p3) * p + p4) * p + p5) * p + p6);
        }

        public void SetZeroAltitude(double zeroAltitude, int actualIndex)
        {
            // Only indices from 1 to Count - 1 are accepted, so index 0 or an index out of range
            // changes nothing.
            if (actualIndex > 0 && actualIndex < m_samples.Count)
            {
                // Every relative altitude drops by this sample's value, so this sample reads 0 m.
                // A 12.0 m reference turns 30.0 m into 18.0 m. absAltitude, the rates and the
                // extreme indices are left as they are.
                double zeroLevel = ((Sample)m_samples[actualIndex]).altitude;

                foreach (Sample sample in m_samples)
                {
                    sample.altitude -= zeroLevel;
                }
            }
        }

        /// <summary>
        /// Returns the log device settings
        /// </summary>
        /// <returns>The log device settings</returns>
        public string DeviceSettings
        {
            set { m_deviceSettings = value;}
            get { return m_deviceSettings; }
        }

        /// <summary>
        /// Returns the log sample collection
        /// </summary>
        /// <returns>The log sample collection</returns>
        public System.Collections.ArrayList Samples
        {
            // Returns the live list, not a copy, so a caller that adds or removes samples bypasses
            // the extreme-index and total-time bookkeeping.
            get { return m_samples; }
        }


        /// <summary>
        /// Returns the time betwen samples in seconds
        /// </summary>
        /// <returns>The time betwen samples in seconds</returns>
        public float SampleTimeInSec
        {
            get { return m_sampleTimeInSec; }
        }


        /// <summary>
        /// Returns the total time of the flight record in seconds
        /// </summary>
        /// <returns>Total time of the recording</returns>
        public float TotalTimeInSec
        {
            get { return m_totalTimeInSec; }
        }
        
        /// <summary>
        /// Returns the total samples of the flight record
        /// </summary>
        /// <returns>Total samples of the record</returns>
        public int TotalSamples
        {
            get { return m_samples.Count; }
        }

        /// <summary>
        /// Displays the type of recording
        /// </summary>
        public int LogVersion
        {
            get { return m_logVersion; }
            set { m_logVersion = value; }
        }

        /// <summary>
        /// Gets or sets the note for the flight record
        /// </summary>
        public string Note
        {
            get { return m_recordNote; }
            set { m_recordNote = value; }
        }

        /// <summary>
        /// Gets or sets the type of device used for the flight record
        /// </summary>
        public BelleRio.DeviceVersion.DEVICE DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }

        /// <summary>
        /// Gets or sets the device version used for the flight record
        /// </summary>
        public int DeviceVersion
        {
            get { return m_deviceVersion; }
            set { m_deviceVersion = value; }
        }

        /// <summary>
        /// Gets or sets the name for the flight record
        /// </summary>
        public string Name
        {
            get { return m_recordName; }
            set { m_recordName = value; }
        }

        /// <summary>
        /// Gets or sets the pilot name
        /// </summary>
        public string PilotName
        {
            get { return m_pilotName; }
            set { m_pilotName = value; }
        }

        /// <summary>
        /// Gets or sets the device's firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get { return m_firmwareVersion; }
            set { m_firmwareVersion = value; }
        }

        /// <summary>
        /// Gets or sets the airport (flying place)
        /// </summary>
        public string AirportName
        {
            get { return m_airportName; }
            set { m_airportName = value; }
        }

        /// <summary>
        /// Gets or sets the time and date for the lauch of the device
        /// </summary>
        public DateTime RecordDateTime
        {
            get { return m_recordDateTime; }
            set { m_recordDateTime = value; }
        }

        /// <summary>
        /// Gets the index of the sample with the maximum altitude value
        /// </summary>
        public int MaxAltIndex
        {
            get { return m_indexOfMaxAltValue; }
        }

        /// <summary>
        /// Gets the index of the sample with the minumum altitude value
        /// </summary>
        public int MinAltIndex
        {
            get { return m_indexOfMinAltValue; }
        }

        /// <summary>
        /// Gets the index of the sample with the maximum temperature value
        /// </summary>
        public int MaxTempIndex
        {
            get { return m_indexOfMaxTempValue; }
        }

        /// <summary>
        /// Gets the index of the sample with the minimum temperature value
        /// </summary>
        public int MinTempIndex
        {
            get { return m_indexOfMinTempValue; }
        }

        /// <summary>
        /// Gets the index of the sample with the maximum diff value (climb rate)
        /// </summary>
        public int MaxDiffIndex
        {
            get { return m_indexOfMaxDiffValue; }
        }

        /// <summary>
        /// Gets the index of the sample with the minimun diff value (descend rate)
        /// </summary>
        public int MinDiffIndex
        {
            get { return m_indexOfMinDiffValue; }
        }

        /// <summary>
        /// Return the altitude of the F5J maneuver
        /// </summary>
        public double F5J_Altitude
        {
            get
            {
                // Converted in the same way as altitudes, so 100 m reads 328.08 ft.
                if (SettingsContainer.units == Units.METERS)
                    return m_f5jAltitude;

                if (SettingsContainer.units == Units.FEETS)
                    return m_f5jAltitude / 0.3048;

                if (SettingsContainer.units == Units.YARDS)
                    return m_f5jAltitude / 0.9144;

                return m_f5jAltitude;
            }
        }

        /// <summary>
        /// Return the parameters marked as to log
        /// </summary>
        public int ParametersToLog
        {
            get { return m_loggedParameters; }
            set { m_loggedParameters = value; }
        }

        public bool StartTrigger
        {
            get { return m_startTrigger; }
        }

        public double OffsetTime
        {
            // Stays 0 unless a start or logging-start marker set it in ParseRecordFLT.
            get { return m_offsetTime; }
        }
    }
}
