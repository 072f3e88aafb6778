/*
 * Declares the copy status values, numbered from 1, and the code pages offered for hex viewing.
 */
namespace DataRecovery.Classes.Enums
{
    public enum CopyDamagedFileStatus
    {
        Wait = 1,
        Copying = 2,
        Finished = 3,
        Error = 4,
        Stopped = 5,
        Skipped = 6
    }

    public enum HexViewerCodePage
    {
        ASCII,
        UTF8,
        UTF7
    }
}
