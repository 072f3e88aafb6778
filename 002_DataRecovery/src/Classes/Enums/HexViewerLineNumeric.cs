/*
 * Two choices, HEX and DEC, with fixed underlying values 0 and 1.
 */
namespace DataRecovery.Classes.Enums
{
    public enum HexViewerLineNumeric
    {
        HEX = 0,
        DEC = 1
    }
}
