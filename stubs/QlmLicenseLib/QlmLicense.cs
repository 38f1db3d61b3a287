// Stand-in for QlmLicenseLib (the licence library and its activation server): it always refuses.
using System;
using System.Data;
using System.Net;

namespace QlmLicenseLib
{
	/// <summary>
	/// QlmLicense refuses every licence question. ReadKeys finds nothing, and ValidateLicenseEx
	/// sets the status to Invalid. Feature checks, DaysLeft and NumberOfLicenses give false or
	/// zero. ParseResults returns false with an rtError LicenseInfo, and the other server calls
	/// either leave an empty response or throw a WebException with ConnectFailure. DefineProduct
	/// keeps only the product id.
	/// </summary>
	[Flags]
	public enum ELicenseStatus { Invalid = 8 }

	public enum ELicenseType { None, Activation }

	[Flags]
	public enum EStoreKeysOptions { StoreUserKeys = 1, StoreMachineKeys = 2, EStoreKeysPerUser = StoreUserKeys, EStoreKeysPerMachine = StoreMachineKeys, EStoreKeysPerMachineOrUser = StoreUserKeys | StoreMachineKeys }

	public enum EStoreKeysTo { PathFileName }

	public enum ReturnStatus { rtError, rtSuccess }

	public interface ILicenseInfo
	{
		string ComputerKey { get; }
		string Email { get; }
		string FullName { get; }
		DateTime ServerDate { get; }
		ReturnStatus Status { get; }
		string ErrorMessage { get; }
	}

	public class LicenseInfo : ILicenseInfo
	{
		public string ComputerKey { get; set; }
		public string Email { get; set; }
		public string FullName { get; set; }
		public DateTime ServerDate { get; set; }
		public ReturnStatus Status { get; set; }
		public string ErrorMessage { get; set; } = string.Empty;
	}

	/// <summary>No key store and no server: keys are never found, no key is valid, every server call fails.
	/// ReadKeys and GetStatus are virtual so that a test can hand the validator a key and status flags.</summary>
	public class QlmLicense
	{
		private const string NoServer = "The licence server cannot be reached.";
		private ELicenseStatus status = ELicenseStatus.Invalid;

		public string CommunicationEncryptionKey { get; set; }
		public string DefaultWebServiceUrl { get; set; }
		public string PublicKey { get; set; }
		public string LogFile { get; set; }
		public EStoreKeysOptions StoreKeysOptions { get; set; }
		public EStoreKeysTo StoreKeysLocation { get; set; }
		public bool LimitTerminalServerInstances { get; set; }
		public string ProxyDomain { get; set; }
		public string ProxyUser { get; set; }
		public string ProxyPassword { get; set; }
		public bool UseProxyServer { get; set; }
		public int ProductID { get; private set; }
		public ELicenseType LicenseType { get { return ELicenseType.None; } }
		public int DaysLeft { get { return 0; } }
		public int NumberOfLicenses { get { return 0; } }

		public void DefineProduct(int productId, string productName, int major, int minor, string encryptionKey, string productGuid)
		{
			ProductID = productId;
		}

		public virtual bool ReadKeys(ref string activationKey, ref string computerKey)
		{
			return false;
		}

		public void StoreKeys(string activationKey, string computerKey)
		{
		}

		public void DeleteKeys()
		{
		}

		public string ValidateLicenseEx(string licenseKey, string computerKey)
		{
			status = ELicenseStatus.Invalid;
			return "The licence key is not valid.";
		}

		public virtual ELicenseStatus GetStatus()
		{
			return status;
		}

		public bool IsFeatureEnabledEx(int featureSet, int feature)
		{
			return false;
		}

		public void ActivateLicense(string url, string activationKey, string computerKey, string computerName, string productKey, string serial, ref string response)
		{
			response = string.Empty;
		}

		public bool ParseResults(string response, ref ILicenseInfo info, ref string message)
		{
			message = NoServer;
			info = new LicenseInfo { Status = ReturnStatus.rtError, ErrorMessage = message };
			return false;
		}

		public void ReleaseLicense(string url, string activationKey, string computerKey, ref string response)
		{
			throw new WebException(NoServer, WebExceptionStatus.ConnectFailure);
		}

		public DateTime GetMaintenancePlanRenewalDate(string url, string activationKey)
		{
			throw new WebException(NoServer, WebExceptionStatus.ConnectFailure);
		}

		public void GetDataSet(string url, string query, ref string dataSet, ref string response)
		{
			throw new WebException(NoServer, WebExceptionStatus.ConnectFailure);
		}

		public string GetLatestVersion(string url, int productId, int major, int minor, ref string releaseDate, ref string notice, ref string downloadUrl)
		{
			throw new WebException(NoServer, WebExceptionStatus.ConnectFailure);
		}

		public DataSet GetCustomerEmails(string url)
		{
			throw new WebException(NoServer, WebExceptionStatus.ConnectFailure);
		}
	}
}
