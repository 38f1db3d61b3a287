/*
 * Machine-wide counterpart of the per-user registry store, using the same key path under
 * HKEY_LOCAL_MACHINE but keeping only the serial key and bound info. Load fills the credentials,
 * Save writes the non-empty fields, and Erase deletes the values. The NoThrow variants return a
 * bool and trace failures as warnings.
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
    public class RegistryKeySaverHKLM : IKeySaver
    {
        private LicenseCredentials _credentials = new LicenseCredentials();

        #region IKeySaver Members
         
        /// <summary>
        /// 
        /// </summary>
        public string Activator
        {
            // The getter is constant and the setter discards its value, so any code that copies
            // Activator from this store always gets an empty string.
            get { return string.Empty; }
            set { }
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
                // Success is judged by the serial key, since this store keeps no activator id.
                result = !string.IsNullOrEmpty(Credentials.SerialKey);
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
                // When the key is missing, the helper tries to create it under HKEY_LOCAL_MACHINE,
                // which can fail for lack of rights. That failure is rethrown as ErrorException,
                // and LoadNoThrow turns it into false.
                RegistryKey regKey = GetHKLMRegistryKey(RegistryKeyPermissionCheck.ReadSubTree);
                if (regKey != null)
                {
                    // Writes into the existing credentials object, so holders of the Credentials
                    // reference see the loaded values.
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
                RegistryKey regKey = GetHKLMRegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (regKey != null)
                {                    
                    // Empty fields are skipped, so Save never clears a value that is already
                    // stored.
                    if (!string.IsNullOrEmpty(_credentials.SerialKey))
                    {
                        regKey.SetValue("SerialKey", _credentials.SerialKey);
                    }
                    if (!string.IsNullOrEmpty(_credentials.BoundInfo))
                    {
                        regKey.SetValue("BoundInfo", _credentials.BoundInfo);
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
                RegistryKey regKey = GetHKLMRegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree);
                // SerialKey is deleted first, and a missing value ends the method through the
                // empty catch, so BoundInfo is then left in place.
                regKey.DeleteValue("SerialKey");
                regKey.DeleteValue("BoundInfo");
            }
            catch
            {
            }
        }

        #endregion

        
        private static RegistryKey GetHKLMRegistryKey(RegistryKeyPermissionCheck permission)
        {
            RegistryKey regKey = null;
            string registryPath = "Software\\" + Path.Combine(Application.CompanyName, Application.ProductName);
           
            // OpenSubKey returns null for a missing key, and CreateSubKey then creates it and
            // returns it writable.
            regKey = Registry.LocalMachine.OpenSubKey(registryPath, permission);
            if (regKey == null)
            {
                regKey = Registry.LocalMachine.CreateSubKey(registryPath);
            }
            return regKey;            
        }
    }
}
