using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Zaltenor.Toys;

namespace Activation
{
    /// <summary>
    /// The update commands of the main window's Help page, run the way Zaltenor.MV.Updater runs
    /// them: the updater shortcut beside the program checks now, or shows its settings for the
    /// main window. Without the shortcut nothing starts.
    /// </summary>
    internal static class AppCommands
    {
        public static void CheckForUpdates()
        {
            RunUpdater("/CheckNow");
        }

        public static void ShowUpdateSettings()
        {
            RunUpdater("/Config=" + Context.MainForm.Handle);
        }

        private static void RunUpdater(string command)
        {
            string launcher = Path.Combine(Folders.ApplicationFolder, "qldl.lnk");
            if (File.Exists(launcher))
            {
                Process.Start(launcher, command);
            }
        }
    }

    internal static class NativeMethods
    {
        /// <summary>WM_COPYDATA's COPYDATASTRUCT; lpData points at the data.</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
    }
}
