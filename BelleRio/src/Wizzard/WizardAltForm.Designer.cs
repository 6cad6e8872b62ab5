namespace BelleRio.Wizzard
{
    partial class WizardAltForm
    {
        /// <summary>
        /// Required designer variable. Dispose(bool) is in WizardAltForm.SettingsAndCommands.cs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tabControlWizzard = new System.Windows.Forms.TabControl();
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
            this.checkBoxLogAltitude = new System.Windows.Forms.CheckBox();
            this.checkBoxLogTemp = new System.Windows.Forms.CheckBox();
            this.checkBoxLogThrottleIn = new System.Windows.Forms.CheckBox();
            this.checkBoxLogThrottleOut = new System.Windows.Forms.CheckBox();
            this.checkBoxLogOnBoardVolt = new System.Windows.Forms.CheckBox();
            this.checkBoxLogPwsVoltage = new System.Windows.Forms.CheckBox();
            this.checkBoxLogPwsCurrent = new System.Windows.Forms.CheckBox();
            this.checkBoxLogPwsPower = new System.Windows.Forms.CheckBox();
            this.checkBoxlogPwsEnergy = new System.Windows.Forms.CheckBox();
            this.tabComSet = new System.Windows.Forms.TabPage();
            this.groupBoxGeneralCompetitionSettings = new System.Windows.Forms.GroupBox();
            this.labelCompetitionType = new System.Windows.Forms.Label();
            this.comboBoxCompetition = new System.Windows.Forms.ComboBox();
            this.checkBoxAltitudeSwitch = new System.Windows.Forms.CheckBox();
            this.numericUpDownAltSwitch = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAntiZoom = new System.Windows.Forms.CheckBox();
            this.numericUpDownAntiZoom = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTimeSwitch = new System.Windows.Forms.CheckBox();
            this.numericUpDownTimeSwitch = new System.Windows.Forms.NumericUpDown();
            this.checkbox_height_limit = new System.Windows.Forms.CheckBox();
            this.numericUpDownHeightLimit = new System.Windows.Forms.NumericUpDown();
            this.checkBoxCustomStartCheck = new System.Windows.Forms.CheckBox();
            this.numericUpDownCustomStartTime = new System.Windows.Forms.NumericUpDown();
            this.labelCustomTimeCheck = new System.Windows.Forms.Label();
            this.groupBoxMotorSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxEnergySwitch = new System.Windows.Forms.CheckBox();
            this.numericUpDownEnergySwitch = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEnergySwitchJoule = new System.Windows.Forms.NumericUpDown();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.checkBoxPwmOutDownTime = new System.Windows.Forms.CheckBox();
            this.numericUpDownPwmOutDownTime = new System.Windows.Forms.NumericUpDown();
            this.tabComPorts = new System.Windows.Forms.TabPage();
            this.groupBoxCOM = new System.Windows.Forms.GroupBox();
            this.labelCOMA = new System.Windows.Forms.Label();
            this.comboBoxCOMA = new System.Windows.Forms.ComboBox();
            this.buttonMlinkA = new System.Windows.Forms.Button();
            this.labelCOMB = new System.Windows.Forms.Label();
            this.comboBoxCOMB = new System.Windows.Forms.ComboBox();
            this.tabScreen = new System.Windows.Forms.TabPage();
            this.groupBoxScreen = new System.Windows.Forms.GroupBox();
            this.radioButtonF5J = new System.Windows.Forms.RadioButton();
            this.radioButtonMeas6R = new System.Windows.Forms.RadioButton();
            this.labelSettingsScreenDuration = new System.Windows.Forms.Label();
            this.numericUpDownSettingsScreenDuration = new System.Windows.Forms.NumericUpDown();
            this.labelScreenToggleTime = new System.Windows.Forms.Label();
            this.numericUpDownScreenToggleTime = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMeasScreens = new System.Windows.Forms.GroupBox();
            this.labelMeas1 = new System.Windows.Forms.Label();
            this.comboBoxMeas1 = new System.Windows.Forms.ComboBox();
            this.labelMeas2 = new System.Windows.Forms.Label();
            this.comboBoxMeas2 = new System.Windows.Forms.ComboBox();
            this.labelMeas3 = new System.Windows.Forms.Label();
            this.comboBoxMeas3 = new System.Windows.Forms.ComboBox();
            this.labelMeas4 = new System.Windows.Forms.Label();
            this.comboBoxMeas4 = new System.Windows.Forms.ComboBox();
            this.labelMeas5 = new System.Windows.Forms.Label();
            this.comboBoxMeas5 = new System.Windows.Forms.ComboBox();
            this.labelMeas6 = new System.Windows.Forms.Label();
            this.comboBoxMeas6 = new System.Windows.Forms.ComboBox();
            this.tabFinish = new System.Windows.Forms.TabPage();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.groupBoxGeneralDeviceInfo.SuspendLayout();
            this.tabControlWizzard.SuspendLayout();
            this.tabLogSet.SuspendLayout();
            this.tabComSet.SuspendLayout();
            this.tabComPorts.SuspendLayout();
            this.tabScreen.SuspendLayout();
            this.tabFinish.SuspendLayout();
            this.groupBoxGeneralLoggingSettings.SuspendLayout();
            this.groupBoxLogData.SuspendLayout();
            this.groupBoxGeneralCompetitionSettings.SuspendLayout();
            this.groupBoxMotorSettings.SuspendLayout();
            this.groupBoxCOM.SuspendLayout();
            this.groupBoxScreen.SuspendLayout();
            this.groupBoxMeasScreens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAntiZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitchJoule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPwmOutDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettingsScreenDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScreenToggleTime)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(11, 466);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(393, 466);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // groupBoxGeneralDeviceInfo
            // 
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
            this.groupBoxGeneralDeviceInfo.Enter += new System.EventHandler(this.groupBoxGeneralDeviceInfo_Enter);
            // 
            // labelStatusBar
            // 
            this.labelStatusBar.AutoSize = true;
            this.labelStatusBar.Enabled = false;
            this.labelStatusBar.Location = new System.Drawing.Point(8, 139);
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.Size = new System.Drawing.Size(0, 13);
            this.labelStatusBar.TabIndex = 4;
            // 
            // labelDownloadProgerss
            // 
            this.labelDownloadProgerss.AutoSize = true;
            this.labelDownloadProgerss.Location = new System.Drawing.Point(6, 112);
            this.labelDownloadProgerss.Name = "labelDownloadProgerss";
            this.labelDownloadProgerss.TabIndex = 5;
            this.labelDownloadProgerss.Text = "Download progress";
            // 
            // progressBarDownloadGlobal
            // 
            this.progressBarDownloadGlobal.Location = new System.Drawing.Point(121, 121);
            this.progressBarDownloadGlobal.Name = "progressBarDownloadGlobal";
            this.progressBarDownloadGlobal.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadGlobal.TabIndex = 6;
            // 
            // labelFWVersion
            // 
            this.labelFWVersion.AutoSize = true;
            this.labelFWVersion.Location = new System.Drawing.Point(230, 21);
            this.labelFWVersion.Name = "labelFWVersion";
            this.labelFWVersion.TabIndex = 7;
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
            this.labelMemUsage.AutoSize = true;
            this.labelMemUsage.Location = new System.Drawing.Point(6, 56);
            this.labelMemUsage.Name = "labelMemUsage";
            this.labelMemUsage.TabIndex = 10;
            this.labelMemUsage.Text = "Memory usage";
            // 
            // labelMemoryUsage
            // 
            this.labelMemoryUsage.AutoSize = true;
            this.labelMemoryUsage.Location = new System.Drawing.Point(179, 37);
            this.labelMemoryUsage.Name = "labelMemoryUsage";
            this.labelMemoryUsage.TabIndex = 11;
            this.labelMemoryUsage.Text = "0 %";
            // 
            // buttonDownloadData
            // 
            this.buttonDownloadData.Location = new System.Drawing.Point(267, 51);
            this.buttonDownloadData.Name = "buttonDownloadData";
            this.buttonDownloadData.Size = new System.Drawing.Size(97, 23);
            this.buttonDownloadData.TabIndex = 12;
            this.buttonDownloadData.Text = "Download Data";
            this.buttonDownloadData.UseVisualStyleBackColor = true;
            this.buttonDownloadData.Click += new System.EventHandler(this.buttonDownloadData_Click);
            // 
            // buttonUpgradeFirmware
            // 
            this.buttonUpgradeFirmware.Location = new System.Drawing.Point(370, 16);
            this.buttonUpgradeFirmware.Name = "buttonUpgradeFirmware";
            this.buttonUpgradeFirmware.Size = new System.Drawing.Size(97, 23);
            this.buttonUpgradeFirmware.TabIndex = 13;
            this.buttonUpgradeFirmware.Text = "Upgrade Firmware";
            this.buttonUpgradeFirmware.UseVisualStyleBackColor = true;
            this.buttonUpgradeFirmware.Click += new System.EventHandler(this.buttonUpgradeFirmware_Click);
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 21);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.TabIndex = 14;
            this.labelSerialNumber.Text = "Serial Number :";
            // 
            // progressBarMemUsage
            // 
            this.progressBarMemUsage.Location = new System.Drawing.Point(121, 53);
            this.progressBarMemUsage.Name = "progressBarMemUsage";
            this.progressBarMemUsage.Size = new System.Drawing.Size(138, 20);
            this.progressBarMemUsage.Step = 1;
            this.progressBarMemUsage.TabIndex = 15;
            // 
            // tabControlWizzard
            // 
            this.tabControlWizzard.Controls.Add(this.tabLogSet);
            this.tabControlWizzard.Controls.Add(this.tabComSet);
            this.tabControlWizzard.Controls.Add(this.tabComPorts);
            this.tabControlWizzard.Controls.Add(this.tabScreen);
            this.tabControlWizzard.Controls.Add(this.tabFinish);
            this.tabControlWizzard.Location = new System.Drawing.Point(4, 170);
            this.tabControlWizzard.Name = "tabControlWizzard";
            this.tabControlWizzard.SelectedIndex = 0;
            this.tabControlWizzard.Size = new System.Drawing.Size(473, 290);
            this.tabControlWizzard.TabIndex = 16;
            this.tabControlWizzard.SelectedIndexChanged += new System.EventHandler(this.tabControlWizzard_SelectedIndexChanged);
            // 
            // tabLogSet
            // 
            this.tabLogSet.Controls.Add(this.groupBoxGeneralLoggingSettings);
            this.tabLogSet.Controls.Add(this.groupBoxLogData);
            this.tabLogSet.Location = new System.Drawing.Point(4, 22);
            this.tabLogSet.Name = "tabLogSet";
            this.tabLogSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogSet.Size = new System.Drawing.Size(465, 264);
            this.tabLogSet.TabIndex = 17;
            this.tabLogSet.Text = "Logging Settings";
            this.tabLogSet.UseVisualStyleBackColor = true;
            this.tabLogSet.Click += new System.EventHandler(this.tabLogSet_Click);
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
            this.groupBoxGeneralLoggingSettings.Location = new System.Drawing.Point(35, 10);
            this.groupBoxGeneralLoggingSettings.Name = "groupBoxGeneralLoggingSettings";
            this.groupBoxGeneralLoggingSettings.Size = new System.Drawing.Size(390, 122);
            this.groupBoxGeneralLoggingSettings.TabIndex = 18;
            this.groupBoxGeneralLoggingSettings.TabStop = false;
            this.groupBoxGeneralLoggingSettings.Text = "General";
            this.groupBoxGeneralLoggingSettings.Enter += new System.EventHandler(this.groupBoxGeneralLoggingSettings_Enter);
            // 
            // checkBoxOverwriteData
            // 
            this.checkBoxOverwriteData.AutoSize = true;
            this.checkBoxOverwriteData.Checked = true;
            this.checkBoxOverwriteData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverwriteData.Location = new System.Drawing.Point(9, 98);
            this.checkBoxOverwriteData.Name = "checkBoxOverwriteData";
            this.checkBoxOverwriteData.TabIndex = 19;
            this.checkBoxOverwriteData.Text = "Overwrite old files";
            this.checkBoxOverwriteData.UseVisualStyleBackColor = true;
            this.checkBoxOverwriteData.CheckedChanged += new System.EventHandler(this.checkBoxOverwriteData_CheckedChanged);
            // 
            // labelTrigType
            // 
            this.labelTrigType.AutoSize = true;
            this.labelTrigType.Location = new System.Drawing.Point(6, 22);
            this.labelTrigType.Name = "labelTrigType";
            this.labelTrigType.TabIndex = 20;
            this.labelTrigType.Text = "Trigger Type";
            // 
            // labelSampleTime
            // 
            this.labelSampleTime.AutoSize = true;
            this.labelSampleTime.Location = new System.Drawing.Point(6, 48);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.TabIndex = 21;
            this.labelSampleTime.Text = "Sample time [s]";
            // 
            // labelTrigAlt
            // 
            this.labelTrigAlt.AutoSize = true;
            this.labelTrigAlt.Location = new System.Drawing.Point(6, 74);
            this.labelTrigAlt.Name = "labelTrigAlt";
            this.labelTrigAlt.TabIndex = 22;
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
            this.numericUpDownTrigAlt.TabIndex = 23;
            this.numericUpDownTrigAlt.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged);
            // 
            // comboBoxTrigType
            // 
            this.comboBoxTrigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrigType.FormattingEnabled = true;
            this.comboBoxTrigType.Location = new System.Drawing.Point(143, 19);
            this.comboBoxTrigType.Name = "comboBoxTrigType";
            this.comboBoxTrigType.Size = new System.Drawing.Size(154, 21);
            this.comboBoxTrigType.TabIndex = 24;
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
            this.numericUpDownSampleTime.TabIndex = 25;
            this.numericUpDownSampleTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.ValueChanged += new System.EventHandler(this.numericUpDownSampleTime_ValueChanged);
            // 
            // groupBoxLogData
            // 
            this.groupBoxLogData.Controls.Add(this.checkBoxLogAltitude);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogTemp);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogThrottleIn);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogThrottleOut);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogOnBoardVolt);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogPwsVoltage);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogPwsCurrent);
            this.groupBoxLogData.Controls.Add(this.checkBoxLogPwsPower);
            this.groupBoxLogData.Controls.Add(this.checkBoxlogPwsEnergy);
            this.groupBoxLogData.Location = new System.Drawing.Point(35, 140);
            this.groupBoxLogData.Name = "groupBoxLogData";
            this.groupBoxLogData.Size = new System.Drawing.Size(390, 95);
            this.groupBoxLogData.TabIndex = 26;
            this.groupBoxLogData.TabStop = false;
            this.groupBoxLogData.Text = "Parametres For Logging";
            // 
            // checkBoxLogAltitude
            // 
            this.checkBoxLogAltitude.AutoSize = true;
            this.checkBoxLogAltitude.Checked = true;
            this.checkBoxLogAltitude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLogAltitude.Enabled = false;
            this.checkBoxLogAltitude.Location = new System.Drawing.Point(6, 19);
            this.checkBoxLogAltitude.Name = "checkBoxLogAltitude";
            this.checkBoxLogAltitude.TabIndex = 27;
            this.checkBoxLogAltitude.Text = "Altitude";
            this.checkBoxLogAltitude.UseVisualStyleBackColor = true;
            this.checkBoxLogAltitude.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogTemp
            // 
            this.checkBoxLogTemp.AutoSize = true;
            this.checkBoxLogTemp.Location = new System.Drawing.Point(135, 19);
            this.checkBoxLogTemp.Name = "checkBoxLogTemp";
            this.checkBoxLogTemp.TabIndex = 28;
            this.checkBoxLogTemp.Text = "Temperature";
            this.checkBoxLogTemp.UseVisualStyleBackColor = true;
            this.checkBoxLogTemp.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogThrottleIn
            // 
            this.checkBoxLogThrottleIn.AutoSize = true;
            this.checkBoxLogThrottleIn.Location = new System.Drawing.Point(264, 19);
            this.checkBoxLogThrottleIn.Name = "checkBoxLogThrottleIn";
            this.checkBoxLogThrottleIn.TabIndex = 29;
            this.checkBoxLogThrottleIn.Text = "Throttle In";
            this.checkBoxLogThrottleIn.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottleIn.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogThrottleOut
            // 
            this.checkBoxLogThrottleOut.AutoSize = true;
            this.checkBoxLogThrottleOut.Location = new System.Drawing.Point(6, 42);
            this.checkBoxLogThrottleOut.Name = "checkBoxLogThrottleOut";
            this.checkBoxLogThrottleOut.TabIndex = 30;
            this.checkBoxLogThrottleOut.Text = "Throttle Out";
            this.checkBoxLogThrottleOut.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottleOut.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogOnBoardVolt
            // 
            this.checkBoxLogOnBoardVolt.AutoSize = true;
            this.checkBoxLogOnBoardVolt.Location = new System.Drawing.Point(135, 42);
            this.checkBoxLogOnBoardVolt.Name = "checkBoxLogOnBoardVolt";
            this.checkBoxLogOnBoardVolt.TabIndex = 31;
            this.checkBoxLogOnBoardVolt.Text = "On Board Voltage";
            this.checkBoxLogOnBoardVolt.UseVisualStyleBackColor = true;
            this.checkBoxLogOnBoardVolt.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogPwsVoltage
            // 
            this.checkBoxLogPwsVoltage.AutoSize = true;
            this.checkBoxLogPwsVoltage.Location = new System.Drawing.Point(264, 42);
            this.checkBoxLogPwsVoltage.Name = "checkBoxLogPwsVoltage";
            this.checkBoxLogPwsVoltage.TabIndex = 32;
            this.checkBoxLogPwsVoltage.Text = "PWS Voltage";
            this.checkBoxLogPwsVoltage.UseVisualStyleBackColor = true;
            this.checkBoxLogPwsVoltage.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogPwsCurrent
            // 
            this.checkBoxLogPwsCurrent.AutoSize = true;
            this.checkBoxLogPwsCurrent.Location = new System.Drawing.Point(6, 65);
            this.checkBoxLogPwsCurrent.Name = "checkBoxLogPwsCurrent";
            this.checkBoxLogPwsCurrent.TabIndex = 33;
            this.checkBoxLogPwsCurrent.Text = "PWS Current";
            this.checkBoxLogPwsCurrent.UseVisualStyleBackColor = true;
            this.checkBoxLogPwsCurrent.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxLogPwsPower
            // 
            this.checkBoxLogPwsPower.AutoSize = true;
            this.checkBoxLogPwsPower.Location = new System.Drawing.Point(135, 65);
            this.checkBoxLogPwsPower.Name = "checkBoxLogPwsPower";
            this.checkBoxLogPwsPower.TabIndex = 34;
            this.checkBoxLogPwsPower.Text = "PWS Power";
            this.checkBoxLogPwsPower.UseVisualStyleBackColor = true;
            this.checkBoxLogPwsPower.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // checkBoxlogPwsEnergy
            // 
            this.checkBoxlogPwsEnergy.AutoSize = true;
            this.checkBoxlogPwsEnergy.Location = new System.Drawing.Point(264, 65);
            this.checkBoxlogPwsEnergy.Name = "checkBoxlogPwsEnergy";
            this.checkBoxlogPwsEnergy.TabIndex = 35;
            this.checkBoxlogPwsEnergy.Text = "PWS Energy";
            this.checkBoxlogPwsEnergy.UseVisualStyleBackColor = true;
            this.checkBoxlogPwsEnergy.CheckedChanged += new System.EventHandler(this.checkBoxLog_CheckedChanged);
            // 
            // tabComSet
            // 
            this.tabComSet.Controls.Add(this.groupBoxGeneralCompetitionSettings);
            this.tabComSet.Controls.Add(this.groupBoxMotorSettings);
            this.tabComSet.Location = new System.Drawing.Point(4, 22);
            this.tabComSet.Name = "tabComSet";
            this.tabComSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabComSet.Size = new System.Drawing.Size(465, 264);
            this.tabComSet.TabIndex = 36;
            this.tabComSet.Text = "Competition Settings";
            this.tabComSet.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneralCompetitionSettings
            // 
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelCompetitionType);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.comboBoxCompetition);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAltitudeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownAltSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownAntiZoom);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownTimeSwitch);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkbox_height_limit);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownHeightLimit);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.checkBoxCustomStartCheck);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.numericUpDownCustomStartTime);
            this.groupBoxGeneralCompetitionSettings.Controls.Add(this.labelCustomTimeCheck);
            this.groupBoxGeneralCompetitionSettings.Location = new System.Drawing.Point(6, 6);
            this.groupBoxGeneralCompetitionSettings.Name = "groupBoxGeneralCompetitionSettings";
            this.groupBoxGeneralCompetitionSettings.Size = new System.Drawing.Size(453, 134);
            this.groupBoxGeneralCompetitionSettings.TabIndex = 37;
            this.groupBoxGeneralCompetitionSettings.TabStop = false;
            this.groupBoxGeneralCompetitionSettings.Text = "General";
            // 
            // labelCompetitionType
            // 
            this.labelCompetitionType.AutoSize = true;
            this.labelCompetitionType.Location = new System.Drawing.Point(6, 22);
            this.labelCompetitionType.Name = "labelCompetitionType";
            this.labelCompetitionType.TabIndex = 38;
            this.labelCompetitionType.Text = "Competition";
            // 
            // comboBoxCompetition
            // 
            this.comboBoxCompetition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompetition.FormattingEnabled = true;
            this.comboBoxCompetition.Location = new System.Drawing.Point(150, 19);
            this.comboBoxCompetition.Name = "comboBoxCompetition";
            this.comboBoxCompetition.Size = new System.Drawing.Size(150, 21);
            this.comboBoxCompetition.TabIndex = 39;
            this.comboBoxCompetition.SelectedIndexChanged += new System.EventHandler(this.comboBoxCompetition_SelectedIndexChanged);
            this.comboBoxCompetition.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCompetition_SelectionChangeCommitted);
            // 
            // checkBoxAltitudeSwitch
            // 
            this.checkBoxAltitudeSwitch.AutoSize = true;
            this.checkBoxAltitudeSwitch.Location = new System.Drawing.Point(6, 48);
            this.checkBoxAltitudeSwitch.Name = "checkBoxAltitudeSwitch";
            this.checkBoxAltitudeSwitch.TabIndex = 40;
            this.checkBoxAltitudeSwitch.Text = "Altitude Switch [m]";
            this.checkBoxAltitudeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxAltitudeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxAltitudeSwitch_CheckedChanged);
            this.checkBoxAltitudeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // numericUpDownAltSwitch
            // 
            this.numericUpDownAltSwitch.Location = new System.Drawing.Point(150, 46);
            this.numericUpDownAltSwitch.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownAltSwitch.Name = "numericUpDownAltSwitch";
            this.numericUpDownAltSwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownAltSwitch.TabIndex = 41;
            this.numericUpDownAltSwitch.ValueChanged += new System.EventHandler(this.numericUpDownAltSwitch_ValueChanged);
            // 
            // checkBoxAntiZoom
            // 
            this.checkBoxAntiZoom.AutoSize = true;
            this.checkBoxAntiZoom.Location = new System.Drawing.Point(240, 48);
            this.checkBoxAntiZoom.Name = "checkBoxAntiZoom";
            this.checkBoxAntiZoom.TabIndex = 42;
            this.checkBoxAntiZoom.Text = "Anti-Zoom";
            this.checkBoxAntiZoom.UseVisualStyleBackColor = true;
            this.checkBoxAntiZoom.CheckedChanged += new System.EventHandler(this.checkBoxAntiZoom_CheckedChanged);
            this.checkBoxAntiZoom.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // numericUpDownAntiZoom
            // 
            this.numericUpDownAntiZoom.DecimalPlaces = 2;
            this.numericUpDownAntiZoom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAntiZoom.Location = new System.Drawing.Point(370, 46);
            this.numericUpDownAntiZoom.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            131072});
            this.numericUpDownAntiZoom.Name = "numericUpDownAntiZoom";
            this.numericUpDownAntiZoom.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownAntiZoom.TabIndex = 43;
            this.numericUpDownAntiZoom.ValueChanged += new System.EventHandler(this.numericUpDownAntiZoom_ValueChanged);
            // 
            // checkBoxTimeSwitch
            // 
            this.checkBoxTimeSwitch.AutoSize = true;
            this.checkBoxTimeSwitch.Location = new System.Drawing.Point(6, 74);
            this.checkBoxTimeSwitch.Name = "checkBoxTimeSwitch";
            this.checkBoxTimeSwitch.TabIndex = 44;
            this.checkBoxTimeSwitch.Text = "Time Switch [s]";
            this.checkBoxTimeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxTimeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // numericUpDownTimeSwitch
            // 
            this.numericUpDownTimeSwitch.Location = new System.Drawing.Point(150, 72);
            this.numericUpDownTimeSwitch.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownTimeSwitch.Name = "numericUpDownTimeSwitch";
            this.numericUpDownTimeSwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownTimeSwitch.TabIndex = 45;
            this.numericUpDownTimeSwitch.ValueChanged += new System.EventHandler(this.numericUpDownTimeSwitch_ValueChanged);
            // 
            // checkbox_height_limit
            // 
            this.checkbox_height_limit.AutoSize = true;
            this.checkbox_height_limit.Location = new System.Drawing.Point(240, 74);
            this.checkbox_height_limit.Name = "checkbox_height_limit";
            this.checkbox_height_limit.TabIndex = 46;
            this.checkbox_height_limit.Text = "Height Limit [m]";
            this.checkbox_height_limit.UseVisualStyleBackColor = true;
            this.checkbox_height_limit.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // numericUpDownHeightLimit
            // 
            this.numericUpDownHeightLimit.Location = new System.Drawing.Point(370, 72);
            this.numericUpDownHeightLimit.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHeightLimit.Name = "numericUpDownHeightLimit";
            this.numericUpDownHeightLimit.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownHeightLimit.TabIndex = 47;
            this.numericUpDownHeightLimit.ValueChanged += new System.EventHandler(this.numericUpDownHeightLimit_ValueChanged);
            // 
            // checkBoxCustomStartCheck
            // 
            this.checkBoxCustomStartCheck.AutoSize = true;
            this.checkBoxCustomStartCheck.Location = new System.Drawing.Point(6, 100);
            this.checkBoxCustomStartCheck.Name = "checkBoxCustomStartCheck";
            this.checkBoxCustomStartCheck.TabIndex = 48;
            this.checkBoxCustomStartCheck.Text = "Start Time Check";
            this.checkBoxCustomStartCheck.UseVisualStyleBackColor = true;
            this.checkBoxCustomStartCheck.CheckedChanged += new System.EventHandler(this.checkBoxCustomStartCheck_CheckedChanged);
            // 
            // numericUpDownCustomStartTime
            // 
            this.numericUpDownCustomStartTime.Location = new System.Drawing.Point(150, 98);
            this.numericUpDownCustomStartTime.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownCustomStartTime.Name = "numericUpDownCustomStartTime";
            this.numericUpDownCustomStartTime.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownCustomStartTime.TabIndex = 49;
            this.numericUpDownCustomStartTime.ValueChanged += new System.EventHandler(this.numericUpDownCustomStartTime_ValueChanged);
            this.numericUpDownCustomStartTime.EnabledChanged += new System.EventHandler(this.numericUpDownCustomStartTime_EnabledChanged);
            // 
            // labelCustomTimeCheck
            // 
            this.labelCustomTimeCheck.AutoSize = true;
            this.labelCustomTimeCheck.Location = new System.Drawing.Point(229, 100);
            this.labelCustomTimeCheck.Name = "labelCustomTimeCheck";
            this.labelCustomTimeCheck.TabIndex = 50;
            this.labelCustomTimeCheck.Text = "[s]";
            // 
            // groupBoxMotorSettings
            // 
            this.groupBoxMotorSettings.Controls.Add(this.checkBoxEnergySwitch);
            this.groupBoxMotorSettings.Controls.Add(this.numericUpDownEnergySwitch);
            this.groupBoxMotorSettings.Controls.Add(this.numericUpDownEnergySwitchJoule);
            this.groupBoxMotorSettings.Controls.Add(this.radioButton1);
            this.groupBoxMotorSettings.Controls.Add(this.radioButton2);
            this.groupBoxMotorSettings.Controls.Add(this.checkBoxPwmOutDownTime);
            this.groupBoxMotorSettings.Controls.Add(this.numericUpDownPwmOutDownTime);
            this.groupBoxMotorSettings.Location = new System.Drawing.Point(6, 146);
            this.groupBoxMotorSettings.Name = "groupBoxMotorSettings";
            this.groupBoxMotorSettings.Size = new System.Drawing.Size(453, 80);
            this.groupBoxMotorSettings.TabIndex = 51;
            this.groupBoxMotorSettings.TabStop = false;
            this.groupBoxMotorSettings.Text = "Motor";
            // 
            // checkBoxEnergySwitch
            // 
            this.checkBoxEnergySwitch.AutoSize = true;
            this.checkBoxEnergySwitch.Location = new System.Drawing.Point(6, 22);
            this.checkBoxEnergySwitch.Name = "checkBoxEnergySwitch";
            this.checkBoxEnergySwitch.TabIndex = 52;
            this.checkBoxEnergySwitch.Text = "Energy Limit";
            this.checkBoxEnergySwitch.UseVisualStyleBackColor = true;
            this.checkBoxEnergySwitch.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // numericUpDownEnergySwitch
            // 
            this.numericUpDownEnergySwitch.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownEnergySwitch.Location = new System.Drawing.Point(150, 20);
            this.numericUpDownEnergySwitch.Maximum = new decimal(new int[] {
            2550,
            0,
            0,
            0});
            this.numericUpDownEnergySwitch.Name = "numericUpDownEnergySwitch";
            this.numericUpDownEnergySwitch.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownEnergySwitch.TabIndex = 53;
            this.numericUpDownEnergySwitch.ValueChanged += new System.EventHandler(this.numericUpDownEnergySwitch_ValueChanged);
            // 
            // numericUpDownEnergySwitchJoule
            // 
            this.numericUpDownEnergySwitchJoule.Location = new System.Drawing.Point(150, 20);
            this.numericUpDownEnergySwitchJoule.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownEnergySwitchJoule.Name = "numericUpDownEnergySwitchJoule";
            this.numericUpDownEnergySwitchJoule.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownEnergySwitchJoule.TabIndex = 54;
            this.numericUpDownEnergySwitchJoule.Visible = false;
            this.numericUpDownEnergySwitchJoule.ValueChanged += new System.EventHandler(this.numericUpDownEnergySwitchJoule_ValueChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(240, 21);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 55;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Wmin";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButtonEnergy_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(330, 21);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 56;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "J";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButtonEnergy_CheckedChanged);
            // 
            // checkBoxPwmOutDownTime
            // 
            this.checkBoxPwmOutDownTime.AutoSize = true;
            this.checkBoxPwmOutDownTime.Location = new System.Drawing.Point(6, 48);
            this.checkBoxPwmOutDownTime.Name = "checkBoxPwmOutDownTime";
            this.checkBoxPwmOutDownTime.TabIndex = 57;
            this.checkBoxPwmOutDownTime.Text = "PWM Out Down Time [s]";
            this.checkBoxPwmOutDownTime.UseVisualStyleBackColor = true;
            this.checkBoxPwmOutDownTime.CheckedChanged += new System.EventHandler(this.checkBoxCompetition_CheckedChanged);
            // 
            // numericUpDownPwmOutDownTime
            // 
            this.numericUpDownPwmOutDownTime.DecimalPlaces = 1;
            this.numericUpDownPwmOutDownTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPwmOutDownTime.Location = new System.Drawing.Point(150, 46);
            this.numericUpDownPwmOutDownTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            this.numericUpDownPwmOutDownTime.Name = "numericUpDownPwmOutDownTime";
            this.numericUpDownPwmOutDownTime.Size = new System.Drawing.Size(73, 20);
            this.numericUpDownPwmOutDownTime.TabIndex = 58;
            this.numericUpDownPwmOutDownTime.ValueChanged += new System.EventHandler(this.numericUpDownPwmOutDownTime_ValueChanged);
            // 
            // tabComPorts
            // 
            this.tabComPorts.Controls.Add(this.groupBoxCOM);
            this.tabComPorts.Location = new System.Drawing.Point(4, 22);
            this.tabComPorts.Name = "tabComPorts";
            this.tabComPorts.Padding = new System.Windows.Forms.Padding(3);
            this.tabComPorts.Size = new System.Drawing.Size(465, 264);
            this.tabComPorts.TabIndex = 59;
            this.tabComPorts.Text = "COM Settings";
            this.tabComPorts.UseVisualStyleBackColor = true;
            // 
            // groupBoxCOM
            // 
            this.groupBoxCOM.Controls.Add(this.labelCOMA);
            this.groupBoxCOM.Controls.Add(this.comboBoxCOMA);
            this.groupBoxCOM.Controls.Add(this.buttonMlinkA);
            this.groupBoxCOM.Controls.Add(this.labelCOMB);
            this.groupBoxCOM.Controls.Add(this.comboBoxCOMB);
            this.groupBoxCOM.Location = new System.Drawing.Point(35, 30);
            this.groupBoxCOM.Name = "groupBoxCOM";
            this.groupBoxCOM.Size = new System.Drawing.Size(390, 96);
            this.groupBoxCOM.TabIndex = 60;
            this.groupBoxCOM.TabStop = false;
            this.groupBoxCOM.Text = "COM";
            // 
            // labelCOMA
            // 
            this.labelCOMA.AutoSize = true;
            this.labelCOMA.Location = new System.Drawing.Point(6, 25);
            this.labelCOMA.Name = "labelCOMA";
            this.labelCOMA.TabIndex = 61;
            this.labelCOMA.Text = "COM A";
            // 
            // comboBoxCOMA
            // 
            this.comboBoxCOMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOMA.FormattingEnabled = true;
            this.comboBoxCOMA.Location = new System.Drawing.Point(80, 22);
            this.comboBoxCOMA.Name = "comboBoxCOMA";
            this.comboBoxCOMA.Size = new System.Drawing.Size(180, 21);
            this.comboBoxCOMA.TabIndex = 62;
            this.comboBoxCOMA.SelectedIndexChanged += new System.EventHandler(this.comboBoxCOMA_SelectedIndexChanged);
            // 
            // buttonMlinkA
            // 
            this.buttonMlinkA.Location = new System.Drawing.Point(275, 21);
            this.buttonMlinkA.Name = "buttonMlinkA";
            this.buttonMlinkA.Size = new System.Drawing.Size(97, 23);
            this.buttonMlinkA.TabIndex = 63;
            this.buttonMlinkA.Text = "M-Link A";
            this.buttonMlinkA.Enabled = false;
            this.buttonMlinkA.UseVisualStyleBackColor = true;
            this.buttonMlinkA.Click += new System.EventHandler(this.buttonMlinkA_Click);
            // 
            // labelCOMB
            // 
            this.labelCOMB.AutoSize = true;
            this.labelCOMB.Location = new System.Drawing.Point(6, 60);
            this.labelCOMB.Name = "labelCOMB";
            this.labelCOMB.TabIndex = 64;
            this.labelCOMB.Text = "COM B";
            // 
            // comboBoxCOMB
            // 
            this.comboBoxCOMB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOMB.FormattingEnabled = true;
            this.comboBoxCOMB.Location = new System.Drawing.Point(80, 57);
            this.comboBoxCOMB.Name = "comboBoxCOMB";
            this.comboBoxCOMB.Size = new System.Drawing.Size(180, 21);
            this.comboBoxCOMB.TabIndex = 65;
            this.comboBoxCOMB.SelectedIndexChanged += new System.EventHandler(this.comboBoxCOMB_SelectedIndexChanged);
            // 
            // tabScreen
            // 
            this.tabScreen.Controls.Add(this.groupBoxScreen);
            this.tabScreen.Controls.Add(this.groupBoxMeasScreens);
            this.tabScreen.Location = new System.Drawing.Point(4, 22);
            this.tabScreen.Name = "tabScreen";
            this.tabScreen.Padding = new System.Windows.Forms.Padding(3);
            this.tabScreen.Size = new System.Drawing.Size(465, 264);
            this.tabScreen.TabIndex = 66;
            this.tabScreen.Text = "Screens";
            this.tabScreen.UseVisualStyleBackColor = true;
            // 
            // groupBoxScreen
            // 
            this.groupBoxScreen.Controls.Add(this.radioButtonF5J);
            this.groupBoxScreen.Controls.Add(this.radioButtonMeas6R);
            this.groupBoxScreen.Controls.Add(this.labelSettingsScreenDuration);
            this.groupBoxScreen.Controls.Add(this.numericUpDownSettingsScreenDuration);
            this.groupBoxScreen.Controls.Add(this.labelScreenToggleTime);
            this.groupBoxScreen.Controls.Add(this.numericUpDownScreenToggleTime);
            this.groupBoxScreen.Location = new System.Drawing.Point(6, 6);
            this.groupBoxScreen.Name = "groupBoxScreen";
            this.groupBoxScreen.Size = new System.Drawing.Size(453, 100);
            this.groupBoxScreen.TabIndex = 67;
            this.groupBoxScreen.TabStop = false;
            this.groupBoxScreen.Text = "Screen";
            // 
            // radioButtonF5J
            // 
            this.radioButtonF5J.AutoSize = true;
            this.radioButtonF5J.Location = new System.Drawing.Point(9, 19);
            this.radioButtonF5J.Name = "radioButtonF5J";
            this.radioButtonF5J.TabIndex = 68;
            this.radioButtonF5J.TabStop = true;
            this.radioButtonF5J.Text = "F5J Screen";
            this.radioButtonF5J.UseVisualStyleBackColor = true;
            this.radioButtonF5J.CheckedChanged += new System.EventHandler(this.radioButtonScreen_CheckedChanged);
            // 
            // radioButtonMeas6R
            // 
            this.radioButtonMeas6R.AutoSize = true;
            this.radioButtonMeas6R.Location = new System.Drawing.Point(150, 19);
            this.radioButtonMeas6R.Name = "radioButtonMeas6R";
            this.radioButtonMeas6R.TabIndex = 69;
            this.radioButtonMeas6R.TabStop = true;
            this.radioButtonMeas6R.Text = "Measurement Screens";
            this.radioButtonMeas6R.UseVisualStyleBackColor = true;
            this.radioButtonMeas6R.CheckedChanged += new System.EventHandler(this.radioButtonScreen_CheckedChanged);
            // 
            // labelSettingsScreenDuration
            // 
            this.labelSettingsScreenDuration.AutoSize = true;
            this.labelSettingsScreenDuration.Location = new System.Drawing.Point(6, 48);
            this.labelSettingsScreenDuration.Name = "labelSettingsScreenDuration";
            this.labelSettingsScreenDuration.TabIndex = 70;
            this.labelSettingsScreenDuration.Text = "Settings Screen Duration [s]";
            // 
            // numericUpDownSettingsScreenDuration
            // 
            this.numericUpDownSettingsScreenDuration.Location = new System.Drawing.Point(230, 46);
            this.numericUpDownSettingsScreenDuration.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownSettingsScreenDuration.Name = "numericUpDownSettingsScreenDuration";
            this.numericUpDownSettingsScreenDuration.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownSettingsScreenDuration.TabIndex = 71;
            this.numericUpDownSettingsScreenDuration.ValueChanged += new System.EventHandler(this.numericUpDownSettingsScreenDuration_ValueChanged);
            // 
            // labelScreenToggleTime
            // 
            this.labelScreenToggleTime.AutoSize = true;
            this.labelScreenToggleTime.Location = new System.Drawing.Point(6, 74);
            this.labelScreenToggleTime.Name = "labelScreenToggleTime";
            this.labelScreenToggleTime.TabIndex = 72;
            this.labelScreenToggleTime.Text = "Screen Toggle Time [s]";
            // 
            // numericUpDownScreenToggleTime
            // 
            this.numericUpDownScreenToggleTime.Location = new System.Drawing.Point(230, 72);
            this.numericUpDownScreenToggleTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownScreenToggleTime.Name = "numericUpDownScreenToggleTime";
            this.numericUpDownScreenToggleTime.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownScreenToggleTime.TabIndex = 73;
            this.numericUpDownScreenToggleTime.ValueChanged += new System.EventHandler(this.numericUpDownScreenToggleTime_ValueChanged);
            // 
            // groupBoxMeasScreens
            // 
            this.groupBoxMeasScreens.Controls.Add(this.labelMeas1);
            this.groupBoxMeasScreens.Controls.Add(this.comboBoxMeas1);
            this.groupBoxMeasScreens.Controls.Add(this.labelMeas2);
            this.groupBoxMeasScreens.Controls.Add(this.comboBoxMeas2);
            this.groupBoxMeasScreens.Controls.Add(this.labelMeas3);
            this.groupBoxMeasScreens.Controls.Add(this.comboBoxMeas3);
            this.groupBoxMeasScreens.Controls.Add(this.labelMeas4);
            this.groupBoxMeasScreens.Controls.Add(this.comboBoxMeas4);
            this.groupBoxMeasScreens.Controls.Add(this.labelMeas5);
            this.groupBoxMeasScreens.Controls.Add(this.comboBoxMeas5);
            this.groupBoxMeasScreens.Controls.Add(this.labelMeas6);
            this.groupBoxMeasScreens.Controls.Add(this.comboBoxMeas6);
            this.groupBoxMeasScreens.Location = new System.Drawing.Point(6, 112);
            this.groupBoxMeasScreens.Name = "groupBoxMeasScreens";
            this.groupBoxMeasScreens.Size = new System.Drawing.Size(453, 110);
            this.groupBoxMeasScreens.TabIndex = 74;
            this.groupBoxMeasScreens.TabStop = false;
            this.groupBoxMeasScreens.Text = "Measurement Screens";
            // 
            // labelMeas1
            // 
            this.labelMeas1.AutoSize = true;
            this.labelMeas1.Location = new System.Drawing.Point(6, 22);
            this.labelMeas1.Name = "labelMeas1";
            this.labelMeas1.TabIndex = 75;
            this.labelMeas1.Text = "Screen 1";
            // 
            // comboBoxMeas1
            // 
            this.comboBoxMeas1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas1.DropDownWidth = 220;
            this.comboBoxMeas1.FormattingEnabled = true;
            this.comboBoxMeas1.Location = new System.Drawing.Point(70, 19);
            this.comboBoxMeas1.Name = "comboBoxMeas1";
            this.comboBoxMeas1.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMeas1.TabIndex = 76;
            this.comboBoxMeas1.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeas_SelectedIndexChanged);
            // 
            // labelMeas2
            // 
            this.labelMeas2.AutoSize = true;
            this.labelMeas2.Location = new System.Drawing.Point(6, 49);
            this.labelMeas2.Name = "labelMeas2";
            this.labelMeas2.TabIndex = 77;
            this.labelMeas2.Text = "Screen 2";
            // 
            // comboBoxMeas2
            // 
            this.comboBoxMeas2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas2.DropDownWidth = 220;
            this.comboBoxMeas2.FormattingEnabled = true;
            this.comboBoxMeas2.Location = new System.Drawing.Point(70, 46);
            this.comboBoxMeas2.Name = "comboBoxMeas2";
            this.comboBoxMeas2.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMeas2.TabIndex = 78;
            this.comboBoxMeas2.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeas_SelectedIndexChanged);
            // 
            // labelMeas3
            // 
            this.labelMeas3.AutoSize = true;
            this.labelMeas3.Location = new System.Drawing.Point(6, 76);
            this.labelMeas3.Name = "labelMeas3";
            this.labelMeas3.TabIndex = 79;
            this.labelMeas3.Text = "Screen 3";
            // 
            // comboBoxMeas3
            // 
            this.comboBoxMeas3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas3.DropDownWidth = 220;
            this.comboBoxMeas3.FormattingEnabled = true;
            this.comboBoxMeas3.Location = new System.Drawing.Point(70, 73);
            this.comboBoxMeas3.Name = "comboBoxMeas3";
            this.comboBoxMeas3.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMeas3.TabIndex = 80;
            this.comboBoxMeas3.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeas_SelectedIndexChanged);
            // 
            // labelMeas4
            // 
            this.labelMeas4.AutoSize = true;
            this.labelMeas4.Location = new System.Drawing.Point(230, 22);
            this.labelMeas4.Name = "labelMeas4";
            this.labelMeas4.TabIndex = 81;
            this.labelMeas4.Text = "Screen 4";
            // 
            // comboBoxMeas4
            // 
            this.comboBoxMeas4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas4.DropDownWidth = 220;
            this.comboBoxMeas4.FormattingEnabled = true;
            this.comboBoxMeas4.Location = new System.Drawing.Point(294, 19);
            this.comboBoxMeas4.Name = "comboBoxMeas4";
            this.comboBoxMeas4.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMeas4.TabIndex = 82;
            this.comboBoxMeas4.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeas_SelectedIndexChanged);
            // 
            // labelMeas5
            // 
            this.labelMeas5.AutoSize = true;
            this.labelMeas5.Location = new System.Drawing.Point(230, 49);
            this.labelMeas5.Name = "labelMeas5";
            this.labelMeas5.TabIndex = 83;
            this.labelMeas5.Text = "Screen 5";
            // 
            // comboBoxMeas5
            // 
            this.comboBoxMeas5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas5.DropDownWidth = 220;
            this.comboBoxMeas5.FormattingEnabled = true;
            this.comboBoxMeas5.Location = new System.Drawing.Point(294, 46);
            this.comboBoxMeas5.Name = "comboBoxMeas5";
            this.comboBoxMeas5.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMeas5.TabIndex = 84;
            this.comboBoxMeas5.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeas_SelectedIndexChanged);
            // 
            // labelMeas6
            // 
            this.labelMeas6.AutoSize = true;
            this.labelMeas6.Location = new System.Drawing.Point(230, 76);
            this.labelMeas6.Name = "labelMeas6";
            this.labelMeas6.TabIndex = 85;
            this.labelMeas6.Text = "Screen 6";
            // 
            // comboBoxMeas6
            // 
            this.comboBoxMeas6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas6.DropDownWidth = 220;
            this.comboBoxMeas6.FormattingEnabled = true;
            this.comboBoxMeas6.Location = new System.Drawing.Point(294, 73);
            this.comboBoxMeas6.Name = "comboBoxMeas6";
            this.comboBoxMeas6.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMeas6.TabIndex = 86;
            this.comboBoxMeas6.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeas_SelectedIndexChanged);
            // 
            // tabFinish
            // 
            this.tabFinish.Controls.Add(this.buttonSaveSettings);
            this.tabFinish.Location = new System.Drawing.Point(4, 22);
            this.tabFinish.Name = "tabFinish";
            this.tabFinish.Padding = new System.Windows.Forms.Padding(3);
            this.tabFinish.Size = new System.Drawing.Size(465, 264);
            this.tabFinish.TabIndex = 87;
            this.tabFinish.Text = "Finish";
            this.tabFinish.UseVisualStyleBackColor = true;
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Location = new System.Drawing.Point(128, 80);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(204, 88);
            this.buttonSaveSettings.TabIndex = 88;
            this.buttonSaveSettings.Text = "Save settings";
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // WizardAltForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 501);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tabControlWizzard);
            this.Controls.Add(this.groupBoxGeneralDeviceInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardAltForm";
            this.Text = "Device Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardAltForm_FormClosed);
            this.Load += new System.EventHandler(this.WizardAltForm_Load);
            this.Shown += new System.EventHandler(this.WizardAltForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardAltForm_KeyDown);
            this.groupBoxGeneralDeviceInfo.ResumeLayout(false);
            this.groupBoxGeneralDeviceInfo.PerformLayout();
            this.tabControlWizzard.ResumeLayout(false);
            this.tabLogSet.ResumeLayout(false);
            this.tabComSet.ResumeLayout(false);
            this.tabComPorts.ResumeLayout(false);
            this.tabScreen.ResumeLayout(false);
            this.tabFinish.ResumeLayout(false);
            this.groupBoxGeneralLoggingSettings.ResumeLayout(false);
            this.groupBoxGeneralLoggingSettings.PerformLayout();
            this.groupBoxLogData.ResumeLayout(false);
            this.groupBoxLogData.PerformLayout();
            this.groupBoxGeneralCompetitionSettings.ResumeLayout(false);
            this.groupBoxGeneralCompetitionSettings.PerformLayout();
            this.groupBoxMotorSettings.ResumeLayout(false);
            this.groupBoxMotorSettings.PerformLayout();
            this.groupBoxCOM.ResumeLayout(false);
            this.groupBoxCOM.PerformLayout();
            this.groupBoxScreen.ResumeLayout(false);
            this.groupBoxScreen.PerformLayout();
            this.groupBoxMeasScreens.ResumeLayout(false);
            this.groupBoxMeasScreens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAltSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAntiZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnergySwitchJoule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPwmOutDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettingsScreenDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScreenToggleTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.GroupBox groupBoxGeneralDeviceInfo;
        private System.Windows.Forms.Label labelStatusBar;
        private System.Windows.Forms.Label labelDownloadProgerss;
        private System.Windows.Forms.ProgressBar progressBarDownloadGlobal;
        private System.Windows.Forms.Label labelFWVersion;
        private System.Windows.Forms.ProgressBar progressBarDownloadPart;
        private System.Windows.Forms.Button buttonEraseData;
        private System.Windows.Forms.Label labelMemUsage;
        private System.Windows.Forms.Label labelMemoryUsage;
        private System.Windows.Forms.Button buttonDownloadData;
        private System.Windows.Forms.Button buttonUpgradeFirmware;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.ProgressBar progressBarMemUsage;
        private System.Windows.Forms.TabControl tabControlWizzard;
        private System.Windows.Forms.TabPage tabLogSet;
        private System.Windows.Forms.GroupBox groupBoxGeneralLoggingSettings;
        private System.Windows.Forms.CheckBox checkBoxOverwriteData;
        private System.Windows.Forms.Label labelTrigType;
        private System.Windows.Forms.Label labelSampleTime;
        private System.Windows.Forms.Label labelTrigAlt;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt;
        private System.Windows.Forms.ComboBox comboBoxTrigType;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
        private System.Windows.Forms.GroupBox groupBoxLogData;
        private System.Windows.Forms.CheckBox checkBoxLogAltitude;
        private System.Windows.Forms.CheckBox checkBoxLogTemp;
        private System.Windows.Forms.CheckBox checkBoxLogThrottleIn;
        private System.Windows.Forms.CheckBox checkBoxLogThrottleOut;
        private System.Windows.Forms.CheckBox checkBoxLogOnBoardVolt;
        private System.Windows.Forms.CheckBox checkBoxLogPwsVoltage;
        private System.Windows.Forms.CheckBox checkBoxLogPwsCurrent;
        private System.Windows.Forms.CheckBox checkBoxLogPwsPower;
        private System.Windows.Forms.CheckBox checkBoxlogPwsEnergy;
        private System.Windows.Forms.TabPage tabComSet;
        private System.Windows.Forms.GroupBox groupBoxGeneralCompetitionSettings;
        private System.Windows.Forms.Label labelCompetitionType;
        private System.Windows.Forms.ComboBox comboBoxCompetition;
        private System.Windows.Forms.CheckBox checkBoxAltitudeSwitch;
        private System.Windows.Forms.NumericUpDown numericUpDownAltSwitch;
        private System.Windows.Forms.CheckBox checkBoxAntiZoom;
        private System.Windows.Forms.NumericUpDown numericUpDownAntiZoom;
        private System.Windows.Forms.CheckBox checkBoxTimeSwitch;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeSwitch;
        private System.Windows.Forms.CheckBox checkbox_height_limit;
        private System.Windows.Forms.NumericUpDown numericUpDownHeightLimit;
        private System.Windows.Forms.CheckBox checkBoxCustomStartCheck;
        private System.Windows.Forms.NumericUpDown numericUpDownCustomStartTime;
        private System.Windows.Forms.Label labelCustomTimeCheck;
        private System.Windows.Forms.GroupBox groupBoxMotorSettings;
        private System.Windows.Forms.CheckBox checkBoxEnergySwitch;
        private System.Windows.Forms.NumericUpDown numericUpDownEnergySwitch;
        private System.Windows.Forms.NumericUpDown numericUpDownEnergySwitchJoule;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.CheckBox checkBoxPwmOutDownTime;
        private System.Windows.Forms.NumericUpDown numericUpDownPwmOutDownTime;
        private System.Windows.Forms.TabPage tabComPorts;
        private System.Windows.Forms.GroupBox groupBoxCOM;
        private System.Windows.Forms.Label labelCOMA;
        private System.Windows.Forms.ComboBox comboBoxCOMA;
        private System.Windows.Forms.Button buttonMlinkA;
        private System.Windows.Forms.Label labelCOMB;
        private System.Windows.Forms.ComboBox comboBoxCOMB;
        private System.Windows.Forms.TabPage tabScreen;
        private System.Windows.Forms.GroupBox groupBoxScreen;
        private System.Windows.Forms.RadioButton radioButtonF5J;
        private System.Windows.Forms.RadioButton radioButtonMeas6R;
        private System.Windows.Forms.Label labelSettingsScreenDuration;
        private System.Windows.Forms.NumericUpDown numericUpDownSettingsScreenDuration;
        private System.Windows.Forms.Label labelScreenToggleTime;
        private System.Windows.Forms.NumericUpDown numericUpDownScreenToggleTime;
        private System.Windows.Forms.GroupBox groupBoxMeasScreens;
        private System.Windows.Forms.Label labelMeas1;
        private System.Windows.Forms.ComboBox comboBoxMeas1;
        private System.Windows.Forms.Label labelMeas2;
        private System.Windows.Forms.ComboBox comboBoxMeas2;
        private System.Windows.Forms.Label labelMeas3;
        private System.Windows.Forms.ComboBox comboBoxMeas3;
        private System.Windows.Forms.Label labelMeas4;
        private System.Windows.Forms.ComboBox comboBoxMeas4;
        private System.Windows.Forms.Label labelMeas5;
        private System.Windows.Forms.ComboBox comboBoxMeas5;
        private System.Windows.Forms.Label labelMeas6;
        private System.Windows.Forms.ComboBox comboBoxMeas6;
        private System.Windows.Forms.TabPage tabFinish;
        private System.Windows.Forms.Button buttonSaveSettings;
    }
}
