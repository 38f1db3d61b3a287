/*
 * Keeps the viewer's user-scoped settings in one shared, synchronized instance that callers reach
 * through Default. Each typed property reads and writes the base class's store under a string key
 * equal to its own name. Where a DefaultSettingValue is given, its text is converted to the
 * property's type when nothing is stored. Values changed through the properties stay in memory
 * until Save runs. Save first assigns every property to itself so that each counts as set, then
 * lets the base class write them all.
 */
namespace Zaltenor.MV.Properties
{
    using System.Configuration;

    /// <summary>
    /// The viewer's user settings, with their defaults.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance so that reads and writes through its indexer take a
        /// lock. The field is created once, when the class is first used, so every caller shares
        /// the same values.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every user of the settings goes through this property to reach that single wrapped
        /// instance.
        /// </summary>
        public static Settings Default => defaultInstance;

        /// <summary>
        /// Mono's settings provider writes a value that was never assigned as empty, so each value
        /// is assigned before saving.
        /// </summary>
        public override void Save()
        {
            // Properties holds the SettingsProperty of each setting declared here, so the loop
            // also covers settings the user never changed.
            foreach (SettingsProperty property in Properties)
            {
                // Reading gives the stored value or the converted default. Writing it back marks
                // the value as assigned without changing it.
                this[property.Name] = this[property.Name];
            }
            // This must come after the loop, so that the base class writes settings that are all
            // marked as assigned.
            base.Save();
        }

