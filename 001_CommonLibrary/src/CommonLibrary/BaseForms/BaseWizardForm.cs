/*
 * Form hosting a ucWizard control, whose caption shows the licence state: free, licensed to a
 * user, or demo with a file-size limit. The caption is set on load and again whenever RSA raises
 * RegistrationStatusChange. The write-only properties pass values to RSA and to the shared
 * ProgrammResourse instance, so they must be set before load for the caption to reflect them.
 */
namespace CommonLibrary.BaseForms
{
    using CommonLibrary.Classes;
    using CommonLibrary.Components;
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    public class BaseWizardForm : BaseForm
    {
        public ucWizard Wizard;
        /// <summary>
        /// Only constructs an RSA from the value; no reference to it is kept here.
        /// </summary>
        public string ProgrammSettingsRSAKey { set { new RSA(value); } }
        public string ProgrammSettingsPrice { set { ProgrammResourse._ProgrammResourse.ProgrammPrice = value; } }
        public int ProgrammSettigsType { set { ProgrammResourse._ProgrammResourse.ProgrammType = value; } }

        public BaseWizardForm() : base(true)
        {
            Wizard = new ucWizard();
            Controls.Add(Wizard);

            KeyPreview = true;
        }

        private void BaseWizardForm_CheckTrialPeriodEvent()
        {
            ControlSafeInvoker.SafeInvoke(this, new MethodInvoker(() =>
            {
                CaptionChange();
            }), true);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Program type 0 counts as registered, matching the Free caption below.
            if (ProgrammResourse._ProgrammResourse.ProgrammType == 0)
            {
                RSA.isRegistered = true;
            }
            // Subscribes to a static event, which then holds a reference to this form.
            RSA.RegistrationStatusChange += RSA_RegistrationStatusChange;
            CaptionChange();
            base.OnLoad(e);
        }

        private void RSA_RegistrationStatusChange(object sender, EventArgs e)
        {
            CaptionChange();
        }

        private void CaptionChange()
        {
            if (ProgrammResourse._ProgrammResourse.ProgrammType == 0)
            {
                Text = string.Format("{0} - Free", ProgrammInfo.Instance.Title);
            }
            else
            if (RSA.isRegistered)
            {
                Text = string.Format("{0} - Licensed to {1}", ProgrammInfo.Instance.Title, RSA.UserName);
            }
            else
            {
                // Limitation.ls is formatted by Utils.SizeToStr in automatic units.
                Text = string.Format("{0} - Demo limitation ({1} file size)", ProgrammInfo.Instance.Title, Utils.SizeToStr(Limitation.ls, Utils.SizeIn.Auto));

            }

        }
    }
}
