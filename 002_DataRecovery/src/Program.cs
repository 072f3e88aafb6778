/*
 * Entry point that prepares shared state before the main form. It creates the global error
 * catcher, loads settings and sets the log to Debug. It then enables visual styles, asks for a
 * language on first start, records the first-start stamp FSS and hands it to Limitation. Finally
 * it keeps the machine awake and runs MainForm.
 */
using System;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Forms;
using CommonLibrary.GlobalException;
using CommonLibrary.Helpers;
using DataRecovery.Classes;

namespace DataRecovery
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ErrorsCather errorsCather = new ErrorsCather();
            
            BaseSettings<Settings>.GetSettings().Load();
            
            Log.GetInstance().GetSettings().WriteLevel = Log.LogLevels.Debug;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The language form appears only on first start and only when more than one language
            // exists. FirstStart is then saved as false, so the form appears once.
            if (BaseSettings<Settings>.GetSettings().FirstStart && Language.GetInstance().GetLanguages().Count > 1)
            {
                using (LanguageForm form = new LanguageForm())
                {
                    form.ShowDialog();
                }
                BaseSettings<Settings>.GetSettings().FirstStart = false;
                BaseSettings<Settings>.GetSettings().Save();
            }
                   
            // Zero means unset: the current time in ticks is stored once and kept on later starts.
            if (BaseSettings<Settings>.GetSettings().FSS == 0)
            {
                BaseSettings<Settings>.GetSettings().FSS = DateTime.Now.Ticks;
                BaseSettings<Settings>.GetSettings().Save();
            }

            Limitation.sd = BaseSettings<Settings>.GetSettings().FSS;

            NoSleep();

            Application.Run(new MainForm());
        }

        #region power
        public static void NoSleep()
        {
            try
            {
                // ES_CONTINUOUS keeps the system and display marked as required until the state is
                // changed again. Failures of the call are ignored.
                Windows32.SetThreadExecutionState(
                    Windows32.EXECUTION_STATE.ES_SYSTEM_REQUIRED 
                    | Windows32.EXECUTION_STATE.ES_DISPLAY_REQUIRED 
                    | Windows32.EXECUTION_STATE.ES_CONTINUOUS);
            }
            catch
            { }
        }
        #endregion
    }
}
