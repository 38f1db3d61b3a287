using Zaltenor.Mail;
using Zaltenor.MV.Detail;

namespace App.MailTools
{
    /// <summary>
    /// The print job PrintMailAction fills: PrintingManager, taking the mails as the action holds
    /// them. PrinterName (the report's) is the printer Print sends to; empty means the default
    /// printer.
    /// </summary>
    internal class PrintSettings : PrintingManager
    {
        /// <summary>The mails' headers are always laid out for printing (printable is true).</summary>
        public PrintSettings(string dateFormat, bool printable)
            : base(dateFormat)
        {
        }

        public void AddMail(IMailItem mail) => base.AddMail((MailItem)mail);
    }
}
