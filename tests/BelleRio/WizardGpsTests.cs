using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelleRio.DeviceVersion;
using BelleRio.Localization;
using BelleRio.Wizzard;
using Xunit;

namespace BelleRio.Tests
{
    /// <summary>
    /// Each wizard is built over a folder laid out like the device drive, created by Drive under
    /// the current directory.
    /// </summary>
    public class WizardGpsTests
    {
        /// <summary>
        /// 0x105 is 261, the number shown in the serial label and the viewer's title.
        /// </summary>
        const uint Serial = 0x00000105;
        /// <summary>
        /// Seven samples, so every downloaded record must report TotalSamples of 7.
        /// </summary>
        static readonly double[] Heights = { 0, 10, 25, 40, 30, 15, 3 };

        /// <summary>
        /// The device's drive: SETTINGS.dat (sample time 2.5 s, COM Frsky, firmware 1.2, throttle
        /// logged) and two flights.
        /// </summary>
        static string Drive(string parent)
        {
            // The folder name is fixed, so a rerun reuses it and the files are overwritten.
            string drive = Path.Combine(parent, "GPSDRIVE");
            Directory.CreateDirectory(drive);
            // Starts from the default block for this serial. Only the bytes listed in the summary
            // are changed.
            byte[] settings = GpsFile.Settings(Serial);
            settings[0] = 25;
            settings[1] = 6;
            settings[3] = 2;
            settings[5] = 1;
            File.WriteAllBytes(Path.Combine(drive, "SETTINGS.dat"), settings);
            GpsFile.Write(Path.Combine(drive, "GPS00001.dat"), new DateTime(2024, 5, 1, 10, 0, 0), Heights, 48.3, 18.1, 4);
            GpsFile.Write(Path.Combine(drive, "GPS00002.dat"), new DateTime(2024, 5, 1, 11, 0, 0), Heights, 48.4, 18.2, 4);
            return drive;
        }

        static WizzardGpsForm Wizard(mainForm main, string drive, bool enableDownloadMessage = false)
        {
            var loc = new Localizator(Support.LocalizationFolder);
            return new WizzardGpsForm(ref loc, main, drive, Serial, false, enableDownloadMessage, new List<FW_Detail>());
        }

        static string Text(Form form, string name) { return form.Controls.Find(name, true)[0].Text; }

        static ArrayList Records(mainForm main) { return Support.Field<ArrayList>(main, "m_currentRecords"); }

        [Fact]
        public void DeviceSettingsAreReadFromTheDrive()
        {
            using (var main = Support.MainWindow())
            using (var wizard = Wizard(main, Drive(Environment.CurrentDirectory)))
            {
                Assert.Equal("Serial Number :  261", Text(wizard, "labelSerialNumber"));
                Assert.Equal("FW Version :  1.2", Text(wizard, "labelFWVersion"));
                Assert.Equal("2.5", Text(wizard, "labelSampleTimeValue"));
                Assert.Equal("Frsky", Text(wizard, "labelComValue"));
                var throttle = (CheckBox)wizard.Controls.Find("checkBoxLogThrottleIn", true)[0];
                Assert.True(throttle.Checked);
                Assert.False(throttle.Enabled);
            }
        }

        [Fact]
        public void MissingSettingsFileIsReported()
        {
            // The current directory has no SETTINGS.dat because Drive puts it in the GPSDRIVE
            // subfolder, so loading must report the problem once.
            using (var main = Support.MainWindow())
            using (var ui = new Ui())
            using (var wizard = Wizard(main, Environment.CurrentDirectory))
            {
                Assert.StartsWith("Problem with settings reading!\n", ui.Messages.Single());
            }
        }

        [Fact]
        public void DownloadShowsTheFlightsInTheMainWindow()
        {
            using (var main = Support.MainWindow())
            using (var wizard = Wizard(main, Drive(Environment.CurrentDirectory), true))
            {
                // The folder for current downloads is named after serial 261. It is seeded with
                // GPS00009.dat so the test can check that a download leaves only the new flights
                // there.
                string current = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TalroRo", "BelleRio", "Altis_gps_current 261");
                Directory.CreateDirectory(current);
                GpsFile.Write(Path.Combine(current, "GPS00009.dat"), new DateTime(2024, 4, 1, 9, 0, 0), Heights, 48.3, 18.1, 4);

                // Declining the prompt must leave the main window without records.
                using (new Ui { Answer = DialogResult.No })
                    Support.Call(wizard, "buttonDownloadData_Click", wizard, EventArgs.Empty);
                Assert.Empty(Records(main));

                using (new Ui { Answer = DialogResult.Yes })
                    Support.Call(wizard, "buttonDownloadData_Click", wizard, EventArgs.Empty);

                Assert.Equal(DEVICE.ALTIS_GPS, main.DeviceType);
                Assert.Equal(2, Records(main).Count);
                Assert.All(Records(main).Cast<GPS_Record>(), r => Assert.Equal(Heights.Length, r.TotalSamples));
                var tree = (TreeView)main.Controls.Find("obtenexTreeViewFT_Flights", true)[0].Controls[0];
                Assert.Equal(2, tree.Nodes.Count);
                Assert.Equal(new[] { "GPS00001.dat", "GPS00002.dat" }, Directory.GetFiles(current).Select(Path.GetFileName).OrderBy(n => n));
                // The downloaded flights are also copied into the history folder.
                Assert.Equal(2, Directory.GetFiles(Support.Field<string>(wizard, "m_historyDataPath"), "GPS*.dat").Length);
            }
        }

