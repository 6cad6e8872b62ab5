using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using BelleRio.Localization;

namespace BelleRio
{
    /// <summary>
    /// Writes the HTML report of a flight: the graph as a PNG picture beside an HTML page that
    /// shows it with the flight's pilot, airport, altitude and vario extremes and description.
    /// </summary>
    public class HTMLGenerator
    {
        private Localizator m_loc = null;

        /// <summary>
        /// Public constructor for HTMLGenerator class
        /// </summary>
        /// <param name="loc">Object of localizator, for the labels of the page</param>
        public HTMLGenerator(Localizator loc)
        {
            m_loc = loc;
        }

        /// <summary>
        /// Writes GraphBitmap to OutputPath\GraphImageName as PNG and the page to
        /// OutputPath\HTMLFileName (HTMLFileName may also be a full path).
        /// </summary>
        public void Generate()
        {
            GraphBitmap.Save(Path.Combine(OutputPath, GraphImageName), ImageFormat.Png);

            // The values come in the units set in the program, as the flight record gives them.
            string altitudeUnit = "m";
            if (ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
                altitudeUnit = "ft";
            else if (ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
                altitudeUnit = "yd";
            string varioUnit = altitudeUnit + "/s";

            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta charset=\"utf-8\">");
            html.AppendLine("<title>" + Encode(GraphDescription) + "</title>");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            html.AppendLine("<h1>" + Encode(GraphDescription) + "</h1>");
            html.AppendLine("<img src=\"" + Encode(Uri.EscapeDataString(GraphImageName)) + "\" alt=\"" + Encode(GraphDescription) + "\">");
            html.AppendLine("<table>");
            AppendRow(html, "Pilot name", PilotName);
            AppendRow(html, "Airport name", AirportName);
            AppendRow(html, "Max altitude", Math.Round(MaxAltitude, 2) + " " + altitudeUnit);
            AppendRow(html, "Min altitude", Math.Round(MinAltitude, 2) + " " + altitudeUnit);
            AppendRow(html, "Max vario", Math.Round(MaxVario, 2) + " " + varioUnit);
            AppendRow(html, "Min vario", Math.Round(MinVario, 2) + " " + varioUnit);
            html.AppendLine("</table>");
            html.AppendLine("<h2>" + Encode(m_loc.GetLocalizedText("Flight description", true)) + "</h2>");
            // Line breaks of the note are kept.
            html.AppendLine("<p>" + Encode(FlightDescription).Replace("\r\n", "\n").Replace("\n", "<br>\n") + "</p>");
            html.AppendLine("</body>");
            html.AppendLine("</html>");

            File.WriteAllText(Path.Combine(OutputPath, HTMLFileName), html.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// One table row: the localized label and the value.
        /// </summary>
        private void AppendRow(StringBuilder html, string label, string value)
        {
            html.AppendLine("<tr><th align=\"left\">" + Encode(m_loc.GetLocalizedText(label, true)) + "</th><td>" + Encode(value) + "</td></tr>");
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text ?? string.Empty);
        }

        /// <summary>
        /// Picture of the graph
        /// </summary>
        public Bitmap GraphBitmap { get; set; }

        /// <summary>
        /// Heading and title of the page
        /// </summary>
        public string GraphDescription { get; set; }

        /// <summary>
        /// File name of the graph picture, written in OutputPath
        /// </summary>
        public string GraphImageName { get; set; }

        public double MaxAltitude { get; set; }
        public double MinAltitude { get; set; }
        public double MaxVario { get; set; }
        public double MinVario { get; set; }

        /// <summary>
        /// Folder of the page and the graph picture
        /// </summary>
        public string OutputPath { get; set; }

        public string PilotName { get; set; }
        public string AirportName { get; set; }

        /// <summary>
        /// File name of the page; a full path is used as it is
        /// </summary>
        public string HTMLFileName { get; set; }

        public string FlightDescription { get; set; }
    }
}
