using System;
using System.Collections.Generic;
using System.IO;

using Be.Windows.Forms;
using DataRecovery.Classes;

namespace DataRecovery.Components.HexControl
{
    /// <summary>
    /// Read-only bytes of a drive or of one file, read on demand in blocks of BlockSectors sectors. A
    /// drive is read straight through SectorReader from offset; a file through its file system's
    /// RecoverFile, which follows the file's clusters (or its first sector for files without runs).
    /// </summary>
    public class DynamicFileByteProvider : IByteProvider
    {
        /// <summary>
        /// A whole number of clusters for every cluster size up to 128 sectors, so a file block
        /// always starts on a cluster boundary.
        /// </summary>
        const int BlockSectors = 128;
        const int CachedBlocks = 16;

        readonly long length;
        readonly long offset;
        readonly int blockBytes;
        readonly bool isFile;
        readonly FileSystem fs;
        readonly FileSystemElement element;
        readonly Dictionary<long, byte[]> cache = new Dictionary<long, byte[]>();

        public DynamicFileByteProvider(long length, long offset, int bytesPerSector, bool isFile, FileSystem fs, FileSystemElement element)
        {
            // Raw hits have no known end and carry long.MaxValue: the view stops where a full scan
            // stops a raw file.
            if (isFile && length == long.MaxValue)
                length = fs.fullScan != null ? fs.fullScan.maxFileSize : 3 * 1024 * 1024;
            this.length = Math.Max(0, length);
            this.offset = offset;
            this.blockBytes = BlockSectors * (bytesPerSector > 0 ? bytesPerSector : 512);
            this.isFile = isFile;
            this.fs = fs;
            this.element = element;
        }

        public long Length
        {
            get { return length; }
        }

        /// <summary>
        /// Bytes the file system did not deliver read as 0.
        /// </summary>
        public byte ReadByte(long index)
        {
            long block = index / blockBytes;
            byte[] data;
            lock (cache)
            {
                if (!cache.TryGetValue(block, out data))
                {
                    if (cache.Count >= CachedBlocks) cache.Clear();
                    data = ReadBlock(block);
                    cache.Add(block, data);
                }
            }
            int i = (int)(index - block * blockBytes);
            return i < data.Length ? data[i] : (byte)0;
        }

        byte[] ReadBlock(long block)
        {
            if (!isFile)
                return SectorReader.Read(fs.Pointer, blockBytes, offset + block * blockBytes);

            MemoryStream ms;
            fs.RecoverFile(element, null, out ms, blockBytes, (int)(block * BlockSectors));
            return ms.ToArray();
        }
    }
}
