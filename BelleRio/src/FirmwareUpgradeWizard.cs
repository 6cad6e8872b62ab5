/*
 * Walks the user through a firmware upgrade of a device that shows up as a drive. The user picks
 * an image, either from a list whose .fir files sit in a Firmware folder under the common
 * application data directory or from any file. The image is copied to the device root as
 * FIRMWARE.bin. The dialog then watches that drive go away and a drive labelled AE_DISK come back,
 * and from this judges whether flashing worked. Every step goes through UpdateState, a switch on
 * the current STATE_UPDATE and one pending EVENT_UPDATE: callers set m_eventUpdate first, and
 * UpdateState clears it when done. Events come from button clicks, from a copy thread marshalled
 * back through updateStateFromAnotherThread, and from a 200 ms timer; on success the dialog closes
 * with DialogResult.Yes.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using BelleRio.Wizzard;
using BelleRio.Localization;
#endregion

namespace BelleRio
{
    /// <summary>
    /// Class for firmware upgrading
    /// </summary>
    public partial class FirmwareUpgradeWizard : Form
    {
        #region Constant

        /// <summary>
        /// Name the image gets in the root of the device drive; File.Copy is called with overwrite
        /// set, so an existing file of this name is replaced.
        /// </summary>
        private const string FIRMWARE_FILENAME = "FIRMWARE.bin";
        /// <summary>
        /// Divisor that turns the copied file's length in bytes into the timeout m_sec. For
        /// example, 430080 bytes / 860.16 = 500, plus C_ADDITIVE_SECONDS gives 505 s. The f suffix
        /// stores the nearest float, widened to double, so the quotient can differ in the far
        /// decimals before Math.Round.
        /// </summary>
        private const double C_SPEED_FIRMWARE = 860.16f;
        /// <summary>
        /// Added after rounding, so even a near-empty file gets a timeout of about 5 s.
        /// </summary>
        private const int C_ADDITIVE_SECONDS = 5;
        /// <summary>
        /// Counted from the DISCONNECTED event: a ready AE_DISK drive seen before m_val reaches
        /// this many seconds raises TIME_UNDER instead of CONNECTED.
        /// </summary>
        private const int C_MINIMUN_SECONDS = 30;
        #endregion

        #region Types
        /// <summary>
        /// Events of the upgrade wizzard
        /// </summary>
        private enum EVENT_UPDATE
        {
            /// <summary>
            /// NONE means no event is pending, and UpdateState resets to it after every call, so
            /// each event is handled at most once. The constructors raise INITIALIZED,
            /// buttonState_Click raises BUTTON, the copy thread raises COPIED or COPY_BREAK, and
            /// timerProgress_Tick raises DISCONNECTED, CONNECTED, TIME_OVER and TIME_UNDER.
            /// </summary>
            NONE = 0,
            INITIALIZED = 1,
            BUTTON = 2,
            COPIED = 3,
            DISCONNECTED = 4,
            CONNECTED = 5,
            TIME_OVER = 6,
            TIME_UNDER = 7,
            COPY_BREAK = 8,
        }

        /// <summary>
        /// States of the upgrade wizzard
        /// </summary>
        private enum STATE_UPDATE
        {
            /// <summary>
            /// INITIALIZE is value 0 and so the state the form starts in, since m_stateUpdate is
            /// not assigned before the constructors' first UpdateState. The step labels 1/5 to 5/5
            /// are set on entering CHOOSE_FW, COPY_FILE, DISCONNECT, CONNECT_AND_WAIT, and FINISH
            /// or ERROR.
            /// </summary>
            INITIALIZE = 0,
            CHOOSE_FW = 1,
            COPY_FILE = 2,
            DISCONNECT = 3,
            CONNECT_AND_WAIT = 4,
            FINISH = 5,
            /// <summary>
            /// Entered after a failed copy, a timeout or a too-early reconnect; only a BUTTON event
            /// (the Repeat click) leaves it, back to CHOOSE_FW.
            /// </summary>
            ERROR = 6,
        }
        #endregion

        #region Members
        /// <summary>
        /// Form which gives information abou selected firmware
        /// </summary>
        private FW_ChangeLog m_FW_ChangeLogForm;
        /// <summary>
        /// Localization class object
        /// </summary>
        private Localizator m_localizator;
        /// <summary>
        /// ToolTip which provides information
        /// </summary>
        private ToolTip m_toolTip;
        /// <summary>
        /// Variable for source path
        /// </summary>
        private string m_sourcePath = String.Empty;
        /// <summary>
        /// Variable for destination path
        /// </summary>
        private string m_destPath = String.Empty;
        /// <summary>
        /// Variable of type device
        /// </summary>
        private DeviceVersion.DEVICE m_deviceType = DeviceVersion.DEVICE.NONE;
        /// <summary>
        /// Variable for storing parent form
        /// </summary>
        private Form m_parent;
        /// <summary>
        /// Variable for storing drive letter
        /// </summary>
        private string m_driveLetter;
        /// <summary>
        /// Variable for storing device serial number
        /// </summary>
        private uint m_serialNumber;
        /// <summary>
        /// Variable for directory with firmware files
        /// </summary>
        private string m_firmwarePath;
        /// <summary>
        /// Variable for firmware version
        /// </summary>
        private string m_fwVersion;
        /// <summary>
        /// List of firmwares
        /// </summary>
        private List<FW_Detail> m_FW_List = new List<FW_Detail>();
        /// <summary>
        /// Variable for disconnected state
        /// </summary>
        private bool m_isDisconnect;
        /// <summary>
        /// Flag which is parent wizzard running
        /// </summary>
        private bool m_isParentWizzard;
        /// <summary>
        /// Variable for refreshing wizzard
        /// </summary>
        private int m_sec;
        /// <summary>
        /// Variable for counter in wizzard form
        /// </summary>
        private double m_val;
        /// <summary>
        /// Variable for current state in wizzard
        /// </summary>
        private STATE_UPDATE m_stateUpdate;
        /// <summary>
        /// Variable for current event in wizzard
        /// </summary>
        private EVENT_UPDATE m_eventUpdate;
        #endregion

        /// <summary>
        /// Constructor used wihile updating FW from main wizzard
        /// </summary>
        /// <param name="loc">localization class object</param>
        /// <param name="parent">parent form</param>
        /// <param name="sDriveLetter">drive letter where AF is connected</param>
        /// <param name="serialNumber">serialNumber of AF</param>
        /// <param name="fwVersion">FW version</param>
        /// <param name="FW_List">List of avaliable firmware from Web</param>
        /// <param name="deviceType">Device type</param>
        public FirmwareUpgradeWizard(ref Localizator loc, Form parent, string sDriveLetter, uint serialNumber, string fwVersion, List<FW_Detail> FW_List, DeviceVersion.DEVICE deviceType)
        {
            //Set localization object
            m_localizator = loc;
            //Set device type
            m_deviceType = deviceType;
            //Save pointer to Main form
            m_parent = parent;
            //Save pointer for altis firmware version
            m_fwVersion = fwVersion;
            //Save firmware list filled in dialog AFWizzard 
            m_FW_List = FW_List;

            //Required for Windows Form Designer support
            InitializeComponent();

            //After InitializeComponent,because inside layout is settable 
            m_localizator.UpdateTextInControls(this, true, true);

            //Get common data allication directory
            string appPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            //Get firmware directory
            m_firmwarePath = Path.Combine(appPath, "Firmware");
      
            // Directory.CreateDirectory creates every missing folder on the path and does nothing
            // if it already exists, so only a real failure, such as missing access rights, reaches
            // the catch.
            try
            {
                Directory.CreateDirectory(m_firmwarePath);
            }
            catch
            {//Firmware folder was not created 
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Firmware directory"), m_localizator.GetLocalizedText("Error!"));
                this.Close(); 
            }
            
            // At this point neither radio button is checked, so this call disables both source
            // groups and the Upgrade button while m_stateUpdate is still INITIALIZE.
            chooseListOrFile();

            // The INITIALIZED step moves to CHOOSE_FW and enables both source groups, both radio
            // buttons and the Upgrade button, overriding what chooseListOrFile just set.
            m_eventUpdate = EVENT_UPDATE.INITIALIZED;
            UpdateState();
            //Save drive letter
            m_driveLetter = sDriveLetter;
            //Check if source drive exist
            if (!Directory.Exists(m_driveLetter))
            {
                // The drive is checked only after the wizard has been set up. If it is missing,
                // the message shows and the constructor returns early, leaving m_destPath empty
                // and m_serialNumber, m_isParentWizzard and the tooltip unset.
                MessageBox.Show(m_localizator.GetLocalizedText("The destination drive does not exist!"),
                    m_localizator.GetLocalizedText("Error!"));
                // After this return m_isParentWizzard stays false, so the FINISH step will not
                // write the drive path back into the parent form.
                return;
            }
            //Make dest path
            m_destPath = Path.Combine(m_driveLetter, FIRMWARE_FILENAME);
            //Save Altis serial number
            m_serialNumber = serialNumber;

            //Save parent form
            m_parent = parent;

            //Set flag which indicate that this wizzard is calling from
            //main wizzard
            m_isParentWizzard = true;

            //Create tooltip
            CreateToolTip();
        }

        /// <summary>
        /// Constructor used in updating FW from firmware upgrade 
        /// button in configuration
        /// </summary>
        /// <param name="loc">localization class object</param>
        /// <param name="parent">parent form</param>
        /// <param name="sDriveLetter">drive letter</param>
        /// <param name="FW_List">List of avaliable firmware from Web</param>
        /// <param name="deviceType">Device type</param>
        public FirmwareUpgradeWizard(ref Localizator loc, Form parent, string sDriveLetter, List<FW_Detail> FW_List, DeviceVersion.DEVICE deviceType)
        {
            m_localizator = loc;
            m_deviceType = deviceType;
            m_parent = parent;
            m_driveLetter = sDriveLetter;
            m_FW_List = FW_List;
            // This overload gets no version from the device and stores the fixed text "0.0". It
            // never sets m_isParentWizzard or creates the tooltip, so the FINISH step leaves the
            // parent form's drive path alone.
            m_fwVersion = "0.0";
            
            //Required for Windows Form Designer support
            InitializeComponent();
            
            //After InitializeComponent,because inside layout is settable 
            m_localizator.UpdateTextInControls(this, true, true);

            //Get common data allication directory
            string appPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("TalroRo", "BelleRio"));
            //Get firmware directory
            m_firmwarePath = Path.Combine(appPath, "Firmware");
            // The same folder setup as the other constructor: CreateDirectory does nothing for an
            // existing folder, and only a failure shows the message.
            try
            {
                Directory.CreateDirectory(m_firmwarePath);
            }
            catch
            {//Firmware folder was not created 
                MessageBox.Show(m_localizator.GetLocalizedText("Unable to create Firmware directory"), m_localizator.GetLocalizedText("Error!"));
                this.Close(); 
            }
            // The same order as the other constructor: chooseListOrFile with no radio button
            // checked, then INITIALIZED moves the state to CHOOSE_FW.
            chooseListOrFile();
            
            m_eventUpdate = EVENT_UPDATE.INITIALIZED;
            UpdateState();
            //Save drive letter
            m_driveLetter = sDriveLetter;
            //Check if source drive exist
            if (!Directory.Exists(m_driveLetter))
            {
                MessageBox.Show(m_localizator.GetLocalizedText("The destination drive does not exist!"),
                    m_localizator.GetLocalizedText("Error!"));
                // After this early return m_destPath stays empty; a copy started later then makes
                // File.Copy throw, and the copy thread reports COPY_BREAK.
                return;
            }
            //Make dest path
            m_destPath = Path.Combine(m_driveLetter, FIRMWARE_FILENAME);           
        }

        /// <summary>
        /// Function for creating tool tip
        /// </summary>
        private void CreateToolTip()
        {
            // m_toolTip is created only here, and only the first constructor calls this.
            // AutoPopDelay hides a tip after 2000 ms, the zero delays show it at once, and
            // ShowAlways shows it even when the form is not active.
            m_toolTip = new ToolTip();
            m_toolTip.AutoPopDelay = 2000;
            m_toolTip.InitialDelay = 0;
            m_toolTip.ReshowDelay = 0;
            m_toolTip.ShowAlways = true;
            // RemoveAll drops any tip texts bound to controls; a freshly created ToolTip has none
            // yet.
            m_toolTip.RemoveAll();
        }
        /// <summary>
        /// Subroutine for enabling controls
        /// </summary>
        private void chooseListOrFile()
        {
            // Each source group follows its own radio button. Both buttons sit directly on the
            // form, so at most one is checked and at most one group stays enabled; Upgrade is
            // enabled once either is checked.
            groupBoxFwFromFile.Enabled = this.radioButtonFile.Checked;
            groupBoxFwFromWEB.Enabled = this.radioButtonList.Checked;
            buttonUpgradeState.Enabled = (radioButtonList.Checked || radioButtonFile.Checked);
            //Set initial picture box
            if ((m_stateUpdate == STATE_UPDATE.INITIALIZE) || (m_stateUpdate == STATE_UPDATE.CHOOSE_FW))
            {
                // The helper picture is swapped only while the wizard is at its first step, so a
                // source change never replaces the copy, disconnect or result images. If neither
                // group is enabled, the current image stays.
                if (groupBoxFwFromFile.Enabled)
                {
                    // Each known device type has its own image; any other value, NONE included,
                    // falls back to the ALTIS_V4 image, as every image switch in UpdateState does.
                    switch (m_deviceType)
                    {
                        case DeviceVersion.DEVICE.ALTIS_V4:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file;
                            break;
                        case DeviceVersion.DEVICE.ALTIS_MICRO:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file_ami;
                            break;
                        case DeviceVersion.DEVICE.ALTIS_NANO:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file_ano;
                            break;
                        case DeviceVersion.DEVICE.ALTIS_GPS:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file_agps;
                            break;
                        default:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file;
                            break;
                    }
                }
                if (groupBoxFwFromWEB.Enabled)
                {
                    switch (m_deviceType)
                    {
                        case DeviceVersion.DEVICE.ALTIS_V4:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web;
                            break;
                        case DeviceVersion.DEVICE.ALTIS_MICRO:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web_ami;
                            break;
                        case DeviceVersion.DEVICE.ALTIS_NANO:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web_ano;
                            break;
                        case DeviceVersion.DEVICE.ALTIS_GPS:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web_agps;
                            break;
                        default:
                            this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web;
                            break;
                    }
                }
            }      

        }
        
        /// <summary>
        /// Subroutine for filling combobox with firmwares
        /// </summary>
        private void fillFirmwareComboBox()
        {
            // The list is rebuilt from m_FW_List on each call. It is called only from the Load
            // handler, so assigning FW_List after Load does not refresh the combo box.
            comboBoxFirmwares.Items.Clear();
            if (m_FW_List.Count != 0)
            {
                for (int i = 0; i < m_FW_List.Count; i++)
                {
                    // Each entry is shown by its Name; that same text is later used as the .fir
                    // file name and for the lookup in button_infoFW_Click.
                    comboBoxFirmwares.Items.Add(m_FW_List[i].Name);
                }

                // Setting SelectedIndex to 0 raises SelectedIndexChanged, which writes the first
                // entry's .fir path into m_sourcePath.
                comboBoxFirmwares.SelectedIndex = 0;

                comboBoxFirmwares.Enabled = true;
                radioButtonList.Enabled = true;
            }
            else//Internet is not connected!
            {
                // With an empty list both the combo box and the web radio button are disabled, so
                // only the file source can be chosen.
                comboBoxFirmwares.Enabled = false;
                radioButtonList.Enabled = false;
            }
        }
        
        /// <summary>
        /// Subroutine for selecting FW file using file dialog
        /// </summary>
        private void SelectFwFile()
        {
            // The filter holds two pairs, .fir files and all files. FilterIndex is 1-based, so the
            // .fir filter is preselected. RestoreDirectory puts the process's current directory
            // back after the dialog closes.
            var opfd = new OpenFileDialog();
            //Prepare file dialog                    
            opfd.Filter = "TalroRo Firmware Update files|*.fir|All files (*.*)|*.*";
            opfd.FilterIndex = 1;
            opfd.RestoreDirectory = true;
            opfd.Multiselect = false;
            //Clear filename
            opfd.FileName = "";
            //Shows dialog
            if (opfd.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result changes the path; writing Text raises TextChanged, which
                // copies the path into m_sourcePath.
                this.textBoxFirmwarePath.Text = opfd.FileName;
            }
        }
        

        /// <summary>
        /// Function just for copying file in thread
        /// </summary>
        private void CopyThreadFunction()
        {
            // Runs on the thread started in the CHOOSE_FW step, reading m_sourcePath and
            // m_destPath; the source controls are disabled for as long as it runs.
            try
            {
                File.Copy(m_sourcePath, m_destPath, true);
                // The event field is set on this worker thread and then passed to UpdateState
                // through Invoke, which blocks here until the UI thread has handled it.
                m_eventUpdate = EVENT_UPDATE.COPIED;
                updateStateFromAnotherThread();
            }
            catch (Exception )
            {//File was not copied!
                // Any exception from the copy, such as a missing source file, an empty path or a
                // full drive, becomes COPY_BREAK and moves the wizard to ERROR.
                m_eventUpdate = EVENT_UPDATE.COPY_BREAK;
                updateStateFromAnotherThread();
            }

        }

        /// <summary>
        /// Delegate for invoking UpdateState from another thread
        /// </summary>
        private delegate void UpdateStateFromAnotherThread();

        /// <summary>
        /// Subroutine for updating state form another thread
        /// </summary>
        public void updateStateFromAnotherThread()
        {
            // Control.Invoke runs the delegate on the thread that owns the form and waits for it.
            // A call from the copy thread therefore comes back into this method on the UI thread,
            // where InvokeRequired is false. The Windows Forms timer already ticks on the UI
            // thread, so its calls go straight to UpdateState.
            if (this.InvokeRequired) //We're not in the UI thread so we need to call Invoke
            {
                UpdateStateFromAnotherThread d = new UpdateStateFromAnotherThread(updateStateFromAnotherThread);
                this.Invoke(d);
                return;
            }
            UpdateState();
        }
        
        /// <summary>
        /// Subroutine for updating state of dialog for
        /// firmware upgrading process
        /// </summary>
        private void UpdateState()
        {
            // The outer switch picks the current state and the inner one the pending event. A pair
            // with no case changes nothing except clearing the event at the end; for example, a
            // TIME_OVER raised while still in DISCONNECT is dropped.
            switch (m_stateUpdate)
            {
                case STATE_UPDATE.INITIALIZE:

                    switch (m_eventUpdate)
                    {
                        // Reached only from the constructors: sets up step 1, clears
                        // m_isDisconnect and m_val, and moves to CHOOSE_FW.
                        case EVENT_UPDATE.INITIALIZED:
                            //Update interface

                            labelUpgradeState.Text = "1/5 "+
                                m_localizator.GetLocalizedText("Firmware source and type selection");
                            // Each phrase is localized on its own and joined with fixed
                            // punctuation and line breaks, so translations see the pieces rather
                            // than one whole message.
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Please select firmware which best fits your application and then press") + " '" + m_localizator.GetLocalizedText("Upgrade") + "'" + "\n" +
                                m_localizator.GetLocalizedText("There are usualy two types of firmware")+" :\n"+
                                "- " + m_localizator.GetLocalizedText("Standard firmware which allows user to change whole device settings") + "\n" +
                                "- " + m_localizator.GetLocalizedText("F5J FAI firmware with specific competition settings acording to F5J FAI rules");

                            buttonUpgradeState.Text =
                                m_localizator.GetLocalizedText("Upgrade");
                            buttonUpgradeState.Enabled = true;
                            buttonUpgradeState.Visible = true;

                            //Enable controls
                            groupBoxFwFromFile.Enabled = true;
                            groupBoxFwFromWEB.Enabled = true;

                            radioButtonFile.Enabled = true;
                            radioButtonList.Enabled = true;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.CHOOSE_FW;
                            //Set flag
                            m_isDisconnect = false;
                            //Set counter
                            m_val = 0;
                            break;
                    }
                    break;
                case STATE_UPDATE.CHOOSE_FW:
                    switch (m_eventUpdate)
                    {
                        // Reached from the Upgrade click once the warning dialog has closed; the
                        // source controls are disabled before the copy thread starts, so the
                        // chosen source cannot change during the copy.
                        case EVENT_UPDATE.BUTTON:
                            //Update interface
                            labelUpgradeState.Text = "2/5 "+
                                m_localizator.GetLocalizedText("Copying firmware file to device");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Please wait while firmware file is copied to the device");
                            buttonUpgradeState.Text = 
                                m_localizator.GetLocalizedText("Upgrade");

                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.fw_file_writing;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.fw_file_writing_ami;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.fw_file_writing_ano;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.fw_file_writing_agps;
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.fw_file_writing;
                                    break;
                            }

                            // With Upgrade disabled, a second click cannot start a second copy
                            // thread while this one runs.
                            buttonUpgradeState.Enabled = false;

                            //Disalble controls
                            groupBoxFwFromFile.Enabled = false;
                            groupBoxFwFromWEB.Enabled = false;

                            radioButtonFile.Enabled = false;
                            radioButtonList.Enabled = false;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.COPY_FILE;
                            //Take source from the checked radio button
                            if (radioButtonList.Checked && comboBoxFirmwares.SelectedIndex >= 0)
                            {
                                // The list source maps the shown name to <name>.fir in the
                                // Firmware folder. If the list button is checked but nothing is
                                // selected, m_sourcePath keeps the value last written by the combo
                                // box or text box handler.
                                m_sourcePath = Path.Combine(m_firmwarePath, comboBoxFirmwares.Items[comboBoxFirmwares.SelectedIndex].ToString() + ".fir");
                            }
                            else if (radioButtonFile.Checked)
                            {
                                m_sourcePath = this.textBoxFirmwarePath.Text;
                            }
                            //Start copy thread 
                            Thread th = new Thread(CopyThreadFunction);
                            // The new thread is a foreground thread by default. It reports back
                            // only through COPIED or COPY_BREAK, and while it runs the state is
                            // COPY_FILE, in which FormClosing refuses to close the form.
                            th.Start();
                            break;
                    }                    
                    break;
                case STATE_UPDATE.COPY_FILE:
                    switch (m_eventUpdate)
                    {
                        // The timeout is Math.Round (which rounds halves to even) of the device
                        // file's length divided by C_SPEED_FIRMWARE, plus C_ADDITIVE_SECONDS; for
                        // example, 860160 bytes gives 1000 + 5 = 1005 s. Going past m_sec ends the
                        // wizard only in CONNECT_AND_WAIT, and m_val starts again from zero at
                        // DISCONNECTED.
                        case EVENT_UPDATE.COPIED:

                            //Calcuate number of seconds for 5%
                            FileInfo FI = new FileInfo(Path.Combine(m_driveLetter, FIRMWARE_FILENAME));
                            m_sec = (int)Math.Round((double)FI.Length / C_SPEED_FIRMWARE) + C_ADDITIVE_SECONDS;
                            
                            //Update interface
                            labelUpgradeState.Text = "3/5 "+
                                m_localizator.GetLocalizedText("Disconnect device");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Now disconnect device from your PC");
                            buttonUpgradeState.Text =
                                m_localizator.GetLocalizedText("Upgrade");

                            //Update image
                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.dis;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.dis_ami;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.dis_ano;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.dis_agps;
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.dis;
                                    break;                            
                            }
                            

                            //Disable button
                            buttonUpgradeState.Enabled = false;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.DISCONNECT;
                            //Clear flag
                            m_isDisconnect = false;
                            //Clear counter
                            m_val = 0;
                            //Start timer
                            timerProgress.Enabled = true;
                            // At this point m_isDisconnect and m_val are cleared and the timer is
                            // running, so the ticks first poll for the known drive going away,
                            // counting from zero.
                            break;
                        // On a copy failure the timer is switched off, the result is shown as step
                        // 5/5, and the button becomes Repeat, which leads through ERROR back to
                        // CHOOSE_FW.
                        case EVENT_UPDATE.COPY_BREAK:
                            //Stop timer
                            timerProgress.Enabled = false;

                            //Update interface
                            labelUpgradeState.Text = "5/5 " +
                                m_localizator.GetLocalizedText("Upgrade failed!");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Unable to copy firmware file to your device");
                            buttonUpgradeState.Text = 
                                m_localizator.GetLocalizedText("Repeat");
                            
                            //Upgrade image
                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_ami;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_ano;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_agps;
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error;
                                    break;                            
                            }
                            
                            // The button stays enabled in ERROR so that Repeat can be pressed.
                            buttonUpgradeState.Enabled = true;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.ERROR;
                            break;
                    }
                    break;
                case STATE_UPDATE.DISCONNECT:
                    switch (m_eventUpdate)
                    {
                        // Raised once by the timer when the drive stops being ready; m_val starts
                        // again at zero, so C_MINIMUN_SECONDS and m_sec both count from the
                        // unplug.
                        case EVENT_UPDATE.DISCONNECTED:
                            //Clear counter
                            m_val = 0;

                            //Update interface
                            labelUpgradeState.Text = "4/5 "+
                                m_localizator.GetLocalizedText("Connect device and wait");
                            buttonUpgradeState.Text = 
                                m_localizator.GetLocalizedText("Upgrade");
                            // The text ends with a dash and a space, and the device switch below
                            // adds the device note after it; for an unknown device type nothing is
                            // added.
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Now connect device to your computer and wait while firmware is upgraded. This should take up to 2 min.") + "\n\n" + 
                                m_localizator.GetLocalizedText("Important notes!")+"\n"+
                                "- "+m_localizator.GetLocalizedText("Do not disconnect device during this phase!")+"\n"+
                                "- ";

                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.conw;
                                    labelUpgradeInformation.Text += m_localizator.GetLocalizedText("Only newer devices show firmware upgrade status on display, older devices show blank screen!");
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.conw_ami;
                                    labelUpgradeInformation.Text += m_localizator.GetLocalizedText("Fimrware upgrade status is indicating by changing period of LED blinking!");
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.conw_ano;
                                    labelUpgradeInformation.Text += m_localizator.GetLocalizedText("Fimrware upgrade status is indicating on display!");
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.conw_agps;
                                    labelUpgradeInformation.Text += m_localizator.GetLocalizedText("Fimrware upgrade status is indicating by changing period of LED blinking!");
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.conw;
                                    break;
                            }

                            // The button stays disabled in CONNECT_AND_WAIT; only CONNECTED,
                            // TIME_OVER or TIME_UNDER from the timer leave this state.
                            buttonUpgradeState.Enabled = false;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.CONNECT_AND_WAIT;
                            break;
                    }
                    break;
                case STATE_UPDATE.CONNECT_AND_WAIT:
                    switch (m_eventUpdate)
                    {
                        // Reached only when a ready AE_DISK drive shows up at least
                        // C_MINIMUN_SECONDS after the unplug; by then m_driveLetter already holds
                        // that drive's root name.
                        case EVENT_UPDATE.CONNECTED:
                            
                            //Stop timer
                            timerProgress.Enabled = false;

                            //Update interface
                            labelUpgradeState.Text = "5/5 "+
                                m_localizator.GetLocalizedText("Congratulation!");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Firmware in your device was sucesfully upgraded, please press") + " '" +
                                m_localizator.GetLocalizedText("Finish") + "' " +
                                m_localizator.GetLocalizedText("to continue.");
                            buttonUpgradeState.Text = 
                                m_localizator.GetLocalizedText("Finish");
                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_ami;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_ano;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_agps;
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish;
                                    break;
                            }

                            // The button now reads Finish, and the next click takes the FINISH
                            // case. FINISH is not among the states FormClosing blocks, so the form
                            // can be closed again.
                            buttonUpgradeState.Enabled = true;
                            
                            //Set new state
                            m_stateUpdate = STATE_UPDATE.FINISH;
                            break;
                        // m_val went past m_sec before a matching drive came back. The timer
                        // raises this earlier in the same tick than its drive scan, so once the
                        // state is ERROR, a CONNECTED from the scan finds no case and is dropped.
                        case EVENT_UPDATE.TIME_OVER:
                            //Stop timer
                            timerProgress.Enabled = false;

                            //Update interface
                            labelUpgradeState.Text = "5/5 "+
                                m_localizator.GetLocalizedText("Upgrade failed!");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Possible reason") + ":\n-" + 
                                m_localizator.GetLocalizedText("device was not connected to PC according to step") + ": 4";
                            buttonUpgradeState.Text =
                                m_localizator.GetLocalizedText("Repeat");
                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_ami;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_ano;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_agps;
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error;
                                    break;
                            }

                            buttonUpgradeState.Enabled = true;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.ERROR;
                            break;
                        // The drive came back sooner than C_MINIMUN_SECONDS after the unplug,
                        // which the wizard shows as a failed upgrade.
                        case EVENT_UPDATE.TIME_UNDER:
                            //Stop timer
                            timerProgress.Enabled = false;

                            //Update interface
                            labelUpgradeState.Text = "5/5 " + 
                                m_localizator.GetLocalizedText("Upgrade failed!");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Possible reason") + ":\n-" +
                                m_localizator.GetLocalizedText("device was not connected only to PC");
                            buttonUpgradeState.Text = 
                                m_localizator.GetLocalizedText("Repeat");

                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_ami;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_ano;
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error_agps;
                                    break;
                                default:
                                    this.pictureBoxHelper.Image = Properties.Resources.finish_error;
                                    break;
                            }
                            buttonUpgradeState.Enabled = true;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.ERROR;
                            break;
                    }
                    break;
                case STATE_UPDATE.FINISH:
                    switch (m_eventUpdate)
                    {
                        // Writes the drive path, possibly changed by the reconnect, back into the
                        // parent wizard, but only when the first constructor ran to its end and
                        // set m_isParentWizzard. The cast depends on the device type, and an
                        // unknown type writes nothing.
                        case EVENT_UPDATE.BUTTON:

                            //Set new drive letter after reconnection
                            switch (m_deviceType)
                            {
                                case DeviceVersion.DEVICE.ALTIS_V4:
                                    if (m_isParentWizzard)
                                    {
                                        ((WizardAltForm)m_parent).DriveLetter = m_driveLetter;
                                    }
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_MICRO:
                                    if (m_isParentWizzard)
                                    {
                                        ((WizardMicroAltForm)m_parent).DriveLetter = m_driveLetter;
                                    }
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_NANO:
                                    if (m_isParentWizzard)
                                    {
                                        ((WizardNanoAltForm)m_parent).DriveLetter = m_driveLetter;
                                    }
                                    break;
                                case DeviceVersion.DEVICE.ALTIS_GPS:
                                    if (m_isParentWizzard)
                                    {
                                        ((WizzardGpsForm)m_parent).DriveLetter = m_driveLetter;
                                    }
                                    break;
                            }

                            // DialogResult.Yes tells the caller of ShowDialog that the upgrade
                            // finished; Close then ends the dialog, which FormClosing allows in
                            // FINISH.
                            DialogResult = DialogResult.Yes;

                            this.Close();
                            break;
                    }
                    break;
                case STATE_UPDATE.ERROR:
                    switch (m_eventUpdate)
                    {
                        // Repeat after a failure: builds the step 1 screen as the INITIALIZED case
                        // does, but enables only the group of the checked radio button and shows
                        // the matching helper image.
                        case EVENT_UPDATE.BUTTON:
                            //Update interface
                            labelUpgradeState.Text = "1/5 "+
                                m_localizator.GetLocalizedText("Firmware source and type selection");
                            labelUpgradeInformation.Text = m_localizator.GetLocalizedText("Please select firmware which best fits your application and then press") + " '" +
                                m_localizator.GetLocalizedText("Upgrade") + "'" + "\n" +
                                m_localizator.GetLocalizedText("There are usualy two types of firmware")+" :\n" +
                                "- " + m_localizator.GetLocalizedText("Standard firmware which allows user to change whole device settings") + "\n" +
                                "- " + m_localizator.GetLocalizedText("F5J FAI firmware with specific competition settings acording to F5J FAI rules");
                                                        
                            buttonUpgradeState.Text =
                                m_localizator.GetLocalizedText("Upgrade");

                            if (this.radioButtonList.Checked)
                            {
                                switch (m_deviceType)
                                {
                                    case DeviceVersion.DEVICE.ALTIS_V4:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web;
                                        break;
                                    case DeviceVersion.DEVICE.ALTIS_MICRO:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web_ami;
                                        break;
                                    case DeviceVersion.DEVICE.ALTIS_NANO:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web_ano;
                                        break;
                                    case DeviceVersion.DEVICE.ALTIS_GPS:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web_agps;
                                        break;
                                    default:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_web;
                                        break;
                                }
                                // Only this group is enabled again; the file group stays disabled
                                // from the copy step until the radio choice changes.
                                groupBoxFwFromWEB.Enabled = true;
                            }
                            else
                            {
                                switch (m_deviceType)
                                {
                                    case DeviceVersion.DEVICE.ALTIS_V4:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file;
                                        break;
                                    case DeviceVersion.DEVICE.ALTIS_MICRO:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file_ami;
                                        break;
                                    case DeviceVersion.DEVICE.ALTIS_NANO:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file_ano;
                                        break;
                                    case DeviceVersion.DEVICE.ALTIS_GPS:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file_agps;
                                        break;
                                    default:
                                        this.pictureBoxHelper.Image = Properties.Resources.firmware_select_file;
                                        break;
                                }
                                // Only the file group is enabled again here; the web group stays
                                // disabled from the copy step until the radio choice changes.
                                groupBoxFwFromFile.Enabled = true;
                            }

                            buttonUpgradeState.Enabled = true;
                            buttonUpgradeState.Visible = true;
                            radioButtonFile.Enabled = true;
                            radioButtonList.Enabled = true;

                            timerProgress.Enabled = false;

                            //Set new state
                            m_stateUpdate = STATE_UPDATE.CHOOSE_FW;
                            break;
                    }
                    break;
            }

            //Clear event
            m_eventUpdate = EVENT_UPDATE.NONE;

        }
       
        #region Events Handling

        /// <summary>
        /// Handles change of the web source radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonList_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged when the choice moves, so chooseListOrFile
            // can run twice; it reads the controls' current state each time, so the last call
            // decides.
            chooseListOrFile();
        }
        
        /// <summary>
        /// Handles change of the file source radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonFile_CheckedChanged(object sender, EventArgs e)
        {
            chooseListOrFile();
        }

        /// <summary>
        /// Handles load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareUpdateWizard_Load(object sender, EventArgs e)
        {
            // The combo box is filled on Load, after both constructors have already run the
            // INITIALIZED step; an empty list here disables the web radio button that step had
            // enabled.
            fillFirmwareComboBox();
        }

        /// <summary>
        /// Opens file dialog if user clicks to the firmware path textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxFirmwarePath_Click(object sender, EventArgs e) 
        {
            // Every click into the text box opens the file dialog, so the path is usually picked
            // there rather than typed.
            SelectFwFile();
        }

        /// <summary>
        /// Thiks button open file dialog for selecting firmware
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectFwFile_Click(object sender, EventArgs e)
        {
            SelectFwFile();
        }

        /// <summary>
        /// This routine handles button in whole named "buttonState"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonState_Click(object sender, EventArgs e)
        {
            // The event is set before the warning dialog, so UpdateState sees BUTTON whatever
            // happens inside that dialog.
            m_eventUpdate = EVENT_UPDATE.BUTTON;

            if (m_stateUpdate == STATE_UPDATE.CHOOSE_FW)
            {
                // The warning is shown only when leaving CHOOSE_FW. Its result is not read, so
                // UpdateState starts the copy after the dialog closes in every case.
                FirmwareMessageBox FMB = new FirmwareMessageBox(m_localizator);
                FMB.StartPosition = FormStartPosition.CenterParent;
                FMB.Text = m_localizator.GetLocalizedText("Warning");
                FMB.ShowDialog();
            }

            UpdateState();
        }

        /// <summary>
        /// Handles text input for firmware location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxFirmwarePath_TextChanged(object sender, EventArgs e)
        {
            // m_sourcePath holds whichever source changed last, this text box or the combo box.
            // When the copy starts, the checked radio button chooses between the two.
            m_sourcePath = this.textBoxFirmwarePath.Text;
        }

        /// <summary>
        /// Selection is done, set string for source
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFirmwares_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when fillFirmwareComboBox sets index 0; the shown name plus .fir is the
            // file name looked for in the Firmware folder.
            m_sourcePath = Path.Combine(m_firmwarePath, comboBoxFirmwares.Items[comboBoxFirmwares.SelectedIndex].ToString() + ".fir"); 
        }
        
        /// <summary>
        /// Override close button!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareUpgradeWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the copy runs and while the wizard waits for the unplug and
            // the reconnect. This covers the title-bar close button as well as Close calls.
            if (m_stateUpdate == STATE_UPDATE.CONNECT_AND_WAIT || m_stateUpdate == STATE_UPDATE.DISCONNECT
                || m_stateUpdate == STATE_UPDATE.COPY_FILE)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }
        
        /// <summary>
        /// Counts number of seconds since the firmware file was copied.
        /// First waits until the device drive is not ready any more, then
        /// waits until a drive labelled "AE_DISK" appears again
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // The designer sets the interval to 200 ms, so each tick adds 0.2 s, and m_val reaches
            // C_MINIMUN_SECONDS of 30 after about 150 ticks. The sum is floating-point and can sit
            // slightly off the exact multiple.
            m_val += timerProgress.Interval / 1000.0;

            // Checked on every tick in both phases, but only in CONNECT_AND_WAIT does UpdateState
            // act on TIME_OVER.
            if (m_val > m_sec)
            {
                m_eventUpdate = EVENT_UPDATE.TIME_OVER;
                updateStateFromAnotherThread();
            }

            // m_isDisconnect splits the polling in two: while false, the tick waits for the known
            // drive to go away; once true, it scans all drives for the device coming back.
            if (m_isDisconnect)
            {
                // The drive list is read again on each tick, so a drive mounted since the last
                // tick is seen.
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    // IsReady is tested first because reading VolumeLabel on a drive that is not
                    // ready throws. Any ready drive with this label counts, whatever its letter,
                    // so the device is found again if it comes back under a new letter. Where
                    // drives have no labels (Mono), the mount path's last folder stands for it.
                    if ((d.IsReady == true) && (Path.GetFileName(d.VolumeLabel) == "AE_DISK"))
                    {
                        //Device reconnected before minimum time means
                        //firmware was not flashed
                        if (m_val < C_MINIMUN_SECONDS)
                        {
                            // For example, a drive found at m_val = 12.4 is under 30 and raises
                            // TIME_UNDER; at 31.0 its root name is saved and CONNECTED is raised.
                            m_eventUpdate = EVENT_UPDATE.TIME_UNDER;
                            updateStateFromAnotherThread();
                        }
                        else
                        {
                            // d.Name is the root path of the found drive, which can differ from
                            // the first one if the device came back under a new letter; the FINISH
                            // step passes it on to the parent form.
                            m_driveLetter = d.Name;
                            m_eventUpdate = EVENT_UPDATE.CONNECTED;
                            updateStateFromAnotherThread();
                        }
                    }
                }
            }
            else
            {
                // m_driveLetter is the path the caller passed in. The drive counts as gone when it
                // is not ready or when its root differs after trailing slashes are trimmed, so
                // "E:\" and "E:" compare equal.
                DriveInfo di = new DriveInfo(m_driveLetter);

                // Where drives have no letters, the path of an unplugged drive falls to the drive
                // below it, which is ready but has another root.
                if (di.IsReady == false || di.RootDirectory.FullName.TrimEnd('\\', '/') != m_driveLetter.TrimEnd('\\', '/'))
                {
                    // Only the INITIALIZED and COPIED steps clear this flag again, so this branch
                    // raises DISCONNECTED once per upgrade attempt.
                    m_isDisconnect = true;
                    m_eventUpdate = EVENT_UPDATE.DISCONNECTED;
                    updateStateFromAnotherThread();
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets firmware list
        /// </summary>
        public List<FW_Detail> FW_List
        {
            // The setter only swaps the list reference. The combo box is filled from the list on
            // Load, and button_infoFW_Click reads it on each click.
            get { return m_FW_List; }
            set { m_FW_List = value; }
        }

        private void button_infoFW_Click(object sender, EventArgs e)
        {
            // Looks for the entry whose Name equals the selected combo text and shows its
            // Description in a modal change-log form; with duplicate names the first match wins,
            // and with no match nothing is shown.
            foreach (FW_Detail i in m_FW_List)
            {
                if (comboBoxFirmwares.Items[comboBoxFirmwares.SelectedIndex].ToString() == i.Name)
                {
                    // m_FW_ChangeLogForm is replaced on each click, and ShowDialog keeps the
                    // wizard blocked until it closes, so only one is open at a time.
                    m_FW_ChangeLogForm = new FW_ChangeLog(i.Description);
                    m_FW_ChangeLogForm.Text = i.Name;
                    m_FW_ChangeLogForm.StartPosition = FormStartPosition.CenterParent;
                    m_FW_ChangeLogForm.ShowDialog();
                    break;
                }
            }
        }
    }    
}
