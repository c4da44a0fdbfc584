using System.IO;

namespace Report.Code.Util
{
    public static class Util
    {
        /// <summary>
        /// True for the dataset files *.set and *.xset.
        /// </summary>
        public static bool IsValidDatasetExtension(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLower();
            return extension == ".set" || extension == ".xset";
        }
    }
}
