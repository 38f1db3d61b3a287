/*
 * Exposes fifteen strings from StringTable as static fields, each filled once when the class is
 * first used, so callers read a field instead of repeating the lookup.
 */
namespace Activation
{
	using System.Runtime.InteropServices;
	using App.Resources;
	[ComVisible(false)]
	internal static class ConfigLabels
	{
		/// <summary>
		/// The initializers run in textual order, and label n takes CachedString(19 + n), so
		/// ConfigLabel1 is CachedString20 and ConfigLabel15 is CachedString34; the fields are not
		/// readonly.
		/// </summary>
		internal static string ConfigLabel1 = StringTable.CachedString20();
		internal static string ConfigLabel2 = StringTable.CachedString21();
		internal static string ConfigLabel3 = StringTable.CachedString22();
		internal static string ConfigLabel4 = StringTable.CachedString23();
		internal static string ConfigLabel5 = StringTable.CachedString24();
		internal static string ConfigLabel6 = StringTable.CachedString25();
		internal static string ConfigLabel7 = StringTable.CachedString26();
		internal static string ConfigLabel8 = StringTable.CachedString27();
		internal static string ConfigLabel9 = StringTable.CachedString28();
		internal static string ConfigLabel10 = StringTable.CachedString29();
		internal static string ConfigLabel11 = StringTable.CachedString30();
		internal static string ConfigLabel12 = StringTable.CachedString31();
		internal static string ConfigLabel13 = StringTable.CachedString32();
		internal static string ConfigLabel14 = StringTable.CachedString33();
		internal static string ConfigLabel15 = StringTable.CachedString34();
	}
}
