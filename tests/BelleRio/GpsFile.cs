using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BelleRio.Tests
{
    /// <summary>
    /// Writes a GPS flight file GPS*.dat (log version 2) in the byte format GPS_Parser reads.
    ///
    /// The file is cut into blocks of 31 payload bytes, each followed by ~(XOR of the 31 bytes),
    /// and ends with a block of 32 zero bytes, where the parser stops reading. The payload is:
    ///   0  "GPS", 3 version 2, 4 UID (12 zero bytes), 16 serial (4, little-endian),
    ///   20 settings (24, see Settings), 44 zero pressure 101325 Pa (3), 47 reserved (2), 49 "END",
    ///   52 a clock frame (8) at start, then one position frame (12) per height; the marked sample
    ///   is preceded by a clock frame with the marker bit (GPS_Record arms the marker on a clock
    ///   frame and marks the next position frame). The tail is filled with 0x08 (frame type 1), at
    ///   least one byte: ReadData always copies 13 bytes and EndOfData needs one byte beyond the
    ///   last frame, and a type 1 frame ends GPS_Record's read loop.
    /// Clock frame: b0 = status (bit 0 marker, bits 3-4 type 3) | year low 3 bits &lt;&lt; 5,
    ///   b1 = year high 4 bits | month &lt;&lt; 4, b2 = day | hour low 3 bits &lt;&lt; 5,
    ///   b3 = hour high 2 bits | minute &lt;&lt; 2, b4 = second, b5 = marker type (0: a plain mark;
    ///   1 would add hidden samples, 2 would reset the height zero), b6-b7 = 0.
    /// Position frame: b0 = status (bit 1 3D, bit 2 fix, type 0) | longitude bits 0-2 &lt;&lt; 5,
    ///   b1-b3 = longitude bits 3-26 (1/250000 degree, negative + 360), b4-b5 = speed (14 bits,
    ///   units of 0.36 km/h) | pressure bits 0-1 &lt;&lt; 6 in b5, b6-b7 = pressure bits 2-17,
    ///   b8 = pressure bits 18-23 | latitude bits 0-1 &lt;&lt; 6, b9-b11 = latitude bits 2-25
    ///   (1/250000 degree + 90).
    /// The track moves east by longitudeStep degrees a sample.
    /// Heights come back within about 0.2 m. A speed over 5 km/h in the first two samples makes
    /// GPS_Record move the height zero to the lowest (filtered) sample.
    /// </summary>
    static class GpsFile
    {
        const int ZeroPressure = 101325;

        public static void Write(string path, DateTime start, double[] heights, double latitude, double longitude, double speedKmh, int markerAt = -1, uint serial = 0x00000105, double longitudeStep = 0)
        {
            var data = new List<byte>();
            data.AddRange(Encoding.ASCII.GetBytes("GPS"));
            data.Add(2);
            data.AddRange(new byte[12]);
            data.AddRange(BitConverter.GetBytes(serial));
            data.AddRange(Settings(serial));
            data.AddRange(new byte[] { ZeroPressure & 0xFF, (ZeroPressure >> 8) & 0xFF, ZeroPressure >> 16, 0, 0 });
            data.AddRange(Encoding.ASCII.GetBytes("END"));

            data.AddRange(ClockFrame(start, false));
            uint lat = (uint)Math.Round((latitude + 90) * 250000);
            uint speed = (uint)Math.Round(speedKmh / 0.36);
            double zeroAltitude = Parser.CalculateAltitude9thOrderPolynomial(ZeroPressure);
            for (int i = 0; i < heights.Length; i++)
            {
                if (i == markerAt)
                {
                    data.AddRange(ClockFrame(start.AddSeconds(i), true));
                }
                uint lon = (uint)Math.Round(((longitude < 0 ? longitude + 360 : longitude) + i * longitudeStep) * 250000);
                uint pressure = Pressure(zeroAltitude + heights[i]);
                data.Add((byte)(0x06 | (lon & 7) << 5));
                data.Add((byte)(lon >> 3));
                data.Add((byte)(lon >> 11));
                data.Add((byte)(lon >> 19));
                data.Add((byte)speed);
                data.Add((byte)((speed >> 8) & 0x3F | (pressure & 3) << 6));
                data.Add((byte)(pressure >> 2));
                data.Add((byte)(pressure >> 10));
                data.Add((byte)((pressure >> 18) & 0x3F | (lat & 3) << 6));
                data.Add((byte)(lat >> 2));
                data.Add((byte)(lat >> 10));
                data.Add((byte)(lat >> 18));
            }
            do
            {
                data.Add(0x08);
            } while (data.Count % 31 != 0);

            using (var file = File.Create(path))
            {
                for (int offset = 0; offset < data.Count; offset += 31)
                {
                    byte xor = 0;
                    for (int i = offset; i < offset + 31; i++)
                    {
                        xor ^= data[i];
                    }
                    file.Write(data.GetRange(offset, 31).ToArray(), 0, 31);
                    file.WriteByte((byte)~xor);
                }
                file.Write(new byte[32], 0, 32);
            }
        }

        /// <summary>
        /// The 24-byte log version 2 settings block, as in the file header and as GPS_Parser(path,
        /// true) reads a device's SETTINGS.dat: sample time 10 (1.0 s), COM 0, firmware 1.0, RC
        /// input 0, logged data 0 (no throttle), options 0, dummy 0, mLink1 0, serial (4), mLink2
        /// 0 (3), reserved 0, log version 2 (4).
        /// </summary>
        public static byte[] Settings(uint serial)
        {
            var settings = new byte[24];
            settings[0] = 10;
            settings[2] = 1;
            BitConverter.GetBytes(serial).CopyTo(settings, 12);
            settings[20] = 2;
            return settings;
        }

        static byte[] ClockFrame(DateTime time, bool marker)
        {
            int year = time.Year - 2000;
            return new byte[]
            {
                (byte)(0x18 | (marker ? 1 : 0) | (year & 7) << 5),
                (byte)((year >> 3) & 0x0F | time.Month << 4),
                (byte)(time.Day | (time.Hour & 7) << 5),
                (byte)((time.Hour >> 3) & 3 | time.Minute << 2),
                (byte)time.Second,
                0, 0, 0
            };
        }

        /// <summary>
        /// The pressure in Pa that the program turns into the given altitude, rounded to the
        /// nearest Pa.
        /// </summary>
        static uint Pressure(double altitude)
        {
            double low = 30000, high = 110000;
            for (int i = 0; i < 60; i++)
            {
                double middle = (low + high) / 2;
                if (Parser.CalculateAltitude9thOrderPolynomial(middle) > altitude)
                    low = middle;
                else
                    high = middle;
            }
            return (uint)Math.Round(low);
        }
    }
}
