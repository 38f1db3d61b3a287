using System.Collections.Generic;

namespace Zaltenor.Mail
{
	/// <summary>
	///     Implemenents operating with collection of Mail messages
	/// </summary>
	public interface IMailEnumerator : IEnumerator<MailItem>, IEnumerable<MailItem>
	{
        /// <summary>
        /// Count of messages, for progress display.
        /// </summary>
        int Count { get; }
	}
}
