/*
 * Builds a tree of physical disks, their partitions and each partition's logical disks by
 * enumerating Win32_DiskDrive and following related management objects. Each level has its own
 * catch, so a failure inside one disk's partitions or one partition's logical disks ends only that
 * branch. A failure creating a disk ends the scan, keeping the disks already added.
 */
using System.Collections.Generic;
using System.Management;

namespace DataRecovery.Classes
{
	public class PhysicalDriveSearcher
	{
	    // Physical drivers
		public List<PhysicalDrive> PhisicalDrives { get; set; }

		public PhysicalDriveSearcher()
		{
			Init();
		}

		/// <summary>
		/// Calling Init again replaces the list with a fresh scan.
		/// </summary>
		public void Init()
		{
			//Физические диски
			PhisicalDrives = new List<PhysicalDrive>();

			//Заполнение массива физических дисков
			try
			{
				using (ManagementClass mc = new ManagementClass("Win32_Diskdrive"))
				{
					ManagementObjectCollection collection = mc.GetInstances();
					try
					{
						foreach (ManagementObject mo in collection)
						{
							PhysicalDrive pd = new PhysicalDrive(mo, null);
							PhisicalDrives.Add(pd);

							//Заполнение массива разделов
							try
							{
								foreach (ManagementObject part in mo.GetRelated("Win32_DiskPartition"))
								{
									PartitionDrive partD = new PartitionDrive(part, pd);
									pd.AddPartitionDrive(partD);

									//Заполнение массива логических дисков
									try
									{
										foreach (ManagementObject logDisk in part.GetRelated("Win32_LogicalDisk"))
										{
											LogicalDrive logicalDrive = new LogicalDrive(logDisk, partD);
											partD.AddLogicalDrive(logicalDrive);
										}
									}
									catch { }
								}
							}
							catch { }
						}
					}
					catch { }
				}
			}
			catch { }
		}
	}
}
