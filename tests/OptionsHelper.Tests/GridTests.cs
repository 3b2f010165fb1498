/*
 * Tests the property grid. Selecting a class node shows an object that carries that class's
 * serializable static options, with their live values, categories, descriptions and default state.
 * Edits made through the grid's own entries, including a member of the Font, reach the static
 * properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Stimulsoft.Report;
using Xunit;

namespace OptionsHelper.Tests
{
    public class GridTests : FormTestBase
    {
        private PropertyGrid Grid
        {
            get { return Field<PropertyGrid>("propertyGrid1"); }
        }

        private GridItem Item(string label)
        {
            // Climbs from the selected entry to the grid's root. Item then looks at the root's
            // children and, inside category entries, one level further, so both the categorized
            // and the alphabetical view work. Single throws when the label is missing or repeated.
            var root = Grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            return root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItemType == GridItemType.Category ? c.GridItems.Cast<GridItem>() : new[] { c }).Single(i => i.Label == label);
        }

        // What a user's edit in the grid does: the grid's own entry takes the value and raises PropertyValueChanged.
        private static void Edit(GridItem item, object value)
        {
            // The second slot receives an error text as an out value. It becomes the assertion
            // message when SetValue returns false.
            var args = new object[] { value, null };
            Assert.True((bool)item.GetType().GetMethod("SetValue").Invoke(item, args), (string)args[1]);
        }

        [Fact]
        public void SelectingAClassShowsItsSerializableOptionsWithLiveValues()
        {
            StiOptions.Engine.CacheSize = 7;
            StiOptions.Engine.PreviewMode = StiPreviewMode.Compact;

            Field<TreeView>("tvProperties").SelectedNode = ClassNode("Engine");

            var props = TypeDescriptor.GetProperties(Grid.SelectedObject).Cast<PropertyDescriptor>().ToDictionary(p => p.Name);
            // Only the five Engine properties marked StiSerializable appear. IsRendering is left
            // out, and the nested Export class's options are not mixed in.
            Assert.Equal(new[] { "AllowCache", "CacheSize", "LogLevel", "PreviewMode", "Zoom" }, props.Keys.OrderBy(k => k));
            Assert.Equal(7, props["CacheSize"].GetValue(Grid.SelectedObject));
            Assert.Equal(StiPreviewMode.Compact, props["PreviewMode"].GetValue(Grid.SelectedObject));
            Assert.Equal("Cache", props["CacheSize"].Category);
            Assert.Equal("How many pages are kept in memory.", props["CacheSize"].Description);
            // PreviewMode was set to Compact against a default of Standard, so it counts as
            // changed. AllowCache still equals its DefaultValue of true.
            Assert.True(props["PreviewMode"].ShouldSerializeValue(Grid.SelectedObject));
            Assert.False(props["AllowCache"].ShouldSerializeValue(Grid.SelectedObject));
        }

        [Fact]
        public void GridEditsWriteTheStaticOptionsIncludingAFontMember()
        {
            Field<TreeView>("tvProperties").SelectedNode = ClassNode("Viewer");
            // A Size default is copied too, so the unchanged size is not shown as changed.
            Assert.False(TypeDescriptor.GetProperties(Grid.SelectedObject)["WindowSize"].ShouldSerializeValue(Grid.SelectedObject));

            Edit(Item("ZoomStep"), 0.5f);
            var font = Item("Font");
            font.Expanded = true;
            // Bold is a child entry of the expanded Font. Setting it makes the grid build a new
            // Font that keeps size 8, as the asserts below check.
            Edit(font.GridItems.Cast<GridItem>().Single(i => i.Label == "Bold"), true);
            // In the alphabetical view a top-level option hangs from the grid's root.
            Grid.PropertySort = PropertySort.Alphabetical;
            // With no category entries in this view, Item finds Opacity at the root's first level.
            Edit(Item("Opacity"), (byte)128);

            Assert.Equal(0.5f, StiOptions.Viewer.ZoomStep);
            Assert.True(StiOptions.Viewer.Font.Bold);
            Assert.Equal(8f, StiOptions.Viewer.Font.Size);
            Assert.Equal(128, StiOptions.Viewer.Opacity);
        }
    }
}
