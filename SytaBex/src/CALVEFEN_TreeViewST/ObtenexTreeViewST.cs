/*
 * Wraps a standard TreeView in a user control that works mainly with top-level nodes, optionally
 * showing checkboxes. Mouse, label-edit and check activity on the inner tree is raised as three
 * events, each carrying one node. A single stored position stands for the selected top-level node:
 * a mouse press clears it and reports null, and only a right-click or a check change sets it
 * again. SelectedTreeNode and RemoveSelectedNode therefore follow those actions rather than a
 * plain left click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SytaBex.CALVEFEN_TreeViewST
{
    public partial class ObtenexTreeViewST : UserControl
    {
        public delegate void SelectedNodeIndexChangeHandler(object sender, CALVEFEN_TreeViewEventArgsST e);
        public event SelectedNodeIndexChangeHandler SelectedNodeIndexChanged;

        public delegate void SelectedNodeTextChangeHandler(object sender, CALVEFEN_TreeViewEventArgsST e);
        public event SelectedNodeTextChangeHandler SelectedNodeTextChanged;

        public delegate void SelectedNodeCheckChangeHandler(object sender, CALVEFEN_TreeViewEventArgsST e);
        public event SelectedNodeCheckChangeHandler SelectedNodeCheckChanged;

        #region Private Variables
        /// <summary>
        /// Position of the selected node in treeViewStd.Nodes, or -1; child nodes are never stored.
        /// </summary>
        int m_selectedNodeIndex = -1;
        #endregion

        #region Constructor
        public ObtenexTreeViewST()
        {
            InitializeComponent();

            this.treeViewStd.ImageList = null;
        }//ObtenexTreeViewST()
        #endregion

        #region Private Methods
        /// <summary>
        /// A child node maps to -1, so right-clicking or checking a child leaves nothing selected
        /// for removal; a null node changes nothing.
        /// </summary>
        private void SetSelectedNodes(TreeNode n)
        {
            if (n!= null)
            {
                this.m_selectedNodeIndex = n.Parent == null ? n.Index : -1;
            }
        }//SetSelectedNodes()

        /// <summary>
        /// Sets images only on the given collection itself, with no recursion into children.
        /// </summary>
        private void SetNodesImageIndex(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.ImageIndex = 0;
                node.SelectedImageIndex = 1;
            }
        }//SetNodesImageIndex()
        #endregion

        #region Eventhandlers
        private void treeViewStd_MouseDown(object sender, MouseEventArgs e)
        {
            // Fires before NodeMouseClick for the same press, so each click on a node first
            // reports null and then the clicked node.
            this.m_selectedNodeIndex = -1;
            if (SelectedNodeIndexChanged != null)
            {
                SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsST(null));
            }
        }//treeViewStd_MouseDown()

        private void treeViewStd_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only a right-click moves the highlight and stores the position; for a left click
                // the position stays cleared by treeViewStd_MouseDown.
                this.treeViewStd.SelectedNode = e.Node;
                SetSelectedNodes(e.Node);
            }
            if (SelectedNodeIndexChanged != null)
            {
                SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsST(e.Node));
            }
        }//treeViewStd_NodeMouseClick()

        private void treeViewStd_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null) return;
            e.Node.Text = e.Label;
            // Unlike the two-level control, an empty label is reported too.
            if (SelectedNodeTextChanged != null)
            {
                SelectedNodeTextChanged(this, new CALVEFEN_TreeViewEventArgsST(e.Node));
            }
        }//treeViewStd_AfterLabelEdit()

        private void treeViewStd_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checking a box also selects that node and records it, so RemoveSelectedNode acts on
            // the last checked top-level node.
            this.treeViewStd.SelectedNode = e.Node;
            SetSelectedNodes(e.Node);
            if (SelectedNodeCheckChanged != null)
            {
                SelectedNodeCheckChanged(this, new CALVEFEN_TreeViewEventArgsST(e.Node));
            }
        }//treeViewStd_AfterCheck()
        #endregion

        #region Public Methods
        public void RemoveSelectedNode()
        {
            // Removes the recorded top-level node with its children, then clears the position.
            if (this.m_selectedNodeIndex != -1)
            {
                this.treeViewStd.Nodes.RemoveAt(this.m_selectedNodeIndex);
                this.m_selectedNodeIndex = -1;
            }
        }//RemoveSelectedNode()

        public void RemoveParentNode(int nodeIndex)
        {
            if (nodeIndex >= 0 && this.treeViewStd.Nodes.Count > nodeIndex)
            {
                this.treeViewStd.Nodes.RemoveAt(nodeIndex);
            }
        }//RemoveParentNode()

        public void RemoveChildNode(int parentNodeIndex, int childNodeIndex)
        {
            if (parentNodeIndex >= 0 && this.treeViewStd.Nodes.Count > parentNodeIndex &&
                childNodeIndex >= 0 && this.treeViewStd.Nodes[parentNodeIndex].Nodes.Count>childNodeIndex)
            {
                this.treeViewStd.Nodes[parentNodeIndex].Nodes.RemoveAt(childNodeIndex);
            }
        }//RemoveChildNode()

        /// <summary>
        /// Compares Name, not Text, across top-level nodes only and returns the first match or
        /// null.
        /// </summary>
        public TreeNode GetParentNodeByNode(string nodeName)
        {
            foreach (TreeNode node in this.treeViewStd.Nodes)
            {
                if (node.Name == nodeName) return node;
            }
            return null;
        }//GetParentNodeByNode()

        /// <summary>
        /// Always appends at the top level and, unlike the two-level control, sets no image
        /// indices; the appended node is the last item and is returned.
        /// </summary>
        public TreeNode AddNewNode(TreeNode node)
        {
            this.treeViewStd.Nodes.Add(node);
            return (TreeNode)this.treeViewStd.Nodes[this.treeViewStd.Nodes.Count - 1];
        }//AddNewNode()

        public void CollapseAll()
        {
            this.treeViewStd.CollapseAll();
        }//CollapseAll()

        public void ExpandAll()
        {
            this.treeViewStd.ExpandAll();
        }//ExpandAll()

        /// <summary>
        /// Collects checked top-level nodes only, as clones, so changes made to the returned nodes
        /// do not reach the tree.
        /// </summary>
        public List<TreeNode> GetCheckedTreeNodes()
        {
            List<TreeNode> treeNodeList = new List<TreeNode>();
            foreach (TreeNode node in this.treeViewStd.Nodes)
            {
                if (node.Checked)
                    treeNodeList.Add((TreeNode)node.Clone());
            }
            return treeNodeList;
        }//GetCheckedTreeNodes()

        public void ClearAllNodes()
        {
            this.treeViewStd.Nodes.Clear();
            this.m_selectedNodeIndex = -1;
        }//ClearAllNodes()
        #endregion

        #region Properties
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return this.treeViewStd.ContextMenuStrip; }
            set { this.treeViewStd.ContextMenuStrip = value; }
        }//ContextMenuStrip

        public ImageList ImageList
        {
            get { return this.treeViewStd.ImageList; }
            set
            {
                this.treeViewStd.ImageList = value;
                // Only top-level nodes receive image indices here.
                SetNodesImageIndex(this.treeViewStd.Nodes);
            }
        }//ImageList

        public TreeNode SelectedTreeNode
        {
            get 
            {
                if (this.m_selectedNodeIndex != -1)
                    return this.treeViewStd.Nodes[this.m_selectedNodeIndex];
                else
                    return null;
            }
        }//SelectedTreeNode

        /// <summary>
        /// Forwards to the inner tree, where it controls whether boxes are shown and can be toggled
        /// by the user.
        /// </summary>
        public bool CheckBoxes
        {
            get { return this.treeViewStd.CheckBoxes; }
            set { this.treeViewStd.CheckBoxes = value; }
        }//CheckBoxes
        #endregion
    }//class ObtenexTreeViewST
}//namespace
