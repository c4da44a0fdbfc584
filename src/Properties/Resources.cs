using System.Drawing;
using System.IO;

namespace Report.Properties
{
    /// <summary>
    /// The icons of the file view, embedded from the Resources folder.
    /// </summary>
    internal static class Resources
    {
        internal static Icon ds_closedfolder
        {
            get { return LoadIcon("ds_closedfolder.ico"); }
        }

        internal static Icon ds_file
        {
            get { return LoadIcon("ds_file.ico"); }
        }

        private static Icon LoadIcon(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Report.Resources." + name))
            {
                return new Icon(stream);
            }
        }
    }
}
