/*
 * These tests check the preview picture box as file view rows are selected. A dataset shows its
 * embedded screenshot, a picture file is loaded, and a folder clears the preview. A protected
 * dataset prompts through PasswordDialog, which ModalAnswers fills in.
 */
using Xunit;

namespace Report.Tests
{
    public class PreviewTests
    {
        [Fact]
        public void SelectingADatasetOrPictureShowsItAndAFolderShowsNothing()
        {
            using (ReportApp app = new ReportApp())
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(app.Folder, "sub"));
                app.Dataset("a.set");
                app.PictureFile("b.png");
                app.Open();

                app.SelectFile("a.set");
                // 4 by 3 is the size of the screenshot that ReportApp.Dataset embeds, so the
                // dataset's own picture is what gets shown.
                Assert.Equal(new System.Drawing.Size(4, 3), app.Form.pictureBox.Image.Size);
                app.SelectFile("b.png");
                Assert.Equal(new System.Drawing.Size(640, 480), app.Form.pictureBox.Image.Size);
                app.SelectFile("sub");
                Assert.Null(app.Form.pictureBox.Image);
            }
        }

        [Fact]
        public void AProtectedDatasetAsksForItsPasswordAndAWrongOneIsReported()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("p.set", password: "secret");
                app.Open();

                using (ModalAnswers answers = new ModalAnswers("secret", "wrong"))
                {
                    app.SelectFile("p.set");
                    Assert.NotNull(app.Form.pictureBox.Image);
                    app.Form.fileViewUserControl.dataGridView.ClearSelection();
                    // This second selection gets the second queued password, which does not match.
                    // The image is cleared and exactly one message box reports the wrong password.
                    app.SelectFile("p.set");
                    Assert.Null(app.Form.pictureBox.Image);
                    Assert.Equal(2, answers.PasswordPrompts.Count);
                    Assert.Contains("p.set", answers.PasswordPrompts[0]);
                    Assert.Equal(new[] { "Invalid Password for \"p.set\"!" }, answers.Messages);
                }
            }
        }
    }
}
