/*
 * Reads the boot sector of a FAT volume to work out its layout, loads the FAT16 allocation table
 * into memory, walks the directory tree into a flat map of elements, and copies a file's bytes
 * back out. ProcessFirstSector must run first. It sets the sector and cluster sizes,
 * FirstDataSector, FirstClusterSector and RootDirectorySector, and fills FatClusters, and GetFiles
 * and RecoverFile all depend on these. GetFATDataRuns follows cluster chains through FatClusters
 * and joins neighbouring clusters into runs. ProcessFATDirectories calls itself for each
 * subdirectory and passes a reference counter by ref. ProcessedClusters is shared across all of
 * these calls, so a cluster is only scanned once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using CommonLibrary.Classes;
using DataRecovery.Classes.Enums;

namespace DataRecovery.Classes
{
    // Описание: обработка FAT файловой системы

    public class FAT16 : FileSystem
    {
        #region Описание FAT16
        /* BPB */
        public FileSystemTypes FATType { get; set; } // тип FAT - FAT12, FAT16, FAT32 каждый из которых имеет свое описание внутри
        /// <summary>
        /// Filled only for FAT16 by ReadFatClusters. The key is the cluster number and the value is
        /// that cluster's 16-bit FAT entry, which is the next cluster in the chain or a marker.
        /// </summary>
        public Dictionary<UInt32, UInt32> FatClusters { get; set; } // FAT 16 кластеры
        public UInt64 BPB_RootEntCnt { get; set; }  // описывает максимальное количество элементов в корневой директории
        public UInt64 BPB_TotSec16 { get; set; } // количество секторов в томе
        public UInt64 BPB_TotSec32 { get; set; }// количество секторов в томе
        public UInt64 FATSz { get; set; } // сколько секторов занимает 1 таблица FAT на диске
        public UInt64 BPB_FATSz16 { get; set; } // размер FAT диска в секторах
        public UInt64 BPB_FATSz32 { get; set; } // размер FAT32 диска в секторах
        public UInt64 BPB_ResvdSecCnt { get; set; } // описывает количество занятых секторов до первой FAT
        public UInt64 BPB_NumFATs { get; set; } // количество FAT дисков
        /* BPB */
        public UInt64 RootDirSectors { get; set; } // количество секторов, которые занимает корневой каталог
        /// <summary>
        /// Computed as reserved sectors plus all FAT copies plus the fixed root directory sectors,
        /// so on FAT16 this is the sector where cluster 2 begins.
        /// </summary>
        public UInt64 FirstDataSector { get; set; } // номер первого сектора в котором находится начало корневого каталога
        public UInt64 DataSec { get; set; } // количество секторов в томе, с которыми мы можем работать после зоны реверва, fat дисков и корневого каталога
        /// <summary>
        /// Data sectors divided by sectors per cluster, rounded down. ProcessFirstSector uses it to
        /// choose the FAT type, and other methods use it as the upper bound for a start cluster.
        /// </summary>
        public UInt64 CountOfClusters { get; set; } // максимально возможное количество кластеров, которое может быть на диске
        /// <summary>
        /// Taken from the 16-bit total if it is non-zero, otherwise from the 32-bit total.
        /// </summary>
        public UInt64 TotalSects { get; set; } // результат проверки, сколько секторов в томе
        /// <summary>
        /// Virtual sector of cluster 0, so cluster N starts at FirstClusterSector + N *
        /// SectorsInCluster.
        /// </summary>
        public UInt64 FirstClusterSector { get; set; } // первый сектор кластерной области
        // fat16
        public UInt64 RootDirectorySector { get; set; } // первый сектор в котором находится корневой каталог FAT16
        // fat32
        public UInt32 FAT32_BPB_RootClus { get; set; } // Номер первого кластера корневого каталога 

        /// <summary>
        /// Type stays Unknown until ProcessFirstSector classifies the volume. Both maps start
        /// empty.
        /// </summary>
        public FAT16()
        {
            FATType = FileSystemTypes.Unknown;
            FatClusters = new Dictionary<UInt32, UInt32>();
            FileSectors = new Dictionary<UInt64, UInt64>();
        }

        /// <summary>
        /// Decodes the BPB fields at their fixed byte offsets in the boot sector, derives the
        /// region sizes, classifies the volume by cluster count and then loads the FAT. The offset
        /// argument is passed to ReadFatClusters, which positions its reads from the Offset
        /// property.
        /// </summary>
        public void ProcessFirstSector(byte[] bytes, Int64 offset)
        {
            // размер сектора и кластера всегда берём из загрузочного сектора
            BytesPerSector = SafeConverter.ToUInt16(bytes, 11);

            // A zero sector size would make the divisions below fail, so 512 is assumed instead.
            if (BytesPerSector == 0)
            {
                BytesPerSector = 512;
            }

            // Byte 13 holds sectors per cluster. Zero is replaced with 8 so the cluster-count
            // division below stays valid.
            SectorsInCluster = (byte)SafeConverter.ToChar(bytes, 13);

            if (SectorsInCluster == 0)
            {
                SectorsInCluster = 8;
            }

            // ============================== BPB ==============================================
            BPB_ResvdSecCnt = SafeConverter.ToUInt16(bytes, 14);
            // Byte 16 holds the number of FAT copies, usually 2. It multiplies FATSz in every
            // layout formula below.
            BPB_NumFATs = (byte)SafeConverter.ToChar(bytes, 16);
            BPB_RootEntCnt = SafeConverter.ToUInt16(bytes, 17);            
            BPB_TotSec16 = SafeConverter.ToUInt16(bytes, 19);
            BPB_TotSec32 = SafeConverter.ToUInt32(bytes, 32);            
            BPB_FATSz16 = SafeConverter.ToUInt16(bytes, 22);
            BPB_FATSz32 = SafeConverter.ToUInt32(bytes, 36);
            // ============================== BPB ==============================================

            if (BPB_RootEntCnt != 0)
            {
                // Each root entry is 32 bytes and the result is rounded up to whole sectors. For
                // example, 512 entries × 32 = 16384 bytes, and (16384 + 511) / 512 = 32 sectors.
                // If the entry count is 0, RootDirSectors stays 0.
                RootDirSectors = ((BPB_RootEntCnt * 32) + (BytesPerSector - 1)) / BytesPerSector;
            }

            // A zero 16-bit FAT size means the 32-bit field at offset 36 holds the size.
            FATSz = (BPB_FATSz16 != 0) ? BPB_FATSz16 : BPB_FATSz32;

            // Example: 1 reserved sector + 2 FATs × 256 sectors + 32 root sectors gives 545.
            FirstDataSector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors;

            TotalSects = (BPB_TotSec16 != 0) ? BPB_TotSec16 : BPB_TotSec32;

            // Sectors left for clusters. The subtraction is unsigned, so a total smaller than the
            // header regions wraps to a huge value instead of going negative.
            var tmp = TotalSects - (BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors);

            // Example: (65536 − 545) / 4 sectors per cluster = 16247 clusters, which falls in the
            // FAT16 range.
            CountOfClusters = tmp / SectorsInCluster;

            // The type is chosen by cluster count alone: below 4085 is FAT12, below 0xFFF5 is
            // FAT16, and anything higher is FAT32. The FAT12 branch leaves RootDirectorySector and
            // FirstClusterSector at 0.
            if (CountOfClusters < 4085)
                FATType = FileSystemTypes.FAT12;
            else if (CountOfClusters < 0xFFF5)
            {
                FATType = FileSystemTypes.FAT16;
                // The FAT16 root directory sits right after the FAT copies. With the numbers above
                // this is 1 + 512 = 513.
                RootDirectorySector = BPB_ResvdSecCnt + BPB_NumFATs * FATSz;                
                // Moved back by two clusters because data clusters are numbered from 2. Example:
                // 545 − 2 × 4 = 537, so cluster 2 maps to sector 545.
                FirstClusterSector = FirstDataSector - 2UL * SectorsInCluster;
            }
            else
            {
                FATType = FileSystemTypes.FAT32;
                // FATSz is read again from the 32-bit field for FAT32.
                FATSz = SafeConverter.ToUInt32(bytes, 36);
                // Offset 44 holds the FAT32 root directory's first cluster.
                FAT32_BPB_RootClus = SafeConverter.ToUInt32(bytes, 44);
                RootDirectorySector = BPB_ResvdSecCnt + BPB_NumFATs * FATSz;         
                // Set so that the root cluster maps onto the first sector after the FATs. With
                // root cluster 2 and 8 sectors per cluster, this is 16 sectors before that point.
                FirstClusterSector = RootDirectorySector - ((ulong) FAT32_BPB_RootClus * SectorsInCluster);
            }
            
            // последовательно обработаем каждый сектор FAT, который определим по ИД кластера
            ReadFatClusters(offset);
        }

        /// <summary>
        /// Reads the first FAT copy sector by sector, starting right after the reserved area. Only
        /// FAT16 entries are stored. For other types the sectors are still read, but FatClusters
        /// stays empty.
        /// </summary>
        public void ReadFatClusters(Int64 offset)
        {
            // clusterId keeps counting across sectors, so with 512-byte sectors, sector 0 holds
            // entries 0–255 and sector 1 holds entries 256–511.
            UInt32 clusterId = 0;            
            ushort Value16 = 0;
            for (UInt32 i = 0; i < FATSz; i++)
            {
                // Data clusters run from 2 to CountOfClusters + 1. The check runs once per sector,
                // so the last sector read can still add entries past that limit.
                if (FATType == FileSystemTypes.FAT16 && clusterId >= CountOfClusters + 2)
                    break;

                // читаем весь сектор
                byte[] Sectors = ReadSector(Pointer, BytesPerSector, this.Offset + ((Int64)BPB_ResvdSecCnt + i) * BytesPerSector);
                // Only the FAT16 branch has a parser. FAT12 and FAT32 sectors are skipped after
                // reading.
                if (FATType == FileSystemTypes.FAT16)
                {
                    // Each FAT16 entry is two bytes, so a 512-byte sector yields 256 entries.
                    for (int k = 0; k < BytesPerSector; k += 2)
                    {                                                
                        Value16 = SafeConverter.ToUInt16(Sectors, k);

                        // Uses indexer assignment, so an existing key is overwritten rather than
                        // raising an error.
                        FatClusters[clusterId++] = (UInt32)Value16;
                    }
                }
            }
        }
        /// <summary>
        /// Получение участков диска, которые принадлежат объекту, который описывает кластер из кластерной области
        /// </summary>
        /// <param name="StartCluster">Кластер из кластерной области, который может принадлежать корневой дерриктории либо какому-то файлу</param>
        /// <returns>Участки диска, которые принадлежат кластерной области</returns>
        public List<DataRun> GetFATDataRuns(UInt32 StartCluster)
        {
            // With uint.MaxValue as the cap, only the chain's end or a repeated cluster stops the
            // walk.
            return GetFATDataRuns(StartCluster, uint.MaxValue);
        }

        /// <summary>
        /// Получение участков диска, которые принадлежат объекту, который описывает кластер из кластерной области
        /// </summary>
        /// <param name="StartCluster">Кластер из кластерной области, который может принадлежать корневой дерриктории либо какому-то файлу</param>
        /// <returns>Участки диска, которые принадлежат кластерной области</returns>
        public List<DataRun> GetFATDataRuns(UInt32 StartCluster, uint max)
        {
            // Collects the chain from StartCluster, then merges consecutive cluster numbers into
            // runs. For example, the chain 5,6,7,10,11 gives the runs (5, length 3) and (10,
            // length 2).
            List<DataRun> DataRuns = new List<DataRun>();
            List<UInt32> Clusters = new List<UInt32>();
            // A start cluster at or above CountOfClusters returns an empty list.
            if (StartCluster < CountOfClusters)
            {
                Clusters.Add(StartCluster);

                // Only FAT16 chains are followed. For other types the result is the single start
                // cluster.
                if (FATType == FileSystemTypes.FAT16)
                {
                    UInt32 next;
                    // Values below 2 (free or reserved) and values of 0xFFF7 or above (bad or
                    // end-of-chain markers) end the walk, as does a missing key.
                    while (FatClusters.TryGetValue(StartCluster, out next) && next >= 2 && next < 0xFFF7)
                    {
                        // A cluster seen before means the chain loops back, so the walk stops
                        // there.
                        if (Clusters.Contains(next))
                        {
                            break;
                        }

                        Clusters.Add(next);
                        StartCluster = next;

                        // The cap is checked after adding a cluster, so max = 100 can return up to
                        // 101 clusters.
                        if (Clusters.Count > max)
                        {
                            break;
                        }
                    }
                }

                // The current run always starts at the chain's head with length 1.
                DataRun tmpRun = new DataRun();
                tmpRun.StartCluster = Clusters[0];
                tmpRun.Length = 1;

                for (int i = 1; i < Clusters.Count; i++)
                {
                    // A cluster that does not directly follow the current run closes that run and
                    // starts a new one.
                    if (tmpRun.StartCluster + tmpRun.Length != Clusters[i])
                    {
                        DataRuns.Add(new DataRun()
                        {
                            Length = tmpRun.Length, 
                            StartCluster = tmpRun.StartCluster
                        });

                        tmpRun = new DataRun();
                        tmpRun.StartCluster = Clusters[i];
                        tmpRun.Length = 1;
                    }
                    else
                    {
                        tmpRun.Length++;
                    }
                }
                // The last open run is added after the loop, so a non-empty chain always produces
                // at least one run.
                DataRuns.Add(tmpRun);
            }
            return DataRuns;
        }
        #endregion
        #region Служебные методы для работы с FAT
        /// <summary>
        /// First-byte values that make ProcessFATDirectories stop reading a directory.
        /// </summary>
        public static List<int> Breaks = new List<int>() { 0, 34, 42, 43, 44, 47, 58, 59, 60, 61, 62, 63, 91, 92, 93, 124 };
        /// <summary>
        /// Every directory cluster scanned by ProcessFATDirectories is added here, and a cluster
        /// already in the list ends a scan. This class never clears it, so a second GetFiles call
        /// on the same instance stops at clusters already read.
        /// </summary>
        public List<UInt32> ProcessedClusters = new List<UInt32>();
        /// <summary>
        /// Получение информации о файле/папке FAT из сектора
        /// </summary>
        /// <param name="bytes">Сектор диска, с которым будем работать</param>
        /// <returns>Возвращает информацию о файле/папке</returns>
        public FatEntity GetFatEntity(byte[] bytes)
        {
            // Parses a 32-byte short (8.3) entry. ASCII decoding of 11 bytes yields 11 characters,
            // the first 8 being the base name and the last 3 the extension.
            FatEntity fe = new FatEntity();
            string result = Encoding.ASCII.GetString(bytes, 0, 11);

            fe.Name = result.Trim();

            fe.Attribute = (Attributes)( bytes[11] );
            // Directories keep the trimmed 11 characters. Files are split into name and extension:
            // "README  TXT" becomes "README.TXT", and a blank extension leaves "README" after the
            // trailing dot is trimmed.
            if ( ( fe.Attribute & Attributes.ATTR_DIRECTORY ) == 0 )
            {
                if ( result.Length == 11 )
                {
                    fe.Name = ( result.Substring( 0 , 8 ).Trim() + "." + result.Substring( 8 , 3 ).Trim() ).TrimEnd( '.' );
                }
            }
            // Low word of the first cluster at offset 26 and high word at offset 20. Only the low
            // word is used when building elements.
            fe.DIR_FstClusLO = SafeConverter.ToUInt16( bytes , 26 );
            fe.DIR_FstClusHI = SafeConverter.ToUInt16( bytes , 20 );
            try
            {
                // Creation date at offset 16 and time at offset 14. If GetDateTime throws on an
                // invalid value, the current time is used instead.
                fe.DateCreated = FatEntity.GetDateTime( SafeConverter.ToUInt16( bytes , 16 ) , SafeConverter.ToUInt16( bytes , 14 ) );
            }
            catch ( Exception )
            {
                fe.DateCreated = DateTime.Now;
            }
            try
            {
                // The last-access field has only a date (offset 18), so the time is passed as 0.
                fe.LastAccess = FatEntity.GetDateTime( SafeConverter.ToUInt16( bytes , 18 ) , 0 );
            }
            catch ( Exception )
            {
                fe.LastAccess = DateTime.Now;
            }
            try
            {
                // Write date at offset 24 and write time at offset 22.
                fe.DateWrite = FatEntity.GetDateTime( SafeConverter.ToUInt16( bytes , 24 ) , SafeConverter.ToUInt16( bytes , 22 ) );
            }
            catch ( Exception )
            {
                fe.DateWrite = DateTime.Now;
            }

            // The 32-bit size is at offset 28.
            fe.FileSize = SafeConverter.ToUInt32( bytes , 28 );

            // A first byte of 0xE5 marks a deleted entry. That byte replaced the name's first
            // character, so it is shown as an underscore.
            if (bytes[0] == 0xE5)
            {
                fe.IsDeleted = true;
                fe.Name = "_" + fe.Name.Substring( 1 );
            }

            return fe;
        }
        /// <summary>
        /// Получение информации о файле/папке FAT из сектора
        /// </summary>
        /// <param name="bytes">Сектор диска, с которым будем работать</param>
        /// <returns>Возвращает информацию о файле/папке</returns>
        public FatEntity GetFatEntity(byte[] bytes, List<PartLongName> Names)
        {
            // Builds the name from the long-name parts, which must be in reading order. Each
            // 32-byte part holds UTF-16 text at offsets 1 (5 characters), 14 (6 characters) and 28
            // (2 characters), giving 13 characters per part.
            FatEntity fe = new FatEntity();

            string result = string.Empty;
            foreach (var str in Names)
            {
                Encoding enc = Encoding.Unicode;
                result += enc.GetString(str.bytes, 1, 10);
                result += enc.GetString(str.bytes, 14, 12);
                result += enc.GetString(str.bytes, 28, 4);                
            }
            // A NUL character ends the long name, and the padding after it is cut off.
            if (result.IndexOf('\0') != -1)
                result = result.Substring(0, result.IndexOf('\0')).Trim();
            fe.Name = result.Trim();            
            // The attribute, cluster, date and size fields come from the short entry that follows
            // the long-name parts.
            fe.Attribute = (Attributes)( bytes[11] );

            fe.DIR_FstClusLO = SafeConverter.ToUInt16(bytes, 26);
            fe.DIR_FstClusHI = SafeConverter.ToUInt16(bytes, 20);
            try
            {
                fe.DateCreated = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 16), SafeConverter.ToUInt16(bytes, 14)); 
            }
            catch (Exception)
            {
                fe.DateCreated = DateTime.Now;
            }
            try
            {
                fe.LastAccess = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 18), 0); 
            }
            catch (Exception)
            {
                fe.LastAccess = DateTime.Now;
            }
            try
            {
                fe.DateWrite = FatEntity.GetDateTime(SafeConverter.ToUInt16(bytes, 24), SafeConverter.ToUInt16(bytes, 22));
            }
            catch (Exception)
            {
                fe.DateWrite = DateTime.Now;
            }

            fe.FileSize = SafeConverter.ToUInt32(bytes, 28);

            // The long name is only changed when its first character has code 0xE5.
            if (bytes[0] == 0xE5)
            {
                fe.IsDeleted = true;
                if (fe.Name[0] == 0xE5)
                    fe.Name = "_" + fe.Name.Substring(1);
            }

            return fe;
        }
        /// <summary>
        /// Обработка информации о файлах/папках FAT
        /// </summary>
        /// <param name="SectorNumber">Сектор дискового тома</param>
        /// <param name="StartNumber">Порядковый номер файла</param>
        /// <param name="Parent">Описание родительской директории</param>
        /// <returns>Возвращает информацию о файлах и папках внутри конкретного объекта </returns>
        private Dictionary<UInt64, FileSystemElement> ProcessFATDirectories(UInt64 SectorNumber, ref UInt64 StartNumber, FileSystemElement Parent)
        {
            // Finds the directory's cluster chain, reads each cluster (or the FAT16 root block)
            // and parses 32-byte entries, joining long-name parts to their short entry. Invalid
            // data ends the scan. The entries are then turned into elements, and the method calls
            // itself for subdirectories. StartNumber is shared by ref, so references stay unique
            // across the whole tree.
            Dictionary<UInt64, FileSystemElement> result = new Dictionary<UInt64, FileSystemElement>();

            // корневой каталог FAT16 лежит перед кластером 2 (RootDirSectors секторов), читаем его одним блоком
            bool isRoot = FATType == FileSystemTypes.FAT16 && SectorNumber == RootDirectorySector;
            // The FAT16 root is read as one block of RootDirSectors sectors (for example, 32 × 512
            // = 16384 bytes). Any other directory is read one cluster at a time (for example, 4 ×
            // 512 = 2048 bytes).
            uint blockBytes = (isRoot ? (uint)RootDirSectors : SectorsInCluster) * BytesPerSector;
            // Turns the sector number back into a cluster number: (545 − 537) / 4 = 2. The root
            // uses key 0.
            UInt32 start = isRoot ? 0 : (UInt32)((SectorNumber - FirstClusterSector) / SectorsInCluster);

            List<UInt32> Clusters = new List<uint>();
            
            // For the root, FAT16 entry 0 normally holds the media marker, which is at or above
            // 0xFFF7, so the chain stays as just [0].
            if (start < CountOfClusters)
            {
                Clusters.Add(start);
                UInt32 next;
                // Same stopping rules as GetFATDataRuns, but with no length cap.
                while (FatClusters.TryGetValue(start, out next) && next >= 2 && next < 0xFFF7)
                {
                    if (Clusters.Contains(next))
                    {
                        break;
                    }
                    Clusters.Add(next);
                    start = next;
                }
            }

            byte[] Sectors;

            // Set when an end marker or invalid entry is found. It stops both the entry loop and
            // the cluster loop, so the rest of the directory is ignored.
            bool isbreak = false;

            List<FatEntity> FatEntities = new List<FatEntity>();

            for (int m = 0; m < Clusters.Count; m++)
            {
                UInt32 clusterId = Clusters[m];
                // A cluster already scanned, here or in an earlier call, stops the scan. This
                // prevents endless recursion through looping or shared chains.
                if (isbreak || ProcessedClusters.Contains(clusterId))                
                    break;

                ProcessedClusters.Add(clusterId);
                
                // The root always starts at RootDirectorySector. Any other cluster N starts at
                // FirstClusterSector + N × SectorsInCluster.
                ulong tmpSectorNumber = isRoot ? RootDirectorySector : FirstClusterSector + (clusterId * SectorsInCluster); 
                Sectors = ReadSector(Pointer, blockBytes, Offset + ((Int64)tmpSectorNumber * BytesPerSector));

                // Steps through the block one 32-byte entry at a time.
                for (int i = 0; i < blockBytes; i += 32)
                {
                    byte[] fatbytes = new byte[32];
                    Buffer.BlockCopy(Sectors, i, fatbytes, 0, 32);                    

                    // Entries whose name starts with a dot (the "." and ".." links) are skipped.
                    if (fatbytes[0] != '.')
                    {
                        // A first byte of 0x00 marks the end of the directory, and any value in
                        // Breaks is treated the same way.
                        if (fatbytes[0] == 0x00 || Breaks.Contains(fatbytes[0]))
                        {
                            isbreak = true;
                            break;
                        }
                        Attributes attr = (Attributes)fatbytes[11];
                        // Attribute values above 0x3F use bits outside the six defined flags, so
                        // the entry is treated as invalid and the scan ends.
                        if (fatbytes[11] > 0x3f)
                        {
                            isbreak = true;
                            break;
                        }

                        List<PartLongName> Names = new List<PartLongName>();
                        // Long-name parts come before their short entry. This loop collects them
                        // until the next entry is not a long-name part, and leaves fatbytes
                        // holding that short entry.
                        while (attr == Attributes.ATTR_LONG_NAME)
                        {
                            PartLongName pl = new PartLongName(); 
                            pl.bytes = fatbytes;
                            Names.Add(pl);

                            byte[] fatbytesnext = new byte[32];

                            i += 32;
                            // When a long name crosses the end of the block, the next cluster in
                            // the chain is loaded and m moves forward, so the outer loop continues
                            // from that cluster.
                            if (i == blockBytes)
                            {
                                m++;
                                if (m >= Clusters.Count)
                                {
                                    isbreak = true;
                                    break;
                                }

                                clusterId = Clusters[m];
                                ProcessedClusters.Add(clusterId);

                                tmpSectorNumber = FirstClusterSector + (clusterId * SectorsInCluster);
                                // Always reads one cluster, with i reset to the start of the new
                                // buffer.
                                Sectors = ReadSector(Pointer, SectorsInCluster * BytesPerSector, Offset + ((Int64)tmpSectorNumber * BytesPerSector));
                                i = 0;
                            }
                            Buffer.BlockCopy(Sectors, i, fatbytesnext, 0, 32);
                            attr = (Attributes)fatbytesnext[11];
                            fatbytes = fatbytesnext;
                        }
                        if (isbreak)
                            break;

                        FatEntity fe = null;


                        // If no long-name parts came before the entry, the 8.3 name is used.
                        if (Names.Count == 0)
                        {
                            fe = GetFatEntity(fatbytes);
                        }
                        else
                        {
                            // Long-name parts are stored last part first, so reversing them puts
                            // the first 13 characters first.
                            Names.Reverse();
                            fe = GetFatEntity(fatbytes, Names);
                        }
                        
                        // Volume-label entries are not listed.
                        if (fe.Attribute != Attributes.ATTR_VOLUME_ID)
                        {
                            // A name with characters that are invalid in file names is treated as
                            // invalid data and ends the scan. The set of invalid characters
                            // depends on the platform.
                            if (fe.Name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                            {
                                isbreak = true;
                                break;
                            }
                            FatEntities.Add(fe);
                        }
                    }
                }
            }

            // ==============================================================================

            List<ulong> DeletedFirstFileSectors = new List<ulong>();

            // Records the first sector of each live subdirectory. A deleted directory whose first
            // sector matches one of these is not entered later.
            foreach (var fe in FatEntities)
            {
                if ((fe.Attribute & Attributes.ATTR_DIRECTORY) != 0)
                {
                    if (!fe.IsDeleted)
                    {
                        UInt32 cl = fe.DIR_FstClusLO;
                        // Example: cluster 3 with FirstDataSector 545 and 4 sectors per cluster
                        // gives 545 + 1 × 4 = 549.
                        ulong include = FirstDataSector + ((cl - 2) * SectorsInCluster);
                        DeletedFirstFileSectors.Add(include);
                    }
                }
            }

            foreach (var fe in FatEntities)
            {
                if ((fe.Attribute & Attributes.ATTR_DIRECTORY) != 0)
                {
                    // Dot entries are neither listed nor entered.
                    if (fe.Name == "." || fe.Name == "..")
                        continue;

                    FileSystemElement fs = new FileSystemElement();

                    fs.Attribute = fe.Attribute;
                    fs.DateCreated = fe.DateCreated;
                    fs.DateWrite = fe.DateWrite;
                    fs.LastAccess = fe.LastAccess;
                    fs.Name = fe.Name;
                    fs.IsFile = false;
                    fs.Size = fe.FileSize;
                    // The counter goes up for each element and is passed by ref. A directory gets
                    // N, its contents get N+1 onward, and its later siblings are numbered after
                    // the whole subtree.
                    fs.FileReference = StartNumber++;

                    // The directory is added before its contents, so it comes before them in the
                    // result.
                    result.Add(fs.FileReference, fs);
                    
                    fs.ParentDirectoryID = Parent.FileReference;
                    fs.IsDeleted = fe.IsDeleted;

                    // Only FAT16 directories get runs and are entered.
                    if (FATType == FileSystemTypes.FAT16)
                    {
                        UInt32 cl = fe.DIR_FstClusLO;
                        ulong first = FirstDataSector + ((cl - 2) * SectorsInCluster);
                        fs.FirstFileSector = first;

                        // Capped at 100 so listing stays bounded. RecoverFile rebuilds the full
                        // chain when it is needed.
                        fs.DataRuns = GetFATDataRuns(cl, 100);

                        // Entered unless it is deleted and its first sector belongs to a live
                        // directory. A deleted directory that does not share its first sector with
                        // a live one is still scanned.
                        if (!DeletedFirstFileSectors.Contains(first) || !fe.IsDeleted)
                        {
                            // The first sector is passed down, and the recursive call turns it
                            // back into a cluster number.
                            Dictionary<ulong, FileSystemElement> tmpDirResult = ProcessFATDirectories(first, ref StartNumber, fs);

                            // Keys do not clash because they all come from the shared counter.
                            foreach (var k in tmpDirResult)
                                result.Add(k.Key, k.Value);
                        }
                    }
                }
                else
                {
                    // Files are listed whatever the FAT type, with runs capped at 100 clusters
                    // like directories.
                    FileSystemElement fs = new FileSystemElement();

                    fs.Attribute = fe.Attribute;
                    fs.DateCreated = fe.DateCreated;
                    fs.DateWrite = fe.DateWrite;
                    fs.LastAccess = fe.LastAccess;
                    fs.Name = fe.Name;
                    fs.IsFile = true;
                    fs.Size = fe.FileSize;
                    UInt32 cl = fe.DIR_FstClusLO;
                    ulong first = FirstDataSector + ((cl - 2) * SectorsInCluster);
                    fs.FirstFileSector = first;

                    fs.DataRuns = GetFATDataRuns(cl, 100);

                    fs.FileReference = StartNumber++;
                    result.Add(fs.FileReference, fs);
                    fs.ParentDirectoryID = Parent.FileReference;
                    fs.IsDeleted = fe.IsDeleted;
                }
            }

            return result;
        }
        #endregion
        /// <summary>
        /// Does nothing. All setup happens in ProcessFirstSector.
        /// </summary>
        internal override void Init(byte[] bytes)
        {

        }
        /// <summary>
        /// Reports FAT16 whatever FATType was detected.
        /// </summary>
        internal override FileSystemTypes FileSystemType
        {
            get
            {
                return FileSystemTypes.FAT16;
            }
        }
        /// <summary>
        /// Requires ProcessFirstSector to have run. Parses from the root with the root element as
        /// parent, and numbers entries from FileEntryStartNumber.
        /// </summary>
        public override Dictionary<UInt64, FileSystemElement> GetFiles()
        {
            UInt64 StartNumber = FileSystem.FileEntryStartNumber;
            var Folders = ProcessFATDirectories(RootDirectorySector, ref StartNumber, GetFileSystemElements()[RootDirectoryID]);

            foreach (var entity in Folders.Values)
            {
                // Maps each element's first sector to its reference. An element with the same
                // first sector overwrites an earlier one.
                FileSectors[entity.FirstFileSector] = entity.FileReference;
                AddFile(entity);

                // Cancellation is checked after each element is added. The post-update step and
                // the return still run on the partial set.
                if (isCanceled)
                    break;
            }

            // Runs over the full element collection after all additions.
            FileListPostUpdate.Update(GetFileSystemElements());
            return GetFileSystemElements();
        }

        /// <summary>
        /// Writes to the file at Path, or into memoryStream if Path is null or empty. sectorsOffset
        /// skips that many sectors from the start, and size limits how many bytes are written when
        /// it is greater than 0.
        /// </summary>
        public override void RecoverFile(FileSystemElement FI, string Path, out MemoryStream memoryStream, long size = 0, int sectorsOffset = 0)
        {
            memoryStream = new MemoryStream();
            BinaryWriter bw = null;
            try
            {
                isRecoverFileCanceled = false;

                // Splits the sector offset into whole clusters and a remainder. For example, with
                // sectorsOffset 10 and 4 sectors per cluster, 2 clusters are skipped and reading
                // starts 2 sectors into the third.
                int clusteroffset = sectorsOffset / (int)this.SectorsInCluster;

                // если нам задан размер, мы должны определить, меньше он размера файла или нет
                long filesize = size > 0 ? Math.Min(size, FI.Size) : FI.Size;

                // Also decides which of the two write paths is used below.
                bool IsMemory = String.IsNullOrEmpty(Path);

                // если чтение будем вести в ФС, то со стороны Recovery он в любом случае будет как фаил - открываем его
                if (!IsMemory)
                    bw = new BinaryWriter(File.Create(Path));

                // RecoveredProgress is reset for each file and grows by the number of bytes
                // written.
                RecoveredProgress = 0;
                    
                // Follows clusters when runs exist. Otherwise it reads sectors straight from
                // FirstFileSector.
                if (FI.DataRuns.Count > 0)
                {
                    // Runs stored while listing are capped at 100 clusters. The first recovery
                    // rebuilds them without a cap, and the flag stops that from happening again.
                    if (!FI.IsInitDataRun)
                    {
                        FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
                        FI.IsInitDataRun = true;
                    }

                    List<UInt32> clusters = FI.GetClusterChain();

                    long size_BPS = this.SectorsInCluster * this.BytesPerSector;
                    // For a file larger than one cluster, cluster numbers that directly follow the
                    // first cluster are added to the list. For example, a 5000-byte file with
                    // 2048-byte clusters gives count 3, which adds first+1 to first+3.
                    if (FI.Size > size_BPS)
                    {
                        int count = (int)Math.Ceiling((double)((double)FI.Size / (double)size_BPS));
                        for (uint i = 1; i < count + 1; i++)
                        {
                            clusters.Add(clusters[0] + i);
                        }
                    }
                    
                    long bytes_count = 0;
                    
                    // The start index is limited to the list length, so an offset past the chain
                    // reads nothing.
                    for (int i = Math.Min(clusteroffset , clusters.Count); i < clusters.Count; i++)
                    {
                        UInt32 clusterId = clusters[i];
                        // A cluster number of 0 ends the read.
                        if (clusterId == 0)
                            break;

                        UInt64 sectorid = this.FirstClusterSector + (clusterId * this.SectorsInCluster);
                        // смещение внутри кластера относится только к первому читаемому кластеру
                        int offsetinCluster = i == clusteroffset ? sectorsOffset % (int)this.SectorsInCluster : 0;

                        // Always reads a whole cluster. The in-cluster offset is applied when
                        // copying.
                        byte[] dt = ReadSector(Pointer, (int)this.SectorsInCluster * this.BytesPerSector, this.Offset + (((Int64)sectorid) * (Int64)this.BytesPerSector));
                        // Bytes left in this cluster after the offset, reduced so that the total
                        // does not go past FI.Size.
                        int count = (int)this.BytesPerSector * ((int)this.SectorsInCluster - offsetinCluster);
                        if (bytes_count + count > FI.Size)
                            count = (int)(FI.Size - bytes_count);
                        if (IsMemory)
                        {
                            // The memory path is also limited to filesize. The file path writes
                            // count bytes.
                            byte[] tmp = new byte[Math.Min(filesize, count)];
                            System.Array.Copy(dt, offsetinCluster * this.BytesPerSector, tmp, 0, tmp.Length);
                            memoryStream.Write(tmp, 0, tmp.Length);
                        }
                        else
                            bw.Write(dt, offsetinCluster * (int)this.BytesPerSector, count);
                        bytes_count += count;
                        RecoveredProgress += count;
                        // Stops once filesize bytes are written or the cancel flag is set.
                        if (bytes_count >= filesize || isRecoverFileCanceled)
                            break;
                    }
                }
                else
                {
                    long bytes_count = 0;
                    byte[] dt = null;
                    // The contiguous path reads 100 sectors per step, for example 51200 bytes with
                    // 512-byte sectors.
                    int count = (int)BytesPerSector * 100 ;
                    // The end bound is the starting sector plus filesize rounded up to whole
                    // sectors. For example, 1000 bytes gives 2 sectors past the start.
                    for (Int64 sectorid = (Int64)FI.FirstFileSector + sectorsOffset; sectorid < (Int64)FI.FirstFileSector + sectorsOffset + (filesize + (int)this.BytesPerSector - 1) / (int)this.BytesPerSector; sectorid += 100)
                    {
                        // The last chunk is shortened to the bytes that remain of FI.Size.
                        if (bytes_count + count > FI.Size)
                            count = (int)(FI.Size - bytes_count);
                        dt = ReadSector(Pointer, count, this.Offset + (sectorid * this.BytesPerSector));
                        if (IsMemory)
                        {
                            // In memory mode, nothing is written once filesize bytes have been
                            // counted.
                            if (bytes_count < filesize)
                            {
                                memoryStream.Write(dt, 0, count);
                            }
                        }
                        else if (bw != null)
                            bw.Write(dt, 0, count);
                        bytes_count += count;
                        RecoveredProgress += count;
                        if (bytes_count >= filesize || isRecoverFileCanceled)
                            break;
                    }
                }
            }
            finally
            {
                // The file writer is closed even if an exception occurs. memoryStream is left open
                // for the caller.
                if (bw != null)
                    bw.Close();
            }
            return;
        }
    }
}
