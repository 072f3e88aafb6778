namespace DataRecovery.Classes
{
    using DataRecovery.Forms;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class Recovery
    {
        public static bool isRecovered;

        /// <summary>
        /// Does nothing without a parent or files. The recovery dialog opens only if the
        /// destination dialog returns OK. isRecovered is set once it closes, whatever its result.
        /// Exceptions are swallowed and leave isRecovered unchanged. False is returned only when
        /// the recovery stopped on an error, which its dialog shows.
        /// </summary>
        public static bool Go(Dictionary<FileSystem, List<FileSystemElement>> _files, Control parent)
        {
            try
            {
                if (parent == null || _files == null || _files.Count == 0)
                {
                    return true;
                }
                using (frmRecoveryPath path = new frmRecoveryPath())
                {
                    if (path.ShowDialog(parent) == DialogResult.OK)
                    {
                        using (frmRecovery recovery = new frmRecovery(_files))
                        {
                            recovery.ShowDialog(parent);
                            isRecovered = true;
                            return !recovery.Failed;
                        }
                    }
                }
            }
            catch
            {
            }
            return true;
        }
    }
}
