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
    }
}
