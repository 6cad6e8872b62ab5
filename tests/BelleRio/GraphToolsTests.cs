/*
 * Drives the flight graph of the main window as the toolbar and mouse do, on small altimeter files
 * written by FltFile.Write. Mode checks a toolbar button. Click turns a sample's graph point into
 * pixels and calls the form's private mouse-down handler, returning its bool result. Each test
 * then checks the effect on the current FlightRecord, the flight tree, the info panel text boxes
 * or the ZedGraph pane. Private fields and handlers are reached through Support.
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
    public class GraphToolsTests
    {
        /// <summary>
        /// Rises to 72 at sample 6 and falls back to 0 over 12 samples; most tests use it.
        /// </summary>
        static readonly double[] Climb = { 0, 10, 25, 45, 60, 70, 72, 65, 50, 30, 10, 0 };

        /// <summary>
        /// Opens Climb as FLT00001.dat, then writes each extra name as another copy of Climb and
        /// adds it through the private OpenFile. The form is returned undisposed for the caller's
        /// using.
        /// </summary>
        static mainForm Opened(params string[] more)
        {
            string dir = Support.ScratchFolder();
            string path = Path.Combine(dir, "FLT00001.dat");
            FltFile.Write(path, Climb);
            var form = new mainForm(path, Support.LocalizationFolder);
            foreach (string name in more)
            {
                FltFile.Write(Path.Combine(dir, name), Climb);
                Support.Call(form, "OpenFile", Path.Combine(dir, name), true);
            }
            return form;
        }

        static ArrayList Records(mainForm form) { return Support.Field<ArrayList>(form, "m_currentRecords"); }

        /// <summary>
        /// The current flight is the record at m_flightIndex, the one the graph and the panel show.
        /// </summary>
        static FlightRecord Flight(mainForm form) { return (FlightRecord)Records(form)[Support.Field<int>(form, "m_flightIndex")]; }

        static ZedGraphControl Graph(mainForm form) { return Support.Field<ZedGraphControl>(form, "zedGraphControlGraph"); }

        /// <summary>
        /// The tree control is the first child of the named container, not the container itself.
        /// </summary>
        static TreeView Tree(mainForm form) { return (TreeView)form.Controls.Find("obtenexTreeViewFT_Flights", true)[0].Controls[0]; }

        /// <summary>
        /// Setting Checked on the one matching button selects the graph mode; Single throws if the
        /// name matches no button or several.
        /// </summary>
        static void Mode(mainForm form, string button)
        {
            ((ToolStrip)form.Controls.Find("toolStripMain", true)[0]).Items.Find(button, false).Cast<ToolStripButton>().Single().Checked = true;
        }

        /// <summary>
        /// Clicks the graph a little after the point of the given sample (the flights are under
        /// 600 s, so x is in seconds), as the mouse does.
        /// </summary>
        static bool Click(mainForm form, int sample, int clicks = 1)
        {
            // HeightLine is static on GraphHelper, so it holds the graph drawn last.
            // GeneralTransform maps the point from seconds and metres to pixels, and the casts to
            // int drop the fractions.
            PointPair p = GraphHelper.HeightLine.Points[sample];
            var at = Graph(form).GraphPane.GeneralTransform(p.X + 0.3, p.Y, CoordType.AxisXYScale);
            return (bool)Support.Call(form, "zedGraphControlGraph_MouseDownEvent", Graph(form), new MouseEventArgs(MouseButtons.Left, clicks, (int)at.X, (int)at.Y, 0));
        }

        [Fact]
        public void NewStartAndNewEndCutTheFlightAtTheClickedSample()
        {
            using (var form = Opened())
            {
                // Read before the cuts, because the sample indexes shift once the start moves.
                double start = Flight(form).GetAltitudeAt(4), end = Flight(form).GetAltitudeAt(9);
                // The end is cut first: setting the start at 4 first would renumber sample 9 as 5,
                // and the second click would land on the wrong sample. Samples 4 through 9 leave
                // 6.
                Mode(form, "toolStripButtonSetNewEndTime");
                Assert.True(Click(form, 9));
                Mode(form, "toolStripButtonSetNewZeroTime");
                Assert.True(Click(form, 4));

                Assert.Equal(6, Flight(form).TotalSamples);
                Assert.Equal(start, Flight(form).GetAltitudeAt(0));
                // Time restarts at zero at the new start.
                Assert.Equal(0, Flight(form).GetTimeAt(0));
                Assert.Equal(end, Flight(form).GetAltitudeAt(5));
                Assert.True(Support.Field<bool>(form, "m_bNeedsSave"));
            }
        }

        [Fact]
        public void DraggingABoxZoomsTheTimeAxisToIt()
        {
            string path = Path.Combine(Support.ScratchFolder(), "FLT00002.dat");
            // Fifty samples whose height equals their index, so the time axis spans 0 to 49 s and
            // a box from 10 s to 40 s lies well inside.
            FltFile.Write(path, Enumerable.Range(0, 50).Select(i => (double)i).ToArray());
            using (var form = new mainForm(path, Support.LocalizationFolder))
            {
                GraphPane pane = Graph(form).GraphPane;
                // The box corners in pixels. The heights 20 and 30 only give the box a vertical
                // size.
                var from = pane.GeneralTransform(10, 20, CoordType.AxisXYScale);
                var to = pane.GeneralTransform(40, 30, CoordType.AxisXYScale);
                // Calling Control's own mouse methods runs ZedGraph's drag zoom on these pixels.
                // The middle move gives it an in-between drag step before the release.
                Mouse(Graph(form), "OnMouseDown", from.X, from.Y);
                Mouse(Graph(form), "OnMouseMove", (from.X + to.X) / 2, to.Y);
                Mouse(Graph(form), "OnMouseMove", to.X, to.Y);
                Mouse(Graph(form), "OnMouseUp", to.X, to.Y);

                // Half a second of tolerance covers the pixel rounding.
                Assert.Equal(10, pane.XAxis.Scale.Min, 0.5);
                Assert.Equal(40, pane.XAxis.Scale.Max, 0.5);
            }
        }

        static void Mouse(Control control, string method, float x, float y)
        {
            // The MethodInfo comes from Control, and Invoke dispatches to the override in the
            // actual control type.
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)x, (int)y, 0) });
        }

        [Fact]
        public void SplitPartsShowTheirOwnExtremesAndRemoveShowsTheFlightLeft()
        {
            string path = Path.Combine(Support.ScratchFolder(), "FLT00003.dat");
            // Peak 77.5 at sample 3 and lowest 22.5 at sample 8. Splitting at 3 leaves samples 0
            // to 3 (3 s, 30 to 77.5) and samples 3 to 10 (7 s, 22.5 to 77.5).
            FltFile.Write(path, new[] { 30, 40, 55, 77.5, 70, 60, 45, 32.5, 22.5, 25, 30 });
            using (var form = new mainForm(path, Support.LocalizationFolder))
            using (new Ui { Answer = DialogResult.Yes })
            {
                // Parses the number before the first space of a panel text box, dropping its unit.
                Func<string, double> panel = box => double.Parse(form.Controls.Find(box, true)[0].Text.Split(' ')[0]);
                Mode(form, "toolStripButtonSplitFlight");
                Click(form, 3);
                Assert.Equal(30, panel("textBoxMinAlt"), 0.2);
                Assert.Equal(77.5, panel("textBoxMaxAlt"), 0.2);

                // A right click on node 1 selects the second part, so the panel switches to its
                // extremes and length.
                Raise(Tree(form), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(Tree(form).Nodes[1], MouseButtons.Right, 1, 0, 0));
                Assert.Equal(22.5, panel("textBoxMinAlt"), 0.2);
                Assert.Equal(77.5, panel("textBoxMaxAlt"), 0.2);
                Assert.Equal(7, panel("textBoxFlightLength"), 0.2);

                // RemoveFlight deletes the selected second part, so the panel falls back to the
                // first part's 3 s and 30 m minimum.
                Support.Call(form, "RemoveFlight");
                Assert.Equal(3, panel("textBoxFlightLength"), 0.2);
                Assert.Equal(30, panel("textBoxMinAlt"), 0.2);
            }
        }

        [Fact]
        public void SplitMakesTwoFlights()
        {
            using (var form = Opened())
            {
                Mode(form, "toolStripButtonSplitFlight");
                Click(form, 6);

                Assert.Equal(2, Records(form).Count);
                Assert.Equal(new[] { "Flight #1_1", "Flight #1_2" }, Tree(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
                // The counts add up to 13 for 12 samples, because sample 6 ends the first part and
                // also starts the second.
                Assert.Equal(Climb.Length, ((FlightRecord)Records(form)[0]).TotalSamples + ((FlightRecord)Records(form)[1]).TotalSamples - 1);
            }
        }

        [Fact]
        public void SplitPartKeepsTheF5JAltitudeInFeet()
        {
            string path = Path.Combine(Support.ScratchFolder(), "FLT00004.dat");
            // The marker arguments give the record an F5J altitude to carry through the split.
            FltFile.Write(path, Climb, markerAt: 9, markerType: 6, markerValue: 1000);
            using (var form = new mainForm(path, Support.LocalizationFolder))
            using (new Ui { Answer = DialogResult.Yes })
            {
                // Units are a static setting, so the finally restores metres for the tests that
                // follow.
                ConfigFile.SettingsContainer.units = ConfigFile.Units.FEETS;
                try
                {
                    double f5j = Flight(form).F5J_Altitude;
                    Mode(form, "toolStripButtonSplitFlight");
                    Click(form, 4);
                    // Split at 4: the marker at sample 9 falls in the second part, which keeps the
                    // F5J value, while the first part gets 0.
                    Assert.Equal(new[] { 0, f5j }, Records(form).Cast<FlightRecord>().Select(r => r.F5J_Altitude));
                }
                finally
                {
                    ConfigFile.SettingsContainer.units = ConfigFile.Units.METERS;
                }
            }
        }

        [Fact]
        public void ZeroAltitudeShiftsTheHeights()
        {
            using (var form = Opened())
            {
                // The climb from sample 3 to sample 6 must survive the zeroing, showing that every
                // height moves by the same amount.
                double before = Flight(form).GetAltitudeAt(6) - Flight(form).GetAltitudeAt(3);
                Mode(form, "toolStripButtonZeroAltitude");
                Click(form, 3);

                Assert.Equal(0, Flight(form).GetAltitudeAt(3), 6);
                Assert.Equal(before, Flight(form).GetAltitudeAt(6), 6);
            }
        }

        [Fact]
        public void TwoClicksInMeasureModeDrawTheTriangle()
        {
            using (var form = Opened())
            {
                Mode(form, "toolStripButtonMeasure");
                Click(form, 2);
                // The first click only arms the measurement; the second clears m_isClicked and
                // draws.
                Assert.True(Support.Field<bool>(form, "m_isClicked"));
                Click(form, 6);

                Assert.False(Support.Field<bool>(form, "m_isClicked"));
                // The curve is looked up by its fixed slot in AltisLogGraphIndex.
                CurveItem triangle = Graph(form).GraphPane.CurveList[(int)FormHelper.AltisLogGraphIndex.MESSSURE_TRIANGLE];
                Assert.True(triangle.IsVisible);
                Assert.Equal(4, triangle.Points.Count);
                // The time leg: the clicks were four samples apart.
                Assert.Contains(Graph(form).GraphPane.GraphObjList.OfType<TextObj>(),
                    t => t.Text.EndsWith(" [s]") && Math.Abs(double.Parse(t.Text.Split(' ')[0]) - 4) < 0.1);
            }
        }

        [Fact]
        public void DoubleClickAddsAMarkerAndDeleteRemovesIt()
        {
            using (var form = Opened())
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                // In zoom-in mode a click count of 2 is a double click, which marks sample 7 and
                // adds a "Marker" child under the first flight's node.
                Mode(form, "toolStripButtonZoomIn");
                Click(form, 7, 2);
                Assert.True(Flight(form).IsMarkedAt(7));
                TreeNode marker = Tree(form).Nodes[0].Nodes[0];
                Assert.Equal("Marker", marker.Text);

                // Choose the marker in the tree, as a right click does, then press Delete there.
                Raise(Tree(form), "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(marker, MouseButtons.Right, 1, 0, 0));
                // RemoveFlight acts on the selected node, so here it removes the marker and leaves
                // the flight.
                Support.Call(form, "RemoveFlight");

                Assert.False(Flight(form).IsMarkedAt(7));
                Assert.Empty(Tree(form).Nodes[0].Nodes);
            }
        }

        [Fact]
        public void ZoomOutModeStepsBackAZoom()
        {
            using (var form = Opened())
            {
                var pane = Graph(form).GraphPane;
                double max = pane.XAxis.Scale.Max;
                var zoom = new ZoomState(pane, ZoomState.StateType.Zoom);
                // Pushing the current state before halving Max gives the zoom-out click a state to
                // restore.
                pane.ZoomStack.Push(pane, ZoomState.StateType.Zoom);
                pane.XAxis.Scale.Max = max / 2;

                Mode(form, "toolStripButtonZoomOut");
                Assert.True(Click(form, 2));
                Assert.Equal(max, pane.XAxis.Scale.Max);
            }
        }

        static void Raise(TreeView tree, string method, object args)
        {
            // The overload is chosen by the runtime type of args, since the handler is protected
            // and can only be reached by reflection.
            tree.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(tree, new[] { args });
        }
    }
}