        [Fact]
        public void EraseDeletesTheFlightsOnlyWhenConfirmed()
        {
            using (var main = Support.MainWindow())
            {
                string drive = Drive(Environment.CurrentDirectory);
                using (var wizard = Wizard(main, drive))
                {
                    // Declining keeps both flight files on the drive.
                    using (new Ui { Answer = DialogResult.No })
                        Support.Call(wizard, "buttonEraseData_Click", wizard, EventArgs.Empty);
                    Assert.Equal(2, Directory.GetFiles(drive, "GPS*.dat").Length);

                    using (var ui = new Ui { Answer = DialogResult.Yes })
                    {
                        Support.Call(wizard, "buttonEraseData_Click", wizard, EventArgs.Empty);
                        Assert.Equal(new[] { "Do you want to erase data?", "Data erased!" }, ui.Messages);
                    }
                    Assert.Empty(Directory.GetFiles(drive, "GPS*.dat"));
                    // Erasing removes only the flight files; the settings file stays.
                    Assert.True(File.Exists(Path.Combine(drive, "SETTINGS.dat")));
                }
            }
        }

        [Fact]
        public void UpgradeOpensTheFirmwareWizardForTheDriveAfterTheWarning()
        {
            using (var main = Support.MainWindow())
            {
                string drive = Drive(Environment.CurrentDirectory);
                using (var wizard = Wizard(main, drive))
                {
                    object device = null, driveLetter = null;
                    // Declining the warning must stop the upgrade wizard from opening.
                    using (var ui = new Ui { Answer = DialogResult.No })
                    {
                        ui.Forms["FirmwareUpgradeWizard"] = f => { device = DEVICE.NONE; f.Close(); };
                        Support.Call(wizard, "buttonUpadateFirmware_Click", wizard, EventArgs.Empty);
                        Assert.Null(device);

                        ui.Answer = DialogResult.Yes;
                        ui.Forms["FirmwareUpgradeWizard"] = f =>
                        {
                            device = Support.Field<DEVICE>(f, "m_deviceType");
                            driveLetter = Support.Field<string>(f, "m_driveLetter");
                            f.Close();
                        };
                        Support.Call(wizard, "buttonUpadateFirmware_Click", wizard, EventArgs.Empty);
                        string warning = "Data on your device could be lost after the firmware upgrade! Do you want to continue?";
                        // The warning is shown once for each attempt, declined or accepted.
                        Assert.Equal(new[] { warning, warning }, ui.Messages);
                    }
                    Assert.Equal(DEVICE.ALTIS_GPS, device);
                    Assert.Equal(drive, driveLetter);

                    device = null;
                    // A drive path that does not exist gives an error with no warning, and the
                    // upgrade wizard is not opened.
                    wizard.DriveLetter = Path.Combine(drive, "gone");
                    using (var ui = new Ui())
                    {
                        ui.Forms["FirmwareUpgradeWizard"] = f => { device = DEVICE.NONE; f.Close(); };
                        Support.Call(wizard, "buttonUpadateFirmware_Click", wizard, EventArgs.Empty);
                        Assert.Equal(new[] { "The destination drive does not exist!" }, ui.Messages);
                    }
                    Assert.Null(device);
                }
            }
        }

        /// <summary>
        /// The flight's header settings get sample time 2.5 s, COM Graupner and firmware 1.3; the
        /// block's checksum byte is written anew.
        /// </summary>
        [Fact]
        public void ViewerShowsTheSettingsOfALoadedFlight()
        {
            string path = Path.Combine(Support.ScratchFolder(), "GPS00001.dat");
            GpsFile.Write(path, new DateTime(2024, 5, 1, 10, 0, 0), Heights, 48.3, 18.1, 4);
            byte[] bytes = File.ReadAllBytes(path);
            bytes[20] = 25;
            bytes[21] = 4;
            bytes[23] = 3;
            // The last byte of the header block is the bitwise NOT of the XOR of bytes 0–30. It is
            // recomputed because those bytes were just changed.
            bytes[31] = (byte)~bytes.Take(31).Aggregate((a, b) => (byte)(a ^ b));
            File.WriteAllBytes(path, bytes);

            using (new Ui())
            using (var main = new mainForm(path, Support.LocalizationFolder))
            {
                var loc = new Localizator(Support.LocalizationFolder);
                using (var viewer = new WizzardGpsForm(ref loc, ((GPS_Record)Records(main)[0]).DeviceSettings, true))
                {
                    // Shown first because a control's Visible reads false while its form is not
                    // displayed, which would hide a wrong result.
                    viewer.Show();
                    Assert.Equal("Altis GPS  SN: 261", viewer.Text);
                    Assert.Equal("FW Version :  1.3", Text(viewer, "labelFWVersion"));
                    Assert.Equal("2.5", Text(viewer, "labelSampleTimeValue"));
                    Assert.Equal("Graupner", Text(viewer, "labelComValue"));
                    // Only the settings labels stay visible in this view; download, erase and
                    // upgrade are hidden.
                    Assert.True(viewer.Controls.Find("labelComValue", true)[0].Visible);
                    Assert.False(viewer.Controls.Find("buttonDownloadData", true)[0].Visible);
                    Assert.False(viewer.Controls.Find("buttonEraseData", true)[0].Visible);
                    Assert.False(viewer.Controls.Find("buttonUpgradeFirmware", true)[0].Visible);
                }
            }
        }
    }
}
