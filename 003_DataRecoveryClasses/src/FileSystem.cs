/*
 * Reads a disk volume into a table of elements keyed by reference, and offers a raw signature scan
 * over its sectors. GetFileSystem opens the device and picks FAT32, FAT16, NTFS or the fallback
 * UnknownFS from ASCII markers in the first sector, then sets drive, handle, offset and length on
 * the result. Entries reach the table through AddFile, which filters them, updates the size and
 * deleted counters, and files each accepted file into a two-level type view by category and
 * extension. BeginFullScan runs FullScan on the calling thread: it reads 1024-sector chunks and
 * hands each to one of up to four worker threads, which match signatures through SignaturesHelper
 * and add hits under per-block folders below Raw Files. Only after the workers end does
 * FileListPostUpdate.Update link elements into their parents' lists and roll the file counts up
 * the folder chain.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DataRecovery.Classes.Enums;
using System.IO;
using CommonLibrary.Helpers;
using CommonLibrary;

namespace DataRecovery.Classes
{
    /// <summary>
    /// Subclasses supply Init, GetFiles, RecoverFile and FileSystemType. This base owns the element
    /// table, the type view and the counters, and AddFile is the path that keeps all three in step.
    /// </summary>
    public abstract class FileSystem
    {
        public const ulong FileEntryStartNumber = 10000000;
        public long RecoveredProgress;
        public long FilesSize;
        /// <summary>
        /// Sum of the sizes of accepted elements with IsDeleted set, using 0 for a size of
        /// long.MaxValue, as FilesSize does.
        /// </summary>
        public long DeletedFilesSize;
        /// <summary>
        /// Counts every accepted element with IsDeleted set, folders included. Each full scan hit
        /// is created deleted, so every accepted hit counts here.
        /// </summary>
        public long DeletedFiles;
        /// <summary>
        /// Polled by FullScan.Run before each chunk thread starts and by DoScanWork after each
        /// sector step. Once it is true, no new chunk starts, workers stop at their next step, and
        /// Run aborts threads still alive after its wait.
        /// </summary>
        public bool isCanceled;
        /// <summary>
        /// Set by BeginFullScan before the scan starts; while it is non-null, AddFile lets files
        /// through without the extension filter.
        /// </summary>
        public FullScan fullScan;

        /// <summary>
        /// Отменен ли процесс восстановления
        /// </summary>
        public bool isRecoverFileCanceled = false;

        /// <summary>
        /// Every accepted element, files and folders alike, keyed by FileReference. The first
        /// element added under a key stays, and AddFile drops later ones with the same key.
        /// </summary>
        private Dictionary<ulong, FileSystemElement> files;
        /// <summary>
        /// Type view: key 0 is its top entry, and category and extension folders take keys 1, 2, 3
        /// and so on in the order they first appear.
        /// </summary>
        private Dictionary<ulong, FileSystemElement> types;
        /// <summary>
        /// Maps each category name and each extension to its folder key in types. Both kinds share
        /// one numbering, so its Count plus 1 is always the next free key.
        /// </summary>
        private Dictionary<string, ulong> typesReferences;

        /// <summary>
        /// Количество файлов
        /// </summary>
        public long Files
        {
            get
            {
                // Counts everything in files, folders included, so a new instance already reports
                // 5 for the entries the constructor seeds.
                return files.Count;
            }
        }
        /// <summary>
        /// Static and set by each GetFileSystem call, so it holds the path of the latest call for
        /// all instances; GetFileSystem copies it into Drive.
        /// </summary>
        public static string DrivePath { get; set; }
        public string Drive { get; set; }
        /// <summary>
        /// Byte position of the volume on the device; FullScan adds it to every chunk's read
        /// position.
        /// </summary>
        public long Offset { get; set; }
        /// <summary>
        /// Volume length in bytes; FullScan divides it by BytesPerSector to get the number of
        /// sectors it reads.
        /// </summary>
        public long Length { get; set; }
        /// <summary>
        /// Handle from OpenDrive. GetFileSystem sets it on every result, and FullScan reads through
        /// it.
        /// </summary>
        public IntPtr Pointer { get; set; }
        /// <summary>
        /// Byte per sector
        /// </summary>
        public uint BytesPerSector { get; set; }

        /// <summary>
        /// Номинальный корневой каталог
        /// </summary>
        public ulong RootDirectoryID
        {
            get
            {
                return rootId;
            }
            set
            {
                // The constructor adds Root's entry under the value 1, so setting a new value
                // later does not move that entry. GetPath and the unnamed-folder rule in AddFile
                // use the current value.
                rootId = value;
            }
        }
        public static ulong LostDirectoryID
        {
            get
            {
                // Fixed key 2; AddFile moves every unnamed folder other than Root and entry 0
                // under it.
                return 2;
            }
        }
        public static ulong MetaDirectoryID
        {
            get
            {
                // Fixed key 3, seeded by the constructor; GetPath stops when it reaches it.
                return 3;
            }
        }
        public static ulong RawDirectoryID
        {
            get
            {
                // Fixed key 4. Full scan hits start under it, and their per-block folders are its
                // children.
                return 4;
            }
        }

        /// <summary>
        /// File sector
        /// </summary>
        public Dictionary<ulong, ulong> FileSectors { get; set; }

        /// <summary>
        /// Sect / Cluster
        /// </summary>
        public byte SectorsInCluster { get; set; }



        /// <summary>
        /// Total sectors on the disk
        /// </summary>
        public ulong TotalSectors { get; set; }

        private byte[] BytesRead = new byte[512];
        private ulong rootId = 1;

        /// <summary>
        /// Получить список файлов
        /// </summary>
        /// <returns>Возвращает словарь файлов</returns>
        public abstract Dictionary<ulong, FileSystemElement> GetFiles();

        /// <summary>
        /// Тип ФС
        /// </summary>
        internal abstract FileSystemTypes FileSystemType { get; }

        /// <summary>
        /// Инициализация из первого сектора
        /// </summary>
        /// <param name="bytes"></param>
        internal abstract void Init(byte[] bytes);

        /// <summary>
        /// Восстановление файла
        /// </summary>
        /// <param name="FI">Информация о файле</param>
        /// <param name="Path">Куда восстановить файл</param>
        /// <param name="memoryStream">Поток, в который будет записываться восстановленный контен</param>
        /// <param name="size">Размер файла</param>
        /// <param name="sectorsOffset">Смещение конечного файла относительно начала сектора в кластере</param>
        public abstract void RecoverFile(FileSystemElement FI, string Path, out MemoryStream memoryStream, long size = 0, int sectorsOffset = 0);

        /// <summary>
        /// The base constructor runs before any subclass constructor body, so the fixed entries
        /// exist before Init or a scan adds anything. fullScan is still null here, and the seeded
        /// folders pass AddFile's checks because none of them is a file.
        /// </summary>
        public FileSystem()
        {
            // FullScan copies these defaults when it is created, so the real geometry must be set
            // before BeginFullScan.
            BytesPerSector = 512;
            SectorsInCluster = 8;
            files = new Dictionary<ulong, FileSystemElement>();
            types = new Dictionary<ulong, FileSystemElement>();
            typesReferences = new Dictionary<string, ulong>();
            FileSectors = new Dictionary<ulong, ulong>();

            DeletedFiles = 0;
            DeletedFilesSize = 0;
            FilesSize = 0;
            
            // Entry 0, with a blank name, tops the tree: the four fixed folders name it as parent,
            // and Update skips it because its reference equals its parent.
            AddFile(new FileSystemElement() { Name = "", FileReference = 0, ParentDirectoryID = 0 });
            AddFile(new FileSystemElement() { Name = "Root", FileReference = RootDirectoryID, ParentDirectoryID = 0 });
            AddFile(new FileSystemElement() { Name = "Lost Files", FileReference = LostDirectoryID, ParentDirectoryID = 0 });
            AddFile(new FileSystemElement() { Name = "Meta Files", FileReference = MetaDirectoryID, ParentDirectoryID = 0 });
            AddFile(new FileSystemElement() { Name = "Raw Files", FileReference = RawDirectoryID, ParentDirectoryID = 0 });

            // Top of the type view; AddFileTypes adds each new category folder to its Folders
            // list.
            types.Add(0, new FileSystemElement { Name = "", FileReference = 0, ParentDirectoryID = 0 });
            Log.Write("FileSystem() - Create instance [OK]");
        }
        /// <summary>
        /// Отменить процесе восстановления
        /// </summary>
        public void RecoverFileCancel()
        {
            isRecoverFileCanceled = true;
            Log.Write("RecoverFileCancel() - [OK]");
        }
       
        #region File system elements
        /// <summary>
        /// Add File
        /// </summary>
        /// <param name="fileSystemElement"></param>
        public void AddFile(FileSystemElement fileSystemElement)
        {
            // Unnamed empty files are dropped; folders are never dropped by these first two
            // checks.
            if (fileSystemElement.IsFile && fileSystemElement.Size == 0 && string.IsNullOrEmpty(fileSystemElement.Name))
            {
                return;
            }
            // An unnamed file that names entry 0 as parent is dropped too, whatever its size.
            if (fileSystemElement.IsFile && fileSystemElement.ParentDirectoryID == 0 && string.IsNullOrEmpty(fileSystemElement.Name))
            {
                return;
            }
            // Extension filter for normal listings only: it is skipped during a full scan or when
            // the list holds "*.*". Extension is lower case, so a file "a.JPG" gives ".jpg" and is
            // kept only if the list holds "*.jpg"; a file with no extension is dropped.
            if (fullScan == null && fileSystemElement.IsFile && !Signatures.extensions.Contains("*.*"))
            {
                if (string.IsNullOrEmpty(fileSystemElement.Extension) || !Signatures.extensions.Contains("*" + fileSystemElement.Extension.ToLower()))
                {
                    return;
                }
            }
            // A repeated FileReference is ignored as a whole, so the counters, Group and the type
            // view change only for new entries.
            if (!files.ContainsKey(fileSystemElement.FileReference))
            {
                // An unnamed folder, other than entry 0 and Root, is named "D" plus its reference
                // and placed under Lost Files: reference 57 gives "D57" with parent 2.
                if (!fileSystemElement.IsFile && string.IsNullOrEmpty(fileSystemElement.Name) && fileSystemElement.FileReference != RootDirectoryID && fileSystemElement.FileReference != 0)
                {
                    fileSystemElement.Name = "D" + fileSystemElement.FileReference;
                    fileSystemElement.ParentDirectoryID = LostDirectoryID;
                }
                long size = fileSystemElement.Size == long.MaxValue ? 0 : fileSystemElement.Size;
                if (fileSystemElement.IsDeleted)
                {
                    DeletedFiles++;
                    DeletedFilesSize += size;
                }
                // Totals include every accepted element, folders too; full scan files carry
                // long.MaxValue as size (unknown) and add nothing, so these sums cannot overflow.
                FilesSize += size;
                // Group must be set before AddFileTypes, which keys the category folder by it. For
                // a folder, Extension is empty, so Group is whatever category the empty string
                // yields.
                fileSystemElement.Group = fileSystemElement.Extension.GetDescription().Category;
                files.Add(fileSystemElement.FileReference, fileSystemElement);
                AddFileTypes(fileSystemElement);
            }
        }
        /// <summary>
        /// Add file types
        /// </summary>
        public void AddFileTypes(FileSystemElement element)
        {
            // Only files enter the type view, with one folder per category under types[0] and one
            // per extension under its category; folders are ignored.
            if (element.IsFile)
            {
                // The lock guards the shared key numbering when more than one thread adds files.
                lock (typesReferences)
                {
                    if (!typesReferences.ContainsKey(element.Group))
                    {
                        // The next key is Count plus 1 over both kinds. With an empty map, the
                        // first file makes its category key 1 and its extension key 2, and a new
                        // extension in that same category then gets 3.
                        ulong newFileReference = (ulong)typesReferences.Count + 1;
                        typesReferences.Add(element.Group, newFileReference);
                        types.Add(newFileReference, new FileSystemElement { ParentDirectoryID = 0, Name = element.Group, IsFile = false, FileReference = newFileReference });
                        types[0].Folders.Add(newFileReference);
                    }
                    if (!typesReferences.ContainsKey(element.Extension))
                    {
                        ulong newFileReference = (ulong)typesReferences.Count + 1;
                        // The category key exists by now, because the step above adds it when
                        // missing.
                        ulong group = typesReferences[element.Group];
                        typesReferences.Add(element.Extension, newFileReference);
                        types.Add(newFileReference, new FileSystemElement { ParentDirectoryID = group, Name = element.Extension, IsFile = false, FileReference = newFileReference });
                        types[group].Folders.Add(newFileReference);
                    }

                    FileSystemElement group2 = types[typesReferences[element.Group]];
                    FileSystemElement _extensionFolder = types[typesReferences[element.Extension]];
                    // Only the extension folder lists file references; the category folder lists
                    // its extension folders in Folders.
                    _extensionFolder.Files.Add(element.FileReference);
                    // Counted as Update counts the folder tree, for the counts of the type view.
                    group2.TotalFiles++;
                    _extensionFolder.TotalFiles++;
                    // Both folders get IsIncludeDeleted on the first deleted file, and nothing
                    // here clears it.
                    if (element.IsDeleted)
                    {
                        group2.TotalDeletedFiles++;
                        _extensionFolder.TotalDeletedFiles++;
                        group2.IsIncludeDeleted = true;
                        _extensionFolder.IsIncludeDeleted = true;
                    }

                }
            }
        }
        /// <summary>
        /// Получить список объектов ФС
        /// </summary>
        /// <returns></returns>
        public Dictionary<ulong, FileSystemElement> GetFileSystemElements()
        {
            // Returns the live table, not a copy: FullScan, Update and GetPath read and change it
            // directly, and Files counts it.
            return files;
        }
        /// <summary>
        /// Получить элемент ФС
        /// </summary>
        /// <returns></returns>
        public FileSystemElement GetFileSystemElement(ulong reference)
        {
            // Gives null for an unknown reference instead of throwing, as the type lookup below
            // does too.
            if (files.ContainsKey(reference))
            {
                return files[reference];
            }
            return null;
        }
        /// <summary>
        /// Получить список объектов ФС
        /// </summary>
        /// <returns></returns>
        public Dictionary<ulong, FileSystemElement> GetTypeSystemElements()
        {
            // Also returns the live type table, so callers see folders and counts as AddFileTypes
            // changes them.
            return types;
        }
        /// <summary>
        /// Получить элемент ФС
        /// </summary>
        /// <returns></returns>
        public FileSystemElement GetTypeSystemElement(ulong reference)
        {
            if (types.ContainsKey(reference))
            {
                return types[reference];
            }
            return null;
        }
        #endregion
        #region Static
        /// <summary>
        /// Получение Файловой WinApi
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <param name="fullScan"></param>
        /// <returns></returns>
        public static FileSystem GetFileSystem(string Path, long offset, long length, bool fullScan = false)
        {
            Log.Write(string.Format("GetFileSystem() - Path: {0}, Offset: {1}, Length: {2}", Path, offset, length));
            FileSystem fileSystem = null;
            // Set before the open, so DrivePath changes even when the open fails and null is
            // returned.
            DrivePath = Path;
            // Открываем указанный диск
            IntPtr handle = OpenDrive(Path);

            // Both zero and the invalid handle value count as failure; the caller gets null and no
            // element table.
            if (handle == IntPtr.Zero || handle == new IntPtr(-1))
            {
                Log.Write("handle -> null");
                return null;
            }

            // A full scan request skips detection, so its result is always UnknownFS.
            if (!fullScan)
            {
                // Считываем первый сектор
                byte[] bootSectorBytes = ReadSector(handle, 512, offset);

                byte[] bytes = new byte[8];
                for (int i = 0; i < bytes.Length; i++)
                {
                    int readIndex = 3 + i;
                    bytes[i] = bootSectorBytes[readIndex];
                }
                string stringBytes = (System.Text.Encoding.ASCII.GetString(bytes)).Trim();

                //
                // Пытаемся определить ФС
                //
                bytes = new byte[8];
                for (int i = 0; i < bytes.Length; i++)
                {
                    int readIndex = 82 + i;
                    bytes[i] = bootSectorBytes[readIndex];
                }
                // Eight bytes from index 82, read as ASCII and trimmed, are tested first; any text
                // containing "FAT" picks FAT32.
                stringBytes = (System.Text.Encoding.ASCII.GetString(bytes)).Trim();
                //
                // FAT32

                if (fileSystem == null && stringBytes.Contains("FAT"))
                {
                    fileSystem = new FAT32() { Offset = offset, Pointer = handle };
                    ((FAT32)fileSystem).ProcessFirstSector(bootSectorBytes, offset);
                }
                //
                // FAT16
                bytes = new byte[8];
                for (int i = 0; i < bytes.Length; i++)
                {
                    int readIndex = 54 + i;
                    bytes[i] = bootSectorBytes[readIndex];
                }
                stringBytes = (System.Text.Encoding.ASCII.GetString(bytes)).Trim();

                // Bytes 54 to 61 are tested only when nothing is chosen yet, so a sector with
                // "FAT" in both places gives FAT32.
                if (fileSystem == null && stringBytes.Contains("FAT"))
                {
                    fileSystem = new FAT16() { Offset = offset, Pointer = handle };
                    ((FAT16)fileSystem).ProcessFirstSector(bootSectorBytes, offset);
                }

                bytes = new byte[4];
                for (int i = 0; i < bytes.Length; i++)
                {
                    int readIndex = 3 + i;
                    bytes[i] = bootSectorBytes[readIndex];
                }
                stringBytes = (System.Text.Encoding.ASCII.GetString(bytes)).Trim();
                //
                // NTFS
                if (fileSystem == null && stringBytes.Contains("NTFS"))
                {
                    // Unlike the FAT types, NTFS gets no Pointer here; its handle is set only
                    // after Init, in the block below.
                    fileSystem = new NTFS() { Offset = offset };
                    ((NTFS)fileSystem).Init(bootSectorBytes);
                }
            }
            // Anything unrecognized, and every full scan request, falls back to UnknownFS
            // initialized with null.
            if (fileSystem == null)
            {
                fileSystem = new UnknownFS() { Offset = offset };
                fileSystem.Init(null);
            }

            // Always true here. The fields set below overwrite those from the initializers, and
            // Length is set only after the subclass's first-sector processing has run.
            if (fileSystem != null)
            {
                fileSystem.Drive = DrivePath;
                fileSystem.Pointer = handle;
                fileSystem.Offset = offset;
                fileSystem.Length = length;
            }

            return fileSystem;
        }
        #endregion
        /// <summary>
        /// Чтение сектора с диска
        /// </summary>
        /// <param name="handle">Дискриптор</param>
        /// <param name="bytesToRead">Количество байт для чтения</param>
        /// <param name="offset">Смещение</param>
        /// <returns>Прочитанные байты</returns>
        protected static byte[] ReadSector(IntPtr handle, long bytesToRead, long offset)
        {
            // Protected so subclasses read through the same helper; the offset and count pass
            // through unchanged.
            return SectorReader.Read(handle, bytesToRead, offset);
        }
        /// <summary>
        /// Открытие диска
        /// </summary>
        /// <param name="path">Путь к диску</param>
        /// <returns>Указатель на диск</returns>
        public static IntPtr OpenDrive(string path)
        {
            // Opens read/write with shared read and write, existing file only; the flag value
            // includes no buffering, so reads must be sector aligned. A failed open returns the
            // invalid handle value (-1).
            return Windows32.CreateFile(path, 0xC0000000u, 3u, IntPtr.Zero, 3u, 0x60000080u, IntPtr.Zero);
        }

        /// <summary>
        /// Запустить полное сканирование
        /// </summary>
        /// <param name="inEverySectors">Проверять каждый сектор</param>
        public void BeginFullScan(bool inEverySectors)
        {
            // fullScan is set before Run, so hits skip AddFile's extension filter. Run blocks the
            // caller until the workers have ended or been aborted and Update has run.
            fullScan = new FullScan(this, inEverySectors);
            fullScan.Run();
        }
    }

    /// <summary>
    /// Carves a volume by signature. Run reads it in 1024-sector chunks on the calling thread, and
    /// workers check each chunk at sector or cluster steps, turning each match into a deleted file
    /// entry grouped into folders of blockSize sectors.
    /// </summary>
    public class FullScan
    {
        #region Full scan
        /// <summary>
        /// Gets or sets first block
        /// </summary>
        public Dictionary<int, int> blocks;

        /// <summary>
        /// Gets or sets block size
        /// </summary>
        public ulong blockSize;

        /// <summary>
        /// Gets or sets blockCount
        /// </summary>
        public ulong blockCount;

        /// <summary>
        /// Gets or sets maxFilesInBlock
        /// </summary>
        public int maxFilesInBlock;

        /// <summary>
        /// Gets or sets currentBlock
        /// </summary>
        public int currentBlock;

        /// <summary>
        /// Sectors done
        /// </summary>
        public ulong sectorsDone;

        /// <summary>
        /// Общие сектора на диск
        /// </summary>
        public ulong totalDiskSectors;
        /// <summary>
        /// Поиск файлов
        /// </summary>
        public ulong totalFullScanFiles;

        /// <summary>
        /// Ограничения на размер файла для полного сканирования
        /// </summary>
        public long maxFileSize = 3*1024*1024;
        /// <summary>
        /// Step between checked sectors when not checking every sector; copied from the file
        /// system's SectorsInCluster.
        /// </summary>
        ulong sectorsInCluster = 1;
        /// <summary>
        /// Sectors per chunk that Run reads and hands to one worker; blockSize is always a multiple
        /// of it.
        /// </summary>
        ulong increment = 1024;
        /// <summary>
        /// Bytes per chunk read, increment times bytesPerSector; Run shrinks it for a short last
        /// chunk.
        /// </summary>
        ulong readSize;
        uint bytesPerSector = 512;
        FileSystem fileSystem;
        /// <summary>
        /// Workers started and not yet removed; ClearThreads and KillAllThreads lock it while
        /// removing.
        /// </summary>
        List<Thread> threads;
        /// <summary>
        /// Run stops starting workers while this many are tracked, polling every 10 ms.
        /// </summary>
        int maxThreads = 4;

        /// <summary>
        /// True to test every sector; false to test only every sectorsInCluster-th sector of a
        /// chunk.
        /// </summary>
        bool inEverySectors;

        public FullScan(FileSystem _fileSystem, bool _inEverySectors)
        {
            inEverySectors = _inEverySectors;
            fileSystem = _fileSystem;
            sectorsInCluster = fileSystem.SectorsInCluster;
            bytesPerSector = fileSystem.BytesPerSector;
            // The sector count comes from Length, not TotalSectors: a Length of 1073741824 bytes
            // at 512 bytes per sector gives 2097152 sectors to read.
            totalDiskSectors = (ulong)fileSystem.Length / (ulong)bytesPerSector;

            readSize = increment * bytesPerSector;
            sectorsDone = 0;
            blocks = new Dictionary<int, int>();
            // TotalSectors is filled from Length when the subclass left it at 0. It sets the block
            // size here and the folder key offset in AddFileToList.
            if (fileSystem.TotalSectors == 0 && fileSystem.Length > 0)
            {
                fileSystem.TotalSectors = (ulong)fileSystem.Length / Math.Max(1, fileSystem.BytesPerSector);
            }
            ulong total = Math.Max(1, fileSystem.TotalSectors);

            ulong mul = 1;
            // Grows the block until total divided by the block size is 1000 or less. For 2097152
            // sectors, mul 1 gives 2048 and mul 2 gives 1024, both over 1000, so mul 3 gives 682
            // blocks of 3072 sectors.
            while (total / (increment * mul) > 1000)
            {
                mul++;
            }
            blockCount = total / (increment * mul);
            // A volume under 1024 sectors gets blockCount 0 and a blockSize of 1024.
            blockSize = Math.Max(1, increment * mul);
        }

        public void Run()
        {
            threads = new List<Thread>();
            int X;
            // Reading stays on this thread; only the signature matching of each chunk moves to a
            // worker.
            for (ulong i = 0; i < totalDiskSectors; i += increment)
            {
                // A failure while reading or starting one chunk is swallowed, and the loop goes on
                // with the next chunk.
                try
                {
                    currentBlock = (int)(i / blockSize);

                    FullScanPartInfo data = new FullScanPartInfo();
                    data.StartSector = i;
                    // The last chunk may be short. With 2500 sectors, chunks start at 0, 1024 and
                    // 2048, and the last holds 452 sectors, read as 231424 bytes.
                    data.SectorsCount = (i + increment) > totalDiskSectors ? totalDiskSectors - i : increment;
                    if (i + increment > totalDiskSectors)
                    {
                        readSize = (totalDiskSectors - i) * bytesPerSector;
                    }
                    // The read position in bytes is the volume offset plus the chunk's first
                    // sector times the sector size.
                    byte[] bytes = SectorReader.Read(fileSystem.Pointer, (long)readSize, fileSystem.Offset + (long)i * (long)bytesPerSector);

                    data.StartSector = i;
                    data.Bytes = bytes;
                    // Once the scan is canceled, no worker starts for this chunk and reading
                    // stops.
                    if (!fileSystem.isCanceled)
                    {
                        Thread thread = new Thread(new ParameterizedThreadStart(DoScanWork));
                        thread.Priority = ThreadPriority.Lowest;
                        thread.Start(data);
                        threads.Add(thread);
                    }
                    else
                    {
                        break;
                    }
                    // Throttle: after each start, this waits until fewer than maxThreads workers
                    // remain, so at most four are tracked at once.
                    while (threads.Count >= maxThreads)
                    {
                        ClearThreads();
                        Thread.Sleep(10);
                    }
                }
                catch
                {
                }
            }

            // Waits for the last threads; after a cancel, any still running after about one second
            // (100 × 10 ms) are aborted.
            X = 100;
            // Without a cancel, this waits until every worker ends, however long that takes.
            while (threads.Count > 0)
            {
                ClearThreads();
                Thread.Sleep(10);
                X--;
                if (X <= 0 && fileSystem.isCanceled)
                {
                    KillAllThreads();
                }
            }
            // Runs once, after all workers end. A second Update over the same table would add to
            // TotalFiles again, because IsInit guards only the parent lists.
            FileListPostUpdate.Update(fileSystem.GetFileSystemElements());
        }


        /// <summary>
        /// Kill all scan threads
        /// </summary>
        private void KillAllThreads()
        {
            lock (threads)
            {
                // Walks backwards so RemoveAt does not shift the entries still to visit.
                for (int i = threads.Count - 1; i >= 0; i--)
                {
                    if (threads[i] != null)
                    {
                        threads[i].Abort();
                    }
                    threads.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Commit actions for all finished threads
        /// </summary>
        private void ClearThreads()
        {
            lock (threads)
            {
                for (int i = threads.Count - 1; i >= 0; i--)
                {
                    // Only a finished thread is done: one still starting or waiting (e.g. on a
                    // lock or the JIT) is not Running yet, and aborting it loses its chunk.
                    if (!threads[i].IsAlive)
                    {
                        threads[i].Abort();
                        threads.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Добавить файл в общий блочный список
        /// </summary>
        /// <param name="fileSystemElement"></param>
        private void AddFileToList(FileSystemElement fileSystemElement)
        {
            // Block index from the hit's first sector: with blockSize 3072, sector 10000 falls in
            // block 3, named "Sectors 9216 - 12288".
            ulong blockNum = fileSystemElement.FirstFileSector / blockSize;
            // Folder keys are 1000000001 plus TotalSectors plus block plus 1, so they lie above
            // the hit keys 1000000001 + n while n stays below TotalSectors. With 2097152 sectors,
            // block 3 gets 1002097157.
            ulong dirID = 1000000001 + fileSystem.TotalSectors + blockNum + 1;
            // Each block folder is created once, by the first hit in that block, as a child of Raw
            // Files.
            if (!fileSystem.GetFileSystemElements().ContainsKey(dirID))
            {
                FileSystemElement directory = new FileSystemElement();
                directory.FileReference = dirID;
                directory.ParentDirectoryID = FileSystem.RawDirectoryID;
                directory.Name = $"Sectors {blockNum * blockSize} - {blockNum * blockSize + blockSize}";
                directory.Attribute = Attributes.ATTR_DIRECTORY;
                fileSystem.AddFile(directory);
            }

            // The hit moves from Raw Files to its block folder before it enters the table.
            fileSystemElement.ParentDirectoryID = dirID;
            fileSystem.AddFile(fileSystemElement);
        }

        /// <summary>
        /// Load first bytes to determine file size
        /// </summary>
        /// <param name="size"></param>
        /// <param name="signature"></param>
        /// <returns></returns>
        private long FileSizeCutting(long size, Signatures.FileSignatures signature)
        {
            return size;
        }

        /// <summary>
        /// Раскладка потока данных по сигнатурам
        /// </summary>
        /// <param name="o"></param>
        private void DoScanWork(object o)
        {
            FullScanPartInfo curInfo = o as FullScanPartInfo;
            try
            {
                ulong pos = 0, trueOffset = 0;
                // Chunks start on multiples of 1024 and blockSize is a multiple of 1024, so a
                // whole chunk lies in one block.
                int block = (int)(curInfo.StartSector / blockSize);

                // With 8 sectors per cluster, only sectors 0, 8, 16 and so on of the chunk are
                // tested. Since chunks start on multiples of 1024, these are also multiples of 8
                // from the volume start.
                for (pos = 0; pos < curInfo.SectorsCount; pos += inEverySectors ? 1 : sectorsInCluster)
                {
                    // Volume-relative sector: the key used in FileSectors and the value stored as
                    // FirstFileSector.
                    trueOffset = pos + curInfo.StartSector;

                    if (trueOffset >= 0)
                    {

                        // Skips sectors already matched. Other threads add to FileSectors, so it
                        // is read under its lock; the check is repeated when a hit is claimed.
                        bool isMatched;
                        lock (fileSystem.FileSectors)
                        {
                            isMatched = fileSystem.FileSectors.ContainsKey(trueOffset);
                        }
                        if (!isMatched)
                        {
                            // Tests the signature tables at this sector's byte position in the
                            // chunk buffer; the result holds at most one ID.
                            List<int> res = SignaturesHelper.CheckForSignatures(curInfo.Bytes, (uint)(pos * bytesPerSector));
                            if (res.Count > 0)
                            {
                                #region ObjectLocks
                                int resultID = res[0];
                                // The whole hit is recorded under the lock, so no two threads
                                // share a totalFullScanFiles reference or add files at once.
                                lock (fileSystem.FileSectors)
                                {
                                    if (!fileSystem.FileSectors.ContainsKey(trueOffset))
                                    {
                                        // Claims the sector for the reference this hit will get,
                                        // which is 1000000001 plus the running hit count.
                                        fileSystem.FileSectors.Add(trueOffset, 1000000001 + totalFullScanFiles);
                                        lock (blocks)
                                        {
                                            if (!blocks.ContainsKey(block))
                                            {
                                                blocks.Add(block, 0);
                                            }
                                            // tmp is the block's count before this hit. So the
                                            // third hit in a block gives 2, and maxFilesInBlock
                                            // trails the largest block count by one.
                                            int tmp = blocks[block]++;

                                            if (maxFilesInBlock < tmp)
                                                maxFilesInBlock = tmp;
                                        }
                                    }


                                FileSystemElement element = new FileSystemElement();

                                // Raw hits carry no stored dates, so all three are set to the time
                                // of the scan.
                                element.DateCreated = DateTime.Now;
                                element.DateWrite = DateTime.Now;
                                element.LastAccess = DateTime.Now;
                                element.FileReference = 1000000001 + totalFullScanFiles;
                                element.IsFile = true;
                                // Created as deleted, so every hit adds to DeletedFiles and to the
                                // deleted counts of its type folders.
                                element.IsDeleted = true;
                                // Hit 7 is named "File_7" followed by its signature's extension
                                // text; the same count feeds the reference above.
                                element.Name = "File_" + totalFullScanFiles + SignaturesHelper.FileSignatures[resultID].extension;
                                element.ParentDirectoryID = FileSystem.RawDirectoryID;
                                element.Size = long.MaxValue;
                                element.SignatureID = resultID;
                                element.FirstFileSector = trueOffset;
                                AddFileToList(element);

                                // Incremented under the lock after the reference and name are
                                // built, so each hit gets its own number.
                                totalFullScanFiles++;
                                }
                                #endregion
                            }
                        }
                    }
                    // Checked after every step, so a cancel ends this chunk early.
                    if (fileSystem.isCanceled)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
            // Adds the whole chunk's sector count even after a cancel or an exception, so progress
            // counts the chunk as done.
            sectorsDone += curInfo.SectorsCount;
        }
        #endregion
    }


    /// <summary>
    /// Проверка файлов и добавление списков
    /// </summary>
    public static class FileListPostUpdate
    {
        /// <summary>
        /// Пометить, что родительский каталог содержит удаленный файл
        /// </summary>
        /// <param name="element"></param>
        static void MarkContainsDeleted(FileSystemElement element, Dictionary<ulong, FileSystemElement> entries)
        {
            try
            {
                // Climbs from a deleted element, flagging each ancestor. It stops once it reaches
                // entry 0, a self-parented entry, or a parent missing from the table.
                if (element != null && element.FileReference != 0 && element.FileReference != element.ParentDirectoryID && entries.ContainsKey(element.ParentDirectoryID))
                {
                    // Stops at an ancestor already flagged, which keeps repeated climbs through
                    // the same branch short.
                    if (!entries[element.ParentDirectoryID].IsIncludeDeleted)
                    {
                        entries[element.ParentDirectoryID].IsIncludeDeleted = true;
                        MarkContainsDeleted(entries[element.ParentDirectoryID], entries);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Добавить файл в список родителю
        /// </summary>
        /// <param name="element"></param>
        static void AddFileInParent(FileSystemElement element, Dictionary<ulong, FileSystemElement> entries)
        {
            try
            {
                // IsInit makes linking happen once per element, even if Update runs again.
                if (element != null && !element.IsInit)
                {
                    if (entries.ContainsKey(element.ParentDirectoryID))
                    {
                        FileSystemElement parentElement = entries[element.ParentDirectoryID];

                        if (parentElement != null)
                        {
                            if (element.IsFile)
                            {
                                parentElement.Files.Add(element.FileReference);
                            }
                            else
                            {
                                parentElement.Folders.Add(element.FileReference);
                            }
                            if (element.IsDeleted)
                            {
                                // Deleted lists both deleted files and deleted folders, alongside
                                // their entry in Files or Folders.
                                parentElement.Deleted.Add(element.FileReference);
                            }
                        }
                    }
                    // Set even when the parent is missing, so a later Update will not link the
                    // element after its parent arrives.
                    element.IsInit = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// Подсчитать все Файлы
        /// </summary>
        /// <param name="element"></param>
        static void IncrementFiles(FileSystemElement element, Dictionary<ulong, FileSystemElement> entries)
        {
            try
            {
                // Adds 1 to each folder ancestor. A file in folder F under Root adds 1 to F, Root
                // and entry 0, then stops because entry 0's reference is 0.
                if (element != null && element.FileReference != 0 && element.FileReference != element.ParentDirectoryID && entries.ContainsKey(element.ParentDirectoryID))
                {
                    // Climbing stops at a parent marked as a file.
                    if (!entries[element.ParentDirectoryID].IsFile)
                    {
                        entries[element.ParentDirectoryID].TotalFiles++;
                        IncrementFiles(entries[element.ParentDirectoryID], entries);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// Подсчитать все удалённые файлы
        /// </summary>
        /// <param name="element"></param>
        static void IncrementDeletedFiles(FileSystemElement element, Dictionary<ulong, FileSystemElement> entries)
        {
            try
            {
                // Same climb as IncrementFiles, counting into TotalDeletedFiles.
                if (element != null && element.FileReference != 0 && element.FileReference != element.ParentDirectoryID && entries.ContainsKey(element.ParentDirectoryID))
                {
                    if (!entries[element.ParentDirectoryID].IsFile)
                    {
                        entries[element.ParentDirectoryID].TotalDeletedFiles++;
                        IncrementDeletedFiles(entries[element.ParentDirectoryID], entries);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Update all founded file systems
        /// </summary>
        public static void Update(Dictionary<ulong, FileSystemElement> entries)
        {
            if (entries != null)
            {
                foreach (var element in entries)
                {
                    // Skips null values and self-parented entries such as entry 0.
                    if (element.Value != null && element.Value.FileReference != element.Value.ParentDirectoryID)
                    {
                        // Deleted folders mark their ancestors too, but only files are counted.
                        if (element.Value.IsDeleted)
                        {
                            MarkContainsDeleted(element.Value, entries);
                        }
                        if (element.Value.IsFile)
                        {
                            if (element.Value.IsDeleted)
                            {
                                IncrementDeletedFiles(element.Value, entries);
                            }
                            IncrementFiles(element.Value, entries);
                        }
                        // Linking runs for files and folders alike, so each parent ends up with
                        // Files, Folders and Deleted lists.
                        AddFileInParent(element.Value, entries);
                    }
                }
            }
        }
    }
}
