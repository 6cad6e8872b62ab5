using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BelleRio.Localization;
using SytaBex.CALVEFEN_TreeViewST;
using ZedGraph;

namespace BelleRio.GraphComparer
{
    /// <summary>
    /// Shows the altitude curves of several flights on one graph. Flights are added from their
    /// files and each checked flight in the tree is drawn as one line.
    /// </summary>
    public partial class GraphCompareForm : Form
    {
        /// <summary>
        /// Line colours, taken in turn for the checked flights.
        /// </summary>
        private static readonly Color[] c_curveColors = new Color[] {
            Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple,
            Color.Brown, Color.Magenta, Color.Teal, Color.Olive, Color.Black };

        private Localizator m_loc = null;

        /// <summary>
        /// Public constructor for GraphCompareForm class
        /// </summary>
        /// <param name="loc">(pointer reference) Object of localizator</param>
        public GraphCompareForm(ref Localization.Localizator loc)
        {
            InitializeComponent();
            m_loc = loc;
            m_loc.UpdateTextInControls(this, true, true);

            GraphPane pane = zedGraphControlCompare.GraphPane;
            pane.Title.Text = m_loc.GetLocalizedText("Compare graphs", true);
            pane.XAxis.Title.Text = m_loc.GetLocalizedText("Time", true) + " [s]";
            pane.YAxis.Title.Text = m_loc.GetLocalizedText("Altitude", true);
        }

        /// <summary>
        /// Opens flight files: .afr workspaces with all their flights, and altimeter logs
        /// (FLT*.dat, .flt) with one flight each. Added flights are checked, so they are drawn.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = m_loc.GetLocalizedText("Flight files", true) + " (*.afr;*.dat;*.flt)|*.afr;*.dat;*.flt";
            openFile.Multiselect = true;

            if (openFile.ShowDialog() != DialogResult.OK)
                return;

            AddFiles(openFile.FileNames);
        }

        /// <summary>
        /// Reads the flights of the files into the tree and redraws the graph. A file that can't
        /// be read is reported and skipped.
        /// </summary>
        private void AddFiles(string[] fileNames)
        {
            this.Cursor = Cursors.WaitCursor;
            foreach (string fileName in fileNames)
            {
                try
                {
                    if (Path.GetExtension(fileName).ToLower() == ".afr")
                    {
                        ArrayList records = new ArrayList();
                        // Without a parent form the loader gives GPS records a map size of 0.
                        new FlightSaveLoad().loadRecords(fileName, ref records, null);
                        foreach (object record in records)
                            AddFlight(record, fileName);
                    }
                    else
                    {
                        // Not a download, so the record never reports progress to a parent form.
                        GarroVio.FlightRecord record = new GarroVio.FlightRecord(fileName, 0, ConfigFile.SettingsContainer.altitudeFilterValue,
                            ConfigFile.SettingsContainer.varioFilterValue, m_loc, 4, "0.0", null, false, DeviceVersion.DEVICE.ALTIS_V4);
                        if (!record.EmptySamples)
                            AddFlight(record, fileName);
                        else
                            MessageBox.Show(m_loc.GetLocalizedText("File does not contain data!", true) + " " + fileName, m_loc.GetLocalizedText("Error!", true));
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(m_loc.GetLocalizedText("Unknown format!", true) + " " + fileName);
                }
            }
            this.Cursor = Cursors.Default;

            UpdateGraph();
        }

        /// <summary>
        /// Adds a checked node for the record; the node keeps the record in its Tag.
        /// </summary>
        private void AddFlight(object record, string fileName)
        {
            string name = (record is GPS_Record) ? ((GPS_Record)record).Name : ((GarroVio.FlightRecord)record).Name;
            TreeNode node = new TreeNode(name + " (" + Path.GetFileName(fileName) + ")");
            node.Tag = record;
            node.Checked = true;
            obtenexTreeViewSTFlights.AddNewNode(node);
        }

        private void obtenexTreeViewSTFlights_SelectedNodeCheckChanged(object sender, CALVEFEN_TreeViewEventArgsST e)
        {
            UpdateGraph();
        }

        /// <summary>
        /// Draws one altitude line for each checked flight, time in seconds from its start.
        /// </summary>
        private void UpdateGraph()
        {
            GraphPane pane = zedGraphControlCompare.GraphPane;
            pane.CurveList.Clear();

            int colorIndex = 0;
            foreach (TreeNode node in obtenexTreeViewSTFlights.GetCheckedTreeNodes())
            {
                PointPairList points = new PointPairList();
                if (node.Tag is GPS_Record)
                {
                    GPS_Record record = (GPS_Record)node.Tag;
                    for (int i = 0; i < record.TotalSamples; i++)
                        points.Add(i * record.SampleTimeInSec, record.GetHeightAt(i));
                }
                else
                {
                    GarroVio.FlightRecord record = (GarroVio.FlightRecord)node.Tag;
                    // As on the main graph, these devices carry a time in each sample; the others
                    // are sampled evenly.
                    bool sampleTimes = record.DeviceType == DeviceVersion.DEVICE.ALTIS_V4 || record.DeviceType == DeviceVersion.DEVICE.ALTIS_MICRO || record.DeviceType == DeviceVersion.DEVICE.ALTIS_NANO;
                    for (int i = 0; i < record.TotalSamples; i++)
                        points.Add(sampleTimes ? record.GetTimeAt(i) : i * record.SampleTimeInSec, record.GetAltitudeAt(i));
                }

                LineItem line = pane.AddCurve(node.Text, points, c_curveColors[colorIndex % c_curveColors.Length], SymbolType.None);
                line.Line.Width = 2.0f;
                colorIndex++;
            }

            zedGraphControlCompare.AxisChange();
            zedGraphControlCompare.Invalidate();
        }
    }
}
