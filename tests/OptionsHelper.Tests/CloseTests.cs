/*
 * Checks that closing the form with its close button stores the bounds and the widths of its
 * panes, so a new form starts with them. The test keeps the user's real settings file and puts it
 * back afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Base;
using Xunit;

namespace OptionsHelper.Tests
{
    public class CloseTests : FormTestBase
    {
        private static readonly string SettingsFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OptionsHelper", "Settings.txt");
        /// <summary>
        /// Field initializers run before the FormTestBase constructor, so this copy is taken before
        /// any form exists. Null means there was no file, and Dispose then deletes the one the test
        /// wrote.
        /// </summary>
        private readonly byte[] savedSettings = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;

        [Fact]
        public void ClosingStoresBoundsAndPaneSizesThatTheNextStartRestores()
        {
            Form.Bounds = new Rectangle(30, 40, 700, 500);
            Field<PropertyGrid>("propertyGrid1").Width = 300;
            Field<TreeView>("tvFind").Height = 120;

            Field<ToolStripButton>("biClose").PerformClick();

            using (var next = new StiOptionsHelperForm())
            {
                Assert.Equal(new Rectangle(30, 40, 700, 500), next.Bounds);
                Assert.Equal(300, Field<PropertyGrid>(next, "propertyGrid1").Width);
                Assert.Equal(120, Field<TreeView>(next, "tvFind").Height);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            if (savedSettings != null)
                File.WriteAllBytes(SettingsFile, savedSettings);
            else
                File.Delete(SettingsFile);
            // StiSettings keeps the file's lines in memory, so Load re-reads the restored file.
            // Without it, later tests in the same run would still see this test's bounds.
            StiSettings.Load();
        }
    }
}
