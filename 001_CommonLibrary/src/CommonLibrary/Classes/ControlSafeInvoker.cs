namespace CommonLibrary.Classes
{
    using System.Windows.Forms;

    public static class ControlSafeInvoker
    {
        /// <summary>
        /// Runs the method on the control's UI thread: directly when already there, otherwise
        /// through Invoke (wait) or BeginInvoke. A control without a handle, or disposed, is
        /// skipped.
        /// </summary>
        public static void SafeInvoke(Control control, MethodInvoker method, bool wait)
        {
            if (control == null || method == null || control.IsDisposed) return;
            if (!control.InvokeRequired)
            {
                method();
            }
            else if (control.IsHandleCreated)
            {
                if (wait)
                    control.Invoke(method);
                else
                    control.BeginInvoke(method);
            }
        }
    }
}
