using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Drawing
{
    /// <summary>
    /// Static extentions methods for System.Drawing.Image class
    /// Requires .Net Framework 3.5 and up
    /// </summary>
    public static class ImageExtension
    {
        /// <summary>
        /// Resize current Image to the new size
        /// </summary>
        /// <param name="image">Image for resize</param>
        /// <param name="newWidth">New width</param>
        /// <param name="newHeight">New height</param>
        /// <returns>Resized image</returns>
        public static Image Resize(this Image image, int newWidth, int newHeight)
        {
            //The image to be used for resize
            Bitmap resizedImage = new Bitmap(newWidth, newHeight);
            //Create a image object using the resized image bitmap
            using (Graphics graphicModifier = Graphics.FromImage(resizedImage))
            {
                //setup the image quality config
                graphicModifier.SmoothingMode = SmoothingMode.HighQuality;
                // The aspect ratio is not kept; the source is stretched to exactly newWidth by
                // newHeight.
                graphicModifier.InterpolationMode = InterpolationMode.Bilinear;
                // Half-pixel offset reduces the edge shift that bilinear scaling causes at the
                // borders.
                graphicModifier.PixelOffsetMode = PixelOffsetMode.HighQuality;
                //draw the original image into the new one
                graphicModifier.DrawImage(image, new Rectangle(0, 0, newWidth, newHeight));
            }
            // The caller owns the new bitmap and must dispose it; the source image is not
            // disposed.
            return resizedImage;
        }
   }
}
