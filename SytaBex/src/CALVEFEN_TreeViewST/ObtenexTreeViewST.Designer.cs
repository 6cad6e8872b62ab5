namespace SytaBex.CALVEFEN_TreeViewST
{
    partial class ObtenexTreeViewST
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.treeViewStd = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeViewStd
            // 
            this.treeViewStd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewStd.HideSelection = false;
            this.treeViewStd.LabelEdit = true;
            this.treeViewStd.Location = new System.Drawing.Point(0, 0);
            this.treeViewStd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.treeViewStd.Name = "treeViewStd";
            this.treeViewStd.Size = new System.Drawing.Size(200, 185);
            this.treeViewStd.TabIndex = 0;
            this.treeViewStd.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewStd_AfterLabelEdit);
            this.treeViewStd.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStd_AfterCheck);
            this.treeViewStd.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewStd_NodeMouseClick);
            this.treeViewStd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewStd_MouseDown);
            // 
            // ObtenexTreeViewST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewStd);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ObtenexTreeViewST";
            this.Size = new System.Drawing.Size(200, 185);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TreeView treeViewStd;
    }
}
