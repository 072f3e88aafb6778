/*
 * Models the drives a recovery session can open as a small class hierarchy. The base Drive carries
 * identification, state and geometry values, grouped by ComponentModel Category attributes and
 * marked read-only for property display. ImageDrive is built from a file on disk, and LogicalDrive
 * is filled from a WMI ManagementObject and hung under a parent drive whose file system string it
 * overwrites. GetPartitions, GetDriveName and GetPath let callers reach a partition, a display
 * name or a path without knowing the concrete type. DataRun holds a length and start cluster pair.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.Drawing;

namespace DataRecovery.Classes
{
    #region Drive classes

    /// <summary>
    /// Superclass for all drives
    /// </summary>
    public class Drive
    {
        /// <summary>
        /// The Category and ReadOnly attributes only group the values and block edits in a property
        /// display. The setters stay public, so code can still assign them.
        /// </summary>
        [Category("Identification")]
        [ReadOnly(true)]
        public string Name { get; set; }

        [Category("Identification")]
        [ReadOnly(true)]
        public string Caption { get; set; }

        [Category("Identification")]
        [ReadOnly(true)]
        public string Description { get; set; }

        [Category("Identification")]
        [ReadOnly(true)]
        public string FileSystem { get; set; }
        
        [Category("Identification")]
        [ReadOnly(true)]
        public string SystemName { get; set; }

        [Category("Identification")]
        [ReadOnly(true)]
        public string SystemCreationClassName { get; set; }

        /// <summary>
        /// Null for an ImageDrive. For a LogicalDrive it is the drive passed to the constructor,
        /// which must not be null.
        /// </summary>
        [Category("Identification")]
        [ReadOnly(true)]
        public Drive Parent { get; set; }

        [Category("Identification")]
        [ReadOnly(true)]
        public uint Index { get; set; }

        [Category("State")]
        [ReadOnly(true)]
        public string Status { get; set; }

        [Category("State")]
        [ReadOnly(true)]
        public UInt16 StatusInfo { get; set; }

        /// <summary>
        /// For an ImageDrive this is the file length in bytes. For a LogicalDrive it is whatever
        /// WMI reports as Size.
        /// </summary>
        [Category("Disk Geometry")]
        [ReadOnly(true)]
        public UInt64 Size { get; set; }

        [Category("Disk Geometry")]
        [ReadOnly(true)]
        public UInt64 StartingOffset { get; set; }

        [Category("Disk Geometry")]
        [ReadOnly(true)]
        public UInt32 BytesPerSector { get; set; }

        public Rectangle Rectangle;
        
        /// <summary>
        /// This object field is separate from the string FileSystem property. Nothing here assigns
        /// it, so it stays null until other code sets it.
        /// </summary>
        public FileSystem fileSystem = null;
        
        public bool IsSelected = false;
        
        public IntPtr Pointer;

        /// <summary>
        /// Constructor - Set default geometry and parent drive
        /// </summary>
        /// <param name="_parent">The parent drive</param>
        public Drive(Drive _parent)
        {  
            // Defaults are 512-byte sectors starting at offset 0. Subclass constructors run after
            // this and may overwrite either value, as LogicalDrive does with the parent's offset.
            this.BytesPerSector = 512;
            this.StartingOffset = 0;
            this.Parent = _parent;
        }

        /// <summary>
        /// Implicit to string function replaced for combo box
        /// </summary>
        /// <returns>drive name and size</returns>
        public override string ToString()
        {
            // Display text is the virtual drive name followed by the formatted size in brackets.
            // The unsigned Size is cast to long for Utils.SizeToStr.
            return string.Format("{0} [{1}]", GetDriveName(), Utils.SizeToStr((long)this.Size));
        }

        /// <summary>
        /// Resolves partitions by the concrete type of the drive. A partition yields itself, a
        /// logical drive yields its parent only when that parent is a partition, and a physical
        /// drive yields all of its partition drives. Any other drive, such as an ImageDrive, gets
        /// an empty list, never null.
        /// </summary>
        public List<PartitionDrive> GetPartitions()
        {
            List<PartitionDrive> parts = new List<PartitionDrive>();
            if (this is PartitionDrive)
            {
                parts.Add((this as PartitionDrive));
            }
            else if (this is LogicalDrive)
            {
                // A logical drive whose parent is null or not a partition adds nothing, so the
                // list stays empty.
                Drive p = (this as LogicalDrive).Parent;
                if (p != null && p is PartitionDrive)
                {
                    parts.Add(p as PartitionDrive);
                }
            }
            else if (this is PhysicalDrive)
            {
                parts.AddRange((this as PhysicalDrive).GetPartitionDrives());
            }
            return parts;
        }

        /// <summary>
        /// By default both the display name and the path are the raw Name. Subclasses override
        /// these.
        /// </summary>
        public virtual string GetDriveName()
        {
            return this.Name;
        }

        public virtual string GetPath()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// Represents in-drive image files
    /// </summary>
    public class ImageDrive : Drive
    {
        /// <summary>
        /// There is no parent, so Parent stays null. FileInfo.Length throws if the file does not
        /// exist, so the constructor fails for a missing path.
        /// </summary>
        public ImageDrive(string fileName) : base(null)
        {
            // Name keeps the path as passed in, while Caption below keeps only the file name. For
            // example, "D:\dumps\disk.img" gives Caption "disk.img".
            this.Name = fileName;
            FileInfo fi = new FileInfo(fileName);
            this.Size = (ulong)fi.Length;
            this.Caption = fi.Name;
            this.BytesPerSector = 512;
        }

        /// <summary>
        /// Prefers the short file name for display and falls back to the full path when Caption is
        /// null or empty.
        /// </summary>
        public override string GetDriveName()
        {
            if (!string.IsNullOrEmpty(this.Caption))
            {
                return this.Caption;
            }
            return this.Name;
        }

        /// <summary>
        /// Returns the path given to the constructor, so the image file can be opened again from
        /// it.
        /// </summary>
        public override string GetPath()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// Represents Drive Logical properties
    /// </summary>
    public class LogicalDrive : Drive
    {
        #region Properties
        /// <summary>
        /// Every property below has a private setter, so only the constructor fills them, from WMI
        /// data. Properties that WMI does not report keep their default values.
        /// </summary>
        [Category("Properties")]
        public UInt32 ConfigManagerErrorCode { get; private set; }

        [Category("Properties")]
        public bool ConfigManagerUserConfig { get; private set; }

        [Category("Properties")]
        public string PNPDeviceID { get; private set; }

        [Category("Properties")]
        public UInt16[] PowerManagementCapabilities { get; private set; }

        [Category("Properties")]
        public bool PowerManagementSupported { get; private set; }

        [Category("Properties")]
        public string ProviderName { get; private set; }

        [Category("Properties")]
        public string Purpose { get; private set; }

        [Category("Properties")]
        public bool QuotasDisabled { get; private set; }

        [Category("Properties")]
        public bool QuotasIncomplete { get; private set; }

        [Category("Properties")]
        public bool QuotasRebuilding { get; private set; }

        [Category("Properties")]
        public bool SupportsDiskQuotas { get; private set; }

        [Category("Properties")]
        public bool SupportsFileBasedCompression { get; private set; }

        [Category("Properties")]
        public bool VolumeDirty { get; private set; }

        [Category("Properties")]
        public bool Compressed { get; private set; }

        [Category("Properties")]
        public uint MediaType { get; private set; }

        [Category("Properties")]
        public uint DriveType { get; private set; }

        [Category("Properties")]
        public DateTime InstallDate { get; private set; }

        [Category("Properties")]
        public string CreationClassName { get; private set; }

        [Category("Properties")]
        public uint MaximumComponentLength { get; private set; }

        /// <summary>
        /// Casts the raw WMI number to the enum without checking it. A number with no matching enum
        /// member still casts, and comes out as an unnamed enum value.
        /// </summary>
        [Category("Properties")]
        public Enums.DriveType LocalDriveType 
        { 
            get 
            { 
                return (Enums.DriveType)this.DriveType;
            } 
        }
        #endregion

        #region Identification properties
        [Category("Identification")]
        public string DeviceID { get; private set; }
        
        [Category("Identification")]
        public string VolumeName { get; private set; }
        
        [Category("Identification")]
        public string VolumeSerialNumber { get; private set; }
        #endregion

        #region Disk Geometry
        [Category("Disk Geometry")]
        public UInt64 FreeSpace { get; private set; }

        [Category("Disk Geometry")]
        public UInt16 BlockSize { get; private set; }

        [Category("Disk Geometry")]
        public UInt64 NumberOfBlocks { get; private set; }

        #endregion

        #region State
        [Category("State")]
        public UInt16 Access { get; private set; }

        [Category("State")]
        public UInt16 Availability { get; private set; }

        [Category("State")]
        public UInt32 LastErrorCode { get; private set; }

        [Category("State")]
        public bool ErrorCleared { get; private set; }

        [Category("State")]
        public string ErrorDescription { get; private set; }

        [Category("State")]
        public string ErrorMethodology { get; private set; }
        #endregion
        /// <summary>
        /// Constructor - Obtain drive properties
        /// </summary>
        /// <param name="mo">The Logical ManagementObject</param>
        /// <param name="parent">The parent drive</param>
        public LogicalDrive(ManagementObject mo, Drive parent) : base(parent)
        {
            // Reads parent before anything else, so a null parent throws here. The volume takes
            // the parent's starting offset instead of the base default of 0.
            StartingOffset = parent.StartingOffset;
            // Asks WMI to include amended (localized) qualifier data when the properties are read.
            mo.Options.UseAmendedQualifiers = true;
            // Each property is matched by exact, case-sensitive name, and at most one branch fires
            // per property. Convert returns 0, false or an empty string for a null value, so a
            // property that is present but empty resets the field to that default.
            foreach (PropertyData pd in mo.Properties)
            {
                if (pd.Name.Equals("Access"))
                {
                    Access = Convert.ToUInt16(pd.Value);
                }
                if (pd.Name.Equals("Availability"))
                {
                    Availability = Convert.ToUInt16(pd.Value);
                }
                if (pd.Name.Equals("BlockSize"))
                {
                    BlockSize = Convert.ToUInt16(pd.Value);
                }
                if (pd.Name.Equals("Caption"))
                {
                    Caption = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("Compressed"))
                {
                    Compressed = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("ConfigManagerErrorCode"))
                {
                    ConfigManagerErrorCode = Convert.ToUInt32(pd.Value);
                }
                if (pd.Name.Equals("ConfigManagerUserConfig"))
                {
                    ConfigManagerUserConfig = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("CreationClassName"))
                {
                    CreationClassName = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("Description"))
                {
                    Description = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("DeviceID"))
                {
                    DeviceID = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("DriveType"))
                {
                    DriveType = Convert.ToUInt32(pd.Value);
                }
                if (pd.Name.Equals("ErrorCleared"))
                {
                    ErrorCleared = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("ErrorDescription"))
                {
                    ErrorDescription = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("ErrorMethodology"))
                {
                    ErrorMethodology = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("FileSystem"))
                {
                    FileSystem = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("FreeSpace"))
                {
                    FreeSpace = Convert.ToUInt64(pd.Value);
                }
                if (pd.Name.Equals("InstallDate"))
                {
                    InstallDate = Convert.ToDateTime(pd.Value);
                }
                if (pd.Name.Equals("LastErrorCode"))
                {
                    LastErrorCode = Convert.ToUInt32(pd.Value);
                }
                if (pd.Name.Equals("MaximumComponentLength"))
                {
                    MaximumComponentLength = Convert.ToUInt32(pd.Value);
                }
                if (pd.Name.Equals("MediaType"))
                {
                    MediaType = Convert.ToUInt32(pd.Value);
                }
                if (pd.Name.Equals("Name"))
                {
                    Name = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("NumberOfBlocks"))
                {
                    NumberOfBlocks = Convert.ToUInt64(pd.Value);
                }
                if (pd.Name.Equals("PNPDeviceID"))
                {
                    PNPDeviceID = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("PowerManagementCapabilities"))
                {
                    // This is a direct cast, not a Convert call. A null value leaves the array
                    // null, and a value of any other array type throws InvalidCastException.
                    PowerManagementCapabilities = (UInt16[])(pd.Value);
                }
                if (pd.Name.Equals("PowerManagementSupported"))
                {
                    PowerManagementSupported = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("ProviderName"))
                {
                    ProviderName = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("Purpose"))
                {
                    Purpose = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("QuotasDisabled"))
                {
                    QuotasDisabled = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("QuotasIncomplete"))
                {
                    QuotasIncomplete = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("QuotasRebuilding"))
                {
                    QuotasRebuilding = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("Size"))
                {
                    // Replaces any Size inherited from the base. This value feeds ToString.
                    Size = Convert.ToUInt64(pd.Value);
                }
                if (pd.Name.Equals("Status"))
                {
                    Status = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("StatusInfo"))
                {
                    StatusInfo = Convert.ToUInt16(pd.Value);
                }
                if (pd.Name.Equals("SupportsDiskQuotas"))
                {
                    SupportsDiskQuotas = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("SupportsFileBasedCompression"))
                {
                    SupportsFileBasedCompression = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("SystemCreationClassName"))
                {
                    SystemCreationClassName = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("SystemName"))
                {
                    SystemName = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("VolumeDirty"))
                {
                    VolumeDirty = Convert.ToBoolean(pd.Value);
                }
                if (pd.Name.Equals("VolumeName"))
                {
                    VolumeName = Convert.ToString(pd.Value);
                }
                if (pd.Name.Equals("VolumeSerialNumber"))
                {
                    VolumeSerialNumber = Convert.ToString(pd.Value);
                }
            }
            // Runs after the loop, so the parent gets the final FileSystem string. Any value the
            // parent already had is overwritten, with an empty string if WMI reported none.
            this.Parent.FileSystem = this.FileSystem;
        }

        public override string GetDriveName()
        {
            return this.Name;
        }

        /// <summary>
        /// A logical drive has no path of its own. It uses the path of its parent partition, which
        /// GetPartitions returns as at most one entry.
        /// </summary>
        public override string GetPath()
        {
            List<PartitionDrive> parts = GetPartitions();
            if (parts != null && parts.Count > 0)
            {
                return parts[0].GetPath();
            }
            // Returns an empty string, not null, when the parent is not a partition. Callers must
            // treat "" as "no path".
            return "";
        }
    }
    #endregion

    #region General use classes
    

    /// <summary>
    /// Data-run descriptor
    /// </summary>
    public class DataRun
    {
        /// <summary>
        /// Both values are 32-bit. A run longer than UInt32.MaxValue, or starting beyond that
        /// cluster number, cannot be stored here.
        /// </summary>
        public UInt32 Length { get; set; }
        public UInt32 StartCluster { get; set; }
    }

    #endregion
}
