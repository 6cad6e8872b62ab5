/*
 * Holds one recorded flight as an ordered list of samples, each with altitude in metres, climb
 * rate, temperature, pressure, a marker flag, a name and a note, and keeps the positions of the
 * lowest and highest altitude, temperature and climb rate. Samples come either from a device byte
 * buffer, decoded by ParseRecordBMP085 through the piecewise pressure-to-altitude table in
 * CalculateAltitude_IS and an IIR filter, or from a list of altitudes given in metres, feet or
 * yards. After loading, callers can trim the start or end, split the flight in two, shift every
 * altitude, recompute climb rates with another filter strength, and edit markers by sample
 * position. The constructors, the trims and Split set the total time to sample count times sample
 * interval, and the trims and Split also rebuild the stored extreme positions; the getters convert
 * metres to the unit chosen in the shared settings.
 */
using System;
using System.Collections;
using BelleRio.Helpers;
using System.Collections.Generic;
using BelleRio.Localization;
using GarroVio;

namespace BelleRio
{
    /// <summary>
    /// The attribute lets formatter-based serialization save the whole instance, so every field
    /// below, including the filter and localizer references, is part of the saved state.
    /// </summary>
    [Serializable()]
    public class Record
    {
        /// <summary>
        /// Sample objects in time order; index 0 is the start of the flight, and every index kept
        /// in the m_indexOf fields and passed to the accessors is a position in this list.
        /// </summary>
        private ArrayList m_samples;
        /// <summary>
        /// Device bytes kept from the raw constructor; only the two parsers read them.
        /// </summary>
        private byte[] m_rawRecord = null;
        /// <summary>
        /// Seconds between samples; climb rates divide by it and total time multiplies by it.
        /// </summary>
        private float m_sampleTimeInSec = 0.0F;
        private float m_totalTimeInSec = 0.0F;
        private int m_zeroAltDigitalData = 0;
        /// <summary>
        /// In ParseRecordBMP085 this only holds the zero reading as a number; in ParseRecordB it is
        /// the converted pressure that the log formula divides by.
        /// </summary>
        private double m_zeroAltPressure = 0.0F;
        /// <summary>
        /// Last altitude seen by a parser, held in a field so each sample's rate is measured from
        /// the one before it; it starts at 0 to match the first sample's altitude of 0.
        /// </summary>
        private double m_prevAltValue = 0.0; 
        private double m_prevDiffValue = 0.0;
        /// <summary>
        /// Positions of the extremes; 0 means either the first sample or that no sample went past
        /// the search's starting value.
        /// </summary>
        private int m_indexOfMinAltValue = 0;
        private int m_indexOfMaxAltValue = 0;
        private int m_indexOfMinTempValue = 0;
        private int m_indexOfMaxTempValue = 0;
        private int m_indexOfMinDiffValue = 0;
        private int m_indexOfMaxDiffValue = 0;
        /// <summary>
        /// Header temperature, replaced by each TMP event and copied into every later sample.
        /// </summary>
        private double m_actualTemperature = 0;
        private string m_recordNote = String.Empty;
        private string m_recordName = String.Empty;
        private string m_pilotName = String.Empty;
        private string m_airportName = String.Empty;
        private DateTime m_recordDateTime = DateTime.Now;
        /// <summary>
        /// Supplies the texts for the record name and event names, so the raw constructor needs it
        /// set before parsing.
        /// </summary>
        private Localization.Localizator m_loc = null;
        /// <summary>
        /// Altitude carried by an F5J event, the 2-byte value divided by 100; 0 when there is none.
        /// </summary>
        private double m_f5jAltitude = 0.0;
        /// <summary>
        /// Table altitude of the zero reading; subtracting it from each sample's table altitude
        /// puts the first reading at 0 m.
        /// </summary>
        private float m_zeroAltitude = 0F;
        private string m_deviceSettings = null;        

        /// <summary>
        /// These three FIR filters are built and used only by ParseRecordB; ParseRecordBMP085 and
        /// RecalculateVario create a local IIR filter instead.
        /// </summary>
        private Filter m_filterAltitude = null;
        private Filter m_filterRate = null;
        private Filter m_filterRateA = null;

        /// <summary>
        /// Empty record that Split fills directly through its private fields; name, times and
        /// indexes keep their defaults until then.
        /// </summary>
        public Record()
        {
            m_samples = new ArrayList();
        }

        /// <summary>
        /// Sets the name before parsing, with recordIndex 0 giving "#1", then parses and derives
        /// total time; for example 10 samples at 0.5 s give 5 s.
        /// </summary>
        public Record(byte[] rawRecord, int recordIndex, int varioFilterValue,Localization.Localizator loc, string deviceSettings)
        {
            m_rawRecord = rawRecord;
            m_loc = loc;
            // Set record name
            m_recordName = m_loc.GetLocalizedText("Flight",true) + " #" + (recordIndex + 1).ToString();

            // Parsing has to come before the total-time line, since it replaces m_samples and sets
            // m_sampleTimeInSec.
            ParseRecordBMP085(varioFilterValue); 
            m_totalTimeInSec = m_samples.Count * m_sampleTimeInSec;

            m_deviceSettings = deviceSettings;
        }

