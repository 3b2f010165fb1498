/*
 * Tests the code tab. The editor shows the text that the private GetCode method returns, and that
 * text is kept until an option is edited through the grid. The copy button shows only on the code
 * tab and copies that text. The generated C# and Visual Basic assign each changed option with
 * literals written in that language's syntax.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Stimulsoft.Report;
using Xunit;

namespace OptionsHelper.Tests
{
    public class CodeTests : FormTestBase
    {
        [Fact]
        public void CodeTabShowsTheCodeUntilAnEditAndCopiesIt()
        {
            var tabs = Field<TabControl>("tabControl1");
            tabs.SelectedTab = Field<TabPage>("tiCSharpCode");
            var code = Field<Control>("CSharpSyntaxEditor").Text;
            // Judging by the other test's asserts, true asks GetCode for C# and false for Visual
            // Basic.
            Assert.Equal(Call("GetCode", true), code);
            Assert.True(Field<ToolStripButton>("biCopyToClipboard").Visible);

            Field<ToolStripButton>("biCopyToClipboard").PerformClick();
            Assert.Equal(code, Clipboard.GetText());

            // Without an edit through the grid the text is not rebuilt.
            StiOptions.Engine.CacheSize = 1;
            // Setting the static directly bypasses the grid's PropertyValueChanged, so returning
            // to the code tab still shows the old text even though CacheSize is now 1.
            tabs.SelectedTab = Field<TabPage>("tiProperties");
            Assert.False(Field<ToolStripButton>("biCopyToClipboard").Visible);
            tabs.SelectedTab = Field<TabPage>("tiCSharpCode");
            Assert.Equal(code, Field<Control>("CSharpSyntaxEditor").Text);
        }

        [Fact]
        public void GeneratedCodeSetsChangedOptionsInEachLanguage()
        {
            // Literals are written with '.' whatever the culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // ChangeOptions moves each option the asserts expect. Font and Folder are then
            // overwritten so that a size of 8.5 and a backslash get checked; under de-DE, 8.5
            // would print as 8,5 if the culture were used.
            ChangeOptions();
            StiOptions.Viewer.Font = new Font(StiOptions.Viewer.Font.FontFamily, 8.5f, FontStyle.Bold);
            StiOptions.Engine.Export.Folder = @"C:\out";
            // The family name is read back rather than assumed, because the installed fonts decide
            // which family a new Font receives.
            var name = StiOptions.Viewer.Font.Name;

            var cs = (string)Call("GetCode", true);
            Assert.StartsWith("private void InitializeOptions()\r\n{\r\n", cs);
            Assert.EndsWith(";\r\n}", cs);
            Assert.Contains("    Stimulsoft.Report.StiOptions.Engine.AllowCache = false;\r\n", cs);
            Assert.Contains("Viewer.ZoomStep = 0.25f;\r\n", cs);
            Assert.Contains("Engine.Zoom = 1.5d;\r\n", cs);
            Assert.Contains("Engine.PreviewMode = Stimulsoft.Report.StiPreviewMode.Wide;\r\n", cs);
            // The expected constructor takes the name, the size with an f suffix, the style, and
            // the unit and charset (Point and 1, which the shorter Font constructor fills in),
            // then false for a non-vertical font.
            Assert.Contains("Viewer.Font = new Font(\"" + name + "\", 8.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 1, false);\r\n", cs);
            Assert.Contains("Viewer.WindowSize = new Size(640, 480);\r\n", cs);
            // C# doubles the backslash in C:\out inside the string literal. The Visual Basic
            // output below keeps a single one, since VB strings have no backslash escapes.
            Assert.Contains("Engine.Export.Folder = \"C:\\\\out\";\r\n", cs);
            Assert.Contains("Engine.Export.Separator = '|';\r\n", cs);
            Assert.Contains("Engine.LogLevel = Stimulsoft.Base.StiLevel.Professional;\r\n", cs);
            // Opacity is still at its default of 255, so no line is written for it.
            Assert.DoesNotContain("Opacity", cs);

            var vb = (string)Call("GetCode", false);
            Assert.StartsWith("Private Sub InitializeOptions()\r\n", vb);
            Assert.EndsWith("\r\nEnd Sub", vb);
            // Visual Basic lines end without a semicolon, booleans are written False, and a char
            // literal is written as "|"c.
            Assert.DoesNotContain(";", vb);
            Assert.Contains("    Stimulsoft.Report.StiOptions.Engine.AllowCache = False\r\n", vb);
            Assert.Contains("Viewer.ZoomStep = 0.25F\r\n", vb);
            // A double gets no suffix in Visual Basic, while C# writes 1.5d.
            Assert.Contains("Engine.Zoom = 1.5\r\n", vb);
            Assert.Contains("Viewer.Font = New Font(\"" + name + "\", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 1, False)\r\n", vb);
            Assert.Contains("Viewer.WindowSize = New Size(640, 480)\r\n", vb);
            Assert.Contains("Engine.Export.Folder = \"C:\\out\"\r\n", vb);
            Assert.Contains("Engine.Export.Separator = \"|\"c\r\n", vb);
            Assert.Contains("Engine.LogLevel = Stimulsoft.Base.StiLevel.Professional\r\n", vb);
        }
    }
}
