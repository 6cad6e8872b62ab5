// Stand-in for NETGeographicLib's Geoid (the .NET wrapper of GeographicLib, Windows-only and not
// served here). It reads GeographicLib's geoid grid files (<name>.pgm: a text header with
// "# Offset" and "# Scale" lines, then 16-bit big-endian heights, rows from 90 N to 90 S, columns
// from 0 E eastwards) and interpolates bilinearly. A missing or unreadable file raises
// GeographicErr, as the library does.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace NETGeographicLib
{
    /// <summary>
    /// Reads the whole grid into memory once, in the constructor; Height then samples it from the
    /// four grid points around a position and wraps longitude past the last column.
    /// </summary>
    public class GeographicErr : Exception
    {
        public GeographicErr(string message) : base(message) { }
    }

    public class Geoid
    {
        private readonly ushort[] m_grid;
        private readonly int m_width, m_height;
        private readonly double m_offset = double.NaN, m_scale = double.NaN;

        /// <summary>
        /// The cubic and threadsafe arguments are ignored here, so heights always come from the
        /// bilinear formula, whereas GeographicLib uses cubic interpolation when cubic is true.
        /// </summary>
        public Geoid(string name, string path, bool cubic, bool threadsafe)
        {
            string file = Path.Combine(path, name + ".pgm");
            try
            {
                using (var stream = new BufferedStream(File.OpenRead(file)))
                {
                    if (ReadLine(stream) != "P5") throw new GeographicErr("File not in PGM format: " + file);
                    string line;
                    while ((line = ReadLine(stream)).StartsWith("#"))
                    {
                        string[] parts = line.Substring(1).Trim().Split(' ');
                        if (parts[0] == "Offset") m_offset = double.Parse(parts[1], CultureInfo.InvariantCulture);
                        if (parts[0] == "Scale") m_scale = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    }
                    string[] size = line.Split(' ');
                    m_width = int.Parse(size[0], CultureInfo.InvariantCulture);
                    m_height = int.Parse(size[1], CultureInfo.InvariantCulture);
                    ReadLine(stream); // maximum value
                    if (double.IsNaN(m_offset) || double.IsNaN(m_scale)) throw new GeographicErr("Offset or Scale missing in " + file);
                    m_grid = new ushort[m_width * m_height];
                    for (int i = 0; i < m_grid.Length; i++)
                    {
                        int hi = stream.ReadByte(), lo = stream.ReadByte();
                        if (lo < 0) throw new GeographicErr("File too short: " + file);
                        m_grid[i] = (ushort)(hi << 8 | lo);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException || e is IndexOutOfRangeException)
            {
                throw new GeographicErr(e.Message);
            }
        }

        /// <summary>Height of the geoid above the ellipsoid, in metres.</summary>
        public double Height(double lat, double lon)
        {
            double step = 360.0 / m_width;
            double x = (lon % 360 + 360) % 360 / step, y = (90 - lat) / step;
            int ix = Math.Min((int)x, m_width - 1), iy = Math.Min((int)y, m_height - 2);
            double fx = x - ix, fy = y - iy;
            int ix1 = (ix + 1) % m_width;
            double top = Value(ix, iy) * (1 - fx) + Value(ix1, iy) * fx;
            double bottom = Value(ix, iy + 1) * (1 - fx) + Value(ix1, iy + 1) * fx;
            return top * (1 - fy) + bottom * fy;
        }

        private double Value(int x, int y)
        {
            return m_offset + m_scale * m_grid[y * m_width + x];
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) >= 0 && c != '\n') line.Append((char)c);
            if (c < 0 && line.Length == 0) throw new GeographicErr("Unexpected end of file");
            return line.ToString().Trim();
        }
    }
}
