/*
 * Tests that a flight opened from a generated altimeter file can be exported as a CSV file, an
 * image or a vector image, and that CSV import accepts or refuses files by their columns. Each
 * test opens the form on a fresh scratch file and drives the menu handlers and private methods by
 * name through Support. It then reads the form's record list back from its private field. The Ui
 * scope given a path supplies the file the export and import handlers write or read.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroVio;
using Xunit;

namespace BelleRio.Tests
{
    public class ExportTests
    {
        static readonly double[] Climb = { 0, 10, 25, 45, 60, 70, 72, 65, 50, 30, 10, 0 };

        /// <summary>
        /// Writes FLT00001.dat into a new scratch folder, with the marker after the fourth sample,
        /// and opens the form on it. It hands back the folder so each test can put its CSV or image
        /// file beside the flight.
        /// </summary>
        static mainForm Opened(out string dir)
        {
            dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "FLT00001.dat");
            FltFile.Write(path, Climb, 3);
            return new mainForm(path, Support.LocalizationFolder);
        }

        static ArrayList Records(mainForm form) { return Support.Field<ArrayList>(form, "m_currentRecords"); }

        [Fact]
        public void CsvExportImportsBackAsTheSameFlight()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                var exported = (FlightRecord)Records(form)[0];
                string csv = Path.Combine(dir, "flight.csv");
                using (new Ui(csv))
                    Support.Call(form, "cSVfileToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.StartsWith("Time [s], Rel. Altitude [m], Abs. Altitude [m], Vario [m/s]", File.ReadAllLines(csv)[0]);

                using (new Ui(csv))
                    Support.Call(form, "ImportFile");
                // Import leaves exactly one record in the list, so the flight opened at start is
                // not kept next to the imported one.
                var imported = (FlightRecord)Records(form).Cast<object>().Single();
                // The file holds 12 altitudes plus the marker, which counts as a sample of its
                // own, so 13 samples come back.
                Assert.Equal(Climb.Length + 1, imported.TotalSamples);
                for (int i = 0; i < imported.TotalSamples; i++)
                    Assert.Equal(exported.GetAltitudeAt(i), imported.GetAltitudeAt(i), 2);
            }
        }

        [Fact]
        public void CsvWithTooFewColumnsIsRefused()
        {
            string dir;
            using (var form = Opened(out dir))
            using (var ui = new Ui(Path.Combine(dir, "short.csv")))
            {
                // Only two columns are given; the test expects exactly this message, and the
                // flight opened at start stays the only record.
                File.WriteAllText(Path.Combine(dir, "short.csv"), "Time [s], Rel. Altitude [m]\n0, 1\n");
                Support.Call(form, "ImportFile");
                Assert.Equal(new[] { "Not enough rows in CSV file." }, ui.Messages);
                Assert.Single(Records(form));
            }
        }

        [Fact]
        public void CsvWithTimeInTheSecondColumnAndABlankLastLineImports()
        {
            string dir;
            using (var form = Opened(out dir))
            using (new Ui(Path.Combine(dir, "moved.csv")))
            {
                // Time sits in the second column, and the final blank line must not become a
                // sample: four data rows give four samples.
                File.WriteAllText(Path.Combine(dir, "moved.csv"), "Rel. Altitude [m], Time [s], Abs. Altitude [m], Vario [m/s], Temperature [C], Throttle In [us], Voltage [V]\n"
                    + "0, 0, 100, 0, 20, 1000, 7.4\n5, 1, 105, 5, 20, 1000, 7.4\n12, 2, 112, 7, 20, 1000, 7.4\n20, 3, 120, 8, 20, 1000, 7.4\n\n");
                Support.Call(form, "ImportFile");
                Assert.Equal(4, ((FlightRecord)Records(form).Cast<object>().Single()).TotalSamples);
            }
        }

        [Fact]
        public void GraphSavesAsImage()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                string png = Path.Combine(dir, "graph.png");
                using (new Ui(png))
                    Support.Call(form, "imageToolStripMenuItem_Click", form, EventArgs.Empty);
                // A PNG file begins with byte 0x89 followed by the letters PNG.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
            }
        }

        [Fact]
        public void VectorImageUnderMonoGetsTheHandlersMessageAndNoFile()
        {
            string dir;
            using (var form = Opened(out dir))
            using (var ui = new Ui(Path.Combine(dir, "graph.emf")))
            {
                Support.Call(form, "vectorImageToolStripMenuItem_Click", form, EventArgs.Empty);
                // libgdiplus's failure would surface here, on the finalizer thread.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // The handler is expected to report a denied path as its only message and leave no
                // .emf file behind.
                Assert.StartsWith("Access to the path is denied.", ui.Messages.Single());
                Assert.False(File.Exists(Path.Combine(dir, "graph.emf")));
            }
        }
    }
}
