/*
 * A row of the results tree that carries its Drive and a Reference number. It resolves that number
 * to a FileSystemElement in whichever tree the current model uses.
 */
using CommonLibrary.Components.Explorer.Tree;
using DataRecovery.Classes.Extended;
using System.Drawing;

namespace DataRecovery.Classes
{
    public class LostFileResultNode : Node
    {
        public string FileName
        {
            get { return base.Text; }
            set
            {
                // A null or empty name is stored as an empty string.
                if (string.IsNullOrEmpty(value))
                    base.Text = "";
                else
                    base.Text = value;
            }
        }
        public string FileSize { get; set; }
        public bool Checked { get; set; }
        public Drive Drive { get; set; }
        public ulong Reference { get; set; }
        public Image DeletedMarker { get; set; }

        /// <summary>
        /// FileTypes looks the reference up in the type tree first and falls back to the file tree
        /// when it is not there; Explorer uses the file tree only. The result can be null.
        /// </summary>
        public FileSystemElement GetFileSystemElement(LostFileResultModel.ModelType modelType)
        {
            FileSystemElement element = null;
            if (modelType == LostFileResultModel.ModelType.FileTypes)
                element = Drive.fileSystem.GetTypeSystemElement(this.Reference);
            if (element == null || modelType == LostFileResultModel.ModelType.Explorer)
                element = Drive.fileSystem.GetFileSystemElement(this.Reference);
            return element;
        }
    }
}
