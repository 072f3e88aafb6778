namespace DataRecovery
{
    /// <summary>
    /// Variables and functions from this class can be used from any programm elements
    /// </summary>
    public class ConstantsDefenitions
    {
        /// <summary>
        /// This is the product name. The MainForm title holds the same text as a literal instead of
        /// reading this constant.
        /// </summary>
        public const string PROGRAMM_NAME = "Data Recovery Proffesional";
    }
}
