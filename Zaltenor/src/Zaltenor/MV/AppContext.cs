/*
 * Holds process-wide application state in static fields: the command-line options, a synchronized
 * settings object and the main viewer window. Startup is a series of Init methods whose order
 * matters, because SettingsPath and InitBaseGUI read the command-line options, and InitExporting,
 * InitViewer and the settings-backed properties read the settings. InitViewer builds the main
 * form, whose Load handler runs the post-start action, raises Initialized and closes the splash.
 * Done tears down in reverse: it cancels actions, releases the viewer, saves settings under the
 * global lock and cleans the temp folder.
 */
namespace Zaltenor.MV
{
    using Activation;
    using App.MailTools;
    using MainForm = App.MailTools.MainForm2;
    using App.Resources;
    using DevExpress.Data.Filtering;
    using DevExpress.XtraEditors;
    using Dialogs;
    using Zaltenor.Export;
    using Zaltenor.LP;
    using Zaltenor.MV.Actions;
    using Zaltenor.MV.Interfaces;
    using Zaltenor.MV.Properties;
    using Zaltenor.SmartFormats;
    using Zaltenor.Toys;
    using System;
    using System.Configuration;
    using System.IO;
    using System.Windows.Forms;

    public static class AppContext
    {
        /// <summary>
        /// Set by InitCommandLineProcessor. Members that read RunProfile through
        /// GetCommandLineProcessor throw NullReferenceException if they run before it.
        /// </summary>
        private static CommandLineOptions commandLineOptions = null;
        /// <summary>
        /// Created by InitSettings and cleared by Done after saving. ExportTimeout,
        /// ExportThreadsCount and DateFormat dereference it directly, so they need InitSettings
        /// first.
        /// </summary>
        private static Settings settings = null;
        private static IViewer viewer = null;
        public static event EventHandler Initialized;
        public static event EventHandler SettingsChanged;
        public static int ExportTimeout => settings.ExportTimeout;
        public static int ExportThreadsCount => settings.ExportThreadsCount;
        public static string DateFormat
        {
            get
            {
                string format = settings.DateFormat;
                // When the stored format contains the first marker string but not the second, a
                // suffix is appended. Otherwise the stored format is returned unchanged.
                if (settings.DateFormat.IndexOf(StringTable.CachedString189()) >= 0 && settings.DateFormat.IndexOf(StringTable.CachedString190()) < 0)
                {
                    format += StringTable.CachedString191();
                }
                return format;
            }
        }
        /// <summary>
        /// Null means the registry has not been read yet, so the lookup happens at most once per
        /// process.
        /// </summary>
        private static bool? showPstPassword = null;
        public static bool ShowPSTPassword
        {
            get
            {
                if (!showPstPassword.HasValue)
                {
                    // Set to false before the lookup, so a missing or non-matching registry value
                    // is still cached as false.
                    showPstPassword = new bool?(false);
                    var registryValue = Context.ExtractValueFromRegistry(StringTable.CachedString192());
                    if (!string.IsNullOrEmpty(registryValue) && registryValue.ToUpper() == StringTable.CachedString193())
                    {
                        showPstPassword = new bool?(true);
                    }
                }
                return showPstPassword.Value;
            }
        }

        public static string ProductName => Application.ProductName;
        public static string ProductVersion => Application.ProductVersion;
        private static string settingsPath = string.Empty;
        public static string SettingsPath
        {
            get
            {
                // An empty string means not yet computed. The result is one folder per run profile
                // under the data folder, created on first access.
                if (string.IsNullOrEmpty(settingsPath))
                {
                    settingsPath = Path.Combine(Folders.DataFolder, GetCommandLineProcessor().RunProfile);
                    if (!Directory.Exists(settingsPath))
                    {
                        Directory.CreateDirectory(settingsPath);
                    }
                }
                return settingsPath;
            }
        }
        internal static CommandLineOptions GetCommandLineProcessor() => commandLineOptions;
        internal static Settings GetSettings() => settings;
        internal static IViewer GetViewer() => viewer;
        public static string LangFolder => Path.Combine(Folders.ApplicationFolder, StringTable.CachedString194());
        public static string HelpFile => Path.Combine(Folders.ApplicationFolder, StringTable.CachedString195());
        public static string WelcomeEmailFile => Path.Combine(Folders.CommonDataFolder, StringTable.CachedString196());

        public static void InitContext()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();

            EnumProcessingHelper.RegisterEnum<HashingAlgorithm>();

            // Console mode starts as true here. InitBaseGUI switches it off when a GUI is started.
            Context.Init();
            Context.ConsoleMode = true;

            Zaltenor.Toys.Action.DefaultReportTimeout = TimeSpan.FromMilliseconds(1000);

            // The source folder is set before any localizer is registered.
            LocalizerContext.SourceFolder = LangFolder;

