/*
 * Carries one chunk from FullScan.Run to a worker: its bytes, first volume sector and sector
 * count.
 */
namespace DataRecovery.Classes
{
    public class FullScanPartInfo
    {
        public byte[] Bytes
        {
            get;
            set;
        }
        public ulong StartSector
        {
            get;
            set;
        }
        public ulong SectorsCount
        {
            get;
            set;
        }
    }
}
