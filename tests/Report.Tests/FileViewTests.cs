using System.Collections.Generic;
using System.IO;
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

                Assert.Equal(new List<string> { "sub", "a.set", "b.xset", "c.png" }, app.ListedNames());
                Assert.Equal("", app.Files[0].Size);
                Assert.EndsWith(" KB", app.Files[1].Size);
                Assert.EndsWith(" bytes", app.Files[3].Size);
                Assert.Equal(new System.DateTime(2026, 1, 1).ToString(), app.Files[1].LastModified);
            }
        }
    }
}
