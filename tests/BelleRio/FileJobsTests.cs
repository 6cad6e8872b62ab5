/*
 * Tests how the main window handles files: opening flight files at start, from menus, from
 * recent-file labels and by drag and drop, and saving and reopening workspaces. It also covers the
 * save prompt on New and on close, converting old .alr workspaces, and showing or removing the map
 * of a GPS flight. Helpers write altimeter files with FltFile, reach private fields and handlers
 * through Support, and read the flight tree, the graph title and the text boxes by control name. A
 * Ui scope answers the form's prompts and dialogs and collects the messages it shows, which
 * several tests compare word for word.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GarroVio;
using Xunit;

namespace BelleRio.Tests
{
    public class FileJobsTests
    {
        static readonly double[] Climb = { 0, 10, 25, 45, 60, 70, 72, 65, 50, 30, 10, 0 };

        /// <summary>
        /// Writes the climb into dir under the given name, by default with the marker after the
        /// fourth sample, and returns the path.
        /// </summary>
        static string Flt(string dir, string name = "FLT00001.dat", int markerAt = 3)
        {
            string path = Path.Combine(dir, name);
            FltFile.Write(path, Climb, markerAt);
            return path;
        }

        static ArrayList Records(mainForm form) { return Support.Field<ArrayList>(form, "m_currentRecords"); }

        /// <summary>
        /// The flight tree is the first child of the control with this name, searched for anywhere
        /// in the form.
        /// </summary>
        static TreeView Tree(mainForm form) { return (TreeView)form.Controls.Find("obtenexTreeViewFT_Flights", true)[0].Controls[0]; }

        static string Title(mainForm form) { return Support.Field<ZedGraph.ZedGraphControl>(form, "zedGraphControlGraph").GraphPane.Title.Text; }

        /// <summary>
        /// Sets the Text of the named control as a user's typing would; later tests use this on the
        /// note to make the form ask about saving.
        /// </summary>
        static void Type(mainForm form, string box, string text) { form.Controls.Find(box, true)[0].Text = text; }

        [Fact]
        public void FlightFileGivenAtStartFillsTreeAndGraph()
        {
            string path = Flt(Support.ScratchFolder());
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                var record = (FlightRecord)Records(form).Cast<object>().Single();
                // The 12 altitudes plus the marker sample give 13 samples. The time still spans 0
                // to 11 s at the file's 1.0 s sample time, so the marker does not lengthen the
                // flight.
                Assert.Equal(Climb.Length + 1, record.TotalSamples);
                Assert.Equal(11, record.TotalTimeInSec);
                Assert.Equal(72, record.GetAltitudeAt(record.MaxAltIndex), 0);
                // FLT00001.dat shows as "Flight #1" in the tree and the graph title, and the type
                // 1 marker appears as the child node.
                Assert.Equal("Flight #1", Tree(form).Nodes[0].Text);
                Assert.Equal("Motor switch On", Tree(form).Nodes[0].Nodes[0].Text);
                Assert.Equal("Flight #1", Title(form));
            }
        }

        [Fact]
        public void SavedWorkspaceOpensAgainWithTheSameFlight()
        {
            string dir = Support.ScratchFolder();
            using (var ui = new Ui { Answer = DialogResult.No })
            using (var form = new mainForm(Flt(dir), Support.LocalizationFolder))
            {
                // The '=' in the pilot name and the note, and the newline in the note, must come
                // back unchanged after the save and reopen below.
                Type(form, "textBoxPilotName", "Jana=J.");
                // A note typed with Enter: Mono's text box ends its lines with "\n".
                Type(form, "textBoxNote", "calm air\nthermals a=b");
                // SaveFile writes FLT00001.afr next to the opened .dat, which is the path reopened
                // further down, and it clears the needs-save flag.
                Support.Call(form, "SaveFile");
                Assert.False(Support.Field<bool>(form, "m_bNeedsSave"));
                var saved = (FlightRecord)Records(form)[0];

                // NewFile must empty the record list, so the flight checked below can only have
                // come from the reopened file.
                Support.Call(form, "NewFile");
                Assert.Empty(Records(form));
                Support.Call(form, "OpenFile", Path.Combine(dir, "FLT00001.afr"), false);

                var loaded = (FlightRecord)Records(form).Cast<object>().Single();
                Assert.Equal("Jana=J.", loaded.PilotName);
                Assert.Equal("calm air\nthermals a=b", loaded.Note);
                Assert.Equal(saved.Name, loaded.Name);
                Assert.Equal(saved.TotalSamples, loaded.TotalSamples);
                // Every sample's altitude and time must match to six decimals, and each mark must
                // sit on the same sample.
                for (int i = 0; i < saved.TotalSamples; i++)
                {
                    Assert.Equal(saved.GetAltitudeAt(i), loaded.GetAltitudeAt(i), 6);
                    Assert.Equal(saved.GetTimeAt(i), loaded.GetTimeAt(i), 6);
                    Assert.Equal(saved.IsMarkedAt(i), loaded.IsMarkedAt(i));
                }
                Assert.Equal("Motor switch On", Tree(form).Nodes[0].Nodes[0].Text);
                // No message or prompt may be shown anywhere in this round trip.
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void SaveAsWritesTheChosenFileAndListsItFirst()
        {
            string dir = Support.ScratchFolder();
            string target = Path.Combine(dir, "season.afr");
            using (var form = new mainForm(Flt(dir), Support.LocalizationFolder))
            using (var ui = new Ui(target))
            {
                Support.Call(form, "SaveFileAs");
                Assert.True(File.Exists(target));
                // The first line of the saved workspace starts with this heading.
                Assert.StartsWith("TalroRo Flight Manager Log file", File.ReadAllLines(target)[0]);
                Assert.Equal(target, Support.Field<string>(form, "m_actualOpenedFile"));
                // After Save As the form works on the new file, and that file heads the
                // recent-file list.
                Assert.Equal(target, Support.Field<RecentFiles>(form, "m_recentFiles").GetFileAt(0));
            }
        }

        [Fact]
        public void FiveRecentFilesSurviveARestartAndOpenFromTheStartPage()
        {
            string dir = Support.ScratchFolder();
            var files = new List<string>();
            // An empty path opens the form with no flight loaded.
            using (var form = new mainForm("", Support.LocalizationFolder))
            {
                Support.Call(form, "OpenFile", Flt(dir), false);
                Support.Call(form, "SaveFile");
                // Each copy of the saved workspace is opened in turn and put first in the expected
                // list, so the list ends newest first: w5, w4, w3, w2, w1.
                for (int i = 1; i <= 5; i++)
                {
                    string afr = Path.Combine(dir, "w" + i + ".afr");
                    File.Copy(Path.Combine(dir, "FLT00001.afr"), afr);
                    Support.Call(form, "OpenFile", afr, false);
                    files.Insert(0, afr);
                }
                // As the window does when it closes.
                var config = Support.Field<ConfigFile>(form, "m_configFile");
                // The recent list is held by the form, so it is copied into the config and saved
                // here; the second form reads it back from there.
                config.RecentFiles = Support.Field<RecentFiles>(form, "m_recentFiles");
                config.SaveConfigFile();
            }

            using (var form = new mainForm("", Support.LocalizationFolder))
            {
                string[] labels = { "labelRW1", "labelRW2", "labelRW3", "labelRW4", "labelRW5" };
                // labelRW1 to labelRW5 must show the five copies newest first, so labelRW5 holds
                // w1.afr, which its click then opens as the only record.
                Assert.Equal(files, labels.Select(l => form.Controls.Find(l, true)[0].Text));
                Support.Call(form, "labelRW5_Click", form, EventArgs.Empty);
                Assert.Equal(files[4], Support.Field<string>(form, "m_actualOpenedFile"));
                Assert.Single(Records(form));
            }
        }

        [Fact]
        public void NewWorkspaceAsksToSaveChangesAndClears()
        {
            using (var ui = new Ui { Answer = DialogResult.No })
            using (var form = new mainForm(Flt(Support.ScratchFolder()), Support.LocalizationFolder))
            {
                Type(form, "textBoxNote", "changed");
                // The typed note makes the New command ask once. Answering No discards the change,
                // empties the records and the tree, and resets the graph title to "Record".
                Support.Call(form, "newToolStripMenuItem_Click", form, EventArgs.Empty);

                Assert.Equal(new[] { "Do you wish to save the current data?" }, ui.Messages);
                Assert.Empty(Records(form));
                Assert.Empty(Tree(form).Nodes);
                Assert.Equal("Record", Title(form));
            }
        }

        [Fact]
        public void CancellingTheSavePromptOnCloseLeavesTheUpdateChecksRunning()
        {
            using (var ui = new Ui { Answer = DialogResult.Cancel })
            using (var form = new mainForm(Flt(Support.ScratchFolder()), Support.LocalizationFolder))
            {
                // The checks the shown window starts, each still waiting for its server.
                var checks = new List<System.Threading.Thread>();
                // Each of the four update-check fields gets a background thread that sleeps
                // forever, so none can finish by itself and none keeps the test run alive.
                foreach (string name in new[] { "m_updateCheckV3Thread", "m_updateCheckV4Thread", "m_updateCheckAFMThread", "m_updateCheckAds" })
                {
                    var check = new System.Threading.Thread(() => System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite)) { IsBackground = true };
                    check.Start();
                    typeof(mainForm).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, check);
                    checks.Add(check);
                }
                Type(form, "textBoxNote", "changed");
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // With Cancel as the answer, the close must be called off, and the threads must be
                // left running.
                Support.Call(form, "FormMainWin_FormClosing", form, closing);

                Assert.True(closing.Cancel);
                Assert.Equal(new[] { "Do you wish to save the current data?" }, ui.Messages);
                // Join(300) returns false while a thread still runs, so each check must still be
                // alive 300 ms after the cancelled close.
                Assert.All(checks, check => Assert.False(check.Join(300)));
            }
        }

        [Fact]
        public void FileThatIsNotAFlightLeavesAnEmptyWorkspace()
        {
            string dir = Support.ScratchFolder();
            // A text file that only carries a flight file's name is offered to the open command
            // before a real flight is.
            string text = Path.Combine(dir, "FLT00009.dat");
            File.WriteAllText(text, "not a flight\n");
            using (var form = new mainForm(Flt(dir), Support.LocalizationFolder))
            using (var ui = new Ui(text, Flt(dir, "FLT00002.dat")))
            {
                // The Ui holds the two paths in the order the two open commands here take them.
                Support.Call(form, "openToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.StartsWith("Flight does not contain essential information!", ui.Messages.Single());
                // The failed open also drops the flight opened at start, leaving no records and
                // the default "Record" title.
                Assert.Empty(Records(form));
                Assert.Equal("Record", Title(form));

                Support.Call(form, "openToolStripMenuItem_Click", form, EventArgs.Empty);
                // The second open loads FLT00002.dat, and the graph title carries its number.
                Assert.Equal("Flight #2", Title(form));
            }
        }

        [Theory]
        [InlineData("GPS00009.dat", 0)]
        [InlineData("FLT00001.dat", 1)]
        public void RecentFileWithNoGpsFlightTakesDownTheMapOfTheFlightShown(string name, int records)
        {
            string dir = Support.ScratchFolder();
            string gps = Path.Combine(dir, "GPS00001.dat"), other = Path.Combine(dir, name);
            // The GPS file takes the climb as its altitudes; the form opened on it must make the
            // GPS feature menu item available.
            GpsFile.Write(gps, new DateTime(2024, 5, 1, 10, 0, 0), Climb, 48.3, 18.1, 4);
            // The theory runs once with a file that is not a flight, which leaves no records, and
            // once with a flight file, which leaves one.
            if (records == 0) File.WriteAllText(other, "not a flight\n");
            else Flt(dir, name);
            using (new Ui())
            using (var form = new mainForm(gps, Support.LocalizationFolder))
            {
                var tabs = (TabControl)form.Controls.Find("mainTabControlMain", true)[0];
                var features = Support.Field<ToolStripMenuItem>(form, "showFeatureGPSToolStripMenuItem");
                Assert.True(features.Available);
                // The labelRW1 click below is expected to open this newly added file.
                Support.Field<RecentFiles>(form, "m_recentFiles").Add(other);

                Support.Call(form, "labelRW1_Click", form, EventArgs.Empty);
                Assert.Equal(records, Records(form).Count);
                // In both cases the map of the GPS flight must go: its tab is removed and the
                // features item is no longer available.
                Assert.False(tabs.TabPages.ContainsKey("mainTabPageGoogleEarth"));
                // Plane Marks and the other track toggles are reached only through this item.
                Assert.False(features.Available);
            }
        }

        [Fact]
        public void CesiumMapOfARecentGpsFileHasItsBrowserAfterFileOpenTookItDown()
        {
            // GE is a static setting, so its value is kept here and put back in finally for the
            // tests that run afterwards.
            bool ge = ConfigFile.SettingsContainer.GE;
            NetworkTests.CopyMapServer();
            string dir = Support.ScratchFolder();
            // A config file beside the GPS file sets GE to false.
            File.WriteAllText(Path.Combine(dir, "config.alc"), "GE=false\n");
            string gps = Path.Combine(dir, "GPS00001.dat");
            GpsFile.Write(gps, new DateTime(2024, 5, 1, 10, 0, 0), Climb, 48.3, 18.1, 4);
            mainForm form;
            // Opening the GPS file starts the NodeJS process held by the form, and the test waits
            // until its status reads PORT_CONNECTED.
            using (new Ui())
                form = new mainForm(gps, Support.LocalizationFolder);
            try
            {
                NodeJS node = Support.Field<NodeJS>(form, "m_nodeJsProcess");
                NetworkTests.WaitFor(() => Support.Field<object>(node, "m_status").ToString() == "PORT_CONNECTED");
                // Opening the flight file through the menu takes the map down. The recent-file
                // click must then bring back the map tab and the browser control inside the
                // web-browser panel.
                using (new Ui(Flt(dir)))
                    Support.Call(form, "openToolStripMenuItem_Click", form, EventArgs.Empty);
                Support.Call(form, "labelRW1_Click", form, EventArgs.Empty);

                Assert.True(Support.Field<TabControl>(form, "mainTabControlMain").TabPages.ContainsKey("mainTabPageGoogleEarth"));
                var panel = Support.Field<ToolStripContainer>(form, "toolStripContainerWebBrowser").ContentPanel;
                Assert.Contains(Support.Field<Control>(form, "m_webBrowser"), panel.Controls.Cast<Control>());
            }
            finally
            {
                // The form is not in a using block, so finally runs StopMapServer on it and
                // restores GE whether or not an assertion failed.
                NetworkTests.StopMapServer(form);
                ConfigFile.SettingsContainer.GE = ge;
            }
        }

        [Fact]
        public void DroppedFlightFilesOpenTogether()
        {
            string dir = Support.ScratchFolder();
            // The third path is never written, so only the two flight files can load; two records
            // and two tree nodes are expected.
            var drop = new DataObject(DataFormats.FileDrop, new[] { Flt(dir, "FLT00001.dat"), Flt(dir, "FLT00002.dat"), Path.Combine(dir, "GPS00001.dat") });
            using (var form = new mainForm("", Support.LocalizationFolder))
            {
                Support.Call(form, "mainForm_DragDrop", form, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.Equal(2, Records(form).Count);
                Assert.Equal(2, Tree(form).Nodes.Count);
            }
        }

        [Fact]
        public void OldAlrWorkspaceIsConvertedToFlights()
        {
            string dir = Support.ScratchFolder();
            string alr = Path.Combine(dir, "old.alr");
            // The 0.5 given here matches the time of 1.0 checked at index 2 below, which is two
            // steps of 0.5.
            var old = new Record(new List<double> { 0, 12, 30, 41, 20, 3 }, 0.5, "1", "Petr", new DateTime(2012, 5, 1), "Old flight", "");
            // Mono's formatter refuses the record's (empty) localizator field, which the old
            // program's formatter wrote as null; a surrogate writes it so.
            var nothing = new SurrogateSelector();
            nothing.AddSurrogate(typeof(Localization.Localizator), new StreamingContext(StreamingContextStates.All), new NullSurrogate());
            using (var file = File.Create(alr))
                new BinaryFormatter { SurrogateSelector = nothing }.Serialize(file, new ArrayList { old });

            using (var form = new mainForm(alr, Support.LocalizationFolder))
            {
                var flight = (FlightRecord)Records(form).Cast<object>().Single();
                // The converted flight keeps all six samples and its highest altitude of 41.
                Assert.Equal(6, flight.TotalSamples);
                Assert.Equal(41, flight.GetAltitudeAt(flight.MaxAltIndex), 6);
                Assert.Equal(1.0, flight.GetTimeAt(2), 6);
            }
        }
    
        /// <summary>
        /// GetObjectData adds no members, so the Localizator field is written with no data.
        /// SetObjectData is not reached here, because the selector is only used for serializing.
        /// </summary>
        class NullSurrogate : ISerializationSurrogate
        {
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context) { }
            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector) { return null; }
        }
    }
}
