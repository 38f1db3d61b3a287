/*
 * Supplies the activation settings as parameterless getters: each string comes from a StringTable
 * lookup and each number is a literal, so callers get the same value on every call.
 */
namespace Activation
{
	using System.Reflection;
	using System.Runtime.InteropServices;
	using App.Resources;
	[ComVisible(false)]
	[Obfuscation(Feature = "renaming", Exclude = false, ApplyToMembers = true)]
	internal static class LicenseConstants
	{
		/// <summary>
		/// Zero-length and never replaced here, so GetExtraNames hands back this one empty array on
		/// every call.
		/// </summary>
		private static string[] extraNames = new string[0];
		internal static string GetServiceUrl()
		{
			return StringTable.CachedString35();
		}
		internal static string GetProductGuid()
		{
			return StringTable.CachedString36();
		}
		internal static string GetProductName()
		{
			return StringTable.CachedString37();
		}
		/// <summary>
		/// The day counts differ per tier: trial 6, grace 10, extended 9, basic 5, while every
		/// level getter returns 0.
		/// </summary>
		internal static int GetTrialDays()
		{
			return 6;
		}
		internal static string GetTrialKey()
		{
			return StringTable.CachedString38();
		}
		internal static string GetSharedLabel()
		{
			return StringTable.CachedString39();
		}
		internal static string GetSuiteLabel()
		{
			return StringTable.CachedString40();
		}
		internal static string GetSuiteName()
		{
			return StringTable.CachedString41();
		}
		internal static int GetGraceDays()
		{
			return 10;
		}
		internal static int GetGraceLevel()
		{
			return 0;
		}
		internal static string[] GetExtraNames()
		{
			return LicenseConstants.extraNames;
		}
		internal static string GetExtendedGuid()
		{
			return StringTable.CachedString42();
		}
		internal static int GetExtendedDays()
		{
			return 9;
		}
		internal static int GetExtendedLevel()
		{
			return 0;
		}
		/// <summary>
		/// Returns the same lookup as GetSuiteLabel, just as GetSharedLabelAlt and
		/// GetSharedLabelTwo repeat GetSharedLabel's CachedString39, so changing one table entry
		/// changes them together.
		/// </summary>
		internal static string GetSuiteGuidLabel()
		{
			return StringTable.CachedString40();
		}
		internal static string GetSharedLabelAlt()
		{
			return StringTable.CachedString39();
		}
		internal static string GetLegacyLabel()
		{
			return StringTable.CachedString43();
		}
		internal static int GetBasicDays()
		{
			return 5;
		}
		internal static int GetBasicLevel()
		{
			return 0;
		}
		internal static string GetBasicKeyLabel()
		{
			return StringTable.CachedString44();
		}
		internal static string GetSharedLabelTwo()
		{
			return StringTable.CachedString39();
		}
	}
}
