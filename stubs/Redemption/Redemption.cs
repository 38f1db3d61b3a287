// Stand-in for Redemption (Outlook's MAPI through COM): there is no Outlook profile here, so logon and every session call fail with a COMException.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Redemption
{
	/// <summary>
	/// RedemptionLoader.new_RDOSession gives a private session whose Logon always throws a
	/// COMException with MAPI_E_LOGON_FAILED. Its Accounts, GetDefaultFolder and
	/// GetMessageFromMsgFile throw one with MAPI_E_NOT_INITIALIZED, so no caller ever gets a
	/// folder, mail or recipient object from it.
	/// </summary>
	public enum rdoDefaultFolders { olFolderDrafts }
	public enum rdoItemType { olMailItem }
	public enum rdoSaveAsType { olMSGUnicode, olRFC822_Redemption, olMHTML }
	public enum rdoMailRecipientType { olTo = 1, olCC = 2 }
	public enum rdoAttachmentType { olOLE }
	public enum rdoAccountCategory { acMail }

	public interface RDOSession
	{
		RDOAccounts Accounts { get; }
		void Logon(string profileName, string password, bool showDialog, bool newSession, IntPtr parentWindow, bool noMailbox);
		RDOFolder GetDefaultFolder(rdoDefaultFolders folder);
		RDOMail GetMessageFromMsgFile(string path);
	}

	public interface RDOAccounts { RDOAccountOrderList GetOrder(rdoAccountCategory category); }
	public interface RDOAccountOrderList { int Count { get; } RDOAccount this[int index] { get; } }
	public interface RDOAccount { string Name { get; } }

	public interface RDOFolder
	{
		string Name { get; }
		RDOItems Items { get; }
		IEnumerable Folders { get; }
	}

	public interface RDOItems : IEnumerable { RDOMail Add(object type); }

	public interface RDOMail
	{
		string Subject { get; set; }
		string Body { get; set; }
		string HTMLBody { get; set; }
		string RTFBody { get; set; }
		int BodyFormat { get; set; }
		string EntryID { get; }
		string SenderName { get; }
		string SenderEmailType { get; }
		RDOAddressEntry Sender { get; set; }
		object Store { get; }
		RDORecipients Recipients { get; }
		RDOAttachments Attachments { get; }
		RDOMail Reply();
		RDOMail ReplyAll();
		RDOMail Forward();
		void Display(bool modal);
		void Import(string path, rdoSaveAsType type);
		void SaveAs(string path, rdoSaveAsType type);
	}

	public interface RDOAddressEntry { string Name { get; } string Address { get; } string SMTPAddress { get; } }
	public interface RDOExchangeMailboxStore { RDOAddressEntry Owner { get; } }
	public interface RDOPstStore { RDOFolder IPMRootFolder { get; } }

	public interface RDORecipients : IEnumerable
	{
		RDORecipient AddEx(string name, string address, object addressType, object type);
		void Clear();
	}

	public interface RDORecipient { string Name { get; } string Address { get; } int Type { get; } }

	public interface RDOAttachments : IEnumerable { RDOAttachment Add(object source, object type, object position, object displayName); }

	public interface RDOAttachment
	{
		rdoAttachmentType Type { get; }
		int Position { get; }
		string DisplayName { get; }
		object get_Fields(object propTag);
	}

	// COM objects the project only casts to.
	public interface SafeMailItem { }
	public interface SafeContactItem { }
	public interface SafeAppointmentItem { }
	public interface SafeTaskItem { }
	public interface SafeJournalItem { }
	public interface SafeMeetingItem { }
	public interface SafePostItem { }
	public interface SafeReportItem { }
	public interface SafeCurrentUser { }
	public interface SafeDistList { }
	public interface SafeInspector { }
	public interface MAPIFolder { }
	public interface AddressLists { }
	public interface MAPITable { }
	public interface MAPIUtils { }

	public static class RedemptionLoader
	{
		public static RDOSession new_RDOSession()
		{
			return new Session();
		}

		private class Session : RDOSession
		{
			private const int MAPI_E_LOGON_FAILED = unchecked((int)0x80040111);
			private const int MAPI_E_NOT_INITIALIZED = unchecked((int)0x80040605);

			public RDOAccounts Accounts { get { throw NotLoggedOn(); } }

			public void Logon(string profileName, string password, bool showDialog, bool newSession, IntPtr parentWindow, bool noMailbox)
			{
				throw new COMException("No Outlook (MAPI) profile is set up on this computer.", MAPI_E_LOGON_FAILED);
			}

			public RDOFolder GetDefaultFolder(rdoDefaultFolders folder)
			{
				throw NotLoggedOn();
			}

			public RDOMail GetMessageFromMsgFile(string path)
			{
				throw NotLoggedOn();
			}

			private static COMException NotLoggedOn()
			{
				return new COMException("The MAPI session is not logged on.", MAPI_E_NOT_INITIALIZED);
			}
		}
	}
}
