using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// Контрол в виде ссылки, что при нажатии, вызывает ассоциированное с ней приложение
    /// </summary>
    public class ucLinkLabel : Label
    {
        public ucLinkLabel()
        {
            // Fully opaque pure blue, the usual link colour.
            ForeColor = Color.FromArgb(255, 0, 0, 255);
        }
        public string Url { get; set; }

        /// <summary>
        /// With no text of its own, the label shows the Url.
        /// </summary>
        public override string Text
        {
            get
            {
                if (!string.IsNullOrEmpty(base.Text))
                    return base.Text;
                return Url;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Только курсор в виде руки
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return Cursors.Hand;
            }
            set
            {
                base.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Изменяет вид шрифта при наведении мыши
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Each hover builds a new Font object from the current one with underline added.
            Font = new Font(this.Font, this.Font.Style | FontStyle.Underline);
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Изменяет вид шрифта при потере мыши
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Removes only the underline bit, keeping any other styles set on the font.
            Font = new Font(this.Font, this.Font.Style & ~FontStyle.Underline);
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// Запускает ассоциированное приложение при нажатии на метку
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // UrlHelper hands the Url to the shell (xdg-open outside Windows) so the associated
            // program opens it; any failure is swallowed and the Click event still fires.
            if (!string.IsNullOrEmpty(Url))
                CommonLibrary.Helpers.UrlHelper.OpenUrl(Url);
            base.OnClick(e);
        }
    }
}
