namespace BelleRio.Device
{
    partial class DeviceAltFormADB
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAltFormADB));
            this.labelFirmwareVersion = new System.Windows.Forms.Label();
            this.buttonReadSettings = new System.Windows.Forms.Button();
            this.buttonWriteSettings = new System.Windows.Forms.Button();
            this.buttonReadData = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelTriggerAltitude = new System.Windows.Forms.Label();
            this.textBoxMemoryUsage = new System.Windows.Forms.TextBox();
            this.labelMemoryUsage = new System.Windows.Forms.Label();
            this.buttonEraseMemory = new System.Windows.Forms.Button();
            this.labelSwitchTime = new System.Windows.Forms.Label();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.groupBoxCompetitionSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxAllowCompetitionRestart = new System.Windows.Forms.CheckBox();
            this.numericUpDownSwitchTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSwitchAltitude = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAllowEmergencyMotorON = new System.Windows.Forms.CheckBox();
            this.checkBoxF5JStartAltitudeRecord = new System.Windows.Forms.CheckBox();
            this.textBoxStartAltitude = new System.Windows.Forms.TextBox();
            this.labelLastStartAltitude = new System.Windows.Forms.Label();
            this.checkBoxTimeSwitch = new System.Windows.Forms.CheckBox();
            this.checkBoxAltitudeSwitch = new System.Windows.Forms.CheckBox();
            this.labelSwitchAltitude = new System.Windows.Forms.Label();
            this.groupBoxLoggingSettings = new System.Windows.Forms.GroupBox();
            this.labelParametersForLogging = new System.Windows.Forms.Label();
            this.checkBoxLogThrottlePWM = new System.Windows.Forms.CheckBox();
            this.checkBoxLogBoardVoltage = new System.Windows.Forms.CheckBox();
            this.numericUpDownSampleTime = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLogTemperature = new System.Windows.Forms.CheckBox();
            this.labelTriggerType = new System.Windows.Forms.Label();
            this.numericUpDownTriggerAltitude = new System.Windows.Forms.NumericUpDown();
            this.labelSampleTime = new System.Windows.Forms.Label();
            this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
            this.timerMDR = new System.Windows.Forms.Timer(this.components);
            this.groupBoxTelemetryOutput = new System.Windows.Forms.GroupBox();
            this.comboBoxTelemetryCompatibility = new System.Windows.Forms.ComboBox();
            this.checkBoxTelemetryEnable = new System.Windows.Forms.CheckBox();
            this.labelTelemetrySystem = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxCompetitionSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchAltitude)).BeginInit();
            this.groupBoxLoggingSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriggerAltitude)).BeginInit();
            this.groupBoxTelemetryOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFirmwareVersion
            // 
            this.labelFirmwareVersion.Location = new System.Drawing.Point(202, 15);
            this.labelFirmwareVersion.Name = "labelFirmwareVersion";
            this.labelFirmwareVersion.Size = new System.Drawing.Size(189, 17);
            this.labelFirmwareVersion.TabIndex = 20;
            this.labelFirmwareVersion.Text = "FW version : ";
            // 
            // buttonReadSettings
            // 
            this.buttonReadSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonReadSettings.Location = new System.Drawing.Point(13, 399);
            this.buttonReadSettings.Name = "buttonReadSettings";
            this.buttonReadSettings.Size = new System.Drawing.Size(99, 22);
            this.buttonReadSettings.TabIndex = 10;
            this.buttonReadSettings.Text = "Read settings";
            this.buttonReadSettings.UseVisualStyleBackColor = true;
            this.buttonReadSettings.Click += new System.EventHandler(this.buttonReadSettings_Click);
            // 
            // buttonWriteSettings
            // 
            this.buttonWriteSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonWriteSettings.Location = new System.Drawing.Point(118, 399);
            this.buttonWriteSettings.Name = "buttonWriteSettings";
            this.buttonWriteSettings.Size = new System.Drawing.Size(99, 22);
            this.buttonWriteSettings.TabIndex = 11;
            this.buttonWriteSettings.Text = "Write settings";
            this.buttonWriteSettings.UseVisualStyleBackColor = true;
            this.buttonWriteSettings.Click += new System.EventHandler(this.buttonWriteSettings_Click);
            // 
            // buttonReadData
            // 
            this.buttonReadData.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonReadData.Location = new System.Drawing.Point(224, 399);
            this.buttonReadData.Name = "buttonReadData";
            this.buttonReadData.Size = new System.Drawing.Size(99, 22);
            this.buttonReadData.TabIndex = 12;
            this.buttonReadData.Text = "Read data";
            this.buttonReadData.UseVisualStyleBackColor = true;
            this.buttonReadData.Click += new System.EventHandler(this.buttonReadData_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(13, 427);
            this.progressBar.MarqueeAnimationSpeed = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(416, 22);
            this.progressBar.TabIndex = 9;
            // 
            // labelTriggerAltitude
            // 
            this.labelTriggerAltitude.Location = new System.Drawing.Point(238, 22);
            this.labelTriggerAltitude.Name = "labelTriggerAltitude";
            this.labelTriggerAltitude.Size = new System.Drawing.Size(102, 17);
            this.labelTriggerAltitude.TabIndex = 14;
            this.labelTriggerAltitude.Text = "Trigger altitude [m]";
            // 
            // textBoxMemoryUsage
            // 
            this.textBoxMemoryUsage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMemoryUsage.Location = new System.Drawing.Point(115, 39);
            this.textBoxMemoryUsage.Name = "textBoxMemoryUsage";
            this.textBoxMemoryUsage.ReadOnly = true;
            this.textBoxMemoryUsage.Size = new System.Drawing.Size(50, 20);
            this.textBoxMemoryUsage.TabIndex = 2;
            // 
            // labelMemoryUsage
            // 
            this.labelMemoryUsage.Location = new System.Drawing.Point(6, 39);
            this.labelMemoryUsage.Name = "labelMemoryUsage";
            this.labelMemoryUsage.Size = new System.Drawing.Size(102, 17);
            this.labelMemoryUsage.TabIndex = 16;
            this.labelMemoryUsage.Text = "Memory usage [%]";
            // 
            // buttonEraseMemory
            // 
            this.buttonEraseMemory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonEraseMemory.Location = new System.Drawing.Point(330, 399);
            this.buttonEraseMemory.Name = "buttonEraseMemory";
            this.buttonEraseMemory.Size = new System.Drawing.Size(99, 22);
            this.buttonEraseMemory.TabIndex = 13;
            this.buttonEraseMemory.Text = "Erase memory";
            this.buttonEraseMemory.UseVisualStyleBackColor = true;
            this.buttonEraseMemory.Click += new System.EventHandler(this.buttonEraseMemory_Click);
            // 
            // labelSwitchTime
            // 
            this.labelSwitchTime.Location = new System.Drawing.Point(238, 70);
            this.labelSwitchTime.Name = "labelSwitchTime";
            this.labelSwitchTime.Size = new System.Drawing.Size(102, 17);
            this.labelSwitchTime.TabIndex = 21;
            this.labelSwitchTime.Text = "Switch time";
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.labelFirmwareVersion);
            this.groupBoxGeneral.Controls.Add(this.labelSerialNumber);
            this.groupBoxGeneral.Controls.Add(this.labelMemoryUsage);
            this.groupBoxGeneral.Controls.Add(this.textBoxMemoryUsage);
            this.groupBoxGeneral.Location = new System.Drawing.Point(13, 10);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(416, 64);
            this.groupBoxGeneral.TabIndex = 23;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "General device information";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 15);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(189, 17);
            this.labelSerialNumber.TabIndex = 19;
            this.labelSerialNumber.Text = "Serial number :";
            // 
            // groupBoxCompetitionSettings
            // 
            this.groupBoxCompetitionSettings.Controls.Add(this.checkBoxAllowCompetitionRestart);
            this.groupBoxCompetitionSettings.Controls.Add(this.numericUpDownSwitchTime);
            this.groupBoxCompetitionSettings.Controls.Add(this.numericUpDownSwitchAltitude);
            this.groupBoxCompetitionSettings.Controls.Add(this.checkBoxAllowEmergencyMotorON);
            this.groupBoxCompetitionSettings.Controls.Add(this.checkBoxF5JStartAltitudeRecord);
            this.groupBoxCompetitionSettings.Controls.Add(this.textBoxStartAltitude);
            this.groupBoxCompetitionSettings.Controls.Add(this.labelLastStartAltitude);
            this.groupBoxCompetitionSettings.Controls.Add(this.checkBoxTimeSwitch);
            this.groupBoxCompetitionSettings.Controls.Add(this.checkBoxAltitudeSwitch);
            this.groupBoxCompetitionSettings.Controls.Add(this.labelSwitchAltitude);
            this.groupBoxCompetitionSettings.Controls.Add(this.labelSwitchTime);
            this.groupBoxCompetitionSettings.Location = new System.Drawing.Point(13, 81);
            this.groupBoxCompetitionSettings.Name = "groupBoxCompetitionSettings";
            this.groupBoxCompetitionSettings.Size = new System.Drawing.Size(416, 136);
            this.groupBoxCompetitionSettings.TabIndex = 24;
            this.groupBoxCompetitionSettings.TabStop = false;
            this.groupBoxCompetitionSettings.Text = "Competition settings && preferencies";
            // 
            // checkBoxAllowCompetitionRestart
            // 
            this.checkBoxAllowCompetitionRestart.AutoSize = true;
            this.checkBoxAllowCompetitionRestart.Location = new System.Drawing.Point(6, 110);
            this.checkBoxAllowCompetitionRestart.Name = "checkBoxAllowCompetitionRestart";
            this.checkBoxAllowCompetitionRestart.Size = new System.Drawing.Size(140, 17);
            this.checkBoxAllowCompetitionRestart.TabIndex = 31;
            this.checkBoxAllowCompetitionRestart.Text = "Allow competition restart";
            this.checkBoxAllowCompetitionRestart.UseVisualStyleBackColor = true;
            this.checkBoxAllowCompetitionRestart.CheckedChanged += new System.EventHandler(this.checkBoxAllowCompetitionRestart_CheckedChanged);
            // 
            // numericUpDownSwitchTime
            // 
            this.numericUpDownSwitchTime.Location = new System.Drawing.Point(330, 68);
            this.numericUpDownSwitchTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownSwitchTime.Name = "numericUpDownSwitchTime";
            this.numericUpDownSwitchTime.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownSwitchTime.TabIndex = 30;
            this.numericUpDownSwitchTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownSwitchAltitude
            // 
            this.numericUpDownSwitchAltitude.Location = new System.Drawing.Point(330, 16);
            this.numericUpDownSwitchAltitude.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownSwitchAltitude.Name = "numericUpDownSwitchAltitude";
            this.numericUpDownSwitchAltitude.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownSwitchAltitude.TabIndex = 26;
            this.numericUpDownSwitchAltitude.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxAllowEmergencyMotorON
            // 
            this.checkBoxAllowEmergencyMotorON.AutoSize = true;
            this.checkBoxAllowEmergencyMotorON.Location = new System.Drawing.Point(6, 87);
            this.checkBoxAllowEmergencyMotorON.Name = "checkBoxAllowEmergencyMotorON";
            this.checkBoxAllowEmergencyMotorON.Size = new System.Drawing.Size(150, 17);
            this.checkBoxAllowEmergencyMotorON.TabIndex = 29;
            this.checkBoxAllowEmergencyMotorON.Text = "Allow motor emergency on";
            this.checkBoxAllowEmergencyMotorON.UseVisualStyleBackColor = true;
            // 
            // checkBoxF5JStartAltitudeRecord
            // 
            this.checkBoxF5JStartAltitudeRecord.AutoSize = true;
            this.checkBoxF5JStartAltitudeRecord.Location = new System.Drawing.Point(6, 41);
            this.checkBoxF5JStartAltitudeRecord.Name = "checkBoxF5JStartAltitudeRecord";
            this.checkBoxF5JStartAltitudeRecord.Size = new System.Drawing.Size(135, 17);
            this.checkBoxF5JStartAltitudeRecord.TabIndex = 5;
            this.checkBoxF5JStartAltitudeRecord.Text = "F5J max altitude record";
            this.checkBoxF5JStartAltitudeRecord.UseVisualStyleBackColor = true;
            this.checkBoxF5JStartAltitudeRecord.CheckedChanged += new System.EventHandler(this.checkBoxStartAltitudeRecord_CheckedChanged);
            // 
            // textBoxStartAltitude
            // 
            this.textBoxStartAltitude.Location = new System.Drawing.Point(330, 42);
            this.textBoxStartAltitude.Name = "textBoxStartAltitude";
            this.textBoxStartAltitude.ReadOnly = true;
            this.textBoxStartAltitude.Size = new System.Drawing.Size(68, 20);
            this.textBoxStartAltitude.TabIndex = 28;
            this.textBoxStartAltitude.Text = "167";
            // 
            // labelLastStartAltitude
            // 
            this.labelLastStartAltitude.Location = new System.Drawing.Point(238, 45);
            this.labelLastStartAltitude.Name = "labelLastStartAltitude";
            this.labelLastStartAltitude.Size = new System.Drawing.Size(102, 17);
            this.labelLastStartAltitude.TabIndex = 27;
            this.labelLastStartAltitude.Text = "Start altitude";
            // 
            // checkBoxTimeSwitch
            // 
            this.checkBoxTimeSwitch.AutoSize = true;
            this.checkBoxTimeSwitch.Location = new System.Drawing.Point(6, 64);
            this.checkBoxTimeSwitch.Name = "checkBoxTimeSwitch";
            this.checkBoxTimeSwitch.Size = new System.Drawing.Size(82, 17);
            this.checkBoxTimeSwitch.TabIndex = 6;
            this.checkBoxTimeSwitch.Text = "Time switch";
            this.checkBoxTimeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxTimeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxTimeSwitch_CheckedChanged);
            // 
            // checkBoxAltitudeSwitch
            // 
            this.checkBoxAltitudeSwitch.AutoSize = true;
            this.checkBoxAltitudeSwitch.Location = new System.Drawing.Point(6, 18);
            this.checkBoxAltitudeSwitch.Name = "checkBoxAltitudeSwitch";
            this.checkBoxAltitudeSwitch.Size = new System.Drawing.Size(94, 17);
            this.checkBoxAltitudeSwitch.TabIndex = 3;
            this.checkBoxAltitudeSwitch.Text = "Altitude switch";
            this.checkBoxAltitudeSwitch.UseVisualStyleBackColor = true;
            this.checkBoxAltitudeSwitch.CheckedChanged += new System.EventHandler(this.checkBoxAltitudeSwitch_CheckedChanged);
            // 
            // labelSwitchAltitude
            // 
            this.labelSwitchAltitude.Location = new System.Drawing.Point(238, 19);
            this.labelSwitchAltitude.Name = "labelSwitchAltitude";
            this.labelSwitchAltitude.Size = new System.Drawing.Size(102, 17);
            this.labelSwitchAltitude.TabIndex = 10;
            this.labelSwitchAltitude.Text = "Switch altitude";
            // 
            // groupBoxLoggingSettings
            // 
            this.groupBoxLoggingSettings.Controls.Add(this.labelParametersForLogging);
            this.groupBoxLoggingSettings.Controls.Add(this.checkBoxLogThrottlePWM);
            this.groupBoxLoggingSettings.Controls.Add(this.checkBoxLogBoardVoltage);
            this.groupBoxLoggingSettings.Controls.Add(this.numericUpDownSampleTime);
            this.groupBoxLoggingSettings.Controls.Add(this.checkBoxLogTemperature);
            this.groupBoxLoggingSettings.Controls.Add(this.labelTriggerType);
            this.groupBoxLoggingSettings.Controls.Add(this.numericUpDownTriggerAltitude);
            this.groupBoxLoggingSettings.Controls.Add(this.labelSampleTime);
            this.groupBoxLoggingSettings.Controls.Add(this.comboBoxTriggerType);
            this.groupBoxLoggingSettings.Controls.Add(this.labelTriggerAltitude);
            this.groupBoxLoggingSettings.Location = new System.Drawing.Point(13, 224);
            this.groupBoxLoggingSettings.Name = "groupBoxLoggingSettings";
            this.groupBoxLoggingSettings.Size = new System.Drawing.Size(416, 118);
            this.groupBoxLoggingSettings.TabIndex = 25;
            this.groupBoxLoggingSettings.TabStop = false;
            this.groupBoxLoggingSettings.Text = "Logging settings";
            // 
            // labelParametersForLogging
            // 
            this.labelParametersForLogging.Location = new System.Drawing.Point(6, 71);
            this.labelParametersForLogging.Name = "labelParametersForLogging";
            this.labelParametersForLogging.Size = new System.Drawing.Size(403, 17);
            this.labelParametersForLogging.TabIndex = 32;
            this.labelParametersForLogging.Text = "Parameters for logging";
            // 
            // checkBoxLogThrottlePWM
            // 
            this.checkBoxLogThrottlePWM.AutoSize = true;
            this.checkBoxLogThrottlePWM.Location = new System.Drawing.Point(300, 91);
            this.checkBoxLogThrottlePWM.Name = "checkBoxLogThrottlePWM";
            this.checkBoxLogThrottlePWM.Size = new System.Drawing.Size(92, 17);
            this.checkBoxLogThrottlePWM.TabIndex = 31;
            this.checkBoxLogThrottlePWM.Text = "Throttle PWM";
            this.checkBoxLogThrottlePWM.UseVisualStyleBackColor = true;
            this.checkBoxLogThrottlePWM.CheckedChanged += new System.EventHandler(this.checkBoxLogThrottlePWM_CheckedChanged);
            // 
            // checkBoxLogBoardVoltage
            // 
            this.checkBoxLogBoardVoltage.AutoSize = true;
            this.checkBoxLogBoardVoltage.Location = new System.Drawing.Point(154, 91);
            this.checkBoxLogBoardVoltage.Name = "checkBoxLogBoardVoltage";
            this.checkBoxLogBoardVoltage.Size = new System.Drawing.Size(108, 17);
            this.checkBoxLogBoardVoltage.TabIndex = 30;
            this.checkBoxLogBoardVoltage.Text = "On board voltage";
            this.checkBoxLogBoardVoltage.UseVisualStyleBackColor = true;
            this.checkBoxLogBoardVoltage.CheckedChanged += new System.EventHandler(this.checkBoxLogBoardVoltage_CheckedChanged);
            // 
            // numericUpDownSampleTime
            // 
            this.numericUpDownSampleTime.DecimalPlaces = 1;
            this.numericUpDownSampleTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownSampleTime.Location = new System.Drawing.Point(110, 46);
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
            this.numericUpDownSampleTime.TabIndex = 21;
            this.numericUpDownSampleTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxLogTemperature
            // 
            this.checkBoxLogTemperature.AutoSize = true;
            this.checkBoxLogTemperature.Location = new System.Drawing.Point(9, 91);
            this.checkBoxLogTemperature.Name = "checkBoxLogTemperature";
            this.checkBoxLogTemperature.Size = new System.Drawing.Size(86, 17);
            this.checkBoxLogTemperature.TabIndex = 29;
            this.checkBoxLogTemperature.Text = "Temperature";
            this.checkBoxLogTemperature.UseVisualStyleBackColor = true;
            this.checkBoxLogTemperature.CheckedChanged += new System.EventHandler(this.checkBoxLogTemperature_CheckedChanged);
            // 
            // labelTriggerType
            // 
            this.labelTriggerType.Location = new System.Drawing.Point(6, 22);
            this.labelTriggerType.Name = "labelTriggerType";
            this.labelTriggerType.Size = new System.Drawing.Size(80, 17);
            this.labelTriggerType.TabIndex = 28;
            this.labelTriggerType.Text = "Trigger type";
            // 
            // numericUpDownTriggerAltitude
            // 
            this.numericUpDownTriggerAltitude.Location = new System.Drawing.Point(347, 21);
            this.numericUpDownTriggerAltitude.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownTriggerAltitude.Name = "numericUpDownTriggerAltitude";
            this.numericUpDownTriggerAltitude.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownTriggerAltitude.TabIndex = 27;
            this.numericUpDownTriggerAltitude.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelSampleTime
            // 
            this.labelSampleTime.Location = new System.Drawing.Point(6, 47);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.Size = new System.Drawing.Size(102, 17);
            this.labelSampleTime.TabIndex = 3;
            this.labelSampleTime.Text = "Sample time [s]";
            // 
            // comboBoxTriggerType
            // 
            this.comboBoxTriggerType.FormattingEnabled = true;
            this.comboBoxTriggerType.Location = new System.Drawing.Point(110, 19);
            this.comboBoxTriggerType.Name = "comboBoxTriggerType";
            this.comboBoxTriggerType.Size = new System.Drawing.Size(122, 21);
            this.comboBoxTriggerType.TabIndex = 8;
            this.comboBoxTriggerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerType_SelectedIndexChanged);
            // 
            // timerMDR
            // 
            this.timerMDR.Interval = 50;
            this.timerMDR.Tick += new System.EventHandler(this.timerMDR_Tick);
            // 
            // groupBoxTelemetryOutput
            // 
            this.groupBoxTelemetryOutput.Controls.Add(this.comboBoxTelemetryCompatibility);
            this.groupBoxTelemetryOutput.Controls.Add(this.checkBoxTelemetryEnable);
            this.groupBoxTelemetryOutput.Controls.Add(this.labelTelemetrySystem);
            this.groupBoxTelemetryOutput.Enabled = false;
            this.groupBoxTelemetryOutput.Location = new System.Drawing.Point(13, 348);
            this.groupBoxTelemetryOutput.Name = "groupBoxTelemetryOutput";
            this.groupBoxTelemetryOutput.Size = new System.Drawing.Size(416, 44);
            this.groupBoxTelemetryOutput.TabIndex = 24;
            this.groupBoxTelemetryOutput.TabStop = false;
            this.groupBoxTelemetryOutput.Text = "Telemetry output";
            // 
            // comboBoxTelemetryCompatibility
            // 
            this.comboBoxTelemetryCompatibility.DisplayMember = "0";
            this.comboBoxTelemetryCompatibility.FormattingEnabled = true;
            this.comboBoxTelemetryCompatibility.Items.AddRange(new object[] {
            "JETI model Duplex EX",
            "Multiplex MSB"});
            this.comboBoxTelemetryCompatibility.Location = new System.Drawing.Point(262, 17);
            this.comboBoxTelemetryCompatibility.Name = "comboBoxTelemetryCompatibility";
            this.comboBoxTelemetryCompatibility.Size = new System.Drawing.Size(135, 21);
            this.comboBoxTelemetryCompatibility.TabIndex = 31;
            this.comboBoxTelemetryCompatibility.ValueMember = "0";
            // 
            // checkBoxTelemetryEnable
            // 
            this.checkBoxTelemetryEnable.AutoSize = true;
            this.checkBoxTelemetryEnable.Location = new System.Drawing.Point(9, 18);
            this.checkBoxTelemetryEnable.Name = "checkBoxTelemetryEnable";
            this.checkBoxTelemetryEnable.Size = new System.Drawing.Size(59, 17);
            this.checkBoxTelemetryEnable.TabIndex = 30;
            this.checkBoxTelemetryEnable.Text = "Enable";
            this.checkBoxTelemetryEnable.UseVisualStyleBackColor = true;
            // 
            // labelTelemetrySystem
            // 
            this.labelTelemetrySystem.Location = new System.Drawing.Point(125, 19);
            this.labelTelemetrySystem.Name = "labelTelemetrySystem";
            this.labelTelemetrySystem.Size = new System.Drawing.Size(131, 17);
            this.labelTelemetrySystem.TabIndex = 20;
            this.labelTelemetrySystem.Text = "Telemetry System";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // DeviceAltFormADB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(443, 460);
            this.Controls.Add(this.groupBoxTelemetryOutput);
            this.Controls.Add(this.groupBoxLoggingSettings);
            this.Controls.Add(this.groupBoxCompetitionSettings);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonReadData);
            this.Controls.Add(this.buttonEraseMemory);
            this.Controls.Add(this.buttonWriteSettings);
            this.Controls.Add(this.buttonReadSettings);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(459, 505);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(445, 332);
            this.Name = "DeviceAltFormADB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Altis";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceAltForm_FormClosed);
            this.Shown += new System.EventHandler(this.DeviceAltForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DeviceAltFormADB_KeyDown);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxCompetitionSettings.ResumeLayout(false);
            this.groupBoxCompetitionSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchAltitude)).EndInit();
            this.groupBoxLoggingSettings.ResumeLayout(false);
            this.groupBoxLoggingSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriggerAltitude)).EndInit();
            this.groupBoxTelemetryOutput.ResumeLayout(false);
            this.groupBoxTelemetryOutput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonReadSettings;
        private System.Windows.Forms.Button buttonWriteSettings;
        private System.Windows.Forms.Button buttonReadData;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelTriggerAltitude;
        private System.Windows.Forms.TextBox textBoxMemoryUsage;
        private System.Windows.Forms.Label labelMemoryUsage;
        private System.Windows.Forms.Button buttonEraseMemory;
        private System.Windows.Forms.Label labelSwitchTime;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.GroupBox groupBoxCompetitionSettings;
        private System.Windows.Forms.CheckBox checkBoxTimeSwitch;
        private System.Windows.Forms.CheckBox checkBoxAltitudeSwitch;
        private System.Windows.Forms.GroupBox groupBoxLoggingSettings;
        private System.Windows.Forms.CheckBox checkBoxF5JStartAltitudeRecord;
        private System.Windows.Forms.Label labelSwitchAltitude;
        private System.Windows.Forms.ComboBox comboBoxTriggerType;
        private System.Windows.Forms.TextBox textBoxStartAltitude;
        private System.Windows.Forms.Label labelLastStartAltitude;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelFirmwareVersion;
        private System.Windows.Forms.CheckBox checkBoxAllowEmergencyMotorON;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchAltitude;
        private System.Windows.Forms.NumericUpDown numericUpDownTriggerAltitude;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchTime;
        private System.Windows.Forms.Timer timerMDR;
        private System.Windows.Forms.Label labelTriggerType;
        private System.Windows.Forms.Label labelParametersForLogging;
        private System.Windows.Forms.CheckBox checkBoxLogThrottlePWM;
        private System.Windows.Forms.CheckBox checkBoxLogBoardVoltage;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
        private System.Windows.Forms.CheckBox checkBoxLogTemperature;
        private System.Windows.Forms.Label labelSampleTime;
        private System.Windows.Forms.GroupBox groupBoxTelemetryOutput;
        private System.Windows.Forms.ComboBox comboBoxTelemetryCompatibility;
        private System.Windows.Forms.CheckBox checkBoxTelemetryEnable;
        private System.Windows.Forms.Label labelTelemetrySystem;
        private System.Windows.Forms.CheckBox checkBoxAllowCompetitionRestart;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    }
}
