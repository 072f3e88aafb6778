/*
 * Draws the Image property of a row's model object inside a square as tall as the row, scaled
 * according to ScaleMode and centred vertically. GetWidth and Draw use the same size calculation,
 * so the width given to the layout matches what is drawn.
 */
namespace CommonLibrary.Components.Explorer.Tree.NodeControls
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Image bound to an Image property, centred vertically. A missing image leaves a 16-pixel gap.
    /// </summary>
    public class NodeIcon : NodeControl
    {
        public ImageScaleMode ScaleMode { get; set; }

        /// <summary>
        /// AlwaysScale stretches the image to the full square. Fit scales while keeping the
        /// proportions. ScaleDown only shrinks images that overflow, and ScaleUp only enlarges
        /// images that fit. For a 32x16 image in a 16 box under Fit, f = min(0.5, 1) = 0.5, which
        /// gives 16x8. Each side is kept at least 1 pixel.
        /// </summary>
        private Size GetImageSize(Image image, int box)
        {
            int w = image.Width, h = image.Height;
            bool larger = w > box || h > box;
            switch (this.ScaleMode)
            {
                case ImageScaleMode.AlwaysScale:
                    return new Size(box, box);
                case ImageScaleMode.Fit:
                case ImageScaleMode.ScaleDown:
                case ImageScaleMode.ScaleUp:
                    if (this.ScaleMode == ImageScaleMode.ScaleDown && !larger || this.ScaleMode == ImageScaleMode.ScaleUp && larger)
                        return image.Size;
                    float f = Math.Min((float)box / w, (float)box / h);
                    return new Size(Math.Max(1, (int)(w * f)), Math.Max(1, (int)(h * f)));
                default:
                    return image.Size;
            }
        }

        internal override int GetWidth(TreeNodeAdv node, Graphics g, int rowHeight)
        {
            Image image = this.GetValue(node) as Image;
            // With no image a 16-pixel gap is still reserved, so rows with and without icons line
            // up.
            return image == null ? 16 : this.GetImageSize(image, rowHeight).Width;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, Color textColor)
        {
            Image image = this.GetValue(node) as Image;
            if (image == null)
                return;
            Size size = this.GetImageSize(image, bounds.Height);
            // Example: an 8-pixel-high image in a 16-pixel row is drawn (16 - 8) / 2 = 4 pixels
            // down.
            g.DrawImage(image, new Rectangle(bounds.X, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height));
        }
    }
}
