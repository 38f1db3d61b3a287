namespace Zaltenor.MV.Forms
{
    using System.Windows.Forms;

    public static class Context
    {
        /// <summary>
        /// Prepares Windows Forms for the program's windows; called before the main window is created.
        /// </summary>
        public static void Init()
        {
            Application.EnableVisualStyles();
        }
    }
}
