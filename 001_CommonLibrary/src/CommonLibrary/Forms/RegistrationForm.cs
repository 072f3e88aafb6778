using System;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.Helpers;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// Offline activation: a licence key pasted from the e-mail or read from a licence file is
    /// checked by RSA.Check, which stores it only when its signature is valid.
    /// </summary>
    public partial class RegistrationForm : Form
    {
        public RegistrationForm()
        {
            InitializeComponent();

            lblRegistration.Text = Strings.OFFREGFORM_TITLE;
            lblDescription.Text = Strings.OFFREGFORM_DESCRIPTION;
            btnEnterKey.Text = Strings.BUTTON_ENTERKEY;
            btnBrowse.Text = Strings.BUTTON_BROWSE;
            btnOrderOnline.Text = Strings.BUTTON_ORDERONLINE;
            btnCancel.Text = Strings.BUTTON_CANCEL;
            Text = Strings.OFFREGFORM_TITLE;
            SetEnterButtonState();
        }

        private void SetEnterButtonState()
        {
            btnEnterKey.Enabled = tbKey.Text.Trim().Length > 0;
        }

        /// <summary>
        /// The form closes only on a valid key, so a wrong one can be corrected and tried again.
        /// </summary>
        private bool TryRegister(string key, string wrongMessage)
        {
            if (RSA.Check(key))
            {
                MessageBox.Show(this, Strings.OFFREGFORM_THANKYOU, Application.ProductName);
                DialogResult = DialogResult.OK;
                Close();
                return true;
            }
            MessageBox.Show(this, wrongMessage, Application.ProductName);
            return false;
        }

        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            TryRegister(tbKey.Text.Trim(), Strings.OFFREGFORM_WRONG);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = Strings.OFFREGFORM_FILEDLG;
                dlg.Filter = Strings.OFFREGFORM_FILE;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                string key;
                try
                {
                    key = File.ReadAllText(dlg.FileName).Trim();
                }
                catch
                {
                    key = "";
                }
                tbKey.Text = key;
                TryRegister(key, Strings.OFFREGFORM_FILEERR);
            }
        }

        private void btnOrderOnline_Click(object sender, EventArgs e)
        {
            UrlHelper.OpenUrl(UrlHelper.UrlType.Purshase);
        }

        private void tbKey_TextChanged(object sender, EventArgs e)
        {
            SetEnterButtonState();
        }
    }
}
