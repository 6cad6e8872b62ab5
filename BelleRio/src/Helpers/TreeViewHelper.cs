/*
 * Builds a two-level tree from a list of GPS or flight records and turns tree selections back into
 * numeric ids. FillTreeView names each parent node after the record's position in the list and
 * each child after the sample index of a marked sample. AddSelectedNode parses those names into
 * static fields that every caller shares, read through the two properties. PrepareTreeView sets
 * the images and menu before the tree is filled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using SytaBex.CALVEFEN_TreeViewFT;
using GarroVio;

namespace BelleRio.Helpers
{
    public static class TreeViewHelper
    {
        /// <summary>
        /// Both ids start at 0 before any selection and become -1 when they do not apply.
        /// </summary>
        private static int m_selectedRecordId = 0;
        private static int m_selectedMarkerId = 0;
        /// <summary>
        /// Check if it is a record or a marker. Set selected ids accordingly
        /// </summary>
        /// <param name="treeNode">The selected Node received by the event</param>
        public static void AddSelectedNode(TreeNode treeNode)
        {
            // A node with a parent is a marker: the parent's name is the record index and its own
            // name is the sample index. int.Parse throws if a name is not an integer.
            if (treeNode != null && treeNode.Parent is TreeNode)
            {
                m_selectedRecordId = int.Parse(treeNode.Parent.Name.Trim());
                m_selectedMarkerId = int.Parse(treeNode.Name.Trim());
            }
            else if (treeNode != null)
            {
                // A top-level node sets only the record id; the marker id is reset to -1 below.
                m_selectedRecordId = int.Parse(treeNode.Name.Trim());
            }
            // A null node clears both ids to -1.
            if (treeNode == null)
            {
                m_selectedMarkerId = -1;
                m_selectedRecordId = -1;
            }
            else if (treeNode.Parent == null) m_selectedMarkerId = -1; 


        }
        /// <summary>
        /// Every entry must be a GPS_Record when gps is true, otherwise a FlightRecord, or the
        /// casts throw. An empty list leaves the tree cleared and skips the collapse.
        /// </summary>
        public static void FillTreeView(ArrayList records, ObtenexTreeViewFT jtw, bool gps)
        {
            jtw.ClearAllNodes();
            if (records.Count != 0)
            {
                for (int i = 0; i < records.Count; i++)
                {
                    TreeNode record = new TreeNode();
                    // The name is the list position, so record 2 gets the name "2".
                    record.Name = i.ToString();
                    if (gps)
                    {
                        record.Text = ((GPS_Record)records[i]).Name;
                    }
                    else
                    {
                        record.Text = ((FlightRecord)records[i]).Name;
                    }
                    record.ImageIndex = 0;
                    jtw.AddNewParentNode(record);
                    if (gps)
                    {
                        for (int j = 0; j < ((GPS_Record)records[i]).TotalSamples; j++)
                        {
                            if (((GPS_Record)records[i]).IsMarkedAt(j))
                            {
                                TreeNode marker = new TreeNode();
                                // Markers at samples 3 and 7 get the names "3" and "7", not a
                                // running count.
                                marker.Name = j.ToString();
                                marker.Text = ((GPS_Record)records[i]).GetMarkerName(j);
                                marker.ImageIndex = 1;
                                // record.Index is read only after the parent has been added.
                                jtw.AddNewChildNode(record.Index, marker);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < ((FlightRecord)records[i]).TotalSamples; j++)
                        {
                            if (((FlightRecord)records[i]).IsMarkedAt(j))
                            {
                                TreeNode marker = new TreeNode();
                                marker.Name = j.ToString();
                                marker.Text = ((FlightRecord)records[i]).GetMarkerName(j);
                                marker.ImageIndex = 1;
                                jtw.AddNewChildNode(record.Index, marker);
                            }
                        }
                    }
                }
                jtw.CollapseAll(); 
            }
        }
        /// <summary>
        /// Call before FillTreeView.
        /// </summary>
        public static void PrepareTreeView(ImageList il, ContextMenuStrip cms, ObtenexTreeViewFT jtw)
        {
            jtw.ImageList = il;
            jtw.ContextMenuStrip = cms;
            jtw.ClearAllNodes();
        }
        public static int SelectedRecordId
        {
            get { return m_selectedRecordId; }
        }
        public static int SelectedMarkerId
        {
            get { return m_selectedMarkerId; }
        }
    }
}