        /// <summary>
        /// Units code "1" keeps metres, "2" converts feet and "3" converts yards; any other code
        /// leaves each altitude at the Sample default. Temperatures are never set here, so the
        /// temperature indexes stay 0.
        /// </summary>
        public Record(List<double> data, double sampleTime, string units, string pilotName, DateTime recordDateTime, string recordName,string deviceSettings)
        {
            Sample sample;
            double prevValue = 0;

            m_pilotName = pilotName;
            m_recordDateTime = recordDateTime;
            // Set before the loop because every rate divides by it.
            m_sampleTimeInSec = (float)sampleTime;
            m_recordName = recordName;

            // Clear current sample
            m_samples = new ArrayList();

            // Get min and max values
            double minValue = 0;
            // minValue and maxDiffValue track the climb rate, minTempValue and maxTempValue track
            // altitude; all start at 0, so the maximum only moves on a positive value and the
            // minimum only on a negative one, and a series that never drops below 0 keeps its
            // minimum index at 0.
            double maxDiffValue = 0;
            double minTempValue = 0;
            double maxTempValue = 0;
            m_deviceSettings = deviceSettings;

            // Go through item and add add to the samples
            foreach (double item in data)
            {
                sample = new Sample();
                // Altitudes are always stored in metres, for example 100 ft becomes 30.48 m and
                // 100 yd becomes 91.44 m.
                if (units == "1")
                    sample.altitude = item;
                else if (units == "2")
                    sample.altitude = item * 0.3048;
                else if (units == "3")
                    sample.altitude = item * 0.9144;

                // This diff is the climb rate between stored altitudes, in metres per second. The
                // first sample has no previous altitude, so its rate is 0.
                sample.diff = m_samples.Count == 0 ? 0 : (sample.altitude - prevValue) / m_sampleTimeInSec;
                // Updated only after the rate is taken, so the rate compares this sample with the
                // previous one.
                prevValue = sample.altitude;

                m_samples.Add(sample);

                // Calculate indexes
                if (sample.altitude > maxTempValue)
                {
                    // IndexOf on the just-added sample gives its position, the last one in the
                    // list.
                    m_indexOfMaxAltValue = m_samples.IndexOf(sample);
                    maxTempValue = sample.altitude;
                }
                if (sample.altitude < minTempValue)
                {
                    m_indexOfMinAltValue = m_samples.IndexOf(sample);
                    minTempValue = sample.altitude;
                }
                if (sample.diff > maxDiffValue)
                {
                    m_indexOfMaxDiffValue = m_samples.IndexOf(sample);
                    maxDiffValue = sample.diff;
                }
                if (sample.diff < minValue)
                {
                    m_indexOfMinDiffValue = m_samples.IndexOf(sample);
                    minValue = sample.diff;
                }
            }
            // For example 240 values with a sample time of 0.5 give 120 s.
            m_totalTimeInSec = m_sampleTimeInSec * m_samples.Count;

        }

        /// <summary>
        /// Maps a raw reading linearly, for example 16384 gives (1 + 0.095) / 0.009 ≈ 121.67.
        /// </summary>
        private double CalculatePressureMPX(int digitalData)
        {
            return ((double)digitalData / 16384 + 0.095) / 0.009;
        }

        /// <summary>
        /// The arithmetic is integer until the return, so the division truncates: 100 gives 10000 /
        /// 32 = 312, plus 25000, so 25312.
        /// </summary>
        private double CalculatePressureINT(int digitalData)
        {
            // Calculate pressure : value from register * 100/32 + 25000
            return digitalData * 100 / 32 + 25000;
        }

