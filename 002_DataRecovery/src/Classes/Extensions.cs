/*
 * Holds the wildcard pattern that matches every file name, with or without an extension.
 */
namespace DataRecovery.Classes
{
    public class Extensions
    {
        public const string extension = "*.*";
    }
}
