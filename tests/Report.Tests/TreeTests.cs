/*
 * Drives the report tree through the ReportApp harness and checks it against a compact text
 * rendering. Each test first creates datasets and picture files in the harness folder, then opens
 * the form. It then adds entries, clicks buttons or changes check states, and compares the whole
 * tree. ModalAnswers supplies queued password answers and a file name, and it records the prompts
 * and messages shown, so assertions about dialogs are made inside its using block. The expected
 * strings put a node's children in braces after its name and state. A plus comes before the braces
 * when the node is left expanded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Report.Tests
{
    public class TreeTests
    {
        /// <summary>
        /// Walks down from the single top node by child index. With no indices it selects the
        /// report root, and (1, 0) selects the first child of the second top-level entry. An index
        /// out of range throws instead of selecting nothing.
        /// </summary>
        private static void SelectNode(ReportApp app, params int[] path)
        {
            TreeNode node = app.Form.treeView.Nodes[0];
            foreach (int index in path) node = node.Nodes[index];
            app.Form.treeView.SelectedNode = node;
        }

        /// <summary>
        /// The tree a.set, dir{b.set, c.set}.
        /// </summary>
        private static void AddFileAndFolder(ReportApp app)
        {
            app.Dataset("a.set");
            // b.set gets an older write time than c.set, so folder ordering puts it first. Callers
            // select these children by index and depend on that order.
            File.SetLastWriteTime(app.Dataset(@"dir/b.set"), DateTime.Now.AddHours(-1));
            app.Dataset(@"dir/c.set");
            app.Open();
            app.AddFile("a.set");
            app.AddFile("dir");
        }

        [Fact]
        public void AddingAFileAddsItCheckedToTheTree()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("a.set");
                app.PictureFile("b.png");
                app.Open();

                app.AddFile("a.set");
                app.AddFile("b.png");

                Assert.Equal("Report[Checked]+{a.set[Checked],b.png[Checked]}", app.TreeText());
                // Tag holds the full path on disk, not the displayed name.
                Assert.Equal(Path.Combine(app.Folder, "a.set"), app.Root.List[0].Tag);
            }
        }

        [Fact]
        public void AProtectedDatasetIsAddedWithItsPasswordAfterAWrongOneWasReported()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("p.set", password: "secret");
                app.Open();

                // the first password is the preview's, asked when the file is selected
                using (ModalAnswers answers = new ModalAnswers("secret", "wrong", "secret"))
                {
                    app.AddFile("p.set");
                    Assert.Equal(3, answers.PasswordPrompts.Count);
                    Assert.Contains("p.set", answers.PasswordPrompts[2]);
                    Assert.Single(answers.Messages);
                    Assert.StartsWith("Invalid Password for Dataset", answers.Messages[0]);
                }
                Assert.Equal("Report[Checked]+{p.set[Checked]}", app.TreeText());
                // The cast to TreeFile exposes the password that was accepted and stored with the
                // entry.
                Assert.Equal("secret", ((Report.Code.ModelViewController.Model.TreeFile)app.Root.List[0]).PassWord);
            }
        }

        [Fact]
        public void DatasetsWithoutModelNumberOrUnreadableAreRefused()
        {
            using (ReportApp app = new ReportApp())
            {
                // An empty model leads to an "Invalid Instrument Model" refusal instead of a read
                // error.
                app.Dataset("nomodel.set", model: "");
                // This text is not a dataset, so reading it fails.
                File.WriteAllText(Path.Combine(app.Folder, "broken.xset"), "no dataset");
                app.Open();

                using (ModalAnswers answers = new ModalAnswers())
                {
                    app.AddFile("nomodel.set");
                    app.AddFile("broken.xset");
                    Assert.Equal(2, answers.Messages.Count);
                    Assert.EndsWith("has Invalid Instrument Model!", answers.Messages[0]);
                    Assert.EndsWith("read error!", answers.Messages[1]);
                }
                // Both files were refused, so the root has no children.
                Assert.Equal("Report[Checked]", app.TreeText());
            }
        }

        [Fact]
        public void AddingAFolderAddsItsSupportedFilesInLastWriteOrder()
        {
            using (ReportApp app = new ReportApp())
            {
                string second = app.Dataset(@"dir/second.set");
                string first = app.PictureFile(@"dir/first.png");
                File.WriteAllText(Path.Combine(app.Folder, "dir", "notes.txt"), "x");
                // first.png is two hours old and second.set one hour old, so first.png is listed
                // first even though it was created second. notes.txt is not a supported type and
                // is skipped.
                File.SetLastWriteTime(first, DateTime.Now.AddHours(-2));
                File.SetLastWriteTime(second, DateTime.Now.AddHours(-1));
                app.Open();

                app.AddFile("dir");

                Assert.Equal("Report[Checked]+{dir[Checked]+{first.png[Checked],second.set[Checked]}}", app.TreeText());
                Assert.Equal(Path.Combine(app.Folder, "dir"), app.Root.List[0].Tag);
            }
        }

        [Fact]
        public void AFolderWithoutSupportedFilesIsRefused()
        {
            using (ReportApp app = new ReportApp())
            {
                Directory.CreateDirectory(Path.Combine(app.Folder, "empty"));
                app.Open();

                using (ModalAnswers answers = new ModalAnswers())
                {
                    app.AddFile("empty");
                    // The exact single message shows that no password prompt or other dialog
                    // appeared.
                    Assert.Equal(new[] { "Directory doesn't contain relevant files!" }, answers.Messages);
                }
                Assert.Equal("Report[Checked]", app.TreeText());
            }
        }

        [Fact]
        public void AWrongFolderPasswordIsReportedOnceAndLeavesItsDatasetsOut()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset(@"dir/open.set");
                app.Dataset(@"dir/p1.set", password: "secret");
                app.Dataset(@"dir/p2.set", password: "secret");
                app.Open();

                // Only one answer is queued. The assertions show the folder asks once, reports
                // once, and leaves out both protected datasets while keeping open.set.
                using (ModalAnswers answers = new ModalAnswers("wrong"))
                {
                    app.AddFile("dir");
                    Assert.Single(answers.PasswordPrompts);
                    Assert.Single(answers.Messages);
                    // The prefix matches either p1 or p2, because the message only names one of
                    // them.
                    Assert.StartsWith("Invalid Password for \"p", answers.Messages[0]);
                }
                Assert.Equal("Report[Checked]+{dir[Checked]+{open.set[Checked]}}", app.TreeText());
            }
        }

        [Fact]
        public void RemoveDeletesTheSelectedNodeAndTheRootRemovesAll()
        {
            using (ReportApp app = new ReportApp())
            {
                AddFileAndFolder(app);

                // Removes dir/b.set first and then a.set. Removing with the root selected clears
                // every entry but keeps the root node itself.
                SelectNode(app, 1, 0);
                app.Form.removeButton.PerformClick();
                Assert.Equal("Report[Checked]+{a.set[Checked],dir[Checked]+{c.set[Checked]}}", app.TreeText());

                SelectNode(app, 0);
                app.Form.removeButton.PerformClick();
                Assert.Equal("Report[Checked]+{dir[Checked]+{c.set[Checked]}}", app.TreeText());

                SelectNode(app);
                app.Form.removeButton.PerformClick();
                Assert.Equal("Report[Checked]", app.TreeText());
            }
        }

        [Fact]
        public void UpAndDownMoveTheSelectedNodeAtTheRootAndInsideADirectory()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("a.set");
                app.Dataset("b.set");
                app.Dataset(@"dir/c.set");
                app.Dataset(@"dir/d.set");
                File.SetLastWriteTime(Path.Combine(app.Folder, "dir", "c.set"), DateTime.Now.AddHours(-1));
                app.Open();
                app.AddFile("a.set");
                app.AddFile("b.set");
                app.AddFile("dir");

                // Moves b.set above a.set. In the next steps, up on the first entry leaves it in
                // place, and the following down restores the original order.
                SelectNode(app, 1);
                app.Form.upButton.PerformClick();
                Assert.Equal("Report[Checked]+{b.set[Checked],a.set[Checked],dir[Checked]+{c.set[Checked],d.set[Checked]}}", app.TreeText());
                SelectNode(app, 0);
                app.Form.upButton.PerformClick();
                SelectNode(app, 0);
                app.Form.downButton.PerformClick();
                Assert.Equal("Report[Checked]+{a.set[Checked],b.set[Checked],dir[Checked]+{c.set[Checked],d.set[Checked]}}", app.TreeText());

                // The same moves apply inside a directory. c.set goes down, then comes back up
                // from index 1. Down on the last child (index 1) changes nothing.
                SelectNode(app, 2, 0);
                app.Form.downButton.PerformClick();
                Assert.Equal("Report[Checked]+{a.set[Checked],b.set[Checked],dir[Checked]+{d.set[Checked],c.set[Checked]}}", app.TreeText());
                SelectNode(app, 2, 1);
                app.Form.upButton.PerformClick();
                SelectNode(app, 2, 1);
                app.Form.downButton.PerformClick();
                Assert.Equal("Report[Checked]+{a.set[Checked],b.set[Checked],dir[Checked]+{c.set[Checked],d.set[Checked]}}", app.TreeText());
            }
        }

        [Fact]
        public void CheckingANodeSetsItsChildrenAndDirectoriesShowMixedStates()
        {
            using (ReportApp app = new ReportApp())
            {
                AddFileAndFolder(app);

                // Unchecking one child leaves both dir and the root in the mixed state.
                app.Form.treeView.Nodes[0].Nodes[1].Nodes[0].Checked = false;
                Assert.Equal("Report[Indeterminate]+{a.set[Checked],dir[Indeterminate]+{b.set[Unchecked],c.set[Checked]}}", app.TreeText());
                // A directory in the mixed state shows image index 2.
                Assert.Equal(2, app.Form.treeView.Nodes[0].Nodes[1].ImageIndex);

                // Unchecking dir unchecks all its children. The root stays mixed because a.set is
                // still checked.
                app.Form.treeView.Nodes[0].Nodes[1].Checked = false;
                Assert.Equal("Report[Indeterminate]+{a.set[Checked],dir[Unchecked]+{b.set[Unchecked],c.set[Unchecked]}}", app.TreeText());

                // Once no node is checked, the root reports Unchecked and its Checked property is
                // false.
                app.Form.treeView.Nodes[0].Nodes[0].Checked = false;
                Assert.Equal("Report[Unchecked]+{a.set[Unchecked],dir[Unchecked]+{b.set[Unchecked],c.set[Unchecked]}}", app.TreeText());
                Assert.False(app.Form.treeView.Nodes[0].Checked);

                // Checking the root checks every descendant.
                app.Form.treeView.Nodes[0].Checked = true;
                Assert.Equal("Report[Checked]+{a.set[Checked],dir[Checked]+{b.set[Checked],c.set[Checked]}}", app.TreeText());
            }
        }

        [Fact]
        public void CollapsingAndExpandingADirectorySurvivesTheRebuildOfTheNodes()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("a.set");
                app.Dataset(@"dir/b.set");
                app.PictureFile("c.png");
                app.Open();
                app.AddFile("dir");

                // dir is collapsed before a.set is added. The missing plus on dir in the expected
                // string shows the collapse survives the rebuild.
                app.Form.treeView.Nodes[0].Nodes[0].Collapse();
                SelectNode(app);
                app.AddFile("a.set");
                Assert.Equal("Report[Checked]+{dir[Checked]{b.set[Checked]},a.set[Checked]}", app.TreeText());

                app.Form.treeView.Nodes[0].Nodes[0].Expand();
                // The root is now collapsed and dir expanded, and both states must survive adding
                // c.png.
                app.Form.treeView.Nodes[0].Collapse();
                app.AddFile("c.png");
                Assert.Equal("Report[Checked]{dir[Checked]+{b.set[Checked]},a.set[Checked],c.png[Checked]}", app.TreeText());
            }
        }

        [Fact]
        public void ASavedDefinitionLoadsBackTheSameTree()
        {
            using (ReportApp app = new ReportApp())
            {
                AddFileAndFolder(app);
                // Unchecking c.set and collapsing dir make the saved definition carry check and
                // expansion state, not just names.
                app.Form.treeView.Nodes[0].Nodes[1].Nodes[1].Checked = false;
                app.Form.treeView.Nodes[0].Nodes[1].Collapse();
                string tree = app.TreeText();
                string definition = Path.Combine(app.Folder, "definition.xml");

                // FileName answers both the save and the load dialog with the same path.
                using (ModalAnswers answers = new ModalAnswers { FileName = definition })
                {
                    app.Form.saveDefinitionButton.PerformClick();
                    SelectNode(app);
                    app.Form.removeButton.PerformClick();
                    // Removing from the root empties the model, so the later comparison proves the
                    // tree came from the file.
                    Assert.Empty(app.Root.List);
                    app.Form.loadDefinitionButton.PerformClick();
                }

                Assert.Equal(tree, app.TreeText());
                // After loading, entries again hold full paths, not just names.
                Assert.Equal(Path.Combine(app.Folder, "dir", "c.set"), ((Report.Code.ModelViewController.Model.TreeDirectory)app.Root.List[1]).List[1].Tag);
            }
        }

        [Fact]
        public void ADefinitionWhoseRootIsNotTheReportLeavesAnEmptyTree()
        {
            using (ReportApp app = new ReportApp())
            {
                app.Dataset("a.set");
                app.Open();
                app.AddFile("a.set");
                string definition = Path.Combine(app.Folder, "other.xml");
                // The root element is a Directory named Other, not the report, so loading reports
                // an XML read error.
                File.WriteAllText(definition, "<Directory Name=\"Other\"><File Name=\"x.set\"><Tag>x.set</Tag></File></Directory>");

                using (ModalAnswers answers = new ModalAnswers { FileName = definition })
                {
                    app.Form.loadDefinitionButton.PerformClick();
                    Assert.Equal(new[] { "Report definition \"" + definition + "\" failed to load! (XML read error)" }, answers.Messages);
                }

                // The failed load still discards a.set, which was added earlier.
                Assert.Empty(app.Root.List);
                Assert.Equal("Report[Checked]", app.TreeText());
            }
        }
    }
}
