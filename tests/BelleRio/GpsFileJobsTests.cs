/*
 * Opens generated GPS flight files in the main window and checks what the program builds from
 * them: the parsed samples and peak height, the map tab and its page, recovery from a damaged
 * check block, KML and IGC exports, and splitting a moving track. Each test writes its file with
 * GpsFile.Write into a scratch folder, constructs mainForm on it, and reads the parsed GPS_Record
 * back through the private m_currentRecords list via Support.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelleRio.Tests
{
    public class GpsFileJobsTests
    {
        /// <summary>
        /// The peak of 70 at index 6 is what the first test expects back as the maximum altitude.
        /// </summary>
        static readonly double[] Heights = { 0, 8, 20, 35, 50, 62, 70, 66, 50, 30, 12, 2 };

        /// <summary>
        /// Writes the shared 12-sample file at 48.3 N, 18.1 E and 4 km/h, with a marker before
        /// sample 5, then opens it. The out folder lets a test put its export files beside the data
        /// file.
        /// </summary>
        static mainForm OpenedGps(out string dir)
        {
            dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "GPS00001.dat");
            GpsFile.Write(path, new DateTime(2024, 5, 1, 10, 0, 0), Heights, 48.3, 18.1, 4, markerAt: 5);
            // The Ui scope ends as soon as the constructor returns, so it only covers dialogs
            // raised while the file loads.
            using (new Ui())
                return new mainForm(path, Support.LocalizationFolder);
        }

        /// <summary>
        /// Single throws unless loading produced exactly one record.
        /// </summary>
        static GPS_Record Record(mainForm form) { return (GPS_Record)Support.Field<ArrayList>(form, "m_currentRecords").Cast<object>().Single(); }

        [Fact]
        public void GpsFlightFileOpensWithItsMapTab()
        {
            string dir;
            using (var form = OpenedGps(out dir))
            {
                Assert.Equal(DeviceVersion.DEVICE.ALTIS_GPS, form.DeviceType);
                Assert.Equal(Heights.Length, Record(form).TotalSamples);
                // Precision 0 compares after rounding to whole metres, which absorbs the rounding
                // of heights through pressure.
                Assert.Equal(70, Record(form).GetHeightAt(Record(form).MaxAltIndex), 0);
                var tabs = (TabControl)form.Controls.Find("mainTabControlMain", true)[0];
                Assert.Equal("mainTabPageGoogleEarth", tabs.TabPages[1].Name);
                Assert.True(File.Exists(Record(form).HTML_Address));
            }
        }

        /// <summary>
        /// The two cases damage the middle of the position frames and the final payload block,
        /// which also holds the 0x08 tail.
        /// </summary>
        [Theory]
        [InlineData(3)]     // a lone corrupt block
        [InlineData(6)]     // the last full block
        public void CorruptBlockIsCutOutAndTheFlightStillOpens(int block)
        {
            string path = Path.Combine(Support.ScratchFolder(), "GPS00001.dat");
            GpsFile.Write(path, new DateTime(2024, 5, 1, 10, 0, 0), Heights, 48.3, 18.1, 4);
            byte[] bytes = File.ReadAllBytes(path);
            // Blocks are 32 bytes: 31 payload bytes and the check byte. The file has 52 + 8 + 12 ×
            // 12 = 204 payload bytes, padded to 217 = 7 blocks (indexes 0 to 6). Offset 10 of a
            // block flips one payload bit, so that block's stored ~XOR no longer matches.
            bytes[block * 32 + 10] ^= 0x40;
            File.WriteAllBytes(path, bytes);

            using (var ui = new Ui())
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                // No message box is expected: the damaged block is dropped without telling the
                // user.
                Assert.Empty(ui.Messages);
                // Dropping 31 payload bytes removes at least one 12-byte position frame, so the
                // count must fall below 12 but stay above zero.
                Assert.InRange(Record(form).TotalSamples, 1, Heights.Length - 1);
            }
        }

        [Fact]
        public void GoogleEarthPageKeepsAnApostropheOfTheKml()
        {
            // Created first so the page generator has an Html folder under the program folder to
            // write into.
            Directory.CreateDirectory(Path.Combine(NetworkTests.ProgramFolder, "Html"));
            // The KML is embedded in the page as a quoted script string, so its apostrophe must
            // come out as \' and the string must be continued with +.
            var page = new HTML_FileGenerator("<?xml version=\"1.0\"?><kml><Document><name>O'Brien</name></Document></kml>", 600, 800, "apostrophe", "18.1", "48.3", "100");
            Assert.Contains("'<name>O\\'Brien</name>'+", File.ReadAllText(page.HTML_Address));
        }

        [Fact]
        public void KmlAndIgcExportsDescribeTheTrack()
        {
            string dir;
            using (var form = OpenedGps(out dir))
            {
                string kml = Path.Combine(dir, "track.kml"), igc = Path.Combine(dir, "track.igc");
                // Both exports run inside one Ui scope built with the two target paths, given in
                // the order the exports are called.
                using (new Ui(kml, igc))
                {
                    Support.Call(form, "kMLfileToolStripMenuItem_Click", form, EventArgs.Empty);
                    Support.Call(form, "iGCfileToolStripMenuItem_Click", form, EventArgs.Empty);
                }
                Assert.Contains("18.1", File.ReadAllText(kml));

                string[] lines = File.ReadAllLines(igc);
                Assert.Equal("AXAE261", lines[0]);
                // The header date is the start's day, month and two-digit year.
                Assert.Equal("HFDTE010524", lines[1]);
                Assert.Equal(Heights.Length, lines.Count(l => l.StartsWith("B")));
                // Time 100000 is the 10:00:00 start. 48.3 becomes 48 degrees and 18.000 minutes
                // (0.3 × 60). 18.1 becomes 018 degrees and 06.000 minutes.
                Assert.StartsWith("B100000" + "4818000N" + "01806000E", lines.First(l => l.StartsWith("B")));
                string speed = lines.Single(l => l.StartsWith("I01"));     // I01 SS EE GSP: bytes SS to EE
                // Characters 5 and 6 of "I01SSEEGSP" are EE, the byte where the ground speed field
                // ends, so the B line must be exactly that long.
                Assert.Equal(int.Parse(speed.Substring(5, 2)), lines.First(l => l.StartsWith("B")).Length);
            }
        }

        [Fact]
        public void FlightMovingToItsLastSampleOpensWithPlaneMarks()
        {
            string dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "GPS00002.dat"), kml = Path.Combine(dir, "moving.kml");
            // Thirty zero heights at 40 km/h, each sample 0.0005 degree further east, which is
            // about 37 m at latitude 48.3. This gives each sample a distance from the start.
            GpsFile.Write(path, new DateTime(2024, 5, 1, 10, 0, 0), new double[30], 48.3, 18.1, 40, longitudeStep: 0.0005);
            using (new Ui(kml))
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                Assert.Equal(30, Record(form).TotalSamples);
                Support.Call(form, "kMLfileToolStripMenuItem_Click", form, EventArgs.Empty);

                // The cumulative distance at sample 10 must be the last distance of the first
                // part, and the second part must restart at zero.
                double distance = Record(form).GetDistanceOnlyMetricAt(10);
                var parts = Record(form).Split(10);
                Assert.Equal(distance, parts[0].GetDistanceOnlyMetricAt(parts[0].TotalSamples - 1));
                Assert.Equal(0, parts[1].GetDistanceOnlyMetricAt(0));
                Assert.All(parts, part => Assert.Equal(Record(form).DeviceSettings, part.DeviceSettings));    // the IGC header's serial
            }
            // Read after the window is disposed. The KML written during the test refers to
            // airports.png for its marks.
            Assert.Contains("airports.png", File.ReadAllText(kml));
        }

        [Fact]
        public void KmlExportOfAnAltimeterFlightGetsTheCodesMessage()
        {
            string dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "FLT00001.dat");
            FltFile.Write(path, new double[] { 0, 10, 20, 10, 0 });
            using (var form = new mainForm(path, Support.LocalizationFolder))
            using (var ui = new Ui())
            {
                Support.Call(form, "kMLfileToolStripMenuItem_Click", form, EventArgs.Empty);
                // The altimeter file has no positions, so the KML export shows exactly this
                // message.
                Assert.Equal(new[] { "For this data is not available KML! Only for GPS data!" }, ui.Messages);
            }
        }
    }
}
