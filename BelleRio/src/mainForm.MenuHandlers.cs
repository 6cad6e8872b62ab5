/*
 * Handles the main form's menu, keyboard and tab events. It can export the selected flight as a
 * CSV table, save the map or graph as a raster or EMF image, set or clear the graph background
 * picture, open the help and about windows, and pass a graph image with flight figures to a
 * Facebook form. The parse-progress properties push every new value to whichever device wizard
 * forms exist, so their download bars refresh while parsing runs. Most handlers pick the flight
 * through m_currentRecords and m_flightIndex. DeviceType decides whether that flight is read as a
 * FlightRecord or a GPS_Record. The m_timeFormatUsed latch ties the TimeFormat property to the
 * checkbox handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Resources;
using BelleRio.Localization;
using BelleRio.DeviceVersion;
using System.Globalization;
using GarroVio;
using SytaBex;
using System.Diagnostics;
using ZedGraph;
using System.Net.NetworkInformation;
using CefSharp.WinForms;
using CefSharp;
using Microsoft.Win32;
using System.Media;


namespace BelleRio
{
    /// <summary>
    /// Main form of the application
    /// </summary>
    public partial class mainForm : Form
    {
        /// <summary>
        /// Save as CSV file the datas of the selected flight. The latitude and longitude values are stored in radians.
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void cSVfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // I do not know the opprtunity!!! Sooner it is exchausted
            if (m_currentRecords == null)
            {
                // With no record list there is nothing to export, so the method returns before any
                // dialog is created.
                return;
            }

            // If there are no flight datas then nothing to be saved
            if (m_currentRecords.Count == 0)
            {
                // An empty list also returns early, so m_flightIndex is never used to index an
                // empty list.
                return;
            }

            // Initialize the save file dialogue
            SaveFileDialog m_SfD = new SaveFileDialog();
            // The suggested file name is the selected flight's Name. The cast follows DeviceType,
            // so in GPS mode the list must hold GPS_Record items and FlightRecord items otherwise.
            // An out-of-range m_flightIndex throws here, before the dialog opens.
            m_SfD.FileName = (DeviceType == DEVICE.ALTIS_GPS) ? ((GPS_Record)m_currentRecords[m_flightIndex]).Name : ((FlightRecord)m_currentRecords[m_flightIndex]).Name;
            // The CSV filter is the only choice, so FilterIndex 1 selects it, and AddExtension
            // appends its extension when the user types a bare name.
            m_SfD.Filter = m_fileFilterCSV;
            m_SfD.FilterIndex = 1;
            m_SfD.RestoreDirectory = true;
            m_SfD.AddExtension = true;

            // If the app is got a filename from the file dialog, then start to save
            if (m_SfD.ShowDialog() == DialogResult.OK)
            {
                // Open the file using a stream writer
                StreamWriter sr = new StreamWriter(m_SfD.FileName);

                // Write the header lines
                sr.Write("Time [s], Rel. Altitude [");

                // The altitude unit label comes from the units setting at export time. The same
                // three-way choice is repeated for absolute altitude and for vario, so all three
                // headers always name the same length unit.
                if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
                {
                    sr.Write("ft]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
                {
                    sr.Write("m]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
                {
                    sr.Write("yd]");
                }

                sr.Write(", Abs. Altitude [");

                if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
                {
                    sr.Write("ft]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
                {
                    sr.Write("m]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
                {
                    sr.Write("yd]");
                }

                sr.Write(", Vario [");

                if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.FEETS)
                {
                    sr.Write("ft/s]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.METERS)
                {
                    sr.Write("m/s]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.units == ConfigFile.Units.YARDS)
                {
                    sr.Write("yd/s]");
                }

                // Column six holds the same input level for every device, but its title is "RC
                // Input" for GPS logs and "Throttle In" for the others.
                sr.Write(", Temperature [°C], " + ((DeviceType != DEVICE.ALTIS_GPS) ? "Throttle In [us]," : "RC Input [us],"));

                // Column seven is titled "Throttle out" for V4, Micro and Nano. V3 and GPS get the
                // title "none", so the header keeps the same number of columns for every device.
                switch (DeviceType)
                {
                    case (DEVICE.ALTIS_V4):
                    case (DEVICE.ALTIS_MICRO):
                    case (DEVICE.ALTIS_NANO):
                        {
                            // THROTTLE OUT
                            sr.Write("Throttle out[us],");
                            break;
                        }
                    case (DEVICE.ALTIS_V3):
                    case (DEVICE.ALTIS_GPS):
                        {
                            // No throttle out column
                            sr.Write("none,");
                            break;
                        }
                }

                // Only km/h and mph are handled for the speed label. The latitude, longitude and
                // speed columns are filled only for GPS logs.
                sr.Write("Latitude [°], Longitude [°], Speed [");

                if (BelleRio.ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.KILOMETERS_PER_HOUR)
                {
                    sr.Write("km/h]");
                }
                else if (BelleRio.ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR)
                {
                    sr.Write("mph]");
                }

                sr.Write(", Voltage [V]");
                sr.Write(", PWS Voltage [V]");
                sr.Write(", PWS Current [A]");
                sr.Write(", PWS Power [W]");
                // WriteLine ends the header row after 15 columns: time, two altitudes, vario,
                // temperature, two throttle or RC columns, latitude, longitude, speed and five
                // voltage or power columns.
                sr.WriteLine(", PWS Energy [Wmin]");

                // Each data row writes the 15 fields in header order. Numbers use the invariant
                // culture, so the decimal mark is always '.' and never clashes with the comma
                // separator on locales that use a decimal comma; for example 3.14159 rounded to 2
                // places is written as "3.14".
                switch (DeviceType)
                {
                    case (DEVICE.ALTIS_V3):
                    // NO BREAK FOR V3
                    case (DEVICE.ALTIS_V4):
                    // V3, V4, Micro and Nano share this loop. Absolute altitude is the relative
                    // altitude plus GetZeroAltitude, temperature is rounded to one decimal, and
                    // the GPS-only latitude, longitude and speed are written as zeros.
                    case (DEVICE.ALTIS_MICRO):
                    case (DEVICE.ALTIS_NANO):
                        {
                            // FOR EVERY LINE
                            for (int i = 0; i < ((FlightRecord)m_currentRecords[m_flightIndex]).TotalSamples; i++)
                            {
                                // TIME [s] = 1
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetTimeAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // REALIVE ALTITUDE [m] = 2
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetAltitudeAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // ALTITUDE [m] = 3
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetAltitudeAt(i) + ((FlightRecord)m_currentRecords[m_flightIndex]).GetZeroAltitude, 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // VARIO [m/s] = 4
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetDiffAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // TEMPERATURE [°C] = 5
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetTemperatureAt(i), 1).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // THROTTLE_IN [us] = 6
                                sr.Write(((FlightRecord)m_currentRecords[m_flightIndex]).GetThrottleInLevelAt(i).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // THROTTLE_OUT [us] = 7
                                sr.Write(((FlightRecord)m_currentRecords[m_flightIndex]).GetThrottleOutLevelAt(i).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // Latitude, longitude and speed are GPS log only, for others it is 0
                                sr.Write("0, 0, 0, ");
                                // Altis voltage
                                    sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetVoltageAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // PWS voltage
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetPwsVoltageAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // PWS Current
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetPwsCurrentAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // PWS Power
                                sr.Write(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetPwsPowerAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // PWS Energy
                                sr.WriteLine(Math.Round(((FlightRecord)m_currentRecords[m_flightIndex]).GetPwsEnergyAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat));

                            }
                            break;
                        }
                    // GPS rows write the sample's clock time as ToLongTimeString, which follows
                    // the current culture, then '.' and the Millisecond value with no zero
                    // padding, so 5 ms gives ".5". Temperature, throttle out and the five voltage
                    // and power columns are written as zeros.
                    case (DEVICE.ALTIS_GPS):
                        {
                            // Latitude and longitude are rounded to six decimal places; every
                            // other numeric field is rounded to two.
                            for (int i = 0; i < ((GPS_Record)m_currentRecords[m_flightIndex]).TotalSamples; i++)
                            {
                                // TIME [s] = 1
                                sr.Write(((GPS_Record)m_currentRecords[m_flightIndex]).GetTimeAt(i).ToLongTimeString() + "." + ((GPS_Record)m_currentRecords[m_flightIndex]).GetTimeAt(i).Millisecond + ", ");
                                // REL. ALTITUDE [m] = 2
                                sr.Write(Math.Round(((GPS_Record)m_currentRecords[m_flightIndex]).GetHeightAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // ALTITUDE [m] = 3
                                sr.Write(Math.Round(((GPS_Record)m_currentRecords[m_flightIndex]).GetAltitudeAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // VARIO [m/s] = 4
                                sr.Write(Math.Round(((GPS_Record)m_currentRecords[m_flightIndex]).GetVarioAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // TEMPERATURE [°C] = 5
                                sr.Write("0, ");
                                // RC LEVEL [us] = 6
                                sr.Write(((GPS_Record)m_currentRecords[m_flightIndex]).GetThrottleInAt(i).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // THROTTLE OUT in GPS case None
                                sr.Write("0, ");
                                // LATITUDE in GPS case is not None
                                sr.Write(Math.Round(((GPS_Record)m_currentRecords[m_flightIndex]).GetLatitudeAt(i), 6).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // LONGITUDE in GPS case is not None
                                sr.Write(Math.Round(((GPS_Record)m_currentRecords[m_flightIndex]).GetLongitudeAt(i), 6).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // SPEED in GPS case is not None
                                sr.Write(Math.Round(((GPS_Record)m_currentRecords[m_flightIndex]).GetSpeedAt(i), 2).ToString(CultureInfo.InvariantCulture.NumberFormat) + ", ");
                                // VOLTAGE in GPS case is None
                                sr.WriteLine("0, 0, 0, 0, 0");
                            }
                            break;
                        }
                }
                // Closing the writer flushes its buffer to the file. Without it the last rows
                // might never reach the disk.
                sr.Close();
            }
        }

        /// <summary>
        /// Save the currently shown map or graph as an image
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void imageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On the map tab the image is captured from the screen. On any other tab ZedGraph's
            // own SaveAsBitmap handles the graph instead.
            if (mainTabControlMain.SelectedTab == mainTabPageGoogleEarth)
            {
                // The dialog is only prepared here. It is shown after the capture, so its window
                // cannot appear in the copied pixels.
                SaveFileDialog m_SfD = new SaveFileDialog();
                m_SfD.Filter = m_mapSaveFilter;
                m_SfD.RestoreDirectory = true;
                m_SfD.AddExtension = true;

                // The GE setting picks the browser control in use: webBrowserGoogleEarth when
                // true, m_webBrowser otherwise. The bitmap takes that control's current size.
                Bitmap mapImage;

                if (BelleRio.ConfigFile.SettingsContainer.GE)
                {
                    mapImage = new Bitmap(webBrowserGoogleEarth.Width, webBrowserGoogleEarth.Height);
                }
                else
                {
                    mapImage = new Bitmap(m_webBrowser.Width, m_webBrowser.Height);
                }

                // Drawing through this Graphics writes straight into mapImage.
                Graphics mapGraphics = Graphics.FromImage(mapImage);

                // Keep the form on top while the map is copied from the screen
                this.TopMost = true;

                if (BelleRio.ConfigFile.SettingsContainer.GE)
                {
                    // CopyFromScreen copies whatever is on screen at the control's screen
                    // position, so any window over the form would be captured. The TopMost switch
                    // around the copy exists for that reason.
                    mapGraphics.CopyFromScreen(webBrowserGoogleEarth.PointToScreen(Point.Empty), Point.Empty, webBrowserGoogleEarth.Size);
                }
                else
                {
                    mapGraphics.CopyFromScreen(m_webBrowser.PointToScreen(Point.Empty), Point.Empty, m_webBrowser.Size);
                }

                // TopMost is cleared straight after the copy, so the form does not stay above
                // other windows.
                this.TopMost = false;

                if (m_SfD.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex is 1-based. Index 2 saves GIF, 3 PNG, 4 TIFF and 5 BMP; 1 or any
                    // other index saves JPEG. This mapping only holds while m_mapSaveFilter lists
                    // the formats in that order.
                    switch (m_SfD.FilterIndex)
                    {
                        case 2:
                            mapImage.Save(m_SfD.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case 3:
                            mapImage.Save(m_SfD.FileName, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        case 4:
                            mapImage.Save(m_SfD.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                            break;
                        case 5:
                            mapImage.Save(m_SfD.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        default:
                            mapImage.Save(m_SfD.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                    }
                }
            }
            else
            {
                zedGraphControlGraph.SaveAsBitmap();
            }
        }

        /// <summary>
        /// Save the graph as a vector image
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void vectorImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Under Mono the throw skips SaveAsEmf entirely. Any exception from this block ends in
            // the localized access-denied message below.
            try
            {
                // Every exception from the EMF save is reported as an access-denied message.
                // Mono's libgdiplus records no EMF; its failure would end the program later, on
                // the finalizer thread, so under Mono the save is not tried.
                if (Type.GetType("Mono.Runtime") != null)
                    throw new NotSupportedException();
                zedGraphControlGraph.SaveAsEmf();
            }
            catch (System.Exception)
            {
                // The message is put together from three localized fragments, with the caption
                // localized separately; the icon is MessageBoxIcon.Hand.
                MessageBox.Show(m_localizator.GetLocalizedText("Access to the path", true) + " " +
                    m_localizator.GetLocalizedText("is denied.", true) + "\n" +
                    m_localizator.GetLocalizedText("Please chose another file or directory.", true),
                    m_localizator.GetLocalizedText("Access denied error!", true),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Flip the state of the backgroundImageToolStripMenuItem. If cheched back ground image shown otherwise hide it.
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void backgroundPictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mono's menu item does not check on click when it has a submenu.
            if (Type.GetType("Mono.Runtime") != null)
                backgroundPictureToolStripMenuItem.Checked = !backgroundPictureToolStripMenuItem.Checked;
            // After the Mono toggle above, Checked already holds the new state on every platform,
            // so this branch reads it as the user's choice.
            if (backgroundPictureToolStripMenuItem.Checked)
            {
                // Go back to the starting image
                if (File.Exists(BelleRio.ConfigFile.SettingsContainer.backgroundImageFile))
                {
                    // FillImage runs only when the stored path exists on disk, so a file that has
                    // been moved or deleted never reaches it.
                    FillImage();
                }
                else
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Background image file does not exist", true), m_localizator.GetLocalizedText("Background image file does not exist Caption", true));
                    // The item is unchecked again, so the menu does not claim a background that is
                    // not shown.
                    backgroundPictureToolStripMenuItem.Checked = false;
                }
            }
            else
            {
                // Delete image by setting white background
                zedGraphControlGraph.GraphPane.Fill = new Fill(Color.White);
                // Turning the plain white pane fill on again makes the chart area opaque. Refresh
                // is needed because changing the fill does not repaint the control.
                zedGraphControlGraph.GraphPane.Chart.Fill.IsVisible = true;
                zedGraphControlGraph.Refresh();
            }
        }

        /// <summary>
        /// Select a new image as background picture
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void selectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Default search path is the Altis system config file containing directory
            OpenFileDialog m_SfD = new OpenFileDialog();
            // The dialog starts in the "TalroRo\BelleRio" folder under the common application data
            // path, which is built with Path.Combine.
            m_SfD.InitialDirectory = System.IO.Path.Combine(
                // CommonApplicationData: C:\ProgramData
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                System.IO.Path.Combine("TalroRo",
                "BelleRio"));

            m_SfD.Filter = m_fileFilterJPG;
            m_SfD.FilterIndex = 1;
            m_SfD.RestoreDirectory = true;
            // With Multiselect off, FileName holds exactly one path.
            m_SfD.Multiselect = false;

            // If previous image is deleted, then chek the background image button
            if (m_SfD.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored in the settings at once. When the background item is
                // unchecked, the picture is not applied now; it is loaded later by
                // backgroundPictureToolStripMenuItem_Click when the item is checked.
                BelleRio.ConfigFile.SettingsContainer.backgroundImageFile = m_SfD.FileName;

                if (backgroundPictureToolStripMenuItem.Checked)
                {
                    if (File.Exists(BelleRio.ConfigFile.SettingsContainer.backgroundImageFile))
                    {
                        FillImage();
                    }
                    else
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Background image file does not exist", true), m_localizator.GetLocalizedText("Background image file does not exist Caption", true));
                        backgroundPictureToolStripMenuItem.Checked = false;
                    }
                }
            }
            else
            {
                // Cancelling clears any previously stored background path as well, not only the
                // current choice.
                BelleRio.ConfigFile.SettingsContainer.backgroundImageFile = string.Empty;
            }
        }

        /// <summary>
        /// Shows about box of the application
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box receives the localizer, m_swVersion and m_swDesc; ShowDialog blocks
            // the main form until it closes.
            AboutBox f = new AboutBox(m_localizator, m_swVersion, m_swDesc);
            f.ShowDialog();
        }

        /// <summary>
        /// Shows the help (in html fromat) of the application
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileInfo appInf = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            // The help file is looked up in a Help folder next to the running executable, not in
            // the working directory.
            string helpFileName = System.IO.Path.Combine(appInf.DirectoryName, "Help\\help.html");

            if (File.Exists(helpFileName))
            {
                // Process.Start is given the html file itself, so it opens in the program
                // associated with html files.
                Process.Start(helpFileName);
            }
            else
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Help file does not exist", true), m_localizator.GetLocalizedText("Help file does not exist caption", true));
            }
        }

        /// <summary>
        /// Catch the keys and process the suitable event and action
        /// </summary>
        /// <param name="sender">Object sender of the method</param>
        /// <param name="e">Event parameters</param>
        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes a flight only while the flight tree view has focus, so Delete pressed
            // in a text box still edits the text. The check compares the exact type, so a subclass
            // of the tree view would not match.
            if ((e.KeyCode == Keys.Delete) && (ActiveControl.GetType() == typeof(SytaBex.CALVEFEN_TreeViewFT.ObtenexTreeViewFT)))
            {
                RemoveFlight();
            }

            if ((e.KeyCode == Keys.D) && (e.Control == true))
            {
                // Ctrl+D acts as a click on the device toolbar button, so both paths run the same
                // handler.
                toolStripButtonDevice.PerformClick();
            }

            if ((e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) && (e.Control == true))
            {
                // Ctrl+1 to Ctrl+5 choose V3, V4, Micro, GPS and Nano in that order, from either
                // the main-row or the numpad digits. The wait cursor is set before the start call
                // and is not reset in this method.
                this.Cursor = Cursors.WaitCursor;
                startVersion3();
            }

            if ((e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2) && (e.Control == true))
            {
                this.Cursor = Cursors.WaitCursor;
                startVersion4();
            }

            if ((e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3) && (e.Control == true))
            {
                this.Cursor = Cursors.WaitCursor;
                startVersionMicro();
            }

            if ((e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4) && (e.Control == true))
            {
                this.Cursor = Cursors.WaitCursor;
                startVersionGPS();
            }

            if ((e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5) && (e.Control == true))
            {
                this.Cursor = Cursors.WaitCursor;
                startVersionNano();
            }
        }

        /// <summary>
        /// Set the number of the good value of the tarrget file lenght.
        /// </summary>
        public long FullLengthParse
        {
            // The value is stored before any wizard is notified, so a form that reads these
            // properties during its refresh sees the new value. Each wizard field that is null is
            // skipped.
            set
            {
                m_fullLengthParse = value;

                if (m_wizardFormV4 != null)
                {
                    m_wizardFormV4.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormMicro != null)
                {
                    m_wizardFormMicro.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormGPS != null)
                {
                    m_wizardFormGPS.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormNano != null)
                {
                    m_wizardFormNano.ProgressBarDownload_Refresh();
                }
            }
            get
            {
                return m_fullLengthParse;
            }
        }

        /// <summary>
        /// Get or set the actually length value parsed
        /// </summary>
        public long ActualLengthParse
        {
            // Same store-then-notify pattern as FullLengthParse, so every change of the parsed
            // length refreshes each open wizard's download bar.
            set
            {
                m_actualLenghtParse = value;

                if (m_wizardFormV4 != null)
                {
                    m_wizardFormV4.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormMicro != null)
                {
                    m_wizardFormMicro.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormGPS != null)
                {
                    m_wizardFormGPS.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormNano != null)
                {
                    m_wizardFormNano.ProgressBarDownload_Refresh();
                }
            }
            get
            {
                return m_actualLenghtParse;
            }
        }

        /// <summary>
        /// Set or get the type of the used device
        /// </summary>
        public DEVICE DeviceType
        {
            // Unlike the progress properties, setting the device type notifies nothing. It only
            // changes which record class the export, resize and legend code cast to.
            set
            {
                m_deviceType = value;
            }
            get
            {
                return m_deviceType;
            }
        }

        /// <summary>
        /// Get or set whether the parse has ended
        /// </summary>
        public bool EndOFParse
        {
            // Ending the parse refreshes each open wizard as well, so a bar can show completion
            // without waiting for another length update.
            set
            {
                m_endOfParse = value;

                if (m_wizardFormV4 != null)
                {
                    m_wizardFormV4.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormMicro != null)
                {
                    m_wizardFormMicro.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormGPS != null)
                {
                    m_wizardFormGPS.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormNano != null)
                {
                    m_wizardFormNano.ProgressBarDownload_Refresh();
                }
            }
            get
            {
                return m_endOfParse;
            }
        }

        /// <summary>
        /// Get the actually value of the files to be parsed for CFIHU
        /// </summary>
        public int NumberOfParseFile
        {
            // Same notification pattern; the number of files is pushed to each wizard form that is
            // not null.
            set
            {
                m_numberOfParseFile = value;

                if (m_wizardFormV4 != null)
                {
                    m_wizardFormV4.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormMicro != null)
                {
                    m_wizardFormMicro.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormGPS != null)
                {
                    m_wizardFormGPS.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormNano != null)
                {
                    m_wizardFormNano.ProgressBarDownload_Refresh();
                }
            }
            get
            {
                return m_numberOfParseFile;
            }
        }

        /// <summary>
        /// Get the actually order of the files to be parsed for CFIHU
        /// </summary>
        public int OrderOfParseFile
        {
            // Same notification pattern for the order of the file being parsed.
            set
            {
                m_orderOfParseFile = value;

                if (m_wizardFormV4 != null)
                {
                    m_wizardFormV4.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormMicro != null)
                {
                    m_wizardFormMicro.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormGPS != null)
                {
                    m_wizardFormGPS.ProgressBarDownload_Refresh();
                }

                if (m_wizardFormNano != null)
                {
                    m_wizardFormNano.ProgressBarDownload_Refresh();
                }
            }
            get
            {
                return m_orderOfParseFile;
            }
        }

        /// <summary>
        /// Property to get the height of the Browser surface to set the graphic size
        /// </summary>
        public int Web_H
        {
            get
            {
                // Both size properties report 0 while webBrowserGoogleEarth is null. They read
                // that control even when the GE setting selects m_webBrowser for the map.
                if (webBrowserGoogleEarth != null)
                {
                    return webBrowserGoogleEarth.Height;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Property to get the width of the Browser surface to set the graphic size
        /// </summary>
        public int Web_W
        {
            get
            {
                if (webBrowserGoogleEarth != null)
                {
                    return webBrowserGoogleEarth.Width;
                }
                else
                {
                    return 0;
                }
            }
        }

        #region Facebook

        /// <summary>
        /// The graph's master pane is rendered to PNG in a memory stream. A text summary is built,
        /// and both are handed to an AuthorizeFB form shown beside the main form.
        /// </summary>
        private void pictureBoxFacebook_Click(object sender, EventArgs e)
        {
            string actualFlightDatas = "";
            MemoryStream ms = new MemoryStream();
            this.zedGraphControlGraph.MasterPane.GetImage().Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            // The summary starts with the note, followed by seven "label<TAB>value" lines using
            // localized labels and the current text box contents. The last line has no trailing
            // newline.
            actualFlightDatas += textBoxNote.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelFlightLength", true) + "\t" + textBoxFlightLength.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelSampleTime", true) + "\t" + textBoxSampleTime.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelMaxAltitude", true) + "\t" + textBoxMaxAlt.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelMinAltitude", true) + "\t" + textBoxMinAlt.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelMaxVario", true) + "\t" + textBoxMaxVario.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelMinVario", true) + "\t" + textBoxMinVario.Text + "\n";
            actualFlightDatas += m_localizator.GetLocalizedText("labelF5J_Alt", true) + "\t" + textBoxF5J_Alt.Text;

            try
            {
                // A failure while building the form is caught by the outer handler and a failure
                // in Show by the inner one. Both show the same localized message with the
                // exception text appended.
                m_facebookForm = new AuthorizeFB(ref m_localizator, ms, actualFlightDatas);

                try
                {
                    //Shows the facebook authorize form.
                    m_facebookForm.Show(this);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Problem with login to Facebook!", true) + ex.Message,
                m_localizator.GetLocalizedText("Error!", true));
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Problem with login to Facebook!", true) + ex.Message,
                m_localizator.GetLocalizedText("Error!", true));
            }
        }

        #endregion Facebook

        private void showMarkersToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region HelpBrowserCesium

        private void webBrowserGoogleEarth_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // The flag is set on every completed navigation and is never cleared in this file.
            m_isNavigated = true;
        }

        /// <summary>
        /// In GPS mode every record's HTML file is rewritten on disk so that its map div fits the
        /// resized browser. Afterwards the current flight is loaded again.
        /// </summary>
        private void webBrowserGoogleEarth_Resize(object sender, EventArgs e)
        {
            if ((m_deviceType == DEVICE.ALTIS_GPS) && (m_currentRecords != null))
            {
                foreach (GPS_Record record in m_currentRecords)
                {
                    string htmlText = File.ReadAllText(record.HTML_Address);
                    // lines[1] is the text between the first and second occurrences of "div",
                    // which is the first div's attributes and content up to its closing "</".
                    // Replace swaps every occurrence of that text for a new id and style. With a
                    // browser of 800 by 600 this gives height 575px and width 775px. Each file
                    // must contain "div" at least once, or indexing lines[1] throws.
                    string[] lines = Regex.Split(htmlText, "div");
                    htmlText = htmlText.Replace(lines[1],
                        " id=\"map3d\" style=\"height: " + (webBrowserGoogleEarth.Size.Height - 25).ToString() +
                        "px; width: " + (webBrowserGoogleEarth.Size.Width - 25).ToString() +
                        "px;\"></");

                    File.WriteAllText(record.HTML_Address, htmlText);
                }
            }

            mainTabControlMain.Refresh();

            if ((m_flightIndex >= 0) && (m_deviceType == DEVICE.ALTIS_GPS))
            {
                // The flight's own HTML is loaded only when IsConnectedToInternet reports a
                // connection; otherwise the browser shows m_webDefault.
                webBrowserGoogleEarth.Navigate((IsConnectedToInternet() == true) ? ((GPS_Record)m_currentRecords[m_flightIndex]).HTML_Address : m_webDefault);
                webBrowserGoogleEarth.Update();
            }
        }

        #endregion HelpBrowserCesium

        private void linkLabelLegend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (BelleRio.ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.KILOMETERS_PER_HOUR)
            {
                // The legend gets the km/h or mph limits of the selected flight, each with its
                // localized unit name. Any other speed setting falls back to the km/h limits.
                m_legend = new GPS_SpeedLegendForm(this, ((GPS_Record)m_currentRecords[m_flightIndex]).SpeedLimits, m_localizator.GetLocalizedText("KilometerPerHourSpeedUnit", true));
            }
            else if (BelleRio.ConfigFile.SettingsContainer.speedUnits == ConfigFile.Speed_Units.MILES_PER_HOUR)
            {
                m_legend = new GPS_SpeedLegendForm(this, ((GPS_Record)m_currentRecords[m_flightIndex]).SpeedLimitsInMiles, m_localizator.GetLocalizedText("MilePerHourSpeedUnit", true));
            }
            else
            {
                // Dummy setting to avoide null pointer exceptions
                m_legend = new GPS_SpeedLegendForm(this, ((GPS_Record)m_currentRecords[m_flightIndex]).SpeedLimits, m_localizator.GetLocalizedText("KilometerPerHourSpeedUnit", true));
            }

            m_legend.StartPosition = FormStartPosition.CenterScreen;
            m_legend.Text = m_localizator.GetLocalizedText("Legend", true);
            // The legend is shown modeless and its reference is kept in m_legend, so tab changes
            // can hide it and show it again without making a new form.
            m_legend.Show();
        }

        /// <summary>
        /// The map tab shows the legend link, its balloon tip and any existing legend, and hides
        /// the time-format checkbox. The graph tab does the reverse. Every other tab hides all of
        /// them.
        /// </summary>
        private void mainTabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mainTabControlMain.SelectedTab == mainTabPageGoogleEarth)
            {
                // A new ToolTip is created each time the map tab is selected. The hide calls on
                // the other tabs act on the most recent one.
                legendToolTip = new System.Windows.Forms.ToolTip();
                legendToolTip.ToolTipTitle = m_localizator.GetLocalizedText("Legend", true);
                legendToolTip.IsBalloon = true;
                legendToolTip.Show(m_localizator.GetLocalizedText("Speed color legend", true), linkLabelLegend);

                linkLabelLegend.Visible = true;
                linkLabelLegend.Enabled = true;
                checkBoxTimeFormat.Visible = false;
                checkBoxTimeFormat.Enabled = false;

                if (m_legend != null)
                {
                    m_legend.Visible = true;
                }
            }
            else if (mainTabControlMain.SelectedTab == mainTabPageGraph)
            {
                if (legendToolTip != null)
                {
                    legendToolTip.Hide(linkLabelLegend);
                }
                linkLabelLegend.Visible = false;
                linkLabelLegend.Enabled = false;

                if (m_legend != null)
                {
                    m_legend.Visible = false;
                }

                checkBoxTimeFormat.Visible = true;
                checkBoxTimeFormat.Enabled = true;
            }
            else
            {
                if (legendToolTip != null)
                {
                    legendToolTip.Hide(linkLabelLegend);
                }
                linkLabelLegend.Visible = false;
                linkLabelLegend.Enabled = false;
                checkBoxTimeFormat.Visible = false;
                checkBoxTimeFormat.Enabled = false;

                if (m_legend != null)
                {
                    m_legend.Visible = false;
                } 
            }

            // The recent-files list is refreshed after every tab change, whichever tab was chosen.
            UpdateRecentFiles();
        }

        private void OnWebBrowserConsoleMessage(object sender, CefSharp.ConsoleMessageEventArgs args)
        {
            // The text of each browser console message is passed unchanged to FillCameraParameters
            // on m_htmlFileIndex.
            m_htmlFileIndex.FillCameraParameters(args.Message);
        }

        private void OnFrameLoadEnd(object sender, CefSharp.FrameLoadEndEventArgs args)
        {
        }

        /// <summary>
        /// Clearing the reference stops mainTabControlMain_SelectedIndexChanged from showing or
        /// hiding that legend. The next click on the legend link creates a new one.
        /// </summary>
        public void ResetLegend()
        {
            m_legend = null;
        }

        public static string CesiumPath
        {
            get 
            {
                // Static, so the path can be read without a form instance.
                return m_cesiumPath;
            }
        }

        public bool TimeFormat
        {
            get
            {
                return m_timeFormat;
            }
            set
            {
                // The value is accepted only while the latch is 0, so a settings value lands only
                // before any user toggle. Setting 1 before writing Checked makes the resulting
                // CheckedChanged consume the 1 instead of redrawing. If Checked already equals the
                // value, no event fires, so the latch is left at 0.
                if (m_timeFormatUsed == 0)
                {
                    m_timeFormat = value;
                    // Block the config file data to be used
                    m_timeFormatUsed = (checkBoxTimeFormat.Checked != m_timeFormat) ? 1 : 0;
                    checkBoxTimeFormat.Checked = m_timeFormat;
                }
            }
        }

        /// <summary>
        /// Handle the time format
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The parameters of the event</param>
        private void checkBoxTimeFormat_CheckedChanged(object sender, EventArgs e)
        {
            // The latch has three states. At 0 the user has not toggled yet: the first change
            // moves it to 2 and redraws. At 1 the change came from the TimeFormat setter and is
            // consumed without a redraw, dropping back to 0. At 2 every change redraws, and the
            // setter is ignored from then on. For example, with the box unchecked, setting
            // TimeFormat to true sets the latch to 1, the event resets it to 0, and a later user
            // click sets it to 2 and calls UpdateGraph.
            if (m_timeFormatUsed == 0)
            {
                m_timeFormatUsed = 2;
                m_timeFormat = checkBoxTimeFormat.Checked;
                UpdateGraph();
            }
            else if (m_timeFormatUsed == 1)
            {
                m_timeFormatUsed = 0;
            }
            else if (m_timeFormatUsed == 2)
            {
                m_timeFormat = checkBoxTimeFormat.Checked;
                UpdateGraph();
            }
        }

        /// <summary>
        /// Modify ad settings, if the ad is being disabled
        /// </summary>
        /// <param name="notShowAgain"></param>
        public void changeAdShowOptions(bool notShowAgain)
        {
            // True stores m_versionAd in the ad_version setting; false resets ad_version to 0.
            if (notShowAgain)
            {
                ConfigFile.SettingsContainer.ad_version = m_versionAd;
            }
            else
            {
                ConfigFile.SettingsContainer.ad_version = 0;
            }
        }

        private void mainToolStripMenuItemTools_Click(object sender, EventArgs e)
        {

        }

        private void obtenexTreeViewFT_Flights_Load(object sender, EventArgs e)
        {

        }

        private void zedGraphControlGraph_Load(object sender, EventArgs e)
        {

        }

        private void TrajWallToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void mainTabPageGoogleEarth_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when called from a
            // finalizer. base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
