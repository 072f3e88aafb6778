/*
 * Base page for a settings dialog. It shows a title label and a 48-pixel icon, and carries an
 * ordering index and a link to a parent page. Its Load and Save hooks are empty, and derived pages
 * override them to read and write their own settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CommonLibrary.Components.Settings
{
    public partial class BaseSettingsControl : UserControl, IBaseSettingsControl
    {
        public int Index { get; set; }
        public string FormTitle { get; set; }
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Hides the inherited Control.Parent, so code typed as this class reads the settings-tree
        /// parent, not the containing control.
        /// </summary>
        public BaseSettingsControl Parent { get; set; }

        public Image Ico
        {
            get { return pIco.Image; }
            set { pIco.Image = value; }
        }

        /// <summary>
        /// Walks Parent links to a page with none; a top page returns 0, and a child's child
        /// returns 2.
        /// </summary>
        public int GetLevel()
        {
            var tmp = this;
            int result = 0;
            while (tmp.Parent != null)
            {
                ++result;
                tmp = tmp.Parent;
            }

            return result;
        }

        public BaseSettingsControl()
        {
            InitializeComponent();
        }

        public virtual void Load()
        { }

        public virtual void Save()
        { }
    }
}
