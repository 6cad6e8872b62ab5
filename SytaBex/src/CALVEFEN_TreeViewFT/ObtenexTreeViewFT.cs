/*
 * Wraps a standard TreeView in a user control that treats nodes as a two-level hierarchy of
 * top-level entries and their children. Clicks, label edits and the Return key on the inner tree
 * are turned into SelectedNodeIndexChanged and SelectedNodeTextChanged events carrying the
 * affected top-level node and, where relevant, the child. The current selection is kept as a pair
 * of positions rather than node references, filled by node clicks and read back by the
 * selected-node properties, RemoveSelectedNode and AddNewNode. Image indices follow one scheme: 0
 * and 1 for top-level nodes, 2 and 3 for children, applied only while an ImageList is assigned.
 */
using System;
using System.Windows.Forms;

namespace SytaBex.CALVEFEN_TreeViewFT
{
    public partial class ObtenexTreeViewFT : UserControl
    {
        public delegate void SelectedNodeIndexChangeHandler(object sender, CALVEFEN_TreeViewEventArgsFT e);
        /// <summary>
        /// Raised on a node click and on Return; the args carry the top-level node and, for a
        /// clicked child, the child itself.
        /// </summary>
        public event SelectedNodeIndexChangeHandler SelectedNodeIndexChanged;

        public delegate void SelectedNodeTextChangeHandler(object sender, CALVEFEN_TreeViewEventArgsFT e);
        /// <summary>
        /// Raised after a label edit commits non-empty text; the args carry the edited top-level
        /// node, or a child's parent together with the child.
        /// </summary>
        public event SelectedNodeTextChangeHandler SelectedNodeTextChanged;

        #region Private Variables
        /// <summary>
        /// Position of the selected top-level node in treeViewStd.Nodes, -1 when nothing is
        /// selected; the child index is relative to that node and is -1 when the top-level node
        /// itself is selected. Clicking the second child of the first top-level node stores 0 and
        /// 1.
        /// </summary>
        int m_selectedParentNodeIndex = -1;
        int m_selectedChildNodeIndex = -1;
        #endregion

        #region Constructor
        public ObtenexTreeViewFT()
        {
            InitializeComponent();

            // Starts without images, so the Add methods skip setting image indices until the
            // ImageList property is assigned.
            this.treeViewStd.ImageList = null;
        }//ObtenexTreeViewFT()
        #endregion

        #region Private Methods
        /// <summary>
        /// Translates a node into the stored index pair; a null node leaves the previous selection
        /// untouched.
        /// </summary>
        private void SetSelectedNodes(TreeNode n)
        {
            if (n!= null)
            {
                if (n.Parent == null)
                {
                    this.m_selectedParentNodeIndex = n.Index;
                    this.m_selectedChildNodeIndex = -1;
                }
                else
                {
                    this.m_selectedParentNodeIndex = n.Parent.Index;
                    this.m_selectedChildNodeIndex = n.Index;
                }
            }
        }//SetSelectedNodes()

