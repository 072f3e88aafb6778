/*
 * Handles a volume with no recognised file system. GetFiles only post-processes and returns the
 * current element set, and RecoverFile copies a contiguous run of sectors starting at the
 * element's FirstFileSector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataRecovery.Classes.Enums;

namespace DataRecovery.Classes
{
    // Unknown File System
    public class UnknownFS : FileSystem
    {
        public override Dictionary<ulong, FileSystemElement> GetFiles()
        {
            FileListPostUpdate.Update(GetFileSystemElements());
            return GetFileSystemElements();
        }

        internal override FileSystemTypes FileSystemType
        {
            get { return FileSystemTypes.Unknown; }
        }

        internal override void Init(byte[] bytes)
        {
            // No file system, no clusters: any sector may start a file.
            SectorsInCluster = 1;
        }

        public override void RecoverFile(FileSystemElement FI, string Path,
            out MemoryStream memoryStream, long size = 0, int sectorsOffset = 0)
        {
            memoryStream = new MemoryStream();
            BinaryWriter bw = null;
            try
            {
                isRecoverFileCanceled = false;
                RecoveredProgress = 0;

                // restorablesize bounds the sectors read and the memory stream; a file gets whole
                // 100-sector chunks.
                long restorablesize = size > 0 ? Math.Min(size, FI.Size) : FI.Size;
                bool useMemoryStream = string.IsNullOrEmpty(Path);
                if (!useMemoryStream)
                {
                    bw = new BinaryWriter(File.Create(Path));
                }

                long offset = 0;
                byte[] data;
                int bts = (int)BytesPerSector * 100;
                // Rounds up to whole sectors, so 1000 bytes with 512-byte sectors gives 2. A size
                // of 0 still gives 1, and that pass reads 0 bytes because bts is trimmed to
                // FI.Size.
                long restorablesectors = (restorablesize - 1) / (int)BytesPerSector + 1;
                for (long s = (long)(FI.FirstFileSector) + sectorsOffset;
                    s < (long)(FI.FirstFileSector) + sectorsOffset + restorablesectors; s += 100)
                {
                    // Only the read that would pass FI.Size is shortened; Size 60,000 with
                    // 512-byte sectors reads 51,200 bytes, then 8,800.
                    if (offset + bts > FI.Size)
                    {
                        bts = (int)(FI.Size - offset);
                    }
                    data = FileSystem.ReadSector 
                        (Pointer, (int)bts, 
                        Offset + s * BytesPerSector);
                    if (useMemoryStream)
                    {
                        // The memory stream receives at most restorablesize bytes in all.
                        if (offset < restorablesize)
                            memoryStream.Write(data, 0, (int)Math.Min(bts, restorablesize - offset));
                    }
                    else if (bw != null)
                        bw.Write(data, 0, bts);
                    offset += bts;
                    RecoveredProgress += bts;
                    if (offset >= restorablesize || isRecoverFileCanceled)
                        break;
                }
            }
            finally
            {
                if (bw != null)
                    bw.Close();
            }
        }
    }

}
