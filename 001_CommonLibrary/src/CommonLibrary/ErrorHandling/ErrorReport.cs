namespace CommonLibrary.ErrorHandling
{
    using CommonLibrary.Classes;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Logs an exception and tells the user about it.
    /// </summary>
    public static class ErrorReport
    {
        public static void Show(Exception exception)
        {
            if (exception == null) return;
            Log.Write(exception);
            try
            {
                MessageBox.Show(exception.Message, Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
                // No message box can be shown (no display, or the process is ending).
            }
        }
    }
}
