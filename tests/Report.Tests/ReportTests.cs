/*
 * These end-to-end tests build a tree of datasets and folders in the window and press the export,
 * preview, print or design buttons. They then read back the XML the report engine writes for the
 * bound DataSet. ViewerProcess runs the viewer program under mono so datasets can be rendered, and
 * tests without it check the failure path. ProjectFileFixture places the report project file for
 * the whole class. Rows are identified by their Name element together with a level or result
 * element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Report.Tests
{
    /// <summary>
    /// The viewer stand-in, started beside the tests and ended by its process id.
    /// </summary>
    internal sealed class ViewerProcess : IDisposable
    {
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        private readonly Process m_process;

        public ViewerProcess()
        {
            // The viewer is started with mono from the test output folder. The loop waits up to
            // about ten seconds (100 tries of 100 ms) for its window and then goes on regardless,
            // so a viewer that never appears shows up as load failures.
            m_process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Viewer.exe") + "\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && FindWindow(null, "IxlatixViewServer") == IntPtr.Zero; i++) Thread.Sleep(100);
        }

        public void Dispose()
        {
            // The process is looked up by id, killed and awaited, so its window is gone before the
            // next test looks for one.
            Process.GetProcessById(m_process.Id).Kill();
            m_process.WaitForExit();
        }
    }

    /// <summary>
    /// Under the test host, Application.StartupPath is the host's folder: the report project file
    /// is put there for the tests, and taken away after them.
    /// </summary>
    public sealed class ProjectFileFixture : IDisposable
    {
        public readonly string ProjectFile = Path.Combine(Application.StartupPath, "DataResults.lst");
        private readonly bool m_copied;

        public ProjectFileFixture()
        {
            // m_copied records whether the fixture placed the file. Dispose then deletes only a
            // copy it made and leaves a file that was already there.
            m_copied = !File.Exists(ProjectFile);
            if (m_copied) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataResults.lst"), ProjectFile);
        }

        public void Dispose()
        {
            if (m_copied) File.Delete(ProjectFile);
        }
    }

    public class ReportTests : IClassFixture<ProjectFileFixture>
    {
        private readonly ProjectFileFixture m_projectFile;

        public ReportTests(ProjectFileFixture projectFile)
        {
            m_projectFile = projectFile;
        }

        /// <summary>
        /// These are the expected Name:PassFailLevel pairs for BuildTree, in export order. First
        /// come the overall result, the root file, the folder and its result row, and the folder's
        /// two datasets. Then come one level 0 row per measurement and the picture.
        /// </summary>
        private static readonly string[] StandardRows =
        {
            "Overall Result:1", "a.set:2", "dir:2", "dir Result:3", "b.set:4", "c.set:4",
            "Meas a:0", "Meas b:0", "Meas c:0", "pic.png:0"
        };

        /// <summary>
        /// A root file, and a directory with two datasets and a picture, in the tree.
        /// </summary>
        private static void BuildTree(ReportApp app)
        {
            app.Dataset("a.set", info: ReportApp.SpectrumInfo("Meas a", "PASS"));
            app.Dataset(@"dir/b.set", info: ReportApp.SpectrumInfo("Meas b", "PASS"));
            app.Dataset(@"dir/c.set", info: ReportApp.SpectrumInfo("Meas c", "PASS"));
            app.PictureFile(@"dir/pic.png");
            DateTime time = DateTime.Now.AddHours(-1);
            // Write times start an hour ago and rise by a minute each, so b.set is oldest and
            // pic.png newest, the order the expected rows use.
            foreach (string name in new[] { "b.set", "c.set", "pic.png" }) File.SetLastWriteTime(Path.Combine(app.Folder, "dir", name), time = time.AddMinutes(1));
            app.Open();
            // Adding a.set and then the whole dir folder gives the tree that StandardRows
            // describes.
            app.AddFile("a.set");
            app.AddFile("dir");
        }

        private static List<XElement> Rows(string file, string table = "Dataset")
        {
            return XDocument.Load(file).Root.Elements(table).ToList();
        }

        private static List<string> NamesAndLevels(string file)
        {
            // A missing element casts to null and concatenates as empty, so such a row would read,
            // for example, "Meas a:".
            return Rows(file).Select(row => (string)row.Element("Name") + ":" + (string)row.Element("PassFailLevel")).ToList();
        }

        private static XElement Row(string file, string name)
        {
            // Single throws unless exactly one row has the name.
            return Rows(file).Single(row => (string)row.Element("Name") == name);
        }

        private static string TempReport(string target)
        {
            // Preview, print and design write to the temp folder as Report.<target>.xml. Any old
            // file is deleted first so it cannot pass the test, and File.Delete does nothing when
            // the file is absent.
            string file = Path.Combine(Path.GetTempPath(), "Report." + target + ".xml");
            File.Delete(file);
            return file;
        }

        [Fact]
        public void SavingAsPdfOrRtfExportsEveryRowOfTheTreeToTheCurrentFolder()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                BuildTree(app);
                // Front page and footer options are set here so the FrontPage and FooterLogo
                // tables can be checked below.
                app.Form.showFrontPagePictureCheckBox.Checked = true;
                app.Form.frontPagePictureTextBox.Text = "front.png";
                app.Form.frontPagePictureHeightUpDown.Value = 5;
                app.Form.frontPagePictureWidthUpDown.Value = 7.5m;
                app.Form.showCompanyFooterCheckBox.Checked = true;
                app.Form.footerPictureTextBox.Text = "footer.png";

                app.Form.savePdfButton.PerformClick();
                app.Form.saveRtfButton.PerformClick();

                // No message box appeared, so neither export reported an error.
                Assert.Empty(answers.Messages);
                // Saving writes into the folder shown in the file view, as Report.pdf.xml for PDF
                // and Report.rtf.xml for RTF.
                string pdf = Path.Combine(app.Folder, "Report.pdf.xml");
                Assert.Equal(StandardRows, NamesAndLevels(pdf));
                Assert.Equal(StandardRows, NamesAndLevels(Path.Combine(app.Folder, "Report.rtf.xml")));

                XElement row = Row(pdf, "Meas b");
                Assert.Equal("1.8 GHz", (string)row.Element("CenterFreq"));
                Assert.Equal("-10.5 dBm", (string)row.Element("ChannelPower"));
                Assert.Equal("M1", (string)row.Element("Trace1MarkerLabel1"));
                Assert.Equal("-20.5 dBm", (string)row.Element("Trace1MarkerYValue1"));
                // Both sides go through string.Format, so the expected text follows the current
                // culture. The dataset's day, month and year appear as d/M/yyyy.
                Assert.Equal(string.Format("{0:d/M/yyyy}", new DateTime(2026, 3, 5)), (string)row.Element("Date"));
                // Hour 14, minute 7 and second 9 become Time 14:07:09, with minute and second
                // padded to two digits.
                Assert.Equal("Time 14:07:09", (string)row.Element("Time"));
                Assert.Equal("Tower & Hill", (string)row.Element("Site"));
                Assert.Equal("MODEL1", (string)row.Element("ModelNumber"));
                Assert.Equal("100123", (string)row.Element("SerialNumber"));
                // Latitude 48° 8' 12.34567" with LatitudeNegative 0 is expected as 48°8'12.346" N,
                // with seconds rounded to three decimals in the current culture.
                Assert.Equal("48°8'" + string.Format("{0:0.###}", 12.346) + "\" N", (string)row.Element("GpsLatitude"));
                // Both the dataset row and the picture row must name a bitmap file that exists.
                Assert.True(File.Exists((string)row.Element("BitmapFileName")));
                Assert.True(File.Exists((string)Row(pdf, "pic.png").Element("BitmapFileName")));

                XElement common = Rows(pdf, "CommonInfo").Single();
                Assert.Equal("General Information", (string)common.Element("GeneralInformationLabel"));
                Assert.Equal("Sweep", (string)common.Element("SweepLabel"));
                Assert.Equal("Sweep Time", (string)common.Element("SweepTimeLabel"));
                Assert.Equal("MODEL1", (string)common.Element("ModelNumber"));

                XElement frontPage = Rows(pdf, "FrontPage").Single();
                // The FrontPage values in element order are the shown flag, the picture name,
                // height 5 and width 7.5.
                Assert.Equal(new[] { "true", "front.png", "5", "7.5" }, frontPage.Elements().Select(e => e.Value));
                XElement footer = Rows(pdf, "FooterLogo").Single();
                Assert.Equal(new[] { "true", "true", "footer.png" }, footer.Elements().Select(e => e.Value));
            }
        }

        [Fact]
        public void PreviewPrintAndDesignHandTheSameRowsToTheEngine()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                BuildTree(app);
                // Old report files are removed before the buttons are pressed, so the asserts read
                // files written by this run.
                string preview = TempReport("prv"), print = TempReport("prn"), design = TempReport("design");

                // Each button writes its own file: the prv, prn and design names that TempReport
                // cleared.
                app.Form.previewButton.PerformClick();
                app.Form.printButton.PerformClick();
                app.Form.designButton.PerformClick();

                Assert.Empty(answers.Messages);
                Assert.Equal(StandardRows, NamesAndLevels(preview));
                Assert.Equal(StandardRows, NamesAndLevels(print));
                Assert.Equal(StandardRows, NamesAndLevels(design));
            }
        }

        [Fact]
        public void AFailedLimitLineFailsItsFolderAndTheOverallResultAndUncheckedEntriesAreLeftOut()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                app.Dataset("a.set", info: ReportApp.SpectrumInfo("Meas a", "PASS"));
                app.Dataset("x.set", info: ReportApp.SpectrumInfo("Meas x", "FAIL"));
                app.Dataset(@"dir/b.set", info: ReportApp.SpectrumInfo("Meas b", "FAIL"));
                app.Open();
                app.AddFile("a.set");
                app.AddFile("x.set");
                app.AddFile("dir");
                // The second child of the top node is x.set, added second. Unchecking it leaves
                // out both its row and its Meas x measurement row.
                app.Form.treeView.Nodes[0].Nodes[1].Checked = false;

                app.Form.savePdfButton.PerformClick();

                Assert.Empty(answers.Messages);
                List<string> rows = Rows(Path.Combine(app.Folder, "Report.pdf.xml"))
                    .Select(row => (string)row.Element("Name") + ":" + (string)row.Element("PassFail")).ToList();
                // b.set fails its limit line, so dir, dir Result and the overall result all fail,
                // while the measurement rows carry NA.
                Assert.Equal(new[] { "Overall Result:FAIL", "a.set:PASS", "dir:FAIL", "dir Result:FAIL", "b.set:FAIL", "Meas a:NA", "Meas b:NA" }, rows);
            }
        }

        [Fact]
        public void ASpuriousEmissionMeasurementHasMeasResults()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                // The 92 Spectrum columns get 18 more, so index 94 exists, and column 2 changes
                // the measurement type.
                string[] columns = ReportApp.SpectrumInfo("Meas s", "PASS").Split('\t').Concat(Enumerable.Repeat("0", 18)).ToArray();
                columns[2] = "3GPP BTS Spurious Emission";
                columns[94] = "-40.5 dBm";
                app.Dataset("s.set", info: string.Join("\t", columns));
                app.Open();
                app.AddFile("s.set");

                app.Form.savePdfButton.PerformClick();

                XElement row = Row(Path.Combine(app.Folder, "Report.pdf.xml"), "Meas s");
                Assert.Equal("-40.5 dBm", (string)row.Element("SpurEmPower1"));
                Assert.Equal("1", (string)row.Element("HasMeasResults"));
            }
        }

        [Fact]
        public void GermanGivesGermanCaptions()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                app.Dataset("a.set");
                app.Open();
                app.AddFile("a.set");
                // Index 2 of the language list picks German, as the caption asserted below shows.
                app.Form.languageComboBox.SelectedIndex = 2;

                app.Form.savePdfButton.PerformClick();

                XElement common = Rows(Path.Combine(app.Folder, "Report.pdf.xml"), "CommonInfo").Single();
                Assert.Equal("Allgemeine Informationen", (string)common.Element("GeneralInformationLabel"));
            }
        }

        [Fact]
        public void AReportWithoutCheckedFilesIsRefused()
        {
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                app.Dataset("a.set");
                app.Open();
                app.AddFile("a.set");
                // Unchecking the top node leaves no checked entry, so the preview is refused with
                // a single message.
                app.Form.treeView.Nodes[0].Checked = false;

                app.Form.previewButton.PerformClick();

                Assert.Equal(new[] { "No Files in Report!" }, answers.Messages);
            }
        }

        [Fact]
        public void WithoutTheViewerADatasetFailsToLoadAndNoReportIsMade()
        {
            // No ViewerProcess is started, so loading the dataset fails with ConnectError. The
            // message names the full dataset path, and no report file is written.
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers())
            {
                string file = app.Dataset("a.set");
                app.Open();
                app.AddFile("a.set");

                app.Form.savePdfButton.PerformClick();

                Assert.Equal(new[] { "Dataset \"" + file + "\" failed to load! (ConnectError)" }, answers.Messages);
                Assert.False(File.Exists(Path.Combine(app.Folder, "Report.pdf.xml")));
            }
        }

        [Fact]
        public void AProtectedDatasetFromASavedDefinitionFailsInTheViewer()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            using (ReportApp app = new ReportApp())
            using (ModalAnswers answers = new ModalAnswers("secret", "secret"))
            {
                string file = app.Dataset("p.set", password: "secret");
                app.Open();
                app.AddFile("p.set");
                // FileName answers both file dialogs, so the definition is saved to and loaded
                // back from the same file.
                answers.FileName = Path.Combine(app.Folder, "definition.xml");
                app.Form.saveDefinitionButton.PerformClick();
                app.Form.loadDefinitionButton.PerformClick();

                app.Form.savePdfButton.PerformClick();

                // The render in the viewer is expected to fail, reported as BitmapError, and no
                // report is written.
                Assert.Equal(new[] { "Dataset \"" + file + "\" failed to load! (BitmapError)" }, answers.Messages);
                Assert.False(File.Exists(Path.Combine(app.Folder, "Report.pdf.xml")));
            }
        }

        [Fact]
        public void AMissingProjectFileIsReported()
        {
            string project = m_projectFile.ProjectFile;
            // The project file is moved aside and restored in finally, so the other tests in the
            // class still find it.
            File.Move(project, project + ".away");
            try
            {
                using (ViewerProcess viewer = new ViewerProcess())
                using (ReportApp app = new ReportApp())
                using (ModalAnswers answers = new ModalAnswers())
                {
                    app.Dataset("a.set");
                    app.Open();
                    app.AddFile("a.set");

                    app.Form.printButton.PerformClick();

                    // The expected text joins StartupPath and the file name with a backslash and
                    // quotes the whole path.
                    Assert.Equal(new[] { "\"" + Application.StartupPath + "\\DataResults.lst\" file not found" }, answers.Messages);
                }
            }
            finally
            {
                File.Move(project + ".away", project);
            }
        }
    }
}
