/*
 * Read-only row for the file view: the constructor stores an icon and three display strings, and
 * each property returns its field unchanged.
 */
using System.Drawing;
using Report.Code.ModelViewController.Model.Interfaces;

namespace Report.Code.ModelViewController.Model
{
    public class FileEntryImpl : IFileEntry
    {
        private Image m_icon;
        private string m_name;
        /// <summary>
        /// Kept as text; the file view treats an empty Size as a folder, which a double-click
        /// opens.
        /// </summary>
        private string m_size;
        private string m_lastModified;

        public FileEntryImpl(Image icon, string name, string size, string lastModified)
        {
            m_icon = icon;
            m_name = name;
            m_size = size;
            m_lastModified = lastModified;
        }

        public Image Icon { get { return m_icon; } }
        public string Name { get { return m_name; } }
        public string Size { get { return m_size; } }
        public string LastModified { get { return m_lastModified; } }
    }
}
