/*
 * Drives CopyDamagedEngine over real temporary files and checks each CopyDamagedFileRecord it
 * fills in: status, bad-sector count, percent, and a byte-exact copy under the output folder.
 * MakeSource writes random files below a per-instance temporary root and builds their records.
 * Preset picks a preset by changing the shared settings before reading it back. Target rebuilds
 * the path the engine should write to. FlakyEngine swaps in FlakyStream so that one block fails a
 * set number of reads, which lets the theory see each preset's retries and pause at work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using DataRecovery;
using DataRecovery.Classes;
using DataRecovery.Classes.Enums;
using DataRecovery.Steps;
using Xunit;

namespace DataRecovery.Tests
{
    public class CopyDamagedTests : IDisposable
    {
        /// <summary>
        /// A new GUID per class instance, and xUnit makes one instance per test, so no two tests
        /// share a source or output tree.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "copydamaged_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Removes everything recursively; the guard covers a test that fails before MakeSource
            // created the root.
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // Records as PopulateForm makes them from the files found.
        private List<CopyDamagedFileRecord> MakeSource(params int[] sizes)
        {
            var files = new List<CopyDamagedFileRecord>();
            // Seeding with the count makes contents repeatable: the same list of sizes always
            // yields the same bytes.
            var random = new Random(sizes.Length);
            for (int i = 0; i < sizes.Length; i++)
            {
                // Even indexes land in src itself (combining with an empty name gives src), odd
                // ones in src/sub, so two or more files cover both folder levels.
                string dir = Path.Combine(root, "src", i % 2 == 0 ? "" : "sub");
                Directory.CreateDirectory(dir);
                var data = new byte[sizes[i]];
                random.NextBytes(data);
                var info = new FileInfo(Path.Combine(dir, "f" + i + ".bin"));
                File.WriteAllBytes(info.FullName, data);
                // Path is the directory alone and Name the file name with extension, e.g. the
                // folder src/sub and f1.bin.
                files.Add(new CopyDamagedFileRecord { Name = info.Name, Path = info.DirectoryName, Extension = info.Extension, Length = info.Length });
            }
            return files;
        }

        private static CopyDamagedPreset Preset(int index)
        {
            // Goes through the shared settings object, so later reads of SelectedPreset see this
            // index too; the step builds the preset for it and is disposed at once.
            BaseSettings<Settings>.GetSettings().SelectedPreset = index;
            using (var step = new StepCopyDamagedSettings())
                return step.GetPreset();
        }

        private string Target(CopyDamagedFileRecord file)
        {
            // GetNewPath and the name are joined with no separator, so the expected path depends
            // on GetNewPath ending in one, as the EndsWith check on f1.bin also needs.
            return file.GetNewPath(Path.Combine(root, "out")) + file.Name;
        }

        // Unregistered: files of Limitation.ls bytes or more are left out.
        [Fact]
        public void CopiesFolderIdenticallyKeepingStructure()
        {
            // Sizes straddle 512 and 65536 and include an empty file; exactly two skips holds only
            // if 65536 and 70000 are the sole sizes at or above Limitation.ls.
            var files = MakeSource(0, 1, 511, 512, 513, 65535, 65536, 70000);
            var engine = new CopyDamagedEngine { Preset = Preset(0), TargetFolder = Path.Combine(root, "out") };
            engine.Copy(files);
            Assert.Equal(2, engine.SkippedByLimit);
            foreach (var file in files.Where(f => f.Length >= Limitation.ls))
            {
                Assert.Equal(CopyDamagedFileStatus.Skipped, file.Status);
                Assert.False(File.Exists(Target(file)));
            }
            foreach (var file in files.Where(f => f.Length < Limitation.ls))
            {
                Assert.Equal(CopyDamagedFileStatus.Finished, file.Status);
                Assert.Equal(0, file.BadSectors);
                Assert.Equal(100, file.Percent);
                Assert.Equal(File.ReadAllBytes(file.GetFullPath()), File.ReadAllBytes(Target(file)));
                // Requiring a separator after out keeps a path beside it, such as out2, from
                // passing.
                Assert.StartsWith(Path.Combine(root, "out") + Path.DirectorySeparatorChar, Target(file));
            }
            // Index 1 is odd, so the file came from src/sub and its copy must keep that tree below
            // out.
            Assert.EndsWith(Path.Combine("src", "sub", "f1.bin"), Target(files[1]));
        }

        [Fact]
        public void RemovedFileGetsErrorOthersCopied()
        {
            var files = MakeSource(1000, 2000, 3000);
            // The record still exists but its file is gone, so this file fails while its
            // neighbours are still copied.
            File.Delete(files[1].GetFullPath());
            new CopyDamagedEngine { Preset = Preset(1), TargetFolder = Path.Combine(root, "out") }.Copy(files);
            Assert.Equal(CopyDamagedFileStatus.Error, files[1].Status);
            Assert.False(string.IsNullOrEmpty(files[1].Error));
            Assert.False(File.Exists(Target(files[1])));
            foreach (var file in new[] { files[0], files[2] })
            {
                Assert.Equal(CopyDamagedFileStatus.Finished, file.Status);
                Assert.Equal(File.ReadAllBytes(file.GetFullPath()), File.ReadAllBytes(Target(file)));
            }
        }

        // Block 2 of 10 fails three reads, then reads fine.
        [Theory]
        [InlineData(0, 0, 150)]     // quality: 3 retries 50 ms apart reach the good read
        [InlineData(1, 0, 0)]       // optimized: 3 retries, no pause
        [InlineData(2, 8, 0)]       // fast: 1 retry, then 256 blocks (the rest) are zeros
        public void PresetValuesReachTheRoutine(int preset, int badSectors, int minMs)
        {
            // Exactly ten blocks, so the failing block 2 is followed by readable blocks up to
            // block 9.
            var files = MakeSource(10 * CopyDamagedEngine.BlockSize);
            var engine = new FlakyEngine { Preset = Preset(preset), TargetFolder = Path.Combine(root, "out") };
            var watch = Stopwatch.StartNew();
            engine.Copy(files);
            // Ten milliseconds of slack for timer precision: quality must take at least 140 ms,
            // while for the other presets minMs - 10 is -10, which any time meets.
            Assert.True(watch.ElapsedMilliseconds >= minMs - 10);
            Assert.Equal(CopyDamagedFileStatus.Finished, files[0].Status);
            Assert.Equal(badSectors, files[0].BadSectors);
            byte[] expected = File.ReadAllBytes(files[0].GetFullPath());
            // Zeroes the last badSectors blocks of the expected bytes: for fast, offset 10*B - 8*B
            // = 2*B and length 8*B clear blocks 2 to 9; otherwise the length is 0.
            Array.Clear(expected, 10 * CopyDamagedEngine.BlockSize - badSectors * CopyDamagedEngine.BlockSize, badSectors * CopyDamagedEngine.BlockSize);
            Assert.Equal(expected, File.ReadAllBytes(Target(files[0])));
        }

        private class FlakyEngine : CopyDamagedEngine
        {
            protected override Stream OpenSource(string path)
            {
                // Wraps the stream the base engine opens, so its own open logic still runs.
                return new FlakyStream(base.OpenSource(path));
            }
        }

        private class FlakyStream : Stream
        {
            private readonly Stream inner;
            private int failures = 3;
            public FlakyStream(Stream inner) { this.inner = inner; }
            public override int Read(byte[] buffer, int offset, int count)
            {
                // Only reads starting at block 2 touch the counter; nothing is read, so the retry
                // starts there again. The postfix decrement sees 3, 2 and 1 and throws, then sees
                // 0 and reads normally.
                if (inner.Position == 2 * CopyDamagedEngine.BlockSize && failures-- > 0) throw new IOException("bad sector");
                return inner.Read(buffer, offset, count);
            }
            public override long Position { get { return inner.Position; } set { inner.Position = value; } }
            public override long Length { get { return inner.Length; } }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return true; } }
            public override bool CanWrite { get { return false; } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            /// <summary>
            /// Disposing the wrapper also closes the source file the base engine opened.
            /// </summary>
            protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
        }
    }
}
