/*
 * Runs the Altis V4 settings wizard (WizardAltForm) against a scratch folder that stands in for
 * the device drive, and checks what it shows, saves, downloads, erases and formats. Each fact
 * builds a drive with Drive(), filling it from V4Settings(), Preset() records and two flight
 * files. It then opens the wizard through Wizard() and reads or drives private controls and
 * handlers by name through Support. A Ui instance answers the dialogs with its Answer and records
 * their texts in Messages. Its Forms handlers close any nested form as soon as it opens, so the
 * calls that open one return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BelleRio.Localization;
using BelleRio.Wizzard;
using Xunit;

namespace BelleRio.Tests
{
    public class WizardV4Tests
    {
        /// <summary>
        /// Written into the settings and both flight files, and expected back in the serial label,
        /// the viewer title and the application-data folder names, so all of these must agree.
        /// </summary>
        const uint Serial = 0x00010204;
        /// <summary>
        /// Twelve altitudes peaking at 72; the second flight doubles them, which gives the 144
        /// asserted in the download test.
        /// </summary>
        static readonly double[] Climb = { 0, 10, 25, 45, 60, 70, 72, 65, 50, 30, 10, 0 };

        /// <summary>
        /// A V4 set up for thermal duration: altitude trigger at 10 m with overwrite, altitude and
        /// time switch with anti-zoom, throttle slow-down and height limit, a start-time check, six
        /// measure screens, JETI on port A and Futaba on port B, M-Link addresses, seven flights.
        /// </summary>
        static byte[] V4Settings(byte fwMajor = 2)
        {
            byte[] s = FltFile.Settings(Serial);
            new byte[] { 0x23, 0x90, 200, 0, 30, 0, 9, 0 }.CopyTo(s, 0);
            s[9] = 3;
            s[10] = 10;
            s[16] = 1;
            new byte[] { 1, 2, 3, 4, 6, 0, 0x21 }.CopyTo(s, 17);
            // Only this byte differs between tests; with 5 here the wizard offers the three-entry
            // competition port list.
            s[24] = fwMajor;
            s[26] = 5;
            s[27] = 150;
            new byte[] { 25, 12, 0, 0, 7, 0, 180, 0, 210, 0 }.CopyTo(s, 32);
            new byte[] { 0xF4, 0x01, 0x2C, 0x01, 0x21, 0x43, 0x65, 0x87 }.CopyTo(s, 68);
            new byte[] { 0x09, 0xBA, 0x0C, 10, 1 }.CopyTo(s, 80);
            return s;
        }

        /// <summary>
        /// With an 8-character name, builds one 31-byte competition record: "CDEF", the name, three
        /// ushorts in machine byte order, nine bytes with screen at the second and com at the
        /// fifth, a check byte and "END" (4 + 8 + 6 + 9 + 1 + 3).
        /// </summary>
        static byte[] Preset(string name, int options, int altitude, int time, int screen, int com, bool goodCrc = true)
        {
            var r = new List<byte>(Encoding.ASCII.GetBytes("CDEF" + name));
            r.AddRange(BitConverter.GetBytes((ushort)options));
            r.AddRange(BitConverter.GetBytes((ushort)altitude));
            r.AddRange(BitConverter.GetBytes((ushort)time));
            r.AddRange(new byte[] { 0, (byte)screen, 0, 0, (byte)com, 0, 0, 0, 0 });
            byte crc = 0xFF;
            // The check starts at 0xFF and XORs every byte after the 4-byte tag up to the check
            // byte, so indices 4 to 26.
            for (int i = 4; i < 27; i++) crc ^= r[i];
            // The complement always differs from the real value, so a record built with goodCrc
            // false never passes the check.
            r.Add(goodCrc ? crc : (byte)~crc);
            r.AddRange(Encoding.ASCII.GetBytes("END"));
            return r.ToArray();
        }

        /// <summary>
        /// The default definition file; "BROKEN" carries a bad check byte, so only the other three
        /// must reach the competition list.
        /// </summary>
        static readonly byte[][] Presets =
        {
            Preset("CUSTOM  ", 0, 0, 0, 1, 0),
            Preset("ALES200 ", 3, 200, 600, 1, 0x08),
            Preset("BROKEN  ", 0, 0, 0, 1, 0, goodCrc: false),
            Preset("F5J     ", 0x0802, 0, 30, 0, 0x00)
        };

        /// <summary>
        /// A missing settings array leaves SETTINGS.dat unwritten. Passing no presets writes the
        /// four defaults back to back into COMPETIT.DEF.
        /// </summary>
        static string Drive(byte[] settings, params byte[][] presets)
        {
            string drive = Path.Combine(Support.ScratchFolder(), "AE_DISK");
            Directory.CreateDirectory(drive);
            if (settings != null) File.WriteAllBytes(Path.Combine(drive, "SETTINGS.dat"), settings);
            File.WriteAllBytes(Path.Combine(drive, "COMPETIT.DEF"), (presets.Length > 0 ? presets : Presets).SelectMany(p => p).ToArray());
            FltFile.Write(Path.Combine(drive, "FLT00001.dat"), Climb, 3, Serial);
            // Same climb doubled, so this flight's peak is 144; it differs from the first in the
            // number argument too.
            FltFile.Write(Path.Combine(drive, "FLT00002.dat"), Climb.Select(a => a * 2).ToArray(), -1, Serial);
            return drive;
        }

        /// <summary>
        /// As mainForm opens the wizard for a V4 found on a drive.
        /// </summary>
        static WizardAltForm Wizard(mainForm main, string drive)
        {
            // The localizator is read from the main window's private field because the constructor
            // takes it by ref.
            Localizator loc = Support.Field<Localizator>(main, "m_localizator");
            return new WizardAltForm(ref loc, main, drive, Serial, false, true, new List<FW_Detail>());
        }

        /// <summary>
        /// Controls and flags are read by field name, so renaming one in the form breaks these
        /// tests only at run time.
        /// </summary>
        static T C<T>(Form form, string name) { return Support.Field<T>(form, name); }

        static decimal Value(Form form, string name) { return C<NumericUpDown>(form, name).Value; }

        static int Index(Form form, string name) { return C<ComboBox>(form, name).SelectedIndex; }

        /// <summary>
        /// Pumps the message loop for up to 20 seconds so that queued UI work can run. The final
        /// assert turns a timeout into a test failure.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end) Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>
        /// Returns bare file names so flight lists from different folders can be compared directly.
        /// </summary>
        static string[] Flights(string drive) { return Directory.GetFiles(drive, "FLT*.dat").Select(Path.GetFileName).ToArray(); }

        static byte[] Command(string drive) { return File.ReadAllBytes(Path.Combine(drive, "COMMANDS.dat")); }

        /// <summary>
        /// Expected COMMANDS.dat contents: 4096 bytes, the command at offsets 0 and 4 and twice it
        /// at offset 8. For example, 1 gives 1, 1, 2 and 3 gives 3, 3, 6.
        /// </summary>
        static byte[] CommandBytes(int command)
        {
            var b = new byte[0x1000];
            b[0] = b[4] = (byte)command;
            b[8] = (byte)(2 * command);
            return b;
        }

        [Fact]
        public void SettingsShowInTheControlsAndSaveBackWithOnlyTheEditedBytesChanged()
        {
            byte[] settings = V4Settings();
            string drive = Drive(settings);
            using (var main = Support.MainWindow())
            using (var ui = new Ui())
            using (var wizard = Wizard(main, drive))
            {
                // The first block checks that every stored value reaches its control before
                // anything is edited; no dialog may appear while loading.
                Assert.Equal(1.0m, Value(wizard, "numericUpDownSampleTime"));
                Assert.Equal(10, Value(wizard, "numericUpDownTrigAlt"));
                Assert.Equal(0, Index(wizard, "comboBoxTrigType"));
                Assert.True(C<CheckBox>(wizard, "checkBoxAltitudeSwitch").Checked);
                Assert.Equal(200, Value(wizard, "numericUpDownAltSwitch"));
                Assert.Equal(30, Value(wizard, "numericUpDownTimeSwitch"));
                Assert.Equal(1, Index(wizard, "comboBoxCOMA"));
                Assert.Equal(2, Index(wizard, "comboBoxCOMB"));
                Assert.True(C<RadioButton>(wizard, "radioButtonMeas6R").Checked);
                Assert.Equal(new[] { 1, 2, 3, 4, 6, 0 }, Enumerable.Range(1, 6).Select(i => Index(wizard, "comboBoxMeas" + i)));
                Assert.Equal(3, Value(wizard, "numericUpDownScreenToggleTime"));
                Assert.Equal(5, Value(wizard, "numericUpDownSettingsScreenDuration"));
                Assert.True(C<CheckBox>(wizard, "checkBoxLogTemp").Checked);
                Assert.Equal(1.5m, Value(wizard, "numericUpDownAntiZoom"));
                Assert.Equal(300, Value(wizard, "numericUpDownHeightLimit"));
                Assert.Equal(10, Value(wizard, "numericUpDownCustomStartTime"));
                Assert.Equal("Serial Number :  " + Serial, C<Label>(wizard, "labelSerialNumber").Text);
                Assert.Equal("FW Version :  2.5", C<Label>(wizard, "labelFWVersion").Text);
                Assert.Empty(ui.Messages);

                // Three edits whose bytes are known: sample time, altitude switch and port B.
                C<NumericUpDown>(wizard, "numericUpDownSampleTime").Value = 0.5m;
                C<NumericUpDown>(wizard, "numericUpDownAltSwitch").Value = 300;
                C<ComboBox>(wizard, "comboBoxCOMB").SelectedIndex = 4;
                Support.Call(wizard, "buttonSaveSettings_Click", wizard, EventArgs.Empty);

                // Patches the expected image to match. Sample time 0.5 is stored as 5 at byte 8.
                // Altitude switch 300 is stored little-endian at bytes 2 and 3 (0x2C, 0x01). Port
                // B index 4 turns 0x21 into 0x41 at byte 23, where the high nibble follows port B
                // and the low nibble keeps port A's 1.
                settings[8] = 5;
                settings[2] = 300 & 0xFF; settings[3] = 300 >> 8;
                settings[23] = 0x41;
                byte[] saved = File.ReadAllBytes(Path.Combine(drive, "SETTINGS.dat"));
                // Every unedited byte of the first 100 must come back unchanged, and everything
                // the wizard writes after them must be zero.
                Assert.Equal(settings, saved.Take(100));
                Assert.All(saved.Skip(100), b => Assert.Equal(0, b));
                Assert.Equal(new[] { "Settings are successfully saved!" }, ui.Messages);
            }
        }

        [Fact]
        public void DownloadHandsTheFlightsToTheMainWindow()
        {
            string drive = Drive(V4Settings());
            // The download goes to shared application data rather than the scratch folder, so the
            // finally block removes both folders.
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TalroRo", "BelleRio");
            string current = Path.Combine(data, "Altis_v4_current " + Serial), history = Path.Combine(data, "Altis_v4_history " + Serial);
            try
            {
                using (var main = Support.MainWindow())
                using (var ui = new Ui { Answer = DialogResult.Yes })
                using (var wizard = Wizard(main, drive))
                {
                    Directory.CreateDirectory(current);
                    // A stale flight pre-seeded in the current folder. The later comparison
                    // requires it to be gone, so the folder must end up holding exactly the
                    // drive's flights.
                    File.WriteAllText(Path.Combine(current, "FLT00009.dat"), "old");
                    wizard.Show();
                    Support.Call(wizard, "buttonDownloadData_Click", wizard, EventArgs.Empty);
                    var records = Support.Field<ArrayList>(main, "m_currentRecords");
                    // The download completes asynchronously. The test waits for both records in
                    // the main window and for the status bar to return to "...".
                    WaitFor(() => records != null && records.Count == 2 && C<Label>(wizard, "labelStatusBar").Text == "...");

                    Assert.Equal(new[] { "Do you want to download data?" }, ui.Messages);
                    Assert.Equal(Flights(drive), Flights(current));
                    // Each download makes one subfolder in the history folder holding the same
                    // flights.
                    Assert.Equal(Flights(drive), Flights(Directory.GetDirectories(history).Single()));
                    var tree = (TreeView)main.Controls.Find("obtenexTreeViewFT_Flights", true)[0].Controls[0];
                    Assert.Equal(new[] { "Flight #1", "Flight #2" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Record 1 is the doubled flight, so its altitude at the maximum index must be
                    // 144 to zero decimal places.
                    Assert.Equal(144, ((GarroVio.FlightRecord)records[1]).GetAltitudeAt(((GarroVio.FlightRecord)records[1]).MaxAltIndex), 0);
                }
            }
            finally
            {
                if (Directory.Exists(current)) Directory.Delete(current, true);
                if (Directory.Exists(history)) Directory.Delete(history, true);
            }
        }

        [Fact]
        public void DeclinedDownloadStillWarnsBeforeTheFirmwareUpgrade()
        {
            using (var main = Support.MainWindow())
            using (var ui = new Ui { Answer = DialogResult.No })
            using (var wizard = Wizard(main, Drive(V4Settings())))
            {
                wizard.Show();
                // Closes the upgrade wizard as soon as it opens, so the click handler returns. The
                // point is that the data-loss warning still appears after a declined download.
                ui.Forms["FirmwareUpgradeWizard"] = f => f.Close();
                Support.Call(wizard, "buttonDownloadData_Click", wizard, EventArgs.Empty);
                Support.Call(wizard, "buttonUpgradeFirmware_Click", wizard, EventArgs.Empty);
                Assert.Equal(new[] { "Do you want to download data?", "Data on your device could be lost after the firmware upgrade! Do you want to continue?" }, ui.Messages);
            }
        }

        [Fact]
        public void EraseRemovesTheFlightsAndResetsTheFlightCounterWhenAsked()
        {
            string drive = Drive(V4Settings());
            using (var main = Support.MainWindow())
            using (var ui = new Ui { Answer = DialogResult.Yes })
            using (var wizard = Wizard(main, drive))
            {
                wizard.Show();
                Support.Call(wizard, "buttonEraseData_Click", wizard, EventArgs.Empty);
                // Answering Yes to everything gives four messages: erase question, confirmation,
                // counter-reset question and reconnect notice. The wizard then writes command 1
                // and disposes itself.
                WaitFor(() => ui.Messages.Count == 4);

                Assert.Empty(Flights(drive));
                Assert.Equal(new[] { "Do you want to erase data?", "Data erased!", "Do you also want to reset flight counter?",
                                     "The reseting is compelete, the device must disconnect device and then re-connect!" }, ui.Messages);
                Assert.Equal(CommandBytes(1), Command(drive));
                Assert.True(wizard.IsDisposed);
            }
        }

        [Fact]
        public void FormatWritesItsCommandBesideAPendingOne()
        {
            string drive = Drive(V4Settings());
            using (var main = Support.MainWindow())
            using (var ui = new Ui())
            {
                Localizator loc = Support.Field<Localizator>(main, "m_localizator");
                // The three-argument constructor formats instead of opening settings. It writes
                // command 2, so the first expected file is 2, 2, 4.
                new WizardAltForm(ref loc, main, drive);
                WaitFor(() => ui.Messages.Count == 1);
                Assert.Equal(CommandBytes(2), Command(drive));
                Assert.Equal("The formatting is compelete, the device must disconnect device and then re-connect!", ui.Messages[0]);

                // With command 1 already pending, the result must be 3, 3, 6, the bitwise merge of
                // both commands' bytes rather than an overwrite.
                File.WriteAllBytes(Path.Combine(drive, "COMMANDS.dat"), CommandBytes(1));
                new WizardAltForm(ref loc, main, drive);
                WaitFor(() => ui.Messages.Count == 2);
                Assert.Equal(CommandBytes(3), Command(drive));
            }
        }

        [Fact]
        public void ViewerShowsTheSettingsOfAFlightReadOnly()
        {
            byte[] settings = V4Settings();
            string drive = Drive(settings);
            string flight = Path.Combine(drive, "FLT00001.dat");
            byte[] file = File.ReadAllBytes(flight);
            // Copies the settings into the flight file so the viewer reads the same values the
            // device wizard reads from SETTINGS.dat.
            for (int i = 0; i < settings.Length; i++)
            {
                // The settings follow the 20 header bytes, in frames of 31 bytes and a check byte.
                int p = 20 + i, at = p / 31 * 32 + p % 31;
                // Folding old XOR new into the frame's check byte keeps an XOR over the frame
                // unchanged. Example: i = 0 gives p = 20, written at 20 with check byte 31; i = 11
                // gives p = 31, which moves past the check byte to 32, with check byte 63.
                file[p / 31 * 32 + 31] ^= (byte)(file[at] ^ settings[i]);
                file[at] = settings[i];
            }
            File.WriteAllBytes(flight, file);

            // The main window opens the patched flight, and ShowDeviceInfo opens a viewer built
            // from that flight's settings.
            using (var main = new mainForm(flight, Support.LocalizationFolder))
            using (var ui = new Ui())
            using (var device = Wizard(main, drive))
            {
                var controls = new[] { "numericUpDownSampleTime", "numericUpDownTrigAlt", "numericUpDownAltSwitch", "numericUpDownTimeSwitch",
                                       "numericUpDownScreenToggleTime", "numericUpDownSettingsScreenDuration", "comboBoxTrigType", "comboBoxCOMA",
                                       "comboBoxCOMB", "comboBoxMeas1", "comboBoxMeas5", "checkBoxAltitudeSwitch", "checkBoxTimeSwitch",
                                       "checkBoxLogTemp", "radioButtonMeas6R", "labelSerialNumber", "labelFWVersion", "numericUpDownAntiZoom",
                                       "numericUpDownPwmOutDownTime", "numericUpDownHeightLimit", "numericUpDownCustomStartTime",
                                       "checkBoxCustomStartCheck", "checkBoxOverwriteData", "numericUpDownEnergySwitch" };
                // Renders each control as text (value, index, checked state or label) so the
                // viewer and the device wizard can be compared as one array.
                Func<Form, string[]> shown = f => controls.Select(n =>
                {
                    object c = Support.Field<object>(f, n);
                    return c is NumericUpDown ? ((NumericUpDown)c).Value.ToString() : c is ComboBox ? ((ComboBox)c).SelectedIndex.ToString()
                         : c is CheckBox ? ((CheckBox)c).Checked.ToString() : c is RadioButton ? ((RadioButton)c).Checked.ToString() : ((Label)c).Text;
                }).ToArray();
                string[] inViewer = null;
                bool deviceButtons = true, editable = true;
                string title = null;
                // Captures the viewer's state as it opens, then closes it so ShowDeviceInfo
                // returns.
                ui.Forms["WizardAltForm"] = f =>
                {
                    inViewer = shown(f);
                    deviceButtons = C<Button>(f, "buttonDownloadData").Visible || C<Button>(f, "buttonEraseData").Visible;
                    // Read-only means the general settings group is disabled and the finish tab
                    // has been removed.
                    editable = C<GroupBox>(f, "groupBoxGeneralLoggingSettings").Enabled || C<TabControl>(f, "tabControlWizzard").TabPages.Contains(C<TabPage>(f, "tabFinish"));
                    title = f.Text;
                    f.Close();
                };
                Support.Call(main, "ShowDeviceInfo");

                Assert.Equal(shown(device), inViewer);
                Assert.False(deviceButtons);
                Assert.False(editable);
                Assert.Equal("Altis v4  SN: " + Serial, title);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void MissingSettingsFileClosesTheWizardWithTheReconnectMessage()
        {
            string drive = Drive(null);
            using (var main = Support.MainWindow())
            using (var ui = new Ui())
            {
                // Without SETTINGS.dat the constructor reports an error, asks for a reconnect and
                // disposes the form before returning.
                var wizard = Wizard(main, drive);
                Assert.True(wizard.IsDisposed);
                Assert.StartsWith("Error!", ui.Messages[0]);
                Assert.Equal("Please reconnect device!", ui.Messages.Last());
            }
        }

        [Fact]
        public void CompetitionPresetsComeFromTheDefinitionFileWithoutBadRecords()
        {
            using (var main = Support.MainWindow())
            using (var ui = new Ui())
            {
                using (var wizard = Wizard(main, Drive(V4Settings())))
                {
                    var competition = C<ComboBox>(wizard, "comboBoxCompetition");
                    // The list keeps the file order minus the record with the bad check byte, and
                    // starts on the first entry.
                    Assert.Equal(new[] { "CUSTOM  ", "ALES200 ", "F5J     " }, competition.Items.Cast<string>());
                    Assert.Equal(0, competition.SelectedIndex);

                    competition.SelectedIndex = 2;
                    // Setting the index alone does not apply a preset; the committed-selection
                    // handler copies the F5J record's options, time 30 and port codes 0 into the
                    // controls.
                    Support.Call(wizard, "comboBoxCompetition_SelectionChangeCommitted", competition, EventArgs.Empty);
                    Assert.False(C<CheckBox>(wizard, "checkBoxAltitudeSwitch").Checked);
                    Assert.True(C<CheckBox>(wizard, "checkBoxTimeSwitch").Checked);
                    Assert.True(C<CheckBox>(wizard, "checkBoxEnergySwitch").Checked);
                    Assert.Equal(30, Value(wizard, "numericUpDownTimeSwitch"));
                    Assert.True(C<RadioButton>(wizard, "radioButtonF5J").Checked);
                    Assert.Equal(0, Index(wizard, "comboBoxCOMA"));
                    Assert.Equal(0, Index(wizard, "comboBoxCOMB"));
                    Assert.Equal(2, competition.SelectedIndex);

                    C<NumericUpDown>(wizard, "numericUpDownTimeSwitch").Value = 45;
                    // Any manual edit after a preset sends the selection back to the first, custom
                    // entry.
                    Assert.Equal(0, competition.SelectedIndex);
                }
                // The same ui spans all three wizards, so this emptiness also makes the next
                // block's single message the only one so far.
                Assert.Empty(ui.Messages);

                // With only the corrupt record, the wizard falls back to 11 built-in presets,
                // deletes the definition file and warns once.
                string drive = Drive(V4Settings(), Presets[2]);
                using (var wizard = Wizard(main, drive))
                {
                    Assert.Equal(11, C<ComboBox>(wizard, "comboBoxCompetition").Items.Count);
                    Assert.False(File.Exists(Path.Combine(drive, "COMPETIT.DEF")));
                    Assert.Equal(new[] { "Some settings are invalid. Please check your settings." }, ui.Messages);
                }

                byte[] beyond = V4Settings();
                beyond[34] = 12; // the stored competition lies past the 11 defaults
                using (var wizard = Wizard(main, Drive(beyond, Presets[2])))
                    Assert.Equal(11, C<ComboBox>(wizard, "comboBoxCompetition").Items.Count);
            }
        }

        [Fact]
        public void CompetitionFirmwareOffersItsOwnPortListAndKeepsTheDeviceCodes()
        {
            byte[] settings = V4Settings(fwMajor: 5);
            // Code 0x08 on port A must show as Keyboard, index 1, in the competition list.
            settings[23] = 0x08;
            string drive = Drive(settings);
            using (var main = Support.MainWindow())
            using (var ui = new Ui())
            using (var wizard = Wizard(main, drive))
            {
                var portA = C<ComboBox>(wizard, "comboBoxCOMA");
                Assert.Equal(new[] { "None", "Keyboard", "Button_Sensor" }, portA.Items.Cast<string>());
                Assert.Equal(1, portA.SelectedIndex);
                Assert.False(C<ComboBox>(wizard, "comboBoxCOMB").Enabled);

                portA.SelectedIndex = 2;
                Support.Call(wizard, "buttonSaveSettings_Click", wizard, EventArgs.Empty);
                // Choosing Button_Sensor, index 2, must store its device code 11 rather than the
                // list index.
                Assert.Equal(11, File.ReadAllBytes(Path.Combine(drive, "SETTINGS.dat"))[23]);
            }
        }

        [Fact]
        public void KeysDownloadEraseAndCloseAndAnEditIsOfferedForSaving()
        {
            string drive = Drive(V4Settings());
            using (var main = Support.MainWindow())
            using (var wizard = Wizard(main, drive))
            {
                wizard.Show();
                // The key handler is tried only after the wizard has flagged itself shown. The Ui
                // instances are created afterwards, so only the key-driven dialogs are recorded.
                WaitFor(() => C<bool>(wizard, "m_formShown"));
                using (var ui = new Ui { Answer = DialogResult.No })
                {
                    Support.Call(wizard, "WizardAltForm_KeyDown", wizard, new KeyEventArgs(Keys.Control | Keys.D));
                    Support.Call(wizard, "WizardAltForm_KeyDown", wizard, new KeyEventArgs(Keys.Control | Keys.E));
                    // Both prompts are declined, so neither download nor erase runs and both
                    // flights stay on the drive.
                    Assert.Equal(new[] { "Do you want to download data?", "Do you want to erase data?" }, ui.Messages);
                    Assert.Equal(2, Flights(drive).Length);
                }
                using (var ui = new Ui { Answer = DialogResult.Yes })
                {
                    C<NumericUpDown>(wizard, "numericUpDownSampleTime").Value = 2.5m;
                    // Escape after an edit asks to save first; answering Yes saves 2.5 as 25 at
                    // byte 8 and closes the wizard.
                    Support.Call(wizard, "WizardAltForm_KeyDown", wizard, new KeyEventArgs(Keys.Escape));
                    Assert.True(wizard.IsDisposed);
                    Assert.Equal(new[] { "Do you want to save changed settings to the device?", "Settings are successfully saved!" }, ui.Messages);
                    Assert.Equal(25, File.ReadAllBytes(Path.Combine(drive, "SETTINGS.dat"))[8]);
                }
            }
        }
    }
}
