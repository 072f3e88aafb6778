namespace CommonLibrary.Components.Explorer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using CommonLibrary.Components.Explorer.Tree;
    using CommonLibrary.Properties;

    /// <summary>
    /// A drive, folder or file of this machine in ExplorerModel. Additional is the size, the
    /// "not ready" note of a drive, or the error met while listing a folder.
    /// </summary>
    public class ExplorerItem : Node
    {
        public string Path { get; set; }

        public string Additional { get; set; }

        public bool IsFolder { get; set; }

        internal bool IsLoaded { get; set; }
    }

    /// <summary>
    /// Drives, folders and files of this machine with check boxes. The top level holds the
    /// logical drives (on Linux the mounted file systems, "/" among them); a folder is listed the
    /// first time its children are asked for, folders first, files only when shown and matching
    /// the '|'-separated mask. New children take the Checked state of a checked parent.
    /// </summary>
    public class ExplorerModel : ITreeModel
    {
        private readonly bool showFiles;
        private readonly bool showSystemIcons;
        private readonly bool onlyDrives;
        private readonly string fileMask;
        private readonly Dictionary<string, Image> icons = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        private List<ExplorerItem> drives;

        public ExplorerModel(bool showFiles, bool showSystemIcons, string fileMask, bool onlyDrives)
        {
            this.showFiles = showFiles;
            this.showSystemIcons = showSystemIcons;
            this.fileMask = string.IsNullOrEmpty(fileMask) ? "*" : fileMask;
            this.onlyDrives = onlyDrives;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;

        public event EventHandler<TreeModelEventArgs> NodesInserted;

        public event EventHandler<TreeModelEventArgs> NodesRemoved;

        public event EventHandler<TreePathEventArgs> StructureChanged;

        /// <summary>
        /// The checked items nearest the top: a Checked item stands for all below it, an
        /// Indeterminate one is looked into.
        /// </summary>
        public List<ExplorerItem> CheckedNodes
        {
            get
            {
                List<ExplorerItem> result = new List<ExplorerItem>();
                if (this.drives != null)
                {
                    foreach (ExplorerItem drive in this.drives)
                        AddChecked(drive, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Paths of CheckedNodes: a file is taken as is, a folder or drive is searched whole.
        /// </summary>
        public List<string> GetFoldersForSearch(TreeExplorerAdwance tree)
        {
            List<string> result = new List<string>();
            foreach (ExplorerItem item in this.CheckedNodes)
                result.Add(item.Path);
            return result;
        }

        public IEnumerable GetChildren(TreePath treePath)
        {
            if (treePath.FullPath.Length == 0)
            {
                if (this.drives == null)
                    this.drives = this.GetDrives();
                return this.drives;
            }
            ExplorerItem item = treePath.LastNode as ExplorerItem;
            if (item == null)
                return new ExplorerItem[0];
            if (!item.IsLoaded)
                this.Load(item);
            return item.Nodes;
        }

        public bool IsLeaf(TreePath treePath)
        {
            ExplorerItem item = treePath.LastNode as ExplorerItem;
            return item == null || !item.IsFolder || this.onlyDrives;
        }

        /// <summary>
        /// After a click: an Indeterminate item becomes Unchecked, the loaded items below take its
        /// state, and each parent becomes Checked or Unchecked when all its children agree, else
        /// Indeterminate.
        /// </summary>
        internal void ChangeCheck(ExplorerItem item)
        {
            if (item.CheckState == CheckState.Indeterminate)
                item.CheckState = CheckState.Unchecked;
            SetChildren(item);
            for (Node parent = item.Parent; parent != null; parent = parent.Parent)
            {
                CheckState state = parent.Nodes[0].CheckState;
                foreach (Node child in parent.Nodes)
                {
                    if (child.CheckState != state)
                        state = CheckState.Indeterminate;
                }
                parent.CheckState = state;
            }
        }

        private static void SetChildren(Node node)
        {
            foreach (Node child in node.Nodes)
            {
                child.CheckState = node.CheckState;
                SetChildren(child);
            }
        }

        private static void AddChecked(ExplorerItem item, List<ExplorerItem> result)
        {
            if (item.CheckState == CheckState.Checked)
                result.Add(item);
            else if (item.CheckState == CheckState.Indeterminate)
            {
                foreach (ExplorerItem child in item.Nodes)
                    AddChecked(child, result);
            }
        }

        private List<ExplorerItem> GetDrives()
        {
            List<ExplorerItem> result = new List<ExplorerItem>();
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (unix && drive.Name != "/" && (drive.DriveType == DriveType.Ram || drive.DriveType == DriveType.Unknown))
                    continue;
                ExplorerItem item = new ExplorerItem();
                item.Path = drive.Name;
                item.Additional = Strings.EXPLORER_NOTREADY;
                item.Text = drive.Name;
                try
                {
                    if (drive.IsReady)
                    {
                        item.IsFolder = true;
                        item.Additional = Utils.SizeToStr(drive.TotalSize);
                        item.Text = unix ? string.Format("{0} {1}", drive.Name, drive.DriveFormat)
                            : string.Format("({0}:) {1} {2}", drive.Name[0], drive.VolumeLabel, drive.DriveFormat);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
                switch (drive.DriveType)
                {
                    case DriveType.CDRom: item.Image = Resources.drive_cd; break;
                    case DriveType.Network: item.Image = Resources.drive_network; break;
                    case DriveType.Removable: item.Image = Resources.usb_flash_drive_logo; break;
                    default: item.Image = Resources.drive; break;
                }
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// A folder that cannot be listed gets the warning picture and the error text, and stays
        /// without children.
        /// </summary>
        private void Load(ExplorerItem folder)
        {
            folder.IsLoaded = true;
            CheckState state = folder.CheckState == CheckState.Checked ? CheckState.Checked : CheckState.Unchecked;
            try
            {
                string[] dirs = Directory.GetDirectories(folder.Path);
                Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
                SortedDictionary<string, string> files = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (this.showFiles)
                {
                    foreach (string mask in this.fileMask.Split('|'))
                    {
                        if (mask.Length == 0)
                            continue;
                        foreach (string file in Directory.GetFiles(folder.Path, mask))
                            files[file] = file;
                    }
                }
                foreach (string dir in dirs)
                    this.Add(folder, Path.GetFileName(dir), dir, "", Resources.blue_folder, true, state);
                foreach (string file in files.Keys)
                    this.Add(folder, Path.GetFileName(file), file, Utils.SizeToStr(new FileInfo(file).Length), this.GetFileIcon(file), false, state);
            }
            catch (Exception ex)
            {
                folder.Image = Resources.blue_folder__exclamation;
                folder.Additional = ex.Message;
                Log.Write(ex);
            }
        }

        private void Add(ExplorerItem parent, string text, string path, string additional, Image image, bool isFolder, CheckState state)
        {
            ExplorerItem item = new ExplorerItem();
            item.Text = text;
            item.Path = path;
            item.Additional = additional;
            item.Image = image;
            item.IsFolder = isFolder;
            item.CheckState = state;
            item.Parent = parent;
        }

        /// <summary>
        /// The system's 16x16 icon for the file type when asked for, one per extension; the plain
        /// document picture otherwise or when the system has none.
        /// </summary>
        private Image GetFileIcon(string file)
        {
            if (!this.showSystemIcons)
                return Resources.blue_document;
            string extension = Path.GetExtension(file);
            Image image;
            if (!this.icons.TryGetValue(extension, out image))
            {
                image = Resources.blue_document;
                try
                {
                    using (Icon icon = Icon.ExtractAssociatedIcon(file))
                    using (Bitmap bitmap = icon.ToBitmap())
                        image = new Bitmap(bitmap, 16, 16);
                }
                catch (Exception)
                {
                }
                this.icons[extension] = image;
            }
            return image;
        }
    }
}
