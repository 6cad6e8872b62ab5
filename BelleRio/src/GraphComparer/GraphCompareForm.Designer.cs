namespace BelleRio.GraphComparer
{
    partial class GraphCompareForm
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
            this.panelFlights = new System.Windows.Forms.Panel();
            this.obtenexTreeViewSTFlights = new SytaBex.CALVEFEN_TreeViewST.ObtenexTreeViewST();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.zedGraphControlCompare = new ZedGraph.ZedGraphControl();
            this.panelFlights.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFlights
            // 
            this.panelFlights.Controls.Add(this.obtenexTreeViewSTFlights);
            this.panelFlights.Controls.Add(this.buttonAdd);
            this.panelFlights.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFlights.Location = new System.Drawing.Point(0, 0);
            this.panelFlights.Name = "panelFlights";
            this.panelFlights.Size = new System.Drawing.Size(220, 461);
            this.panelFlights.TabIndex = 0;
            // 
            // obtenexTreeViewSTFlights
            // 
            this.obtenexTreeViewSTFlights.CheckBoxes = true;
            this.obtenexTreeViewSTFlights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obtenexTreeViewSTFlights.Location = new System.Drawing.Point(0, 0);
            this.obtenexTreeViewSTFlights.Name = "obtenexTreeViewSTFlights";
            this.obtenexTreeViewSTFlights.Size = new System.Drawing.Size(220, 431);
            this.obtenexTreeViewSTFlights.TabIndex = 0;
            this.obtenexTreeViewSTFlights.SelectedNodeCheckChanged += new SytaBex.CALVEFEN_TreeViewST.ObtenexTreeViewST.SelectedNodeCheckChangeHandler(this.obtenexTreeViewSTFlights_SelectedNodeCheckChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonAdd.Location = new System.Drawing.Point(0, 431);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(220, 30);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Add...";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // zedGraphControlCompare
            // 
            this.zedGraphControlCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlCompare.Location = new System.Drawing.Point(220, 0);
            this.zedGraphControlCompare.Name = "zedGraphControlCompare";
            this.zedGraphControlCompare.ScrollGrace = 0D;
            this.zedGraphControlCompare.ScrollMaxX = 0D;
            this.zedGraphControlCompare.ScrollMaxY = 0D;
            this.zedGraphControlCompare.ScrollMaxY2 = 0D;
            this.zedGraphControlCompare.ScrollMinX = 0D;
            this.zedGraphControlCompare.ScrollMinY = 0D;
            this.zedGraphControlCompare.ScrollMinY2 = 0D;
            this.zedGraphControlCompare.Size = new System.Drawing.Size(564, 461);
            this.zedGraphControlCompare.TabIndex = 1;
            // 
            // GraphCompareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.zedGraphControlCompare);
            this.Controls.Add(this.panelFlights);
            this.Name = "GraphCompareForm";
            this.ShowIcon = false;
            this.Text = "Compare graphs";
            this.panelFlights.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelFlights;
        private SytaBex.CALVEFEN_TreeViewST.ObtenexTreeViewST obtenexTreeViewSTFlights;
        private System.Windows.Forms.Button buttonAdd;
        private ZedGraph.ZedGraphControl zedGraphControlCompare;
    }
}
