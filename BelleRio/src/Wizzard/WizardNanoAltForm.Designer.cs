namespace BelleRio.Wizzard
{
    partial class WizardNanoAltForm
    {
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
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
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
            this.buttonDownloadData = new System.Windows.Forms.Button();
            this.buttonUpgradeFirmware = new System.Windows.Forms.Button();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.progressBarMemUsage = new System.Windows.Forms.ProgressBar();
            this.tabFinish = new System.Windows.Forms.TabPage();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.tabOther = new System.Windows.Forms.TabPage();
            this.groupBoxCOM = new System.Windows.Forms.GroupBox();
            this.buttonMlinkA = new System.Windows.Forms.Button();
            this.labelComUsage = new System.Windows.Forms.Label();
            this.comboBoxCOM = new System.Windows.Forms.ComboBox();
            this.groupBoxScreen = new System.Windows.Forms.GroupBox();
            this.labelSettingsScreenDuration = new System.Windows.Forms.Label();
            this.numericUpDownSettingsScreenDuration = new System.Windows.Forms.NumericUpDown();
            this.labelScreen = new System.Windows.Forms.Label();
            this.comboBoxScreen = new System.Windows.Forms.ComboBox();
            this.tabComSet = new System.Windows.Forms.TabPage();
            this.groupBoxGeneralCompetitionSettings = new System.Windows.Forms.GroupBox();
            this.buttonF5Kaltitude = new System.Windows.Forms.Button();
            this.checkBoxF5K = new System.Windows.Forms.CheckBox();
            this.checkBoxThrottleSwitch = new System.Windows.Forms.CheckBox();
            this.checkBoxThrottleStart = new System.Windows.Forms.CheckBox();
            this.checkBoxAltitudeStart = new System.Windows.Forms.CheckBox();
            this.checkBoxF3xTowHook = new System.Windows.Forms.CheckBox();
            this.checkBoxF3K_Mode = new System.Windows.Forms.CheckBox();
            this.checkBoxF5JStartAltitudeRecord = new System.Windows.Forms.CheckBox();
            this.labelCustomTimeCheck = new System.Windows.Forms.Label();
            this.numericUpDownCustomStartTime = new System.Windows.Forms.NumericUpDown();
            this.checkBoxCustomStartCheck = new System.Windows.Forms.CheckBox();
            this.labelHeightLimit = new System.Windows.Forms.Label();
            this.numericUpDownHeightLimit = new System.Windows.Forms.NumericUpDown();
            this.checkbox_height_limit = new System.Windows.Forms.CheckBox();
            this.labelPwmOutDownTime = new System.Windows.Forms.Label();
            this.numericUpDownPwmOutDownTime = new System.Windows.Forms.NumericUpDown();
            this.checkBoxPwmOutDownTime = new System.Windows.Forms.CheckBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.numericUpDownEnergySwitchJoule = new System.Windows.Forms.NumericUpDown();
            this.labelEnergySwitch = new System.Windows.Forms.Label();
            this.numericUpDownEnergySwitch = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEnergySwitch = new System.Windows.Forms.CheckBox();
            this.labelTimeSwitch = new System.Windows.Forms.Label();
            this.numericUpDownTimeSwitch = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTimeSwitch = new System.Windows.Forms.CheckBox();
            this.labelAntiZoom = new System.Windows.Forms.Label();
            this.numericUpDownAntiZoom = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAntiZoom = new System.Windows.Forms.CheckBox();
            this.labelAltSwitch = new System.Windows.Forms.Label();
            this.numericUpDownAltSwitch = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAltitudeSwitch = new System.Windows.Forms.CheckBox();
            this.comboBoxCompetition = new System.Windows.Forms.ComboBox();
            this.labelCompetitionType = new System.Windows.Forms.Label();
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
            this.checkBoxlogPwsEnergy = new System.Windows.Forms.CheckBox();
            this.checkBoxLogPwsPower = new System.Windows.Forms.CheckBox();
            this.checkBoxLogPwsCurrent = new System.Windows.Forms.CheckBox();
            this.checkBoxLogPwsVoltage = new System.Windows.Forms.CheckBox();
            this.checkBoxLogThrottleOut = new System.Windows.Forms.CheckBox();
            this.checkBoxLogOnBoardVolt = new System.Windows.Forms.CheckBox();
            this.checkBoxLogThrottleIn = new System.Windows.Forms.CheckBox();
            this.checkBoxLogTemp = new System.Windows.Forms.CheckBox();
            this.checkBoxLogAltitude = new System.Windows.Forms.CheckBox();
            this.tabControlWizzard = new System.Windows.Forms.TabControl();
            this.groupBoxGeneralDeviceInfo.SuspendLayout();
            this.tabFinish.SuspendLayout();
            this.tabOther.SuspendLayout();
            this.groupBoxCOM.SuspendLayout();
            this.groupBoxScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettingsScreenDuration)).BeginInit();
            this.tabComSet.SuspendLayout();
            this.groupBoxGeneralCompetitionSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPwmOutDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitchJoule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAntiZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltSwitch)).BeginInit();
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
            this.buttonBack.Location = new System.Drawing.Point(11, 580);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(393, 580);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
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
            this.groupBoxGeneralDeviceInfo.TabIndex = 3;
            this.groupBoxGeneralDeviceInfo.TabStop = false;
            this.groupBoxGeneralDeviceInfo.Text = "General Device Information";
            // 
            // buttonFormatDevice
            // 
            this.buttonFormatDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFormatDevice.ForeColor = System.Drawing.Color.Crimson;
            this.buttonFormatDevice.Location = new System.Drawing.Point(370, 80);
            this.buttonFormatDevice.Name = "buttonFormatDevice";
            this.buttonFormatDevice.Size = new System.Drawing.Size(97, 23);
            this.buttonFormatDevice.TabIndex = 4;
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
            this.labelStatusBar.TabIndex = 5;
            // 
            // labelDownloadProgerss
            // 
            this.labelDownloadProgerss.AutoSize = true;
            this.labelDownloadProgerss.Location = new System.Drawing.Point(6, 112);
            this.labelDownloadProgerss.Name = "labelDownloadProgerss";
            this.labelDownloadProgerss.Size = new System.Drawing.Size(98, 13);
            this.labelDownloadProgerss.TabIndex = 6;
            this.labelDownloadProgerss.Text = "Download progress";
            // 
            // progressBarDownloadGlobal
            // 
            this.progressBarDownloadGlobal.Location = new System.Drawing.Point(121, 121);
            this.progressBarDownloadGlobal.Name = "progressBarDownloadGlobal";
            this.progressBarDownloadGlobal.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadGlobal.TabIndex = 7;
            // 
            // labelFWVersion
            // 
            this.labelFWVersion.AutoSize = true;
            this.labelFWVersion.Location = new System.Drawing.Point(230, 21);
            this.labelFWVersion.Name = "labelFWVersion";
            this.labelFWVersion.Size = new System.Drawing.Size(68, 13);
            this.labelFWVersion.TabIndex = 8;
            this.labelFWVersion.Text = "FW Version :";
            // 
            // progressBarDownloadPart
            // 
            this.progressBarDownloadPart.Location = new System.Drawing.Point(121, 109);
            this.progressBarDownloadPart.Name = "progressBarDownloadPart";
            this.progressBarDownloadPart.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadPart.TabIndex = 9;
            // 
            // buttonEraseData
            // 
            this.buttonEraseData.Location = new System.Drawing.Point(370, 51);
            this.buttonEraseData.Name = "buttonEraseData";
            this.buttonEraseData.Size = new System.Drawing.Size(97, 23);
            this.buttonEraseData.TabIndex = 10;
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
            this.labelMemUsage.TabIndex = 11;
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
            this.labelMemoryUsage.TabIndex = 12;
            this.labelMemoryUsage.Text = "50.0%";
            // 
            // buttonDownloadData
            // 
            this.buttonDownloadData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDownloadData.Location = new System.Drawing.Point(267, 51);
            this.buttonDownloadData.Name = "buttonDownloadData";
            this.buttonDownloadData.Size = new System.Drawing.Size(97, 23);
            this.buttonDownloadData.TabIndex = 13;
            this.buttonDownloadData.Text = "Download Data";
            this.buttonDownloadData.UseVisualStyleBackColor = true;
            this.buttonDownloadData.Click += new System.EventHandler(this.buttonDownloadData_Click);
            // 
            // buttonUpgradeFirmware
            // 
            this.buttonUpgradeFirmware.Location = new System.Drawing.Point(370, 16);
            this.buttonUpgradeFirmware.Name = "buttonUpgradeFirmware";
            this.buttonUpgradeFirmware.Size = new System.Drawing.Size(97, 23);
            this.buttonUpgradeFirmware.TabIndex = 14;
            this.buttonUpgradeFirmware.Text = "Upgrade Firmware";
            this.buttonUpgradeFirmware.UseVisualStyleBackColor = true;
            this.buttonUpgradeFirmware.Click += new System.EventHandler(this.buttonUpgradeFirmware_Click);
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 21);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(79, 13);
            this.labelSerialNumber.TabIndex = 15;
            this.labelSerialNumber.Text = "Serial Number :";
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
            this.progressBarMemUsage.TabIndex = 16;
            this.progressBarMemUsage.Value = 50;
            // 
            // tabFinish
            // 
            this.tabFinish.Controls.Add(this.buttonSaveSettings);
            this.tabFinish.Location = new System.Drawing.Point(4, 22);
            this.tabFinish.Name = "tabFinish";
            this.tabFinish.Size = new System.Drawing.Size(465, 378);
            this.tabFinish.TabIndex = 17;
            this.tabFinish.Text = "Finish";
            this.tabFinish.UseVisualStyleBackColor = true;
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Location = new System.Drawing.Point(130, 145);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(204, 88);
            this.buttonSaveSettings.TabIndex = 18;
            this.buttonSaveSettings.Text = "Save settings";
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // tabOther
            // 
            this.tabOther.Controls.Add(this.groupBoxScreen);
            this.tabOther.Controls.Add(this.groupBoxCOM);
            this.tabOther.Location = new System.Drawing.Point(4, 22);
            this.tabOther.Name = "tabOther";
            this.tabOther.Size = new System.Drawing.Size(465, 378);
            this.tabOther.TabIndex = 19;
            this.tabOther.Text = "Other";
            this.tabOther.UseVisualStyleBackColor = true;
            // 
            // groupBoxCOM
            // 
            this.groupBoxCOM.Controls.Add(this.buttonMlinkA);
            this.groupBoxCOM.Controls.Add(this.labelComUsage);
            this.groupBoxCOM.Controls.Add(this.comboBoxCOM);
            this.groupBoxCOM.Location = new System.Drawing.Point(35, 18);
            this.groupBoxCOM.Name = "groupBoxCOM";
            this.groupBoxCOM.Size = new System.Drawing.Size(390, 84);
            this.groupBoxCOM.TabIndex = 20;
            this.groupBoxCOM.TabStop = false;
            this.groupBoxCOM.Text = "COM";
            // 
            // buttonMlinkA
            // 
            this.buttonMlinkA.Enabled = false;
            this.buttonMlinkA.Location = new System.Drawing.Point(143, 50);
            this.buttonMlinkA.Name = "buttonMlinkA";
            this.buttonMlinkA.Size = new System.Drawing.Size(97, 23);
            this.buttonMlinkA.TabIndex = 21;
            this.buttonMlinkA.Text = "M-Link";
            this.buttonMlinkA.UseVisualStyleBackColor = true;
            // 
            // labelComUsage
            // 
            this.labelComUsage.AutoSize = true;
            this.labelComUsage.Location = new System.Drawing.Point(6, 25);
            this.labelComUsage.Name = "labelComUsage";
            this.labelComUsage.Size = new System.Drawing.Size(63, 13);
            this.labelComUsage.TabIndex = 22;
            this.labelComUsage.Text = "COM usage";
            // 
            // comboBoxCOM
            // 
            this.comboBoxCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOM.FormattingEnabled = true;
            this.comboBoxCOM.Location = new System.Drawing.Point(143, 22);
            this.comboBoxCOM.Name = "comboBoxCOM";
            this.comboBoxCOM.Size = new System.Drawing.Size(165, 21);
            this.comboBoxCOM.TabIndex = 23;
            this.comboBoxCOM.SelectedIndexChanged += new System.EventHandler(this.comboBoxCOM_SelectedIndexChanged);
            // 
            // groupBoxScreen
            // 
            this.groupBoxScreen.Controls.Add(this.labelSettingsScreenDuration);
            this.groupBoxScreen.Controls.Add(this.numericUpDownSettingsScreenDuration);
            this.groupBoxScreen.Controls.Add(this.labelScreen);
            this.groupBoxScreen.Controls.Add(this.comboBoxScreen);
            this.groupBoxScreen.Location = new System.Drawing.Point(35, 114);
            this.groupBoxScreen.Name = "groupBoxScreen";
            this.groupBoxScreen.Size = new System.Drawing.Size(390, 78);
            this.groupBoxScreen.TabIndex = 24;
            this.groupBoxScreen.TabStop = false;
            this.groupBoxScreen.Text = "Screen";
            // 
            // labelSettingsScreenDuration
            // 
            this.labelSettingsScreenDuration.AutoSize = true;
            this.labelSettingsScreenDuration.Location = new System.Drawing.Point(6, 51);
            this.labelSettingsScreenDuration.Name = "labelSettingsScreenDuration";
            this.labelSettingsScreenDuration.Size = new System.Drawing.Size(126, 13);
            this.labelSettingsScreenDuration.TabIndex = 25;
            this.labelSettingsScreenDuration.Text = "Settings screen duration";
            // 
            // numericUpDownSettingsScreenDuration
            // 
            this.numericUpDownSettingsScreenDuration.Location = new System.Drawing.Point(143, 49);
            this.numericUpDownSettingsScreenDuration.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownSettingsScreenDuration.Name = "numericUpDownSettingsScreenDuration";
            this.numericUpDownSettingsScreenDuration.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownSettingsScreenDuration.TabIndex = 26;
            this.numericUpDownSettingsScreenDuration.ValueChanged += new System.EventHandler(this.numericUpDownSettingsScreenDuration_ValueChanged);
            // 
            // labelScreen
            // 
            this.labelScreen.AutoSize = true;
            this.labelScreen.Location = new System.Drawing.Point(6, 25);
            this.labelScreen.Name = "labelScreen";
            this.labelScreen.Size = new System.Drawing.Size(41, 13);
            this.labelScreen.TabIndex = 27;
            this.labelScreen.Text = "Screen";
            // 
            // comboBoxScreen
            // 
            this.comboBoxScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScreen.FormattingEnabled = true;
            this.comboBoxScreen.Location = new System.Drawing.Point(143, 22);
            this.comboBoxScreen.Name = "comboBoxScreen";
            this.comboBoxScreen.Size = new System.Drawing.Size(165, 21);
            this.comboBoxScreen.TabIndex = 28;
            this.comboBoxScreen.SelectedIndexChanged += new System.EventHandler(this.comboBoxScreen_SelectedIndexChanged);
            // 
            // tabComSet
            // 
            this.tabComSet.Controls.Add(this.groupBoxGeneralCompetitionSettings);
            this.tabComSet.Controls.Add(this.groupBoxSafeTrainSettings);
            this.tabComSet.Location = new System.Drawing.Point(4, 22);
            this.tabComSet.Name = "tabComSet";
            this.tabComSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabComSet.Size = new System.Drawing.Size(465, 378);
            this.tabComSet.TabIndex = 29;
            this.tabComSet.Text = "Competition Settings";
            this.tabComSet.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneralCompetitionSettings
            // 
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.buttonF5Kaltitude);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxF5K);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxThrottleSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxThrottleStart);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAltitudeStart);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxF3xTowHook);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxF3K_Mode);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxF5JStartAltitudeRecord);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelCustomTimeCheck);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownCustomStartTime);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxCustomStartCheck);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelHeightLimit);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownHeightLimit);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkbox_height_limit);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelPwmOutDownTime);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownPwmOutDownTime);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxPwmOutDownTime);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.radioButton2);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.radioButton1);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownEnergySwitchJoule);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelEnergySwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownEnergySwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxEnergySwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelAltSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownAltSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAltitudeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.comboBoxCompetition);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelCompetitionType);
            this.groupBoxGeneralCompetitionSettings.Location = new System.Drawing.Point(33, 6);
            this.groupBoxGeneralCompetitionSettings.Name = "groupBoxGeneralCompetitionSettings";
            this.groupBoxGeneralCompetitionSettings.Size = new System.Drawing.Size(402, 308);
            this.groupBoxGeneralCompetitionSettings.TabIndex = 30;
            this.groupBoxGeneralCompetitionSettings.TabStop = false;
            this.groupBoxGeneralCompetitionSettings.Text = "General";
            // 
            // buttonF5Kaltitude
            // 
            this.buttonF5Kaltitude.Location = new System.Drawing.Point(164, 275);
            this.buttonF5Kaltitude.Name = "buttonF5Kaltitude";
            this.buttonF5Kaltitude.Size = new System.Drawing.Size(120, 23);
            this.buttonF5Kaltitude.TabIndex = 31;
            this.buttonF5Kaltitude.Text = "F5K Altitudes";
            this.buttonF5Kaltitude.UseVisualStyleBackColor = true;
            this.buttonF5Kaltitude.Click += new System.EventHandler(this.buttonF5Kaltitude_Click);
            // 
            // checkBoxF5K
            // 
            this.checkBoxF5K.AutoSize = true;
            this.checkBoxF5K.Location = new System.Drawing.Point(6, 279);
            this.checkBoxF5K.Name = "checkBoxF5K";
            this.checkBoxF5K.Size = new System.Drawing.Size(45, 17);
            this.checkBoxF5K.TabIndex = 32;
            this.checkBoxF5K.Text = "F5K";
            this.checkBoxF5K.UseVisualStyleBackColor = true;
            this.checkBoxF5K.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxThrottleSwitch
            // 
            this.checkBoxThrottleSwitch.AutoSize = true;
            this.checkBoxThrottleSwitch.Location = new System.Drawing.Point(164, 253);
            this.checkBoxThrottleSwitch.Name = "checkBoxThrottleSwitch";
            this.checkBoxThrottleSwitch.Size = new System.Drawing.Size(97, 17);
            this.checkBoxThrottleSwitch.TabIndex = 33;
            this.checkBoxThrottleSwitch.Text = "Throttle Switch";
            this.checkBoxThrottleSwitch.UseVisualStyleBackColor = true;
            this.checkBoxThrottleSwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxThrottleStart
            // 
            this.checkBoxThrottleStart.AutoSize = true;
            this.checkBoxThrottleStart.Location = new System.Drawing.Point(6, 253);
            this.checkBoxThrottleStart.Name = "checkBoxThrottleStart";
            this.checkBoxThrottleStart.Size = new System.Drawing.Size(87, 17);
            this.checkBoxThrottleStart.TabIndex = 34;
            this.checkBoxThrottleStart.Text = "Throttle Start";
            this.checkBoxThrottleStart.UseVisualStyleBackColor = true;
            this.checkBoxThrottleStart.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxAltitudeStart
            // 
            this.checkBoxAltitudeStart.AutoSize = true;
            this.checkBoxAltitudeStart.Location = new System.Drawing.Point(310, 253);
            this.checkBoxAltitudeStart.Name = "checkBoxAltitudeStart";
            this.checkBoxAltitudeStart.Size = new System.Drawing.Size(86, 17);
            this.checkBoxAltitudeStart.TabIndex = 35;
            this.checkBoxAltitudeStart.Text = "Altitude Start";
            this.checkBoxAltitudeStart.UseVisualStyleBackColor = true;
            this.checkBoxAltitudeStart.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxF3xTowHook
            // 
            this.checkBoxF3xTowHook.AutoSize = true;
            this.checkBoxF3xTowHook.Location = new System.Drawing.Point(310, 230);
            this.checkBoxF3xTowHook.Name = "checkBoxF3xTowHook";
            this.checkBoxF3xTowHook.Size = new System.Drawing.Size(89, 17);
            this.checkBoxF3xTowHook.TabIndex = 36;
            this.checkBoxF3xTowHook.Text = "F3X Tow Hook";
            this.checkBoxF3xTowHook.UseVisualStyleBackColor = true;
            this.checkBoxF3xTowHook.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxF3K_Mode
            // 
            this.checkBoxF3K_Mode.AutoSize = true;
            this.checkBoxF3K_Mode.Location = new System.Drawing.Point(164, 230);
            this.checkBoxF3K_Mode.Name = "checkBoxF3K_Mode";
            this.checkBoxF3K_Mode.Size = new System.Drawing.Size(75, 17);
            this.checkBoxF3K_Mode.TabIndex = 37;
            this.checkBoxF3K_Mode.Text = "F3K Mode";
            this.checkBoxF3K_Mode.UseVisualStyleBackColor = true;
            this.checkBoxF3K_Mode.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxF5JStartAltitudeRecord
            // 
            this.checkBoxF5JStartAltitudeRecord.AutoSize = true;
            this.checkBoxF5JStartAltitudeRecord.Location = new System.Drawing.Point(6, 230);
            this.checkBoxF5JStartAltitudeRecord.Name = "checkBoxF5JStartAltitudeRecord";
            this.checkBoxF5JStartAltitudeRecord.Size = new System.Drawing.Size(135, 17);
            this.checkBoxF5JStartAltitudeRecord.TabIndex = 38;
            this.checkBoxF5JStartAltitudeRecord.Text = "F5J max altitude record";
            this.checkBoxF5JStartAltitudeRecord.UseVisualStyleBackColor = true;
            this.checkBoxF5JStartAltitudeRecord.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // labelCustomTimeCheck
            // 
            this.labelCustomTimeCheck.AutoSize = true;
            this.labelCustomTimeCheck.Location = new System.Drawing.Point(207, 206);
            this.labelCustomTimeCheck.Name = "labelCustomTimeCheck";
            this.labelCustomTimeCheck.Size = new System.Drawing.Size(74, 13);
            this.labelCustomTimeCheck.TabIndex = 39;
            this.labelCustomTimeCheck.Text = "Time Window";
            // 
            // numericUpDownCustomStartTime
            // 
            this.numericUpDownCustomStartTime.Location = new System.Drawing.Point(323, 204);
            this.numericUpDownCustomStartTime.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownCustomStartTime.Name = "numericUpDownCustomStartTime";
            this.numericUpDownCustomStartTime.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownCustomStartTime.TabIndex = 40;
            this.numericUpDownCustomStartTime.ValueChanged += new System.EventHandler(this.numericUpDownCustomStartTime_ValueChanged);
            // 
            // checkBoxCustomStartCheck
            // 
            this.checkBoxCustomStartCheck.AutoSize = true;
            this.checkBoxCustomStartCheck.Location = new System.Drawing.Point(6, 205);
            this.checkBoxCustomStartCheck.Name = "checkBoxCustomStartCheck";
            this.checkBoxCustomStartCheck.Size = new System.Drawing.Size(124, 17);
            this.checkBoxCustomStartCheck.TabIndex = 41;
            this.checkBoxCustomStartCheck.Text = "Custom Start Check";
            this.checkBoxCustomStartCheck.UseVisualStyleBackColor = true;
            this.checkBoxCustomStartCheck.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // labelHeightLimit
            // 
            this.labelHeightLimit.AutoSize = true;
            this.labelHeightLimit.Location = new System.Drawing.Point(207, 183);
            this.labelHeightLimit.Name = "labelHeightLimit";
            this.labelHeightLimit.Size = new System.Drawing.Size(64, 13);
            this.labelHeightLimit.TabIndex = 42;
            this.labelHeightLimit.Text = "Height Limit";
            // 
            // numericUpDownHeightLimit
            // 
            this.numericUpDownHeightLimit.Location = new System.Drawing.Point(323, 181);
            this.numericUpDownHeightLimit.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownHeightLimit.Name = "numericUpDownHeightLimit";
            this.numericUpDownHeightLimit.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownHeightLimit.TabIndex = 43;
            this.numericUpDownHeightLimit.ValueChanged += new System.EventHandler(this.numericUpDownHeightLimit_ValueChanged);
            // 
            // checkbox_height_limit
            // 
            this.checkbox_height_limit.AutoSize = true;
            this.checkbox_height_limit.Location = new System.Drawing.Point(6, 182);
            this.checkbox_height_limit.Name = "checkbox_height_limit";
            this.checkbox_height_limit.Size = new System.Drawing.Size(111, 17);
            this.checkbox_height_limit.TabIndex = 44;
            this.checkbox_height_limit.Text = "Allow Height Limit";
            this.checkbox_height_limit.UseVisualStyleBackColor = true;
            this.checkbox_height_limit.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // labelPwmOutDownTime
            // 
            this.labelPwmOutDownTime.AutoSize = true;
            this.labelPwmOutDownTime.Location = new System.Drawing.Point(207, 160);
            this.labelPwmOutDownTime.Name = "labelPwmOutDownTime";
            this.labelPwmOutDownTime.Size = new System.Drawing.Size(81, 13);
            this.labelPwmOutDownTime.TabIndex = 45;
            this.labelPwmOutDownTime.Text = "Throttle Off Time";
            // 
            // numericUpDownPwmOutDownTime
            // 
            this.numericUpDownPwmOutDownTime.DecimalPlaces = 1;
            this.numericUpDownPwmOutDownTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPwmOutDownTime.Location = new System.Drawing.Point(323, 158);
            this.numericUpDownPwmOutDownTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            this.numericUpDownPwmOutDownTime.Name = "numericUpDownPwmOutDownTime";
            this.numericUpDownPwmOutDownTime.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownPwmOutDownTime.TabIndex = 46;
            this.numericUpDownPwmOutDownTime.ValueChanged += new System.EventHandler(this.numericUpDownPwmOutDownTime_ValueChanged);
            // 
            // checkBoxPwmOutDownTime
            // 
            this.checkBoxPwmOutDownTime.AutoSize = true;
            this.checkBoxPwmOutDownTime.Location = new System.Drawing.Point(6, 159);
            this.checkBoxPwmOutDownTime.Name = "checkBoxPwmOutDownTime";
            this.checkBoxPwmOutDownTime.Size = new System.Drawing.Size(164, 17);
            this.checkBoxPwmOutDownTime.TabIndex = 47;
            this.checkBoxPwmOutDownTime.Text = "Allow Slow Down Throttle Off";
            this.checkBoxPwmOutDownTime.UseVisualStyleBackColor = true;
            this.checkBoxPwmOutDownTime.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(110, 135);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(50, 17);
            this.radioButton2.TabIndex = 48;
            this.radioButton2.Text = "Joule";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButtonJoule_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(24, 135);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(68, 17);
            this.radioButton1.TabIndex = 49;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Standard";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // numericUpDownEnergySwitchJoule
            // 
            this.numericUpDownEnergySwitchJoule.Visible = false;
            this.numericUpDownEnergySwitchJoule.Location = new System.Drawing.Point(323, 111);
            this.numericUpDownEnergySwitchJoule.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownEnergySwitchJoule.Name = "numericUpDownEnergySwitchJoule";
            this.numericUpDownEnergySwitchJoule.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownEnergySwitchJoule.TabIndex = 50;
            this.numericUpDownEnergySwitchJoule.ValueChanged += new System.EventHandler(this.numericUpDownEnergySwitchJoule_ValueChanged);
            // 
            // labelEnergySwitch
            // 
            this.labelEnergySwitch.AutoSize = true;
            this.labelEnergySwitch.Location = new System.Drawing.Point(207, 114);
            this.labelEnergySwitch.Name = "labelEnergySwitch";
            this.labelEnergySwitch.Size = new System.Drawing.Size(65, 13);
            this.labelEnergySwitch.TabIndex = 51;
            this.labelEnergySwitch.Text = "Energy Limit";
            // 
            // numericUpDownEnergySwitch
            // 
            this.numericUpDownEnergySwitch.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownEnergySwitch.Location = new System.Drawing.Point(323, 111);
            this.numericUpDownEnergySwitch.Maximum = new decimal(new int[] {
            2550,
            0,
            0,
            0});
            this.numericUpDownEnergySwitch.Name = "numericUpDownEnergySwitch";
            this.numericUpDownEnergySwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownEnergySwitch.TabIndex = 52;
            this.numericUpDownEnergySwitch.ValueChanged += new System.EventHandler(this.numericUpDownEnergySwitch_ValueChanged);
            // 
            // checkBoxEnergySwitch
            // 
            this.checkBoxEnergySwitch.AutoSize = true;
            this.checkBoxEnergySwitch.Location = new System.Drawing.Point(6, 113);
            this.checkBoxEnergySwitch.Name = "checkBoxEnergySwitch";
            this.checkBoxEnergySwitch.Size = new System.Drawing.Size(126, 17);
            this.checkBoxEnergySwitch.TabIndex = 53;
            this.checkBoxEnergySwitch.Text = "Allow Energy Limiter";
            this.checkBoxEnergySwitch.UseVisualStyleBackColor = true;
            this.checkBoxEnergySwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // labelTimeSwitch
            // 
            this.labelTimeSwitch.AutoSize = true;
            this.labelTimeSwitch.Location = new System.Drawing.Point(207, 91);
            this.labelTimeSwitch.Name = "labelTimeSwitch";
            this.labelTimeSwitch.Size = new System.Drawing.Size(65, 13);
            this.labelTimeSwitch.TabIndex = 54;
            this.labelTimeSwitch.Text = "Time Switch";
            // 
            // numericUpDownTimeSwitch
            // 
            this.numericUpDownTimeSwitch.Location = new System.Drawing.Point(323, 88);
            this.numericUpDownTimeSwitch.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownTimeSwitch.Name = "numericUpDownTimeSwitch";
            this.numericUpDownTimeSwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownTimeSwitch.TabIndex = 55;
            this.numericUpDownTimeSwitch.ValueChanged += new System.EventHandler(this.numericUpDownTimeSwitch_ValueChanged);
            // 
            // checkBoxTimeSwitch
            // 
            this.checkBoxTimeSwitch.AutoSize = true;
            this.checkBoxTimeSwitch.Location = new System.Drawing.Point(6, 90);
            this.checkBoxTimeSwitch.Name = "checkBoxTimeSwitch";
            this.checkBoxTimeSwitch.Size = new System.Drawing.Size(112, 17);
            this.checkBoxTimeSwitch.TabIndex = 56;
            this.checkBoxTimeSwitch.Text = "Allow Time Switch";
            this.checkBoxTimeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxTimeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // labelAntiZoom
            // 
            this.labelAntiZoom.AutoSize = true;
            this.labelAntiZoom.Location = new System.Drawing.Point(207, 68);
            this.labelAntiZoom.Name = "labelAntiZoom";
            this.labelAntiZoom.Size = new System.Drawing.Size(55, 13);
            this.labelAntiZoom.TabIndex = 57;
            this.labelAntiZoom.Text = "Anti-Zoom";
            // 
            // numericUpDownAntiZoom
            // 
            this.numericUpDownAntiZoom.DecimalPlaces = 2;
            this.numericUpDownAntiZoom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAntiZoom.Location = new System.Drawing.Point(323, 65);
            this.numericUpDownAntiZoom.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            131072});
            this.numericUpDownAntiZoom.Name = "numericUpDownAntiZoom";
            this.numericUpDownAntiZoom.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownAntiZoom.TabIndex = 58;
            this.numericUpDownAntiZoom.ValueChanged += new System.EventHandler(this.numericUpDownAntiZoom_ValueChanged);
            // 
            // checkBoxAntiZoom
            // 
            this.checkBoxAntiZoom.AutoSize = true;
            this.checkBoxAntiZoom.Location = new System.Drawing.Point(6, 67);
            this.checkBoxAntiZoom.Name = "checkBoxAntiZoom";
            this.checkBoxAntiZoom.Size = new System.Drawing.Size(102, 17);
            this.checkBoxAntiZoom.TabIndex = 59;
            this.checkBoxAntiZoom.Text = "Allow Anti-Zoom";
            this.checkBoxAntiZoom.UseVisualStyleBackColor = true;
            this.checkBoxAntiZoom.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // labelAltSwitch
            // 
            this.labelAltSwitch.AutoSize = true;
            this.labelAltSwitch.Location = new System.Drawing.Point(207, 45);
            this.labelAltSwitch.Name = "labelAltSwitch";
            this.labelAltSwitch.Size = new System.Drawing.Size(77, 13);
            this.labelAltSwitch.TabIndex = 60;
            this.labelAltSwitch.Text = "Altitude Switch";
            // 
            // numericUpDownAltSwitch
            // 
            this.numericUpDownAltSwitch.Location = new System.Drawing.Point(323, 42);
            this.numericUpDownAltSwitch.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownAltSwitch.Name = "numericUpDownAltSwitch";
            this.numericUpDownAltSwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownAltSwitch.TabIndex = 61;
            this.numericUpDownAltSwitch.ValueChanged += new System.EventHandler(this.numericUpDownAltSwitch_ValueChanged);
            // 
            // checkBoxAltitudeSwitch
            // 
            this.checkBoxAltitudeSwitch.AutoSize = true;
            this.checkBoxAltitudeSwitch.Location = new System.Drawing.Point(6, 44);
            this.checkBoxAltitudeSwitch.Name = "checkBoxAltitudeSwitch";
            this.checkBoxAltitudeSwitch.Size = new System.Drawing.Size(124, 17);
            this.checkBoxAltitudeSwitch.TabIndex = 62;
            this.checkBoxAltitudeSwitch.Text = "Allow Altitude Switch";
            this.checkBoxAltitudeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxAltitudeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // comboBoxCompetition
            // 
            this.comboBoxCompetition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompetition.FormattingEnabled = true;
            this.comboBoxCompetition.Location = new System.Drawing.Point(208, 16);
            this.comboBoxCompetition.Name = "comboBoxCompetition";
            this.comboBoxCompetition.Size = new System.Drawing.Size(188, 21);
            this.comboBoxCompetition.TabIndex = 63;
            this.comboBoxCompetition.SelectedIndexChanged += new System.EventHandler(this.comboBoxCompetition_SelectedIndexChanged);
            // 
            // labelCompetitionType
            // 
            this.labelCompetitionType.AutoSize = true;
            this.labelCompetitionType.Location = new System.Drawing.Point(3, 19);
            this.labelCompetitionType.Name = "labelCompetitionType";
            this.labelCompetitionType.Size = new System.Drawing.Size(89, 13);
            this.labelCompetitionType.TabIndex = 64;
            this.labelCompetitionType.Text = "Competition Type";
            // 
            // groupBoxSafeTrainSettings
            // 
            this.groupBoxSafeTrainSettings.Controls.Add(this.checkBoxCompetitionRestart);
            this.groupBoxSafeTrainSettings.Controls.Add(this.checkBoxEmergencyMotorON);
            this.groupBoxSafeTrainSettings.Location = new System.Drawing.Point(33, 320);
            this.groupBoxSafeTrainSettings.Name = "groupBoxSafeTrainSettings";
            this.groupBoxSafeTrainSettings.Size = new System.Drawing.Size(402, 46);
            this.groupBoxSafeTrainSettings.TabIndex = 65;
            this.groupBoxSafeTrainSettings.TabStop = false;
            this.groupBoxSafeTrainSettings.Text = "Safety && Training";
            // 
            // checkBoxCompetitionRestart
            // 
            this.checkBoxCompetitionRestart.AutoSize = true;
            this.checkBoxCompetitionRestart.Location = new System.Drawing.Point(210, 19);
            this.checkBoxCompetitionRestart.Name = "checkBoxCompetitionRestart";
            this.checkBoxCompetitionRestart.Size = new System.Drawing.Size(146, 17);
            this.checkBoxCompetitionRestart.TabIndex = 66;
            this.checkBoxCompetitionRestart.Text = "Allow Competition Restart";
            this.checkBoxCompetitionRestart.UseVisualStyleBackColor = true;
            this.checkBoxCompetitionRestart.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // checkBoxEmergencyMotorON
            // 
            this.checkBoxEmergencyMotorON.AutoSize = true;
            this.checkBoxEmergencyMotorON.Location = new System.Drawing.Point(6, 19);
            this.checkBoxEmergencyMotorON.Name = "checkBoxEmergencyMotorON";
            this.checkBoxEmergencyMotorON.Size = new System.Drawing.Size(154, 17);
            this.checkBoxEmergencyMotorON.TabIndex = 67;
            this.checkBoxEmergencyMotorON.Text = "Allow Emergency Motor On";
            this.checkBoxEmergencyMotorON.UseVisualStyleBackColor = true;
            this.checkBoxEmergencyMotorON.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // tabLogSet
            // 
            this.tabLogSet.Controls.Add(this.groupBoxGeneralLoggingSettings);
            this.tabLogSet.Controls.Add(this.groupBoxLogData);
            this.tabLogSet.Location = new System.Drawing.Point(4, 22);
            this.tabLogSet.Name = "tabLogSet";
            this.tabLogSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogSet.Size = new System.Drawing.Size(465, 378);
            this.tabLogSet.TabIndex = 68;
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
            this.groupBoxGeneralLoggingSettings.TabIndex = 69;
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
            this.checkBoxOverwriteData.TabIndex = 70;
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
            this.labelTrigType.TabIndex = 71;
            this.labelTrigType.Text = "Trigger Type";
            // 
            // labelSampleTime
            // 
            this.labelSampleTime.AutoSize = true;
            this.labelSampleTime.Location = new System.Drawing.Point(6, 48);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.Size = new System.Drawing.Size(78, 13);
            this.labelSampleTime.TabIndex = 72;
            this.labelSampleTime.Text = "Sample time [s]";
            // 
            // labelTrigAlt
            // 
            this.labelTrigAlt.AutoSize = true;
            this.labelTrigAlt.Location = new System.Drawing.Point(6, 74);
            this.labelTrigAlt.Name = "labelTrigAlt";
            this.labelTrigAlt.Size = new System.Drawing.Size(95, 13);
            this.labelTrigAlt.TabIndex = 73;
            this.labelTrigAlt.Text = "Trigger Altitude [m]";
            // 
            // numericUpDownTrigAlt
            // 
            this.numericUpDownTrigAlt.Location = new System.Drawing.Point(143, 72);
            this.numericUpDownTrigAlt.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownTrigAlt.Name = "numericUpDownTrigAlt";
            this.numericUpDownTrigAlt.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownTrigAlt.TabIndex = 74;
            this.numericUpDownTrigAlt.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged);
            // 
            // comboBoxTrigType
            // 
            this.comboBoxTrigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrigType.FormattingEnabled = true;
            this.comboBoxTrigType.Location = new System.Drawing.Point(143, 19);
            this.comboBoxTrigType.Name = "comboBoxTrigType";
            this.comboBoxTrigType.Size = new System.Drawing.Size(154, 21);
            this.comboBoxTrigType.TabIndex = 75;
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
            this.numericUpDownSampleTime.TabIndex = 76;
            this.numericUpDownSampleTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.ValueChanged += new System.EventHandler(this.numericUpDownSampleTime_ValueChanged);
            // 
            // groupBoxLogData
            // 
            this.groupBoxLogData.Controls.Add(this.checkBoxlogPwsEnergy);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogPwsPower);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogPwsCurrent);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogPwsVoltage);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogThrottleOut);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogOnBoardVolt);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogThrottleIn);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogTemp);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogAltitude);
            this.groupBoxLogData.Location = new System.Drawing.Point(35, 146);
            this.groupBoxLogData.Name = "groupBoxLogData";
            this.groupBoxLogData.Size = new System.Drawing.Size(390, 88);
            this.groupBoxLogData.TabIndex = 77;
            this.groupBoxLogData.TabStop = false;
            this.groupBoxLogData.Text = "Parametres For Logging";
            // 
            // checkBoxlogPwsEnergy
            // 
            this.checkBoxlogPwsEnergy.AutoSize = true;
            this.checkBoxlogPwsEnergy.Location = new System.Drawing.Point(298, 65);
            this.checkBoxlogPwsEnergy.Name = "checkBoxlogPwsEnergy";
            this.checkBoxlogPwsEnergy.Size = new System.Drawing.Size(84, 17);
            this.checkBoxlogPwsEnergy.TabIndex = 78;
            this.checkBoxlogPwsEnergy.Text = "PWS Energy";
            this.checkBoxlogPwsEnergy.UseVisualStyleBackColor = true;
            this.checkBoxlogPwsEnergy.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogPwsPower
            // 
            this.checkBoxLogPwsPower.AutoSize = true;
            this.checkBoxLogPwsPower.Location = new System.Drawing.Point(147, 65);
            this.checkBoxLogPwsPower.Name = "checkBoxLogPwsPower";
            this.checkBoxLogPwsPower.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLogPwsPower.TabIndex = 79;
            this.checkBoxLogPwsPower.Text = "PWS Power";
            this.checkBoxLogPwsPower.UseVisualStyleBackColor = true;
            this.checkBoxLogPwsPower.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogPwsCurrent
            // 
            this.checkBoxLogPwsCurrent.AutoSize = true;
            this.checkBoxLogPwsCurrent.Location = new System.Drawing.Point(6, 65);
            this.checkBoxLogPwsCurrent.Name = "checkBoxLogPwsCurrent";
            this.checkBoxLogPwsCurrent.Size = new System.Drawing.Size(84, 17);
            this.checkBoxLogPwsCurrent.TabIndex = 80;
            this.checkBoxLogPwsCurrent.Text = "PWS Current";
            this.checkBoxLogPwsCurrent.UseVisualStyleBackColor = true;
            this.checkBoxLogPwsCurrent.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogPwsVoltage
            // 
            this.checkBoxLogPwsVoltage.AutoSize = true;
            this.checkBoxLogPwsVoltage.Location = new System.Drawing.Point(298, 42);
            this.checkBoxLogPwsVoltage.Name = "checkBoxLogPwsVoltage";
            this.checkBoxLogPwsVoltage.Size = new System.Drawing.Size(86, 17);
            this.checkBoxLogPwsVoltage.TabIndex = 81;
            this.checkBoxLogPwsVoltage.Text = "PWS Voltage";
            this.checkBoxLogPwsVoltage.UseVisualStyleBackColor = true;
            this.checkBoxLogPwsVoltage.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogThrottleOut
            // 
            this.checkBoxLogThrottleOut.AutoSize = true;
            this.checkBoxLogThrottleOut.Location = new System.Drawing.Point(147, 19);
            this.checkBoxLogThrottleOut.Name = "checkBoxLogThrottleOut";
            this.checkBoxLogThrottleOut.Size = new System.Drawing.Size(82, 17);
            this.checkBoxLogThrottleOut.TabIndex = 82;
            this.checkBoxLogThrottleOut.Text = "Throttle Out";
            this.checkBoxLogThrottleOut.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottleOut.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogOnBoardVolt
            // 
            this.checkBoxLogOnBoardVolt.AutoSize = true;
            this.checkBoxLogOnBoardVolt.Location = new System.Drawing.Point(147, 42);
            this.checkBoxLogOnBoardVolt.Name = "checkBoxLogOnBoardVolt";
            this.checkBoxLogOnBoardVolt.Size = new System.Drawing.Size(110, 17);
            this.checkBoxLogOnBoardVolt.TabIndex = 83;
            this.checkBoxLogOnBoardVolt.Text = "On Board Voltage";
            this.checkBoxLogOnBoardVolt.UseVisualStyleBackColor = true;
            this.checkBoxLogOnBoardVolt.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogThrottleIn
            // 
            this.checkBoxLogThrottleIn.AutoSize = true;
            this.checkBoxLogThrottleIn.Location = new System.Drawing.Point(6, 42);
            this.checkBoxLogThrottleIn.Name = "checkBoxLogThrottleIn";
            this.checkBoxLogThrottleIn.Size = new System.Drawing.Size(74, 17);
            this.checkBoxLogThrottleIn.TabIndex = 84;
            this.checkBoxLogThrottleIn.Text = "Throttle In";
            this.checkBoxLogThrottleIn.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottleIn.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogTemp
            // 
            this.checkBoxLogTemp.AutoSize = true;
            this.checkBoxLogTemp.Location = new System.Drawing.Point(298, 19);
            this.checkBoxLogTemp.Name = "checkBoxLogTemp";
            this.checkBoxLogTemp.Size = new System.Drawing.Size(86, 17);
            this.checkBoxLogTemp.TabIndex = 85;
            this.checkBoxLogTemp.Text = "Temperature";
            this.checkBoxLogTemp.UseVisualStyleBackColor = true;
            this.checkBoxLogTemp.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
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
            this.checkBoxLogAltitude.TabIndex = 86;
            this.checkBoxLogAltitude.Text = "Altitude";
            this.checkBoxLogAltitude.UseVisualStyleBackColor = true;
            this.checkBoxLogAltitude.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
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
            this.tabControlWizzard.Size = new System.Drawing.Size(473, 404);
            this.tabControlWizzard.TabIndex = 0;
            this.tabControlWizzard.SelectedIndexChanged += new System.EventHandler(this.tabControlWizzard_SelectedIndexChanged);
            // 
            // WizardNanoAltForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 612);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tabControlWizzard);
            this.Controls.Add(this.groupBoxGeneralDeviceInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardNanoAltForm";
            this.Text = "Device Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizzardForm_FormClosed);
            this.Shown += new System.EventHandler(this.WizzardForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardNanoAltForm_KeyDown);
            this.groupBoxGeneralDeviceInfo.ResumeLayout(false);
            this.groupBoxGeneralDeviceInfo.PerformLayout();
            this.tabFinish.ResumeLayout(false);
            this.tabOther.ResumeLayout(false);
            this.groupBoxCOM.ResumeLayout(false);
            this.groupBoxCOM.PerformLayout();
            this.groupBoxScreen.ResumeLayout(false);
            this.groupBoxScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettingsScreenDuration)).EndInit();
            this.tabComSet.ResumeLayout(false);
            this.groupBoxGeneralCompetitionSettings.ResumeLayout(false);
            this.groupBoxGeneralCompetitionSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPwmOutDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitchJoule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAntiZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltSwitch)).EndInit();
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
    }
}
