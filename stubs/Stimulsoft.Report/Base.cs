// Stand-in for the report engine: type finding, object creation, settings and form state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Stimulsoft.Base
{
    public static class StiTypeFinder
    {
        /// <summary>
        /// Resolves an assembly-qualified type name. When the full assembly name does not load
        /// (another version or key), the type is looked up by the simple assembly name among the
        /// loaded assemblies. Returns null when there is no such type.
        /// </summary>
        public static Type GetType(string typeName)
        {
            var type = Type.GetType(typeName, false);
            if (type != null)
                return type;

            var parts = typeName.Split(',');
            if (parts.Length < 2)
                return null;

            var assemblyName = parts[1].Trim();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.GetName().Name == assemblyName)
                    return assembly.GetType(parts[0].Trim(), false);
            }
            return null;
        }
    }

    public static class StiActivator
    {
        public static object CreateObject(Type type, object[] arguments)
        {
            return Activator.CreateInstance(type, arguments);
        }
    }

    /// <summary>
    /// Settings kept as "section.key=value" lines in one file under the user's application-data
    /// folder.
    /// </summary>
    public static class StiSettings
    {
        private static Dictionary<string, string> values;

        private static string FileName
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "OptionsHelper", "Settings.txt");
            }
        }

        public static void Load()
        {
            values = new Dictionary<string, string>();
            if (!File.Exists(FileName))
                return;

            foreach (var line in File.ReadAllLines(FileName))
            {
                int index = line.IndexOf('=');
                if (index > 0)
                    values[line.Substring(0, index)] = line.Substring(index + 1);
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            var lines = new List<string>();
            foreach (var pair in Values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(FileName, lines.ToArray());
        }

        public static void Set(string section, string key, object value)
        {
            Values[section + "." + key] = Convert.ToString(value);
        }

        public static int GetInt(string section, string key, int defaultValue)
        {
            string value;
            int result;
            if (Values.TryGetValue(section + "." + key, out value) && int.TryParse(value, out result))
                return result;
            return defaultValue;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    Load();
                return values;
            }
        }
    }

    public static class StiFormHelper
    {
        /// <summary>
        /// Hands back the location and size stored under the key; they stay as given when none is
        /// stored.
        /// </summary>
        public static void LoadStateForm(Form form, string key, ref Point location, ref Size size)
        {
            location = new Point(StiSettings.GetInt(key, "Left", location.X), StiSettings.GetInt(key, "Top", location.Y));
            size = new Size(StiSettings.GetInt(key, "Width", size.Width), StiSettings.GetInt(key, "Height", size.Height));
        }

        public static void SaveStateForm(Form form, string key)
        {
            StiSettings.Set(key, "Left", form.Left);
            StiSettings.Set(key, "Top", form.Top);
            StiSettings.Set(key, "Width", form.Width);
            StiSettings.Set(key, "Height", form.Height);
        }
    }
}
