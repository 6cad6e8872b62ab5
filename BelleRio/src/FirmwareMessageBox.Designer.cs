namespace BelleRio
{
    partial class FirmwareMessageBox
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
            this.buttonLeft = new System.Windows.Forms.Button();
            this.buttonRight = new System.Windows.Forms.Button();
            this.buttonMiddle = new System.Windows.Forms.Button();
            this.labelMessageText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonLeft
            // 
            this.buttonLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLeft.Location = new System.Drawing.Point(12, 92);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(97, 24);
            this.buttonLeft.TabIndex = 0;
            this.buttonLeft.Text = "1";
            this.buttonLeft.UseVisualStyleBackColor = true;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRight.Location = new System.Drawing.Point(267, 91);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(97, 24);
            this.buttonRight.TabIndex = 2;
            this.buttonRight.Text = "3";
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonMiddle
            // 
            this.buttonMiddle.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonMiddle.Location = new System.Drawing.Point(135, 91);
            this.buttonMiddle.Name = "buttonMiddle";
            this.buttonMiddle.Size = new System.Drawing.Size(97, 24);
            this.buttonMiddle.TabIndex = 3;
            this.buttonMiddle.Text = "2";
            this.buttonMiddle.UseVisualStyleBackColor = true;
            this.buttonMiddle.Click += new System.EventHandler(this.buttonMiddle_Click);
            // 
            // labelMessageText
            // 
            this.labelMessageText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMessageText.Location = new System.Drawing.Point(12, 9);
            this.labelMessageText.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.labelMessageText.Name = "labelMessageText";
            this.labelMessageText.Size = new System.Drawing.Size(352, 59);
            this.labelMessageText.TabIndex = 4;
            this.labelMessageText.Text = "labelMessageText";
            // 
            // FirmwareMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 127);
            this.Controls.Add(this.labelMessageText);
            this.Controls.Add(this.buttonMiddle);
            this.Controls.Add(this.buttonRight);
            this.Controls.Add(this.buttonLeft);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareMessageBox";
            this.ShowIcon = false;
            this.Text = "FirmwareMessageBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareMessageBox_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.Button buttonRight;
        private System.Windows.Forms.Button buttonMiddle;
        private System.Windows.Forms.Label labelMessageText;
    }
}
