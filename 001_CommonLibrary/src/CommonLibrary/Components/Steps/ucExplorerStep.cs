/*
 * Wizard step that shows a checkable file-system tree and, when the user moves forward, turns the
 * checked folders into a list of files of type T through a modal PopulateForm. The constructor
 * stores the display options and builds the tree. It then wires tree check changes to the Next
 * button and to CheckStateChanged. InitExplorerParameters must run before InitExplorer, because
 * the tree is built from the stored fields; ReInitExplorer repeats that pair to rebuild the tree
 * with new options. Files, Directories and FilesSize are filled only after a confirmed forward
 * move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using CommonLibrary.Classes;
using CommonLibrary.Components.Explorer;
using CommonLibrary.Components.Explorer.Tree;
using CommonLibrary.Forms;

namespace CommonLibrary.Components.Steps
{
  public class ucExplorerStep<T> : ucStep
  {
    /// <summary>
    /// Total size reported by PopulateForm for the last collected set; it keeps its previous value
    /// when the dialog is cancelled.
    /// </summary>
    public long FilesSize { get; set; }
    public string FileMask { get; set; }
    public List<T> Files { get; set; }
    public List<DirectoryInfo> Directories { get; set; }
    public event EventHandler CheckStateChanged;
    /// <summary>
    /// Only stores options; the tree is not rebuilt until InitExplorer runs. A null or empty mask
    /// becomes "*.*", so FileMask is never empty afterwards.
    /// </summary>
    public void InitExplorerParameters(bool _showFiles, bool _showSystemIcons, string fileMask, bool _onlyDrives = false)
    {
        FileMask = string.IsNullOrEmpty(fileMask) ? "*.*" : fileMask;
        this.showSystemIcons = _showSystemIcons;
        this.showFiles = _showFiles;
        this.onlyDrives = _onlyDrives;
    }

    private string defaultTitle = "";
    private bool onlyDrives = false;
    private bool showSystemIcons = true;
    private bool showFiles = true;
    public ucExplorerStep(bool _showFiles, bool _showSystemIcons, string fileMask, bool _onlyDrives = false) : base()
    {
      InitializeComponent();
      treeExplorer.clmName.Header = Strings.EXPLORER_CLMNAME;
      treeExplorer.clmAdditional.Header = Strings.EXPLORER_ADDITIONAL;
      
      this.InitExplorerParameters(_showFiles,_showSystemIcons,fileMask, _onlyDrives);
      this.InitExplorer();
      treeExplorer.CheckChanged += new EventHandler(ucExplorerStep_CheckChanged);
      this.BeforeStepChange += new BeforeStepChangeEventHandler(ucExplorerStep_BeforeStepChange);
    }

    public void ReInitExplorer(bool _showFiles, bool _showSystemIcons, string fileMask, bool _onlyDrives = false)
    {
        this.InitExplorerParameters(_showFiles, _showSystemIcons, fileMask, _onlyDrives);
        this.InitExplorer();
    }

    /// <summary>
    /// Passes the stored options to the tree; the third argument is always true here.
    /// </summary>
    public void InitExplorer()
    {
        treeExplorer.InitExplorer(this.showFiles,this.showSystemIcons, true, FileMask, this.onlyDrives);
    }

    /// <summary>
    /// Acts only on forward moves; backward moves pass through untouched. It cancels the move when
    /// the dialog is not confirmed with OK or finds no files, so later steps can rely on Files
    /// holding at least one item.
    /// </summary>
    public virtual void ucExplorerStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
    {
        if (next)
        {
            // The folder list comes from the tree's model cast to ExplorerModel; the using block
            // disposes the dialog on every exit, including the early returns.
            using (PopulateForm<T> populateForm = new PopulateForm<T>((treeExplorer.Model as ExplorerModel).GetFoldersForSearch(treeExplorer), FileMask))
            {
                if(populateForm.ShowDialog(this.FindForm()) == System.Windows.Forms.DialogResult.OK)
                {
                    FilesSize = populateForm.FilesSize;
                    // Copies the dialog's dictionary values into new lists, which remain usable
                    // after the dialog is disposed.
                    Files = new List<T>(populateForm.Files.Values);
                    Directories = new List<DirectoryInfo>(populateForm.Directories.Values);
                    // Example: a search whose mask matches nothing gives Count 0, shows a notice
                    // and keeps the wizard on this step.
                    if (Files != null && Files.Count == 0 || Files == null)
                    {
                        MessageBox.Show(this.FindForm(), Strings.MESSAGE_NOFILES, Strings.MESSAGE_TITLE_ATTENTION);
                        cancel = true;
                        return;
                    }
                }
                else
                {
                    cancel = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Next is enabled only while at least one node is checked; without a wizard ancestor only the
    /// event is raised, with the tree as sender and null arguments.
    /// </summary>
    private void ucExplorerStep_CheckChanged(object sender, EventArgs e)
    {
        ucWizard wizard = GetWizard();
        if(wizard!=null)
            wizard.wizardControl.btnNext.Enabled = (treeExplorer.Model as ExplorerModel).CheckedNodes.Count>0;

        if (CheckStateChanged != null)
            CheckStateChanged(treeExplorer,null);
    }

    /// <summary>
    /// Calling the check handler with nulls re-syncs Next with the current checks every time the
    /// step is shown, before base.ShowStep pushes the titles; this step expects a ucWizard ancestor
    /// when shown.
    /// </summary>
    public override void ShowStep()
    {
        this.GetWizard().wizardControl.btnBack.Enabled = true;
        ucExplorerStep_CheckChanged(null, null);
        base.ShowStep();
    }

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Tree whose ExplorerModel supplies both the checked-node count and the folders to search.
    /// </summary>
    private CommonLibrary.Components.Explorer.Tree.TreeExplorerAdwance treeExplorer;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.treeExplorer = new CommonLibrary.Components.Explorer.Tree.TreeExplorerAdwance();
            this.SuspendLayout();
            // 
            // treeExplorer
            // 
            this.treeExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeExplorer.AsyncExpanding = true;
            this.treeExplorer.BackColor = System.Drawing.SystemColors.Window;
            this.treeExplorer.DefaultToolTipProvider = null;
            this.treeExplorer.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeExplorer.FullRowSelect = true;
            this.treeExplorer.GridLineStyle = CommonLibrary.Components.Explorer.Tree.GridLineStyle.HorizontalAndVertical;
            this.treeExplorer.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeExplorer.LoadOnDemand = true;
            this.treeExplorer.Location = new System.Drawing.Point(13, 13);
            this.treeExplorer.Model = null;
            this.treeExplorer.Name = "treeExplorer";
            this.treeExplorer.RowHeight = 20;
            this.treeExplorer.SelectedNode = null;
            this.treeExplorer.ShowNodeToolTips = true;
            this.treeExplorer.Size = new System.Drawing.Size(761, 477);
            this.treeExplorer.TabIndex = 2;
            this.treeExplorer.Text = "TreeExplorer";
            this.treeExplorer.UseColumns = true;
            // 
            // ucExplorerStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeExplorer);
            this.Name = "ucExplorerStep";
            this.Size = new System.Drawing.Size(787, 498);
            this.ResumeLayout(false);

    }
    #endregion
  }
}
