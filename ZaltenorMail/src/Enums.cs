namespace Zaltenor.Mail
{
	/// <summary>
	/// Types of attachment objects in Mail item.
	/// </summary>
	public enum AttachmentType
	{
        /// <summary>
        ///     The attachment is embedded in the file.
        /// </summary>
		Embedded = 0,

        /// <summary>
        ///     Same as Embedded: an attachment that may be shown inside the body.
        /// </summary>
		ByValue = 0,

        /// <summary>
        ///     The object is a data file.
        /// </summary>
		Data = 1,

        /// <summary>
        ///     The attachment is an Outlook item such as a Message or TaskItem object.
        /// </summary>
		Message = 2,
		
        /// <summary>
        ///     The attachment is an embedded OLE object.
        /// </summary>
        OLE = 3,

        // Names other parts of the program use for the same kinds.
        EMBEDDED = Embedded, embedded = Embedded,
        FILE = Data, attachment = Data,
        sixFileResourceInFile = OLE
	}

	/// <summary>
	///     Types of body parts
	/// </summary>
	public enum BodyType
	{
        /// <summary>
        ///     Text body
        /// </summary>
		Text = 0,

        /// <summary>
        /// Html body
        /// </summary>
		HTML = 1,

        /// <summary>
        /// Rtf body
        /// </summary>
		RTF = 2,

        // Names other parts of the program use for the same kinds.
        PlainText = Text,
        Html = HTML, html = HTML, BodyHtml = HTML,
        Rtf = RTF, RichText = RTF, BodyRtf = RTF
	}
}
