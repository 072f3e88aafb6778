using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Translator;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// First-start picker of the interface language. The texts are read through Language.Translate
    /// rather than the Strings class, because Strings translates all its fields once on first use:
    /// touching it here would fix the whole session to the language in force before the choice.
    /// </summary>
    public partial class LanguageForm : Form
    {
        private List<string> languages;

        public LanguageForm()
        {
            InitializeComponent();
            Text = Language.Translate("Interface language", "LANGUAGE_TITLE");
            btnOk.Text = Language.Translate("&Ok", "BUTTON_OK");

            languages = Language.GetInstance().GetLanguages();
            string current = BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage;
            ListViewItem selected = null;
            foreach (string lng in languages)
            {
                imageList.Images.Add(lng, Language.GetFlag(lng));
                ListViewItem item = lvLanguages.Items.Add(Language.GetLanguageNativeName(lng), lng);
                item.Tag = lng;
                if (selected == null || lng.Equals(current, StringComparison.OrdinalIgnoreCase))
                    selected = item;
            }
            if (selected != null)
                selected.Selected = true;
        }

        /// <summary>
        /// Stores the selected language; closing the window without OK keeps the stored one.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lvLanguages.SelectedItems.Count > 0)
            {
                BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage = (string)lvLanguages.SelectedItems[0].Tag;
                BaseSettings<LanguageSettings>.GetSettings().Save();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lvLanguages_DoubleClick(object sender, EventArgs e)
        {
            btnOk_Click(sender, e);
        }
    }
}
