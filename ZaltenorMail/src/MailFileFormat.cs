namespace Zaltenor.Mail
{
    /// <summary>
    /// Mail file formats; Unknown is zero and so is the default for uninitialized fields.
    /// </summary>
    public enum MailFileFormat
    {
        Unknown,
        EML,
        MSG,
        PST,
        OST,
        TNEF,
        MHT,
        MHTML,
        MBOX,

        // Formats other parts of the program name; none of them is read here.
        NSF, DBX, mff_DB, Html, maff,
        CALENDAR_ITEM, CONTACT, ExchangeStore, PstOutlook, PstOutlook13, MICROSOFT_OUTLOOK, MICROSOFT_EXCHANGE,
        Outlook, Thunderbird, Directory, Rar, MAPI, SAF, IMAP, MailDir, Mh,

        // Names other parts of the program use for the formats above.
        Unsupported = Unknown,
        Eml = EML, Mime = EML, INTERNET_MESSAGE = EML, mff_EmailMessage = EML,
        Msg = MSG, MessageFile = MSG, MSG_CONTAINER = MSG, mff_MSG = MSG, mff_OutlookMessage = MSG,
        Pst = PST, DATABASE_PST = PST, mff_PST = PST,
        Ost = OST, Mht = MHT, mht = MHT, Mhtml = MHTML, mff_DBX = DBX,
    }
}
