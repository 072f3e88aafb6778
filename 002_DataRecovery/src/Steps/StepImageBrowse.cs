/*
 * A wizard step where the user picks an existing file, either by typing its path or through a file
 * dialog. Next is enabled only while the path box is non-empty. Moving forward copies the path
 * into fileName only if the file exists; otherwise it shows an error and cancels the step change.
 */
using System;
using System.Windows.Forms;
using CommonLibrary;
using CommonLibrary.Components.Steps;

namespace DataRecovery.Steps
{
    public partial class StepImageBrowse : ucStep
    {
        public StepImageBrowse()
        {
            InitializeComponent();
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            tbFolderPath.TextChanged += new EventHandler(tbFolderPath_TextChanged);
            BeforeStepChange += new BeforeStepChangeEventHandler(StepImageBrowse_BeforeStepChange);
            btnBrowse.Text = Strings.BUTTON_BROWSE;
        }
        public override void  ShowStep()
        {
             GetWizard().wizardControl.btnBack.Enabled = true;
            // Passes null arguments to sync the Next button with any text already in the box
            // whenever the step is shown.
            tbFolderPath_TextChanged(null, null);
 	         base.ShowStep();
        }
         void btnBrowse_Click(object sender, EventArgs e)
        {
             OpenFileDialog ofDial = new OpenFileDialog();
             if (ofDial.ShowDialog(this) == DialogResult.OK)
             {
                 tbFolderPath.Text = ofDial.FileName;
             }
 	
        }
         void tbFolderPath_TextChanged(object sender, EventArgs e)
         {
             GetWizard().wizardControl.btnNext.Enabled = !string.IsNullOrEmpty(tbFolderPath.Text);
         }
         void StepImageBrowse_BeforeStepChange(ucStep step, bool next, ref bool cancel)
         {
             if (next)
             {
                 // The text box only checks for non-empty text, so a typed path may not exist.
                 // Going back skips this check.
                 if (!string.IsNullOrEmpty(tbFolderPath.Text) && System.IO.File.Exists(tbFolderPath.Text))
                 {
                     fileName = tbFolderPath.Text;
                 }
                 else
                 {
                     MessageBox.Show(Strings.MESSAGE_FILENOTFOUND, Strings.MESSAGE_TITLE_ERROR);
                     cancel = true;
                 }
             }
         }
        /// <summary>
        /// Stays empty until a forward move succeeds.
        /// </summary>
        public string fileName = "";
    }
}
