namespace BelleRio
{
    partial class F5Kalt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Wahr, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F5Kalt));
            this.Alt1Switch = new System.Windows.Forms.Label();
            this.Alt2Switch = new System.Windows.Forms.Label();
            this.Alt3Switch = new System.Windows.Forms.Label();
            this.Alt4Switch = new System.Windows.Forms.Label();
            this.Alt5Switch = new System.Windows.Forms.Label();
            this.Alt6Switch = new System.Windows.Forms.Label();
            this.Alt7Switch = new System.Windows.Forms.Label();
            this.Alt8Switch = new System.Windows.Forms.Label();
            this.Alt9Switch = new System.Windows.Forms.Label();
            this.Alt10Switch = new System.Windows.Forms.Label();
            this.Alt11Switch = new System.Windows.Forms.Label();
            this.Alt12Switch = new System.Windows.Forms.Label();
            this.Alt13Switch = new System.Windows.Forms.Label();
            this.Alt14Switch = new System.Windows.Forms.Label();
            this.Alt15Switch = new System.Windows.Forms.Label();
            this.NumberOfFlightsS = new System.Windows.Forms.Label();
            this.numericUpDownNumberOfFlightsU = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt6 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt7 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt8 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt9 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt10 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt11 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt12 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt13 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt14 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTrigAlt15 = new System.Windows.Forms.NumericUpDown();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfFlightsU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt15)).BeginInit();
            this.SuspendLayout();
            // 
            // Alt1Switch
            // 
            this.Alt1Switch.AutoSize = true;
            this.Alt1Switch.Location = new System.Drawing.Point(14, 62);
            this.Alt1Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt1Switch.Name = "Alt1Switch";
            this.Alt1Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt1Switch.TabIndex = 1;
            this.Alt1Switch.Text = "Altitude switch 1:";
            // 
            // Alt2Switch
            // 
            this.Alt2Switch.AutoSize = true;
            this.Alt2Switch.Location = new System.Drawing.Point(14, 92);
            this.Alt2Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt2Switch.Name = "Alt2Switch";
            this.Alt2Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt2Switch.TabIndex = 2;
            this.Alt2Switch.Text = "Altitude switch 2:";
            // 
            // Alt3Switch
            // 
            this.Alt3Switch.AutoSize = true;
            this.Alt3Switch.Location = new System.Drawing.Point(14, 123);
            this.Alt3Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt3Switch.Name = "Alt3Switch";
            this.Alt3Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt3Switch.TabIndex = 11;
            this.Alt3Switch.Text = "Altitude switch 3:";
            // 
            // Alt4Switch
            // 
            this.Alt4Switch.AutoSize = true;
            this.Alt4Switch.Location = new System.Drawing.Point(14, 152);
            this.Alt4Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt4Switch.Name = "Alt4Switch";
            this.Alt4Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt4Switch.TabIndex = 4;
            this.Alt4Switch.Text = "Altitude switch 4:";
            // 
            // Alt5Switch
            // 
            this.Alt5Switch.AutoSize = true;
            this.Alt5Switch.Location = new System.Drawing.Point(14, 180);
            this.Alt5Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt5Switch.Name = "Alt5Switch";
            this.Alt5Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt5Switch.TabIndex = 5;
            this.Alt5Switch.Text = "Altitude switch 5:";
            // 
            // Alt6Switch
            // 
            this.Alt6Switch.AutoSize = true;
            this.Alt6Switch.Location = new System.Drawing.Point(14, 210);
            this.Alt6Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt6Switch.Name = "Alt6Switch";
            this.Alt6Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt6Switch.TabIndex = 6;
            this.Alt6Switch.Text = "Altitude switch 6:";
            // 
            // Alt7Switch
            // 
            this.Alt7Switch.AutoSize = true;
            this.Alt7Switch.Location = new System.Drawing.Point(14, 240);
            this.Alt7Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt7Switch.Name = "Alt7Switch";
            this.Alt7Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt7Switch.TabIndex = 7;
            this.Alt7Switch.Text = "Altitude switch 7:";
            // 
            // Alt8Switch
            // 
            this.Alt8Switch.AutoSize = true;
            this.Alt8Switch.Location = new System.Drawing.Point(14, 270);
            this.Alt8Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt8Switch.Name = "Alt8Switch";
            this.Alt8Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt8Switch.TabIndex = 8;
            this.Alt8Switch.Text = "Altitude switch 8:";
            // 
            // Alt9Switch
            // 
            this.Alt9Switch.AutoSize = true;
            this.Alt9Switch.Location = new System.Drawing.Point(213, 74);
            this.Alt9Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt9Switch.Name = "Alt9Switch";
            this.Alt9Switch.Size = new System.Drawing.Size(113, 17);
            this.Alt9Switch.TabIndex = 9;
            this.Alt9Switch.Text = "Altitude switch 9:";
            // 
            // Alt10Switch
            // 
            this.Alt10Switch.AutoSize = true;
            this.Alt10Switch.Location = new System.Drawing.Point(213, 104);
            this.Alt10Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt10Switch.Name = "Alt10Switch";
            this.Alt10Switch.Size = new System.Drawing.Size(121, 17);
            this.Alt10Switch.TabIndex = 10;
            this.Alt10Switch.Text = "Altitude switch 10:";
            // 
            // Alt11Switch
            // 
            this.Alt11Switch.AutoSize = true;
            this.Alt11Switch.Location = new System.Drawing.Point(213, 134);
            this.Alt11Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt11Switch.Name = "Alt11Switch";
            this.Alt11Switch.Size = new System.Drawing.Size(121, 17);
            this.Alt11Switch.TabIndex = 11;
            this.Alt11Switch.Text = "Altitude switch 11:";
            // 
            // Alt12Switch
            // 
            this.Alt12Switch.AutoSize = true;
            this.Alt12Switch.Location = new System.Drawing.Point(213, 164);
            this.Alt12Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt12Switch.Name = "Alt12Switch";
            this.Alt12Switch.Size = new System.Drawing.Size(121, 17);
            this.Alt12Switch.TabIndex = 12;
            this.Alt12Switch.Text = "Altitude switch 12:";
            // 
            // Alt13Switch
            // 
            this.Alt13Switch.AutoSize = true;
            this.Alt13Switch.Location = new System.Drawing.Point(213, 192);
            this.Alt13Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt13Switch.Name = "Alt13Switch";
            this.Alt13Switch.Size = new System.Drawing.Size(121, 17);
            this.Alt13Switch.TabIndex = 13;
            this.Alt13Switch.Text = "Altitude switch 13:";
            // 
            // Alt14Switch
            // 
            this.Alt14Switch.AutoSize = true;
            this.Alt14Switch.Location = new System.Drawing.Point(213, 222);
            this.Alt14Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt14Switch.Name = "Alt14Switch";
            this.Alt14Switch.Size = new System.Drawing.Size(121, 17);
            this.Alt14Switch.TabIndex = 14;
            this.Alt14Switch.Text = "Altitude switch 14:";
            // 
            // Alt15Switch
            // 
            this.Alt15Switch.AutoSize = true;
            this.Alt15Switch.Location = new System.Drawing.Point(213, 252);
            this.Alt15Switch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Alt15Switch.Name = "Alt15Switch";
            this.Alt15Switch.Size = new System.Drawing.Size(121, 17);
            this.Alt15Switch.TabIndex = 12;
            this.Alt15Switch.Text = "Altitude switch 15:";
            // 
            // NumberOfFlightsS
            // 
            this.NumberOfFlightsS.Location = new System.Drawing.Point(99, 28);
            this.NumberOfFlightsS.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NumberOfFlightsS.Name = "NumberOfFlightsS";
            this.NumberOfFlightsS.Size = new System.Drawing.Size(93, 22);
            this.NumberOfFlightsS.TabIndex = 1;
            this.NumberOfFlightsS.Text = "Flights count:";
            this.NumberOfFlightsS.Click += new System.EventHandler(this.NumberOfFlights_Click);
            // 
            // numericUpDownNumberOfFlightsU
            // 
            this.numericUpDownNumberOfFlightsU.Location = new System.Drawing.Point(199, 28);
            this.numericUpDownNumberOfFlightsU.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownNumberOfFlightsU.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownNumberOfFlightsU.Name = "numericUpDownNumberOfFlightsU";
            this.numericUpDownNumberOfFlightsU.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownNumberOfFlightsU.TabIndex = 2;
            this.numericUpDownNumberOfFlightsU.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberOfFlightsU.ValueChanged += new System.EventHandler(this.NumberOfFlightsU_ValueChanged1);
            // 
            // numericUpDownTrigAlt1
            // 
            this.numericUpDownTrigAlt1.Enabled = false;
            this.numericUpDownTrigAlt1.Location = new System.Drawing.Point(70, 60);
            this.numericUpDownTrigAlt1.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt1.Name = "numericUpDownTrigAlt1";
            this.numericUpDownTrigAlt1.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt1.TabIndex = 2;
            this.numericUpDownTrigAlt1.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged1);
            // 
            // numericUpDownTrigAlt2
            // 
            this.numericUpDownTrigAlt2.Location = new System.Drawing.Point(70, 90);
            this.numericUpDownTrigAlt2.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt2.Name = "numericUpDownTrigAlt2";
            this.numericUpDownTrigAlt2.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt2.TabIndex = 2;
            this.numericUpDownTrigAlt2.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged2);
            // 
            // numericUpDownTrigAlt3
            // 
            this.numericUpDownTrigAlt3.Location = new System.Drawing.Point(70, 120);
            this.numericUpDownTrigAlt3.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt3.Name = "numericUpDownTrigAlt3";
            this.numericUpDownTrigAlt3.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt3.TabIndex = 2;
            this.numericUpDownTrigAlt3.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged3);
            // 
            // numericUpDownTrigAlt4
            // 
            this.numericUpDownTrigAlt4.Location = new System.Drawing.Point(70, 148);
            this.numericUpDownTrigAlt4.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt4.Name = "numericUpDownTrigAlt4";
            this.numericUpDownTrigAlt4.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt4.TabIndex = 2;
            this.numericUpDownTrigAlt4.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged4);
            // 
            // numericUpDownTrigAlt5
            // 
            this.numericUpDownTrigAlt5.Location = new System.Drawing.Point(70, 176);
            this.numericUpDownTrigAlt5.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt5.Name = "numericUpDownTrigAlt5";
            this.numericUpDownTrigAlt5.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt5.TabIndex = 2;
            this.numericUpDownTrigAlt5.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged5);
            // 
            // numericUpDownTrigAlt6
            // 
            this.numericUpDownTrigAlt6.Location = new System.Drawing.Point(70, 206);
            this.numericUpDownTrigAlt6.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt6.Name = "numericUpDownTrigAlt6";
            this.numericUpDownTrigAlt6.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt6.TabIndex = 2;
            this.numericUpDownTrigAlt6.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged6);
            // 
            // numericUpDownTrigAlt7
            // 
            this.numericUpDownTrigAlt7.Location = new System.Drawing.Point(70, 236);
            this.numericUpDownTrigAlt7.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt7.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt7.Name = "numericUpDownTrigAlt7";
            this.numericUpDownTrigAlt7.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt7.TabIndex = 2;
            this.numericUpDownTrigAlt7.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged7);
            // 
            // numericUpDownTrigAlt8
            // 
            this.numericUpDownTrigAlt8.Location = new System.Drawing.Point(70, 266);
            this.numericUpDownTrigAlt8.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt8.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt8.Name = "numericUpDownTrigAlt8";
            this.numericUpDownTrigAlt8.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt8.TabIndex = 2;
            this.numericUpDownTrigAlt8.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged8);
            // 
            // numericUpDownTrigAlt9
            // 
            this.numericUpDownTrigAlt9.Location = new System.Drawing.Point(271, 69);
            this.numericUpDownTrigAlt9.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt9.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt9.Name = "numericUpDownTrigAlt9";
            this.numericUpDownTrigAlt9.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt9.TabIndex = 2;
            this.numericUpDownTrigAlt9.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged9);
            // 
            // numericUpDownTrigAlt10
            // 
            this.numericUpDownTrigAlt10.Location = new System.Drawing.Point(271, 99);
            this.numericUpDownTrigAlt10.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt10.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt10.Name = "numericUpDownTrigAlt10";
            this.numericUpDownTrigAlt10.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt10.TabIndex = 2;
            this.numericUpDownTrigAlt10.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged10);
            // 
            // numericUpDownTrigAlt11
            // 
            this.numericUpDownTrigAlt11.Location = new System.Drawing.Point(271, 129);
            this.numericUpDownTrigAlt11.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt11.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt11.Name = "numericUpDownTrigAlt11";
            this.numericUpDownTrigAlt11.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt11.TabIndex = 2;
            this.numericUpDownTrigAlt11.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged11);
            // 
            // numericUpDownTrigAlt12
            // 
            this.numericUpDownTrigAlt12.Location = new System.Drawing.Point(271, 159);
            this.numericUpDownTrigAlt12.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt12.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt12.Name = "numericUpDownTrigAlt12";
            this.numericUpDownTrigAlt12.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt12.TabIndex = 2;
            this.numericUpDownTrigAlt12.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged12);
            // 
            // numericUpDownTrigAlt13
            // 
            this.numericUpDownTrigAlt13.Location = new System.Drawing.Point(271, 189);
            this.numericUpDownTrigAlt13.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt13.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt13.Name = "numericUpDownTrigAlt13";
            this.numericUpDownTrigAlt13.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt13.TabIndex = 2;
            this.numericUpDownTrigAlt13.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged13);
            // 
            // numericUpDownTrigAlt14
            // 
            this.numericUpDownTrigAlt14.Location = new System.Drawing.Point(271, 219);
            this.numericUpDownTrigAlt14.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt14.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt14.Name = "numericUpDownTrigAlt14";
            this.numericUpDownTrigAlt14.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt14.TabIndex = 2;
            this.numericUpDownTrigAlt14.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged14);
            // 
            // numericUpDownTrigAlt15
            // 
            this.numericUpDownTrigAlt15.Location = new System.Drawing.Point(271, 249);
            this.numericUpDownTrigAlt15.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownTrigAlt15.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTrigAlt15.Name = "numericUpDownTrigAlt15";
            this.numericUpDownTrigAlt15.Size = new System.Drawing.Size(89, 22);
            this.numericUpDownTrigAlt15.TabIndex = 2;
            this.numericUpDownTrigAlt15.ValueChanged += new System.EventHandler(this.numericUpDownTrigAlt_ValueChanged15);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(6, 303);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(4);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(175, 29);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Save";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(199, 303);
            this.buttonBack.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(175, 29);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // F5Kalt
            // 
            this.ClientSize = new System.Drawing.Size(376, 345);
            this.Controls.Add(this.NumberOfFlightsS);
            this.Controls.Add(this.Alt1Switch);
            this.Controls.Add(this.Alt2Switch);
            this.Controls.Add(this.Alt3Switch);
            this.Controls.Add(this.Alt4Switch);
            this.Controls.Add(this.Alt5Switch);
            this.Controls.Add(this.Alt6Switch);
            this.Controls.Add(this.Alt7Switch);
            this.Controls.Add(this.Alt8Switch);
            this.Controls.Add(this.Alt9Switch);
            this.Controls.Add(this.Alt10Switch);
            this.Controls.Add(this.Alt11Switch);
            this.Controls.Add(this.Alt12Switch);
            this.Controls.Add(this.Alt13Switch);
            this.Controls.Add(this.Alt14Switch);
            this.Controls.Add(this.Alt15Switch);
            this.Controls.Add(this.numericUpDownTrigAlt1);
            this.Controls.Add(this.numericUpDownTrigAlt2);
            this.Controls.Add(this.numericUpDownTrigAlt3);
            this.Controls.Add(this.numericUpDownTrigAlt4);
            this.Controls.Add(this.numericUpDownTrigAlt5);
            this.Controls.Add(this.numericUpDownTrigAlt6);
            this.Controls.Add(this.numericUpDownTrigAlt7);
            this.Controls.Add(this.numericUpDownTrigAlt8);
            this.Controls.Add(this.numericUpDownTrigAlt9);
            this.Controls.Add(this.numericUpDownTrigAlt10);
            this.Controls.Add(this.numericUpDownTrigAlt11);
            this.Controls.Add(this.numericUpDownTrigAlt12);
            this.Controls.Add(this.numericUpDownTrigAlt13);
            this.Controls.Add(this.numericUpDownTrigAlt14);
            this.Controls.Add(this.numericUpDownTrigAlt15);
            this.Controls.Add(this.numericUpDownNumberOfFlightsU);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonBack);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "F5Kalt";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F5Kalt_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.F5Kalt_FormClosed);
            this.Load += new System.EventHandler(this.F5Kalt_Load);
            this.Shown += new System.EventHandler(this.WizzardForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfFlightsU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigAlt15)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt1;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt2;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt3;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt4;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt5;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt6;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt7;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt8;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt9;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt10;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt11;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt12;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt13;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt14;
        private System.Windows.Forms.NumericUpDown numericUpDownTrigAlt15;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberOfFlightsU;

        private System.Windows.Forms.Label Alt1Switch;
        private System.Windows.Forms.Label Alt2Switch;
        private System.Windows.Forms.Label Alt3Switch;
        private System.Windows.Forms.Label Alt4Switch;
        private System.Windows.Forms.Label Alt5Switch;
        private System.Windows.Forms.Label Alt6Switch;
        private System.Windows.Forms.Label Alt7Switch;
        private System.Windows.Forms.Label Alt8Switch;
        private System.Windows.Forms.Label Alt9Switch;
        private System.Windows.Forms.Label Alt10Switch;
        private System.Windows.Forms.Label Alt11Switch;
        private System.Windows.Forms.Label Alt12Switch;
        private System.Windows.Forms.Label Alt13Switch;
        private System.Windows.Forms.Label Alt14Switch;
        private System.Windows.Forms.Label Alt15Switch;
        private System.Windows.Forms.Label NumberOfFlightsS;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonBack;
    }
}
