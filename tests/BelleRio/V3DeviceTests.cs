/*
 * Talks to an Altis V3 over a serial link served by a Python script on a pseudo-terminal, first
 * through ADB_Protocol directly and then through the Device menu's DeviceAltFormADB. StandIn owns
 * the script's process for the length of a using block; its options make the script send a wrong
 * checksum or stop a download early. V3 opens the form as the user does, runs a job on it and
 * returns the message texts, then restores the settings it saved. Request and Until wait with
 * bounded polling, so a silent device fails a test instead of hanging it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ADB_Comm;
using BelleRio.Device;
using GarroVio;
using Xunit;

namespace BelleRio.Tests
{
    /// <summary>
    /// The Altis V3 over its serial link, against the stand-in stubs/v3/adb_device.py on a
    /// pseudo-terminal. Mono opens a pseudo-terminal only with stubs/v3/ioctl_shim.so preloaded
    /// (LD_PRELOAD, see README), which a running process cannot load for itself.
    /// </summary>
    public class V3DeviceTests
    {
        /// <summary>
        /// The script is told this path through --link, and every test opens the same path.
        /// </summary>
        const string Port = "/dev/ttyUSB99";

        /// <summary>
        /// Runs the script for the length of a using block; the constructor blocks until the script
        /// has started, and Dispose ends it and waits for the process to exit.
        /// </summary>
        sealed class StandIn : IDisposable
        {
            readonly Process m_process;

            public StandIn(string options = "")
            {
                // The shim must already be mapped into this process, which /proc/self/maps lists.
                // Without it, the test fails at once with a message saying how to run it.
                Assert.True(File.ReadAllText("/proc/self/maps").Contains("ioctl_shim.so"), "run the tests with LD_PRELOAD=<root>/stubs/v3/ioctl_shim.so (README)");
                string script = Path.Combine(Support.Root, "stubs", "v3", "adb_device.py");
                m_process = Process.Start(new ProcessStartInfo("python3", script + " --link " + Port + " " + options) { UseShellExecute = false, RedirectStandardOutput = true });
                // Reading one line blocks until the script writes its first output line, before
                // any test opens the port.
                m_process.StandardOutput.ReadLine();
            }

            public void Dispose()
            {
                // Signal 15 is SIGTERM, sent through libc's kill.
                kill(m_process.Id, 15);
                m_process.WaitForExit();
            }

            [DllImport("libc")]
            static extern int kill(int pid, int signal);
        }

        /// <summary>
        /// Sends one request and returns its single reply. Each reply is copied into a new
        /// ADB_Message as it arrives, and the loop waits at most 100 times 10 ms, about one second,
        /// stopping at the first reply. The handler is removed before returning, so replies to
        /// later requests do not land in this list; Single throws when no reply came or when more
        /// than one did.
        /// </summary>
        static ADB_Message Request(ADB_Protocol adb, Action send)
        {
            var replies = new List<ADB_Message>();
            ADB_Protocol.MessageReceivedEventHandler keep = (s, e) => replies.Add(new ADB_Message { ID = e.message.ID, data = e.message.data, error = e.message.error });
            adb.MessageReceived += keep;
            send();
            for (int i = 0; i < 100 && replies.Count == 0; i++) Thread.Sleep(10);
            adb.MessageReceived -= keep;
            return replies.Single();
        }

        [Fact]
        public void StuffedBytesCrossTheLineBothWays()
        {
            // The array mixes the values 0x1A, 0x1B, 0x1D and 0x1F, which this test expects to
            // cross the link intact in both directions; the 11 passed below is its length.
            byte[] settings = { 0x1A, 0x1B, 0x1D, 0x1F, 0x1A, 0x1B, 0x1D, 0x1F, 0x1D, 1, 0x1B };
            using (new StandIn())
            {
                var adb = new ADB_Protocol(Port, 115200, ADB_Protocol.ADB_Type.MASTER, 0);
                // Every test here takes OpenPort returning false as a successful open.
                Assert.False(adb.OpenPort());
                try
                {
                    // Request ID 7 writes the array, and its reply carries the same ID with error
                    // 0.
                    ADB_Message written = Request(adb, () => adb.ADB_SendArray(1, 7, settings, 11));
                    Assert.Equal(7, written.ID);
                    Assert.Equal(0, written.error);

                    ADB_Message read = Request(adb, () => adb.ADB_SendByte(1, 6, 0));
                    Assert.Equal(0, read.error);
                    // ID 6 reads the settings back: the first nine bytes match what was written,
                    // followed by four bytes the script sends after them.
                    Assert.Equal(settings.Take(9).Concat(new byte[] { 0x3A, 0x98, 1, 0x1B }), read.data);
                }
                finally
                {
                    // Closing in finally frees the port for the next test.
                    adb.ClosePort();
                }
            }
        }

        [Fact]
        public void AReplyWithAWrongChecksumIsFlaggedAndTheFormGivesUpAfterItsRetries()
        {
            using (new StandIn("--bad-checksum"))
            {
                var adb = new ADB_Protocol(Port, 115200, ADB_Protocol.ADB_Type.MASTER, 0);
                Assert.False(adb.OpenPort());
                // Even with the checksum error flagged, the reply's data bytes are still
                // delivered, as the next assertion shows.
                ADB_Message serial = Request(adb, () => adb.ADB_SendByte(1, 9, 0));
                // The port is closed before the form opens the same path.
                adb.ClosePort();
                Assert.Equal((int)ADB_Protocol.ADB_Msg_Errors.E_WRONG_CHECKSUM, serial.error);
                Assert.Equal(new byte[] { 0, 1, 0x86, 0xA1 }, serial.data);

                // With no job, the form must close by itself; it reports one message, which starts
                // with the connect failure.
                Assert.StartsWith("Cannot connect to the device!", V3(Port, null).Single());
            }
        }

        [Fact]
        public void APortNotSetOrNotPresentGetsTheCodesMessage()
        {
            // An empty port name gets a message of its own, yet the form stays open, so the job
            // runs and finds the read button disabled.
            Assert.Equal(new[] { "Please choose correct serial port." }, V3("", (main, form, ui) => Assert.False(Control<Button>(form, "buttonReadSettings").Enabled)));
            // A port path that does not exist instead ends with the connect failure and the form
            // closing.
            Assert.StartsWith("Cannot connect to the device!", V3("/dev/ttyUSB98", null).Single());
        }

        /// <summary>
        /// Opens the V3 form from the Device menu as the user does, with ComPort set to port. job
        /// runs once the form is shown and idle, and the form is closed after it; with no job the
        /// form must close by itself. Returns the texts of the message boxes. While job runs, the
        /// Ui's timer is busy with it, so a box the job raises needs a Ui of its own.
        /// </summary>
        static List<string> V3(string port, Action<mainForm, DeviceAltFormADB, Ui> job)
        {
            // Tests change static settings such as units, the port and switchAltitude. Every
            // public field of SettingsContainer is read here and written back in finally, so the
            // next test starts from the same values.
            var saved = typeof(ConfigFile.SettingsContainer).GetFields().ToDictionary(f => f, f => f.GetValue(null));
            Exception failure = null;
            bool ran = false;
            try
            {
                using (var main = Support.MainWindow())
                using (var ui = new Ui { Answer = DialogResult.Yes })
                {
                    ConfigFile.SettingsContainer.comunicationPort = port;
                    // run is declared first so the lambda can register itself again.
                    Action<Form> run = null;
                    run = f =>
                    {
                        // While a message box is still open, the job is put off: the handler puts
                        // itself back for the next time the form is handled and returns without
                        // closing the form.
                        if (Application.OpenForms.Cast<Form>().Any(o => o.GetType().Name == "MessageBoxForm"))
                        {
                            ui.Forms["DeviceAltFormADB"] = run;
                            return;
                        }
                        ran = true;
                        try
                        {
                            // A failure in the job is caught so the form is still closed; it is
                            // thrown again below.
                            if (job != null) job(main, (DeviceAltFormADB)f, ui);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                        }
                        f.Close();
                    };
                    // Clicking the V3 picture in the version chooser is what opens
                    // DeviceAltFormADB.
                    ui.Forms["VersionAltDeviceForm"] = f => Support.Call(f, "pictureBoxAltisV3_Click", f, EventArgs.Empty);
                    ui.Forms["DeviceAltFormADB"] = run;
                    Support.Call(main, "deviceToolStripMenuItem_Click", main, EventArgs.Empty);
                    // Capture and Throw keep the job's original stack trace when it is rethrown
                    // here.
                    if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
                    // With a job, it must have run, which means the form stayed open; without one,
                    // it must not have run, which means the form closed by itself. The messages go
                    // into the failure text to show why.
                    Assert.True(ran == (job != null), (ran ? "the form stayed open: " : "the form closed: ") + string.Join(" | ", ui.Messages));
                    return ui.Messages;
                }
            }
            finally
            {
                foreach (var f in saved) f.Key.SetValue(null, f.Value);
            }
        }

        static T Control<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Pumps the message loop until done holds (the download runs on a thread of its own and
        /// reaches the form through Invoke).
        /// </summary>
        static void Until(Func<bool> done)
        {
            // Waits at most 500 rounds of 10 ms plus message pumping, about five seconds, then
            // checks the condition once more so a timeout fails the test.
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void OpeningTheFormConnectsAndReadsSerialFirmwareMemoryAndSettings()
        {
            // Opening the form alone must fill every field from the device with no message box;
            // the expected values are what the script reports.
            using (new StandIn())
                Assert.Empty(V3(Port, (main, form, ui) =>
                {
                    Assert.Equal("Serial number : 100001", Control<Label>(form, "labelSerialNumber").Text);
                    Assert.Equal("FW Version : 3.5", Control<Label>(form, "labelFirmwareVersion").Text);
                    Assert.Equal("0.6%", Control<TextBox>(form, "textBoxMemoryUsage").Text);
                    Assert.Equal(1.0m, Control<NumericUpDown>(form, "numericUpDownSampleTime").Value);
                    Assert.Equal(200, Control<NumericUpDown>(form, "numericUpDownSwitchAltitude").Value);
                    Assert.Equal(30, Control<NumericUpDown>(form, "numericUpDownSwitchTime").Value);
                    Assert.Equal(10, Control<NumericUpDown>(form, "numericUpDownTriggerAltitude").Value);
                    Assert.Equal("150.0", Control<TextBox>(form, "textBoxStartAltitude").Text);
                    Assert.True(Control<CheckBox>(form, "checkBoxF5JStartAltitudeRecord").Checked);
                    Assert.True(Control<CheckBox>(form, "checkBoxLogThrottlePWM").Checked);
                    Assert.True(Control<Button>(form, "buttonReadData").Enabled);
                }));
        }

        [Fact]
        public void WrittenSettingsAreKeptByTheDeviceAndReadBack()
        {
            using (new StandIn())
                V3(Port, (main, form, ui) =>
                {
                    Control<NumericUpDown>(form, "numericUpDownSwitchAltitude").Value = 282;
                    Control<NumericUpDown>(form, "numericUpDownTriggerAltitude").Value = 26;
                    Control<CheckBox>(form, "checkBoxF5JStartAltitudeRecord").Checked = false;
                    // Writing also stores the value in SettingsContainer.switchAltitude.
                    Support.Call(form, "buttonWriteSettings_Click", form, EventArgs.Empty);
                    Assert.Equal(282, ConfigFile.SettingsContainer.switchAltitude);

                    // The controls are set to other values, so the read that follows can restore
                    // 282, 26 and false only by asking the device.
                    Control<NumericUpDown>(form, "numericUpDownSwitchAltitude").Value = 100;
                    Control<NumericUpDown>(form, "numericUpDownTriggerAltitude").Value = 5;
                    Control<CheckBox>(form, "checkBoxF5JStartAltitudeRecord").Checked = true;
                    Support.Call(form, "buttonReadSettings_Click", form, EventArgs.Empty);
                    Assert.Equal(282, Control<NumericUpDown>(form, "numericUpDownSwitchAltitude").Value);
                    Assert.Equal(26, Control<NumericUpDown>(form, "numericUpDownTriggerAltitude").Value);
                    Assert.False(Control<CheckBox>(form, "checkBoxF5JStartAltitudeRecord").Checked);

                    ConfigFile.SettingsContainer.units = ConfigFile.Units.FEETS;    // the form shows feet, the device keeps metres
                    Support.Call(form, "buttonReadSettings_Click", form, EventArgs.Empty);
                    // 282 m shown in feet is 282 × 3.28084 = 925.2, rounded to 925; writing 925 ft
                    // back gives 281.94 m, stored as 282, which the next assertion checks.
                    Assert.Equal(925, Control<NumericUpDown>(form, "numericUpDownSwitchAltitude").Value);
                    Support.Call(form, "buttonWriteSettings_Click", form, EventArgs.Empty);
                    Assert.Equal(282, ConfigFile.SettingsContainer.switchAltitude);
                    // No message box may have appeared during any of these reads and writes.
                    Assert.Empty(ui.Messages);
                });
        }

        [Fact]
        public void DownloadedFlightsOpenInTheMainWindow()
        {
            using (new StandIn())
                V3(Port, (main, form, ui) =>
                {
                    // The download runs on its own thread, so the wait covers both three records
                    // in the main window and the end of that thread.
                    Support.Call(form, "buttonReadData_Click", form, EventArgs.Empty);
                    // The ?. guards against m_currentRecords still being null before the first
                    // records arrive.
                    Until(() => Support.Field<ArrayList>(main, "m_currentRecords")?.Count == 3 && !Support.Field<Thread>(form, "m_refreshThread").IsAlive);
                    var flights = Support.Field<ArrayList>(main, "m_currentRecords").Cast<FlightRecord>().ToList();
                    Assert.Equal(new[] { "Flight #1", "Flight #2", "Flight #3" }, flights.Select(f => f.Name));
                    // The download also sets the main window's device type to the V3.
                    Assert.Equal(DeviceVersion.DEVICE.ALTIS_V3, main.DeviceType);
                    Assert.InRange(flights[0].GetAltitudeAt(flights[0].MaxAltIndex), 100, 110);
                    Assert.Equal(151.0, flights[1].F5J_Altitude);
                    // The raw bytes are also written to rawdata.dat under the common application
                    // data folder; 791 is the length that the script's three flights produce.
                    Assert.Equal(791, File.ReadAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TalroRo", "BelleRio", "rawdata.dat")).Length);
                    Assert.Empty(ui.Messages);
                });
        }

        [Fact]
        public void ADownloadThatStopsShortTimesOutAndTheDeviceStaysConnected()
        {
            using (new StandIn("--lose-end"))
                V3(Port, (main, form, ui) =>
                {
                    // The outer Ui is busy running this job, so this inner one answers the timeout
                    // box.
                    using (var told = new Ui())
                    {
                        Support.Call(form, "buttonReadData_Click", form, EventArgs.Empty);
                        Until(() => !Support.Field<Thread>(form, "m_refreshThread").IsAlive);
                        Assert.Equal(new[] { "Timeout occurred during the data downloading." }, told.Messages);
                    }
                    // After the timeout, no records reach the main window, and the port is still
                    // open for further requests.
                    Assert.Empty(Support.Field<ArrayList>(main, "m_currentRecords"));
                    Assert.True(Support.Field<ADB_Protocol>(form, "m_adbProtocol").IsOpen);
                });
        }

        [Fact]
        public void ErasingEmptiesTheDeviceMemory()
        {
            using (new StandIn())
                V3(Port, (main, form, ui) =>
                {
                    // For the same reason, this inner Ui answers the erase confirmation with Yes.
                    using (var asked = new Ui { Answer = DialogResult.Yes })
                    {
                        Support.Call(form, "buttonEraseMemory_Click", form, EventArgs.Empty);
                        Assert.Equal(new[] { "Do you want to erase data?" }, asked.Messages);
                    }
                    // After erasing, the memory usage reads 0%.
                    Assert.Equal("0%", Control<TextBox>(form, "textBoxMemoryUsage").Text);
                });
        }
    }
}
