using Zaltenor.Mail;
using Zaltenor.MV.Detail;

namespace App.MailTools
{
    /// <summary>
    /// The print job PrintMailAction fills: PrintingManager under the names the action calls.
    /// PrinterName (the report's) is the printer Print sends to; empty means the default printer.
    /// </summary>
    internal class PrintSettings : PrintingManager
    {
        /// <summary>The mails' headers are always laid out for printing (printable is true).</summary>
        public PrintSettings(string dateFormat, bool printable)
            : base(dateFormat)
        {
        }

        public void a() => Clear();

        public void B() => Begin();

        public void A(IMailItem mail) => AddMail((MailItem)mail);

        public void b() => End();

        public void C() => PrintPreview();

        public void A(bool printDialog) => Print(printDialog);
    }
}
