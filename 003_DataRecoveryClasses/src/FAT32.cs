/*
 * Reads a FAT boot sector to work out the volume layout and FAT variant, loads the allocation
 * table into FatClusters, walks directory clusters recursively to build FileSystemElement entries
 * with their cluster runs, and copies file content back out of disk sectors. ProcessFirstSector
 * must run first: it sets every sector offset and then calls ReadFatClusters, and all later
 * methods depend on both. GetFiles starts the directory walk at RootDirectorySector, and
 * ProcessFATDirectories recurses into each subdirectory. ProcessedClusters is shared across the
 * recursion so a directory cluster is parsed at most once. RecoverFile follows a file's cluster
 * chain, or reads consecutive sectors when it has no runs, and writes to a file or a MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DataRecovery.Classes.Enums;

namespace DataRecovery.Classes
{
    /// <summary>
    /// Содержит методы для восстановления файлов и анализа файловой системы FAT32
    /// </summary>
    public class FAT32 : FileSystem
    {


        #region Constructors...
        /// <summary>
        /// Инициализация переменных класса
        /// </summary>
        public FAT32()
        {
            // Stays Unknown until ProcessFirstSector classifies the volume by its cluster count.
            FATType = FileSystemTypes.Unknown;
            // Maps each cluster number to its raw table entry, which is the next cluster in the
            // chain or a marker value.
            FatClusters = new Dictionary<uint, uint>();
            // Filled by GetFiles with each element's first sector mapped to its FileReference.
            FileSectors = new Dictionary<ulong, ulong>();
        }

        public FileSystemTypes FATType { get; set; }

        public Dictionary<uint, uint> FatClusters { get; set; }
        /// <summary>
        /// Directory clusters already scanned. The list persists across ProcessFATDirectories
        /// calls, and nothing in this class clears it.
        /// </summary>
        public List<uint> ProcessedClusters = new List<uint>();

        public ulong BPB_RootEntCnt { get; set; }
        public ulong BPB_TotSec16 { get; set; }
        public ulong BPB_TotSec32 { get; set; }
        /// <summary>
        /// Sectors in one FAT copy, taken from the 16-bit field when that is nonzero and otherwise
        /// from the 32-bit field.
        /// </summary>
        public ulong FATSz { get; set; }
        public ulong BPB_FATSz16 { get; set; }
        public ulong BPB_FATSz32 { get; set; }
        public ulong BPB_ResvdSecCnt { get; set; }
        public ulong BPB_NumFATs { get; set; }
        /// <summary>
        /// Sectors used by the fixed-size root directory of FAT12/16. It stays zero when the root
        /// entry count is zero, as on FAT32.
        /// </summary>
        public ulong RootDirSectors { get; set; }
        public ulong FirstDataSector { get; set; }
        public ulong TotalSects { get; set; }
        public ulong CountOfClusters { get; set; }
        /// <summary>
        /// Sector where cluster 0 would begin, so cluster N starts at FirstClusterSector + N *
        /// SectorsInCluster.
        /// </summary>
        public ulong FirstClusterSector { get; set; }
        public uint FAT32_BPB_RootClus { get; set; }
        public ulong RootDirectorySector { get; set; }

        public void ProcessFirstSector(byte[] bytes, long offset)
        {
            // размеры сектора и кластера всегда берутся из загрузочного сектора
            {
                // Bytes per sector sit at offset 11. A zero falls back to 512, so the divisions
                // and read sizes below never use zero.
                BytesPerSector = SafeConverter.ToUInt16(bytes, 11);
                if (BytesPerSector == 0)
                {
                    BytesPerSector = 512;
                }
            }
            {
                // Sectors per cluster sit at offset 13. A zero falls back to 8, because
                // CountOfClusters divides by this value.
                SectorsInCluster = (byte)SafeConverter.ToChar(bytes, 13);
                if (SectorsInCluster == 0)
                {
                    SectorsInCluster = 8;
                }
            }
            BPB_ResvdSecCnt = SafeConverter.ToUInt16(bytes, 14);
            BPB_NumFATs = (byte)SafeConverter.ToChar(bytes, 16);
            BPB_RootEntCnt = SafeConverter.ToUInt16(bytes, 17);
            BPB_TotSec16 = SafeConverter.ToUInt16(bytes, 19);
            BPB_TotSec32 = SafeConverter.ToUInt32(bytes, 32);
            BPB_FATSz16 = SafeConverter.ToUInt16(bytes, 22);
            BPB_FATSz32 = SafeConverter.ToUInt32(bytes, 36);

            if (BPB_RootEntCnt != 0)
            {
                // Each root entry is 32 bytes, rounded up to whole sectors: 512 entries * 32 =
                // 16384 bytes, which is 32 sectors of 512.
                RootDirSectors = ((BPB_RootEntCnt * 32) + (BytesPerSector - 1)) / BytesPerSector;
            }
            FATSz = (BPB_FATSz16 != 0) ? BPB_FATSz16 : BPB_FATSz32;
            // Reserved sectors come first, then every FAT copy, then the fixed root directory.
            FirstDataSector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors;

            TotalSects = (BPB_TotSec16 != 0) ? (BPB_TotSec16) : (BPB_TotSec32);

            // Sectors left for file data. Example: 1,000,000 total sectors minus 32 reserved, 2 *
            // 1000 FAT sectors and 0 root sectors gives 997,968 data sectors, which is 124,746
            // clusters of 8 sectors.
            ulong dataSec = TotalSects - (BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors);
            CountOfClusters = dataSec / SectorsInCluster;

            // The variant is decided only by cluster count: below 4085 is FAT12, below 65525 is
            // FAT16, and anything higher (such as 124,746) is FAT32.
            if (CountOfClusters < 4085)
                FATType = FileSystemTypes.FAT12;
            else if (CountOfClusters < 65525)
            {
                FATType = FileSystemTypes.FAT16;
                // On FAT16 the root directory follows the last FAT copy directly.
                RootDirectorySector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz);
                FirstClusterSector = RootDirectorySector;
            }
            else
            {
                FATType = FileSystemTypes.FAT32;
                FATSz = SafeConverter.ToUInt32(bytes, 36);
                // The root directory's starting cluster sits at offset 44.
                FAT32_BPB_RootClus = SafeConverter.ToUInt32(bytes, 44);

                RootDirectorySector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz);
                // The first data sector holds the root cluster, so the sector of cluster 0 is
                // found by stepping back that many clusters. Example: with 32 reserved sectors, 2
                // FATs of 1000 sectors, 8 sectors per cluster and root cluster 2, the root is at
                // 2032 and FirstClusterSector is 2016.
                FirstClusterSector = RootDirectorySector - (FAT32_BPB_RootClus * SectorsInCluster);
            }

            // Must come after the geometry is set, since reading the table needs FATSz,
            // BPB_ResvdSecCnt and FATType.
            ReadFatClusters(offset);
        }

        /// <summary>
        /// Reads the first FAT copy sector by sector and stores entries in FatClusters keyed by
        /// entry index. Only FAT16 (2-byte) and FAT32 (4-byte) entries are decoded, so a FAT12
        /// volume gets an empty table.
        /// </summary>
        public void ReadFatClusters(long offset)
        {
            uint ClusterNumber = 0;
            uint t2 = 0;
            ushort t3 = 0;

            // Entries 0 and 1 are reserved, so a volume with N clusters has N + 2 table entries.
            // Reading stops there even if FATSz covers more sectors.
            ulong maxEntries = CountOfClusters + 2;

            for (long i = 0; i < (long)FATSz && ClusterNumber < maxEntries; i++)
            {
                // The table starts right after the reserved sectors. Sector i of the table is read
                // from that base plus i sectors.
                byte[] ts = ReadSector(Pointer, BytesPerSector, Offset + ((long)BPB_ResvdSecCnt + i) * BytesPerSector);
                // An empty read decodes nothing for that sector, and ClusterNumber does not
                // advance.
                if (FATType == FileSystemTypes.FAT16 && ts.Length != 0)
                {
                    for (int j = 0; j < BytesPerSector && ClusterNumber < maxEntries; j += 2)
                    {
                        t3 = SafeConverter.ToUInt16(ts, j);
                        
                        FatClusters[ClusterNumber] = t3;
                        ClusterNumber++;
                    }
                }

                if (FATType == FileSystemTypes.FAT32 && ts.Length != 0)
                {
                    for (int j = 0; j < BytesPerSector && ClusterNumber < maxEntries; j += 4)
                    {
                        t2 = (SafeConverter.ToUInt32(ts, j));
                        // The left shift followed by a right shift clears the top 4 bits, keeping
                        // the 28 bits a FAT32 entry uses. For example, 0xF0000005 becomes
                        // 0x00000005.
                        t2 = t2 << 4;
                        t2 = t2 >> 4;
                        
                        FatClusters[ClusterNumber] = t2;
                        ClusterNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the whole chain with no cluster limit.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster)
        {
            return GetFATDataRuns(StartCluster, uint.MaxValue);
        }

        /// <summary>
        /// Collects the cluster chain starting at StartCluster, then packs consecutive cluster
        /// numbers into DataRun ranges. A start at or beyond CountOfClusters gives an empty list.
        /// Otherwise the list always holds at least one run.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster, uint max)
        {
            List<DataRun> DList = new List<DataRun>();
            List<uint> FClusters = new List<uint>();

            if (StartCluster < CountOfClusters)
            {
                FClusters.Add(StartCluster);
                if (FATType == FileSystemTypes.FAT32)
                {
                    uint c = StartCluster;
                    // Continues while the entry points to a cluster above 2 and below 0x0FFFFFF8,
                    // where the FAT32 end-of-chain markers begin. A free entry (0) ends the chain.
                    while (FatClusters.ContainsKey(c) && (int)FatClusters[c] > 0x00000002 && (int)FatClusters[c] < 0x0FFFFFF8)
                    {
                        // Stops when the next cluster has no table entry or has already been
                        // collected, so a looping chain cannot run forever.
                        if ((FatClusters.ContainsKey(FatClusters[c]) && !FClusters.Contains(FatClusters[c])) == false)
                            break;

                        FClusters.Add(FatClusters[c]);
                        c = FatClusters[c];
                        // The check runs after the add, so the chain can hold max + 1 clusters.
                        if (FClusters.Count > max)
                            break;
                    }
                }
                if (FATType == FileSystemTypes.FAT16)
                {
                    uint c = StartCluster;
                    // The FAT16 end-of-chain markers begin at 0xFFF8. Only revisits are checked
                    // here, not whether the next cluster has a table entry.
                    while (FatClusters.ContainsKey(c) && (int)FatClusters[c] > 0x00000002 && (int)FatClusters[c] < 0x0000FFF8)
                    {
                        if (FClusters.Contains(FatClusters[c]))
                            break;

                        FClusters.Add(FatClusters[c]);
                        c = FatClusters[c];
                        if (FClusters.Count > max)
                            break;
                    }
                }

                // Merges the ordered chain into runs. For example, clusters 10, 11, 12, 20, 21
                // become runs (10, 3) and (20, 2).
                DataRun run = new DataRun();
                run.StartCluster = FClusters[0];
                run.Length = 1;
                for (int i = 1; i < FClusters.Count; i++)
                {
                    if (run.StartCluster + run.Length != FClusters[i])
                    {
                        DList.Add(new DataRun() { Length = run.Length, StartCluster = run.StartCluster });
                        run = new DataRun();
                        run.StartCluster = FClusters[i];
                        run.Length = 1;
                    }
                    else
                    {
                        run.Length++;
                    }
                }
                // The run still being built is added once the loop ends, so the last range is
                // never lost.
                DList.Add(run);
            }
            return DList;
        }

        /// <summary>
        /// Обработка данных, прочитанных из секторов. 
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes)
        {
            FatEntity Fat = new FatEntity();

            // The short name is 11 ASCII bytes: 8 for the name and 3 for the extension.
            string name = Encoding.ASCII.GetString(bytes, 0, 11);
            Fat.Name = name.Trim();

            Fat.Attribute = (Attributes)SafeConverter.ToChar(bytes, 11);

            // FileSize is assigned further down and is still zero here, so only the directory bit
            // decides. "README  TXT" becomes "README.TXT", and a blank extension leaves "MAKEFILE"
            // with no trailing dot.
            if ((Fat.Attribute & Attributes.ATTR_DIRECTORY) == 0 && Fat.FileSize == 0 && name.Length == 11)
            {
                Fat.Name = (name.Substring(0, 8).Trim() + "." + name.Substring(8, 3).Trim()).TrimEnd('.');
            }
            // The starting cluster is split into a low word at offset 26 and a high word at offset
            // 20.
            Fat.DIR_FstClusLO = SafeConverter.ToUInt16(bytes, 26);
            Fat.DIR_FstClusHI = SafeConverter.ToUInt16(bytes, 20);

            try
            {
                // Creation date is at offset 16 and time at offset 14. The current time stands in
                // if conversion throws.
                Fat.DateCreated = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 16), SafeConverter.ToUInt16(bytes, 14));
            }
            catch
            {
                Fat.DateCreated = DateTime.Now;
            }

            try
            {
                // Only a last-access date is stored in the entry, so the time part is passed as
                // zero.
                Fat.LastAccess = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 18), 0);
            }
            catch
            {
                Fat.LastAccess = DateTime.Now;
            }

            try
            {
                // Write date is at offset 24 and time at offset 22.
                Fat.DateWrite = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 24), SafeConverter.ToUInt16(bytes, 22));
            }
            catch
            {
                Fat.DateWrite = DateTime.Now;
            }

            Fat.FileSize = SafeConverter.ToUInt32(bytes, 28);

            // A first byte of 0xE5 marks a deleted entry and overwrites the first name character,
            // so an underscore replaces it.
            if (bytes[0] == 0xE5)
            {
                Fat.IsDeleted = true;
                Fat.Name = "_" + Fat.Name.Substring(1);
            }
            return Fat;
        }

        /// <summary>
        /// First-byte values that cannot begin a directory entry. ProcessFATDirectories stops
        /// scanning a directory when an entry starts with one of these.
        /// </summary>
        public static List<int> Breaks = new List<int>() { 0x00, 0x22, 0x2A, 0x2B, 0x2C, 0x2F, 0x3A, 0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0x5B, 0x5C, 0x5D, 0x7C };

        /// <summary>
        /// Builds the name from long-name entries, which must be given in reading order.
        /// Attributes, clusters, dates and size come from the short entry in bytes.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes, List<PartLongName> Names)
        {
            FatEntity Fat = new FatEntity();
            string name = string.Empty;
            // Each long-name entry holds 13 UTF-16 characters: 5 at bytes 1 to 10, 6 at bytes 14
            // to 25, and 2 at bytes 28 to 31.
            foreach (PartLongName pl in Names)
            {
                Encoding enc = Encoding.Unicode;
                name += enc.GetString(pl.bytes, 1, 10);
                name += enc.GetString(pl.bytes, 14, 12);
                name += enc.GetString(pl.bytes, 28, 4);
            }
            // The name ends at the first NUL character, and the padding after it is dropped.
            if (name.IndexOf('\0') != -1)
            {
                name = name.Substring(0, name.IndexOf('\0')).Trim();
            }

            Fat.Name = name.Trim();


            Fat.Attribute = (Attributes)SafeConverter.ToChar(bytes, 11);
            Fat.DIR_FstClusLO = SafeConverter.ToUInt16(bytes, 26);
            Fat.DIR_FstClusHI = SafeConverter.ToUInt16(bytes, 20);

            try
            {
                Fat.DateCreated = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 16), SafeConverter.ToUInt16(bytes, 14));
            }
            catch
            {
                Fat.DateCreated = DateTime.Now;
            }

            try
            {
                Fat.LastAccess = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 18), 0);
            }
            catch
            {
                Fat.LastAccess = DateTime.Now;
            }

            try
            {
                Fat.DateWrite = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 24), SafeConverter.ToUInt16(bytes, 22));
            }
            catch
            {
                Fat.DateWrite = DateTime.Now;
            }

            try
            {
                Fat.FileSize = SafeConverter.ToUInt32(bytes, 28);
            }
            catch
            {
              
            }

            // Only the short entry's first byte holds the deletion marker. The long name is read
            // from byte 1 onward, so it is kept unless its own first character is U+00E5.
            if (bytes[0] == 0xE5)
            {
                Fat.IsDeleted = true;
                if (Fat.Name[0] == 0xE5)
                {
                    Fat.Name = "_" + Fat.Name.Substring(1);
                }
            }
            return Fat;
        }

        /// <summary>
        /// Parses the directory starting at SectorNumber and returns its entries and all nested
        /// entries, keyed by FileReference. StartNumber is passed by reference so numbering
        /// continues across recursive calls and every key is unique.
        /// </summary>
        Dictionary<ulong, FileSystemElement> ProcessFATDirectories(ulong SectorNumber, ref ulong StartNumber, FileSystemElement Parent)
        {
            try
            {
                Dictionary<ulong, FileSystemElement> dict = new Dictionary<ulong, FileSystemElement>();

                // Converts the sector back to a cluster index. With FirstClusterSector 2016 and 8
                // sectors per cluster, sector 2032 is cluster 2.
                uint Cluster1 = (uint)((SectorNumber - FirstClusterSector) / SectorsInCluster);
                List<uint> Clusters = new List<uint>();
                if (Cluster1 < CountOfClusters)
                {
                    Clusters.Add(Cluster1);
                    // Uses the same FAT32 chain rule and guards as GetFATDataRuns, with no length
                    // limit.
                    while (FatClusters.ContainsKey(Cluster1) && (int)FatClusters[Cluster1] > 0x00000002 && (int)FatClusters[Cluster1] < 0x0FFFFFF8)
                    {
                        if ((FatClusters.ContainsKey(FatClusters[Cluster1]) && !Clusters.Contains(FatClusters[Cluster1])) == false)
                            break;

                        Clusters.Add(FatClusters[Cluster1]);
                        Cluster1 = FatClusters[Cluster1];
                    }
                }

                byte[] bytes;
                bool cancel = false;
                List<FatEntity> FatInfs = new List<FatEntity>();
                for (int j = 0; j < Clusters.Count; j++)
                {

                    uint Cluster = Clusters[j];

                    // Stops at a cluster parsed earlier, so recursion into a directory already
                    // listed ends at once.
                    if (cancel || ProcessedClusters.Contains(Cluster))
                        break;

                    ProcessedClusters.Add(Cluster);

                    // Reads the whole cluster in one call.
                    ulong Sector = FirstClusterSector + Cluster * SectorsInCluster;
                    bytes = ReadSector(Pointer, SectorsInCluster * BytesPerSector, Offset + (long)(Sector) * BytesPerSector);

                    // Directory entries are 32 bytes each.
                    for (int i = 0; i < SectorsInCluster * BytesPerSector; i += 32)
                    {
                        FatEntity Fat = null;
                        try
                        {
                            byte[] temp = new byte[32];
                            Buffer.BlockCopy(bytes, i, temp, 0, 32);

                            // Entries starting with 0x2E are the dot entries pointing to this
                            // directory and its parent.
                            if (temp[0] == 0x2E)
                                continue;
                            // A zero first byte marks the end of the directory, so no later
                            // cluster is read either.
                            if (temp[0] == 0x00)
                            {
                                cancel = true;
                                break;
                            }
                            if (Breaks.Contains(temp[0]))
                            {
                                cancel = true;
                                break;
                            }
                            Attributes Att = (Attributes)temp[11];
                            // Attribute values above 0x3F are treated as non-directory data, and
                            // the scan of this directory ends.
                            if (temp[11] > 0x3F)
                            {
                                cancel = true;
                                break;
                            }

                            List<PartLongName> pls = new List<PartLongName>();
                            // Long-name entries come before their short entry. Each one is
                            // collected until a non-long-name entry is reached. When this runs
                            // past the cluster's end, the next chain cluster is read and marked
                            // processed. If the chain has no next cluster, the index throws and
                            // the catch skips the entry.
                            while (Att == Attributes.ATTR_LONG_NAME)
                            {
                                PartLongName pl = new PartLongName();
                                pl.bytes = temp;
                                pls.Add(pl);
                                byte[] temp1 = new byte[32];

                                // After the loop, i points at the short entry, so the outer loop's
                                // step moves past it.
                                i += 32;
                                if (i == BytesPerSector * SectorsInCluster)
                                {
                                    j++;
                                    Cluster = Clusters[j];
                                    ProcessedClusters.Add(Cluster);

                                    Sector = FirstClusterSector + Cluster * SectorsInCluster;
                                    bytes = ReadSector(Pointer, SectorsInCluster * BytesPerSector, Offset + (long)(Sector) * BytesPerSector);
                                    i = 0;
                                }
                                Buffer.BlockCopy(bytes, i, temp1, 0, 32);
                                Att = (Attributes)temp1[11];
                                temp = temp1;
                            }

                            if (pls.Count == 0)
                                Fat = GetFatEntity(temp);
                            else
                            {
                                // Long-name parts are stored last part first on disk, so reversing
                                // puts them in reading order.
                                pls.Reverse();
                                Fat = GetFatEntity(temp, pls);
                            }
                            // Volume label entries are not files and are skipped.
                            if (Fat.Attribute == Attributes.ATTR_VOLUME_ID)
                                continue;

                            // An invalid file name character means the bytes are not a real entry,
                            // and scanning stops.
                            if (Fat.Name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                            {
                                cancel = true;
                                break;
                            }

                        }
                        catch
                        {
                            // Any error while decoding skips the entry, and it is never added to
                            // FatInfs.
                            continue;
                        }
                        FatInfs.Add(Fat);
                    }
                }

                // Start sectors of live subdirectories. Recursion is skipped for a deleted
                // directory whose start sector is also used by a live one.
                List<ulong> Dirs = new List<ulong>();

                foreach (FatEntity Fat in FatInfs)
                {
                    if ((Fat.Attribute & Attributes.ATTR_DIRECTORY) != 0)
                    {
                        if (!Fat.IsDeleted)
                        {
                            // Joins the high and low words. For example, high 1 and low 5 give
                            // cluster 65541.
                            uint dir = (uint)((Fat.DIR_FstClusHI << 16) + Fat.DIR_FstClusLO);
                            ulong newSector = FirstClusterSector + (dir * SectorsInCluster);
                            Dirs.Add(newSector);
                        }
                    }
                }

                foreach (FatEntity Fat in FatInfs)
                {
                    try
                    {
                        // Only directory entries with size zero are treated as directories. A
                        // directory entry with a nonzero size falls through to the file branch.
                        if ((Fat.Attribute & Attributes.ATTR_DIRECTORY) != 0 && Fat.FileSize == 0)
                        {
                            if (Fat.Name == "." || Fat.Name == "..")
                            {
                                continue;
                            }

                            FileSystemElement fse = new FileSystemElement()
                            {
                                Attribute = Fat.Attribute,
                                DateCreated = Fat.DateCreated,
                                DateWrite = Fat.DateWrite,
                                LastAccess = Fat.LastAccess,
                                Name = Fat.Name,
                                IsFile = false,
                                Size = Fat.FileSize,
                                FileReference = StartNumber++,
                            };

                            // Add throws on a duplicate key. The catch below then skips the entry.
                            dict.Add(fse.FileReference, fse);

                            fse.ParentDirectoryID = Parent.FileReference;
                            fse.IsDeleted = Fat.IsDeleted;

                            if (FATType == FileSystemTypes.FAT32)
                            {
                                uint Cluster = (uint)((Fat.DIR_FstClusHI << 16) + Fat.DIR_FstClusLO);
                                ulong Sector = FirstClusterSector + (Cluster * SectorsInCluster);

                                fse.FirstFileSector = Sector;
                                // Runs are capped at 100 here. RecoverFile rebuilds the full chain
                                // before reading.
                                fse.DataRuns = GetFATDataRuns(Cluster, 100);

                                if (!Dirs.Contains(Sector) || !Fat.IsDeleted)
                                {
                                    foreach (var key in ProcessFATDirectories(Sector, ref StartNumber, fse))
                                    {
                                        dict.Add(key.Key, key.Value);
                                    }

                                }
                            }
                            else
                            {
                                // Only the low cluster word is used for non-FAT32 volumes.
                                foreach (var key in ProcessFATDirectories(FirstClusterSector + (ulong)(Fat.DIR_FstClusLO * SectorsInCluster), ref StartNumber, fse))
                                {
                                    dict.Add(key.Key, key.Value);
                                }
                            }
                        }
                        else
                        {
                            FileSystemElement fse = new FileSystemElement()
                            {
                                Attribute = Fat.Attribute,
                                DateCreated = Fat.DateCreated,
                                DateWrite = Fat.DateWrite,
                                LastAccess = Fat.LastAccess,
                                Name = Fat.Name,
                                IsFile = true,
                                Size = Fat.FileSize,
                            };

                            uint Cluster = (uint)((Fat.DIR_FstClusHI << 16) + Fat.DIR_FstClusLO);
                            ulong Sector = FirstClusterSector + (Cluster * SectorsInCluster);

                            fse.FirstFileSector = Sector;

                            // Run lookup happens before numbering, so if it throws no
                            // FileReference is used up.
                            fse.DataRuns = GetFATDataRuns(Cluster, 100);
                            fse.FileReference = StartNumber++;

                            dict.Add(fse.FileReference, fse);

                            fse.ParentDirectoryID = Parent.FileReference;
                            fse.IsDeleted = Fat.IsDeleted;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors only skip this entry, and its siblings are still processed.
                        ex.ToString();
                        continue;
                    }
                }

                return dict;
            }
            catch (Exception ex)
            {
                ex.ToString();
                // A failure outside the per-entry handling drops this whole directory level and
                // returns an empty result.
                return new Dictionary<ulong, FileSystemElement>();
            }

        }
        #endregion

        #region abstracts...
        internal override void Init(byte[] bytes)
        {
        }

        internal override FileSystemTypes FileSystemType
        {
            get
            {
                // Reports FAT32 whatever FATType was detected.
                return FileSystemTypes.FAT32;
            }
        }

        public override Dictionary<ulong, FileSystemElement> GetFiles()
        {
            ulong StartNumber = FileEntryStartNumber;

            // The root element taken from GetFileSystemElements is the parent of the top-level
            // entries.
            Dictionary<ulong, FileSystemElement> dinfo = ProcessFATDirectories(RootDirectorySector, ref StartNumber, GetFileSystemElements()[RootDirectoryID]);
            foreach (FileSystemElement FI in dinfo.Values)
            {
                // A later element with the same first sector overwrites an earlier one's mapping.
                FileSectors[FI.FirstFileSector] = (ulong)FI.FileReference;

                AddFile(FI);
                // Cancellation stops registration but still runs the post-update below.
                if (isCanceled)
                    break;
            }
            FileListPostUpdate.Update(GetFileSystemElements());
            return GetFileSystemElements();
        }

       

        /// <summary>
        /// Copies up to size bytes (or the whole file when size is zero or less) starting
        /// sectorsOffset sectors into the file. The output goes to the file at Path, or to
        /// memoryStream when Path is empty.
        /// </summary>
        public override void RecoverFile(FileSystemElement FI, string Path, out MemoryStream memoryStream, long size = 0, int sectorsOffset = 0)
        {
            memoryStream = new MemoryStream();
            BinaryWriter writer = null;
            try
            {
                isRecoverFileCanceled = false;
                // Splits the sector offset into whole clusters plus sectors. For example, 19
                // sectors with 8 per cluster start at chain index 2, 3 sectors in.
                int clusterOffset = sectorsOffset / SectorsInCluster;
                long actualSize = size > 0 ? Math.Min(size, FI.Size) : FI.Size;


                bool toMemStream = string.IsNullOrEmpty(Path);
                if (!toMemStream)
                { writer = new BinaryWriter(File.Create(Path)); }

                RecoveredProgress = 0;

                if (FI.DataRuns.Count > 0)
                {
                    // Rebuilds the runs without the 100-cluster cap used during the directory
                    // scan, and only once per element.
                    if (!FI.IsInitDataRun)
                    {
                        FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);

                        FI.IsInitDataRun = true;
                    }
                    List<uint> Clusters = FI.GetClusterChain();

                    long clusterLength = SectorsInCluster * BytesPerSector;
                    // Appends the cluster numbers just after the first cluster, one per cluster
                    // the size needs. These are read only if the chain ends before enough bytes
                    // are written. For example, 10000 bytes with 4096-byte clusters gives 3 extra
                    // numbers: start+1 to start+3.
                    if (FI.Size > clusterLength)
                    {
                        int CountClusters = (int)Math.Ceiling((double)FI.Size / clusterLength);
                        for (uint j = 1; j < CountClusters + 1; j++)
                        {
                            Clusters.Add(Clusters[0] + j);
                        }
                    }
                  
                    long percent = 0;
                    for (int i = Math.Min(clusterOffset, Clusters.Count); i < Clusters.Count; i++)
                    {
                        uint Cluster = Clusters[i];
                        // Cluster 0 is not a data cluster, so reading stops there.
                        if (Cluster == 0)
                            break;
                        ulong Sector = FirstClusterSector + Cluster * SectorsInCluster;
                        // смещение внутри кластера относится только к первому читаемому кластеру
                        int sectOffsetInCluster = i == clusterOffset ? sectorsOffset % SectorsInCluster : 0;
                      
                        byte[] bytes = ReadSector(Pointer, SectorsInCluster * BytesPerSector, Offset + (long)(Sector) * BytesPerSector);

                        // Bytes this cluster contributes after skipping the offset sectors. It is
                        // reduced below so the total never passes FI.Size.
                        int cuttedClusterLength = (int) (BytesPerSector*(SectorsInCluster - sectOffsetInCluster));

                        if (percent + cuttedClusterLength > FI.Size)
                        {
                            cuttedClusterLength = (int) (FI.Size - percent);
                        }

                        if (toMemStream)
                        {
                            // The memory copy is also capped by actualSize, so a partial request
                            // copies no more than asked.
                            byte[] newBytes = new byte[(int)Math.Min(actualSize, cuttedClusterLength)];
                            Array.Copy(bytes, sectOffsetInCluster*BytesPerSector, newBytes, 0, newBytes.Length);
                            memoryStream.Write(newBytes, 0, newBytes.Length);
                        }
                        else
                        {
                            writer.Write(bytes, sectOffsetInCluster*(int)BytesPerSector, cuttedClusterLength);
                        }

                        percent += cuttedClusterLength;
                        RecoveredProgress+= cuttedClusterLength;
                        // percent counts bytes written so far, and reading ends once the requested
                        // amount is reached.
                        if (percent >= actualSize || isRecoverFileCanceled)
                            break;
                    }
                }
                else
                {
                    // With no runs, the file is read as consecutive sectors from FirstFileSector,
                    // 100 sectors per read.
                    long percent = 0;
                    byte[] bytes;
                    int multi = (int) BytesPerSector*100;
                    // Rounds the byte count up to whole sectors. For example, 1000 bytes with
                    // 512-byte sectors is 2 sectors.
                    ulong loopCount = (ulong) (actualSize + BytesPerSector - 1)/BytesPerSector;
                    for (long j = (long)FI.FirstFileSector + sectorsOffset; j < (long)FI.FirstFileSector + sectorsOffset + (long)loopCount; j += 100)
                    {
                        // Shrinks the last read to the bytes left before FI.Size.
                        if (percent + multi > FI.Size)
                        {
                            multi = (int)(FI.Size - percent);
                        }

                        bytes = ReadSector(Pointer, multi, Offset + j * BytesPerSector);

                        if (toMemStream)
                        {
                            if (percent < actualSize)
                            {
                                memoryStream.Write(bytes, 0, multi);
                            }
                        }
                        else
                        {
                            if (writer != null)
                                writer.Write(bytes, 0, multi);
                        }

                        percent += multi;
                        RecoveredProgress += multi;
                        if (percent >= actualSize || isRecoverFileCanceled)
                            break;
                    }
                }

            }
            finally
            {
                // The writer is closed even when reading throws. The MemoryStream stays open for
                // the caller.
                if (writer != null)
                    writer.Close();
            }
        }
        #endregion
    }
}
