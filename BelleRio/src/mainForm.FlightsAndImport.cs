/*
 * Handles the main form's work on the loaded flight records: exporting the selected flight to an
 * HTML page, drawing the background image on the graph, deleting a marker or a whole record after
 * confirmation, showing the stored device settings in a wizard, importing a CSV log, adjusting the
 * ZedGraph context menu, asking to save before closing, and fetching and caching an advertisement
 * description. These methods share the form fields m_currentRecords, m_flightIndex and
 * m_markerIndex, where -1 means nothing is selected. They also share m_deviceType, m_bNeedsSave
 * and m_isOpenedFile. Every method that changes the records follows the same order: rebuild the
 * tree view with TreeViewHelper.FillTreeView, then call UpdateForm, then UpdateGraph. The
 * advertisement check stops at the first failed condition, so startBrowserFromAnotherThread runs
 * only after all its checks pass.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using ZedGraph;
using System.Xml;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

using GarroVio;
using BelleRio.Helpers;
using BelleRio.Localization;
using BelleRio.Wizzard;

namespace BelleRio
{
    /// <summary>
    /// Main form - all things done here
    /// </summary>
    public partial class mainForm : Form
    {
        #region Html generation
        /// <summary>
        /// Exports the selected flight, taken from m_currentRecords at m_flightIndex and cast to
        /// FlightRecord, as an HTML page. It returns at once when the list is null or empty, and it
        /// writes only when the user confirms the dialog and m_isOpenedFile is true.
        /// </summary>
        void GenerateHTML()
        {
            //no record - nothing to generate
            if (m_currentRecords == null)
                return;

            FlightRecord actualItem = null;

            if (m_currentRecords.Count != 0)
                actualItem = (FlightRecord)m_currentRecords[m_flightIndex];
            else
                return;

            // The graph pane is rendered to a bitmap before the dialog opens, so the exported
            // picture matches what is on screen at the moment of export.
            Bitmap graph = zedGraphControlGraph.GraphPane.GetImage();

            // The suggested file name is the record's name, and the filter offers only .html.
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = actualItem.Name;
            saveFileDialog.Filter = "Html page (*.html)|*.html";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // If no file is marked as opened, confirming the dialog does nothing and shows no
                // message.
                if (m_isOpenedFile == true)
                {
                    try
                    {
                        var hTMLGenerator = new HTMLGenerator(m_localizator) {
                            GraphBitmap=graph,
                            GraphDescription=actualItem.Name   
                        };

                        // The output folder is the directory of the chosen HTML file. The graph
                        // image name is the fixed value set on the next line.
                        string path = Path.GetDirectoryName(saveFileDialog.FileName);
                        hTMLGenerator.GraphImageName = "graph.png";
                        // The extremes are read through the indexes stored on the record:
                        // MaxAltIndex and MinAltIndex go through GetAltitudeAt, and MaxDiffIndex
                        // and MinDiffIndex go through GetDiffAt, which give the vario values.
                        hTMLGenerator.MaxAltitude = actualItem.GetAltitudeAt(actualItem.MaxAltIndex);
                        hTMLGenerator.MinAltitude = actualItem.GetAltitudeAt(actualItem.MinAltIndex);
                        hTMLGenerator.MaxVario = actualItem.GetDiffAt(actualItem.MaxDiffIndex);
                        hTMLGenerator.MinVario = actualItem.GetDiffAt(actualItem.MinDiffIndex);
                        hTMLGenerator.OutputPath = path;
                        hTMLGenerator.PilotName = actualItem.PilotName;
                        hTMLGenerator.AirportName = actualItem.AirportName;
                        hTMLGenerator.HTMLFileName = saveFileDialog.FileName;
                        hTMLGenerator.FlightDescription = actualItem.Note; ;

                        // All file writing happens inside Generate, so any exception it raises
                        // reaches the two handlers below and no half-finished state is left in the
                        // form.
                        hTMLGenerator.Generate();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // A denied write shows the rejected path between quotes and asks the user
                        // to pick another location. The export is not retried.
                        MessageBox.Show(m_localizator.GetLocalizedText("Access to the path", true) + " \"" + saveFileDialog.FileName + "\" " + m_localizator.GetLocalizedText("is denied.", true) + "\n" + m_localizator.GetLocalizedText("Please chose another file or directory.", true), m_localizator.GetLocalizedText("Access denied error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure shows the exception message under a localized
                        // explanation.
                        MessageBox.Show(m_localizator.GetLocalizedText("An unexpected exception has occurred. Please contac TalroRo support for more information", true) + "\n\n" + m_localizator.GetLocalizedText("Exception message", true) + " :\n" + ex.Message, m_localizator.GetLocalizedText("Unexpected error!", true), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Loads the image whose path is stored in the settings and tiles it across the whole graph
        /// pane with a TextureBrush. The chart area's own fill is hidden so the image shows through
        /// behind the curves. There is no catch here, so a missing or unreadable image file raises
        /// an exception in the caller.
        /// </summary>
        private void FillImage()
        {
            TextureBrush brush = new TextureBrush(Image.FromFile(ConfigFile.SettingsContainer.backgroundImageFile));

            zedGraphControlGraph.GraphPane.Fill = new Fill(brush);
            zedGraphControlGraph.GraphPane.Chart.Fill.IsVisible = false;
            zedGraphControlGraph.Refresh();
        }

        /// <summary>
        /// Has two modes. When both a marker and a flight are selected, it removes only that
        /// marker. When only a flight is selected (marker index -1), it removes the whole record.
        /// When no flight is selected, it does nothing. Each mode asks for confirmation first.
        /// </summary>
        private void RemoveFlight()
        {
            if(m_markerIndex!= -1 && m_flightIndex != -1)//marker selected - remove it
            {
                DialogResult dr;  
                // GPS devices keep GPS_Record entries and other devices keep FlightRecord entries,
                // so the cast depends on m_deviceType. Both types provide GetMarkerName and
                // RemoveMarkerAt.
                if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    GPS_Record gps_record = (GPS_Record)m_currentRecords[m_flightIndex];
                    dr = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + gps_record.GetMarkerName(m_markerIndex) + "?", m_localizator.GetLocalizedText("Erase Marker?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                        gps_record.RemoveMarkerAt(m_markerIndex);
                }
                else
                {
                    FlightRecord flightRecord = (FlightRecord)m_currentRecords[m_flightIndex];
                    dr = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + flightRecord.GetMarkerName(m_markerIndex) + "?", m_localizator.GetLocalizedText("Erase Marker?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                        flightRecord.RemoveMarkerAt(m_markerIndex);
                }
                
                // After a removal the stored marker index no longer points to a valid marker, so
                // it is reset to -1 before the tree and views are rebuilt from the changed record.
                if (dr == DialogResult.Yes)//remove marker
                {
                    m_markerIndex = -1;
                    TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS);

                    // Setting m_bNeedsSave makes CheckSaveIfChanges ask the user to save before
                    // the file is closed.
                    m_bNeedsSave = true;

                    UpdateForm();
                    UpdateGraph();
                }
            }
            else if (m_markerIndex == -1 && m_flightIndex != -1)
            {
                DialogResult dr;
                if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                {
                    GPS_Record gps_record = (GPS_Record)m_currentRecords[m_flightIndex];
                    dr = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + gps_record.Name + "?", m_localizator.GetLocalizedText("Erase Record?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    FlightRecord flightRecord = (FlightRecord)m_currentRecords[m_flightIndex];
                    dr = MessageBox.Show(m_localizator.GetLocalizedText("Do you want to erase", true) + " " + flightRecord.Name + "?", m_localizator.GetLocalizedText("Erase Record?", true), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                if (dr == DialogResult.Yes)//remove record
                {
                    // The selection is clamped after removal. For example, with 3 records and
                    // index 2 removed, the count becomes 2 and the index becomes 1. Removing the
                    // only record leaves count 0 and index -1, which is the "nothing selected"
                    // value the other methods check for.
                    m_currentRecords.RemoveAt(m_flightIndex);
                    if (m_flightIndex >= m_currentRecords.Count)
                        m_flightIndex = m_currentRecords.Count-1;       
                    m_markerIndex = -1;
                    // The tree is rebuilt from the shortened list so its node positions match the
                    // record indexes again.
                    TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS);

                    UpdateForm();
                    UpdateGraph();
                    m_bNeedsSave = true;
                }
            }
        }

        /// <summary>
        /// Opens the settings wizard that matches the selected record and passes it that record's
        /// DeviceSettings. Nothing happens when no flight is selected, and nothing is shown for
        /// device types not listed below.
        /// </summary>
        private void ShowDeviceInfo()
        {
            if (m_flightIndex != -1)
            {
                try
                {
                    // In ALTIS_V4 mode one list can hold records from several models, so the
                    // record's own DeviceType chooses between the micro, nano and general
                    // altimeter wizards.
                    if (m_deviceType == DeviceVersion.DEVICE.ALTIS_V4)
                    {
                        if (((FlightRecord)m_currentRecords[m_flightIndex]).DeviceType == DeviceVersion.DEVICE.ALTIS_MICRO)
                        {
                            WizardMicroAltForm wizardMicroAltForm = new WizardMicroAltForm(ref m_localizator, ((FlightRecord)m_currentRecords[m_flightIndex]).DeviceSettings, true)
                            {
                                StartPosition = FormStartPosition.CenterParent
                            };
                            wizardMicroAltForm.ShowDialog();
                        }
                        else if (((FlightRecord)m_currentRecords[m_flightIndex]).DeviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                        {
                            WizardNanoAltForm wizardNanoAltForm = new WizardNanoAltForm(ref m_localizator, ((FlightRecord)m_currentRecords[m_flightIndex]).DeviceSettings, true)
                            {
                                StartPosition = FormStartPosition.CenterParent
                            };
                            wizardNanoAltForm.ShowDialog();
                        }
                        else
                        {
                            WizardAltForm wizardAltForm = new WizardAltForm(ref m_localizator, ((FlightRecord)m_currentRecords[m_flightIndex]).DeviceSettings, true)
                            {
                                StartPosition = FormStartPosition.CenterParent
                            };
                            wizardAltForm.ShowDialog();
                        }
                    }
                   else if (m_deviceType == DeviceVersion.DEVICE.ALTIS_MICRO)
                    {
                        WizardMicroAltForm wizardMicroAltForm = new WizardMicroAltForm(ref m_localizator, ((FlightRecord)m_currentRecords[m_flightIndex]).DeviceSettings, true)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        wizardMicroAltForm.ShowDialog();
                    }
                    else if (m_deviceType == DeviceVersion.DEVICE.ALTIS_NANO)
                    {
                        WizardNanoAltForm wizardNanoAltForm = new WizardNanoAltForm(ref m_localizator, ((FlightRecord)m_currentRecords[m_flightIndex]).DeviceSettings, true)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        wizardNanoAltForm.ShowDialog();
                    }
                    else if (m_deviceType == DeviceVersion.DEVICE.ALTIS_GPS)
                    {
                        WizzardGpsForm wizzardGpsForm = new WizzardGpsForm(ref m_localizator, ((GPS_Record)m_currentRecords[m_flightIndex]).DeviceSettings, true)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        wizzardGpsForm.ShowDialog();
                    }
                }
                catch (Exception)
                {
                    // Every exception raised while building or showing a wizard ends here,
                    // including a wrong cast. Each one is reported as incomplete settings.
                    MessageBox.Show(m_localizator.GetLocalizedText("Settings info not complete!", true), m_localizator.GetLocalizedText("Error!", true));
                }
            }
        }

        /// <summary>
        /// Lets the user pick one file and, if its extension is exactly ".csv", parses it into a
        /// single record that replaces everything in m_currentRecords. For any other extension the
        /// reader is simply closed. The list is then cleared and left empty, but the file is still
        /// marked as opened.
        /// </summary>
        private void ImportFile()
        {          
            string appPath = string.Empty;
            string openedFileName = string.Empty;
            string extension = string.Empty;
            DateTime dt;
            dt = DateTime.Now;
            string actualDate = string.Empty;
            string actualTime = string.Empty;
            string recordName = string.Empty;
            string actualRecord = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Multiselect = false;
            openFileDialog.Filter = m_fileFilterFLT;

            DialogResult result = openFileDialog.ShowDialog();

            List<FlightRecord> fileRecords = new List<FlightRecord>();
            List<double> allSamples = new List<double>();
            List<string> allLines = new List<string>();
            List<int> samplesInTakeoff = new List<int>();
            // Holds every parsed row: GPS_Sample objects when the time column contains colons,
            // GarroVio.Sample objects otherwise. The whole list is passed to the record
            // constructor.
            ArrayList gpsSamples = new ArrayList();

            // A running estimate of the time between rows. Each new gap is averaged with the
            // previous estimate.
            double samplesInterval = 0;

            if (result == DialogResult.OK)//open file dialog resoult = OK
            {
                // The base name is the text before the first dot. For example, "flight.2.csv"
                // gives "flight". It is later used to build m_actualOpenedFile.
                string[] vs = openFileDialog.SafeFileName.Split('.');
                openedFileName = vs[0];

                string actualFilePath = string.Empty;
                string line;
                // Becomes true as soon as any data row has a colon in its time field, and is never
                // reset during the read. It decides the sample type, the record type and the tree
                // view mode.
                bool timeContainsDots = false;
                object verifiedData = null;

                // The reader is opened before the extension check, which is why it is closed on
                // every return path and once more after the CSV block.
                StreamReader objReader = new StreamReader(openFileDialog.FileName);
               
                // The comparison is case-sensitive, so a file named "log.CSV" gives ".CSV" and is
                // not parsed.
                if (Path.GetExtension(openFileDialog.SafeFileName) == ".csv")
                {
                    // The first line is the header. An empty file returns before any form state
                    // changes.
                    line = objReader.ReadLine();
                    if (line == null)
                    {
                        objReader.Close();
                        return;
                    }
                    // The header is lowercased so the substring tests below match regardless of
                    // letter case.
                    line = line.ToLower();

                    // Every column index starts at 0. A column missing from the header is
                    // therefore read from the first field of each row.
                    int indexHeight = 0;
                    int indexVario = 0;
                    int indexAbsolutAltitude = 0;
                    int indexTime = 0;
                    int indexTempIn = 0;
                    int indexThrottleIn = 0;
                    int indexLattitude = 0;
                    int indexLongitude = 0;
                    int indexSpeed = 0;
                    int indexVoltage = 0;

                    // These unit defaults apply when no header names a unit.
                    string altitudeUnit = "m";
                    string speedUnit = "km/h";

                    string[] recordData = line.Split(',');
                    // A header needs at least five comma-separated fields. Anything shorter aborts
                    // the import with a message and leaves the current records untouched.
                    if (recordData.Length >= 5)
                    {
                        // Each header field is matched by substring. "rel. altitude" is tested on
                        // its own. The remaining keys form one else-if chain, so a field matching
                        // several keys gets the first one in chain order. The altitude unit is
                        // decided by whichever of the relative altitude, absolute altitude or
                        // vario columns comes last. For example, in "time,rel. altitude (ft),vario
                        // (m/s)" the unit ends up as "m".
                        for (int i = 0; i < recordData.Length; i++)
                        {
                            if (recordData[i].Contains("rel. altitude"))
                            {
                                indexHeight = i;
                                // "m" is tested before "ft" and "yd", so any altitude header that
                                // contains the letter m sets the unit to metres.
                                if (recordData[i].Contains("m"))
                                    altitudeUnit = "m";
                                else if (recordData[i].Contains("ft"))
                                    altitudeUnit = "ft";
                                else if (recordData[i].Contains("yd"))
                                    altitudeUnit = "yd";
                            }
                            if (recordData[i].Contains("abs. altitude"))
                            {
                                indexAbsolutAltitude = i;
                                if (recordData[i].Contains("m"))
                                    altitudeUnit = "m";
                                else if (recordData[i].Contains("ft"))
                                    altitudeUnit = "ft";
                                else if (recordData[i].Contains("yd"))
                                    altitudeUnit = "yd";
                            }
                            else
                                if (recordData[i].Contains("vario"))
                            {
                                indexVario = i;
                                if (recordData[i].Contains("m/s"))
                                    altitudeUnit = "m";
                                else if (recordData[i].Contains("ft/s"))
                                    altitudeUnit = "ft";
                                else if (recordData[i].Contains("yd/s"))
                                    altitudeUnit = "yd";
                            }
                            else
                                    if (recordData[i].Contains("temperature"))
                                indexTempIn = i;
                            else
                                if (recordData[i].Contains("rc input") || recordData[i].Contains("throttle in"))
                                indexThrottleIn = i;
                            else
                                if (recordData[i].Contains("time"))
                                indexTime = i;
                            else
                                if (recordData[i].Contains("latitude"))
                                indexLattitude = i;
                            else
                                if (recordData[i].Contains("longitude"))
                                indexLongitude = i;
                            else
                                if (recordData[i].Contains("speed"))
                            {
                                // The speed unit is stored only for the GPS record. "km/h" is
                                // tested before "mph".
                                indexSpeed = i;
                                if (recordData[i].Contains("km/h"))
                                    speedUnit = "km/h";
                                else if (recordData[i].Contains("mph"))
                                    speedUnit = "mph";
                            }
                            else
                                    if (recordData[i].Contains("voltage"))
                                indexVoltage = i;
                        }//determine order of values                     
                    }
                    else
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Not enough rows in CSV file.", true), m_localizator.GetLocalizedText("CSV file import error!", true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        objReader.Close();
                        return;
                    }

                    //get all values from file
                    while (objReader.EndOfStream == false)
                    {
                        GarroVio.Sample newSample = new GarroVio.Sample();
                        GPS_Sample newgpsSample = new GPS_Sample();

                        line = objReader.ReadLine();
                        line = line.ToLower();
                        recordData = line.Split(',');
                        
                        // The bounds check keeps a short row from indexing past its end. The colon
                        // test runs before the row length test, so even a row that is skipped
                        // below can switch the import to GPS mode.
                        if (indexTime < recordData.Length && recordData[indexTime].Contains(":"))
                            timeContainsDots = true;

                        // Rows with fewer than five fields are skipped silently.
                        if (recordData.Length >= 5)//is id - skip it
                        {
                            if (timeContainsDots)
                            {
                                try
                                {
                                    // GPS times are parsed with the current culture after trailing
                                    // dots are removed.
                                    newgpsSample.time = DateTime.Parse(recordData[indexTime].TrimEnd('.'));  //time
                                    // The interval update is new = (old + gap) / 2, starting from
                                    // 0. For example, with steady 1.0 s gaps the estimate goes
                                    // 0.5, 0.75, 0.875 over the second to fourth rows.
                                    if (gpsSamples.Count != 0)
                                        samplesInterval = (samplesInterval + (newgpsSample.time - ((GPS_Sample)gpsSamples[gpsSamples.Count - 1]).time).TotalSeconds) / 2;
                                    // Numbers are parsed with the invariant culture, so the
                                    // decimal separator is always a dot whatever the system locale
                                    // is. Commas already serve as field separators.
                                    newgpsSample.height = Double.Parse(recordData[indexHeight], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //altitude
                                    newgpsSample.absAltitude = Double.Parse(recordData[indexAbsolutAltitude], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //absolut altitude
                                    newgpsSample.vario = Double.Parse(recordData[indexVario], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //vario
                                    // Throttle is an Int32 for GPS rows, while non-GPS rows parse
                                    // it as UInt16. A negative value or one above 65535 fails
                                    // there.
                                    newgpsSample.throttleIn = Int32.Parse(recordData[indexThrottleIn], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    newgpsSample.latitude = Double.Parse(recordData[indexLattitude], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    newgpsSample.longitude = Double.Parse(recordData[indexLongitude], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    newgpsSample.speed = Double.Parse(recordData[indexSpeed], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSamples.Add(newgpsSample);  //append sample to samples
                                }
                                catch
                                {
                                    // A single unparseable field aborts the whole import. Rows
                                    // already parsed are discarded and the current records stay
                                    // unchanged.
                                    MessageBox.Show(m_localizator.GetLocalizedText("Bad number format in data.", true), m_localizator.GetLocalizedText("CSV file import error!", true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    objReader.Close();
                                    return;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Non-GPS times are plain numbers, so the gap to the previous
                                    // row is a simple subtraction.
                                    newSample.time = Double.Parse(recordData[indexTime], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //time
                                    if (gpsSamples.Count != 0)
                                        samplesInterval = (samplesInterval + newSample.time - ((GarroVio.Sample)gpsSamples[gpsSamples.Count - 1]).time) / 2;
                                    newSample.altitude = Double.Parse(recordData[indexHeight], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //altitude
                                    newSample.absAltitude = Double.Parse(recordData[indexAbsolutAltitude], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //absolut altitude
                                    newSample.diff = Double.Parse(recordData[indexVario], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //vario
                                    newSample.temperature = Double.Parse(recordData[indexTempIn], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);  //temperature
                                    newSample.throttleIn = UInt16.Parse(recordData[indexThrottleIn], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    newSample.voltage = Double.Parse(recordData[indexVoltage], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                    gpsSamples.Add(newSample);  //append sample to samples
                                }
                                catch
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("Bad number format in data.", true), m_localizator.GetLocalizedText("CSV file import error!", true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    objReader.Close();
                                    return;
                                }
                            }
                        }
                    }

                    // The estimate is rounded to one decimal place. For example, 0.875 becomes
                    // 0.9.
                    samplesInterval = Math.Round(samplesInterval, 1);//import

                    // The record type follows the time format. GPS records also receive the speed
                    // unit and the vario filter value from the settings, while altimeter records
                    // receive only the altitude unit.
                    if (timeContainsDots)
                    {
                        DeviceType = DeviceVersion.DEVICE.ALTIS_GPS;
                        verifiedData = new GPS_Record(gpsSamples, samplesInterval, altitudeUnit, speedUnit, ConfigFile.SettingsContainer.varioFilterValue);
                    }
                    else
                    {
                        DeviceType = DeviceVersion.DEVICE.ALTIS_V4;
                        verifiedData = new FlightRecord(gpsSamples, samplesInterval, altitudeUnit);
                    }
                }
                objReader.Close();

                // An import replaces the loaded data rather than adding to it. The list is reused
                // if it exists and created if it does not.
                if (m_currentRecords == null)//records null - create new
                    m_currentRecords = new ArrayList();
                else
                    m_currentRecords.Clear();

                if (verifiedData != null)
                    m_currentRecords.Add(verifiedData);

                // The GPS flag for the tree comes from the parsed time format, which matches the
                // DeviceType set above.
                TreeViewHelper.FillTreeView(m_currentRecords, obtenexTreeViewFT_Flights, timeContainsDots);

                m_isOpenedFile = true;
                // The stored name becomes the base name plus ".afr". CheckSaveIfChanges compares
                // this name with "new_record.afr" to decide between SaveFile and SaveFileAs.
                m_actualOpenedFile = openedFileName+".afr";

                mainTabControlMain.SelectedTab = mainTabPageGraph;

                // The first record is selected only if one was created. Otherwise m_flightIndex
                // keeps its earlier value. Import does not set m_bNeedsSave.
                if (m_currentRecords.Count > 0)
                {
                    obtenexTreeViewFT_Flights.SelectNodeByIndex(0);
                    m_flightIndex = 0;
                }
                UpdateForm();
                UpdateGraph();

                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Creates the zoom-in and zoom-out menu items once. MyContextMenuBuilder then inserts
        /// these same instances each time the menu is built. CheckOnClick makes them toggles, and
        /// their handlers react to the change of check state. No text is set here.
        /// </summary>
        private void PrepareZedGraphContextMenuItems()
        {
            m_toolStripMenuItemZoomInZedGraphContextMenu = new ToolStripMenuItem();
            m_toolStripMenuItemZoomInZedGraphContextMenu.Name = "toolStripMenuItemZoomIn";
            m_toolStripMenuItemZoomInZedGraphContextMenu.CheckOnClick = true;
            m_toolStripMenuItemZoomInZedGraphContextMenu.CheckStateChanged += new System.EventHandler(zoomInToolStripMenuItem_CheckStateChanged);


            m_toolStripMenuItemZoomOutZedGraphContextMenu = new ToolStripMenuItem();
            m_toolStripMenuItemZoomOutZedGraphContextMenu.Name = "toolStripMenuItemZoomOut";
            m_toolStripMenuItemZoomOutZedGraphContextMenu.CheckOnClick = true;
            m_toolStripMenuItemZoomOutZedGraphContextMenu.CheckStateChanged += new System.EventHandler(zoomOutToolStripMenuItem_CheckStateChanged);
        }

        /// <summary>
        /// Hides the "set_default" and "unzoom" entries, then adds a separator and the two zoom
        /// items. The separator goes three places from the end, and both zoom items go just before
        /// the last entry. For example, with ten entries A0 to A9 the result ends with A6,
        /// separator, A7, A8, zoom in, zoom out, A9. The strip needs at least three entries, and
        /// each existing entry must be a ToolStripMenuItem because of the cast in the loop.
        /// </summary>
        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            //hide pane properties - because of the background setting
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if (item.Name == "set_default")
                    item.Visible = false;
                if (item.Name == "unzoom")
                    item.Visible = false;
            }

            var tmp3 = new ToolStripSeparator();
            menuStrip.Items.Insert(menuStrip.Items.Count - 3, tmp3);

            menuStrip.Items.Insert(menuStrip.Items.Count - 1, m_toolStripMenuItemZoomInZedGraphContextMenu);
            menuStrip.Items.Insert(menuStrip.Items.Count - 1, m_toolStripMenuItemZoomOutZedGraphContextMenu);

            // Texts are localized after the insertion, so the newly added zoom items are
            // translated along with the rest.
            m_localizator.UpdateTextInMenu(menuStrip.Items, true);
        }

        /// <summary>
        /// Relabels every entry using its Name as the localization key, then rebuilds the menu
        /// without "undo_all", "save_as", "page_setup", "print" and "set_default". The kept entries
        /// are collected first and the collection is cleared afterwards, because removing from the
        /// collection while enumerating it would throw.
        /// </summary>
        private void zedGraphControlGraph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {             
            List<ToolStripMenuItem> list = new List<ToolStripMenuItem>();
            
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                item.Text = m_localizator.GetLocalizedText(item.Name, true);
                if(item.Name != "undo_all" && item.Name != "save_as" && item.Name != "page_setup" && item.Name != "print" && item.Name != "set_default")
                     list.Add(item);
            }
            menuStrip.Items.Clear();
            foreach (var item in list)
            {
                menuStrip.Items.Add(item);
            }
        }

        /// <summary>
        /// Writes the counter values 0 through 99 into the form caption one after another, leaving
        /// it as "99". The earlier caption is read into text.
        /// </summary>
        private void ShowSaveAsForExportCSV(System.Object sender, EventArgs e)
        {    
            int i = 0;
            string text =  this.Text;

            for (i = 0; i < 100; i++)
                this.Text = "" + i;           
        }

        /// <summary>
        /// Returns true when the caller may go on closing the data and false when the user cancels.
        /// The question is asked only while m_bNeedsSave is set. Otherwise the result is true
        /// without any prompt.
        /// </summary>
        public bool CheckSaveIfChanges()
        {
            bool bCloseFile = true;

            if (m_bNeedsSave == true)
            {
                switch (MessageBox.Show(m_localizator.GetLocalizedText("Do you wish to save the current data?", true), m_localizator.GetLocalizedText("File not saved!", true), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            // "new_record.afr" is the name that has no chosen file behind it, so
                            // it needs a Save As dialog. Any other name is saved in place. The
                            // result is true whatever the save does.
                            if (m_actualOpenedFile == "new_record.afr")
                                SaveFileAs();
                            else
                                SaveFile();
                            bCloseFile = true;
                        }
                        break;
                    case DialogResult.No:
                        {
                            // Declining discards the pending changes, so the flag is cleared and
                            // the question is not asked again.
                            m_bNeedsSave = false;
                            bCloseFile = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        {
                            // On cancel the flag stays set, so the question returns on the next
                            // attempt.
                            bCloseFile = false;
                        }
                        break;
                    default:
                        bCloseFile = true;
                        break;
                }
            }
            return bCloseFile;
        }

        /// <summary>
        /// Downloads an XML description of an advertisement, caches its images and a key=value
        /// version file in the "Ad" folder under m_comAppPath, and decides whether to show it. When
        /// the download fails, it falls back to the cached version file. It stores the index path,
        /// size and version in the form fields and starts the browser only if every check passes.
        /// </summary>
        private void CheckNewAdvertismentAvialability()
        { 
            string actualAdPath = Path.Combine(m_comAppPath, "Ad");
            string xmlPath = "http://www.vendor.example/advertisment.xml";

            WebClient webClient = new WebClient();

            string downloadedResoult = string.Empty;
            bool exist = false;

            try
            {
                // The bytes are decoded with Encoding.Default. Any failure here, such as no
                // connection or an HTTP error, chooses the offline branch.
                downloadedResoult = Encoding.Default.GetString(webClient.DownloadData(xmlPath));
              
                exist = true;
            }
            catch(Exception)
            {
                exist = false;
            }

            if (exist == true)
            {
                XmlDocument xmlDocument = new XmlDocument();
                try
                {
                    XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(downloadedResoult));
                    // With no resolver, the reader does not fetch external resources such as DTDs
                    // that the downloaded XML refers to.
                    reader.XmlResolver = null;
                    // Defaults: version 0, size 0 by 0, active, and no expiry date. A missing
                    // element leaves its default in place.
                    int actualVersion = 0;

                    string index = string.Empty;
                    ArrayList dowloadedImagesPaths = new ArrayList();
                    int width = 0;
                    int height = 0;
                    bool active = true;
                    bool useExpireData = false;
                    DateTime expireDate = new DateTime();

                    // Elements are matched by name at any depth. For repeated elements the last
                    // one wins, except "path", which adds one image address per element.
                    while (reader.Read())
                    {
                        XmlNodeType nType = reader.NodeType;

                        switch (nType)
                        {
                            case XmlNodeType.Element:
                                string versionElementName = reader.Name;
                                switch (versionElementName)
                                {
                                    case "version":
                                        {                                         
                                            // A failed TryParse sets the value to 0, and version 0
                                            // later prevents the ad from being shown.
                                            int.TryParse(reader.ReadElementContentAsString(),out actualVersion);
                                            break;
                                        }
                                    case "index":
                                        {
                                            index = reader.ReadElementContentAsString();
                                            break;
                                        }
                                    case "path":
                                        {
                                            dowloadedImagesPaths.Add(reader.ReadElementContentAsString());
                                            break;
                                        }
                                    case "width":
                                        {
                                           int.TryParse(reader.ReadElementContentAsString(), out width);
                                            break;
                                        }
                                    case "height":
                                        {
                                            int.TryParse(reader.ReadElementContentAsString(), out height);
                                            break;
                                        }
                                    case "active":
                                        {
                                            // bool.TryParse gives false on failure, so an
                                            // unreadable value is reset to true. Only an explicit
                                            // "false" turns the ad off.
                                            if(!bool.TryParse(reader.ReadElementContentAsString(),out active))
                                                active = true;
                                            break;
                                        }
                                    case "expire":
                                        {
                                            // An empty or unparseable expiry text leaves expiry
                                            // checking off. Only a parsed date turns it on.
                                            string expire = reader.ReadElementContentAsString();
                                            if(expire != string.Empty)
                                            {
                                                if (DateTime.TryParse(expire, out expireDate))                                               
                                                    useExpireData = true;
                                            }
                                            break;
                                        }
                                    default:
                                        break;
                                }//switch element name

                                break;
                            case XmlNodeType.EndElement:
                                break;
                        }
                    }
                    bool createDirectory = true;

                    // A cache with zero or several version files is deleted in full. A cache with
                    // one version file is deleted when that file's name differs from the
                    // downloaded version. For example, "7.version" against version 8 is deleted.
                    // If deletion fails, the user sees a message and nothing is shown.
                    if (Directory.Exists(actualAdPath))
                    {
                        string[] actualadVersionFile = Directory.GetFiles(actualAdPath, "*.version");
                        if (actualadVersionFile.Length < 1 || actualadVersionFile.Length > 1)
                        {
                            if (deleteDirectory(actualAdPath) == false)
                            {
                                MessageBox.Show(m_localizator.GetLocalizedText("Unable to delete Talroro news!", true), m_localizator.GetLocalizedText("Error!", true));
                                return;
                            }
                            else
                                createDirectory = true;
                        }
                        else //one version file
                        {
                            if (Path.GetFileNameWithoutExtension(actualadVersionFile[0]) != actualVersion.ToString())
                            {
                                if (deleteDirectory(actualAdPath) == false)
                                {
                                    MessageBox.Show(m_localizator.GetLocalizedText("Unable to delete Talroro news!", true), m_localizator.GetLocalizedText("Error!", true));
                                    return;
                                }
                                else
                                    createDirectory = true;
                            }
                        }//same version
                    }//exists
                    if(createDirectory)
                        Directory.CreateDirectory(actualAdPath);//create new folder

                    string newFileName = string.Empty;
                    string newFileFullPath = string.Empty;
                    string filesNamesInFile = string.Empty;

                    //images download
                    for(int i = 0; i < dowloadedImagesPaths.Count;i++)
                    {
                        // The Uri constructor rejects relative or malformed addresses with an
                        // exception, which the outer catch reports.
                        Uri OurURI = new Uri((string)dowloadedImagesPaths[i]);

                        //creating new path
                        string[] splitted = ((string)dowloadedImagesPaths[i]).Split('/');
                        // The local file name is the text after the last '/'. For example,
                        // ".../img/a.png" becomes "a.png" inside the cache folder. Each image adds
                        // a "path=<local full path>" line to the version file text.
                        newFileName = Path.GetFileName(splitted[splitted.Length - 1]);
                        newFileFullPath = Path.Combine( actualAdPath,newFileName);
                        filesNamesInFile += "path=" + newFileFullPath + "\n";

                        // createDirectory is true on every path through the checks above, so each
                        // listed image is fetched again, and DownloadFile overwrites any cached
                        // copy.
                        if (createDirectory == true || !File.Exists(newFileFullPath))//download new image if no image or new directory
                            webClient.DownloadFile(OurURI, newFileFullPath);
                    }//copy all images

                    //creating version file
                    newFileName = actualVersion.ToString() + ".version";
                    newFileFullPath = Path.Combine(actualAdPath, newFileName);

                    StreamWriter stWriter = new StreamWriter(newFileFullPath, false);
                    stWriter.WriteLine("version=" + actualVersion.ToString());   
                    // The index is stored as a path inside the cache folder, built from the last
                    // '/' segment of the index address, the same way as the image names.
                    string[] splitIndex = index.Split('/');
                    newFileName = splitIndex[splitIndex.Length-1];
                    newFileFullPath = Path.Combine(actualAdPath, newFileName);
                    stWriter.WriteLine("index=" + newFileFullPath);
                    stWriter.Write(filesNamesInFile);
                    stWriter.WriteLine("width=" + width.ToString());
                    stWriter.WriteLine("height=" + height.ToString());
                    stWriter.WriteLine("active=" + active.ToString());
                    // The expiry date is written as yyyy-MM-dd. The offline branch reads it back
                    // with DateTime.TryParse.
                    if (useExpireData == true)
                        stWriter.WriteLine("expire=" + expireDate.ToString("yyyy-MM-dd"));
                    stWriter.Close();//write new file

                    //to see or not to see
                    if (actualVersion == 0 || width == 0 || height == 0)
                        return;
                    if (active == false)
                        return;
                    if (useExpireData == true)
                    {
                        DateTime today = DateTime.Now;
                        // A date-only expiry parses as midnight, so it is already reached during
                        // that day. An expiry of today hides the ad today.
                        if (expireDate.CompareTo(today) <= 0)//expire date is < then today 
                            return;
                    }
                    if(ConfigFile.SettingsContainer.ad_version == actualVersion)
                        return;

                    // These fields carry the chosen ad to startBrowserFromAnotherThread.
                    m_indexAd = index;
                    m_widthAd = width;
                    m_heigthAd = height;
                    m_versionAd = actualVersion;

                }//XML reader
                catch(Exception ex)
                {
                    // Any failure while parsing, deleting, downloading or writing is shown with
                    // its raw message, and the ad is not started.
                    MessageBox.Show(ex.Message,m_localizator.GetLocalizedText("Error!", true));
                    return;
                }
            }
            else//no internet connection
            {
                // Without a connection, only an existing cache folder can provide an ad. Without
                // one, the method returns silently.
                if (Directory.Exists(actualAdPath))//new file found  - if web response is OK - always up to date
                {
                    string[] actualadVersionFile = Directory.GetFiles(actualAdPath, "*.version");
                    // No version file means there is nothing to show. More than one is reported,
                    // because it cannot be told which one is current.
                    if (actualadVersionFile.Length < 1)//no version file found
                        return;//no news
                    if (actualadVersionFile.Length > 1)//more then one version file
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Unable to show Talroro news!", true), m_localizator.GetLocalizedText("Error!", true));
                        return;
                    }

                    // This reading is not inside a try block, so an I/O error here reaches the
                    // caller.
                    StreamReader reader = new StreamReader(actualadVersionFile[0]);
                    int actualVersion = 0;//from file

                    string index = string.Empty;
                    ArrayList imagesPaths = new ArrayList();
                    int width = 0;
                    int height = 0;
                    bool active = true;
                    bool useExpireData = false;
                    DateTime expireDate = new DateTime();

                    //reading lines
                    while (reader.EndOfStream == false)
                    {
                        // Only the text between the first and the second '=' is used as the value.
                        // For example, "path=C:\a=b.png" gives "C:\a". Unknown keys are ignored.
                        string[] line = reader.ReadLine().Split('=');
                        switch (line[0])
                        {
                            case "version":
                                {                                    
                                    int.TryParse(line[1], out actualVersion);
                                    break;
                                }
                            case "index":
                                {                                    
                                    index = line[1];
                                    break;
                                }
                            case "path":
                                {
                                    imagesPaths.Add(line[1]);
                                    break;
                                }
                            case "width":
                                {
                                    int.TryParse(line[1],out width);
                                    break;
                                }
                            case "height":
                                {
                                    int.TryParse(line[1], out height);
                                    break;
                                }
                            case "active":
                                {                                
                                    if (!bool.TryParse(line[1], out active))
                                        active = true;
                                    break;
                                }
                            case "expire":
                                {                                   
                                    if (DateTime.TryParse(line[1],out expireDate) == true)                                      
                                        useExpireData = true;
                                    break;
                                }
                            default:
                                break;
                        }//switch line

                    }//read line - index - image path - dimensions
                    reader.Close();

                    //if no internet - show local version only - if new 
                    if(active == false)
                        return;
                    if(useExpireData == true)
                    {
                        DateTime today = DateTime.Now;
                        if(expireDate.CompareTo(today) <= 0)//expire date is < then today 
                            return;
                    }
                    // If any cached image is missing, the whole cache is deleted and nothing is
                    // shown, so the next successful download starts fresh.
                    foreach (string actualPath in imagesPaths)//all images exist - show ad
                    {
                        if (File.Exists(actualPath) == false)//not exist - delete news -
                        {
                            deleteDirectory(actualAdPath);
                            return;
                        }
                    }

                    // The ad is skipped if its version matches the one stored in the settings as
                    // already shown.
                    if (ConfigFile.SettingsContainer.ad_version == actualVersion)//is shown already
                            return;

                    m_indexAd = index;
                    m_widthAd = width;
                    m_heigthAd = height;
                    m_versionAd = actualVersion;
                }//exist
                else//dont exist - no news
                    return;
            }
            // Reached only after one of the two branches has filled m_indexAd, m_widthAd,
            // m_heigthAd and m_versionAd. Every rejecting condition returns earlier.
            startBrowserFromAnotherThread();
        }

        /// <summary>
        /// Deletes the files directly inside the folder, then each subfolder, then the folder
        /// itself, and reports success as a boolean. Directory.Delete without the recursive flag
        /// fails on a non-empty subfolder. Any exception returns false and leaves whatever was
        /// already deleted gone.
        /// </summary>
        private bool deleteDirectory(string path)
        {
            try
            {
                foreach (string file in Directory.GetFiles(path))
                    File.Delete(file);
                foreach (string subDirectory in Directory.GetDirectories(path))
                    Directory.Delete(subDirectory);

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
