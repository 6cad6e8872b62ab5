namespace BelleRio.Wizzard
{
    partial class WizzardGpsForm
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
            this.groupBoxGeneralDeviceInfo = new System.Windows.Forms.GroupBox();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelFWVersion = new System.Windows.Forms.Label();
            this.buttonUpgradeFirmware = new System.Windows.Forms.Button();
            this.buttonDownloadData = new System.Windows.Forms.Button();
            this.buttonEraseData = new System.Windows.Forms.Button();
            this.labelDownloadProgerss = new System.Windows.Forms.Label();
            this.progressBarDownloadPart = new System.Windows.Forms.ProgressBar();
            this.progressBarDownloadGlobal = new System.Windows.Forms.ProgressBar();
            this.labelStatusBar = new System.Windows.Forms.Label();
            this.groupBoxDeviceSettings = new System.Windows.Forms.GroupBox();
            this.labelSampleTime = new System.Windows.Forms.Label();
            this.labelSampleTimeValue = new System.Windows.Forms.Label();
            this.labelComUsage = new System.Windows.Forms.Label();
            this.labelComValue = new System.Windows.Forms.Label();
            this.labelLogData = new System.Windows.Forms.Label();
            this.checkBoxLogThrottleIn = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneralDeviceInfo.SuspendLayout();
            this.groupBoxDeviceSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGeneralDeviceInfo
            // 
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelSerialNumber);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelFWVersion);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonUpgradeFirmware);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonDownloadData);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.buttonEraseData);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelDownloadProgerss);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.progressBarDownloadPart);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.progressBarDownloadGlobal);
            this.groupBoxGeneralDeviceInfo.Controls.Add(this.labelStatusBar);
            this.groupBoxGeneralDeviceInfo.Location = new System.Drawing.Point(4, 5);
            this.groupBoxGeneralDeviceInfo.Name = "groupBoxGeneralDeviceInfo";
            this.groupBoxGeneralDeviceInfo.Size = new System.Drawing.Size(473, 134);
            this.groupBoxGeneralDeviceInfo.TabIndex = 0;
            this.groupBoxGeneralDeviceInfo.TabStop = false;
            this.groupBoxGeneralDeviceInfo.Text = "General Device Information";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(6, 21);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(79, 13);
            this.labelSerialNumber.TabIndex = 0;
            this.labelSerialNumber.Text = "Serial Number :";
            // 
            // labelFWVersion
            // 
            this.labelFWVersion.AutoSize = true;
            this.labelFWVersion.Location = new System.Drawing.Point(230, 21);
            this.labelFWVersion.Name = "labelFWVersion";
            this.labelFWVersion.Size = new System.Drawing.Size(68, 13);
            this.labelFWVersion.TabIndex = 1;
            this.labelFWVersion.Text = "FW Version :";
            // 
            // buttonUpgradeFirmware
            // 
            this.buttonUpgradeFirmware.Location = new System.Drawing.Point(370, 16);
            this.buttonUpgradeFirmware.Name = "buttonUpgradeFirmware";
            this.buttonUpgradeFirmware.Size = new System.Drawing.Size(97, 23);
            this.buttonUpgradeFirmware.TabIndex = 2;
            this.buttonUpgradeFirmware.Text = "Upgrade Firmware";
            this.buttonUpgradeFirmware.UseVisualStyleBackColor = true;
            this.buttonUpgradeFirmware.Click += new System.EventHandler(this.buttonUpadateFirmware_Click);
            // 
            // buttonDownloadData
            // 
            this.buttonDownloadData.Location = new System.Drawing.Point(267, 51);
            this.buttonDownloadData.Name = "buttonDownloadData";
            this.buttonDownloadData.Size = new System.Drawing.Size(97, 23);
            this.buttonDownloadData.TabIndex = 3;
            this.buttonDownloadData.Text = "Download Data";
            this.buttonDownloadData.UseVisualStyleBackColor = true;
            this.buttonDownloadData.Click += new System.EventHandler(this.buttonDownloadData_Click);
            // 
            // buttonEraseData
            // 
            this.buttonEraseData.Location = new System.Drawing.Point(370, 51);
            this.buttonEraseData.Name = "buttonEraseData";
            this.buttonEraseData.Size = new System.Drawing.Size(97, 23);
            this.buttonEraseData.TabIndex = 4;
            this.buttonEraseData.Text = "Erase Data";
            this.buttonEraseData.UseVisualStyleBackColor = true;
            this.buttonEraseData.Click += new System.EventHandler(this.buttonEraseData_Click);
            // 
            // labelDownloadProgerss
            // 
            this.labelDownloadProgerss.AutoSize = true;
            this.labelDownloadProgerss.Location = new System.Drawing.Point(6, 87);
            this.labelDownloadProgerss.Name = "labelDownloadProgerss";
            this.labelDownloadProgerss.Size = new System.Drawing.Size(98, 13);
            this.labelDownloadProgerss.TabIndex = 5;
            this.labelDownloadProgerss.Text = "Download progress";
            // 
            // progressBarDownloadPart
            // 
            this.progressBarDownloadPart.Location = new System.Drawing.Point(121, 84);
            this.progressBarDownloadPart.Name = "progressBarDownloadPart";
            this.progressBarDownloadPart.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadPart.TabIndex = 6;
            // 
            // progressBarDownloadGlobal
            // 
            this.progressBarDownloadGlobal.Location = new System.Drawing.Point(121, 96);
            this.progressBarDownloadGlobal.Name = "progressBarDownloadGlobal";
            this.progressBarDownloadGlobal.Size = new System.Drawing.Size(346, 10);
            this.progressBarDownloadGlobal.TabIndex = 7;
            // 
            // labelStatusBar
            // 
            this.labelStatusBar.AutoSize = true;
            this.labelStatusBar.Location = new System.Drawing.Point(8, 114);
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.Size = new System.Drawing.Size(0, 13);
            this.labelStatusBar.TabIndex = 8;
            // 
            // groupBoxDeviceSettings
            // 
            this.groupBoxDeviceSettings.Controls.Add(this.labelSampleTime);
            this.groupBoxDeviceSettings.Controls.Add(this.labelSampleTimeValue);
            this.groupBoxDeviceSettings.Controls.Add(this.labelComUsage);
            this.groupBoxDeviceSettings.Controls.Add(this.labelComValue);
            this.groupBoxDeviceSettings.Controls.Add(this.labelLogData);
            this.groupBoxDeviceSettings.Controls.Add(this.checkBoxLogThrottleIn);
            this.groupBoxDeviceSettings.Location = new System.Drawing.Point(4, 145);
            this.groupBoxDeviceSettings.Name = "groupBoxDeviceSettings";
            this.groupBoxDeviceSettings.Size = new System.Drawing.Size(473, 90);
            this.groupBoxDeviceSettings.TabIndex = 1;
            this.groupBoxDeviceSettings.TabStop = false;
            this.groupBoxDeviceSettings.Text = "Device Settings";
            // 
            // labelSampleTime
            // 
            this.labelSampleTime.AutoSize = true;
            this.labelSampleTime.Location = new System.Drawing.Point(6, 21);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.Size = new System.Drawing.Size(78, 13);
            this.labelSampleTime.TabIndex = 0;
            this.labelSampleTime.Text = "Sample time [s]";
            // 
            // labelSampleTimeValue
            // 
            this.labelSampleTimeValue.AutoSize = true;
            this.labelSampleTimeValue.Location = new System.Drawing.Point(143, 21);
            this.labelSampleTimeValue.Name = "labelSampleTimeValue";
            this.labelSampleTimeValue.Size = new System.Drawing.Size(0, 13);
            this.labelSampleTimeValue.TabIndex = 1;
            // 
            // labelComUsage
            // 
            this.labelComUsage.AutoSize = true;
            this.labelComUsage.Location = new System.Drawing.Point(6, 43);
            this.labelComUsage.Name = "labelComUsage";
            this.labelComUsage.Size = new System.Drawing.Size(63, 13);
            this.labelComUsage.TabIndex = 2;
            this.labelComUsage.Text = "COM usage";
            // 
            // labelComValue
            // 
            this.labelComValue.AutoSize = true;
            this.labelComValue.Location = new System.Drawing.Point(143, 43);
            this.labelComValue.Name = "labelComValue";
            this.labelComValue.Size = new System.Drawing.Size(0, 13);
            this.labelComValue.TabIndex = 3;
            // 
            // labelLogData
            // 
            this.labelLogData.AutoSize = true;
            this.labelLogData.Location = new System.Drawing.Point(6, 65);
            this.labelLogData.Name = "labelLogData";
            this.labelLogData.Size = new System.Drawing.Size(118, 13);
            this.labelLogData.TabIndex = 4;
            this.labelLogData.Text = "Parametres For Logging";
            // 
            // checkBoxLogThrottleIn
            // 
            this.checkBoxLogThrottleIn.AutoSize = true;
            this.checkBoxLogThrottleIn.Enabled = false;
            this.checkBoxLogThrottleIn.Location = new System.Drawing.Point(146, 64);
            this.checkBoxLogThrottleIn.Name = "checkBoxLogThrottleIn";
            this.checkBoxLogThrottleIn.Size = new System.Drawing.Size(74, 17);
            this.checkBoxLogThrottleIn.TabIndex = 5;
            this.checkBoxLogThrottleIn.Text = "Throttle In";
            this.checkBoxLogThrottleIn.UseVisualStyleBackColor = true;
            // 
            // WizzardGpsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 241);
            this.Controls.Add(this.groupBoxDeviceSettings);
            this.Controls.Add(this.groupBoxGeneralDeviceInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizzardGpsForm";
            this.Text = "Device Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizzardForm_FormClosed);
            this.Shown += new System.EventHandler(this.WizzardForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizzardGpsForm_KeyDown);
            this.groupBoxGeneralDeviceInfo.ResumeLayout(false);
            this.groupBoxGeneralDeviceInfo.PerformLayout();
            this.groupBoxDeviceSettings.ResumeLayout(false);
            this.groupBoxDeviceSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxGeneralDeviceInfo;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelFWVersion;
        private System.Windows.Forms.Button buttonUpgradeFirmware;
        private System.Windows.Forms.Button buttonDownloadData;
        private System.Windows.Forms.Button buttonEraseData;
        private System.Windows.Forms.Label labelDownloadProgerss;
        private System.Windows.Forms.ProgressBar progressBarDownloadPart;
        private System.Windows.Forms.ProgressBar progressBarDownloadGlobal;
        private System.Windows.Forms.Label labelStatusBar;
        private System.Windows.Forms.GroupBox groupBoxDeviceSettings;
        private System.Windows.Forms.Label labelSampleTime;
        private System.Windows.Forms.Label labelSampleTimeValue;
        private System.Windows.Forms.Label labelComUsage;
        private System.Windows.Forms.Label labelComValue;
        private System.Windows.Forms.Label labelLogData;
        private System.Windows.Forms.CheckBox checkBoxLogThrottleIn;
    }
}
