namespace BelleRio
{
    partial class Settings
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
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelUnits = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.labelSpeedUnits = new System.Windows.Forms.Label();
            this.comboBoxSpeedUnits = new System.Windows.Forms.ComboBox();
            this.labelComPort = new System.Windows.Forms.Label();
            this.comboBoxComPort = new System.Windows.Forms.ComboBox();
            this.groupBoxMap = new System.Windows.Forms.GroupBox();
            this.radioButtonGoogleEarth = new System.Windows.Forms.RadioButton();
            this.radioButtonCesium = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(12, 15);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(55, 13);
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            "Czech",
            "English",
            "French",
            "Hungarian",
            "Polish",
            "Portuguese",
            "Russian",
            "Slovak",
            "Spanish"});
            this.comboBoxLanguage.Location = new System.Drawing.Point(130, 12);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(150, 21);
            this.comboBoxLanguage.TabIndex = 1;
            // 
            // labelUnits
            // 
            this.labelUnits.AutoSize = true;
            this.labelUnits.Location = new System.Drawing.Point(12, 42);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(72, 13);
            this.labelUnits.TabIndex = 2;
            this.labelUnits.Text = "Altitude units";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.FormattingEnabled = true;
            this.comboBoxUnits.Location = new System.Drawing.Point(130, 39);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(150, 21);
            this.comboBoxUnits.TabIndex = 3;
            // 
            // labelSpeedUnits
            // 
            this.labelSpeedUnits.AutoSize = true;
            this.labelSpeedUnits.Location = new System.Drawing.Point(12, 69);
            this.labelSpeedUnits.Name = "labelSpeedUnits";
            this.labelSpeedUnits.Size = new System.Drawing.Size(64, 13);
            this.labelSpeedUnits.TabIndex = 4;
            this.labelSpeedUnits.Text = "Speed units";
            // 
            // comboBoxSpeedUnits
            // 
            this.comboBoxSpeedUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeedUnits.FormattingEnabled = true;
            this.comboBoxSpeedUnits.Location = new System.Drawing.Point(130, 66);
            this.comboBoxSpeedUnits.Name = "comboBoxSpeedUnits";
            this.comboBoxSpeedUnits.Size = new System.Drawing.Size(150, 21);
            this.comboBoxSpeedUnits.TabIndex = 5;
            // 
            // labelComPort
            // 
            this.labelComPort.AutoSize = true;
            this.labelComPort.Location = new System.Drawing.Point(12, 96);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(53, 13);
            this.labelComPort.TabIndex = 6;
            this.labelComPort.Text = "COM port";
            // 
            // comboBoxComPort
            // 
            this.comboBoxComPort.FormattingEnabled = true;
            this.comboBoxComPort.Location = new System.Drawing.Point(130, 93);
            this.comboBoxComPort.Name = "comboBoxComPort";
            this.comboBoxComPort.Size = new System.Drawing.Size(150, 21);
            this.comboBoxComPort.TabIndex = 7;
            // 
            // groupBoxMap
            // 
            this.groupBoxMap.Controls.Add(this.radioButtonGoogleEarth);
            this.groupBoxMap.Controls.Add(this.radioButtonCesium);
            this.groupBoxMap.Location = new System.Drawing.Point(12, 122);
            this.groupBoxMap.Name = "groupBoxMap";
            this.groupBoxMap.Size = new System.Drawing.Size(268, 48);
            this.groupBoxMap.TabIndex = 8;
            this.groupBoxMap.TabStop = false;
            this.groupBoxMap.Text = "Map";
            // 
            // radioButtonGoogleEarth
            // 
            this.radioButtonGoogleEarth.AutoSize = true;
            this.radioButtonGoogleEarth.Location = new System.Drawing.Point(10, 20);
            this.radioButtonGoogleEarth.Name = "radioButtonGoogleEarth";
            this.radioButtonGoogleEarth.Size = new System.Drawing.Size(88, 17);
            this.radioButtonGoogleEarth.TabIndex = 0;
            this.radioButtonGoogleEarth.TabStop = true;
            this.radioButtonGoogleEarth.Text = "Google Earth";
            this.radioButtonGoogleEarth.UseVisualStyleBackColor = true;
            // 
            // radioButtonCesium
            // 
            this.radioButtonCesium.AutoSize = true;
            this.radioButtonCesium.Location = new System.Drawing.Point(140, 20);
            this.radioButtonCesium.Name = "radioButtonCesium";
            this.radioButtonCesium.Size = new System.Drawing.Size(60, 17);
            this.radioButtonCesium.TabIndex = 1;
            this.radioButtonCesium.TabStop = true;
            this.radioButtonCesium.Text = "Cesium";
            this.radioButtonCesium.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(124, 182);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(205, 182);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // Settings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(292, 217);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelUnits);
            this.Controls.Add(this.comboBoxUnits);
            this.Controls.Add(this.labelSpeedUnits);
            this.Controls.Add(this.comboBoxSpeedUnits);
            this.Controls.Add(this.labelComPort);
            this.Controls.Add(this.comboBoxComPort);
            this.Controls.Add(this.groupBoxMap);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.groupBoxMap.ResumeLayout(false);
            this.groupBoxMap.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private System.Windows.Forms.Label labelSpeedUnits;
        private System.Windows.Forms.ComboBox comboBoxSpeedUnits;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.ComboBox comboBoxComPort;
        private System.Windows.Forms.GroupBox groupBoxMap;
        private System.Windows.Forms.RadioButton radioButtonGoogleEarth;
        private System.Windows.Forms.RadioButton radioButtonCesium;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
