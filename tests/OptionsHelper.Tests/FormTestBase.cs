using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OptionsHelper;
using Stimulsoft.Report;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OptionsHelper.Tests
{
    /// <summary>
    /// Creates and shows the form as Program does, reaches its private members, and puts back every static
    /// option when the test ends.
    /// </summary>
    public abstract class FormTestBase : IDisposable
    {
        private readonly List<KeyValuePair<PropertyInfo, object>> saved = new List<KeyValuePair<PropertyInfo, object>>();
        protected readonly StiOptionsHelperForm Form;

        protected FormTestBase()
        {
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
            var method = typeof(StiOptionsHelperForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance,
                null, args.Select(a => a.GetType()).ToArray(), null);
            return method.Invoke(Form, args);
        }

        protected TreeNode ClassNode(string path)
        {
            var node = Field<TreeView>("tvProperties").Nodes[0];
            foreach (var name in path.Split('.'))
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            return node;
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
        }
    }
}
