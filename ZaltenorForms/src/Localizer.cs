namespace Zaltenor.Forms
{
    /// <summary>
    /// Texts of the Zaltenor.Forms windows and panels; registered with LocalizerContext so that
    /// language files can replace them.
    /// </summary>
    public static class Localizer
    {
        public static string ProgressForm_Caption = "Please wait...";
        public static string ProgressForm_Cancel = "Cancel";
        public static string ProgressForm_Canceling = "Canceling...";
        public static string WaitForm_Caption = "Please wait...";
        public static string WaitForm_Cancel = "Cancel";
        public static string ExplorerTree_Refresh = "Refresh";
        public static string ExplorerTree_Enumerate = "Show mails in folder";
        public static string ExplorerTree_Recursive = "Include subfolders";
        public static string ExplorerTree_AddToFavorites = "Add to Favorites";
    }
}
