/*
 * Shows the machine's logical drives as a checkbox tree and fills folders lazily. Each expandable
 * node gets one child with empty text, and expanding the node replaces that placeholder with its
 * real subfolders and, when ShowFiles is on, with files filtered by FileMask. Init clears the tree
 * and lists the drives; the constructor calls it, and so does each context menu item. Icons come
 * from the shell through GetPicN when LoadSystemIcons is set, otherwise from bundled resources.
 * The owner-draw handler paints each node's Ico next to the default rendering, and ExplorerNode
 * carries the path and icon for each drive, folder and file row.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using CommonLibrary.Properties;


namespace CommonLibrary.Components
{
    /// <summary>
    /// Ico starts as the exclamation folder and keeps it until GetChilds assigns a shell or
    /// resource icon; GetChilds sets it back if listing that folder fails.
    /// </summary>
    public class ExplorerNode : TreeNode
    {
        public string Subtitle { get; set; }
        public CheckState CheckState { get; set; }
        public string Path { get; set; }
        public long Size { get; set; }
        public Bitmap Ico { get; set; }
        public ExplorerNode()
        {
            Subtitle = string.Empty;
            CheckState = CheckState.Unchecked;
            Size = 0;
            Path = string.Empty;
            Ico = Resources.blue_folder__exclamation;
        }
    }


    public class ucExplorer : ucBufferedTreeView
    {
        private ContextMenu menu;
        private int textcolumn = 200;
        private int subtitlecolumn = 200;
        [DefaultValue(true)]
        public bool ShowFiles { get; set; }
        [DefaultValue(true)]
        public bool LoadSystemIcons { get; set; }
        [DefaultValue("")]
        public string FileMask { get; set; }
        public ucExplorer()
        {
            this.LoadSystemIcons = true;
            this.ShowFiles = true;

            menu = new ContextMenu();
            // Both menu items rebuild the whole tree from the drive list, which discards expanded
            // folders and check marks.
            menu.MenuItems.Add(Strings.EXPLORER_REFRESH).Click += delegate(object o, EventArgs e)
            {
                Init();
            };
            menu.MenuItems.Add(Strings.EXPLORER_UNCHECK).Click += delegate(object o, EventArgs e)
            {
                Init();
            };
            // The 18x18 image list and 18-pixel rows leave room for the 16-pixel icons that
            // DrawNode paints itself.
            ImageList il = new ImageList();
            il.ImageSize = new Size(18, 18);
            this.ImageList = il;
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.ContextMenu = menu;
            this.DrawNode += new DrawTreeNodeEventHandler(ucExplorer_DrawNode);
            this.CheckBoxes = true;
            this.BeforeExpand += new TreeViewCancelEventHandler(ucExplorer_BeforeExpand);
            this.ShowNodeToolTips = true;
            this.ItemHeight = 18;
            Init();
        }




        /// <summary>
        /// Loads a node's children just before it opens, but only while its first child is still
        /// the empty-text placeholder, so re-expanding an already loaded node does not read the
        /// disk again.
        /// </summary>
        void ucExplorer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            this.BeginUpdate();
            ExplorerNode nn =  e.Node as ExplorerNode;
            if (nn!=null && nn.Nodes.Count > 0 && string.IsNullOrEmpty(nn.Nodes[0].Text))
            {
                this.GetChilds(nn);
            }
            this.EndUpdate();
        }

        void ucExplorer_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            ExplorerNode node= e.Node as ExplorerNode;
            if (node != null)
            {

                // The x position is 40 pixels plus one indent per level, so a level-2 node with
                // Indent 20 gets x = 80; the one-pixel top offset centres a 16-pixel icon in an
                // 18-pixel row.
                e.Graphics.DrawImage(node.Ico, 40 + Indent * e.Node.Level, e.Bounds.Top + 1);
                // DrawDefault hands the rest of the node, including text and checkbox, back to the
                // control's normal drawing.
                e.DrawDefault = true;

            }
        }

        public void Init()
        {
            this.Nodes.Clear();
            // Passing null selects the drive-listing branch; clearing first keeps repeated calls
            // from duplicating drives.
            GetChilds(null);
        }


        /// <summary>
        /// Asks the shell for the path's small icon, copies it into a new 16x16 bitmap and releases
        /// the native icon handle. Any exception is logged, and the bundled folder or document
        /// image chosen by isFolder is returned instead.
        /// </summary>
        public Bitmap GetPicN(string Filename, bool isFolder)
        {
            try
            {

                Windows32.SHFILEINFO shscr = new Windows32.SHFILEINFO();
                Windows32.SHGetFileInfo(Filename
                    , 0
                    , ref shscr
                    , (uint)Marshal.SizeOf(shscr)
                    , (uint)(Windows32.SHGFI_ICON | Windows32.SHGFI_SMALLICON));
                using (Icon icon = Icon.FromHandle(shscr.hIcon))
                using (Bitmap bitmap = icon.ToBitmap())
                {
                    Windows32.DestroyIcon(shscr.hIcon);
                    return new Bitmap(bitmap, 16, 16);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, Log.LogLevels.Error);
                return isFolder ? Resources.blue_folder : Resources.blue_document;
            }
        }


        /// <summary>
        /// With null it adds one root node per logical drive. With a node it fills that node only
        /// if its sole child is the empty placeholder, so a second call on the same node adds
        /// nothing.
        /// </summary>
        public void GetChilds(ExplorerNode node)
        {
            if (node == null)
            {
                foreach (var item in Directory.GetLogicalDrives())
                {
                    uint sz, t1, t2;
                    StringBuilder sb1 = new StringBuilder(256);
                    StringBuilder sb2 = new StringBuilder(256);
                    // When reading volume information fails, the drive gets the not-ready
                    // subtitle, a type-based resource icon and no placeholder, so it shows no
                    // expand sign.
                    bool isready = Windows32.GetVolumeInformation(item, sb1, (uint)(sb1.Capacity - 1),
                        out sz, out t1, out t2, sb2, (uint)(sb2.Capacity - 1));


                    ExplorerNode newnode = new ExplorerNode();
                    // For item "C:\" the text starts "(C:) ", followed by the two strings returned
                    // in sb1 and sb2, separated by a space.
                    newnode.Text = string.Format("({0:s}:) {1} {2}", char.ToString(item[0]), sb1, sb2);
                    newnode.Subtitle = isready ? "" : Strings.EXPLORER_NOTREADY;
                    newnode.Size = 0;
                    newnode.Path = item;
                    newnode.ToolTipText = item;
                    // Shell icons are requested only for ready drives; otherwise the drive type
                    // picks a bundled icon, and any type not listed falls to the plain drive
                    // image.
                    if (LoadSystemIcons & isready)
                    {

                        newnode.Ico = this.GetPicN(item, true);
                    }
                    else
                    {
                        switch (Windows32.GetDriveType(item))
                        {
                            case Windows32.DriveType.DRIVE_CDROM:
                                {
                                    newnode.Ico = Resources.drive_cd;
                                    break;
                                }
                            case Windows32.DriveType.DRIVE_REMOTE:
                                {
                                    newnode.Ico = Resources.drive_network;
                                    break;
                                }
                            case Windows32.DriveType.DRIVE_REMOVABLE:
                                {
                                    newnode.Ico = Resources.usb_flash_drive_logo;
                                    break;
                                }
                            default:
                                {
                                    newnode.Ico = Resources.drive;
                                    break;
                                }
                        }
                    }
                    this.Nodes.Add(newnode);
                    // This empty child is the lazy-load marker that BeforeExpand and the else
                    // branch below look for.
                    if (isready)
                        newnode.Nodes.Add("");
                }
            }
            else
            {
                if (node != null && node.Nodes.Count == 1 && string.IsNullOrEmpty(node.Nodes[0].Text))
                {
                    // The placeholder is removed before listing, so if listing fails the node
                    // keeps no children and later expands do not retry.
                    node.Nodes.Clear();
                    string[] dirs = null;
                    string[] files = null;
                    try
                    {
                        // If GetDirectories throws, neither array is set. If it succeeds but
                        // GetFiles throws, the folders are still added and the files are skipped.
                        dirs = Directory.GetDirectories(node.Path);
                        if (ShowFiles)
                            files = GetFiles(node.Path);
                    }
                    catch (Exception ex)
                    {
                        if (node != null)
                        {
                            node.Ico = Resources.blue_folder__exclamation;
                            // The message is appended after padding, so a node "Data" becomes
                            // "Data        [message]".
                            node.Text = string.Format("{0}        [{1}]", node.Text, ex.Message);
                        }
                        Log.Write(ex);
                    }
                    if (dirs != null)
                    {
                        foreach (var item in dirs)
                        {
                            DirectoryInfo di = new DirectoryInfo(item);
                            ExplorerNode newnode = new ExplorerNode();
                            newnode.Path = di.FullName;
                            newnode.Ico = LoadSystemIcons ? this.GetPicN(di.FullName, true) : Resources.blue_folder;
                            newnode.Text = di.Name;
                            newnode.ToolTipText = di.FullName;
                            node.Nodes.Add(newnode);
                            // Every subfolder gets a placeholder without checking its contents, so
                            // an empty folder still shows an expand sign until it is opened.
                            newnode.Nodes.Add("");

                        }
                    }
                    if (files != null && ShowFiles)
                    {
                        foreach (var item in files)
                        {
                            FileInfo fi = new FileInfo(item);
                            ExplorerNode newnode = new ExplorerNode();
                            newnode.Path = fi.FullName;
                            newnode.Ico = LoadSystemIcons ? this.GetPicN(fi.FullName, false) : Resources.blue_document;
                            newnode.Text = fi.Name;
                            newnode.ToolTipText = fi.FullName;

                            // Files get no placeholder, so they stay leaves.
                            node.Nodes.Add(newnode);


                        }
                    }
                }
            }
        }

        /// <summary>
        /// FileMask is split on '|' and each non-empty pattern is searched separately in the top
        /// folder only. For example "*.txt|*.log" makes two searches whose results are joined in
        /// mask order, and a file matching both patterns appears twice. A null or empty mask
        /// returns every file.
        /// </summary>
        private string[] GetFiles(string path)
        {
            List<string> result = new List<string>();
            if (this.FileMask != null && this.FileMask.Length > 0)
            {
                foreach (string item in FileMask.Split('|'))
                {
                    if (!string.IsNullOrEmpty(item))
                        result.AddRange(Directory.GetFiles(path, item));
                }
            }
            else
                result.AddRange(Directory.GetFiles(path));
            return result.ToArray();

        }

    }
}
