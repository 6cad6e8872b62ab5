/*
 * Drives the main window's Device-menu start handlers against USB devices that a bash script
 * mounts and removes, and checks which wizard each start reaches. Plug and Unplug call plug.sh,
 * which must exit with 0. Opened and Choose register handlers on a Ui by form type name: the
 * device chooser is answered, and any wizard that opens is recorded and closed. Each test unplugs
 * its slots in a finally block, so a failed assertion does not leave a device behind for the next
 * test. The firmware test builds FirmwareUpgradeWizard directly and polls its private state field
 * while pumping the message loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BelleRio.DeviceVersion;
using BelleRio.Localization;
using Xunit;

namespace BelleRio.Tests
{
    /// <summary>
    /// The Device menu's USB devices, plugged in as the stand-in devices of stubs/device (slots 5
    /// and 6 only; other slots belong to other people on this machine).
    /// </summary>
    public class UsbDeviceTests
    {
        /// <summary>
        /// Returns the path the script mounts the device at, built only from the slot and the
        /// backup flag. For example, Plug("v4", 5) runs the script with "v4 5" and returns
        /// "/media/bellerio/5/AE_DISK"; the backup variant appends " backup" and ends in the label
        /// "AE_DISK   B". Plugging another type into an occupied slot gives the same path, which
        /// the tests rely on when they swap a v4 for a nano.
        /// </summary>
        static string Plug(string device, int slot, bool backup = false)
        {
            PlugScript(device + " " + slot + (backup ? " backup" : ""));
            return "/media/bellerio/" + slot + "/" + (backup ? "AE_DISK   B" : "AE_DISK");
        }

        static void Unplug(int slot)
        {
            PlugScript("unplug " + slot);
        }

        /// <summary>
        /// Runs plug.sh through bash with the given words as its arguments, and fails the test on
        /// any non-zero exit code.
        /// </summary>
        static void PlugScript(string args)
        {
            var start = new ProcessStartInfo("bash", Path.Combine(Support.Root, "stubs", "device", "plug.sh") + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process p = Process.Start(start))
            {
                // Standard output is read to its end before waiting, so the script cannot stall on
                // a full pipe while this process waits for it to exit.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>
        /// Finds a control by name anywhere under the form, child controls included; an unknown
        /// name throws on the empty array's index rather than giving null.
        /// </summary>
        static T Control<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Answers the device chooser (shown whenever more than one device is plugged in, also by
        /// someone else) with the entry of the given drive; returns the entries it listed.
        /// </summary>
        static List<string> Choose(Ui ui, string drive, Action<Form> before = null)
        {
            // The list is filled only when the chooser actually appears, so a caller that plugs a
            // single device gets it back empty.
            var listed = new List<string>();
            ui.Forms["FormChooseDevice"] = f =>
            {
                if (before != null) before(f);
                ListBox list = Control<ListBox>(f, "listBox1");
                listed.AddRange(list.Items.Cast<string>());
                // Entries start with the drive path, directly followed by the device name, as in
                // first + "Altis V4  0000074500 USB Device". When nothing matches, FindIndex gives
                // -1 and the selection is cleared.
                list.SelectedIndex = listed.FindIndex(e => e.StartsWith(drive + "Altis"));
                // A double-click on the list is the choice path exercised here; the before hook
                // runs first, so a test can try to close the chooser while nothing is selected.
                Support.Call(f, "listBox1_DoubleClick", list, EventArgs.Empty);
            };
            return listed;
        }

        /// <summary>
        /// Runs a start function and closes whichever device form it opens; returns that form's
        /// type, drive and title.
        /// </summary>
        static string Opened(mainForm form, string start, string drive, List<string> messages = null)
        {
            using (var ui = new Ui())
            {
                Choose(ui, drive);
                string seen = null;
                // Handlers for all four wizard types are registered, so a start that reaches the
                // wrong wizard is still recorded instead of left open; seen stays null when no
                // wizard appears.
                foreach (string wizard in new[] { "WizardAltForm", "WizardNanoAltForm", "WizzardGpsForm", "FirmwareUpgradeWizard" })
                {
                    ui.Forms[wizard] = f =>
                    {
                        // The record joins the type name, the private m_driveLetter and the window
                        // title with '|', e.g. "WizardAltForm|/media/bellerio/5/AE_DISK|Altis v4
                        // SN: 74500".
                        seen = f.GetType().Name + "|" + Support.Field<string>(f, "m_driveLetter") + "|" + f.Text;
                        f.Close();
                    };
                }
                Support.Call(form, start);
                // Messages are copied out before the Ui is disposed at the end of the using block.
                if (messages != null) messages.AddRange(ui.Messages);
                return seen;
            }
        }

        [Fact]
        public void EachStartOpensOnlyTheWizardOfItsDeviceType()
        {
            using (mainForm form = Support.MainWindow())
            {
                try
                {
                    string drive = Plug("v4", 5);
                    Assert.Equal("WizardAltForm|" + drive + "|Altis v4  SN: 74500", Opened(form, "startVersion4", drive));

                    // Replacing the v4 with a nano in the same slot keeps the drive path.
                    // startVersion4 now finds a device of another type and must refuse with a
                    // message and no wizard, while startVersionNano accepts it.
                    Plug("nano", 5);
                    var messages = new List<string>();
                    Assert.Null(Opened(form, "startVersion4", drive, messages));
                    Assert.Equal(new[] { "Different device found! Please select the right device." }, messages);
                    Assert.Equal("WizardNanoAltForm|" + drive + "|Altis Nano   SN: 74513", Opened(form, "startVersionNano", drive));

                    messages.Clear();
                    // The GPS start does not take the nano for its device and reports that none
                    // was found.
                    Assert.Null(Opened(form, "startVersionGPS", drive, messages));
                    Assert.Equal(new[] { "No device found! Please connect the device or check cabling." }, messages);

                    Plug("gps", 5);
                    Assert.Equal("WizzardGpsForm|" + drive + "|Altis GPS  SN: 74501", Opened(form, "startVersionGPS", drive));
                }
                finally
                {
                    Unplug(5);
                }
            }
        }

        [Fact]
        public void WithTwoDevicesTheChosenOneReachesTheWizard()
        {
            using (mainForm form = Support.MainWindow())
            {
                try
                {
                    string first = Plug("v4", 5), second = Plug("v4", 6);
                    using (var ui = new Ui())
                    {
                        // closedUnchosen starts true and turns false only if the chooser is still
                        // visible after Close, so the assertion below requires the chooser to
                        // refuse to close while nothing is selected.
                        bool closedUnchosen = true;
                        List<string> listed = Choose(ui, second, f => { f.Close(); closedUnchosen = !f.Visible; });
                        string seen = null;
                        ui.Forms["WizardAltForm"] = f => { seen = Support.Field<string>(f, "m_driveLetter"); f.Close(); };

                        Support.Call(form, "startVersion4");

                        // Both entries carry the same serial number and differ only in the drive
                        // path prefix, which is what Choose matches on.
                        Assert.Contains(first + "Altis V4  0000074500 USB Device", listed);
                        Assert.Contains(second + "Altis V4  0000074500 USB Device", listed);
                        Assert.False(closedUnchosen);
                        Assert.Equal(second, seen);
                    }
                }
                finally
                {
                    Unplug(5);
                    Unplug(6);
                }
            }
        }

        [Fact]
        public void DeviceChosenWithOneClickAndTheCloseButtonReachesTheWizard()
        {
            using (mainForm form = Support.MainWindow())
            {
                try
                {
                    Plug("v4", 5);
                    string second = Plug("v4", 6);
                    using (var ui = new Ui())
                    {
                        // Here the choice is only a selection followed by Close, with no
                        // double-click; the wizard must still receive the selected drive.
                        ui.Forms["FormChooseDevice"] = f =>
                        {
                            ListBox list = Control<ListBox>(f, "listBox1");
                            list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(e => e.StartsWith(second + "Altis"));
                            f.Close();
                        };
                        string seen = null;
                        ui.Forms["WizardAltForm"] = f => { seen = Support.Field<string>(f, "m_driveLetter"); f.Close(); };

                        Support.Call(form, "startVersion4");

                        Assert.Equal(second, seen);
                    }
                }
                finally
                {
                    Unplug(5);
                    Unplug(6);
                }
            }
        }

        [Fact]
        public void BackupFirmwareDeviceIsSentToTheFirmwareUpgrade()
        {
            using (mainForm form = Support.MainWindow())
            {
                try
                {
                    // The backup flag mounts the device under the "AE_DISK   B" label.
                    // startVersion4 must then warn and open FirmwareUpgradeWizard instead of the
                    // v4 wizard, so only the prefix before the title is checked.
                    string drive = Plug("v4", 5, true);
                    var messages = new List<string>();
                    Assert.StartsWith("FirmwareUpgradeWizard|" + drive + "|", Opened(form, "startVersion4", drive, messages));
                    Assert.Equal(new[] { "Device contain backup firmware! Upgrade firmware is necessary." }, messages);
                }
                finally
                {
                    Unplug(5);
                }
            }
        }

        /// <summary>
        /// Polls the wizard's private m_stateUpdate every 10 ms, comparing its ToString with the
        /// given state name, and pumps the message loop so the wizard's updates run. After 20
        /// seconds the assertion fails and names the state it is stuck in.
        /// </summary>
        static void WaitFor(Form wizard, string state)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (Support.Field<object>(wizard, "m_stateUpdate").ToString() != state)
            {
                Assert.True(DateTime.Now < until, "still " + Support.Field<object>(wizard, "m_stateUpdate") + ", not " + state);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void FirmwareFileLandsOnTheDeviceAsFirmwareBin()
        {
            using (mainForm form = Support.MainWindow())
            {
                string fir = Path.Combine(Environment.CurrentDirectory, "altis.fir");
                // Each byte is (i*7 + i/256) mod 256, so every 256-byte block is shifted by one
                // from the block before; for i = 300, 2100 + 1 = 2101, which wraps to 53. A copy
                // with a dropped or repeated block would therefore not compare equal.
                byte[] image = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7 + i / 256)).ToArray();
                File.WriteAllBytes(fir, image);
                try
                {
                    string drive = Plug("v4", 5);
                    Localizator loc = Support.Field<Localizator>(form, "m_localizator");
                    // The wizard is built directly rather than through a start handler, with an
                    // empty list of firmware details, so the firmware can only come from the
                    // chosen file.
                    var wizard = new FirmwareUpgradeWizard(ref loc, form, drive, new List<FW_Detail>(), DEVICE.ALTIS_V4);
                    wizard.Show();
                    // The path passed to this Ui is what the file selection button receives, so
                    // FIRMWARE.bin must end up holding the bytes of altis.fir.
                    using (var ui = new Ui(fir))
                    {
                        bool wrongClosed = false;
                        // The box asks for one of its buttons by ending its message with a space
                        // and that button's text. Every other button is clicked first and must
                        // leave the box open; then exactly one button must match, because Single
                        // throws otherwise.
                        ui.Forms["FirmwareMessageBox"] = f =>
                        {
                            string asked = Control<Label>(f, "labelMessageText").Text;
                            Button[] buttons = { Control<Button>(f, "buttonLeft"), Control<Button>(f, "buttonMiddle"), Control<Button>(f, "buttonRight") };
                            foreach (Button wrong in buttons.Where(b => !asked.EndsWith(" " + b.Text)))
                            {
                                wrong.PerformClick();
                                wrongClosed |= !f.Visible;
                            }
                            buttons.Single(b => asked.EndsWith(" " + b.Text)).PerformClick();
                        };
                        // These three steps run in this order: the file source is chosen before
                        // the file is selected, and the file is selected before the upgrade
                        // starts.
                        Control<RadioButton>(wizard, "radioButtonFile").Checked = true;
                        Control<Button>(wizard, "buttonSelectFwFile").PerformClick();
                        Control<Button>(wizard, "buttonUpgradeState").PerformClick();
                        Assert.False(wrongClosed);
                    }

                    // DISCONNECT is awaited before reading the device, so the copy has finished
                    // when the bytes are compared.
                    WaitFor(wizard, "DISCONNECT");
                    Assert.Equal(image, File.ReadAllBytes(Path.Combine(drive, "FIRMWARE.bin")));
                    // Closing while the wizard waits for the device to be disconnected must be
                    // refused; the window stays visible.
                    wizard.Close();
                    Assert.True(wizard.Visible);

                    Unplug(5);
                    // After the unplug, the wizard moves on to waiting for the device to come
                    // back.
                    WaitFor(wizard, "CONNECT_AND_WAIT");
                    // Ended through the wizard's own path: a device back before C_MINIMUN_SECONDS
                    // fails the upgrade (TIME_UNDER), after which the wizard may close.
                    PlugScript("replug 5");
                    WaitFor(wizard, "ERROR");
                    // Only after the ERROR state does Close go through and dispose the wizard.
                    wizard.Close();
                    Assert.True(wizard.IsDisposed);
                }
                finally
                {
                    // The replug left slot 5 in use, so it is unplugged here on this path as on
                    // every other.
                    Unplug(5);
                }
            }
        }
    }
}
