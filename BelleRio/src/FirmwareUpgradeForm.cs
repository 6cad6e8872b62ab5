/*
 * Drives a device firmware upgrade from a dialog. The user picks a firmware either from a list
 * built from two version-family lists or from a local file, and Upgrade copies it onto the
 * device's drive as FIRMWARE.bin. The form then asks the user to unplug the device, repeating the
 * prompt until the drive disappears, and then to plug it back in. A one-second UI timer advances a
 * progress bar against a time budget derived from the copied file's size and polls the drive. The
 * device reappearing with the expected label and size ends with DialogResult.Yes, while an
 * exhausted budget closes the form with a retry message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using BelleRio.Localization;
using System.Management;

namespace BelleRio
{
    public partial class FirmwareUpgradeForm : Form
    {
        private const string USB_DRIVE_MODEL = "TEAM";//USB flash drive name
        private const string FIRMWARE_FILENAME = "FIRMWARE.bin";//Firmware file name

        private const double C_SPEED_FIRMWARE = 860.1599731445312;//file length is divided into speed in bytes per second in order to get the time in seconds
        private const int C_ADDITIVE_MINUTE = 5; // additive for upgrade, in seconds

        List<string> m_newFirmwares1 = new List<string>();// List of new firmwares for main version 1
        List<string> m_newFirmwares5 = new List<string>();// List of new firmwares for main version 5

        /// <summary>
        /// Each entry is a '*'-separated line of version, general description and single
        /// description, read by GetFWVersion; the list is the caller's instance, not a copy.
        /// </summary>
        List<string> m_descFirmwares = new List<string>();// new firmwares description

        /// <summary>
        /// Supplies all user-visible text; the English message passed in is itself the lookup key.
        /// </summary>
        private Localizator m_localizator;
        private ToolTip m_toolTip;
        private Form m_parent;
        /// <summary>
        /// Root of the device's drive; FIRMWARE.bin is written there, and the same path is polled
        /// to tell whether the device has gone away or come back.
        /// </summary>
        private string m_driveLetter;
        private uint m_serialNumber;
        /// <summary>
        /// Local folder under the common application data directory; list entries are bare file
        /// names resolved against it.
        /// </summary>
        private string m_firmwarePath;
        /// <summary>
        /// Created only once the device has been unplugged, so it stays null until then, which
        /// FormClosing checks.
        /// </summary>
        private System.Windows.Forms.Timer m_timer;
        //For watch connection
        private Thread m_threadRemove;
        private Thread m_threadInsert;

        private string m_fwVersion;//For saving current firmware version.
        private string m_newestVersion;

        private string m_driveLetterUnplugged;

        /// <summary>
        /// Time budget in one-second ticks, set from the copied file's size before the timer
        /// starts; timer_Tick divides by it.
        /// </summary>
        private int m_sec;
        /// <summary>
        /// Ticks counted since the timer started; it begins at zero and is never reset.
        /// </summary>
        private int m_val;

        private ManagementEventWatcher m_watcherRemove;
        private ManagementEventWatcher m_watcherInsert;

        /// <summary>
        /// Builds the form for listed firmwares, keeping the two lists and the description list by
        /// reference. Neither radio button starts checked, so chooseListOrFile leaves both source
        /// groups and the Upgrade button disabled until the user picks a source. The combo box
        /// itself is filled later, on Load.
        /// </summary>
        public FirmwareUpgradeForm(ref Localizator loc, Form parent, String sDriveLetter, uint serialNumber,string fwVersion,List<string> newFirmwares1, List<string> newFirmwares5, List<string> descFirmwares)
        {
            m_localizator = loc;
            m_parent = parent;
            m_fwVersion = fwVersion;
            m_newFirmwares1 = newFirmwares1;
            m_newFirmwares5 = newFirmwares5;
            m_descFirmwares = descFirmwares;// new firmwares description
            InitializeComponent();
            m_localizator.UpdateTextInControls(this, true, true);
            string commonDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            m_firmwarePath = Path.Combine(commonDataPath, "Firmware");
            // On failure the error is shown and Close is called, but the rest of the constructor
            // still runs.
            try
            {
                Directory.CreateDirectory(m_firmwarePath);
            }
            catch(Exception e)
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Firmware directory", true), m_localizator.GetLocalizedText("Error!", true));
                this.Close();
            }
            chooseListOrFile();
            m_driveLetter = sDriveLetter;
            m_serialNumber = serialNumber;
            m_parent = parent;
            CreateToolTip();
        }
        //Constructor for custom firmware
        public FirmwareUpgradeForm(ref Localizator loc, Form parent, String sDriveLetter, List<string> descFirmwares)
        {
            m_localizator = loc;
            m_parent = parent;
            m_driveLetter = sDriveLetter;
            m_descFirmwares = descFirmwares;
            // "0.0" has '.' at index 1, which fillFirmwareComboBox sorts below '5'; both firmware
            // lists keep their empty initial values, so the list source is disabled and only a
            // file can be chosen.
            m_fwVersion = "0.0";
            InitializeComponent();
            m_localizator.UpdateTextInControls(this, true, true);
            string commonDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            m_firmwarePath = Path.Combine(commonDataPath, "Firmware");
            try
            {
                Directory.CreateDirectory(m_firmwarePath);
            }
            catch (Exception e)
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Firmware directory", true), m_localizator.GetLocalizedText("Error!", true));
                this.Close();
            }
            chooseListOrFile();
            m_driveLetter = sDriveLetter;
        }

        private void FirmwareUpdateForm_Load(object sender, EventArgs e)
        {
            // Setting the first item there raises SelectedIndexChanged, which sets the tool tip.
            fillFirmwareComboBox();
        }

        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            // Refuses to write unless the target drive currently has the expected volume label and
            // size range.
            if (!isTalroroDevice(m_driveLetter))
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Wrong device", true), m_localizator.GetLocalizedText("Error!", true));
                return;
            }
            
            // upgradeFirmware reports its own errors and returns nothing, so success is judged
            // afterwards only by FIRMWARE.bin existing on the drive.
            upgradeFirmware();

            FileInfo file = new FileInfo(Path.Combine(m_driveLetter,FIRMWARE_FILENAME));
            // Example: an 86,016-byte file gives 86016 / 860.16 ≈ 100, rounded to 100, plus 5, so
            // m_sec = 105 ticks.
            if (file.Exists)
                m_sec = (int)Math.Round(file.Length / C_SPEED_FIRMWARE) + C_ADDITIVE_MINUTE;
            try
            {
                // Blocks on modal prompts and, on success, starts the timer; any exception raised
                // there is shown by its message.
                disconnectAndConnentDevice();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            return;
        }

        private void CreateToolTip()
        {
            // AutoPopDelay 2000 hides the tip after two seconds, the zero delays show it at once,
            // and ShowAlways shows it even when the form is inactive.
            m_toolTip = new ToolTip();
            m_toolTip.AutoPopDelay = 2000;
            m_toolTip.InitialDelay = 0;
            m_toolTip.ReshowDelay = 0;
            m_toolTip.ShowAlways = true;
            m_toolTip.RemoveAll();
        }
        /// <summary>
        /// Maps a firmware file name to description text. The name is split on '-' and '.', and the
        /// second piece with underscores turned to dots is the version: "fw-0_5_0.bin" gives
        /// "0.5.0". The first line whose first field equals it wins, returning its third field if
        /// non-empty, else its second; no match returns an empty string. Names need a '-' or '.',
        /// and lines three fields, or indexing throws.
        /// </summary>
        private string GetFWVersion(string nameOfFile)
        {
            string fwVersion=string.Empty;
            char[] charSep = new char[] { '-','.' };
            string[] str = nameOfFile.Split(charSep);
            string namtOfVersionFromName = str[1].Replace('_','.');//version is displayed with underscore in the file name
            foreach(string line in m_descFirmwares)
            {
                string[] sArr = line.Split(new char[] { '*' });
                string nameOfVersion = sArr[0];
                string descFw = sArr[1];
                string singleDescFw = sArr[2];
                if (nameOfVersion == namtOfVersionFromName)// 0.5.0
                {
                    if(singleDescFw==string.Empty)
                    { 
                        fwVersion= descFw;
                        break;//we get the description right away
                    }
                    else//we take the single description
                    {
                        fwVersion = singleDescFw;
                        break;
                    }
                }
            }
            return fwVersion;
        }
        /// <summary>
        /// Locks every source and Upgrade control, prompts the user to unplug and then replug, and
        /// starts the progress timer; if the drive never goes away it reports failure, deletes the
        /// copied file and closes.
        /// </summary>
        private void disconnectAndConnentDevice()
        {
            if(!File.Exists(Path.Combine(m_driveLetter, FIRMWARE_FILENAME)))
            {
                MessageBox.Show(m_localizator.GetLocalizedText("Repeat firmware upgrade!", true));
                return;
            }
            DialogResult res = DialogResult.None;
            DialogResult res2 = DialogResult.None;
            comboBoxFirmwares.Enabled = false;
            buttonUpgrade.Enabled = false;
            radioButtonList.Enabled = false;
            radioButtonFile.Enabled = false;
            textBoxFirmwarePath.Enabled = false;
            buttonSelectFwFile.Enabled = false;
            int i = 0;
            // Repeats while the last answer wasn't OK or the drive is still mounted. The OK-only
            // box answers OK, so the drive's presence decides: each prompt raises i, and after the
            // sixth prompt with the drive still present i is 6, res becomes Cancel and the loop
            // exits.
            while(res != DialogResult.OK || Directory.Exists(m_driveLetter))
            {
                if(i>5)
                    res = DialogResult.Cancel;
                if (res == DialogResult.Cancel)
                    break;
                res = DialogResult.None;
               res = MessageBox.Show(m_localizator.GetLocalizedText("Disconnect device and press OK!", true), m_localizator.GetLocalizedText("Disconnect", true), MessageBoxButtons.OK);
                i++;
            }

           
                
            // OK here means the drive vanished after a prompt.
            if (res == DialogResult.OK)
            {
                // If the device has already reappeared, the connect prompt is skipped and res2
                // stays None.
                if (!isTalroroDevice(m_driveLetter))
                {
                  res2 = MessageBox.Show(m_localizator.GetLocalizedText("Connect device and press OK!", true), m_localizator.GetLocalizedText("Connect", true), MessageBoxButtons.OK);
                }
                if (res2 != DialogResult.Cancel)
                {
                    this.Text = m_localizator.GetLocalizedText("Upgrading firmware",true);
                    labelUpdateProgress.BackColor = System.Drawing.Color.Red;
                    labelUpdateProgress.Text = m_localizator.GetLocalizedText("UPGRADING FIRMWARE - DO NOT DISCONNECT THE DEVICE", true);
                    progressBar1.Value = 0;
                    // A WinForms timer raises Tick on the UI thread, so timer_Tick can touch
                    // controls directly while polling the drive once a second.
                    m_timer = new System.Windows.Forms.Timer();
                    m_timer.Tick += timer_Tick;
                    m_timer.Interval = 1000; // in miliseconds 1second =1000 miliseconds
                    m_timer.Enabled = true;
                    m_timer.Start();
                }
                else
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("Upgrade failed, please try again! If you are still unable to upgrade your device, please contact TalroRo support.", true), m_localizator.GetLocalizedText("Upgrade failed!", true), MessageBoxButtons.OK);
                    string firFilePath = Path.Combine(m_driveLetter, FIRMWARE_FILENAME);
                    if (File.Exists(firFilePath))
                    {
                        File.Delete(firFilePath);
                    }
                    this.Close();
                }
            }
            else
            {
                // Reached when the drive still exists after six prompts; the copied firmware is
                // removed from the drive before the form closes.
                MessageBox.Show(m_localizator.GetLocalizedText("Upgrade failed, please try again! If you are still unable to upgrade your device, please contact TalroRo support.", true), m_localizator.GetLocalizedText("Upgrade failed!", true), MessageBoxButtons.OK);
                string firFilePath = Path.Combine(m_driveLetter, FIRMWARE_FILENAME);
                if (File.Exists(firFilePath))
                {
                    File.Delete(firFilePath);
                }
                this.Close();
            }

        }

        /// <summary>
        /// Lists the firmwares of the current family plus the last entry of the other family. The
        /// family comes from the second character of m_fwVersion compared with '5'; the two tests
        /// are complementary, so exactly one branch runs. Only file names are shown, and
        /// upgradeFirmware resolves them against m_firmwarePath.
        /// </summary>
        private void fillFirmwareComboBox()
        {
            comboBoxFirmwares.Items.Clear();
            if (m_newFirmwares1.Count != 0|| m_newFirmwares5.Count!=0)
            {
                // m_fwVersion needs at least two characters, and the other family's list must be
                // non-empty here because its entry at Count - 1 is read.
                if(m_fwVersion[1]<'5')//check next main version
                {
                    foreach (string fw in m_newFirmwares1)
                    {
                        comboBoxFirmwares.Items.Add(Path.GetFileName(fw));
                    }
                    comboBoxFirmwares.Items.Add(Path.GetFileName(m_newFirmwares5[m_newFirmwares5.Count - 1]));
                }
                if (m_fwVersion[1] >=  '5')
                {
                    foreach (string fw in m_newFirmwares5)
                    {
                        comboBoxFirmwares.Items.Add(Path.GetFileName(fw));
                    }
                    comboBoxFirmwares.Items.Add(Path.GetFileName(m_newFirmwares1[m_newFirmwares1.Count - 1]));
                }
                // Selecting the first item raises SelectedIndexChanged, which fills the tool tip
                // with that firmware's description.
                comboBoxFirmwares.SelectedIndex = 0;
                comboBoxFirmwares.Enabled = true;
                radioButtonList.Enabled = true;
            }
            else
            {
                comboBoxFirmwares.Enabled = false;
                radioButtonList.Enabled = false;
            }
        }

        //Watch for a device to be inserted
        private void deviceInsert()
        {
                m_threadInsert = new Thread(delegate (object o)
                {
                    m_watcherInsert = new ManagementEventWatcher();
                    var q = new WqlEventQuery("SELECT * FROM __InstanceCreationEvent WITHIN 5 WHERE TargetInstance ISA 'Win32_LogicalDisk'");
                    m_watcherInsert.EventArrived += new EventArrivedEventHandler(watcher_EventInsert);
                    m_watcherInsert.Query = q;
                    m_watcherInsert.Start();
                });
                m_threadInsert.Start();
        }

        private void watcher_EventInsert(object obj, EventArrivedEventArgs e)
        {
            ManagementBaseObject instance =
                    (ManagementBaseObject)e.NewEvent["TargetInstance"];
             m_driveLetterUnplugged = instance.GetPropertyValue("Name").ToString();
            if (isTalroroDevice(m_driveLetterUnplugged))
            {
                m_timer.Stop();
                labelUpdateProgress.BackColor = System.Drawing.Color.Transparent;
                m_watcherInsert.EventArrived -= new EventArrivedEventHandler(watcher_EventInsert);
                setProgressFromAnotherThread();
                MessageBox.Show(m_localizator.GetLocalizedText("The firmware should be upgraded", true), m_localizator.GetLocalizedText("Firmware upgrade!", true));
                closeFormFromAnotherThread();
            }
            else
                MessageBox.Show(m_localizator.GetLocalizedText("Connect other device!", true));
        }

        //Close Form from the other thread
        public void closeFormFromAnotherThread()
        {
            // Off the UI thread, the method re-enters itself through Invoke, which blocks until
            // the UI thread has run it; there it sets DialogResult.Yes so the form reports
            // success, then closes.
            if (this.InvokeRequired)
            {
                CloseFormFromAnotherThread dDelegate =
                     new CloseFormFromAnotherThread(closeFormFromAnotherThread);
                this.Invoke(dDelegate);
            }
            else
            {
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
        }

        //Set the progress bar to Completed from another thread
        public void setProgressFromAnotherThread()
        {
            // Same marshalling as closeFormFromAnotherThread: Invoke reruns this method on the UI
            // thread, which then sets the bar and caption to 100%.
            if (this.InvokeRequired)
            {
                SetProgressFromAnotherThread dDelegate =
                    new SetProgressFromAnotherThread(setProgressFromAnotherThread);
                this.Invoke(dDelegate);
            }
            else
            {
                progressBar1.Value = 100;
                this.Text = m_localizator.GetLocalizedText("Upgrading firmware", true)+" " + progressBar1.Value + "%";
                progressBar1.Refresh();
            }
        }

        /// <summary>
        /// Accepts a drive only when its volume label is one of the two listed and its total size
        /// lies strictly between 3,000,000 and 5,000,000 bytes; a 4,194,304-byte volume passes, an
        /// 8,000,000-byte one fails. Any exception, such as a drive that is absent or not ready,
        /// yields false, which is how the timer sees that the device has not returned yet.
        /// </summary>
        private bool isTalroroDevice(String /*drive letter*/ driveLetter)
        {
            try
            {
                DriveInfo driveInfo = new DriveInfo(driveLetter);
                long totalSize = driveInfo.TotalSize;

                if (driveInfo.VolumeLabel == "AE_DISK" || driveInfo.VolumeLabel == "AE_DISK   B")
                {
                    if ( totalSize < 5 * 1000 * 1000 && totalSize > 3 * 1000 * 1000)
                        return true;
                }
                return false;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        //Upgrading the firmware of the device with the specified drive letter
        private void upgradeFirmware()
        {
            // Copies the chosen firmware onto the drive as FIRMWARE.bin, overwriting an earlier
            // copy. Each failure, including an empty or missing source path, is shown in a box
            // with the exception message as the localization key, and nothing tells the caller.
            try
            {
                // Copy firmware to device
                string srcFileName = "";

                if (radioButtonFile.Checked)
                    srcFileName = textBoxFirmwarePath.Text;
                else if(radioButtonList.Checked)
                {
                    // Catches no selection (index -1), which is the state of an empty list.
                    if (comboBoxFirmwares.SelectedIndex < 0 || comboBoxFirmwares.SelectedIndex >= comboBoxFirmwares.Items.Count)
                    {
                        MessageBox.Show(m_localizator.GetLocalizedText("Please choose a firmware", true), m_localizator.GetLocalizedText("Error!", true));
                        return;
                    }
                    srcFileName = Path.Combine(m_firmwarePath, comboBoxFirmwares.Items[comboBoxFirmwares.SelectedIndex].ToString());
                }
                
                if (!Directory.Exists(m_driveLetter))
                {
                    MessageBox.Show(m_localizator.GetLocalizedText("The destination drive does not exist!", true), m_localizator.GetLocalizedText("Error!", true));
                    return;
                }

                string destFileName = Path.Combine(m_driveLetter, FIRMWARE_FILENAME);

                File.Copy(srcFileName, destFileName, true);
            }
            catch (Exception e)
            {
                MessageBox.Show(m_localizator.GetLocalizedText(e.Message, true), m_localizator.GetLocalizedText("Error!", true));
            }
            
        }
        
        /// <summary>
        /// Runs once a second. Progress is integer percent of the budget: with m_sec = 105, tick 53
        /// gives 5300 / 105 = 50. Since m_val grows by one, the value first reaches 100 exactly at
        /// tick m_sec, so it stays within the bar's default 0–100 range.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            m_val = m_val + 1;
            int currentVal = m_val * 100 / m_sec;
            progressBar1.Value = currentVal;
            this.Text = m_localizator.GetLocalizedText("Upgrading firmware",true)+" " + currentVal+"%";

            if (isTalroroDevice(m_driveLetter))
            {
                m_timer.Stop();
                progressBar1.Value = 100;
                this.Text = m_localizator.GetLocalizedText("Upgrading firmware",true)+" " + progressBar1.Value + "%";
                // The owner is a new TopMost form so the message box appears above other windows.
                MessageBox.Show(new Form { TopMost = true }, m_localizator.GetLocalizedText("The firmware should be upgraded", true), m_localizator.GetLocalizedText("Firmware upgrade!", true));
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
            if (currentVal >= 100)
            {
                m_timer.Stop();
                MessageBox.Show(m_localizator.GetLocalizedText("Time is over! Repeat upgrade!", true));
                this.Close();
            }
        }

        private void radioButtonList_CheckedChanged(object sender, EventArgs e)
        {
            chooseListOrFile();
        }
        /// <summary>
        /// Both radio buttons share one group box, so checking one unchecks the other and both
        /// CheckedChanged handlers land here; each source group is enabled only while its button is
        /// checked, and Upgrade while either is.
        /// </summary>
        private void chooseListOrFile()
        {
            groupBoxFwFromFile.Enabled = radioButtonFile.Checked;
            groupBoxFwFromWEB.Enabled = radioButtonList.Checked;
            buttonUpgrade.Enabled = radioButtonList.Checked || radioButtonFile.Checked;
        }

        private void radioButtonFile_CheckedChanged(object sender, EventArgs e)
        {
            chooseListOrFile();
        }

        private void textBoxFirmwarePath_Click(object sender, EventArgs e)
        {
            SelectFwFile();
        }
        /// <summary>
        /// FilterIndex is 1-based, so the "*.fir" filter is selected first. A cancelled dialog
        /// leaves the previous path in the text box.
        /// </summary>
        private void SelectFwFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "TalroRo Firmware Update files|*.fir|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            openFileDialog1.Multiselect = false;
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxFirmwarePath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Stops the timer so no further tick polls the drive or shows messages after closing,
        /// detaches the insert handler and aborts any threads that were created.
        /// </summary>
        private void FirmwareUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_timer != null)
            {
                m_timer.Stop();
            }
            if (m_watcherInsert != null)
            {
                m_watcherInsert.EventArrived -= new EventArrivedEventHandler(watcher_EventInsert);
            }
            if (m_threadInsert != null)
            {
                m_threadInsert.Abort();
            }

            if (m_threadRemove != null)
            {
                m_threadRemove.Abort();
            }
        }

        private void buttonSelectFwFile_Click(object sender, EventArgs e)
        {
            SelectFwFile();
        }

        private void comboBoxFirmwares_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The second constructor never calls CreateToolTip, so the tool tip is created here on
            // first use.
            if (m_toolTip==null)
            {
                CreateToolTip();
            }
            m_toolTip.RemoveAll();
            // SelectedIndex must be valid here; the tip shows the firmware's description, or an
            // empty string when none matches.
            string fwVersion=GetFWVersion(comboBoxFirmwares.Items[comboBoxFirmwares.SelectedIndex].ToString());
            m_toolTip.SetToolTip(this.comboBoxFirmwares, fwVersion);
          
        }

        /// <summary>
        /// Replacing the list changes the descriptions used by later tool-tip lookups; the getter
        /// hands out the same list instance.
        /// </summary>
        public List<string> DescFirmwares
        {
            get
            {
                return m_descFirmwares;
            }

            set
            {
                m_descFirmwares = value;
            }
        }

        //Called from other threads to close the fitmware upgrade form
        private delegate void CloseFormFromAnotherThread();
        //Set Progress bar value and text to Completed from the other thread
        private delegate void SetProgressFromAnotherThread();
    }
}