            LocalizerContext.AddLocalizer(typeof(Localizer));
            LocalizerContext.AddLocalizer(typeof(Zaltenor.Export.Localizer));
            LocalizerContext.AddLocalizer(typeof(Zaltenor.Forms.Localizer));
            LocalizerContext.AddLocalizer(typeof(Zaltenor.LP.Localizer));
            LocalizerContext.AddLocalizer(typeof(Zaltenor.Mail.Localizer));
            LocalizerContext.AddLocalizer(typeof(Zaltenor.Toys.Localizer));
            LocalizerContext.AddLocalizer(typeof(Zaltenor.SmartFormats.Localizer));
        }

        public static void InitCommandLineProcessor()
        {
            // A second call throws instead of replacing options that other code already holds.
            if (commandLineOptions != null)
            {
                throw new CriticalException(StringTable.CachedString197());
            }
            commandLineOptions = new CommandLineOptions();
        }

        public static void InitSmartFormats()
        {
            // If activation fails, an ErrorException is thrown, and startup goes no further unless
            // the caller catches it.
            if (!Factory.Activate(StringTable.CachedString198()))
            {
                throw new ErrorException(StringTable.CachedString199());
            }
        }

        public static void InitLicenseActivator()
        {
        }

        public static void InitSettings()
        {
            // Works on Settings.Default, not on the field, and runs even when the field is already
            // set. Clearing the flag and saving means later starts skip the upgrade.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }
            if (settings != null)
            {
                return;
            }
            // The wrapper from SettingsBase.Synchronized is created under the same global lock
            // that Done takes while saving.
            using (new GlobalLocker())
            {
                settings = (Settings)SettingsBase.Synchronized(new Settings());
            }
        }

        public static void InitBaseGUI()
        {
            Context.ConsoleMode = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The run profile name is compared ignoring case. For one particular profile name, the
            // splash is not shown.
            if (!Context.ConsoleMode && string.Compare(GetCommandLineProcessor().RunProfile, StringTable.CachedString200(), true) != 0)
            {
                StartupSplash.ShowSplash();
            }
        }

        public static void InitExporting(string config)
        {
            // An explicit config path wins. Otherwise the profiles file named in settings is used
            // from the data folder. The attachment file types path always comes from settings.
            if (!string.IsNullOrEmpty(config))
            {
                ExportManager.ConfigPath = config;
            }
            else
            {
                ExportManager.ConfigPath = Path.Combine(Folders.DataFolder, GetSettings().ExportProfilesFileName);
            }
            ExportManager.AttachmentFileTypesPath = Path.Combine(Folders.DataFolder, GetSettings().AttachmentFileTypesFileName);
        }

        public static void InitViewer()
        {
            if (viewer != null)
            {
                throw new CriticalException(StringTable.CachedString201());
            }
            Forms.Context.Init();
            MainForm mainForm = new MainForm();
            // Load is hooked before Init, so the post-start work runs only once the form actually
            // loads.
            mainForm.Load += new EventHandler(OnMainFormLoad);
            viewer = mainForm;
            viewer.Init();

            // When no language is saved, two registry values are tried in order and the first
            // non-empty one is stored in settings. Done saves it later.
            if (string.IsNullOrEmpty(GetSettings().Language))
            {
                string stringValue = Context.ExtractValueFromRegistry(StringTable.CachedString202());
                if (string.IsNullOrEmpty(stringValue))
                {
                    stringValue = Context.ExtractValueFromRegistry(StringTable.CachedString203());
                }
                if (!string.IsNullOrEmpty(stringValue))
                {
                    GetSettings().Language = stringValue;
                }
            }
            // Runs even when no language was found, passing whatever the setting holds.
            LocalizerContext.LoadLanguage(GetSettings().Language);
        }

        public static void Done()
        {
            // Running actions are cancelled before the viewer they may use is torn down.
            ActionManager.CancelAll();
            if (GetViewer() != null)
            {
                viewer.Done();
                viewer = null;
            }
            if (GetSettings() != null)
            {
                // The field is set to null after saving, so a repeated call to Done skips these
                // steps.
                using (new GlobalLocker())
                {
                    settings.Save();
                    settings = null;
                }
            }
            TempFolder.CleanUp();
        }

        public static void SettingsChangedNotify()
        {
            // The class is static, so the event is raised with a null sender.
            SettingsChanged?.Invoke(null, EventArgs.Empty);
        }

        private static void OnMainFormLoad(object sender, EventArgs e)
        {
            (sender as XtraForm).Load -= new EventHandler(OnMainFormLoad);
            // The splash stays up until the post-start action and the Initialized subscribers have
            // finished.
            new ActionAppPostStart().Run();
            Initialized?.Invoke(null, EventArgs.Empty);
            StartupSplash.CloseSplash();
        }

        private static void OnProtectAlert(object sender, ProtectAlertEventArgs e)
        {
            // Shows the alert message and then ends the process with exit code 300.
            NotifyBox.ShowError(e.Message);
            Environment.Exit(300);
        }
    }
}
