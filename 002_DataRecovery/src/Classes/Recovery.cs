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
        /// Exceptions are swallowed and leave isRecovered unchanged.
        /// </summary>
        public static void Go(Dictionary<FileSystem, List<FileSystemElement>> _files, Control parent)
        {
            try
            {
                if (parent == null || _files == null || _files.Count == 0)
                {
                    return;
                }
                using (frmRecoveryPath path = new frmRecoveryPath())
                {
                    if (path.ShowDialog(parent) == DialogResult.OK)
                    {
                        using (frmRecovery recovery = new frmRecovery(_files))
                        {
                            recovery.ShowDialog(parent);
                            isRecovered = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
