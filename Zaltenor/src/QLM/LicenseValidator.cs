/*
 * Wraps a lazily created QlmLicense to validate, activate, release and deactivate license keys and
 * to query the license server. The constructor configures the product and reads the stored keys.
 * The validation methods pass a chosen key and a hardware key to ValidateLicenseKeysCore, which
 * maps the returned status bits to StatusMessage, IsEvaluation and DaysLeft and stores the keys on
 * success. The static platformMode starts at 2, becomes 1 when only the fallback fingerprint
 * validates, and is reset after a release, which changes what GetComputerKey(false) returns.
 * Activations are recorded in a LicenseStore so ReleaseAll and DeactivateLicense can release them
 * later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Zaltenor.Toys;
using Activation;
using App.MailTools;
using App.Resources;
using Dialogs;

using QlmLicenseLib;

namespace QLM
{
	/// <summary>
	/// There are no locks. Each validation call overwrites m_status, m_isEvaluation and m_daysLeft
	/// and may change the static platformMode, so concurrent calls on one or more instances
	/// interleave these results.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
	internal class LicenseValidator
	{
		/// <summary>
		/// Despite its name, this field backs the LogFile property and is copied into
		/// QlmLicense.LogFile when the license object is created.
		/// </summary>
		private string m_appDataFolder;
		/// <summary>
		/// Path of the LicenseStore file. When it is empty, activations are not recorded,
		/// ReleaseAll throws and DeactivateLicense skips the stored-entry step.
		/// </summary>
		private string m_applicationExecutablesLocation;
		/// <summary>
		/// Created on first access through LicenseManager. The constructor touches LicenseManager,
		/// so after construction this is non-null, which LimitTerminalServerInstances and
		/// GetMaintenancePlanRenewalDate rely on.
		/// </summary>
		private QlmLicense m_license = null;
		private bool m_isEvaluation;
		private string m_status;
		private int m_maxTerminalServerInstances;
		/// <summary>
		/// Filled by the ProductVersion getter on first use and reused afterwards.
		/// </summary>
		private Version m_appVersion = null;

		/// <summary>
		/// Starting and reset value of platformMode. GetComputerKey(false) and GetPlatformKey
		/// return GetSecondaryKey only while platformMode is 2.
		/// </summary>
		private const int m_qlmStoreKeysOption = 2;

		/// <summary>
		/// Static, so every instance and the static helpers share it. TryValidateKeysCore sets it
		/// to 1 when only the fallback fingerprint validates. From then on, GetComputerKey(false)
		/// returns GetFallbackKey until ResetPlatformMode runs.
		/// </summary>
		internal static int platformMode;

		internal static void ResetPlatformMode()
		{
			// Called after a successful release or deactivation, so the next two-pass validation
			// uses the secondary key again.
			platformMode = m_qlmStoreKeysOption;
		}

		internal string StatusMessage
		{
			get
			{
				// Null until a validation path sets it. Paths that succeed without setting it,
				// such as the demo path or an expired status without bit 64, leave the previous
				// text in place.
				return m_status;
			}
		}

		static LicenseValidator()
		{
			// Runs before any instance or static member is used, so GetComputerKey sees 2 even
			// before a validator exists.
			platformMode = m_qlmStoreKeysOption;
		}

		/// <summary>
		/// Both paths are empty, so activations are not recorded. The bool is passed through as
		/// demoMessagesEnabled.
		/// </summary>
		internal LicenseValidator(bool orderViewer)
			: this(string.Empty, string.Empty, orderViewer)
		{
		}

		/// <param name="appDataFolder"></param>
		/// <param name="demoMessagesEnabled"></param>
		internal LicenseValidator(string appDataFolder, bool demoMessagesEnabled)
			: this(string.Empty, appDataFolder, demoMessagesEnabled)
		{
		}

		/// <param name="applicationExecutablesLocation"></param>
		/// <param name="appDataFolder"></param>
		/// <param name="demoMessagesEnabled"></param>
		internal LicenseValidator(string applicationExecutablesLocation, string appDataFolder, bool demoMessagesEnabled)
			: this(applicationExecutablesLocation, appDataFolder, EStoreKeysOptions.StoreMachineKeys | EStoreKeysOptions.StoreUserKeys, demoMessagesEnabled)
		{
		}

		/// <param name="applicationExecutablesLocation"></param>
		/// <param name="appDataFolder"></param>
		/// <param name="storeKeysOption"></param>
		/// <param name="demoMessagesEnabled"></param>
		internal LicenseValidator(string applicationExecutablesLocation, string appDataFolder, EStoreKeysOptions storeKeysOption, bool demoMessagesEnabled)
		{
			// These fields are set before LicenseManager is first accessed below, so the new
			// QlmLicense picks up m_appDataFolder as its LogFile when it is non-empty.
			this.m_applicationExecutablesLocation = applicationExecutablesLocation;
			this.m_appDataFolder = appDataFolder;
			this.m_demoMessagesEnabled = demoMessagesEnabled;

			int publicProductIDValue = 0;
			int privateProductIDValue = 0;

			// Demo mode selects the grace pair, otherwise the extended pair, as the third and
			// fourth DefineProduct arguments. ProductVersion uses the grace pair for major and
			// minor whichever mode is chosen.
			if (demoMessagesEnabled)
			{
				publicProductIDValue = LicenseConstants.GetGraceDays();
				privateProductIDValue = LicenseConstants.GetGraceLevel();
			}
			else
			{
				publicProductIDValue = LicenseConstants.GetExtendedDays();
				privateProductIDValue = LicenseConstants.GetExtendedLevel();
			}

			this.LicenseManager.DefineProduct(
				LicenseConstants.GetTrialDays()
				, LicenseConstants.GetTrialKey()
				, publicProductIDValue
				, privateProductIDValue
				, LicenseConstants.GetSharedLabel()
				, LicenseConstants.GetSuiteLabel());
			this.LicenseManager.PublicKey = LicenseConstants.GetSuiteName();
			this.LicenseManager.StoreKeysOptions = storeKeysOption;
			this.LicenseManager.StoreKeysLocation = EStoreKeysTo.PathFileName;
			this.LicenseManager.DefaultWebServiceUrl = LicenseConstants.GetProductName();

			// This is a process-wide setting: it turns off the HTTP Expect: 100-continue handshake
			// for every later ServicePointManager connection, not only for license calls.
			System.Net.ServicePointManager.Expect100Continue = false;

			// The values read back into these locals are discarded; only the call on
			// LicenseManager remains.
			string keyData = StringTable.CachedString46();
			string keyDataDKCP = StringTable.CachedString46();
			this.LicenseManager.ReadKeys(ref keyData, ref keyDataDKCP);
		}

		/// <summary>
		/// Field initializers run before the constructor body, and the body then overwrites this
		/// with the argument.
		/// </summary>
		private bool m_demoMessagesEnabled = true;
		private bool m_isRenewalRequired = true;
		/// <summary>
		/// -1 means no count is known. Only the expired-but-not-renewal branch of
		/// ValidateLicenseKeysCore replaces it with the library's DaysLeft.
		/// </summary>
		private int m_daysLeft = -1;
		private string m_lastMessage = string.Empty;
		/// <summary>
		/// Passed to ActivateLicense together with SerialNumber, as the values the caller set
		/// through the properties.
		/// </summary>
		private string m_productKey = StringTable.CachedString45();
		private string m_serialNumber = string.Empty;

		internal string ProductKey
		{
			get
			{
				return m_productKey;
			}
			set
			{
				m_productKey = value;
			}
		}

		internal string SerialNumber
		{
			get
			{
				return m_serialNumber;
			}
			set
			{
				m_serialNumber = value;
			}
		}

		/// <summary>
		/// Reads and writes m_appDataFolder. If the license object already exists, a new value is
		/// forwarded to it at once; otherwise LicenseManager applies it on creation when it is
		/// non-empty.
		/// </summary>
		internal string LogFile
		{
			get
			{
				return this.m_appDataFolder;
			}
			set
			{
				this.m_appDataFolder = value;
				if (this.m_license != null)
				{
					this.m_license.LogFile = this.m_appDataFolder;
				}
			}
		}

		/// <summary>
		/// Sentinel meaning no purchased key. Validation drops the key data for it, ReleaseEntry
		/// refuses to release it, and DeactivateLicenseCore stores it after a successful release.
		/// </summary>
		internal static string DefaultLicenseKey()
		{
			return LicenseConstants.GetServiceUrl();
		}

		internal static bool IsDefaultLicenseKey(string value)
		{
			// An exact, case-sensitive comparison against the sentinel.
			return value == DefaultLicenseKey();
		}


		/// <summary>
		/// This can only turn the proxy on. A missing domain or user leaves earlier proxy settings
		/// untouched, unlike SetProxy, which also clears them. The password may be empty.
		/// </summary>
		internal void ApplyProxySettings(string proxyDomain, string proxyUser, string proxyPassword)
		{
			if (!string.IsNullOrEmpty(proxyDomain) && !string.IsNullOrEmpty(proxyUser))
			{
				this.LicenseManager.ProxyDomain = proxyDomain;
				this.LicenseManager.ProxyUser = proxyUser;
				this.LicenseManager.ProxyPassword = proxyPassword;
				this.LicenseManager.UseProxyServer = true;
			}
		}

		/// <summary>
		/// Validate private product license.
		/// </summary>
		/// <param name="allowFallback"></param>
		/// <param name="productKey"></param>
		/// <param name="keyDataDKCP"></param>
		/// <returns></returns>
		internal bool TryValidateKeys(ref bool allowFallback, string productKey, string keyDataDKCP)
		{
			return this.TryValidateKeysCore(ref allowFallback, productKey, keyDataDKCP);
		}

		/// <summary>
		/// Returns whether any key combination validates. allowFallback carries the subscription
		/// flag from the validation that produced the result. Every exception, including
		/// LicenseValidationException from ValidateLicenseKeysCore, is wrapped again in a
		/// LicenseValidationException whose message lists the keys tried.
		/// </summary>
		private bool TryValidateKeysCore(ref bool allowFallback, string productKey, string keyDataDKCP)
		{
			using (Log l = new Log(StringTable.CachedString47()))
			{
				// Reset first so that a throw leaves the caller's flag false.
				allowFallback = false;
				bool isValid = false;
				string hardwareKeys = null;
				string lastProductKeyCheck = null;
				string lastKeyDataDKCPcheck = null;

				l.Info(StringTable.CachedString48() + productKey + StringTable.CachedString49() + keyDataDKCP);

				try
				{
					// Null and empty inputs both stay null here, so they cannot match a non-null
					// override entry below.
					if (!string.IsNullOrEmpty(productKey))
					{
						lastProductKeyCheck = productKey;
					}

					if (!string.IsNullOrEmpty(keyDataDKCP))
					{
						lastKeyDataDKCPcheck = keyDataDKCP;
					}

					bool productKeyEmpty = string.IsNullOrEmpty(lastProductKeyCheck);
					bool keyDataEmpty = string.IsNullOrEmpty(lastKeyDataDKCPcheck);

					bool isOverrideDKCP = false;
					string ExampleKey = string.Empty;
					// Within each override entry, the key data is compared before the product key,
					// and the first match ends the loop. Comparison is ordinal, so a difference in
					// case is not a match.
					foreach (string overrideKey in LicenseConstants.GetExtraNames())
					{
						if (string.Equals(lastKeyDataDKCPcheck, overrideKey, StringComparison.Ordinal))
						{
							ExampleKey = overrideKey;
							isOverrideDKCP = true;
							break;
						}
						if (string.Equals(lastProductKeyCheck, overrideKey, StringComparison.Ordinal))
						{
							ExampleKey = overrideKey;
							isOverrideDKCP = true;
							break;
						}
					}

					l.Info(string.Format(StringTable.CachedString50(), (productKeyEmpty ? StringTable.CachedString51() : lastProductKeyCheck)));
					l.Info(string.Format(StringTable.CachedString52(), (keyDataEmpty ? StringTable.CachedString51() : lastKeyDataDKCPcheck)));
					if (isOverrideDKCP)
					{
						l.Info(string.Format(StringTable.CachedString53(), ExampleKey, DefaultLicenseKey()));
					}
					// If both inputs are empty, or either one matches an override, the product key
					// becomes the sentinel. ValidateLicenseKeysCore then ignores the key data and
					// validates the sentinel itself.
					if ((productKeyEmpty && keyDataEmpty) || isOverrideDKCP)
					{
						hardwareKeys = string.Empty;
						lastProductKeyCheck = DefaultLicenseKey();
					}

					// Validate all the keys on this machine
					hardwareKeys = GetComputerKey(true);
					isValid = this.ValidateLicenseKeys(lastProductKeyCheck, lastKeyDataDKCPcheck, hardwareKeys, ref allowFallback);

					if (!this.LicenseManager.IsFeatureEnabledEx(0, 1))
					{
						hardwareKeys = GetComputerKey(false);
						isValid = this.ValidateLicenseKeys(lastProductKeyCheck, lastKeyDataDKCPcheck, hardwareKeys, ref allowFallback);
					}

					// The last attempt uses the fallback fingerprint with its own flag, so a
					// failure there cannot change the caller's allowFallback. Success sets
					// platformMode to 1 for all instances.
					if (!isValid)
					{
						bool overrideAllowFallback = false;
						if (this.ValidateLicenseKeys(lastProductKeyCheck, lastKeyDataDKCPcheck, GetFallbackKey(), ref overrideAllowFallback))
						{
							platformMode = 1;
							isValid = true;
							allowFallback = overrideAllowFallback;
						}
					}
				}
				catch (System.Exception ex)
				{
					isValid = false;
					throw new LicenseValidationException(string.Format(ConfigLabels.ConfigLabel10 + StringTable.CachedString54(), new object[] { ex.Message, lastProductKeyCheck, lastKeyDataDKCPcheck, hardwareKeys, DefaultLicenseKey() }), ex);
				}


				return isValid;
			}
		}

		/// <summary>
		/// Runs the same two-pass hardware key sequence as TryValidateKeysCore, without the
		/// override, sentinel or fingerprint steps. Exceptions are not wrapped.
		/// </summary>
		internal bool ValidateForKeys(string productKey, string keyDataDKCP, ref bool allowFallback)
		{
			bool isValid = false;

			string hardwareKeys = null;

			// Validate all the keys on this machine
			hardwareKeys = GetComputerKey(true);
			isValid = this.ValidateLicenseKeys(productKey, keyDataDKCP, hardwareKeys, ref allowFallback);
			if (!this.LicenseManager.IsFeatureEnabledEx(0, 1))
			{
				hardwareKeys = GetComputerKey(false);
				isValid = this.ValidateLicenseKeys(productKey, keyDataDKCP, hardwareKeys, ref allowFallback);
			}

			return isValid;
		}

		internal bool ValidateLicenseKeys(string productKey, string keyDataDKCP, string hardwareKeys, ref bool allowFallback)
		{
			return this.ValidateLicenseKeysCore(productKey, keyDataDKCP, hardwareKeys, ref allowFallback);
		}

		/// <summary>
		/// Chooses which key to validate, gets a status bitmask from QlmLicense, and maps it to the
		/// result and to m_status, m_isEvaluation and m_daysLeft. Bits are tested in a fixed order:
		/// blocked wins over expired, and expired wins over valid. A status with none of these bits
		/// returns false and leaves m_status as it was.
		/// </summary>
		private bool ValidateLicenseKeysCore(string productKey, string keyDataDKCP, string hardwareKeys, ref bool allowFallback)
		{
			bool isValid = false;
			allowFallback = false;

			using (Log l = new Log(StringTable.CachedString55()))
			{
				// For the sentinel, the key data is discarded, so the sentinel is validated and
				// null is later stored as key data.
				if (IsDefaultLicenseKey(productKey))
				{
					keyDataDKCP = null;
				}
				// Key data takes precedence; the product key is used only when the key data is
				// null or empty. Example: productKey set and keyDataDKCP empty means productKey is
				// validated.
				string productKeyToValidate = keyDataDKCP;
				if (string.IsNullOrEmpty(productKeyToValidate))
				{
					productKeyToValidate = productKey;
					if (string.IsNullOrEmpty(productKeyToValidate))
					{
						m_status = StringTable.CachedString30();
						return false;
					}
				}

				// A key that normalizes to empty throws here, whereas a key that was empty on
				// input returns false above.
				productKeyToValidate = MachineFingerprint.NormalizeKey(productKeyToValidate);
				if (string.IsNullOrEmpty(productKeyToValidate))
				{
					m_status = StringTable.CachedString30();
					throw new LicenseValidationException(ConfigLabels.ConfigLabel11);
				}
				string validationResult = this.LicenseManager.ValidateLicenseEx(productKeyToValidate, hardwareKeys);
				QlmLicenseLib.ELicenseStatus licenseStatus = this.LicenseManager.GetStatus();
				int intLicenseStatus = (int)licenseStatus;

				l.Info(StringTable.CachedString56() + validationResult + StringTable.CachedString57() + licenseStatus.ToString());

				// This message and error box do not change isValid, and a later branch may
				// overwrite m_status.
				if (this.LicenseManager.IsFeatureEnabledEx(0, 1) && MachineFingerprint.HasFlags(intLicenseStatus, 1024))
				{
					m_status = ConfigLabels.ConfigLabel15;
					NotifyBox.ShowError(ConfigLabels.ConfigLabel15);
				}
				// Example: status 40 has bit 8 set, so it is blocked even though bit 32 is also
				// set.
				if (LicenseValidator.IsBlockedStatus(intLicenseStatus))
				{
					m_status = StringTable.CachedString58();
					isValid = false;
				}
				else if (LicenseValidator.IsExpiredStatus(intLicenseStatus))
				{
					// Status 68 (bits 4 and 64) fails here as renewal required, while status 4
					// alone succeeds and keeps the library's DaysLeft. Status 66 has bit 4 clear,
					// so it never reaches this branch: its bit 64 is ignored and bit 2 makes it
					// valid.
					m_isEvaluation = true;
					if (LicenseValidator.IsRenewalRequiredStatus(intLicenseStatus))
					{
						m_status = StringTable.CachedString59();
						isValid = false;
						m_isRenewalRequired = true;
					}
					else
					{
						isValid = true;
						m_daysLeft = this.LicenseManager.DaysLeft;
					}
				}
				else if (LicenseValidator.IsValidStatus(intLicenseStatus))
				{
					// In demo mode a valid status is enough. Otherwise, this assembly's build
					// timestamp must be earlier than the maintenance renewal date.
					if (m_demoMessagesEnabled)
					{
						m_isEvaluation = false;
						isValid = true;
					}
					else
					{
						// Test to see if the maintenance plan renewal date has expired or not
						System.DateTime buildDate = TimestampExtensions.GetBuildTimestamp(Assembly.GetExecutingAssembly(), null);
						System.DateTime renewalMaintDate = this.GetMaintenancePlanRenewalDate(productKey);
						// A renewal date of DateTime.MinValue, returned when neither the server
						// nor the registry supplies one, always fails this comparison.
						if (buildDate < renewalMaintDate)
						{
							m_status = StringTable.CachedString60();
							m_isEvaluation = false;
							isValid = true;
						}
						else
						{
							m_status = StringTable.CachedString61() + Environment.NewLine + StringTable.CachedString62();
							isValid = false;
						}
					}
				}

				if (isValid)
				{
					// Activation-type licenses set allowFallback and do not store keys. Other
					// licenses store the product key along with the key data, which may have been
					// set to null above.
					if (IsSubscriptionLicense(this.LicenseManager))
					{
						allowFallback = true;
					}
					else
					{
						this.SaveLicenseKeys(productKey, keyDataDKCP);
					}
				}
			}
			return isValid;
		}

		#region Validate MRD

		/// <summary>
		/// Prefers the server's date and caches it encrypted in the registry. If the server call,
		/// the encryption or the save throws, the cached value is read instead. Missing or
		/// unreadable cache data yields DateTime.MinValue.
		/// </summary>
		private DateTime GetMaintenancePlanRenewalDate(string productKey)
		{
			DateTime renewalMaintDate = new DateTime();

			try
			{
				renewalMaintDate = m_license.GetMaintenancePlanRenewalDate(LicenseConstants.GetProductName(), productKey);
				// ToShortDateString and the later DateTime.Parse both use the current culture. A
				// value cached under one culture may fail to parse under another, and that failure
				// yields MinValue.
				string encyCryptedString = AesCrypto.EncryptToBase64(renewalMaintDate.ToShortDateString(), StringTable.CachedString63(), null, null);
				this.SaveRenewalDate(encyCryptedString);
			}
			catch
			{
				try
				{
					string registryDate = this.ReadRenewalDate();
					if (string.IsNullOrEmpty(registryDate))
					{
						renewalMaintDate = DateTime.MinValue;
					}
					else
					{
						renewalMaintDate = DateTime.Parse(AesCrypto.DecryptFromBase64(registryDate, StringTable.CachedString63(), null, null));
					}
				}
				catch
				{
					renewalMaintDate = DateTime.MinValue;
				}
			}

			return renewalMaintDate;
		}

		/// <summary>
		/// Writes under LocalMachine first. If that throws, the same path is created under
		/// CurrentUser, and an exception from that second write propagates to the caller.
		/// </summary>
		private void SaveRenewalDate(string value)
		{
			string keyName = StringTable.CachedString64() + Path.Combine(Application.CompanyName, Application.ProductName);
			try
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyName);
				if (key != null)
				{
					key.SetValue(StringTable.CachedString65(), value);
				}
			}
			catch
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);
				if (key != null)
				{
					key.SetValue(StringTable.CachedString65(), value);
				}
			}
		}

		/// <summary>
		/// Checks LocalMachine, then CurrentUser when the LocalMachine key is absent or opening it
		/// throws. Returns the initial table value when neither key exists. Returns null when a key
		/// exists but its value is missing or is not a string.
		/// </summary>
		private string ReadRenewalDate()
		{
			string encyCryptedString = StringTable.CachedString46();

			string keyName = StringTable.CachedString64() + Path.Combine(Application.CompanyName, Application.ProductName);
			try
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName, false);
				if (key != null)
				{
					encyCryptedString = key.GetValue(StringTable.CachedString65()) as string;
				}
				else
				{
					key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, false);
					if (key != null)
					{
						encyCryptedString = key.GetValue(StringTable.CachedString65()) as string;
					}
				}
			}
			catch
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, false);
				if (key != null)
				{
					encyCryptedString = key.GetValue(StringTable.CachedString65()) as string;
				}
			}

			return encyCryptedString;
		}

		#endregion

		/// <summary>
		/// The validation results are ignored. Activation uses the hardware key from the last pass:
		/// the machine name, unless IsFeatureEnabledEx(0, 1) returned false.
		/// </summary>
		internal LicenseRecord ActivateLicense2(string productKey)
		{
			string strInstallationId = GetInstallationId();
			string strHardwareKeys = GetComputerKey(true);
			bool allowFallback = false;

			this.ValidateLicenseKeys(productKey, StringTable.CachedString46(), strHardwareKeys, ref allowFallback);
			if (!this.LicenseManager.IsFeatureEnabledEx(0, 1))
			{
				strHardwareKeys = GetComputerKey(false);
				this.ValidateLicenseKeys(productKey, StringTable.CachedString46(), strHardwareKeys, ref allowFallback);
			}

			return this.ActivateLicenseKey(strHardwareKeys, strInstallationId, productKey);
		}

		internal LicenseRecord ActivateLicenseKey(string strHardwareKeys, string strInstallationId, string strKeyDataDKCP)
		{
			return this.ActivateLicenseKeyCore(strHardwareKeys, strInstallationId, strKeyDataDKCP);
		}

		/// <summary>
		/// A normalization failure throws before the try block, so it surfaces as
		/// LicenseValidationException. Every later exception, including LicenseStore errors,
		/// becomes LicenseActivationException.
		/// </summary>
		private LicenseRecord ActivateLicenseKeyCore(string strHardwareKeys, string strInstallationId, string strKeyDataDKCP)
		{
			strKeyDataDKCP = MachineFingerprint.NormalizeKey(strKeyDataDKCP);
			if (string.IsNullOrEmpty(strKeyDataDKCP))
			{
				throw new LicenseValidationException(ConfigLabels.ConfigLabel11);
			}

			LicenseRecord pAv = null;

			try
			{
				string strXMLResult = string.Empty;

				// When application settings exist, this overrides any proxy set earlier through
				// ApplyProxySettings.
				SetProxy(this.LicenseManager);

				this.LicenseManager.ActivateLicense(LicenseConstants.GetProductName(), strKeyDataDKCP, strHardwareKeys, strInstallationId, this.ProductKey, this.SerialNumber, ref strXMLResult);
				ILicenseInfo dyx = new QlmLicenseLib.LicenseInfo();
				string strResult = string.Empty;
				bool bOK = this.LicenseManager.ParseResults(strXMLResult, ref dyx, ref strResult);

				// The record's LicenseKey receives the hardware keys string, not the activation
				// key.
				pAv = new LicenseRecord(strHardwareKeys, strXMLResult, strResult, dyx, bOK);

				// Only successful activations with a store path are recorded. The entry is built
				// from the installation id, hardware keys, normalized key, the server's
				// ComputerKey, the ProductVersion major and minor, and customer details from the
				// parsed info.
				if (pAv.IsSuccessful && !string.IsNullOrEmpty(m_applicationExecutablesLocation))
				{
					using (LicenseStore xLicenseLog = new LicenseStore(m_applicationExecutablesLocation))
					{
						LicenseEntry licenseUsage = new LicenseEntry(strInstallationId, strHardwareKeys, strKeyDataDKCP, pAv.LicenseInfo.ComputerKey, ProductVersion.Major, ProductVersion.Minor, dyx.ServerDate, dyx.Email, dyx.FullName, this.LicenseManager.ProductID, LicenseConstants.GetSuiteLabel());
						xLicenseLog.A().A().Add(licenseUsage);
					}
				}

			}
			catch (System.Exception ex)
			{
				throw new LicenseActivationException(string.Format(ConfigLabels.ConfigLabel12, ex.Message), ex);
			}

			return pAv;
		}

		internal bool ResetLicense()
		{
			return this.DeleteLicenseKeys();
		}

		/// <summary>
		/// Returns true whatever DeleteKeys does.
		/// </summary>
		private bool DeleteLicenseKeys()
		{
			this.LicenseManager.DeleteKeys();
			return true;
		}

		/// <summary>
		/// Releases all activated licenses on this machine.
		/// </summary>
		/// <returns></returns>
		internal bool ReleaseAll()
		{
			string strResult = string.Empty;
			return this.ReleaseAllWithReport(out strResult);
		}

		/// <summary>
		/// Releases all activated licenses on this machine.
		/// </summary>
		/// <returns></returns>
		internal bool ReleaseAllWithReport(out string result)
		{
			return this.ReleaseAllCore(out result);
		}

		/// <summary>
		/// Releases every stored entry and returns a report in result. Entries whose release did
		/// not throw are removed from the store, including those ReleaseEntry skipped by returning
		/// false for an empty or sentinel key. Returns true even when individual releases fail.
		/// </summary>
		private bool ReleaseAllCore(out string result)
		{
			result = string.Empty;

			StringBuilder resultLog = new StringBuilder();

			if (!string.IsNullOrEmpty(m_applicationExecutablesLocation) && File.Exists(m_applicationExecutablesLocation))
			{
				using (LicenseStore licenseLog = new LicenseStore(m_applicationExecutablesLocation))
				{
					// Entries that released are collected and removed after the loop, so the
					// enumerated collection does not change during iteration.
					List<LicenseEntry> deleteList = new List<LicenseEntry>();
					foreach (LicenseEntry entry in licenseLog.A().A())
					{
						resultLog.AppendLine(string.Format(ConfigLabels.ConfigLabel1, entry.a));

						string strStatus = string.Empty;
						try
						{
							this.ReleaseEntry(entry, out strStatus);
							resultLog.AppendLine(strStatus);
							deleteList.Add(entry);
						}
						catch (System.Exception ex)
						{
							resultLog.AppendLine(string.Format(ConfigLabels.ConfigLabel2, ex.Message));
							resultLog.AppendLine(ex.ToString());
							resultLog.AppendLine(strStatus);
						}
						resultLog.AppendLine(StringTable.CachedString66());
					}
					foreach (LicenseEntry deleted in deleteList)
					{
						resultLog.AppendLine(string.Format(ConfigLabels.ConfigLabel3, deleted.a));
						licenseLog.A().A().Remove(deleted);
					}
					result = resultLog.ToString();
				}
			}

			// These checks run after the release step. For an empty or missing path nothing was
			// released, and the method throws instead of returning.
			if (string.IsNullOrEmpty(m_applicationExecutablesLocation))
			{
				result = ConfigLabels.ConfigLabel13;
				throw new LicenseReleaseException(result);
			}
			if (!File.Exists(m_applicationExecutablesLocation))
			{
				result = string.Format(ConfigLabels.ConfigLabel14, m_applicationExecutablesLocation);
				throw new LicenseReleaseException(result);
			}
			// Reached only when the store file exists.
			ResetPlatformMode();
			return true;
		}

		internal int LicenseCount()
		{
			return this.LicenseManager.NumberOfLicenses;
		}

		internal bool DeactivateLicense(string productKey, out string result)
		{
			return this.DeactivateLicenseCore(productKey, out result);
		}

		/// <summary>
		/// Runs the same ignored validation passes as ActivateLicense2, then releases the matching
		/// store entry. It also releases with the current hardware keys when no entry matched or
		/// the matched entry had other keys. Returns true if either release succeeded, and joins
		/// the messages from both.
		/// </summary>
		private bool DeactivateLicenseCore(string productKey, out string result)
		{
			GetInstallationId();

			string strHardwareKeys = GetComputerKey(true);
			bool allowFallback = false;
			this.ValidateLicenseKeys(productKey, StringTable.CachedString46(), strHardwareKeys, ref allowFallback);
			if (!this.LicenseManager.IsFeatureEnabledEx(0, 1))
			{
				strHardwareKeys = GetComputerKey(false);
				this.ValidateLicenseKeys(productKey, StringTable.CachedString46(), strHardwareKeys, ref allowFallback);
			}

			result = string.Empty;

			bool relsOK = false;
			bool relsValidProduct = false;

			string strResults = string.Empty;
			string strResultTemp = string.Empty;
			bool isRelCurrentComputer = false;

			if (!string.IsNullOrEmpty(m_applicationExecutablesLocation))
			{
				using (LicenseStore licenseLog = new LicenseStore(m_applicationExecutablesLocation))
				{

					// Only the first entry whose B equals productKey and whose xn equals the
					// installation id is handled. The loop breaks right after removing it, so
					// enumeration never continues over a changed collection.
					foreach (LicenseEntry release in licenseLog.A().A())
					{
						if (release.B == productKey && release.xn == GetInstallationId())
						{
							try
							{
								// This is set before the release attempt. A failed release of an
								// entry recorded for this computer is therefore not retried below.
								isRelCurrentComputer = string.Equals(release.a, strHardwareKeys, StringComparison.Ordinal);
								relsOK = this.ReleaseEntry(release, out strResultTemp);
							}
							catch (System.Exception ex)
							{
								string extrHR = ex.GetType().ToString() + StringTable.CachedString66() + ex.Message;
								if (string.IsNullOrEmpty(strResultTemp))
								{
									strResultTemp = extrHR;
								}
								else
								{
									strResultTemp = strResultTemp + Environment.NewLine + extrHR;
								}
								relsOK = false;
							}
							if (!relsOK)
							{
								break;
							}
							licenseLog.A().A().Remove(release);
							break;
						}
					}
				}
			}

			// Runs when no stored entry with the current hardware keys was handled. The entry is
			// built from the product key, the current hardware keys and the installation id.
			if (!isRelCurrentComputer)
			{
				try
				{
					LicenseEntry release = new LicenseEntry(productKey, string.Empty, strHardwareKeys, GetInstallationId());
					relsValidProduct = this.ReleaseEntry(release, out strResults);
				}
				catch (System.Exception ex)
				{
					string extrHR = ex.GetType().ToString() + StringTable.CachedString66() + ex.Message;
					if (string.IsNullOrEmpty(strResults))
					{
						strResults = extrHR;
					}
					else
					{
						strResults = strResults + Environment.NewLine + extrHR;
					}
					relsValidProduct = false;
				}
			}

			// Example: the stored-entry release fails and the direct release succeeds. The method
			// then returns true, with the stored-entry message first and the direct message after
			// a newline.
			bool releaseResult = relsValidProduct || relsOK;

			if (!string.IsNullOrEmpty(strResults) || !string.IsNullOrEmpty(strResultTemp))
			{
				if (!string.IsNullOrEmpty(strResultTemp))
				{
					result = strResultTemp;
				}
				if (!string.IsNullOrEmpty(strResults))
				{
					if (!string.IsNullOrEmpty(result))
					{
						result += Environment.NewLine;
					}
					result += strResults;
				}
			}

			// After a successful release, the sentinel is stored with null key data, so later
			// reads of the stored keys return the sentinel.
			if (releaseResult)
			{
				ResetPlatformMode();
				this.SaveLicenseKeys(DefaultLicenseKey(), null);
			}

			return releaseResult;
		}

		/// <summary>
		/// Returns false without contacting the server for an empty or sentinel key. Returns true
		/// when the server reports success or its error text contains one of three table strings;
		/// every other outcome throws LicenseReleaseException. Results holds the entry's fields
		/// followed by the parsed server message.
		/// </summary>
		private bool ReleaseEntry(LicenseEntry LicenseLog, out string Results)
		{
			Results = string.Empty;

			ILicenseInfo licenseInfo = null;

			string productKey = LicenseLog.B;
			string hardwareKeysLicenseLog = LicenseLog.a;

			if (string.IsNullOrEmpty(productKey))
			{
				Results = ConfigLabels.ConfigLabel4;
				return false;
			}

			if (IsDefaultLicenseKey(productKey))
			{
				Results = ConfigLabels.ConfigLabel5;
				return false;
			}

			Results = StringTable.CachedString67() + productKey + Environment.NewLine;
			Results = Results + StringTable.CachedString68() + LicenseLog.b + Environment.NewLine;
			Results = Results + StringTable.CachedString69() + LicenseLog.xn + Environment.NewLine;
			Results = Results + StringTable.CachedString70() + hardwareKeysLicenseLog + Environment.NewLine;
			Results = Results + StringTable.CachedString71() + LicenseLog.C + Environment.NewLine;
			Results = Results + StringTable.CachedString72() + LicenseLog.c + Environment.NewLine;

			string publicKeyAndSignature = string.Empty;
			try
			{
				string strxmlInputUpdate = string.Empty;
				// The release goes to the URL stored on LicenseManager, which the constructor and
				// LicenseManager set from LicenseConstants.GetProductName.
				this.LicenseManager.ReleaseLicense(this.LicenseManager.DefaultWebServiceUrl, productKey, hardwareKeysLicenseLog, ref strxmlInputUpdate);
				licenseInfo = new QlmLicenseLib.LicenseInfo();
				this.LicenseManager.ParseResults(strxmlInputUpdate, ref licenseInfo, ref publicKeyAndSignature);

				Results = Results + publicKeyAndSignature;
			}
			catch (System.Exception ex)
			{
				throw new LicenseReleaseException(string.Format(ConfigLabels.ConfigLabel7, hardwareKeysLicenseLog, ex.Message), ex);
			}

			if (licenseInfo == null)
			{
				throw new LicenseReleaseException(string.Format(ConfigLabels.ConfigLabel8, hardwareKeysLicenseLog));
			}
			else if (licenseInfo.Status == ReturnStatus.rtSuccess || licenseInfo.ErrorMessage.Contains(StringTable.CachedString73()) || licenseInfo.ErrorMessage.Contains(StringTable.CachedString74()) || licenseInfo.ErrorMessage.Contains(StringTable.CachedString75()))
			{
				return true;
			}
			else if (string.IsNullOrEmpty(publicKeyAndSignature))
			{
				throw new LicenseReleaseException(ConfigLabels.ConfigLabel6);
			}
			else
			{
				throw new LicenseReleaseException(publicKeyAndSignature);
			}
		}

		/// <summary>
		/// Get the latest versions from the QLM web service.
		/// </summary>
		/// <returns></returns>
		internal ProductVersions CheckForUpdates()
		{
			return this.CheckForUpdatesCore();
		}

		/// <summary>
		/// Get the latest versions from the QLM web service.
		/// </summary>
		/// <returns></returns>
		private ProductVersions CheckForUpdatesCore()
		{
			ProductVersions versions = null;

			try
			{
				string strReleaseDate = string.Empty;
				string strReleaseNotice = string.Empty;
				string strDownloadUrl = string.Empty;
				string latestVersionString = this.LicenseManager.GetLatestVersion(this.LicenseManager.DefaultWebServiceUrl, LicenseConstants.GetTrialDays(), ProductVersion.Major, ProductVersion.Minor, ref strReleaseDate, ref strReleaseNotice, ref strDownloadUrl);
				Version applicationVersion = ProductVersion;
				Version latestVersion = null;
				if (latestVersionString.Length > 0)
				{
					latestVersion = new Version(latestVersionString);
				}
				else
				{
					latestVersion = applicationVersion;
				}
				versions = new ProductVersions(applicationVersion, latestVersion, strReleaseDate, strReleaseNotice);
			}
			catch (System.Exception ex)
			{
				throw new LicenseUpdateException(string.Format(ConfigLabels.ConfigLabel9, ex.Message), ex);
			}


			return versions;
		}

		/// <summary>
		/// Major and minor come from the grace constants; build and revision come from
		/// MachineFingerprint.GetAssemblyVersion, given only the entry assembly's file name. Any
		/// exception, such as a null entry assembly, yields a two-part version. The value is
		/// computed once and then cached.
		/// </summary>
		internal Version ProductVersion
		{
			get
			{
				if (m_appVersion == null)
				{
					try
					{
						Version version = ParseVersion(Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location));
						m_appVersion = new Version(LicenseConstants.GetGraceDays(), LicenseConstants.GetGraceLevel(), version.Build, version.Revision);
					}
					catch
					{
						m_appVersion = new Version(LicenseConstants.GetGraceDays(), LicenseConstants.GetGraceLevel());
					}
				}
				return m_appVersion;
			}
		}

		/// <summary>
		/// Called after a successful non-subscription validation, and with the sentinel after a
		/// deactivation.
		/// </summary>
		internal void SaveLicenseKeys(string keyData, string keyDataDKCP)
		{
			this.LicenseManager.StoreKeys(keyData, keyDataDKCP);
		}

		/// <param name="keyData"></param>
		/// <param name="keyDataDKCP"></param>
		internal void LoadLicenseKeys(ref string keyData, ref string keyDataDKCP)
		{
			this.LicenseManager.ReadKeys(ref keyData, ref keyDataDKCP);
		}

		internal DataSet GetCustomerEmails2()
		{
			return this.LicenseManager.GetCustomerEmails(this.LicenseManager.DefaultWebServiceUrl);
		}

		/// <summary>
		/// Any one of bits 8, 16, 32, 128 or 256 marks the status as blocked. IsSubscriptionStatus
		/// and IsMaintenanceLapsedStatus test bits from this set, so status 34 (bits 2 and 32)
		/// counts as blocked.
		/// </summary>
		internal static bool IsBlockedStatus(int status)
		{
			return (MachineFingerprint.HasFlags(status, 8) ||
					MachineFingerprint.HasFlags(status, 16) ||
					MachineFingerprint.HasFlags(status, 32) ||
					MachineFingerprint.HasFlags(status, 256) ||
					MachineFingerprint.HasFlags(status, 128));
		}

		internal static bool IsExpiredStatus(int status)
		{
			return (MachineFingerprint.HasFlags(status, 4));
		}

		internal static bool IsSubscriptionStatus(int status)
		{
			return (MachineFingerprint.HasFlags(status, 32));
		}

		internal static bool IsMaintenanceLapsedStatus(int status)
		{
			return (MachineFingerprint.HasFlags(status, 256));
		}

		internal static bool IsRenewalRequiredStatus(int status)
		{
			return (MachineFingerprint.HasFlags(status, 64));
		}

		internal static bool IsValidStatus(int status)
		{
			return (MachineFingerprint.HasFlags(status, 2));
		}

		internal static bool IsTerminalServerStatus(int status)
		{
			return MachineFingerprint.HasFlags(status, 512);
		}

		/// <summary>
		/// Decides the allowFallback path in ValidateLicenseKeysCore, where Activation-type
		/// licenses skip storing keys.
		/// </summary>
		internal static bool IsSubscriptionLicense(QlmLicense license)
		{
			return license.LicenseType == ELicenseType.Activation;
		}

		internal bool IsEvaluation
		{
			get
			{
				return this.m_isEvaluation;
			}
		}

		internal bool IsRenewalRequired
		{
			get
			{
				return this.m_isRenewalRequired;
			}
		}

		internal int DaysLeft
		{
			get
			{
				return this.m_daysLeft;
			}
		}

		internal string LastMessage
		{
			get
			{
				return this.m_lastMessage;
			}
		}

		internal int MaxTerminalServerInstances
		{
			get
			{
				return this.m_maxTerminalServerInstances;
			}
		}

		/// <summary>
		/// Uses m_license directly and relies on the constructor having created it.
		/// </summary>
		internal bool LimitTerminalServerInstances
		{
			get
			{
				return this.m_license.LimitTerminalServerInstances;
			}
			set
			{
				this.m_license.LimitTerminalServerInstances = value;
			}
		}

		/// <summary>
		/// Creates and configures the QlmLicense once. Later LogFile changes reach it only through
		/// the LogFile setter.
		/// </summary>
		internal QlmLicense LicenseManager
		{
			get
			{
				if (this.m_license == null)
				{
					this.m_license = new QlmLicense();
					if (!string.IsNullOrEmpty(this.LogFile))
					{
						this.m_license.LogFile = this.LogFile;
					}
					this.m_license.CommunicationEncryptionKey = LicenseConstants.GetProductGuid();
					this.m_license.DefaultWebServiceUrl = LicenseConstants.GetProductName();
				}
				return this.m_license;
			}
		}

		/// <param name="byComputerName"></param>
		/// <returns></returns>
		internal static string GetComputerKey(bool byComputerName)
		{
			// true always gives the machine name. false gives GetSecondaryKey while platformMode
			// is 2 and GetFallbackKey otherwise. Example: after a fingerprint-only validation sets
			// mode 1, GetComputerKey(false) returns the fingerprint.
			if (byComputerName)
			{
				return Environment.MachineName;
			}
			if (platformMode == 2)
			{
				return GetSecondaryKey();
			}
			return GetFallbackKey();
		}

		/// <summary>
		/// Makes the same choice as GetComputerKey(false).
		/// </summary>
		internal static string GetPlatformKey()
		{
			if (platformMode == 2)
			{
				return GetSecondaryKey();
			}
			return GetFallbackKey();
		}

		/// <param name="exeFileName"></param>
		/// <returns></returns>
		internal static Version ParseVersion(string exeFileName)
		{
			return MachineFingerprint.GetAssemblyVersion(exeFileName);
		}

		internal static string GetInstallationId()
		{
			return MachineFingerprint.GetIdentity();
		}

		internal static string GetFallbackKey()
		{
			return MachineFingerprint.GetFingerprint();
		}

		internal static string GetSecondaryKey()
		{
			return MachineFingerprint.GetUserName();
		}

		internal static string GetAlternateKey()
		{
			return MachineFingerprint.GetMachineName();
		}

		internal static string GetDeviceKey()
		{
			return MachineFingerprint.GetOsInfo();
		}

		internal static string GetRegistrationKey()
		{
			return MachineFingerprint.GetEnvironmentInfo();
		}

		/// <summary>
		/// Returns a message about the application and the features it uses that are not enabled,
		/// and about the hardware keys the application uses for validation.
		/// </summary>
		/// <param name="featureExHost"></param>
		/// <param name="productCode"></param>
		/// <param name="featuresMask"></param>
		/// <param name="hardwareKeys"></param>
		/// <returns></returns>
		internal static string BuildLicenseReport(string featureExHost, string productCode, int featuresMask, string hardwareKeys)
		{
			return BuildLicenseReportCore(featureExHost, productCode, featuresMask, hardwareKeys);
		}

		/// <summary>
		/// Returns a message about the application and the features it uses that are not enabled,
		/// and about the hardware keys the application uses for validation.
		/// </summary>
		/// <param name="featureExHost"></param>
		/// <param name="productCode"></param>
		/// <param name="featuresMask"></param>
		/// <param name="hardwareKeys"></param>
		/// <returns></returns>
		private static string BuildLicenseReportCore(string featureExHost, string productCode, int featuresMask, string hardwareKeys)
		{
			// Appends the host, a separator, the product code and a table string. Then it adds one
			// label for each set bit from 2 to 1024 in ascending order, with CachedString77 before
			// every label after the first, and ends with the hardware keys and a newline. Bit 1
			// and bits above 1024 are ignored. Example: mask 6 appends CachedString78,
			// CachedString77, CachedString79.
			StringBuilder message = new StringBuilder();

			message.Append(featureExHost);
			message.Append(StringTable.CachedString66());
			message.Append(productCode);
			message.Append(StringTable.CachedString76());

			// Set by the first label appended, so each later label is preceded by the separator.
			bool bAlreadyAppended = false;
			if (MachineFingerprint.HasFlags(featuresMask, 2))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString78());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 4))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString79());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 8))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString80());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 16))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString81());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 32))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString82());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 64))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString83());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 128))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString84());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 256))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString85());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 512))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString86());

				bAlreadyAppended = true;
			}
			if (MachineFingerprint.HasFlags(featuresMask, 1024))
			{
				if (bAlreadyAppended)
				{
					message.Append(StringTable.CachedString77());
				}
				message.Append(StringTable.CachedString87());

				bAlreadyAppended = true;
			}
			message.Append(StringTable.CachedString88());
			message.AppendLine(hardwareKeys);
			return message.ToString();
		}

		/// <summary>
		/// A separate QlmLicense for the static startup check. It always uses the extended product
		/// pair and the alternate labels and stores both machine and user keys. It sets no log file
		/// or StoreKeysLocation, and it has no proxy until SetProxy runs.
		/// </summary>
		private static QlmLicense CreateLicense()
		{
			QlmLicense license = new QlmLicense();

			license.DefineProduct(
				LicenseConstants.GetTrialDays()
				, LicenseConstants.GetTrialKey()
				, LicenseConstants.GetExtendedDays()
				, LicenseConstants.GetExtendedLevel()
				, LicenseConstants.GetSharedLabelAlt()
				, LicenseConstants.GetSuiteGuidLabel());
			license.CommunicationEncryptionKey = LicenseConstants.GetProductGuid();
			license.DefaultWebServiceUrl = LicenseConstants.GetProductName();

			license.StoreKeysOptions = EStoreKeysOptions.StoreMachineKeys | EStoreKeysOptions.StoreUserKeys;
			license.PublicKey = LicenseConstants.GetSuiteName();

			System.Net.ServicePointManager.Expect100Continue = false;

			return license;
		}

		/// <summary>
		/// Returns CheckMaintenanceExpiry's result, which is true only when the renewal dialog was
		/// shown. The warning appears when the stored keys fail the bit 512 test.
		/// </summary>
		internal static bool CheckLicenseOnStartup()
		{
			bool isValidationException = false;
			bool validationThrewException = CheckMaintenanceExpiry(out isValidationException);

			if (isValidationException)
			{
				NotifyBox.ShowWarning(StringTable.CachedString89());
			}

			return validationThrewException;
		}

		/// <summary>
		/// Reads the stored keys with a fresh license object. If no keys are read, or the key
		/// equals the extended GUID, it returns false without a warning. The stored key data is
		/// passed as the second argument of ValidateLicenseEx.
		/// </summary>
		internal static bool CheckMaintenanceExpiry(out bool isValidationException)
		{
			bool isValid = false;
			isValidationException = false;
			using (Log l = new Log(StringTable.CachedString90()))
			{
				QlmLicense license = CreateLicense();
				SetProxy(license);

				string productKeyCase = StringTable.CachedString46();
				string keyDataDKCP = StringTable.CachedString46();

				if (license.ReadKeys(ref productKeyCase, ref keyDataDKCP))
				{
					productKeyCase = MachineFingerprint.NormalizeKey(productKeyCase);

					if (productKeyCase == LicenseConstants.GetExtendedGuid())
					{
						return false;
					}

					license.ValidateLicenseEx(productKeyCase, keyDataDKCP);
					// A status without bit 512 sets isValidationException and stops. Only bit 512
					// statuses go on to the renewal date check.
					if (!IsTerminalServerStatus((int)license.GetStatus()))
					{
						isValidationException = true;
						return false;
					}

					// Test to see if the maintenance plan renewal date has expired or not
					DateTime renewalDate = DateTime.MinValue;
					// A failed lookup is logged and leaves DateTime.MinValue, so the dialog is
					// shown unless the cutoff is also MinValue.
					try
					{
						renewalDate = license.GetMaintenancePlanRenewalDate(LicenseConstants.GetProductName(), productKeyCase);
						l.Info(StringTable.CachedString91() + renewalDate.ToString());
					}
					catch (System.Exception ex)
					{
						l.Error(StringTable.CachedString92(), ex);
					}

					if (renewalDate < DateTime.Parse(StringTable.CachedString93()))
					{
						isValid = true;

						int daysLeft = 0;
						int totalDays = 0;

						GetRenewalInfo(license, productKeyCase, out daysLeft, out totalDays);

						// ShowDialog blocks this startup check until the form closes.
						BrowserForm nextWindow = new BrowserForm(daysLeft, totalDays);
						nextWindow.ShowDialog();
					}
				}
			}

			return isValid;
		}

		/// <summary>
		/// Always returns true. Both counts stay zero when the query throws, returns no XML or no
		/// rows, or when a column does not parse as an integer.
		/// </summary>
		private static bool GetRenewalInfo(QlmLicense license, string productKey, out int daysLeft, out int totalDays)
		{
			totalDays = 0;
			daysLeft = 0;

			using (Log l = new Log(StringTable.CachedString94()))
			{
				try
				{
					string xmlDataSet = string.Empty;
					string xmlResult = string.Empty;
					// Single quotes in the key are doubled before it is placed between the two
					// table strings, so a quote in the key cannot end the literal early.
					license.GetDataSet(LicenseConstants.GetProductName(), StringTable.CachedString95() + (productKey ?? string.Empty).Replace("'", "''") + StringTable.CachedString96(), ref xmlDataSet, ref xmlResult);
					DataSet dataSet = new DataSet(StringTable.CachedString97());

					XmlTextReader reader = new XmlTextReader(xmlDataSet, XmlNodeType.Document, null);
					// With no resolver set, external resources that the XML refers to are not
					// fetched.
					reader.XmlResolver = null;
					if (!string.IsNullOrEmpty(xmlDataSet))
					{
						dataSet.ReadXml(reader);

						// Tables[0] throws when the XML produced no table; that exception is
						// caught below and logged as a warning.
						if (dataSet.Tables[0].Rows.Count > 0)
						{
							DataRowCollection drc = dataSet.Tables[0].Rows;
							if (drc != null && drc.Count > 0)
							{
								int.TryParse(drc[0][StringTable.CachedString98()].ToString(), out totalDays);
								int.TryParse(drc[0][StringTable.CachedString99()].ToString(), out daysLeft);
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					l.Warning(StringTable.CachedString100(), ex);
				}
			}

			return true;
		}

		/// <summary>
		/// Does nothing when the settings are unavailable. Otherwise it copies or clears the proxy
		/// fields so the license follows the current setting, unlike ApplyProxySettings.
		/// </summary>
		private static void SetProxy(QlmLicense license)
		{
			if (Zaltenor.MV.AppContext.GetSettings() != null)
			{
				if (Zaltenor.MV.AppContext.GetSettings().ActivationProxyEnabled)
				{
					license.ProxyDomain = Zaltenor.MV.AppContext.GetSettings().ActivationProxyHost;
					license.ProxyUser = Zaltenor.MV.AppContext.GetSettings().ActivationProxyUser;
					license.ProxyPassword = Zaltenor.MV.AppContext.GetSettings().ActivationProxyPassword;
				}
				else
				{
					license.ProxyDomain = string.Empty;
					license.ProxyUser = string.Empty;
					license.ProxyPassword = string.Empty;
				}
				license.UseProxyServer = Zaltenor.MV.AppContext.GetSettings().ActivationProxyEnabled;
			}
		}
	}
}
