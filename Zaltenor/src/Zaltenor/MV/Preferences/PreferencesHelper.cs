namespace Zaltenor.MV.Preferences
{
    public static class PreferencesHelper
    {
        /// <summary>The date format a mail is shown with before the settings give one (the settings' default).</summary>
        public const string DEFAULT_DATE_FORMAT = "dd.MM.yyyy HH:mm";
    }
}
