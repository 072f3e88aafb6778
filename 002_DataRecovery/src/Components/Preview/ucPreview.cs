/*
 * Hosts the preview of one file system element. At construction, a content preview in a buffered
 * panel and a property grid of the element are moved onto two tabs, with buttons under the content
 * to recover the element or open the hex viewer. GeneratePreview stores the drive and element that
 * both buttons act on. Until it has been called with valid input, the buttons do nothing.
 * KillThread passes straight through to the embedded file preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Preview = DataRecovery.Classes.Preview;
using CommonLibrary.Components;
using DataRecovery.Classes;
using DataRecovery.HexViewer;

namespace DataRecovery.Components.Preview
{
    /// <summary>
    /// The content preview of the selected element and its property grid, on two tabs.
    /// </summary>
    public class ucPreview : UserControl
    {
        ucPreviewFile previewFile;
        /// <summary>
        /// Set only by GeneratePreview. It is null until the first valid call, and the button
        /// handlers test for that.
        /// </summary>
        FileSystemElement element;
        Drive drive;

		private System.ComponentModel.IContainer components;

        public ucPreview()
        {
            InitializeComponent();

            // The content preview is created once and reused. Each GeneratePreview re-initialises
            // it instead of replacing it.
            previewFile = new ucPreviewFile();
            previewFile.Dock = System.Windows.Forms.DockStyle.Fill;
            bpPreviewContainer.Controls.Add(previewFile);
            // Must run after InitializeComponent, because it takes the designer's pgFile and
            // bpPreviewContainer and reparents them.
            AddTabsAndButtons();
        }

        /// <summary>
        /// Puts the content and the properties on two tabs, and the preview's own buttons under the
        /// content: recover this element, open it in the hex viewer.
        /// </summary>
        private void AddTabsAndButtons()
        {
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            TabPage tabPreview = new TabPage(Strings.PREVIEW_TABPREVIEW);
            TabPage tabProperties = new TabPage(Strings.PREVIEW_TABPROPERTIES);
            // Both designer controls are removed from this control before being placed on the
            // tabs. pgFile was docked Top by the designer and is switched to Fill so it fills the
            // Properties tab.
            Controls.Remove(bpPreviewContainer);
            Controls.Remove(pgFile);
            pgFile.Dock = DockStyle.Fill;
            tabPreview.Controls.Add(bpPreviewContainer);
            tabProperties.Controls.Add(pgFile);
            tabs.TabPages.Add(tabPreview);
            tabs.TabPages.Add(tabProperties);
            Controls.Add(tabs);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            Button btnRecovery = new Button();
            btnRecovery.AutoSize = true;
            // The resource string is formatted with an empty argument, so any placeholder in it is
            // left blank.
            btnRecovery.Text = string.Format(Strings.PREVIEW_BTNRECOVERY, "");
            btnRecovery.Click += new EventHandler(btnRecovery_Click);
            btnRecovery.Paint += new PaintEventHandler(btnRecovery_Paint);
            Button btnHexView = new Button();
            btnHexView.AutoSize = true;
            btnHexView.Text = Strings.PREVIEW_BTNHEXVIEW;
            btnHexView.Click += new EventHandler(btnHexView_Click);
            buttons.Controls.Add(btnRecovery);
            buttons.Controls.Add(btnHexView);
            // The button bar goes inside the preview panel, so it appears only on the Preview tab.
            bpPreviewContainer.Controls.Add(buttons);
        }

        private void btnRecovery_Click(object sender, EventArgs e)
        {
            // Recovery.Go takes a map from file system to the elements to recover. Here it holds
            // just the displayed element under the drive's file system.
            if (drive != null && drive.fileSystem != null && element != null)
            {
                Recovery.Go(
                    new Dictionary<FileSystem, List<FileSystemElement>> {
                        { drive.fileSystem, new List<FileSystemElement>{ element} }
                    }, this);
            }
        }

        private void btnHexView_Click(object sender, EventArgs e)
        {
            if (drive != null && element != null)
            {
                // The viewer always gets the drive, but it gets the element only when that element
                // is a file; for a folder it gets null. The dialog is modal to this control and is
                // disposed when it closes.
                using (frmHexViewer frm = new frmHexViewer(drive, element != null && element.IsFile ? element : null))
                    frm.ShowDialog(this);
            }
        }

        public void GeneratePreview(Drive _drive, FileSystemElement _fileSystemElement)
        {
            // A null drive, a drive without a file system, or a null element is ignored, and the
            // previously shown element stays displayed.
            if (_drive != null && _drive.fileSystem != null && _fileSystemElement != null)
            {
                drive = _drive;
                element = _fileSystemElement;
                pgFile.SelectedObject = element;
                previewFile.Init(drive, _fileSystemElement);
            }
        }

        public void KillThread()
        {
            if (previewFile != null)
                previewFile.KillThread();
        }

        private void btnRecovery_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		#endregion

		#region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.pgFile = new System.Windows.Forms.PropertyGrid();
			this.bpPreviewContainer = new CommonLibrary.Components.ucBufferedPanel();
			this.SuspendLayout();
			//
			// pgFile
			//
			this.pgFile.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.pgFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.pgFile.HelpVisible = false;
			this.pgFile.Location = new System.Drawing.Point(0, 0);
			this.pgFile.Name = "pgFile";
			this.pgFile.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.pgFile.Size = new System.Drawing.Size(381, 226);
			this.pgFile.TabIndex = 0;
			this.pgFile.ToolbarVisible = false;
			//
			// bpPreviewContainer
			//
			this.bpPreviewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bpPreviewContainer.Location = new System.Drawing.Point(0, 226);
			this.bpPreviewContainer.Margin = new System.Windows.Forms.Padding(0);
			this.bpPreviewContainer.Name = "bpPreviewContainer";
			this.bpPreviewContainer.Size = new System.Drawing.Size(381, 298);
			this.bpPreviewContainer.TabIndex = 3;
			//
			// ucPreview
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bpPreviewContainer);
			this.Controls.Add(this.pgFile);
			this.Name = "ucPreview";
			this.Size = new System.Drawing.Size(381, 524);
			this.ResumeLayout(false);

    }
		#endregion

		/// <summary>
		/// Created in InitializeComponent, then moved onto the tabs by AddTabsAndButtons.
		/// </summary>
		private PropertyGrid pgFile;
		private ucBufferedPanel bpPreviewContainer;
	}
}
