/*
 * Holds the settings for one licensing attempt in a mutable object: every constructor funnels into
 * Initialize, and each field then has its own getter and setter with no checks.
 */
namespace Activation
{
	internal class LicenseOptions
	{
		private string key;
		private bool allowOffline;
		private bool showDialog;
		private bool skipValidation;
		private int retryCount;
		/// <summary>
		/// The default leaves the key empty rather than null and turns every flag off with zero
		/// retries.
		/// </summary>
		internal LicenseOptions()
		{
			this.Initialize(string.Empty, false, false, false, 0);
		}
		internal LicenseOptions(string key, bool allowOffline)
		{
			this.Initialize(key, allowOffline, false, false, 0);
		}
		internal LicenseOptions(string key, bool allowOffline, bool showDialog)
		{
			this.Initialize(key, allowOffline, showDialog, false, 0);
		}
		/// <summary>
		/// Unlike the shorter overloads, which pass 0, this one sets retryCount to 10, so adding
		/// the skipValidation argument also changes the retry count.
		/// </summary>
		internal LicenseOptions(string key, bool allowOffline, bool showDialog, bool skipValidation)
		{
			this.Initialize(key, allowOffline, showDialog, skipValidation, 10);
		}
		internal LicenseOptions(string key, bool allowOffline, bool showDialog, bool skipValidation, int retryCount)
		{
			this.Initialize(key, allowOffline, showDialog, skipValidation, retryCount);
		}
		private void Initialize(string key, bool allowOffline, bool showDialog, bool skipValidation, int retryCount)
		{
			this.key = key;
			this.allowOffline = allowOffline;
			this.showDialog = showDialog;
			this.skipValidation = skipValidation;
			this.retryCount = retryCount;
		}
		internal string GetKey()
		{
			return this.key;
		}
		/// <summary>
		/// Any value is stored as given, including null, and SetRetryCount likewise accepts zero or
		/// negative counts.
		/// </summary>
		internal void SetKey(string value)
		{
			this.key = value;
		}
		internal bool GetAllowOffline()
		{
			return this.allowOffline;
		}
		internal void SetAllowOffline(bool value)
		{
			this.allowOffline = value;
		}
		internal bool GetShowDialog()
		{
			return this.showDialog;
		}
		internal void SetShowDialog(bool value)
		{
			this.showDialog = value;
		}
		internal bool GetSkipValidation()
		{
			return this.skipValidation;
		}
		internal void SetSkipValidation(bool value)
		{
			this.skipValidation = value;
		}
		internal int GetRetryCount()
		{
			return this.retryCount;
		}
		internal void SetRetryCount(int value)
		{
			this.retryCount = value;
		}
	}
}
