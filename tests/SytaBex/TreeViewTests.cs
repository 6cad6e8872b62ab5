/*
 * Exercises two tree-view user controls: a two-level tree of flights with child markers, and a
 * flat tree with optional check boxes. Each test builds a small tree and subscribes to the
 * control's change events. It then drives the inner TreeView, which is held as the control's first
 * child, by invoking its protected On... methods through reflection. Finally it checks the
 * reported nodes, the control's chosen-node properties and the nodes that remain.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SytaBex.CALVEFEN_TreeViewFT;
using SytaBex.CALVEFEN_TreeViewST;
using Xunit;

namespace BelleRio.Tests.SytaBex
{
    public class TreeViewTests
    {
        // The controls react to their inner TreeView's events; raise those as the TreeView itself does.
        static TreeView Inner(UserControl c) { return (TreeView)c.Controls[0]; }

        /// <summary>
        /// Looks up an instance method, public or not, whose single parameter exactly matches the
        /// runtime type of args, so protected handlers can be called. A wrong name or type makes
        /// GetMethod return null and the Invoke call throw.
        /// </summary>
        static void Raise(TreeView tv, string method, object args)
        {
            tv.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { args.GetType() }, null).Invoke(tv, new[] { args });
        }

        static void Click(TreeView tv, TreeNode n, MouseButtons b)
        {
            // Passes one click at point (0,0); the node is given directly in the args.
            Raise(tv, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(n, b, 1, 0, 0));
        }

        static ObtenexTreeViewFT FlightTree(out TreeNode flight, out TreeNode marker)
        {
            var ft = new ObtenexTreeViewFT();
            flight = ft.AddNewParentNode(new TreeNode("Flight #1"));
            // The first argument is the parent's index, so 0 puts the marker under Flight #1,
            // added before Flight #2 exists.
            marker = ft.AddNewChildNode(0, new TreeNode("Marker"));
            ft.AddNewParentNode(new TreeNode("Flight #2"));
            return ft;
        }

        [Fact]
        public void FT_ChoosingNodesReportsParentAndChild()
        {
            TreeNode flight, marker;
            var ft = FlightTree(out flight, out marker);
            var seen = new List<CALVEFEN_TreeViewEventArgsFT>();
            ft.SelectedNodeIndexChanged += (s, e) => seen.Add(e);

            Click(Inner(ft), flight, MouseButtons.Left);
            Click(Inner(ft), marker, MouseButtons.Left);

            // Choosing a flight reports it with no child, and choosing a marker reports the marker
            // together with its flight.
            Assert.Same(flight, seen[0].SelectedParentTreeNode);
            Assert.Null(seen[0].SelectedChildTreeNode);
            Assert.Same(flight, seen[1].SelectedParentTreeNode);
            Assert.Same(marker, seen[1].SelectedChildTreeNode);
        }

        [Fact]
        public void FT_EditingLabelRenamesAndReportsButEmptyLabelIsSilent()
        {
            TreeNode flight, marker;
            var ft = FlightTree(out flight, out marker);
            var seen = new List<CALVEFEN_TreeViewEventArgsFT>();
            ft.SelectedNodeTextChanged += (s, e) => seen.Add(e);

            Raise(Inner(ft), "OnAfterLabelEdit", new NodeLabelEditEventArgs(marker, "Launch"));
            // An empty label raises no event, which the Single assertion below checks.
            Raise(Inner(ft), "OnAfterLabelEdit", new NodeLabelEditEventArgs(flight, ""));

            Assert.Equal("Launch", marker.Text);
            Assert.Single(seen);
            Assert.Same(flight, seen[0].SelectedParentTreeNode);
            Assert.Same(marker, seen[0].SelectedChildTreeNode);
        }

        [Fact]
        public void FT_RemoveSelectedNodeTakesChildOrWholeFlight()
        {
            TreeNode flight, marker;
            var ft = FlightTree(out flight, out marker);

            // With nothing chosen this must change nothing, as the count of two flights after the
            // marker's removal shows.
            ft.RemoveSelectedNode(); // nothing chosen yet
            Click(Inner(ft), marker, MouseButtons.Right);
            Assert.Same(marker, ft.SelectedChildTreeNode);
            ft.RemoveSelectedNode();
            Assert.Empty(flight.Nodes);
            Assert.Equal(2, Inner(ft).Nodes.Count);

            // Both buttons choose in this control, unlike the flat tree tested further down.
            Click(Inner(ft), flight, MouseButtons.Left);     // a left click chooses too
            ft.RemoveSelectedNode();
            Assert.Equal("Flight #2", Inner(ft).Nodes[0].Text);
            Assert.Single(Inner(ft).Nodes);
            // Flight #2 survives this second call, so removing Flight #1 also cleared the choice.
            ft.RemoveSelectedNode(); // the removed flight is no longer chosen
            Assert.Single(Inner(ft).Nodes);
        }

        [Fact]
        public void FT_ImageIndexesPerLevel()
        {
            TreeNode flight, marker;
            var ft = FlightTree(out flight, out marker);
            var deep = marker.Nodes.Add("deeper");
            deep.ImageIndex = 7;

            // Setting ImageList assigns images by level: flights get 0 and 1, markers get 2 and 3,
            // and deeper nodes keep their own index, here 7.
            ft.ImageList = new ImageList();

            Assert.Equal(new[] { 0, 1 }, new[] { flight.ImageIndex, flight.SelectedImageIndex });
            Assert.Equal(new[] { 2, 3 }, new[] { marker.ImageIndex, marker.SelectedImageIndex });
            Assert.Equal(7, deep.ImageIndex);
            // Index 1 is Flight #2, so the new marker gets image 2; there is no flight at index 5,
            // so null comes back.
            Assert.Equal(2, ft.AddNewChildNode(1, new TreeNode("M2")).ImageIndex);
            Assert.Null(ft.AddNewChildNode(5, new TreeNode("none")));
        }

        [Fact]
        public void FT_ReturnOnChildReportsOnlyItsParent()
        {
            TreeNode flight, marker;
            var ft = FlightTree(out flight, out marker);
            CALVEFEN_TreeViewEventArgsFT seen = null;
            ft.SelectedNodeIndexChanged += (s, e) => seen = e;
            // Sets the marker as selected directly, so the key handler starts from a child node.
            Inner(ft).SelectedNode = marker;

            ft.treeViewStd_KeyDown(ft, new KeyEventArgs(Keys.Return));

            Assert.Same(flight, seen.SelectedParentTreeNode);
            Assert.Null(seen.SelectedChildTreeNode);
        }

        [Fact]
        public void ST_RightClickSelectsAndMouseDownClears()
        {
            var st = new ObtenexTreeViewST();
            st.AddNewNode(new TreeNode("A"));
            var b = st.AddNewNode(new TreeNode("B"));
            var seen = new List<TreeNode>();
            st.SelectedNodeIndexChanged += (s, e) => seen.Add(e.SelectedTreeNode);

            // A left click still raises SelectedNodeIndexChanged with b but leaves
            // SelectedTreeNode null. A right click chooses b, and a mouse-down clears it and
            // reports null, giving the sequence b, b, null.
            Click(Inner(st), b, MouseButtons.Left);
            Assert.Null(st.SelectedTreeNode);
            Click(Inner(st), b, MouseButtons.Right);
            Assert.Same(b, st.SelectedTreeNode);
            Raise(Inner(st), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            Assert.Null(st.SelectedTreeNode);
            Assert.Equal(new TreeNode[] { b, b, null }, seen);
        }

        [Fact]
        public void ST_CheckingSelectsAndGetCheckedReturnsClones()
        {
            var st = new ObtenexTreeViewST { CheckBoxes = true };
            var a = st.AddNewNode(new TreeNode("A"));
            var b = st.AddNewNode(new TreeNode("B"));
            TreeNode reported = null;
            st.SelectedNodeCheckChanged += (s, e) => reported = e.SelectedTreeNode;

            // Checking b both reports it and makes it the chosen node.
            b.Checked = true;

            Assert.Same(b, reported);
            Assert.Same(b, st.SelectedTreeNode);
            var chosen = st.GetCheckedTreeNodes();
            Assert.Single(chosen);
            Assert.Equal("B", chosen[0].Text);
            // GetCheckedTreeNodes returns copies carrying the same text, not the nodes held in the
            // tree.
            Assert.NotSame(b, chosen[0]);

            // Removes b, chosen by the check, and leaves a as the only node.
            st.RemoveSelectedNode();
            Assert.Same(a, Inner(st).Nodes[0]);
            Assert.Single(Inner(st).Nodes);
            st.RemoveSelectedNode(); // the removed node is no longer chosen
            Assert.Single(Inner(st).Nodes);
        }
    }
}
