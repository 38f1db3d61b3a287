/*
 * Tracks the application's license state through two license validators: one built with true (the
 * machine one, going by its name) and one built with false (the user one). Most operations try the
 * machine validator first and then the user one. Each validator is created lazily; if construction
 * fails, the process DLL search directory is pointed at candidate folders and construction is
 * retried. CheckLicense computes status and daysLeft once and caches them behind isChecked, and
 * Validate, Activate and CanUse clear that flag so the next query recomputes. Keys come from the
 * validators first, then from registry values under the current user and local machine keys.
 * IsActive also consults an installer XML file and a registry marker to apply a key recorded at
 * install time.
 */
namespace App.MailTools
{
    using Activation;
    using App.Resources;
    using Zaltenor.Toys;
    using Microsoft.Win32;
    using QLM;
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using LicenseException = Activation.LicenseException;

    /// <summary>
    /// Holds state between calls: the validators are built once and reused, and status and daysLeft
    /// stay as computed until isChecked is cleared.
    /// </summary>
    internal class LicenseService : LicenseBase
    {
        /// <summary>
        /// Only CheckLicense changes this. When CheckLicense catches a LicensingException it leaves
        /// the previous value, so on a first check that fails this way the level stays
        /// Unregistered.
        /// </summary>
        private LicenseStatus status = LicenseStatus.Unregistered;
        private const string PidKeyValueName = "PIDKEY";
        private const string SerialValueName = "Serial";
        /// <summary>
        /// Both validators are null until their getter constructs one successfully; after that the
        /// same instance serves every later call.
        /// </summary>
        private LicenseValidator machineValidator;
        private LicenseValidator userValidator;
        /// <summary>
        /// Copied from whichever validator accepted the keys; it is not reset when both reject
        /// them, so an earlier value can remain.
        /// </summary>
        private int daysLeft;
        /// <summary>
        /// Set true at the end of CheckLicense even when validation failed or a LicensingException
        /// was caught, so status is not recomputed until some method sets this back to false.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Win32 call that adds a folder to the process DLL search path, so a DLL needed while
        /// constructing a validator can be found there; its return value is not checked by the
        /// callers.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string path);

