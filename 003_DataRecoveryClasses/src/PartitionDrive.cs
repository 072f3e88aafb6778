/*
 * Represents one disk partition as a Drive under its parent disk, filled from a management
 * object's properties. The constructor copies each recognised property by name into a typed
 * property. The partition's logical drives are attached afterwards through AddLogicalDrive, as the
 * drive searcher does. GetDriveName then prefers the first attached logical drive's name and
 * caches the result, while GetPath reports the parent's name.
 */
using System;
using System.Management;
using System.ComponentModel;
using System.Collections.Generic;

namespace DataRecovery.Classes
{
	public class PartitionDrive : Drive
	{
		#region Properties


		/// <summary>
		/// Each property below has a private setter and is assigned only in the constructor, from
		/// the management property of the same name; the Category attribute groups them in a
		/// property grid.
		/// </summary>
		[Category("Properties")]
		public bool Bootable
		{
			get;
             private set;
		}

		[Category("Properties")]
		public bool BootPartition
		{
			get;
			private set;
		}

		[Category("Properties")]
		public bool PrimaryPartition
		{
			get;
			private set;
		}

		[Category("Properties")]
        public uint ConfigManagerErrorCode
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

		[Category("Properties")]
		public string Purpose
		{
			get;
            private set;
		}

		[Category("Properties")]
		public bool RewritePartition
		{
			get;
            private set;
		}

		[Category("Properties")]
		public string Type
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
		public uint DiskIndex
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong BlockSize
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public ulong NumberOfBlocks
		{
			get;
            private set;
		}

		[Category("Disk Geometry")]
		public uint HiddenSectors
		{
			get;
            private set;
		}

		[Category("State")]
		public ushort Access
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
		#endregion

		#region Fields
		/// <summary>
		/// Logical drives on this partition, in the order AddLogicalDrive received them;
		/// GetLogicalDrives hands out this same list instance, not a copy.
		/// </summary>
		List<LogicalDrive> logicalDrives;
		/// <summary>
		/// Keyed by a ulong; created empty at the end of the constructor.
		/// </summary>
		Dictionary<ulong, FileSystemElement> fileSystemElements;
		#endregion

		#region Constructing
		/// <summary>
		/// The parent must not be null, because its StartingOffset is read first. Properties absent
		/// from the object keep their defaults. A present property with a null value converts to 0,
		/// false, an empty string or DateTime.MinValue, and to a null array for
		/// PowerManagementCapabilities. A conversion that throws leaves the constructor, so no
		/// object is made.
		/// </summary>
		public PartitionDrive(ManagementObject mo, Drive parent)
			: base(parent)
		{
			// Taken from the parent first, so the partition still has an offset when the object
			// carries no StartingOffset; the loop overwrites it when one is present.
			StartingOffset = parent.StartingOffset;

			logicalDrives = new List<LogicalDrive>();

			mo.Options.UseAmendedQualifiers = true;

			// Each name is tested against every if below with ordinal, case-sensitive Equals;
			// names that match none are skipped.
			foreach (PropertyData prop in mo.Properties)
			{

				if (prop.Name.Equals("Access"))
				{
					Access = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("Availability"))
				{
					Availability = Convert.ToUInt16(prop.Value);
				}

				if (prop.Name.Equals("BlockSize"))
				{
					BlockSize = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("Bootable"))
				{
					Bootable = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("BootPartition"))
				{
					BootPartition = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("Caption"))
				{
					Caption = Convert.ToString(prop.Value);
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

				if (prop.Name.Equals("Description"))
				{
					Description = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("DeviceID"))
				{
					DeviceID = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("DiskIndex"))
				{
					DiskIndex = Convert.ToUInt32(prop.Value);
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

				if (prop.Name.Equals("HiddenSectors"))
				{
					HiddenSectors = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("Index"))
				{
					Index = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("InstallDate"))
				{
					InstallDate = Convert.ToDateTime(prop.Value);
				}

				if (prop.Name.Equals("LastErrorCode"))
				{
					LastErrorCode = Convert.ToUInt32(prop.Value);
				}

				if (prop.Name.Equals("Name"))
				{
					Name = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("NumberOfBlocks"))
				{
					NumberOfBlocks = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("PNPDeviceID"))
				{
					PNPDeviceID = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("PowerManagementCapabilities"))
				{
					// A direct cast, not a conversion: a null value gives a null array, and a
					// value of any other array type throws InvalidCastException.
					PowerManagementCapabilities = (ushort[])(prop.Value);
				}

				if (prop.Name.Equals("PowerManagementSupported"))
				{
					PowerManagementSupported = Convert.ToBoolean(prop.Value);
				}


				if (prop.Name.Equals("PrimaryPartition"))
				{
					PrimaryPartition = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("Purpose"))
				{
					Purpose = Convert.ToString(prop.Value);
				}

				if (prop.Name.Equals("RewritePartition"))
				{
					RewritePartition = Convert.ToBoolean(prop.Value);
				}

				if (prop.Name.Equals("Size"))
				{
					Size = Convert.ToUInt64(prop.Value);
				}

				if (prop.Name.Equals("StartingOffset"))
				{
					StartingOffset = Convert.ToUInt64(prop.Value);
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

				if (prop.Name.Equals("Type"))
				{
					Type = Convert.ToString(prop.Value);
				}
			}

			fileSystemElements = new Dictionary<ulong, FileSystemElement>();
		}
		#endregion

		#region Methods

		public void AddLogicalDrive(LogicalDrive ld)
		{
			logicalDrives.Add(ld);
		}

		public List<LogicalDrive> GetLogicalDrives()
		{
			return logicalDrives;
		}

		/// <summary>
		/// Drops only the inherited fileSystem reference; logical drives, the cached name and the
		/// copied properties are kept.
		/// </summary>
		public void Clear()
		{
			fileSystem = null;
		}

		/// <summary>
		/// Name computed by the first GetDriveName call; while it is null or empty, the next call
		/// computes it again.
		/// </summary>
		string cacheName;

		/// <summary>
		/// Starts from "Partition" plus Index, e.g. Index 2 gives "Partition 2", then takes the
		/// Name of the first logical drive if one exists. Because the result is cached, drives
		/// attached after the first call change nothing, unless the cached name came out empty from
		/// a logical drive with an empty Name.
		/// </summary>
		public override string GetDriveName()
		{
			if (string.IsNullOrEmpty(cacheName))
			{
				cacheName = string.Format("Partition {0}", Index);

				foreach (LogicalDrive ld in GetLogicalDrives())
				{
					cacheName = ld.Name;
					break;
				}
			}
			return  cacheName;
		}

		/// <summary>
		/// Uses the parent's Name, so for a partition made by the searcher this is the physical
		/// disk's Name; relies on the non-null parent the constructor already needed.
		/// </summary>
		public override string GetPath()
		{
			return Parent.Name;
		}
		#endregion
	}
}
