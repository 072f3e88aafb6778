using CommonLibrary.Classes;
using DataRecovery.Classes.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace DataRecovery.Classes
{
    /// <summary>
    /// Copies files from a damaged drive block by block. A block that cannot be read is tried again
    /// Preset.RetryCount times, Preset.Pause ms apart; then Preset.SkipBlockCount blocks (at least
    /// one) are written as zeros and counted in the record's BadSectors. Each copy goes to
    /// GetNewPath(TargetFolder), so the folder structure is kept under the target. An unregistered
    /// copy copies only files under Limitation.ls; the others get Skipped and are counted.
    /// </summary>
    public class CopyDamagedEngine
    {
        /// <summary>
        /// One block is one sector.
        /// </summary>
        public const int BlockSize = 512;

        public CopyDamagedPreset Preset { get; set; }

        public string TargetFolder { get; set; }

        /// <summary>
        /// Files left out because an unregistered copy copies only files under Limitation.ls.
        /// </summary>
        public int SkippedByLimit { get; private set; }

        private volatile bool stop;

        /// <summary>
        /// The file being copied gets Stopped, the ones not reached yet get Skipped.
        /// </summary>
        public void Stop()
        {
            stop = true;
        }

        /// <summary>
        /// A file that fails gets the Error status and the next file is still copied.
        /// </summary>
        public void Copy(List<CopyDamagedFileRecord> files)
        {
            foreach (CopyDamagedFileRecord file in files)
            {
                if (stop)
                {
                    file.Status = CopyDamagedFileStatus.Skipped;
                }
                else
                {
                    CopyFile(file);
                }
            }
        }

        public void CopyFile(CopyDamagedFileRecord file)
        {
            if (!RSA.isRegistered && file.Length >= Limitation.ls)
            {
                file.Status = CopyDamagedFileStatus.Skipped;
                SkippedByLimit++;
                return;
            }
            file.Status = CopyDamagedFileStatus.Copying;
            file.CopyedLength = 0;
            file.Percent = 0;
            file.BadSectors = 0;
            file.Error = null;
            try
            {
                string newPath = file.GetNewPath(TargetFolder);
                using (Stream source = OpenSource(file.GetFullPath()))
                {
                    Directory.CreateDirectory(newPath);
                    using (FileStream target = new FileStream(newPath + file.Name, FileMode.Create, FileAccess.Write))
                    {
                        long length = source.Length;
                        byte[] buffer = new byte[BlockSize];
                        while (file.CopyedLength < length)
                        {
                            if (stop)
                            {
                                file.Status = CopyDamagedFileStatus.Stopped;
                                return;
                            }
                            int count = (int) Math.Min(BlockSize, length - file.CopyedLength);
                            if (ReadBlock(source, file.CopyedLength, buffer, count))
                            {
                                target.Write(buffer, 0, count);
                                file.CopyedLength += count;
                            }
                            else
                            {
                                long skip = Math.Min((long) Math.Max(1, Preset.SkipBlockCount) * BlockSize, length - file.CopyedLength);
                                target.Write(new byte[skip], 0, (int) skip);
                                file.BadSectors += (int) ((skip + BlockSize - 1) / BlockSize);
                                file.CopyedLength += skip;
                            }
                            file.Percent = (int) (file.CopyedLength * 100 / length);
                        }
                    }
                }
                file.Percent = 100;
                file.Status = CopyDamagedFileStatus.Finished;
            }
            catch (Exception ex)
            {
                file.Error = ex.Message;
                file.Status = CopyDamagedFileStatus.Error;
            }
        }

        /// <summary>
        /// One read and up to RetryCount more; false when none of them gave the whole block.
        /// </summary>
        private bool ReadBlock(Stream source, long position, byte[] buffer, int count)
        {
            for (int attempt = 0; attempt <= Preset.RetryCount; attempt++)
            {
                if (attempt > 0 && Preset.Pause > 0)
                {
                    Thread.Sleep(Preset.Pause);
                }
                try
                {
                    source.Position = position;
                    int read = 0;
                    int n;
                    while (read < count && (n = source.Read(buffer, read, count - read)) > 0)
                    {
                        read += n;
                    }
                    if (read == count)
                    {
                        return true;
                    }
                }
                catch (IOException)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Unbuffered beyond one block, so a bad sector fails only its own block.
        /// </summary>
        protected virtual Stream OpenSource(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, BlockSize);
        }
    }
}
