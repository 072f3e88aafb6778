/*
 * Shows the scan results for one drive as a checkable tree of found and deleted items, with a
 * preview pane, and drives the recovery of what the user marks. The caller sets selectedDrive, and
 * can set modelType, before ShowStep; InitExplorer then builds a LostFileResultModel from them and
 * the two "show" settings. modelType is shared state: it picks the tree layout and also decides
 * how node references are resolved in GetSelectedElement and FindFileElements. Recovery walks the
 * tree's check states into a per-file-system dictionary of elements and hands it to Recovery.Go,
 * falling back to the selected file when nothing is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CommonLibrary;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Explorer.Tree;
using CommonLibrary.Components.Explorer.Tree.NodeControls;
using CommonLibrary.Components.Settings;
using CommonLibrary.Forms;

using DataRecovery.Classes;
using DataRecovery.Components.Preview;
using DataRecovery.Forms.Find;
using DataRecovery.HexViewer;

using HexplorerComponents.Classes;



namespace DataRecovery.Steps
{
	public partial class StepLostFileResult : CommonLibrary.Components.Steps.ucStep
	{
		public BackgroundWorker generateTreeWorker;
		
		/// <summary>
		/// Drive whose file system the tree shows; ShowStep reads selectedDrive.fileSystem, so it
		/// must be set before the step is shown.
		/// </summary>
		public Drive selectedDrive;
		/// <summary>
		/// Current tree layout, Explorer by default; it survives rebuilds, so toggling filters
		/// keeps the chosen view.
		/// </summary>
		public LostFileResultModel.ModelType modelType = LostFileResultModel.ModelType.Explorer;
		
		public StepLostFileResult() : base()
		{
			InitializeComponent();

			// Replaces the designer's fixed captions with localized strings; the legend, menu and
			// column texts below follow the same pattern.
			btnType.Text = Strings.STEPLOSTFILES_STEP3_BTNTYPE;
			btnStandrt.Text = Strings.STEPLOSTFILES_STEP3_BTNSTANDRT;
			this.clmName.Header = Strings.STEPLOSTFILES_STEP3_CLMNAME;
			this.clmSize.Header = Strings.STEPLOSTFILES_STEP3_CLMSIZE;
			this.btnRecovery.Text = Strings.STEPLOSTFILES_STEP3_BTNRECOVERY;
			this.btnFilter.Text = Strings.STEPLOSTFILES_STEP3_BTNFILTER;
			this.btnHideExists.Text = Strings.STEPLOSTFILES_STEP3_BTNHIDEEXISTS;
			this.btnHideZeroSize.Text = Strings.STEPLOSTFILES_STEP3_BTNHIDEZEROSIZE;
			this.btnWindow.Text = Strings.STEPLOSTFILES_STEP3_BTNWINDOW;
			this.btnHexView.Text = Strings.STEPLOSTFILES_STEP3_BTNHEXVIEW;
			this.btnStatistic.Text = Strings.STEPLOSTFILES_STEP3_BTNSTATISTIC2;
			this.btnSettings.Text = Strings.STEPLOSTFILES_STEP3_BTNSETTINGS;
			this.btnFindFile.Text = Strings.STEPLOSTFILES_STEP3_BTNFINDFILE;
			lblWarning.Text = Strings.MSG_FASTSCANNOTFOUND;
			// The recovery format string gets an empty argument here because the context-menu item
			// has no file name to insert.
			this.miRecovery.Text = string.Format(Strings.PREVIEW_BTNRECOVERY, "");
			this.miHexView.Text = Strings.PREVIEW_BTNHEXVIEW;
			
			lblLehend.Text = Strings.STEPLOSTFILES_STEP3_LEGEND_LEGEND;
			lblFolder.Text = Strings.STEPLOSTFILES_STEP3_LEGEND_FOLDER;
			lblDelFolder.Text = Strings.STEPLOSTFILES_STEP3_LEGEND_DELFLD;
			lblFile.Text = Strings.STEPLOSTFILES_STEP3_LEGEND_FILE;
			lblDelFile.Text = Strings.STEPLOSTFILES_STEP3_LEGEND_DELFILE;

			// Handlers the designer does not wire are attached here; the paint, click and expand
			// handlers come from InitializeComponent.
			teFiles.SelectionChanged += new EventHandler(teFiles_SelectionChanged);

			btnFilter.DropDownOpening += new EventHandler(btnView_DropDownOpening);
			btnHexView.Click += new EventHandler(btnViewHex_Click);
			btnStatistic.Click += new EventHandler(btnStatistic_Click);
			btnSettings.Click += new EventHandler(btnSettings_Click);

			_filename.DrawText += this._filename_DrawText;
			
			this.Disposed += new EventHandler(StepLostFileResult_Disposed);
			this.tsResultMenu.Paint += new PaintEventHandler(toolFilter_Paint);
			// Both strips share one paint handler so they get the same flat background.
			this.toolFilter.Paint += new PaintEventHandler(toolFilter_Paint);
			btnFindFile.Click += new EventHandler(btnFindFile_Click);
			btnRecovery.Click += new EventHandler(btnRecovery_Click);
			BeforeStepChange += new CommonLibrary.Components.Steps.ucStep.BeforeStepChangeEventHandler(StepLostFileResult_BeforeStepChange);
			cmTreeMenu.Opening += new CancelEventHandler(CmTreeMenu_Opening);
			btnWindow.DropDownOpening += new EventHandler(btnWindow_DropDownOpening);
			miRecovery.Click += new EventHandler(miRecovery_Click);
			miHexView.Click += new EventHandler(miHexView_Click);
		}


		#region Context menu events
		/// <summary>
		/// The recovery item is hidden first and shown only for a selected file on a drive with a
		/// loaded file system; any exception leaves it hidden.
		/// </summary>
		void CmTreeMenu_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				miRecovery.Visible = false;
				LostFileResultNode node = GetLostFileResultNode();
				if (node != null && node.Drive != null && node.Drive.fileSystem != null)
				{
					FileSystemElement el = GetSelectedElement(node);
					if (el != null && el.IsFile) miRecovery.Visible = true;
				}
			}
			catch { }
		}
		
		void miHexView_Click(object sender, EventArgs e)
		{
			try
			{
				LostFileResultNode node = GetLostFileResultNode();
				if (node != null && node.Drive != null)
				{
					FileSystemElement el = GetSelectedElement(node);
					if (el != null)
					{
						// Folders open the hex viewer with a null element, so only the drive is
						// passed for them.
						using (HexViewer.frmHexViewer frmHexViewer = new frmHexViewer(node.Drive, el != null && el.IsFile ? el : null))
							frmHexViewer.ShowDialog(this);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		void miRecovery_Click(object sender, EventArgs e)
		{
			try
			{
				LostFileResultNode node = GetLostFileResultNode();
				if (node != null && node.Drive != null && node.Drive.fileSystem != null)
				{
					FileSystemElement el = GetSelectedElement(node);
					if (el != null && el.IsFile)
					{
						Recovery.Go(new Dictionary<FileSystem, List<FileSystemElement> >{{node.Drive.fileSystem, new List<FileSystemElement>{el}}}, this);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
		/// <summary>
		/// Hex view and statistics are enabled only while a tree node carrying a LostFileResultNode
		/// is selected.
		/// </summary>
		void btnWindow_DropDownOpening(object sender, EventArgs e)
		{
			if (GetLostFileResultNode() != null)
			{
				btnHexView.Enabled = true;
				btnStatistic.Enabled = true;
				return;
			}
			btnHexView.Enabled = false;
			btnStatistic.Enabled = false;
		}
		/// <summary>
		/// Moving on before anything was recovered is confirmed first.
		/// </summary>
		void StepLostFileResult_BeforeStepChange(CommonLibrary.Components.Steps.ucStep step, bool next, ref bool cancel)
		{
			if (next && !Recovery.isRecovered && MessageBox.Show(this, CommonLibrary.Strings.MESSAGE_NORESTORING, CommonLibrary.Strings.MESSAGE_TITLE_CONFIRMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				cancel = true;
			}
		}
		
		void StepLostFileResult_Disposed(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Deleted elements get a red text colour; selected rows are left alone so the tree's own
		/// selection colours stay readable.
		/// </summary>
		private void _filename_DrawText(object sender, DrawEventArgs e)
		{
			if (!e.Node.IsSelected)
			{
				LostFileResultNode node = e.Node.Tag as LostFileResultNode;
				if (node != null && node.Drive != null && node.Drive.fileSystem != null)
				{
					FileSystemElement fse = node.Drive.fileSystem.GetFileSystemElement(node.Reference);
					if (fse != null && fse.IsDeleted) e.TextColor = Color.FromArgb(203, 3, 1);
				}
			}
		}




		/// <summary>
		/// Back is disabled on this step; the tree is rebuilt only when the wizard reports
		/// IsNextStep, so it is otherwise kept as it was.
		/// </summary>
		public override void ShowStep()
		{
			CommonLibrary.Components.ucWizard wizard = GetWizard();
			wizard.wizardControl.btnBack.Enabled = false;
			if(wizard.IsNextStep) InitExplorer();
			wizard.wizardControl.btnNext.Enabled = true;
			switch (modelType)
			{
				case LostFileResultModel.ModelType.Explorer :
					// The vertical view buttons are synced with modelType so the checked button
					// matches the layout InitExplorer just used.
					ResetCheck(this.btnStandrt);
					break;
				case LostFileResultModel.ModelType.FileTypes :
					ResetCheck(this.btnType);
					break;
			}
			
			base.ShowStep();
			// The hint suggesting a full scan appears only while the file system has no fullScan
			// result.
			ucWarningPanel.Visible = (selectedDrive.fileSystem.fullScan == null);
		}
		/// <summary>
		/// Clears the tree and builds a fresh model, so earlier check marks and expansion do not
		/// carry over.
		/// </summary>
		private void InitExplorer()
		{
			teFiles.Clear();
			teFiles.Model = new LostFileResultModel(this._checkbox, this.selectedDrive, BaseSettings<Settings>.GetSettings().ShowExistingFiles, BaseSettings<Settings>.GetSettings().ShowZeroSizeFiles, this.modelType);

            // Expand all first level folders
            if (teFiles.Root != null && teFiles.Root.Children.Count > 0)
            {
                // Each first-level node is expanded and the first is selected, so the user sees
                // content without clicking.
                foreach (TreeNodeAdv child in teFiles.Root.Children)
                {
                    child.Expand();
                }
                teFiles.SelectedNode = teFiles.Root.Children[0];
            }
		}

		/// <summary>
		/// A zero reference is looked up in the table that matches the current view; any other
		/// reference is tried as a file-system element first, then as a type-system element.
		/// </summary>
		private FileSystemElement GetSelectedElement(LostFileResultNode node)
		{
			FileSystemElement el = null;
			if (node.Reference == 0)
			{
				if (this.modelType == LostFileResultModel.ModelType.Explorer)
					el = node.Drive.fileSystem.GetFileSystemElement(node.Reference);
				if (this.modelType == LostFileResultModel.ModelType.FileTypes)
					el = node.Drive.fileSystem.GetTypeSystemElement(node.Reference);
			}
			else
			{
				if (el == null)
					el = node.Drive.fileSystem.GetFileSystemElement(node.Reference);
				if (el == null)
					el = node.Drive.fileSystem.GetTypeSystemElement(node.Reference);
			}
			return el;
		}
		/// <summary>
		/// Each selection change regenerates the preview for the selected element, which may be
		/// null when neither lookup finds it.
		/// </summary>
		private void teFiles_SelectionChanged(object sender, EventArgs e)
		{
			LostFileResultNode node = GetLostFileResultNode();
			if (node != null)
			{
				GeneratePreview(node.Drive, GetSelectedElement(node));
			}
		}
		private void toolFilter_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.FillRectangle(SystemBrushes.Control, e.ClipRectangle);
		}
		/// <summary>
		/// Wired to the Filters drop-down; it also refreshes the statistics caption with the drive
		/// name and mirrors the settings, the hide items being checked when the matching Show
		/// setting is false.
		/// </summary>
		private void btnView_DropDownOpening(object sender, EventArgs e)
		{
			LostFileResultNode node = GetLostFileResultNode();
			if (node != null)
				btnStatistic.Text = string.Format(Strings.STEPLOSTFILES_STEP3_BTNSTATISTIC, node.Drive.GetDriveName());
			
			btnStatistic.Enabled = btnHexView.Enabled = (node != null);
			btnHideExists.Checked = !BaseSettings<Settings>.GetSettings().ShowExistingFiles;
			btnHideZeroSize.Checked = !BaseSettings<Settings>.GetSettings().ShowZeroSizeFiles;
		}

		private void btnViewHex_Click(object sender, EventArgs e)
		{
			LostFileResultNode node = GetLostFileResultNode();
			if (node != null)
			{
				// Unlike the context-menu version this resolves the reference through
				// GetFileSystemElement only and has no error handler.
				FileSystemElement el = node.Drive.fileSystem.GetFileSystemElement(node.Reference);
				using (HexViewer.frmHexViewer frmHexViewer = new frmHexViewer(node.Drive, el != null && el.IsFile ? el : null))
					frmHexViewer.ShowDialog(this);
			}
		}
		private void btnStatistic_Click(object sender, EventArgs e)
		{
			LostFileResultNode node = GetLostFileResultNode();
			if (node != null && node.Drive != null && node.Drive.fileSystem != null)
			{
				using (DataRecovery.Components.Statistic.frmStatistic frm = new DataRecovery.Components.Statistic.frmStatistic(node.Drive))
					frm.ShowDialog(this);
			}
		}
		/// <summary>
		/// Flips the setting, updates the check mark, saves the settings and rebuilds the tree with
		/// the new filter.
		/// </summary>
		private void hideExistingFilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			BaseSettings<Settings>.GetSettings().ShowExistingFiles = !BaseSettings<Settings>.GetSettings().ShowExistingFiles;
			btnHideExists.Checked = !BaseSettings<Settings>.GetSettings().ShowExistingFiles;
			BaseSettings<Settings>.GetSettings().Save();
			InitExplorer();
		}
		/// <summary>
		/// Same toggle, save and rebuild sequence as the existing-files filter, for zero-size
		/// files.
		/// </summary>
		private void btnHideZeroSize_Click(object sender, EventArgs e)
		{
			BaseSettings<Settings>.GetSettings().ShowZeroSizeFiles = !BaseSettings<Settings>.GetSettings().ShowZeroSizeFiles;
			btnHideZeroSize.Checked = !BaseSettings<Settings>.GetSettings().ShowZeroSizeFiles;
			BaseSettings<Settings>.GetSettings().Save();
			InitExplorer();
		}
		private void btnSettings_Click(object sender, EventArgs e)
		{
			SettingsForm _settings = new SettingsForm(typeof(ucCommonSettings));
			_settings.ShowDialog(this.FindForm());
		}


		private void GeneratePreview(Drive _drive, FileSystemElement _fileSystemElement)
		{
			preview.GeneratePreview(_drive, _fileSystemElement);
		}
		/// <summary>
		/// Returns null when nothing is selected or the selected node's Tag is not a
		/// LostFileResultNode; every caller checks for that.
		/// </summary>
		private LostFileResultNode GetLostFileResultNode()
		{
			LostFileResultNode node = null;
			TreeNodeAdv fileNode = teFiles.SelectedNode;
			if (fileNode != null && fileNode.Tag is LostFileResultNode) node = fileNode.Tag as LostFileResultNode;
			return node;
		}
		/// <summary>
		/// Clicking the already active view does nothing, so the tree is not rebuilt needlessly.
		/// </summary>
		private void btnStandrt_Click(object sender, EventArgs e)
		{
			if (this.modelType != LostFileResultModel.ModelType.Explorer)
			{
				this.modelType = LostFileResultModel.ModelType.Explorer;
				InitExplorer();
				ResetCheck(sender);
			}
		}

		private void btnType_Click(object sender, EventArgs e)
		{
			if (this.modelType != LostFileResultModel.ModelType.FileTypes)
			{
				this.modelType = LostFileResultModel.ModelType.FileTypes;
				InitExplorer();
				ResetCheck(sender);
			}
		}

		/// <summary>
		/// Works like a radio group: only exact ToolStripButton items are touched, the clicked one
		/// checked and every other unchecked.
		/// </summary>
		private void ResetCheck(object sender)
		{
			foreach (object item in toolFilter.Items)
			{
				if (item.GetType() == typeof(ToolStripButton))
				{
					if (item != sender) (item as ToolStripButton).CheckState = CheckState.Unchecked;
					else (item as ToolStripButton).CheckState = CheckState.Checked;
				}
			}
		}

		#region File find
		/// <summary>
		/// The results form gets the drive chosen in the find dialog, which may differ from
		/// selectedDrive; it opens only when the search returned at least one hit.
		/// </summary>
		void btnFindFile_Click(object sender, EventArgs e)
		{
			try
			{
				using (frmFind frm = new frmFind(this.selectedDrive))
				{
					frm.ShowDialog(this);
					if (frm.resultList != null && frm.resultList.Count > 0)
					{
						using (DataRecovery.Forms.Find.frmFindResult frmFindResult = new DataRecovery.Forms.Find.frmFindResult(frm.selectedDrive, frm.resultList))
							frmFindResult.ShowDialog(this);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Collects files depth-first: subfolders first, then the folder's own files. Example:
		/// folder A holding subfolder B with f1, plus its own file f2, yields f1 then f2.
		/// </summary>
		void FindFileElements(FileSystem fileSystem, FileSystemElement element, List<FileSystemElement> files)
		{
			if (element != null)
			{
				if (element.IsFile) files.Add(element);
				else
				{
					foreach (ulong elFolder in element.Folders)
					{
						FileSystemElement elItem = null;
						// Subfolder references are resolved in the table matching the view; file
						// references always go through GetFileSystemElement.
						switch (this.modelType)
						{
							case LostFileResultModel.ModelType.Explorer :
								elItem = fileSystem.GetFileSystemElement(elFolder);
								break;
							case LostFileResultModel.ModelType.FileTypes :
								elItem = fileSystem.GetTypeSystemElement(elFolder);
								break;
						}
						if (elItem != null) FindFileElements(fileSystem, elItem, files);
					}
					foreach (ulong elFile in element.Files)
						files.Add(fileSystem.GetFileSystemElement(elFile));
				}
			}
		}
		/// <summary>
		/// One list per file system is kept, so several checked nodes on the same drive append to
		/// the same list.
		/// </summary>
		void GenerateList(LostFileResultNode node, Dictionary<FileSystem, List<FileSystemElement>> files)
		{
			FileSystemElement element = node.GetFileSystemElement(this.modelType);

			if (element != null)
			{
				if (!files.ContainsKey(node.Drive.fileSystem)) files.Add(node.Drive.fileSystem, new List<FileSystemElement>());
				FindFileElements(node.Drive.fileSystem, element, files[node.Drive.fileSystem]);
			}
		}
		/// <summary>
		/// Checked nodes contribute their whole subtree; indeterminate nodes are searched child by
		/// child; unchecked nodes are skipped with everything below them.
		/// </summary>
		void FindCheckedNode(TreeNodeAdv rawnode, Dictionary<FileSystem, List<FileSystemElement>> files)
		{
			LostFileResultNode node = rawnode.Tag as LostFileResultNode;
			if (node != null && node.CheckState != CheckState.Unchecked)
			{
				if (node.CheckState == CheckState.Checked)
				{
					GenerateList(node, files);
				}
				else
				{
					foreach (TreeNodeAdv nod in rawnode.Children)
						FindCheckedNode(nod, files);
				}
			}
		}
		/// <summary>
		/// Builds the recovery set from every root's checked subtree before deciding whether to
		/// recover or to fall back.
		/// </summary>
		void btnRecovery_Click(object sender, EventArgs e)
		{
			bool showMessage = false;
			Dictionary<FileSystem, List<FileSystemElement>> files = new Dictionary<FileSystem, List<FileSystemElement>>();
			foreach (TreeNodeAdv root in ((TreeExplorer)teFiles).Root.Children)
			{
				FindCheckedNode(root, files);
			}
			if (files.Count > 0)
			{
				try
				{
					// A recovery that stopped on an error, which its dialog shows, keeps the check
					// marks, so the same files can be recovered again. Any exception is ignored.
					if (!Recovery.Go(files, this)) return;
				}
				catch { }
				// Otherwise every check mark is reset after a recovery attempt, so a second click
				// starts from an empty selection.
				foreach (TreeNodeAdv node in ((TreeExplorer)teFiles).AllNodes)
				{
					LostFileResultNode res = node.Tag as LostFileResultNode;
					if (res != null && res.CheckState != CheckState.Unchecked) res.CheckState = CheckState.Unchecked;
				}
				((TreeExplorer)teFiles).Invalidate();
			}
			else
			{
				// With nothing checked, a selected node with a nonzero reference is recovered
				// through the context-menu path, which acts only if it resolves to a file;
				// otherwise the user is asked to mark files.
				if (((TreeExplorer)teFiles).SelectedNode != null)
				{
					LostFileResultNode rn = ((TreeExplorer)teFiles).SelectedNode.Tag as LostFileResultNode;
					if (rn != null && rn.Reference != 0)
						miRecovery_Click(null, null);
					else
						showMessage = true;
				}
				else
					showMessage = true;
			}
			if (showMessage)
				MessageBox.Show(this, Strings.STEPLOSTFILES_STEP3_MARKFILES, CommonLibrary.Strings.MESSAGE_TITLE_ATTENTION);
		}
		#endregion

		#region BtnPaint
		private void btnRecovery_Paint(object sender, PaintEventArgs e)
		{
			// The border is drawn one pixel inside the clip area, because DrawRectangle also
			// paints the right and bottom edges.
			e.Graphics.DrawRectangle(Pens.Black, new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1));
		}
		private void btnStandrt_Paint(object sender, PaintEventArgs e)
		{
		}
		private void btnType_Paint(object sender, PaintEventArgs e)
		{
		}
		#endregion

		private void btnStandrt_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void btnType_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shows a wait cursor while a node expands, since children are loaded on demand; Expanded
		/// restores the arrow.
		/// </summary>
		private void teFiles_Expanding(object sender, TreeExplorerEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
		}

		private void teFiles_Expanded(object sender, TreeExplorerEventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}
	}
}