        /// <summary>
        /// Decodes the buffer: byte 3 is the sample interval in tenths of a second (5 gives 0.5 s),
        /// bytes 4 to 6 are a 24-bit big-endian zero reading, byte 7 is the temperature, and from
        /// byte 8 each byte is a signed pressure step, unless three ASCII letters form an event tag
        /// that carries its own payload. Each step's pressure becomes a table altitude relative to
        /// the zero reading, and its rate goes through an IIR filter set by varioFilterValue.
        /// </summary>
        private void ParseRecordBMP085(int varioFilterValue)
        {
            // Clear current smaples
            m_samples = new ArrayList();
            Sample sample;
            int prevPressure = 0;
            // A short, so the 16-bit steps read after OVF fit; it keeps its last value when no
            // payload byte is left to read.
            short pressureDiff = 0;
            double minDiffValue = 0;
            double maxDiffValue = 0;
            double minValue = 0;
            double maxValue = 0;
            double minTempValue = 0;
            double maxTempValue = 0;
            double pressure = 0;
            double correctedAltitude = 0;

            // Get time sample
            m_sampleTimeInSec = (float)((float)m_rawRecord[3] / (float)10.0);

            // Get zero altitude record
            m_zeroAltDigitalData = m_rawRecord[4] << 16 | m_rawRecord[5] << 8 | m_rawRecord[6];
            // The 24-bit reading is passed straight in as a table pressure; a reading of 100000
            // gives 110 m, which is then subtracted from every sample.
            m_zeroAltitude = CalculateAltitude_IS(m_zeroAltDigitalData);

            // Get actual temerature
            m_actualTemperature = (double)m_rawRecord[7];

            // Setup first record
            sample = new Sample();
            // The first sample stands for the zero reading itself, with altitude 0, rate 0 and the
            // header temperature; decoded samples follow from index 1.
            sample.mark = false;
            sample.altitude = 0;
            sample.diff = 0;
            sample.temperature = m_actualTemperature;
            m_samples.Add(sample);
            // The temperature extremes start at the header temperature so the first sample counts,
            // while the altitude and rate extremes start at 0, matching that sample.
            minTempValue = maxTempValue = m_actualTemperature;

            // Set zero pressure == first record
            m_zeroAltPressure = (double)m_zeroAltDigitalData;
            // The running pressure stays in raw reading units; each step is subtracted from it.
            prevPressure = m_zeroAltDigitalData;
            // A fresh filter for each parse, so its state starts from nothing, and it must see
            // every sample once in time order.
            Filter filterAltitude = new Filter(varioFilterValue, 1);
            

            // Parse records
            for (int i = 8; i < m_rawRecord.Length; i++)
            {

                // Check if it is MARKER in string format 
                bool isMarker = false;
                // A tag is only tested when all three letters fit in the buffer; OVF and TMP are
                // in the list too, but are handled differently below.
                if (i + 2 < m_rawRecord.Length &&
                    ((m_rawRecord[i] == 'R' && m_rawRecord[i + 1] == 'M' && m_rawRecord[i + 2] == 'R') ||
                     (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'S' && m_rawRecord[i + 2] == '0') ||
                     (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'S' && m_rawRecord[i + 2] == '1') ||
                     (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'S' && m_rawRecord[i + 2] == 'T') ||
                     (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'R' && m_rawRecord[i + 2] == 'M') ||
                     (m_rawRecord[i] == 'A' && m_rawRecord[i + 1] == 'T' && m_rawRecord[i + 2] == 'M') ||
                     (m_rawRecord[i] == 'S' && m_rawRecord[i + 1] == 'A' && m_rawRecord[i + 2] == 'M') ||
                     (m_rawRecord[i] == 'F' && m_rawRecord[i + 1] == 'S' && m_rawRecord[i + 2] == 'M') ||
                     (m_rawRecord[i] == 'H' && m_rawRecord[i + 1] == 'S' && m_rawRecord[i + 2] == 'M') ||
                     (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'O' && m_rawRecord[i + 2] == 'N') ||
                     (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'O' && m_rawRecord[i + 2] == 'F') ||
                     (m_rawRecord[i] == 'F' && m_rawRecord[i + 1] == '5' && m_rawRecord[i + 2] == 'J') ||
                     (m_rawRecord[i] == 'O' && m_rawRecord[i + 1] == 'V' && m_rawRecord[i + 2] == 'F') ||
                     (m_rawRecord[i] == 'T' && m_rawRecord[i + 1] == 'M' && m_rawRecord[i + 2] == 'P')
                    )
                    ) isMarker = true;

                // Test if value is overflow
                bool isOverflow = false;
                // A tag followed directly by the letters OVF means its payload is two bytes
                // instead of one.
                if (isMarker && (i + 5 < m_rawRecord.Length)) isOverflow = m_rawRecord[i + 3] == 'O' && m_rawRecord[i + 4] == 'V' && m_rawRecord[i + 5] == 'F';

                // A buffer that ends in T or TM, a TMP tag cut short, stops parsing here instead
                // of turning those letters into pressure steps.
                if (i + 1 == m_rawRecord.Length && m_rawRecord[i] == 'T') break;
                if (i + 2 == m_rawRecord.Length && m_rawRecord[i] == 'T' && m_rawRecord[i + 1] == 'M') break;
                if (i + 3 == m_rawRecord.Length && m_rawRecord[i] == 'T' && m_rawRecord[i + 1] == 'M' && m_rawRecord[i + 1] == 'P') break;
                                                                                                                                  
                if (isMarker)
                {
                    // Flight events
                    string eventType = ((char)m_rawRecord[i]).ToString() + ((char)m_rawRecord[i + 1]).ToString() + ((char)m_rawRecord[i + 2]).ToString();
                    // i now points at the first byte after the tag; each branch reads its payload
                    // from there, and the loop's own i++ moves past the last byte used.
                    i += 3;

                    sample = new Sample();
                    switch (eventType)
                    {
                        case "RMR":
                            // Count is the position this sample will take once added; with 5
                            // samples so far the name ends in "#5" and the sample lands at index
                            // 5.
                            sample.name = m_loc.GetLocalizedText("RC Marker",true) + " #" + m_samples.Count.ToString();
                            break;
                        case "MS0":
                            sample.name = m_loc.GetLocalizedText("Motor Off", true);
                            break;
                        case "MS1":
                            sample.name = m_loc.GetLocalizedText("Motor On", true);
                            break;
                        case "MST":
                            sample.name = m_loc.GetLocalizedText("Motor timeout Off", true);
                            break;
                        case "MRM":
                            sample.name = m_loc.GetLocalizedText("Motor enabled", true);
                            break;
                        case "ATM":
                            sample.name = m_loc.GetLocalizedText("Altitude trigger", true);
                            break;
                        case "SAM":
                            sample.name = m_loc.GetLocalizedText("Motor Off + 10s", true);
                            break;
                        case "FSM":
                            sample.name = m_loc.GetLocalizedText("F5J Start", true);
                            break;
                        case "HSM":
                            sample.name = m_loc.GetLocalizedText("Altitude switch", true);
                            break;
                        case "MON":
                            sample.name = m_loc.GetLocalizedText("Motor On", true);
                            break;
                        case "MOF":
                            sample.name = m_loc.GetLocalizedText("Motor Off", true);
                            break;
                        case "TMP":
                            // The temperature byte is signed, so 0xFB becomes -5; continue adds no
                            // sample, and the loop's i++ skips the byte.
                            if (i < m_rawRecord.Length)
                            {
                                m_actualTemperature = (sbyte)m_rawRecord[i];
                            }
                            continue;
                        case "F5J":
                            if (i + 1 < m_rawRecord.Length)
                            {
                                byte highByte = m_rawRecord[i];
                                byte lowByte = m_rawRecord[i + 1];
                                ++i;
                                // For example 0x03, 0xE8 gives 1000 / 100 = 10.0 m; the loop marks
                                // the first already-decoded sample whose altitude, rounded to 0.1
                                // m, equals it, and if none matches, nothing is marked but the
                                // value is kept.
                                m_f5jAltitude = (double)(highByte << 8 | lowByte) / 100;
                                for (int j = 0; j < m_samples.Count; j++)
                                {
                                    if (Math.Round(((Sample)m_samples[j]).altitude, 1) == Math.Round(m_f5jAltitude, 1))
                                    {
                                        ((Sample)m_samples[j]).mark = true;
                                        ((Sample)m_samples[j]).name += m_loc.GetLocalizedText("F5J alt. ", true) + m_f5jAltitude.ToString() + " m";
                                        break;
                                    }
                                }
                            }
                            // No sample is added for F5J; ++i together with the loop increment
                            // skips both payload bytes.
                            continue;
                        default:
                            break;
                    }
                    

                    // User event like RC Marker, RMR, MON, MOF, ATM,
                    if (eventType != "OVF") sample.mark = true;

                    // Every tag except a bare OVF marks its sample. A tag followed by OVF skips
                    // those three letters and reads a signed 16-bit big-endian step, a bare OVF
                    // reads 16 bits at once, and any other tag reads one signed byte; for example
                    // 0xFF, 0x38 gives -200.
                    if (isOverflow)
                    {
                        i += 3;
                        if (i + 1 < m_rawRecord.Length)
                        {
                            pressureDiff = (short)(m_rawRecord[i] << 8 | m_rawRecord[i + 1]);
                            i++;
                        }
                    }
                    else if (eventType == "OVF")
                    {
                        if (i + 1 < m_rawRecord.Length)
                        {
                            pressureDiff = (short)(m_rawRecord[i] << 8 | m_rawRecord[i + 1]);
                            i++;
                        }
                    }
                    else
                    {
                        if (i < m_rawRecord.Length)
                        {
                            pressureDiff = (sbyte)m_rawRecord[i];
                        }
                    }
                    // Some meassurments have missing last value
                    if (i == m_rawRecord.Length - 1 && pressureDiff != 0)
                    {
                        // The step is dropped when its last byte is the buffer's final byte, also
                        // after a 2-byte read has advanced i, so the final sample repeats the
                        // previous pressure.
                        pressureDiff = 0;
                    }
                    // Steps are subtracted, so a positive step means lower pressure and a higher
                    // altitude: previous 100000 with step 2 gives 99998.
                    pressure = prevPressure - pressureDiff;
                    sample.pressure = pressure;

                    // For example 100000 gives 110 m and 100002 gives 8710 − 100002 × 0.086 ≈
                    // 109.83 m, so with the zero reading at 100000 the altitudes are 0 and about
                    // −0.17 m.
                    sample.altitude = CalculateAltitude_IS((float)pressure) - m_zeroAltitude + correctedAltitude;
                    // Continuing that example at 0.5 s, the rate is about −0.34 m/s before
                    // filtering.
                    double sampleDiff = (sample.altitude - m_prevAltValue) / SampleTimeInSec;
                    sampleDiff = filterAltitude.filterIIR(sampleDiff);
                    sample.diff = sampleDiff;
                    sample.temperature = m_actualTemperature;
                    m_samples.Add(sample);

                    // Calculate indexes
                    if (sample.altitude > maxValue)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(sample);
                        maxValue = sample.altitude;
                    }
                    if (sample.altitude < minValue)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(sample);
                        minValue = sample.altitude;
                    }
                    if (sample.temperature > maxTempValue)
                    {
                        m_indexOfMaxTempValue = m_samples.IndexOf(sample);
                        maxTempValue = sample.temperature;
                    }
                    if (sample.temperature < minTempValue)
                    {
                        m_indexOfMinTempValue = m_samples.IndexOf(sample);
                        minTempValue = sample.temperature;
                    }
                    
                    if (sample.diff > maxDiffValue)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(sample);
                        maxDiffValue = sample.diff;
                    }
                    if (sample.diff < minDiffValue)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(sample);
                        minDiffValue = sample.diff;
                    }
                    
