/*
 * Five filter choices, Folders through Modified, with fixed values 0 to 4 in order.
 */
namespace DataRecovery.Classes.Enums
{
    public enum ShowFilesFilter
    {
        Folders = 0,
        Types = 1,
        Created = 2,
        Accessed = 3,
        Modified = 4
    }
}
