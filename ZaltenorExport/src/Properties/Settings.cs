/*
 * Keeps the last used folder as a user-scoped setting, empty by default, through one synchronized
 * instance that Default returns to every caller.
 */
namespace Zaltenor.Export.Properties
{
    using System.Configuration;

    /// <summary>The export's user settings.</summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedFolder
        {
            get => (string)this["LastUsedFolder"];
            set => this["LastUsedFolder"] = value;
        }
    }
}
