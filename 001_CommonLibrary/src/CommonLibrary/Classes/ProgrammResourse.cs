/*
 * Lazily created shared holder for the program type and the displayed price. The constructor sets
 * type 1 and a default price, and BaseWizardForm reads and overwrites both through
 * _ProgrammResourse.
 */
namespace CommonLibrary.Classes
{
    using CommonLibrary;
    public class ProgrammResourse
    {
        private static CommonLibrary.Classes.ProgrammResourse programmResource;

        public ProgrammResourse()
        {
            this.ProgrammType = 1;
            this.ProgrammPrice = "$29.95";
        }

        public static CommonLibrary.Classes.ProgrammResourse _ProgrammResourse
        {
            get
            {
                if (programmResource == null)
                {
                    programmResource = new CommonLibrary.Classes.ProgrammResourse();
                }
                return programmResource;
            }
        }

        public string ProgrammPrice { get; set; }

        public int ProgrammType { get; set; }
    }
}
