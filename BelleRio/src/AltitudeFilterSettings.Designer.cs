namespace BelleRio
{
    partial class AltitudeFilterSettings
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
            this.trackBarAltitudeFilterValue = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAltitudeFilterValue)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarAltitudeFilterValue
            // 
            this.trackBarAltitudeFilterValue.LargeChange = 1;
            this.trackBarAltitudeFilterValue.Location = new System.Drawing.Point(8, 8);
            this.trackBarAltitudeFilterValue.Maximum = 20;
            this.trackBarAltitudeFilterValue.Name = "trackBarAltitudeFilterValue";
            this.trackBarAltitudeFilterValue.Size = new System.Drawing.Size(210, 45);
            this.trackBarAltitudeFilterValue.TabIndex = 4;
            this.trackBarAltitudeFilterValue.ValueChanged += new System.EventHandler(this.trackBarAltitudeFilterValue_ValueChanged);
            // 
            // AltitudeFilterSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(226, 61);
            this.Controls.Add(this.trackBarAltitudeFilterValue);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(242, 99);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(242, 99);
            this.Name = "AltitudeFilterSettings";
            this.ShowInTaskbar = false;
            this.Text = "Altitude filter settings";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AltitudeFilterSettings_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAltitudeFilterValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TrackBar trackBarAltitudeFilterValue;
    }
}
