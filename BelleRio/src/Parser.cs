/*
 * Decodes a flight log into fields. The main constructor reads the file in 32-byte frames and
 * keeps the 31 payload bytes of each frame whose XOR checksum holds, stopping at the first frame
 * that fails. It then parses a fixed header and a versioned settings block out of that de-framed
 * buffer. Two other constructors read raw bytes instead: one reads a settings block at the start
 * of a file, the other only the header serial number. After construction, callers step through
 * body records by calling BodyParser until EndOfData is true; each call advances the shared cursor
 * m_amountOfData and refreshes the per-record fields behind the properties.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace BelleRio
{
    /// <summary>
    /// Flight parser
    /// </summary>
    class Parser
    {
        /// <summary>
        /// Indices into c_bodySize for one body record, in the order BodyParser reads them;
        /// PRESSURE must stay 0 because BodyRead tests position 0 to detect the marker bit.
        /// </summary>
        private enum C_DATA
        {
            PRESSURE,
            TEMPERATURE,
            THROTTLE_IN,
            VOLTAGE,
            THROTTLE_OUT,
            PWS_VOLTAGE,
            PWS_CURRENT,
            PWS_ENERGY,
            TYPE,
            TIME,
            VALUE
        }

        /// <summary>
        /// Indices into c_headerSize in the header's byte order, so HeaderRead finds a field's
        /// offset by summing the widths of all earlier members.
        /// </summary>
        private enum C_HEADER
        {
            FLT,
            LOG_VERSION,
            UID,
            SERIAL_NUMBER,
            SETTINGS,
            ZERO_PRESSURE,
            RESERVED,
            END
        }

        /// <summary>
        /// Settings slots for log version 1, indexing c_settingSize_1_2_3; each member's value is
        /// its slot, and SettingsRead sums the widths of all lower slots to get its offset.
        /// </summary>
        private enum C_SETTINGS_LOG_1
        {
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            LOGGING_OPTIONS,
            SAMPLE_TIME,
            MEAS_SCREEN_TOOGLE_TIME,
            TRIGGER_ALTITUDE,
            LOGGED_DATA,
            SHOW_SCREEN,
            MEASURE_SCREEN,
            COM_SETTINGS,
            FW_VERSION_H,
            FW_VERSION_L,
            MEAS_SCREEN_TIME_DURATION,
            DUMMY,
            RESERVED
        }

        /// <summary>
        /// Log version 2 uses the same 32-byte table as version 1; only the last four-byte slot is
        /// read as a serial number instead of a reserved value.
        /// </summary>
        private enum C_SETTINGS_LOG_2
        {
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            LOGGING_OPTIONS,
            SAMPLE_TIME,
            MEAS_SCREEN_TOOGLE_TIME,
            TRIGGER_ALTITUDE,
            LOGGED_DATA,
            SHOW_SCREEN,
            MEASURE_SCREEN,
            COM_SETTINGS,
            FW_VERSION_H,
            FW_VERSION_L,
            MEAS_SCREEN_TIME_DURATION,
            DUMMY,
            SERIAL_NUMBER
        }

        /// <summary>
        /// Log version 3 layout, also on the 32-byte table; explicit values make some names share a
        /// slot rather than add one.
        /// </summary>
        private enum C_SETTINGS_LOG_3
        {
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            LOGGING_OPTIONS,
            SAMPLE_TIME,
            MEAS_SCREEN_TOOGLE_TIME,
            TRIGGER_ALTITUDE,
            LOGGED_DATA,
            SHOW_SCREEN,
            /// <summary>
            /// Equal to SHOW_SCREEN, so FontSizeScreen and ShowScreen are read from the same
            /// one-byte slot; MEASURE_SCREEN still lands on slot 9 because numbering continues from
            /// 8.
            /// </summary>
            FONT_SIZE_SCREEN = 8,
            MEASURE_SCREEN,
            COM_SETTINGS,
            FW_VERSION_H,
            FW_VERSION_L,
            MEAS_SCREEN_TIME_DURATION,
            /// <summary>
            /// Equal to MEAS_SCREEN_TIME_DURATION, so LED_Show and InitScreenTimeDuration read the
            /// same byte; ANTI_ZOOM then takes slot 14 and SERIAL_NUMBER the four-byte slot 15.
            /// </summary>
            LED = 13,
            ANTI_ZOOM,
            SERIAL_NUMBER
        }
        /// <summary>
        /// Log version 4 extends the version 3 slots with four one-byte slots, 16 to 19, matching
        /// the twenty entries of c_settingSize_4 (36 bytes).
        /// </summary>
        private enum C_SETTINGS_LOG_4
        {
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            LOGGING_OPTIONS,
            SAMPLE_TIME,
            MEAS_SCREEN_TOOGLE_TIME,
            TRIGGER_ALTITUDE,
            LOGGED_DATA,
            SHOW_SCREEN,
            FONT_SIZE_SCREEN = 8,
            MEASURE_SCREEN,
            COM_SETTINGS,
            FW_VERSION_H,
            FW_VERSION_L,
            MEAS_SCREEN_TIME_DURATION,
            LED = 13,
            ANTI_ZOOM,
            SERIAL_NUMBER,
            ENERGY_LIMIT,
            PWM_OUT_DOWN_TIME,
            CURRENT_COMPETITION,
            DUMMY
        }

        /// <summary>
        /// Log version 5 layout of 41 slots over c_settingSize_5 (80 bytes): slots 20 to 39 are two
        /// bytes each, and LOG_VER, slot 40, is four bytes at offset 76 from the settings start.
        /// </summary>
        private enum C_SETTINGS_LOG_5
        {
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            LOGGING_OPTIONS,
            SAMPLE_TIME,
            MEAS_SCREEN_TOOGLE_TIME,
            TRIGGER_ALTITUDE,
            LOGGED_DATA,
            SHOW_SCREEN,
            FONT_SIZE_SCREEN = 8,
            MEASURE_SCREEN,
            COM_SETTINGS,
            FW_VERSION_H,
            FW_VERSION_L,
            MEAS_SCREEN_TIME_DURATION,
            LED = 13,
            ANTI_ZOOM,
            SERIAL_NUMBER,
            ENERGY_LIMIT,
            PWM_OUT_DOWN_TIME,
            CURRENT_COMPETITION,
            DUMMY,
            NUMBERFLIGHTS,

            TRIGGER_ALTITUDE1,
            TRIGGER_ALTITUDE2,
            TRIGGER_ALTITUDE3,
            TRIGGER_ALTITUDE4,
            TRIGGER_ALTITUDE5,
            TRIGGER_ALTITUDE6,
            TRIGGER_ALTITUDE7,
            TRIGGER_ALTITUDE8,
            TRIGGER_ALTITUDE9,
            TRIGGER_ALTITUDE10,
            TRIGGER_ALTITUDE11,
            TRIGGER_ALTITUDE12,
            TRIGGER_ALTITUDE13,
            TRIGGER_ALTITUDE14,
            TRIGGER_ALTITUDE15,
            ENERGY_LIMIT_JOULE,
            HEIGHT_LIMIT,

            RESERVED1,
            RESERVED2,
            LOG_VER,
        }
        /// <summary>
        /// Log version 6 layout of 46 slots over c_settingSize_6 (100 bytes). Slots 20 to 37 are
        /// two bytes; mLink1 and LOG_VER take four each, mLink2 three, reserved one, and reserved1
        /// to reserved4 four each. LOG_VER starts 76 bytes into the settings, the same place as in
        /// version 5.
        /// </summary>
        private enum C_SETTINGS_LOG_6
        {
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            LOGGING_OPTIONS,
            SAMPLE_TIME,
            MEAS_SCREEN_TOOGLE_TIME,
            TRIGGER_ALTITUDE,
            LOGGED_DATA,
            SHOW_SCREEN,
            FONT_SIZE_SCREEN = 8,
            MEASURE_SCREEN,
            COM_SETTINGS,
            FW_VERSION_H,
            FW_VERSION_L,
            MEAS_SCREEN_TIME_DURATION,
            LED = 13,
            ANTI_ZOOM,
            SERIAL_NUMBER,
            ENERGY_LIMIT,
            PWM_OUT_DOWN_TIME,
            CURRENT_COMPETITION,
            DUMMY,
            NUMBERFLIGHTS,

            TRIGGER_ALTITUDE1,
            TRIGGER_ALTITUDE2,
            TRIGGER_ALTITUDE3,
            TRIGGER_ALTITUDE4,
            TRIGGER_ALTITUDE5,
            TRIGGER_ALTITUDE6,
            TRIGGER_ALTITUDE7,
            TRIGGER_ALTITUDE8,
            TRIGGER_ALTITUDE9,
            TRIGGER_ALTITUDE10,
            TRIGGER_ALTITUDE11,
            TRIGGER_ALTITUDE12,
            TRIGGER_ALTITUDE13,
            TRIGGER_ALTITUDE14,
            TRIGGER_ALTITUDE15,
            ENERGY_LIMIT_JOULE,
            HEIGHT_LIMIT,

            /// <summary>
            /// The lowercase members are read by SettingsParserLog6 into the mLink, zoom-window and
            /// second competition-options fields; reserved2 to reserved4 are not read by this
            /// class, but their widths still count toward the 100-byte sum.
            /// </summary>
            mLink1,
            LOG_VER,
            mLink2,
            reserved,
            reserved1,
            reserved2,
            reserved3,
            reserved4,

        }

        /// <summary>
        /// Built by HeaderRead from the three 32-bit words of the UID field, joined as decimal text
        /// from the last word to the first.
        /// </summary>
        private string m_UID;
        /// <summary>
        /// Serial number from the four header bytes, kept apart from m_serialNumberSett, which
        /// comes from the settings block.
        /// </summary>
        private int m_serialNumberHeader;
        /// <summary>
        /// Raw three-byte header value, exposed unscaled through ZeroPressure.
        /// </summary>
        private int m_zeroPressure;
        private int m_headerReserved;

        /// <summary>
        /// Set by the settings-only constructor when exactBytesSettingsForBCKFW is found in the raw
        /// window at file bytes 500 to 535.
        /// </summary>
        private bool m_badBckFw;

        // Data
        private int m_pressure;
        /// <summary>
        /// m_pressure through m_pwsEnergy hold raw values of the record last read by BodyParser;
        /// the properties scale them, and a field a record does not contain keeps its value from an
        /// earlier record.
        /// </summary>
        private int m_temperature;
        private int m_voltage;
        private int m_throttleIn;
        private int m_throttleOut;
        private int m_pwsVoltage;
        private int m_pwsCurrent;
        private int m_pwsPower;
        private int m_pwsEnergy;

        /// <summary>
        /// Marker fields, filled only for records whose pressure carried the marker bit.
        /// </summary>
        private int m_type;
        private int m_time;
        private int m_value;

        //Settings
        private short m_competitionOptions;
        /// <summary>
        /// The settings fields from m_competitionOptions on are filled by whichever
        /// SettingsParserLogN matches the version; fields the version lacks stay 0, or null for
        /// m_measScreen.
        /// </summary>
        private short m_switchAltitude;
        private short m_switchTime;
        private short m_loggingOptions;
        private int m_sampleTime;
        private int m_measScreenToogleTime;
        private short m_triggerAltitude;
        private int m_loggedData;
        private int m_showScreen;
        private int m_fontSizeScreen;
        /// <summary>
        /// One int per byte of the six-byte MEASURE_SCREEN slot, each 0 to 255.
        /// </summary>
        private int[] m_measScreen;
        private int m_COMA_COMB_Settings;
        private int m_fw_version_h;
        private int m_fw_version_l;
        private int m_initScreenTimeDuration;
        private int m_reserved;
        /// <summary>
        /// Serial number from the settings block; ShouldNotLogPWS tests its low byte, and it stays
        /// 0 for log version 1, which has no such slot.
        /// </summary>
        private int m_serialNumberSett;
        private int m_antiZoom;
        private int m_LED_show;
        private int m_energyLimit;
        private int m_currentCompetition;
        private int m_pwmOutDownTime;



        // Log version 5 additional settings

        private short m_NumberOfFlights;

        /// <summary>
        /// Per-flight trigger altitudes from log versions 5 and 6, slots 21 to 35, exposed as
        /// SwitchAltitude1 to SwitchAltitude15.
        /// </summary>
        private short m_triggerAltitude1;
        private short m_triggerAltitude2;
        private short m_triggerAltitude3;
        private short m_triggerAltitude4;
        private short m_triggerAltitude5;
        private short m_triggerAltitude6;
        private short m_triggerAltitude7;
        private short m_triggerAltitude8;
        private short m_triggerAltitude9;
        private short m_triggerAltitude10;
        private short m_triggerAltitude11;
        private short m_triggerAltitude12;
        private short m_triggerAltitude13;
        private short m_triggerAltitude14;
        private short m_triggerAltitude15;

        private short m_energyLimitJoule;
        private short m_heightLimit;
        /// <summary>
        /// Read from the four-byte mLink1 and three-byte mLink2 slots of log 6; MlinkSetParser
        /// splits them into 4-bit values.
        /// </summary>
        private int m_mLink1_0to7_setts;
        private int m_mLink2_7to12_setts;

        /// <summary>
        /// Both are read from the reserved and reserved1 slots of the log 6 layout.
        /// </summary>
        private int m_zoomTimeWindow;
        private short m_competitionOptions2;

        //Log version
        private int m_logVer;

        //Stream
        private MemoryStream m_rawDataStream = new MemoryStream();
        // Log parameters
        private long m_rawDataLength;
        /// <summary>
        /// m_rawDataLength above counts the usable bytes in m_rawDataArrayOfBytes and bounds every
        /// header, settings and body read; the Part fields belong to the separate window filled by
        /// ReadFilePart.
        /// </summary>
        private long m_rawDataLengthPart;
        /// <summary>
        /// Body cursor: bytes of body data consumed so far, counted from the end of the header;
        /// each successful BodyRead adds its field width.
        /// </summary>
        private long m_amountOfData;
        /// <summary>
        /// Holds payload bytes only (no checksum bytes) in the main constructor, or raw file bytes
        /// in the other two; all header, settings and body offsets index this array.
        /// </summary>
        private byte[] m_rawDataArrayOfBytes;
        private byte[] m_rawDataArrayOfBytesPart;

        //For readable data
        private int m_readableDataOffset = 500;
        /// <summary>
        /// Window of the raw file, 36 bytes starting at byte 500, that the settings-only
        /// constructor scans for the pattern.
        /// </summary>
        private int m_readableDataCount = 36;

        /// <summary>
        /// True when the current record's pressure carried the marker bit; it is set only while
        /// reading PRESSURE and then gates TYPE, TIME and VALUE.
        /// </summary>
        private bool m_markerFlag;

        // Header parameters
        private int[] c_headerSize = { 3, 1, 12, 4, 0, 3, 2, 3 };
        /// <summary>
        /// c_headerSize above and c_bodySize here give byte widths indexed by C_HEADER and C_DATA.
        /// The SETTINGS width in c_headerSize starts at 0 and is set per instance, so every header
        /// offset after it moves with the log version; while it is 0 the header totals 28 bytes.
        /// </summary>
        private int[] c_bodySize = { 3, 1, 1, 1, 1, 2, 2, 2, 1, 4, 2 };
        // Settings
        private int m_offsetSettings;
        /// <summary>
        /// Width tables indexed by the settings enums, summing to 32, 36, 80 and 100 bytes. Widths
        /// above four bytes can only go through SettingsReadArray, because SettingsRead copies into
        /// a four-byte buffer.
        /// </summary>
        private int[] c_settingSize_1_2_3 = { 2, 2, 2, 2, 1, 1, 2, 4, 1, 6, 1, 1, 1, 1, 1, 4 };
        private int[] c_settingSize_4 = { 2, 2, 2, 2, 1, 1, 2, 4, 1, 6, 1, 1, 1, 1, 1, 4, 1, 1, 1, 1 };
        private int[] c_settingSize_5 = { 2, 2, 2, 2, 1, 1, 2, 4, 1, 6, 1, 1, 1, 1, 1, 4, 1, 1, 1, 1, 2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,4};
        private int[] c_settingSize_6 = { 2, 2, 2, 2, 1, 1, 2, 4, 1, 6, 1, 1, 1, 1, 1, 4, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 4,4,3, 1,4,4,4,4 };


        // Flags
        private long m_actualData;
        /// <summary>
        /// m_actualData above holds the header size once the main constructor finishes; m_endOfData
        /// is set when a body read runs out of data and stays set.
        /// </summary>
        private bool m_endOfData;

        //Backup flags
        byte[] exactBytesSettingsForBCKFW = { 0x42, 0x55, 0x46, 0x57, 0x4F, 0x4B, 0x3D, 0x30, 0x3B };

        private int m_settingSize_length;

        /// <summary>
        /// Compared against the three marker bytes plus the zero that fills the fourth byte of
        /// HeaderRead's buffer.
        /// </summary>
        private const string c_headerValueFLT = "FLT\0";
        private const string c_headerValueEND = "END\0";

        /// <summary>
        /// True when the path's extension is .flt in any letter case; it changes the settings width
        /// for log version 3.
        /// </summary>
        private bool fileFLT;

        /// <summary>
        /// Active settings width table, chosen by log version; SettingsRead, SettingsReadArray and
        /// RawSettingsDataInHex all depend on it.
        /// </summary>
        private int[] m_settingSize;
        /// <summary>
        /// Log version from the header byte, used by the main constructor's switch and by
        /// BodyParser; the settings-only constructor leaves it 0.
        /// </summary>
        private int m_logVersion;

        /// <summary>
        /// Coefficients of the altitude polynomial: p_1 multiplies the ninth power and p_10 is the
        /// constant term.
        /// </summary>
        private const double p_1 = -6.170947634975743E-23;
        private const double p_2 = 4.160166469725014E-19;
        private const double p_3 = -1.232717311332906E-15;
        private const double p_4 = 2.113607695781207E-12;
        private const double p_5 = -2.324664093073154E-09;
        private const double p_6 = 1.72085063412608E-006;
        private const double p_7 = -0.0008789071899021216;
        private const double p_8 = 0.317691798459342;
        private const double p_9 = -92.53254867437803;
        private const double p_10 = 22474.71205129054;

        /// <summary>
        /// Bits of LoggedData that select which body fields each record holds; BodyRead also uses
        /// the 0x80 value as the marker bit in the last pressure byte.
        /// </summary>
        public const int C_MASK_LOG_ALTITUDE = 0x01;
        public const int C_MASK_LOG_SENSOR_TEMP = 0x02;
        public const int C_MASK_LOG_IN_THROTTLE = 0x04;
        public const int C_MASK_LOG_SELRETOR_VIN = 0x08;
        public const int C_MASK_LOG_OUT_THROTTLE = 0x10;
        public const int C_MASK_LOG_PWS_VOLTAGE = 0x20;
        public const int C_MASK_LOG_PWS_CURRENT = 0x40;
        public const int C_MASK_LOG_PWS_POWER = 0x80;
        public const int C_MASK_LOG_PWS_ENERGY = 0x100;

        /// <summary>
        /// Constructor used for log parsing.
        /// </summary>
        /// <param name="pathFile">Path to log file, including file name and extension.</param>
        /// <param name="onlySettings">Used to reduce read file length while loading the settings into settings grid.</param>
        public Parser(string pathFile, bool onlySettings)
        {
            // Settings-only path: the settings block is taken to start at byte 0 of the raw file,
            // with no header and no checksum frames. The constructor tries the log 6 layout first
            // and then log 5, each time by reading the four-byte LOG_VER slot. It falls back to
            // log 4, which has no version slot.
            try
            {
                m_offsetSettings = 0;

                m_settingSize = c_settingSize_6;
                // Reading 100 bytes covers the whole log 6 block; LOG_VER sits at bytes 76 to 79
                // of it.
                ReadFile(pathFile, c_settingSize_6.Sum());
                if ((short)SettingsRead((byte)C_SETTINGS_LOG_6.LOG_VER) == 6)
                {
                    m_settingSize = c_settingSize_6;
                    SettingsParserLog6();
                }
                else
                {
                    m_offsetSettings = 0;

                    m_settingSize = c_settingSize_5;
                    // Re-reads the first 80 bytes, the size of the log 5 block, whose LOG_VER lies
                    // at the same bytes 76 to 79.
                    ReadFile(pathFile, c_settingSize_5.Sum());
                    if ((short)SettingsRead((byte)C_SETTINGS_LOG_5.LOG_VER) == 5)
                    {
                        m_settingSize = c_settingSize_5;
                        SettingsParserLog5();
                    }
                    else
                    {
                        // Log 4 is chosen by size alone: it needs the 36 bytes of c_settingSize_4
                        // and is parsed from the buffer already read.
                        if (m_rawDataLength >= c_settingSize_4.Sum())
                        {
                            m_settingSize = c_settingSize_4;
                            SettingsParserLog4();
                        }
                        else
                        {
                            throw new Exception("Flight does not contain essential information!");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            // Whatever the version, a 36-byte window at file offset 500 is searched for
            // exactBytesSettingsForBCKFW; in a short file the unread bytes of the window stay
            // zero.
            ReadFilePart(pathFile, m_readableDataOffset, m_readableDataCount);
            // Search returns -1 when the pattern is absent, which leaves Not_Ok_BckUp false.
            if (Search(m_rawDataArrayOfBytesPart, exactBytesSettingsForBCKFW) > 0)
            {
                m_badBckFw = true;
            }
        }

        /// <summary>
        /// Searches for one array of bytes inside another array of bytes. 
        /// </summary>
        /// <param name="src">First byte array.</param>
        /// <param name="pattern">Second byte array that is searched inside the first one.</param>
        /// <returns>Returns an index that represents position of the second byte array inside the first one. </returns>
        private int Search(byte[] src, byte[] pattern)
        {
            // Scans each start slot whose first byte matches, compares the rest of the pattern
            // from its last byte backward, and returns that slot once all bytes match. With the
            // 36-byte window and 9-byte pattern there are 36 − 9 + 1 = 28 start slots, 0 to 27, so
            // the comparison never runs past src. pattern must hold at least one byte, since
            // pattern[0] is read.
            int maxFirstCharSlot = src.Length - pattern.Length + 1;
            for (int i = 0; i < maxFirstCharSlot; i++)
            {
                if (src[i] != pattern[0])            // compare only first byte
                    continue;

                // found a match on first byte, now try to match rest of the pattern
                int j = pattern.Length - 1;
                while (j >= 1 && src[i + j] == pattern[j])
                {
                    j--;
                }
                // j reaches 0 only when bytes 1 to Length − 1 all matched; for a one-byte pattern
                // the loop never runs and the first-byte match alone returns i.
                if (j == 0) return i;
            }
            return -1;

        }


        /// <summary>
        /// Constructor used for serial number retrieval.
        /// </summary>
        /// <param name="pathFile">Path to log file, including file name and extension.</param>
        /// <param name="serNum">Indication about which serial number.</param>
        public Parser(string pathFile, string serNum)
        {
            // Reads only the first 20 raw bytes (3 + 1 + 12 + 4) with no checksum framing, enough
            // to reach the header serial number at bytes 16 to 19; settings, body and UID stay
            // unset.
            ReadFile(pathFile, c_headerSize[(int)C_HEADER.FLT] +
                                c_headerSize[(int)C_HEADER.LOG_VERSION] +
                                c_headerSize[(int)C_HEADER.UID] +
                                c_headerSize[(int)C_HEADER.SERIAL_NUMBER]);

            m_serialNumberHeader = HeaderRead((int)C_HEADER.SERIAL_NUMBER);
        }
        /// <summary>
        /// Constructor used for log parsing.
        /// </summary>
        /// <param name="pathFile">Path to log file, including file name and extension.</param>
        public Parser(string pathFile)
        {
            // Full parse: de-frames the file and checks that it holds the 28-byte minimum header.
            // It then parses the header to learn the log version and settings width, and parses
            // the settings with the matching layout. Afterward the header size is fixed and body
            // reading starts at its end.
            try
            {
                // Path.GetExtension keeps the dot, and ToLower lets a name such as A.FLT match
                // too.
                if (Path.GetExtension(pathFile).ToLower() == ".flt" )
                {
                    fileFLT = true;
                }
                // Checksum-framed read that fills m_rawDataArrayOfBytes with payloads and
                // m_rawDataLength with their count.
                ReadFile(pathFile);
                // Settings start right after FLT, version, UID and serial: 3 + 1 + 12 + 4 = 20.
                m_offsetSettings = c_headerSize[(int)C_HEADER.FLT] +
                                   c_headerSize[(int)C_HEADER.LOG_VERSION] +
                                   c_headerSize[(int)C_HEADER.UID] +
                                   c_headerSize[(int)C_HEADER.SERIAL_NUMBER];
                // The SETTINGS width is still 0 on a new instance, so this test asks only for 28
                // bytes.
                if (m_rawDataLength >= c_headerSize.Sum())
                {
                    HeaderParser();
                    // Version 1 and any value outside 2 to 6, including 0, use the log 1 layout.
                    switch (m_logVersion)
                    {
                        case 6:
                            m_settingSize = c_settingSize_6;
                            SettingsParserLog6();
                            break;
                        case 5:
                            m_settingSize = c_settingSize_5;
                            SettingsParserLog5();
                            break;
                        case 4:
                            m_settingSize = c_settingSize_4;
                            SettingsParserLog4();
                            break;
                        case 3:
                            m_settingSize = c_settingSize_1_2_3;
                            SettingsParserLog3();
                            break;
                        case 2:
                            m_settingSize = c_settingSize_1_2_3;
                            SettingsParserLog2();
                            break;
                        default:
                            m_settingSize = c_settingSize_1_2_3;
                            SettingsParserLog1();
                            break;
                    }

                    // Except for log 3 in a .flt file, which keeps the 36 bytes set in HeaderParser,
                    // this overwrites the size with the sum of the layout table: 32 for logs 1–3, 36
                    // for log 4, 80 for log 5 and 100 for log 6. Body offsets from here on use this
                    // value.
                    if (!(fileFLT & m_logVersion == 3))
                        c_headerSize[(int)C_HEADER.SETTINGS] = m_settingSize.Sum();
                    // Header size after the overwrite above; LenghtOfActualData adds the body
                    // cursor to it.
                    m_actualData = c_headerSize.Sum();
                }
                else
                {
                    throw new Exception("Flight does not contain essential information!");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// XOR Checksum control
        /// </summary>
        /// <param name="checkSumFrame">Checksum array</param>
        /// <returns>True if the data is valid.</returns>
        bool CheckSumControl(byte[] checkSumFrame)
        {
            // A frame is 31 payload bytes followed by one check byte that must equal the
            // complement of their XOR: payload bytes that XOR to 0x5A need a check byte of 0xA5. A
            // valid frame's payload is appended to m_rawDataStream here, which is how ReadFile
            // builds its buffer. Callers must pass a 32-byte array.
            byte sum = 0;
            for (int i = 0; i < 31; i++)
                sum ^= checkSumFrame[i];

            if ((byte)~sum == checkSumFrame[31])
            {
                // Length − 1 drops the check byte, so only payload reaches the stream.
                m_rawDataStream.Write(checkSumFrame, 0, checkSumFrame.Length-1);
                return true;
            }
            else
            {
                return false;
            }   
        }

        /// <summary>
        /// 9th order polynomial Pressure to Altitude conversion.
        /// </summary>
        /// <param name="press">Barometric pressure.</param>
        /// <returns>Altitude in Meters</returns>
        public static double CalculateAltitude9thOrderPolynomial(double press)
        {
            // The input is divided by 100 before the polynomial, so callers pass the raw logged
            // pressure; an input of 0 returns p_10 alone.
            press = press / 100;
            // Horner form: each step multiplies by press and adds the next coefficient, giving
            // p_1·x^9 + … + p_9·x + p_10 with nine multiplications.
            return (((((((((p_1 * press + p_2) * press + p_3) * press + p_4) * press + p_5) * press + p_6) * press + p_7) * press + p_8) * press + p_9) * press + p_10);
        }

        /// <summary>
        /// Parse the log data and write them into variables.
        /// </summary>
        public void HeaderParser()
        {
            // Reads the header in file order, and the FLT check throws on a wrong start marker.
            // The SETTINGS width must be set before ZERO_PRESSURE, RESERVED and END are read,
            // because their offsets include it; for version 6, ZERO_PRESSURE begins at 20 + 100 =
            // 120.
            HeaderRead((int)C_HEADER.FLT);

            m_logVersion = HeaderRead((int)C_HEADER.LOG_VERSION);

            // Widths per version: 32 bytes for versions 1 to 3, 36 for 4, 80 for 5 and 100 for 6.
            // Any other version leaves the slot at its current value, which is 0 on a new
            // instance.
            if(m_logVersion == 1)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 32;
            }
            if(m_logVersion == 2)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 32;
            }
            if (m_logVersion == 3)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 32;
            }
            if (m_logVersion == 4)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 16*2+4;
            }
            if (m_logVersion == 5)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 40*2;
            }
            if (m_logVersion == 6)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 25 * 4;
            }
            // For .flt files, version 3 gets 36 bytes; versions 1 and 2 keep 32, as set above.
            if (fileFLT & m_logVersion == 3)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 36;
            }
            if (fileFLT & m_logVersion == 2)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 32;
            }
            if (fileFLT & m_logVersion == 1)
            {
                c_headerSize[(int)C_HEADER.SETTINGS] = 32;
            }

            // Fills m_UID; the -1 it returns is ignored.
            HeaderRead((int)C_HEADER.UID);

            m_serialNumberHeader = HeaderRead((int)C_HEADER.SERIAL_NUMBER);
            m_zeroPressure = HeaderRead((int)C_HEADER.ZERO_PRESSURE);
            m_headerReserved = HeaderRead((int)C_HEADER.RESERVED);
            
            // END's offset depends on the settings width chosen above, so this check also confirms
            // that width: a mismatched width reads other bytes here and normally throws Wrong
            // format!.
            HeaderRead((int)C_HEADER.END);
        }

        /// <summary>
        /// Parse the log settings and write them into variables.
        /// </summary>
        public void SettingsParserLog1()
        {
            // Reads each slot in layout order. Two-byte slots cast to short wrap above 32767:
            // bytes FF FF give 65535 and then −1. The firmware version bytes must lie in 0 to 9;
            // otherwise the exception is caught below, shown in a message box, and the slots after
            // the version are left unread.
            try
            {
                m_competitionOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_1.COMPETITION_OPTIONS);
                m_switchAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_1.SWITCH_ALT);
                m_switchTime = (short)SettingsRead((byte)C_SETTINGS_LOG_1.SWITCH_TIME);
                m_loggingOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_1.LOGGING_OPTIONS);
                m_sampleTime = SettingsRead((byte)C_SETTINGS_LOG_1.SAMPLE_TIME);
                m_measScreenToogleTime = SettingsRead((byte)C_SETTINGS_LOG_1.MEAS_SCREEN_TOOGLE_TIME);
                m_triggerAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_1.TRIGGER_ALTITUDE);
                m_loggedData = SettingsRead((byte)C_SETTINGS_LOG_1.LOGGED_DATA);
                m_showScreen = SettingsRead((byte)C_SETTINGS_LOG_1.SHOW_SCREEN);
                m_measScreen = SettingsReadArray((byte)C_SETTINGS_LOG_1.MEASURE_SCREEN);
                m_COMA_COMB_Settings = SettingsRead((byte)C_SETTINGS_LOG_1.COM_SETTINGS);
                m_fw_version_h = SettingsRead((byte)C_SETTINGS_LOG_1.FW_VERSION_H);
                m_fw_version_l = SettingsRead((byte)C_SETTINGS_LOG_1.FW_VERSION_L);

                // A one-byte slot reads as 0 to 255, so values of 10 and up throw here.
                if (m_fw_version_h < 0 | m_fw_version_h > 9)
                {
                    throw new Exception("FW version not found!");
                }
                if (m_fw_version_l < 0 | m_fw_version_l > 9)
                {
                    throw new Exception("FW version not found!");
                }

                m_initScreenTimeDuration = SettingsRead((byte)C_SETTINGS_LOG_1.MEAS_SCREEN_TIME_DURATION);
                // DUMMY is read and dropped.
                SettingsRead((byte)C_SETTINGS_LOG_1.DUMMY);
                m_reserved = SettingsRead((byte)C_SETTINGS_LOG_1.RESERVED);
            }
            catch (Exception ex)
            {
                // The error is shown rather than rethrown, so construction goes on with the later
                // settings at their defaults.
                MessageBox.Show("Error!"+ex.Message);
            }
        }

        /// <summary>
        /// Parse the log settings and write them into variables.
        /// </summary>
        public void SettingsParserLog2()
        {
            // Same reads as log 1, except the last four-byte slot becomes the settings serial
            // number; errors are likewise shown, not rethrown.
            try
            {
                m_competitionOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_2.COMPETITION_OPTIONS);
                m_switchAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_2.SWITCH_ALT);
                m_switchTime = (short)SettingsRead((byte)C_SETTINGS_LOG_2.SWITCH_TIME);
                m_loggingOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_2.LOGGING_OPTIONS);
                m_sampleTime = SettingsRead((byte)C_SETTINGS_LOG_2.SAMPLE_TIME);
                m_measScreenToogleTime = SettingsRead((byte)C_SETTINGS_LOG_2.MEAS_SCREEN_TOOGLE_TIME);
                m_triggerAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_2.TRIGGER_ALTITUDE);
                m_loggedData = SettingsRead((byte)C_SETTINGS_LOG_2.LOGGED_DATA);
                m_showScreen = SettingsRead((byte)C_SETTINGS_LOG_2.SHOW_SCREEN);
                m_measScreen = SettingsReadArray((byte)C_SETTINGS_LOG_2.MEASURE_SCREEN);
                m_COMA_COMB_Settings = SettingsRead((byte)C_SETTINGS_LOG_2.COM_SETTINGS);
                m_fw_version_h = SettingsRead((byte)C_SETTINGS_LOG_2.FW_VERSION_H);
                m_fw_version_l = SettingsRead((byte)C_SETTINGS_LOG_2.FW_VERSION_L);
                if (m_fw_version_h < 0 | m_fw_version_h > 9)
                {
                    throw new Exception("FW version not found!");
                }
                if (m_fw_version_l < 0 | m_fw_version_l > 9)
                {
                    throw new Exception("FW version not found!");
                }
                m_initScreenTimeDuration = SettingsRead((byte)C_SETTINGS_LOG_2.MEAS_SCREEN_TIME_DURATION);
                SettingsRead((byte)C_SETTINGS_LOG_2.DUMMY);
                m_serialNumberSett = SettingsRead((byte)C_SETTINGS_LOG_2.SERIAL_NUMBER);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error!"+ex.Message);
            }
        }

        /// <summary>
        /// Parse the log settings and write them into variables.
        /// </summary>
        public void SettingsParserLog3()
        {
            // Log 2 reads plus font size, LED and anti-zoom; because FONT_SIZE_SCREEN and LED
            // share slots with SHOW_SCREEN and MEAS_SCREEN_TIME_DURATION, each of those pairs gets
            // equal values. Unlike logs 1 and 2, a bad firmware version reaches the constructor.
            try
            {
                m_competitionOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_3.COMPETITION_OPTIONS);
                m_switchAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_3.SWITCH_ALT);
                m_switchTime = (short)SettingsRead((byte)C_SETTINGS_LOG_3.SWITCH_TIME);
                m_loggingOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_3.LOGGING_OPTIONS);
                m_sampleTime = SettingsRead((byte)C_SETTINGS_LOG_3.SAMPLE_TIME);
                m_measScreenToogleTime = SettingsRead((byte)C_SETTINGS_LOG_3.MEAS_SCREEN_TOOGLE_TIME);
                m_triggerAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_3.TRIGGER_ALTITUDE);
                m_loggedData = SettingsRead((byte)C_SETTINGS_LOG_3.LOGGED_DATA);
                m_showScreen = SettingsRead((byte)C_SETTINGS_LOG_3.SHOW_SCREEN);
                m_fontSizeScreen = SettingsRead((byte)C_SETTINGS_LOG_3.FONT_SIZE_SCREEN);
                m_measScreen = SettingsReadArray((byte)C_SETTINGS_LOG_3.MEASURE_SCREEN);
                m_COMA_COMB_Settings = SettingsRead((byte)C_SETTINGS_LOG_3.COM_SETTINGS);
                m_fw_version_h = SettingsRead((byte)C_SETTINGS_LOG_3.FW_VERSION_H);
                m_fw_version_l = SettingsRead((byte)C_SETTINGS_LOG_3.FW_VERSION_L);
                if (m_fw_version_h < 0 | m_fw_version_h > 9)
                {
                    throw new Exception("FW version not found!");
                }
                if (m_fw_version_l < 0 | m_fw_version_l > 9)
                {
                    throw new Exception("FW version not found!");
                }
                m_initScreenTimeDuration = SettingsRead((byte)C_SETTINGS_LOG_3.MEAS_SCREEN_TIME_DURATION);
                m_LED_show = SettingsRead((byte)C_SETTINGS_LOG_3.LED);
                m_antiZoom = SettingsRead((byte)C_SETTINGS_LOG_3.ANTI_ZOOM);
                m_serialNumberSett = SettingsRead((byte)C_SETTINGS_LOG_3.SERIAL_NUMBER);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Parse the log settings and write them into variables.
        /// </summary>
        public void SettingsParserLog4()
        {
            // Log 3 reads plus the one-byte energy limit, PWM down-time and current competition
            // slots, 16 to 18; slot 19 is not read.
            try
            {
                m_competitionOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_4.COMPETITION_OPTIONS);
                m_switchAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_4.SWITCH_ALT);
                m_switchTime = (short)SettingsRead((byte)C_SETTINGS_LOG_4.SWITCH_TIME);
                m_loggingOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_4.LOGGING_OPTIONS);
                m_sampleTime = SettingsRead((byte)C_SETTINGS_LOG_4.SAMPLE_TIME);
                m_measScreenToogleTime = SettingsRead((byte)C_SETTINGS_LOG_4.MEAS_SCREEN_TOOGLE_TIME);
                m_triggerAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_4.TRIGGER_ALTITUDE);
                m_loggedData = SettingsRead((byte)C_SETTINGS_LOG_4.LOGGED_DATA);
                m_showScreen = SettingsRead((byte)C_SETTINGS_LOG_4.SHOW_SCREEN);
                m_fontSizeScreen = SettingsRead((byte)C_SETTINGS_LOG_4.FONT_SIZE_SCREEN);
                m_measScreen = SettingsReadArray((byte)C_SETTINGS_LOG_4.MEASURE_SCREEN);
                m_COMA_COMB_Settings = SettingsRead((byte)C_SETTINGS_LOG_4.COM_SETTINGS);
                m_fw_version_h = SettingsRead((byte)C_SETTINGS_LOG_4.FW_VERSION_H);
                m_fw_version_l = SettingsRead((byte)C_SETTINGS_LOG_4.FW_VERSION_L);
                if (m_fw_version_h < 0 | m_fw_version_h > 9)
                {
                    throw new Exception("FW version not found!");
                }
                if (m_fw_version_l < 0 | m_fw_version_l > 9)
                {
                    throw new Exception("FW version not found!");
                }
                m_initScreenTimeDuration = SettingsRead((byte)C_SETTINGS_LOG_4.MEAS_SCREEN_TIME_DURATION);
                m_LED_show = SettingsRead((byte)C_SETTINGS_LOG_4.LED);
                m_antiZoom = SettingsRead((byte)C_SETTINGS_LOG_4.ANTI_ZOOM);
                m_serialNumberSett = SettingsRead((byte)C_SETTINGS_LOG_4.SERIAL_NUMBER);

                // Reads need not follow slot order, since each one computes its own offset; here
                // slot 16 is read, then 18, then 17.
                m_energyLimit = SettingsRead((byte)C_SETTINGS_LOG_4.ENERGY_LIMIT);
                m_currentCompetition = SettingsRead((byte)C_SETTINGS_LOG_4.CURRENT_COMPETITION);
                m_pwmOutDownTime = SettingsRead((byte)C_SETTINGS_LOG_4.PWM_OUT_DOWN_TIME);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Log 4 reads plus the flight count, fifteen trigger altitudes, the energy and height
        /// limits and LOG_VER, with each two-byte slot cast to short. RESERVED1, RESERVED2 and
        /// DUMMY are skipped. In the settings-only constructor this runs only after LOG_VER has
        /// read as 5.
        /// </summary>
        public void SettingsParserLog5()
        {
            try
            {
                m_competitionOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_5.COMPETITION_OPTIONS);
                m_switchAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_5.SWITCH_ALT);
                m_switchTime = (short)SettingsRead((byte)C_SETTINGS_LOG_5.SWITCH_TIME);
                m_loggingOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_5.LOGGING_OPTIONS);
                m_sampleTime = SettingsRead((byte)C_SETTINGS_LOG_5.SAMPLE_TIME);
                m_measScreenToogleTime = SettingsRead((byte)C_SETTINGS_LOG_5.MEAS_SCREEN_TOOGLE_TIME);
                m_triggerAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE);
                m_loggedData = SettingsRead((byte)C_SETTINGS_LOG_5.LOGGED_DATA);
                m_showScreen = SettingsRead((byte)C_SETTINGS_LOG_5.SHOW_SCREEN);
                m_fontSizeScreen = SettingsRead((byte)C_SETTINGS_LOG_5.FONT_SIZE_SCREEN);
                m_measScreen = SettingsReadArray((byte)C_SETTINGS_LOG_5.MEASURE_SCREEN);
                m_COMA_COMB_Settings = SettingsRead((byte)C_SETTINGS_LOG_5.COM_SETTINGS);
                m_fw_version_h = SettingsRead((byte)C_SETTINGS_LOG_5.FW_VERSION_H);
                m_fw_version_l = SettingsRead((byte)C_SETTINGS_LOG_5.FW_VERSION_L);
                if (m_fw_version_h < 0 | m_fw_version_h > 9)
                {
                    throw new Exception("FW version not found!");
                }
                if (m_fw_version_l < 0 | m_fw_version_l > 9)
                {
                    throw new Exception("FW version not found!");
                }
                m_initScreenTimeDuration = SettingsRead((byte)C_SETTINGS_LOG_5.MEAS_SCREEN_TIME_DURATION);
                m_LED_show = SettingsRead((byte)C_SETTINGS_LOG_5.LED);
                m_antiZoom = SettingsRead((byte)C_SETTINGS_LOG_5.ANTI_ZOOM);

                m_energyLimit = SettingsRead((byte)C_SETTINGS_LOG_5.ENERGY_LIMIT);
                m_currentCompetition = SettingsRead((byte)C_SETTINGS_LOG_5.CURRENT_COMPETITION);
                m_pwmOutDownTime = SettingsRead((byte)C_SETTINGS_LOG_5.PWM_OUT_DOWN_TIME);

                m_serialNumberSett = SettingsRead((byte)C_SETTINGS_LOG_5.SERIAL_NUMBER);

                m_NumberOfFlights = (short)SettingsRead((byte)C_SETTINGS_LOG_5.NUMBERFLIGHTS);
                m_triggerAltitude1 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE1);
                m_triggerAltitude2 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE2);
                m_triggerAltitude3 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE3);
                m_triggerAltitude4 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE4);
                m_triggerAltitude5 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE5);
                m_triggerAltitude6 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE6);
                m_triggerAltitude7 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE7);
                m_triggerAltitude8 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE8);
                m_triggerAltitude9 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE9);
                m_triggerAltitude10 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE10);
                m_triggerAltitude11 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE11);
                m_triggerAltitude12 = (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE12);
                m_triggerAltitude13= (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE13);
                m_triggerAltitude14= (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE14);
                m_triggerAltitude15= (short)SettingsRead((byte)C_SETTINGS_LOG_5.TRIGGER_ALTITUDE15);
                m_energyLimitJoule = (short)SettingsRead((byte)C_SETTINGS_LOG_5.ENERGY_LIMIT_JOULE);
                m_heightLimit = (short)SettingsRead((byte)C_SETTINGS_LOG_5.HEIGHT_LIMIT);
                // The four-byte LOG_VER at block offset 76 is stored in m_logVer and exposed as
                // logVer, apart from the header's m_logVersion.
                m_logVer = (int)SettingsRead((byte)C_SETTINGS_LOG_5.LOG_VER);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        
        /// <summary>
        /// Log 5 reads plus the mLink words and two extra slots; every offset comes from
        /// c_settingSize_6, so LOG_VER here is slot 39, not 40.
        /// </summary>
        public void SettingsParserLog6()
        {
            try
            {
                m_competitionOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_6.COMPETITION_OPTIONS);
                m_switchAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_6.SWITCH_ALT);
                m_switchTime = (short)SettingsRead((byte)C_SETTINGS_LOG_6.SWITCH_TIME);
                m_loggingOptions = (short)SettingsRead((byte)C_SETTINGS_LOG_6.LOGGING_OPTIONS);
                m_sampleTime = SettingsRead((byte)C_SETTINGS_LOG_6.SAMPLE_TIME);
                m_measScreenToogleTime = SettingsRead((byte)C_SETTINGS_LOG_6.MEAS_SCREEN_TOOGLE_TIME);
                m_triggerAltitude = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE);
                m_loggedData = SettingsRead((byte)C_SETTINGS_LOG_6.LOGGED_DATA);
                m_showScreen = SettingsRead((byte)C_SETTINGS_LOG_6.SHOW_SCREEN);
                m_fontSizeScreen = SettingsRead((byte)C_SETTINGS_LOG_6.FONT_SIZE_SCREEN);
                m_measScreen = SettingsReadArray((byte)C_SETTINGS_LOG_6.MEASURE_SCREEN);
                m_COMA_COMB_Settings = SettingsRead((byte)C_SETTINGS_LOG_6.COM_SETTINGS);
                m_fw_version_h = SettingsRead((byte)C_SETTINGS_LOG_6.FW_VERSION_H);
                m_fw_version_l = SettingsRead((byte)C_SETTINGS_LOG_6.FW_VERSION_L);
                if (m_fw_version_h < 0 | m_fw_version_h > 9)
                {
                    throw new Exception("FW version not found!");
                }
                if (m_fw_version_l < 0 | m_fw_version_l > 9)
                {
                    throw new Exception("FW version not found!");
                }
                m_initScreenTimeDuration = SettingsRead((byte)C_SETTINGS_LOG_6.MEAS_SCREEN_TIME_DURATION);
                m_LED_show = SettingsRead((byte)C_SETTINGS_LOG_6.LED);
                m_antiZoom = SettingsRead((byte)C_SETTINGS_LOG_6.ANTI_ZOOM);

                m_energyLimit = SettingsRead((byte)C_SETTINGS_LOG_6.ENERGY_LIMIT);
                m_currentCompetition = SettingsRead((byte)C_SETTINGS_LOG_6.CURRENT_COMPETITION);
                m_pwmOutDownTime = SettingsRead((byte)C_SETTINGS_LOG_6.PWM_OUT_DOWN_TIME);

                m_serialNumberSett = SettingsRead((byte)C_SETTINGS_LOG_6.SERIAL_NUMBER);

                m_NumberOfFlights = (short)SettingsRead((byte)C_SETTINGS_LOG_6.NUMBERFLIGHTS);
                m_triggerAltitude1 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE1);
                m_triggerAltitude2 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE2);
                m_triggerAltitude3 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE3);
                m_triggerAltitude4 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE4);
                m_triggerAltitude5 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE5);
                m_triggerAltitude6 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE6);
                m_triggerAltitude7 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE7);
                m_triggerAltitude8 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE8);
                m_triggerAltitude9 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE9);
                m_triggerAltitude10 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE10);
                m_triggerAltitude11 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE11);
                m_triggerAltitude12 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE12);
                m_triggerAltitude13 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE13);
                m_triggerAltitude14 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE14);
                m_triggerAltitude15 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.TRIGGER_ALTITUDE15);
                m_energyLimitJoule = (short)SettingsRead((byte)C_SETTINGS_LOG_6.ENERGY_LIMIT_JOULE);
                m_heightLimit = (short)SettingsRead((byte)C_SETTINGS_LOG_6.HEIGHT_LIMIT);
                m_mLink1_0to7_setts = (int)SettingsRead((byte)C_SETTINGS_LOG_6.mLink1);
                m_mLink2_7to12_setts = (int)SettingsRead((byte)C_SETTINGS_LOG_6.mLink2);
                // reserved is one byte and reserved1 four bytes; reserved1 keeps only its low 16
                // bits after the short cast.
                m_zoomTimeWindow = SettingsRead((byte)C_SETTINGS_LOG_6.reserved);
                m_competitionOptions2 = (short)SettingsRead((byte)C_SETTINGS_LOG_6.reserved1);
                m_logVer = (int)SettingsRead((byte)C_SETTINGS_LOG_6.LOG_VER);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        /// <summary>
        /// Check if is the End of Data
        /// </summary>
        /// <returns>true if End of Data was reached, otherwise return false</returns>
        public bool EndOfData()
        {
            // Once a failed body read has set the flag, it decides. Otherwise header size plus
            // cursor is compared with the data length. BodyRead never moves the cursor past
            // m_rawDataLength, so that comparison is true only if the header size alone exceeds
            // it. A read loop otherwise ends through the flag, which is set by the BodyParser call
            // that runs out of bytes.
            if (m_endOfData == true)
            {
                return true;
            }
            else
                return (c_headerSize.Sum() + m_amountOfData) > m_rawDataLength;
        }

        /// <summary>
        /// Reads one record at the cursor. Fields appear in C_DATA order and only when their
        /// LoggedData bit is set, so record length varies: 3 bytes for pressure alone without a
        /// marker, up to 3+1+1+1+1+2+2+2+1+4+2 = 20 with everything and a marker. Call it
        /// repeatedly while EndOfData is false; each call overwrites only the fields it reads.
        /// </summary>
        public void BodyParser()
        {
            try
            {
                if(LogAltitude)
                {
                    // Pressure must come first, because its read also sets m_markerFlag for this
                    // record's marker fields; without the altitude bit the flag keeps its earlier
                    // value.
                    m_pressure = BodyRead<uint>((byte)C_DATA.PRESSURE);
                }
                if(LogTemperature)
                {
                    m_temperature = BodyRead<sbyte>((byte)C_DATA.TEMPERATURE);
                }
                if(LogThrottleIn)
                {
                    m_throttleIn = BodyRead<byte>((byte)C_DATA.THROTTLE_IN);
                }
                if(LogVoltage)
                {
                    m_voltage = BodyRead<byte>((byte)C_DATA.VOLTAGE);
                }
                // Throttle-out is never read for log version 1 or 0, whatever LoggedData says.
                if(m_logVersion > 1)
                {
                    if(LogThrottleOut)
                    {
                        m_throttleOut = BodyRead<byte>((byte)C_DATA.THROTTLE_OUT);
                    }
                }
                // PWS fields are skipped entirely for the serial and firmware combinations
                // ShouldNotLogPWS lists, even when LoggedData selects them.
                if (!ShouldNotLogPWS(m_serialNumberSett, m_fw_version_h, m_fw_version_l, m_logVersion))
                {
                    // The power bit reads voltage and current rather than a stored power value;
                    // PwsPower multiplies them.
                    if (LogPwsVoltage || LogPwsPower)
                    {
                        m_pwsVoltage = BodyRead<Int16>((byte)C_DATA.PWS_VOLTAGE);
                    }
                    if (LogPwsCurrent || LogPwsPower)
                    {
                        m_pwsCurrent = BodyRead<Int16>((byte)C_DATA.PWS_CURRENT);
                    }
                    if (LogPwsEnergy)
                    {
                        m_pwsEnergy = BodyRead<Int16>((byte)C_DATA.PWS_ENERGY);
                    }
                }


                // Marker records carry type (1 byte), time (4) and value (2) after the
                // measurements.
                if (m_markerFlag)
                {
                    m_type = BodyRead<byte>((byte)C_DATA.TYPE);
                    m_time = BodyRead<UInt32>((byte)C_DATA.TIME);
                    m_value = BodyRead<UInt32>((byte)C_DATA.VALUE); 
                }
            }
            catch(Exception ex)
            {
                // Any failure, including the EndData throw from BodyRead, marks the end. Fields
                // read before the failure keep their new values, and the cursor stays after them.
                m_endOfData = true;
            }
        }

        #region Read

        /// <summary>
        /// Reads a part of data from the log file.
        /// </summary>
        /// <typeparam name="T">Data type of the read value.</typeparam>
        /// <param name="position">Part to be read.</param>
        /// <returns>Read value as an integer.</returns>
        int BodyRead<T>(byte position)
        {
            // Marker fields return 0 without consuming bytes when the current record has no
            // marker.
            if (!m_markerFlag)
            {
                if (position == (byte)C_DATA.TYPE | position == (byte)C_DATA.TIME | position == (byte)C_DATA.VALUE)
                    return 0;
            }
            // Body data starts at the header size, so the absolute offset is header size plus
            // cursor; a log 6 header of 128 bytes and a cursor of 7 give 135.
            long offset = c_headerSize.Sum() + m_amountOfData;
            byte[] temp = new byte[4];
            
            //Data corrupted the next data goes back to data offset
            if(offset + c_bodySize[position] > m_rawDataLength )
            {
                // A field that would end past the data throws before the cursor moves, so the
                // cursor never passes m_rawDataLength.
                throw new Exception("EndData");
            }
            // Copies one to four bytes into a zeroed four-byte buffer, so narrow fields read as
            // zero-extended values; BitConverter takes them as little-endian on little-endian
            // hosts.
            Array.Copy(m_rawDataArrayOfBytes, offset, temp, 0, c_bodySize[position]);
            m_amountOfData += c_bodySize[position];

            // Pressure is three bytes with the marker in the top bit of its last byte. Bytes 10 27
            // 81 set the marker, the last byte becomes 01, and the value read is 0x012710 = 75536.
            if (position == 0)
            {
                if ((byte)(temp[c_bodySize[position]-1] & C_MASK_LOG_PWS_POWER) == C_MASK_LOG_PWS_POWER)
                {
                    m_markerFlag = true;
                    temp[c_bodySize[position] - 1] &= 0x7f;
                }
                else
                {
                    m_markerFlag = false;
                }
            }
                

            // Conversion follows T, not the field width: sbyte sign-extends byte 0 (0xF6 gives
            // −10), short does the same for two bytes (FF FF gives −1), and uint is cast to int,
            // so values of 2^31 and above turn negative.
            if (typeof(T) == typeof(sbyte))
            {
                return (sbyte)temp[0];
            }
            if (typeof(T) == typeof(byte))
            {
                return temp[0];
            }
            if (typeof(T) == typeof(short))
            {
                return BitConverter.ToInt16(temp, 0);
            }
            if (typeof(T) == typeof(ushort))
            {
                return BitConverter.ToUInt16(temp, 0);
            }
            if (typeof(T) == typeof(int))
            {
                return BitConverter.ToInt32(temp, 0);
            }
            if (typeof(T) == typeof(uint))
            {
                return (int)BitConverter.ToUInt32(temp, 0);
            }
            // Any other T reads the buffer as Int32.
            return BitConverter.ToInt32(temp, 0);
        }
        // Read settings as arrays of numbers
        private int[] SettingsReadArray(byte position)
        {
            // Returns one int per byte of the slot, each 0 to 255, so a six-byte MEASURE_SCREEN
            // slot holding 01 02 … gives {1, 2, …}; returns null when the bounds test fails.
            int j = 0;
            int[] temp_var = new int[m_settingSize[position]];

            int offset = m_offsetSettings;
            byte[] temp = new byte[m_settingSize[position]];

            if (offset + m_settingSize[position] > m_rawDataLength) return null;
            // Offset is the settings start plus the widths of all lower slots.
            for (int i = 0; i < position; i++)
            {
                offset += m_settingSize[j++];
            }
            Array.Copy(m_rawDataArrayOfBytes, offset, temp, 0, m_settingSize[position]);
            j = 0;
            for (int i = 0; i < m_settingSize[position]; i++)
            {
                // Padding one byte with three zeros makes ToInt32 return that byte's value.
                byte[] temp_ = { temp[j], 0, 0, 0 };
                temp_var[j++] = BitConverter.ToInt32(temp_, 0);

            }


            return temp_var;
        }

        // Read settings as simple numbers
        private int SettingsRead(byte position)
        {
            // Offset is m_offsetSettings plus the widths of all lower slots: log 6 LOG_VER (slot
            // 39) in a full file lies at 20 + 76 = 96. The slot's bytes are zero-extended to four,
            // so a one-byte 0xFF reads as 255, not −1. Slots wider than four bytes cannot be read
            // here, since Array.Copy throws for them.
            int j = 0;

            int offset = m_offsetSettings;
            byte[] temp = new byte[4];

            // Returns 0 when the settings start plus this slot's width exceeds the counted length.
            if (offset + m_settingSize[position] > m_rawDataLength) return 0;
            for (int i = 0; i < position; i++)
            {
                offset += m_settingSize[j++];
            }

            Array.Copy(m_rawDataArrayOfBytes, offset, temp, 0, m_settingSize[position]);
            return BitConverter.ToInt32(temp, 0);
        }

        /// <summary>
        /// Reads a part of data from the log file.
        /// </summary>
        /// <param name="position">Part to be read.</param>
        /// <returns>Read value as an integer.</returns>
        int HeaderRead(byte position)
        {
            // UID is handled separately because its 12 bytes are too wide for the four-byte path
            // below.
            int j = 0;
            if ((byte)C_HEADER.UID == position)
            {
                byte[] temp = new byte[c_headerSize[(int)C_HEADER.UID]];

                // j becomes the UID offset, 3 + 1 = 4.
                for (int i = 0; i < position; i++)
                {
                    j += c_headerSize[i];
                }
                Array.Copy(m_rawDataArrayOfBytes, j, temp, 0, c_headerSize[(int)C_HEADER.UID]);
                // Words are taken from last to first and appended as decimal text with no
                // separator, so words 1, 2 and 3 at offsets 0, 4 and 8 give 321. m_UID starts
                // null, and appending to null yields just the text.
                for (int i = c_headerSize[(int)C_HEADER.UID] / 4 - 1; i >= 0; i--)
                {
                    UInt32 word = BitConverter.ToUInt32(temp, i * 4); 
                    m_UID += word.ToString();
                }
                return -1;
            }
            else
            {
                int offset = 0;
                byte[] temp = new byte[4];
                if (offset + c_headerSize[position] > m_rawDataLength) return 0;
                for (int i = 0; i < position; i++)
                {
                    offset += c_headerSize[j++];
                }
                    
                Array.Copy(m_rawDataArrayOfBytes, offset, temp, 0, c_headerSize[position]);
                // FLT and END are three bytes and the buffer's fourth byte stays zero, so the
                // decoded text can equal the four-character constants; either constant is accepted
                // at either position.
                if ((byte)C_HEADER.END == position | position == (byte)C_HEADER.FLT)
                {
                    if (c_headerValueFLT == Encoding.UTF8.GetString(temp) | c_headerValueEND == Encoding.UTF8.GetString(temp))
                    {
                        return 0;
                    }
                    else
                    {
                        throw new Exception("Wrong format!");
                    }
                }
                // Other fields are zero-extended into an int: the one-byte version reads 0 to 255
                // and the three-byte zero pressure up to 16777215.
                return BitConverter.ToInt32(temp, 0);
            }
        }

        /// <summary>
        /// Reads a log file from a specified path.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <returns>Log file as an array of bytes.</returns>
        public byte[] ReadFile(string filePath)
        {
            // Reads 32-byte frames until one fails its checksum or the file ends, and the payloads
            // of the good frames, in order, become m_rawDataArrayOfBytes. The length bookkeeping
            // adds 31 per full frame read, then takes off 31 after the loop for the frame that
            // ended it.
            try
            {
                using (FileStream file = new FileStream(filePath, System.IO.FileMode.Open,
                           System.IO.FileAccess.Read))
                {
                    long fileSize = file.Length;
                    int numberOfReadBytes;
                    byte[] checkSumInBytes = new byte[32];

                    do
                    {
                        // One is subtracted so that a full frame counts as its 31 payload bytes.
                        numberOfReadBytes = file.Read(checkSumInBytes, 0, 32) - 1;
                        if (numberOfReadBytes < 31)
                        {
                            // The file ended after good frames: the 31 taken off below is not a
                            // failed frame's, so it is put on here.
                            m_rawDataLength += 31;
                            break;
                        }

                        // With 64 bytes of two good frames, the count goes 31, then 62; the third
                        // read returns 0 and the branch above adds 31 to make 93, and the final
                        // subtraction leaves 62. If the second frame fails instead, the loop stops
                        // at 62 and the result is 31.
                        m_rawDataLength += numberOfReadBytes;

                    } while (!(m_rawDataLength > fileSize) && CheckSumControl(checkSumInBytes));
                    m_rawDataLength = m_rawDataLength - 31;

                    m_rawDataArrayOfBytes = new byte[m_rawDataLength];
                    // The buffer is the stream's content, which holds only checksum-valid
                    // payloads.
                    m_rawDataArrayOfBytes = m_rawDataStream.ToArray();
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the read, not only a missing file, is wrapped with the original
                // exception's text followed by File not exist!.
                throw new Exception(ex + "File not exist!");
            }
            return m_rawDataArrayOfBytes;
        }
        /// <summary>
        /// Reads a log file from a specified path.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <param name="lengthOfFile">Length of the file.</param>
        public void ReadFile(string filePath, int lengthOfFile)
        {
            // Reads up to lengthOfFile raw bytes from the file start with no framing; in a shorter
            // file the tail of the buffer stays zero. The count read is added to m_rawDataLength,
            // so calls on one instance accumulate.
            m_rawDataArrayOfBytes = new byte[lengthOfFile];
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                m_rawDataLength += file.Read(m_rawDataArrayOfBytes, 0, lengthOfFile);
                file.Close();
            }
        }

        /// <summary>
        /// Reads a log file from a specified path.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <param name="start">Start position of the part.</param>
        /// <param name="lengthOfFile">Read Part of file.</param>
        public void ReadFilePart(string filePath, int start, int lengthOfFile)
        {
            // Reads a raw window at a given file offset into m_rawDataArrayOfBytesPart, apart from
            // the main buffer; a start past the end reads nothing and the window stays zero.
            m_rawDataArrayOfBytesPart = new byte[lengthOfFile];
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                file.Position = start;
                m_rawDataLengthPart += file.Read(m_rawDataArrayOfBytesPart, 0, lengthOfFile);
                file.Close();
            }
        }

        /// <summary>
        /// Applies the same polynomial as Altitude to a pressure the caller supplies, including the
        /// division by 100.
        /// </summary>
        public double ZeroAltitude(double zeroPressure)
        {
            double zeroAltitude;
            zeroAltitude = CalculateAltitude9thOrderPolynomial(zeroPressure);
            return zeroAltitude;
        }
        #endregion

        /// <summary>
        /// Returns true only when LogVer is 3 or less, or 5, and the serial's low byte (byte 0 of
        /// BitConverter's output on little-endian hosts) matches one of two cases. Low byte 0x11
        /// needs firmware below 1.2; low byte 0x04 needs firmware below 2.3 or major above 4. So
        /// 0x11 with 1.1 gives true and with 1.2 false; 0x04 with 3.0 gives false and with 5.0
        /// true. Other low bytes and log versions 4 and 6 and up return false.
        /// </summary>
        public bool ShouldNotLogPWS(int SN, int FW_H, int FW_L, int LogVer)
        {
            byte[] bytes = BitConverter.GetBytes(SN);
            if (LogVer <= 3 || LogVer == 5)
                if (bytes[0] == 0x11)
                {
                    if ((FW_H == 1 & FW_L < 2) | FW_H == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (bytes[0] == 0x04)
                {
                    if ((FW_H == 2 & FW_L < 3) | FW_H < 2 | FW_H > 4)
                    {
                        return true;
                    }
                    else
                    { 
                        return false;
                    }
                    
                } else
                    return false;
            return false;
        }

        /// <summary>
        /// Cast to uint, so a serial with its top bit set reads as a large positive number rather
        /// than a negative one.
        /// </summary>
        public uint SerialNumberFromHeader { get { return (uint)m_serialNumberHeader; } }
        public uint SerialNumberFromSettings { get { return (uint)m_serialNumberSett; } }
        public int Reserved { get { return m_reserved; } }
        /// <summary>
        /// Sample time is stored in tenths of a second, so 5 gives 0.5.
        /// </summary>
        public double SampleTimeInSec { get { return ((float)m_sampleTime / 10); } }
        public int SampleTime { get { return m_sampleTime; } }
        public short CompetitionOptions { get { return m_competitionOptions; } }
        public short SwitchAltitude { get { return m_switchAltitude; } }
        public short SwitchAltitude1 { get { return m_triggerAltitude1; } }
        public short SwitchAltitude2 { get { return m_triggerAltitude2; } }
        public short SwitchAltitude3 { get { return m_triggerAltitude3; } }
        public short SwitchAltitude4 { get { return m_triggerAltitude4; } }
        public virtual short SwitchAltitude5 { get { return m_triggerAltitude5; } }
        public short SwitchAltitude6 { get { return m_triggerAltitude6; } }
        public short SwitchAltitude7 { get { return m_triggerAltitude7; } }
        public short SwitchAltitude8 { get { return m_triggerAltitude8; } }
        public short SwitchAltitude9 { get { return m_triggerAltitude9; } }
        public short SwitchAltitude10 { get { return m_triggerAltitude10; } }
        public short SwitchAltitude11 { get { return m_triggerAltitude11; } }
        public short SwitchAltitude12 { get { return m_triggerAltitude12; } }
        public short SwitchAltitude13 { get { return m_triggerAltitude13; } }
        public short SwitchAltitude14 { get { return m_triggerAltitude14; } }
        public short SwitchAltitude15 { get { return m_triggerAltitude15; } }
        /// <summary>
        /// Settings-block version (logs 5 and 6 only), distinct from LogVersion read from the
        /// header.
        /// </summary>
        public int logVer { get { return m_logVer; } }
        public short NumberOfFlights { get { return m_NumberOfFlights; } }
        public short SwitchTime { get { return m_switchTime; } }
        public short LoggingOptions { get { return m_loggingOptions; } }
        public int LoggedData { get { return m_loggedData; } }
        public short TriggerAltitude { get { return m_triggerAltitude; } }
        public int ShowScreen { get { return m_showScreen; } }
        public int FontSizeScreen { get { return m_fontSizeScreen; } }
        public int[] MeasScreen { get { return m_measScreen; } }
        public int COMSettings { get { return m_COMA_COMB_Settings; } }
        /// <summary>
        /// Raw values, unscaled; Altitude applies the polynomial to pressure.
        /// </summary>
        public double ZeroPressure { get { return m_zeroPressure; } }
        public double Pressure { get { return m_pressure; } }
        public double Temperature { get { return m_temperature; } }

        /// <summary>
        /// Each flag tests one bit of LoggedData, so 0x1F selects altitude, temperature, both
        /// throttles and voltage, with no PWS fields.
        /// </summary>
        public bool LogPwsEnergy { get { return ((LoggedData & (int)C_MASK_LOG_PWS_ENERGY) != 0); } }
        public bool LogPwsPower { get { return ((LoggedData & (int)C_MASK_LOG_PWS_POWER) != 0); } }
        public bool LogPwsCurrent { get { return ((LoggedData & (int)C_MASK_LOG_PWS_CURRENT) != 0); } }
        public bool LogPwsVoltage { get { return ((LoggedData & (int)C_MASK_LOG_PWS_VOLTAGE) != 0); } }
        public bool LogVoltage { get { return ((LoggedData & (int)C_MASK_LOG_SELRETOR_VIN) != 0); } }
        public bool LogThrottleIn { get { return ((LoggedData & (int)C_MASK_LOG_IN_THROTTLE) != 0); } }
        public bool LogThrottleOut { get { return ((LoggedData & (int)C_MASK_LOG_OUT_THROTTLE) != 0); } }
        public bool LogTemperature { get { return ((LoggedData & (int)C_MASK_LOG_SENSOR_TEMP) != 0); } }
        public bool LogAltitude { get { return ((LoggedData & (int)C_MASK_LOG_ALTITUDE) != 0); } }
        /// <summary>
        /// Computed on each call from the current record's raw pressure.
        /// </summary>
        public double Altitude { get { return CalculateAltitude9thOrderPolynomial(m_pressure); } }
        /// <summary>
        /// Stored in tenths, so raw 123 gives 12.3.
        /// </summary>
        public double Voltage { get { return (double)m_voltage / 10; } }

        public int MarkerType { get { return m_type; } }
        public int MarkerTime { get { return m_time; } }
        /// <summary>
        /// Tenths like the other scaled values, so raw 250 gives 25.0; MarkerTime is returned raw.
        /// </summary>
        public double MarkerValue { get { return (float)m_value / 10; } }

        public double PwsEnergy { get { return (float)m_pwsEnergy / 10; } }
        /// <summary>
        /// Computed from the scaled current and voltage rather than read from the log: 12.3 × 14.8
        /// = 182.04, rounded to 182.0.
        /// </summary>
        public double PwsPower { get { return System.Math.Round(PwsCurrent * PwsVoltage, 1); } }
        public double PwsCurrent { get { return (float)m_pwsCurrent / 10; } }
        public double PwsVoltage { get { return (float)m_pwsVoltage / 10; } }
        /// <summary>
        /// Raw throttle bytes times ten, so 25 gives 250; ThrottleOut is scaled the same way.
        /// </summary>
        public UInt16 ThrottleIn { get { return (UInt16)(m_throttleIn * 10); } }
        public UInt16 ThrottleOut { get { return (UInt16)(m_throttleOut * 10); } }
        /// <summary>
        /// Splits the two mLink words into thirteen 4-bit values, lowest nibble first: eight come
        /// from the first word and five (bits 0 to 19) from the second. A first word of 0x21 gives
        /// 1, 2, then zeros. The mask after each shift removes sign bits, so a negative first word
        /// still yields values of 0 to 15.
        /// </summary>
        public int[] MlinkSetParser
        {
            get
            {
                return new int[]
                {
                    (m_mLink1_0to7_setts & 0xF),
                    (m_mLink1_0to7_setts >> 4) & 0xF,
                    (m_mLink1_0to7_setts >> 8)& 0xF,
                    (m_mLink1_0to7_setts >> 12)& 0xF,
                    (m_mLink1_0to7_setts >> 16)& 0xF,
                    (m_mLink1_0to7_setts >> 20)& 0xF,
                    (m_mLink1_0to7_setts >> 24)& 0xF,
                    (m_mLink1_0to7_setts >> 28)& 0xF,
                    (m_mLink2_7to12_setts & 0xF),
                    (m_mLink2_7to12_setts >> 4)& 0xF,
                    (m_mLink2_7to12_setts >> 8)& 0xF,
                    (m_mLink2_7to12_setts >> 12)& 0xF,
                    (m_mLink2_7to12_setts >> 16)& 0xF
                };
            }
        }

        /// <summary>
        /// Whether the record last read carried a marker.
        /// </summary>
        public bool Marker { get { return m_markerFlag; } }
        public int FW_Version_High { get { return m_fw_version_h; } }
        public int FW_Version_Low { get { return m_fw_version_l; } }
        public int AntiZoom { get { return m_antiZoom; } }
        public int EnergyLimit { get { return m_energyLimit; } }
        public short HeightLimit { get { return m_heightLimit; } }
        public short EnergyLimitJoule { get { return m_energyLimitJoule; } }
        public int ZoomTimeWindow { get { return m_zoomTimeWindow; } }
        public short CompetitionOptions2 { get { return m_competitionOptions2; } }
        public int CurrentCompetition { get { return m_currentCompetition; } }
        public int PwmOutDownTime { get { return m_pwmOutDownTime; } }
        public int MeasScreenToogleTime { get { return m_measScreenToogleTime; } }
        public int InitScreenTimeDuration { get { return m_initScreenTimeDuration; } }
        /// <summary>
        /// Header log version; 0 after the settings-only and serial-number constructors.
        /// </summary>
        public int LogVersion { get { return m_logVersion; } }


        public string UID { get { return m_UID; } }
        /// <summary>
        /// Copies the first header-size bytes of the data buffer; after the main constructor that
        /// is the whole header, settings included.
        /// </summary>
        public byte[] RawHeaderDataInHex
        {
            get
            {
                byte[] temp = new byte[c_headerSize.Sum()];
                Array.Copy(m_rawDataArrayOfBytes, 0, temp, 0, temp.Length);
                return temp;
            }
        }
        /// <summary>
        /// Copies the settings block using the active width table and start offset.
        /// </summary>
        public byte[] RawSettingsDataInHex
        {
            get
            {
                byte[] temp = new byte[m_settingSize.Sum()];
                Array.Copy(m_rawDataArrayOfBytes, m_offsetSettings, temp, 0, m_settingSize.Sum());
                return temp;
            }
        }
        /// <summary>
        /// Usable data length: de-framed payload bytes in the main constructor, bytes read in the
        /// others.
        /// </summary>
        public long LenghtOfFile { get { return m_rawDataLength; } }
        /// <summary>
        /// Position of the body cursor in the data buffer, header size plus bytes consumed; outside
        /// the main constructor m_actualData is 0, so this is the cursor alone.
        /// </summary>
        public long LenghtOfActualData { get { return (long)m_actualData + m_amountOfData; } }
        public int LED_Show { get { return m_LED_show; } }
        /// <summary>
        /// True when the settings-only constructor found the pattern in its window.
        /// </summary>
        public bool Not_Ok_BckUp { get { return m_badBckFw; } }
    }
}
