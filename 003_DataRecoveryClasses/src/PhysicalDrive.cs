/*
 * Represents one physical disk as a top-level Drive, filled from a management object's properties.
 * The constructor copies each recognised property by name into typed properties, including the
 * inherited BytesPerSector, Index, Name, Caption and Size. Partitions are attached later through
 * AddPartitionDrive. GetDriveName and GetPath read only those copied values, so naming and paths
 * need no further queries.
 */
using System;
using System.Management;
using System.ComponentModel;
using System.Collections.Generic;

namespace DataRecovery.Classes
{
	public class PhysicalDrive : Drive
	{
		#region Properties

		/// <summary>
		/// Properties below are set only by the constructor from the same-named management property
		/// and are grouped by Category for display; a property missing from the object keeps its
		/// type's default.
		/// </summary>
		[Category("Properties")]
		public string FirmwareRevision
		{
			get;
            private set;
		}

		[Category("Properties")]
		public ushort[] Capabilities
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string[] CapabilityDescriptions
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string CompressionMethod
		{
			get;
            private set;
		}

		[Category("Properties")]
		public bool ConfigManagerUserConfig
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string CreationClassName
		{
			get;
            private set;
		}

		[Category("Properties")]
		public DateTime InstallDate
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string InterfaceType
		{
			get;
            private set;
		}

		[Category("Properties")]
		public bool MediaLoaded
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string MediaType
		{
			get;
            private set;
		}

		[Category("Properties")]
		public uint NumberOfMediaSupported
		{
			get;
            private set;
		}

		/// <summary>
		/// The partition count as reported by the object; nothing keeps it in step with the list
		/// AddPartitionDrive fills, so the two can differ.
		/// </summary>
		[Category("Properties")]
		public uint Partitions
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string PNPDeviceID
		{
			get;
            private set;
		}

		[Category("Properties")]
        public ushort[] PowerManagementCapabilities
		{
			get;
            private set;
		}

		[Category("Properties")]
		public bool PowerManagementSupported
		{
			get;
            private set;
		}


		/// <summary>
		/// SCSI bus, port, target and logical unit are each copied on their own; SCSILogicalUnit,
		/// SCSIPort and SCSITargetId narrow to ushort, so a value above 65535 throws
		/// OverflowException.
		/// </summary>
		[Category("Properties")]
		public uint SCSIBus
		{
			get;
            private set;
		}

		[Category("Properties")]
		public ushort SCSILogicalUnit
		{
			get;
            private set;
		}

		[Category("Properties")]
		public ushort SCSIPort
		{
			get;
            private set;
		}

		[Category("Properties")]
		public ushort SCSITargetId
		{
			get;
            private set;
		}

		/// <summary>
		/// Identification values are copied as reported; a null string value becomes an empty
		/// string rather than null.
		/// </summary>
		[Category("Identification")]
		public string SerialNumber
		{
			get;
            private set;
		}

		[Category("Identification")]
		public uint Signature
		{
			get;
            private set;
		}

		[Category("Identification")]
		public string DeviceID
		{
			get;
            private set;
		}

		[Category("Identification")]
		public string Manufacturer
		{
			get;
            private set;
		}

		[Category("Identification")]
		public string Model
		{
			get;
            private set;
		}

		/// <summary>
		/// Geometry values are copied as reported and are not derived from each other; nothing here
		/// checks, for example, that TotalSectors equals cylinders times heads times sectors per
		/// track.
		/// </summary>
		[Category("Disk Geometry")]
		public ulong DefaultBlockSize
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong MaxBlockSize
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong MaxMediaSize
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong MinBlockSize
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public uint SectorsPerTrack
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong TotalCylinders
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public uint TotalHeads
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong TotalSectors
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong TotalTracks
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public uint TracksPerCylinder
		{
			get;
            private set;
		}

		/// <summary>
		/// State values are read once at construction and are not refreshed afterwards.
		/// </summary>
		[Category("State")]
		public uint LastErrorCode
		{
			get;
            private set;
		}

		[Category("State")]
		public bool ErrorCleared
		{
			get;
            private set;
		}

		[Category("State")]
		public string ErrorDescription
		{
			get;
            private set;
		}

		[Category("State")]
		public string ErrorMethodology
		{
			get;
            private set;
		}

		[Category("State")]
		public uint ConfigManagerErrorCode
		{
			get;
            private set;
		}

		[Category("State")]
		public ushort Availability
		{
			get;
            private set;
		}

		[Category("State")]
		public bool NeedsCleaning
		{
			get;
            private set;
		}

		#endregion

		#region Fields
		/// <summary>
		/// Partitions of this disk, in the order AddPartitionDrive received them;
		/// GetPartitionDrives returns this same list, so callers see later additions and can change
		/// it.
		/// </summary>
		List<PartitionDrive> PartitionDrives;
		#endregion

		#region Constructing

