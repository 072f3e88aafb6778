/*
 * Exercises the results-view tools against a FAT32 image that make-images.sh builds once per test
 * class. The ScannedImage fixture builds the image and writes a small real JPEG over the start of
 * the deleted photo1.jpg data. It then loads signatures and scans the file system. Each test finds
 * its file through Element by size and extension, and compares what a tool shows with the payload
 * files the script left. UI tests show real forms and use WaitFor, which pumps messages, so
 * background work and dialogs can finish; modal dialogs are driven from WinForms timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DataRecovery;
using DataRecovery.Classes;
using DataRecovery.Components.HexControl;
using DataRecovery.Components.Preview;
using DataRecovery.Components.Statistic;
using DataRecovery.Forms.Find;
using Xunit;

namespace DataRecovery.Tests
{
    // Results view tools (preview, hex viewer, find, statistic) on the FAT32 image of make-images.sh,
    // scanned as the program scans it, with the deleted photo1.jpg made a real picture.
    public class ResultsToolsTests : IClassFixture<ResultsToolsTests.ScannedImage>
    {
        /// <summary>
        /// Built once and shared by every test of the class through IClassFixture, so no test may
        /// change the image or the scan.
        /// </summary>
        public class ScannedImage : IDisposable
        {
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "resultstools_" + Guid.NewGuid().ToString("N"));
            public readonly Drive Drive;
            public string Payload(string name) { return Path.Combine(Dir, "payload", name); }

            public ScannedImage()
            {
                // Runs the script with bash and the temporary folder as its argument; Run fails
                // the fixture unless it exits with 0.
                Run("bash", "\"" + Script() + "\" " + Dir);

                // The deleted photo1.jpg becomes a real picture: its first bytes are overwritten in place.
                string img = Path.Combine(Dir, "fat32.img");
                byte[] disk = File.ReadAllBytes(img), photo = File.ReadAllBytes(Payload("photo1.jpg"));
                int at = 0;
                while (!new ArraySegment<byte>(disk, at, 512).SequenceEqual(photo.Take(512))) at += 512;
                using (var bmp = new Bitmap(48, 32))
                using (var ms = new MemoryStream())
                using (var file = new FileStream(img, FileMode.Open))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Orange);
                    bmp.Save(ms, ImageFormat.Jpeg);
                    file.Position = at;
                    // Only the new JPEG's length is written; the bytes after it keep the old photo
                    // data, and the entry's size is unchanged.
                    file.Write(ms.ToArray(), 0, (int)ms.Length);
                }

                // As MainForm.Init does before any scan.
                Signatures.LoadSignatures(new List<string> { "*.*" });
                SignaturesHelper.Init();
                // The file system is read from 1048576 bytes into the image, and the size shrinks
                // by the same amount so the drive still ends where the image does.
                Drive = new ImageDrive(img) { StartingOffset = 1048576 };
                Drive.Size -= 1048576;
                Drive.fileSystem = FileSystem.GetFileSystem(Drive.GetPath(), 1048576, (long)Drive.Size, false);
                Drive.fileSystem.GetFiles();
            }

            /// <summary>
            /// CallerFilePath fills in this source file's path at compile time, so the script is
            /// looked up beside the test source, not beside the built assembly.
            /// </summary>
            static string Script([CallerFilePath] string source = "")
            {
                return Path.Combine(Path.GetDirectoryName(source), "make-images.sh");
            }

            static void Run(string file, string args)
            {
                // UseShellExecute false starts bash directly; WaitForExit blocks until the script
                // has finished writing the image.
                using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
                {
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                }
            }

            public FileSystemElement Element(long size, string ext)
            {
                // Single throws unless exactly one file matches, so each size and extension a test
                // asks for must be unique in the scan.
                return Drive.fileSystem.GetFileSystemElements().Values.Single(e => e.IsFile && e.Size == size && e.Extension == ext);
            }

            public void Dispose()
            {
                // Drops the scanned file system before the folder holding the image is deleted.
                Drive.fileSystem = null;
                Directory.Delete(Dir, true);
            }
        }

        readonly ScannedImage image;

        public ResultsToolsTests(ScannedImage image)
        {
            this.image = image;
        }

        static T WaitFor<T>(Func<T> get) where T : class
        {
            // Up to 1000 rounds of DoEvents and a 10 ms sleep, about ten seconds plus handler
            // time; DoEvents lets queued messages, timer ticks and worker completions run on this
            // thread.
            for (int i = 0; i < 1000; i++)
            {
                Application.DoEvents();
                T t = get();
                // Returns the first non-null value; callers express a condition by returning null
                // while they must keep waiting.
                if (t != null) return t;
                Thread.Sleep(10);
            }
            throw new TimeoutException(typeof(T).Name);
        }

        [Fact]
        public void PreviewShowsDeletedTextAndPicture()
        {
            using (var form = new Form())
            {
                var preview = new ucPreviewFile { Dock = DockStyle.Fill };
                form.Controls.Add(preview);
                form.Show();

                preview.Init(image.Drive, image.Element(170, ".txt"));
                // The preview adds its child controls as it loads, so the test waits for a TextBox
                // to appear.
                var text = WaitFor(() => preview.Controls.OfType<TextBox>().FirstOrDefault());
                // Compared after turning CRLF into LF in the shown text.
                Assert.Equal(File.ReadAllText(image.Payload("small.txt")), text.Text.Replace("\r\n", "\n"));

                preview.Init(image.Drive, image.Element(40011, ".jpg"));
                // Width 48 picks the picture the fixture wrote, not one from an earlier load.
                var picture = WaitFor(() => preview.Controls.OfType<PictureBox>().FirstOrDefault(p => p.Image.Width == 48));
                Assert.Equal(32, picture.Image.Height);
            }
        }

        [Fact]
        public void ByteProviderReadsFileAndDriveBytes()
        {
            FileSystem fs = image.Drive.fileSystem;
            foreach (var name in new[] { "photo2.jpg", "frag.bin" })
            {
                byte[] payload = File.ReadAllBytes(image.Payload(name));
                // One provider per payload, given the file's length, its scanned element and true;
                // every byte must read back in order.
                var file = new DynamicFileByteProvider(payload.Length, 0, 512, true, fs, image.Element(payload.Length, Path.GetExtension(name)));
                Assert.Equal(payload.Length, file.Length);
                Assert.Equal(payload, Enumerable.Range(0, payload.Length).Select(i => file.ReadByte(i)).ToArray());
            }

            byte[] disk = File.ReadAllBytes(Path.Combine(image.Dir, "fat32.img"));
            // A drive-wide provider with the file system's length and offset and no element; each
            // probe must equal image byte 1048576 + at, e.g. at 510 reads image byte 1049086.
            var drive = new DynamicFileByteProvider(fs.Length, fs.Offset, 512, false, fs, null);
            // Probes the start, the end of the first 512 bytes, both sides of 65536, a far offset
            // and the last byte.
            foreach (long at in new long[] { 0, 510, 65535, 65536, 3000000, fs.Length - 1 })
                Assert.Equal(disk[1048576 + at], drive.ReadByte(at));
        }

        [Fact]
        public void FindHexFindsBytesAndTextFromCaret()
        {
            byte[] big = File.ReadAllBytes(image.Payload("photo2.jpg"));
            using (var form = new Form())
            {
                var box = new ucHexBox { Dock = DockStyle.Fill };
                form.Controls.Add(box);
                form.Show();

                Func<FindHex.FindParameters, long> find = fp =>
                {
                    // The parameters are put on the box before the dialog is made for it.
                    box.fp = fp;
                    var dialog = new FindHex(box, true);
                    dialog.Show(form);
                    // Returns once the dialog has hidden itself after searching.
                    WaitFor(() => dialog.Visible ? null : dialog);
                    var view = box.hexBoxView;
                    return (view.CurrentLine - 1) * view.BytesPerLine + view.CurrentPositionInLine - 1;
                };

                box.Init(image.Drive.fileSystem, image.Element(big.Length, ".jpg"), false);
                // BitConverter writes AA-BB-..., so dashes become spaces, giving six hex bytes
                // taken from offset 123457.
                string pattern = BitConverter.ToString(big, 123457, 6).Replace("-", " ");
                // The hit must be at 123457, so those six bytes must not occur earlier in the
                // file.
                Assert.Equal(123457, find(new FindHex.FindParameters { Text = pattern, IsHex = true }));

                // Find next starts after the caret (byte 0), and without Match Case any case matches.
                box.Init(image.Drive.fileSystem, image.Element(170, ".txt"), false);
                Assert.Equal(16, find(new FindHex.FindParameters { Text = "SMALL TEXT" }));
            }
        }

        [Fact]
        public void FindByMaskAndSizeListsExactlyTheMatches()
        {
            using (var find = new frmFind(image.Drive))
            {
                find.Show();
                find.checkBoxName.Checked = true;
                find.BoxNameRegex.Text = "*.txt";
                find.checkBoxSize.Checked = true;
                find.comboBoxCompare.SelectedIndex = 0;
                // Compare index 0 with 500: the 170-byte small.txt must drop out, and exactly the
                // .txt files of 900 and 61440 bytes must remain.
                find.numericUpDownSize.Value = 500;
                ((Button)typeof(frmFind).GetField("btnFind", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(find)).PerformClick();
                // The dialog hides itself when a finished search hands over its results.
                WaitFor(() => find.Visible ? null : find);

                Assert.Equal(new long[] { 900, 61440 }, find.resultList.Select(e => e.Size).OrderBy(s => s).ToArray());
                Assert.All(find.resultList, e => Assert.Equal(".txt", e.Extension));
            }
        }

        // Stop a search, then Find again: the new search runs to its end and hands over its matches.
        [Fact]
        public void FindAfterAStoppedSearchListsTheMatches()
        {
            using (var find = new frmFind(image.Drive))
            {
                find.Show();
                find.checkBoxName.Checked = true;
                find.BoxNameRegex.Text = "*.jpg";
                Func<string, object> field = name => typeof(frmFind).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(find);
                ((Button)field("btnFind")).PerformClick();
                ((Button)field("btnCancel")).PerformClick();
                // Waits on the private BackgroundWorker rather than on visibility, as a stopped
                // search leaves the dialog shown.
                WaitFor(() => ((BackgroundWorker)field("finding")).IsBusy ? null : find);
                Assert.Empty(find.resultList);

                ((Button)field("btnFind")).PerformClick();
                WaitFor(() => find.Visible ? null : find);
                // Deleted entries are listed under short names whose first character shows as '_',
                // so exactly the two deleted JPEGs must be found.
                Assert.Equal(new[] { "_HOTO1.JPG", "_HOTO2.JPG" }, find.resultList.Select(e => e.Name).OrderBy(n => n).ToArray());
            }
        }

        // Stop, shown as the step shows the dialog, once the whole drive is read: the dialog stays
        // open and hands over no files.
        [Fact]
        public void StopKeepsTheDialogOpenAndHandsOverNothing()
        {
            using (var find = new frmFind(image.Drive))
            using (var poll = new System.Windows.Forms.Timer { Interval = 50 })
            {
                Func<string, object> field = name => typeof(frmFind).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(find);
                bool stopped = false, openAfterStop = false;
                // Runs inside the modal loop of ShowDialog below: the first tick starts and stops
                // a search; later ticks wait for the worker, then close the dialog.
                poll.Tick += (s, e) =>
                {
                    if (!stopped)
                    {
                        ((Button)field("btnFind")).PerformClick();
                        while ((int)field("progress") < image.Drive.fileSystem.GetFileSystemElements().Count) Thread.Sleep(1);
                        ((Button)field("btnCancel")).PerformClick();
                        stopped = true;
                    }
                    else if (!((BackgroundWorker)field("finding")).IsBusy)
                    {
                        // Read only after the worker has stopped, so it shows the dialog's state
                        // once the stop has completed.
                        openAfterStop = find.Visible;
                        ((Button)field("btnCancel")).PerformClick();
                    }
                };
                poll.Start();
                find.ShowDialog();
                Assert.True(openAfterStop);
                Assert.Empty(find.resultList);
            }
        }

        // A plain mask is no pattern: "(" matches only names that hold one, and no name here does.
        [Fact]
        public void NameMaskWithAParenthesisMatchesItLiterally()
        {
            using (var find = new frmFind(image.Drive))
            using (var closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                string message = null;
                // Closes every other open form and keeps its title; ToList copies the list first,
                // as closing changes Application.OpenForms.
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != find).ToList()) { message = f.Text; f.Close(); } };
                closer.Start();
                find.Show();
                find.checkBoxName.Checked = true;
                // A lone parenthesis, which would not parse as a regular expression.
                find.BoxNameRegex.Text = "(";
                ((Button)typeof(frmFind).GetField("btnFind", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(find)).PerformClick();
                // Stops when a message has been seen or the dialog has hidden itself, whichever
                // comes first.
                WaitFor(() => message != null || !find.Visible ? find : null);

                Assert.Empty(find.resultList);
                // The form that came up must carry the attention title.
                Assert.Equal(CommonLibrary.Strings.MESSAGE_TITLE_ATTENTION, message);
            }
        }

        [Fact]
        public void StatisticCountsDeletedAndExistingFiles()
        {
            // Sums the payload files' sizes, taken as the expected sizes of the scanned entries.
            Func<string[], long> size = names => names.Sum(n => new FileInfo(image.Payload(n)).Length);
            string[] deleted = { "photo1.jpg", "photo2.jpg", "small.txt", "notes.txt", "A_very_long_file_name_for_lfn_testing.txt" };
            // Five deleted and six existing files; the expected text is built from these counts
            // and summed sizes with FORMSTATISTIC_LBLSTATISTIC and SizeToStr.
            string[] existing = { "doc.pdf", "image.png", "archive.zip", "frag.bin", "filler32.dat", "limit.bin" };
            using (var form = new frmStatistic(image.Drive))
            {
                // Single requires exactly one Label directly among the form's controls.
                Assert.Equal(string.Format(Strings.FORMSTATISTIC_LBLSTATISTIC, deleted.Length, Utils.SizeToStr(size(deleted)), existing.Length, Utils.SizeToStr(size(existing))),
                    form.Controls.OfType<Label>().Single().Text);
            }
        }
    }
}
