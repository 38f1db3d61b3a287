/*
 * Stores the activator id and licence credentials as values under a per-user registry key named
 * from Application.CompanyName and Application.ProductName. Load fills the in-memory fields from
 * the key, Save writes the non-empty fields back, and Erase deletes the values. The NoThrow
 * variants report success as a bool and trace failures as warnings. Registry errors in Load and
 * Save are rethrown wrapped in ErrorException.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using Zaltenor.Toys;
using Microsoft.Win32;

#endregion

namespace Zaltenor.LP
{
    /// <summary>
    /// 
    /// </summary>
    public class RegistryKeySaver : IKeySaver
    {
        #region IKeySaver Members

        private string _activator = string.Empty;
        private LicenseCredentials _credentials = new LicenseCredentials();

        /// <summary>
        /// 
        /// </summary>
        public string Activator
        {
            get { return _activator; }
            set { _activator = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public LicenseCredentials Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool LoadNoThrow()
        {
            bool result = false;
            try
            {
                Load();
                // Success here depends on the activator id, not the serial key, so a stored key
                // without ActivatorId reports false.
                result = !string.IsNullOrEmpty(_activator);
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Warning);
            }
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool SaveNoThrow()
        {
            bool result = false;
            try
            {
                Save();
                result = true;
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Warning);
            }
            return result;
        }


        /// <summary>
        /// 
        /// </summary>
        public void Load()
        {
            try
            {
                // Read access is enough here. The helper creates the key if it is missing, so a
                // first run reads empty strings instead of failing.
                RegistryKey regKey = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadSubTree);
                if (regKey != null)
                {
                    // A missing value reads as null and becomes an empty string.
                    _activator = (regKey.GetValue("ActivatorId") ?? string.Empty).ToString();
                    // Writes into the existing credentials object instead of replacing it, so
                    // anyone holding a reference to Credentials sees the new values.
                    _credentials.SerialKey = (regKey.GetValue("SerialKey") ?? string.Empty).ToString();
                    _credentials.BoundInfo = (regKey.GetValue("BoundInfo") ?? string.Empty).ToString();
                    if (string.IsNullOrEmpty(_credentials.SerialKey))
                    {
                        // Falls back to the PIDKEY value only when SerialKey is missing or empty.
                        _credentials.SerialKey = (regKey.GetValue("PIDKEY") ?? string.Empty).ToString();
                    }
                }
            }
            catch (Exception xe)
            {
                throw new ErrorException(xe.Message, xe);
            }
        }        


        /// <summary>
        /// 
        /// </summary>
        public void Save()
        {
            try
            {
                RegistryKey regKey = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (regKey != null)
                {                    
                    // Empty fields are skipped rather than written, so Save never clears a stored
                    // value; only Erase removes values.
                    if (!string.IsNullOrEmpty(_credentials.SerialKey))
                    {
                        regKey.SetValue("SerialKey", _credentials.SerialKey);
                    }
                    if (!string.IsNullOrEmpty(_credentials.BoundInfo))
                    {
                        regKey.SetValue("BoundInfo", _credentials.BoundInfo);
                    }
                    if (!string.IsNullOrEmpty(_activator))
                    {
                        regKey.SetValue("ActivatorId", _activator);
                    }
                }
            }
            catch (Exception xe)
            {
                throw new ErrorException(xe.Message, xe);
            }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public void Erase()
        {
            try
            {
                RegistryKey regKey = GetHKCURegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                // Values are deleted in the order SerialKey, ActivatorId, BoundInfo. DeleteValue
                // throws for a missing value and the empty catch ends the method, so deletion
                // stops at the first value that is missing.
                regKey.DeleteValue("SerialKey");
                regKey.DeleteValue("ActivatorId");
                regKey.DeleteValue("BoundInfo");
            }
            catch
            {
            }
        }

        #endregion

        
        private static RegistryKey GetHKCURegistryKey(RegistryKeyPermissionCheck permission)
        {
            RegistryKey regKey = null;
            // Path.Combine joins the parts with the directory separator, giving a path such as
            // Software\<company>\<product>.
            string registryPath = "Software\\" + Path.Combine(Application.CompanyName, Application.ProductName);
           
            // OpenSubKey returns null when the key does not exist. CreateSubKey then creates it,
            // and the key it returns is writable whatever permission was asked for.
            regKey = Registry.CurrentUser.OpenSubKey(registryPath, permission);
            if (regKey == null)
            {
                regKey = Registry.CurrentUser.CreateSubKey(registryPath);
            }
            return regKey;            
        }
    }
}
