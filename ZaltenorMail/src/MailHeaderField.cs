/*
 * Names seven mail header fields, from Subject to SubmitTime.
 */
namespace Zaltenor.Mail
{
    public enum MailHeaderField
    {
        Subject,
        From,
        To,
        Cc,
        BCc,
        DeliveryTime,
        SubmitTime
    }
}
