using System;
using System.Drawing;
using System.Windows.Forms;
using AntiRecovery.Components;
using CommonLibrary.Classes;
using CommonLibrary.Components.Steps;
using DataRecovery.Properties;

namespace DataRecovery.Steps
{
    /// <summary>
    /// First step: greets with the product title and offers the program actions as command links.
    /// MainForm routes by SelectedAction; "Merge broken files" (ACT5) has no steps and is not shown.
    /// </summary>
    public partial class StepWelcome : ucStep
    {
        /// <summary>
        /// The chosen action, 1 to 4 in the order of STEPWELCOME_ACT1..4.
        /// </summary>
        public int SelectedAction = 1;

        public StepWelcome()
        {
            InitializeComponent();

            StepTitle = string.Format(Strings.STEPWELCOME_TITLE, ProgrammInfo.Instance.Title);
            StepBottomText = Strings.STEPWELCOME_BOTTOM;
            lblDescription.Text = Strings.STEPWELCOME_DESCRIPTION;

            InitAction(clAct1, 1, Strings.STEPWELCOME_ACT1_TITLE, Strings.STEPWELCOME_ACT1_DESCRIPTION, Resources.LostFileRecovery);
            InitAction(clAct2, 2, Strings.STEPWELCOME_ACT2_TITLE, Strings.STEPWELCOME_ACT2_DESCRIPTION, Resources.RawRecovery24);
            InitAction(clAct3, 3, Strings.STEPWELCOME_ACT3_TITLE, Strings.STEPWELCOME_ACT3_DESCRIPTION, Resources.IsoRecovery);
            InitAction(clAct4, 4, Strings.STEPWELCOME_ACT4_TITLE, Strings.STEPWELCOME_ACT4_DESCRIPTION, Resources.DamagedRecovery);
            clAct1.ThisFocus = true;
        }

        /// <summary>
        /// The link disposes its image when replaced, so it gets its own copy of the shared
        /// resource bitmap.
        /// </summary>
        private void InitAction(ucCommandLink link, int action, string title, string description, Image image)
        {
            link.ActionText = title;
            link.ExplanationText = description;
            link.ActionImage = new Bitmap(image);
            link.Tag = action;
            link.Click += new EventHandler(Action_Click);
        }

        private void Action_Click(object sender, EventArgs e)
        {
            SelectedAction = (int)((Control)sender).Tag;
        }

        public override void ShowStep()
        {
            GetWizard().wizardControl.btnBack.Enabled = false;
            GetWizard().wizardControl.btnNext.Enabled = true;
            base.ShowStep();
        }
    }
}
