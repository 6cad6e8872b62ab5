namespace BelleRio.Wizzard
{
    partial class WizardMicroAltForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardMicroAltForm));
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonDownloadData = new System.Windows.Forms.Button();
            this.buttonUpgradeFirmware = new System.Windows.Forms.Button();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.groupBoxGeneralDeviceInfo = new System.Windows.Forms.GroupBox();
            this.buttonFormatDevice = new System.Windows.Forms.Button();
            this.labelStatusBar = new System.Windows.Forms.Label();
            this.labelDownloadProgerss = new System.Windows.Forms.Label();
            this.progressBarDownloadGlobal = new System.Windows.Forms.ProgressBar();
            this.labelFWVersion = new System.Windows.Forms.Label();
            this.progressBarDownloadPart = new System.Windows.Forms.ProgressBar();
            this.buttonEraseData = new System.Windows.Forms.Button();
            this.labelMemUsage = new System.Windows.Forms.Label();
            this.labelMemoryUsage = new System.Windows.Forms.Label();
            this.progressBarMemUsage = new System.Windows.Forms.ProgressBar();
            this.tabFinish = new System.Windows.Forms.TabPage();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.tabOther = new System.Windows.Forms.TabPage();
            this.labelLEDDisplay = new System.Windows.Forms.Label();
            this.labelComUsage = new System.Windows.Forms.Label();
            this.comboBoxLED = new System.Windows.Forms.ComboBox();
            this.comboBoxCOMA = new System.Windows.Forms.ComboBox();
            this.tabComSet = new System.Windows.Forms.TabPage();
            this.groupBoxGeneralCompetitionSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxThrottleSwitch = new System.Windows.Forms.CheckBox();
            this.checkBoxThrottleStart = new System.Windows.Forms.CheckBox();
            this.checkBoxAltitudeStart = new System.Windows.Forms.CheckBox();
            this.checkBoxF3K_Mode = new System.Windows.Forms.CheckBox();
            this.labelAltSwitch = new System.Windows.Forms.Label();
            this.numericUpDownAntiZoom = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAltSwitch = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAntiZoom = new System.Windows.Forms.CheckBox();
            this.comboBoxComType = new System.Windows.Forms.ComboBox();
            this.labelTimeSwitch = new System.Windows.Forms.Label();
            this.numericUpDownTimeSwitch = new System.Windows.Forms.NumericUpDown();
            this.labelAntiZoom = new System.Windows.Forms.Label();
            this.labelCompetitionType = new System.Windows.Forms.Label();
            this.checkBoxAltitudeSwitch = new System.Windows.Forms.CheckBox();
            this.checkBoxF5JStartAltitudeRecord = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeSwitch = new System.Windows.Forms.CheckBox();
            this.groupBoxSafeTrainSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxCompetitionRestart = new System.Windows.Forms.CheckBox();
            this.checkBoxEmergencyMotorON = new System.Windows.Forms.CheckBox();
            this.tabLogSet = new System.Windows.Forms.TabPage();
            this.groupBoxGeneralLoggingSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxOverwriteData = new System.Windows.Forms.CheckBox();
            this.labelTrigType = new System.Windows.Forms.Label();
            this.labelSampleTime = new System.Windows.Forms.Label();
            this.labelTrigAlt = new System.Windows.Forms.Label();
            this.numericUpDownTrigAlt = new System.Windows.Forms.NumericUpDown();
            this.comboBoxTrigType = new System.Windows.Forms.ComboBox();
            this.numericUpDownSampleTime = new System.Windows.Forms.NumericUpDown();
            this.groupBoxLogData = new System.Windows.Forms.GroupBox();
            this.checkBoxLogThrottleOut = new System.Windows.Forms.CheckBox();
            this.checkBoxLogOnBoardVolt = new System.Windows.Forms.CheckBox();
            this.checkBoxLogThrottleIn = new System.Windows.Forms.CheckBox();
            this.checkBoxLogTemp = new System.Windows.Forms.CheckBox();
            this.checkBoxLogAltitude = new System.Windows.Forms.CheckBox();
            this.tabControlWizzard = new System.Windows.Forms.TabControl();
            this.groupBoxGeneralDeviceInfo.SuspendLayout();
            this.tabFinish.SuspendLayout();
            this.tabOther.SuspendLayout();
            this.tabComSet.SuspendLayout();
            this.groupBoxGeneralCompetitionSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAntiZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSwitch)).BeginInit();
            this.groupBoxSafeTrainSettings.SuspendLayout();
            this.tabLogSet.SuspendLayout();
            this.groupBoxGeneralLoggingSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
            this.groupBoxLogData.SuspendLayout();
            this.tabControlWizzard.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(11, 436);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(393, 436);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonDownloadData
            // 
            this.buttonDownloadData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDownloadData.Location = new System.Drawing.Point(267, 51);
            this.buttonDownloadData.Name = "buttonDownloadData";
            this.buttonDownloadData.Size = new System.Drawing.Size(97, 23);
            this.buttonDownloadData.TabIndex = 2;
            this.buttonDownloadData.Text = "Download Data";
            this.buttonDownloadData.UseVisualStyleBackColor = true;
            this.buttonDownloadData.Click += new System.EventHandler(this.buttonDownloadData_Click);
            // 
            // buttonUpgradeFirmware
            // 
            this.buttonUpgradeFirmware.Location = new System.Drawing.Point(370, 16);
            this.buttonUpgradeFirmware.Name = "buttonUpgradeFirmware";
            this.buttonUpgradeFirmware.Size = new System.Drawing.Size(97, 23);
            this.buttonUpgradeFirmware.TabIndex = 3;
            this.buttonUpgradeFirmware.Text = "Upgrade Firmware";
            this.buttonUpgradeFirmware.UseVisualStyleBackColor = true;
            this.buttonUpgradeFirmware.Click += new System.EventHandler(this.buttonUpadateFirmware_Click);
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 21);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(79, 13);
            this.labelSerialNumber.TabIndex = 4;
            this.labelSerialNumber.Text = "Serial Number :";
            // 
            // groupBoxGeneralDeviceInfo
            // 
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonFormatDevice);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelStatusBar);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelDownloadProgerss);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.progressBarDownloadGlobal);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelFWVersion);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.progressBarDownloadPart);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonEraseData);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelMemUsage);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelMemoryUsage);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonDownloadData);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonUpgradeFirmware);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelSerialNumber);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.progressBarMemUsage);
            this.groupBoxGeneralDeviceInfo.Location = new System.Drawing.Point(4, 5);
            this.groupBoxGeneralDeviceInfo.Name = "groupBoxGeneralDeviceInfo";
            this.groupBoxGeneralDeviceInfo.Size = new System.Drawing.Size(473, 159);
            this.groupBoxGeneralDeviceInfo.TabIndex = 7;
            this.groupBoxGeneralDeviceInfo.TabStop = false;
            this.groupBoxGeneralDeviceInfo.Text = "General Device Information";
            // 
            // buttonFormatDevice
            // 
            this.buttonFormatDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFormatDevice.Font = new System.Drawing.Font("Microsoft Tai Le", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFormatDevice.ForeColor = System.Drawing.Color.Crimson;
            this.buttonFormatDevice.Location = new System.Drawing.Point(370, 80);
            this.buttonFormatDevice.Name = "buttonFormatDevice";
            this.buttonFormatDevice.Size = new System.Drawing.Size(97, 23);
            this.buttonFormatDevice.TabIndex = 15;
            this.buttonFormatDevice.Text = "Format Device";
            this.buttonFormatDevice.UseVisualStyleBackColor = true;
            this.buttonFormatDevice.Click += new System.EventHandler(this.buttonFormatDevice_Click);
            // 
            // labelStatusBar
            // 
            this.labelStatusBar.AutoSize = true;
            this.labelStatusBar.Enabled = false;
            this.labelStatusBar.Location = new System.Drawing.Point(8, 139);
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.Size = new System.Drawing.Size(0, 13);
            this.labelStatusBar.TabIndex = 12;
            // 
            // labelDownloadProgerss
            // 
            this.labelDownloadProgerss.AutoSize = true;
            this.labelDownloadProgerss.Location = new System.Drawing.Point(6, 112);
            this.labelDownloadProgerss.Name = "labelDownloadProgerss";
            this.labelDownloadProgerss.Size = new System.Drawing.Size(98, 13);
            this.labelDownloadProgerss.TabIndex = 11;
            this.labelDownloadProgerss.Text = "Download progress";
            // 
            // progressBarDownloadGlobal
            // 
            this.progressBarDownloadGlobal.Location = new System.Drawing.Point(121, 121);
            this.progressBarDownloadGlobal.Name = "progressBarDownloadGlobal";
            this.progressBarDownloadGlobal.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadGlobal.TabIndex = 9;
            // 
            // labelFWVersion
            // 
            this.labelFWVersion.AutoSize = true;
            this.labelFWVersion.Location = new System.Drawing.Point(230, 21);
            this.labelFWVersion.Name = "labelFWVersion";
            this.labelFWVersion.Size = new System.Drawing.Size(68, 13);
            this.labelFWVersion.TabIndex = 10;
            this.labelFWVersion.Text = "FW Version :";
            // 
            // progressBarDownloadPart
            // 
            this.progressBarDownloadPart.Location = new System.Drawing.Point(121, 109);
            this.progressBarDownloadPart.Name = "progressBarDownloadPart";
            this.progressBarDownloadPart.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadPart.TabIndex = 8;
            // 
            // buttonEraseData
            // 
            this.buttonEraseData.Location = new System.Drawing.Point(370, 51);
            this.buttonEraseData.Name = "buttonEraseData";
            this.buttonEraseData.Size = new System.Drawing.Size(97, 23);
            this.buttonEraseData.TabIndex = 9;
            this.buttonEraseData.Text = "Erase Data";
            this.buttonEraseData.UseVisualStyleBackColor = true;
            this.buttonEraseData.Click += new System.EventHandler(this.buttonEraseData_Click);
            // 
            // labelMemUsage
            // 
            this.labelMemUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMemUsage.AutoSize = true;
            this.labelMemUsage.Location = new System.Drawing.Point(6, 56);
            this.labelMemUsage.Name = "labelMemUsage";
            this.labelMemUsage.Size = new System.Drawing.Size(76, 13);
            this.labelMemUsage.TabIndex = 8;
            this.labelMemUsage.Text = "Memory usage";
            // 
            // labelMemoryUsage
            // 
            this.labelMemoryUsage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelMemoryUsage.AutoSize = true;
            this.labelMemoryUsage.BackColor = System.Drawing.SystemColors.Control;
            this.labelMemoryUsage.Location = new System.Drawing.Point(179, 37);
            this.labelMemoryUsage.Name = "labelMemoryUsage";
            this.labelMemoryUsage.Size = new System.Drawing.Size(36, 13);
            this.labelMemoryUsage.TabIndex = 7;
            this.labelMemoryUsage.Text = "50.0%";
            // 
            // progressBarMemUsage
            // 
            this.progressBarMemUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarMemUsage.BackColor = System.Drawing.SystemColors.Control;
            this.progressBarMemUsage.ForeColor = System.Drawing.Color.Transparent;
            this.progressBarMemUsage.Location = new System.Drawing.Point(121, 53);
            this.progressBarMemUsage.Name = "progressBarMemUsage";
            this.progressBarMemUsage.Size = new System.Drawing.Size(138, 20);
            this.progressBarMemUsage.Step = 1;
            this.progressBarMemUsage.TabIndex = 5;
            this.progressBarMemUsage.Value = 50;
            // 
            // tabFinish
            // 
            this.tabFinish.Controls.Add(this.buttonSaveSettings);
            this.tabFinish.Location = new System.Drawing.Point(4, 22);
            this.tabFinish.Name = "tabFinish";
            this.tabFinish.Size = new System.Drawing.Size(465, 234);
            this.tabFinish.TabIndex = 4;
            this.tabFinish.Text = "Finish";
            this.tabFinish.UseVisualStyleBackColor = true;
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Location = new System.Drawing.Point(128, 64);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(204, 88);
            this.buttonSaveSettings.TabIndex = 4;
            this.buttonSaveSettings.Text = "Save settings";
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // tabOther
            // 
            this.tabOther.Controls.Add(this.labelLEDDisplay);
            this.tabOther.Controls.Add(this.labelComUsage);
            this.tabOther.Controls.Add(this.comboBoxLED);
            this.tabOther.Controls.Add(this.comboBoxCOMA);
            this.tabOther.Location = new System.Drawing.Point(4, 22);
            this.tabOther.Name = "tabOther";
            this.tabOther.Size = new System.Drawing.Size(465, 234);
            this.tabOther.TabIndex = 3;
            this.tabOther.Text = "Other";
            this.tabOther.UseVisualStyleBackColor = true;
            // 
            // labelLEDDisplay
            // 
            this.labelLEDDisplay.AutoSize = true;
            this.labelLEDDisplay.Location = new System.Drawing.Point(86, 115);
            this.labelLEDDisplay.Name = "labelLEDDisplay";
            this.labelLEDDisplay.Size = new System.Drawing.Size(63, 13);
            this.labelLEDDisplay.TabIndex = 7;
            this.labelLEDDisplay.Text = "LED display";
            // 
            // labelComUsage
            // 
            this.labelComUsage.AutoSize = true;
            this.labelComUsage.Location = new System.Drawing.Point(86, 88);
            this.labelComUsage.Name = "labelComUsage";
            this.labelComUsage.Size = new System.Drawing.Size(63, 13);
            this.labelComUsage.TabIndex = 6;
            this.labelComUsage.Text = "COM usage";
            // 
            // comboBoxLED
            // 
            this.comboBoxLED.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLED.FormattingEnabled = true;
            this.comboBoxLED.Location = new System.Drawing.Point(195, 112);
            this.comboBoxLED.Name = "comboBoxLED";
            this.comboBoxLED.Size = new System.Drawing.Size(165, 21);
            this.comboBoxLED.TabIndex = 5;
            this.comboBoxLED.SelectedIndexChanged += new System.EventHandler(this.comboBoxLED_SelectedIndexChanged);
            // 
            // comboBoxCOMA
            // 
            this.comboBoxCOMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOMA.FormattingEnabled = true;
            this.comboBoxCOMA.Location = new System.Drawing.Point(195, 85);
            this.comboBoxCOMA.Name = "comboBoxCOMA";
            this.comboBoxCOMA.Size = new System.Drawing.Size(165, 21);
            this.comboBoxCOMA.TabIndex = 0;
            this.comboBoxCOMA.SelectedIndexChanged += new System.EventHandler(this.comboBoxCOMA_SelectedIndexChanged);
            // 
            // tabComSet
            // 
            this.tabComSet.Controls.Add(this.groupBoxGeneralCompetitionSettings);
            this.tabComSet.Controls.Add(this.groupBoxSafeTrainSettings);
            this.tabComSet.Location = new System.Drawing.Point(4, 22);
            this.tabComSet.Name = "tabComSet";
            this.tabComSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabComSet.Size = new System.Drawing.Size(465, 234);
            this.tabComSet.TabIndex = 1;
            this.tabComSet.Text = "Competition Settings";
            this.tabComSet.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneralCompetitionSettings
            // 
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxThrottleSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxThrottleStart);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAltitudeStart);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxF3K_Mode);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelAltSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownAltSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.comboBoxComType);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelCompetitionType);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAltitudeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxF5JStartAltitudeRecord);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Location = new System.Drawing.Point(33, 15);
            this.groupBoxGeneralCompetitionSettings.Name = "groupBoxGeneralCompetitionSettings";
            this.groupBoxGeneralCompetitionSettings.Size = new System.Drawing.Size(402, 161);
            this.groupBoxGeneralCompetitionSettings.TabIndex = 9;
            this.groupBoxGeneralCompetitionSettings.TabStop = false;
            this.groupBoxGeneralCompetitionSettings.Text = "General";
            // 
            // checkBoxThrottleSwitch
            // 
            this.checkBoxThrottleSwitch.AutoSize = true;
            this.checkBoxThrottleSwitch.Location = new System.Drawing.Point(164, 133);
            this.checkBoxThrottleSwitch.Name = "checkBoxThrottleSwitch";
            this.checkBoxThrottleSwitch.Size = new System.Drawing.Size(97, 17);
            this.checkBoxThrottleSwitch.TabIndex = 16;
            this.checkBoxThrottleSwitch.Text = "Throttle Switch";
            this.checkBoxThrottleSwitch.UseVisualStyleBackColor = true;
            this.checkBoxThrottleSwitch.CheckedChanged += new System.EventHandler(this.checkBoxThrottleSwitch_CheckedChanged);
            // 
            // checkBoxThrottleStart
            // 
            this.checkBoxThrottleStart.AutoSize = true;
            this.checkBoxThrottleStart.Location = new System.Drawing.Point(6, 133);
            this.checkBoxThrottleStart.Name = "checkBoxThrottleStart";
            this.checkBoxThrottleStart.Size = new System.Drawing.Size(87, 17);
            this.checkBoxThrottleStart.TabIndex = 15;
            this.checkBoxThrottleStart.Text = "Throttle Start";
            this.checkBoxThrottleStart.UseVisualStyleBackColor = true;
            this.checkBoxThrottleStart.CheckedChanged += new System.EventHandler(this.checkBoxThrottleStart_CheckedChanged);
            // 
            // checkBoxAltitudeStart
            // 
            this.checkBoxAltitudeStart.AutoSize = true;
            this.checkBoxAltitudeStart.Location = new System.Drawing.Point(310, 133);
            this.checkBoxAltitudeStart.Name = "checkBoxAltitudeStart";
            this.checkBoxAltitudeStart.Size = new System.Drawing.Size(86, 17);
            this.checkBoxAltitudeStart.TabIndex = 14;
            this.checkBoxAltitudeStart.Text = "Altitude Start";
            this.checkBoxAltitudeStart.UseVisualStyleBackColor = true;
            this.checkBoxAltitudeStart.CheckedChanged += new System.EventHandler(this.checkBoxAltitudeStart_CheckedChanged);
            // 
            // checkBoxF3K_Mode
            // 
            this.checkBoxF3K_Mode.AutoSize = true;
            this.checkBoxF3K_Mode.Location = new System.Drawing.Point(164, 110);
            this.checkBoxF3K_Mode.Name = "checkBoxF3K_Mode";
            this.checkBoxF3K_Mode.Size = new System.Drawing.Size(75, 17);
            this.checkBoxF3K_Mode.TabIndex = 12;
            this.checkBoxF3K_Mode.Text = "F3K Mode";
            this.checkBoxF3K_Mode.UseVisualStyleBackColor = true;
            this.checkBoxF3K_Mode.CheckStateChanged += new System.EventHandler(this.checkBoxF3K_Mode_CheckStateChanged);
            // 
            // labelAltSwitch
            // 
            this.labelAltSwitch.AutoSize = true;
            this.labelAltSwitch.Location = new System.Drawing.Point(207, 42);
            this.labelAltSwitch.Name = "labelAltSwitch";
            this.labelAltSwitch.Size = new System.Drawing.Size(77, 13);
            this.labelAltSwitch.TabIndex = 11;
            this.labelAltSwitch.Text = "Altitude Switch";
            // 
            // numericUpDownAntiZoom
            // 
            this.numericUpDownAntiZoom.DecimalPlaces = 2;
            this.numericUpDownAntiZoom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAntiZoom.Location = new System.Drawing.Point(323, 63);
            this.numericUpDownAntiZoom.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownAntiZoom.Name = "numericUpDownAntiZoom";
            this.numericUpDownAntiZoom.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownAntiZoom.TabIndex = 10;
            this.numericUpDownAntiZoom.ValueChanged += new System.EventHandler(this.numericUpDownAntiZoom_ValueChanged);
            // 
            // numericUpDownAltSwitch
            // 
            this.numericUpDownAltSwitch.Location = new System.Drawing.Point(323, 40);
            this.numericUpDownAltSwitch.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownAltSwitch.Name = "numericUpDownAltSwitch";
            this.numericUpDownAltSwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownAltSwitch.TabIndex = 0;
            this.numericUpDownAltSwitch.ValueChanged += new System.EventHandler(this.numericUpDownAltSwitch_ValueChanged);
            // 
            // checkBoxAntiZoom
            // 
            this.checkBoxAntiZoom.AutoSize = true;
            this.checkBoxAntiZoom.Location = new System.Drawing.Point(6, 64);
            this.checkBoxAntiZoom.Name = "checkBoxAntiZoom";
            this.checkBoxAntiZoom.Size = new System.Drawing.Size(102, 17);
            this.checkBoxAntiZoom.TabIndex = 9;
            this.checkBoxAntiZoom.Text = "Allow Anti-Zoom";
            this.checkBoxAntiZoom.UseVisualStyleBackColor = true;
            this.checkBoxAntiZoom.CheckStateChanged += new System.EventHandler(this.checkBoxAntiZoom_CheckStateChanged);
            // 
            // comboBoxComType
            // 
            this.comboBoxComType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComType.FormattingEnabled = true;
            this.comboBoxComType.Location = new System.Drawing.Point(208, 13);
            this.comboBoxComType.Name = "comboBoxComType";
            this.comboBoxComType.Size = new System.Drawing.Size(188, 21);
            this.comboBoxComType.TabIndex = 1;
            this.comboBoxComType.SelectedIndexChanged += new System.EventHandler(this.comboBoxComType_SelectedIndexChanged);
            // 
            // labelTimeSwitch
            // 
            this.labelTimeSwitch.AutoSize = true;
            this.labelTimeSwitch.Location = new System.Drawing.Point(207, 88);
            this.labelTimeSwitch.Name = "labelTimeSwitch";
            this.labelTimeSwitch.Size = new System.Drawing.Size(65, 13);
            this.labelTimeSwitch.TabIndex = 4;
            this.labelTimeSwitch.Text = "Time Switch";
            // 
            // numericUpDownTimeSwitch
            // 
            this.numericUpDownTimeSwitch.Location = new System.Drawing.Point(323, 86);
            this.numericUpDownTimeSwitch.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTimeSwitch.Name = "numericUpDownTimeSwitch";
            this.numericUpDownTimeSwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownTimeSwitch.TabIndex = 2;
            this.numericUpDownTimeSwitch.ValueChanged += new System.EventHandler(this.numericUpDownTimeSwitch_ValueChanged);
            // 
            // labelAntiZoom
            // 
            this.labelAntiZoom.AutoSize = true;
            this.labelAntiZoom.Location = new System.Drawing.Point(207, 65);
            this.labelAntiZoom.Name = "labelAntiZoom";
            this.labelAntiZoom.Size = new System.Drawing.Size(55, 13);
            this.labelAntiZoom.TabIndex = 3;
            this.labelAntiZoom.Text = "Anti-Zoom";
            // 
            // labelCompetitionType
            // 
            this.labelCompetitionType.AutoSize = true;
            this.labelCompetitionType.Location = new System.Drawing.Point(3, 16);
            this.labelCompetitionType.Name = "labelCompetitionType";
            this.labelCompetitionType.Size = new System.Drawing.Size(89, 13);
            this.labelCompetitionType.TabIndex = 5;
            this.labelCompetitionType.Text = "Competition Type";
            // 
            // checkBoxAltitudeSwitch
            // 
            this.checkBoxAltitudeSwitch.AutoSize = true;
            this.checkBoxAltitudeSwitch.Location = new System.Drawing.Point(6, 41);
            this.checkBoxAltitudeSwitch.Name = "checkBoxAltitudeSwitch";
            this.checkBoxAltitudeSwitch.Size = new System.Drawing.Size(124, 17);
            this.checkBoxAltitudeSwitch.TabIndex = 6;
            this.checkBoxAltitudeSwitch.Text = "Allow Altitude Switch";
            this.checkBoxAltitudeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxAltitudeSwitch.CheckStateChanged += new System.EventHandler(this.checkBoxAltitudeSwitch_CheckStateChanged);
            // 
            // checkBoxF5JStartAltitudeRecord
            // 
            this.checkBoxF5JStartAltitudeRecord.AutoSize = true;
            this.checkBoxF5JStartAltitudeRecord.Location = new System.Drawing.Point(6, 110);
            this.checkBoxF5JStartAltitudeRecord.Name = "checkBoxF5JStartAltitudeRecord";
            this.checkBoxF5JStartAltitudeRecord.Size = new System.Drawing.Size(135, 17);
            this.checkBoxF5JStartAltitudeRecord.TabIndex = 8;
            this.checkBoxF5JStartAltitudeRecord.Text = "F5J max altitude record";
            this.checkBoxF5JStartAltitudeRecord.UseVisualStyleBackColor = true;
            this.checkBoxF5JStartAltitudeRecord.CheckedChanged += new System.EventHandler(this.checkBoxF5JStartAltitudeRecord_CheckedChanged);
            // 
            // checkBoxTimeSwitch
            // 
            this.checkBoxTimeSwitch.AutoSize = true;
            this.checkBoxTimeSwitch.Location = new System.Drawing.Point(6, 87);
            this.checkBoxTimeSwitch.Name = "checkBoxTimeSwitch";
            this.checkBoxTimeSwitch.Size = new System.Drawing.Size(112, 17);
            this.checkBoxTimeSwitch.TabIndex = 7;
            this.checkBoxTimeSwitch.Text = "Allow Time Switch";
            this.checkBoxTimeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxTimeSwitch.CheckStateChanged += new System.EventHandler(this.checkBoxTimeSwitch_CheckStateChanged);
            // 
            // groupBoxSafeTrainSettings
            // 
            this.groupBoxSafeTrainSettings.Controls.Add(this.checkBoxCompetitionRestart);
            this.groupBoxSafeTrainSettings.Controls.Add(this.checkBoxEmergencyMotorON);
            this.groupBoxSafeTrainSettings.Location = new System.Drawing.Point(33, 182);
            this.groupBoxSafeTrainSettings.Name = "groupBoxSafeTrainSettings";
            this.groupBoxSafeTrainSettings.Size = new System.Drawing.Size(402, 46);
            this.groupBoxSafeTrainSettings.TabIndex = 4;
            this.groupBoxSafeTrainSettings.TabStop = false;
            this.groupBoxSafeTrainSettings.Text = "Safety && Training";
            // 
            // checkBoxCompetitionRestart
            // 
            this.checkBoxCompetitionRestart.AutoSize = true;
            this.checkBoxCompetitionRestart.Location = new System.Drawing.Point(210, 19);
            this.checkBoxCompetitionRestart.Name = "checkBoxCompetitionRestart";
            this.checkBoxCompetitionRestart.Size = new System.Drawing.Size(146, 17);
            this.checkBoxCompetitionRestart.TabIndex = 1;
            this.checkBoxCompetitionRestart.Text = "Allow Competition Restart";
            this.checkBoxCompetitionRestart.UseVisualStyleBackColor = true;
            this.checkBoxCompetitionRestart.CheckStateChanged += new System.EventHandler(this.checkBoxCompetitionRestart_CheckStateChanged);
            // 
            // checkBoxEmergencyMotorON
            // 
            this.checkBoxEmergencyMotorON.AutoSize = true;
            this.checkBoxEmergencyMotorON.Location = new System.Drawing.Point(6, 19);
            this.checkBoxEmergencyMotorON.Name = "checkBoxEmergencyMotorON";
            this.checkBoxEmergencyMotorON.Size = new System.Drawing.Size(154, 17);
            this.checkBoxEmergencyMotorON.TabIndex = 0;
            this.checkBoxEmergencyMotorON.Text = "Allow Emergency Motor On";
            this.checkBoxEmergencyMotorON.UseVisualStyleBackColor = true;
            this.checkBoxEmergencyMotorON.CheckStateChanged += new System.EventHandler(this.checkBoxEmergencyMotorON_CheckStateChanged);
            // 
            // tabLogSet
            // 
            this.tabLogSet.Controls.Add(this.groupBoxGeneralLoggingSettings);
            this.tabLogSet.Controls.Add(this.groupBoxLogData);
            this.tabLogSet.Location = new System.Drawing.Point(4, 22);
            this.tabLogSet.Name = "tabLogSet";
            this.tabLogSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogSet.Size = new System.Drawing.Size(465, 234);
            this.tabLogSet.TabIndex = 0;
            this.tabLogSet.Text = "Logging Settings";
            this.tabLogSet.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneralLoggingSettings
            // 
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.checkBoxOverwriteData);
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.labelTrigType);
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.labelSampleTime);
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.labelTrigAlt);
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.numericUpDownTrigAlt);
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.comboBoxTrigType);
            this.groupBoxGeneralLoggingSettings.Controls.Add(this.numericUpDownSampleTime);
            this.groupBoxGeneralLoggingSettings.Location = new System.Drawing.Point(35, 18);
            this.groupBoxGeneralLoggingSettings.Name = "groupBoxGeneralLoggingSettings";
            this.groupBoxGeneralLoggingSettings.Size = new System.Drawing.Size(390, 119);
            this.groupBoxGeneralLoggingSettings.TabIndex = 15;
            this.groupBoxGeneralLoggingSettings.TabStop = false;
            this.groupBoxGeneralLoggingSettings.Text = "General";
            // 
            // checkBoxOverwriteData
            // 
            this.checkBoxOverwriteData.AutoSize = true;
            this.checkBoxOverwriteData.Checked = true;
            this.checkBoxOverwriteData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverwriteData.Location = new System.Drawing.Point(9, 96);
            this.checkBoxOverwriteData.Name = "checkBoxOverwriteData";
            this.checkBoxOverwriteData.Size = new System.Drawing.Size(109, 17);
            this.checkBoxOverwriteData.TabIndex = 15;
            this.checkBoxOverwriteData.Text = "Overwrite old files";
            this.checkBoxOverwriteData.UseVisualStyleBackColor = true;
            this.checkBoxOverwriteData.CheckedChanged += new System.EventHandler(this.checkBoxOverwriteData_CheckedChanged);
            // 
            // labelTrigType
            // 
            this.labelTrigType.AutoSize = true;
            this.labelTrigType.Location = new System.Drawing.Point(6, 22);
            this.labelTrigType.Name = "labelTrigType";
            this.labelTrigType.Size = new System.Drawing.Size(67, 13);
            this.labelTrigType.TabIndex = 11;
            this.labelTrigType.Text = "Trigger Type";
            // 
            // labelSampleTime
            // 
            this.labelSampleTime.AutoSize = true;
            this.labelSampleTime.Location = new System.Drawing.Point(6, 48);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.Size = new System.Drawing.Size(78, 13);
            this.labelSampleTime.TabIndex = 1;
            this.labelSampleTime.Text = "Sample time [s]";
            // 
            // labelTrigAlt
            // 
            this.labelTrigAlt.AutoSize = true;
            this.labelTrigAlt.Location = new System.Drawing.Point(6, 74);
            this.labelTrigAlt.Name = "labelTrigAlt";
            this.labelTrigAlt.Size = new System.Drawing.Size(95, 13);
            this.labelTrigAlt.TabIndex = 13;
            this.labelTrigAlt.Text = "Trigger Altitude [m]";
            // 
            // numericUpDownTrigAlt
            // 
            this.numericUpDownTrigAlt.Location = new System.Drawing.Point(143, 72);
            this.numericUpDownTrigAlt.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt.Name = "numericUpDownTrigAlt";
            this.numericUpDownTrigAlt.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownTrigAlt.TabIndex = 14;
            this.numericUpDownTrigAlt.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged);
            // 
            // comboBoxTrigType
            // 
            this.comboBoxTrigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrigType.FormattingEnabled = true;
            this.comboBoxTrigType.Location = new System.Drawing.Point(143, 19);
            this.comboBoxTrigType.Name = "comboBoxTrigType";
            this.comboBoxTrigType.Size = new System.Drawing.Size(154, 21);
            this.comboBoxTrigType.TabIndex = 12;
            this.comboBoxTrigType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTrigType_SelectedIndexChanged);
            // 
            // numericUpDownSampleTime
            // 
            this.numericUpDownSampleTime.DecimalPlaces = 1;
            this.numericUpDownSampleTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.Location = new System.Drawing.Point(143, 46);
            this.numericUpDownSampleTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.Name = "numericUpDownSampleTime";
            this.numericUpDownSampleTime.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownSampleTime.TabIndex = 0;
            this.numericUpDownSampleTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.ValueChanged += new System.EventHandler(this.numericUpDownSampleTime_ValueChanged);
            // 
            // groupBoxLogData
            // 
            this.groupBoxLogData.Controls.Add(this.checkBoxLogThrottleOut);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogOnBoardVolt);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogThrottleIn);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogTemp);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogAltitude);
            this.groupBoxLogData.Location = new System.Drawing.Point(35, 146);
            this.groupBoxLogData.Name = "groupBoxLogData";
            this.groupBoxLogData.Size = new System.Drawing.Size(390, 63);
            this.groupBoxLogData.TabIndex = 6;
            this.groupBoxLogData.TabStop = false;
            this.groupBoxLogData.Text = "Parametres For Logging";
            // 
            // checkBoxLogThrottleOut
            // 
            this.checkBoxLogThrottleOut.AutoSize = true;
            this.checkBoxLogThrottleOut.Location = new System.Drawing.Point(147, 19);
            this.checkBoxLogThrottleOut.Name = "checkBoxLogThrottleOut";
            this.checkBoxLogThrottleOut.Size = new System.Drawing.Size(82, 17);
            this.checkBoxLogThrottleOut.TabIndex = 6;
            this.checkBoxLogThrottleOut.Text = "Throttle Out";
            this.checkBoxLogThrottleOut.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottleOut.CheckStateChanged += new System.EventHandler(this.checkBoxLogThrottleOut_CheckStateChanged);
            // 
            // checkBoxLogOnBoardVolt
            // 
            this.checkBoxLogOnBoardVolt.AutoSize = true;
            this.checkBoxLogOnBoardVolt.Location = new System.Drawing.Point(147, 42);
            this.checkBoxLogOnBoardVolt.Name = "checkBoxLogOnBoardVolt";
            this.checkBoxLogOnBoardVolt.Size = new System.Drawing.Size(110, 17);
            this.checkBoxLogOnBoardVolt.TabIndex = 5;
            this.checkBoxLogOnBoardVolt.Text = "On Board Voltage";
            this.checkBoxLogOnBoardVolt.UseVisualStyleBackColor = true;
            this.checkBoxLogOnBoardVolt.CheckStateChanged += new System.EventHandler(this.checkBoxLogOnBoardVolt_CheckStateChanged);
            // 
            // checkBoxLogThrottleIn
            // 
            this.checkBoxLogThrottleIn.AutoSize = true;
            this.checkBoxLogThrottleIn.Location = new System.Drawing.Point(6, 42);
            this.checkBoxLogThrottleIn.Name = "checkBoxLogThrottleIn";
            this.checkBoxLogThrottleIn.Size = new System.Drawing.Size(74, 17);
            this.checkBoxLogThrottleIn.TabIndex = 4;
            this.checkBoxLogThrottleIn.Text = "Throttle In";
            this.checkBoxLogThrottleIn.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottleIn.CheckStateChanged += new System.EventHandler(this.checkBoxLogThrottleIn_CheckStateChanged);
            // 
            // checkBoxLogTemp
            // 
            this.checkBoxLogTemp.AutoSize = true;
            this.checkBoxLogTemp.Location = new System.Drawing.Point(298, 19);
            this.checkBoxLogTemp.Name = "checkBoxLogTemp";
            this.checkBoxLogTemp.Size = new System.Drawing.Size(86, 17);
            this.checkBoxLogTemp.TabIndex = 3;
            this.checkBoxLogTemp.Text = "Temperature";
            this.checkBoxLogTemp.UseVisualStyleBackColor = true;
            this.checkBoxLogTemp.CheckStateChanged += new System.EventHandler(this.checkBoxLogTemp_CheckStateChanged);
            // 
            // checkBoxLogAltitude
            // 
            this.checkBoxLogAltitude.AutoSize = true;
            this.checkBoxLogAltitude.Checked = true;
            this.checkBoxLogAltitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLogAltitude.Enabled = false;
            this.checkBoxLogAltitude.Location = new System.Drawing.Point(6, 19);
            this.checkBoxLogAltitude.Name = "checkBoxLogAltitude";
            this.checkBoxLogAltitude.Size = new System.Drawing.Size(61, 17);
            this.checkBoxLogAltitude.TabIndex = 2;
            this.checkBoxLogAltitude.Text = "Altitude";
            this.checkBoxLogAltitude.UseVisualStyleBackColor = true;
            this.checkBoxLogAltitude.CheckStateChanged += new System.EventHandler(this.checkBoxLogAltitude_CheckStateChanged);
            // 
            // tabControlWizzard
            // 
            this.tabControlWizzard.Controls.Add(this.tabLogSet);
            this.tabControlWizzard.Controls.Add(this.tabComSet);
            this.tabControlWizzard.Controls.Add(this.tabOther);
            this.tabControlWizzard.Controls.Add(this.tabFinish);
            this.tabControlWizzard.Location = new System.Drawing.Point(4, 170);
            this.tabControlWizzard.Name = "tabControlWizzard";
            this.tabControlWizzard.SelectedIndex = 0;
            this.tabControlWizzard.Size = new System.Drawing.Size(473, 260);
            this.tabControlWizzard.TabIndex = 0;
            this.tabControlWizzard.SelectedIndexChanged += new System.EventHandler(this.tabControlWizzard_SelectedIndexChanged);
            // 
            // WizardMicroAltForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 471);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tabControlWizzard);
            this.Controls.Add(this.groupBoxGeneralDeviceInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardMicroAltForm";
            this.Text = "Device Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizzardForm_FormClosed);
            this.Shown += new System.EventHandler(this.WizzardForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardAltForm_KeyDown);
            this.groupBoxGeneralDeviceInfo.ResumeLayout(false);
            this.groupBoxGeneralDeviceInfo.PerformLayout();
            this.tabFinish.ResumeLayout(false);
            this.tabOther.ResumeLayout(false);
            this.tabOther.PerformLayout();
            this.tabComSet.ResumeLayout(false);
            this.groupBoxGeneralCompetitionSettings.ResumeLayout(false);
            this.groupBoxGeneralCompetitionSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAntiZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSwitch)).EndInit();
            this.groupBoxSafeTrainSettings.ResumeLayout(false);
            this.groupBoxSafeTrainSettings.PerformLayout();
            this.tabLogSet.ResumeLayout(false);
            this.groupBoxGeneralLoggingSettings.ResumeLayout(false);
            this.groupBoxGeneralLoggingSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
            this.groupBoxLogData.ResumeLayout(false);
            this.groupBoxLogData.PerformLayout();
            this.tabControlWizzard.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonDownloadData;
        private System.Windows.Forms.Button buttonUpgradeFirmware;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.GroupBox groupBoxGeneralDeviceInfo;
        private System.Windows.Forms.Label labelMemoryUsage;
        private System.Windows.Forms.ProgressBar progressBarMemUsage;
        private System.Windows.Forms.Label labelMemUsage;
        private System.Windows.Forms.Button buttonEraseData;
        private System.Windows.Forms.Label labelFWVersion;
        private System.Windows.Forms.ProgressBar progressBarDownloadPart;
        private System.Windows.Forms.ProgressBar progressBarDownloadGlobal;
        private System.Windows.Forms.Label labelDownloadProgerss;
        private System.Windows.Forms.Label labelStatusBar;
        private System.Windows.Forms.TabPage tabFinish;
        private System.Windows.Forms.Button buttonSaveSettings;
        private System.Windows.Forms.TabPage tabOther;
        private System.Windows.Forms.TabPage tabComSet;
        private System.Windows.Forms.GroupBox groupBoxGeneralCompetitionSettings;
        private System.Windows.Forms.Label labelAltSwitch;
        private System.Windows.Forms.NumericUpDown numericUpDownAntiZoom;
        private System.Windows.Forms.NumericUpDown numericUpDownAltSwitch;
        private System.Windows.Forms.CheckBox checkBoxAntiZoom;
        private System.Windows.Forms.ComboBox comboBoxComType;
        private System.Windows.Forms.Label labelTimeSwitch;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeSwitch;
        private System.Windows.Forms.Label labelAntiZoom;
        private System.Windows.Forms.Label labelCompetitionType;
        private System.Windows.Forms.CheckBox checkBoxAltitudeSwitch;
        private System.Windows.Forms.CheckBox checkBoxF5JStartAltitudeRecord;
        private System.Windows.Forms.CheckBox checkBoxTimeSwitch;
        private System.Windows.Forms.GroupBox groupBoxSafeTrainSettings;
        private System.Windows.Forms.CheckBox checkBoxCompetitionRestart;
        private System.Windows.Forms.CheckBox checkBoxEmergencyMotorON;
        private System.Windows.Forms.TabPage tabLogSet;
        private System.Windows.Forms.GroupBox groupBoxGeneralLoggingSettings;
        private System.Windows.Forms.Label labelTrigType;
        private System.Windows.Forms.Label labelSampleTime;
        private System.Windows.Forms.Label labelTrigAlt;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt;
        private System.Windows.Forms.ComboBox comboBoxTrigType;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
        private System.Windows.Forms.GroupBox groupBoxLogData;
        private System.Windows.Forms.CheckBox checkBoxLogThrottleOut;
        private System.Windows.Forms.CheckBox checkBoxLogOnBoardVolt;
        private System.Windows.Forms.CheckBox checkBoxLogThrottleIn;
        private System.Windows.Forms.CheckBox checkBoxLogTemp;
        private System.Windows.Forms.CheckBox checkBoxLogAltitude;
        private System.Windows.Forms.TabControl tabControlWizzard;
        private System.Windows.Forms.ComboBox comboBoxLED;
        private System.Windows.Forms.Label labelComUsage;
        private System.Windows.Forms.ComboBox comboBoxCOMA;
        private System.Windows.Forms.Label labelLEDDisplay;
        private System.Windows.Forms.CheckBox checkBoxF3K_Mode;
        private System.Windows.Forms.Button buttonFormatDevice;
        private System.Windows.Forms.CheckBox checkBoxAltitudeStart;
        private System.Windows.Forms.CheckBox checkBoxThrottleStart;
        private System.Windows.Forms.CheckBox checkBoxThrottleSwitch;
        private System.Windows.Forms.CheckBox checkBoxOverwriteData;
    }
}
