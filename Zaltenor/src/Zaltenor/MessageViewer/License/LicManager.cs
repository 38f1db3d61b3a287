/*
 * Wraps a single QLM5LicProtector behind static members. Most members call _ConstPolish first, so
 * the first access creates and initializes the protector and later accesses reuse it. The
 * activation paths catch and report QlmError, and they show a success message only when the
 * resulting license is not expired. Deactivate2 performs deactivation and then appends buffered
 * messages to a log file in the application data folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using QlmLicenseLib;

using DevExpress.XtraEditors;

using Zaltenor.MV;
using Zaltenor.MV.Actions;
using Zaltenor.Toys;
using Localizer = Zaltenor.MV.Localizer;
using Zaltenor.MessageViewer.GUI;

namespace Zaltenor.MessageViewer.License
{
    public static class LicManager
    {
        /// <summary>
        /// Created on first use by _ConstPolish. ManualActivation and UpdateOldLicense use it
        /// without that call, so they need an earlier member to have created it.
        /// </summary>
        private static QLM5LicProtector _qlm = null;
        /// <summary>
        /// Buffered messages that Deactivate2 writes out; 1024 is only the starting capacity.
        /// </summary>
        static List<string> _infos = new List<string>(1024);

        public static LicType License
        {
            get
            {
                // Guarantees the protector exists and has run Init before it is queried.
                _ConstPolish();
                return _qlm.License();
            }
        }
        /// <summary>
        /// Any exception is swallowed, including the one raised when the protector was never
        /// created.
        /// </summary>
        public static void Cleanup()
        {
            try
            {
                _qlm.Dispose();
            }
            catch { }
        }
        public static int DaysLeft
        {
            get 
            {
                _ConstPolish();
                return _qlm.DaysLeft();
            }
        }

        public static bool ManualActivation
        {
            get { return _qlm.ManualActivation; }
            set { _qlm.ManualActivation = value; }
        }

        public static string PcKey
        {
            get
            {
                _ConstPolish();
                return _qlm.PcKey();
            }
        }
        public static string PcId
        {
            get
            {
                _ConstPolish();
                return _qlm.PcId();
            }
        }
        public static string SerialKey
        {
            get
            {
                _ConstPolish();
                return _qlm.SerialKey();
            }
        }

        public static int NumberOfLicenses
        {
            get
            {
                _ConstPolish();
                return _qlm.NumberOfLicenses();
            }
        }

        /// <summary>
        /// Only QlmError is caught and reported; any other exception reaches the caller.
        /// </summary>
        public static void Deactivate()
        {
            try
            {
                _ConstPolish();
                _qlm.Deactivate();
            }
            catch(QlmError err)
            {
                err.Report();
            }
        }

        /// <summary>
        /// Opens the purchase page with the shell's default handler; any failure is ignored.
        /// </summary>
        public static void OpenBuyNowURL()
        {
            try
            {
                string url = "http://shop.example/price/2011/msg-viewer/";
                if (!String.IsNullOrEmpty(url))
                {
                    Process.Start(url);
                }
            }
            catch { }
        }

        static void OnLogInfo(string message)
        {
            _infos.Add(message);
            if (_infos.Count == _infos.Capacity)
            {
                _infos.RemoveAt(0);
            }
            _infos.Add(DateTime.Now + " - " + message);
        }

        /// <summary>
        /// File errors are swallowed, so a problem writing the log never affects the deactivation
        /// that already ran.
        /// </summary>
        public static void Deactivate2()
        {
            using (Log log = new Log("Deactivate2"))
            {
                // Processes pending window messages before the potentially slow deactivation call.
                Application.DoEvents();
                Deactivate();

                try
                {
                    string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    // The folder is "Zaltenor-<ProductName>-" under the roaming application data
                    // folder, and it is created if absent.
                    string mvDataFolder = Path.Combine(appDataFolder, "Zaltenor-" + Application.ProductName + "-");
                    if (!Directory.Exists(mvDataFolder))
                    {
                        Directory.CreateDirectory(mvDataFolder);
                    }
                    string dataFileName = Path.Combine(mvDataFolder, "Deactivate2.log");


                    // FileMode.Append creates the file when absent and keeps the entries from
                    // earlier runs.
                    using (FileStream fsOut = File.Open(dataFileName, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fsOut, Encoding.UTF8))
                        {
                            foreach (string message in _infos)
                            {
                                sw.WriteLine(message);
                            }
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows the registration form modally, then runs the license check action; it returns true
        /// whatever the user did in the form.
        /// </summary>
        public static bool Activate()
        {
            RegistrationForm frm = new RegistrationForm();
            frm.ShowDialog();
            ActionCheckLicense action = new ActionCheckLicense();
            action.Run();
            return true;
        }

        public static bool Activate(string key)
        {
            _ConstPolish();

            // KeyToLicensePath overwrites this through ref. A key that resolves and is reported as
            // single-key goes to the two-argument overload with an empty PC key.
            bool multiKey = true;
            try
            {
                if (_qlm.Validator.KeyToLicensePath(key, string.Empty, ref multiKey) && !multiKey)
                {
                    return Activate(key, string.Empty);
                }
            }
            catch { }

            // Any exception from the key lookup falls through to here, so the plain
            // single-argument activation is still tried.
            bool activated = false;
            try
            {
                // invoke actual activation
                activated = _qlm.Activate(key);
            }
            catch (QlmError err)
            {
                err.Report();
            }

            // The message appears only if activation succeeded and the license is not Expired. For
            // example, an accepted key that leaves the license Expired returns true with no
            // message.
            if (activated && (_qlm.License() != LicType.Expired))
            {
                XtraMessageBox.Show(Localizer.Action_Registration_Success);
            }

            return activated;
        }

        public static bool UpdateOldLicense()
        {
            bool licRes = _qlm.UpdateOldLicense();
            return licRes;
        }

        public static bool Activate(string key, string pckey)
        {
            _ConstPolish();

            bool res = false;

            try
            {
                res = _qlm.Activate(key, pckey);
            }
            catch (QlmError err)
            {
                err.Report();
            }

            // Same success rule as the one-argument overload, but the check reads the License
            // property, which runs _ConstPolish again before querying.
            if (res && (LicType.Expired != License))
            {
                XtraMessageBox.Show(Localizer.Action_Registration_Success);
            }

            return res;
        }

        /// <summary>
        /// Returns true only when the release completes without a QlmError; a reported QlmError
        /// yields false.
        /// </summary>
        public static bool ReleaseFloatingLicense()
        {
            bool result = false;
            try
            {
                _ConstPolish();
                _qlm.ReleaseFloatingLicense();
                result = true;
            }
            catch (QlmError err)
            {
                err.Report();
            }
            return result;
        }

        /// <summary>
        /// Lazy creation: the first call builds and initializes the protector, and later calls
        /// leave it unchanged.
        /// </summary>
        static void _ConstPolish()
        {
            if (_qlm == null)
            {
                _Polish();
            }
        }

        static void _Polish()
        {
            _qlm = new QLM5LicProtector();
            _qlm.Init();
        }
    }
}
