/*
 * Clickable row in a settings menu, docked to the top of its container at 24 pixels high. Mouse
 * enter and leave events track hovering. IsActive marks the chosen row, and turning one row on
 * turns off every other sibling row. Each state change repaints the row. The paint method draws an
 * active row with black text and a dashed underline, and a hovered row with black text. Any other
 * row gets grey text, and every row shows an optional 16-pixel icon at its left.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CommonLibrary.Components.Settings
{
    public partial class ucSettingsMenuItem : UserControl
    {
        #region Attributes

        private bool IsMouseIn = false;
        private bool _isactive;

        #endregion

        #region Properties

        public String Title { get; set; }

        public Type SettingType { get; set; }

        public Image Icon { get; set; }

        public bool IsActive
        {
            get
            {
                return _isactive;
            }
            set
            {
                // Set before the sibling loop, so a later check of this row already sees the new
                // value.
                _isactive = value;
                if (_isactive)
                {
                    // Only turning a row on clears the others; setting false skips the loop, so
                    // the sibling updates below do not cascade further.
                    if (Parent != null)
                    {
                        foreach (Control c in Parent.Controls)
                        {
                            // Skips itself, or it would switch off the row just activated.
                            if ((c is ucSettingsMenuItem) && (c != this))
                            {
                                (c as ucSettingsMenuItem).IsActive = false;
                            }
                        }
                    }
                }
                Invalidate();
            }
        }

        #endregion

        #region Constructors

        public ucSettingsMenuItem()
        {
            InitializeComponent();
            // Double buffering limits flicker, since every hover change repaints the row.
            DoubleBuffered = true;
            Height = 24;
            // Docking to the top stacks the rows one under another in the parent.
            Dock = DockStyle.Top;
            Cursor = Cursors.Hand;
            MouseEnter += new EventHandler(ucSettingsMenuItem_MouseEnter);
            MouseLeave += new EventHandler(ucSettingsMenuItem_MouseLeave);
        }

        void ucSettingsMenuItem_MouseLeave(object sender, EventArgs e)
        {
            IsMouseIn = false;
            Invalidate();
        }

        void ucSettingsMenuItem_MouseEnter(object sender, EventArgs e)
        {
            IsMouseIn = true;
            Invalidate();
        }

        #endregion

        #region Overrided Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            Bitmap bgwhite = CommonLibrary.Properties.Resources.bgwhite;
            TextureBrush textureBrush = new TextureBrush(bgwhite, System.Drawing.Drawing2D.WrapMode.Tile);
            Pen pnSilver = Pens.Silver;
            Pen pnWhite = Pens.White;
            Brush txtBrush = new SolidBrush(Color.FromArgb(255, 144, 144, 144));
            Brush greyBrush = txtBrush;


            if (IsActive)
            {
                // Two units of line, then one unit of gap.
                float[] dashValues = { 2, 1 };
                Pen p = new Pen(Color.Silver, 1f);
                p.DashPattern = dashValues;
                // Underline on the bottom pixel row, 5 pixels in from each side; at width 309 it
                // runs from x 5 to 304 at y 23.
                e.Graphics.DrawLine(p, rect.Left + 5, rect.Height - 1, rect.Width - 5, rect.Height - 1);
                p.Dispose();
                txtBrush = Brushes.Black;
            }
            else if (IsMouseIn)
            {
                txtBrush = Brushes.Black;
            }
            // The text starts at x 30, leaving room for the 16-pixel icon drawn at x 5.
            e.Graphics.DrawString(Title, Font, txtBrush, new PointF(30, 5));
            greyBrush.Dispose();
            textureBrush.Dispose();
            bgwhite.Dispose();
            if (Icon != null)
            {
                e.Graphics.DrawImage(Icon, 5, 3, 16, 16);
            }
            base.OnPaint(e);
        }

        #endregion
    }
}
