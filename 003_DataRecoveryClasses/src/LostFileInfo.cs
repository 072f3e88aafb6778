/*
 * Plain holder with no logic: settable properties for a sector number, a file reference, a
 * signature ID, a file name and an unsigned size.
 */
namespace DataRecovery.Classes
{
    public class LostFileInfo
    {
        public ulong SectorNumber
        {
            get;
            set;
        }
        public ulong FileReference
        {
            get;
            set;
        }
        public int SignatureID
        {
            get;
            set;
        }
        public string FileName
        {
            get;
            set;
        }
        public ulong Size
        {
            get;
            set;
        }
    }
}
