/*
 * Holds the column names MailTable gives its DataColumns, plus a shared date format. Changing a
 * value renames the matching column, which matters to code or bindings that look columns up by
 * name rather than by position.
 */
namespace Zaltenor.Mail
{
	/// <summary>
	///     Constants
	/// </summary>
	public static class Const
	{
        public const string MailListField_Id = "Id";
        public const string MailListField_EntryId = "EntryId";
        public const string MailListField_Subject = "Subject";
        public const string MailListField_Size = "Size";
        /// <summary>
        /// Name of the decimal column holding the size in kilobytes; MailTable keeps only this form
        /// and derives bytes from it on read.
        /// </summary>
        public const string MailListField_Size_KB = "SizeKB";
        public const string MailListField_From = "From";
        public const string MailListField_FromData = "FromData";
        public const string MailListField_To = "To";
        public const string MailListField_ToData = "ToData";
        public const string MailListField_CC = "CC";
        public const string MailListField_CCData = "CCData";
        public const string MailListField_BCC = "BCC";
        public const string MailListField_BCCData = "BCCData";
        public const string MailListField_DeliveryTime = "DeliveryTime";
        public const string MailListField_SubmitTime = "SubmitTime";
        public const string MailListField_SourceFormat = "SourceFormat";
        public const string MailListField_SourcePath = "SourcePath";
        public const string MailListField_InternalPath = "InternalPath";
        public const string MailListField_HasAttachments = "HasAttachments";
        public const string MailListField_Filename = "File";
        /// <summary>
        /// Custom pattern of two-digit month, day and four-digit year, then a twelve-hour clock
        /// (hh) with the AM/PM designator (tt), so the tt part is what tells morning from
        /// afternoon.
        /// </summary>
        public const string DateFormat = "MM/dd/yyyy hh:mm:ss tt";
	}
}