        /// <summary>
        /// Tries up to three constructions: plainly, then after adding a folder under Common
        /// Program Files to the DLL search path, then after adding the application directory.
        /// Errors from the first two attempts are only logged; an error in the third is logged and
        /// rethrown. If the application directory does not exist, the method returns null without
        /// throwing.
        /// </summary>
        internal LicenseValidator GetMachineValidator()
        {
            if (this.machineValidator == null)
            {
                using (Log log = new Log(StringTable.CachedString1468()))
                {
                    try
                    {
                        this.machineValidator = new LicenseValidator(true);
                    }
                    catch (Exception ex)
                    {
                        log.Info(StringTable.CachedString1469(), ex);
                    }
                    if (this.machineValidator == null)
                    {
                        try
                        {
                            // The candidate folder is used only if it exists; otherwise
                            // machineValidator stays null and the application directory is tried
                            // next.
                            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), StringTable.CachedString776());
                            if (Directory.Exists(path))
                            {
                                LicenseService.SetDllDirectory(path);
                                this.machineValidator = new LicenseValidator(true);
                            }
                        }
                        catch (Exception ex2)
                        {
                            log.Info(StringTable.CachedString1470(), ex2);
                        }
                    }
                    // Returning from inside the using block still disposes the log.
                    if (this.machineValidator != null)
                    {
                        return this.machineValidator;
                    }
                    try
                    {
                        string text = MachineFingerprint.GetAppDirectory();
                        log.Info(StringTable.CachedString1471() + text);
                        if (Directory.Exists(text))
                        {
                            LicenseService.SetDllDirectory(text);
                            this.machineValidator = new LicenseValidator(true);
                        }
                    }
                    catch (Exception ex3)
                    {
                        log.Info(StringTable.CachedString1472(), ex3);
                        // Only this last attempt lets its exception reach the caller.
                        throw ex3;
                    }
                }
            }
            return this.machineValidator;
        }

        /// <summary>
        /// Mirrors GetMachineValidator with the false argument and a separate cache, using the same
        /// three attempts and the same logging; it likewise returns null when the application
        /// directory is missing.
        /// </summary>
        internal LicenseValidator GetUserValidator()
        {
            if (this.userValidator == null)
            {
                using (Log log = new Log(StringTable.CachedString1468()))
                {
                    try
                    {
                        this.userValidator = new LicenseValidator(false);
                    }
                    catch (Exception ex)
                    {
                        log.Info(StringTable.CachedString1469(), ex);
                    }
                    if (this.userValidator == null)
                    {
                        try
                        {
                            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), StringTable.CachedString776());
                            if (Directory.Exists(path))
                            {
                                LicenseService.SetDllDirectory(path);
                                this.userValidator = new LicenseValidator(false);
                            }
                        }
                        catch (Exception ex2)
                        {
                            log.Info(StringTable.CachedString1470(), ex2);
                        }
                    }
                    if (this.userValidator != null)
                    {
                        return this.userValidator;
                    }
                    try
                    {
                        string text = MachineFingerprint.GetAppDirectory();
                        log.Info(StringTable.CachedString1471() + text);
                        if (Directory.Exists(text))
                        {
                            LicenseService.SetDllDirectory(text);
                            this.userValidator = new LicenseValidator(false);
                        }
                    }
                    catch (Exception ex3)
                    {
                        log.Info(StringTable.CachedString1472(), ex3);
                        throw ex3;
                    }
                }
            }
            return this.userValidator;
        }

        /// <summary>
        /// CheckLicense does nothing after the first successful pass, so this usually just returns
        /// the cached level.
        /// </summary>
        public override LicenseStatus GetLicenseLevel()
        {
            this.CheckLicense();
            return this.status;
        }

        /// <summary>
        /// The code returned is the cached days-left count taken from the validator that accepted
        /// the keys, not a status enum.
        /// </summary>
        public override int GetStatusCode()
        {
            this.CheckLicense();
            return this.daysLeft;
        }

        public bool CheckLicenseSupport()
        {
            return LicenseValidator.CheckLicenseOnStartup();
        }

        /// <summary>
        /// Returns false when the registry key is missing or the stored value does not parse;
        /// bool.Parse accepts "True" or "False" in any case, and a non-string value becomes null,
        /// which makes Parse throw into the empty catch.
        /// </summary>
        public bool ReadStoredFlag()
        {
            bool result = false;
            // Path.Combine joins company and product names with a backslash, giving a subkey path
            // under the current user hive after the string-table prefix.
            string name = StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name, false);
            if (registryKey != null)
            {
                object value = registryKey.GetValue(StringTable.CachedString1473(), StringTable.CachedString1474());
                try
                {
                    result = bool.Parse(value as string);
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Writes value.ToString(), which gives "True" or "False" and round-trips through
        /// ReadStoredFlag. OpenUserKey creates the key if it is missing, and any error is
        /// swallowed.
        /// </summary>
        public void WriteStoredFlag(bool value)
        {
            RegistryKey registryKey = null;
            try
            {
                registryKey = LicenseService.OpenUserKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                registryKey.SetValue(StringTable.CachedString1473(), value.ToString());
            }
            catch (Exception)
            {
            }
            finally
            {
                registryKey?.Close();
            }
        }

        /// <summary>
        /// Returns the first value LoadKeys yields, which is the license key; the computer key is
        /// discarded.
        /// </summary>
        public override string GetProductName()
        {
            string result = string.Empty;
            string text = string.Empty;
            this.LoadKeys(ref result, ref text);
            return result;
        }

        /// <summary>
        /// Delegates to the validator's static platform key rather than reading any stored user
        /// data.
        /// </summary>
        public override string GetUserName()
        {
            return LicenseValidator.GetPlatformKey();
        }

        /// <summary>
        /// Returns the second value LoadKeys yields, the computer key.
        /// </summary>
        public override string GetCompanyName()
        {
            string licenseKey = string.Empty;
            string result = string.Empty;
            this.LoadKeys(ref licenseKey, ref result);
            return result;
        }

        /// <summary>
        /// Falls back to the user validator only when the machine count is zero or negative.
        /// </summary>
        public int GetValidatorCount()
        {
            int num = this.GetMachineValidator().LicenseCount();
            if (num <= 0)
            {
                num = this.GetUserValidator().LicenseCount();
            }
            return num;
        }

        /// <summary>
        /// Loads the keys, then asks the machine validator and then the user validator to
        /// deactivate. On success it clears stored keys and recomputes status. For example, with
        /// both keys empty, both deactivations get an empty key, and if they fail the empty
        /// computer key turns the result into true, so ClearLicense still runs.
        /// </summary>
        public override bool CanUse()
        {
            bool result;
            using (Log log = new Log(StringTable.CachedString1475()))
            {
                string text = string.Empty;
                string identity = string.Empty;
                this.LoadKeys(ref text, ref identity);
                // An empty license key falls back to the computer key as the value handed to
                // deactivation.
                if (string.IsNullOrEmpty(text))
                {
                    text = identity;
                }
                string message;
                // The message that gets logged comes from the last DeactivateLicense call made,
                // which is the user validator's whenever the machine one returned false.
                bool result2 = this.GetMachineValidator().DeactivateLicense(text, out message);
                if (!result2)
                {
                    result2 = this.GetUserValidator().DeactivateLicense(text, out message);
                }
                // With no computer key stored there is nothing to deactivate, so failure is
                // treated as success.
                if (!result2 && string.IsNullOrEmpty(identity))
                {
                    result2 = true;
                }
                if (result2)
                {
                    // Clearing happens before isChecked is reset and CheckLicense runs, so the
                    // recomputed status reflects the removed keys.
                    this.ClearLicense();
                    this.isChecked = false;
                    this.CheckLicense();
                }
                log.Info(string.Format(StringTable.CachedString1476(), new object[]
                {
                    result2.ToString(),
                    message,
                    text,
                    identity
                }));
                result = result2;
            }
            return result;
        }

        /// <summary>
        /// Activates the key through ActivateLicense2 on the machine validator, then on the user
        /// validator. A successful record's computer key is stored with the license key and status
        /// is recomputed at once. This never returns false: rejection by both validators throws
        /// LicenseException, and a LicensingException from a validator is wrapped in one.
        /// </summary>
        public override bool Validate(string licenseKey)
        {
            bool result = false;
            using (Log log = new Log(StringTable.CachedString1477()))
            {
                try
                {
                    LicenseRecord licenseRecord = this.GetMachineValidator().ActivateLicense2(licenseKey);
                    if (licenseRecord.IsSuccessful)
                    {
                        this.StoreKeys(licenseKey, licenseRecord.LicenseInfo.ComputerKey);
                        log.Info(string.Format(StringTable.CachedString1478(), licenseKey, Environment.MachineName, licenseRecord.Message));
                        this.isChecked = false;
                        this.CheckLicense();
                        result = true;
                    }
                    else
                    {
                        // The record is overwritten, so a failure message reports the user
                        // validator's reply, not the machine one.
                        licenseRecord = this.GetUserValidator().ActivateLicense2(licenseKey);
                        if (licenseRecord.IsSuccessful)
                        {
                            this.StoreKeys(licenseKey, licenseRecord.LicenseInfo.ComputerKey);
                            log.Info(string.Format(StringTable.CachedString1478(), licenseKey, Environment.MachineName, licenseRecord.Message));
                            this.isChecked = false;
                            this.CheckLicense();
                            result = true;
                        }
                        else
                        {
                            string text = string.Format(StringTable.CachedString1479(), licenseKey, Environment.MachineName, licenseRecord.Message);
                            log.Warning(text);
                            throw new LicenseException(StringTable.CachedString1480(), text);
                        }
                    }
                }
                catch (LicensingException ex)
                {
                    log.Warning(ex.ToString());
                    throw new LicenseException(StringTable.CachedString1480(), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Checks the key and email with ValidateForKeys on the machine validator, then on the user
        /// validator. The ref flag starts true, and the second call receives it as the first call
        /// left it. Only a valid result with the flag cleared stores the keys; the two failure
        /// cases throw LicenseException with different messages.
        /// </summary>
        public override bool Activate(string licenseKey, string licenseEmail)
        {
            bool result = false;
            using (Log log = new Log(StringTable.CachedString1481()))
            {
                try
                {
                    bool flag = true;
                    bool valid = this.GetMachineValidator().ValidateForKeys(licenseKey, licenseEmail, ref flag);
                    if (!valid)
                    {
                        valid = this.GetUserValidator().ValidateForKeys(licenseKey, licenseEmail, ref flag);
                    }
                    if (valid && !flag)
                    {
                        // The email is stored in the computer key slot, so LoadKeys later returns
                        // it as the computer key.
                        this.StoreKeys(licenseKey, licenseEmail);
                        log.Info(string.Format(StringTable.CachedString1482(), licenseKey, this.GetUserName()));
                        // Unlike Validate, status is not recomputed here; clearing isChecked makes
                        // the next GetLicenseLevel or GetStatusCode do it.
                        this.isChecked = false;
                        result = true;
                    }
                    else if (flag)
                    {
                        string text = string.Format(StringTable.CachedString1483(), licenseKey);
                        log.Warning(text);
                        throw new LicenseException(StringTable.CachedString1480(), text);
                    }
                    else
                    {
                        string text = string.Format(StringTable.CachedString1484(), licenseKey, this.GetUserName());
                        log.Warning(text);
                        throw new LicenseException(StringTable.CachedString1480(), text);
                    }
                }
                catch (LicensingException ex)
                {
                    log.Warning(ex.ToString());
                    throw new LicenseException(StringTable.CachedString1480(), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same deactivation sequence and empty-computer-key rule as CanUse but does not
        /// clear stored keys or recheck status; it returns true when either validator succeeded or
        /// no computer key exists.
        /// </summary>
        public bool CheckStoredKey()
        {
            bool result;
            using (Log log = new Log(StringTable.CachedString1485()))
            {
                string text = string.Empty;
                string identity = string.Empty;
                this.LoadKeys(ref text, ref identity);
                if (string.IsNullOrEmpty(text))
                {
                    text = identity;
                }
                string message;
                bool flag = this.GetMachineValidator().DeactivateLicense(text, out message);
                if (!flag)
                {
                    flag = this.GetUserValidator().DeactivateLicense(text, out message);
                }
                if (!flag && string.IsNullOrEmpty(identity))
                {
                    flag = true;
                }
                log.Info(string.Format(StringTable.CachedString1476(), new object[]
                {
                    flag.ToString(),
                    message,
                    text,
                    identity
                }));
                result = flag;
            }
            return result;
        }

        /// <summary>
        /// A pointer size of 8 bytes means the process runs as 64-bit; 4 means 32-bit.
        /// </summary>
        public static bool Is64BitProcess
        {
            get
            {
                return IntPtr.Size == 8;
            }
        }

        /// <summary>
        /// Returns null when the file is missing, string.Empty when the data set name, table or row
        /// does not match, and otherwise the first row's key column. Reading marks that row by
        /// setting a marker column, added if absent, and writes the file back without schema. DTDs
        /// are prohibited, so a file containing one throws from XmlReader before the try block and
        /// reaches the caller.
        /// </summary>
        private string ReadInstallerKey()
        {
            string result = string.Empty;
            using (Log log = new Log(StringTable.CachedString1486()))
            {
                string path = System.IO.Path.Combine(Folders.CommonDataFolder, StringTable.CachedString1487());
                if (!File.Exists(path))
                {
                    return null;
                }
                DataSet dataSet = new DataSet();
                using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    dataSet.ReadXml(reader, XmlReadMode.InferSchema);
                }
                try
                {
                    if (dataSet != null && dataSet.DataSetName == StringTable.CachedString1488())
                    {
                        DataTable dataTable = dataSet.Tables[StringTable.CachedString213()];
                        if (dataTable != null && dataTable.Rows.Count > 0)
                        {
                            DataRow dataRow = dataTable.Rows[0];
                            // If this column holds DBNull the cast throws and is logged, and
                            // result stays empty; if WriteXml fails after this assignment, the key
                            // read is still returned.
                            result = (string)dataRow[StringTable.CachedString1489()];
                            if (dataTable.Columns.IndexOf(StringTable.CachedString1490()) == -1)
                            {
                                dataTable.Columns.Add(StringTable.CachedString1490());
                            }
                            dataRow[StringTable.CachedString1490()] = StringTable.CachedString1491();
                            dataSet.WriteXml(path, XmlWriteMode.IgnoreSchema);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Warning(ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// True only when the file exists, its data set name matches, the table has a row, the
        /// marker column exists and its first-row value equals the marker string; every other case
        /// gives false. ReadXml runs outside the try, so a malformed file throws to the caller.
        /// </summary>
        private bool IsInstallerKeyUsed()
        {
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringTable.CachedString185() + System.Windows.Forms.Application.ProductName + StringTable.CachedString1492());
            if (!File.Exists(path))
            {
                return false;
            }
            bool result = false;
            DataSet dataSet = new DataSet();
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                dataSet.ReadXml(reader);
            }
            try
            {
                if (dataSet != null && dataSet.DataSetName == StringTable.CachedString1488())
                {
                    DataTable dataTable = dataSet.Tables[StringTable.CachedString213()];
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        DataRow dataRow = dataTable.Rows[0];
                        if (dataTable.Columns.IndexOf(StringTable.CachedString1490()) > -1)
                        {
                            if ((string)dataRow[StringTable.CachedString1490()] == StringTable.CachedString1491())
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Probes the key with an empty email on the machine validator, then the user validator. If
        /// both call it invalid, needsActivation is forced true. true routes to Validate, which
        /// activates online; false routes to Activate, which only stores the keys. For example, a
        /// machine probe that returns true and clears the flag takes the Activate path. On success
        /// the marker value is written into rk.
        /// </summary>
        private bool ApplyInstallerKey(string pid, RegistryKey rk)
        {
            bool needsActivation = true;
            if (!this.GetMachineValidator().ValidateForKeys(pid, string.Empty, ref needsActivation) && !this.GetUserValidator().ValidateForKeys(pid, string.Empty, ref needsActivation))
            {
                needsActivation = true;
            }
            bool flag = needsActivation ? this.Validate(pid) : this.Activate(pid, string.Empty);
            if (flag)
            {
                rk.SetValue(StringTable.CachedString1490(), StringTable.CachedString1491());
            }
            return flag;
        }

        /// <summary>
        /// Sets the terminal-server instance limit on both validators, then loads the keys. A
        /// non-empty key other than the service URL constant skips the search and reaches the final
        /// return true. Otherwise it looks in this order: the installer file marker, the installer
        /// file key, an HKCU marker value, the installer key again, two HKCU key values, keys held
        /// by the license library, then two HKLM key values. The first source that yields something
        /// decides the result.
        /// </summary>
        public override bool IsActive()
        {
            using (Log log = new Log(StringTable.CachedString1493()))
            {
                this.GetMachineValidator().LimitTerminalServerInstances = true;
                this.GetUserValidator().LimitTerminalServerInstances = true;
                string text = string.Empty;
                string identity = string.Empty;
                this.LoadKeys(ref text, ref identity);
                // A stored key equal to the service URL constant is handled the same as no key at
                // all.
                if (string.IsNullOrEmpty(text) || text == LicenseConstants.GetServiceUrl())
                {
                    log.Info(StringTable.CachedString1494());
                    try
                    {
                        RegistryKey registryKey = null;
                        try
                        {
                            // A marked installer file means its key was applied earlier, so the
                            // license is taken as active.
                            if (this.IsInstallerKeyUsed())
                            {
                                return true;
                            }
                            // ReadInstallerKey may return null, string.Empty or a key, and only a
                            // non-empty key is applied; any exception here, including one from
                            // applying the key, lands in the empty catch below.
                            text = this.ReadInstallerKey();
                            if (!string.IsNullOrEmpty(text))
                            {
                                return this.ApplyInstallerKey(text, registryKey);
                            }
                        }
                        catch
                        {
                        }
                        // This registry search runs only when no installer key was read; if a key
                        // was read and then failed to apply, the method falls through to return
                        // true.
                        if (string.IsNullOrEmpty(text))
                        {
                            string text2 = StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
                            try
                            {
                                try
                                {
                                    // The key is opened writable so the marker can be set later;
                                    // if opening fails or the key is missing, creation is
                                    // attempted next.
                                    registryKey = Registry.CurrentUser.OpenSubKey(text2, true);
                                }
                                catch (Exception ex)
                                {
                                    log.Warning(StringTable.CachedString1495(), ex);
                                }
                                if (registryKey == null)
                                {
                                    try
                                    {
                                        registryKey = Registry.CurrentUser.CreateSubKey(text2);
                                    }
                                    catch (Exception ex2)
                                    {
                                        log.Warning(StringTable.CachedString1496(), ex2);
                                    }
                                }
                                if (registryKey != null)
                                {
                                    // A non-empty marker value under the user key counts as a key
                                    // already applied.
                                    if (!string.IsNullOrEmpty(registryKey.GetValue(StringTable.CachedString1490(), StringTable.CachedString46()) as string))
                                    {
                                        return true;
                                    }
                                    string text3 = this.ReadInstallerKey();
                                    if (string.IsNullOrEmpty(text3))
                                    {
                                        text3 = (registryKey.GetValue(StringTable.CachedString1489(), StringTable.CachedString46()) as string);
                                    }
                                    if (string.IsNullOrEmpty(text3))
                                    {
                                        text3 = (registryKey.GetValue(StringTable.CachedString1497(), StringTable.CachedString46()) as string);
                                    }
                                    if (string.IsNullOrEmpty(text3))
                                    {
                                        // Keys held by the license library are the last source
                                        // under the user branch; they get the same probe as in
                                        // ApplyInstallerKey but no marker is written, and Validate
                                        // or Activate exceptions fall into the empty catch below.
                                        text3 = LicenseService.LicenseKeyReader.ReadLicenseKey();
                                        if (!string.IsNullOrEmpty(text3))
                                        {
                                            bool needsActivation = true;
                                            if (!this.GetMachineValidator().ValidateForKeys(text3, string.Empty, ref needsActivation) && !this.GetUserValidator().ValidateForKeys(text3, string.Empty, ref needsActivation))
                                            {
                                                needsActivation = true;
                                            }
                                            return needsActivation ? this.Validate(text3) : this.Activate(text3, string.Empty);
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(text3))
                                    {
                                        // The key here came from the installer file or one of the
                                        // two user-key values.
                                        return this.ApplyInstallerKey(text3, registryKey);
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // The user key is created if still missing so ApplyInstallerKey below
                            // has a key to write the marker into.
                            if (registryKey == null)
                            {
                                try
                                {
                                    registryKey = Registry.CurrentUser.CreateSubKey(text2);
                                }
                                catch (Exception ex3)
                                {
                                    log.Warning(StringTable.CachedString1498(), ex3);
                                }
                            }
                            // The local machine key is opened read-only and read for the same two
                            // value names; the marker still goes to the user key.
                            RegistryKey registryKey2 = Registry.LocalMachine.OpenSubKey(text2);
                            if (registryKey2 != null)
                            {
                                string text4 = this.ReadInstallerKey();
                                if (string.IsNullOrEmpty(text4))
                                {
                                    text4 = (registryKey2.GetValue(StringTable.CachedString1489(), StringTable.CachedString46()) as string);
                                }
                                if (string.IsNullOrEmpty(text4))
                                {
                                    text4 = (registryKey2.GetValue(StringTable.CachedString1497(), StringTable.CachedString46()) as string);
                                }
                                if (!string.IsNullOrEmpty(text4))
                                {
                                    return this.ApplyInstallerKey(text4, registryKey);
                                }
                            }
                        }
                    }
                    catch (Exception ex4)
                    {
                        log.Warning(StringTable.CachedString1499(), ex4);
                    }
                }
            }
            // Reached when a non-empty key other than the service URL constant was loaded, when
            // every source was empty, or after a failure was logged or swallowed.
            return true;
        }

        /// <summary>
        /// Tries the loaded keys on the machine validator, then the user validator. The one that
        /// accepts them sets daysLeft, and status becomes Evaluation when the ref flag stays true
        /// or the validator reports evaluation, otherwise Registered. Rejection by both gives
        /// Unregistered. For example, a machine rejection followed by a user acceptance with the
        /// flag cleared and no evaluation gives Registered. Exceptions other than
        /// LicensingException leave isChecked false, so the next call tries again.
        /// </summary>
        private void CheckLicense()
        {
            if (this.isChecked)
            {
                return;
            }
            using (Log log = new Log(StringTable.CachedString1500()))
            {
                bool value = true;
                bool flag = false;
                LicenseValidator licenseValidator = this.GetMachineValidator();
                string text = string.Empty;
                string text2 = string.Empty;
                try
                {
                    this.LoadKeys(ref text, ref text2);
                    flag = licenseValidator.TryValidateKeys(ref value, text, text2);
                    if (flag)
                    {
                        this.daysLeft = licenseValidator.DaysLeft;
                        if (value)
                        {
                            this.status = LicenseStatus.Evaluation;
                        }
                        else if (licenseValidator.IsEvaluation)
                        {
                            this.status = LicenseStatus.Evaluation;
                        }
                        else
                        {
                            this.status = LicenseStatus.Registered;
                        }
                        licenseValidator = this.GetMachineValidator();
                    }
                    else
                    {
                        flag = this.GetUserValidator().TryValidateKeys(ref value, text, text2);
                        if (flag)
                        {
                            this.daysLeft = this.GetUserValidator().DaysLeft;
                            if (value)
                            {
                                this.status = LicenseStatus.Evaluation;
                            }
                            else if (this.GetUserValidator().IsEvaluation)
                            {
                                this.status = LicenseStatus.Evaluation;
                            }
                            else
                            {
                                this.status = LicenseStatus.Registered;
                            }
                        }
                        else
                        {
                            this.status = LicenseStatus.Unregistered;
                        }
                        // The report and final log describe the user validator whenever the
                        // machine one rejected the keys.
                        licenseValidator = this.GetUserValidator();
                    }
                    // The report shows the computer key, or the license key when the computer key
                    // is empty.
                    log.Info(LicenseValidator.BuildLicenseReport(StringTable.CachedString1501(), string.IsNullOrEmpty(text2) ? text : text2, licenseValidator.MaxTerminalServerInstances, licenseValidator.LastMessage));
                }
                catch (LicensingException ex)
                {
                    // The message collects each inner exception down the chain; status and
                    // daysLeft keep their earlier values.
                    flag = false;
                    string text3 = string.Format(StringTable.CachedString1502(), ex.Message, ex.ToString());
                    Exception innerException = ex.InnerException;
                    while (innerException != null)
                    {
                        text3 += string.Format(StringTable.CachedString1503(), innerException.ToString());
                        innerException = innerException.InnerException;
                    }
                    log.Warning(text3);
                }
                // If the exception came before the reassignment, this log reads the machine
                // validator's evaluation flag.
                log.Info(string.Format(StringTable.CachedString1504(), new object[]
                {
                    flag,
                    value,
                    licenseValidator.IsEvaluation,
                    LicenseValidator.GetInstallationId(),
                    LicenseValidator.GetFallbackKey(),
                    text,
                    text2
                }));
            }
            this.isChecked = true;
        }

        /// <summary>
        /// Returns null when the local machine key does not exist; unlike OpenUserKey, it never
        /// creates one.
        /// </summary>
        private static RegistryKey OpenMachineKey(RegistryKeyPermissionCheck permissionCheck)
        {
            string name = StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
            return Registry.LocalMachine.OpenSubKey(name, permissionCheck);
        }

        /// <summary>
        /// Falls back to CreateSubKey, which creates the key if needed and opens it writable, so
        /// callers get a key unless creation itself throws.
        /// </summary>
        private static RegistryKey OpenUserKey(RegistryKeyPermissionCheck permissionCheck)
        {
            string name = StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name, permissionCheck);
            if (registryKey == null)
            {
                registryKey = Registry.CurrentUser.CreateSubKey(name);
            }
            return registryKey;
        }

        /// <summary>
        /// Saves the keys through the machine validator only and reads them back just for logging,
        /// then copies both into the user registry key. Errors while setting values are ignored,
        /// but a failure in OpenUserKey or in the validator calls propagates.
        /// </summary>
        public void StoreKeys(string licenseKey, string computerKey)
        {
            this.GetMachineValidator().SaveLicenseKeys(licenseKey, computerKey);
            using (Log log = new Log(StringTable.CachedString1505()))
            {
                string storedLicenseKey = StringTable.CachedString46();
                string storedComputerKey = StringTable.CachedString46();
                this.GetMachineValidator().LoadLicenseKeys(ref storedLicenseKey, ref storedComputerKey);
                log.Info(StringTable.CachedString1506() + licenseKey + StringTable.CachedString1507() + computerKey);
                log.Info(StringTable.CachedString1508() + storedLicenseKey + StringTable.CachedString1509() + storedComputerKey);
            }
            RegistryKey registryKey = LicenseService.OpenUserKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
            try
            {
                registryKey.SetValue(StringTable.CachedString1510(), licenseKey);
                registryKey.SetValue(StringTable.CachedString1511(), computerKey);
            }
            catch (Exception)
            {
            }
            finally
            {
                registryKey.Close();
            }
        }

        /// <summary>
        /// Resets both validators, then removes the two stored registry values; passing false means
        /// missing values raise nothing, and other errors are swallowed.
        /// </summary>
        public void ClearLicense()
        {
            this.GetMachineValidator().ResetLicense();
            this.GetUserValidator().ResetLicense();
            try
            {
                RegistryKey registryKey = LicenseService.OpenUserKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (registryKey != null)
                {
                    registryKey.DeleteValue(StringTable.CachedString1510(), false);
                    registryKey.DeleteValue(StringTable.CachedString1511(), false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The user validator is asked only when the machine one leaves either key empty, and it
        /// may overwrite both. The registry is read only if a key is still empty. A registry
        /// license key then replaces whatever the validators returned, so a validator key "A" with
        /// an empty computer key becomes "B" if the first registry value holds "B". The computer
        /// key is taken only from the user key value.
        /// </summary>
        public void LoadKeys(ref string licenseKey, ref string computerKey)
        {
            using (Log log = new Log(StringTable.CachedString1512()))
            {
                this.GetMachineValidator().LoadLicenseKeys(ref licenseKey, ref computerKey);
                if (string.IsNullOrEmpty(licenseKey) || string.IsNullOrEmpty(computerKey))
                {
                    this.GetUserValidator().LoadLicenseKeys(ref licenseKey, ref computerKey);
                }
                log.Info(StringTable.CachedString1513() + licenseKey + StringTable.CachedString1514() + computerKey);
                if (!string.IsNullOrEmpty(licenseKey) && !string.IsNullOrEmpty(computerKey))
                {
                    return;
                }
                string text = StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
                // If this user key is missing, the keys stay as the validators left them.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(text);
                if (registryKey != null)
                {
                    string text2 = registryKey.GetValue(StringTable.CachedString571(), StringTable.CachedString46()) as string;
                    if (!string.IsNullOrEmpty(text2))
                    {
                        licenseKey = text2;
                    }
                    else
                    {
                        // OpenUserKey with ReadSubTree still creates the key if absent; its value
                        // is read only when the first value name is empty.
                        RegistryKey registryKey2 = LicenseService.OpenUserKey(RegistryKeyPermissionCheck.ReadSubTree);
                        text2 = registryKey2.GetValue(StringTable.CachedString1510()) as string;
                        if (!string.IsNullOrEmpty(text2))
                        {
                            licenseKey = text2;
                        }
                        else
                        {
                            try
                            {
                                // The local machine copy is the last resort for the license key,
                                // and its errors are logged as errors rather than raised.
                                registryKey2 = LicenseService.OpenMachineKey(RegistryKeyPermissionCheck.ReadSubTree);
                                if (registryKey2 != null)
                                {
                                    text2 = (registryKey2.GetValue(StringTable.CachedString1510()) as string);
                                    if (!string.IsNullOrEmpty(text2))
                                    {
                                        licenseKey = text2;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(StringTable.CachedString1515() + ex.Message);
                            }
                        }
                    }
                    // A non-empty stored computer key replaces the validators' value even if that
                    // value was already set.
                    text2 = registryKey.GetValue(StringTable.CachedString1511(), StringTable.CachedString46()) as string;
                    if (!string.IsNullOrEmpty(text2))
                    {
                        computerKey = text2;
                    }
                    log.Info(StringTable.CachedString1513() + licenseKey + StringTable.CachedString1514() + computerKey);
                }
            }
        }

        /// <summary>
        /// Reads keys already stored by the license library, without going through the validators;
        /// the product settings come from the string table.
        /// </summary>
        private class LicenseKeyReader
        {
            private const string ServiceUrl = "https://license.example/qlmwebservice/qlmservice.asmx";
            private const string ProductGuid = "<product-guid>";
            private const string ProductName = "PstViewer Pro";
            private const int ProductId = 6;
            private const int MajorVersion = 7;
            private const int MinorVersion = 0;
            private const string EncryptionKey = "<encryption-key>";
            private const string SecondaryGuid = "<secondary-guid>";

            public static string ReadLicenseKey()
            {
                QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense();
                license.DefineProduct(ProductId, StringTable.CachedString38(), MajorVersion, MinorVersion, StringTable.CachedString39(), StringTable.CachedString2019());
                license.CommunicationEncryptionKey = StringTable.CachedString36();
                license.DefaultWebServiceUrl = StringTable.CachedString37();
                // The store-keys option is set to the library's per-machine-or-user value before
                // ReadKeys is called.
                license.StoreKeysOptions = QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerMachineOrUser;
                string licenseKey = StringTable.CachedString46();
                string computerKey = StringTable.CachedString46();
                // Only the license key is returned; the computer key is dropped, and null means
                // the library found no stored keys.
                if (license.ReadKeys(ref licenseKey, ref computerKey))
                {
                    return licenseKey;
                }
                return null;
            }
        }
    }
}
