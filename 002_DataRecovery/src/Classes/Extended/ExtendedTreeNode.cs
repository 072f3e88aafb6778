/*
 * A WinForms TreeNode that also carries the Drive it belongs to, a flag saying whether it stands
 * for a file, and a numeric Reference.
 */
namespace DataRecovery.Classes.Extended
{
    using DataRecovery.Classes;
    using System.Windows.Forms;

    public class ExtendedTreeNode : TreeNode
    {
        private bool isFile;

        public Drive Drive { get; set; }

        public bool IsFile
        {
            get
            {
                return this.isFile;
            }
            set
            {
                this.isFile = value;
            }
        }

        public ulong Reference { get; set; }
    }
}
