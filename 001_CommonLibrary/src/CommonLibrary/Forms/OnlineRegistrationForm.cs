/*
 * Dialog for online product registration: the user enters an email and an 8-character code. Enter
 * sends both, with the lower-cased product name, to the online registration URL, and passes the
 * downloaded text to RSA.Check as a key. Each keystroke in either box re-evaluates whether Enter
 * is available. A separate button switches to RegistrationForm for offline registration.
 */
using System;
using System.Windows.Forms;
using System.Net;
using CommonLibrary.Helpers;
using CommonLibrary.Classes;

namespace CommonLibrary.Forms
{
    public partial class OnlineRegistrationForm : Form
    {
        public OnlineRegistrationForm()
        {
            InitializeComponent();

            lblRegistration.Text = Strings.ONREGFORM_TITLE;
            lblDescription.Text = Strings.ONREGFORM_DESCRIPTION;
            lbEmail.Text = Strings.ONREGFORM_EMAIL;
            lbOnlineCode.Text = Strings.ONREGFORM_CODE;
            btnEnterKey.Text = Strings.BUTTON_ENTER;
            btnCancel.Text = Strings.BUTTON_CANCEL;
            btnOfflineRegistration.Text = Strings.BUTTON_OFFLINEREG;
            Text = Strings.ONREGFORM_TITLE;
            CenterToScreen();
            // Both boxes start empty, so this leaves Enter disabled until the user types.
            SetEnterbuttonState();
            llHomePage.Url = UrlHelper.GetUrl(UrlHelper.UrlType.Purshase);
            llHomePage.Text = Strings.ONREGFORM_GETACTIVATIONKEY;
        }

        private void SetEnterbuttonState()
        {
            // Enabled only for a code of exactly 8 characters (the box caps input at 8) plus a
            // non-empty email; a 7-character code such as "ABCD123" keeps it disabled.
            btnEnterKey.Enabled = ((tbCode.Text.Length == 8) && !string.IsNullOrEmpty(tbEmail.Text));
        }

        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            // The catch also covers TryRegister, so any exception from the download or the key
            // check shows the connection-failure message.
            try
            {
                using (WebClient client = new WebClient())
                {
                    string key = client.DownloadString(UrlHelper.GetUrl(UrlHelper.UrlType.OnlineRegistration,
                                                                        tbEmail.Text.Trim(), tbCode.Text.Trim(),
                                                                        ProgrammInfo.Instance.Product.ToLower()));
                    TryRegister(key);
                }
            }
            catch
            {
                MessageBox.Show(this, Strings.ONREGFORM_CANNOTCONN, Application.ProductName);
            }
        }

        private void TryRegister(string key)
        {
            // On success the form closes; a rejected key leaves it open so the user can correct
            // the input.
            if (RSA.Check(key))
            {
                MessageBox.Show(this, Strings.ONREGFORM_THANKYOU, Application.ProductName);
                Close();
            }
            else
            {
                MessageBox.Show(this, Strings.ONREGFORM_WRONG, Application.ProductName);
            }
        }

        private void btnOfflineRegistration_Click(object sender, EventArgs e)
        {
            // This dialog closes first, then RegistrationForm is shown modally for offline entry.
            Close();
            new RegistrationForm().ShowDialog(FindForm());
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            SetEnterbuttonState();
        }

        private void tbCode_TextChanged(object sender, EventArgs e)
        {
            SetEnterbuttonState();
        }
    }
}
