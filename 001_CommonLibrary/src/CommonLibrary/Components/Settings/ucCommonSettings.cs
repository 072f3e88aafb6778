/*
 * Page for two window options, kept in the shared CommonSettings object. Load sets the translated
 * captions and copies both flags into the check boxes. Save copies them back and persists the
 * object.
 */
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;

namespace CommonLibrary.Components.Settings
{
    public partial class ucCommonSettings : BaseSettingsControl, IBaseSettingsControl
    {
        /// <summary>
        /// Index is left at its default of 0.
        /// </summary>
        public ucCommonSettings()
        {
            InitializeComponent();
            FormTitle = Translator.Strings.COMMONSETTINGS_TITLE;
            Title = FormTitle;
            Ico = Properties.Resources.settings;
        }

        public override void Load()
        {
            cbConfirmAppShutdown.Text = Translator.Strings.COMMONSETTINGS_APPSHUTDOWN;
            cbSavePositionSize.Text = Translator.Strings.COMMONSETTINGS__SAVEPOSITION;
            cbConfirmAppShutdown.Checked = BaseSettings<CommonSettings>.GetSettings().FormCloseConfirmation;
            cbSavePositionSize.Checked = BaseSettings<CommonSettings>.GetSettings().FormSavePositionSize;
            base.Load();
        }

        public override void Save()
        {
            BaseSettings<CommonSettings>.GetSettings().FormCloseConfirmation = cbConfirmAppShutdown.Checked;
            BaseSettings<CommonSettings>.GetSettings().FormSavePositionSize = cbSavePositionSize.Checked;
            // Runs after both flags are assigned, so one persist call writes both.
            BaseSettings<CommonSettings>.GetSettings().Save();
            base.Save();
        }
    }
}