        /// <summary>
        /// The default is True, so a store with no saved value reports True until the property is
        /// set False and saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UpgradeRequired
        {
            // The key must equal the property name, because the base indexer looks the setting up
            // by this string and throws SettingsPropertyNotFoundException for an unknown key. The
            // cast unboxes, so the stored value must really be a bool.
            get => (bool)this["UpgradeRequired"];
            set => this["UpgradeRequired"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ActivationKey
        {
            get => (string)this["ActivationKey"];
            set => this["ActivationKey"] = value;
        }

        /// <summary>
        /// The default is False. The proxy host, user and password below each default to empty
        /// text.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ActivationProxyEnabled
        {
            get => (bool)this["ActivationProxyEnabled"];
            set => this["ActivationProxyEnabled"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ActivationProxyHost
        {
            get => (string)this["ActivationProxyHost"];
            set => this["ActivationProxyHost"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ActivationProxyUser
        {
            get => (string)this["ActivationProxyUser"];
            set => this["ActivationProxyUser"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ActivationProxyPassword
        {
            get => (string)this["ActivationProxyPassword"];
            set => this["ActivationProxyPassword"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AddSignature
        {
            get => (bool)this["AddSignature"];
            set => this["AddSignature"] = value;
        }

        /// <summary>
        /// Defaults like this one are bare file names with no folder part. DockLayoutFileName,
        /// ExportProfilesFileName and MailListLayoutSettingsFileName are the same.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("AttachmentFileTypes.xml")]
        public string AttachmentFileTypesFileName
        {
            get => (string)this["AttachmentFileTypesFileName"];
            set => this["AttachmentFileTypesFileName"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CompactUIModeForced
        {
            get => (bool)this["CompactUIModeForced"];
            set => this["CompactUIModeForced"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CopyPasteEmails
        {
            get => (bool)this["CopyPasteEmails"];
            set => this["CopyPasteEmails"] = value;
        }

        /// <summary>
        /// This default text equals PreferencesHelper.DEFAULT_DATE_FORMAT, but the two are separate
        /// literals, so changing one leaves the other as it was. In the pattern, MM is the month,
        /// mm is minutes and HH is the 24-hour clock.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("dd.MM.yyyy HH:mm")]
        public string DateFormat
        {
            get => (string)this["DateFormat"];
            set => this["DateFormat"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DeleteMailEnabled
        {
            get => (bool)this["DeleteMailEnabled"];
            set => this["DeleteMailEnabled"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DisplayRemoteImages
        {
            get => (bool)this["DisplayRemoteImages"];
            set => this["DisplayRemoteImages"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("DockLayout.xml")]
        public string DockLayoutFileName
        {
            get => (string)this["DockLayoutFileName"];
            set => this["DockLayoutFileName"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DragAndDropEmails
        {
            get => (bool)this["DragAndDropEmails"];
            set => this["DragAndDropEmails"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ExplorerStartFolder
        {
            get => (string)this["ExplorerStartFolder"];
            set => this["ExplorerStartFolder"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ExportMailFormLastUsedProfile
        {
            get => (string)this["ExportMailFormLastUsedProfile"];
            set => this["ExportMailFormLastUsedProfile"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("ExportProfiles.xml")]
        public string ExportProfilesFileName
        {
            get => (string)this["ExportProfilesFileName"];
            set => this["ExportProfilesFileName"] = value;
        }

        /// <summary>
        /// The attribute text "15" is converted to the int 15. The getter unboxes with a cast, so
        /// the setting's type has to stay int.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("15")]
        public int ExportThreadsCount
        {
            get => (int)this["ExportThreadsCount"];
            set => this["ExportThreadsCount"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int ExportTimeout
        {
            get => (int)this["ExportTimeout"];
            set => this["ExportTimeout"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FileAssocPopup_DontShowAgain
        {
            get => (bool)this["FileAssocPopup_DontShowAgain"];
            set => this["FileAssocPopup_DontShowAgain"] = value;
        }

        /// <summary>
        /// This setting and SearchHistory are the only ones here with no DefaultSettingValue.
        /// </summary>
        [UserScopedSetting]
        public System.Collections.Specialized.StringCollection FiltersList
        {
            get => (System.Collections.Specialized.StringCollection)this["FiltersList"];
            set => this["FiltersList"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FontFamilyName
        {
            get => (string)this["FontFamilyName"];
            set => this["FontFamilyName"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ForwardEnabled
        {
            get => (bool)this["ForwardEnabled"];
            set => this["ForwardEnabled"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Language
        {
            get => (string)this["Language"];
            set => this["Language"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastOpenFolder
        {
            get => (string)this["LastOpenFolder"];
            set => this["LastOpenFolder"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Layout
        {
            get => (string)this["Layout"];
            set => this["Layout"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool LoadPSTAtStartUp
        {
            get => (bool)this["LoadPSTAtStartUp"];
            set => this["LoadPSTAtStartUp"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("MailListLayout.xml")]
        public string MailListLayoutSettingsFileName
        {
            get => (string)this["MailListLayoutSettingsFileName"];
            set => this["MailListLayoutSettingsFileName"] = value;
        }

        /// <summary>
        /// A type converter turns the text "100, 100" into a Point with X 100 and Y 100.
        /// MainFormSize's "1024, 720" likewise gives Width 1024 and Height 720.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public System.Drawing.Point MainFormLocation
        {
            get => (System.Drawing.Point)this["MainFormLocation"];
            set => this["MainFormLocation"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("1024, 720")]
        public System.Drawing.Size MainFormSize
        {
            get => (System.Drawing.Size)this["MainFormSize"];
            set => this["MainFormSize"] = value;
        }

        /// <summary>
        /// "Normal" is parsed as the member name FormWindowState.Normal, so the text must match an
        /// enum member exactly.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public System.Windows.Forms.FormWindowState MainFormState
        {
            get => (System.Windows.Forms.FormWindowState)this["MainFormState"];
            set => this["MainFormState"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool OpenPSTWithExplorerTree
        {
            get => (bool)this["OpenPSTWithExplorerTree"];
            set => this["OpenPSTWithExplorerTree"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RecursiveFolderReading
        {
            get => (bool)this["RecursiveFolderReading"];
            set => this["RecursiveFolderReading"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReplyEnabled
        {
            get => (bool)this["ReplyEnabled"];
            set => this["ReplyEnabled"] = value;
        }

        /// <summary>
        /// The default is parsed the same way as MainFormLocation, giving the Point (150, 150).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("150, 150")]
        public System.Drawing.Point SearchFormLocation
        {
            get => (System.Drawing.Point)this["SearchFormLocation"];
            set => this["SearchFormLocation"] = value;
        }

        [UserScopedSetting]
        public System.Collections.Specialized.StringCollection SearchHistory
        {
            get => (System.Collections.Specialized.StringCollection)this["SearchHistory"];
            set => this["SearchHistory"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SearchMailIOptions
        {
            get => (string)this["SearchMailIOptions"];
            set => this["SearchMailIOptions"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Skin
        {
            get => (string)this["Skin"];
            set => this["Skin"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("250")]
        public int SplitterPosition
        {
            get => (int)this["SplitterPosition"];
            set => this["SplitterPosition"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int StartupBarGroup
        {
            get => (int)this["StartupBarGroup"];
            set => this["StartupBarGroup"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TreeModeSinglePST
        {
            get => (string)this["TreeModeSinglePST"];
            set => this["TreeModeSinglePST"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UsePlainTextBody
        {
            get => (bool)this["UsePlainTextBody"];
            set => this["UsePlainTextBody"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("500")]
        public int WaitBeforeExploreTimeout
        {
            get => (int)this["WaitBeforeExploreTimeout"];
            set => this["WaitBeforeExploreTimeout"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("5000")]
        public int WaitBeforeInfoClearTimeout
        {
            get => (int)this["WaitBeforeInfoClearTimeout"];
            set => this["WaitBeforeInfoClearTimeout"] = value;
        }

        /// <summary>
        /// Each accessor's key must match the property name exactly. Renaming a property changes
        /// the name its value is stored under, so a value saved under the old name is no longer
        /// read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool nbgFavoritesVisible
        {
            get => (bool)this["nbgFavoritesVisible"];
            set => this["nbgFavoritesVisible"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool nbgFilterEditorVisible
        {
            get => (bool)this["nbgFilterEditorVisible"];
            set => this["nbgFilterEditorVisible"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool nbgMailVisible
        {
            get => (bool)this["nbgMailVisible"];
            set => this["nbgMailVisible"] = value;
        }
    }
}
