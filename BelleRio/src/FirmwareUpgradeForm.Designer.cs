namespace BelleRio
{
    partial class FirmwareUpgradeForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpgradeForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonUpgrade = new System.Windows.Forms.Button();
            this.labelUpdateProgress = new System.Windows.Forms.Label();
            this.groupBoxFirmwareSource = new System.Windows.Forms.GroupBox();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonList = new System.Windows.Forms.RadioButton();
            this.textBoxFirmwarePath = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.comboBoxFirmwares = new System.Windows.Forms.ComboBox();
            this.groupBoxFwFromWEB = new System.Windows.Forms.GroupBox();
            this.groupBoxFwFromFile = new System.Windows.Forms.GroupBox();
            this.buttonSelectFwFile = new System.Windows.Forms.Button();
            this.groupBoxFirmwareSource.SuspendLayout();
            this.groupBoxFwFromWEB.SuspendLayout();
            this.groupBoxFwFromFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 276);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(359, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.Location = new System.Drawing.Point(12, 234);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.Size = new System.Drawing.Size(359, 23);
            this.buttonUpgrade.TabIndex = 3;
            this.buttonUpgrade.Text = "Upgrade";
            this.buttonUpgrade.UseVisualStyleBackColor = true;
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // labelUpdateProgress
            // 
            this.labelUpdateProgress.AutoSize = true;
            this.labelUpdateProgress.Location = new System.Drawing.Point(12, 260);
            this.labelUpdateProgress.Name = "labelUpdateProgress";
            this.labelUpdateProgress.Size = new System.Drawing.Size(91, 13);
            this.labelUpdateProgress.TabIndex = 4;
            this.labelUpdateProgress.Text = "Upgrade progress";
            // 
            // groupBoxFirmwareSource
            // 
            this.groupBoxFirmwareSource.Controls.Add(this.radioButtonFile);
            this.groupBoxFirmwareSource.Controls.Add(this.radioButtonList);
            this.groupBoxFirmwareSource.Location = new System.Drawing.Point(12, 12);
            this.groupBoxFirmwareSource.Name = "groupBoxFirmwareSource";
            this.groupBoxFirmwareSource.Size = new System.Drawing.Size(359, 48);
            this.groupBoxFirmwareSource.TabIndex = 6;
            this.groupBoxFirmwareSource.TabStop = false;
            this.groupBoxFirmwareSource.Text = "Firmware source";
            // 
            // radioButtonFile
            // 
            this.radioButtonFile.AutoSize = true;
            this.radioButtonFile.Location = new System.Drawing.Point(183, 19);
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.Size = new System.Drawing.Size(67, 17);
            this.radioButtonFile.TabIndex = 1;
            this.radioButtonFile.TabStop = true;
            this.radioButtonFile.Text = "From File";
            this.radioButtonFile.UseVisualStyleBackColor = true;
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonFile_CheckedChanged);
            // 
            // radioButtonList
            // 
            this.radioButtonList.AutoSize = true;
            this.radioButtonList.Location = new System.Drawing.Point(18, 19);
            this.radioButtonList.Name = "radioButtonList";
            this.radioButtonList.Size = new System.Drawing.Size(76, 17);
            this.radioButtonList.TabIndex = 0;
            this.radioButtonList.TabStop = true;
            this.radioButtonList.Text = "From WEB";
            this.radioButtonList.UseVisualStyleBackColor = true;
            this.radioButtonList.CheckedChanged += new System.EventHandler(this.radioButtonList_CheckedChanged);
            // 
            // textBoxFirmwarePath
            // 
            this.textBoxFirmwarePath.Location = new System.Drawing.Point(9, 19);
            this.textBoxFirmwarePath.Name = "textBoxFirmwarePath";
            this.textBoxFirmwarePath.Size = new System.Drawing.Size(344, 20);
            this.textBoxFirmwarePath.TabIndex = 7;
            this.textBoxFirmwarePath.Click += new System.EventHandler(this.textBoxFirmwarePath_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // comboBoxFirmwares
            // 
            this.comboBoxFirmwares.AllowDrop = true;
            this.comboBoxFirmwares.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFirmwares.FormattingEnabled = true;
            this.comboBoxFirmwares.Location = new System.Drawing.Point(9, 19);
            this.comboBoxFirmwares.Name = "comboBoxFirmwares";
            this.comboBoxFirmwares.Size = new System.Drawing.Size(344, 21);
            this.comboBoxFirmwares.TabIndex = 8;
            this.comboBoxFirmwares.SelectedIndexChanged += new System.EventHandler(this.comboBoxFirmwares_SelectedIndexChanged);
            // 
            // groupBoxFwFromWEB
            // 
            this.groupBoxFwFromWEB.Controls.Add(this.comboBoxFirmwares);
            this.groupBoxFwFromWEB.Location = new System.Drawing.Point(12, 66);
            this.groupBoxFwFromWEB.Name = "groupBoxFwFromWEB";
            this.groupBoxFwFromWEB.Size = new System.Drawing.Size(359, 67);
            this.groupBoxFwFromWEB.TabIndex = 9;
            this.groupBoxFwFromWEB.TabStop = false;
            this.groupBoxFwFromWEB.Text = "From WEB";
            // 
            // groupBoxFwFromFile
            // 
            this.groupBoxFwFromFile.Controls.Add(this.buttonSelectFwFile);
            this.groupBoxFwFromFile.Controls.Add(this.textBoxFirmwarePath);
            this.groupBoxFwFromFile.Location = new System.Drawing.Point(12, 139);
            this.groupBoxFwFromFile.Name = "groupBoxFwFromFile";
            this.groupBoxFwFromFile.Size = new System.Drawing.Size(359, 78);
            this.groupBoxFwFromFile.TabIndex = 10;
            this.groupBoxFwFromFile.TabStop = false;
            this.groupBoxFwFromFile.Text = "From File";
            // 
            // buttonSelectFwFile
            // 
            this.buttonSelectFwFile.Location = new System.Drawing.Point(177, 45);
            this.buttonSelectFwFile.Name = "buttonSelectFwFile";
            this.buttonSelectFwFile.Size = new System.Drawing.Size(176, 23);
            this.buttonSelectFwFile.TabIndex = 8;
            this.buttonSelectFwFile.Text = "Select FW File";
            this.buttonSelectFwFile.UseVisualStyleBackColor = true;
            this.buttonSelectFwFile.Click += new System.EventHandler(this.buttonSelectFwFile_Click);
            // 
            // FirmwareUpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 311);
            this.Controls.Add(this.groupBoxFwFromFile);
            this.Controls.Add(this.groupBoxFwFromWEB);
            this.Controls.Add(this.groupBoxFirmwareSource);
            this.Controls.Add(this.labelUpdateProgress);
            this.Controls.Add(this.buttonUpgrade);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FirmwareUpgradeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Firmware upgrade";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.FirmwareUpdateForm_Load);
            this.groupBoxFirmwareSource.ResumeLayout(false);
            this.groupBoxFirmwareSource.PerformLayout();
            this.groupBoxFwFromWEB.ResumeLayout(false);
            this.groupBoxFwFromFile.ResumeLayout(false);
            this.groupBoxFwFromFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonUpgrade;
        private System.Windows.Forms.Label labelUpdateProgress;
        private System.Windows.Forms.GroupBox groupBoxFirmwareSource;
        private System.Windows.Forms.RadioButton radioButtonFile;
        private System.Windows.Forms.RadioButton radioButtonList;
        private System.Windows.Forms.TextBox textBoxFirmwarePath;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox comboBoxFirmwares;
        private System.Windows.Forms.GroupBox groupBoxFwFromWEB;
        private System.Windows.Forms.GroupBox groupBoxFwFromFile;
        private System.Windows.Forms.Button buttonSelectFwFile;
    }
}
