/*
 * Fills the trial reminder dialog with localized text, trial figures and link targets, and wires
 * its purchase and enter-code buttons. Entering a code opens a registration form modally, and this
 * dialog closes itself only if RSA.isRegistered is true afterwards; otherwise the user can still
 * press Continue, which returns Cancel.
 */
using System;
using System.Windows.Forms;
using CommonLibrary.Classes;
using CommonLibrary.Helpers;
using DataRecovery.Properties;

namespace DataRecovery.Forms.Trial
{
    public partial class frmTrial: Form
    {
        private void btnEnterCode_Click(object sender, EventArgs e)
        {
            var frm = new CommonLibrary.Forms.OnlineRegistrationForm();
            // ShowDialog blocks until the registration form closes, so the check below sees its
            // outcome.
            frm.ShowDialog(FindForm());
            if (RSA.isRegistered)
                Close();
        }
        private void btnPurchase_Click(object sender, EventArgs e)
        {
            UrlHelper.OpenUrl(UrlHelper.UrlType.FULL_VERSION_PAGE);
        }
        public frmTrial()
        {
            InitializeComponent();

            Text = string.Format(Strings.FORMTRIAL_TITLE, Limitation.ld, Utils.SizeToStr(Limitation.ls), Limitation.LeftDays);
            // Both description strings are joined before formatting, so they share one argument
            // list: {0} is the size text and {1} the days left.
            lblTrialDescription.Text = string.Format(Strings.FORMTRIAL_DES1 + "\n\n" + Strings.FORMTRIAL_DES2, Utils.SizeToStr(Limitation.ls), Limitation.LeftDays);

            wlActivation.Text = Strings.FORMTRIAL_WLACTIVATION;
            wlActivationNote.Text = Strings.FORMTRIAL_WLACTIVATIONNOTE;
            wlFeedback.Text = Strings.FORMTRIAL_WLFEEDBACK;

            btnPurchase.Text = Strings.FORMTRIAL_BTNPURCHASE;
            btnEnterCode.Text = Strings.FORMTRIAL_BTNENTERCODE;
            btnClose.Text = Strings.FORMTRIAL_BTNCLOSE;

            llHomePage.Url = UrlHelper.GetUrl(UrlHelper.UrlType.PRODUCT_HOME);
            llHomePage.Text = Constants.Address;


            llPurchasePage.Url = UrlHelper.GetUrl(UrlHelper.UrlType.FULL_VERSION_PAGE);
            llPurchasePage.Text = CommonLibrary.Strings.ONREGFORM_GETACTIVATIONKEY;

            // The designer wires no Click handlers, so without these two lines both buttons would
            // do nothing.
            btnPurchase.Click += btnPurchase_Click;
            btnEnterCode.Click += btnEnterCode_Click;
        }
    }
}
