// Stand-in for the framework's System.Management (WMI), whose Mono build throws
// NotImplementedException. Only the members the program calls exist. Each disk image named in
// the environment variable DATARECOVERY_DISKS (paths separated by ':') is a Win32_DiskDrive whose
// Name is the image path; the partitions of its MBR (primaries and the extended chain) are
// Win32_DiskPartition; each partition whose boot sector names FAT or NTFS has a
// Win32_LogicalDisk. The values come from the MBR and the boot sectors, except FreeSpace (the
// free entries of the FAT, the clear bits of NTFS's $Bitmap) and the NTFS VolumeName (the
// $VOLUME_NAME of $Volume); InstallDate is null, as the callers' Convert.ToDateTime needs.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace System.Management
{
    public class ObjectGetOptions
    {
        /// <summary>
        /// Only stored: nothing in this stub reads it, whereas in the framework it asks WMI to
        /// include amended, localizable information such as descriptions.
        /// </summary>
        public bool UseAmendedQualifiers { get; set; }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        internal readonly List<PropertyData> items = new List<PropertyData>();

        public PropertyDataEnumerator GetEnumerator()
        {
            return new PropertyDataEnumerator(items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class PropertyDataEnumerator : IEnumerator
        {
            readonly List<PropertyData> items;
            int index = -1;

            internal PropertyDataEnumerator(List<PropertyData> items)
            {
                this.items = items;
            }

            public PropertyData Current { get { return items[index]; } }
            object IEnumerator.Current { get { return Current; } }
            public bool MoveNext() { return ++index < items.Count; }
            public void Reset() { index = -1; }
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        readonly PropertyDataCollection properties = new PropertyDataCollection();

        internal string ClassName;
        internal readonly List<ManagementObject> Related = new List<ManagementObject>();

        public PropertyDataCollection Properties { get { return properties; } }

        internal void Add(string name, object value)
        {
            properties.items.Add(new PropertyData(name, value));
        }

        /// <summary>
        /// Releases nothing, unlike the framework's Dispose, which frees the underlying WMI object;
        /// all data here is plain managed lists.
        /// </summary>
        public void Dispose() { }
    }

    public class ManagementObject : ManagementBaseObject
    {
        readonly ObjectGetOptions options = new ObjectGetOptions();

        public ObjectGetOptions Options { get { return options; } }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            // Finds only objects listed under this one in Related, matching the class name
            // ignoring case: the partitions of a disk and the logical disk of a partition. WMI's
            // GetRelated follows associations both ways, so a partition there also yields its
            // Win32_DiskDrive, which this stub never returns.
            return new ManagementObjectCollection(Related.FindAll(o => string.Equals(o.ClassName, relatedClass, StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class ManagementClass : ManagementObject
    {
        readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> all = new List<ManagementObject>();
            foreach (ManagementObject disk in DiskImages.Read())
            {
                all.Add(disk);
                foreach (ManagementObject partition in disk.Related)
                {
                    all.Add(partition);
                    all.AddRange(partition.Related);
                }
            }
            // The whole path is compared with the class name, so a namespace-qualified path such
            // as root\cimv2:Win32_DiskDrive yields nothing here, though the framework accepts it;
            // each call also reads the images again.
            return new ManagementObjectCollection(all.FindAll(o => string.Equals(o.ClassName, path, StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Empty, unlike the framework's collection, which frees the underlying WMI resources.
        /// </summary>
        public void Dispose() { }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            readonly List<ManagementObject> items;
            int index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items)
            {
                this.items = items;
            }

            public ManagementBaseObject Current { get { return items[index]; } }
            object IEnumerator.Current { get { return Current; } }
            public bool MoveNext() { return ++index < items.Count; }
            public void Reset() { index = -1; }
            public void Dispose() { }
        }
    }

    /// <summary>
    /// Reads the images of DATARECOVERY_DISKS into Win32_DiskDrive objects with their partitions
    /// and logical disks. Unreadable paths are skipped.
    /// </summary>
    static class DiskImages
    {
        const int SectorSize = 512;

        internal static List<ManagementObject> Read()
        {
            List<ManagementObject> disks = new List<ManagementObject>();
            string list = Environment.GetEnvironmentVariable("DATARECOVERY_DISKS");
            if (string.IsNullOrEmpty(list))
                return disks;
            char letter = 'C';
            foreach (string path in list.Split(':'))
            {
                if (path.Length == 0 || !File.Exists(path))
                    continue;
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        disks.Add(ReadDisk(stream, path, (uint)disks.Count, ref letter));
                    }
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return disks;
        }

        static ManagementObject ReadDisk(FileStream stream, string path, uint diskIndex, ref char letter)
        {
            byte[] mbr = Read(stream, 0);
            ulong length = (ulong)stream.Length;
            ManagementObject disk = new ManagementObject { ClassName = "Win32_DiskDrive" };

            // Entries of the MBR, then the chain of extended boot records inside an extended
            // partition (types 0x05, 0x0F, 0x85): logical partitions follow the primaries. Each
            // entry is kept with the sector its start is counted from.
            List<KeyValuePair<ulong, byte[]>> primaries = new List<KeyValuePair<ulong, byte[]>>();
            List<KeyValuePair<ulong, byte[]>> logicals = new List<KeyValuePair<ulong, byte[]>>();
            bool isMbr = mbr[510] == 0x55 && mbr[511] == 0xAA;
            for (int i = 0; isMbr && i < 4; i++)
            {
                byte[] entry = Entry(mbr, i);
                if (entry == null)
                    continue;
                if (!IsExtended(entry[4]))
                {
                    primaries.Add(new KeyValuePair<ulong, byte[]>(0, entry));
                    continue;
                }
                ulong extendedStart = BitConverter.ToUInt32(entry, 8), ebr = extendedStart;
                for (int guard = 0; guard < 128; guard++)
                {
                    byte[] sector = Read(stream, ebr * SectorSize);
                    if (sector[510] != 0x55 || sector[511] != 0xAA)
                        break;
                    byte[] logical = Entry(sector, 0), next = Entry(sector, 1);
                    if (logical != null)
                        logicals.Add(new KeyValuePair<ulong, byte[]>(ebr, logical));
                    if (next == null || !IsExtended(next[4]))
                        break;
                    ebr = extendedStart + BitConverter.ToUInt32(next, 8);
                }
            }
            List<KeyValuePair<ulong, byte[]>> entries = primaries;
            entries.AddRange(logicals);

            disk.Add("Name", path);
            // A real Win32_DiskDrive has a DeviceID of the form \\.\PHYSICALDRIVE0; here both Name
            // and DeviceID are the image path.
            disk.Add("DeviceID", path);
            disk.Add("Caption", Path.GetFileName(path));
            disk.Add("Model", Path.GetFileName(path));
            disk.Add("Description", "Disk drive");
            disk.Add("Index", diskIndex);
            disk.Add("Size", length);
            disk.Add("TotalSectors", length / SectorSize);
            disk.Add("BytesPerSector", (uint)SectorSize);
            disk.Add("Partitions", (uint)entries.Count);
            disk.Add("Signature", isMbr ? BitConverter.ToUInt32(mbr, 440) : 0u);
            disk.Add("MediaType", "Fixed hard disk media");
            // Fixed for every image, whatever it holds, rather than reported by the device.
            disk.Add("Capabilities", new ushort[] { 3, 4 });
            disk.Add("CapabilityDescriptions", new string[] { "Random Access", "Supports Writing" });
            disk.Add("Status", "OK");
            disk.Add("InstallDate", null);

            for (int k = 0; k < entries.Count; k++)
            {
                byte[] entry = entries[k].Value;
                ulong startSector = entries[k].Key + BitConverter.ToUInt32(entry, 8);
                ulong sectors = BitConverter.ToUInt32(entry, 12);
                string name = string.Format("Disk #{0}, Partition #{1}", diskIndex, k);
                ManagementObject partition = new ManagementObject { ClassName = "Win32_DiskPartition" };
                partition.Add("Name", name);
                partition.Add("DeviceID", name);
                partition.Add("Caption", name);
                partition.Add("Description", TypeName(entry[4]));
                partition.Add("Type", TypeName(entry[4]));
                partition.Add("Index", (uint)k);
                partition.Add("DiskIndex", diskIndex);
                partition.Add("StartingOffset", startSector * SectorSize);
                partition.Add("Size", sectors * SectorSize);
                partition.Add("NumberOfBlocks", sectors);
                partition.Add("BlockSize", (ulong)SectorSize);
                partition.Add("Bootable", entry[0] == 0x80);
                partition.Add("BootPartition", entry[0] == 0x80);
                partition.Add("PrimaryPartition", entries[k].Key == 0);
                partition.Add("HiddenSectors", (uint)startSector);
                partition.Add("InstallDate", null);
                disk.Related.Add(partition);

                ManagementObject logical = ReadLogicalDisk(stream, startSector * SectorSize, sectors * SectorSize, ref letter);
                if (logical != null)
                    partition.Related.Add(logical);
            }
            return disk;
        }

        static ManagementObject ReadLogicalDisk(FileStream stream, ulong start, ulong size, ref char letter)
        {
            byte[] boot = Read(stream, start);
            string fileSystem, label = "";
            uint serial;
            if (Text(boot, 3, 4) == "NTFS")
            {
                fileSystem = "NTFS";
                serial = BitConverter.ToUInt32(boot, 72);
            }
            else if (Text(boot, 82, 8).StartsWith("FAT32"))
            {
                fileSystem = "FAT32";
                serial = BitConverter.ToUInt32(boot, 67);
                label = Text(boot, 71, 11);
            }
            else if (Text(boot, 54, 8).StartsWith("FAT"))
            {
                fileSystem = "FAT";
                serial = BitConverter.ToUInt32(boot, 39);
                label = Text(boot, 43, 11);
            }
            else
                return null;

            // A volume too damaged to read leaves FreeSpace 0 and the NTFS label empty.
            ulong free = 0;
            try
            {
                if (fileSystem != "NTFS")
                    free = FatFreeSpace(stream, start, boot, fileSystem == "FAT32");
                else
                {
                    free = NtfsFreeSpace(stream, start, boot, MftRecord(stream, start, boot, 6));
                    byte[] volume = MftRecord(stream, start, boot, 3);
                    int at = Attribute(volume, 0x60);
                    if (at >= 0)
                        label = Encoding.Unicode.GetString(volume, at + BitConverter.ToUInt16(volume, at + 20), BitConverter.ToInt32(volume, at + 16));
                }
            }
            catch (IOException) { }
            catch (ArgumentException) { }
            catch (IndexOutOfRangeException) { }
            catch (ArithmeticException) { }

            // Letters are handed out from C in the order of images and partitions, across all
            // images, and a volume after Z gets an empty Name and DeviceID; Windows assigns
            // letters by its own mounting rules instead.
            string name = letter <= 'Z' ? letter++ + ":" : "";
            ManagementObject logical = new ManagementObject { ClassName = "Win32_LogicalDisk" };
            logical.Add("Name", name);
            logical.Add("DeviceID", name);
            logical.Add("Caption", name);
            logical.Add("Description", "Local Fixed Disk");
            logical.Add("FileSystem", fileSystem);
            logical.Add("VolumeName", label == "NO NAME" ? "" : label);
            logical.Add("VolumeSerialNumber", serial.ToString("X8"));
            logical.Add("Size", size);
            logical.Add("FreeSpace", free);
            // Every recognized volume is reported as a local fixed disk, DriveType 3 with
            // MediaType 12, whatever medium the image came from.
            logical.Add("DriveType", 3u);
            logical.Add("MediaType", 12u);
            logical.Add("InstallDate", null);
            return logical;
        }

        /// <summary>
        /// The free bytes of the FAT volume at start: the entries of value 0 among those of the
        /// data clusters 2..count+1, read 16384 at a time. FAT12 and FAT16 tell apart by the count.
        /// </summary>
        static ulong FatFreeSpace(FileStream stream, ulong start, byte[] boot, bool fat32)
        {
            uint bytesPerSector = BitConverter.ToUInt16(boot, 11), reserved = BitConverter.ToUInt16(boot, 14);
            uint total = BitConverter.ToUInt16(boot, 19) != 0 ? BitConverter.ToUInt16(boot, 19) : BitConverter.ToUInt32(boot, 32);
            uint fatSize = fat32 ? BitConverter.ToUInt32(boot, 36) : BitConverter.ToUInt16(boot, 22);
            uint rootSectors = (BitConverter.ToUInt16(boot, 17) * 32u + bytesPerSector - 1) / bytesPerSector;
            long clusters = ((long)total - reserved - (long)boot[16] * fatSize - rootSectors) / boot[13];
            int bits = fat32 ? 32 : clusters < 4085 ? 12 : 16;
            ulong free = 0;
            for (long first = 2; first < clusters + 2; first += 16384)
            {
                byte[] fat = Read(stream, start + (ulong)reserved * bytesPerSector + (ulong)(first * bits / 8), 16384 * 4);
                for (int i = 0; i < 16384 && first + i < clusters + 2; i++)
                {
                    uint entry = bits == 32 ? BitConverter.ToUInt32(fat, i * 4) & 0x0FFFFFFF : BitConverter.ToUInt16(fat, i * bits / 8);
                    if ((bits == 12 ? entry >> (i & 1) * 4 & 0xFFF : entry) == 0)
                        free++;
                }
            }
            return free * bytesPerSector * boot[13];
        }

        /// <summary>
        /// The free bytes of the NTFS volume at start: the clear bits below its cluster count of
        /// $Bitmap (one bit a cluster), read a cluster at a time along its unnamed $DATA's run list.
        /// </summary>
        static ulong NtfsFreeSpace(FileStream stream, ulong start, byte[] boot, byte[] bitmap)
        {
            ulong clusterSize = BitConverter.ToUInt16(boot, 11) * (ulong)boot[13], clusters = BitConverter.ToUInt64(boot, 40) / boot[13];
            ulong bit = 0, free = 0;
            long lcn = 0;
            int data = Attribute(bitmap, 0x80);
            for (int run = data + BitConverter.ToUInt16(bitmap, data + 32); bitmap[run] != 0 && bit < clusters; run += 1 + (bitmap[run] & 15) + (bitmap[run] >> 4))
            {
                int lengthSize = bitmap[run] & 15;
                lcn += Number(bitmap, run + 1 + lengthSize, bitmap[run] >> 4);
                for (long i = 0, n = Number(bitmap, run + 1, lengthSize); i < n && bit < clusters; i++)
                {
                    byte[] bits = Read(stream, start + (ulong)(lcn + i) * clusterSize, (int)clusterSize);
                    for (int b = 0; b < bits.Length * 8 && bit < clusters; b++, bit++)
                        if ((bits[b >> 3] & 1 << (b & 7)) == 0)
                            free++;
                }
            }
            return free * clusterSize;
        }

        /// <summary>
        /// MFT record number of the NTFS volume at start, its update-sequence fixups applied. The
        /// first records of $MFT lie together at the cluster the boot sector names.
        /// </summary>
        static byte[] MftRecord(FileStream stream, ulong start, byte[] boot, uint number)
        {
            ulong clusterSize = BitConverter.ToUInt16(boot, 11) * (ulong)boot[13];
            sbyte size = (sbyte)boot[64];
            int recordSize = size < 0 ? 1 << -size : size * (int)clusterSize;
            byte[] record = Read(stream, start + BitConverter.ToUInt64(boot, 48) * clusterSize + number * (ulong)recordSize, recordSize);
            int usa = BitConverter.ToUInt16(record, 4), count = BitConverter.ToUInt16(record, 6);
            for (int i = 1; i < count; i++)
                Array.Copy(record, usa + i * 2, record, i * 512 - 2, 2);
            return record;
        }

        /// <summary>
        /// The offset in an MFT record of its first unnamed attribute of the type, or -1.
        /// </summary>
        static int Attribute(byte[] record, uint type)
        {
            for (int at = BitConverter.ToUInt16(record, 20); BitConverter.ToUInt32(record, at) != 0xFFFFFFFF && BitConverter.ToInt32(record, at + 4) > 0; at += BitConverter.ToInt32(record, at + 4))
                if (BitConverter.ToUInt32(record, at) == type && record[at + 9] == 0)
                    return at;
            return -1;
        }

        /// <summary>
        /// The signed little-endian number of size bytes at offset, as run lists hold them.
        /// </summary>
        static long Number(byte[] bytes, int offset, int size)
        {
            long value = size > 0 ? (sbyte)bytes[offset + size - 1] : 0;
            for (int i = size - 2; i >= 0; i--)
                value = value << 8 | bytes[offset + i];
            return value;
        }

        /// <summary>
        /// The 16-byte partition entry number index of a boot record, or null when it is empty.
        /// </summary>
        static byte[] Entry(byte[] record, int index)
        {
            byte[] entry = new byte[16];
            Array.Copy(record, 446 + index * 16, entry, 0, 16);
            return entry[4] == 0 || BitConverter.ToUInt32(entry, 12) == 0 ? null : entry;
        }

        static bool IsExtended(byte type)
        {
            return type == 0x05 || type == 0x0F || type == 0x85;
        }

        static string TypeName(byte type)
        {
            switch (type)
            {
                case 0x01: return "12-bit FAT";
                case 0x04: case 0x06: case 0x0E: return "16-bit FAT";
                case 0x07: return "Installable File System";
                case 0x0B: case 0x0C: return "Win95 w/Extended Int 13";
                default: return "Unknown";
            }
        }

        static string Text(byte[] bytes, int offset, int count)
        {
            return Encoding.ASCII.GetString(bytes, offset, count).Trim();
        }

        /// <summary>
        /// count bytes of the image at offset; those past its end are 0.
        /// </summary>
        static byte[] Read(FileStream stream, ulong offset, int count = SectorSize)
        {
            byte[] bytes = new byte[count];
            if (offset < (ulong)stream.Length)
            {
                stream.Position = (long)offset;
                int done = 0, n;
                while (done < count && (n = stream.Read(bytes, done, count - done)) > 0)
                    done += n;
            }
            return bytes;
        }
    }
}
