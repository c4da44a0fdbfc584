/*
 * Main window that builds its layout in code and turns user actions into events: the file view and
 * preview are on the left, and the report tree, its buttons, the settings panel and the report
 * buttons are on the right. Connect wires the controls to handlers, which ask for passwords where
 * needed, turn a tree node into a (parent index, index) position and call the events the
 * controllers handle. Every event is called without a null check, so each needs a subscriber
 * before its control is used. ChangeTree marks tree-changing calls so that expansions caused by
 * rebuilding the nodes are not sent back as user actions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using combit.ListLabel15;
using Report.Code.ModelViewController.Controller.Exceptions;
using Report.Code.ModelViewController.Model;
using Report.Code.ModelViewController.View.UserControls.DataSetUserControls;

namespace Report.Code.ModelViewController.View.Forms
{
    /// <summary>
    /// Main window: the file view with a preview, the report tree and the report settings.
    /// The controllers subscribe to its events.
    /// </summary>
    public class MeasReportGenForm : Form
    {
        /// <summary>
        /// Shared by the save and load dialogs in AskDefinitionFile, so definitions are offered as
        /// .xml files in both directions.
        /// </summary>
        private const string DefinitionFilter = "Report definition (*.xml)|*.xml";

        internal FileViewUserControl fileViewUserControl = new FileViewUserControl();
        internal PictureBox pictureBox = new PictureBox();
        internal TreeView treeView = new TreeView();
        internal ListLabel listLabel = new ListLabel();

        internal Button addButton = new Button();
        internal Button removeButton = new Button();
        internal Button upButton = new Button();
        internal Button downButton = new Button();
        internal Button saveDefinitionButton = new Button();
        internal Button loadDefinitionButton = new Button();

        internal CheckBox showHeaderCheckBox = new CheckBox();
        internal CheckBox showMeasSetupCheckBox = new CheckBox();
        internal CheckBox showMeasResultsCheckBox = new CheckBox();
        internal CheckBox showMarkersCheckBox = new CheckBox();
        internal ComboBox languageComboBox = new ComboBox();
        internal CheckBox showRSFooterCheckBox = new CheckBox();
        internal CheckBox showCompanyFooterCheckBox = new CheckBox();
        internal TextBox footerPictureTextBox = new TextBox();
        internal CheckBox showFrontPagePictureCheckBox = new CheckBox();
        internal TextBox frontPagePictureTextBox = new TextBox();
        internal NumericUpDown frontPagePictureHeightUpDown = new NumericUpDown();
        internal NumericUpDown frontPagePictureWidthUpDown = new NumericUpDown();

        internal Button previewButton = new Button();
        internal Button printButton = new Button();
        internal Button savePdfButton = new Button();
        internal Button saveRtfButton = new Button();
        internal Button designButton = new Button();

        /// <summary>
        /// Set by ChangeTree for the duration of a change; OnTreeViewAfterExpandOrCollapse drops
        /// events while it is true.
        /// </summary>
        private bool m_changingTree;

        /// <summary>
        /// Tree events take a position as GetPosition computes it. For events that return a value,
        /// a delegate with several subscribers yields only the last one's result.
        /// </summary>
        public event Action<int, string> AddFileEntry;
        public event Func<int, int, bool> DeleteDataset;
        public event Func<int, int, bool> UpDataset;
        public event Func<int, int, bool> DownDataset;
        public event Func<int, int, TreeContent.CheckStatus, bool> CheckDataset;
        /// <summary>
        /// These three take the file view's SelectedIndex, a row index of its grid.
        /// </summary>
        public event Func<int, bool> DatasetContainsPassword;
        public event Func<int, string> GetFileName;
        public event Func<int, bool> IsFolder;
        public event Func<int, int, bool, bool> ExpandDirectory;
        public event Func<string, bool> SaveReportDefinition;
        public event Func<string, bool> LoadReportDefinition;
        /// <summary>
        /// Gets the shown folder, the row index and the password, and returns image bytes for the
        /// preview, or null when there is nothing to show.
        /// </summary>
        public event Func<string, int, string, byte[]> ExtractBitmapFromFile;

        public event Action<ReportSettings> PreviewReport;
        public event Action<ReportSettings> PrintReport;
        /// <summary>
        /// The string names the output format ("PDF" or "RTF" from this window), and both buttons
        /// pass the bool as true.
        /// </summary>
        public event Action<ReportSettings, string, bool> SaveReport;
        public event Action<ReportSettings> DesignReport;

        public MeasReportGenForm()
        {
            Text = "Report";
            ClientSize = new Size(1000, 700);

            // Adds one new 16x16 bitmap per TreeDirectory.ImageList name, in enum order, so the
            // enum values are the image indexes that TreeNodeDirectory assigns.
            ImageList imageList = new ImageList();
            foreach (string name in Enum.GetNames(typeof(TreeDirectory.ImageList)))
            {
                imageList.Images.Add(name, new Bitmap(16, 16));
            }
            treeView.ImageList = imageList;
            // With check boxes on, AfterCheck fires for user clicks and for Checked set in code
            // alike; OnTreeViewAfterCheck tells the two apart.
            treeView.CheckBoxes = true;
            treeView.HideSelection = false;
            treeView.Dock = DockStyle.Fill;

            fileViewUserControl.Dock = DockStyle.Fill;
            pictureBox.Dock = DockStyle.Bottom;
            pictureBox.Height = 240;
            // Zoom fits the preview into the 240-pixel strip while keeping its aspect ratio.
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            FlowLayoutPanel treeButtons = NewPanel(DockStyle.Bottom, 34);
            AddButtons(treeButtons, new Button[] { addButton, removeButton, upButton, downButton, saveDefinitionButton, loadDefinitionButton },
                new string[] { "Add", "Remove", "Up", "Down", "Save Definition", "Load Definition" });

            FlowLayoutPanel settings = NewPanel(DockStyle.Bottom, 150);
            AddCheckBox(settings, showHeaderCheckBox, "Header", true);
            AddCheckBox(settings, showMeasSetupCheckBox, "Measurement setup", true);
            AddCheckBox(settings, showMeasResultsCheckBox, "Measurement results", true);
            AddCheckBox(settings, showMarkersCheckBox, "Markers", true);
            settings.Controls.Add(new Label { Text = "Language", AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            languageComboBox.DataSource = ComboBoxBinding.Languages;
            languageComboBox.DisplayMember = "LanguageName";
            settings.Controls.Add(languageComboBox);
            settings.SetFlowBreak(languageComboBox, true);
            AddCheckBox(settings, showRSFooterCheckBox, "Instrument maker footer", true);
            AddCheckBox(settings, showCompanyFooterCheckBox, "Company footer, picture", false);
            footerPictureTextBox.Width = 300;
            settings.Controls.Add(footerPictureTextBox);
            settings.SetFlowBreak(footerPictureTextBox, true);
            AddCheckBox(settings, showFrontPagePictureCheckBox, "Front page picture", false);
            frontPagePictureTextBox.Width = 240;
            settings.Controls.Add(frontPagePictureTextBox);
            foreach (NumericUpDown upDown in new NumericUpDown[] { frontPagePictureHeightUpDown, frontPagePictureWidthUpDown })
            {
                settings.Controls.Add(new Label { Text = upDown == frontPagePictureHeightUpDown ? "Height" : "Width", AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
                upDown.DecimalPlaces = 1;
                upDown.Maximum = 1000;
                upDown.Width = 60;
                settings.Controls.Add(upDown);
            }

            FlowLayoutPanel reportButtons = NewPanel(DockStyle.Bottom, 34);
            AddButtons(reportButtons, new Button[] { previewButton, printButton, savePdfButton, saveRtfButton, designButton },
                new string[] { "Preview", "Print", "Save as PDF", "Save as RTF", "Design" });

            SplitContainer splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            // The file view is added first and fills whatever space the bottom-docked preview
            // leaves.
            splitContainer.Panel1.Controls.Add(fileViewUserControl);
            splitContainer.Panel1.Controls.Add(pictureBox);
            splitContainer.Panel2.Controls.Add(treeView);
            // Docking runs from the last-added control back. The report buttons therefore sit at
            // the very bottom, the settings above them, the tree buttons above those, and the
            // Fill-docked tree takes the rest.
            splitContainer.Panel2.Controls.Add(treeButtons);
            splitContainer.Panel2.Controls.Add(settings);
            splitContainer.Panel2.Controls.Add(reportButtons);
            Controls.Add(splitContainer);
            // The left panel gets 450 of the 1000-pixel client width.
            splitContainer.SplitterDistance = 450;
        }

        /// <summary>
        /// Opens a folder in the file view.
        /// </summary>
        public string InitialDirectory
        {
            get { return fileViewUserControl.CurrentFullFolder; }
            set { fileViewUserControl.CurrentFullFolder = value; }
        }

        /// <summary>
        /// Joins the window's own controls to its events.
        /// </summary>
        public void Connect()
        {
            fileViewUserControl.FolderChanged += OnFolderChanged;
            fileViewUserControl.SelectionChanged += OnFileSelectionChanged;

            // Adding and loading a definition rebuild the tree nodes, so, like remove, up and
            // down, they run inside ChangeTree.
            addButton.Click += (sender, e) => ChangeTree(() => OnAddClick(sender, e));
            // Remove, Up and Down send the selected node's position. With no selection nothing
            // happens, and the returned bool is not used.
            removeButton.Click += (sender, e) => OnSelectedNode(DeleteDataset);
            upButton.Click += (sender, e) => OnSelectedNode(UpDataset);
            downButton.Click += (sender, e) => OnSelectedNode(DownDataset);
            // Saving doesn't change the tree, so unlike loading it runs outside ChangeTree.
            saveDefinitionButton.Click += (sender, e) => AskDefinitionFile(new SaveFileDialog(), SaveReportDefinition);
            loadDefinitionButton.Click += (sender, e) => ChangeTree(() => AskDefinitionFile(new OpenFileDialog(), LoadReportDefinition));

            // AfterCheck is not filtered by ChangeTree; its handler compares the node with its
            // entry instead.
            treeView.AfterCheck += OnTreeViewAfterCheck;
            treeView.AfterExpand += OnTreeViewAfterExpandOrCollapse;
            treeView.AfterCollapse += OnTreeViewAfterExpandOrCollapse;

            // Each report button builds a fresh ReportSettings from the controls at the moment of
            // the click.
            previewButton.Click += (sender, e) => PreviewReport(CreateReportSettings());
            printButton.Click += (sender, e) => PrintReport(CreateReportSettings());
            savePdfButton.Click += (sender, e) => SaveReport(CreateReportSettings(), "PDF", true);
            saveRtfButton.Click += (sender, e) => SaveReport(CreateReportSettings(), "RTF", true);
            designButton.Click += (sender, e) => DesignReport(CreateReportSettings());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs only when nothing set a folder before the window was shown: the saved folder is
            // used if it still exists, otherwise the process's current directory.
            if (InitialDirectory == null)
            {
                string folder = Report.Properties.Settings.Default.m_currentReportFolder;
                InitialDirectory = Directory.Exists(folder) ? folder : Directory.GetCurrentDirectory();
            }
        }

        internal ReportSettings CreateReportSettings()
        {
            // The language is read from the selected ComboBoxBinding.Language entry, so an entry
            // must be selected; the up-down values are decimals cast to double.
            return new ReportSettings(showHeaderCheckBox.Checked, showMeasSetupCheckBox.Checked,
                showMeasResultsCheckBox.Checked, showMarkersCheckBox.Checked,
                ((ComboBoxBinding.Language)languageComboBox.SelectedItem).LanguageName,
                showRSFooterCheckBox.Checked, showCompanyFooterCheckBox.Checked, footerPictureTextBox.Text,
                showFrontPagePictureCheckBox.Checked, frontPagePictureTextBox.Text,
                (double)frontPagePictureHeightUpDown.Value, (double)frontPagePictureWidthUpDown.Value);
        }

        private void OnFolderChanged(string newFolder)
        {
            // Each folder change is stored in the user settings and saved at once, so OnLoad
            // reopens that folder on the next start if it still exists.
            Report.Properties.Settings.Default.m_currentReportFolder = newFolder;
            Report.Properties.Settings.Default.Save();
        }

        private void OnFileSelectionChanged(object sender, EventArgs e)
        {
            int index = fileViewUserControl.SelectedIndex;
            // The old preview is taken out of the picture box before it is disposed, so the box
            // never holds a disposed image. This also empties the preview when a folder or nothing
            // is selected.
            Image previous = pictureBox.Image;
            pictureBox.Image = null;
            if (previous != null) previous.Dispose();
            if (index < 0 || IsFolder(index)) return;

            string password = "";
            if (DatasetContainsPassword(index))
            {
                password = PasswordDialog.Ask(this, GetFileName(index));
                // Cancelling the password dialog leaves the preview empty without opening the
                // file.
                if (password == null) return;
            }
            try
            {
                byte[] bitmap = ExtractBitmapFromFile(fileViewUserControl.CurrentFullFolder, index, password);
                // The MemoryStream stays open, as GDI+ needs the source stream for as long as the
                // Image is used.
                if (bitmap != null) pictureBox.Image = Image.FromStream(new MemoryStream(bitmap));
            }
            catch (InvalidPasswordException)
            {
                // The user is not asked again here; selecting the entry anew asks for the password
                // once more.
                MessageBox.Show("Invalid Password for \"" + GetFileName(index) + "\"!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
                // no screenshot to show
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            int index = fileViewUserControl.SelectedIndex;
            // Nothing is added without a selected row in the file view.
            if (index < 0) return;

            string password = "";
            if (DatasetContainsPassword(index))
            {
                password = PasswordDialog.Ask(this, GetFileName(index));
            }
            // Loops until AddFileEntry returns or the user cancels a password dialog, which gives
            // null. A wrong password shows the message and asks again; any other failure shows its
            // message and ends the loop. For example, a wrong password followed by Cancel gives
            // one warning, then password becomes null and the loop exits without adding.
            while (password != null)
            {
                try
                {
                    AddFileEntry(index, password);
                    return;
                }
                catch (InvalidPasswordException ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    password = PasswordDialog.Ask(this, GetFileName(index));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }

        /// <summary>
        /// Position of a node as the controllers count it: the root is (-1, -1), a child of the
        /// root (-1, index), its child (parent's index, index).
        /// </summary>
        private static void GetPosition(TreeNode node, out int parentIndex, out int index)
        {
            // Example: a top-level node gives (-1, -1), and its child at index 2, whose parent has
            // no parent, gives (-1, 2). That child's own child at index 1 gives (2, 1). Deeper
            // nodes also report only their direct parent's index.
            parentIndex = node.Parent == null || node.Parent.Parent == null ? -1 : node.Parent.Index;
            index = node.Parent == null ? -1 : node.Index;
        }

        private void OnSelectedNode(Func<int, int, bool> action)
        {
            if (treeView.SelectedNode == null) return;
            int parentIndex, index;
            GetPosition(treeView.SelectedNode, out parentIndex, out index);
            // The position is read before the change, because the controller rebuilds the nodes
            // during it.
            ChangeTree(() => action(parentIndex, index));
        }

        /// <summary>
        /// Runs a change of the tree. The controller rebuilds the nodes meanwhile, and Mono collapses
        /// a selected node that it removes: that is no collapse by the user.
        /// </summary>
        private void ChangeTree(Action change)
        {
            m_changingTree = true;
            // The finally clears the flag even when the change throws, so later user expansions
            // are still reported.
            try { change(); }
            finally { m_changingTree = false; }
        }

        private void AskDefinitionFile(FileDialog dialog, Func<string, bool> action)
        {
            using (dialog)
            {
                dialog.Filter = DefinitionFilter;
                // Cancel skips the action; the using block disposes the dialog after the action
                // has run with the chosen file name.
                if (dialog.ShowDialog(this) == DialogResult.OK) action(dialog.FileName);
            }
        }

        /// <summary>
        /// Acts when the user changed the node: the nodes the controller builds show the state of
        /// their entries (Mono reports user expansions with TreeViewAction.Unknown).
        /// </summary>
        private void OnTreeViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            // Compares the node with the entry in its Tag, where Indeterminate counts as checked,
            // so a node built in code matches its entry and returns here. For example, if the
            // entry is Indeterminate and the user unchecks the node, false differs from true and
            // CheckDataset gets Unchecked. Every node's Tag must hold its TreeContent.
            if (e.Node.Checked == (((TreeContent)e.Node.Tag).Checked != TreeContent.CheckStatus.Unchecked)) return;
            int parentIndex, index;
            GetPosition(e.Node, out parentIndex, out index);
            // Only Checked or Unchecked is sent; Indeterminate never comes from this window.
            ChangeTree(() => CheckDataset(parentIndex, index, e.Node.Checked ? TreeContent.CheckStatus.Checked : TreeContent.CheckStatus.Unchecked));
        }

        private void OnTreeViewAfterExpandOrCollapse(object sender, TreeViewEventArgs e)
        {
            // Skips events during ChangeTree and those where the node already matches its entry's
            // IsExpanded, so only a user's expand or collapse reaches ExpandDirectory.
            if (m_changingTree || e.Node.IsExpanded == ((TreeContent)e.Node.Tag).IsExpanded) return;
            int parentIndex, index;
            GetPosition(e.Node, out parentIndex, out index);
            ChangeTree(() => ExpandDirectory(parentIndex, index, e.Node.IsExpanded));
        }

        private static FlowLayoutPanel NewPanel(DockStyle dock, int height)
        {
            return new FlowLayoutPanel { Dock = dock, Height = height };
        }

        private static void AddButtons(FlowLayoutPanel panel, Button[] buttons, string[] texts)
        {
            // Buttons and texts are paired by index, so texts needs at least as many items as
            // buttons.
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].AutoSize = true;
                panel.Controls.Add(buttons[i]);
            }
        }

        private static void AddCheckBox(FlowLayoutPanel panel, CheckBox checkBox, string text, bool isChecked)
        {
            checkBox.Text = text;
            checkBox.AutoSize = true;
            checkBox.Checked = isChecked;
            panel.Controls.Add(checkBox);
        }
    }
}
