/*
 * Carries the single node that the flat tree control reports in its selection, label and check
 * events; it is fixed at construction and is null when the selection is cleared.
 */
using System.Windows.Forms;

namespace SytaBex.CALVEFEN_TreeViewST
{
    public class CALVEFEN_TreeViewEventArgsST
    {
        #region Private Variables
        TreeNode m_selectedTreeNode;
        #endregion

        #region Constructor
        public CALVEFEN_TreeViewEventArgsST(TreeNode tn)
        {
            this.m_selectedTreeNode = tn;
        }//CALVEFEN_TreeViewEventArgsST()
        #endregion

        #region Properties
        public TreeNode SelectedTreeNode
        {
            get { return this.m_selectedTreeNode; }
        }//SelectedTreeNode
        #endregion
    }//CALVEFEN_TreeViewEventArgsST
}//namespace
