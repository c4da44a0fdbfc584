/*
 * This test harness builds the report window and its controllers on a unique temporary folder. It
 * has helpers to write dataset and picture files, select and add entries, and read back the file
 * list and the tree. ModalAnswers answers the modal windows that open during a test from a 50 ms
 * Windows Forms timer. Tests run one at a time, since they share the user setting, the viewer
 * window and the report files in the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Report.Code.FioLayer;
using Report.Code.FioLayer.Interfaces;
using Report.Code.ModelViewController.Controller;
using Report.Code.ModelViewController.Controller.Interfaces;
using Report.Code.ModelViewController.Model;
using Report.Code.ModelViewController.View.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Report.Tests
{
    /// <summary>
    /// The window and its controllers, joined as Program.Main joins them, on a temporary folder.
    /// </summary>
    internal sealed class ReportApp : IDisposable
    {
        /// <summary>
        /// A GUID per instance keeps the test folders apart, and Dispose deletes the folder again.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ReportTests", Guid.NewGuid().ToString("N"));
        public readonly MeasReportGenForm Form;
        public readonly FileEntriesDataSource Files;
        public readonly TreeDirectory Root;

        public ReportApp()
        {
            Directory.CreateDirectory(Folder);

            IFioLib fioLib = new FioLib();
            Form = new MeasReportGenForm();
            Files = new FileEntriesDataSource();
            Root = new TreeDirectory("Report", "Report", TreeContent.CheckStatus.Checked, true);
            // Keep this sequence: the controllers are connected after Form.Connect, and the tree
            // controller only after the file view controller.
            TreeController treeController = new TreeController(Form, Files, Root, fioLib);
            Form.Connect();
            IController fileViewController = new FileViewController(Form, Files);
            fileViewController.Connect();
            treeController.Connect();
            ReportController reportController = new ReportController(Form, Root);
            reportController.Connect();

            // Showing the form and pumping messages lets its start-up handlers run. A new instance
            // therefore already lists the folder kept in the user setting, as the restart test
            // checks.
            Form.Show();
            Application.DoEvents();
        }

        public void Open(string folder = null)
        {
            // Setting InitialDirectory fills the file list. DoEvents lets the resulting updates
            // finish before the caller reads the grid.
            Form.InitialDirectory = folder ?? Folder;
            Application.DoEvents();
        }

        /// <summary>
        /// Writes a stand-in dataset; the Info header is the given columns joined by tabs.
        /// </summary>
        public string Dataset(string name, string password = "", string model = "MODEL1", string info = null, bool screenShot = true)
        {
            string path = Path.Combine(Folder, name);
            // The name may include a subfolder such as dir/b.set, so that directory is created
            // first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // An empty password leaves the dataset unprotected, because the viewer only checks a
            // non-empty one. Without screenShot the ScreenShot element is left out, which makes
            // the viewer's render fail. The ampersand is escaped in the XML and expected back as
            // Tower & Hill in the export. Without info, the Info header is a passing Spectrum
            // header named after the file.
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?>\n<Dataset><ModelNumber>" + model + "</ModelNumber><SerialNumber>100123</SerialNumber>" +
                "<Year>2026</Year><Month>3</Month><Day>5</Day><Hour>14</Hour><Minute>7</Minute><Second>9</Second>" +
                "<SiteName>Tower &amp; Hill</SiteName><Comments>Roof</Comments><UserName>Ann</UserName>" +
                "<GpsDataIsValid>1</GpsDataIsValid><LatitudeDegrees>48</LatitudeDegrees><LatitudeMinutes>8</LatitudeMinutes>" +
                "<LatitudeSeconds>12.34567</LatitudeSeconds><LatitudeNegative>0</LatitudeNegative><LongitudeDegrees>11</LongitudeDegrees>" +
                "<LongitudeMinutes>34</LongitudeMinutes><LongitudeSeconds>7</LongitudeSeconds><LongitudeNegative>0</LongitudeNegative>" +
                "<AltitudeInMeters>520</AltitudeInMeters><Password>" + password + "</Password>" +
                (screenShot ? "<ScreenShot>" + Convert.ToBase64String(Picture(4, 3)) + "</ScreenShot>" : "") +
                "<Info>" + (info ?? SpectrumInfo(name, "PASS")).Replace("\t", "&#9;") + "</Info></Dataset>");
            return path;
        }

        public string PictureFile(string name)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Picture(8, 8));
            return path;
        }

        /// <summary>
        /// Encodes a blank bitmap of the given size as PNG bytes. It is used both for picture files
        /// (8 by 8) and for dataset screenshots (4 by 3).
        /// </summary>
        public static byte[] Picture(int width, int height)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A Spectrum channel power header with one marker and the given limit line result.
        /// </summary>
        public static string SpectrumInfo(string measurementName, string limitResult)
        {
            // There are 92 columns, all "0" apart from the ones set below, and each set value is
            // distinct so the export asserts can find it. Tests that need more columns split this
            // text and append to it, as the spurious emission test adds 18.
            string[] columns = new string[92];
            for (int i = 0; i < columns.Length; i++) columns[i] = "0";
            columns[0] = "Spectrum";
            columns[1] = measurementName;
            columns[2] = "Channel Power";
            columns[4] = "1.8 GHz";
            columns[11] = "1001";
            columns[27] = limitResult;
            columns[37] = "1";
            columns[38] = "M1";
            columns[39] = "1.81 GHz";
            columns[40] = "-20.5 dBm";
            columns[90] = "Ch Power";
            columns[91] = "-10.5 dBm";
            return string.Join("\t", columns);
        }

        public void SelectFile(string name)
        {
            foreach (DataGridViewRow row in Form.fileViewUserControl.dataGridView.Rows)
            {
                // Column 1 holds the entry name, and rows are matched by exact name.
                if ((string)row.Cells[1].Value == name)
                {
                    Form.fileViewUserControl.dataGridView.ClearSelection();
                    row.Selected = true;
                    return;
                }
            }
            // Throws so that a name missing from the listing fails the test at once instead of
            // selecting nothing.
            throw new ArgumentException(name + " is not listed");
        }

        public void AddFile(string name)
        {
            SelectFile(name);
            // The add button acts on the selected row, which SelectFile has just set.
            Form.addButton.PerformClick();
        }

        public List<string> ListedNames()
        {
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in Form.fileViewUserControl.dataGridView.Rows) names.Add((string)row.Cells[1].Value);
            return names;
        }

        /// <summary>
        /// The tree as text: each node as Name[check state][+ when expanded], children in braces.
        /// </summary>
        public string TreeText()
        {
            // Starts from the first top-level node, so it throws when the tree is empty.
            return Describe(Form.treeView.Nodes[0]);
        }

        private static string Describe(TreeNode node)
        {
            TreeContent content = (TreeContent)node.Tag;
            // The plus sign is added only for a node that has children and is expanded, so leaves
            // never show it.
            StringBuilder text = new StringBuilder(content.Name + "[" + content.Checked + "]" + (node.Nodes.Count > 0 && node.IsExpanded ? "+" : ""));
            if (node.Nodes.Count > 0)
            {
                List<string> children = new List<string>();
                foreach (TreeNode child in node.Nodes) children.Add(Describe(child));
                text.Append("{" + string.Join(",", children) + "}");
            }
            return text.ToString();
        }

        public void Dispose()
        {
            // Disposing the form and pumping messages lets its closing handlers run before the
            // folder is removed. An IOException while deleting leaves the folder behind rather
            // than failing the test.
            Form.Dispose();
            Application.DoEvents();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Answers the modal windows that open while it lives: password dialogs with the given
    /// passwords (then Cancel), message boxes with OK, keeping their texts.
    /// </summary>
    internal sealed class ModalAnswers : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> PasswordPrompts = new List<string>();
        /// <summary>
        /// The file name that file dialogs are given.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Passwords are used in order, one per password dialog. Once the queue is empty, further
        /// password dialogs are cancelled.
        /// </summary>
        private readonly Queue<string> m_passwords;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message loop.
        /// That is how dialogs are reached while ShowDialog blocks the test code.
        /// </summary>
        private readonly Timer m_timer = new Timer();
        /// <summary>
        /// Handled forms are remembered so a dialog still visible after its answer is not answered
        /// twice.
        /// </summary>
        private readonly HashSet<Form> m_answered = new HashSet<Form>();

        public ModalAnswers(params string[] passwords)
        {
            m_passwords = new Queue<string>(passwords);
            m_timer.Interval = 50;
            m_timer.Tick += OnTick;
            m_timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                // HashSet.Add returns false for a form seen before, so that form is skipped.
                if (!form.Visible || !m_answered.Add(form)) continue;
                PasswordDialog dialog = form as PasswordDialog;
                if (dialog != null)
                {
                    PasswordPrompts.Add(dialog.promptLabel.Text);
                    if (m_passwords.Count > 0)
                    {
                        dialog.passwordTextBox.Text = m_passwords.Dequeue();
                        dialog.okButton.PerformClick();
                    }
                    else dialog.cancelButton.PerformClick();
                    // At most one form is answered per tick, and the others wait for a later tick.
                    return;
                }
                // A form with a private msgbox_text field is taken to be a message box. Its text
                // is recorded and the form closed, as OK would do.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.Close();
                    return;
                }
                // A file dialog is recognised by an editable plain ComboBox for the name and a
                // Save or Open button. It is answered only when FileName has been set.
                ComboBox fileNameBox = Find<ComboBox>(form, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                Button openSaveButton = Find<Button>(form, c => c.Text == "Save" || c.Text == "Open");
                if (FileName != null && fileNameBox != null && openSaveButton != null)
                {
                    fileNameBox.Text = FileName;
                    openSaveButton.PerformClick();
                    return;
                }
                // A form that matched nothing is forgotten again, so a later tick checks it once
                // more.
                m_answered.Remove(form);
            }
        }

        /// <summary>
        /// Searches the control tree depth first, testing each control before its children, and
        /// returns the first control of type T that matches, or null.
        /// </summary>
        private static T Find<T>(Control parent, Predicate<T> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T;
                if (found != null && match(found)) return found;
                found = Find(control, match);
                if (found != null) return found;
            }
            return null;
        }

        public void Dispose()
        {
            // Disposing the timer ends the answering, so dialogs that open afterwards stay open.
            m_timer.Dispose();
        }
    }
}
