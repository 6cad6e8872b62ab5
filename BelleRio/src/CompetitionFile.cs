/*
 * Reads a binary file of fixed-size competition records into a list of Competition objects.
 * ReadFile pulls one 31-byte record at a time into a shared buffer, and parseCompetition then
 * decodes it field by field. Each field is read through the C_COMPETITION index into
 * c_competitionSize, advancing m_offset. A record is kept only if its "CDEF" header, "END" trailer
 * and XOR checksum all match. Records that fail these checks, or are named "RESERVED", are skipped
 * without error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace BelleRio
{
    class CompetitionFile
    {
        const int MAX_COUNT = 20;
        const String HEADER = "CDEF";
        const String END = "END";

        /// <summary>
        /// Each member is an index into c_competitionSize, so the order must follow the byte layout
        /// of a record.
        /// </summary>
        enum C_COMPETITION
        {
            HEADER = 0,
            NAME,
            COMPETITION_OPTIONS,
            SWITCH_ALT,
            SWITCH_TIME,
            ANTI_ZOOM,
            SHOW_SCREEN,
            PWM_OUT_DOWN_TIME,
            ENERGY_LIMIT,
            COM_SETTINGS,
            START_TIME_CHECK,
            COMPETITION_OPTIONS2,
            RESERVED,
            CRC,
            END
        }

        /// <summary>
        /// The sizes add up to 31 bytes per record: 4 header, 8 name, 16 for the option fields, 1
        /// reserved, 1 checksum and 3 trailer.
        /// </summary>
        int[] c_competitionSize = { 4, 8, 2, 2, 2, 1, 1, 1, 1, 1, 1, 2, 1, 1, 3 };
        List<Competition> m_competitions = new List<Competition>();
        Byte[] m_buffer;
        Int32 m_offset;
        bool m_fileReaded = false;

        public CompetitionFile(String pathFile)
        {
            ReadFile(pathFile);
        }

        public List<Competition> Competitions
        {
            get
            {
                return m_competitions;
            }
        }

        public bool FileReaded
        {
            get { return m_fileReaded; }
        }
        /// <summary>
        /// A short read at end of file ends the loop, so trailing bytes under 31 are ignored. The
        /// list is not cleared, so calling this again appends to the same list.
        /// </summary>
        public void ReadFile(String filePath)
        {
            int sumRecordSize = c_competitionSize.Sum();
            int itCounts = 0;
            try
            {
                using (FileStream fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    m_buffer = new byte[sumRecordSize];
                    while (fStream.Read(m_buffer, 0, sumRecordSize) == sumRecordSize)
                    {
                        parseCompetition();
                        itCounts++;
                        // The counter is checked after parsing, so at most 21 records are parsed.
                        if (itCounts > MAX_COUNT)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure opening or reading the file is rethrown with this text, and
                // FileReaded then stays false.
                throw new Exception(ex + "File not exist!");
            }
            m_fileReaded = true;
        }

        /// <summary>
        /// Copies 1 to 4 bytes into a zeroed 4-byte array and decodes them in machine byte order.
        /// Short fields therefore come out unsigned. For example, the 2 bytes 0x10 0x27 read on a
        /// little-endian machine give 10000.
        /// </summary>
        int CompetitionRead(byte position)
        {
            byte[] value = new byte[4];
            Array.Copy(m_buffer, m_offset, value, 0, c_competitionSize[position]);
            m_offset += c_competitionSize[position];
            return BitConverter.ToInt32(value, 0);
        }
        /// <summary>
        /// Uses the system default encoding. The 8-byte name keeps any padding, so it matches
        /// "RESERVED" only as exactly those eight characters.
        /// </summary>
        String CompetitionReadString(byte position)
        {
            byte[] value = new byte[c_competitionSize[position]];
            Array.Copy(m_buffer, m_offset, value, 0, c_competitionSize[position]);
            m_offset += c_competitionSize[position];
            return System.Text.Encoding.Default.GetString(value);
        }


        private void parseCompetition()
        {
            // m_buffer is reused for every record, so decoding starts at offset 0 each time.
            m_offset = 0;
            Competition comp = new Competition();
            try
            {
                if (HEADER != CompetitionReadString((byte)C_COMPETITION.HEADER)) throw new Exception("Corrupted competition");
                comp.name = CompetitionReadString((byte)C_COMPETITION.NAME); if (comp.name == Competition.C_RESERVED_COMPETITION) { return; }
                comp.competitionOptions = CompetitionRead((byte)C_COMPETITION.COMPETITION_OPTIONS);
                comp.switchAltitude = CompetitionRead((byte)C_COMPETITION.SWITCH_ALT);
                comp.switchTime = CompetitionRead((byte)C_COMPETITION.SWITCH_TIME);
                comp.antizoomGain = CompetitionRead((byte)C_COMPETITION.ANTI_ZOOM);
                comp.showScreen = CompetitionRead((byte)C_COMPETITION.SHOW_SCREEN);
                comp.pwmOutDownTime = CompetitionRead((byte)C_COMPETITION.PWM_OUT_DOWN_TIME);
                comp.energyLimit = CompetitionRead((byte)C_COMPETITION.ENERGY_LIMIT);
                comp.COM_Settings = CompetitionRead((byte)C_COMPETITION.COM_SETTINGS);
                comp.checkStartTime = CompetitionRead((byte)C_COMPETITION.START_TIME_CHECK);
                comp.competitionOptions2 = CompetitionRead((byte)C_COMPETITION.COMPETITION_OPTIONS2);
                CompetitionRead((byte)C_COMPETITION.RESERVED);
                Byte crcRead = (byte)CompetitionRead((byte)C_COMPETITION.CRC);
                if (END != CompetitionReadString((byte)C_COMPETITION.END)) throw new Exception("Corrupted competition");
                //crc calculation
                byte crcCalculated = 0xff;
                int sizeToCRCCalculate = c_competitionSize[(byte)C_COMPETITION.HEADER];
                int start = sizeToCRCCalculate;
                // With the sizes above, this is 31 - 3 - 1 = 27. The checksum therefore covers
                // bytes 4 to 26, everything between the header and the checksum byte itself.
                int endToCRC = c_competitionSize.Sum() - c_competitionSize[(byte)C_COMPETITION.END] - c_competitionSize[(byte)C_COMPETITION.CRC] ;
                for (int i = start; i < endToCRC; i++)
                {
                    crcCalculated = (byte)(crcCalculated ^ (byte)m_buffer[i]);
                }
                if (crcRead != crcCalculated) throw new Exception("Corrupted competition");
                m_competitions.Add(comp);
            }
            catch (Exception)
            {

            }
        }
    }

    /// <summary>
    /// Holds one decoded record. C_UNSELECT_COMPETITION is padded to the 8-character name width.
    /// </summary>
    [Serializable()]
    class Competition
    {
        public static String C_UNSELECT_COMPETITION = "CUSTOM  ";
        public static int C_UNSELECT_COMPETITION_INDEX = 0;
        public static String C_RESERVED_COMPETITION = "RESERVED";
        public String name = "";
        public Int32 competitionOptions = 0;
        public Int32 switchAltitude = 0;
        public Int32 switchTime = 0;
        public Int32 antizoomGain = 0;
        public Int32 showScreen = 0;
        public Int32 pwmOutDownTime = 0;
        public Int32 energyLimit = 0;
        public Int32 COM_Settings = 0;
        public Int32 checkStartTime = 0;
        public Int32 competitionOptions2 = 0;

        public Competition()
        {
        }
        public Competition(String name, Int32 compOpt, Int32 switchAlt, Int32 switchTime, Int32 antizoom,Int32 showScreen, Int32 pwmOut, Int32 energyLimit, Int32 COM_set, Int32 checkStartTime, Int32 competOpt2)
        {
            this.name = name;
            this.competitionOptions = compOpt;
            this.switchAltitude = switchAlt;
            this.switchTime = switchTime;
            this.antizoomGain = antizoom;
            this.showScreen = showScreen;
            this.pwmOutDownTime = pwmOut;
            this.energyLimit = energyLimit;
            this.COM_Settings = COM_set;
            this.checkStartTime = checkStartTime;
            this.competitionOptions2 = competOpt2;
        }
    }
}
