namespace Zaltenor.Forms
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;

    public static class Helper
    {
        /// <summary>
        /// An image embedded in this assembly, found by its file name (the end of its manifest
        /// name). Null when the name is empty or no such image is embedded.
        /// </summary>
        public static Image GetImageResource(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            Assembly assembly = typeof(Helper).Assembly;
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (resource.Equals(name, StringComparison.OrdinalIgnoreCase) || resource.EndsWith("." + name, StringComparison.OrdinalIgnoreCase))
                {
                    using (Stream stream = assembly.GetManifestResourceStream(resource))
                    using (Image image = Image.FromStream(stream))
                        return new Bitmap(image);
                }
            }
            return null;
        }
    }
}
