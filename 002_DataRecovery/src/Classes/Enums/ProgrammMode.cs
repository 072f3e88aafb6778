/*
 * Two modes, Recovery and DamagedDrive, with fixed underlying values 0 and 1.
 */
namespace DataRecovery.Classes.Enums
{
    public enum ProgrammMode
    {
        Recovery = 0,
        DamagedDrive = 1
    }
}
