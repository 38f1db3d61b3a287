/*
 * Hands out localized strings: each property reads its key from StringTable and looks it up in one
 * ResourceManager, which is built on first use over this assembly's Strings resources.
 */
using System.Globalization;
using System.Resources;
using App.Resources;

namespace Zaltenor.MV.Properties
{
	/// <summary>
	/// Resource strings of the list helpers (MailListEntry, MailSummary), keyed like Dialogs.Strings.
	/// </summary>
	internal class Strings
	{
		private static ResourceManager resourceMan;

		/// <summary>
		/// Never assigned here, so it stays null and each GetString call uses the calling thread's
		/// current UI culture.
		/// </summary>
		private static CultureInfo resourceCulture;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Zaltenor.MV.Properties.Strings", typeof(Strings).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// A key with no entry in the resources returns null, not an error.
		/// </summary>
		internal static string STR_NULL_CHECK { get { return ResourceManager.GetString(StringTable.CachedString2603(), resourceCulture); } }
		internal static string STR_TWO_STRINGS_DELIM { get { return ResourceManager.GetString(StringTable.CachedString2604(), resourceCulture); } }
		internal static string PreferenceEditor_Reminder { get { return ResourceManager.GetString(StringTable.CachedString2605(), resourceCulture); } }
		internal static string AnniversaryMarker { get { return ResourceManager.GetString(StringTable.CachedString2606(), resourceCulture); } }
	}
}
