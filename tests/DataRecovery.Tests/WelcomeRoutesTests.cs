/*
 * Checks how MainForm's wizard routes each welcome action after trial registration, using
 * RouteTests' Current, WaitForNext and Nodes through a static using. AfterRegistration sets the
 * action while welcome is current and then steps past welcome and registration; the tests move
 * forward and back and assert the current step and its BackStep. Other tests reload the Strings
 * type initializer under a temporary language file, close the message box for a missing image with
 * a timer, scan a FAT volume image that has no partition table, and deep scan only the ticked raw
 * file types.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Components.Explorer.Tree;
using CommonLibrary.Components.Steps;
using DataRecovery;
using DataRecovery.Classes;
using DataRecovery.Classes.Extended;
using DataRecovery.Steps;
using Xunit;
using static DataRecovery.Tests.RouteTests;

namespace DataRecovery.Tests
{
    /// <summary>
    /// The welcome actions as MainForm routes them, on the make-images.sh disks (unregistered).
    /// </summary>
    public class WelcomeRoutesTests : IClassFixture<DiskImagesFixture>
    {
        /// <summary>
        /// Shared by the class through xUnit's fixture; the constructor resets the same statics as
        /// RouteTests except Recovery.isRecovered.
        /// </summary>
        private readonly DiskImagesFixture images;

        public WelcomeRoutesTests(DiskImagesFixture images)
        {
            this.images = images;
            Limitation.sd = DateTime.Now.Ticks;
            BaseSettings<Settings>.GetSettings().FullScanSectors = false;
        }

        // Welcome with the given action, then registration (trial).
        private static MainForm AfterRegistration(int action)
        {
            MainForm form = new MainForm();
            // Set while welcome is current; the two Next calls then leave welcome and
            // registration.
            form.stepWelcome.SelectedAction = action;
            form.Wizard.Next();
            form.Wizard.Next();
            return form;
        }

        [Theory]
        [InlineData(1, "stepDrives")]
        [InlineData(2, "stepRawFileType")]
        [InlineData(3, "stepImageBrowse")]
        [InlineData(4, "stepCopySource")]
        public void ActionPicksTheStepAfterRegistrationAndBackReturns(int action, string first)
        {
            using (MainForm form = AfterRegistration(action))
            {
                Assert.Equal(first, Current(form).Name);
                // The raw route goes on to the drives step, so Back from there must return to the
                // file-type step before the Back below leaves it.
                if (action == 2)
                {
                    form.Wizard.Next();
                    Assert.Same(form.stepDrives, Current(form));
                    form.Wizard.Back();
                    Assert.Same(form.stepRawFileType, Current(form));
                }
                // Back from the action's first step returns to registration whichever action chose
                // it.
                form.Wizard.Back();
                Assert.Same(form.stepRegistration, Current(form));
                form.Wizard.Back();
                // Choosing action 1 again must reroute: drives follows registration, and its
                // BackStep points at registration, not at the earlier action's step.
                form.stepWelcome.SelectedAction = 1;
                form.Wizard.Next();
                form.Wizard.Next();
                Assert.Same(form.stepDrives, Current(form));
                Assert.Equal(form.stepRegistration.Name, form.stepDrives.BackStep);
            }
        }

        // A language file that translates the welcome step's bottom text leaves the file types label alone.
        [Fact]
        public void SupportedFileTypesLabelHasItsOwnTextKey()
        {
            try
            {
                CommonLibraryTests.WithLanguageFile("xw", "STEPWELCOME_BOTTOM=Weiter mit Next...\n", () =>
                {
                    // Reruns the static setup of Strings so its texts are read again while the xw
                    // language file applies.
                    typeof(Strings).TypeInitializer.Invoke(null, null);
                    Assert.Equal("Weiter mit Next...", Strings.STEPWELCOME_BOTTOM);
                    // STEPWELCOME_FT keeps its English text because the file only translates
                    // STEPWELCOME_BOTTOM.
                    Assert.Equal("Supported File Types", Strings.STEPWELCOME_FT);
                });
            }
            finally
            {
                // Runs the initializer again outside WithLanguageFile, so later tests do not keep
                // the xw texts.
                typeof(Strings).TypeInitializer.Invoke(null, null);
            }
        }

        [Fact]
        public void MissingImageStaysOnTheStep()
        {
            using (MainForm form = AfterRegistration(3))
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer() { Interval = 50 })
            {
                bool shown = false;
                // Any form other than the main form counts as the error dialog; closing it lets
                // the modal wait inside Next end.
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) { shown = true; f.Close(); } };
                closer.Start();
                form.stepImageBrowse.tbFolderPath.Text = Path.Combine(images.Folder, "missing.img");
                form.Wizard.Next();
                Assert.True(shown);
                Assert.Same(form.stepImageBrowse, Current(form));
            }
        }

        // A FAT volume without a partition table: the image's partition cut out.
        [Fact]
        public void FatVolumeImageGoesThroughScanTypeAndFastScanToItsDeletedFiles()
        {
            string volume = Path.Combine(images.Folder, "fat32.vol");
            // Drops the first 1048576 bytes of the disk image, the part before its partition, so
            // the file starts with the FAT volume itself.
            File.WriteAllBytes(volume, File.ReadAllBytes(images.Image("fat32.img")).Skip(1048576).ToArray());
            using (MainForm form = AfterRegistration(3))
            {
                form.stepImageBrowse.tbFolderPath.Text = volume;
                form.Wizard.Next();
                Assert.Same(form.stepScanVariantsSettings, Current(form));
                // Back returns to the browse step, from which Next leads to scan type again.
                form.Wizard.Back();
                Assert.Same(form.stepImageBrowse, Current(form));
                form.Wizard.Next();
                // Before the scan starts, the fast-scan step already holds an ImageDrive with
                // FAT32 detected.
                Assert.IsType<ImageDrive>(form.stepFastScan.drive);
                Assert.IsType<FAT32>(form.stepFastScan.drive.fileSystem);
                form.Wizard.Next();
                Assert.Same(form.stepFastScan, Current(form));
                WaitForNext(form);
                form.Wizard.Next();
                Assert.Same(form.stepResult, Current(form));
                Assert.Contains(form.stepResult.selectedDrive.fileSystem.GetFileSystemElements().Values, e => e.IsDeleted && e.Name == "_HOTO1.JPG");
            }
        }

        // Only the jpg signatures ticked; the partition's FAT is known, yet the raw route scans deep.
        [Fact]
        public void RawRouteDeepScansOnlyTheTickedTypes()
        {
            using (MainForm form = AfterRegistration(2))
            {
                // Each node's Tag holds its extension, which the loop below compares.
                TreeExplorer types = (TreeExplorer)form.stepRawFileType.Controls.Find("tvadwTypes", true).Single();
                // A node is checked when its own Tag or its parent's Tag is .jpg; every other node
                // is cleared.
                foreach (Node node in types.AllNodes.Select(n => (Node)n.Tag))
                    node.CheckState = ".jpg".Equals(node.Tag) || (node.Parent != null && ".jpg".Equals(node.Parent.Tag)) ? CheckState.Checked : CheckState.Unchecked;
                form.Wizard.Next();
                TreeView tree = form.stepDrives.Controls.OfType<TreeView>().Single();
                // The partition, whose known FAT would send the lost-file route through scan type.
                tree.SelectedNode = Nodes(tree.Nodes).OfType<ExtendedTreeNode>().Single(n => n.Drive is PartitionDrive && n.Drive.Parent.Name == images.Image("fat32.img"));
                form.Wizard.Next();
                // The raw route skips scan type and goes straight to the deep scan, and Back from
                // it returns to drives.
                Assert.Same(form.stepFullScan, Current(form));
                Assert.Equal(form.stepDrives.Name, form.stepFullScan.BackStep);
                WaitForNext(form);
                form.Wizard.Next();
                Assert.Same(form.stepResult, Current(form));
                Assert.Equal(LostFileResultModel.ModelType.FileTypes, form.stepResult.modelType);
                var found = form.stepResult.selectedDrive.fileSystem.GetTypeSystemElements().Values.Where(t => t.Files.Count > 0).ToList();
                // Only .jpg has hits, and exactly two, the two JPEG payloads of the image.
                Assert.Equal(".jpg", found.Single().Name);
                Assert.Equal(2, found.Single().Files.Count);
            }
        }
    }
}
