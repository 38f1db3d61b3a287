/*
 * Holds the English display text for header labels, mail list column captions, header detail
 * labels, and manager errors and progress messages. The members are writable static fields rather
 * than constants, so they can be replaced at run time. MailTable copies its MailTable_Field values
 * into column captions when it builds its columns, and again whenever the localizer context
 * signals an update.
 */
namespace Zaltenor.Mail
{
	/// <summary>
	///     Localizer
	/// </summary>
	public static class Localizer
	{
        /// <summary>
        /// Labels for header fields; the delivery time field is shown as Received time, so the
        /// label and the field name differ.
        /// </summary>
        public static string MailHeader_Subject = "Subject";
        public static string MailHeader_From = "From";
        public static string MailHeader_To = "To";
        public static string MailHeader_Cc = "Cc";
        public static string MailHeader_BCc = "BCc";
        public static string MailHeader_SentTime = "Sent time";
        public static string MailHeader_DeliveryTime = "Received time";
        public static string MailHeader_Attachments = "Attachments";
        /// <summary>
        /// Text shown in place of a subject that has no content.
        /// </summary>
        public static string MailHeader_EmptySubject = "<empty subject>";
        /// <summary>
        /// Caption and body of the question asked before overwriting an existing file; the wording
        /// only makes sense as a yes/no prompt.
        /// </summary>
        public static string Form_Question_FileOverwriteCaption = "Overwrite";
        public static string Form_Question_FileOverwriteText = "File already exists in specified folder. Do you want to overwrite it?";
        /// <summary>
        /// Column captions, each matching one Const.MailListField column; MailTable's
        /// _UpdateLocalization assigns them one by one, so a renamed field here must be renamed
        /// there too.
        /// </summary>
        public static string MailTable_FieldSubject = "Subject";
        public static string MailTable_FieldSize = "Size";
        public static string MailTable_FieldSize_KB = "Size KB";
        public static string MailTable_FieldFrom = "From";
        public static string MailTable_FieldTo = "To";
        public static string MailTable_FieldCC = "CC";
        public static string MailTable_FieldBCC = "BCC";
        public static string MailTable_FieldDeliveryTime = "Received time";
        public static string MailTable_FieldSubmitTime = "Submit time";
        public static string MailTable_FieldSourceFormat = "Source format";
        public static string MailTable_FieldSourcePath = "Source path";
        public static string MailTable_FieldInternalPath = "Internal path";
        public static string MailTable_FieldHasAttachments = "Has attachments";
        public static string MailTable_FieldFilename = "File";
        /// <summary>
        /// Labels with a trailing colon, shaped to sit before a value in a header or link detail
        /// view.
        /// </summary>
        public static string Control_HeaderInfo_Subject = "Subject:";
        public static string Control_HeaderInfo_From = "From:";
        public static string Control_HeaderInfo_To = "To:";
        public static string Control_HeaderInfo_CC = "CC:";
        public static string Control_HeaderInfo_BCC = "BCC:";
        public static string Control_HeaderInfo_DeliveryTime = "Delivery time:";
        public static string Control_HeaderInfo_SubmitTime = "Submit time:";
        public static string Control_HeaderInfo_InternalPath = "Internal path:";
        public static string Control_LinkInfo_Path = "Path:";
        public static string Control_LinkInfo_EntryId = "Entry Id:";
        public static string Control_LinkInfo_Format = "Format:";
        public static string Control_LinkInfo_FileSize = "File size:";
        public static string IE_Additional_Style_Entries = "";
        public static string Error_CantSaveAttachment = "Unable to save attachment";
        public static string Error_CantSaveBody = "Unable to save mail body";
        public static string Error_CantSaveMail = "Unable to save message";
        public static string Error_CantSaveEMLMail = "Unable to save message to EML format";
        public static string MailReader_MailAccessViolation = "Unable to access the file. It may be locked by another application or corrupt.";
        public static string MailManager_UnableToReadFile = "Unable to read file";
        /// <summary>
        /// MailManager_FileIsDamaged, RepairPST and ClickHere are fragments meant to be joined into
        /// one message, so rewording one can leave the joined text ungrammatical.
        /// </summary>
        public static string MailManager_FileIsDamaged = "because the file is damaged.";
        public static string MailManager_RepairPST = "For information on repairing damaged PST or OST files with the Outlook ScanPst.exe utility and other software,";
        public static string MailManager_ClickHere = "click here";
        /// <summary>
        /// Messages for the loading manager: a busy warning and captions for progress while
        /// preparing and while reading.
        /// </summary>
        public static string MailManager_WarningBusy = "Mail load manager is busy, please try again later.";
        public static string MailManager_ProgressCaption = "Reading messages";
        public static string MailManager_PSTMayBeRepaired = "Pst and Ost files may be repaired with ScanPst.exe which is part of Microsoft Outlook.";
        public static string BarItemLoc_MailListSearchVisible_Desc = "Change visibility of mail list quick filter row.";
        public static string MailManager_PrepareCaption = "Preparing to read messages";
	}
}
