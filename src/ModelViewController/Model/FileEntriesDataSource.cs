/*
 * Bindable, sortable list of the entries of one folder for the file view. Setting SelectedFolder
 * refills it with the folder's subdirectories followed by its report files. Subdirectories get an
 * empty size and date, which TreeController.IsFolder relies on. Files carry a size formatted by
 * Shlwapi and their last write time, and are ordered oldest first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Report.Code.ModelViewController.Model.Interfaces;
using System.Runtime.InteropServices;

namespace Report.Code.ModelViewController.Model
{
    public class FileEntriesDataSource: Report.Code.Util.SortableBindingList<IFileEntry>
    {
        private string m_selectedFolder;

        /// <summary>
        /// Native Shlwapi call that writes a human-readable byte count into buffer; bufferSize is
        /// the buffer's capacity in characters.
        /// </summary>
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

        /// <summary>
        /// Semicolon-separated patterns; TreeController splits and uses the same string, so the
        /// file view and the tree accept the same file types.
        /// </summary>
        public string ReportExtensionFilter
        {
            get
            {
                return "*.set;*.xset;*.png;*.jpg;*.bmp";
            }
        }
        /// <summary>
        /// The stored folder changes only after SetFolder returns.
        /// </summary>
        public string SelectedFolder
        {
            get
            {
                return m_selectedFolder;
            }
            set
            {
                SetFolder(value);
                m_selectedFolder = value;
            }
        }

        private void SetFolder(string folder)
        {
            Clear();
            DirectoryInfo di = new DirectoryInfo(folder);
            // Change notifications are off during the bulk add, and a single ResetBindings
            // follows, so bound views redraw once instead of once per entry.
            RaiseListChangedEvents = false;
            System.Drawing.Image icon = Report.Properties.Resources.ds_closedfolder.ToBitmap();
            DirectoryInfo[] directories = di.GetDirectories();
            foreach (DirectoryInfo item in directories)
            {
                string name = item.Name;
                string size="";
                string lastModified="";
                Add (new FileEntryImpl(icon,name, size, lastModified));
            }

            icon = Report.Properties.Resources.ds_file.ToBitmap();
            string[] filterExt = ReportExtensionFilter.Split(';');
            List<FileInfo> files = new List<FileInfo>();
            foreach (String filter in filterExt)
            {
                files.AddRange(di.GetFiles(filter));
            }

            files.Sort((x, y) => x.LastWriteTime.CompareTo(y.LastWriteTime));   // last file is at the bottom of the list

            string fileSize;
            foreach (FileInfo item in files)
            {
                string name = item.Name;
                StringBuilder sb = new StringBuilder();
                StrFormatByteSize(item.Length, sb, 100);
                fileSize = sb.ToString();
                string lastModified = item.LastWriteTime.ToString();
                Add (new FileEntryImpl(icon, name, fileSize, lastModified));
            }

            RaiseListChangedEvents = true;
            ResetBindings();
        }

    }
}
