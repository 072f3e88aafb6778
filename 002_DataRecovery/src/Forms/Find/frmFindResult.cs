/*
 * Lists the elements a find produced on one drive and previews the selected one. It hands either
 * the selected elements or the whole list to Recovery.Go, keyed by the drive's file system. The
 * constructor sets localized texts, stores the drive and the list, and sizes the virtual list to
 * the list's count. Rows are built on demand from resultList by index, so the list must keep its
 * length while the form is open. On load the first row, if any, is selected and previewed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataRecovery.Classes;
using CommonLibrary.Helpers;
using DataRecovery.Components.Preview;
using System.Drawing;
using CommonLibrary.Components;

namespace DataRecovery.Forms.Find
{
    public partial class frmFindResult : Form
    {
        /// <summary>
        /// A list view index is an index into this list, both for building rows and for picking
        /// elements to preview or recover.
        /// </summary>
        List<FileSystemElement> resultList;
        Drive drive;

        public frmFindResult(Drive _drive, List<FileSystemElement> _resultList)
        {
            InitializeComponent();

            // init languages
            this.Text = Strings.FORMFINDRESULT_TITLE;
            lblTitle.Text = Strings.FORMFINDRESULT_TITLE;
            btnClose.Text = Strings.FORMFINDRESULT_BTNCLOSE;
            btnRecovery.Text = Strings.FORMFINDRESULT_BTNRECOVERY;
            clmName.Text = Strings.FORMFINDRESULT_CLMNAME;
            clmPath.Text = Strings.FORMFINDRESULT_CLMPATH;
            clmSize.Text = Strings.FORMFINDRESULT_CLMSIZE;
            clmDeleted.Text = Strings.FORMFINDRESULT_CLMDELETED;
            btnRecoverySelected.Text = Strings.STEPLOSTFILES_STEP3_BTNRECOVERY;

            miRecovery.Text = string.Format(Strings.PREVIEW_BTNRECOVERY, "");
            miRecovery.Click += new EventHandler(MiRecovery_Click);

            resultList = _resultList;
            drive = _drive;
            lblTitleDescription.Text = string.Format(Strings.FORMFINDRESULT_LBLTITLEDESCRIPTION, _drive.GetDriveName(), _resultList.Count);

            // In virtual mode the list view holds no items of its own, and VirtualListSize must
            // not exceed resultList.Count because RetrieveVirtualItem indexes resultList directly.
            lvSearchResult.VirtualMode = true;
            lvSearchResult.VirtualListSize = resultList.Count;
            lvSearchResult.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(lvSearchResult_RetrieveVirtualItem);
            lvSearchResult.SelectedIndexChanged += new EventHandler(lvSearchResult_SelectedIndexChanged);
            lvSearchResult.SmallImageList = ExtensionsHelper.images;

            this.Load += new EventHandler(frmFindResult_Load);

            btnClose.Click += new EventHandler(btnClose_Click);
            btnRecovery.Click += new EventHandler(btnRecovery_Click);
            btnRecoverySelected.Click += new EventHandler(BtnRecoverySelected_Click);
        }

        private void BtnRecoverySelected_Click(object sender, EventArgs e)
        {
            RecoverySelected();
        }

        private void MiRecovery_Click(object sender, EventArgs e)
        {
            RecoverySelected();
        }

        /// <summary>
        /// Builds a single-entry dictionary from the selected rows. MultiSelect is false, so it
        /// holds at most one element; with row 3 selected it holds resultList[3].
        /// </summary>
        private void RecoverySelected()
        {
            Dictionary<FileSystem, List<FileSystemElement>> tmpResult = new Dictionary<FileSystem, List<FileSystemElement>>();
            List<FileSystemElement> elements = new List<FileSystemElement>();

            for (int i = 0; i < lvSearchResult.SelectedIndices.Count; i++)
            {
                elements.Add(resultList[lvSearchResult.SelectedIndices[i]]);
            }

            // The dictionary is filled even when no row is selected; only the check below keeps an
            // empty selection away from Recovery.Go.
            tmpResult.Add(drive.fileSystem, elements);

            // With nothing selected, nothing is recovered.
            if (elements.Count > 0)
            {
                Recovery.Go(tmpResult, this);
            }
        }

        private void btnRecovery_Click(object sender, EventArgs e)
        {
            // Sends every result at once, with no check for an empty list.
            Recovery.Go(new Dictionary<FileSystem, List<FileSystemElement>> { { drive.fileSystem, resultList } }, this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmFindResult_Load(object sender, EventArgs e)
        {
            // An empty result has no index 0 to select.
            if (resultList.Count > 0)
            {
                lvSearchResult.SelectedIndices.Clear();
                lvSearchResult.SelectedIndices.Add(0);
                // The handler is called directly so the first element's preview is generated when
                // the form loads.
                lvSearchResult_SelectedIndexChanged(null, null);
            }
        }

        private void lvSearchResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvSearchResult.SelectedIndices.Count > 0)
            {
                // Only the first selected index is previewed.
                FileSystemElement element = resultList[lvSearchResult.SelectedIndices[0]];
                ucPreview.GeneratePreview(drive, element);
            }
        }

        /// <summary>
        /// Subitems are added in column order, Name, Deleted, Size, Path; the image index points
        /// into ExtensionsHelper.images, set as SmallImageList in the constructor.
        /// </summary>
        private void lvSearchResult_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = new ListViewItem();
            e.Item.Text = resultList[e.ItemIndex].Name;
            e.Item.SubItems.Add(resultList[e.ItemIndex].IsDeleted ? Strings.FORMFINDRESULT_ISDELETED : "");
            e.Item.SubItems.Add(Utils.SizeToStr(resultList[e.ItemIndex].Size));
            e.Item.SubItems.Add(resultList[e.ItemIndex].GetPath(drive.fileSystem));
            e.Item.ImageIndex = resultList[e.ItemIndex].Extension.GetDescription().ImageIndex;
        }
    }
}
