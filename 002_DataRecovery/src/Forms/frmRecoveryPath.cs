/*
 * Shows a modal dialog that asks for a folder and whether to keep the folder structure, starting
 * from the values saved last time. The Browse button fills the text box from a folder picker. OK
 * runs a check that trims and resolves the path, rejects it if unusable, and offers to create it
 * if it is missing. Only after that check passes are the full path and the checkbox written back
 * to the settings. Cancel, or Esc through CancelButton, closes the dialog without saving anything.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Steps;

namespace DataRecovery.Forms
{
    /// <summary>
    /// Asks where recovered files go and whether their folders are rebuilt there. The choice is
    /// saved in TargetFolderSettings, where frmRecovery and the finish step read it.
    /// </summary>
    public class frmRecoveryPath : Form
    {
        private Label lblTitleDescription;
        private TextBox tbFolder;
        private Button btnBrowse;
        private CheckBox cbKeepTheFolderStructure;
        private Label lblAttention;
        private Button btnOk;
        private Button btnCancel;

        public frmRecoveryPath()
        {
            InitializeComponent();

            Text = Strings.FORMRECOVERYPATH_TITLE;
            lblTitleDescription.Text = Strings.FORMRECOVERYPATH_LBLTITLEDESCRIPTION;
            btnBrowse.Text = Strings.FORMRECOVERYPATH_BTNBROWSE;
            cbKeepTheFolderStructure.Text = Strings.FORMRECOVERYPATH_CBKEEPTHEFOLDERSTRUCTURE;
            lblAttention.Text = Strings.FORMRECOVERYPATH_ATTENTIONTEXT;
            btnOk.Text = Strings.FORMRECOVERYPATH_BTNOK;
            btnCancel.Text = Strings.FORMRECOVERYPATH_BTNCANCEL;

            // The dialog opens with the last saved folder and checkbox state, so confirming
            // without edits saves the same values again.
            TargetFolderSettings settings = BaseSettings<TargetFolderSettings>.GetSettings();
            tbFolder.Text = settings.TargetFolder;
            cbKeepTheFolderStructure.Checked = settings.KeepTheFolderStructure;

            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // Cancel gets no handler here, because its designer-set DialogResult already closes
            // the dialog.
            btnOk.Click += new EventHandler(btnOk_Click);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                // The picker opens at whatever is typed in the box.
                dlg.SelectedPath = tbFolder.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The text box changes only when the picker returns OK.
                    tbFolder.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// An empty or malformed path is refused; a missing folder is created after asking. Only
        /// then is the choice saved and the dialog closed with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Trimming makes a whitespace-only entry empty, so it is rejected like a blank one.
            string folder = tbFolder.Text.Trim();
            try
            {
                // GetFullPath resolves relative input against the current directory, so "data"
                // becomes a full path under it, and that full path is what gets saved.
                folder = folder.Length > 0 ? Path.GetFullPath(folder) : "";
            }
            catch
            {
                // Any failure to resolve the path is treated like an empty entry, so the same
                // invalid-folder message appears.
                folder = "";
            }
            if (folder.Length == 0)
            {
                MessageBox.Show(this, CommonLibrary.Strings.TARGETFOLDER_INVALID, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!Directory.Exists(folder))
            {
                if (MessageBox.Show(this, CommonLibrary.Strings.MESSAGE_FOLDNOTEXISTS, CommonLibrary.Strings.MESSAGE_TITLE_FOLDNOTEXISTS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // If the user answers No, the dialog stays open with the text unchanged.
                    return;
                }
                try
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(folder);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // If the folder cannot be created, the error is shown and nothing is saved.
                    return;
                }
            }

            TargetFolderSettings settings = BaseSettings<TargetFolderSettings>.GetSettings();
            settings.TargetFolder = folder;
            settings.KeepTheFolderStructure = cbKeepTheFolderStructure.Checked;
            settings.Save();
            // Assigning DialogResult closes the modal form, and this is the only path that returns
            // OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// AcceptButton maps Enter to btnOk, but btnOk has no DialogResult of its own, so a failed
        /// check leaves the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitleDescription = new Label();
            this.tbFolder = new TextBox();
            this.btnBrowse = new Button();
            this.cbKeepTheFolderStructure = new CheckBox();
            this.lblAttention = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblTitleDescription
            // 
            this.lblTitleDescription.AutoSize = true;
            this.lblTitleDescription.Location = new Point(12, 12);
            this.lblTitleDescription.Name = "lblTitleDescription";
            // 
            // tbFolder
            // 
            this.tbFolder.Location = new Point(12, 35);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.Size = new Size(370, 20);
            this.tbFolder.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(388, 33);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(90, 24);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.UseVisualStyleBackColor = true;
            // 
            // cbKeepTheFolderStructure
            // 
            this.cbKeepTheFolderStructure.AutoSize = true;
            this.cbKeepTheFolderStructure.Location = new Point(12, 65);
            this.cbKeepTheFolderStructure.Name = "cbKeepTheFolderStructure";
            this.cbKeepTheFolderStructure.TabIndex = 2;
            this.cbKeepTheFolderStructure.UseVisualStyleBackColor = true;
            // 
            // lblAttention
            // 
            this.lblAttention.ForeColor = Color.FromArgb(203, 3, 1);
            this.lblAttention.Location = new Point(12, 92);
            this.lblAttention.Name = "lblAttention";
            this.lblAttention.Size = new Size(466, 45);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(302, 145);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(85, 25);
            this.btnOk.TabIndex = 3;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(393, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmRecoveryPath
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(490, 182);
            this.Controls.Add(this.lblTitleDescription);
            this.Controls.Add(this.tbFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.cbKeepTheFolderStructure);
            this.Controls.Add(this.lblAttention);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecoveryPath";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
