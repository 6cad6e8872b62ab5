/*
 * Computes centred moving averages over the samples of either a flight record or a GPS record.
 * Each constructor sets only one of the two record fields, so only the methods that read that
 * record can be used on the instance. The flight-record methods always average 2*width+1 values
 * and repeat the first or last sample where the window runs past an end. The GPS methods return 0
 * for a hidden centre sample. Otherwise they shrink the window evenly on both sides to the widest
 * half-width whose samples are all in range and not hidden.
 */
using System;
using GarroVio;

namespace BelleRio.Helpers
{
    [Serializable()]
    public class ArithmeticFilter
    {
        private FlightRecord m_record;
        private GPS_Record m_GPS_record;
        /// <summary>
        /// Half-width of the averaging window. Both constructors overwrite the default of 1.
        /// </summary>
        private int m_widthBand = 1;

        public ArithmeticFilter(FlightRecord record, int widthBrand)
        {
            m_record = record;
            m_widthBand = widthBrand;
        }

        public ArithmeticFilter(GPS_Record GPS_record, int widthBrand)
        {
            m_GPS_record = GPS_record;
            m_widthBand = widthBrand;
        }

        /// <summary>
        /// Example with width 2, index 0 and 10 samples: i runs from -2 to 2. Positions -2 and -1
        /// both add sample 0, so sample 0 counts three times, samples 1 and 2 once each, and the
        /// sum is divided by 5.
        /// </summary>
        public double calculateFilterAltAt(int index)
        {
            int loInc = index - m_widthBand;
            int hiInc = index + m_widthBand + 1;

            double result = 0;

            for (int i = loInc; i < hiInc; i++)
            {
                // Out-of-range positions are clamped to the nearest end sample rather than
                // skipped. This keeps the number of terms equal to the divisor below.
                if (i < 0)
                {
                    result += m_record.GetAltitudeInOnlyMetresAt(0);
                    continue;
                }
                else if (i > m_record.Samples.Count - 1)
                {
                    result += m_record.GetAltitudeInOnlyMetresAt(m_record.Samples.Count - 1);
                    continue;
                }

                result += m_record.GetAltitudeInOnlyMetresAt(i);

            }

            // Every loop pass adds exactly one value, so the divisor always matches the number of
            // terms.
            result /= m_widthBand * 2 + 1;

            return result;
        }
        /// <summary>
        /// Same clamped window as the altitude average, but over the voltage values of the flight
        /// record.
        /// </summary>
        public double calculateFilterVoltageAt(int index)
        {
            int loInc = index - m_widthBand;
            int hiInc = index + m_widthBand + 1;

            double result = 0;

            for (int i = loInc; i < hiInc; i++)
            {
                if (i < 0)
                {
                    result += m_record.GetPwsVoltageAt(0);
                    continue;
                }
                else if (i > m_record.Samples.Count - 1)
                {
                    result += m_record.GetPwsVoltageAt(m_record.Samples.Count - 1);
                    continue;
                }
                result += m_record.GetPwsVoltageAt(i);
            }

            result /= m_widthBand * 2 + 1;

            return result;
        }

        /// <summary>
        /// Same clamped window over the current values of the flight record.
        /// </summary>
        public double calculateFilterCurrentAt(int index)
        {
            int loInc = index - m_widthBand;
            int hiInc = index + m_widthBand + 1;

            double result = 0;

            for (int i = loInc; i < hiInc; i++)
            {
                if (i < 0)
                {
                    result += m_record.GetPwsCurrentAt(0);
                    continue;
                }
                else if (i > m_record.Samples.Count - 1)
                {
                    result += m_record.GetPwsCurrentAt(m_record.Samples.Count - 1);
                    continue;
                }
                result += m_record.GetPwsCurrentAt(i);
            }

            result /= m_widthBand * 2 + 1;
            return result;
        }

        /// <summary>
        /// Same clamped window over the power values of the flight record.
        /// </summary>
        public double calculateFilterPowerAt(int index)
        {
            int loInc = index - m_widthBand;
            int hiInc = index + m_widthBand + 1;

            double result = 0;

            for (int i = loInc; i < hiInc; i++)
            {
                if (i < 0)
                {
                    result += m_record.GetPwsPowerAt(0);
                    continue;
                }
                else if (i > m_record.Samples.Count - 1)
                {
                    result += m_record.GetPwsPowerAt(m_record.Samples.Count - 1);
                    continue;
                }
                result += m_record.GetPwsPowerAt(i);
            }

            result /= m_widthBand * 2 + 1;

            return result;
        }

        /// <summary>
        /// Example with width 3, index 5 and sample 7 hidden: i=1 adds samples 4 and 6, then i=2
        /// finds sample 7 hidden and sets numberSamples to 1, so the sum of samples 4, 5 and 6 is
        /// divided by 3.
        /// </summary>
        public double calculateFilterAltGPSAt(int index)
        {
            if (m_GPS_record.HideSample(index))
            {
                return 0;
            }

            double result = m_GPS_record.GetHeightInOnlyMetricAt(index);

            // Stays at the full half-width unless the loop stops early.
            int numberSamples = m_widthBand;

            for (int i = 1; i <= m_widthBand; i++)
            {
                // The loop stops at the first offset where either side is out of range or hidden,
                // so the window stays symmetric and includes only the pairs added before the
                // break.
                if (index - i < 0 || index + i < 0)
                {
                    numberSamples = i - 1;
                    break;
                }
                else if ((index - i) > m_GPS_record.Samples.Count -1 || (index + i) > m_GPS_record.Samples.Count-1)
                {
                    numberSamples = i - 1;
                    break;
                }

                if (m_GPS_record.HideSample(index - i) || m_GPS_record.HideSample(index + i))
                {
                    numberSamples = i - 1;
                    break;
                }

                result += m_GPS_record.GetHeightInOnlyMetricAt(index + i);
                result += m_GPS_record.GetHeightInOnlyMetricAt(index - i);

            }

            // The centre plus two samples for each completed offset gives numberSamples*2+1 terms.
            result /= numberSamples * 2 + 1;
            return result;
        }

        /// <summary>
        /// Same symmetric, shrinking window as the GPS height average, over the speed values.
        /// </summary>
        public double calculateFilterSpeedGPSAt(int index)
        {
            if (m_GPS_record.HideSample(index))
            {
                return 0;
            }

            double result = m_GPS_record.GetSpeedOnlyMetricAt(index);

            int numberSamples = m_widthBand;

            for (int i = 1; i <= m_widthBand; i++)
            {
                if (index - i < 0 || index + i < 0)
                {
                    numberSamples = i - 1;
                    break;
                }
                else if ((index - i) > m_GPS_record.Samples.Count - 1 || (index + i) > m_GPS_record.Samples.Count - 1)
                {
                    numberSamples = i - 1;
                    break;
                }

                if (m_GPS_record.HideSample(index - i) || m_GPS_record.HideSample(index + i))
                {
                    numberSamples = i - 1;
                    break;
                }

                result += m_GPS_record.GetSpeedOnlyMetricAt(index + i);
                result += m_GPS_record.GetSpeedOnlyMetricAt(index - i);

            }

            result /= numberSamples * 2 + 1;
            return result;
        }
    }
}
