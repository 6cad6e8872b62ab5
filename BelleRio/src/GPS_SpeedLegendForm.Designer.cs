namespace BelleRio
{
    partial class GPS_SpeedLegendForm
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
            this.tableLayoutPanelLegend = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanelLegend
            // 
            this.tableLayoutPanelLegend.AutoSize = true;
            this.tableLayoutPanelLegend.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLegend.ColumnCount = 2;
            this.tableLayoutPanelLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLegend.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanelLegend.Name = "tableLayoutPanelLegend";
            this.tableLayoutPanelLegend.Size = new System.Drawing.Size(120, 20);
            this.tableLayoutPanelLegend.TabIndex = 0;
            // 
            // GPS_SpeedLegendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(132, 32);
            this.Controls.Add(this.tableLayoutPanelLegend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GPS_SpeedLegendForm";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.ShowInTaskbar = false;
            this.Text = "Legend";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GPS_SpeedLegendForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLegend;
    }
}
