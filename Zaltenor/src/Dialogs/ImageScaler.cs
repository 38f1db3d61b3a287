using System;
using System.Drawing;

namespace Dialogs {

    class ImageScaler {
        /// <summary>
        /// Modifies an image to fit to a specified width and height.
        /// </summary>
        /// <param name="image">the image to be resized</param>
        /// <param name="maxWidth">the new maximum width</param>
        /// <param name="maxHeight">the new maximum height</param>
        /// <returns>the resized image</returns>
        public static Image ResizeImage(Image image, int maxWidth, int maxHeight) {
            if (image == null) {
                return null;
            }

            Size newSize = NewImageSize(image, maxWidth, maxHeight);
            Image newImage = new Bitmap(newSize.Width, newSize.Height);
            using (var graphics = Graphics.FromImage(newImage)) {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, new Rectangle(0, 0, newSize.Width, newSize.Height));
            }

            return newImage;
        }

        /// <summary>
        /// Never enlarges: width is capped at the original, then height is derived; if that exceeds
        /// maxHeight, height is capped and width recomputed. Example: 400x200 into 100x100 gives
        /// 100x50; 200x400 gives 50x100. Integer division truncates, and a zero width or height
        /// divides by zero.
        /// </summary>
        private static Size NewImageSize(Image image, int maxWidth, int maxHeight) {
            int newWidth = Math.Min(maxWidth, image.Width);
            int newHeight = (newWidth * image.Height) / image.Width;
            if (newHeight > maxHeight) {
                newHeight = maxHeight;
                newWidth = (newHeight * image.Width) / image.Height;
            }
            return new Size(newWidth, newHeight);
        }

        /// <summary>
        /// Resize and center the image to a specific area. Don't increase the size of the image if it's smaller inside that area
        /// </summary>
        /// <param name="area">the area</param>
        /// <param name="image">the image</param>
        /// <returns>a centered image</returns>
        static public Rectangle GetCenteredRect(Rectangle area, Image image) {
            // Ratios are taken per axis and capped at 1, so small images keep their size and are
            // only centred. Example: a 50x50 image in a 200x100 area gives ratio 1 and rect
            // (75,25,50,50).
            float wr = (float)area.Width / (float)image.Width;
            float hr = (float)area.Height / (float)image.Height;
            float ratio = Math.Min(wr, 1.0f);                            // optimization to align with NewImageSize: don't scale if the image is smaller
            float ratio2 = Math.Min(hr, 1.0f);                           // optimization to align with NewImageSize: don't scale if the image is smaller
            float ratio3 = Math.Min(ratio, ratio2);                      // final ratio
            Rectangle r = new Rectangle(
                area.Left + (int)(area.Width - (image.Width * ratio3)) / 2,    // X centered
                area.Top + (int)(area.Height - (image.Height * ratio3)) / 2,   // Y centered
                (int)(image.Width * ratio3),                                // Width
                (int)(image.Height * ratio3));                                // Height
            return r;
        }
    }
}
