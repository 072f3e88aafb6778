using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLibrary.Classes;
using CommonLibrary.Components.Settings;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// Settings window: a menu of the pages SettingsControls finds (sorted by Index, indented by
    /// their level) and the chosen page beside it. Every page loads its values when the window
    /// opens and saves them on OK; Cancel leaves the stored values as they were.
    /// </summary>
    public partial class SettingsForm : Form
    {
        private readonly List<BaseSettingsControl> pages = new List<BaseSettingsControl>();
        private readonly Type initialPage;

        public SettingsForm(Type initialPage)
        {
            InitializeComponent();
            this.initialPage = initialPage;
            btnOk.Text = Strings.BUTTON_OK;
            btnCancel.Text = Strings.BUTTON_CANCEL;

            pages.AddRange(SettingsControls.GetSettingsControls().Values);
            int top = 5;
            foreach (BaseSettingsControl page in pages)
            {
                ucSettingsMenuItem item = new ucSettingsMenuItem();
                item.Title = page.FormTitle;
                item.Icon = page.Ico;
                item.SettingType = page.GetType();
                // Items are placed by hand instead of docked, so that sub-pages can be indented.
                item.Dock = DockStyle.None;
                item.Left = 16 * page.GetLevel();
                item.Top = top;
                item.Width = pMenu.ClientSize.Width - item.Left;
                item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                item.Click += new EventHandler(menuItem_Click);
                pMenu.Controls.Add(item);
                top += item.Height;
            }
        }

        /// <summary>
        /// The page of the given type (or the first page) is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (BaseSettingsControl page in pages)
                page.Load();
            BaseSettingsControl first = pages.Find(p => initialPage != null && initialPage.IsInstanceOfType(p));
            if (first == null && pages.Count > 0) first = pages[0];
            if (first != null) ShowPage(first.GetType());
            base.OnLoad(e);
        }

        private void ShowPage(Type type)
        {
            BaseSettingsControl page = pages.Find(p => p.GetType() == type);
            if (page == null) return;
            pPage.Controls.Clear();
            page.Dock = DockStyle.Fill;
            pPage.Controls.Add(page);
            Text = page.FormTitle;
            foreach (Control c in pMenu.Controls)
            {
                ucSettingsMenuItem item = c as ucSettingsMenuItem;
                if (item != null && item.SettingType == type) item.IsActive = true;
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            ShowPage((sender as ucSettingsMenuItem).SettingType);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (BaseSettingsControl page in pages)
                page.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The pages are shared (SettingsControls keeps one of each), so they are taken off the
        /// window before it is disposed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            pPage.Controls.Clear();
            base.OnFormClosed(e);
        }
    }
}
