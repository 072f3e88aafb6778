namespace DataRecovery.Steps
{
	partial class StepLostFileResult
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepLostFileResult));
			this.tsResultMenu = new System.Windows.Forms.ToolStrip();
			this.btnRecovery = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnFilter = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnHideExists = new System.Windows.Forms.ToolStripMenuItem();
			this.btnHideZeroSize = new System.Windows.Forms.ToolStripMenuItem();
			this.btnWindow = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnHexView = new System.Windows.Forms.ToolStripMenuItem();
			this.btnStatistic = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFindFile = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.lblDelFile = new System.Windows.Forms.ToolStripLabel();
			this.lblFile = new System.Windows.Forms.ToolStripLabel();
			this.lblDelFolder = new System.Windows.Forms.ToolStripLabel();
			this.lblFolder = new System.Windows.Forms.ToolStripLabel();
			this.lblLehend = new System.Windows.Forms.ToolStripLabel();
			this.pnlRightContainer = new CommonLibrary.Components.ucBufferedPanel();
			this.ucWarningPanel = new CommonLibrary.Components.ucBufferedPanel();
			this.lblWarning = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.teFiles = new CommonLibrary.Components.Explorer.Tree.TreeExplorer();
			this.clmName = new CommonLibrary.Components.Explorer.Tree.TreeColumn();
			this.clmSize = new CommonLibrary.Components.Explorer.Tree.TreeColumn();
			this.cmTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miRecovery = new System.Windows.Forms.ToolStripMenuItem();
			this.miHexView = new System.Windows.Forms.ToolStripMenuItem();
			this._checkbox = new CommonLibrary.Components.Explorer.Tree.NodeControls.NodeCheckBox();
			this._ico = new CommonLibrary.Components.Explorer.Tree.NodeControls.NodeIcon();
			this._filename = new CommonLibrary.Components.Explorer.Tree.NodeControls.NodeTextBox();
			this._marker = new CommonLibrary.Components.Explorer.Tree.NodeControls.NodeIcon();
			this._filesize = new CommonLibrary.Components.Explorer.Tree.NodeControls.NodeTextBox();
			this.toolFilter = new System.Windows.Forms.ToolStrip();
			this.btnStandrt = new System.Windows.Forms.ToolStripButton();
			this.btnType = new System.Windows.Forms.ToolStripButton();
			this.lblTopSeparator = new System.Windows.Forms.Label();
			this.splLeft = new System.Windows.Forms.Splitter();
			this.preview = new DataRecovery.Components.Preview.ucPreview();
			this.tsResultMenu.SuspendLayout();
			this.pnlRightContainer.SuspendLayout();
			this.ucWarningPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.cmTreeMenu.SuspendLayout();
			this.toolFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsResultMenu
			// 
			this.tsResultMenu.AutoSize = false;
			this.tsResultMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsResultMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnRecovery,
			this.toolStripSeparator2,
			this.btnFilter,
			this.btnWindow,
			this.btnFindFile,
			this.toolStripSeparator1,
			this.lblDelFile,
			this.lblFile,
			this.lblDelFolder,
			this.lblFolder,
			this.lblLehend});
			this.tsResultMenu.Location = new System.Drawing.Point(10, 10);
			this.tsResultMenu.Name = "tsResultMenu";
			this.tsResultMenu.Padding = new System.Windows.Forms.Padding(0);
			this.tsResultMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsResultMenu.Size = new System.Drawing.Size(796, 32);
			this.tsResultMenu.TabIndex = 2;
			this.tsResultMenu.Text = "toolStrip1";
			// 
			// btnRecovery
			// 
			this.btnRecovery.BackColor = System.Drawing.Color.Red;
			this.btnRecovery.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.btnRecovery.ForeColor = System.Drawing.Color.White;
			this.btnRecovery.Image = global::DataRecovery.Properties.Resources.medical_bag;
			this.btnRecovery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRecovery.Name = "btnRecovery";
			this.btnRecovery.Padding = new System.Windows.Forms.Padding(3);
			this.btnRecovery.Size = new System.Drawing.Size(110, 29);
			this.btnRecovery.Text = "Recovery...";
			this.btnRecovery.Paint += new System.Windows.Forms.PaintEventHandler(this.btnRecovery_Paint);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
			// 
			// btnFilter
			// 
			this.btnFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnHideExists,
			this.btnHideZeroSize});
			this.btnFilter.Image = global::DataRecovery.Properties.Resources.funnel;
			this.btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(67, 29);
			this.btnFilter.Text = "Filters";
			// 
			// btnHideExists
			// 
			this.btnHideExists.Name = "btnHideExists";
			this.btnHideExists.Size = new System.Drawing.Size(196, 22);
			this.btnHideExists.Text = "Hide existing files";
			this.btnHideExists.Click += new System.EventHandler(this.hideExistingFilesToolStripMenuItem_Click);
			// 
			// btnHideZeroSize
			// 
			this.btnHideZeroSize.Name = "btnHideZeroSize";
			this.btnHideZeroSize.Size = new System.Drawing.Size(196, 22);
			this.btnHideZeroSize.Text = "Hide files with zero size";
			this.btnHideZeroSize.Click += new System.EventHandler(this.btnHideZeroSize_Click);
			// 
			// btnWindow
			// 
			this.btnWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnHexView,
			this.btnStatistic,
			this.toolStripMenuItem1,
			this.btnSettings});
			this.btnWindow.Image = ((System.Drawing.Image)(resources.GetObject("btnWindow.Image")));
			this.btnWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnWindow.Name = "btnWindow";
			this.btnWindow.Size = new System.Drawing.Size(64, 29);
			this.btnWindow.Text = "Window";
			// 
			// btnHexView
			// 
			this.btnHexView.Name = "btnHexView";
			this.btnHexView.Size = new System.Drawing.Size(141, 22);
			this.btnHexView.Text = "Hex Viewer...";
			// 
			// btnStatistic
			// 
			this.btnStatistic.Name = "btnStatistic";
			this.btnStatistic.Size = new System.Drawing.Size(141, 22);
			this.btnStatistic.Text = "Statistic...";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(138, 6);
			// 
			// btnSettings
			// 
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(141, 22);
			this.btnSettings.Text = "Settings...";
			// 
			// btnFindFile
			// 
			this.btnFindFile.Image = global::DataRecovery.Properties.Resources.data_view1;
			this.btnFindFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFindFile.Name = "btnFindFile";
			this.btnFindFile.Size = new System.Drawing.Size(80, 29);
			this.btnFindFile.Text = "Find File...";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
			// 
			// lblDelFile
			// 
			this.lblDelFile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lblDelFile.Image = global::DataRecovery.Properties.Resources.delete2;
			this.lblDelFile.Name = "lblDelFile";
			this.lblDelFile.Size = new System.Drawing.Size(82, 29);
			this.lblDelFile.Text = "Deleted file";
			// 
			// lblFile
			// 
			this.lblFile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lblFile.Image = global::DataRecovery.Properties.Resources.blue_document;
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(41, 29);
			this.lblFile.Text = "File";
			// 
			// lblDelFolder
			// 
			this.lblDelFolder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lblDelFolder.Image = global::DataRecovery.Properties.Resources.FolderRed;
			this.lblDelFolder.Name = "lblDelFolder";
			this.lblDelFolder.Size = new System.Drawing.Size(148, 29);
			this.lblDelFolder.Text = "Folder with deleted files";
			// 
			// lblFolder
			// 
			this.lblFolder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lblFolder.Image = global::DataRecovery.Properties.Resources.FolderClosed;
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(56, 29);
			this.lblFolder.Text = "Folder";
			// 
			// lblLehend
			// 
			this.lblLehend.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lblLehend.Margin = new System.Windows.Forms.Padding(50, 1, 0, 2);
			this.lblLehend.Name = "lblLehend";
			this.lblLehend.Size = new System.Drawing.Size(49, 29);
			this.lblLehend.Text = "Legend:";
			// 
			// pnlRightContainer
			// 
			this.pnlRightContainer.Controls.Add(this.preview);
			this.pnlRightContainer.Controls.Add(this.ucWarningPanel);
			this.pnlRightContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightContainer.Location = new System.Drawing.Point(462, 45);
			this.pnlRightContainer.Name = "pnlRightContainer";
			this.pnlRightContainer.Size = new System.Drawing.Size(344, 430);
			this.pnlRightContainer.TabIndex = 4;
			// 
			// ucWarningPanel
			// 
			this.ucWarningPanel.BackColor = System.Drawing.SystemColors.Info;
			this.ucWarningPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucWarningPanel.Controls.Add(this.lblWarning);
			this.ucWarningPanel.Controls.Add(this.pictureBox1);
			this.ucWarningPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ucWarningPanel.Location = new System.Drawing.Point(0, 367);
			this.ucWarningPanel.Name = "ucWarningPanel";
			this.ucWarningPanel.Padding = new System.Windows.Forms.Padding(20, 4, 3, 4);
			this.ucWarningPanel.Size = new System.Drawing.Size(344, 63);
			this.ucWarningPanel.TabIndex = 9;
			// 
			// lblWarning
			// 
			this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblWarning.AutoEllipsis = true;
			this.lblWarning.ForeColor = System.Drawing.SystemColors.InfoText;
			this.lblWarning.Location = new System.Drawing.Point(60, 1);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(276, 54);
			this.lblWarning.TabIndex = 1;
			this.lblWarning.Text = "If you haven't found the deleted files, execute full scanning of a disk.  For execute sector-wise search click Next button.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::DataRecovery.Properties.Resources.lamp;
			this.pictureBox1.Location = new System.Drawing.Point(6, 7);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// teFiles
			// 
			this.teFiles.BackColor = System.Drawing.SystemColors.Window;
			this.teFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.teFiles.Columns.Add(this.clmName);
			this.teFiles.Columns.Add(this.clmSize);
			this.teFiles.ContextMenuStrip = this.cmTreeMenu;
			this.teFiles.DefaultToolTipProvider = null;
			this.teFiles.Dock = System.Windows.Forms.DockStyle.Left;
			this.teFiles.DragDropMarkColor = System.Drawing.Color.Black;
			this.teFiles.FullRowSelect = true;
			this.teFiles.GridLineStyle = CommonLibrary.Components.Explorer.Tree.GridLineStyle.HorizontalAndVertical;
			this.teFiles.LineColor = System.Drawing.SystemColors.GrayText;
			this.teFiles.LoadOnDemand = true;
			this.teFiles.Location = new System.Drawing.Point(33, 42);
			this.teFiles.MinimumSize = new System.Drawing.Size(200, 200);
			this.teFiles.Model = null;
			this.teFiles.Name = "teFiles";
			this.teFiles.NodeControls.Add(this._checkbox);
			this.teFiles.NodeControls.Add(this._ico);
			this.teFiles.NodeControls.Add(this._filename);
			this.teFiles.NodeControls.Add(this._marker);
			this.teFiles.NodeControls.Add(this._filesize);
			this.teFiles.RowHeight = 20;
			this.teFiles.SelectedNode = null;
			this.teFiles.Size = new System.Drawing.Size(424, 433);
			this.teFiles.TabIndex = 3;
			this.teFiles.Text = "-";
			this.teFiles.UseColumns = true;
			this.teFiles.Expanding += new System.EventHandler<CommonLibrary.Components.Explorer.Tree.TreeExplorerEventArgs>(this.teFiles_Expanding);
			this.teFiles.Expanded += new System.EventHandler<CommonLibrary.Components.Explorer.Tree.TreeExplorerEventArgs>(this.teFiles_Expanded);
			// 
			// clmName
			// 
			this.clmName.Header = "Name";
			this.clmName.MinColumnWidth = 100;
			this.clmName.SortOrder = System.Windows.Forms.SortOrder.None;
			this.clmName.TooltipText = null;
			this.clmName.Width = 300;
			// 
			// clmSize
			// 
			this.clmSize.Header = "Size";
			this.clmSize.MinColumnWidth = 100;
			this.clmSize.SortOrder = System.Windows.Forms.SortOrder.None;
			this.clmSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.clmSize.TooltipText = null;
			this.clmSize.Width = 100;
			// 
			// cmTreeMenu
			// 
			this.cmTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miRecovery,
			this.miHexView});
			this.cmTreeMenu.Name = "cmTreeMenu";
			this.cmTreeMenu.Size = new System.Drawing.Size(142, 48);
			// 
			// miRecovery
			// 
			this.miRecovery.Name = "miRecovery";
			this.miRecovery.Size = new System.Drawing.Size(141, 22);
			this.miRecovery.Text = "Recovery...";
			// 
			// miHexView
			// 
			this.miHexView.Name = "miHexView";
			this.miHexView.Size = new System.Drawing.Size(141, 22);
			this.miHexView.Text = "Hex Viewer...";
			// 
			// _checkbox
			// 
			this._checkbox.DataPropertyName = "CheckState";
			this._checkbox.EditEnabled = true;
			this._checkbox.LeftMargin = 0;
			this._checkbox.ParentColumn = this.clmName;
			this._checkbox.ThreeState = true;
			// 
			// _ico
			// 
			this._ico.DataPropertyName = "Image";
			this._ico.LeftMargin = 5;
			this._ico.ParentColumn = this.clmName;
			this._ico.ScaleMode = CommonLibrary.Components.Explorer.Tree.ImageScaleMode.Clip;
			// 
			// _filename
			// 
			this._filename.DataPropertyName = "FileName";
			this._filename.IncrementalSearchEnabled = true;
			this._filename.LeftMargin = 5;
			this._filename.ParentColumn = this.clmName;
			this._filename.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// _marker
			// 
			this._marker.DataPropertyName = "DeletedMarker";
			this._marker.LeftMargin = 3;
			this._marker.ParentColumn = this.clmSize;
			this._marker.ScaleMode = CommonLibrary.Components.Explorer.Tree.ImageScaleMode.Clip;
			// 
			// _filesize
			// 
			this._filesize.DataPropertyName = "FileSize";
			this._filesize.IncrementalSearchEnabled = true;
			this._filesize.LeftMargin = 3;
			this._filesize.ParentColumn = this.clmSize;
			this._filesize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._filesize.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// toolFilter
			// 
			this.toolFilter.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnStandrt,
			this.btnType});
			this.toolFilter.Location = new System.Drawing.Point(10, 42);
			this.toolFilter.MaximumSize = new System.Drawing.Size(24, 0);
			this.toolFilter.Name = "toolFilter";
			this.toolFilter.Padding = new System.Windows.Forms.Padding(0);
			this.toolFilter.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolFilter.ShowItemToolTips = false;
			this.toolFilter.Size = new System.Drawing.Size(23, 433);
			this.toolFilter.TabIndex = 6;
			this.toolFilter.Text = "-";
			this.toolFilter.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
			// 
			// btnStandrt
			// 
			this.btnStandrt.Checked = true;
			this.btnStandrt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnStandrt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnStandrt.Image = global::DataRecovery.Properties.Resources.FolderClosed;
			this.btnStandrt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStandrt.Name = "btnStandrt";
			this.btnStandrt.Size = new System.Drawing.Size(22, 67);
			this.btnStandrt.Text = "Standart";
			this.btnStandrt.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
			this.btnStandrt.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnStandrt.CheckedChanged += new System.EventHandler(this.btnStandrt_CheckedChanged);
			this.btnStandrt.Click += new System.EventHandler(this.btnStandrt_Click);
			this.btnStandrt.Paint += new System.Windows.Forms.PaintEventHandler(this.btnStandrt_Paint);
			// 
			// btnType
			// 
			this.btnType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnType.Image = global::DataRecovery.Properties.Resources.document_music;
			this.btnType.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnType.Name = "btnType";
			this.btnType.Size = new System.Drawing.Size(22, 51);
			this.btnType.Text = "Type";
			this.btnType.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnType.CheckedChanged += new System.EventHandler(this.btnType_CheckedChanged);
			this.btnType.Click += new System.EventHandler(this.btnType_Click);
			this.btnType.Paint += new System.Windows.Forms.PaintEventHandler(this.btnType_Paint);
			// 
			// lblTopSeparator
			// 
			this.lblTopSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTopSeparator.Location = new System.Drawing.Point(457, 42);
			this.lblTopSeparator.Name = "lblTopSeparator";
			this.lblTopSeparator.Size = new System.Drawing.Size(349, 3);
			this.lblTopSeparator.TabIndex = 7;
			// 
			// splLeft
			// 
			this.splLeft.Location = new System.Drawing.Point(457, 45);
			this.splLeft.MinExtra = 100;
			this.splLeft.MinSize = 100;
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(5, 430);
			this.splLeft.TabIndex = 8;
			this.splLeft.TabStop = false;
			// 
			// preview
			// 
			this.preview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.preview.Location = new System.Drawing.Point(0, 0);
			this.preview.MinimumSize = new System.Drawing.Size(200, 200);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(344, 367);
			this.preview.TabIndex = 4;
			// 
			// StepLostFileResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlRightContainer);
			this.Controls.Add(this.splLeft);
			this.Controls.Add(this.lblTopSeparator);
			this.Controls.Add(this.teFiles);
			this.Controls.Add(this.toolFilter);
			this.Controls.Add(this.tsResultMenu);
			this.Name = "StepLostFileResult";
			this.Size = new System.Drawing.Size(816, 480);
			this.tsResultMenu.ResumeLayout(false);
			this.tsResultMenu.PerformLayout();
			this.pnlRightContainer.ResumeLayout(false);
			this.ucWarningPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.cmTreeMenu.ResumeLayout(false);
			this.toolFilter.ResumeLayout(false);
			this.toolFilter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private CommonLibrary.Components.ucBufferedPanel pnlRightContainer;
		private System.Windows.Forms.ToolStrip tsResultMenu;
		private CommonLibrary.Components.Explorer.Tree.TreeExplorer teFiles;
		private CommonLibrary.Components.Explorer.Tree.TreeColumn clmName;
		private CommonLibrary.Components.Explorer.Tree.TreeColumn clmSize;
		public CommonLibrary.Components.Explorer.Tree.NodeControls.NodeCheckBox _checkbox;
		public CommonLibrary.Components.Explorer.Tree.NodeControls.NodeIcon _ico;
		private CommonLibrary.Components.Explorer.Tree.NodeControls.NodeTextBox _filesize;
		private DataRecovery.Components.Preview.ucPreview preview;
		private System.Windows.Forms.ToolStripButton btnRecovery;
		private CommonLibrary.Components.Explorer.Tree.NodeControls.NodeIcon _marker;
		public CommonLibrary.Components.Explorer.Tree.NodeControls.NodeTextBox _filename;
		private System.Windows.Forms.ToolStripDropDownButton btnWindow;
		private System.Windows.Forms.ToolStripMenuItem btnHexView;
		private System.Windows.Forms.ToolStripMenuItem btnStatistic;
		private System.Windows.Forms.ToolStripDropDownButton btnFilter;
		private System.Windows.Forms.ToolStripMenuItem btnHideExists;
		private System.Windows.Forms.ToolStrip toolFilter;
		private System.Windows.Forms.ToolStripButton btnStandrt;
		private System.Windows.Forms.ToolStripButton btnType;
		private System.Windows.Forms.Label lblTopSeparator;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem btnSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnFindFile;
		private System.Windows.Forms.ContextMenuStrip cmTreeMenu;
		private System.Windows.Forms.ToolStripMenuItem miRecovery;
		private System.Windows.Forms.ToolStripMenuItem miHexView;
		private System.Windows.Forms.Splitter splLeft;
		private CommonLibrary.Components.ucBufferedPanel ucWarningPanel;
		private System.Windows.Forms.ToolStripMenuItem btnHideZeroSize;
		private System.Windows.Forms.ToolStripLabel lblLehend;
		private System.Windows.Forms.ToolStripLabel lblFolder;
		private System.Windows.Forms.ToolStripLabel lblDelFolder;
		private System.Windows.Forms.ToolStripLabel lblFile;
		private System.Windows.Forms.ToolStripLabel lblDelFile;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblWarning;
	}
}
