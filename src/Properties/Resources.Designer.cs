namespace OptionsHelper.Properties
{
    /// <summary>
    /// The images of Properties/Resources.resx, read through one ResourceManager.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("OptionsHelper.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ExpandAll
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ExpandAll"); }
        }

        internal static global::System.Drawing.Bitmap CollapseAll
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CollapseAll"); }
        }

        internal static global::System.Drawing.Bitmap Open
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Open"); }
        }

        internal static global::System.Drawing.Bitmap Save
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Save"); }
        }

        internal static global::System.Drawing.Bitmap Copy
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Copy"); }
        }

        internal static global::System.Drawing.Bitmap About
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("About"); }
        }
    }
}
