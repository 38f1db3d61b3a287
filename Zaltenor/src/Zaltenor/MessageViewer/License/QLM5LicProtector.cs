/*
 * Wraps the QLM license validator behind BaseLicProtector. It loads the validator lazily,
 * activates and deactivates keys, keeps serial and computer keys in the validator's store and in
 * HKCU, and reports the license type and days left. License and DaysLeft both go through
 * _CheckActivation, which validates once and caches the result until an activation or deactivation
 * clears _validated. Init auto-activates a preset key, found in an XML file, registry values or
 * the QLM key store, when no real serial is on record.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Zaltenor.Toys;
using Zaltenor.MessageViewer.Winapi;
using Microsoft.Win32;
using QLM;
using QlmLicenseLib;

namespace Zaltenor.MessageViewer.License
{
    /// <summary>
    /// Summary description for LicenceProtector.
    /// </summary>
    public class QLM5LicProtector : BaseLicProtector
    {
        #region Constants

        /// <summary>
        /// Registry value names that Init tries, in this order, when looking for a preset key under
        /// the product key.
        /// </summary>
        const string PidKeyString = "PIDKEY";
        const string PidKeyString2 = "Serial";

        #endregion Constants

        #region Local variables
        #region Static

        /// <summary>
        /// SetDllDirectory adds a folder to the native DLL search path. The Validator getter calls
        /// it before constructing the validator again, so that DLLs in that folder can be found.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);

        #endregion
        private LicenseValidator _validator;

        /// <summary>
        /// Cached output of _CheckActivation. Until the first validation the type is Expired with
        /// zero days, and _validated decides whether the cache is reused.
        /// </summary>
        private LicType _type = LicType.Expired;
        private int _daysleft = 0;
        private bool _validated = false;

        #endregion Local variables

        #region Constructor & destructor

        public QLM5LicProtector() { }

        #endregion Constructor & destructor

        #region Properties

        /// <summary>
        /// Creates the validator on first use, trying up to three times. The first try is a plain
        /// construction. The second points the DLL search path at a vendor folder under Common
        /// Program Files, and the third points it at the application folder. Failures of the first
        /// two tries are only logged, and a failure of the third is rethrown. If neither folder
        /// exists, the getter returns null.
        /// </summary>
        internal LicenseValidator Validator
        {
            get 
            {
                if (_validator == null)
                {
                    using (Log log = new Log("QLM5LicProtector Module Init"))
                    {
                        string dir;
                        string path;
                        try
                        {
                            _validator = new LicenseValidator();
                        }
                        catch (System.Exception ex)
                        {
                            log.Info("Initializating QLM.LicenseValidator error:", ex);
                        }

                        if (_validator == null)
                        {
                            try
                            {
                                string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                                path = Path.Combine(common, "Quantum Lock");
                                if (Directory.Exists(path))
                                {
                                    SetDllDirectory(path);
                                    _validator = new LicenseValidator();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                log.Info("try load library duration from common program files path.", ex);
                            }
                        }

                        if (_validator == null)
                        {
                            try
                            {
                                dir = AppContext.ApplicationLocation;
                                log.Info("Try to load QLM library from " + dir);
                                if (System.IO.Directory.Exists(dir))
                                {
                                    SetDllDirectory(dir);
                                    _validator = new LicenseValidator();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                log.Info("Second try load library error", ex);
                                throw ex;
                            }
                        }
                        
                    }
                }
                
                return _validator; 
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Esay-to-use func.
        /// </summary>
        public override LicType License()
        {
            // Validation runs only on the first call, or after Activate or Deactivate cleared
            // _validated. Otherwise the cached type is returned.
            _CheckActivation();
            return _type;
        }

        public override int DaysLeft()
        {
            _CheckActivation();
            // _daysleft is written only for a valid license. After an expired result, it keeps its
            // previous value, which starts at 0.
            return _daysleft;
        }

        // если ключ old то переводим на новый
        public bool UpdateOldLicense()
        {
            // This is a static call on LicenseValidator, so it does not trigger the lazy creation
            // of the Validator instance.
            return LicenseValidator._UpdateOldLicense();
        }
        /// <summary>
        /// Stored as the string form of a bool in the HKCU product key. A missing key or value
        /// reads as false, and so does any value that is not a string or cannot be parsed, because
        /// the parse error is swallowed. The setter creates the key if needed and silently ignores
        /// write errors.
        /// </summary>
        public bool ManualActivation
        {
            get
            {
                bool result = false;

                string regKey = LocalizedStrings.RegistryPath + Path.Combine(Application.CompanyName, Application.ProductName);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(regKey, false);
                if (key != null)
                {
                    object o = key.GetValue("ManualActivation", "false");
                    try
                    {
                        string so = o as string;
                        result = bool.Parse(so);
                    }
                    catch { }
                }
                return result;
            }
            set
            {
                RegistryKey key = null;
                try
                {
                    key = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                    key.SetValue("ManualActivation", value.ToString());
                }
                catch (Exception) { }
                finally
                {
                    if (key != null) key.Close();
                }
            }
        }
        // return the purchased key
        public override string SerialKey()
        {
            string serial = string.Empty, pckey = string.Empty;
            // LoadKeys fills both values, and only the serial is returned.
            LoadKeys(ref serial, ref pckey);
            return serial;
        }

        // return PC Code
        public override string PcId()
        {
            return LicenseValidator.GetPcId();
        }
        // return the PC key
        public override string PcKey()
        {
            string serial = string.Empty, pckey = string.Empty;
            LoadKeys(ref serial, ref pckey);
            return pckey;
        }
        /// <summary>
        /// Number of purchased licenses returned.
        /// </summary>
        public int NumberOfLicenses()
        {
            // Goes through Validator, so the first call may be the one that loads the validator.
            return Validator.number_licenses();
        }

        public override bool Deactivate()
        {
            using (Log log = new Log("Deactivate"))
            {
                string serial, pckey;
                serial = string.Empty;
                pckey = string.Empty;
                LoadKeys(ref serial, ref pckey);
                // With no serial on record, the PC key is passed as the key to deactivate.
                if (string.IsNullOrEmpty(serial))
                    serial = pckey;
                string msg;
                bool ret = Validator.deactivate_license(serial, out msg);
                if (!ret && string.IsNullOrEmpty(pckey))
                    ret = true; // key was loaded with serial only. ignore error.

                // Only a successful or ignored result deletes the stored keys and revalidates at
                // once, so License reflects the deactivation on its next call.
                if (ret)
                {
                    DeleteKeys();

                    _validated = false;
                    _CheckActivation();
                }
                log.Info(string.Format("{0}:{1} serial:{2} pckey:{3}",ret.ToString(),msg,serial,pckey));
                return ret;
            }
        }


        public override bool Activate(string key)
        {
            bool ret = false;
            using (Log log = new Log("Activate"))
            {
                try
                {
                    // On success, the serial is stored together with the computer key from the
                    // activation result, and the cache is cleared and rebuilt straight away. A
                    // failed result and a QLM.LicenseException both surface as
                    // LicenseActivationException with the same localized text. The method
                    // therefore returns true or throws, never false.
                    ActivationResult actResult = Validator.activate_license(key);
                    if (actResult.Success())
                    {
                        StoreKeys(key, actResult.PcActivationResult().ComputerKey);
                        log.Info(string.Format("Activated with serial {0} on pc {1}:{2}", key, Environment.MachineName, actResult.Information()));
                        _validated = false;
                        _CheckActivation();
                        ret = true;
                    }
                    else
                    {
                        string msg = string.Format("Activation error with serial key {0} on pc {1}:{2}", key, Environment.MachineName, actResult.Information());
                        log.Warning(msg);
                        throw new LicenseActivationException(LocalizedStrings.InvalidActivationKey, msg);
                    }
                }
                catch (QLM.LicenseException ex)
                {
                    log.Warning(ex.ToString());
                    throw new LicenseActivationException(LocalizedStrings.InvalidActivationKey, ex);
                }
            }
            return ret;
        }
        /// <summary>
        /// Activates with a serial and a given PC key. Unlike the one-argument overload, it does
        /// not call _CheckActivation; it only clears _validated, so validation reruns on the next
        /// License or DaysLeft call. It returns true or throws LicenseActivationException.
        /// </summary>
        public override bool Activate(string key, string pckey)
        {
            bool ret = false;
            using (Log log = new Log("LIC:Activate2"))
            {
                try
                {
                    bool pckey_checked = true;
                    string msg;
                    // pckey_checked starts true and is updated by ref. Success counts only when
                    // the call succeeds and the flag comes back false. A flag left true is
                    // reported as serial equal to pckey, whether or not the call succeeded.
                    bool success = Validator.activate_license(key, pckey, ref pckey_checked);
                    if (success && !pckey_checked)
                    {
                        StoreKeys(key, pckey);
                        log.Info(string.Format("Activated with serial {0} and pckey {1}", key, PcId()));
                        _validated = false;
                        ret = true;
                    }
                    else if (pckey_checked)
                    {
                        msg = string.Format("Activation with serial == pckey {0}", key);
                        log.Warning(msg);
                        throw new LicenseActivationException(LocalizedStrings.InvalidActivationKey, msg);
                    }
                    else
                    {
                        msg = string.Format("Activation error with serial key {0} and pckey {1}", key, PcId());
                        log.Warning(msg);
                        throw new LicenseActivationException(LocalizedStrings.InvalidActivationKey, msg);
                    }
                }
                catch (QLM.LicenseException ex)
                {
                    log.Warning(ex.ToString());
                    throw new LicenseActivationException(LocalizedStrings.InvalidActivationKey, ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same deactivation call and the same PC-key and ignore-error fallbacks as
        /// Deactivate. It keeps the stored keys and the cached license state unchanged.
        /// </summary>
        public bool ReleaseFloatingLicense()
        {
            using (Log log = new Log("ReleaseFlotaringLicence"))
            {
                string serial, pckey;
                bool ret;
                serial = string.Empty;
                pckey = string.Empty;
                LoadKeys(ref serial, ref pckey);
                if (string.IsNullOrEmpty(serial))
                    serial = pckey;
                string msg;
                ret = Validator.deactivate_license(serial, out msg);
                if (!ret && string.IsNullOrEmpty(pckey))
                    ret = true; // key was loaded with serial only. ignore error.

                log.Info(string.Format("{0}:{1} serial:{2} pckey:{3}", ret.ToString(), msg, serial, pckey));
                return ret;
            }
        }

        public static bool Is64BitProcess
        {
            get
            {
                  // Pointers are 8 bytes only in a 64-bit process.
                  return (8 == IntPtr.Size);
            }
        }

        /// <summary>
        /// Reads pidKey from the first PidData row of pidKey.xml in Folders.CommonDataFolder, marks
        /// that row Loaded=Yes and writes the file back. It returns null when the file is absent,
        /// and an empty string when the data set, table or row does not match. Errors after reading
        /// are logged, not thrown, but a ReadXml failure propagates to the caller.
        /// </summary>
        string PidkeyFromFile()
        {
            using (Log log = new Log("ALM:PidkeyFromFile"))
            {
                string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string fileName = Path.Combine(Folders.CommonDataFolder, "pidKey.xml");
                if (!File.Exists(fileName))
                    return null;
                DataSet ds = new DataSet();
                ds.ReadXml(fileName, XmlReadMode.InferSchema);
                string pidkey = string.Empty;
                try
                {
                    if (ds != null && ds.DataSetName == "NewDataSet")
                    {
                        DataTable dt = ds.Tables["PidData"];
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            // The cast throws if the column is missing or holds DBNull. The catch
                            // below then returns the empty string, and the file is not rewritten.
                            pidkey = (string)dr["pidKey"];
                            int indexFlag = dt.Columns.IndexOf("Loaded");
                            if (indexFlag == -1)
                            {
                                // The Loaded column is added when missing, so the row can be
                                // marked before it is saved.
                                dt.Columns.Add("Loaded");
                            }
                            dr["Loaded"] = "Yes";
                            ds.WriteXml(fileName, XmlWriteMode.IgnoreSchema);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Warning(ex.Message);
                }
                return pidkey;
            }
        }

        /// <summary>
        /// Checks for Loaded=Yes in the first PidData row of pidKey&lt;ProductName&gt;.xml under
        /// CommonApplicationData. A missing file, table, row or column, or a non-string value,
        /// gives false. A ReadXml failure throws, and Init swallows it.
        /// </summary>
        bool IsPidkeyLoaded()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string fileName = Path.Combine(common, "pidKey" + Application.ProductName + ".xml");
            if (!File.Exists(fileName))
                return false;
            bool loaded = false;
            DataSet ds = new DataSet();
            ds.ReadXml(fileName);
            try
            {
                if (ds != null && ds.DataSetName == "NewDataSet")
                {
                    DataTable dt = ds.Tables["PidData"];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        int indexFlag = dt.Columns.IndexOf("Loaded");
                        if (indexFlag > -1)
                        {
                            string val = (string)dr["Loaded"];
                            if (val == "Yes")
                            {
                                loaded = true;
                            }
                            else
                                loaded = false;
                        }
                    }
                }
            }
            catch
            {
            }
            return loaded;
        }

        /// <summary>
        /// First calls activate_license with an empty PC key, only to learn pckey_checked, and
        /// forces the flag to true if that call fails. A true flag then goes to Activate(pidkey),
        /// and a false flag to Activate(pidkey, ""). Both overloads return true or throw, so ret is
        /// true whenever this returns. When a registry key is passed, Loaded=Yes is written to it,
        /// which makes Init stop early on later runs.
        /// </summary>
        bool _ActivatePidkey(string pidkey, RegistryKey cu)
        {
            bool pckey_checked = true;
            bool ret = false;
            if (!Validator.activate_license(pidkey, "", ref pckey_checked))
            {
                pckey_checked = true;
            }
            ret = (pckey_checked ? Activate(pidkey) : Activate(pidkey, ""));
            if (ret && cu != null)
            {
                cu.SetValue("Loaded", "Yes");
            }
            return ret;
        }
        
        /// <summary>
        /// Licence pidkey auto load and auto activated-
        /// Condition: got pidkey either from oem or for the user somehow we read pidkey for activation.
        /// </summary>
        public override bool Init()
        {
            using (Log log = new Log("LIC:Init"))
            {
                // set_locking_key and LoadKeys run outside the try blocks, so their exceptions
                // leave Init. Every return after them yields true, and activation failures inside
                // are caught and at most logged.
                Validator.set_locking_key(true);
                string serial = string.Empty;
                RegistryKey rKey;
                string pkey;
                string strKey = string.Empty;
                LoadKeys(ref serial, ref strKey);
                // Auto-activation is tried only when no serial is stored, or when the stored
                // serial equals the configured default key. Otherwise Init returns true at once.
                if (string.IsNullOrEmpty(serial) || serial == Zaltenor.MessageViewer.License.Config.LICENCE_KEY)
                {
                    log.Info("PIDKEY Init");
                    try
                    {
                        rKey = null;
                        try
                        {
                            // The sources are tried in this order: the XML Loaded marker, the XML
                            // key, the HKCU Loaded value, the XML key again, HKCU PIDKEY then
                            // Serial, keys in the QLM key store, and finally HKLM PIDKEY then
                            // Serial. The first key found is activated. If activation of the first
                            // XML key throws, the empty catch swallows it and serial is non-empty,
                            // so Init returns true without trying the other sources.
                            if (IsPidkeyLoaded())
                                return true;

                            serial = PidkeyFromFile();
                            if (!string.IsNullOrEmpty(serial))
                            {
                                // rKey is still null here, so a successful activation from the XML
                                // file writes no Loaded value to the registry.
                                return _ActivatePidkey(serial, rKey);
                            }
                        }
                        catch { }
                        if (string.IsNullOrEmpty(serial))
                        {
                            string regKey = LocalizedStrings.RegistryPath + Path.Combine(Application.CompanyName, Application.ProductName);
                            try
                            {
                                try
                                {
                                    rKey = Registry.CurrentUser.OpenSubKey(regKey, true);
                                }
                                catch (Exception ex)
                                {
                                    log.Warning("Error while CurrentUser.OpenSubKey(\"" + regKey + "\")", ex);
                                }
                                if (rKey == null)
                                {
                                    try
                                    {
                                        rKey = Registry.CurrentUser.CreateSubKey(regKey);               // Feature 1604 (Creating branch in registry key)
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Warning("Error while CurrentUser.CreateSubKey(\"" + regKey + "\")", ex);
                                    }
                                }

                                if (rKey != null)
                                {
                                    // _ActivatePidkey writes this value after a successful
                                    // activation. Any non-empty value stops further attempts.
                                    string loaded = rKey.GetValue("Loaded", string.Empty) as string;
                                    if (!string.IsNullOrEmpty(loaded))
                                        return true;
                                    strKey = PidkeyFromFile();
                                    if (string.IsNullOrEmpty(strKey))
                                        strKey = rKey.GetValue(PidKeyString, string.Empty) as string;
                                    if (string.IsNullOrEmpty(strKey))
                                        strKey = rKey.GetValue(PidKeyString2, string.Empty) as string;
                                    if (string.IsNullOrEmpty(strKey))
                                    {
                                        // Keys already saved in the QLM key store are used only
                                        // when neither the XML file nor the HKCU values supply
                                        // one. Unlike _ActivatePidkey, this path writes no Loaded
                                        // value.
                                        strKey = QlmKeyReader.GetPurchasedLicence();
                                        if (!string.IsNullOrEmpty(strKey))
                                        {
                                            bool pckey_checked = true;
                                            if (!Validator.activate_license(strKey, "", ref pckey_checked))
                                            {
                                                pckey_checked = true;
                                            }
                                            return (pckey_checked ? Activate(strKey) : Activate(strKey, ""));
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(strKey))
                                            return _ActivatePidkey(strKey, rKey);
                                    }
                                }
                            }
                            catch { }
                            // Reached when the HKCU branch found no key or swallowed an exception.
                            // The key is created so that a successful HKLM activation below can
                            // record Loaded in HKCU.
                            if (rKey == null)
                            {
                                try
                                {
                                    rKey = Registry.CurrentUser.CreateSubKey(regKey);               // Feature 1604 (Creating branch in registry key)
                                }
                                catch (Exception ex)
                                {
                                    log.Warning("Error while CurrentUser.CreateSubKey(\"" + regKey + "\")", ex);
                                }
                            }

                            // HKLM is opened read-only here and only read. The file, PIDKEY and
                            // Serial lookup is repeated for keys stored per machine, and the
                            // Loaded mark goes to the HKCU key.
                            RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey);
                            if (key != null)
                            {
                                pkey = PidkeyFromFile();
                                if (string.IsNullOrEmpty(pkey))
                                    pkey = key.GetValue(PidKeyString, string.Empty) as string;
                                if (string.IsNullOrEmpty(pkey))
                                    pkey = key.GetValue(PidKeyString2, string.Empty) as string;
                                if (!string.IsNullOrEmpty(pkey))
                                {
                                    return _ActivatePidkey(pkey, rKey);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Warning("Error while reading license information from registry: ", ex);
                    }

                    // if exception raised just use the trial license type
                }
                return true;
            }
        }

        #endregion Public

        #region Internal
        #region Non-static

        private void _CheckActivation()
        {
            // Activate and Deactivate clear _validated to force a fresh validation. An exception
            // other than QLM.LicenseException leaves the method before _validated is set, so the
            // next call retries.
            if (_validated)
                return;
            using (Log log = new Log("LIC:CheckActivation"))
            {
                bool evalution = true;
                bool valid = false;
                string serial = string.Empty;
                string pckey = string.Empty;
                try
                {
                    LoadKeys(ref serial, ref pckey);

                    // evalution starts true and is set by the validator through ref. _validator is
                    // read directly here and in the log below, relying on the Validator call
                    // having created it.
                    valid = Validator.validate_license(ref evalution, serial, pckey);
                    log.Info(
                        LicenseValidator.GetLicenseInfo(
                            "QLM5 License State", (string.IsNullOrEmpty(pckey) ? serial : pckey),
                            _validator.license_info_summary, _validator.license_info_json
                        )
                    );
                }
                catch (QLM.LicenseException ex1)
                {
                    valid = false;
                    string s = string.Format(LocalizedStrings.QlmLicenceException, ex1.Message, ex1.ToString());
                    // The whole inner-exception chain is appended, so the warning holds every
                    // nested message.
                    Exception iex = ex1.InnerException;
                    while (iex != null)
                    {
                        s += string.Format(LocalizedStrings.QlmLicenceInnerException, iex.ToString());
                        iex = iex.InnerException;
                    }
                    log.Warning(s);
                }
                log.Info(string.Format("Activated:{0},Eval:{1},LocalEval:{2},Logic:{3},Core:{4},SSerial:{5},SPCKey:{6}",
                    valid, evalution, _validator.license_locally_evaluative,
                    QLM.LicenseValidator.GetInternalyLogicVersion(),
                    QLM.LicenseValidator.internal_core_version(),
                    serial, pckey));
                // Mapping: an invalid license gives Expired. A valid license with the evaluation
                // flag, or one that is locally evaluative, gives Evaluation. Any other valid
                // license gives Permanent.
                if (valid)
                {
                    _daysleft = Validator.trial_days_left();
                    if (evalution)
                        _type = LicType.Evaluation;
                    else if (Validator.license_locally_evaluative)
                        _type = LicType.Evaluation;
                    else
                        _type = LicType.Permanent;
                }
                else _type = LicType.Expired;
                
                _validated = true;
            }
        }

        #endregion
        #region Helpers

        /// <summary>
        /// True when one mask is a subset of the other, that is, when the AND equals either
        /// argument. For example, 4 and 6 give 4 &amp; 6 = 4, so true, while 4 and 2 give 0, so
        /// false. A zero argument always gives true.
        /// </summary>
        bool IsTrue(int nVal1, int nVal2)
        {
            if ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2)
                return true;
            return false;
        }

        /// <summary>
        /// Returns null when the key does not exist. Unlike the HKCU helper, it never creates the
        /// key.
        /// </summary>
        private static RegistryKey GetHKLMRegistryKey(RegistryKeyPermissionCheck permission)
        {
            RegistryKey key = null;
            string regKey = LocalizedStrings.RegistryPath + Path.Combine(Application.CompanyName, Application.ProductName);
            key = Registry.LocalMachine.OpenSubKey(regKey, permission);
            return key;
        }

        /// <summary>
        /// Opens the HKCU product key, creating it when absent. CreateSubKey opens the new key
        /// writable.
        /// </summary>
        private static RegistryKey GetHKCURegistryKey(RegistryKeyPermissionCheck permission)
        {
            RegistryKey key = null;
            string regKey = LocalizedStrings.RegistryPath + Path.Combine(Application.CompanyName, Application.ProductName);
            key = Registry.CurrentUser.OpenSubKey(regKey, permission);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(regKey);
            }
            return key;
        }

        public void StoreKeys(string serial, string pckey)
        {
            // Keys go to the validator's store first and are then copied into the HKCU Serial and
            // PCKey values. Registry write errors are swallowed, while an exception from the store
            // or from opening the key propagates.
            Validator.store_activation_keys(serial, pckey);
            RegistryKey key = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
            try
            {
                key.SetValue("Serial", serial);
                key.SetValue("PCKey", pckey);
            }
            catch (Exception)
            {}
            finally
            {
                key.Close();
            }
        }

        public void DeleteKeys()
        {
            // Clears the validator's stored keys, then removes the HKCU copies. Passing false to
            // DeleteValue means a value that is already missing is not an error.
            Validator.delete_activation_keys();
            try
            {
                RegistryKey key = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (key != null)
                {
                    key.DeleteValue("Serial", false);
                    key.DeleteValue("PCKey", false);
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Load the submitted keys.
        /// </summary>
        /// <param name="serial">Serial key</param>
        /// <param name="pckey">PC key</param>
        public void LoadKeys(ref string serial, ref string pckey)
        {
            using (Log log = new Log("LIC:LoadKeys"))
            {
                // If the validator's store yields both keys, they are used as they are. Otherwise
                // the serial is taken from the first non-empty value among HKCU SerialKeyV9.00,
                // HKCU Serial and HKLM Serial, and the PC key from HKCU PCKey. A registry value
                // found this way overwrites the validator's value, and an empty one leaves it. For
                // example, a validator serial S with an empty PC key and HKCU Serial T becomes T.
                // Nothing changes when the HKCU product key is missing.
                Validator.load_activation_keys(ref serial, ref pckey);
                if (!(string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(pckey)))
                    return;
                string s;
                RegistryKey key;
                RegistryKey other;
                string regKey = LocalizedStrings.RegistryPath + Path.Combine(Application.CompanyName, Application.ProductName);
                key = Registry.CurrentUser.OpenSubKey(regKey);
                if (key != null)
                {
                    s = key.GetValue("SerialKeyV9.00", string.Empty) as string;
                    if (!string.IsNullOrEmpty(s))
                    {
                        serial = s;
                    }
                    else
                    {
                        other = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                        s = other.GetValue("Serial") as string;
                        if (!string.IsNullOrEmpty(s))
                        {
                            serial = s;
                        }
                        else
                        {
                            try
                            {
                                other = GetHKLMRegistryKey(RegistryKeyPermissionCheck.ReadSubTree);
                                // May return null in case the key does not exists
                                if (other != null)
                                {
                                    s = other.GetValue("Serial") as string;
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        serial = s;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    s = key.GetValue("PCKey", string.Empty) as string;
                    if (!string.IsNullOrEmpty(s))
                    {
                        pckey = s;
                    }
                }
            }
        }
        #endregion Helpers
        #endregion Internal

        #region Nested

        private sealed class QlmKeyReader
        {
            /// <summary>
            /// Builds a QlmLicense with a fixed product definition, encryption key and service
            /// settings. It then reads keys saved either per user or per machine, returning the
            /// activation key or null, and it discards the computer key.
            /// </summary>
            public static string GetPurchasedLicence()
            {
                QlmLicense license = new QlmLicense();
                license.DefineProduct(6, "<product-name>", 7, 0, "<encryption-key>", "<product-guid>");
                license.CommunicationEncryptionKey = "<communication-encryption-key>";
                license.DefaultWebServiceUrl = "https://license.example/qlmservice.asmx";
                license.StoreKeysOptions = EStoreKeysOptions.EStoreKeysPerUser | EStoreKeysOptions.EStoreKeysPerMachine;
                string activationKey = string.Empty;
                string computerKey = string.Empty;
                if (license.ReadKeys(ref activationKey, ref computerKey))
                    return activationKey;
                return null;
            }
        }

        #endregion Nested
    }
}
