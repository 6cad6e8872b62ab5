/*
 * Builds the main window's file, record and graph actions on shared form state. ImportFile turns a
 * CSV log into a single GPS_Record or GarroVio.FlightRecord in m_currentRecords and selects it.
 * GenerateHTML, RemoveFlight and ShowDeviceInfo then act on the record at m_flightIndex, and on
 * the marker at m_markerIndex where one is selected. Edits set m_bNeedsSave, which
 * CheckSaveIfChanges reads to ask whether to save. PrepareZedGraphContextMenuItems must create the
 * zoom items before MyContextMenuBuilder inserts them into the graph's menu.
 * CheckNewAdvertismentAvialability fetches an XML description of remote content, mirrors its files
 * into a local "Ad" folder with a version file, and keeps the m_*Ad fields for the browser started
 * at its end.
 */
using System;
using System.Windows.Forms;
using NetGeographicLib;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BelleRio.Generators;
using BelleRio.Helpers;
using BelleRio.Localization;
using BelleRio.Wizzard;
using BelleRio.ZIPHelper;
using BelleRio.DeviceVersion;
using System.Xml;
using System.Drawing;
using System.Net;
using ZedGraph;

namespace BelleRio
{
	public partial class mainForm : Form
	{
        // get device type
        public BelleRio.DeviceVersion.DEVICE DeviceType { get; set; }

        
        /// <summary>
        /// Exports the selected flight as an HTML page: snapshots the graph, asks for a target
        /// file, copies the record's name, extremes, pilot, airport and note into an HTMLGenerator,
        /// and runs it. Nothing happens when there are no records or the dialog is cancelled.
        /// </summary>
        private void GenerateHTML()
        {
            // A null list means nothing has been loaded yet; an empty list is handled by the else
            // branch below.
            if (this.m_currentRecords == null)
                return;

            GarroVio.FlightRecord record = null;
            if (this.m_currentRecords.Count != 0)
            {
                // m_flightIndex must be a valid index here. The cast assumes a FlightRecord, and
                // it sits outside the try below, so a failure here is not caught by its handlers.
                record = (GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex];
            }
            else
                return;

            // The bitmap is taken before the dialog opens, so the export shows the graph exactly
            // as it is drawn at this moment.
            Bitmap graphBitmap = zedGraphControlGraph.GraphPane.GetImage ();

            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.FileName = record.Name;
            saveDlg.Filter = "Html page (*.html)|*.html";
            saveDlg.FilterIndex = 1;
            saveDlg.RestoreDirectory = true;

            // Both conditions are needed: the user confirmed a file, and m_isOpenedFile says data
            // came from a file. Otherwise the dialog simply closes without output.
            if (saveDlg.ShowDialog() == DialogResult.OK && m_isOpenedFile == true)
            {
                try
                {
                    HTMLGenerator htmlGenerator = new HTMLGenerator(this.m_localizator);
                    htmlGenerator.GraphBitmap = graphBitmap;
                    htmlGenerator.GraphDescription = record.Name;

                    // The generator's output folder is the folder of the chosen HTML file, so any
                    // extra files it writes go next to the page.
                    string destPath = System.IO.Path.GetDirectoryName(saveDlg.FileName);
                    htmlGenerator.GraphImageName = "graph.png";
                    
                    // set max and min altitude and vario
                    htmlGenerator.MaxAltitude = record.GetAltitudeAt(record.MaxAltIndex);
                    htmlGenerator.MinAltitude = record.GetAltitudeAt(record.MinAltIndex);
                    // Vario extremes are read from the record's diff series at its stored max and
                    // min indices, in the same way as the altitude extremes above.
                    htmlGenerator.MaxVario = record.GetDiffAt(record.MaxDiffIndex);
                    htmlGenerator.MinVario = record.GetDiffAt(record.MinDiffIndex);

                    htmlGenerator.OutputPath = destPath;
                    htmlGenerator.PilotName = record.PilotName;
                    htmlGenerator.AirportName = record.AirportName;
                    htmlGenerator.HTMLFileName = saveDlg.FileName;
                    htmlGenerator.FlightDescription = record.Note;
                    // Generate is called only after every property is set, because it reads them
                    // all to build the page.
                    htmlGenerator.Generate();
                }
                catch (UnauthorizedAccessException)
                {
                    // Builds the message from localized fragments around the quoted target path,
                    // so the user sees which file was refused.
                    MessageBox.Show (m_localizator.GetLocalizedText ("Access to the path", true) + " \""+saveDlg.FileName+"\" " + 
                        m_localizator.GetLocalizedText ("is denied.", true) + "\n" +  
                        m_localizator.GetLocalizedText ("Please chose another file or directory.", true), 
                        m_localizator.GetLocalizedText ("Access denied error!", true), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    // Any other failure shows a generic localized message followed by the
                    // exception text.
                    MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText ("Exception message", true) + " :\n" + ex.Message, 
                        m_localizator.GetLocalizedText ("Unexpected error!", true), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Loads the configured background image as a tiling texture for the whole graph pane.
        /// </summary>
        private void FillImage ()
        {
            TextureBrush texture = new TextureBrush (System.Drawing.Image.FromFile (ConfigFile.SettingsContainer.backgroundImageFile));
            this.zedGraphControlGraph.GraphPane.Fill = new ZedGraph.Fill (texture);
            // Hiding the chart's own fill lets the pane texture show through behind the plotted
            // area. Refresh then redraws with the new fill.
            this.zedGraphControlGraph.GraphPane.Chart.Fill.IsVisible = false;
            this.zedGraphControlGraph.Refresh ();
        }

        /// <summary>
        /// Deletes either the selected marker or the selected record, depending on m_markerIndex,
        /// after a Yes/No confirmation. When neither a flight nor a marker is selected, it does
        /// nothing.
        /// </summary>
        private void RemoveFlight()
        {
            // A marker is selected inside a flight, so only that marker is erased and the record
            // itself stays.
            if (m_markerIndex != -1 && m_flightIndex != -1)
            {
                DialogResult dlgRes;
                // The current device type decides how the stored record is cast, because GPS and
                // altimeter records are different types with the same marker methods.
                if (this.m_deviceType == DEVICE.ALTIS_GPS)
                {
                    GPS_Record tempRec = (GPS_Record)this.m_currentRecords[m_flightIndex];
                    dlgRes = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + tempRec.GetMarkerName(m_markerIndex) + "?",
                            m_localizator.GetLocalizedText("Erase Marker?", true), 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question);

                    if (dlgRes == DialogResult.Yes)
                    {
                        tempRec.RemoveMarkerAt(m_markerIndex);
                    }
                }
                else
                {
                    GarroVio.FlightRecord tempRec = (GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex];

                    dlgRes = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + tempRec.GetMarkerName(m_markerIndex) + "?",
                            m_localizator.GetLocalizedText("Erase Marker?", true), 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question);

                    if (dlgRes == DialogResult.Yes)
                    {
                        tempRec.RemoveMarkerAt(m_markerIndex);
                    }
                }

                // The shared follow-up runs only on Yes. It clears the marker selection, rebuilds
                // the tree from the changed list and redraws, because the old marker index no
                // longer points at anything.
                if (dlgRes == DialogResult.Yes)
                {
                    m_markerIndex = -1;
                    TreeViewHelper.FillTreeView(this.m_currentRecords, this.obtenexTreeViewFT_Flights, m_deviceType == DEVICE.ALTIS_GPS);
                    m_bNeedsSave = true;

                    UpdateForm();
                    UpdateGraph();
                }
            }
            else if (m_markerIndex == -1 && m_flightIndex != -1)
            {
                // With no marker selected, the whole record at m_flightIndex becomes the deletion
                // target.
                DialogResult dlgRes;

                if (this.m_deviceType == DEVICE.ALTIS_GPS)
                {
                    GPS_Record tempRec = (GPS_Record)this.m_currentRecords[m_flightIndex];
                    dlgRes = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + tempRec.Name + "?",
                            m_localizator.GetLocalizedText("Erase Record?", true), 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question);
                }
                else
                {
                    GarroVio.FlightRecord tempRec = (GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex];

                    dlgRes = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + tempRec.Name + "?",
                            m_localizator.GetLocalizedText("Erase Record?", true), 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question);
                }

                if (dlgRes == DialogResult.Yes)
                {
                    this.m_currentRecords.RemoveAt(m_flightIndex);

                    // Keeps the selection inside the list after removal. With 3 records and index
                    // 2 removed, Count is 2, so the index becomes 1. Removing the only record
                    // leaves Count 0, so the index becomes -1 and the branches above will not run
                    // again.
                    if (m_flightIndex >= this.m_currentRecords.Count)
                    {
                        m_flightIndex = this.m_currentRecords.Count - 1;
                    }
                    m_markerIndex = -1;
                    // The tree is refilled because its node order mirrors m_currentRecords, and
                    // the removed entry shifts every later index.
                    TreeViewHelper.FillTreeView(this.m_currentRecords, this.obtenexTreeViewFT_Flights, m_deviceType == DEVICE.ALTIS_GPS);
                    UpdateGraph();

                    m_bNeedsSave = true;
                }
            }
        }
        
