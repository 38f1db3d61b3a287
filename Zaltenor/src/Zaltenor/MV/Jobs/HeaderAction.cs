/*
 * Declares a callback signature taking one mail header and a boolean flag.
 */
namespace Zaltenor.MV.Jobs {
	public delegate void HeaderAction(Zaltenor.Mail.MailHeader header, bool addToFound);
}
