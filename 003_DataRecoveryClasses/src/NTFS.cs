/*
 * Reads an NTFS volume's Master File Table, turns its records into file system elements, and
 * copies a chosen file's bytes back out. Init takes the volume geometry and the MFT position from
 * the boot sector. GetFiles reads the $MFT record to find the MFT's data runs, splits those runs
 * into chunks of 256 clusters and queues each chunk to the thread pool. Each worker (DoWork) walks
 * its chunk 1024 bytes at a time through FileRecordInfo_Get, which decodes timestamps, names and
 * data runs, and adds the results under the shared Sync lock. GetFiles then waits on the per-chunk
 * flags in ThreadsSync, re-parents orphans and fills FileSectors; RecoverFile reads clusters from
 * the runs or writes the stored resident content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using DataRecovery.Classes.Enums;

namespace DataRecovery.Classes
{
    // NTFS File System
    public class NTFS : FileSystem
    {
        /// <summary>
        /// Work item for one MFT chunk: Bytes is the raw chunk, StartNumber is the MFT record
        /// number of its first 1024-byte record (DoWork advances it per record), and StartSector is
        /// the sector where the chunk begins, counted from Offset.
        /// </summary>
        public class ThreadInfo
        {
            public byte[] Bytes { get; set; }
            public uint StartNumber { get; set; }
            public ulong StartSector { get; set; }
        }

        #region Variables
        /// <summary>
        /// Done flag per chunk, keyed by the chunk's first record number; GetFiles adds each key as
        /// false before queueing the chunk, and DoWork sets it true.
        /// </summary>
        private Dictionary<uint, bool> ThreadsSync { get; set; }
        #endregion

        #region MFT location variables
        /// <summary>
        /// Cluster numbers read from the boot sector; GetFiles reads the first MFT record at
        /// MFTLogicalCluster.
        /// </summary>
        public ulong MFTLogicalCluster { get; set; }
        public ulong MFTLogicalClusterMirr { get; set; }
        public uint ClustersPerSegment { get; set; }
        public uint ClustersPerBlock { get; set; }
        #endregion

        public NTFS()
        {
            // FileSectors maps an element's first sector to its key; GetFiles fills it after the
            // scan.
            FileSectors = new Dictionary<ulong, ulong>();
        }

        #region NTFS File Record
        /// <summary>
        /// Decodes the 1024-byte record at offset in TI.Bytes, and returns null unless all four
        /// signature bytes match and the buffer reaches offset + 22. It repairs the record in place
        /// with its update sequence array and reads the flags and sequence number. It then walks
        /// the attributes from AttribOffset, stepping by each attribute's full length until it
        /// meets the end marker, a zero or overrunning length, an exception, or the end of
        /// AllLength. Only $STANDARD_INFORMATION, $FILE_NAME and unnamed $DATA attributes are used.
        /// </summary>
        private NTFS_FileInformation FileRecordInfo_Get(ThreadInfo TI, int offset)
        {
            NTFS_FileInformation FI = null;
            NTFS_FileInformation tempFI = new NTFS_FileInformation();
            byte[] Data = TI.Bytes;
            // check signature <FILE>
            int sig = 0;
            if (Data[offset] == 0x46)
                sig++;
            if (Data[1 + offset] == 0x49)
                sig++;
            if (Data[2 + offset] == 0x4C)
                sig++;
            if (Data[3 + offset] == 0x45)
                sig++;
            if (sig > 3 && Data.Length >= 22 + offset)
            {
                // Update sequence array (offset at byte 4, count at byte 6): the last two bytes of
                // each 512-byte block hold the sequence number; the array keeps the real ones.
                int usa = Data.ToUInt16(4 + offset), usaCount = Data.ToUInt16(6 + offset);
                // Data is TI.Bytes itself, so the chunk buffer is changed in place. At most two
                // fixups are applied, one for each 512-byte half of the record. Fixup k comes from
                // usa + 2k because the array's first entry is the sequence number itself; a count
                // of 3 gives k = 1 and 2.
                for (int k = 1; k < usaCount && k <= 2 && usa + 2 * k + 1 < 1024 && offset + k * 512 <= Data.Length; k++)
                {
                    Data[offset + k * 512 - 2] = Data[offset + usa + 2 * k];
                    Data[offset + k * 512 - 1] = Data[offset + usa + 2 * k + 1];
                }
                NTFS_FileRecord FR = new NTFS_FileRecord();
                FR.Flags = Data.ToUInt16(22+ offset);
                // NTFS marks in-use with 0x1 and directory with 0x2, so 0x0 is a deleted file, 0x2
                // a deleted folder and 0x3 a live folder; 0x1 or any other value leaves a live
                // file.
                switch(FR.Flags)
                {
                    case 0x2:tempFI.IsFolder = true; tempFI.IsDeleted = true;
                        break;
                    case 0x3: tempFI.IsFolder = true;
                        break;
                    case 0x0: tempFI.IsDeleted = true;
                        break;
                    default:
                        break;
                }
                FR.RecLength = Data.ToUInt16(24 + offset);
                FR.AllLength = Data.ToUInt16(28 + offset);
                FR.AttribOffset = Data.ToUInt16(20 + offset);
                // The sequence number at offset 16 becomes the top 16 bits of the file reference
                // that DoWork builds.
                tempFI.SequenceNumber = Data.ToUInt16(16 + offset);

                // ATP is an absolute index into Data, so the loop bound adds offset to AllLength
                // as well.
                uint ATP = (uint)((uint)FR.AttribOffset + offset);
                NTFS_AttributeInfo ATI = null;
                bool loop = false;
                do
                {
                    try
                    {
                        ATI = new NTFS_AttributeInfo();
                        ATI.Type = Data.ToUInt32((int)ATP);

                        if (ATI.Type == 0xFFFFFFFF)
                            break;

                        ATI.FullLength = Data.ToUInt32((int)ATP + 4);
                        // A zero length would revisit the same attribute forever, and an
                        // overrunning one would read past the buffer, so either ends the walk.
                        if (ATI.FullLength == 0 || (ulong)ATP + ATI.FullLength > (ulong)Data.Length)
                            break;
                        ATI.NonResFlag = Data[ATP + 8];
                        ATI.NameLength = Data[ATP + 9];
                        // For resident attributes, offsets 16 and 20 hold the value's length and
                        // its offset within the attribute; non-resident $DATA is read from offsets
                        // 32 and 48 instead.
                        ATI.AttribyteLen = Data.ToUInt32((int)ATP + 16);
                        ATI.AttributeOffset = Data.ToUInt16((int)ATP + 20);

                        switch (ATI.Type)
                        {
                            // $STANDARD_INFORMATION
                            case 0x10:
                                UpdateStandardInformation(tempFI, Data, (uint)(ATP + ATI.AttributeOffset));
                                break;
                            // $FILE_NAME
                            case 0x30:
                                UpdateAttributeFileName(tempFI, Data, (uint)(ATP + ATI.AttributeOffset));
                                break;
                            // $DATA
                            case 0x80:
                                // named streams (e.g. Zone.Identifier) are not the file's data
                                if (ATI.NameLength != 0)
                                    break;
                                if (ATI.NonResFlag == 1) // value is stored in data runs
                                {
                                    ATI.OffsetDataRuns = Data.ToUInt16((int)(ATP + 32));
                                    // The run offset is absolute in Data; ProcessDataRuns stops at
                                    // the end of the 1024-byte block that contains it.
                                    tempFI.DataRuns = this.ProcessDataRuns(Data, (uint)(ATP + ATI.OffsetDataRuns));
                                    tempFI.Size = Data.ToInt64((int)(ATP + 48));
                                    // If the 64-bit size exceeds 10,000,000,000 while its fifth
                                    // byte is zero, or if it is negative, only the low 32 bits are
                                    // kept. For example, bytes 00 10 00 00 00 00 00 80 read as a
                                    // negative Int64 and fall back to 4096.
                                    if ((tempFI.Size > 10000000000 && Data[ATP + 48 + 4] == 0) || tempFI.Size < 0)
                                        tempFI.Size = Data.ToUInt32((int)(ATP + 48));

                                    if (tempFI.DataRuns.Count > 0)
                                        tempFI.FirstFileSector = (ulong)tempFI.DataRuns[0].StartCluster * SectorsInCluster;

                                    // workaround for $BadClus
                                    if (!String.IsNullOrEmpty(tempFI.Name) && tempFI.Name.Contains("$BadClus"))
                                    {
                                        // Name is already set here because attributes are stored
                                        // in ascending type order and $FILE_NAME (0x30) comes
                                        // before $DATA (0x80).
                                        tempFI.Size = 0;
                                        tempFI.DataRuns = new List<DataRun>();
                                        tempFI.FirstFileSector = 0;
                                    }
                                }
                                else
                                {
                                    tempFI.Size = ATI.AttribyteLen;
                                    // A resident value lives inside the record, so the record's
                                    // own sector is used as the first sector. A record at offset
                                    // 3072 of a chunk starting at sector 1000, with 512-byte
                                    // sectors, gives sector 1006 and, with 8 sectors per cluster,
                                    // a one-cluster run at cluster 125.
                                    tempFI.FirstFileSector = (ulong)((TI.StartSector + (ulong)offset / BytesPerSector));
                                    tempFI.DataRuns = new List<DataRun>();
                                    var dr = new DataRun();
                                    dr.Length = 1;
                                    dr.StartCluster = (uint)tempFI.FirstFileSector / SectorsInCluster;
                                    tempFI.DataRuns.Add(dr);
                                    // Values under 1024 bytes are copied into Content, which
                                    // RecoverFile writes directly when it is set; the copy starts
                                    // 24 bytes into the attribute.
                                    if (tempFI.Size < 1024)
                                    {
                                        tempFI.Content = new byte[tempFI.Size];
                                        Buffer.BlockCopy(Data, (int)(ATP + 24), tempFI.Content, 0, (int)tempFI.Size);
                                    }
                                }
                                break;
                            default:
                                if (ATI.Type == 0xffffffff)
                                    loop = true;
                                break;
                        }
                        if (loop)
                            break;

                        ATP += ATI.FullLength;
                    } catch
                    {
                        // Any read past the buffer ends the walk; the fields gathered so far are
                        // still returned.
                        break;
                    }

                } while (ATP < FR.AllLength + offset);
                FI = tempFI;
            }
            return FI;
        }

        /// <summary>
        /// Reads 64-bit timestamps at offsets 0, 8 and 24 of the $STANDARD_INFORMATION value and
        /// skips offset 16. NTFS counts 100 ns ticks from 1601 and DateTime counts them from year
        /// 1, so adding 1600 years shifts the epoch: ticks of 0 give 1 January 1601. A value
        /// DateTime rejects, such as a negative one or one that lands past year 9999, makes that
        /// timestamp DateTime.Now.
        /// </summary>
        public void UpdateStandardInformation(NTFS_FileInformation FI, byte[] bytes, uint offset)
        {
            try
            {
                FI.Creation = new DateTime(bytes.ToInt64((int)offset)).AddYears(1600);
            }
            catch
            {  
                FI.Creation = DateTime.Now;
            }
            try
            {
                FI.Altered = new DateTime(bytes.ToInt64((int)offset + 8)).AddYears(1600);
            }
            catch
            {
                FI.Altered = DateTime.Now;
            }
            try
            {
                FI.Read = new DateTime(bytes.ToInt64((int)offset + 24)).AddYears(1600);
            }
            catch
            {
                FI.Read = DateTime.Now;
            }
        }

        #region helper methods
        /// <summary>
        /// Reads an unsigned field of 1 to 4 bytes, and any other length yields 0. For 3 bytes it
        /// reads 4 and shifts the top byte away, so a 4-byte read of 0xFF001020 gives 0x001020 =
        /// 4128.
        /// </summary>
        private ulong GetNumFixedSize(byte[] bytes, uint offset, uint length)
        {
            ulong value = 0;
            switch (length)
            {
                case 1:
                    value = bytes[offset];
                    break;
                case 2:
                    value = bytes.ToUInt16((int)offset);
                    break;
                case 3:
                    value = (uint)bytes.ToInt32((int)offset) << 8;
                    value = (uint)value >> 8;
                    break;
                case 4:
                    value = bytes.ToUInt32((int)offset);
                    break;
            }
            return value;
        }
        /// <summary>
        /// Signed variant used for run offsets: a 1-byte 0xF0 (240) becomes 240 - 256 = -16, and a
        /// 3-byte 0xFFFFF0 becomes -16 the same way, by subtracting 2^24.
        /// </summary>
        private Int64 GetNumFixedSizeNeg(byte[] bytes, uint offset, uint length)
        {
            Int64 value = 0;
            switch (length)
            {
                case 1:
                    value = bytes[offset];
                    if (value >= 128)
                        value -= 256;
                    break;
                case 2:
                    value = (Int64)bytes.ToInt16((int)offset);
                    if (value >= 32768)
                        value -= 65536;
                    break;
                case 3:
                    value = (uint)bytes.ToInt32((int)offset) << 8;
                    value = (uint)value >> 8;
                    if (value >= 8388608)
                        value -= 16777216;
                    break;
                case 4:
                    value = bytes.ToInt32((int)offset);
                    if (value >= 2147483648)
                        value -= 4294967296;
                    break;
            }
            return value;
        }
        #endregion

        //This method will process the data runs
        //and return a list of them
        public List<DataRun> ProcessDataRuns(byte[] bytes, uint offset)
        {
            // Each run is a header byte followed by two fields. The header's low nibble gives the
            // byte count of the run's cluster count, and its high nibble the byte count of its
            // signed cluster offset. Decoding stops at a zero header or at the end of the
            // 1024-byte block that holds the list.
            List<DataRun> dataruns = new List<DataRun>();
            // Rounds offset down to a multiple of 1024 and adds 1024, which is the end of the
            // record when records sit at 1024-byte steps in the buffer; offset 3136 gives 4096.
            uint recordEnd = offset / 1024 * 1024 + 1024;
            byte data = (byte)bytes.ToChar((int)offset);
            byte length = 0;
            byte location = 0;
            UInt64 size = 0;
            Int64 startCluster = 0;
            Int64 relativeStart = 0;

            while (data != 0)
            {
                // For header 0x31, location is 1 and length is 3, so a 1-byte cluster count is
                // read and then a 3-byte offset; the call's offset = offset + 1 first steps past
                // the header. A count of 0x20 with offset 0x001000 is 32 clusters at 4096, and a
                // following 11 05 F0 gives 5 clusters at 4096 - 16 = 4080.
                length = (byte)(data >> 4);
                location = (byte)((byte)(data << 4) >> 4);
                size = GetNumFixedSize(bytes, offset = offset + 1, location);
                startCluster = GetNumFixedSizeNeg(bytes, offset + location, length);
                offset += (uint)location + (uint)length;
                // Each run's offset is relative to the previous run's start; the first run is
                // absolute. A run without an offset field (length 0 here) is sparse: it gets LCN -1,
                // as NTFS marks holes, and the next run counts from the run before it.
                if (length == 0)
                    startCluster = -1;
                else
                {
                    if (relativeStart != 0)
                        startCluster += relativeStart;
                    relativeStart = startCluster;
                }
                // The uint cast turns a sparse -1 into uint.MaxValue, which RecoverFile treats as
                // a hole.
                dataruns.Add(new DataRun { Length = (uint)size, StartCluster = (uint)startCluster });
                if (offset >= recordEnd)
                    break;
                data = (byte)bytes.ToChar((int)offset);
            }
            return dataruns;
        }

        //Here we update the information from the attribute file name
        public void UpdateAttributeFileName(NTFS_FileInformation FI, byte[] bytes, uint offset)
        {
            // The parent reference is taken as all 8 bytes, record number plus sequence number, so
            // it compares directly with the FileReference that DoWork builds the same way.
            FI.ParentDirectoryID = bytes.ToUInt64((int)offset);
            // Offset 64 holds the name length in UTF-16 characters and offset 65 the namespace,
            // and the name starts at 66, so a length of 8 copies 16 bytes. Namespaces above 3 are
            // ignored.
            byte length = (byte)bytes.ToChar((int)offset + 64);
            byte namespace_ = (byte)bytes.ToChar((int)offset + 65);
            switch (namespace_)
            {
                // Namespace 2 is the DOS 8.3 name; it goes to ShortName, which is shown only when
                // there is no long name. Any later long $FILE_NAME attribute overwrites Name.
                case 0x02:
                    byte[] dataShort = new byte[length * 2];
                    for (int i = 0; i < length * 2; i++)
                    {
                        dataShort[i] = (byte)bytes[offset + 66 + i];
                    }
                    FI.ShortName = Encoding.Unicode.GetString(dataShort).Trim();
                    break;
                case 0x00:
                case 0x01:
                case 0x03:
                    byte[] data = new byte[length * 2];
                    for (int i = 0; i < length * 2; i++)
                    {
                        data[i] = (byte)bytes[offset + 66 + i];
                    }
                    FI.Name = Encoding.Unicode.GetString(data).Trim();
                    break;

            }
            
        }
        #endregion
        /// <summary>
        /// Sync serializes AddFile calls and ThreadsSync access between the worker threads and
        /// GetFiles.
        /// </summary>
        object Sync = new object();
        /// <summary>
        /// Written by the worker whose chunk holds record 5, and read by every worker and by
        /// GetFiles.
        /// </summary>
        ulong rootID = 1;
        // NTFS worker
        private void DoWork(object o)
        {
            // Runs on a thread-pool thread for one chunk: each 1024-byte slot is parsed, given its
            // file reference and root remapping, and added to the shared element set.
            var OP = o as ThreadInfo;

            var bytes = new byte[16];
            // The chunk key is copied first because StartNumber is advanced once per record below.
            uint ThreadID = OP.StartNumber;
            try
            {
                for (int i = 0; i < OP.Bytes.Length / 1024; i++)
                {
                    var FileRecord = FileRecordInfo_Get(OP, i * 1024);
                    if (FileRecord == null)
                    {
                        // Slots that are not valid records still advance the number, so later
                        // records keep their MFT record numbers.
                        OP.StartNumber++;
                        continue;
                    }
                    // Bytes 0–3 get the record number and bytes 6–7 the sequence number, while
                    // bytes 4–5 are never written and stay zero. Record 37 with sequence 3 gives
                    // 0x0003000000000025.
                    int j = 0;
                    foreach (var m in BitConverter.GetBytes(OP.StartNumber))
                        bytes[j++] = m;
                    j = 6;
                    foreach (var m in BitConverter.GetBytes(FileRecord.SequenceNumber))
                        bytes[j++] = m;
                    FileRecord.FileReference = bytes.ToUInt64(0);

                    // Record 5 is the root directory. Its reference, and parents pointing to it,
                    // are remapped to RootDirectoryID. Records scanned before record 5, or on
                    // other threads, compare against the initial value; GetFiles remaps their
                    // parents once every chunk is done.
                    if (OP.StartNumber == 5)
                        rootID = FileRecord.FileReference;
                    if (FileRecord.FileReference == rootID)
                        FileRecord.FileReference = RootDirectoryID;
                    if (FileRecord.ParentDirectoryID == rootID)
                        FileRecord.ParentDirectoryID = RootDirectoryID;

                    // Records 0 to 23 are filed under MetaDirectoryID and kept only when named,
                    // while later records go in as they are; a reference of 0 is skipped in both
                    // cases.
                    if (OP.StartNumber > 23)
                    {
                        var files = FileRecord.GetFileInformation();
                        lock (Sync)
                        {
                            if (files.FileReference != 0)
                            {
                                AddFile(files);
                            }
                        }
                    }
                    else
                    {
                        var files = FileRecord.GetFileInformation();

                        lock (Sync)
                        {
                            files.ParentDirectoryID = MetaDirectoryID;
                            if (files.FileReference != 0 && !String.IsNullOrEmpty(files.Name))
                                AddFile(files);
                        }
                    }
                    OP.StartNumber++;
                }
            }
            catch { }
            // Set even after an exception, so the waiting loop in GetFiles does not spin on a
            // failed chunk. GetFiles adds and reads these flags too, so they are set on Sync.
            lock (Sync)
                ThreadsSync[ThreadID] = true;
        }

        /// <summary>
        /// Builds the element set. It reads MFT record 0, queues one worker per chunk of the MFT's
        /// runs, blocks until every queued chunk reports done, then attaches orphans and indexes
        /// first sectors. A cancel stops new chunks from being queued, but the wait still covers
        /// the chunks already queued.
        /// </summary>
        public override Dictionary<ulong, FileSystemElement> GetFiles()
        {
            uint MFTNumber = 0;
            UInt64 start = 0;
            UInt64 end = 0;
            // A chunk is 256 clusters: with 8 sectors of 512 bytes per cluster that is 1,048,576
            // bytes, or 1024 records.
            UInt32 readBytes_ = (UInt32)(SectorsInCluster * BytesPerSector * 256);
            UInt64 readBytes = readBytes_;
            var listsyncs = new List<uint>();
            ThreadsSync = new Dictionary<uint, bool>();
            bool loop;

            var OP0 = new ThreadInfo();
            // The first 1024 bytes at MFTLogicalCluster are record 0, which describes the MFT
            // itself.
            OP0.Bytes = FileSystem.ReadSector(Pointer, 1024, Offset +
                    (long)((ulong)MFTLogicalCluster * SectorsInCluster * BytesPerSector));

            // Get record of $MFT file
            var RecordMFT = FileRecordInfo_Get(OP0, 0);
            uint length = 0;
            foreach (var s in RecordMFT.DataRuns)
                length += (uint)s.Length;
            // When the runs total 4 clusters or fewer, the first run's length is replaced by the
            // data size in clusters; 262,144 bytes with 8 × 512-byte clusters gives 64.
            if (length <= 4)
                RecordMFT.DataRuns[0].Length = (uint)RecordMFT.Size / SectorsInCluster / BytesPerSector;

            foreach (DataRun DR in RecordMFT.DataRuns)
            {
                // Runs are taken in order, so MFTNumber keeps counting records across runs in the
                // MFT's own order.
                start = (ulong)DR.StartCluster * SectorsInCluster * BytesPerSector;
                end = (ulong)(DR.StartCluster + DR.Length) * SectorsInCluster * BytesPerSector;
                for (ulong s = start; s < end; s += readBytes)
                {
                    // The last chunk of a run is shortened to end exactly at the run end, and the
                    // other chunks use the full size.
                    if ((ulong)(s + readBytes) > end)
                        readBytes = (uint)(end - (ulong)s);
                    else
                        readBytes = readBytes_;
                    // The flag is registered before the chunk is queued, so the wait loop cannot
                    // miss it.
                    lock (Sync)
                        ThreadsSync.Add(MFTNumber, false);
                    listsyncs.Add(MFTNumber);
                    var OP1 = new ThreadInfo();
                    OP1.Bytes = (FileSystem.ReadSector(Pointer, (uint)readBytes, Offset + (long)s));
                    OP1.StartNumber = MFTNumber;
                    // StartSector is the sector of this chunk; resident FirstFileSector is
                    // computed from it.
                    OP1.StartSector = s / BytesPerSector;
                    // Queueing is retried every millisecond until the pool accepts the item.
                    while (!ThreadPool.QueueUserWorkItem(new WaitCallback(DoWork), OP1))
                        Thread.Sleep(1);

                    // Advances by the number of records in this chunk, for example 1024 for a full
                    // 1 MiB chunk.
                    MFTNumber += (uint)(readBytes / 1024);
                    if (isCanceled)
                        break;
                }
                if (isCanceled)
                    break;
            }

            // Waiting Threads
                loop = true;
                // Every chunk sets its flag, even a failed one, so the wait ends when all are parsed.
            while (loop)
            {
                // Checks the flags in queue order, and sleeps 1 ms and restarts from the first
                // whenever one is still false.
                loop = false;
                foreach (var sync in listsyncs)
                {
                    bool done;
                    lock (Sync)
                        done = ThreadsSync[sync];
                    if (!done)
                    {
                        loop = true;

                        Thread.Sleep(1);
                        break;
                    }
                }
            }
            var createdDirectories = new Dictionary<ulong, FileSystemElement>();
            ulong parent = 0;
            // Parents still equal to rootID are remapped, and files with parent 0 move to
            // LostDirectoryID, while folders with parent 0 keep it. A parent that is neither an
            // element nor already created gets a folder named "D" plus its reference, placed under
            // LostDirectoryID.
            foreach (var file in GetFileSystemElements())
            {
                parent = file.Value.ParentDirectoryID;
                // Records parsed before record 5 compared their parent with the initial rootID.
                if (parent == rootID)
                    file.Value.ParentDirectoryID = parent = RootDirectoryID;
                // Files with no parent are moved to LostDirectoryID.
                if (parent == 0)
                {
                    if (file.Value.IsFile)
                        file.Value.ParentDirectoryID = LostDirectoryID;
                }
                else if (!GetFileSystemElements().ContainsKey(parent) && !createdDirectories.ContainsKey(parent))
                {
                    var fse = new FileSystemElement();
                    fse.Name = "D" + parent;
                    fse.FileReference = parent;
                    fse.ParentDirectoryID = LostDirectoryID;
                    createdDirectories.Add(fse.FileReference, fse);
                }
            }
            // The created folders are added only after the enumeration has finished.
            foreach (var newDirectory in createdDirectories)
                AddFile(newDirectory.Value);
            foreach (var file in GetFileSystemElements())
            {
                // When elements share a first sector, the entry keeps the key of the last one
                // enumerated.
                FileSectors[file.Value.FirstFileSector] = file.Key;
            }

            FileListPostUpdate.Update(GetFileSystemElements());
            return GetFileSystemElements();
        }

        /// <summary>
        /// Writes the file's bytes to Path, or to memoryStream when Path is empty, starting
        /// sectorsOffset sectors in and stopping at sizeLimit when that is positive. Resident
        /// content is written directly. Otherwise clusters are read one at a time from the run
        /// chain, or, with no runs, sectors are read in sequence from FirstFileSector.
        /// RecoveredProgress counts the bytes handled, and isRecoverFileCanceled stops the loop
        /// between reads.
        /// </summary>
        public override void RecoverFile(FileSystemElement FI, string Path, out MemoryStream memoryStream, long sizeLimit = 0, int sectorsOffset = 0)
        {
            memoryStream = new MemoryStream();
            BinaryWriter bw = null;
            try
            {
                isRecoverFileCanceled = false;
                // currentSector holds a cluster index: sectorsOffset 20 with 8 sectors per cluster
                // gives index 2, and bytesoffset below is then 4 sectors.
                var currentSector = sectorsOffset / (int)SectorsInCluster;
                var restorablesize = sizeLimit > 0 ? Math.Min(sizeLimit, FI.Size) : FI.Size;

                bool useMemoryStream = string.IsNullOrEmpty(Path);
                if (!useMemoryStream)
                {
                    bw = new BinaryWriter(File.Create(Path));
                }

                RecoveredProgress = 0;
                if (FI.DataRuns.Count > 0)
                {
                    var clusters = FI.GetClusterChain();
                    // Sparse runs (LCN -1, see ProcessDataRuns) are holes read as zeros.
                    var holes = new List<bool>();
                    foreach (var run in FI.DataRuns)
                        for (uint c = 0; c < run.Length; c++)
                            holes.Add(run.StartCluster == uint.MaxValue);
                    long offset =  0;
                    if (FI.Content != null)
                    {
                        RecoveredProgress += restorablesize;
                        if (useMemoryStream)
                            memoryStream.Write(FI.Content, 0, (int)Math.Min(FI.Content.Length, restorablesize));
                        else if (bw != null)
                            bw.Write(FI.Content, 0, (int)restorablesize);
                        // Returning here still closes the writer in finally.
                        return;
                    }
                    for (int i = Math.Min(currentSector, clusters.Count);
                        i < clusters.Count;
                        i++)
                    {
                        uint start = clusters[i];
                        // A cluster number of 0 that is not a hole ends the read.
                        if (start == 0 && !holes[i])
                            break;
                        ulong STL = (ulong)start * SectorsInCluster;

                        // Only the first cluster read starts bytesoffset sectors in.
                        int bytesoffset = i == currentSector ? sectorsOffset % (int)SectorsInCluster : 0;
                        var data = holes[i] ? new byte[SectorsInCluster * BytesPerSector] : FileSystem.ReadSector(Pointer, SectorsInCluster * BytesPerSector, Offset + (long)(STL * BytesPerSector));
                        int bts = (int)BytesPerSector * (int)SectorsInCluster;

                        // The final cluster is trimmed to the file size; Size 10,000 with
                        // 4096-byte clusters leaves 1808 bytes in the third cluster.
                        if (offset + bts > FI.Size)
                        {
                            bts = (int)(FI.Size - offset);
                        }
                        if (useMemoryStream)
                        {
                            // The memory path also skips bytesoffset sectors of the first cluster;
                            // the file path writes from the start of the cluster.
                            var cutData = new byte[(int)Math.Min(restorablesize, bts - bytesoffset * (int)BytesPerSector)];
                            Array.Copy(data, bytesoffset * (int)BytesPerSector, cutData, 0, cutData.Length);
                            memoryStream.Write(cutData, 0, cutData.Length);
                        }
                        else
                            bw.Write(data, 0, bts);

                        offset += bts;

                        RecoveredProgress += bts;

                        if (offset >= restorablesize || isRecoverFileCanceled)
                            break;
                    }
                }
                else
                {
                    long offset = 0;
                    int bts = (int)BytesPerSector * 100;
                    // Rounds up to whole sectors, so 10,000 bytes with 512-byte sectors is 20
                    // sectors. Reads go 100 sectors at a time, so the first read covers them all
                    // and is trimmed to 10,000 bytes.
                    long restorablesectors = (restorablesize + (int)BytesPerSector - 1) / (int)BytesPerSector;
                    for (long s = (long)(FI.FirstFileSector) + sectorsOffset;
                        s < (long)(FI.FirstFileSector) + sectorsOffset + restorablesectors; s += 100)
                    {
                        if (offset + bts > FI.Size)
                        {
                            bts = (int)(FI.Size - offset);
                        }
                        var data = FileSystem.ReadSector(Pointer, (int)bts, Offset + s * BytesPerSector);
                        if (useMemoryStream)
                        {
                            if (offset < restorablesize)
                                memoryStream.Write(data, 0, bts);
                        }
                        else if (bw != null)
                            bw.Write(data, 0, bts);
                        offset += bts;
                        RecoveredProgress += bts;
                        if (offset >= restorablesize || isRecoverFileCanceled)
                            break;
                    }
                }
            }
            finally
            {
                if (bw != null)
                    bw.Close();
            }
        }

        internal override FileSystemTypes FileSystemType
        {
            get { return FileSystemTypes.NTFS; }
        }

        /// <summary>
        /// Reads bytes per sector at offset 11, sectors per cluster at 13, total sectors at 40, the
        /// MFT and mirror clusters at 48 and 56, and the values at 64 and 68; zero sector or
        /// cluster sizes fall back to 512 and 8.
        /// </summary>
        internal override void Init(byte[] bytes)
        {

            // Sector and cluster sizes always come from the boot sector.
            {
                BytesPerSector = bytes.ToUInt16(11);
                if (BytesPerSector == 0)
                {
                    BytesPerSector = 512;
                }
            }
            {
                SectorsInCluster = (byte)bytes.ToChar(13);
                if (SectorsInCluster == 0)
                {
                    SectorsInCluster = 8;
                }
            }

            TotalSectors = bytes.ToUInt64(40);
            MFTLogicalCluster = bytes.ToUInt64(48);
            MFTLogicalClusterMirr = bytes.ToUInt64(56);
            ClustersPerSegment = bytes.ToUInt32(64);
            ClustersPerBlock = bytes.ToUInt32(68);
        }
    }

    /// <summary>
    /// Holds header fields of one file record; FileRecordInfo_Get sets Flags, RecLength, AllLength
    /// and AttribOffset.
    /// </summary>
    public class NTFS_FileRecord
    {
        public uint wFixupOffset;
        public uint wFixupSize;
        public ulong n64LogSeqNumber;
        public uint SequenceNumber;
        public uint wHardLinks;
        public uint AttribOffset;
        public UInt16 Flags;
        public uint RecLength;
        public uint AllLength;
        public ulong n64BaseMftRec;
        public uint wNextAttrID;
        public uint wFixupPattern;
        public uint dwMFTRecNumber;
    }

    /// <summary>
    /// Header of one attribute as FileRecordInfo_Get reads it: AttribyteLen and AttributeOffset
    /// describe a resident value, and OffsetDataRuns the run list of a non-resident one.
    /// </summary>
    public class NTFS_AttributeInfo
    {
        public uint Type;
        public uint FullLength;
        public byte NonResFlag;
        public byte NameLength;
        public UInt16 NameOffset;
        public uint Flags;
        public uint ID;
        public uint AttribyteLen;
        public UInt16 AttributeOffset;
        public uint OffsetDataRuns;
    }

    /// <summary>
    /// Per-record result of FileRecordInfo_Get; GetFileInformation copies its fields into a
    /// FileSystemElement.
    /// </summary>
    public class NTFS_FileInformation
    {
        public NTFS_FileInformation()
        {
            DataRuns = new List<DataRun>();
            // Name starts empty so that GetFileInformation falls back to ShortName when no long
            // $FILE_NAME was read.
            Name = string.Empty;
        }
        public DateTime Creation { get; set; }
        public DateTime Altered { get; set; }
        public DateTime Read { get; set; }
        public Int64 Size { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public List<DataRun> DataRuns { get; set; }
        public bool IsFolder { get; set; }
        public bool IsDeleted { get; set; }
        public ulong ParentDirectoryID { get; set; }
        public ulong FileReference { get; set; }
        public UInt16 SequenceNumber { get; set; }
        public UInt64 FirstFileSector { get; set; }
        public Byte[] Content { get; set; }


        public FileSystemElement GetFileInformation()
        {
            var parameterized = new FileSystemElement();
            parameterized.IsFile = !IsFolder;
            parameterized.Size = Size;
            parameterized.DateCreated = Creation;
            parameterized.DateWrite = Altered;
            parameterized.LastAccess = Read;
            // Uses the long name first, then the DOS name, then an empty string when ShortName is
            // null as well.
            if (string.IsNullOrEmpty(Name))
                parameterized.Name = ShortName;
            else
                parameterized.Name = Name;
            if (string.IsNullOrEmpty(parameterized.Name))
                parameterized.Name = string.Empty;
            parameterized.FileReference = FileReference;
            parameterized.ParentDirectoryID = ParentDirectoryID;
            // The run list and Content are shared with the element by reference, not copied.
            parameterized.DataRuns = DataRuns;
            parameterized.IsDeleted = IsDeleted;
            parameterized.FirstFileSector = FirstFileSector;
            parameterized.Content = Content;
            return parameterized;
        }
    }

    public class PartLongName
    {
        public byte[] bytes = new byte[32];
    }
}
