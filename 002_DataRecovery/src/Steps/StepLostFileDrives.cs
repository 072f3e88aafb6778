/*
 * Builds a tree of the machine's disks, the partitions on each disk and the logical drives on each
 * partition. It keeps the drive map pointed at the selected node's drive, and lets the user open
 * that drive in the hex viewer or save a text report of every listed drive. The constructor wires
 * the handlers and then calls RefreshDrives, which rebuilds the tree and runs the selection
 * handler itself so that the map and buttons match an empty selection. SelectedDrive feeds the
 * selection handler, ShowStep and the hex button. The report walks the tree through AllNodes and
 * prints each drive's public properties by reflection.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;
using DataRecovery.Classes.Extended;
using DataRecovery.Properties;

namespace DataRecovery.Steps
{
    /// <summary>
    /// Drive list: "My Computer", its disks, their partitions and logical drives, with the map of
    /// the selected disk below. MainForm opens the file system of SelectedDrive when leaving.
    /// </summary>
    public partial class StepLostFileDrives : ucStep
    {
        public StepLostFileDrives()
        {
            InitializeComponent();

            btnHex.Text = Strings.STEPLOSTFILES_STEP1_BTNHEX;
            btnRefresh.Text = Strings.STEPLOSTFILES_STEP1_BTNREFRESH;
            btnSaveInfo.Text = Strings.STEPLOSTFILES_STEP1_BTNSAVEINFO;
            btnHex.Image = Resources.Open_16x16;
            btnRefresh.Image = Resources.Refresh_16x16;
            btnSaveInfo.Image = Resources.Save_16x16;
            // The order of these images fixes the indexes used below: index 0 is the root icon set
            // in RefreshDrives, and index 1 is the disk icon that AddNode gives every drive node.
            ilDrives.Images.Add(Resources.home);
            ilDrives.Images.Add(Resources.Hard_Disk_16x16);

            // The handlers are attached before RefreshDrives runs, so the first fill already
            // updates the map and buttons through tvDrives_AfterSelect.
            tvDrives.AfterSelect += new TreeViewEventHandler(tvDrives_AfterSelect);
            btnHex.Click += new EventHandler(btnHex_Click);
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            btnSaveInfo.Click += new EventHandler(btnSaveInfo_Click);

            RefreshDrives();
        }

        /// <summary>
        /// The disk, partition or logical drive of the selected node; null for "My Computer" or no
        /// selection.
        /// </summary>
        public Drive SelectedDrive
        {
            get
            {
                // The root node is an ExtendedTreeNode with no Drive assigned, so selecting it
                // gives null here just as having no selection does.
                ExtendedTreeNode node = tvDrives.SelectedNode as ExtendedTreeNode;
                return node != null ? node.Drive : null;
            }
        }

        public override void ShowStep()
        {
            GetWizard().wizardControl.btnBack.Enabled = true;
            // Next is offered only while a drive node is selected; tvDrives_AfterSelect keeps the
            // buttons in step when the selection changes later.
            GetWizard().wizardControl.btnNext.Enabled = SelectedDrive != null;
            base.ShowStep();
        }

        /// <summary>
        /// Asks the drive searcher again and rebuilds the tree; the selection is cleared.
        /// </summary>
        public void RefreshDrives()
        {
            // Redrawing is suspended while the whole tree is cleared and rebuilt, and resumed by
            // EndUpdate after ExpandAll.
            tvDrives.BeginUpdate();
            tvDrives.Nodes.Clear();
            ExtendedTreeNode computer = new ExtendedTreeNode() { Text = Strings.STEPLOSTFILES_STEP1_MYCOMPUTER, ImageIndex = 0, SelectedImageIndex = 0 };
            tvDrives.Nodes.Add(computer);
            // The searcher is created afresh on every call. Nesting gives the levels that
            // GetDrivesInformation indents by: root 0, disk 1, partition 2, logical drive 3.
            foreach (PhysicalDrive disk in new PhysicalDriveSearcher().PhisicalDrives)
            {
                ExtendedTreeNode diskNode = AddNode(computer, disk, disk.ToString());
                foreach (PartitionDrive part in disk.GetPartitionDrives())
                {
                    ExtendedTreeNode partNode = AddNode(diskNode, part, part.ToString());
                    foreach (LogicalDrive logical in part.GetLogicalDrives())
                    {
                        string size = global::Utils.SizeToStr((long)logical.Size);
                        // An empty volume name adds nothing, and a known file system is put before
                        // the size. For example, "NTFS" gives "NTFS, " plus the size text, while
                        // an unknown file system gives the size alone.
                        AddNode(partNode, logical, string.Format(Strings.STEPLOSTFILES_STEP1_LOGICALDRIVE, logical.Name,
                            string.IsNullOrEmpty(logical.VolumeName) ? "" : " " + logical.VolumeName,
                            string.IsNullOrEmpty(logical.FileSystem) ? size : logical.FileSystem + ", " + size));
                    }
                }
            }
            tvDrives.ExpandAll();
            tvDrives.EndUpdate();
            // The handler is called directly to reset the map, the Hex button and the wizard
            // buttons; it reads neither argument, so passing nulls is enough.
            tvDrives.SelectedNode = null;
            tvDrives_AfterSelect(null, null);
        }

        /// <summary>
        /// Every drive node gets image 1 for both its normal and selected states; the node is
        /// returned so that callers can nest children under it.
        /// </summary>
        private ExtendedTreeNode AddNode(TreeNode parent, Drive drive, string text)
        {
            ExtendedTreeNode node = new ExtendedTreeNode() { Text = text, Drive = drive, ImageIndex = 1, SelectedImageIndex = 1 };
            parent.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Depth-first pre-order: each node comes before its children, and siblings keep their tree
        /// order, e.g. root, disk 1, its partitions and logical drives, then disk 2.
        /// </summary>
        private static IEnumerable AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private void tvDrives_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Drive drive = SelectedDrive;
            ucDriveMap.SelectedElement = drive;
            // With no drive selected, the map gets null and the Hex button is disabled.
            btnHex.Enabled = drive != null;
            BtnsEnableChange(true, drive != null);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshDrives();
        }

        private void btnHex_Click(object sender, EventArgs e)
        {
            Drive drive = SelectedDrive;
            // This guards against a click that arrives with no drive selected.
            if (drive == null)
            {
                return;
            }
            // Errors from opening or using the viewer are shown in a message box and do not leave
            // the step; the form is disposed when its dialog closes.
            try
            {
                using (HexViewer.frmHexViewer frm = new HexViewer.frmHexViewer(drive, null))
                {
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSaveInfo_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "*.txt|*.txt", DefaultExt = "txt" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // An existing file is overwritten. The report is built inside the try, so
                        // exceptions thrown by property getters during reflection are also shown
                        // as errors.
                        File.WriteAllText(dlg.FileName, GetDrivesInformation());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Every listed drive as its tree text followed by its public properties, one per line,
        /// indented by its level in the tree.
        /// </summary>
        private string GetDrivesInformation()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ExtendedTreeNode node in AllNodes(tvDrives.Nodes))
            {
                // Only the root has no drive, so it is left out of the report.
                if (node.Drive == null)
                {
                    continue;
                }
                // The root is level 0 and skipped, so disks get no indent, partitions 4 spaces and
                // logical drives 8; each property line adds 4 more.
                string indent = new string(' ', 4 * (node.Level - 1));
                sb.AppendLine(indent + node.Text);
                foreach (PropertyInfo pi in node.Drive.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Indexed properties are skipped because GetValue without index arguments
                    // cannot read them.
                    if (pi.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    object value = pi.GetValue(node.Drive, null);
                    // Arrays are joined with ", ", so {1, 2, 3} prints as "1, 2, 3". Other values
                    // go to string.Format as they are, and a null value prints as empty.
                    if (value is Array)
                    {
                        StringBuilder items = new StringBuilder();
                        foreach (object item in (Array)value)
                        {
                            items.Append(items.Length > 0 ? ", " : "").Append(item);
                        }
                        value = items.ToString();
                    }
                    sb.AppendLine(string.Format("{0}    {1}: {2}", indent, pi.Name, value));
                }
                // A blank line separates the drives.
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
