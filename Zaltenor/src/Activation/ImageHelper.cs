/*
 * Resizes images and derives an image name from a URL-like string.
 */
using System;
using System.Drawing;
using App.Resources;

namespace Activation
{
    internal class ImageHelper
    {
        public static Bitmap ResizeImage(Image image, Size size)
        {
            return new Bitmap(image, size.Width, size.Height);
        }

        public static string ExtractImageName(string url)
        {
            url = ProcessLauncher.NormalizeTarget(url);
            string[] tokens = url.Split(new char[] { '/' });
            if (tokens.Length > 2)
                return String.Format(StringTable.CachedString677(), tokens[2]);

            return null;
        }
    }
}
