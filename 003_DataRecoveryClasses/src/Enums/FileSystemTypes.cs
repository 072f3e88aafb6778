/*
 * File system kinds; Unknown is 0, the value of an unset field.
 */
namespace DataRecovery.Classes.Enums
{
    public enum FileSystemTypes
    {
        Unknown = 0,
        FAT12 = 1,
        FAT16 = 2,
        FAT32 = 3,
        ExFAT = 4,
        NTFS = 5,
    }
}
