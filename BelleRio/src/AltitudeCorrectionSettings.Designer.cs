namespace BelleRio
{
    partial class AltitudeCorrectionSettings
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
            this.numericUpDownCorrection = new System.Windows.Forms.NumericUpDown();
            this.labelAltUnit = new System.Windows.Forms.Label();
            this.buttonApplyCorrection = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCorrection)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownCorrection
            // 
            this.numericUpDownCorrection.DecimalPlaces = 1;
            this.numericUpDownCorrection.Location = new System.Drawing.Point(89, 10);
            this.numericUpDownCorrection.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownCorrection.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownCorrection.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.numericUpDownCorrection.Name = "numericUpDownCorrection";
            this.numericUpDownCorrection.Size = new System.Drawing.Size(74, 22);
            this.numericUpDownCorrection.TabIndex = 0;
            this.numericUpDownCorrection.ValueChanged += new System.EventHandler(this.numericUpDownCorrection_ValueChanged);
            // 
            // labelAltUnit
            // 
            this.labelAltUnit.AutoSize = true;
            this.labelAltUnit.Location = new System.Drawing.Point(170, 12);
            this.labelAltUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAltUnit.Name = "labelAltUnit";
            this.labelAltUnit.Size = new System.Drawing.Size(19, 17);
            this.labelAltUnit.TabIndex = 1;
            this.labelAltUnit.Text = "m";
            // 
            // buttonApplyCorrection
            // 
            this.buttonApplyCorrection.Location = new System.Drawing.Point(72, 42);
            this.buttonApplyCorrection.Margin = new System.Windows.Forms.Padding(4);
            this.buttonApplyCorrection.Name = "buttonApplyCorrection";
            this.buttonApplyCorrection.Size = new System.Drawing.Size(130, 29);
            this.buttonApplyCorrection.TabIndex = 2;
            this.buttonApplyCorrection.Text = "Apply";
            this.buttonApplyCorrection.UseVisualStyleBackColor = true;
            this.buttonApplyCorrection.Click += new System.EventHandler(this.buttonApplyCorrection_Click);
            // 
            // AltitudeCorrectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(280, 65);
            this.Controls.Add(this.buttonApplyCorrection);
            this.Controls.Add(this.labelAltUnit);
            this.Controls.Add(this.numericUpDownCorrection);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(298, 112);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(298, 51);
            this.Name = "AltitudeCorrectionSettings";
            this.ShowInTaskbar = false;
            this.Text = "Altitude correction value";
            this.Load += new System.EventHandler(this.AltitudeCorrectionSettings_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AltitudeCorrectionSettings_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCorrection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown numericUpDownCorrection;
        private System.Windows.Forms.Label labelAltUnit;
        private System.Windows.Forms.Button buttonApplyCorrection;
    }
}
