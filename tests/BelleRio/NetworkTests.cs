/*
 * Tests the main window's network features against a local web server that the WebStandIn fixture
 * starts once per class: firmware and program version checks, language and advertisement
 * downloads, the failed installer download, the node map server and its page, and the photo
 * sharing form. Window gives each test a window whose program folder m_comAppPath points into the
 * working directory, so downloads land there and can be compared byte for byte with the files
 * under stubs/web/site. WaitFor pumps Windows messages until work that finishes later is done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CefSharp.WinForms;
using Xunit;

namespace BelleRio.Tests
{
    /// <summary>
    /// The web stand-in of stubs/web, started once for the network tests with its own start
    /// script (which points www.vendor.example, and www.google.com when it resolves to nothing
    /// else, at this machine) and stopped after them.
    /// </summary>
    public sealed class WebStandIn : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can end the server after the class's tests.
        /// </summary>
        readonly Process m_server;

        public WebStandIn()
        {
            // UseShellExecute must be false for the output streams to be redirected.
            m_server = Process.Start(new ProcessStartInfo(Path.Combine(Support.Root, "stubs", "web", "start.sh"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Both streams are read asynchronously so a full output pipe cannot stall the server.
            m_server.BeginOutputReadLine();
            m_server.BeginErrorReadLine();
            // Polls up to 100 times, 100 ms apart, so about 10 s. If the server never answers, the
            // constructor still returns and the tests fail on their own requests.
            for (int i = 0; i < 100 && !Serving(); i++) Thread.Sleep(100);
        }

        /// <summary>
        /// Only a WebException counts as "not ready yet"; any other exception escapes the
        /// constructor.
        /// </summary>
        static bool Serving()
        {
            try
            {
                new WebClient().DownloadData("http://www.vendor.example/altisV4_version.xml");
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Kill throws on a process that has already exited, so it is checked first.
            if (!m_server.HasExited) m_server.Kill();
        }
    }

    public class NetworkTests : IClassFixture<WebStandIn>
    {
        /// <summary>
        /// The server's files, which the downloaded copies are compared against.
        /// </summary>
        static readonly string Site = Path.Combine(Support.Root, "stubs", "web", "site");

        /// <summary>
        /// The machine-wide application data folder of the program. The page and map tests write
        /// there, outside the scratch folder.
        /// </summary>
        internal static readonly string ProgramFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TalroRo", "BelleRio");

        /// <summary>The main window, with the program's folder (m_comAppPath) in the scratch folder.</summary>
        static mainForm Window(out string app)
        {
            mainForm form = Support.MainWindow();
            // CreateDirectory returns an existing folder as is, so files left by an earlier test
            // in the same directory stay.
            app = Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "app")).FullName;
            // Set after construction, so only work done later uses the scratch folder.
            typeof(mainForm).GetField("m_comAppPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, app);
            return form;
        }

        internal static void WaitFor(Func<bool> done)
        {
            // A 20 s deadline. DoEvents lets queued window work run between checks. The final
            // Assert checks once more, so a condition met on the last pass still passes.
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void FirmwareListsComeFromTheServerAndNewFirmwareIsDownloaded()
        {
            string app;
            using (mainForm form = Window(out app))
            using (var ui = new Ui())
            {
                string firmware = Directory.CreateDirectory(Path.Combine(app, "Firmware")).FullName;
                // An older 2.4 V4 file that the check must replace.
                File.WriteAllText(Path.Combine(firmware, "AltisV4_2_4.fir"), "older");
                Support.Call(form, "CheckNewVersionV4Availability");
                Support.Call(form, "CheckNewVersionV3Availability");

                Assert.Empty(ui.Messages);
                // The server lists one V4 firmware, parsed into version 2.6, group 2 and its name.
                FW_Detail v4 = Support.Field<List<FW_Detail>>(form, "m_FW_V4").Single();
                Assert.Equal(2.6, v4.Version_Double);
                Assert.Equal(2, v4.Group);
                Assert.Equal("AltisV4_2_6", v4.Name);
                // The accented description text must arrive decoded, not as raw bytes.
                Assert.StartsWith("Rýchlejší štart", v4.Description);
                foreach (string list in new[] { "m_FW_Micro", "m_FW_Nano", "m_FW_Gps" })
                    Assert.Equal("2.6", Support.Field<List<FW_Detail>>(form, list).Single().Version_Text);
                Assert.True(Support.Field<bool>(form, "m_isNewVersionV4"));

                // The older file is gone, and exactly one 2.6 file per product list is present.
                Assert.Equal(new[] { "AltisGps_2_6.fir", "AltisMicro_2_6.fir", "AltisNano_2_6.fir", "AltisV4_2_6.fir" },
                    Directory.GetFiles(firmware).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(File.ReadAllBytes(Path.Combine(Site, "download", "firmware", "AltisV4_2_6.fir")), File.ReadAllBytes(Path.Combine(firmware, "AltisV4_2_6.fir")));
                // Set by the V3 check, which runs second.
                Assert.Equal("3.5", Support.Field<string>(form, "m_fwVersion"));
            }
        }

        [Fact]
        public void NewerProgramIsOfferedAndNewLanguageFilesAreFetched()
        {
            string app;
            using (mainForm form = Window(out app))
            using (var ui = new Ui { Answer = DialogResult.Cancel })
            {
                string localization = Directory.CreateDirectory(Path.Combine(app, "Localization")).FullName;
                // Listing slovak at version 0 makes the server's entry newer. This triggers the
                // download, and the line is rewritten to slovak=1.
                File.WriteAllText(Path.Combine(localization, "loc_version.mb"), "slovak=0\n");
                Support.Call(form, "CheckNewVersionAFM_Availability");

                Assert.StartsWith("A newer version of BelleRio is available.", ui.Messages.Single());
                Assert.Contains("Current version is: 1.1.0", ui.Messages.Single());
                Assert.Equal(new[] { "loc_version.mb", "slovak.mb" }, Directory.GetFiles(localization).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(File.ReadAllBytes(Path.Combine(Site, "download", "afm", "slovak.mb")), File.ReadAllBytes(Path.Combine(localization, "slovak.mb")));
                Assert.Contains("slovak=1", File.ReadAllLines(Path.Combine(localization, "loc_version.mb")));
            }
        }

        [Fact]
        public void InstallerThatFailsToDownloadIsNotRunOnExit()
        {
            string app;
            using (mainForm form = Window(out app))
            using (var ui = new Ui { Answer = DialogResult.No })
            {
                Support.Call(form, "CheckNewVersionAFM_Availability");
                // The failure arrives after the call returns, so messages are pumped until it
                // shows. After that, the install-on-close flag must still be false.
                WaitFor(() => ui.Messages.Contains("Installation failed!"));
                Assert.False(Support.Field<bool>(form, "m_installNewVersionOnClose"));
            }
        }

        [Fact]
        public void AdvertisementIsDownloadedShownAndNotShownAgainOnceTicked()
        {
            // ad_version is static and is restored in the finally.
            int adVersion = ConfigFile.SettingsContainer.ad_version;
            try
            {
                string app;
                using (mainForm form = Window(out app))
                using (var ui = new Ui())
                {
                    // Zero makes the server's advertisement, version 1, count as new.
                    ConfigFile.SettingsContainer.ad_version = 0;
                    Size page = Size.Empty;
                    // The handler registered for AdForm records the browser's size, ticks "do not
                    // show again" and closes the form.
                    ui.Forms["AdForm"] = f =>
                    {
                        page = f.Controls.Find("webBrowserAd", true)[0].Size;
                        ((CheckBox)f.Controls.Find("checkBoxNotShowAgain", true)[0]).Checked = true;
                        f.Close();
                    };
                    Support.Call(form, "CheckNewAdvertismentAvialability");

                    Assert.Equal(new Size(400, 200), page);
                    Assert.Equal("http://www.vendor.example/ad/index.html", Support.Field<string>(form, "m_indexAd"));
                    Assert.True(File.Exists(Path.Combine(app, "Ad", "index.html")));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(Site, "ad", "ad.png")), File.ReadAllBytes(Path.Combine(app, "Ad", "ad.png")));
                    // Ticking the box stored the shown version.
                    Assert.Equal(1, ConfigFile.SettingsContainer.ad_version);

                    ui.Forms["AdForm"] = f => f.Close();
                    // A second check after the tick must run quietly, with no messages.
                    Support.Call(form, "CheckNewAdvertismentAvialability");
                    Assert.True(ui.Forms.ContainsKey("AdForm"));
                    Assert.Empty(ui.Messages);
                }
            }
            finally
            {
                ConfigFile.SettingsContainer.ad_version = adVersion;
            }
        }

        /// <summary>Puts the map server's script in the program's folder, as the install does.</summary>
        internal static void CopyMapServer()
        {
            Directory.CreateDirectory(Path.Combine(ProgramFolder, "Cesium"));
            // Overwrite is true, so a copy left by an earlier run is replaced.
            File.Copy(Path.Combine(Support.Root, "BelleRio", "Cesium", "server.js"), Path.Combine(ProgramFolder, "Cesium", "server.js"), true);
        }

        /// <summary>Stops the window's node process, wherever its start has got to, and closes the window.</summary>
        internal static void StopMapServer(mainForm form)
        {
            NodeJS node = Support.Field<NodeJS>(form, "m_nodeJsProcess");
            Process process = Support.Field<Process>(node, "m_process");
            // Read by reflection: the process can be null or already exited, depending on how far
            // the start got.
            if (process != null && !process.HasExited) process.Kill();
            // The start thread is ended before the form is disposed.
            Support.Field<Thread>(node, "m_thread")?.Abort();
            form.Dispose();
        }

        [Fact]
        public void MapServerThatNeverAnswersIsStoppedWithoutHanging()
        {
            string app = Support.ScratchFolder();
            Directory.CreateDirectory(Path.Combine(app, "Cesium"));
            // A script that keeps running but never listens, so the server stays waiting for an
            // answer.
            File.WriteAllText(Path.Combine(app, "Cesium", "server.js"), "setInterval(function () {}, 1000);");
            var node = new NodeJS(NodeJS.DEFAULT_PORT, app, null);
            node.startServer();
            // The private status is compared through its ToString.
            WaitFor(() => Support.Field<object>(node, "m_status").ToString() == "WAIT_FOR_ANSWER");
            Process process = Support.Field<Process>(node, "m_process");
            try
            {
                // killServer runs on a background thread, so a hang shows as a failed Join(5000)
                // and the thread cannot keep the test process alive.
                var stop = new Thread(node.killServer) { IsBackground = true };
                stop.Start();
                Assert.True(stop.Join(5000));
                Assert.True(process.WaitForExit(5000));
            }
            finally
            {
                // Ends the node process if it outlived the stop, so it does not leak into later
                // tests.
                if (!process.HasExited) process.Kill();
            }
        }

        [Fact]
        public void CesiumMapIsServedByNodeAndTheMapOptionsRewriteItsKml()
        {
            // Three static settings that this test changes, restored in the finally.
            bool ge = ConfigFile.SettingsContainer.GE, wall = ConfigFile.ProgramSettings.showTrajectWall, pedestrian = ConfigFile.ProgramSettings.showPedestrianMode;
            CopyMapServer();
            string dir = Support.ScratchFolder();
            // A config.alc beside the data file with GE=false, read when the file opens.
            File.WriteAllText(Path.Combine(dir, "config.alc"), "GE=false\n");
            // GPS00311.dat becomes GPS_311.kml, the number without its leading zeros.
            string gps = Path.Combine(dir, "GPS00311.dat");
            GpsFile.Write(gps, new DateTime(2024, 5, 1, 10, 0, 0), new double[] { 0, 20, 50, 70, 50, 20, 2 }, 48.3, 18.1, 4);
            mainForm form = null;
            try
            {
                using (new Ui())
                    form = new mainForm(gps, Support.LocalizationFolder);
                var browser = Support.Field<ChromiumWebBrowser>(form, "m_webBrowser");
                var loads = new List<string>();
                // Every finished frame load adds its URL; a count of 1 means the first page has
                // loaded.
                browser.FrameLoadEnd += (s, e) => loads.Add(e.Url);
                NodeJS node = Support.Field<NodeJS>(form, "m_nodeJsProcess");
                WaitFor(() => loads.Count == 1);

                string server = "http://localhost:" + node.PortNumber + "/";
                Assert.Equal(server + "Index_AFM.html", loads[0]);
                Assert.Contains("load('Kml/GPS_311.kml')", browser.Html);
                string kml = Path.Combine(ProgramFolder, "Cesium", "Kml", "GPS_311.kml");
                // The node server must serve the KML exactly as written on disk.
                Assert.Equal(File.ReadAllBytes(kml), new WebClient().DownloadData(server + "Kml/GPS_311.kml"));

                var wallItem = Support.Field<ToolStripMenuItem>(form, "TrajWallToolStripMenuItem");
                bool before = wallItem.Checked;
                wallItem.Checked = !before;
                // The rewritten KML has width 2 if the item was checked before the toggle and 0
                // otherwise. The page then loads a second time at the same URL.
                Assert.Contains("<width>" + (before ? "2" : "0") + "</width>", File.ReadAllText(kml));
                Assert.Equal(new[] { server + "Index_AFM.html", server + "Index_AFM.html" }, loads);
            }
            finally
            {
                // StopMapServer also disposes the window.
                if (form != null) StopMapServer(form);
                ConfigFile.SettingsContainer.GE = ge;
                ConfigFile.ProgramSettings.showTrajectWall = wall;
                ConfigFile.ProgramSettings.showPedestrianMode = pedestrian;
            }
        }

        [Fact]
        public void FacebookFormOpensWithTheGraphAndTheNoteAndClosesWithoutError()
        {
            string path = Path.Combine(Support.ScratchFolder(), "FLT00001.dat");
            FltFile.Write(path, new double[] { 0, 10, 20, 10, 0 });
            using (var form = new mainForm(path, Support.LocalizationFolder))
            using (var ui = new Ui())
            {
                Support.Field<TextBox>(form, "textBoxNote").Text = "Evening thermal";
                // Opens the sharing form (m_facebookForm) with the note and a picture of the
                // graph.
                Support.Call(form, "pictureBoxFacebook_Click", form, EventArgs.Empty);

                var facebook = Support.Field<AuthorizeFB>(form, "m_facebookForm");
                Assert.True(facebook.Visible);
                // The message starts with the note followed by a newline.
                Assert.StartsWith("Evening thermal\n", Support.Field<string>(facebook, "m_message"));
                // The first four bytes of the PNG signature show that the graph was encoded as
                // PNG.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, Support.Field<MemoryStream>(facebook, "ms").ToArray().Take(4));
                facebook.Close();
                // Closing a form shown without a dialog disposes it.
                Assert.True(facebook.IsDisposed);
                Assert.Empty(ui.Messages);
            }
        }
    }
}
