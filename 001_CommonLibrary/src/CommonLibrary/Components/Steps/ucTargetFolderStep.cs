/*
 * Wizard step where the user chooses whether output goes next to the source files or into a chosen
 * folder, and whether to keep the folder structure. ShowStep loads the choices from
 * TargetFolderSettings. When no folder is stored, it falls back to a folder named after the
 * product under the Personal special folder. BeforeStepChange writes the choices back and saves
 * them on every move. It then validates the folder only on forward moves with the chosen-folder
 * option. The finish step reads the same settings type to open the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.Classes;

namespace CommonLibrary.Components.Steps
{
  public class ucTargetFolderStep : ucStep
  {
    /// <summary>
    /// Controls only the checkbox's visibility; its value always comes from and goes back to
    /// settings.
    /// </summary>
    private bool keepfolderstructureenable;
    private bool sourcefolderenable = true;
    /// <summary>
    /// Loaded once when the step is constructed and reused on every show and save.
    /// </summary>
    private TargetFolderSettings settings = CommonLibrary.BaseClasses.BaseSettings<TargetFolderSettings>.GetSettings();

    /// <summary>
    /// Passing false for sourceFolderEnable hides the source-folder option and forces the
    /// chosen-folder mode in ShowStep.
    /// </summary>
    public ucTargetFolderStep(bool sourceFolderEnable = true, bool keepFolderStructureEnable = false)
      : base()
    {
        InitializeComponent();
        keepfolderstructureenable = keepFolderStructureEnable;
        sourcefolderenable = sourceFolderEnable;
        rbSelectedFolder.CheckedChanged += new EventHandler(rbSelectedFolder_CheckedChanged);

        this.BeforeStepChange += new BeforeStepChangeEventHandler(ucTargetFolderStep_BeforeStepChange);
        btnBrowse.Click += new EventHandler(btnBrowse_Click);

        rbSelectedFolder.Text = Strings.TARGETFOLDER_SAVEINNEW;
        rbSourceFolder.Text = Strings.TARGETFOLDER_SAVEINOLD;
        btnBrowse.Text = Strings.BUTTON_BROWSE;
        cbKeepTheFolderStructure.Text = Strings.TARGETFOLDER_KEEPSTUCT;
    }

      /// <summary>
      /// Settings are saved before validation and on backward moves too, so the entered path is
      /// kept even when the move is cancelled. On a forward move an empty path cancels with a
      /// message. A missing folder asks OK or Cancel: OK creates the folder and Cancel cancels the
      /// move. Any exception from the check or the creation is shown and cancels.
      /// </summary>
      private void ucTargetFolderStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
      {
          settings.TargetFolder = tbFolderPath.Text;
          settings.SaveInTarget = rbSelectedFolder.Checked;
          settings.KeepTheFolderStructure = cbKeepTheFolderStructure.Checked;
          settings.Save();
          if (next && rbSelectedFolder.Checked)
            {
                if(string.IsNullOrEmpty(tbFolderPath.Text))
                {
                    MessageBox.Show(this,Strings.TARGETFOLDER_INVALID);
                    cancel = true;
                    return;
                }
              try
              {
                  if (!Directory.Exists(tbFolderPath.Text))
                  {
                      DialogResult result = MessageBox.Show(Strings.MESSAGE_FOLDNOTEXISTS, Strings.MESSAGE_TITLE_FOLDNOTEXISTS, MessageBoxButtons.OKCancel);
                      if (result == DialogResult.Cancel)
                      {
                          cancel = true;
                      }
                      else if (result == DialogResult.OK)
                      {
                          Directory.CreateDirectory(tbFolderPath.Text);
                      }
                  }
              }
              catch (Exception ex)
              {
                  MessageBox.Show(this.FindForm(), ex.Message);
                  cancel = true;
              }
            }
      }

    /// <summary>
    /// The dialog starts at the current path when there is one; the text box changes only on OK.
    /// </summary>
    void btnBrowse_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog fb = new FolderBrowserDialog();
        if (!string.IsNullOrEmpty(tbFolderPath.Text))
        {
            fb.SelectedPath = tbFolderPath.Text;
        }
        if (fb.ShowDialog(this.FindForm()) == DialogResult.OK)
        {
            tbFolderPath.Text = fb.SelectedPath;
        }
        fb.Dispose();
    }

    /// <summary>
    /// The path box and Browse button are usable only while the chosen-folder option is selected.
    /// </summary>
    private void rbSelectedFolder_CheckedChanged(object sender, EventArgs e)
    {
        btnBrowse.Enabled = rbSelectedFolder.Checked;
        tbFolderPath.Enabled = rbSelectedFolder.Checked;
    }

    

    public override void ShowStep()
    {
        // An empty stored folder means none was saved yet. Example: with Product "App" the default
        // is the Personal folder, then the separator, "App" and a trailing separator.
        if (!string.IsNullOrEmpty(settings.TargetFolder))
        {
            tbFolderPath.Text = settings.TargetFolder;
        }
        else
        {
            tbFolderPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar.ToString() + ProgrammInfo.Instance.Product+Path.DirectorySeparatorChar.ToString();
        }
        // With the source option hidden, the remaining controls move up to fixed coordinates,
        // taking its place.
        if (!sourcefolderenable)
        {
            rbSourceFolder.Visible = false;
            rbSourceFolder.Enabled = false;
            this.rbSelectedFolder.Checked = true;
            this.rbSelectedFolder.Location = this.rbSourceFolder.Location;
            tbFolderPath.Location = new System.Drawing.Point(67,64);
            btnBrowse.Location = new System.Drawing.Point(471,62);
            cbKeepTheFolderStructure.Location = new Point(40,100);
        }
        else
        {
            this.rbSelectedFolder.Checked = settings.SaveInTarget;
        }
        // Called directly because setting Checked to its current value raises no CheckedChanged,
        // so the enabled state would otherwise not match.
        rbSelectedFolder_CheckedChanged(null, null);

        // The stored value is restored even while the checkbox is hidden, so saving writes it back
        // unchanged.
        cbKeepTheFolderStructure.Visible = keepfolderstructureenable;
        cbKeepTheFolderStructure.Checked = settings.KeepTheFolderStructure;
        
      base.ShowStep();
    }

    private System.ComponentModel.IContainer components = null;
    public ucBufferedPanel ucBufferedPanel1;
    public System.Windows.Forms.Button btnBrowse;
    public System.Windows.Forms.TextBox tbFolderPath;
    public System.Windows.Forms.RadioButton rbSelectedFolder;
    public System.Windows.Forms.RadioButton rbSourceFolder;
    private System.Windows.Forms.CheckBox cbKeepTheFolderStructure;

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
            this.ucBufferedPanel1 = new CommonLibrary.Components.Steps.ucBufferedPanel();
            this.cbKeepTheFolderStructure = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbFolderPath = new System.Windows.Forms.TextBox();
            this.rbSelectedFolder = new System.Windows.Forms.RadioButton();
            this.rbSourceFolder = new System.Windows.Forms.RadioButton();
            this.ucBufferedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Controls.Add(this.cbKeepTheFolderStructure);
            this.ucBufferedPanel1.Controls.Add(this.btnBrowse);
            this.ucBufferedPanel1.Controls.Add(this.tbFolderPath);
            this.ucBufferedPanel1.Controls.Add(this.rbSelectedFolder);
            this.ucBufferedPanel1.Controls.Add(this.rbSourceFolder);
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(10, 10);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(655, 358);
            this.ucBufferedPanel1.TabIndex = 0;
            // 
            // cbKeepTheFolderStructure
            // 
            this.cbKeepTheFolderStructure.AutoSize = true;
            this.cbKeepTheFolderStructure.Location = new System.Drawing.Point(40, 144);
            this.cbKeepTheFolderStructure.Name = "cbKeepTheFolderStructure";
            this.cbKeepTheFolderStructure.Size = new System.Drawing.Size(142, 17);
            this.cbKeepTheFolderStructure.TabIndex = 7;
            this.cbKeepTheFolderStructure.Text = "Keep the folder structure";
            this.cbKeepTheFolderStructure.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(444, 84);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            // 
            // tbFolderPath
            // 
            this.tbFolderPath.Location = new System.Drawing.Point(40, 86);
            this.tbFolderPath.Name = "tbFolderPath";
            this.tbFolderPath.Size = new System.Drawing.Size(398, 20);
            this.tbFolderPath.TabIndex = 2;
            // 
            // rbSelectedFolder
            // 
            this.rbSelectedFolder.AutoSize = true;
            this.rbSelectedFolder.Location = new System.Drawing.Point(40, 63);
            this.rbSelectedFolder.Name = "rbSelectedFolder";
            this.rbSelectedFolder.Size = new System.Drawing.Size(114, 17);
            this.rbSelectedFolder.TabIndex = 1;
            this.rbSelectedFolder.Text = "Save files in folder:";
            this.rbSelectedFolder.UseVisualStyleBackColor = true;
            // 
            // rbSourceFolder
            // 
            this.rbSourceFolder.AutoSize = true;
            this.rbSourceFolder.Checked = true;
            this.rbSourceFolder.Location = new System.Drawing.Point(40, 40);
            this.rbSourceFolder.Name = "rbSourceFolder";
            this.rbSourceFolder.Size = new System.Drawing.Size(246, 17);
            this.rbSourceFolder.TabIndex = 0;
            this.rbSourceFolder.TabStop = true;
            this.rbSourceFolder.Text = "Save new files in one folder with the source file";
            this.rbSourceFolder.UseVisualStyleBackColor = true;
            // 
            // ucTargetFolderStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucBufferedPanel1);
            this.Name = "ucTargetFolderStep";
            this.Size = new System.Drawing.Size(675, 368);
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ucBufferedPanel1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion
  }

  /// <summary>
  /// Persisted choices shared by this step and the finish step through BaseSettings GetSettings;
  /// the attributes declare an empty folder, source-folder mode and keeping the structure as
  /// defaults.
  /// </summary>
  public class TargetFolderSettings : CommonLibrary.BaseClasses.BaseSettings<TargetFolderSettings>
  {
    [DefaultValue("")]
    public string TargetFolder { get; set; }

    [DefaultValue(false)]
    public bool SaveInTarget { get; set; }

    [DefaultValue(true)]
    public bool KeepTheFolderStructure { get; set; }

    public TargetFolderSettings() : base("") { }
  }
}
