/*
 * Tests the find box and the tree's context menu. A search lists matching option paths in a second
 * tree, double-clicking a match selects its class node and puts that class in the grid, and expand
 * all and collapse all leave the root open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OptionsHelper.Tests
{
    public class FindTests : FormTestBase
    {
        [Fact]
        public void FindListsMatchesAndDoubleClickSelectsTheirClass()
        {
            // The box must be laid out wide enough to click and type in.
            Assert.True(Field<ToolStripTextBox>("tbFind").Bounds.Width >= 230);
            // The upper-case query still finds Zoom and ZoomStep, so matching ignores case.
            Field<ToolStripTextBox>("tbFind").Text = "ZOOM";
            Field<ToolStripButton>("btFind").PerformClick();

            var found = Field<TreeNode>("propertiesFound").Nodes.Cast<TreeNode>().ToList();
            // The results are sorted before the comparison, so the order in which the form adds
            // them does not matter.
            Assert.Equal(new[] { "Stimulsoft.Report.StiOptions.Engine.Zoom", "Stimulsoft.Report.StiOptions.Viewer.ZoomStep" },
                found.Select(n => n.Text).OrderBy(t => t));
            Assert.True(Field<TreeView>("tvFind").Visible);

            var tvFind = Field<TreeView>("tvFind");
            tvFind.SelectedNode = found.Single(n => n.Text.EndsWith("ZoomStep"));
            // The handler is called through reflection; the runtime types of the sender and the
            // empty args decide which method signature is looked up.
            Call("tvFind_DoubleClick", tvFind, EventArgs.Empty);

            Assert.Same(ClassNode("Viewer"), Field<TreeView>("tvProperties").SelectedNode);
            Assert.NotNull(Field<PropertyGrid>("propertyGrid1").SelectedObject.GetType().GetProperty("ZoomStep"));
        }

        [Fact]
        public void ExpandAllAndCollapseAllKeepTheRootOpen()
        {
            Field<ToolStripMenuItem>("ciExpandAll").PerformClick();
            Assert.True(ClassNode("Engine").IsExpanded);

            Field<ToolStripMenuItem>("ciCollapseAll").PerformClick();
            Assert.False(ClassNode("Engine").IsExpanded);
            Assert.True(Field<TreeView>("tvProperties").Nodes[0].IsExpanded);
        }
    }
}
