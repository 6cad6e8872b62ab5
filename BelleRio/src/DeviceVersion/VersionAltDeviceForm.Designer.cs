namespace BelleRio.DeviceVersion
{
    partial class VersionAltDeviceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionAltDeviceForm));
            this.pictureBoxAltisNano = new System.Windows.Forms.PictureBox();
            this.pictureBoxAltisGPS = new System.Windows.Forms.PictureBox();
            this.pictureBoxAltisMicro = new System.Windows.Forms.PictureBox();
            this.pictureBoxAltisV4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxAltisV3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisNano)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisGPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisMicro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisV4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisV3)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxAltisNano
            // 
            this.pictureBoxAltisNano.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAltisNano.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pictureBoxAltisNano.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAltisNano.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAltisNano.Image")));
            this.pictureBoxAltisNano.Location = new System.Drawing.Point(12, 356);
            this.pictureBoxAltisNano.Name = "pictureBoxAltisNano";
            this.pictureBoxAltisNano.Size = new System.Drawing.Size(313, 80);
            this.pictureBoxAltisNano.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAltisNano.TabIndex = 6;
            this.pictureBoxAltisNano.TabStop = false;
            this.pictureBoxAltisNano.Click += new System.EventHandler(this.pictureBoxAltisNano_Click);
            // 
            // pictureBoxAltisGPS
            // 
            this.pictureBoxAltisGPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAltisGPS.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pictureBoxAltisGPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAltisGPS.Image = global::BelleRio.Properties.Resources.altis_gps_pcs;
            this.pictureBoxAltisGPS.Location = new System.Drawing.Point(175, 184);
            this.pictureBoxAltisGPS.Name = "pictureBoxAltisGPS";
            this.pictureBoxAltisGPS.Size = new System.Drawing.Size(150, 160);
            this.pictureBoxAltisGPS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAltisGPS.TabIndex = 5;
            this.pictureBoxAltisGPS.TabStop = false;
            this.pictureBoxAltisGPS.Click += new System.EventHandler(this.pictureBoxAltisGPS_Click);
            // 
            // pictureBoxAltisMicro
            // 
            this.pictureBoxAltisMicro.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pictureBoxAltisMicro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAltisMicro.Image = global::BelleRio.Properties.Resources.Altis_Micro_pcs;
            this.pictureBoxAltisMicro.Location = new System.Drawing.Point(12, 184);
            this.pictureBoxAltisMicro.Name = "pictureBoxAltisMicro";
            this.pictureBoxAltisMicro.Size = new System.Drawing.Size(150, 160);
            this.pictureBoxAltisMicro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAltisMicro.TabIndex = 4;
            this.pictureBoxAltisMicro.TabStop = false;
            this.pictureBoxAltisMicro.Click += new System.EventHandler(this.pictureBoxAltisMicro_Click);
            // 
            // pictureBoxAltisV4
            // 
            this.pictureBoxAltisV4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAltisV4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pictureBoxAltisV4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAltisV4.Image = global::BelleRio.Properties.Resources.altis_v4_pcs1;
            this.pictureBoxAltisV4.Location = new System.Drawing.Point(175, 12);
            this.pictureBoxAltisV4.Name = "pictureBoxAltisV4";
            this.pictureBoxAltisV4.Size = new System.Drawing.Size(150, 160);
            this.pictureBoxAltisV4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAltisV4.TabIndex = 3;
            this.pictureBoxAltisV4.TabStop = false;
            this.pictureBoxAltisV4.Click += new System.EventHandler(this.pictureBoxAltisV4_Click);
            // 
            // pictureBoxAltisV3
            // 
            this.pictureBoxAltisV3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pictureBoxAltisV3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxAltisV3.Image = global::BelleRio.Properties.Resources.altis_v3_pcs;
            this.pictureBoxAltisV3.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxAltisV3.Name = "pictureBoxAltisV3";
            this.pictureBoxAltisV3.Size = new System.Drawing.Size(150, 160);
            this.pictureBoxAltisV3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAltisV3.TabIndex = 2;
            this.pictureBoxAltisV3.TabStop = false;
            this.pictureBoxAltisV3.Click += new System.EventHandler(this.pictureBoxAltisV3_Click);
            // 
            // VersionAltDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 447);
            this.Controls.Add(this.pictureBoxAltisNano);
            this.Controls.Add(this.pictureBoxAltisGPS);
            this.Controls.Add(this.pictureBoxAltisMicro);
            this.Controls.Add(this.pictureBoxAltisV4);
            this.Controls.Add(this.pictureBoxAltisV3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionAltDeviceForm";
            this.Text = "Device version";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VersionAltDeviceForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VersionAltDeviceForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisNano)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisGPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisMicro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisV4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAltisV3)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBoxAltisV3;
        private System.Windows.Forms.PictureBox pictureBoxAltisV4;
        private System.Windows.Forms.PictureBox pictureBoxAltisMicro;
        private System.Windows.Forms.PictureBox pictureBoxAltisGPS;
        private System.Windows.Forms.PictureBox pictureBoxAltisNano;
    }
}
