/*
 * Checks that the options tree has one expanded StiOptions root and lists Engine and Viewer in
 * that order. Designer is left out, since its only option is not serializable. Nested classes are
 * tagged with their type's full name, using + for nesting.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OptionsHelper.Tests
{
    public class TreeTests : FormTestBase
    {
        [Fact]
        public void TreeListsOptionClassesAndLeavesOutTheEmptyOne()
        {
            var root = Field<TreeView>("tvProperties").Nodes.Cast<TreeNode>().Single();

            Assert.Equal("StiOptions", root.Text);
            Assert.True(root.IsExpanded);
            Assert.Equal(new[] { "Engine", "Viewer" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Stimulsoft.Report.StiOptions+Engine+Export", ClassNode("Engine.Export").Tag);
        }
    }
}
