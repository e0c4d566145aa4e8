/*
 * Keeps its own selection in m_SelectedNodes and shows it through node colours, while the built-in
 * selection is always cancelled. Mouse-down and node-click both go through SelectNode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GaldaRa
{
    // TreeView with multi-selection: a click selects one node, Ctrl+click adds or removes a node
    public class MyTreeView : TreeView
    {
        private ArrayList m_SelectedNodes = new ArrayList();

        public ArrayList SelectedNodes
        {
            // Returns the live list: changes made to it repaint nothing until the list is assigned
            // back.
            get { return m_SelectedNodes; }
            set
            {
                // The old nodes are unpainted first, so assigning the same list back after
                // changing it repaints every node it now holds.
                foreach (TreeNode node in m_SelectedNodes) ShowSel(node, false);
                m_SelectedNodes = value;
                foreach (TreeNode node in m_SelectedNodes) ShowSel(node, true);
            }
        }

        public void ClearAllSel()
        {
            foreach (TreeNode node in m_SelectedNodes) ShowSel(node, false);
            m_SelectedNodes.Clear();
        }

        internal void SelectNode(TreeNode node, Boolean bCtrl)
        {
            // Without Ctrl the set is emptied first, so a plain select always ends with just that
            // node; with Ctrl the node is toggled.
            if (!bCtrl) ClearAllSel();

            if (m_SelectedNodes.Contains(node))
            {
                m_SelectedNodes.Remove(node);
                ShowSel(node, false);
            }
            else
            {
                m_SelectedNodes.Add(node);
                ShowSel(node, true);
            }
        }

        private void ShowSel(TreeNode node, Boolean b)
        {
            // Color.Empty hands the node back to the tree's own colours.
            node.BackColor = b ? SystemColors.Highlight : Color.Empty;
            node.ForeColor = b ? SystemColors.HighlightText : Color.Empty;
        }

        // the selection is kept in SelectedNodes only
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            e.Cancel = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            TreeNode node = GetNodeAt(e.X, e.Y);
            if (node == null) return;

            // a selected node keeps the selection until the button is up: it may be dragged
            if ((ModifierKeys & Keys.Control) != 0) SelectNode(node, true);
            else if (!m_SelectedNodes.Contains(node)) SelectNode(node, false);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            // A plain click narrows the set to this node on release; a Ctrl-click was already
            // toggled on mouse-down, so it is skipped here.
            if ((ModifierKeys & Keys.Control) == 0) SelectNode(e.Node, false);
        }
    }
}
