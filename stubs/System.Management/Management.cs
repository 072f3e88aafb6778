// Stand-in for the framework's System.Management (WMI), whose Mono build throws
// NotImplementedException. Only the members the program calls exist. Each disk image named in
// the environment variable DATARECOVERY_DISKS (paths separated by ':') is a Win32_DiskDrive whose
// Name is the image path; the partitions of its MBR (primaries and the extended chain) are
// Win32_DiskPartition; each partition whose boot sector names FAT or NTFS has a
// Win32_LogicalDisk. Every value is read from the image; InstallDate is null, as the
// callers' Convert.ToDateTime needs.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace System.Management
{
    public class ObjectGetOptions
    {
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

        public void Dispose() { }
    }

    public class ManagementObject : ManagementBaseObject
    {
        readonly ObjectGetOptions options = new ObjectGetOptions();

        public ObjectGetOptions Options { get { return options; } }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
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
            byte[] mbr = ReadSector(stream, 0);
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
                    byte[] sector = ReadSector(stream, ebr * SectorSize);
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

                ManagementObject logical = ReadLogicalDisk(ReadSector(stream, startSector * SectorSize), sectors * SectorSize, ref letter);
                if (logical != null)
                    partition.Related.Add(logical);
            }
            return disk;
        }

        static ManagementObject ReadLogicalDisk(byte[] boot, ulong size, ref char letter)
        {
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
            logical.Add("DriveType", 3u);
            logical.Add("MediaType", 12u);
            logical.Add("InstallDate", null);
            return logical;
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

        static byte[] ReadSector(FileStream stream, ulong offset)
        {
            byte[] sector = new byte[SectorSize];
            if (offset < (ulong)stream.Length)
            {
                stream.Position = (long)offset;
                int done = 0, n;
                while (done < SectorSize && (n = stream.Read(sector, done, SectorSize - done)) > 0)
                    done += n;
            }
            return sector;
        }
    }
}
