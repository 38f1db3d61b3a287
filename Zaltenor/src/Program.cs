using System;
using App.Resources;
using Zaltenor.Toys;

namespace Zaltenor.MV
{
    /// <summary>
    /// The viewer's start: the command line runs the console job or the GUI.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            InitStringTable();
            try
            {
                AppContext.InitContext();
                AppContext.InitCommandLineProcessor();
                AppContext.GetCommandLineProcessor().ExecuteArguments(args);
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, true);
                return 1;
            }
            return Environment.ExitCode;
        }

        /// <summary>
        /// The hidden table's data is not part of the program, so every slot holds an empty string
        /// and nothing is ever decoded.
        /// </summary>
        internal static void InitStringTable()
        {
            StringTable.StringCache = new string[StringTable.SlotCount];
            for (int i = 0; i < StringTable.SlotCount; i++)
            {
                StringTable.StringCache[i] = string.Empty;
            }
        }
    }
}
