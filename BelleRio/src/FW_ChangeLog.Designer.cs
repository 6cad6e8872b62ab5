namespace BelleRio
{
    partial class FW_ChangeLog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_changeLog_FW = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_changeLog_FW
            // 
            this.label_changeLog_FW.AutoSize = true;
            this.label_changeLog_FW.Location = new System.Drawing.Point(0, 8);
            this.label_changeLog_FW.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.label_changeLog_FW.Name = "label_changeLog_FW";
            this.label_changeLog_FW.Size = new System.Drawing.Size(35, 13);
            this.label_changeLog_FW.TabIndex = 2;
            this.label_changeLog_FW.Text = "label1";
            // 
            // FW_ChangeLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(246, 21);
            this.Controls.Add(this.label_changeLog_FW);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FW_ChangeLog";
            this.ShowIcon = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_changeLog_FW;
    }
}
