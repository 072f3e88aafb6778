/*
 * Drives MainForm's wizard end to end on the DiskImagesFixture disks, calling Wizard.Next and Back
 * and asserting which ucStep is current after each move. ToDrive and ToResults build the shared
 * route prefixes: welcome, trial registration, a drive picked in the drives tree, then scan type
 * and fast scan up to the results step. WaitForNext pumps the message loop while a scan runs.
 * Modal dialogs are answered by WinForms timers that click or close them, since ShowDialog blocks
 * the test thread. Statics and settings singletons are reset in the constructor or set per test,
 * which is why parallel runs are off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Components.Explorer.Tree;
using CommonLibrary.Components.Explorer.Tree.NodeControls;
using CommonLibrary.Components.Steps;
using DataRecovery;
using DataRecovery.Classes;
using DataRecovery.Classes.Extended;
using DataRecovery.Forms;
using DataRecovery.Steps;
using Xunit;

// The wizard drives forms and reads DATARECOVERY_DISKS, which the image fixtures set per class.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataRecovery.Tests
{
    /// <summary>
    /// The lost-file route as MainForm joins its steps, on the make-images.sh disks (unregistered).
    /// </summary>
    public class RouteTests : IClassFixture<DiskImagesFixture>
    {
        /// <summary>
        /// Shared by all tests of the class through xUnit's class fixture; it gives the image
        /// names, a scratch Folder and the expected Payload bytes.
        /// </summary>
        private readonly DiskImagesFixture images;

        /// <summary>
        /// xUnit builds a new instance for every test, so these resets run before each one.
        /// </summary>
        public RouteTests(DiskImagesFixture images)
        {
            this.images = images;
            // As Program.Main does: the trial starts now.
            Limitation.sd = DateTime.Now.Ticks;
            // ResultsNextRunsTheDeepScanThenFinishNewTaskReturnsToWelcome sets this to true, so it
            // is cleared here for every later test.
            Recovery.isRecovered = false;
            // Settings come from one singleton shared by all tests, so the option is reset here
            // rather than left as an earlier test set it.
            BaseSettings<Settings>.GetSettings().FullScanSectors = false;
        }

        /// <summary>
        /// Cast to ucStep so tests can compare the current step with form.stepX by reference and
        /// read its Name and BackStep.
        /// </summary>
        internal static ucStep Current(MainForm form) { return (ucStep)form.Wizard.GetCurrentStep(); }

        // Pumps messages until a scan step has enabled Next again.
        internal static void WaitForNext(MainForm form)
        {
            // Gives up after 120 seconds, so the Assert below fails the test instead of hanging.
            Stopwatch watch = Stopwatch.StartNew();
            while (!form.Wizard.wizardControl.btnNext.Enabled && watch.Elapsed.TotalSeconds < 120)
            {
                // DoEvents handles the queued window messages of this thread, which the loop would
                // otherwise block.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(form.Wizard.wizardControl.btnNext.Enabled);
        }

        internal static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, each node followed by all its descendants, so Single
            // can search every level at once.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        // Welcome, registration, then the given drive of fat32.img picked in the drive tree.
        private MainForm ToDrive(Func<Drive, bool> pick)
        {
            MainForm form = new MainForm();
            // The first Next leaves welcome with its default action 1, the second leaves
            // registration as a trial user.
            form.Wizard.Next();
            form.Wizard.Next();
            // Single fails the test unless the drives step holds exactly one TreeView.
            TreeView tree = form.stepDrives.Controls.OfType<TreeView>().Single();
            // Nodes without a Drive are skipped; Single also fails if more than one drive node
            // matches pick.
            tree.SelectedNode = Nodes(tree.Nodes).OfType<ExtendedTreeNode>().Single(n => n.Drive != null && pick(n.Drive));
            return form;
        }

        /// <summary>
        /// Matches the partition whose parent disk is fat32.img, not the disk itself, which
        /// WholeDiskGoesStraightToTheDeepScanAndListsHitsByType picks instead.
        /// </summary>
        private bool Fat32Partition(Drive d) { return d is PartitionDrive && d.Parent.Name == images.Image("fat32.img"); }

        private MainForm ToResults()
        {
            MainForm form = ToDrive(Fat32Partition);
            // To scan type, where the fast scan is checked by default, then into the fast scan,
            // which runs while WaitForNext pumps messages.
            form.Wizard.Next();
            form.Wizard.Next();
            WaitForNext(form);
            // Next from the finished fast scan lands on the results step in Explorer mode.
            form.Wizard.Next();
            return form;
        }

        [Fact]
        public void WelcomeLeadsThroughTrialRegistrationToDrivesWhichNeedsASelection()
        {
            using (MainForm form = new MainForm())
            {
                Assert.Same(form.stepWelcome, Current(form));
                // Action 1 is the default and is the lost-file route that leads to the drives
                // tree.
                Assert.Equal(1, form.stepWelcome.SelectedAction);
                form.Wizard.Next();
                Assert.Same(form.stepRegistration, Current(form));
                Assert.False(RSA.isRegistered);
                form.Wizard.Next();
                Assert.Same(form.stepDrives, Current(form));
                // No drive is selected yet, so the Next below must keep the wizard on the drives
                // step.
                Assert.Null(form.stepDrives.SelectedDrive);
                form.Wizard.Next();
                Assert.Same(form.stepDrives, Current(form));
            }
        }

        [Fact]
        public void PartitionGoesThroughScanTypeAndFastScanToExplorerResults()
        {
            using (MainForm form = ToDrive(Fat32Partition))
            {
                form.Wizard.Next();
                Assert.Same(form.stepScanVariantsSettings, Current(form));
                // By this point the selected partition already has a FAT32 file system detected.
                Assert.True(form.stepScanVariantsSettings.rbFastScan.Checked);
                Assert.IsType<FAT32>(form.stepDrives.SelectedDrive.fileSystem);
                form.Wizard.Next();
                Assert.Same(form.stepFastScan, Current(form));
                WaitForNext(form);
                form.Wizard.Next();
                Assert.Same(form.stepResult, Current(form));
                // The results step receives the very drive object chosen on the drives step.
                Assert.Same(form.stepDrives.SelectedDrive, form.stepResult.selectedDrive);
                Assert.Equal(LostFileResultModel.ModelType.Explorer, form.stepResult.modelType);
            }
        }

        // The Explorer tree shows deleted files and also a deleted folder that still holds files.
        [Fact]
        public void ExplorerResultsListDeletedFilesAndDeletedFolders()
        {
            using (MainForm form = ToResults())
            {
                // The third argument chooses whether existing files are listed as well as deleted
                // ones, as TypeResultsCountTheFilesOfEachGroup shows; here they are.
                LostFileResultModel model = new LostFileResultModel(new NodeCheckBox(), form.stepResult.selectedDrive, true, false, LostFileResultModel.ModelType.Explorer);
                // The path runs from the model's root to the node whose children are wanted: empty
                // for the top level, then drive, then drive and folder.
                Func<object[], List<LostFileResultNode>> children = path => model.GetChildren(new TreePath(path)).Cast<LostFileResultNode>().ToList();
                // The top level holds a single node, the drive.
                LostFileResultNode drive = children(new object[0]).Single();
                LostFileResultNode root = children(new object[] { drive }).Single(n => n.FileName == "Root");
                List<LostFileResultNode> inRoot = children(new object[] { drive, root });
                // Deleted entries show an underscore in place of their lost first character, as
                // _HOTO1.JPG holds the bytes of photo1.jpg in the recovery test below.
                Assert.Contains(inRoot, n => n.FileName == "_MALL.TXT" && n.DeletedMarker != null);
                // _ICS is the deleted folder; listing its children checks that its files are still
                // reachable.
                LostFileResultNode pics = inRoot.Single(n => n.FileName == "_ICS");
                Assert.Contains(children(new object[] { drive, root, pics }), n => n.FileName == "_HOTO2.JPG");
            }
        }

        // The by-type view counts a group's files (all, or deleted only) as the folder view counts a folder's.
        [Fact]
        public void TypeResultsCountTheFilesOfEachGroup()
        {
            using (MainForm form = ToResults())
            {
                // true lists existing and deleted files, false deleted files only.
                foreach (bool existing in new[] { true, false })
                {
                    LostFileResultModel model = new LostFileResultModel(new NodeCheckBox(), form.stepResult.selectedDrive, existing, false, LostFileResultModel.ModelType.FileTypes);
                    // In this view the group's FileSize column holds a count of files rather than
                    // a byte size.
                    LostFileResultNode drive = model.GetChildren(new TreePath(new object[0])).Cast<LostFileResultNode>().Single();
                    LostFileResultNode group = model.GetChildren(new TreePath(new object[] { drive })).Cast<LostFileResultNode>().Single(n => n.FileName == "Images");
                    // photo1.jpg and photo2.jpg deleted, image.png live
                    Assert.Equal(existing ? "3" : "2", group.FileSize);
                }
            }
        }

        [Fact]
        public void RecoveryWritesOnlyFilesUnderTheTrialLimit()
        {
            // Works below the wizard: the partition of fat32.img is opened and read directly, then
            // frmRecovery is handed the chosen files.
            PartitionDrive part = new PhysicalDriveSearcher().PhisicalDrives.Single(d => d.Name == images.Image("fat32.img")).GetPartitionDrives().Single();
            FileSystem fs = FileSystem.GetFileSystem(part.GetPath(), (long)part.StartingOffset, (long)part.Size);
            // Reads the file entries before the lookups below search them.
            fs.GetFiles();
            Func<string, FileSystemElement> deleted = name => fs.GetFileSystemElements().Values.Single(e => e.IsFile && e.IsDeleted && e.Name == name);
            string target = Path.Combine(images.Folder, "recovered");
            TargetFolderSettings settings = BaseSettings<TargetFolderSettings>.GetSettings();
            settings.TargetFolder = target;
            // With folders kept, _OTES.TXT is written under DOCS in the target, as the asserts
            // below expect.
            settings.KeepTheFolderStructure = true;

            // LIMIT.BIN is looked up by name alone, whether deleted or not.
            FileSystemElement limit = fs.GetFileSystemElements().Values.Single(e => e.Name == "LIMIT.BIN");
            // Four files go in; the asserts expect two written and two skipped, so _HOTO2.JPG and
            // LIMIT.BIN are the skipped ones.
            var files = new Dictionary<FileSystem, List<FileSystemElement>> { { fs, new List<FileSystemElement> { deleted("_HOTO1.JPG"), deleted("_OTES.TXT"), deleted("_HOTO2.JPG"), limit } } };
            using (frmRecovery dialog = new frmRecovery(files))
            using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer() { Interval = 50 })
            {
                Control close = dialog.Controls.Find("btnClose", true).Single();
                // ShowDialog blocks this thread, so the timer, ticking in the dialog's message
                // loop, closes it once btnClose is visible, taken as the end of the recovery.
                poll.Tick += (s, e) => { if (close.Visible) dialog.Close(); };
                poll.Start();
                dialog.ShowDialog();
                // The label must report two skipped files together with Limitation.ls as formatted
                // by Utils.SizeToStr.
                Assert.Contains(string.Format(Strings.FORMRECOVERY_SKIPPED, 2, Utils.SizeToStr(Limitation.ls)), dialog.Controls.Find("lblLimit", true).Single().Text);
            }
            Assert.Equal(images.Payload("photo1.jpg"), File.ReadAllBytes(Path.Combine(target, "_HOTO1.JPG")));
            Assert.Equal(images.Payload("notes.txt"), File.ReadAllBytes(Path.Combine(target, "DOCS", "_OTES.TXT")));
            // Exactly two files exist anywhere under the target, so nothing else was written.
            Assert.Equal(2, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Length);
        }

        // Checked DOCS, kept folders, and a file named DOCS in the target folder: the recovery stops
        // on the error, which its dialog shows, and DOCS stays checked for another try.
        [Fact]
        public void FailedRecoveryShowsItsErrorAndKeepsTheCheckMarks()
        {
            string target = Path.Combine(images.Folder, "blocked");
            Directory.CreateDirectory(target);
            // A plain file named DOCS takes the place where the kept folder structure needs a DOCS
            // directory, so writing the folder's files fails.
            File.WriteAllText(Path.Combine(target, "DOCS"), "");
            TargetFolderSettings settings = BaseSettings<TargetFolderSettings>.GetSettings();
            settings.TargetFolder = target;
            settings.KeepTheFolderStructure = true;
            using (MainForm form = ToResults())
            using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer() { Interval = 50 })
            {
                TreeExplorer tree = (TreeExplorer)form.stepResult.Controls.Find("teFiles", true).Single();
                Func<string, LostFileResultNode> node = name => tree.AllNodes.Select(n => (LostFileResultNode)n.Tag).Single(n => n.FileName == name);
                // Root is expanded first so that DOCS is among AllNodes for the lookup below.
                tree.AllNodes.Single(n => n.Tag == node("Root")).Expand();
                LostFileResultNode docs = node("DOCS");
                docs.CheckState = CheckState.Checked;
                ((LostFileResultModel)tree.Model).ChangeNodeCheck(docs);

                string shown = null;
                // One timer answers both dialogs the Recovery button opens: it accepts the target
                // path in frmRecoveryPath, then, once frmRecovery shows btnClose, records
                // lblLimit's text and closes it.
                poll.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, since clicking and closing change
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.OfType<frmRecoveryPath>().ToList())
                        ((Button)f.Controls.Find("btnOk", true).Single()).PerformClick();
                    foreach (Form f in Application.OpenForms.OfType<frmRecovery>().Where(f => f.Controls.Find("btnClose", true).Single().Visible).ToList())
                    {
                        shown = f.Controls.Find("lblLimit", true).Single().Text;
                        f.Close();
                    }
                };
                poll.Start();
                ((ToolStripButton)typeof(StepLostFileResult).GetField("btnRecovery", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.stepResult)).PerformClick();
                // shown is set only when the timer closed frmRecovery; the error text names the
                // blocked path.
                Assert.Contains(Path.Combine(target, "DOCS"), shown);
                // The failed recovery leaves DOCS checked, ready for another try.
                Assert.Equal(CheckState.Checked, docs.CheckState);
            }
        }

        [Fact]
        public void ResultsNextRunsTheDeepScanThenFinishNewTaskReturnsToWelcome()
        {
            using (MainForm form = ToResults())
            {
                // Marks a recovery as done before leaving the results step; the constructor clears
                // it again for other tests.
                Recovery.isRecovered = true;
                // Next from the fast-scan results starts the deep scan on the same drive.
                form.Wizard.Next();
                Assert.Same(form.stepFullScan, Current(form));
                Assert.Same(form.stepResult.selectedDrive, form.stepFullScan.drive);
                WaitForNext(form);
                form.Wizard.Next();
                Assert.Same(form.stepResult, Current(form));
                // After the deep scan the results are grouped by file type instead of shown as an
                // explorer tree.
                Assert.Equal(LostFileResultModel.ModelType.FileTypes, form.stepResult.modelType);
                form.Wizard.Next();
                Assert.Same(form.stepFinish, Current(form));

                // Kept to check that returning to welcome builds a new welcome step.
                ucStep oldWelcome = form.stepWelcome;
                // What New task does (the hidden form's button cannot be clicked).
                form.Wizard.Next();
                // Next on the finish step replaces stepWelcome with a new instance and makes it
                // current.
                Assert.NotSame(oldWelcome, form.stepWelcome);
                Assert.Same(form.stepWelcome, Current(form));
            }
        }

        // A whole disk starts with its MBR: no file system, so the scan type is skipped.
        [Fact]
        public void WholeDiskGoesStraightToTheDeepScanAndListsHitsByType()
        {
            BaseSettings<Settings>.GetSettings().FullScanSectors = false;
            // Picks the PhysicalDrive of fat32.img itself instead of its partition.
            using (MainForm form = ToDrive(d => d is PhysicalDrive && d.Name == images.Image("fat32.img")))
            {
                form.Wizard.Next();
                Assert.Same(form.stepFullScan, Current(form));
                // No file system is recognised on the disk as a whole.
                Assert.IsType<UnknownFS>(form.stepFullScan.drive.fileSystem);
                // With no scan-type step visited, Back from the deep scan leads to the drives
                // step.
                Assert.Equal(form.stepDrives.Name, form.stepFullScan.BackStep);
                WaitForNext(form);
                form.Wizard.Next();
                Assert.Same(form.stepResult, Current(form));
                Assert.Equal(LostFileResultModel.ModelType.FileTypes, form.stepResult.modelType);
                FileSystem fs = form.stepResult.selectedDrive.fileSystem;
                // Types with no hits are dropped, leaving the extensions the deep scan found by
                // signature.
                List<string> extensions = fs.GetTypeSystemElements().Values.Where(t => t.Files.Count > 0).Select(t => t.Name).ToList();
                Assert.Contains(".jpg", extensions);
                Assert.Contains(".pdf", extensions);
            }
        }
    }
}
