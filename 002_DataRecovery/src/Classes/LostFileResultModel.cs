/*
 * Feeds a lazily loaded tree of file-search results to a tree view through ITreeModel. GetChildren
 * is called for each level as it opens, and IsLeaf decides whether a node can expand. The top
 * level is one node for the selected drive. Below it, either the folder tree (Explorer) or the
 * file-type tree (FileTypes) of that drive's file system is walked, filtered by the show-existing
 * and show-zero-size flags. On each change from the check-box control, the state is pushed up to
 * ancestors as checked, unchecked or mixed, and down to loaded descendants; newly loaded children
 * take their parent's state.
 */
namespace DataRecovery.Classes
{
    using CommonLibrary.Components.Explorer.Tree;
    using CommonLibrary.Components.Explorer.Tree.NodeControls;
    using CommonLibrary.Helpers;
    using DataRecovery.Forms;
    using DataRecovery.Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class LostFileResultModel : ITreeModel
    {
        /// <summary>
        /// Source of the single top-level node; its fileSystem supplies every element below it.
        /// </summary>
        private Drive selectedDrive;
        /// <summary>
        /// The constructor overwrites this default. When false, only deleted files and folders that
        /// hold deleted files are listed.
        /// </summary>
        private bool showExistinFiles = true;
        /// <summary>
        /// When false, files whose Size is zero or less are dropped.
        /// </summary>
        private bool showZeroSizeFiles;
        /// <summary>
        /// Chooses which tree GetChildren walks and which lookup the nodes use.
        /// </summary>
        private ModelType modelType;
        private DataRecovery.Forms.WaitForm waitForm;
        private Image folder;
        private Image folderDeleted;
        private Image folderWithDeleted;
        private Image file;
        private Image marker;

        public event EventHandler<TreeModelEventArgs> NodesChanged;

        public event EventHandler<TreeModelEventArgs> NodesInserted;

        public event EventHandler<TreeModelEventArgs> NodesRemoved;

        public event EventHandler<TreePathEventArgs> StructureChanged;

        /// <summary>
        /// Subscribes to the check box so every state change runs ChangeNodeCheck; the images are
        /// loaded once here and shared by all nodes built later.
        /// </summary>
        public LostFileResultModel(NodeCheckBox _checkbox, Drive _selectedDrive, bool _showExistinFiles, bool _showZeroSizeFiles, ModelType _modelType)
        {
            this.modelType = _modelType;
            this.selectedDrive = _selectedDrive;
            this.showExistinFiles = _showExistinFiles;
            this.showZeroSizeFiles = _showZeroSizeFiles;
            this.folder = global::DataRecovery.Properties.Resources.FolderClosed;
            this.folderDeleted = global::DataRecovery.Properties.Resources.FolderRed;
            this.file = global::DataRecovery.Properties.Resources.blue_document;
            this.marker = global::DataRecovery.Properties.Resources.delete2;
            this.folderWithDeleted = global::DataRecovery.Properties.Resources.FolderWithDeleted;
            _checkbox.CheckStateChanged += new EventHandler<TreePathEventArgs>(this._checkbox_CheckStateChanged);
        }

        private void _checkbox_CheckStateChanged(object sender, TreePathEventArgs e)
        {
            LostFileResultNode node = e.Path.LastNode as LostFileResultNode;
            this.ChangeNodeCheck(node);
        }

        /// <summary>
        /// Copies the node's state onto every descendant already in Nodes, depth first; children
        /// not loaded yet get it later from GetChildren.
        /// </summary>
        private void checkChild(LostFileResultNode node)
        {
            if (node.Nodes.Count != 0)
            {
                foreach (LostFileResultNode node2 in node.Nodes)
                {
                    node2.CheckState = node.CheckState;
                    this.checkChild(node2);
                }
            }
        }

        /// <summary>
        /// Sets the parent from its children and repeats one level up until a node has no Parent.
        /// The parent becomes Checked when all children match a checked node and Unchecked when all
        /// are unchecked. It becomes Indeterminate as soon as one child differs or is mixed; for
        /// example, one checked and two unchecked siblings make the parent Indeterminate.
        /// </summary>
        private void checkParent(LostFileResultNode node)
        {
            if (node.Parent != null)
            {
                CheckState unchecked1 = CheckState.Unchecked;
                foreach (LostFileResultNode node2 in node.Parent.Nodes)
                {
                    if (node2.CheckState != CheckState.Unchecked)
                    {
                        unchecked1 = CheckState.Checked;
                    }
                    if ((node.CheckState != node2.CheckState) || (node2.CheckState == CheckState.Indeterminate))
                    {
                        node.Parent.CheckState = CheckState.Indeterminate;
                        this.checkParent(node.Parent as LostFileResultNode);
                        return;
                    }
                }
                node.Parent.CheckState = unchecked1;
                this.checkParent(node.Parent as LostFileResultNode);
            }
        }

        /// <summary>
        /// A node left mixed after a change becomes Unchecked, so its whole branch is cleared.
        /// Parents are updated before children, and both steps read this node's final state.
        /// </summary>
        public void ChangeNodeCheck(LostFileResultNode node)
        {
            if (node.CheckState == CheckState.Indeterminate)
            {
                node.CheckState = CheckState.Unchecked;
            }
            this.checkParent(node);
            this.checkChild(node);
        }

        public IEnumerable GetChildren(TreePath treePath)
        {
            if (this.waitForm == null)
            {
                this.waitForm = new DataRecovery.Forms.WaitForm();
            }
            // An empty path means the tree root. It yields one drive node, or nothing if the drive
            // has no file system or no files. Reference 0 is the key later used to find that
            // node's children.
            if (treePath.FullPath.Length == 0)
            {
                if ((this.selectedDrive.fileSystem != null) && (this.selectedDrive.fileSystem.Files > 0L))
                {
                    LostFileResultNode driveNode = new LostFileResultNode();
                    driveNode.Drive = this.selectedDrive;
                    driveNode.Reference = 0UL;
                    driveNode.FileName = this.selectedDrive.GetDriveName();
                    driveNode.FileSize = global::Utils.SizeToStr(new long?((long) this.selectedDrive.Size), 0);
                    driveNode.Image = global::DataRecovery.Properties.Resources.Hard_Disk_16x16;
                    yield return driveNode;
                }
                yield break;
            }

            LostFileResultNode parentNode = treePath.LastNode as LostFileResultNode;
            // A mixed parent gives Unchecked children; otherwise children start with the parent's
            // state.
            CheckState childState = (parentNode.CheckState == CheckState.Indeterminate) ? CheckState.Unchecked : parentNode.CheckState;

            if (this.modelType == ModelType.Explorer)
            {
                // Folders are listed before files. Folder elements are read straight from the
                // element table by reference, while files go through a lookup that can return
                // null.
                foreach (ulong reference in parentNode.GetFileSystemElement(this.modelType).Folders)
                {
                    FileSystemElement element = parentNode.Drive.fileSystem.GetFileSystemElements()[reference];
                    bool isEmpty = (element.Files.Count == 0) && (element.Folders.Count == 0);
                    // A folder is skipped when it has no files to show under the current filter.
                    // The root, lost, meta and raw directories are skipped only while empty.
                    if ((this.showExistinFiles && (element.TotalFiles == 0))
                        || (!this.showExistinFiles && (element.TotalDeletedFiles == 0))
                        || ((element.TotalDeletedFiles <= 0) && !this.showExistinFiles)
                        || ((element.FileReference == parentNode.Drive.fileSystem.RootDirectoryID) && isEmpty)
                        || ((element.FileReference == FileSystem.LostDirectoryID) && isEmpty)
                        || ((element.FileReference == FileSystem.MetaDirectoryID) && isEmpty)
                        || ((element.FileReference == FileSystem.RawDirectoryID) && isEmpty))
                    {
                        continue;
                    }
                    LostFileResultNode folderNode = new LostFileResultNode();
                    folderNode.Drive = parentNode.Drive;
                    folderNode.Reference = reference;
                    folderNode.Parent = parentNode;
                    folderNode.CheckState = childState;
                    folderNode.FileName = element.Name;
                    // For folders the size column holds a file count: all files, or only deleted
                    // ones when existing files are hidden.
                    folderNode.FileSize = string.Format("{0}", this.showExistinFiles ? element.TotalFiles : element.TotalDeletedFiles);
                    // A folder with deleted files counted inside gets the red icon; otherwise
                    // IsIncludeDeleted chooses between the two other folder icons.
                    if (element.TotalDeletedFiles > 0)
                    {
                        folderNode.Image = this.folderDeleted;
                    }
                    else
                    {
                        folderNode.Image = element.IsIncludeDeleted ? this.folderWithDeleted : this.folder;
                    }
                    yield return folderNode;
                }

                foreach (ulong reference in parentNode.GetFileSystemElement(this.modelType).Files)
                {
                    FileSystemElement element = parentNode.Drive.fileSystem.GetFileSystemElement(reference);
                    // A file is dropped when it is missing, or when existing files are hidden and
                    // it is not deleted. It is also dropped when it is empty and zero-size files
                    // are hidden. For example, a deleted 0-byte file shows only if
                    // showZeroSizeFiles is true.
                    if ((element == null) || (!element.IsDeleted && !this.showExistinFiles) || ((element.Size <= 0L) && !this.showZeroSizeFiles))
                    {
                        continue;
                    }
                    yield return this.CreateFileNode(parentNode, reference, element, childState);
                }
            }

            if (this.modelType == ModelType.FileTypes)
            {
                // Type groups come from the type tree, but the files inside a group are looked up
                // in the ordinary file tree by reference.
                FileSystemElement typeElement = parentNode.Drive.fileSystem.GetTypeSystemElement(parentNode.Reference);
                if (typeElement != null)
                {
                    foreach (ulong reference in typeElement.Folders)
                    {
                        FileSystemElement element = parentNode.Drive.fileSystem.GetTypeSystemElement(reference);
                        // A group is skipped when it is missing, or when existing files are hidden
                        // and it includes no deleted ones. It is also skipped when it has no
                        // direct subgroups or files.
                        if ((element == null) || (!element.IsIncludeDeleted && !this.showExistinFiles) || ((element.Folders.Count <= 0) && (element.Files.Count <= 0)))
                        {
                            continue;
                        }
                        LostFileResultNode folderNode = new LostFileResultNode();
                        folderNode.Drive = parentNode.Drive;
                        folderNode.Reference = reference;
                        folderNode.Parent = parentNode;
                        folderNode.CheckState = childState;
                        folderNode.FileName = element.Name;
                        folderNode.FileSize = string.Format("{0}", this.showExistinFiles ? element.TotalFiles : element.TotalDeletedFiles);
                        folderNode.Image = element.IsIncludeDeleted ? this.folderWithDeleted : this.folder;
                        yield return folderNode;
                    }

                    foreach (ulong reference in typeElement.Files)
                    {
                        FileSystemElement element = parentNode.Drive.fileSystem.GetFileSystemElement(reference);
                        if ((element == null) || (!element.IsDeleted && !this.showExistinFiles) || ((element.Size <= 0L) && !this.showZeroSizeFiles))
                        {
                            continue;
                        }
                        yield return this.CreateFileNode(parentNode, reference, element, childState);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a file row: the formatted size, an icon from the extension's description, and the
        /// deletion marker only for deleted elements.
        /// </summary>
        private LostFileResultNode CreateFileNode(LostFileResultNode parentNode, ulong reference, FileSystemElement element, CheckState checkState)
        {
            LostFileResultNode fileNode = new LostFileResultNode();
            fileNode.Drive = parentNode.Drive;
            fileNode.Reference = reference;
            fileNode.Parent = parentNode;
            fileNode.CheckState = checkState;
            fileNode.FileName = element.Name;
            fileNode.FileSize = global::Utils.SizeToStr(new long?(element.Size), 0);
            ExtensionsHelper.FileDescription description = ExtensionsHelper.GetDescription(element.Extension);
            fileNode.Image = description.ico;
            if (element.IsDeleted)
            {
                fileNode.DeletedMarker = this.marker;
            }
            return fileNode;
        }

        /// <summary>
        /// Judges by the element's unfiltered children, so a node may offer to expand yet yield
        /// nothing once GetChildren applies the filters. A node with no element is a leaf.
        /// </summary>
        public bool IsLeaf(TreePath treePath)
        {
            FileSystemElement fileSystemElement = (treePath.LastNode as LostFileResultNode).GetFileSystemElement(this.modelType);
            return ((fileSystemElement == null) || (((fileSystemElement.Folders.Count == 0) && (fileSystemElement.Files.Count == 0))));
        }

        /// <summary>
        /// Explorer walks folders by location; FileTypes walks the type tree that the file system
        /// builds.
        /// </summary>
        public enum ModelType
        {
            Explorer,
            FileTypes
        }
    }
}
