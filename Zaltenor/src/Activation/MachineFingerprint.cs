/*
 * Gathers details about the running machine and account and reduces three of them to a short
 * hashed fingerprint. Each reader logs any exception as a warning and returns a default instead of
 * throwing, so BuildFingerprint, which combines the OS, identity and registry readers, only loses
 * the part that failed. The assembly folder is cached on first use so LoadAssemblyVersion can
 * resolve file names against it.
 */
namespace Activation
{
	using System;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using System.Security.AccessControl;
	using System.Security.Principal;
	using Microsoft.Win32;
	using Zaltenor.Toys;
	using App.Resources;
	[ComVisible(false)]
	[Obfuscation(Feature = "renaming", Exclude = false, ApplyToMembers = true)]
	internal static class MachineFingerprint
	{
		private static string appDirectory;
		public static string GetAppDirectory()
		{
			if (string.IsNullOrEmpty(MachineFingerprint.appDirectory))
			{
				// The folder comes from the assembly's CodeBase URI converted to a local path, and
				// its existence is checked only while the cache is being filled.
				Uri uri = new Uri(typeof(MachineFingerprint).Assembly.CodeBase);
				MachineFingerprint.appDirectory = Path.GetDirectoryName(uri.LocalPath);
				if (!Directory.Exists(MachineFingerprint.appDirectory))
				{
					throw new InvalidOperationException(string.Format(StringTable.CachedString0(), MachineFingerprint.appDirectory));
				}
			}
			return MachineFingerprint.appDirectory;
		}
		public static bool HasFlags(int value, int flags)
		{
			return MachineFingerprint.CheckFlags(value, flags);
		}
		private static bool CheckFlags(int value, int flags)
		{
			// True when either mask contains the other: value 1 with flags 3 gives 1, equal to
			// value; value 3 with flags 1 gives 1, equal to flags; value 4 with flags 3 gives 0,
			// so false. A value of 0 always passes.
			if ((value & flags) == value || (value & flags) == flags)
			{
				return true;
			}
			return false;
		}
		public static string NormalizeKey(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				return string.Empty;
			}
			// Upper-casing with the invariant culture comes first, so the pattern sees the same
			// text on any machine locale before every match is removed.
			key = key.ToUpperInvariant();
			key = Regex.Replace(key, StringTable.CachedString1(), string.Empty);
			return key;
		}
		internal static Version GetAssemblyVersion(string fileName)
		{
			return MachineFingerprint.LoadAssemblyVersion(fileName);
		}
		private static Version LoadAssemblyVersion(string fileName)
		{
			// A bare file name resolves against the cached assembly folder, and LoadFrom loads
			// that file into the process to read its version.
			return Assembly.LoadFrom(Path.Combine(MachineFingerprint.GetAppDirectory(), fileName)).GetName().Version;
		}
		internal static string GetIdentity()
		{
			return MachineFingerprint.BuildIdentity();
		}
		private static string BuildIdentity()
		{
			using (Log log = new Log(StringTable.CachedString2()))
			{
				string result = string.Empty;
				try
				{
					string text = MachineFingerprint.GetMachineName();
					// Setting result to the machine name before formatting means a failure in
					// string.Format still returns the machine name rather than an empty string.
					result = text;
					string text2 = MachineFingerprint.GetUserName();
					result = string.Format(StringTable.CachedString3(), text, text2);
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				return result;
			}
		}
		internal static string GetFingerprint()
		{
			return MachineFingerprint.BuildFingerprint();
		}
		private static string BuildFingerprint()
		{
			using (Log log = new Log(StringTable.CachedString4()))
			{
				string text = string.Empty;
				try
				{
					// Each part is added only if non-empty, with its own prefix; the first two are
					// followed by a separator even when no later part follows.
					StringBuilder stringBuilder = new StringBuilder();
					string text2 = MachineFingerprint.GetOsInfo();
					if (!string.IsNullOrEmpty(text2))
					{
						stringBuilder.Append(StringTable.CachedString5() + text2);
						stringBuilder.Append(StringTable.CachedString6());
					}
					string text3 = MachineFingerprint.GetIdentity();
					if (!string.IsNullOrEmpty(text3))
					{
						stringBuilder.Append(StringTable.CachedString7() + text3);
						stringBuilder.Append(StringTable.CachedString6());
					}
					string text4 = MachineFingerprint.GetRegistryMachineGuid();
					if (!string.IsNullOrEmpty(text4))
					{
						stringBuilder.Append(StringTable.CachedString8() + text4);
					}
					text = stringBuilder.ToString();
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				// If building failed, text is still empty and its hash is returned; if hashing
				// fails, the unhashed joined text is returned instead.
				try
				{
					byte[] sHA256Hash = CRC.GetSHA256Hash(Encoding.Unicode.GetBytes(text));
					StringBuilder stringBuilder2 = new StringBuilder();
					int num = 0;
					foreach (byte b in sHA256Hash)
					{
						// The text is hashed as UTF-16 bytes; a separator goes before every even
						// index from 2, so up to 16 result bytes come out as eight pairs joined by
						// seven separators.
						if (num >= 2 && num % 2 == 0)
						{
							stringBuilder2.Append(StringTable.CachedString9());
						}
						stringBuilder2.Append(b.ToString(StringTable.CachedString10()));
						num++;
						if (num >= 16)
						{
							break;
						}
					}
					text = stringBuilder2.ToString();
				}
				catch (Exception ex2)
				{
					log.Warning(ex2.ToString());
				}
				return text;
			}
		}
		internal static string GetUserName()
		{
			return MachineFingerprint.ReadUserName();
		}
		private static string ReadUserName()
		{
			using (Log log = new Log(StringTable.CachedString11()))
			{
				string text = null;
				try
				{
					text = Environment.UserName;
					// The name is translated to a SID and back to get the account form Windows
					// reports; if either translation throws, text keeps the plain
					// Environment.UserName.
					text = MachineFingerprint.GetAccountFromSid(MachineFingerprint.GetSidFromAccount(text).Value).Value;
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				return text;
			}
		}
		internal static string GetMachineName()
		{
			return MachineFingerprint.ReadMachineName();
		}
		private static string ReadMachineName()
		{
			using (Log log = new Log(StringTable.CachedString12()))
			{
				string machineName = null;
				try
				{
					machineName = Environment.MachineName;
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				return machineName;
			}
		}
		internal static string GetOsInfo()
		{
			return MachineFingerprint.ReadOsInfo();
		}
		private static string ReadOsInfo()
		{
			using (Log log = new Log(StringTable.CachedString13()))
			{
				string col = null;
				try
				{
					col = Environment.OSVersion.ToString();
					// Replaces the full OSVersion string with platform, major and minor; if this
					// throws, the full string read above is returned.
					col = string.Format(StringTable.CachedString14(), Environment.OSVersion.Platform.ToString().ToUpper(), Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				return col;
			}
		}
		internal static string GetEnvironmentInfo()
		{
			return MachineFingerprint.ReadEnvironmentInfo();
		}
		private static string ReadEnvironmentInfo()
		{
			using (Log log = new Log(StringTable.CachedString15()))
			{
				string environmentVariable = null;
				try
				{
					environmentVariable = Environment.GetEnvironmentVariable(StringTable.CachedString16());
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				return environmentVariable;
			}
		}
		internal static string GetRegistryMachineGuid()
		{
			return MachineFingerprint.ReadRegistryValue(StringTable.CachedString17());
		}
		private static string ReadRegistryValue(string keyPath)
		{
			using (Log log = new Log(StringTable.CachedString18()))
			{
				string result = string.Empty;
				RegistryKey registryKey = null;
				try
				{
					// Opens the subkey under HKEY_LOCAL_MACHINE with read rights only; a missing
					// key or value leaves the result empty rather than null.
					registryKey = Registry.LocalMachine.OpenSubKey(keyPath, RegistryKeyPermissionCheck.Default, RegistryRights.ExecuteKey);
					if (registryKey != null)
					{
						object value = registryKey.GetValue(StringTable.CachedString19());
						if (value != null)
						{
							result = value.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					log.Warning(ex.ToString());
				}
				finally
				{
					if (registryKey != null)
					{
						registryKey.Close();
						registryKey = null;
					}
				}
				return result;
			}
		}
		private static NTAccount GetAccountFromSid(string sid)
		{
			// Translate throws when a name or SID has no mapping, which ReadUserName catches.
			return MachineFingerprint.ToAccount(new SecurityIdentifier(sid));
		}
		private static NTAccount ToAccount(SecurityIdentifier sid)
		{
			return (NTAccount)sid.Translate(typeof(NTAccount));
		}
		private static SecurityIdentifier GetSidFromAccount(string accountName)
		{
			return MachineFingerprint.ToSid(new NTAccount(accountName));
		}
		private static SecurityIdentifier ToSid(NTAccount account)
		{
			return (SecurityIdentifier)account.Translate(typeof(SecurityIdentifier));
		}
	}
}
