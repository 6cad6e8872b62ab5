namespace BelleRio
{
    partial class VarioFilterSettings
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
            this.trackBarVarioFilterValue = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVarioFilterValue)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarVarioFilterValue
            // 
            this.trackBarVarioFilterValue.LargeChange = 1;
            this.trackBarVarioFilterValue.Location = new System.Drawing.Point(8, 8);
            this.trackBarVarioFilterValue.Maximum = 40;
            this.trackBarVarioFilterValue.Name = "trackBarVarioFilterValue";
            this.trackBarVarioFilterValue.Size = new System.Drawing.Size(210, 45);
            this.trackBarVarioFilterValue.TabIndex = 4;
            this.trackBarVarioFilterValue.TickFrequency = 2;
            this.trackBarVarioFilterValue.ValueChanged += new System.EventHandler(this.trackBarVarioFilterValue_ValueChanged);
            // 
            // VarioFilterSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(226, 61);
            this.Controls.Add(this.trackBarVarioFilterValue);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(242, 99);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(242, 99);
            this.Name = "VarioFilterSettings";
            this.ShowInTaskbar = false;
            this.Text = "Vario filter settings";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VarioFilterSettings_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVarioFilterValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TrackBar trackBarVarioFilterValue;
    }
}
