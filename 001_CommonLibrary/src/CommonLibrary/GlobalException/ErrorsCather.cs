namespace CommonLibrary.GlobalException
{
    using CommonLibrary.ErrorHandling;
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Catches exceptions nobody handled: those of the UI thread let the program go on, those of
    /// other threads are reported before the runtime ends the process. Create it before the
    /// first window.
    /// </summary>
    public class ErrorsCather
    {
        public ErrorsCather()
        {
            try
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }
            catch (InvalidOperationException)
            {
                // A window already exists on this thread: the mode set before stays.
            }
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ErrorReport.Show(e.Exception);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ErrorReport.Show(e.ExceptionObject as Exception);
        }
    }
}
