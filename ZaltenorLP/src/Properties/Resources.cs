/*
 * Typed access to this assembly's Zaltenor.LP.Properties.Resources resources. The ResourceManager
 * is built on first use and kept in a static field, and the bitmap property looks its object up by
 * name and casts it to Bitmap.
 */
namespace Zaltenor.LP.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Zaltenor.LP.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap _1061177_orig
        {
            get { return (Bitmap)ResourceManager.GetObject("_1061177_orig"); }
        }
    }
}
