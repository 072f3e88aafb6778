/*
 * Turns a label into a thin vertical divider: it starts 2 pixels wide and shows only its sunken
 * Fixed3D border.
 */
using System.Windows.Forms;

namespace CommonLibrary.Components
{
    public class ucVerticalSeparator : Label
    {
        #region Constructors (1) 

        public ucVerticalSeparator()
        {
            Width = 2;
        }

        #endregion Constructors

        #region Properties (3) 

        /// <summary>
        /// Each override ignores the incoming value and writes the fixed one to the base, so a
        /// designer or caller cannot switch on AutoSize, change the border or give it text.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return false;
            }
            set
            {
                base.AutoSize = false;
            }
        }

        public override BorderStyle BorderStyle
        {
            get
            {
                return BorderStyle.Fixed3D;
            }
            set
            {
                base.BorderStyle = BorderStyle.Fixed3D;
            }
        }

        public override string Text
        {
            get
            {
                return string.Empty;
            }
            set
            {
                base.Text = string.Empty;
            }
        }

        #endregion Properties 
    }
}