		/// <summary>
		/// Unlike PartitionDrive, this constructor never reads parent, so null is accepted; the
		/// searcher passes null for each disk. Every property is read once, in the order the object
		/// lists them. Absent properties keep their defaults, null values convert to 0, false, an
		/// empty string or DateTime.MinValue, and a failing conversion throws out of the
		/// constructor.
		/// </summary>
		public PhysicalDrive(ManagementObject mo, Drive parent)
			: base(parent)
		{
			PartitionDrives = new List<PartitionDrive>();

			mo.Options.UseAmendedQualifiers = true;

			// Tested with ordinal, case-sensitive Equals against each name below; unknown names
			// fall through all the ifs and are ignored.
			foreach (PropertyData prop in mo.Properties)
			{

				if (prop.Name.Equals("Availability"))
				{
					Availability = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("BytesPerSector"))
				{
					// Stored in the inherited BytesPerSector, the only sector-size value this
					// constructor sets on the base.
					BytesPerSector = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("Capabilities"))
				{
					// Capabilities and CapabilityDescriptions are cast, not converted, so each is
					// null when the value is null and throws InvalidCastException for another
					// array type.
					Capabilities = (ushort[])(prop.Value);
				}

				if (prop.Name.Equals("CapabilityDescriptions"))
				{
					CapabilityDescriptions = (string[])(prop.Value);
				}

				if (prop.Name.Equals("Caption"))
				{
					Caption = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("CompressionMethod"))
				{
					CompressionMethod = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("ConfigManagerErrorCode"))
				{
					ConfigManagerErrorCode = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("ConfigManagerUserConfig"))
				{
					ConfigManagerUserConfig = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("CreationClassName"))
				{
					CreationClassName = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("DefaultBlockSize"))
				{
					DefaultBlockSize = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("Description"))
				{
					Description = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("DeviceID"))
				{
					DeviceID = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("ErrorCleared"))
				{
					ErrorCleared = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("ErrorDescription"))
				{
					ErrorDescription = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("ErrorMethodology"))
				{
					ErrorMethodology = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("FirmwareRevision"))
				{
					FirmwareRevision = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("Index"))
				{
					Index = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("InstallDate"))
				{
					// Convert.ToDateTime parses a string value with the current culture's formats,
					// so a string in another layout throws FormatException.
					InstallDate = Convert.ToDateTime(prop.Value);
				}

				if (prop.Name.Equals("InterfaceType"))
				{
					InterfaceType = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("LastErrorCode"))
				{
					LastErrorCode = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("Manufacturer"))
				{
					Manufacturer = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("MaxBlockSize"))
				{
					MaxBlockSize = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("MaxMediaSize"))
				{
					MaxMediaSize = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("MediaLoaded"))
				{
					MediaLoaded = Convert.ToBoolean(prop.Value);
				}


				if (prop.Name.Equals("MediaType"))
				{
					MediaType = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("MinBlockSize"))
				{
					MinBlockSize = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("Model"))
				{
					Model = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("Name"))
				{
					Name = Convert.ToString(prop.Value);
				}
				if (prop.Name.Equals("NeedsCleaning"))
				{
					NeedsCleaning = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("NumberOfMediaSupported"))
				{
					NumberOfMediaSupported = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("Partitions"))
				{
					Partitions = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("PNPDeviceID"))
				{
					PNPDeviceID = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("PowerManagementCapabilities"))
				{
					PowerManagementCapabilities = (ushort[])(prop.Value);
				}

				if (prop.Name.Equals("PowerManagementSupported"))
				{
					PowerManagementSupported = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("SCSIBus"))
				{
					SCSIBus = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("SCSILogicalUnit"))
				{
					SCSILogicalUnit = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("SCSIPort"))
				{
					SCSIPort = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("SCSITargetId"))
				{
					SCSITargetId = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("SectorsPerTrack"))
				{
					SectorsPerTrack = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("SerialNumber"))
				{
					SerialNumber = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("Signature"))
				{
					Signature = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("Size"))
				{
					Size = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("Status"))
				{
					Status = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("StatusInfo"))
				{
					StatusInfo = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("SystemCreationClassName"))
				{
					SystemCreationClassName = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("SystemName"))
				{
					SystemName = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("TotalCylinders"))
				{
					TotalCylinders = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("TotalHeads"))
				{
					TotalHeads = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("TotalSectors"))
				{
					TotalSectors = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("TotalTracks"))
				{
					TotalTracks = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("TracksPerCylinder"))
				{
					TracksPerCylinder = Convert.ToUInt32(prop.Value);
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Appends without checking for duplicates or for a partition whose parent is another disk.
		/// </summary>
		public void AddPartitionDrive(PartitionDrive pd)
		{
			PartitionDrives.Add(pd);
		}

		public List<PartitionDrive> GetPartitionDrives()
		{
			return PartitionDrives;
		}

		/// <summary>
		/// Prefers Caption; when Caption is null or empty, for instance because the object had a
		/// null Caption value, Name is returned instead, which may itself be empty.
		/// </summary>
		public override string GetDriveName()
		{
			if (!string.IsNullOrEmpty(Caption))
			{
				return Caption;
			}
			return Name;
		}

		/// <summary>
		/// Name serves as the path; PartitionDrive.GetPath returns this same Name through its
		/// parent.
		/// </summary>
		public override string GetPath()
		{
			return Name;
		}
		#endregion
	}
}
