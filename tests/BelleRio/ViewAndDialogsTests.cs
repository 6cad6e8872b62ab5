/*
 * Exercises the main window's flight view and its dialogs on flight files that FltFile and GpsFile
 * write into a scratch folder. Each test opens a mainForm on a file and drives it three ways: the
 * flight tree through TreeView's protected event methods, menus through PerformClick, and dialogs
 * through Ui handlers keyed by form type name. It then checks the records in m_currentRecords, the
 * ZedGraph pane and the static ConfigFile settings. Tests that change those statics put them back
 * in finally, because later tests in the same process read the same values.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelleRio.Helpers;
using GarroVio;
using Xunit;
using ZedGraph;

namespace BelleRio.Tests
{
    /// <summary>
    /// Reaches private fields of mainForm and GraphHelper by name, so renaming any of them breaks
    /// these tests at run time, not at compile time.
    /// </summary>
    public class ViewAndDialogsTests
    {
        /// <summary>
        /// Twelve samples that rise to a single peak of 72 at index 6 and fall back to 0.
        /// </summary>
        static readonly double[] Climb = { 0, 10, 25, 45, 60, 70, 72, 65, 50, 30, 10, 0 };

        /// <summary>
        /// Writes FLT00001.dat from Climb and opens the main window on it. Each further name is
        /// then written with every sample doubled (peak 144) and added through the private
        /// OpenFile(path, true). dir receives the scratch folder, which is also the current
        /// directory.
        /// </summary>
        static mainForm Opened(out string dir, params string[] more)
        {
            dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "FLT00001.dat");
            FltFile.Write(path, Climb, 3);
            var form = new mainForm(path, Support.LocalizationFolder);
            foreach (string name in more)
            {
                FltFile.Write(Path.Combine(dir, name), Climb.Select(a => a * 2).ToArray());
                Support.Call(form, "OpenFile", Path.Combine(dir, name), true);
            }
            return form;
        }

        static ArrayList Records(mainForm form) { return Support.Field<ArrayList>(form, "m_currentRecords"); }

        static ZedGraphControl Graph(mainForm form) { return Support.Field<ZedGraphControl>(form, "zedGraphControlGraph"); }

        /// <summary>
        /// The named control holds the TreeView as its first child, and that child is returned.
        /// </summary>
        static TreeView Tree(mainForm form) { return (TreeView)form.Controls.Find("obtenexTreeViewFT_Flights", true)[0].Controls[0]; }

        static T Control<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        static ToolStripMenuItem Menu(mainForm form, string name)
        {
            return Support.Field<ToolStripMenuItem>(form, name);
        }

        /// <summary>
        /// Calls the TreeView's protected On method whose one parameter has exactly the argument's
        /// runtime type, so the form's handlers run as if the user had acted. If no such method
        /// exists, GetMethod gives null and the call throws.
        /// </summary>
        static void Raise(TreeView tree, string method, object args)
        {
            tree.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(tree, new[] { args });
        }

        [Fact]
        public void ChoosingRenamingAndRemovingFlightsInTheTree()
        {
            string dir;
            using (var form = Opened(out dir, "FLT00002.dat"))
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                // Nodes[1] is the node of the second file that Opened added.
                TreeNode second = Tree(form).Nodes[1];
                // A right-click on the node must select that flight: the index becomes 1, and
                // GraphHelper's static m_record is the same record object.
                Raise(Tree(form), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(second, MouseButtons.Right, 1, 0, 0));
                Assert.Equal(1, Support.Field<int>(form, "m_flightIndex"));
                Assert.Equal(Records(form)[1], GraphHelperRecord());

                // Finishing a label edit renames the flight record and the graph title together.
                Raise(Tree(form), "OnAfterLabelEdit", new NodeLabelEditEventArgs(second, "Thermal"));
                Assert.Equal("Thermal", ((FlightRecord)Records(form)[1]).Name);
                Assert.Equal("Thermal", Graph(form).GraphPane.Title.Text);

                // The removal confirmation uses the new name; with the Ui answering Yes, one
                // record and one tree node remain.
                Menu(form, "removeToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Do you want to erase Thermal?" }, ui.Messages);
                Assert.Single(Records(form));
                Assert.Single(Tree(form).Nodes);
            }
        }

        /// <summary>
        /// Reads GraphHelper's private static m_record, the record the graph was last drawn from.
        /// </summary>
        static object GraphHelperRecord()
        {
            return typeof(GraphHelper).GetField("m_record", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void DescriptionTabChangesTheFlightAndMarksTheWorkspace()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                var flight = (FlightRecord)Records(form)[0];
                // The click goes to the first child of the first flight's node; after it, the
                // description fields act on that flight.
                Raise(Tree(form), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(Tree(form).Nodes[0].Nodes[0], MouseButtons.Right, 1, 0, 0));
                Control<TextBox>(form, "textBoxAirportName").Text = "Nitra";
                Control<TextBox>(form, "textBoxMarkerNote").Text = "engine on";
                Control<DateTimePicker>(form, "dateTimePickerFlightDateTime").Value = new DateTime(2024, 6, 2, 14, 0, 0);

                Assert.Equal("Nitra", flight.AirportName);
                // The marker note is stored under whatever index m_markerIndex holds after the
                // click.
                Assert.Equal("engine on", flight.GetMarkerNote(Support.Field<int>(form, "m_markerIndex")));
                Assert.Equal(new DateTime(2024, 6, 2, 14, 0, 0), flight.RecordDateTime);
                // These edits also mark the workspace as needing a save.
                Assert.True(Support.Field<bool>(form, "m_bNeedsSave"));
            }
        }

        [Fact]
        public void SeriesTogglesAndTheTimeAxisRedrawTheGraph()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                try
                {
                    // The short Climb flight opens with a linear time axis, and clearing the time
                    // format box switches it to a date axis.
                    Assert.Equal(AxisType.Linear, Graph(form).GraphPane.XAxis.Type);
                    Control<CheckBox>(form, "checkBoxTimeFormat").Checked = false;
                    Assert.Equal(AxisType.Date, Graph(form).GraphPane.XAxis.Type);

                    // Turning off the altitude menu item must update three places: the static
                    // showHeight setting, item 0 of the checked list, and the visibility of the
                    // HEIGHT curve.
                    Menu(form, "showAltitudeToolStripMenuItem").Checked = false;
                    Assert.False(ConfigFile.ProgramSettings.showHeight);
                    Assert.False(Control<CheckedListBox>(form, "showCheckedBoxItems").GetItemChecked(0));
                    Assert.False(Graph(form).GraphPane.CurveList[(int)FormHelper.AltisLogGraphIndex.HEIGHT].IsVisible);
                }
                finally
                {
                    // showHeight is static, so it is turned back on for later tests.
                    ConfigFile.ProgramSettings.showHeight = true;
                }
            }
        }

        [Fact]
        public void LongFlightShowsClockTimeAndTheFirstToggleTurnsItToSeconds()
        {
            string path = Path.Combine(Support.ScratchFolder(), "FLT00001.dat");
            // 700 samples of a sawtooth from 0 to 49 make the window open with the date axis, the
            // reverse of the short flight above; checking the box then switches it to linear.
            FltFile.Write(path, Enumerable.Range(0, 700).Select(i => (double)(i % 50)).ToArray());
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                Assert.Equal(AxisType.Date, Graph(form).GraphPane.XAxis.Type);
                Control<CheckBox>(form, "checkBoxTimeFormat").Checked = true;
                Assert.Equal(AxisType.Linear, Graph(form).GraphPane.XAxis.Type);
            }
        }

        [Fact]
        public void BackgroundPictureIsSelectedAndCleared()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                string picture = Path.Combine(dir, "sky.png");
                using (var bitmap = new System.Drawing.Bitmap(8, 8)) bitmap.Save(picture);
                try
                {
                    // The menu item is checked before selecting, so the chosen picture is applied
                    // at once.
                    Menu(form, "backgroundPictureToolStripMenuItem").Checked = true;
                    // The path given to Ui is what the file dialog returns; it is stored in
                    // backgroundImageFile, and the pane fill becomes a brush.
                    using (new Ui(picture))
                        Menu(form, "selectToolStripMenuItem").PerformClick();
                    Assert.Equal(picture, ConfigFile.SettingsContainer.backgroundImageFile);
                    Assert.Equal(FillType.Brush, Graph(form).GraphPane.Fill.Type);

                    // Clicking the item again turns the picture off, and the fill goes back to
                    // white.
                    Menu(form, "backgroundPictureToolStripMenuItem").PerformClick();
                    Assert.Equal(System.Drawing.Color.White, Graph(form).GraphPane.Fill.Color);
                }
                finally
                {
                    // backgroundImageFile is static, so it is cleared for later tests.
                    ConfigFile.SettingsContainer.backgroundImageFile = null;
                }
            }
        }

        [Fact]
        public void AltitudeAndVarioFilterDialogsRefilterTheFlight()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                var flight = (FlightRecord)Records(form)[0];
                try
                {
                    ConfigFile.SettingsContainer.altitudeFilterValue = 50; // beyond the track bar's 20
                    using (var ui = new Ui())
                    {
                        // Each handler moves its dialog's track bar and closes the dialog; the
                        // assertions below check that the values reach the static settings.
                        ui.Forms["AltitudeFilterSettings"] = f => { Control<TrackBar>(f, "trackBarAltitudeFilterValue").Value = 3; f.Close(); };
                        ui.Forms["VarioFilterSettings"] = f => { Control<TrackBar>(f, "trackBarVarioFilterValue").Value = 8; f.Close(); };
                        Menu(form, "altitudeFilterToolStripMenuItem").PerformClick();
                        Menu(form, "varioFilterToolStripMenuItem").PerformClick();
                    }
                    // 3 replaces the out-of-range 50 set above, so opening the dialog with a value
                    // past its maximum must not fail.
                    Assert.Equal(3, ConfigFile.SettingsContainer.altitudeFilterValue);
                    Assert.Equal(8, ConfigFile.SettingsContainer.varioFilterValue);
                    // The peak is smoothed by the 7-sample average.
                    Assert.True(flight.GetFilteredAltitudeAt(7) < flight.GetAltitudeAt(flight.MaxAltIndex) - 5);
                }
                finally
                {
                    // Both filter values are static and are reset to 0 afterwards.
                    ConfigFile.SettingsContainer.altitudeFilterValue = 0;
                    ConfigFile.SettingsContainer.varioFilterValue = 0;
                }
            }
        }

        [Fact]
        public void AltitudeCorrectionShiftsAGpsFlightsAbsoluteAltitude()
        {
            string dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "GPS00001.dat");
            // A GPS file is needed here, since the record is cast to GPS_Record.
            GpsFile.Write(path, new DateTime(2024, 5, 1, 10, 0, 0), Climb, 48.3, 18.1, 4);
            using (var ui = new Ui())
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                var record = (GPS_Record)Records(form)[0];
                double before = record.GetAltitudeAt(5);
                ui.Forms["AltitudeCorrectionSettings"] = f =>
                {
                    Control<NumericUpDown>(f, "numericUpDownCorrection").Value = 10;
                    Control<Button>(f, "buttonApplyCorrection").PerformClick();
                    f.Close();
                };
                Menu(form, "altitudeCorrectionToolStripMenuItem").PerformClick();
                // Applying a correction of 10 shifts the altitude at sample 5 by exactly 10,
                // checked to six decimal places.
                Assert.Equal(before + 10, record.GetAltitudeAt(5), 6);
            }
        }

        [Fact]
        public void SettingsChangeUnitsAndTheWindowFollows()
        {
            string dir;
            using (var form = Opened(out dir))
            using (var ui = new Ui())
            {
                try
                {
                    ui.Forms["Settings"] = f =>
                    {
                        // Index 1 in both lists selects feet and miles per hour, as the assertions
                        // show; the port is typed in as free text.
                        Control<ComboBox>(f, "comboBoxUnits").SelectedIndex = 1;
                        Control<ComboBox>(f, "comboBoxSpeedUnits").SelectedIndex = 1;
                        Control<ComboBox>(f, "comboBoxComPort").Text = "/dev/ttyUSB7";
                        Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Menu(form, "settingsToolStripMenuItem").PerformClick();

                    Assert.Equal(ConfigFile.Units.FEETS, ConfigFile.SettingsContainer.units);
                    Assert.Equal(ConfigFile.Speed_Units.MILES_PER_HOUR, ConfigFile.SettingsContainer.speedUnits);
                    Assert.Equal("/dev/ttyUSB7", ConfigFile.SettingsContainer.comunicationPort);
                    // After OK, the window redraws in feet: the maximum altitude text ends in
                    // "[ft]" and the second Y axis has a title in feet.
                    Assert.EndsWith("[ft]", Control<TextBox>(form, "textBoxMaxAlt").Text);
                    Assert.Equal("Altitude [ft]", Graph(form).GraphPane.YAxisList[1].Title.Text);
                }
                finally
                {
                    // All three settings are static and are restored for later tests.
                    ConfigFile.SettingsContainer.units = ConfigFile.Units.METERS;
                    ConfigFile.SettingsContainer.speedUnits = ConfigFile.Speed_Units.KILOMETERS_PER_HOUR;
                    ConfigFile.SettingsContainer.comunicationPort = null;
                }
            }
        }

        [Fact]
        public void CompareGraphsDrawsTheCheckedFlights()
        {
            string dir;
            using (var form = Opened(out dir))
            {
                // The second file is written after the window has opened, so it is reached only
                // through the compare form's Add button.
                FltFile.Write(Path.Combine(dir, "FLT00002.dat"), Climb);
                Menu(form, "graphCompareToolStripMenuItem").PerformClick();
                // The compare form is not modal; it is found among the open forms and closed in
                // finally.
                var compare = Application.OpenForms.OfType<GraphComparer.GraphCompareForm>().Single();
                try
                {
                    // Each Ui supplies one path to the Add button's file dialog, so two adds give
                    // two curves.
                    using (new Ui(Path.Combine(dir, "FLT00001.dat")))
                        Control<Button>(compare, "buttonAdd").PerformClick();
                    using (new Ui(Path.Combine(dir, "FLT00002.dat")))
                        Control<Button>(compare, "buttonAdd").PerformClick();
                    var pane = Support.Field<ZedGraphControl>(compare, "zedGraphControlCompare").GraphPane;
                    Assert.Equal(2, pane.CurveList.Count);

                    var tree = (TreeView)Control<UserControl>(compare, "obtenexTreeViewSTFlights").Controls[0];
                    // Unchecking a flight in the compare tree removes its curve from the pane.
                    tree.Nodes[0].Checked = false;
                    Assert.Single(pane.CurveList);
                }
                finally
                {
                    compare.Close();
                }
            }
        }

        [Fact]
        public void AboutHelpAndSpeedLegend()
        {
            string dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "GPS00001.dat");
            GpsFile.Write(path, new DateTime(2024, 5, 1, 10, 0, 0), Climb, 48.3, 18.1, 4);
            using (var ui = new Ui())
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                string about = null;
                // The About box's labels are gathered at any depth and joined with '|' before the
                // box is closed.
                ui.Forms["AboutBox"] = f => { about = string.Join("|", Find<System.Windows.Forms.Label>(f).Select(l => l.Text)); f.Close(); };
                Menu(form, "aboutToolStripMenuItem").PerformClick();
                Assert.Contains("BelleRio", about);

                // Messages from earlier steps are cleared, so only the help handler's message is
                // compared.
                ui.Messages.Clear();
                Support.Call(form, "helpToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { "Help file does not exist" }, ui.Messages);

                // The legend handler is called with null event arguments.
                Support.Call(form, "linkLabelLegend_LinkClicked", form, null);
                var legend = Support.Field<GPS_SpeedLegendForm>(form, "m_legend");
                // The legend must hold 20 labels ending in " km/h".
                Assert.Equal(20, Find<System.Windows.Forms.Label>(legend).Count(l => l.Text.EndsWith(" km/h")));
                legend.Close();
                // Closing the legend clears the main window's m_legend field.
                Assert.Null(Support.Field<GPS_SpeedLegendForm>(form, "m_legend"));
            }
        }

        /// <summary>
        /// Yields every descendant of type T, depth-first, and also searches inside controls that
        /// match, so labels nested at any level are found.
        /// </summary>
        static System.Collections.Generic.IEnumerable<T> Find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T t in Find<T>(child)) yield return t;
            }
        }
    }
}
