/*
 * Parallel test runs are turned off for the whole assembly because every test writes the same
 * static options, the thread culture and, in CloseTests, the same settings file. Running two tests
 * at once would let each see the other's values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OptionsHelper;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OptionsHelper.Tests
{
    /// <summary>
    /// Creates and shows the form as Program does, reaches its private members, and puts back every static
    /// option and the thread's culture when the test ends.
    /// </summary>
    public abstract class FormTestBase : IDisposable
    {
        /// <summary>
        /// Each option property paired with its value when the test began; RestoreOptions writes
        /// them back in this order.
        /// </summary>
        private readonly List<KeyValuePair<PropertyInfo, object>> saved = new List<KeyValuePair<PropertyInfo, object>>();
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        protected readonly StiOptionsHelperForm Form;

        protected FormTestBase()
        {
            // The prefix match takes StiOptions and every nested class, for example
            // StiOptions+Engine+Export. Options that are not serialized, such as
            // Designer.ShowGrid, are saved too. The snapshot is taken before the form is created,
            // so changes made by the form's constructor are also undone.
            foreach (var type in typeof(StiOptions).Assembly.GetTypes().Where(t => t.FullName.StartsWith("Stimulsoft.Report.StiOptions")))
                foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Static))
                    saved.Add(new KeyValuePair<PropertyInfo, object>(prop, prop.GetValue(null, null)));
            Form = new StiOptionsHelperForm();
            Form.Show();
        }

        protected T Field<T>(string name)
        {
            return Field<T>(Form, name);
        }

        protected static T Field<T>(StiOptionsHelperForm form, string name)
        {
            return (T)typeof(StiOptionsHelperForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        protected object Call(string name, params object[] args)
        {
            // The method is chosen by the runtime types of the arguments and only among non-public
            // instance methods. A null argument cannot be passed, because GetType on null throws.
            var method = typeof(StiOptionsHelperForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance,
                null, args.Select(a => a.GetType()).ToArray(), null);
            return method.Invoke(Form, args);
        }

        protected TreeNode ClassNode(string path)
        {
            // Paths start below the single root node: "Engine.Export" goes root, then Engine, then
            // Export. Single throws when a step has no matching child or several.
            var node = Field<TreeView>("tvProperties").Nodes[0];
            foreach (var name in path.Split('.'))
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            return node;
        }

        /// <summary>
        /// Moves one option of each value type away from its default.
        /// </summary>
        protected static void ChangeOptions()
        {
            StiOptions.Engine.AllowCache = false;
            StiOptions.Engine.CacheSize = 250;
            StiOptions.Engine.Zoom = 1.5;
            StiOptions.Engine.PreviewMode = StiPreviewMode.Wide;
            StiOptions.Engine.LogLevel = StiLevel.Professional;
            StiOptions.Engine.Export.Folder = "out";
            StiOptions.Engine.Export.Separator = '|';
            StiOptions.Viewer.ZoomStep = 0.25f;
            // Keeps the current family and size and only adds Bold.
            StiOptions.Viewer.Font = new Font(StiOptions.Viewer.Font, FontStyle.Bold);
            StiOptions.Viewer.WindowSize = new Size(640, 480);
            StiOptions.Viewer.Mode = StiPreviewMode.Compact;
        }

        protected void RestoreOptions()
        {
            foreach (var pair in saved)
                pair.Key.SetValue(null, pair.Value, null);
        }

        public virtual void Dispose()
        {
            Form.Dispose();
            RestoreOptions();
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
