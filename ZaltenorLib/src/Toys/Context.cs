using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Zaltenor.Toys
{
    /// <summary>
    /// Process-wide state shared by the libraries: console or window mode, the main window and the
    /// thread that runs it.
    /// </summary>
    public static class Context
    {
        private static Thread uiThread;

        public static bool ConsoleMode { get; set; }

        /// <summary>The format dates are written with; "G" until the settings give another.</summary>
        public static string DateFormat { get; set; } = "G";

        public static bool DesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        public static Form MainForm { get; set; }

        /// <summary>Marks the calling thread as the one that runs the windows.</summary>
        public static void Init()
        {
            uiThread = Thread.CurrentThread;
        }

        /// <summary>Lets the windows process their messages during long work on the window thread.</summary>
        public static void Yield()
        {
            if (!ConsoleMode && Thread.CurrentThread == uiThread)
                Application.DoEvents();
        }

        /// <summary>Frees the COM objects no longer referenced, so the files they hold are released.</summary>
        public static void ReleaseAllReferences()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// A value of the program's own key, Software\company\product, taken from the user's hive
        /// first and from the machine's (where setup writes) second; null when neither holds it.
        /// </summary>
        public static string ExtractValueFromRegistry(string name)
        {
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = hive.OpenSubKey(Folders.ProductKey, false))
                {
                    object value = key == null ? null : key.GetValue(name);
                    if (value != null)
                        return value.ToString();
                }
            }
            return null;
        }
    }
}
