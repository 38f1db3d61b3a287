/*
 * Address kinds; Unknown comes first, so it is zero and the default.
 */
namespace Zaltenor.Mail
{
    public enum MailAddressType
    {
        Unknown,
        Exchange,
        SMTP
    }
}
