/*
 * Wizard step that shows trial limits, offers activation and blocks moving on once the trial has
 * expired. IsEnable follows the registration state both when the step is shown and whenever RSA
 * reports a change.
 */
using CommonLibrary;
using CommonLibrary.Classes;
using CommonLibrary.Components;
using CommonLibrary.Components.Steps;
using CommonLibrary.Forms;
using CommonLibrary.Helpers;
using System;
using System.Windows.Forms;

namespace DataRecovery.Steps
{
    public partial class StepRegistration : ucStep
    {
        public StepRegistration()
        {
            InitializeComponent();

            // Keeps IsEnable current if registration completes while the step is open.
            RSA.RegistrationStatusChange += new EventHandler(RSA_RegistrationStatusChange);

            // Fills the format placeholders with the size limit in bytes and the days left.
            lblTrialDescription.Text = string.Format(Strings.FORMTRIAL_DES1 + "\n\n" + Strings.FORMTRIAL_DES2, Limitation.ls.SizeToStr(Utils.SizeIn.Bytes), Limitation.LeftDays);
            wlActivation.Text = Strings.FORMTRIAL_WLACTIVATION;
            wlActivationNote.Text = Strings.FORMTRIAL_WLACTIVATIONNOTE;
            llPurchasePage.Url = UrlHelper.GetUrl(UrlHelper.UrlType.Order);
            llPurchasePage.Text = CommonLibrary.Strings.ONREGFORM_GETACTIVATIONKEY + " " + UrlHelper.GetUrl(UrlHelper.UrlType.Order);
            btnEnterCode.Click += new EventHandler(btnEnterCode_Click);

            StepTitleDescription = string.Format(Strings.FORMTRIAL_TITLE, Limitation.ld, Limitation.ls.SizeToStr(Utils.SizeIn.Bytes), Limitation.LeftDays);
            StepTitle = Strings.STEPREGISTRATION_TITLE;
            btnEnterCode.Text = Strings.STEPREGISTRATION_BTNACTIVATE;

            BeforeStepChange += new BeforeStepChangeEventHandler(StepRegistration_BeforeStepChange);
        }

        void StepRegistration_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            // Only an unregistered user moving forward is checked. With no days left, the step
            // change is cancelled and the activation dialog opens instead.
            if (IsEnable & next)
            {
                if (Limitation.LeftDays <= 0)
                {
                    cancel = true;
                    btnEnterCode_Click(null, null);
                }
            }
        }

        private void btnEnterCode_Click(object sender, EventArgs e)
        {
            OnlineRegistrationForm f = new OnlineRegistrationForm();
            // The dialog is modal and owned by this step, so the wizard waits until it closes.
            f.ShowDialog(this);
        }

        public override void ShowStep()
        {
            IsEnable = !RSA.isRegistered;

            // Both buttons are enabled unconditionally; the expiry check happens in
            // BeforeStepChange.
            GetWizard().wizardControl.btnBack.Enabled = true;
            GetWizard().wizardControl.btnNext.Enabled = true;

            base.ShowStep();
        }

        private void RSA_RegistrationStatusChange(object sender, EventArgs e)
        {
            IsEnable = !RSA.isRegistered;
        }
    }
}
