/*
 * Drive kinds numbered 0 to 6, so a numeric drive code casts straight to a member.
 */
namespace DataRecovery.Classes.Enums
{
    public enum DriveType
    {
        Unknown = 0,
        No_Root_Directory = 1,
        Removable_Disk = 2,
        Local_Disk = 3,
        Network_Drive = 4,
        Compact_Disc = 5,
        RAM_Disk = 6
    }
}
