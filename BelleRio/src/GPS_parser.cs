/*
 * Decodes a binary flight log into header values, logger settings and a stream of position and
 * clock frames. The main constructor reads the file in 32-byte blocks and keeps the 31 data bytes
 * of each after an XOR check. It then parses the fixed header, picks the settings layout by log
 * version, and cuts bytes around blocks that failed the check. Header and settings offsets come
 * from adding up size tables entry by entry, so each table's order is the byte order. Afterwards
 * the caller calls ReadData while EndOfData is false; each call decodes the frame at m_offset into
 * fields read back through the properties. The other two constructors read only a fixed-length
 * prefix, without block checks.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;


namespace BelleRio
{
    internal class GPS_Parser
    {
        private enum CLOCK_FRAME
        {
            STATUS = 0,
            YEAR_L,
            YEAR_H,
            MONTH,
            DAY,
            HOUR_L,
            HOUR_H,
            MINUTE,
            SECOND,
            DUMMY,
            MARKER
        }

        /// <summary>
        /// Indexes c_headerSize_GPS and is passed to HeaderRead, which finds a field by adding the
        /// sizes of all earlier entries, so this order has to be the order of the fields in the
        /// file.
        /// </summary>
        private enum C_HEADER_GPS
        {
            GPS = 0,
            LOG_VERSION,
            UID,
            SERIAL_NUMBER,
            SETTINGS,
            ZERO_PRESSURE,
            RESERVED,
            END
        }
        /// <summary>
        /// Positions in the version-1 settings block, used with m_settingSize in SettingsRead the
        /// same way the header enum is used with the header table.
        /// </summary>
        private enum C_SETTINGS_GPS
        {
            SAMPLE_TIME = 0,
            COM_SETTINGS,
            FW_H,
            FW_L,
            DUMMY1,
            LOG_DATA,
            LOGOPT,
            DUMMY4,
            RESERVED,
            SERIAL_NUM
        }

        /// <summary>
        /// The first ten entries have the same sizes as the version-1 table, so both layouts agree
        /// on those offsets; the extra fields follow SERIAL_NUM.
        /// </summary>
        private enum C_SETTINGS_GPS_2
        {
            SAMPLE_TIME = 0,
            COM_SETTINGS,
            FW_H,
            FW_L,
            DUMMY1,
            LOG_DATA,
            LOGOPT,
            DUMMY4,
            mLink1,
            SERIAL_NUM,
            mLink2,
            reserved,
            LOG_VERSION
        }

        private enum POSITION_FRAME
        {
            LONGITUDE_0 = 0,
            STATUS,
            LONGITUDE_1,
            LONGITUDE_2,
            LONGITUDE_3,
            SPEED_0,
            SPEED_1,
            PRESSURE_0,
            PRESSURE_1,
            PRESSURE_2,
            PRESSURE_3,
            LATITUDE_0,
            LATITUDE_1,
            LATITUDE_2,
            LATITUDE_3,
            THROTTLE_IN
        }

        /// <summary>
        /// Indexes C_STATUS_BYTE_MASK.
        /// </summary>
        private enum STATUS_BYTE
        {
            MARKER = 0,
            DIM_FIX,
            FIX,
            TYPE,
        }

        /// <summary>
        /// Bit of the LOG_DATA setting that makes every position frame carry a thirteenth, throttle
        /// byte.
        /// </summary>
        public const int C_MASK_LOG_THROTTLE_IN = 0x1;

        /// <summary>
        /// HeaderRead copies the three text bytes into a zeroed four-byte buffer, so the fourth
        /// byte it compares is always 0 and matches this trailing null.
        /// </summary>
        private const string c_headerValueGPS = "GPS\0";       // ASCII text "GPS" must be first!
        private const string c_headerValueEND = "END\0";       // Must be last!

        /// <summary>
        /// Active settings size table; it must be set before any SettingsRead call.
        /// </summary>
        private int[] m_settingSize;

        private int[] m_offsetHeader;

        /* Fixed Header size (bytes) */
        private int[] c_headerSize_GPS = {  3,              // "GPS"
                                            1,              // LOG VERSION
                                            12,             // UID
                                            4,              // Serial Number
                                            0,              // Settings
                                            3,              // Zero Pressure
                                            2,              // Reserved
                                            3               // "END"
                                         };

        /// <summary>
        /// Equals the version-2 header total: 3 + 1 + 12 + 4 + 24 + 3 + 2 + 3 = 52.
        /// </summary>
        private const int C_OFFSET_HEADER =  52;

        /* Settings in header - size of each setting (bytes) */
        private readonly int[] c_settingsSize_GPS = { 1,    // SAMPLE_TIME
                                                      1,    // COM_SETTINGS
                                                      1,    // FW_H
                                                      1,    // FW_L
                                                      1,    // DUMMY1
                                                      1,    // LOG_DATA
                                                      1,    // LOGOPT
                                                      1,    // DUMMY4
                                                      4,    // RESERVED
                                                      4     // SERIAL_NUM
                                                    };
        /// <summary>
        /// Totals 24 bytes, against 16 for the version-1 table; the settings-only constructor reads
        /// exactly this many bytes.
        /// </summary>
        private readonly int[] c_settingsSize_GPS_2 = { 1,  // SAMPLE_TIME
                                                      1,    // COM_SETTINGS
                                                      1,    // FW_H
                                                      1,    // FW_L
                                                      1,    // DUMMY1
                                                      1,    // LOG_DATA
                                                      1,    // LOGOPT
                                                      1,    // DUMMY4
                                                      4,    // mLink1
                                                      4,    // SERIAL_NUM
                                                      3,    // mLink2
                                                      1,    // reserved
                                                      4,    // LOG_VERSION
                                                    };

        /*GPS Frame positions is 12 bytes length. Frame type is distinguished by Get Type of Frame*/
        private const int C_LENGHT_POSITION_FRAME = 12;
        private const int C_LENGHT_POSITION_FRAME_WITH_THROTTLE = 13; // PositionFrame with throttle input
        /// <summary>
        /// Clock frames take 8 bytes; ReadData still copies 13 bytes for every frame, and only the
        /// advance differs.
        /// </summary>
        private const int C_LENGHT_TIME_FRAME     = 8;

        /// <summary>
        /// Indexed by STATUS_BYTE; TYPE covers bits 3 and 4, so shifting right by 3 gives a type
        /// from 0 to 3.
        /// </summary>
        private readonly byte[] C_STATUS_BYTE_MASK = {             0x1,               //MARKER_MASK
                                                                    0x2,               //DIMENSION_FIX_MASK
                                                                    0x4,               //FIX_MASK
                                                                    0x18               //TYPE_FRAME_MASK
                                                            };

        /// <summary>
        /// The Get methods pick entries by hand: entry 1 masks byte 0, entries 2 and 3 byte 1, 4
        /// and 5 byte 2, 6 and 7 byte 3, 8 byte 4 and 10 byte 5.
        /// </summary>
        private readonly byte[] C_CLOCK_FRAME_MASK = {      0x1F,
                                                            0xE0,           /*YEAR LOW BITS*/
                                                            0x0F,           /*YEAR HIGH BITS*/ 
                                                            0xF0,           /*MONTH MASK for 4 bits*/ 
                                                            0x1F,           /*DAY MASK for 5 bits*/ 
                                                            0xE0,           /*HOURS LOW BITS*/ 
                                                            0x03,           /*HOURS HIGH BITS*/ 
                                                            0xFC,           /*MINUTE MASK for 6 bits*/ 
                                                            0x3F,           /*SECOND MASK for 6 bits*/ 
                                                            0xC0,
                                                            0xFF,           /*MARKER TYPE MASK*/

                                                     };

        /// <summary>
        /// An entry's index is not the byte it masks: entries 6 and 7 apply to byte 5, entries 10
        /// and 11 to byte 8, entry 15 to byte 12.
        /// </summary>
        private readonly byte[] C_POSITION_FRAME_MASK = {   0xE0,           // LONGITUDE lowest 3 bits
                                                            0x1F,           
                                                            0xFF,
                                                            0xFF,
                                                            0xFF,
                                                            0xFF,
                                                            0x3F,           // SPEED high bits
                                                            0xC0,           // PRESSURE lowest 2 bits
                                                            0xFF,
                                                            0xFF,
                                                            0x3F,           // PRESSURE high 6 bits
                                                            0xC0,           // LATITUDE lowest 2 bits
                                                            0xFF,
                                                            0xFF,
                                                            0xFF,
                                                            0xFF            // THROTTLE IN
                                                     };


 
        # region  variables 
        /// <summary>
        /// Start offsets, counted in the data after check bytes are stripped, of blocks that failed
        /// the XOR check but were kept anyway.
        /// </summary>
        private List<long> m_failChecksum = new List<long>();
        /// <summary>
        /// Usable byte count; ClearCorruptSample resets it to the trimmed array length, and
        /// EndOfData compares m_offset with it.
        /// </summary>
        private long m_rawDataLength = 0;
        private long m_amountOfData = 0;
        private long m_actualData = 0;
        private byte[] m_rawDataArrayOfBytes;
        private List<byte> m_rawDataBytes;

        /// <summary>
        /// Collects the 31 data bytes of each accepted block while ReadFile runs.
        /// </summary>
        private MemoryStream m_rawDataStream = new MemoryStream(); 

        /// <summary>
        /// Start of the next frame; set to the header total by the main constructor and advanced by
        /// ReadData.
        /// </summary>
        private long m_offset = 0;
        /// <summary>
        /// Start of the settings block: 20 in the main constructor, 0 in the settings-only one.
        /// </summary>
        private int m_offsetSettings = 0;

        private bool m_markerFlag = false;
        /// <summary>
        /// Stays 0xFF until the first TypeOfFrame call, so IsMarker is false before any frame is
        /// read.
        /// </summary>
        private byte m_type = 0xFF;
        private byte m_fixNofix;
        private byte m_2D_3D_Fix;
        private DateTime m_clock;
        /// <summary>
        /// Counts position frames since the last clock frame; ClockFrame sets it to -1, so the next
        /// position frame is numbered 0.
        /// </summary>
        private long m_numberOfSample = 0;
        private double m_latitude = 0;
        private double m_longitude = 0;
        private double m_speed = 0;
        private double m_altitude = 0;
        private UInt32 m_pressure = 0;
        private int m_throttleIn;

        private Int32 m_markerType;

        private Int32 m_logVersion;

        private String m_UID;
        private Int32 m_serialNumberHeader;
        private Int32 m_zeroPressure;
        private Int32 m_headerReserved;

        private Int32 m_sampleTime;
        private Int32 m_COM_Settings;
        private Int32 m_fw_version_h;
        private Int32 m_fw_version_l;
        private Int32 m_RC_InputSettings;
        private Int32 m_loggedData;
        private Int32 m_loggingOptions;
        private Int32 m_dummy4;
        private Int32 m_reserved;
        private Int32 m_serialNum;
        private Int32 m_mLink1_0to7_setts;
        private Int32 m_mLink2_7to12_setts;
        private Int32 m_logVer;
        #endregion

        public GPS_Parser(string pathFile)
        {
            try
            {
            
                // ReadFile strips the check bytes, so every offset used below counts data bytes
                // only.
                ReadFile(pathFile);
                // Settings follow the magic text, version, UID and serial number: 3 + 1 + 12 + 4 =
                // 20.
                m_offsetSettings = c_headerSize_GPS[(int)C_HEADER_GPS.GPS]
                                 + c_headerSize_GPS[(int)C_HEADER_GPS.LOG_VERSION]
                                 + c_headerSize_GPS[(int)C_HEADER_GPS.UID]
                                 + c_headerSize_GPS[(int)C_HEADER_GPS.SERIAL_NUMBER];
                // The settings entry is still 0 here, so the sum is 28, the length of the fixed
                // header fields alone.
                if (m_rawDataLength >= (int) c_headerSize_GPS.Sum() )
                {
                    // Must run first: it reads the version that selects the settings table and
                    // also sets the header's settings size.
                    HeaderParser();  
                    // Any version other than 1 or 2 falls back to the version-1 table.
                    switch (m_logVersion)
                    {
                        case 1:
                            m_settingSize = c_settingsSize_GPS;
                            SettingsParser();
                            // Runs after the settings pass because it reads m_loggedData to choose
                            // 12- or 13-byte frames when sizing its cuts.
                            ClearCorruptSample();
                            break;
                        case 2:
                            m_settingSize = c_settingsSize_GPS_2;
                            SettingsParserLog2();
                            ClearCorruptSample();
                            break;
                        default:
                            m_settingSize = c_settingsSize_GPS;
                            SettingsParser();
                            ClearCorruptSample();
                            break;

                    }
                    // Makes the header total match the table used, 16 for version 1 and the
                    // default, 24 for version 2, so frames start at 44 or 52.
                    c_headerSize_GPS[(int) C_HEADER_GPS.SETTINGS] = m_settingSize.Sum();
                    m_offset = c_headerSize_GPS.Sum();
                    m_actualData += c_headerSize_GPS.Sum();
                }
                else
                {
                    throw new Exception("Flight does not contain essential information!");
                }
                
            }
            catch (Exception e){
                throw e;
            }
        }

        /// <summary>
        /// Treats the first 24 bytes as a bare settings block at offset 0, with no magic text and
        /// no block check bytes.
        /// </summary>
        public GPS_Parser(string pathFile, bool OnlySettings){
            try{
                m_offsetSettings=0;
                m_settingSize = c_settingsSize_GPS_2;
                ReadFile(pathFile, c_settingsSize_GPS_2.Sum());
                // LOG_VERSION sits at offset 20 of the block: eight 1-byte fields, then 4 + 4 + 3
                // + 1 bytes.
                if (SettingsRead((byte)C_SETTINGS_GPS_2.LOG_VERSION) == 2){
                    SettingsParserLog2();
                }
                // Runs whatever the version, after any version-2 pass; the first ten table entries
                // match, so it rereads the same bytes and puts the four bytes version 2 calls
                // mLink1 into m_reserved.
                if (m_rawDataLength >= (int) c_settingsSize_GPS.Sum() ){
                    SettingsParser();
                }
            }
            catch (Exception e){
                throw e;
            }
        }

        /// <summary>
        /// Reads only the first 20 bytes, up to and including the header serial number at offset
        /// 16, without block checks.
        /// </summary>
        public GPS_Parser(string pathFile, string serNum){
            ReadFile(pathFile, c_headerSize_GPS[(int)C_HEADER_GPS.GPS]
                             + c_headerSize_GPS[(int)C_HEADER_GPS.LOG_VERSION]
                             + c_headerSize_GPS[(int)C_HEADER_GPS.UID]
                             + c_headerSize_GPS[(int)C_HEADER_GPS.SERIAL_NUMBER] );
            m_serialNumberHeader = HeaderRead((byte)C_HEADER_GPS.SERIAL_NUMBER);
        }

        #region parser methodes

        /// <summary>
        /// Reads the header fields and checks the magic text at both ends; each offset is
        /// recomputed from the table, so the read order does not matter.
        /// </summary>
        public void HeaderParser()
        {
            // Throws when the three-byte prefix is not the expected text; the return value is
            // ignored.
            HeaderRead((byte)C_HEADER_GPS.GPS);
            m_logVersion = HeaderRead((byte)C_HEADER_GPS.LOG_VERSION);

            // Determine log file version and change header size accordingly
           
            if (m_logVersion == 1)
            {
                // c_headerSize_GPS belongs to this instance. ZERO_PRESSURE, RESERVED and END lie
                // after the settings, so this size must be set before they are read.
                c_headerSize_GPS[(int)C_HEADER_GPS.SETTINGS] = 16;
            }
            else if (m_logVersion == 2)
            {
                // For any other version the entry stays 0 here, so the fields below are read as
                // though there were no settings block.
                c_headerSize_GPS[(int)C_HEADER_GPS.SETTINGS] = 24;
            }


            // Fills m_UID as text; the -1 it returns is ignored.
            HeaderRead((byte)C_HEADER_GPS.UID);
            m_serialNumberHeader = HeaderRead((byte)C_HEADER_GPS.SERIAL_NUMBER);
            // Reserved is at 39 and zero pressure at 36 for version 1; 47 and 44 for version 2.
            m_headerReserved = HeaderRead((byte)C_HEADER_GPS.RESERVED);
            m_zeroPressure = HeaderRead((byte)C_HEADER_GPS.ZERO_PRESSURE);
            // END lies at 41 for version 1 and 49 for version 2; a mismatch throws.
            HeaderRead((byte)C_HEADER_GPS.END);
        }

        /// <summary>
        /// Returns a header field as Int32; 0 for the magic-text positions or when the length check
        /// fails, and -1 for UID, which goes into m_UID instead.
        /// </summary>
        private Int32 HeaderRead(byte position)
        {
            Int32 count = 0;
            Int32 offset = 0;
            
           
           // Read whole UID
            if ((byte)C_HEADER_GPS.UID == position){
                // For UID the offset is 3 + 1 = 4 and 12 bytes are copied.
                byte[] arrayTo = new byte[c_headerSize_GPS[(int)C_HEADER_GPS.UID]]; // byte array for each UID int32 part
                 while (count < position)
                    offset += c_headerSize_GPS[count++];
                // 4byte parts
                
                Array.Copy(m_rawDataArrayOfBytes, offset, arrayTo, 0,c_headerSize_GPS[position] );  // move from raw data into arrays for 32 bit parsing
                // Takes the three 4-byte words last first, at 8, 4 and 0, and appends each as
                // unsigned decimal text with no separator; each call appends to what m_UID already
                // holds.
                for (int i = (c_headerSize_GPS[(int)C_HEADER_GPS.UID]/4) -1; i >= 0  ; i-- ){
                    UInt32 partialUID = BitConverter.ToUInt32(arrayTo, (i*4) );
                    m_UID += partialUID.ToString();
                }
                return -1;
            }


            // Zeroed four bytes, so a shorter field such as the 3-byte zero pressure gets a zero
            // top byte on a little-endian host.
            byte[] arrayHeaderTo = new byte[4];
            if (offset + c_headerSize_GPS[(int)position] <= m_rawDataLength)
            {
                while (count < position)
                    offset += c_headerSize_GPS[count++];
                Array.Copy(m_rawDataArrayOfBytes, offset, arrayHeaderTo, 0, c_headerSize_GPS[position]);

                if ((byte)C_HEADER_GPS.GPS == position || (byte)C_HEADER_GPS.END == position)
                {
                    // Either text is accepted at either position; all four bytes, including the
                    // zero byte, are decoded.
                    if (c_headerValueGPS != Encoding.UTF8.GetString(arrayHeaderTo) && c_headerValueEND != Encoding.UTF8.GetString(arrayHeaderTo))
                        throw new Exception("Wrong format!");
                    else
                        return 0;
                }
                else
                    return BitConverter.ToInt32(arrayHeaderTo,0);
            }
            else
                return 0;
        }

        /// <summary>
        /// Reads 32-byte blocks of 31 data bytes plus one check byte and keeps the data of each
        /// block CheckSumControl accepts. Reading stops at a short final block or at a block
        /// CheckSumControl refuses.
        /// </summary>
        public List<byte> ReadFile(string filePath)
        {

            try
            {
                FileStream streamRead = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                try
                {
                    long a = streamRead.Length;
                    byte[] test = new byte[32];
                    int amount = 0;

                    do
                    {

                        // A full read gives 31 here; a shorter final read gives less and ends the
                        // loop without storing that block.
                        amount = streamRead.Read(test, 0, 32) - 1;

                        if (amount < 31)
                            break;

                        m_rawDataLength += amount;  
                        //get rid of checksum - every 31 bytes there is a new one

                    } while (m_rawDataLength <= streamRead.Length && CheckSumControl(test));
                    // Takes one block off the count; when the loop ended on a refused block, that
                    // block had been counted but not stored.
                    m_rawDataLength -= 31;
                    m_rawDataArrayOfBytes = new byte[m_rawDataLength];
                    // Replaces the array allocated just above; its length comes from the stream,
                    // not from m_rawDataLength.
                    m_rawDataArrayOfBytes = m_rawDataStream.ToArray();
                }
                finally
                {
                    streamRead.Close();
                }
            }
            catch (Exception e)
            {
                // Any failure inside, not only a missing file, is rethrown with this text added.
                throw new Exception(e + "File not exist!");
            }
            // Returns m_rawDataBytes, which only ClearCorruptSample fills; the constructor ignores
            // this value.
            return m_rawDataBytes;
            
        }

        /// <summary>
        /// Makes one Read of up to lengthOfFile bytes with no block checks; a shorter file leaves
        /// the rest zero, and m_rawDataLength grows by the count actually read.
        /// </summary>
        public void ReadFile(string filePath, int lengthOfFile){
            m_rawDataArrayOfBytes = new Byte[lengthOfFile];
            FileStream streamRead = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                m_rawDataLength += (streamRead.Read(m_rawDataArrayOfBytes, 0, lengthOfFile));
            }
            finally
            {
                streamRead.Close();
            }
            
        }

        /// <summary>
        /// Cuts bytes starting at each failed block and rebuilds m_rawDataArrayOfBytes and
        /// m_rawDataLength from what is left; with no failed blocks it only copies the array.
        /// </summary>
        private void ClearCorruptSample()
        {
            m_rawDataBytes = new List<byte>();
            m_rawDataBytes.AddRange(m_rawDataArrayOfBytes);

            if (m_failChecksum.Count != 0)
            {
                // Cut sizes are rounded up to this frame length: 13 when the LOG_DATA throttle bit
                // is set, else 12.
                int position_frame_length = ((m_loggedData & C_MASK_LOG_THROTTLE_IN) == C_MASK_LOG_THROTTLE_IN) ? 
                                                C_LENGHT_POSITION_FRAME_WITH_THROTTLE:
                                                C_LENGHT_POSITION_FRAME;

                // Positions are walked from the end, so each removal does not shift the offsets
                // that are still to be handled.
                for (int i = m_failChecksum.Count -1; i >= 0; i--)
                {
                    // Two adjacent corrupt blocks are removed together. The range is up to 62 + 12 -
                    // (62 % 12) = 72 bytes for 12-byte frames, which keeps the count a whole
                    // number of frames.
                    if (i >= 1 && m_failChecksum[i - 1] == (m_failChecksum[i] - 31))
                    {
                        // For 13-byte frames the pair cut is 62 + 13 - 10 = 65 bytes; Math.Min
                        // stops a cut at the end of the list.
                        m_rawDataBytes.RemoveRange((int)m_failChecksum[i - 1], Math.Min((2 * 31) + position_frame_length - ((2 * 31) % position_frame_length), m_rawDataBytes.Count - (int)m_failChecksum[i - 1]));
                        // Skips the partner just removed; in a run of three adjacent blocks the
                        // last two pair up and the first is cut alone.
                        i--;
                    }
                    else
                    {
                        // A single corrupt block removes up to 31 + 12 - (31 % 12) = 36 bytes for
                        // 12-byte frames, or 31 + 13 - 5 = 39 bytes for 13-byte frames.
                        m_rawDataBytes.RemoveRange((int)m_failChecksum[i], Math.Min(31 + position_frame_length - ( 31 % position_frame_length), m_rawDataBytes.Count - (int)m_failChecksum[i]));
                    }
                }
            }

            // m_offset is set only after this, in the constructor, so it indexes the trimmed data.
            m_rawDataLength = m_rawDataBytes.Count;
            m_rawDataArrayOfBytes = new byte[m_rawDataLength];
            m_rawDataArrayOfBytes = m_rawDataBytes.ToArray();

        }

        /// <summary>
        /// Checks one 32-byte block: the XOR of its first 31 bytes, inverted, must equal byte 31;
        /// data that XORs to 0x5A needs check byte 0xA5.
        /// </summary>
        private bool CheckSumControl(byte[] checkSumFrame)
        {
            byte calculatedCheckSum = 0;
            for (int i = 0; i < 31; i++)
            {
                calculatedCheckSum = (byte)(calculatedCheckSum ^ checkSumFrame[i]);
            }

            // On a match the 31 data bytes are stored and reading goes on.
            if( (byte)~calculatedCheckSum == checkSumFrame[31] )
            {
                // fine
                m_rawDataStream.Write(checkSumFrame, 0, checkSumFrame.Length - 1);
                return true;
            }
            
            // A mismatch is still stored and reading goes on, unless the XOR and the check byte
            // are both 0, which returns false and ends ReadFile's loop.
            if( !( calculatedCheckSum == 0 && checkSumFrame[31] == 0 ) )
            {
                // checksum is wrong, remember the position of the corrupt block
                m_failChecksum.Add(m_rawDataStream.Length);
                m_rawDataStream.Write(checkSumFrame, 0, checkSumFrame.Length - 1);
                return true;
            }
            
            return false;           
        }

        #endregion

        #region SettingPasing

        /// <summary>
        /// Fills the version-1 fields; each SettingsRead works out its own offset from
        /// m_offsetSettings and m_settingSize, and the DUMMY1 byte is stored as the RC input
        /// setting.
        /// </summary>
        private void SettingsParser()
        {
            m_sampleTime = SettingsRead((byte)C_SETTINGS_GPS.SAMPLE_TIME);
            m_COM_Settings = SettingsRead((byte)C_SETTINGS_GPS.COM_SETTINGS);
            m_fw_version_h = SettingsRead((byte)C_SETTINGS_GPS.FW_H);
            m_fw_version_l = SettingsRead((byte)C_SETTINGS_GPS.FW_L);
            m_RC_InputSettings = SettingsRead((byte)C_SETTINGS_GPS.DUMMY1);
            m_loggedData = SettingsRead((byte)C_SETTINGS_GPS.LOG_DATA);
            m_loggingOptions = SettingsRead((byte)C_SETTINGS_GPS.LOGOPT);
            m_dummy4 = SettingsRead((byte)C_SETTINGS_GPS.DUMMY4);
            m_reserved = SettingsRead((byte)C_SETTINGS_GPS.RESERVED);
            m_serialNum = SettingsRead((byte)C_SETTINGS_GPS.SERIAL_NUM);
        }

        /// <summary>
        /// After SERIAL_NUM come the 3-byte mLink2, one reserved byte that is not read, and
        /// LOG_VERSION.
        /// </summary>
        private void SettingsParserLog2()
        {
            m_sampleTime = SettingsRead((byte)C_SETTINGS_GPS_2.SAMPLE_TIME);
            m_COM_Settings = SettingsRead((byte)C_SETTINGS_GPS_2.COM_SETTINGS);
            m_fw_version_h = SettingsRead((byte)C_SETTINGS_GPS_2.FW_H);
            m_fw_version_l = SettingsRead((byte)C_SETTINGS_GPS_2.FW_L);
            m_RC_InputSettings = SettingsRead((byte)C_SETTINGS_GPS_2.DUMMY1);
            m_loggedData = SettingsRead((byte)C_SETTINGS_GPS_2.LOG_DATA);
            m_loggingOptions = SettingsRead((byte)C_SETTINGS_GPS_2.LOGOPT);
            m_dummy4 = SettingsRead((byte)C_SETTINGS_GPS_2.DUMMY4);
            m_mLink1_0to7_setts = SettingsRead((byte)C_SETTINGS_GPS_2.mLink1);
            m_serialNum = SettingsRead((byte)C_SETTINGS_GPS_2.SERIAL_NUM);
            m_mLink2_7to12_setts = SettingsRead((byte)C_SETTINGS_GPS_2.mLink2);
            m_logVer = SettingsRead((byte)C_SETTINGS_GPS_2.LOG_VERSION);
        }


        /// <summary>
        /// Returns the setting at an index as Int32, with zero upper bytes for fields under 4
        /// bytes, or 0 if the length check fails; version-2 SERIAL_NUM at index 9 lies at
        /// m_offsetSettings + 8 + 4 = +12.
        /// </summary>
        private Int32 SettingsRead(byte position)
        {
            Int32 count = 0;
            Int32 offset = m_offsetSettings;
            byte[] arrayTo = new byte[4];

            if (offset + m_settingSize[position] <= m_rawDataLength)
            {
                while (count < position)
                    offset += m_settingSize[count++];
                Array.Copy(m_rawDataArrayOfBytes, offset, arrayTo, 0, m_settingSize[position] );
                return BitConverter.ToInt32(arrayTo, 0);
            }
            else
                return 0;
        }
        #endregion
        #region DataParser

        /// <summary>
        /// Copies 13 bytes whatever the frame's real length; EndOfData stays false only while at
        /// least 13 bytes remain.
        /// </summary>
        public void ReadData()
        {
            byte[] readFrame = new byte[C_LENGHT_POSITION_FRAME_WITH_THROTTLE];
            Array.Copy(m_rawDataArrayOfBytes, m_offset, readFrame, 0, C_LENGHT_POSITION_FRAME_WITH_THROTTLE);
            
            //type of frame distinguished by 3 and 4th bit
            m_type = TypeOfFrame(readFrame[0]);
            // Type 0 is a position frame and type 3 a clock frame; for types 1 and 2 no case
            // matches and m_offset stays where it is.
            switch (m_type)
            {
                case (byte)0:
                    m_offset += PositionFrame(readFrame);
                    m_numberOfSample++;
                    break;
                case (byte)3:
                    m_offset += ClockFrame(readFrame);
                    break;
            }
        }


        /// <summary>
        /// Updates the marker, fix and 2D/3D fields from every frame's first byte; status 0x1D
        /// gives marker 1, 2D/3D 0, fix 1 and type 3.
        /// </summary>
        private byte TypeOfFrame(byte status)
        {
            // Status bits: bit 0 is the marker, bit 1 is 2D/3D fix, bit 2 is fix, and bits 3 to 4
            // are the frame type. In position frames byte 0 also holds the low longitude bits.
            m_markerFlag = ((C_STATUS_BYTE_MASK[(int)STATUS_BYTE.MARKER] & status) == (byte)C_STATUS_BYTE_MASK[(int)STATUS_BYTE.MARKER]);

            m_2D_3D_Fix = (byte)(C_STATUS_BYTE_MASK[(int)STATUS_BYTE.DIM_FIX] & status);
            m_2D_3D_Fix >>= 1;

            m_fixNofix = (byte) (C_STATUS_BYTE_MASK[(int)STATUS_BYTE.FIX] & status);
            m_fixNofix >>= 2;

            m_type = (byte)(C_STATUS_BYTE_MASK[(int)STATUS_BYTE.TYPE] & status);
            m_type >>= 3;
            return m_type;
        }

        /// <summary>
        /// Returns how far to advance. Bytes 0–3 hold longitude, 4–5 speed, 5–8 pressure, 8–11
        /// latitude and byte 12 the throttle; bytes 5 and 8 are shared. Without throttle logging,
        /// m_throttleIn keeps its last value.
        /// </summary>
        private int PositionFrame(byte[] frame)
         {
             m_longitude = GetLongitude(frame);
             m_latitude = GetLatitude(frame);
             m_pressure = GetPressure(frame);
             // Uses the pressure decoded just above, so that step must come first.
             m_altitude = GetAltitude(m_pressure);
             m_speed = GetSpeed(frame);

             if ((m_loggedData & C_MASK_LOG_THROTTLE_IN) == C_MASK_LOG_THROTTLE_IN)
             {
                 m_throttleIn = GetThrottleIn(frame);
                 return C_LENGHT_POSITION_FRAME_WITH_THROTTLE;
             }
             
             return C_LENGHT_POSITION_FRAME;
        }

        /// <summary>
        /// Byte 0 holds the status bits and the low year bits, byte 1 month and high year bits,
        /// byte 2 day and low hour bits, byte 3 minutes and high hour bits, byte 4 seconds, byte 5
        /// the marker type.
        /// </summary>
        private int ClockFrame(byte[] frame)
        {
            int day;
            int month;
            int year;
            int minutes;
            int seconds;
            int hours;

            day = GetDay(frame);
            month = GetMonth(frame);
            year = GetYear(frame);
            minutes = GetMinutes(frame);
            seconds = GetSeconds(frame);
            hours = GetHours(frame);
            // Without the marker bit the previous marker type stays.
            if (m_markerFlag)
                m_markerType = GetMarkerType(frame);


            // Time parts out of range become 0, but day and month are not checked: a month of 0 or
            // above 12, or a day of 0 or past the month's end, makes the DateTime constructor
            // throw ArgumentOutOfRangeException.
            if (minutes > 59)
                minutes = 0;
            if (seconds > 59)
                seconds = 0;
            if (hours > 23)
                hours = 0;

            m_clock = new DateTime(year, month, day, hours, minutes, seconds);
            m_numberOfSample = -1;
            return C_LENGHT_TIME_FRAME;
        }

        /// <summary>
        /// Low 5 bits of byte 2, 0 to 31.
        /// </summary>
        private int GetDay(byte[] frame)
        {
            return (byte)(frame[2] & C_CLOCK_FRAME_MASK[4]);
        }

        /// <summary>
        /// High 4 bits of byte 1, 0 to 15.
        /// </summary>
        private int GetMonth(byte[] frame)
        {
            return (byte)((frame[1] & C_CLOCK_FRAME_MASK[3]) >> 4);
        }

        /// <summary>
        /// Byte 1's low 4 bits h and byte 0's top 3 bits l give 2000 + 8h + l, at most 2127.
        /// </summary>
        private int GetYear(byte[] frame)
        {

            UInt32 y1 = 0, y2 = 0;
            y1 = (UInt32)(frame[1] & C_CLOCK_FRAME_MASK[2]);
            y1 <<= 3;
            y2 = (UInt32)(frame[0] & C_CLOCK_FRAME_MASK[1]);
            y1 |= (UInt32)(y2 >> 5);

            return (Int32)(2000 + y1);
        }

        /// <summary>
        /// Low 6 bits of byte 4, 0 to 63.
        /// </summary>
        private int GetSeconds(byte[] frame)
        {

            return (byte)(frame[4] & C_CLOCK_FRAME_MASK[8]);
        }

        /// <summary>
        /// Top 6 bits of byte 3.
        /// </summary>
        private int GetMinutes(byte[] frame)
        {
            return (byte)((frame[3] & C_CLOCK_FRAME_MASK[7]) >> 2);
        }

        /// <summary>
        /// Byte 3's low 2 bits become hour bits 3–4 and byte 2's top 3 bits the low bits; 2 and 3
        /// give 16 | 3 = 19.
        /// </summary>
        private int GetHours(byte[] frame)
        {
            UInt32 h2 = 0;
            int h = (frame[3] & C_CLOCK_FRAME_MASK[6]) << 3;
            h2 = (UInt32)(frame[2] & C_CLOCK_FRAME_MASK[5]);

            return h | (int)(h2 >> 5);
        }

        /// <summary>
        /// The 0xFF mask leaves byte 5 whole.
        /// </summary>
        private int GetMarkerType(byte[] frame)
        {
            return frame[5] & C_CLOCK_FRAME_MASK[10];
        }

        /// <summary>
        /// Builds a 27-bit value: bytes 3, 2 and 1 shifted up by 3, with byte 0's top 3 bits as the
        /// lowest bits.
        /// </summary>
        private double GetLongitude(byte[] frame)
        {
            UInt32 longitude_0 = 0;
            UInt32 longitude_32bits = 0;

            longitude_0 = (UInt32)(frame[0] & C_POSITION_FRAME_MASK[0]);
            longitude_32bits |= frame[3];
            longitude_32bits <<= 8;
            longitude_32bits |= frame[2];
            longitude_32bits <<= 8;
            longitude_32bits |= frame[1];
            longitude_32bits <<= 3;
            longitude_32bits |= (UInt32)(longitude_0 >> 5);

            // 45000000 is 180 × 250000: lower raw values give 0 up to 180, higher ones lose 360,
            // so raw 89750000 gives 359 - 360 = -1.
            if (longitude_32bits < 45000000)
            {
                // The float cast makes the division single precision, about seven significant
                // digits, before widening to double.
                return (float)longitude_32bits / 250000;
            }
            
            return (float)longitude_32bits / 250000 - 360;


        }

        /// <summary>
        /// Builds a 26-bit value from bytes 11, 10 and 9 shifted up by 2, with byte 8's top 2 bits
        /// lowest (its other 6 bits belong to pressure); raw 22500000 gives 0 and raw 0 gives -90.
        /// </summary>
        private double GetLatitude(byte[] frame)
        {
            Int32 lat_B=0;
            UInt32 lat_L=0;
           
            lat_L = (UInt32)(frame[8] & C_POSITION_FRAME_MASK[11]);
            lat_B |= frame[11];
            lat_B <<= 8;
            lat_B |= frame[10];
            lat_B <<= 8;
            lat_B |= frame[9];
  
            lat_B <<= 2;
            lat_B |= (Int32)(lat_L >> 6);
            
            return (float)lat_B / 250000 - 90;
        }

        /// <summary>
        /// The pressure is 24 bits: the low 6 bits of byte 8, then bytes 7 and 6, then the top 2
        /// bits of byte 5.
        /// </summary>
        private UInt32 GetPressure(byte[] frame)
        {
            byte pressure_0 = 0;   // lowest 2 bits in the high bits of byte 5
            UInt32 pressure = 0;

            pressure_0 = (byte)(frame[5] & C_POSITION_FRAME_MASK[7]);
            pressure = (byte)(frame[8] & C_POSITION_FRAME_MASK[10]); // highest 6 bits
            pressure <<= 8;
            pressure |= frame[7];
            pressure <<= 8;
            pressure |= frame[6];
            pressure <<= 2;
            pressure |= (UInt32)(pressure_0 >> 6);

            return pressure;
        }

        /// <summary>
        /// ZeroAltitude uses the same Parser call on the header zero pressure.
        /// </summary>
        private double GetAltitude(UInt32 pressure)
        {
            return Parser.CalculateAltitude9thOrderPolynomial(pressure);
        }

        /// <summary>
        /// 14-bit value from byte 5's low 6 bits and byte 4. Because 3.6f is a float literal, raw
        /// 100 gives about 35.9999990 rather than exactly 36.
        /// </summary>
        private double GetSpeed (byte[] frame)
        {
            UInt32 spd = (UInt32)(
                                ((frame[5] & C_POSITION_FRAME_MASK[6]) << 8) |
                                frame[4]
                                );
             return (double)spd * 3.6f / 10;
        }

        /// <summary>
        /// Byte 12 times 10, so 0 to 2550.
        /// </summary>
        private int GetThrottleIn(byte[] frame)
        {
            return (frame[12] & C_POSITION_FRAME_MASK[15]) * 10;  
        }
      
        #endregion

        #region properties
        /// <summary>
        /// Position frames set the marker flag too but have type 0, so only clock frames count.
        /// </summary>
        public bool IsMarker
        {
            get { return (m_markerFlag && m_type ==  3); }
        }

        public int MarkerType
        {
            get { return m_markerType; }
        }

        public byte TypeFrame
        {
            get { return m_type; }
        }

        public byte DimesionFix
        {
            get { return m_2D_3D_Fix; }
        }

        public byte FixNofix
        {
            get { return m_fixNofix; }
        }

        public double Latitude
        {
            get { return m_latitude; }
        }

        public double Longitude
        {
            get { return m_longitude; }
        }

        public double Speed
        {
            get { return m_speed; }
        }

        public double Altitude
        {
            get { return m_altitude; }
        }

        public UInt32 Pressure
        {
            get { return m_pressure; }
        }

        public Int32 ThrottleIn
        {
            get { return m_throttleIn; }
        }

        public DateTime Clock
        {
            get { return m_clock; }
        }

        public long NumberOfSample
        {
            get { return m_numberOfSample; }
        }

        public Int32 logVer
        {
            get { return m_logVer; }
        }
    
        public Int32 SampleTime
        {
            get { return m_sampleTime; }
        }
    
        /// <summary>
        /// Raw sample time over 10: 5 gives 0.5.
        /// </summary>
        public float SampleTimeInSec
        {
            get { return (float)m_sampleTime/10; }
        }

        public Int32 LogVersion
        {
            get { return m_logVersion; }
        }

        public Int32 COM_Settings
        {
            get { return m_COM_Settings; }
        }

        public Int32 FW_Version_High
        {
            get { return m_fw_version_h; }
        }

        public Int32 FW_Version_Low
        {
            get { return m_fw_version_l; }
        }
        
        /// <summary>
        /// Thirteen 4-bit entries, lowest nibble first: eight from the 4-byte mLink1, five from the
        /// 3-byte mLink2; &amp; 0xF drops any sign bits that &gt;&gt; on Int32 carries in.
        /// </summary>
        public Int32[] MlinkSet
        {
            get { return new int[] { m_mLink1_0to7_setts & 0xF,
                                     (m_mLink1_0to7_setts >> 4) & 0xF,
                                     (m_mLink1_0to7_setts >> 8) & 0xF,
                                     (m_mLink1_0to7_setts >> 12) & 0xF,
                                     (m_mLink1_0to7_setts >> 16) & 0xF,
                                     (m_mLink1_0to7_setts >> 20) & 0xF,
                                     (m_mLink1_0to7_setts >> 24) & 0xF,
                                     (m_mLink1_0to7_setts >> 28) & 0xF,
                                      
                                     m_mLink2_7to12_setts & 0xF,
                                     (m_mLink2_7to12_setts >> 4) & 0xF,
                                     (m_mLink2_7to12_setts >> 8) & 0xF,
                                     (m_mLink2_7to12_setts >> 12) & 0xF,
                                     (m_mLink2_7to12_setts >> 16) & 0xF,      
                                   }; }
        }

        public Int32 RC_InputSettings
        {
            get { return m_RC_InputSettings; }
        }

        public Int32 LoggedData
        {
            get { return m_loggedData; }
        }

        public Int32 LoggingOptions
        {
            get { return m_loggingOptions; }
        }

        public Int32 Dummy4
        {
            get { return m_dummy4; }
        }

        public Int32 Reserved
        {
            get { return m_reserved; }
        }

        public Int32 SerialNumberFromSettings
        {
            get { return m_serialNum; }
        }

        public Int32 SerialNumberFromHeader
        {
            get { return m_serialNumberHeader; }
        }
        
        /// <summary>
        /// True once fewer than 13 bytes remain: length 100 and offset 88 give 100 &gt;= 100.
        /// </summary>
        public Boolean EndOfData
        {
            get { return m_offset + C_LENGHT_POSITION_FRAME >= m_rawDataLength; }
        }

        public long LenghtOfFile
        {
            get { return m_rawDataLength; }
        }

        public long LenghtOfActualData
        {
            get { return m_actualData + m_offset ; }
        }

        public double ZeroAltitude
        {
            get { return Parser.CalculateAltitude9thOrderPolynomial((UInt32)m_zeroPressure) ; }
        }

        /// <summary>
        /// Tests the same bit as C_MASK_LOG_THROTTLE_IN.
        /// </summary>
        public bool LogThrottleIn
        {
            get { return (((LoggedData & 0x1) != 0) ? (true) : (false)); }
        }

        /// <summary>
        /// Turns each stored offset into a file offset by adding one check byte per 31 data bytes,
        /// so 310 becomes 310 + 10 = 320; m_failChecksum itself is rewritten.
        /// </summary>
        public List<Int64> FailChecksum
        {
            get {   
                    for (int i = 0; i < m_failChecksum.Count; i++)
                    {
                        m_failChecksum[i] += m_failChecksum[i] / 31;
                    }

                return m_failChecksum; 
                }
        }

        public String UID
        {
            get { return m_UID; }
        }

        public double ZeroPressure
        {
            get { return (double)m_zeroPressure; }
        }

        public Int32 COMSettings
        {
            get { return m_COM_Settings; }
        }

        /// <summary>
        /// Returns raw bytes, not text: the first header-total bytes, 44 or 52 after the main
        /// constructor, from the stripped and trimmed data.
        /// </summary>
        public byte[] RawHeaderDataInHex
        {
            get {
                byte[] arrayTo = new byte[c_headerSize_GPS.Sum()];
                Array.Copy(m_rawDataArrayOfBytes, 0, arrayTo, 0, arrayTo.Length);
                return arrayTo;
                }
        }

        /// <summary>
        /// Copies 16 bytes, the version-1 total, from m_offsetSettings, even when the 24-byte
        /// version-2 table was used.
        /// </summary>
        public byte[] RawSettingsDataInHex
        {
            get {
                byte[] arrayTo = new byte[c_settingsSize_GPS.Sum()];
                Array.Copy(m_rawDataArrayOfBytes, m_offsetSettings, arrayTo, 0, c_settingsSize_GPS.Sum());
                return arrayTo;
                }
        }
        
        #endregion
    }
}
