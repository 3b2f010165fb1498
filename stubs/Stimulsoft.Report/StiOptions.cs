// Stand-in for the report engine: a small invented set of static options, one of each value type the Options Helper handles.
using System.ComponentModel;
using System.Drawing;
using Stimulsoft.Base;
using Stimulsoft.Base.Serializing;
using Stimulsoft.Report.Helper;

namespace Stimulsoft.Report
{
    public enum StiPreviewMode
    {
        Standard,
        Compact,
        Wide
    }

    public sealed class StiOptions
    {
        public sealed class Engine
        {
            [StiSerializable]
            [DefaultValue(true)]
            [Category("Cache")]
            [Description("Keeps rendered pages in memory.")]
            public static bool AllowCache { get; set; } = true;

            [StiSerializable]
            [DefaultValue(100)]
            [Category("Cache")]
            [Description("How many pages are kept in memory.")]
            public static int CacheSize { get; set; } = 100;

            [StiSerializable]
            [DefaultValue(1d)]
            [Category("Render")]
            [Description("Zoom used when rendering.")]
            public static double Zoom { get; set; } = 1d;

            [StiSerializable]
            [DefaultValue(StiPreviewMode.Standard)]
            [Category("Render")]
            [Description("How pages are laid out in the preview.")]
            public static StiPreviewMode PreviewMode { get; set; } = StiPreviewMode.Standard;

            [StiSerializable]
            [Category("Render")]
            [Description("Level of detail of the render log; none when empty.")]
            public static StiLevel? LogLevel { get; set; }

            [Description("Not saved: set by the engine at run time.")]
            public static bool IsRendering { get; set; }

            public sealed class Export
            {
                [StiSerializable]
                [DefaultValue("")]
                [Category("Export")]
                [Description("Folder that exported files go to.")]
                public static string Folder { get; set; } = "";

                [StiSerializable]
                [DefaultValue(';')]
                [Category("Export")]
                [Description("Separator between values in text exports.")]
                public static char Separator { get; set; } = ';';
            }
        }

        public sealed class Viewer
        {
            [StiSerializable]
            [DefaultValue(0.1f)]
            [Category("Zoom")]
            [Description("Step of the zoom buttons.")]
            public static float ZoomStep { get; set; } = 0.1f;

            [StiSerializable]
            [DefaultValue((byte)255)]
            [Category("Appearance")]
            [Description("Opacity of the viewer window.")]
            public static byte Opacity { get; set; } = 255;

            [StiSerializable]
            [StiOptionsFontHelper(0)]
            [Category("Appearance")]
            [Description("Font of the viewer's texts.")]
            public static Font Font { get; set; } = StiFontHelpers.DefaultFonts[0];

            [StiSerializable]
            [DefaultValue(typeof(Size), "0, 0")]
            [Category("Appearance")]
            [Description("Size of the viewer window; the engine chooses when empty.")]
            public static Size WindowSize { get; set; } = Size.Empty;

            [StiSerializable]
            [DefaultValue(StiPreviewMode.Wide)]
            [StiOptionsUniversalTypeObject(StiOptionsUniversalType.Enum)]
            [Category("Appearance")]
            [Description("Preview mode of the viewer, held as an object.")]
            public static object Mode { get; set; } = StiPreviewMode.Wide;
        }

        public sealed class Designer
        {
            public static bool ShowGrid { get; set; } = true;
        }
    }
}
