namespace BelleRio
{
    partial class AdForm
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
            this.webBrowserAd = new System.Windows.Forms.WebBrowser();
            this.checkBoxNotShowAgain = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // webBrowserAd
            // 
            this.webBrowserAd.Location = new System.Drawing.Point(0, 0);
            this.webBrowserAd.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserAd.Name = "webBrowserAd";
            this.webBrowserAd.Size = new System.Drawing.Size(400, 300);
            this.webBrowserAd.TabIndex = 0;
            // 
            // checkBoxNotShowAgain
            // 
            this.checkBoxNotShowAgain.AutoSize = true;
            this.checkBoxNotShowAgain.Location = new System.Drawing.Point(8, 306);
            this.checkBoxNotShowAgain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.checkBoxNotShowAgain.Name = "checkBoxNotShowAgain";
            this.checkBoxNotShowAgain.Size = new System.Drawing.Size(113, 17);
            this.checkBoxNotShowAgain.TabIndex = 1;
            this.checkBoxNotShowAgain.Text = "Do not show again";
            this.checkBoxNotShowAgain.UseVisualStyleBackColor = true;
            // 
            // AdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(400, 329);
            this.Controls.Add(this.webBrowserAd);
            this.Controls.Add(this.checkBoxNotShowAgain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "News";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AdForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.WebBrowser webBrowserAd;
        private System.Windows.Forms.CheckBox checkBoxNotShowAgain;
    }
}
