using System.Reflection;
using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Activation
{
    /// <summary>
    /// Asks the shell for the icons the lists show once, off the start-up path, so that the first
    /// list does not wait for them.
    /// </summary>
    internal static class Icons
    {
        public static void PreloadIconsFromAssembly(bool large)
        {
            ExtractIcons.GetAssociated(Assembly.GetExecutingAssembly().Location, large, false).Dispose();
        }

        public static void PreloadOfficeIcons()
        {
            foreach (string extension in new[] { Helper.MsgExtension, Helper.EmlExtension, Helper.PstExtension, Helper.OstExtension })
            {
                ExtractIcons.GetAssociated("." + extension, false, false).Dispose();
            }
        }
    }
}
