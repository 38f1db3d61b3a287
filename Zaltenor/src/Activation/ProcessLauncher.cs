/*
 * Normalizes a target string and opens it with Process.Start. Start failures are shown in an error
 * box instead of being thrown.
 */
using System;
using App.Resources;

namespace Activation
{
    internal class ProcessLauncher
    {
        /// <summary>
        /// Does nothing for null input or for input that normalizes to an empty string.
        /// </summary>
        static public void OpenTarget(string uri)
        {
            if (uri == null)
                return;

            string url = NormalizeTarget(uri);

            if (url.Length == 0)
                return;

            StartProcess(url);
        }

        /// <summary>
        /// Removes every occurrence of one configured string. If the result starts with neither of
        /// two configured prefixes, the first prefix is prepended. A null argument throws, and
        /// ImageHelper calls this too.
        /// </summary>
        static public string NormalizeTarget(string navigateUri)
        {
            string url = navigateUri.Replace(StringTable.CachedString66(), string.Empty);
            if (url.Length == 0)
                return string.Empty;

            if (url.IndexOf(StringTable.CachedString684()) != 0 && url.IndexOf(StringTable.CachedString685()) != 0)
                url = StringTable.CachedString684() + url;
 
            return url;
        }

        /// <summary>
        /// Any exception from starting the process is caught and shown with the error caption.
        /// </summary>
        static public void StartProcess(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Zaltenor.Toys.NotifyBox.ShowError(ex.Message, Dialogs.Strings.ErrorCaption);
            }
        }
    }
}