        /// <summary>
        /// For top-level nodes it recurses once into their children, which take 2 and 3 because
        /// their Parent is set, so nodes deeper than the second level are not visited.
        /// </summary>
        private void SetNodesImageIndex(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Parent == null)//Only parent nodes
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 1;
                    if (node.Nodes.Count>0)
                    {
                        SetNodesImageIndex(node.Nodes);
                    }
                }
                else//only child nodes
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 3;
                }
            }
        }//SetNodesImageIndex()
        #endregion

        #region Eventhandlers
        private void treeViewStd_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_selectedChildNodeIndex = -1;
            this.m_selectedParentNodeIndex = -1;
            if (SelectedNodeIndexChanged != null)
            {
                SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsFT(null, null));
            }
        }//treeViewStd_MouseUp()

        private void treeViewStd_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right-click does not move the TreeView's selection by itself, so it is moved here
            // and the context menu and later key presses act on the clicked node.
            if (e.Button == MouseButtons.Right)
            {
                this.treeViewStd.SelectedNode = e.Node;
            }
            // Records the positions before raising the event so handlers reading
            // SelectedParentTreeNode or SelectedChildTreeNode already see the clicked node.
            SetSelectedNodes(e.Node);
            if (e.Node.Parent == null)// parent node
            {
                if (SelectedNodeIndexChanged != null)
                {
                    SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsFT(e.Node, null));
                }
            }
            else // child node
            {
                if (SelectedNodeIndexChanged != null)
                {
                    SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsFT(e.Node.Parent,e.Node));
                }
            }
        }//treeViewStd_NodeMouseClick()

        private void treeViewStd_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit was cancelled, so nothing is written or reported.
            if (e.Label == null)
            {
                return;
            }
            // The text is written even when empty, but the event below is raised only for
            // non-empty text.
            e.Node.Text = e.Label;
            if (e.Node.Parent == null) // parent node
            {
                if (SelectedNodeTextChanged != null && e.Label != String.Empty)
                {
                    SelectedNodeTextChanged(this, new CALVEFEN_TreeViewEventArgsFT(e.Node, null));

                }
            }
            else // child node
            {
                if (SelectedNodeTextChanged != null && e.Label != String.Empty)
                {
                    SelectedNodeTextChanged(this, new CALVEFEN_TreeViewEventArgsFT(e.Node.Parent, e.Node));

                }
            }
        }//treeViewStd_AfterLabelEdit()
        #endregion

        #region Public Methods
        /// <summary>
        /// Removes whatever the stored pair points at: the child when a child index is set,
        /// otherwise the whole top-level node with its children; the pair is then cleared so a
        /// second call does nothing.
        /// </summary>
        public void RemoveSelectedNode()
        {
            if (this.m_selectedParentNodeIndex != -1)
            {
                if (this.m_selectedChildNodeIndex != -1)
                {
                    this.treeViewStd.Nodes[this.m_selectedParentNodeIndex].Nodes.RemoveAt(this.m_selectedChildNodeIndex);
                }
                else
                {
                    this.treeViewStd.Nodes.RemoveAt(this.m_selectedParentNodeIndex);
                }
                this.m_selectedChildNodeIndex = -1;
                this.m_selectedParentNodeIndex = -1;
                this.treeViewStd.Refresh();
            }
        }//RemoveSelectedNode()

        public void RemoveParentNode(int parentNodeIndex)
        {
            // Ignored when the index is -1 or beyond the last top-level node; the stored selection
            // is not adjusted.
            if (parentNodeIndex != -1 && parentNodeIndex <= this.treeViewStd.Nodes.Count-1)
            {
                this.treeViewStd.Nodes.RemoveAt(parentNodeIndex);
            }
        }//RemoveParentNode()

        public void RemoveChildNode(int parentNodeIndex, int childNodeIndex)
        {
            // Both positions must name existing nodes, the child counted within the given parent,
            // otherwise nothing is removed.
            if (parentNodeIndex != -1 && parentNodeIndex <= this.treeViewStd.Nodes.Count - 1 
                && childNodeIndex != -1 && childNodeIndex <= this.treeViewStd.Nodes[parentNodeIndex].Nodes.Count-1)
            {
                this.treeViewStd.Nodes[parentNodeIndex].Nodes.RemoveAt(childNodeIndex);
            }
        }//RemoveChildNode()

        /// <summary>
        /// Adds under the selected top-level node when one is recorded, otherwise as a new
        /// top-level node; Nodes.Add appends, so the last item of the target collection is the node
        /// just added and is returned.
        /// </summary>
        public TreeNode AddNewNode(TreeNode node)
        {
            if (this.m_selectedParentNodeIndex != -1)
            {
                if (this.treeViewStd.ImageList != null)
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 3;
                }
                this.treeViewStd.Nodes[this.m_selectedParentNodeIndex].Nodes.Add(node);
                return (TreeNode)this.treeViewStd.Nodes[this.m_selectedParentNodeIndex].Nodes[
                    this.treeViewStd.Nodes[this.m_selectedParentNodeIndex].Nodes.Count - 1];
            }
            else
            {
                if (this.treeViewStd.ImageList != null)
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 1;
                }
                this.treeViewStd.Nodes.Add(node);
                return (TreeNode)this.treeViewStd.Nodes[this.treeViewStd.Nodes.Count-1];
            }
        }//AddNewNode()

        public TreeNode AddNewParentNode(TreeNode parentNode)
        {
            if (this.treeViewStd.ImageList != null)
            {
                parentNode.ImageIndex = 0;
                parentNode.SelectedImageIndex = 1;
            }
            this.treeViewStd.Nodes.Add(parentNode);
            return (TreeNode)this.treeViewStd.Nodes[this.treeViewStd.Nodes.Count - 1];
        }//AddNewParentNode

        /// <summary>
        /// Scans the top-level nodes for the one at parentNodeIndex and appends the child there;
        /// with no match, for example index 5 in a tree of three top-level nodes, nothing is added
        /// and null is returned, though image indices may already have been set on childNode.
        /// </summary>
        public TreeNode AddNewChildNode(int parentNodeIndex, TreeNode childNode)
        {
            TreeNode tn = null;
            if (this.treeViewStd.ImageList != null)
            {
                childNode.ImageIndex = 2;
                childNode.SelectedImageIndex = 3;
            }
            foreach (TreeNode node in this.treeViewStd.Nodes)
            {
                if (node.Index == parentNodeIndex)
                {
                    node.Nodes.Add(childNode);
                    tn = (TreeNode)this.treeViewStd.Nodes[parentNodeIndex].Nodes[
                    this.treeViewStd.Nodes[parentNodeIndex].Nodes.Count - 1];
                }
            }
            return tn;
        }//AddNewChildNode()

        public void CollapseAll()
        {
            this.treeViewStd.CollapseAll();
        }//CollapseAll()

        public void ExpandAll()
        {
            this.treeViewStd.ExpandAll();
        }//ExpandAll()

        /// <summary>
        /// Clears the stored pair along with the nodes so the selected-node properties do not index
        /// into an empty collection.
        /// </summary>
        public void ClearAllNodes()
        {
            this.treeViewStd.Nodes.Clear();
            this.m_selectedChildNodeIndex = -1;
            this.m_selectedParentNodeIndex = -1;
        }//ClearAllNodes()

        /// <summary>
        /// Moves only the TreeView's highlight; the stored pair used by SelectedParentTreeNode and
        /// RemoveSelectedNode is not updated.
        /// </summary>
        public void SelectNodeByIndex(int index)
        {
            if (index < this.treeViewStd.Nodes.Count)
            {
                this.treeViewStd.SelectedNode = this.treeViewStd.Nodes[index];
            }
        }//SelectNodeByIndex()
        #endregion

        #region Properties
        /// <summary>
        /// Forwards to the inner tree, which fills the control, so the menu opens over the nodes.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return this.treeViewStd.ContextMenuStrip; }
            set { this.treeViewStd.ContextMenuStrip = value; }
        }//ContextMenuStrip()

        public ImageList ImageList
        {
            get { return this.treeViewStd.ImageList; }
            set
            {
                this.treeViewStd.ImageList = value;
                // Reapplies the image scheme to nodes already present, since nodes added while no
                // ImageList was set got no image indices.
                SetNodesImageIndex(this.treeViewStd.Nodes);
            }
        }//ImageList()

        /// <summary>
        /// Resolves the stored position against the current node collection on every read.
        /// </summary>
        public TreeNode SelectedParentTreeNode
        {
            get
            {
                if (this.m_selectedParentNodeIndex != -1)
                    return this.treeViewStd.Nodes[this.m_selectedParentNodeIndex];
                else
                    return null;
            }
        }//SelectedParentTreeNode()

        public TreeNode SelectedChildTreeNode
        {
            get
            {
                if (this.m_selectedParentNodeIndex != -1 && 
                    this.m_selectedChildNodeIndex != -1)
                {
                    return this.treeViewStd.Nodes[this.m_selectedParentNodeIndex].Nodes[this.m_selectedChildNodeIndex];
                }
                else
                    return null;
            }
        }//SelectedChildTreeNode
        #endregion

        public void treeViewStd_KeyDown(object sender, KeyEventArgs e)
        {
            // Raises the user control's own KeyDown so subscribers of this control also see keys
            // pressed inside the tree.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.F2 && this.treeViewStd.Nodes.Count != 0)
            {
                this.treeViewStd.LabelEdit = true;
                // F2 starts editing the selected node's label; the result comes back through
                // treeViewStd_AfterLabelEdit.
                this.treeViewStd.SelectedNode.BeginEdit();
            }
            if (e.KeyCode == Keys.Return && this.treeViewStd.Nodes.Count != 0)
            {
                // Return reports only the top-level node of the current selection, passing a null
                // child even when a child is selected, and leaves the stored pair unchanged.
                if (this.SelectedNodeIndexChanged != null)
                {
                    if (this.treeViewStd.SelectedNode.Parent == null)
                    {
                        this.SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsFT(this.treeViewStd.SelectedNode, null));
                    }
                    else
                    {
                        this.SelectedNodeIndexChanged(this, new CALVEFEN_TreeViewEventArgsFT(this.treeViewStd.SelectedNode.Parent, null));
                    }
                }
                // Then expands or collapses the node and gives focus back to the tree.
                this.treeViewStd.SelectedNode.Toggle();
                this.treeViewStd.Select();
            }
        }//treeViewStd_KeyDown
    }//class ObtenexTreeViewFT
}//namespace
