/*
 * Unit tests of two controls: MyTreeView's selection rules and colours, driven through SelectNode
 * and SelectedNodes, and DanteMultiFlow's OK path with two of three channels checked.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GaldaRa.Tests
{
    public class ControlTests
    {
        [Fact]
        public void TreeClickSelectsOneNodeAndCtrlClickAddsOrRemoves()
        {
            var tree = new MyTreeView();
            TreeNode dev = tree.Nodes.Add("Dev");
            TreeNode a = dev.Nodes.Add("01"), b = dev.Nodes.Add("02"), c = dev.Nodes.Add("03");

            // A plain select followed by two Ctrl selects builds the set in call order: a, b, c.
            tree.SelectNode(a, false);
            tree.SelectNode(b, true);
            tree.SelectNode(c, true);
            Assert.Equal(new object[] { a, b, c }, tree.SelectedNodes.ToArray());
            Assert.Equal(SystemColors.Highlight, b.BackColor);

            // Ctrl on a node that is already selected removes it and restores its default colour.
            tree.SelectNode(b, true);
            Assert.Equal(new object[] { a, c }, tree.SelectedNodes.ToArray());
            Assert.Equal(Color.Empty, b.BackColor);

            // A plain select drops a and c and leaves only b.
            tree.SelectNode(b, false);
            Assert.Equal(new object[] { b }, tree.SelectedNodes.ToArray());
            Assert.Equal(Color.Empty, a.BackColor);

            // the list read, changed and given back stays the selection
            ArrayList nodes = tree.SelectedNodes;
            nodes.Add(c);
            tree.SelectedNodes = nodes;
            Assert.Equal(new object[] { b, c }, tree.SelectedNodes.ToArray());
            Assert.Equal(SystemColors.Highlight, c.BackColor);

            tree.ClearAllSel();
            Assert.Empty(tree.SelectedNodes);
            Assert.Equal(Color.Empty, b.BackColor);
        }

        [Fact]
        public void MultiFlowReturnsTheCheckedChannelsUpToItsLimit()
        {
            using (var dlg = new DanteMultiFlow(new ArrayList { "01", "02", "03" }, 2))
            {
                // Show makes the OK button visible, which PerformClick needs before it raises
                // Click.
                dlg.Show();
                var list = (CheckedListBox)dlg.Controls.Find("ChList", true)[0];
                list.SetItemChecked(0, true);
                list.SetItemChecked(2, true);

                ((Button)dlg.Controls.Find("OKBtn", true)[0]).PerformClick();

                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // pRetLst keeps the list order, and two checked items stay within the limit of 2.
                Assert.Equal(new object[] { "01", "03" }, dlg.pRetLst.ToArray());
            }
        }
    }
}
