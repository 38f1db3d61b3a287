namespace Dialogs
{
    /// <summary>Fixed texts of the favourites panel: its log name, root caption and drive labels.</summary>
    internal static class Consts
    {
        public const string LOG_ID = "Favorites";
        public const string TXT_Favorites = "Favorites";
        public const string TXT_2_SPACES = "  (";
        public const string TXT_2_PARENTHESES = ":)";
        public const string TXT_DRIVE = "Drive (";
    }
}
