/*
 * Static demo values: ls appears in BaseWizardForm's caption as a file size. LeftDays is ld minus
 * the whole days since new DateTime(sd), floored at 0, so 10 elapsed days leave 20.
 */
namespace CommonLibrary.Classes
{
    using System;
    public class Limitation
    {
        public static long sd = 0;
        public static long ls = 65536;
        public static int ld = 30;
        public static int LeftDays
        {
            get
            {
                int num = ld - (int)(DateTime.Now - new DateTime(sd)).TotalDays;
                if (num > ld)
                {
                    return 0;
                }
                return Math.Max(0, num);
            }
        }
    }
}
