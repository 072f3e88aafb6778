using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CommonLibrary.Components
{
    /// <summary> 
    /// Работает просто как горизонтальный разделитель на форме.<P> 
    /// </summary> 
    public class ucHorizontalSeparator : Label
    {
        /// <summary>
        /// The separator is drawn as a 2-pixel Fixed3D border with no text.
        /// </summary>
        public ucHorizontalSeparator()
        {
            // высоты по умолчанию: 2 
            this.Height = 2;
        }

        /// <summary> 
        /// Свойство AutoSize переопределяем 
        /// </summary> 
        public override bool AutoSize
        {
            // AutoSize is pinned to false so the fixed height is kept.
            get { return false; }
            set { base.AutoSize = false; }
        }


        /// <summary> 
        /// Свойство BorderStyle переопределяем 
        /// </summary> 
        public override BorderStyle BorderStyle
        {
            // The border style is pinned to Fixed3D, which draws the line itself.
            get { return BorderStyle.Fixed3D; }
            set { base.BorderStyle = BorderStyle.Fixed3D; }
        }

        /// <summary> 
        /// Свойство Text переопределяем 
        /// </summary> 
        public override string Text
        {
            // Text always reads and stores empty so nothing appears over the line.
            get
            { return string.Empty; }
            set
            { base.Text = string.Empty; }
        }
    }

}
