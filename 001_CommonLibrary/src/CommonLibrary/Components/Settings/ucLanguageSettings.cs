/*
 * Language page. The language codes are read once in the constructor. Load lists their native
 * names in the same order, so a combo index maps straight back to a code. Save stores a new code
 * only when it differs from the current one. In that case it persists the change and shows a
 * message about the language change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLibrary.Translator;
using CommonLibrary.BaseClasses;

namespace CommonLibrary.Components.Settings
{
    public partial class ucLanguageSettings : BaseSettingsControl, IBaseSettingsControl
    {
        List<String> languages;

        public ucLanguageSettings()
        {
            InitializeComponent();
            languages = Language.GetInstance().GetLanguages();
            FormTitle = Strings.LANGUAGE_TITLE;
            Title = FormTitle;
            Ico = Properties.Resources.earth;
            Index = 99998;
        }

        public override void Load()
        {
            // Clearing first keeps repeated Load calls from duplicating entries.
            cbLanguages.Items.Clear();
            foreach (String lng in languages)
            {
                int i = cbLanguages.Items.Add(Language.GetLanguageNativeName(lng));
                // Compared in lower case, so a stored "DE" selects the entry for "de"; if no code
                // matches, nothing is selected.
                string lang = BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage.ToLower();
                if (lng.ToLower() == lang)
                {
                    cbLanguages.SelectedIndex = i;
                }
            }

            base.Load();
        }

        public override void Save()
        {
            if (cbLanguages.SelectedItem != null && !String.IsNullOrEmpty(cbLanguages.SelectedItem.ToString()))
            {
                int i = cbLanguages.SelectedIndex;
                // Rejects -1, which SelectedIndex returns when nothing is selected.
                if (i >= 0 && i < languages.Count)
                {
                    string lang = languages[i];
                    string curLang = BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage;

                    // Comparing without case avoids saving and showing the message when only the
                    // letter case differs.
                    if (!lang.Equals(curLang, StringComparison.OrdinalIgnoreCase))
                    {
                        BaseSettings<LanguageSettings>.GetSettings().InterfaceLanguage = lang;
                        BaseSettings<LanguageSettings>.GetSettings().Save();
                            
                        MessageBox.Show(Strings.MESSAGE_CHANGELNG, Strings.MESSAGE_TITLE_ATTENTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }

            base.Save();
        }
    }
}
