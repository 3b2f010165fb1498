// Stand-in for the report engine: localization, the about dialog and the options helpers.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Base.Localization
{
    public static class StiLocalization
    {
        internal static XmlDocument Document;

        public static string Get(string category, string key)
        {
            return Document.DocumentElement[category][key].InnerText;
        }
    }
}

namespace Stimulsoft.Report
{
    public static class StiConfig
    {
        /// <summary>
        /// Loads the English localization file shipped inside this assembly.
        /// </summary>
        public static void LoadDefaultLocalization()
        {
            var document = new XmlDocument();
            using (var stream = typeof(StiConfig).Assembly.GetManifestResourceStream("en.xml"))
                document.Load(stream);
            StiLocalization.Document = document;
        }
    }

    public class StiAboutForm : Form
    {
        public StiAboutForm()
        {
            var name = Assembly.GetEntryAssembly().GetName();
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 90);
            Controls.Add(new Label { Text = "Options Helper " + name.Version, AutoSize = true, Location = new Point(12, 12) });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(170, 55) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}

namespace Stimulsoft.Report.Helper
{
    public static class StiFontHelpers
    {
        /// <summary>
        /// The default font of each font option index; the font options start from these.
        /// </summary>
        internal static readonly Font[] DefaultFonts = { new Font("Arial", 8f) };

        public static bool CheckFont(int index, Font font)
        {
            return DefaultFonts[index].Equals(font);
        }
    }
}

namespace Stimulsoft.Report.Helpers
{
    public static class StiOptionsHelper
    {
        /// <summary>
        /// Reads a file written by the Options Helper: under the root StiOptionsHelper, one element
        /// per option, named after the static property, with the options class in its "type"
        /// attribute and the value as text in its "value" element (en-US culture).
        /// </summary>
        public static void LoadOptions(Stream stream)
        {
            var document = new XmlDocument();
            document.Load(stream);

            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null || element["value"] == null)
                    continue;

                var type = StiTypeFinder.GetType(element.GetAttribute("type") + ", Stimulsoft.Report");
                var prop = type.GetProperty(element.Name, BindingFlags.Public | BindingFlags.Static);
                prop.SetValue(null, ReadValue(prop, element["value"].InnerText), null);
            }
        }

        private static object ReadValue(PropertyInfo prop, string text)
        {
            var culture = new CultureInfo("en-US", false);
            var type = prop.PropertyType;

            if (type.IsEnum)
                return Enum.ToObject(type, int.Parse(text, culture));

            if (type == typeof(StiLevel?))
                return (StiLevel)int.Parse(text, culture);

            if (type == typeof(Font))
            {
                var parts = text.Split(',');
                return new Font(parts[0], float.Parse(parts[1], culture), (FontStyle)int.Parse(parts[2], culture),
                    (GraphicsUnit)int.Parse(parts[3], culture), byte.Parse(parts[4], culture), bool.Parse(parts[5]));
            }

            if (type == typeof(Size))
            {
                var parts = text.Split(',');
                return new Size(int.Parse(parts[0], culture), int.Parse(parts[1], culture));
            }

            // An object option is written only when it holds an enum: the value keeps the enum
            // type that the option holds now.
            if (type == typeof(object))
                return Enum.ToObject(prop.GetValue(null, null).GetType(), int.Parse(text, culture));

            return Convert.ChangeType(text, type, culture);
        }
    }
}
