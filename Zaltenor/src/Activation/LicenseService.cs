/*
 * Exposes licensing as static calls over one lazily created service object held in a shared static
 * field. Most methods call EnsureService first; IsLicensed, SetActive, CanContinue and Release
 * read the field directly, so they need an earlier call to have created it. Registration tries a
 * machine validator and then a user validator before passing the key to the service. License
 * exceptions are shown as warnings instead of being rethrown, and buffered log lines are appended
 * to a file under application data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Zaltenor.Toys;
using App.Resources;

namespace Activation
{
    static class LicenseService
    {
        private static App.MailTools.LicenseService service = null;
        /// <summary>
        /// 1024 is only an initial capacity, not a limit; WriteLog writes every entry in list
        /// order.
        /// </summary>
        private static List<string> logEntries = new List<string>(1024);

        #region Program
        public static LicenseStatus GetLicenseLevel()
        {
            EnsureService();
            return service.GetLicenseLevel();
        }

        /// <summary>
        /// Any error from disposing is swallowed so the caller can continue, including the
        /// NullReferenceException raised when no service was ever created.
        /// </summary>
        public static void Release()
        {
            try
            {
                service.Dispose();
            }
            catch (Exception)
            {
            }
        }

        public static int GetStatusCode()
        {
            EnsureService();
            return service.GetStatusCode();
        }

        public static bool IsLicensed()
        {
            return service.ReadStoredFlag();
        }

        public static void SetActive(bool value)
        {
            service.WriteStoredFlag(value);
        }

        public static string GetCompanyName()
        {
            EnsureService();
            return service.GetCompanyName();
        }

        public static string GetUserName()
        {
            EnsureService();
            return service.GetUserName();
        }

        public static string GetProductName()
        {
            EnsureService();
            return service.GetProductName();
        }

        public static int GetRemainingDays()
        {
            EnsureService();
            return service.GetValidatorCount();
        }

        /// <summary>
        /// Calls CanUse only for its effects and ignores the result. A LicenseException becomes a
        /// warning box instead of propagating.
        /// </summary>
        public static void RefreshStatus()
        {
            try
            {
                EnsureService();
                service.CanUse();
            }
            catch (LicenseException ex)
            {
                ex.ShowWarning();
            }
        }

        /// <summary>
        /// Starts the target through the shell only when it is non-empty, and ignores any launch
        /// failure.
        /// </summary>
        public static void OpenSupportPage()
        {
            try
            {
                string target = StringTable.CachedString183();

                if (!string.IsNullOrEmpty(target))
                {
                    System.Diagnostics.Process.Start(target);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pumps pending UI messages and refreshes the status first. It then appends each buffered
        /// entry as a UTF-8 line to a file in a per-product folder under application data, creating
        /// the folder on first use. Any I/O error is swallowed.
        /// </summary>
        public static void WriteLog()
        {
            using (Log log = new Log(StringTable.CachedString184()))
            {
                Application.DoEvents();
                RefreshStatus();

                try
                {
                    string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.CachedString185() + Application.ProductName + StringTable.CachedString186());

                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    using (FileStream stream = File.Open(Path.Combine(folder, StringTable.CachedString187()), FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
                        {
                            foreach (string entry in logEntries)
                            {
                                writer.WriteLine(entry);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the form modally and then runs a license check action. It returns true whatever
        /// the user did.
        /// </summary>
        public static bool ShowLicenseDialog()
        {
            RegistrationForm form = new RegistrationForm();
            form.ShowDialog();
            new App.MailTools.LicenseCheckAction().Run();
            return true;
        }

        /// <summary>
        /// The user validator runs only if the machine validator rejects the key. An accepted key
        /// that clears isComplete goes to RegisterWithCredentials with an empty name. Otherwise a
        /// valid key goes to Validate and an invalid key shows an error with the last status
        /// message. Success is announced only when the level is no longer Unlicensed.
        /// </summary>
        public static bool Register(string key)
        {
            EnsureService();

            bool isValid = false;
            string message = StringTable.CachedString46();
            // Starts true, so a validator that leaves it untouched counts as complete.
            bool isComplete = true;

            try
            {
                if (service.GetMachineValidator().ValidateForKeys(key, string.Empty, ref isComplete))
                {
                    message = service.GetMachineValidator().StatusMessage;
                    isValid = true;

                    if (!isComplete)
                    {
                        return RegisterWithCredentials(key, string.Empty);
                    }
                }
                else
                {
                    if (service.GetUserValidator().ValidateForKeys(key, string.Empty, ref isComplete))
                    {
                        isValid = true;

                        if (!isComplete)
                        {
                            return RegisterWithCredentials(key, string.Empty);
                        }
                    }

                    message = service.GetUserValidator().StatusMessage;
                }
            }
            catch
            {
            }

            // Validator exceptions were swallowed above, leaving isValid and message as they stood
            // when the failure happened.
            bool registered = false;

            try
            {
                if (isValid)
                {
                    registered = service.Validate(key);
                }
                else
                {
                    NotifyBox.ShowError(StringTable.CachedString188() + message);
                }
            }
            catch (LicenseException ex)
            {
                ex.ShowWarning();
            }

            if (registered && LicenseStatus.Unlicensed != service.GetLicenseLevel())
            {
                NotifyBox.ShowInfo(Zaltenor.MV.Localizer.Action_Registration_Success);
            }

            return registered;
        }

        public static bool CanContinue()
        {
            return service.CheckLicenseSupport();
        }

        /// <summary>
        /// A LicenseException from Activate becomes a warning and a false result.
        /// </summary>
        public static bool RegisterWithCredentials(string key, string name)
        {
            EnsureService();

            bool registered = false;

            try
            {
                registered = service.Activate(key, name);
            }
            catch (LicenseException ex)
            {
                ex.ShowWarning();
            }

            if (registered && LicenseStatus.Unlicensed != GetLicenseLevel())
            {
                NotifyBox.ShowInfo(Zaltenor.MV.Localizer.Action_Registration_Success);
            }

            return registered;
        }

        /// <summary>
        /// Returns true once the stored-key check returns without a LicenseException. A thrown one
        /// is shown as a warning and yields false.
        /// </summary>
        public static bool Unregister()
        {
            bool done = false;

            try
            {
                EnsureService();
                service.CheckStoredKey();
                done = true;
            }
            catch (LicenseException ex)
            {
                ex.ShowWarning();
            }

            return done;
        }

        private static void EnsureService()
        {
            if (service == null)
            {
                CreateService();
            }
        }

        /// <summary>
        /// Calls IsActive once and discards its result before any caller uses the new service.
        /// </summary>
        private static void CreateService()
        {
            service = new App.MailTools.LicenseService();
            service.IsActive();
        }
        #endregion
    }
}