                    m_prevAltValue = sample.altitude;
                    m_prevDiffValue = sample.diff;

                    // Keeps the running pressure equal to this sample's pressure, so the next step
                    // is taken from it.
                    prevPressure -= pressureDiff;
                }
                else
                {
                    sample = new Sample();
                    sample.mark = false;

                    if (i < m_rawRecord.Length)
                    {
                        // One signed byte allows steps from −128 to 127 per sample; larger steps
                        // need the OVF forms above.
                        pressureDiff = (sbyte)m_rawRecord[i];
                    }
                    // Some meassurments have missing last value
                    if (i == m_rawRecord.Length - 1 && pressureDiff != 0)
                    {
                        pressureDiff = 0;
                    }
                    
                    pressure = prevPressure - pressureDiff;
                    sample.pressure = pressure;
                    float newAlt = CalculateAltitude_IS((float)pressure);
                    // Same mapping as the marker branch, so tagged and plain samples lie on one
                    // altitude scale.
                    sample.altitude = newAlt - m_zeroAltitude + correctedAltitude;
                    
                    double sampleDiff = (sample.altitude - m_prevAltValue) / SampleTimeInSec;
                    // The filter is shared with the marker branch, so its state carries across
                    // both kinds of sample.
                    sampleDiff = filterAltitude.filterIIR(sampleDiff);
                    sample.diff = sampleDiff;
                    sample.temperature = m_actualTemperature;
                    m_samples.Add(sample);

                    // Calculate indexes
                    if (sample.altitude > maxValue)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(sample);
                        maxValue = sample.altitude;
                    }
                    if (sample.altitude < minValue)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(sample);
                        minValue = sample.altitude;
                    }
                    if (sample.temperature > maxTempValue)
                    {
                        m_indexOfMaxTempValue = m_samples.IndexOf(sample);
                        maxTempValue = sample.temperature;
                    }
                    if (sample.temperature < minTempValue)
                    {
                        m_indexOfMinTempValue = m_samples.IndexOf(sample);
                        minTempValue = sample.temperature;
                    }
                    if (sample.diff > maxDiffValue)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(sample);
                        maxDiffValue = sample.diff;
                    }
                    if (sample.diff < minDiffValue)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(sample);
                        minDiffValue = sample.diff;
                    }

                    m_prevAltValue = sample.altitude;
                    m_prevDiffValue = sample.diff;
                    
                    prevPressure -= pressureDiff;
                }
            }
        }

        #region Version 80
        /// <summary>
        /// Decodes an older layout: byte 3 is the interval, bytes 4 and 5 a 16-bit big-endian zero
        /// reading (0x01, 0x02 gives 258), and from byte 6 one signed step per byte, with the tags
        /// RMR, MSO, MRM and ATM marking a sample. Altitude comes from the log of the pressure
        /// ratio instead of the table.
        /// </summary>
        private void ParseRecordB()
        {
            Sample sample;
            int prevPressure = 0;
            sbyte pressureDiff = 0;
            double minDiffValue = 0;
            double maxDiffValue = 0;
            double minValue = 0;
            double maxValue = 0;
            double pressure = 0;


            // Clear current smaples
            m_samples = new ArrayList();
            // Get time sample
            m_sampleTimeInSec = (float)((float)m_rawRecord[3] / (float)10.0);

            // Get zero altitude record
            m_zeroAltDigitalData = m_rawRecord[4] * 256 + m_rawRecord[5];
            // Only the zero value is converted here; prevPressure stays in raw units so each step
            // is applied before conversion.
            m_zeroAltPressure = CalculatePressureMPX(m_zeroAltDigitalData);
            // Setup first record
            sample = new Sample();
            sample.mark = false;
            sample.altitude = 0;
            sample.diff = 0;
            m_samples.Add(sample);

            // Set zero pressure == first record
            prevPressure = m_zeroAltDigitalData;

            // Init filters
            m_filterAltitude = new Filter(1.0);
            // The rate filters are only used on plain samples below; tagged samples keep the
            // unfiltered rate.
            m_filterRate = new Filter(4);
            m_filterRateA = new Filter(0.25);

            // Parse records  
            for (int i = 6; i < m_rawRecord.Length; i++)
            {

                // Check if it is MARKER in string format 
                if (
                    (m_rawRecord[i] == 'R' && m_rawRecord[i + 1] == 'M' && m_rawRecord[i + 2] == 'R') ||
                    (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'S' && m_rawRecord[i + 2] == 'O') ||
                    (m_rawRecord[i] == 'M' && m_rawRecord[i + 1] == 'R' && m_rawRecord[i + 2] == 'M') ||
                    (m_rawRecord[i] == 'A' && m_rawRecord[i + 1] == 'T' && m_rawRecord[i + 2] == 'M')
                    )
                {
                    // Event
                    string eventType = ((char)m_rawRecord[i]).ToString() + ((char)m_rawRecord[i + 1]).ToString() + ((char)m_rawRecord[i + 2]).ToString();

                    i += 3;

                    sample = new Sample();
                    sample.mark = true;
                    // Unlike ParseRecordBMP085, a tagged sample here always carries a one-byte
                    // step.
                    pressureDiff = (sbyte)m_rawRecord[i];

                    int sampleValue = prevPressure - pressureDiff;
                    
                    // y = ln(x/s) * -29.153 * (273 + T) 
                    pressure = CalculatePressureMPX(sampleValue);
                    // 29.153 × 293 = 8541.829, the factor used in the plain branch too; a pressure
                    // ratio of 0.99 gives about 85.85 m, and any pressure below the zero reading
                    // gives a positive altitude.
                    sample.altitude = Math.Log((double)(pressure / m_zeroAltPressure)) * -29.153*293;
                    // The altitude is FIR-filtered before rounding to 0.01 m, and the rate below
                    // uses the filtered value.
                    sample.altitude = Math.Round(m_filterAltitude.Filtering_FIR(sample.altitude), 2);
                    switch (eventType)
                    {
                        case "RMR":
                            // These names are fixed English text, not taken from the localizer.
                            sample.name = "RC Marker #" + m_samples.Count.ToString();
                            break;
                        case "MSO":
                            sample.name = "Motor Switch Off";
                            break;
                        case "MRM":
                            sample.name = "Motor Ready To Run";
                            break;
                        case "ATM":
                            sample.name = "Altitude Trigger";
                            break;
                        default:
                            break;
                    }
                    
                    // Calculate m/sec
                    sample.diff = (sample.altitude - m_prevAltValue) / SampleTimeInSec;
                    m_samples.Add(sample);

                    // Calculate indexes
                    if (sample.altitude > maxValue)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(sample);
                        maxValue = sample.altitude;
                    }
                    if (sample.altitude < minValue)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(sample);
                        minValue = sample.altitude;
                    }
                    if (sample.diff > maxDiffValue)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(sample);
                        maxDiffValue = sample.diff;
                    }
                    if (sample.diff < minDiffValue)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(sample);
                        minDiffValue = sample.diff;
                    }
                    m_prevAltValue = sample.altitude;
                    m_prevDiffValue = sample.diff;

                    prevPressure -= pressureDiff;
                }
                else
                {

                    sample = new Sample();
                    sample.mark = false;

                    pressureDiff = (sbyte)m_rawRecord[i];
                    int sampleValue = prevPressure - pressureDiff;
                    // y = ln(x/s) * -29.153 * (273 + T) 
                    pressure = CalculatePressureMPX(sampleValue);
                    sample.altitude = Math.Log((double)(pressure / m_zeroAltPressure)) * -8541.829;
                    sample.altitude = Math.Round(m_filterAltitude.Filtering_FIR(sample.altitude), 2);
                    // Calculate m/sec
                    sample.diff = (sample.altitude - m_prevAltValue) / SampleTimeInSec;
                    // The plain-sample rate goes through m_filterRate and then m_filterRateA
                    // before rounding to 0.01 m/s.
                    sample.diff = Math.Round(m_filterRateA.Filtering_FIR(m_filterRate.Filtering(sample.diff)), 2);

                    m_samples.Add(sample);

                    // Calculate indexes
                    if (sample.altitude > maxValue)
                    {
                        m_indexOfMaxAltValue = m_samples.IndexOf(sample);
                        maxValue = sample.altitude;
                    }
                    if (sample.altitude < minValue)
                    {
                        m_indexOfMinAltValue = m_samples.IndexOf(sample);
                        minValue = sample.altitude;
                    }
                    if (sample.diff > maxDiffValue)
                    {
                        m_indexOfMaxDiffValue = m_samples.IndexOf(sample);
                        maxDiffValue = sample.diff;
                    }
                    if (sample.diff < minDiffValue)
                    {
                        m_indexOfMinDiffValue = m_samples.IndexOf(sample);
                        minDiffValue = sample.diff;
                    }
                    m_prevAltValue = sample.altitude;
                    m_prevDiffValue = sample.diff;

                    prevPressure -= pressureDiff;
                }
       		}
        }
        #endregion

        /// <summary>
        /// Rebuilds every rate from the stored altitudes with a fresh IIR filter of the given
        /// strength, then replaces only the two rate extreme positions; the altitude and
        /// temperature positions stay as they were.
        /// </summary>
        public void RecalculateVario(int varioFilterValue)
        {
            Filter filterAltitude = new Filter(varioFilterValue, 1);

            double prevAlt = 0.0;
            double minValue = 0;
            double maxValue = 0;
            double diff;
            int indexOfMaxDiff = 0, indexOfMinDiff = 0;
            for (int i = 0; i < m_samples.Count ; i++)
            {
                // prevAlt starts at 0, so the first rate is that sample's altitude divided by the
                // interval; after SetZeroAltitude moves sample 0 to 5 m at 0.5 s, it is 10 m/s
                // before filtering.
                diff = (((Sample)m_samples[i]).altitude - prevAlt) / SampleTimeInSec;
                ((Sample)m_samples[i]).diff = filterAltitude.filterIIR(diff);   
                // The maximum search skips samples 0 and 1; the minimum search includes them.
                if (((Sample)m_samples[i]).diff > maxValue && i > 1)
                {
                    indexOfMaxDiff = i;
                    maxValue = ((Sample)m_samples[i]).diff;
                }
                if (((Sample)m_samples[i]).diff < minValue)
                {
                    indexOfMinDiff = i;
                    minValue = ((Sample)m_samples[i]).diff;
                }
                prevAlt = ((Sample)m_samples[i]).altitude;
            }
            m_indexOfMaxDiffValue = indexOfMaxDiff;
            m_indexOfMinDiffValue = indexOfMinDiff;
        }
        public void recalculate(double corrValue)
        {
            
        }

        /// <summary>
        /// Returns the live list, so changes made through it alter the record directly without
        /// updating the extremes or the total time.
        /// </summary>
        public ArrayList Samples
        {
            get { return m_samples; }
        }

        /// <summary>
        /// Converts stored metres to the configured unit, for example 100 m gives about 328.08 ft
        /// or 109.36 yd; any other setting returns metres, and an index out of range makes
        /// ArrayList throw ArgumentOutOfRangeException.
        /// </summary>
        public double GetAltitudeAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return ((Sample)m_samples[index]).altitude;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return ((Sample)m_samples[index]).altitude / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return ((Sample)m_samples[index]).altitude / 0.9144;
            }
            return ((Sample)m_samples[index]).altitude;
        }


        /// <summary>
        /// Returned as stored, with no unit conversion.
        /// </summary>
        public double GetTemperatureAt(int index)
        {
            return ((Sample)m_samples[index]).temperature;
        }
        /// <summary>
        /// Uses the same factors as GetAltitudeAt, so a rate of 1 m/s reads as about 3.28 ft/s.
        /// </summary>
        public double GetDiffAt(int index)
        {
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
            {
                return ((Sample)m_samples[index]).diff;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
            {
                return ((Sample)m_samples[index]).diff / 0.3048;
            }
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
            {
                return ((Sample)m_samples[index]).diff / 0.9144;
            }
            return ((Sample)m_samples[index]).diff;
        }
        /// <summary>
        /// The marker flag is independent of name and note, so removing a marker leaves both texts
        /// on the sample.
        /// </summary>
        public bool IsMarkedAt(int index)
        {
            return ((Sample)m_samples[index]).mark;
        }

        public void RemoveMarkerAt(int index)
        {
            ((Sample)m_samples[index]).mark = false;
        }

        public void AddMarkerAt(int index)
        {
            ((Sample)m_samples[index]).mark = true;
        }

        /// <summary>
        /// markerIndex is a sample position, the same index the marker flag methods take.
        /// </summary>
        public string GetMarkerNote(int markerIndex)
        {
            return ((Sample)m_samples[markerIndex]).note;
        }

        public void SetMarkerNote(int markerIndex, string n)
        {
            ((Sample)m_samples[markerIndex]).note = n;
        }

        public string GetMarkerName(int markerIndex)
        {
            return ((Sample)m_samples[markerIndex]).name;
        }

        public void SetMarkerName(int markerIndex, string n)
        {
            ((Sample)m_samples[markerIndex]).name = n;
        }

        /// <summary>
        /// Drops the samples before zeroIndex so that sample becomes index 0; altitudes, rates and
        /// markers keep their values. With 100 samples and zeroIndex 20, 80 remain and total time
        /// becomes 80 intervals. zeroIndex of 0 or below changes nothing, zeroIndex equal to Count
        /// empties the list, and a larger one makes GetRange throw.
        /// </summary>
        public void SetNewZero(int zeroIndex)
        {
            if (zeroIndex <= 0)
            {
                return;
            }

            ArrayList tmpArray = new ArrayList();
            // GetRange returns a view over m_samples rather than a copy, so the items are copied
            // into tmpArray before Clear invalidates that view.
            tmpArray.AddRange(m_samples.GetRange(zeroIndex, m_samples.Count - zeroIndex));

            m_samples.Clear();
            m_samples.AddRange(tmpArray);

            // Recalculate total time
            m_totalTimeInSec = m_sampleTimeInSec * m_samples.Count;

            // Recalculate indexes
            int indexOfMaxAltValue = 0;
            int indexOfMaxDiffValue = 0;
            int indexOfMinAltValue = 0;
            int indexOfMinDiffValue = 0;
            int indexOfMaxTempValue = 0;
            int indexOfMinTempValue = 0;

            // Each search starts at sample 0 and uses strict comparisons, so the earliest of equal
            // values wins and the extremes are measured against real samples rather than 0, which
            // also covers temperature.
            for (int i = 0; i < m_samples.Count; i++)
            {
                Sample sample = (Sample)m_samples[i];

                // Calculate indexes
                if (sample.altitude > ((Sample)m_samples[indexOfMaxAltValue]).altitude)
                {
                    indexOfMaxAltValue = i;
                }

                if (sample.diff > ((Sample)m_samples[indexOfMaxDiffValue]).diff)
                {
                    indexOfMaxDiffValue = i;
                }

                if (sample.altitude < ((Sample)m_samples[indexOfMinAltValue]).altitude)
                {
                    indexOfMinAltValue = i;
                }

                if (sample.diff < ((Sample)m_samples[indexOfMinDiffValue]).diff)
                {
                    indexOfMinDiffValue = i;
                }
                if (sample.temperature > ((Sample)m_samples[indexOfMaxTempValue]).temperature)
                {
                    indexOfMaxTempValue = i;
                }
                if (sample.temperature < ((Sample)m_samples[indexOfMinTempValue]).temperature)
                {
                    indexOfMinTempValue = i;
                }
            }
            m_indexOfMaxAltValue = indexOfMaxAltValue;
            m_indexOfMaxDiffValue = indexOfMaxDiffValue;
            m_indexOfMinAltValue = indexOfMinAltValue;
            m_indexOfMinDiffValue = indexOfMinDiffValue;
            m_indexOfMaxTempValue = indexOfMaxTempValue;
            m_indexOfMinTempValue = indexOfMinTempValue;
        }

        /// <summary>
        /// Keeps samples 0 through endIndex inclusive, so endIndex 49 leaves 50. An endIndex at or
        /// past Count changes nothing, −1 empties the list, and anything lower makes GetRange
        /// throw.
        /// </summary>
        public void SetNewEnd(int endIndex)
        {
            if (endIndex >= m_samples.Count)
            {
                return;
            }

            ArrayList tmpArray = new ArrayList();
            // Copied out before Clear for the same reason as in SetNewZero.
            tmpArray.AddRange(m_samples.GetRange(0, endIndex + 1));

            m_samples.Clear();
            m_samples.AddRange(tmpArray);

            // Recalculate total time
            m_totalTimeInSec = m_sampleTimeInSec * m_samples.Count;

            // Recalculate indexes
            int indexOfMaxAltValue = 0;
            int indexOfMaxDiffValue = 0;
            int indexOfMinAltValue = 0;
            int indexOfMinDiffValue = 0;
            int indexOfMaxTempValue = 0;
            int indexOfMinTempValue = 0;

            for (int i = 0; i < m_samples.Count; i++)
            {
                Sample sample = (Sample)m_samples[i];

                // Calculate indexes
                if (sample.altitude > ((Sample)m_samples[indexOfMaxAltValue]).altitude)
                {
                    indexOfMaxAltValue = i;
                }

                if (sample.diff > ((Sample)m_samples[indexOfMaxDiffValue]).diff)
                {
                    indexOfMaxDiffValue = i;
                }

                if (sample.altitude < ((Sample)m_samples[indexOfMinAltValue]).altitude)
                {
                    indexOfMinAltValue = i;
                }

                if (sample.diff < ((Sample)m_samples[indexOfMinDiffValue]).diff)
                {
                    indexOfMinDiffValue = i;
                }
                if (sample.temperature > ((Sample)m_samples[indexOfMaxTempValue]).temperature)
                {
                    indexOfMaxTempValue = i;
                }
                if (sample.temperature < ((Sample)m_samples[indexOfMinTempValue]).temperature)
                {
                    indexOfMinTempValue = i;
                }
            }

            m_indexOfMaxAltValue = indexOfMaxAltValue;
            m_indexOfMaxDiffValue = indexOfMaxDiffValue;
            m_indexOfMinAltValue = indexOfMinAltValue;
            m_indexOfMinDiffValue = indexOfMinDiffValue;
            m_indexOfMaxTempValue = indexOfMaxTempValue;
            m_indexOfMinTempValue = indexOfMinTempValue;
        }

        /// <summary>
        /// Builds two new records, the first with samples 0 to splitIndex − 1 and the second with
        /// the rest, names ending "_1" and "_2", and the metadata copied; this record is left
        /// unchanged. For example 100 samples split at 40 give 40 and 60; splitIndex 0 gives an
        /// empty first half, and one past Count throws while copying.
        /// </summary>
        public List<Record> Split(int splitIndex)
        {
            // maxTempValue and minTempValue track altitude, maxDiffValue and minDiffValue track
            // temperature, maxValue and minValue track rate; all start at 0.
            double minValue = 0;
            double maxValue = 0;
            double minTempValue = 0;
            double maxTempValue = 0;
            double minDiffValue = 0;
            double maxDiffValue = 0;
            bool hasF5JMarker = false;

            
            List<Record> toReturn = new List<Record>();

            Record record = new Record();
            record.AirportName = this.AirportName;
            record.Name = this.Name + "_1";
            record.Note = this.Note;
            record.PilotName = this.PilotName;
            record.RecordDateTime = this.RecordDateTime;
            // Set through the field because SampleTimeInSec has no setter, and the same class can
            // reach the private field.
            record.m_sampleTimeInSec = this.SampleTimeInSec;
            record.DeviceSettings = this.DeviceSettings;
            for (int i = 0; i < splitIndex; i++)
            {
                // Each half gets new Sample objects with altitude, rate, mark, name, note and
                // temperature copied, so edits to a half do not reach this record.
                Sample sample = new Sample();
                sample.altitude = ((Sample)m_samples[i]).altitude;
                sample.diff = ((Sample)m_samples[i]).diff;
                sample.mark = ((Sample)m_samples[i]).mark;
                sample.name = ((Sample)m_samples[i]).name;
                sample.note = ((Sample)m_samples[i]).note;
                sample.temperature = ((Sample)m_samples[i]).temperature;
                record.m_samples.Add(sample);

                // Calculate indexes
                if (sample.name.Contains("F5J")) hasF5JMarker = true;
                if (sample.altitude > maxTempValue)
                {
                    record.m_indexOfMaxAltValue = record.m_samples.IndexOf(sample);
                    maxTempValue = sample.altitude;
                }
                if (sample.altitude < minTempValue)
                {
                    record.m_indexOfMinAltValue = record.m_samples.IndexOf(sample);
                    minTempValue = sample.altitude;
                }
                if (sample.temperature > maxDiffValue)
                {
                    record.m_indexOfMaxTempValue = record.m_samples.IndexOf(sample);
                    maxDiffValue = sample.temperature;
                }
                if (sample.temperature < minDiffValue)
                {
                    record.m_indexOfMinTempValue = record.m_samples.IndexOf(sample);
                    minDiffValue = sample.temperature;
                }
                if (sample.diff > maxValue)
                {
                    record.m_indexOfMaxDiffValue = record.m_samples.IndexOf(sample);
                    maxValue = sample.diff;
                }
                if (sample.diff < minValue)
                {
                    record.m_indexOfMinDiffValue = record.m_samples.IndexOf(sample);
                    minValue = sample.diff;
                }
            }
            // A half keeps the F5J altitude only if one of its copied sample names contains "F5J";
            // otherwise it gets 0.
            if (hasF5JMarker)
                record.m_f5jAltitude = this.F5J_Altitude;
            else
                record.m_f5jAltitude = 0.0;
            record.m_totalTimeInSec = record.m_sampleTimeInSec * record.m_samples.Count;
            toReturn.Add(record);


            minValue = 0; maxValue = 0;
            minTempValue = 0; maxTempValue = 0;
            minDiffValue = 0; maxDiffValue = 0;
            hasF5JMarker = false;
            Record record2 = new Record();
            record2.AirportName = this.AirportName;
            record2.Name = this.Name + "_2";
            record2.Note = this.Note;
            record2.PilotName = this.PilotName;
            record2.RecordDateTime = this.RecordDateTime;
            record2.m_sampleTimeInSec = this.SampleTimeInSec;
            record2.DeviceSettings = this.DeviceSettings;
            for (int i = splitIndex; i < m_samples.Count; i++)
            {
                Sample sample = new Sample();
                sample.altitude = ((Sample)m_samples[i]).altitude;
                sample.diff = ((Sample)m_samples[i]).diff;
                sample.mark = ((Sample)m_samples[i]).mark;
                sample.name = ((Sample)m_samples[i]).name;
                sample.note = ((Sample)m_samples[i]).note;
                sample.temperature = ((Sample)m_samples[i]).temperature;
                record2.m_samples.Add(sample);

                // Calculate indexes
                if (sample.name.Contains("F5J")) hasF5JMarker = true;
                // The first copied sample seeds the second half's altitude extremes, so they are
                // measured from its own start rather than from 0; the temperature and rate
                // trackers still start at 0.
                if (i == splitIndex || sample.altitude > maxTempValue)
                {
                    record2.m_indexOfMaxAltValue = record2.m_samples.IndexOf(sample);
                    maxTempValue = sample.altitude;
                }
                if (i == splitIndex || sample.altitude < minTempValue)
                {
                    record2.m_indexOfMinAltValue = record2.m_samples.IndexOf(sample);
                    minTempValue = sample.altitude;
                }
                if (sample.temperature > maxDiffValue)
                {
                    record2.m_indexOfMaxTempValue = record2.m_samples.IndexOf(sample);
                    maxDiffValue = sample.temperature;
                }
                if (sample.temperature < minDiffValue)
                {
                    record2.m_indexOfMinTempValue = record2.m_samples.IndexOf(sample);
                    minDiffValue = sample.temperature;
                }
                if (sample.diff > maxValue)
                {
                    record2.m_indexOfMaxDiffValue = record2.m_samples.IndexOf(sample);
                    maxValue = sample.diff;
                }
                if (sample.diff < minValue)
                {
                    record2.m_indexOfMinDiffValue = record2.m_samples.IndexOf(sample);
                    minValue = sample.diff;
                }
            }
            if (hasF5JMarker)
                record2.m_f5jAltitude = this.F5J_Altitude;
            else
                record2.m_f5jAltitude = 0.0;
            record2.m_totalTimeInSec = record2.m_sampleTimeInSec * record2.m_samples.Count;
            toReturn.Add(record2);
            return toReturn;
        }


        /// <summary>
        /// Picks the first band whose upper bound the pressure is below and returns alt − pressure
        /// × divider, so altitude falls as pressure rises: 100000 falls in the band below 100600
        /// and gives 8710 − 8600 = 110 m. At 110000 or above no band matches, both stay 0, and 0 is
        /// returned.
        /// </summary>
        private float CalculateAltitude_IS(float pressure)
        {
            float alt = 0;
            float divider = 0;
            // Piecewise linear approximation of the altitude (meters) from the pressure

            if (pressure < 34900) { divider = 0.21f; alt = 15464; }
            else if (pressure < 40050) { divider = 0.186f; alt = 14626; }
            else if (pressure < 45000) { divider = 0.168f; alt = 13905; }
            else if (pressure < 49900) { divider = 0.154f; alt = 13275; }
            else if (pressure < 54900) { divider = 0.142f; alt = 12676; }
            else if (pressure < 60000) { divider = 0.132f; alt = 12127; }
            else if (pressure < 65000) { divider = 0.123f; alt = 11587; }
            else if (pressure < 70000) { divider = 0.116f; alt = 11132; }
            else if (pressure < 74800) { divider = 0.109f; alt = 10642; }
            else if (pressure < 80000) { divider = 0.104f; alt = 10268; }
            else if (pressure < 85000) { divider = 0.098f; alt = 9788; }
            else if (pressure < 89750) { divider = 0.094f; alt = 9448; }
            else if (pressure < 94750) { divider = 0.09f; alt = 9089; }
            else if (pressure < 100600) { divider = 0.086f; alt = 8710; }
            else if (pressure < 110000) { divider = 0.081f; alt = 8207; }


            return alt - pressure * divider;
        }
               
        /// <summary>
        /// Shifts every altitude by one amount so the sample at actualIndex reads zeroAltitude:
        /// target 50 with 42.5 at that index adds 7.5 everywhere. An index of 0 or out of range
        /// does nothing; rates and extreme positions remain valid because the shift is uniform.
        /// </summary>
        public void SetZeroAltitude(double zeroAltitude, int actualIndex)
        {            
            if (actualIndex > 0 && actualIndex < m_samples.Count)
            {
                double actualAlt = ((Sample)m_samples[actualIndex]).altitude;
                double diff = zeroAltitude - actualAlt;

                // Recalculate altitude on each sample
                foreach (Sample sample in m_samples)
                {
                    sample.altitude += diff;
                }
            }
        }

        public string DeviceSettings
        {
            get { return m_deviceSettings; }
            set { m_deviceSettings = value; }
        }

        /// <summary>
        /// No setter; the parsers, the list constructor and Split set the field directly.
        /// </summary>
        public float SampleTimeInSec
        {
            get { return m_sampleTimeInSec; }
        }

        /// <summary>
        /// Changed only by the constructors, the trims and Split, the operations that change the
        /// sample count.
        /// </summary>
        public float TotalTimeInSec
        {
            get { return m_totalTimeInSec; }
        }

        /// <summary>
        /// Read live from the list, so it reflects trims and any change made through Samples.
        /// </summary>
        public int TotalSamples
        {
            get { return m_samples.Count; }
        }

        public string Note
        {
            get { return m_recordNote; }
            set { m_recordNote = value; }
        }

        public string Name
        {
            get { return m_recordName; }
            set { m_recordName = value; }
        }

        public string PilotName
        {
            get { return m_pilotName; }
            set { m_pilotName = value; }
        }

        public string AirportName
        {
            get { return m_airportName; }
            set { m_airportName = value; }
        }

        public DateTime RecordDateTime
        {
            get { return m_recordDateTime; }
            set { m_recordDateTime = value; }
        }

        /// <summary>
        /// These positions hold after the constructors, the trims and Split; RecalculateVario
        /// refreshes only the two rate positions.
        /// </summary>
        public int MaxAltIndex
        {
            get { return m_indexOfMaxAltValue; }
        }

        public int MinAltIndex
        {
            get { return m_indexOfMinAltValue; }
        }

        public int MaxTempIndex
        {
            get { return m_indexOfMaxTempValue; }
        }

        public int MinTempIndex
        {
            get { return m_indexOfMinTempValue; }
        }

        public int MaxDiffIndex
        {
            get { return m_indexOfMaxDiffValue; }
        }

        public int MinDiffIndex
        {
            get { return m_indexOfMinDiffValue; }
        }

        /// <summary>
        /// 0 when no F5J event was decoded, or for a Split half without an F5J-named sample.
        /// </summary>
        public double F5J_Altitude
        {
            get { return m_f5jAltitude; }
        }
    }
}
