using System;
using System.Collections.Generic;
using System.IO;

namespace BelleRio.Tests
{
    /// <summary>
    /// Writes altimeter flight files (FLT*.dat) the way the devices do: 32-byte frames of 31
    /// payload bytes and a check byte (~XOR), the log-version-6 header and settings, then one
    /// pressure and temperature per sample. Pressures are found from the program's own
    /// pressure-to-altitude curve, so the altitudes come back as given.
    /// </summary>
    static class FltFile
    {
        public static byte[] Settings(uint serial)
        {
            var s = new byte[100];
            s[8] = 10;                                     // sample time 1.0 s
            BitConverter.GetBytes(3).CopyTo(s, 12);        // altitude and temperature logged
            s[24] = 2; s[25] = 5;                          // firmware 2.5
            BitConverter.GetBytes(serial).CopyTo(s, 28);
            BitConverter.GetBytes(6).CopyTo(s, 76);        // log version 6
            return s;
        }

        public static void Write(string path, double[] altitudes, int markerAt = -1, uint serial = 0x12345604, bool erasedTail = true, byte logVersion = 6, byte markerType = 1, short markerValue = 0)
        {
            var payload = new List<byte>();
            payload.AddRange(new byte[] { (byte)'F', (byte)'L', (byte)'T', logVersion });
            payload.AddRange(new byte[12]);
            payload.AddRange(BitConverter.GetBytes(serial));
            // A log 3 .flt file holds the first 36 bytes of the settings.
            payload.AddRange(logVersion == 3 ? new List<byte>(Settings(serial)).GetRange(0, 36).ToArray() : Settings(serial));
            payload.AddRange(Pressure(101325, false));
            payload.AddRange(new byte[] { 0, 0, (byte)'E', (byte)'N', (byte)'D' });
            for (int i = 0; i < altitudes.Length; i++)
            {
                payload.AddRange(Pressure(PressureFor(altitudes[i]), false));
                payload.Add(20);                           // temperature
                if (i == markerAt)
                {
                    // A marker is a record of its own after the sample: the marker bit, the
                    // sample's readings, then type (1: motor switch on), time in ms (half a sample
                    // after it) and value (tenths).
                    payload.AddRange(Pressure(PressureFor(altitudes[i]), true));
                    payload.Add(20);
                    payload.Add(markerType);
                    payload.AddRange(BitConverter.GetBytes(i * 1000 + 500));
                    payload.AddRange(BitConverter.GetBytes(markerValue));
                }
            }
            while (payload.Count % 31 != 0) payload.Add(0xFF);

            using (var file = File.Create(path))
            {
                for (int k = 0; k < payload.Count; k += 31)
                {
                    byte x = 0;
                    for (int j = k; j < k + 31; j++) x ^= payload[j];
                    file.Write(payload.GetRange(k, 31).ToArray(), 0, 31);
                    file.WriteByte((byte)~x);
                }
                if (erasedTail)
                    for (int j = 0; j < 32; j++) file.WriteByte(0xFF);
            }
        }

        static byte[] Pressure(int pa, bool marker)
        {
            byte[] b = BitConverter.GetBytes(pa);
            return new[] { b[0], b[1], (byte)(b[2] | (marker ? 0x80 : 0)) };
        }

        static int PressureFor(double altitude)
        {
            int low = 30000, high = 110000;
            while (high - low > 1)
            {
                int mid = (low + high) / 2;
                if (Parser.CalculateAltitude9thOrderPolynomial(mid) - Parser.CalculateAltitude9thOrderPolynomial(101325) > altitude) low = mid;
                else high = mid;
            }
            return high;
        }
    }
}
