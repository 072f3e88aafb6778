/*
 * Paints the wizard's left panel from public image and colour fields, picking the Normal or Small
 * set by the current SplashType. SetSplashType is the way to switch: it stores the type, sets the
 * matching width and repaints. A paint fills the top and bottom halves with their colours, lays
 * the tile over them, then draws the top, centre and bottom images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components.Wizard
{
    /// <summary>
    /// Left panel of the wizard in two widths. Each width has its own top, centre and bottom
    /// images and its top and bottom colours; the tile, when set, covers the colours.
    /// </summary>
    public class ucWizardVerticalSplash : UserControl
    {
        public enum SplashType
        {
            Normal,
            Small
        }

        private const int normalWidth = 164;
        private const int smallWidth = 48;

        private SplashType splashType = SplashType.Normal;

        /// <summary>
        /// Plain fields: assigning an image or colour does not invalidate, so it shows only on the
        /// next repaint.
        /// </summary>
        public Bitmap ImageTopSplashNormal;
        public Bitmap ImageCenterSplashNormal;
        public Bitmap ImageBottomSplashNormal;
        public Bitmap ImageTopSplashSmall;
        public Bitmap ImageCenterSplashSmall;
        public Bitmap ImageBottomSplashSmall;
        public Bitmap ImageBgTile;

        public Color TopBackGroundNormal = Color.White;
        public Color BottomBackGroundNormal = Color.White;
        public Color TopBackGroundSmall = Color.White;
        public Color BottomBackGroundSmall = Color.White;

        public ucWizardVerticalSplash()
        {
            DoubleBuffered = true;
            TabStop = false;
            SetStyle(ControlStyles.ResizeRedraw, true);
            Width = normalWidth;
        }

        public SplashType GetSplashType()
        {
            return splashType;
        }

        public void SetSplashType(SplashType type)
        {
            splashType = type;
            // Small gives 48 pixels and Normal 164; setting Width directly instead leaves
            // splashType and the chosen images unchanged.
            Width = type == SplashType.Small ? smallWidth : normalWidth;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool small = splashType == SplashType.Small;
            Bitmap top = small ? ImageTopSplashSmall : ImageTopSplashNormal;
            Bitmap center = small ? ImageCenterSplashSmall : ImageCenterSplashNormal;
            Bitmap bottom = small ? ImageBottomSplashSmall : ImageBottomSplashNormal;
            // Example: height 301 gives half 150, so the top colour fills rows 0-149 and the
            // bottom colour the remaining 151 rows.
            int half = Height / 2;

            using (SolidBrush topBrush = new SolidBrush(small ? TopBackGroundSmall : TopBackGroundNormal))
            using (SolidBrush bottomBrush = new SolidBrush(small ? BottomBackGroundSmall : BottomBackGroundNormal))
            {
                g.FillRectangle(topBrush, 0, 0, Width, half);
                g.FillRectangle(bottomBrush, 0, half, Width, Height - half);
            }
            if (ImageBgTile != null)
            {
                using (TextureBrush brush = new TextureBrush(ImageBgTile))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }
            // Images keep their own size: top at the top edge, centre in the middle, bottom at
            // the bottom edge, each centred horizontally.
            if (top != null)
            {
                // Example: width 164 and a 120-pixel image give x = 22; an image wider than the
                // panel gets a negative x and is cut on both sides.
                g.DrawImage(top, (Width - top.Width) / 2, 0, top.Width, top.Height);
            }
            if (center != null)
            {
                g.DrawImage(center, (Width - center.Width) / 2, (Height - center.Height) / 2, center.Width, center.Height);
            }
            if (bottom != null)
            {
                // Drawn last, so where the panel is short enough for the images to meet, the
                // bottom image covers the centre one.
                g.DrawImage(bottom, (Width - bottom.Width) / 2, Height - bottom.Height, bottom.Width, bottom.Height);
            }
            base.OnPaint(e);
        }
    }
}
