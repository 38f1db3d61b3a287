using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Zaltenor.MailDex.Lib.Util
{
    public static class MessageToMailHeader
    {
        /// <summary>The message's header, as the mail reader makes it, with the file it was read from.</summary>
        public static MailHeader Wrap(MVCOM.MailItem message, string path)
        {
            MailHeader header = MailReader._ExtractHeader(message, Context.DateFormat);
            header.SourcePath = path;
            return header;
        }
    }
}
