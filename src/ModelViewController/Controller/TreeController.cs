/*
 * Connects the report generator form to an in-memory tree of report entries. The handlers that
 * Connect wires to form events read the file list in FileEntriesDataSource, validate datasets
 * through IFioLib and edit m_treeRoot. Entries are addressed by a pair of indices: a parent index
 * of -1 means the root's own list, and any other value names a top-level directory whose child
 * list holds the item. After a change, the whole TreeView is rebuilt from m_treeRoot by clearing
 * its nodes and adding a fresh TreeNodeDirectory, so an edit made directly to m_treeRoot only
 * appears once one of these rebuilds runs. Report definitions are saved and loaded as XML, and
 * previews come from dataset screenshots or image files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Report.Code.FioLayer.Interfaces;
using Report.Code.ModelViewController.Controller.Exceptions;
using Report.Code.ModelViewController.Model;
using Report.Code.ModelViewController.Model.Interfaces;
using Report.Code.ModelViewController.View;
using Report.Code.ModelViewController.View.Forms;
using Report.Code.Util;

namespace Report.Code.ModelViewController.Controller
{
    class TreeController
    {
        #region private variables

        /// <summary>
        /// Dataset access library used for password checks, the model-number check, loading and
        /// screenshot extraction.
        /// </summary>
        private IFioLib m_fioLib;
        /// <summary>
        /// Form whose events this controller handles and whose treeView and fileViewUserControl it
        /// reads and rebuilds.
        /// </summary>
        private MeasReportGenForm m_form;
        /// <summary>
        /// Entries of the folder shown in the file view; every int indexFile passed by the form
        /// indexes into this list.
        /// </summary>
        private FileEntriesDataSource m_fileDataSource;

        /// <summary>
        /// Root of the report tree and the model from which every view rebuild is drawn.
        /// </summary>
        private TreeDirectory m_treeRoot;

        #endregion

        #region public methods

        /// <summary>
        /// Stores the collaborators and shows the root at once; no form event reaches this
        /// controller until Connect is called.
        /// </summary>
        public TreeController(MeasReportGenForm form, FileEntriesDataSource fileDataSource, TreeDirectory treeRoot, IFioLib fioLib)
        {
            m_fioLib = fioLib;

            m_form = form;
            m_fileDataSource = fileDataSource;
            m_treeRoot = treeRoot;

            m_form.treeView.Nodes.Clear();
            m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));

        }

        /// <summary>
        /// Call once after construction; a second call would subscribe each handler again, so each
        /// event would run its handler twice.
        /// </summary>
        public void Connect()
        {
            RegisterCallbacks();
        }

        #endregion

        #region private methods
        /// <summary>
        /// Each form event is bound to the handler of the same name, so the form drives all tree
        /// edits through these methods.
        /// </summary>
        private void RegisterCallbacks()
        {
            m_form.AddFileEntry += AddFileEntry;

            m_form.DeleteDataset += DeleteDataset;
            m_form.UpDataset += UpDataset;
            m_form.DownDataset += DownDataset;
            m_form.CheckDataset += CheckDataset;

            m_form.DatasetContainsPassword += DatasetContainsPassword;

            m_form.GetFileName += GetFileName;
            m_form.IsFolder += IsFolder;
            m_form.ExpandDirectory += ExpandDirectory;

            m_form.SaveReportDefinition += SaveReportDefinition;
            m_form.LoadReportDefinition += LoadReportDefinition;

            m_form.ExtractBitmapFromFile += ExtractBitmapFromFile;
        }

        #region File and Folder Management

        /// <summary>
        /// Appends a checked, expanded entry for file to td's list and stores the password with it.
        /// Dataset files are validated first: a protected dataset whose password fails verification
        /// throws InvalidPasswordException, and a nonzero model-number result throws
        /// InvalidModelNumberException for 77 or DatasetReadError otherwise, so nothing is added in
        /// those cases. Other files, such as images, are added without any IFioLib call.
        /// </summary>
        public void AddFile(FileInfo file, TreeDirectory td, string password)
        {
            string fileName = file.Name;
            string fileFullName = file.FullName;

            if (Util.Util.IsValidDatasetExtension(fileFullName))
            {
                // check if Dataset save with valid model number
                if (m_fioLib.DatasetContainsPassword(fileFullName) && !m_fioLib.DatasetVerifyPassword(fileFullName, password)) throw new InvalidPasswordException("Invalid Password for Dataset \"" + fileFullName + "\"");

                // Zero means the dataset passed, and the check runs before the append so an
                // unreadable dataset never reaches the tree.
                short res = m_fioLib.DatasetCheckModelNumber(fileFullName);
                if (res != 0)
                {
                    if (res == 77)
                        throw new InvalidModelNumberException("Dataset \"" + fileFullName + "\" has Invalid Instrument Model!");
                    else throw new DatasetReadError("Dataset \"" + fileFullName + "\" read error!");

                }

            }

            td.List.Add(new TreeFile(fileName, fileFullName, TreeContent.CheckStatus.Checked, true, password));

        }

        /// <summary>
        /// Adds the supported files of a subfolder of the file view's current folder as a new
        /// top-level directory and returns how many files were added. A folder with no matching
        /// files adds nothing and returns 0. The view is not rebuilt here; AddFileEntry does that.
        /// </summary>
        public int AddFolder(IFileEntry fileEntry, string password)
        {
            int numFiles = 0;
            string name = fileEntry.Name;
            string folderName = m_form.fileViewUserControl.CurrentFullFolder + Path.DirectorySeparatorChar + fileEntry.Name;

            List<FileInfo> fileEntries = GetSupportedFilesFromFolder(folderName);

            if (fileEntries.Count > 0)
            {
                // The directory is attached to the root before any file is added, and it is
                // removed again below if no file succeeds.
                TreeDirectory td = new TreeDirectory(name, folderName, TreeContent.CheckStatus.Checked, true);
                m_treeRoot.List.Add(td);

                // Limits the invalid-password warning to one message box per folder, however many
                // files fail.
                bool bInvalidPasswordShown = false;
                foreach (FileInfo file in fileEntries)
                {
                    // A file that fails validation for any reason is skipped and not counted; only
                    // password failures are reported, and other failures are silent.
                    try
                    {
                        // Only datasets that report a password receive the user's password; the
                        // others get an empty string, so the password is not stored on unprotected
                        // entries.
                        if (m_fioLib.DatasetContainsPassword(file.FullName)) AddFile(file, td, password);
                        else AddFile(file, td, "");
                        numFiles++;
                    }
                    catch (InvalidPasswordException)
                    {
                        if (!bInvalidPasswordShown)
                        {
                            MessageBox.Show("Invalid Password for \"" + file.Name + "\"!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            bInvalidPasswordShown = true;
                        }
                    }
                    catch
                    {
                    }

                }

                // Undoes the early attach: for example, a folder of three protected datasets with
                // a wrong password adds 0 files and leaves the root as it was.
                if (numFiles == 0)
                {
                    m_treeRoot.List.Remove(td);
                }

            }

            return numFiles;
        }
        /// <summary>
        /// Collects the files in folderName that match each pattern of ReportExtensionFilter, then
        /// orders them by last write time, oldest first, the same order the file view uses.
        /// </summary>
        private List<FileInfo> GetSupportedFilesFromFolder(string folderName)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(folderName);

            string[] filterExt = m_fileDataSource.ReportExtensionFilter.Split(';');
            List<FileInfo> files = new List<FileInfo>();
            foreach (String filter in filterExt)
            {
                files.AddRange(directoryInfo.GetFiles(filter));
            }

            files.Sort((x, y) => x.LastWriteTime.CompareTo(y.LastWriteTime));   // last file is at the bottom of the list

            return files;
        }

        /// <summary>
        /// Handler that adds the file view entry at indexFile to the tree. A folder goes through
        /// AddFolder, and a warning is shown if nothing was added. A single file goes straight
        /// under the root, and any validation exception from AddFile propagates to the form. On
        /// success the root's check state is recomputed and the view is rebuilt.
        /// </summary>
        public void AddFileEntry(int indexFile, string password)
        {
            bool bRes = true;
            IFileEntry fileEntry = m_fileDataSource[indexFile];

            if (IsFolder(indexFile))
            {
                bRes = AddFolder(fileEntry, password) > 0;
                if (!bRes) MessageBox.Show("Directory doesn't contain relevant files!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string fileFullName = m_form.fileViewUserControl.CurrentFullFolder + Path.DirectorySeparatorChar + fileEntry.Name;
                FileInfo file = new FileInfo(fileFullName);

                AddFile(file, m_treeRoot, password);
            }

            if (bRes)
            {
                // New entries arrive checked, so the root's aggregate state may change, for
                // example from Unchecked to Indeterminate.
                SetCheckStateParent(m_treeRoot);
                m_form.treeView.Nodes.Clear();
                m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));
            }
        }

        /// <summary>
        /// Tells the form whether to ask for a password before adding the entry. An out-of-range
        /// index gives false. For a folder, the result becomes true as soon as one supported file
        /// reports a password. Any exception, such as an unreadable folder, is swallowed and yields
        /// false.
        /// </summary>
        public bool DatasetContainsPassword(int indexFile)
        {
            bool bRes = false;
            try
            {
                if (indexFile >= 0 && indexFile < m_fileDataSource.Count)
                {
                    IFileEntry fileEntry = m_fileDataSource[indexFile];
                    string name = m_form.fileViewUserControl.CurrentFullFolder + Path.DirectorySeparatorChar + fileEntry.Name;

                    if (IsFolder(indexFile))
                    {
                        List<FileInfo> files = GetSupportedFilesFromFolder(name);
                        foreach (FileInfo file in files)
                        {
                            if (m_fioLib.DatasetContainsPassword(file.FullName))
                            {
                                bRes = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        bRes = m_fioLib.DatasetContainsPassword(name);
                    }


                }
            }
            catch (Exception)
            {

            }
            return bRes;
        }

        /// <summary>
        /// Returns the entry name, or an empty string for an index outside the list.
        /// </summary>
        public string GetFileName(int indexFile)
        {
            string name = "";
            if (indexFile >= 0 && indexFile < m_fileDataSource.Count)
            {
                IFileEntry fileEntry = m_fileDataSource[indexFile];
                name = fileEntry.Name;
            }
            return name;
        }

        /// <summary>
        /// Folders are the entries that FileEntriesDataSource creates with an empty Size string. No
        /// range check is made here, so callers must pass a valid index.
        /// </summary>
        public bool IsFolder(int indexFile)
        {
            return m_fileDataSource[indexFile].Size == "";
        }
        #endregion


        #region Tree Management

        /// <summary>
        /// Removes tree content addressed by the index pair. (-1, -1) clears the whole root, (-1,
        /// i) removes the i-th top-level entry, and (p, i) removes child i of the entry at p, which
        /// must be a TreeDirectory or the cast throws. An out-of-range index throws before the
        /// rebuild; otherwise the view is rebuilt and true is returned.
        /// </summary>
        public bool DeleteDataset(int parentIndexTree, int indexTree)
        {
            bool bRes = false;

            if (parentIndexTree == -1)
            {
                if (indexTree == -1)
                {
                    m_treeRoot.List.Clear();
                    bRes = true;
                }
                else
                {
                    m_treeRoot.List.RemoveAt(indexTree);
                    bRes = true;
                }
            }
            else
            {
                TreeDirectory td = (TreeDirectory)m_treeRoot.List[parentIndexTree];
                td.List.RemoveAt(indexTree);
                bRes = true;
            }

            m_form.treeView.Nodes.Clear();
            m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));

            return bRes;
        }

        /// <summary>
        /// Moves the entry one place up within its own list; index 0 returns false and leaves the
        /// view alone. It inserts a copy first, then removes the original, now shifted one place:
        /// for [A, B, C] and index 2, inserting C at 1 gives [A, C, B, C], and removing index 3
        /// leaves [A, C, B].
        /// </summary>
        public bool UpDataset(int parentIndexTree, int indexTree)
        {
            bool bRes = false;

            if (parentIndexTree == -1)
            {
                if (indexTree > 0)
                {
                    m_treeRoot.List.Insert(indexTree - 1, m_treeRoot.List[indexTree]);
                    m_treeRoot.List.RemoveAt(indexTree + 1);
                    bRes = true;
                }
            }
            else
            {
                TreeDirectory td = (TreeDirectory)m_treeRoot.List[parentIndexTree];
                if (indexTree > 0)
                {
                    td.List.Insert(indexTree - 1, td.List[indexTree]);
                    td.List.RemoveAt(indexTree + 1);
                    bRes = true;
                }
            }

            if (bRes)
            {
                m_form.treeView.Nodes.Clear();
                m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));
            }
            return bRes;
        }

        /// <summary>
        /// Mirrors UpDataset: the copy is inserted two places further on so that, once the original
        /// at indexTree is removed, it sits one place down. For [A, B, C] and index 0, inserting A
        /// at 2 gives [A, B, A, C], and removing index 0 leaves [B, A, C]. The last entry returns
        /// false.
        /// </summary>
        public bool DownDataset(int parentIndexTree, int indexTree)
        {
            bool bRes = false;

            if (parentIndexTree == -1)
            {
                if (indexTree < m_treeRoot.List.Count - 1)
                {
                    m_treeRoot.List.Insert(indexTree + 2, m_treeRoot.List[indexTree]);
                    m_treeRoot.List.RemoveAt(indexTree);
                    bRes = true;
                }
            }
            else
            {
                TreeDirectory td = (TreeDirectory)m_treeRoot.List[parentIndexTree];
                if (indexTree < td.List.Count - 1)
                {
                    td.List.Insert(indexTree + 2, td.List[indexTree]);
                    td.List.RemoveAt(indexTree);
                    bRes = true;
                }
            }

            if (bRes)
            {
                m_form.treeView.Nodes.Clear();
                m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));
            }
            return bRes;
        }

        /// <summary>
        /// Derives a directory's state from its direct children only. All unchecked gives
        /// Unchecked, all checked gives Checked, and any mix or any indeterminate child gives
        /// Indeterminate; for example, two checked files and one unchecked make the directory
        /// Indeterminate. An empty list leaves the current state untouched.
        /// </summary>
        private void SetCheckStateParent(TreeDirectory td)
        {
            int numChecked = 0;
            int numUnchecked = 0;
            int numIndeterminate = 0;

            for (int i = 0; i < td.List.Count; i++)
            {

                if (td.List[i].Checked == TreeContent.CheckStatus.Unchecked)
                {
                    numUnchecked++;
                }
                else if (td.List[i].Checked == TreeContent.CheckStatus.Checked)
                {
                    numChecked++;
                }
                else numIndeterminate++;
            }

            if (numUnchecked == 0 && numChecked == 0 && numIndeterminate == 0) return;

            if (numUnchecked != 0 && numChecked == 0 && numIndeterminate == 0) td.Checked = TreeContent.CheckStatus.Unchecked;
            else if (numUnchecked == 0 && numChecked != 0 && numIndeterminate == 0) td.Checked = TreeContent.CheckStatus.Checked;
            else td.Checked = TreeContent.CheckStatus.Indeterminate;

        }
        /// <summary>
        /// Applies check to the addressed entry, pushes it down to a directory's children, then
        /// recomputes states upward. (-1, -1) sets the root, every top-level entry and the children
        /// of each top-level directory directly. (-1, i) sets one top-level entry and its children,
        /// then the root. (p, i) sets one child, then its directory, then the root; that order
        /// matters because the root's aggregate reads the directory state just recomputed. The
        /// method rebuilds the view and returns true.
        /// </summary>
        public bool CheckDataset(int parentIndexTree, int indexTree, TreeContent.CheckStatus check)
        {
            if (parentIndexTree == -1)
            {
                if (indexTree == -1)
                {
                    m_treeRoot.Checked = check;
                    for (int i = 0; i < m_treeRoot.List.Count; i++)
                    {
                        m_treeRoot.List[i].Checked = check;
                        // This is an exact type test, so only entries whose runtime type is
                        // TreeDirectory itself have their children updated.
                        if (m_treeRoot.List[i].GetType() == typeof(TreeDirectory))
                        {
                            TreeDirectory td = (TreeDirectory)m_treeRoot.List[i];
                            for (int j = 0; j < td.List.Count; j++)
                            {
                                td.List[j].Checked = check;
                            }
                        }
                    }
                }
                else
                {
                    m_treeRoot.List[indexTree].Checked = check;
                    if (m_treeRoot.List[indexTree].GetType() == typeof(TreeDirectory))
                    {
                        TreeDirectory td = (TreeDirectory)m_treeRoot.List[indexTree];
                        for (int j = 0; j < td.List.Count; j++)
                        {
                            td.List[j].Checked = check;
                        }
                    }
                    SetCheckStateParent(m_treeRoot);
                }
            }
            else
            {
                TreeDirectory td = (TreeDirectory)m_treeRoot.List[parentIndexTree];
                td.List[indexTree].Checked = check;
                SetCheckStateParent(td);
                SetCheckStateParent(m_treeRoot);
            }
            m_form.treeView.Nodes.Clear();
            m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));

            return true;
        }

        /// <summary>
        /// Stores the expanded flag in the model so it survives the next rebuild. Only the root
        /// (-1, -1) and top-level entries (-1, i) are handled; any other parent index returns false
        /// without a rebuild.
        /// </summary>
        public bool ExpandDirectory(int parentIndexTree, int indexTree, bool expand)
        {
            bool bRes = false;

            if (parentIndexTree == -1)
            {
                if (indexTree == -1)
                {
                    m_treeRoot.IsExpanded = expand;
                }
                else
                {
                    m_treeRoot.List[indexTree].IsExpanded = expand;
                }

                bRes = true;
                m_form.treeView.Nodes.Clear();
                m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));
            }
            return bRes;
        }
        #endregion


        #region Serialization
        /// <summary>
        /// Writes the tree as indented UTF-8 XML: a leading comment, then whatever m_treeRoot.Save
        /// emits. The writer is closed even if saving throws, and the exception then reaches the
        /// caller; otherwise true is returned.
        /// </summary>
        public bool SaveReportDefinition(string fileName)
        {
            XmlTextWriter xmlTextWriter = new XmlTextWriter(fileName, Encoding.UTF8);
            try
            {
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteComment("Contoso Report Definition");
                m_treeRoot.Save(xmlTextWriter);
                xmlTextWriter.Flush();
            }
            finally
            {
                xmlTextWriter.Close();
                xmlTextWriter = null;
            }
            return true;
        }

        /// <summary>
        /// Replaces the tree with the content of a report definition file and returns whether
        /// parsing finished. The root is cleared first, so on failure the tree keeps only what was
        /// read before the error, the user sees a warning and false is returned. In every case the
        /// view is rebuilt in finally.
        /// </summary>
        public bool LoadReportDefinition(string fileName)
        {
            bool bRes = false;


            // The first element read must carry a Name attribute of Report, otherwise the load is
            // aborted; after that, elements are read as tree content.
            bool bActiveReport = false;
            // tdParent receives new Directory and File entries, and actualTreeContent receives the
            // values of the Tag, Checked and IsExpanded elements that follow.
            TreeDirectory tdParent = m_treeRoot;
            TreeContent actualTreeContent = m_treeRoot;

            // Name of the last recognised element, which tells the next text node which property
            // it holds; an unknown element resets it, so its text is ignored.
            string actTag = "";
            XmlTextReader xmlTextReader = null;
            try
            {
                m_treeRoot.List.Clear();

                xmlTextReader = new XmlTextReader(fileName);
                // Stops the reader from resolving external resources the document refers to, such
                // as an external DTD.
                xmlTextReader.XmlResolver = null;
                while (xmlTextReader.Read())
                {
                    switch (xmlTextReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (bActiveReport)
                            {
                                switch (xmlTextReader.Name)
                                {
                                    case "Directory":
                                        actTag = xmlTextReader.Name;

                                        // Loaded entries get an empty full name and, for files, an
                                        // empty password; only the Name attribute and the nested
                                        // properties come from the file.
                                        TreeDirectory tdDirectory = new TreeDirectory(xmlTextReader.GetAttribute("Name"), "", TreeContent.CheckStatus.Checked, true);
                                        tdParent.List.Add(tdDirectory);
                                        tdParent = tdDirectory;
                                        actualTreeContent = tdDirectory;

                                        break;
                                    case "File":

                                        actTag = xmlTextReader.Name;

                                        TreeFile tf = new TreeFile(xmlTextReader.GetAttribute("Name"),
                                            "", TreeContent.CheckStatus.Checked, true, "");
                                        tdParent.List.Add(tf);
                                        actualTreeContent = tf;

                                        break;
                                    case "Tag":
                                        actTag = xmlTextReader.Name;
                                        break;
                                    case "Checked":
                                        actTag = xmlTextReader.Name;
                                        break;
                                    case "IsExpanded":
                                        actTag = xmlTextReader.Name;
                                        break;
                                    default:
                                        actTag = "";
                                        break;
                                }
                            }
                            else
                            {
                                if (xmlTextReader.GetAttribute("Name") == "Report")
                                {
                                    bActiveReport = true;
                                }
                                else
                                {
                                    throw new Exception("XML read error");
                                }
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (actTag)
                            {
                                case "Tag":
                                    actualTreeContent.Tag = xmlTextReader.Value;
                                    break;
                                case "Checked":
                                    // tdParent's converter is used only to turn the text into a
                                    // status; the result is applied to the current entry, which
                                    // may be a file or a directory.
                                    actualTreeContent.Checked = tdParent.StringToCheckStatus(xmlTextReader.Value);
                                    break;
                                case "IsExpanded":
                                    // Convert.ToBoolean accepts true or false in any letter case
                                    // and throws otherwise, which ends the load through the catch.
                                    actualTreeContent.IsExpanded = Convert.ToBoolean(xmlTextReader.Value);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            switch (xmlTextReader.Name)
                            {
                                // Closing a Directory returns to the root, so entries after it are
                                // added at the top level again.
                                case "Directory":
                                    tdParent = m_treeRoot;
                                    actualTreeContent = m_treeRoot;
                                    break;
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;

                    }
                }
                bRes = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Report definition \"" + fileName + "\" failed to load! (" + e.Message + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (xmlTextReader != null) xmlTextReader.Close();
                xmlTextReader = null;
                m_form.treeView.Nodes.Clear();
                m_form.treeView.Nodes.Add(new TreeNodeDirectory(m_treeRoot));
            }

            return bRes;
        }
        #endregion

        /// <summary>
        /// Produces preview bytes for the file view entry at indexFile inside folder, or null for
        /// folders and for files that are neither datasets nor png, jpg or bmp images. Datasets are
        /// loaded into IFioLib with the password, and their screenshot data is returned. Images are
        /// decoded, stretched and re-encoded as BMP.
        /// </summary>
        private byte[] ExtractBitmapFromFile(string folder, int indexFile, string password)
        {
            byte[] screenshot = null;

            IFileEntry entry = m_fileDataSource[indexFile];
            if (entry.Size != "")   // no folder selected! folders are of size ""
            {

                if (Util.Util.IsValidDatasetExtension(entry.Name))
                {
                    // dataset file 
                    string file = folder + Path.DirectorySeparatorChar + entry.Name;
                    try
                    {
                        // load in memory
                        m_fioLib.LoadDataSetFromFile(file, password);
                        // get screenshot from memory
                        screenshot = m_fioLib.DatasetGetScreenShotData();
                    }
                    catch (InvalidPasswordException)
                    {
                        // An invalid password is passed on unchanged so the form can react to it;
                        // any other failure becomes a generic exception without the original
                        // details.
                        throw;
                    }
                    catch (Exception)
                    {
                        // no screen shot 
                        throw new Exception("could not get ScreenShotData.");
                    }
                    finally
                    {
                        m_fioLib.DatasetUnloadFile();       // unload dataset to release memory
                    }

                }
                else if (Path.GetExtension(entry.Name).ToLower() == ".png" || Path.GetExtension(entry.Name).ToLower() == ".jpg" || Path.GetExtension(entry.Name).ToLower() == ".bmp"
                    )
                {
                    // bitmap file
                    string bitmapFile = folder + Path.DirectorySeparatorChar + entry.Name;

                    // Both bitmaps are disposed when the block ends, after ToArray has copied the
                    // bytes out. The resize ignores aspect ratio, so, for example, a 1920 by 1080
                    // image becomes 640 by 480.
                    using (Bitmap actualBitmap = new Bitmap(bitmapFile))
                    using (Bitmap resizedBitmap = ResizeBitmap(actualBitmap, 640, 480))
                    {
                        MemoryStream ms = new MemoryStream();
                        resizedBitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                        screenshot = ms.ToArray();
                    }
                }
            }

            return screenshot;

        }

        /// <summary>
        /// Returns a new bitmap of exactly nWidth by nHeight with b drawn stretched over it; b is
        /// not modified, and the caller owns the result and must dispose it.
        /// </summary>
        public Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
        {
            Bitmap newsize = new Bitmap(nWidth, nHeight);
            using (Graphics gr = Graphics.FromImage(newsize))
                gr.DrawImage(b, 0, 0, nWidth, nHeight);

            return newsize;
        }

        #endregion


    }
}
