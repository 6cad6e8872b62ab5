/*
 * Holds the pair of nodes that the two-level tree control reports in its selection and text-change
 * events, fixed at construction and exposed read-only.
 */
using System.Windows.Forms;

namespace SytaBex.CALVEFEN_TreeViewFT
{
    public class CALVEFEN_TreeViewEventArgsFT
    {
        #region Private Variables
        TreeNode m_selectedParentTreeNode;
        TreeNode m_selectedChildTreeNode;
        #endregion

        #region Constructor
        /// <summary>
        /// Either argument may be null; the two-level tree passes a null child whenever the event
        /// concerns a top-level node.
        /// </summary>
        public CALVEFEN_TreeViewEventArgsFT(TreeNode ptn, TreeNode chtn)
        {
            this.m_selectedParentTreeNode = ptn;
            this.m_selectedChildTreeNode = chtn;
        }//CALVEFEN_TreeViewEventArgsFT()
        #endregion

        #region Properties
        public TreeNode SelectedParentTreeNode
        {
            get { return this.m_selectedParentTreeNode; }
        }//SelectedParentTreeNode

        public TreeNode SelectedChildTreeNode
        {
            get { return this.m_selectedChildTreeNode; }
        }//SelectedChildTreeNode
        #endregion
    }//CALVEFEN_TreeViewEventArgsFT
}//namespace
