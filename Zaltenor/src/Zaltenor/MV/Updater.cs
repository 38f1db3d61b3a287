/*
 * Starts an external updater through a shortcut in the application folder, passing a switch to
 * check now, run, or open its settings with the main window handle. Before each launch it makes
 * sure an update option is saved under a current-user license-library key. If none is saved there,
 * the option chosen at install time is read from the product's registry key and copied over.
 * Registry and launch exceptions inside _RunUpdater are caught and ignored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Zaltenor.Toys;
using Microsoft.Win32;

namespace Zaltenor.MV
{
	#region class AutoUpdate
	/// <summary>
	/// Updater class
	/// </summary>
	public static class Updater
	{
		#region UpdateLauncher
		/// <summary>
		/// 更新程式的路徑
		/// </summary>
		public static string UpdateLauncher
		{
			// _RunUpdater starts the updater only when this shortcut file exists.
			get { return Path.Combine(Folders.ApplicationFolder, "qldl.lnk"); }
		}
		#endregion

		#region NoErrors
		/// <summary>
		/// If updater execult complete
		/// </summary>
		private static bool _no_errors = false;
		public static bool NoErrors
		{
			get { return _no_errors; }
			set { _no_errors = value; }
		}
		#endregion

		#region CheckNow()
		/// <summary>
		/// 立刻檢查
		/// </summary>
		public static void CheckNow() {
			_RunUpdater("/CheckNow");
		}
		#endregion

		#region Run()
		/// <summary>
		/// 只執行更新
		/// </summary>
		public static void Run() {
			_RunUpdater("/Run");
		}
		#endregion

		#region Config
		/// <summary>
		/// 進入更新程式的設定畫面以設定更新選項
		/// </summary>
		public static void Configure() {
			// The main form's window handle is appended as a number, for example /Config=1234567.
			_RunUpdater("/Config=" + Context.MainForm.Handle);
		}
		#endregion

		#region _CheckInstallUpdaterOption
		/// <summary>
		/// _CheckInstallUpdaterOption
		/// </summary>
		private static int _CheckInstallUpdaterOption() {
			// Get the value from install options
			int opt = -1;
			try
			{
				// The key path is SOFTWARE\CompanyName\ProductName, taken from the application's
				// assembly attributes.
				string strKey = @"SOFTWARE\" + Path.Combine(Application.CompanyName, Application.ProductName);
				string val = null;

				// Reads CheckUpdate from the current-user hive first, then from the local-machine
				// hive. An empty or missing value moves on to the next pass, and any non-empty
				// value ends the loop.
				for (int i = 0; i < 2; i++)
				{
					// Try to get value from user or system registry
					// instead of 64 bit os registry
					if (i == 0)
					{
						val = Read64bitRegistryFrom32bitApp.RegistryWOW6432.GetRegKey32(
							Read64bitRegistryFrom32bitApp.RegHive.HKEY_CURRENT_USER
							, strKey
							, "CheckUpdate");

					}
					else {
						val = Read64bitRegistryFrom32bitApp.RegistryWOW6432.GetRegKey32(
							Read64bitRegistryFrom32bitApp.RegHive.HKEY_LOCAL_MACHINE
							, strKey
							, "CheckUpdate");
					}

					string strClue = (val ?? string.Empty).ToString().ToLower();
					if (!string.IsNullOrEmpty(strClue))
					{
						System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
						// The value is normalized before matching. "Never Remind" becomes
						// "neverremind" and maps to 2, "Auto" maps to 0, and other non-empty text
						// such as "Ask-Me" maps to 1. A result of -1 means neither hive had a
						// value or the read threw.
						strClue = rgx.Replace(strClue, string.Empty);
						if (strClue == "auto")
						{
							opt = 0;
							break;
						}
						else if (strClue == "neverremind")
						{
							opt = 2;
							break;
						}
						else {
							opt = 1;
							break;
						}
					}

				}	// for (int i = 0; i < 2; i++)

			}
			catch { }

			return opt;
		}
		#endregion

		#region _CaphionRootKeyString
		/// <summary>
		/// _CaphionRootKeyString
		/// </summary>
		private static string _CaphionRootKeyString()
		{
			string rootKeyStrVal = null;

			string strCaphionVer = AppContext.ExtractValueFromRegistry(QLM.ActivateOnLineLib.Constants.LICENSE_CAPHION);
			if (!string.IsNullOrEmpty(strCaphionVer))
			{
				// Both key helpers return null when no version string is stored, and callers treat
				// that as no saved option.
				string baseKey = System.IO.Path.Combine(@"Software\QlmLicenseLib\TrialVersions", strCaphionVer);
				rootKeyStrVal = baseKey;
			}
			return rootKeyStrVal;
		}
		#endregion

		#region _CaphionUpdaterKeyString
		/// <summary>
		/// _CaphionUpdaterKeyString
		/// </summary>
		private static string _CaphionUpdaterKeyString()
		{
			string updaterKeyStrVal = null;

			string strCaphionVer = AppContext.ExtractValueFromRegistry(QLM.ActivateOnLineLib.Constants.LICENSE_CAPHION);
			if (!string.IsNullOrEmpty(strCaphionVer))
			{
				string baseKey = System.IO.Path.Combine(@"Software\QlmLicenseLib\TrialVersions", strCaphionVer);
				// Adding DemoApps\PSTViewer under the version key gives the key where CheckUpdate
				// is saved.
				baseKey = System.IO.Path.Combine(baseKey, @"DemoApps\PSTViewer");
				updaterKeyStrVal = baseKey;
			}
			return updaterKeyStrVal;
		}
		#endregion

		#region _CheckCaphionUpdaterOption
		/// <summary>
		/// _CheckCaphionUpdaterOption
		/// </summary>
		private static int _CheckCaphionUpdaterOption()
		{
			// Get the value from install options
			int opt = -1;
			try
			{
				string caphionRootKeyStr = _CaphionRootKeyString();
				if ( ! string.IsNullOrEmpty(caphionRootKeyStr) )
				{
					RegistryKey caphionRootKey = null;
					caphionRootKey = Registry.CurrentUser.OpenSubKey(caphionRootKeyStr);

					// The saved option is read only when some value name under the version key
					// contains this application's startup path. Any exception in these steps
					// leaves -1.
					string[] values = caphionRootKey.GetValueNames();
					bool found = false;
					foreach ( string value in values )
					{
						if (value.Contains(Application.StartupPath))
						{
							found = true;
							break;
						}
					}

					if (found)
					{
						try
						{ 
							string updaterKeyStrVal = _CaphionUpdaterKeyString();
							if ( ! string.IsNullOrEmpty(updaterKeyStrVal) )
							{
								RegistryKey updaterKeyStrValKey = null;
								updaterKeyStrValKey = Registry.CurrentUser.OpenSubKey(updaterKeyStrVal);
								if (updaterKeyStrValKey != null)
								{
									object val = updaterKeyStrValKey.GetValue("CheckUpdate");
									// Only an Int32 value is accepted, so a string or any other
									// type leaves -1.
									if (val != null && (val is Int32))
									{
										opt = (Int32)val;
									}
								}
							}
						}
						catch {}
					}
				}

			}
			catch { }

			return opt;
		}
		#endregion

		#region _SaveCaphionUpdaterOption
		/// <summary>
		/// Save Caphion Updater Option
		/// </summary>
		private static void _SaveCaphionUpdaterOption(int opt)
		{
			try
			{ 
				string updaterKeyStrVal = _CaphionUpdaterKeyString();
				if ( ! string.IsNullOrEmpty(updaterKeyStrVal) )
				{
					RegistryKey updaterKeyStrValKey = null;
					updaterKeyStrValKey = Registry.CurrentUser.OpenSubKey(updaterKeyStrVal, true);
					if (updaterKeyStrValKey == null)
					{
						// Creates the key when it does not exist yet, so the first save also
						// builds the path.
						updaterKeyStrValKey = Registry.CurrentUser.CreateSubKey(updaterKeyStrVal, RegistryKeyPermissionCheck.ReadWriteSubTree);
					}
					if (updaterKeyStrValKey != null)
					{
						object val = opt;
						// Stored as a DWORD so that the Int32 check in _CheckCaphionUpdaterOption
						// accepts it on later launches.
						updaterKeyStrValKey.SetValue("CheckUpdate", val, RegistryValueKind.DWord);
					}

				}
			}
			catch {	}
		}
		#endregion

		#region _RunUpdater
		/// <summary>
		/// _RunUpdater
		/// </summary>
		private static void _RunUpdater(string command)
		{
			// Carry the install option over to the updater settings when none is saved yet
			try
			{
				int opt = _CheckCaphionUpdaterOption();
				// A result of -1 means there is no usable saved option, so the install-time choice
				// is copied over once. Later launches then find the saved value first.
				if (opt == -1)
				{
					opt = _CheckInstallUpdaterOption();
					if (opt != -1)
					{
						_SaveCaphionUpdaterOption(opt);
					}
				}
			}
			catch { }

			try
			{
				if (File.Exists(UpdateLauncher))
				{
					Process.Start(UpdateLauncher, command);
				}// if (File.Exists(UpdateLauncher))

			}
			catch (Exception ) {
			}
		}
		#endregion
	}
	#endregion
}

namespace Zaltenor.Read64bitRegistryFrom32bitApp
{
	/// <summary>
	/// RegHive
	/// </summary>
	public static class RegHive
	{
		/// <summary>
		/// These are the predefined Win32 handle values for the local-machine and current-user
		/// hives, passed to RegistryWOW6432.GetRegKey32.
		/// </summary>
		public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);
		public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
	}
}
