/*
 * Folder browser: a read-only path box with an Up button sits above a single-selection, read-only
 * grid whose rows are IFileEntry objects from DataSource, which the control never fills itself.
 * Setting CurrentFullFolder normalises the path, raises FolderChanged and then clears the
 * selection. Grid selection changes are forwarded as SelectionChanged only outside that step.
 * Double-clicking a row with an empty Size opens that subfolder, and Up moves to the parent
 * folder; both go through the CurrentFullFolder setter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Report.Code.ModelViewController.Model.Interfaces;

namespace Report.Code.ModelViewController.View.UserControls.DataSetUserControls
{
    public delegate void FolderChangedEventHandler(string newFolder);

    /// <summary>
    /// Shows the folders and supported files of one folder; double-click opens a folder.
    /// </summary>
    public class FileViewUserControl : UserControl
    {
        internal TextBox folderTextBox = new TextBox();
        internal Button upButton = new Button();
        internal DataGridView dataGridView = new DataGridView();
        private string m_currentFullFolder;
        /// <summary>
        /// True while the CurrentFullFolder setter runs, so selection changes caused by rebinding
        /// or clearing the grid are not passed on as user selections.
        /// </summary>
        private bool m_changingFolder;

        public event FolderChangedEventHandler FolderChanged;

        /// <summary>
        /// The user selected another entry.
        /// </summary>
        public event EventHandler SelectionChanged;

        public FileViewUserControl()
        {
            folderTextBox.ReadOnly = true;
            folderTextBox.Dock = DockStyle.Fill;
            upButton.Text = "Up";
            upButton.Dock = DockStyle.Right;
            upButton.Width = 50;
            upButton.Click += (sender, e) => GoUp();

            Panel pathPanel = new Panel();
            pathPanel.Dock = DockStyle.Top;
            pathPanel.Height = 24;
            pathPanel.Controls.Add(folderTextBox);
            pathPanel.Controls.Add(upButton);

            dataGridView.Dock = DockStyle.Fill;
            dataGridView.ReadOnly = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.MultiSelect = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.AutoGenerateColumns = false;
            // With AutoGenerateColumns off, only these four columns show, each bound by
            // DataPropertyName to the IFileEntry property of that name.
            dataGridView.Columns.Add(new DataGridViewImageColumn { DataPropertyName = "Icon", HeaderText = "", Width = 24, SortMode = DataGridViewColumnSortMode.NotSortable });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Name", Width = 200, SortMode = DataGridViewColumnSortMode.Automatic });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Size", HeaderText = "Size", Width = 80, SortMode = DataGridViewColumnSortMode.Automatic });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LastModified", HeaderText = "Last Modified", Width = 140, SortMode = DataGridViewColumnSortMode.Automatic });
            // A double-click on the header row gives RowIndex -1, which OpenFolder ignores.
            dataGridView.CellDoubleClick += (sender, e) => OpenFolder(e.RowIndex);
            dataGridView.SelectionChanged += (sender, e) =>
            {
                if (!m_changingFolder && SelectionChanged != null) SelectionChanged(this, e);
            };

            Controls.Add(dataGridView);
            Controls.Add(pathPanel);
        }

        public object DataSource
        {
            get { return dataGridView.DataSource; }
            set { dataGridView.DataSource = value; }
        }

        /// <summary>
        /// The folder shown; setting it shows that folder.
        /// </summary>
        public string CurrentFullFolder
        {
            get { return m_currentFullFolder; }
            set
            {
                // GetFullPath makes a relative path absolute against the current directory and
                // throws on an invalid path before any field changes.
                m_currentFullFolder = Path.GetFullPath(value);
                folderTextBox.Text = m_currentFullFolder;
                m_changingFolder = true;
                if (FolderChanged != null) FolderChanged(m_currentFullFolder);
                // Cleared after FolderChanged so that no row is selected in the new folder and
                // SelectedIndex reads -1 until the user picks one.
                dataGridView.ClearSelection();
                m_changingFolder = false;
            }
        }

        /// <summary>
        /// Index of the selected entry in the data source, -1 when none.
        /// </summary>
        public int SelectedIndex
        {
            get { return dataGridView.SelectedRows.Count == 0 ? -1 : dataGridView.SelectedRows[0].Index; }
        }

        private void GoUp()
        {
            // GetParent returns null at a drive root, so Up does nothing there or before any
            // folder is set.
            DirectoryInfo parent = m_currentFullFolder == null ? null : Directory.GetParent(m_currentFullFolder);
            if (parent != null) CurrentFullFolder = parent.FullName;
        }

        private void OpenFolder(int rowIndex)
        {
            if (rowIndex < 0) return;
            IFileEntry entry = (IFileEntry)dataGridView.Rows[rowIndex].DataBoundItem;
            // Files keep the current folder, while a folder name is appended: for example,
            // "C:\Data" and "Run1" give "C:\Data\Run1".
            if (entry.Size == "") CurrentFullFolder = Path.Combine(m_currentFullFolder, entry.Name);
        }
    }
}
