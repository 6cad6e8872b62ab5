namespace BelleRio
{
    partial class FirmwareUpgradeWizard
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
            this.components = new System.ComponentModel.Container();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonList = new System.Windows.Forms.RadioButton();
            this.comboBoxFirmwares = new System.Windows.Forms.ComboBox();
            this.groupBoxFwFromWEB = new System.Windows.Forms.GroupBox();
            this.groupBoxFwFromFile = new System.Windows.Forms.GroupBox();
            this.buttonSelectFwFile = new System.Windows.Forms.Button();
            this.textBoxFirmwarePath = new System.Windows.Forms.TextBox();
            this.groupBoxProgressUpgrade = new System.Windows.Forms.GroupBox();
            this.pictureBoxHelper = new System.Windows.Forms.PictureBox();
            this.buttonUpgradeState = new System.Windows.Forms.Button();
            this.labelUpgradeInformation = new System.Windows.Forms.Label();
            this.labelUpgradeState = new System.Windows.Forms.Label();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.button_infoFW = new System.Windows.Forms.Button();
            this.groupBoxFwFromWEB.SuspendLayout();
            this.groupBoxFwFromFile.SuspendLayout();
            this.groupBoxProgressUpgrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelper)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonFile
            // 
            this.radioButtonFile.AutoSize = true;
            this.radioButtonFile.Location = new System.Drawing.Point(12, 88);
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
            this.radioButtonList.Location = new System.Drawing.Point(12, 32);
            this.radioButtonList.Name = "radioButtonList";
            this.radioButtonList.Size = new System.Drawing.Size(76, 17);
            this.radioButtonList.TabIndex = 0;
            this.radioButtonList.TabStop = true;
            this.radioButtonList.Text = "From WEB";
            this.radioButtonList.UseVisualStyleBackColor = true;
            this.radioButtonList.CheckedChanged += new System.EventHandler(this.radioButtonList_CheckedChanged);
            // 
            // comboBoxFirmwares
            // 
            this.comboBoxFirmwares.AllowDrop = true;
            this.comboBoxFirmwares.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFirmwares.FormattingEnabled = true;
            this.comboBoxFirmwares.Location = new System.Drawing.Point(6, 19);
            this.comboBoxFirmwares.Name = "comboBoxFirmwares";
            this.comboBoxFirmwares.Size = new System.Drawing.Size(291, 21);
            this.comboBoxFirmwares.TabIndex = 8;
            this.comboBoxFirmwares.SelectedIndexChanged += new System.EventHandler(this.comboBoxFirmwares_SelectedIndexChanged);
            // 
            // groupBoxFwFromWEB
            // 
            this.groupBoxFwFromWEB.Controls.Add(this.button_infoFW);
            this.groupBoxFwFromWEB.Controls.Add(this.comboBoxFirmwares);
            this.groupBoxFwFromWEB.Location = new System.Drawing.Point(101, 12);
            this.groupBoxFwFromWEB.Name = "groupBoxFwFromWEB";
            this.groupBoxFwFromWEB.Size = new System.Drawing.Size(337, 50);
            this.groupBoxFwFromWEB.TabIndex = 10;
            this.groupBoxFwFromWEB.TabStop = false;
            this.groupBoxFwFromWEB.Text = "From WEB";
            // 
            // groupBoxFwFromFile
            // 
            this.groupBoxFwFromFile.Controls.Add(this.buttonSelectFwFile);
            this.groupBoxFwFromFile.Controls.Add(this.textBoxFirmwarePath);
            this.groupBoxFwFromFile.Location = new System.Drawing.Point(101, 68);
            this.groupBoxFwFromFile.Name = "groupBoxFwFromFile";
            this.groupBoxFwFromFile.Size = new System.Drawing.Size(337, 50);
            this.groupBoxFwFromFile.TabIndex = 11;
            this.groupBoxFwFromFile.TabStop = false;
            this.groupBoxFwFromFile.Text = "From File";
            // 
            // buttonSelectFwFile
            // 
            this.buttonSelectFwFile.Location = new System.Drawing.Point(225, 17);
            this.buttonSelectFwFile.Name = "buttonSelectFwFile";
            this.buttonSelectFwFile.Size = new System.Drawing.Size(104, 23);
            this.buttonSelectFwFile.TabIndex = 8;
            this.buttonSelectFwFile.Text = "Select FW File";
            this.buttonSelectFwFile.UseVisualStyleBackColor = true;
            this.buttonSelectFwFile.Click += new System.EventHandler(this.buttonSelectFwFile_Click);
            // 
            // textBoxFirmwarePath
            // 
            this.textBoxFirmwarePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFirmwarePath.Location = new System.Drawing.Point(6, 19);
            this.textBoxFirmwarePath.Name = "textBoxFirmwarePath";
            this.textBoxFirmwarePath.Size = new System.Drawing.Size(215, 20);
            this.textBoxFirmwarePath.TabIndex = 7;
            this.textBoxFirmwarePath.Click += new System.EventHandler(this.textBoxFirmwarePath_Click);
            this.textBoxFirmwarePath.TextChanged += new System.EventHandler(this.textBoxFirmwarePath_TextChanged);
            // 
            // groupBoxProgressUpgrade
            // 
            this.groupBoxProgressUpgrade.Controls.Add(this.pictureBoxHelper);
            this.groupBoxProgressUpgrade.Controls.Add(this.buttonUpgradeState);
            this.groupBoxProgressUpgrade.Controls.Add(this.labelUpgradeInformation);
            this.groupBoxProgressUpgrade.Controls.Add(this.labelUpgradeState);
            this.groupBoxProgressUpgrade.Location = new System.Drawing.Point(12, 121);
            this.groupBoxProgressUpgrade.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxProgressUpgrade.Name = "groupBoxProgressUpgrade";
            this.groupBoxProgressUpgrade.Size = new System.Drawing.Size(426, 239);
            this.groupBoxProgressUpgrade.TabIndex = 11;
            this.groupBoxProgressUpgrade.TabStop = false;
            this.groupBoxProgressUpgrade.Text = "Progress Upgrade";
            // 
            // pictureBoxHelper
            // 
            this.pictureBoxHelper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxHelper.Location = new System.Drawing.Point(216, 44);
            this.pictureBoxHelper.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxHelper.Name = "pictureBoxHelper";
            this.pictureBoxHelper.Padding = new System.Windows.Forms.Padding(5);
            this.pictureBoxHelper.Size = new System.Drawing.Size(200, 140);
            this.pictureBoxHelper.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxHelper.TabIndex = 10;
            this.pictureBoxHelper.TabStop = false;
            // 
            // buttonUpgradeState
            // 
            this.buttonUpgradeState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonUpgradeState.Location = new System.Drawing.Point(7, 192);
            this.buttonUpgradeState.Margin = new System.Windows.Forms.Padding(4);
            this.buttonUpgradeState.Name = "buttonUpgradeState";
            this.buttonUpgradeState.Size = new System.Drawing.Size(412, 37);
            this.buttonUpgradeState.TabIndex = 9;
            this.buttonUpgradeState.Text = "Upgrade";
            this.buttonUpgradeState.UseVisualStyleBackColor = true;
            this.buttonUpgradeState.Click += new System.EventHandler(this.buttonState_Click);
            // 
            // labelUpgradeInformation
            // 
            this.labelUpgradeInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelUpgradeInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelUpgradeInformation.Location = new System.Drawing.Point(8, 44);
            this.labelUpgradeInformation.Margin = new System.Windows.Forms.Padding(4);
            this.labelUpgradeInformation.Name = "labelUpgradeInformation";
            this.labelUpgradeInformation.Size = new System.Drawing.Size(200, 140);
            this.labelUpgradeInformation.TabIndex = 1;
            this.labelUpgradeInformation.Text = "Information";
            // 
            // labelUpgradeState
            // 
            this.labelUpgradeState.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelUpgradeState.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelUpgradeState.Location = new System.Drawing.Point(7, 16);
            this.labelUpgradeState.Margin = new System.Windows.Forms.Padding(4);
            this.labelUpgradeState.Name = "labelUpgradeState";
            this.labelUpgradeState.Size = new System.Drawing.Size(404, 20);
            this.labelUpgradeState.TabIndex = 0;
            this.labelUpgradeState.Text = "State";
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 200;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // button_infoFW
            // 
            this.button_infoFW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_infoFW.Location = new System.Drawing.Point(303, 19);
            this.button_infoFW.Name = "button_infoFW";
            this.button_infoFW.Size = new System.Drawing.Size(26, 21);
            this.button_infoFW.TabIndex = 9;
            this.button_infoFW.Text = "i?";
            this.button_infoFW.UseVisualStyleBackColor = true;
            this.button_infoFW.Click += new System.EventHandler(this.button_infoFW_Click);
            // 
            // FirmwareUpgradeWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 372);
            this.Controls.Add(this.groupBoxProgressUpgrade);
            this.Controls.Add(this.radioButtonList);
            this.Controls.Add(this.radioButtonFile);
            this.Controls.Add(this.groupBoxFwFromFile);
            this.Controls.Add(this.groupBoxFwFromWEB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FirmwareUpgradeWizard";
            this.ShowIcon = false;
            this.Text = "Firmware upgrade";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpgradeWizard_FormClosing);
            this.Load += new System.EventHandler(this.FirmwareUpdateWizard_Load);
            this.groupBoxFwFromWEB.ResumeLayout(false);
            this.groupBoxFwFromFile.ResumeLayout(false);
            this.groupBoxFwFromFile.PerformLayout();
            this.groupBoxProgressUpgrade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelper)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonFile;
        private System.Windows.Forms.RadioButton radioButtonList;
        private System.Windows.Forms.ComboBox comboBoxFirmwares;
        private System.Windows.Forms.GroupBox groupBoxFwFromWEB;
        private System.Windows.Forms.GroupBox groupBoxFwFromFile;
        private System.Windows.Forms.Button buttonSelectFwFile;
        private System.Windows.Forms.TextBox textBoxFirmwarePath;
        private System.Windows.Forms.GroupBox groupBoxProgressUpgrade;
        private System.Windows.Forms.Button buttonUpgradeState;
        private System.Windows.Forms.Label labelUpgradeInformation;
        private System.Windows.Forms.Label labelUpgradeState;
        private System.Windows.Forms.Timer timerProgress;
        private System.Windows.Forms.PictureBox pictureBoxHelper;
        private System.Windows.Forms.Button button_infoFW;
    }
}
