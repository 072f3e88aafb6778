using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Classes;
using CommonLibrary.Forms;

namespace CommonLibrary.Components.Settings
{
    public partial class ucAboutSettings : BaseSettingsControl, IBaseSettingsControl
    {
        #region Constructors

        public ucAboutSettings()
        {
            InitializeComponent();
            FormTitle = Translator.Strings.ABOUT_TITLE;
            Title = FormTitle;
            Ico = Properties.Resources.about;
            // Highest index among these pages, above the language page's 99998.
            Index = 99999;
            lblProductCopiright.Text = ProgrammInfo.Instance.Copyright;
            lblCopiright.Text = Translator.Strings.ABOUT_COPIRIGHT;
            lblLicensedTo.Text = Translator.Strings.ABOUT_LICENSEDTO;
            lblCopies.Text = Translator.Strings.ABOUT_COPIES;
            lblExpired.Text = Translator.Strings.ABOUT_EXPIRED;
            btnRegistration.Text = Translator.Strings.BUTTON_REGISTRATION;
        }

        #endregion

        #region Overrided Methods

        private void UpdateRegistrationStatus()
        {
            lblRegName.Text = RSA.UserName;
            lblCopiesCount.Text = RSA.Copies;
            lblExpiredDate.Text = RSA.Expired;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Replaces the translated title set in the constructor with the program's own title.
            Title = ProgrammInfo.Instance.Title;
            lblProductVersion.Text = ProgrammInfo.Instance.VersionAsStr;
            lblProductDescription.Text = Translator.Strings.ABOUT_DESCRIPTION;
            if (ProgrammResourse._ProgrammResourse.ProgrammType == 0)
            {
                btnRegistration.Visible = lblRegName.Visible = lblCopiesCount.Visible = lblExpiredDate.Visible = lblCopies.Visible = lblExpired.Visible = false;
                lblLicensedTo.AutoSize = false;
                // AutoSize is off, so the label keeps this fixed box and can wrap the free-use
                // text over several lines; at the designer width of 671 the width is 671 - 20 -
                // 103 = 548.
                lblLicensedTo.Size = new Size(Size.Width - 20 - lblLicensedTo.Location.X, 60);
                lblLicensedTo.Text = Translator.Strings.ABOUT_FREE;
            }
            else
            {
                // Attached here rather than in the designer, so the button only reacts when
                // registration applies.
                btnRegistration.Click += new EventHandler(btnRegistration_Click);
                UpdateRegistrationStatus();
            }
            base.OnLoad(e);
        }

        #endregion

        #region Event Handlers

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            var f = new OnlineRegistrationForm();
            // ShowDialog blocks until the form closes, so the refresh below shows whatever
            // registration it stored.
            f.ShowDialog(this);
            UpdateRegistrationStatus();
        }

        private void lblProductVersion_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