        /// <summary>
        /// Opens the matching settings wizard, read-only style with the third argument true, for
        /// the selected record's stored DeviceSettings.
        /// </summary>
        private void ShowDeviceInfo()
        {
            if (m_flightIndex != -1)
            {
                try
                {
                    // For V4 data, the record's own DeviceType decides between the micro, nano and
                    // standard altimeter wizards, so a V4 file can hold records from several
                    // devices.
                    if (this.m_deviceType == DEVICE.ALTIS_V4)
                    {
                        if (((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceType == DEVICE.ALTIS_MICRO)
                        {
                            WizardMicroAltForm microAlt = new WizardMicroAltForm(ref m_localizator, ((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceSettings, true);
                            microAlt.StartPosition = FormStartPosition.CenterParent;
                            microAlt.ShowDialog();
                        }
                        else if (((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceType == DEVICE.ALTIS_NANO)
                        {
                            WizardNanoAltForm microAlt = new WizardNanoAltForm(ref m_localizator, ((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceSettings, true);
                            microAlt.StartPosition = FormStartPosition.CenterParent;
                            microAlt.ShowDialog();
                        }
                        else
                        {
                            WizardAltForm altimetru = new WizardAltForm(ref m_localizator, 
                                ((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceSettings, true);
                            altimetru.StartPosition = FormStartPosition.CenterParent;
                            altimetru.ShowDialog();
                        }
                    }
                    else if (this.m_deviceType == DEVICE.ALTIS_MICRO)
                    {
                        WizardMicroAltForm microAlt = new WizardMicroAltForm(ref m_localizator, ((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceSettings, true);
                        microAlt.StartPosition = FormStartPosition.CenterParent;
                        microAlt.ShowDialog();
                    }
                    else if (this.m_deviceType == DEVICE.ALTIS_NANO)
                    {
                        WizardNanoAltForm microAlt = new WizardNanoAltForm(ref m_localizator, ((GarroVio.FlightRecord)this.m_currentRecords[m_flightIndex]).DeviceSettings, true);
                        microAlt.StartPosition = FormStartPosition.CenterParent;
                        microAlt.ShowDialog();
                    }
                    else if (this.m_deviceType == DEVICE.ALTIS_GPS)
                    {
                        // GPS records keep their settings in GPS_Record, hence the different cast
                        // from the altimeter branches.
                        WizzardGpsForm gpsForm = new WizzardGpsForm(ref m_localizator, ((GPS_Record)this.m_currentRecords[m_flightIndex]).DeviceSettings, true);
                        gpsForm.StartPosition = FormStartPosition.CenterParent;
                        gpsForm.ShowDialog();
                    }
                }
                catch (System.Exception)
                {
                    // Any exception from building or showing a wizard, for example from incomplete
                    // stored settings, ends in this single localized message.
                    MessageBox.Show(m_localizator.GetLocalizedText("Settings info not complete!", true), m_localizator.GetLocalizedText("Error!", true));
                }
            }
        }

        /// <summary>
        /// Imports one CSV log chosen by the user and replaces all current records with it. The
        /// header row maps column names to field indices, each later row becomes a sample, and the
        /// samples become one GPS_Record or FlightRecord depending on the time format.
        /// </summary>
        private void ImportFile()
        {
            string fileShotName = String.Empty;
            ArrayList sampleRecordList = new ArrayList();
            // Running estimate of the sampling interval in seconds, passed to the record
            // constructors.
            double meanTime = 0.0;
            // Becomes true once any data row carries a clock-style time, and then stays true for
            // the rest of the file.
            bool isGps = false;

            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Multiselect = false;
            openFileDlg.Filter = m_fileFilterFLT;
            DialogResult dlgRes = openFileDlg.ShowDialog();

            if (dlgRes == DialogResult.OK)
            {
                string fileName;
                fileName = openFileDlg.SafeFileName;
                // Keeps the text before the first dot, so "flight.01.csv" gives "flight". It later
                // names the .afr file shown as open.
                fileShotName = fileName.Split(new char[1] { '.' })[0];

                string s;
                object record = null;
                StreamReader sr = new StreamReader(openFileDlg.FileName);

                // Only .csv files are parsed. Any other extension leaves record null, so the list
                // ends up empty.
                if (Path.GetExtension(fileName) == ".csv")
                {
                    s = sr.ReadLine();
                    if (s == null)
                    {
                        sr.Close();
                        return;
                    }
                    
                    // The header is lowercased so column matching ignores case.
                    s = s.ToLower();

                    // Indices start at 0, so a column missing from the header is read from the
                    // first column instead.
                    int altitudeFieldIdx = 0;
                    int diffFieldIdx = 0;
                    int absAltitudeFieldIdx = 0;
                    int temperatureFieldIdx = 0;
                    int rcFieldIdx = 0;
                    int timeFieldIdx = 0;
                    int latitudeFieldIdx = 0;
                    int longitudeFieldIdx = 0;
                    int speedFieldIdx = 0;
                    int voltageFieldIdx = 0;
                    // Unit defaults used when the header names no unit.
                    string altitudeDimentionFieldIdx = "m";
                    string speedDimentionFieldIdx = "km/h";

                    string[] splittedString = s.Split(new char[1] { ',' });
                    // Fewer than five header fields is treated as a broken file and aborts the
                    // import before any data is read.
                    if (splittedString.Length >= 5)
                    {
                        for (int x = 0; x < splittedString.Length; x++)
                        {
                            // This test stands alone, so a relative-altitude header can still
                            // match a later test in the chain below.
                            if (splittedString[x].Contains("rel. altitude"))
                            {
                                altitudeFieldIdx = x;
                                if (splittedString[x].Contains("m"))
                                {
                                    altitudeDimentionFieldIdx = "m";
                                }
                                else if (splittedString[x].Contains("ft"))
                                {
                                    altitudeDimentionFieldIdx = "ft";
                                }
                                else if (splittedString[x].Contains("yd"))
                                {
                                    altitudeDimentionFieldIdx = "yd";
                                }
                            }

                            // From here on the tests form a chain, and the first match wins. A
                            // header containing both "abs. altitude" and "speed", for example, is
                            // only recorded as absolute altitude.
                            if (splittedString[x].Contains("abs. altitude"))
                            {
                                absAltitudeFieldIdx = x;
                                if (splittedString[x].Contains("m"))
                                {
                                    altitudeDimentionFieldIdx = "m";
                                }
                                else if (splittedString[x].Contains("ft"))
                                {
                                    altitudeDimentionFieldIdx = "ft";
                                }
                                else if (splittedString[x].Contains("yd"))
                                {
                                    altitudeDimentionFieldIdx = "yd";
                                }
                            }
                            else if (splittedString[x].Contains("vario"))
                            {
                                diffFieldIdx = x;

                                // The vario column's unit also sets the altitude unit, and the
                                // last matching column decides the final value.
                                if (splittedString[x].Contains("m/s"))
                                {
                                    altitudeDimentionFieldIdx = "m";
                                }
                                else if (splittedString[x].Contains("ft/s"))
                                {
                                    altitudeDimentionFieldIdx = "ft";
                                }
                                else if (splittedString[x].Contains("yd/s"))
                                {
                                    altitudeDimentionFieldIdx = "yd";
                                }
                            }
                            else if (splittedString[x].Contains("temperature"))
                            {
                                temperatureFieldIdx = x;
                            }
                            else if (splittedString[x].Contains("rc input") || splittedString[x].Contains("throttle in"))
                            {
                                // Two header spellings are accepted for the throttle column.
                                rcFieldIdx = x;
                            }
                            else if (splittedString[x].Contains("time"))
                            {
                                timeFieldIdx = x;
                            }
                            else if (splittedString[x].Contains("latitude"))
                            {
                                latitudeFieldIdx = x;
                            }
                            else if (splittedString[x].Contains("longitude"))
                            {
                                longitudeFieldIdx = x;
                            }
                            else if (splittedString[x].Contains("speed"))
                            {
                                speedFieldIdx = x;
                                if (splittedString[x].Contains("km/h"))
                                {
                                    speedDimentionFieldIdx = "km/h";
                                }
                                else if (splittedString[x].Contains("mph"))
                                {
                                    speedDimentionFieldIdx = "mph";
                                }
                            }
                            else if (splittedString[x].Contains("voltage"))
                            {
                                voltageFieldIdx = x;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Not enough rows in CSV file.", true),
                                    m_localizator.GetLocalizedText("CSV file import error!", true),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                        sr.Close();
                        return;
                    }

                    // Each remaining line is one sample. Fresh sample objects are created per row
                    // because the list stores references.
                    while (!sr.EndOfStream)
                    {
                        GarroVio.Sample sample = new GarroVio.Sample();
                        GPS_Sample gpsSample = new GPS_Sample();
                        
                        s = sr.ReadLine();

                        s = s.ToLower();
                        splittedString = s.Split(new char[1] { ',' });

                        // A colon in the time column means a date-time stamp, which marks the log
                        // as GPS. The length check avoids indexing past a short row.
                        if (splittedString.Length > timeFieldIdx && splittedString[timeFieldIdx].Contains(":")) // along with the date
                        {
                            isGps = true;
                        }

                        // Rows with fewer than five fields are skipped silently rather than
                        // failing the import.
                        if (splittedString.Length >= 5)
                        {
                            if (isGps)
                            {
                                try
                                {
                                    // Trailing dots are trimmed before DateTime.Parse.
                                    gpsSample.time = DateTime.Parse(splittedString[timeFieldIdx].TrimEnd(new char[] { '.' }));
                                    if (sampleRecordList.Count != 0)
                                    {
                                        // Averages the new gap with the previous estimate, taking
                                        // the gap as the seconds between this time and the last
                                        // stored sample. With gaps of 1 s, 1 s and 2 s the
                                        // estimate goes 0.5, 0.75, then 1.375.
                                        meanTime = (meanTime + (gpsSample.time - ((GPS_Sample)sampleRecordList[sampleRecordList.Count - 1]).time).TotalSeconds) / 2.0;
                                    }

                                    // Invariant culture makes "." the decimal separator whatever
                                    // the system locale. Any parse failure jumps to the catch,
                                    // which aborts the whole import.
                                    gpsSample.height = Double.Parse(splittedString[altitudeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSample.absAltitude = Double.Parse(splittedString[absAltitudeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSample.vario = Double.Parse(splittedString[diffFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSample.throttleIn = int.Parse(splittedString[rcFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSample.latitude = double.Parse(splittedString[latitudeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSample.longitude = double.Parse(splittedString[longitudeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSample.speed = double.Parse(splittedString[speedFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    sampleRecordList.Add(gpsSample);
                                }
                                catch
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("Bad number format in data.", true),
                                    m_localizator.GetLocalizedText("CSV file import error!", true),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                    sr.Close();
                                    return;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Altimeter logs store time as a plain number rather than a
                                    // date-time.
                                    sample.time = Double.Parse(splittedString[timeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                                    if (sampleRecordList.Count != 0)
                                    {
                                        // Same halving average as the GPS branch, computed
                                        // directly on the numeric times.
                                        meanTime = (meanTime + sample.time - ((GarroVio.Sample)sampleRecordList[sampleRecordList.Count - 1]).time) / 2.0;
                                    }

                                    sample.altitude = Double.Parse(splittedString[altitudeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    sample.absAltitude = Double.Parse(splittedString[absAltitudeFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    sample.diff = Double.Parse(splittedString[diffFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    sample.temperature = Double.Parse(splittedString[temperatureFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    // Throttle is parsed as ushort here but as int for GPS
                                    // samples, so negative values fail only in this branch.
                                    sample.throttleIn = ushort.Parse(splittedString[rcFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    sample.voltage = Double.Parse(splittedString[voltageFieldIdx], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    sampleRecordList.Add(sample);

                                }
                                catch
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("Bad number format in data.", true),
                                    m_localizator.GetLocalizedText("CSV file import error!", true),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                    sr.Close();
                                    return;
                                }
                            }
                        }
                    }
                    
                    // Rounds to one decimal, so the 0.75 estimate above becomes 0.8.
                    meanTime = Math.Round(meanTime, 1);
                    // Both the public DeviceType and the private m_deviceType are set, since other
                    // methods branch on m_deviceType.
                    if (isGps)
                    {
                        this.DeviceType = DEVICE.ALTIS_GPS;
                        this.m_deviceType = DEVICE.ALTIS_GPS;
                        record = new GPS_Record(sampleRecordList, meanTime, altitudeDimentionFieldIdx, speedDimentionFieldIdx, ConfigFile.SettingsContainer.varioFilterValue);
                    }
                    else
                    {
                        this.DeviceType = DEVICE.ALTIS_V4;
                        this.m_deviceType = DEVICE.ALTIS_V4;
                        record = new GarroVio.FlightRecord(sampleRecordList, meanTime, altitudeDimentionFieldIdx);
                    }
                }

                sr.Close();
                                                
                // The previous records are discarded, so an import always replaces the current
                // data.
                if (this.m_currentRecords == null)
                {
                    this.m_currentRecords = new ArrayList();
                }
                else
                {
                    this.m_currentRecords.Clear();
                }

                if (record != null)
                {
                    this.m_currentRecords.Add(record);
                }

                // The final flag tells the tree filler whether the records are GPS records.
                TreeViewHelper.FillTreeView(this.m_currentRecords, this.obtenexTreeViewFT_Flights, isGps);

                this.m_isOpenedFile = true;
                // The open-file name takes the .afr extension, which CheckSaveIfChanges compares
                // against "new_record.afr" when choosing between Save and Save As.
                this.m_actualOpenedFile = fileShotName + ".afr";

                this.mainTabControlMain.SelectedTab = this.mainTabPageGraph;

                // The first record is selected only when one exists. With an empty list,
                // m_flightIndex keeps its previous value.
                if (this.m_currentRecords.Count > 0)
                {
                    this.obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                }

                this.UpdateForm();
                this.UpdateGraph();

                // Restores the normal cursor after loading.
                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Creates the zoom-in and zoom-out items once, so MyContextMenuBuilder can insert the same
        /// objects into each context menu. This must run before that builder.
        /// </summary>
        private void PrepareZedGraphContextMenuItems ()
        {
            this.m_toolStripMenuItemZoomInZedGraphContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemZoomInZedGraphContextMenu.Name = "toolStripMenuItemZoomIn";
            this.m_toolStripMenuItemZoomInZedGraphContextMenu.CheckOnClick = true;
            // CheckOnClick makes each item a toggle, and the handlers react to the checked state
            // rather than to clicks.
            this.m_toolStripMenuItemZoomInZedGraphContextMenu.CheckStateChanged += new System.EventHandler(this.zoomInToolStripMenuItem_CheckStateChanged);
			

            this.m_toolStripMenuItemZoomOutZedGraphContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemZoomOutZedGraphContextMenu.Name = "toolStripMenuItemZoomOut";
            this.m_toolStripMenuItemZoomOutZedGraphContextMenu.CheckOnClick = true;
            this.m_toolStripMenuItemZoomOutZedGraphContextMenu.CheckStateChanged += new System.EventHandler(this.zoomOutToolStripMenuItem_CheckStateChanged);
        }

        /// <summary>
        /// Adjusts the graph's context menu: hides two standard entries, adds a separator and the
        /// two zoom toggles, then localizes all item texts.
        /// </summary>
        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt,
            ZedGraphControl.ContextMenuObjectState objState)
        {
            // The loop treats every menu item as a ToolStripMenuItem, so it must run before the
            // separator below is added.
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if (item.Name == ("set_default"))
                {
                    item.Visible = false;
                }
                else if (item.Name == ("unzoom"))
                {
                    item.Visible = false;
                }
            }

            ToolStripSeparator separator = new ToolStripSeparator();

            // Positions are counted from the end. With 10 items, the separator goes at index 7.
            // Zoom-in then goes at 10 and zoom-out at 11, so both land just before the original
            // last item.
            menuStrip.Items.Insert(menuStrip.Items.Count - 3, separator);
            menuStrip.Items.Insert(menuStrip.Items.Count - 1, this.m_toolStripMenuItemZoomInZedGraphContextMenu);
            menuStrip.Items.Insert(menuStrip.Items.Count - 1, this.m_toolStripMenuItemZoomOutZedGraphContextMenu);

            // Localization runs last so the inserted items are translated too.
            this.m_localizator.UpdateTextInMenu(menuStrip.Items, true);
        }

        /// <summary>
        /// Alternative menu builder: localizes every item by its Name, drops five standard entries,
        /// and rebuilds the menu from the remaining items in their original order.
        /// </summary>
        private void zedGraphControlGraph_ContextMenuBuilder (ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            List<ToolStripMenuItem> listItems = new List<ToolStripMenuItem>();
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                // Item text is looked up by the control's internal item name, not by its current
                // text.
                item.Text = this.m_localizator.GetLocalizedText(item.Name, true);

                if (item.Name == ("undo_all") || item.Name == ("save_as") || item.Name == ("page_setup") || item.Name == ("print") || item.Name == ("set_default"))
                    continue;

                listItems.Add(item);
            }

            // The menu is cleared and refilled rather than edited in place, because removing items
            // while looping over them would break the foreach.
            menuStrip.Items.Clear();
            foreach (ToolStripMenuItem item in listItems)
            {
                menuStrip.Items.Add(item);
            }

        }

        private void ShowSaveAsForExportCSV(object sender, EventArgs e)
        {
            int x = 0;
            for (x = 0; x < 100; x++)
            {
                this.Text = x.ToString();
            }
        }

        /// <summary>
        /// Returns false only when the user cancels, so the caller can stop a close or open. It
        /// returns true with no prompt when nothing changed.
        /// </summary>
        public bool CheckSaveIfChanges()
        {
            bool result = true;
            if (m_bNeedsSave)
            {
                switch (MessageBox.Show(m_localizator.GetLocalizedText("Do you wish to save the current data?", true), m_localizator.GetLocalizedText("File not saved!", true), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // A record never saved to a file, named "new_record.afr", needs Save As to
                        // get a real path. Otherwise it is saved over the current file.
                        if (m_actualOpenedFile == "new_record.afr")
                        {
                            SaveFileAs();
                        }
                        else
                        {
                            SaveFile();
                        }
                        result = true;
                        break;
                    // Choosing No discards the pending changes by clearing the flag, so the user
                    // is not asked again.
                    case DialogResult.No:
                        this.m_bNeedsSave = false;
                        result = true;
                        break;
                    case DialogResult.Cancel:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps a local "Ad" folder in step with a remote XML description of display content. On a
        /// successful download it re-fetches the listed files and rewrites the version file. When
        /// the download fails it falls back to the cached version file. The m_*Ad fields are
        /// filled, and the browser is started at the end, only if no check returns early.
        /// </summary>
        private void CheckNewAdvertismentAvialability()
        {
            string adDirPath = Path.Combine(m_comAppPath, "Ad");
            string xmlPath = "http://news.vendor.example/advertisment.xml";

            WebClient client = new WebClient();
            string xmlString = string.Empty;
            // Despite its name, this flag is true only when the download succeeded, and it selects
            // the online branch below.
            bool exceptionOccurse = false;
            try
            {
                xmlString = System.Text.Encoding.Default.GetString(client.DownloadData(xmlPath));
                exceptionOccurse = true;
            }
            catch (System.Exception)
            {
                exceptionOccurse = false;
            }

            if (exceptionOccurse)
            {
                // download a new version
                    try
                    {
                        XmlTextReader xmlReader = new XmlTextReader(new StringReader(xmlString));
                        // DTD handling is ignored and no resolver is set, so the reader fetches no
                        // external resources while parsing.
                        xmlReader.DtdProcessing = DtdProcessing.Ignore;
                        xmlReader.XmlResolver = null;
                        int newVersion = 0;
                        string indexPath = string.Empty;
                        ArrayList pathList = new ArrayList();
                        int width = 0;
                        int height = 0;
                        // Defaults apply when an element is missing or does not parse: version,
                        // width and height 0, active true, and no expiry.
                        bool active = true;
                        bool expireChecked = false;
                        DateTime expireDate = new DateTime();

                        // Only element nodes are examined. Each known name reads its text content,
                        // and a repeated "path" element adds one more file URL.
                        while (xmlReader.Read())
                        {
                            switch (xmlReader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    switch (xmlReader.Name)
                                    {
                                        case "version":
                                            Int32.TryParse(xmlReader.ReadElementContentAsString(), out newVersion);
                                            break;
                                        case "index":
                                            indexPath = xmlReader.ReadElementContentAsString();
                                            break;
                                        case "path":
                                            pathList.Add(xmlReader.ReadElementContentAsString());
                                            break;
                                        case "width":
                                            Int32.TryParse(xmlReader.ReadElementContentAsString(), out width);
                                            break;
                                        case "height":
                                            Int32.TryParse(xmlReader.ReadElementContentAsString(), out height);
                                            break;
                                        case "active":
                                            // An unparsable "active" value counts as true rather
                                            // than disabling the content.
                                            if (!bool.TryParse(xmlReader.ReadElementContentAsString(), out active))
                                                active = true;
                                            break;
                                        case "expire":
                                            string strExpire = xmlReader.ReadElementContentAsString();
                                            if (strExpire != string.Empty)
                                            {
                                                // The expiry is used only when the element is
                                                // non-empty and parses as a date.
                                                if (DateTime.TryParse(strExpire, out expireDate))
                                                    expireChecked = true;
                                            }
                                            break;
                                    }
                                    break;
                            }
                        }

                        // isNew stays true on every path, so every listed file is downloaded on
                        // each successful fetch.
                        bool isNew = true;

                        if (Directory.Exists(adDirPath))
                        {
                            string[] vFiles = Directory.GetFiles(adDirPath, "*.version");
                            // Any count other than exactly one version file, or a version name
                            // differing from the remote one, clears the folder first. A failed
                            // delete stops the whole method with an error message.
                            if (vFiles.Length < 1 || vFiles.Length > 1) // nu exista version.Ad
                            {
                                if (!deleteDirectory(adDirPath))
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to delete Talroro news!", true), m_localizator.GetLocalizedText("Error!", true));
                                    return;
                                }
                                else
                                {
                                    isNew = true; // download anyway
                                }
                            }
                            else if (Path.GetFileNameWithoutExtension(vFiles[0]) != newVersion.ToString()) // exista version.Ad dar este vechi
                            {
                                // The version file is named after the version number, for example
                                // "7.version", so its file name alone shows which version is
                                // cached.
                                if (!deleteDirectory(adDirPath))
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to delete Talroro news!", true), m_localizator.GetLocalizedText("Error!", true));
                                    return;
                                }
                                else
                                {
                                    isNew = true; // download anyway
                                }
                            }
                        }

                        // download
                        if (isNew)
                        {
                            // Recreates the folder after any deletion above. The call also
                            // succeeds when the folder already exists.
                            Directory.CreateDirectory(adDirPath);
                        }

                        string fileName = string.Empty;
                        string newPath = string.Empty;
                        string pathToWrite = string.Empty;
                        for (int i = 0; i < pathList.Count; i++)
                        {
                            Uri uri = new Uri((string)pathList[i]);

                            string[] urlParts = ((string)pathList[i]).Split('/');
                            // The local name is the last URL segment, so "…/img/banner.png" is
                            // saved as "banner.png" in the Ad folder.
                            fileName = Path.GetFileName(urlParts[urlParts.Length - 1]);
                            newPath = Path.Combine(adDirPath, fileName);

                            // Collects one "path=" line per file for the version file, recording
                            // the local path instead of the URL.
                            pathToWrite += "path=" + newPath + "\n";

                            if (isNew || !File.Exists(newPath))
                            {
                                client.DownloadFile(uri, newPath);
                            }
                        }

                        // The version file holds key=value lines that the offline branch below
                        // parses back.
                        fileName = newVersion.ToString() + ".version";
                        newPath = Path.Combine(adDirPath, fileName);
                        StreamWriter sw = new StreamWriter(newPath, false);
                        sw.WriteLine("version=" + newVersion.ToString());

                        // The index entry is stored as a local path in the Ad folder, built from
                        // the last segment of the remote index URL.
                        string[] indexParts = indexPath.Split('/');
                        fileName = Path.GetFileName(indexParts[indexParts.Length - 1]);
                        newPath = Path.Combine(adDirPath, fileName);
                        sw.WriteLine("index=" + newPath);
                        sw.Write(pathToWrite);

                        sw.WriteLine("width=" + width.ToString());
                        sw.WriteLine("height=" + height.ToString());
                        sw.WriteLine("active=" + active.ToString());
                        
                        // The expiry is written as yyyy-MM-dd only when a valid date was read, so
                        // the offline parser finds no expire key otherwise.
                        if(expireChecked)
                            sw.WriteLine("expire=" + expireDate.ToString ("yyyy-MM-dd"));

                        sw.Close();

                        // Content is not shown when version, width or height is 0, when it is
                        // inactive, or when its expiry is now or past. The files stay cached
                        // anyway.
                        if (newVersion == 0 || width == 0 || height == 0)
                            return;

                        if (!active)
                            return;

                        if (expireChecked && expireDate.CompareTo(DateTime.Now) <= 0)
                            return;

                        // A version equal to the one stored in settings is not shown again.
                        if (ConfigFile.SettingsContainer.ad_version == newVersion)
                            return;

                        // These fields are set only after every check passes, and the browser
                        // started at the end of the method uses them.
                        m_indexAd = indexPath;
                        m_widthAd = width;
                        m_heigthAd = height;
                        m_versionAd = newVersion;
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, m_localizator.GetLocalizedText("Error!", true));
                        return;
                    }
            }
            else
            {
                // Offline path: without a cached folder, or without a version file, there is
                // nothing to show. Several version files are reported as an error.
                if (!Directory.Exists(adDirPath))
                    return;

                string[] vFiles = Directory.GetFiles(adDirPath, "*.version");
                if (vFiles.Length < 1)
                {
                    return;
                }
                else if (vFiles.Length > 1)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to show Talroro news!", true), m_localizator.GetLocalizedText("Error!", true));
                    return;
                }

                // Reads back the key=value lines written by the online branch. Each line is split
                // on "=", so a value containing "=" keeps only the text before its second "=".
                StreamReader sr = new StreamReader(vFiles[0]);
                int currentVersion = 0;
                string indexPath = string.Empty;
                ArrayList pathList = new ArrayList();
                int width = 0;
                int height = 0;
                bool active = true;
                bool expireCheck = false;
                DateTime expire = new DateTime();
                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine();
                    string[] ss = s.Split('=');
                    switch (ss[0])
                    {
                        case "version":
                            Int32.TryParse(ss[1], out currentVersion);
                            break;
                        case "index":
                            indexPath = ss[1];
                            break;
                        case "path":
                            pathList.Add(ss[1]);
                            break;
                        case "width":
                            Int32.TryParse(ss[1], out width);
                            break;
                        case "height":
                            Int32.TryParse(ss[1], out height);
                            break;
                        case "active":
                            if (!bool.TryParse(ss[1], out active))
                                active = true;
                            break;
                        case "expire":
                            if (DateTime.TryParse(ss[1], out expire))
                                expireCheck = true;
                            break;
                    }
                }
                sr.Close();

                // Applies the same active and expiry rules as the online branch, using the cached
                // values.
                if (!active)
                    return;

                // verificari suplimentare
                if (expireCheck && expire.CompareTo(DateTime.Now) <= 0)
                    return;

                // If any cached file listed in the version file is gone, the whole folder is
                // deleted and nothing is shown, so the next successful download rebuilds it.
                foreach (var path in pathList)
                {
                    if (!File.Exists((string)path))
                    {
                        deleteDirectory(adDirPath);
                        return;
                    }
                }

                // As online, a version matching the one in settings is skipped.
                if (ConfigFile.SettingsContainer.ad_version == currentVersion)
                    return;

                m_indexAd = indexPath;
                m_widthAd = width;
                m_heigthAd = height;
                m_versionAd = currentVersion;
            }

            // Reached only when neither branch returned early.
            startBrowserFromAnotherThread();
        }

        /// <summary>
        /// Deletes the folder's files, then its direct subfolders, then the folder itself, and
        /// returns false instead of throwing on any failure.
        /// </summary>
        private bool deleteDirectory(string path)
        {
            try
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    File.Delete(file);
                }

                foreach (string subdir in Directory.GetDirectories(path))
                {
                    // This delete is not recursive, so a subfolder that still has content throws,
                    // and the method returns false.
                    Directory.Delete(subdir);
                }

                Directory.Delete(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
