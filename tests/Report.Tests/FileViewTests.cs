/*
 * These tests drive the file view through the real window: listing a folder, moving into and out
 * of subfolders, keeping the current folder in the user setting, and sorting by a column header.
 * Each test writes files into a fresh ReportApp folder and then calls Open, which sets
 * InitialDirectory and pumps messages so the grid is filled before it is read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Report.Tests
{
    public class FileViewTests
    {
        [Fact]
        public void OpeningAFolderListsSubfoldersThenSupportedFilesWithSizes()
        {
            using (ReportApp app = new ReportApp())
            {
                Directory.CreateDirectory(Path.Combine(app.Folder, "sub"));
                app.Dataset("a.set");
                app.Dataset("b.xset");
                app.PictureFile("c.png");
                File.WriteAllText(Path.Combine(app.Folder, "notes.txt"), "x");
                File.SetLastWriteTime(Path.Combine(app.Folder, "a.set"), new System.DateTime(2026, 1, 1));

                app.Open();

                // Folders come before files, and notes.txt is missing from the list, so only
                // supported extensions are shown. Files[0] is the folder, and its Size is empty.
                Assert.Equal(new List<string> { "sub", "a.set", "b.xset", "c.png" }, app.ListedNames());
                Assert.Equal("", app.Files[0].Size);
                Assert.EndsWith(" KB", app.Files[1].Size);
                Assert.EndsWith(" bytes", app.Files[3].Size);
                // Files[1] is a.set, whose write time was set above, so the column is compared
                // against DateTime.ToString in the current culture.
                Assert.Equal(new System.DateTime(2026, 1, 1).ToString(), app.Files[1].LastModified);
            }
        }
    
        [Fact]
        public void DoubleClickOpensASubfolderUpGoesBackAndTheFolderIsKeptForTheNextStart()
        {
            using (ReportApp app = new ReportApp())
            {
                string sub = Path.Combine(app.Folder, "sub");
                Directory.CreateDirectory(sub);
                File.WriteAllBytes(Path.Combine(sub, "inner.png"), ReportApp.Picture(2, 2));
                app.Open();

                DataGridView grid = app.Form.fileViewUserControl.dataGridView;
                // OnCellDoubleClick is protected, so it is invoked by reflection. This raises a
                // double click on row 0, the sub folder, in column 1, the name column that
                // ListedNames reads.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                Assert.Equal(new List<string> { "inner.png" }, app.ListedNames());
                // Entering a folder writes it to the user setting at once, and the restart below
                // relies on that.
                Assert.Equal(sub, Report.Properties.Settings.Default.m_currentReportFolder);

                app.Form.fileViewUserControl.upButton.PerformClick();
                Assert.Equal(new List<string> { "sub" }, app.ListedNames());
                Assert.Equal(app.Folder, app.Form.fileViewUserControl.CurrentFullFolder);

                // Going back into sub stores it again, so a second ReportApp starts there and
                // lists inner.png without Open being called.
                app.Form.fileViewUserControl.CurrentFullFolder = sub;
                using (ReportApp restarted = new ReportApp())
                {
                    Assert.Equal(sub, restarted.Form.InitialDirectory);
                    Assert.Equal(new List<string> { "inner.png" }, restarted.ListedNames());
                }
            }
        }

        [Fact]
        public void AColumnHeaderSortsTheEntries()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("b.set");
                app.Dataset("c.set");
                app.Dataset("a.set");
                app.Open();

                DataGridView grid = app.Form.fileViewUserControl.dataGridView;
                List<ListChangedType> changes = new List<ListChangedType>();
                // A header sort must refresh the bound list with a single Reset notification, not
                // one change per moved item.
                app.Files.ListChanged += (sender, e) => changes.Add(e.ListChangedType);
                grid.Sort(grid.Columns[1], ListSortDirection.Ascending);
                Assert.Equal(new List<string> { "a.set", "b.set", "c.set" }, app.ListedNames());
                Assert.Equal(new List<ListChangedType> { ListChangedType.Reset }, changes);
                grid.Sort(grid.Columns[1], ListSortDirection.Descending);
                Assert.Equal(new List<string> { "c.set", "b.set", "a.set" }, app.ListedNames());
            }
        }
    }
}
