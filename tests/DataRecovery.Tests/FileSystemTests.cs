/*
 * Builds the disk images once, exposes their paths through an environment variable, and then opens
 * each image's partition as the program does to check file system detection, listing of live and
 * deleted files, recovery to a file or to memory, the raw signature scan and error reporting. The
 * fixture is shared by every test in the class, so the images, the payload copies and all
 * recovered targets live in one folder that is deleted after the last test. The fixture must set
 * the variable and load the signatures before any test lists disks or scans.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DataRecovery.Classes;
using Xunit;

namespace DataRecovery.Tests
{
    /// <summary>
    /// MBR disk images made once by make-images.sh in a temporary folder and served as disks by the
    /// WMI stand-in through DATARECOVERY_DISKS.
    /// </summary>
    public class DiskImagesFixture : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" format (32 hex digits, no hyphens) keeps separate runs from sharing or
        /// deleting each other's images.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "diskimages_" + Guid.NewGuid().ToString("N"));

        public DiskImagesFixture()
        {
            // Both paths are quoted so that a folder name with spaces still reaches the script as
            // one argument each.
            Process script = Process.Start(new ProcessStartInfo("bash", "\"" + ScriptPath() + "\" \"" + Folder + "\"") { UseShellExecute = false });
            script.WaitForExit();
            // A failing script fails the fixture, so no test runs against missing or half-built
            // images.
            Assert.Equal(0, script.ExitCode);
            // The four paths are joined with ':', for example
            // "<Folder>/fat16.img:<Folder>/fat32.img:…", and set for this process, so searchers
            // created later in the tests see them.
            Environment.SetEnvironmentVariable("DATARECOVERY_DISKS",
                string.Join(":", new[] { "fat16.img", "fat32.img", "ntfs.img", "blank.img" }.Select(Image)));
            // As MainForm.Init does before any scan.
            Signatures.LoadSignatures(new List<string> { "*.*" });
            SignaturesHelper.Init();
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the script is found
        /// beside the test source whatever the working directory is.
        /// </summary>
        private static string ScriptPath([CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "make-images.sh");
        }

        public string Image(string name) { return Path.Combine(Folder, name); }

        /// <summary>
        /// The reference bytes that the script also wrote into the images; every recovery is
        /// compared against these.
        /// </summary>
        public byte[] Payload(string name) { return File.ReadAllBytes(Path.Combine(Folder, "payload", name)); }

        public void Dispose()
        {
            // The recursive delete also removes every recovered target, since all of them are
            // written inside Folder.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// IClassFixture gives all tests here the same DiskImagesFixture, created before the first test
    /// and disposed after the last.
    /// </summary>
    public class FileSystemTests : IClassFixture<DiskImagesFixture>
    {
        private const string LongName = "A_very_long_file_name_for_lfn_testing.txt";
        private readonly DiskImagesFixture images;

        public FileSystemTests(DiskImagesFixture images)
        {
            this.images = images;
        }

        // The disk as PhysicalDriveSearcher lists it through WMI, and its only partition.
        private PartitionDrive Partition(string image)
        {
            // Single fails if the searcher lists the image path twice or not at all, so each test
            // also checks that the disk is found.
            PhysicalDrive disk = new PhysicalDriveSearcher().PhisicalDrives.Single(d => d.Name == images.Image(image));
            return disk.GetPartitionDrives().Single();
        }

        // As MainForm opens the selected drive.
        private static FileSystem Open(Drive drive, bool fullScan = false)
        {
            return FileSystem.GetFileSystem(drive.GetPath(), (long)drive.StartingOffset, (long)drive.Size, fullScan);
        }

        // Every expected file is listed once under Root and its folder path, deleted or not as
        // expected, and recovers byte for byte into a file.
        private void AssertFiles(FileSystem fs, params (string path, string name, string payload, bool deleted)[] expected)
        {
            List<FileSystemElement> files = fs.GetFiles().Values.Where(e => e.IsFile).ToList();
            foreach (var file in expected)
            {
                // Expected paths use '/', so "DOCS/SUB/" becomes "DOCS\SUB\" on Windows; the
                // comparisons ignore case because FAT stores short names in upper case.
                string path = file.path.Replace('/', Path.DirectorySeparatorChar);
                List<FileSystemElement> found = files.Where(e => string.Equals(e.Name, file.name, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(e.GetPath(fs), path, StringComparison.OrdinalIgnoreCase)).ToList();
                // Exactly one match is required, so a file listed twice (for example once as live
                // and once as deleted) fails here.
                Assert.True(found.Count == 1, file.path + file.name + " listed " + found.Count + " times");
                Assert.Equal(file.deleted, found[0].IsDeleted);
                // Climbs parents until the ID is at or below RawDirectoryID, then requires that ID
                // to be the root, so a file hanging under any other top folder fails.
                ulong top = found[0].ParentDirectoryID;
                while (top > FileSystem.RawDirectoryID)
                    top = fs.GetFileSystemElement(top).ParentDirectoryID;
                Assert.True(top == fs.RootDirectoryID, file.name + " is not under Root");
                string target = Path.Combine(images.Folder, Guid.NewGuid().ToString("N"));
                fs.RecoverFile(found[0], target, out MemoryStream unused);
                // SequenceEqual also compares lengths, so a recovered file with extra or missing
                // bytes fails.
                Assert.True(images.Payload(file.payload).SequenceEqual(File.ReadAllBytes(target)), file.name + " recovered differently");
            }
        }

        [Theory]
        [InlineData("fat16.img", typeof(FAT16), "filler16.dat")]
        [InlineData("fat32.img", typeof(FAT32), "filler32.dat")]
        public void FatVolumeListsAndRecoversLiveAndDeletedFiles(string image, Type type, string filler)
        {
            FileSystem fs = Open(Partition(image));
            Assert.IsType(type, fs);
            // Deleted entries without a long name lose their first letter (0xE5), shown as "_".
            AssertFiles(fs,
                ("", "ARCHIVE.ZIP", "archive.zip", false),
                ("", "FRAG.BIN", "frag.bin", false),
                ("", "FILLER.DAT", filler, false),
                ("DOCS/", "DOC.PDF", "doc.pdf", false),
                ("DOCS/SUB/", "IMAGE.PNG", "image.png", false),
                ("", "_HOTO1.JPG", "photo1.jpg", true),
                // In the volume's last cluster, which has no cluster run: read by sectors.
                ("", "_MALL.TXT", "small.txt", true),
                ("", LongName, LongName, true),
                ("DOCS/", "_OTES.TXT", "notes.txt", true),
                ("_ICS/", "_HOTO2.JPG", "photo2.jpg", true));
            // A file that cannot be written is an error, not an empty success.
            FileSystemElement frag = fs.GetFileSystemElements().Values.Single(e => e.Name == "FRAG.BIN");
            // ThrowsAny accepts DirectoryNotFoundException or any other IOException subclass
            // raised for the missing folder.
            Assert.ThrowsAny<IOException>(() => fs.RecoverFile(frag, Path.Combine(images.Folder, "missing", "FRAG.BIN"), out MemoryStream unused));
        }

        // A read to memory from a sector inside a cluster, on across the gap after the 20 KiB first
        // part of the fragmented FRAG.BIN.
        [Theory]
        [InlineData("fat16.img")]
        [InlineData("fat32.img")]
        public void FatFileReadsFromASectorInsideACluster(string image)
        {
            FileSystem fs = Open(Partition(image));
            FileSystemElement frag = fs.GetFiles().Values.Single(e => e.Name == "FRAG.BIN");
            // A null target recovers into memory: 4096 bytes starting at sector 39.
            fs.RecoverFile(frag, null, out MemoryStream data, 4096, 39);
            // Sector 39 starts at 39 × 512 = 19968 bytes, so the 4096 bytes run to 24064, past the
            // 20480-byte first part and across the fragment gap.
            Assert.Equal(images.Payload("frag.bin").Skip(39 * 512).Take(4096), data.ToArray().Take(4096));
        }

        // The FAT16 root and MANY hold more entries than one 2 KiB cluster (64).
        [Fact]
        public void Fat16DirectoriesLongerThanAClusterListEveryEntry()
        {
            // Each name is 49 characters, which takes four 13-character long-name entries plus one
            // short entry, so 13 files × 5 = 65 entries, one more than a 2 KiB cluster of 32-byte
            // entries holds.
            IEnumerable<string> names = Enumerable.Range(1, 13).Select(i => "Entry_" + i.ToString("00") + "_of_a_directory_longer_than_a_cluster.txt");
            // Every name is expected twice, once in the root and once in MANY.
            AssertFiles(Open(Partition("fat16.img")), names.SelectMany(n => new[] { ("", n, n, false), ("MANY/", n, n, false) }).ToArray());
        }

        [Fact]
        public void NtfsVolumeListsAndRecoversLiveAndDeletedFiles()
        {
            FileSystem fs = Open(Partition("ntfs.img"));
            Assert.IsType<NTFS>(fs);
            // doc.pdf also has a named stream; resident.txt lives inside its MFT record; the long-name
            // file has its 8.3 name after the long one; sparse.bin ends in a hole.
            AssertFiles(fs,
                ("", "archive.zip", "archive.zip", false),
                ("", "doc.pdf", "doc.pdf", false),
                ("", "image.png", "image.png", false),
                ("", "photo2.jpg", "photo2.jpg", false),
                ("", "frag.bin", "frag.bin", false),
                ("", "filler.dat", "fillerntfs.dat", false),
                ("", "resident.txt", "resident.txt", false),
                ("", "sparse.bin", "sparse.bin", false),
                ("", "photo1.jpg", "photo1.jpg", true),
                ("", "small.txt", "small.txt", true),
                ("", LongName, LongName, true),
                ("", "notes.txt", "notes.txt", true));
        }

        [Fact]
        public void NtfsListingWaitsForEveryMftChunk()
        {
            FileSystem fs = Open(Partition("ntfs.img"));
            // A busy machine: the pool threads are taken for a second and a half, so the MFT chunks
            // queued behind them are parsed late.
            var busy = new System.Threading.ManualResetEvent(false);
            // 64 work items occupy pool threads until the event is set, delaying any work queued
            // behind them.
            for (int i = 0; i < 64; i++)
                System.Threading.ThreadPool.QueueUserWorkItem(delegate { busy.WaitOne(); });
            // A dedicated thread, not a pool thread, releases them, so the release itself is not
            // stuck behind the blocked items.
            new System.Threading.Thread(() => { System.Threading.Thread.Sleep(1500); busy.Set(); }).Start();
            // Passes only if GetFiles returns after the late chunks are parsed; returning early
            // would leave archive.zip out.
            Assert.Contains(fs.GetFiles().Values, e => e.Name == "archive.zip");
        }

        [Fact]
        public void NtfsRecoveryReplacesALargerFile()
        {
            FileSystem fs = Open(Partition("ntfs.img"));
            FileSystemElement small = fs.GetFiles().Values.Single(e => e.Name == "small.txt");
            string target = Path.Combine(images.Folder, Guid.NewGuid().ToString("N"));
            // The target is first filled with photo1.jpg, so a full-content match shows no tail of
            // the old file is left.
            File.WriteAllBytes(target, images.Payload("photo1.jpg"));
            fs.RecoverFile(small, target, out MemoryStream unused);
            Assert.Equal(images.Payload("small.txt"), File.ReadAllBytes(target));
        }

        [Fact]
        public void NtfsRecoveryErrorReachesTheCaller()
        {
            FileSystem fs = Open(Partition("ntfs.img"));
            FileSystemElement small = fs.GetFiles().Values.Single(e => e.Name == "small.txt");
            string target = Path.Combine(images.Folder, "missing", "small.txt");
            // The exact exception type must arrive, neither wrapped nor replaced by a silent empty
            // result.
            Assert.Throws<DirectoryNotFoundException>(() => fs.RecoverFile(small, target, out MemoryStream unused));
        }

        [Fact]
        public void RawScanFindsFilesBySignature()
        {
            // With fullScan true, the FAT16 image opens as UnknownFS, so files are found only by
            // signature.
            FileSystem fs = Open(Partition("fat16.img"), true);
            Assert.IsType<UnknownFS>(fs);
            fs.BeginFullScan(true);
            // Only hits with a signature (SignatureID of 0 or more) are checked.
            List<FileSystemElement> hits = fs.GetFileSystemElements().Values.Where(e => e.IsFile && e.SignatureID >= 0).ToList();
            foreach (string payload in new[] { "photo1.jpg", "photo2.jpg", "image.png", "doc.pdf", "archive.zip" })
            {
                byte[] want = images.Payload(payload);
                Assert.Contains(hits, hit =>
                {
                    // Each hit is read to memory, limited to the payload's length, and only that
                    // many bytes are compared, since a signature hit's size may be unknown.
                    fs.RecoverFile(hit, null, out MemoryStream data, want.Length);
                    // Path.GetExtension keeps the dot (".jpg"), which the hit's Extension must
                    // match as well.
                    return hit.Extension == Path.GetExtension(payload) && data.ToArray().Take(want.Length).SequenceEqual(want);
                });
            }
            // Hits of unknown size leave the totals within the disk.
            Assert.InRange(fs.FilesSize, 0, fs.Length);
            // InRange is inclusive, so totals equal to zero or to the whole disk length still
            // pass.
            Assert.InRange(fs.DeletedFilesSize, 0, fs.Length);
        }

        [Fact]
        public void RawRecoveryReplacesAnExistingFile()
        {
            FileSystem fs = Open(Partition("fat16.img"), true);
            fs.BeginFullScan(true);
            FileSystemElement hit = fs.GetFileSystemElements().Values.First(e => e.IsFile && e.SignatureID >= 0);
            string fresh = Path.Combine(images.Folder, Guid.NewGuid().ToString("N"));
            string used = Path.Combine(images.Folder, Guid.NewGuid().ToString("N"));
            // A 1 MiB file of zeros, far longer than the 4096 bytes recovered into it.
            File.WriteAllBytes(used, new byte[1024 * 1024]);
            fs.RecoverFile(hit, fresh, out MemoryStream unused, 4096);
            fs.RecoverFile(hit, used, out unused, 4096);
            // Equal contents show the old file was truncated rather than partly overwritten.
            Assert.Equal(File.ReadAllBytes(fresh), File.ReadAllBytes(used));
        }

        [Fact]
        public void RawRecoveryFailureReachesTheCaller()
        {
            FileSystem fs = Open(Partition("fat16.img"), true);
            fs.BeginFullScan(true);
            FileSystemElement hit = fs.GetFileSystemElements().Values.First(e => e.IsFile && e.SignatureID >= 0);
            Assert.Throws<DirectoryNotFoundException>(() => fs.RecoverFile(hit, Path.Combine(images.Folder, "missing", hit.Name), out MemoryStream unused, 4096));
        }

        [Fact]
        public void DiskWithoutFileSystemIsUnknown()
        {
            PartitionDrive blank = Partition("blank.img");
            // No logical drive is reported for a disk without a file system.
            Assert.Empty(blank.GetLogicalDrives());
            Assert.IsType<UnknownFS>(Open(blank));
            // A whole disk starts with its MBR, not with a boot sector.
            Assert.IsType<UnknownFS>(Open(Partition("fat32.img").Parent));
        }

        [Fact]
        public void DiskThatCannotBeOpenedHasNoFileSystem()
        {
            // An image that cannot be opened yields null, not an exception; 1048576 is the length
            // passed.
            Assert.Null(FileSystem.GetFileSystem(images.Image("missing.img"), 0, 1048576));
        }
    }
}
