/*
 * Builds .msg, .eml and mbox files with MsgKit and MimeKit in a per-instance temporary folder,
 * then checks what MailManager reads back. The checks cover header fields, body type and text,
 * attachments, the transport header, header collection over paths and links, saving one mbox
 * entry, the header HTML, a failing PST and a drag-and-drop round trip. Each test makes its own
 * files through the Make helpers. Only the link test switches the process-wide console mode, and
 * it resets it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using MsgKit;
using MsgKit.Enums;
using Xunit;
using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Tests
{
    // Mail reading (ZaltenorMail) through MailManager, MailReader and MailItem, on files the tests make.
    public class MailTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance; the constructor creates it and Dispose deletes it with
        /// everything written into it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));

        public MailTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Sets both a text and an HTML body, so the reader can report HTML as the body type while
        /// the plain text still trims to "Numbers are up.". The only attachment is five ASCII bytes
        /// named figures.csv.
        /// </summary>
        private string MakeMsg()
        {
            string path = Path.Combine(dir, "report.msg");
            using (var email = new Email(new Sender("alice@example.com", "Alice"), "Quarterly report", false, false, false))
            {
                email.Recipients.AddTo("bob@example.com", "Bob", AddressType.Smtp, MapiObjectType.MAPI_MAILUSER, RecipientRowDisplayType.MessagingUser);
                email.Recipients.AddCc("carol@example.com", "Carol", AddressType.Smtp, MapiObjectType.MAPI_MAILUSER, RecipientRowDisplayType.MessagingUser);
                // Given in UTC so SubmitTimeUTC reads 14:07 whatever the machine's time zone.
                email.SentOn = new DateTime(2020, 3, 5, 14, 7, 0, DateTimeKind.Utc);
                email.BodyText = "Numbers are up.";
                email.BodyHtml = "<html><body><p>Numbers are <b>up</b>.</p></body></html>";
                email.Attachments.Add(new MemoryStream(Encoding.ASCII.GetBytes("q1;q2")), "figures.csv", -1, false, "");
                email.Save(path);
            }
            return path;
        }

        /// <summary>
        /// Shared by the .eml and mbox helpers. Every message gets one text part plus a notes.txt
        /// attachment, so each body is multipart/mixed.
        /// </summary>
        private static MimeMessage MakeMime(string subject, string text)
        {
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress("Dan", "dan@example.com"));
            message.To.Add(new MailboxAddress("Eve", "eve@example.com"));
            message.Subject = subject;
            message.Date = new DateTimeOffset(2021, 6, 1, 9, 30, 0, TimeSpan.Zero);
            var body = new BodyBuilder { TextBody = text };
            body.Attachments.Add("notes.txt", Encoding.ASCII.GetBytes("attached notes"));
            message.Body = body.ToMessageBody();
            return message;
        }

        private string MakeEml()
        {
            string path = Path.Combine(dir, "notes.eml");
            MakeMime("Meeting notes", "See the notes.").WriteTo(path);
            return path;
        }

        /// <summary>
        /// Two messages, each introduced by a "From " separator line. A newline written after each
        /// message makes sure the next separator starts its own line.
        /// </summary>
        private string MakeMbox()
        {
            string path = Path.Combine(dir, "archive.mbox");
            using (var file = File.Create(path))
            {
                foreach (string subject in new[] { "First", "Second" })
                {
                    byte[] marker = Encoding.ASCII.GetBytes("From dan@example.com Tue Jun  1 09:30:00 2021\n");
                    file.Write(marker, 0, marker.Length);
                    MakeMime(subject, subject + " body").WriteTo(file);
                    file.WriteByte((byte)'\n');
                }
            }
            return path;
        }

        [Fact]
        public void LoadsAnMsgWithHeaderBodyAndAttachment()
        {
            string path = MakeMsg();
            using (MailItem mail = new MailManager().LoadMail(path, "", MailFileFormat.MSG))
            {
                Assert.Equal("Quarterly report", mail.Header.Subject);
                Assert.Equal("Alice <alice@example.com>", mail.Header.From.ToString());
                Assert.Equal("Bob <bob@example.com>", mail.Header.To.ToString());
                Assert.Equal("Carol <carol@example.com>", mail.Header.CC.ToString());
                // DateTime equality compares ticks only, so the unspecified kind here still equals
                // the UTC value read back.
                Assert.Equal(new DateTime(2020, 3, 5, 14, 7, 0), mail.Header.SubmitTimeUTC);
                Assert.Equal(MailFileFormat.MSG, mail.Header.SourceFormat);
                Assert.Equal(BodyType.HTML, mail.BodyType);
                Assert.Contains("<b>up</b>", mail.Body);
                Assert.Equal("Numbers are up.", mail.BodyAsPlainText.Trim());
                Assert.Equal(1, mail.AttachmentCount);
                Assert.Equal("figures.csv", mail.GetAttachmentFileName(0));
                string saved = Path.Combine(dir, "figures.csv");
                // Attachment 0 is written out with its bytes unchanged.
                mail.SaveAttachment(0, saved);
                Assert.Equal("q1;q2", File.ReadAllText(saved));
            }
        }

        [Fact]
        public void LoadsAnEmlWithItsAttachmentAndTransportHeader()
        {
            string path = MakeEml();
            using (MailItem mail = new MailManager().LoadMail(path, "", MailFileFormat.EML))
            {
                Assert.Equal("Meeting notes", mail.Header.Subject);
                Assert.Equal("Dan <dan@example.com>", mail.Header.From.ToString());
                Assert.Equal(MailFileFormat.EML, mail.Header.SourceFormat);
                Assert.Equal(BodyType.Text, mail.BodyType);
                Assert.Equal("See the notes.", mail.Body.Trim());
                // The transport header holds the raw header block, so the Subject line appears in
                // it as text.
                Assert.Contains("Subject: Meeting notes", mail.TransportHeader);
                Assert.Equal(Zaltenor.Mail.AttachmentType.Data, mail.GetAttachmentType(0));
                Assert.Equal("notes.txt", mail.GetAttachmentName(0));
            }
        }

        [Fact]
        public void CollectsHeadersFromAListOfPaths()
        {
            var headers = new List<MailHeader>();
            // The missing path is skipped without an exception. The count is 2, one per file read,
            // and the headers keep the order of the paths.
            long steps = new MailManager().CollectHeaders(new[] { MakeMsg(), MakeEml(), Path.Combine(dir, "missing.eml") }, headers);
            Assert.Equal(2, steps);
            Assert.Equal(new[] { "Quarterly report", "Meeting notes" }, headers.Select(h => h.Subject));
        }

        [Fact]
        public void ReadsEveryMessageOfAnMbox()
        {
            List<MailItem> items;
            // Returns true with one item per message, in file order, each marked as coming from an
            // mbox.
            Assert.True(new MailManager().GetMailItemsFromFile(MakeMbox(), out items));
            Assert.Equal(new[] { "First", "Second" }, items.Select(i => i.Header.Subject));
            Assert.Equal("Second body", items[1].BodyAsPlainText.Trim());
            Assert.All(items, i => Assert.Equal(MailFileFormat.MBOX, i.Header.SourceFormat));
        }

        [Fact]
        public void CollectsTheEntriesALinkNamesInAnMbox()
        {
            string mbox = MakeMbox();
            List<MailItem> items;
            new MailManager().GetMailItemsFromFile(mbox, out items);
            var headers = new List<MailHeader>();
            var wholeThenEntry = new List<MailHeader>();
            Context.ConsoleMode = true;
            try
            {
                // A link carrying the second entry's id yields only that message's header.
                new MailManager().CollectHeaders(new[] { new MailLink(mbox, items[1].Header.EntryId, MailFileFormat.MBOX) }, headers);
                // A link to the whole mbox keeps every message, though a link to one entry follows.
                new MailManager().CollectHeaders(new[] { new MailLink(mbox, MailFileFormat.MBOX), new MailLink(mbox, items[1].Header.EntryId, MailFileFormat.MBOX) }, wholeThenEntry);
            }
            finally
            {
                Context.ConsoleMode = false;
            }
            Assert.Equal("Second", headers.Single().Subject);
            Assert.Equal(new[] { "First", "Second" }, wholeThenEntry.Select(h => h.Subject));
        }

        [Fact]
        public void SavesOneMessageOfAnMboxAsAFile()
        {
            string mbox = MakeMbox();
            List<MailItem> items;
            new MailManager().GetMailItemsFromFile(mbox, out items);
            // For the second entry FileNameForSaving gives "Second.EML": the subject plus an
            // upper-case extension.
            string target = Path.Combine(dir, items[1].Header.FileNameForSaving);
            // Given only the header, SaveMail writes a file that MimeKit loads back with the same
            // subject.
            new MailManager().SaveMail(items[1].Header, target);
            Assert.Equal("Second.EML", Path.GetFileName(target));
            Assert.Equal("Second", MimeMessage.Load(target).Subject);
        }

        [Fact]
        public void GeneratesTheHeaderHtml()
        {
            using (MailItem mail = new MailManager().LoadMail(MakeMsg(), "", MailFileFormat.MSG))
            {
                // Every placeholder such as %subject% must be filled. The sender becomes a mailto
                // link with its display text HTML-escaped, and the date uses the format passed in.
                string html = MailHTMLHeader.Generate(mail, MailHTMLConfiguration.Visible, "yyyy-MM-dd HH:mm");
                Assert.Contains("Quarterly report", html);
                Assert.Contains("<a href=\"mailto:alice@example.com\">Alice &lt;alice@example.com&gt;</a>", html);
                Assert.Contains(mail.Header.SubmitTime.ToString("yyyy-MM-dd HH:mm"), html);
                Assert.Contains("figures.csv", html);
                Assert.DoesNotContain("%subject%", html);
            }
        }

        [Fact]
        public void APstFailsAsAnUnreadableFile()
        {
            string pst = Path.Combine(dir, "outlook.pst");
            // The four PST signature bytes followed by four zero bytes, far too short to read as a
            // PST.
            File.WriteAllBytes(pst, Encoding.ASCII.GetBytes("!BDN\0\0\0\0"));
            // The failure is wrapped in an ErrorException whose message is the localized text, a
            // space and the path, with the IOException kept as its inner exception.
            var error = Assert.Throws<ErrorException>(() => new MailManager().LoadMail(pst, "0001", MailFileFormat.PST));
            Assert.Equal(Zaltenor.Mail.Localizer.MailManager_UnableToReadFile + " " + pst, error.Message);
            Assert.IsAssignableFrom<IOException>(error.InnerException);
        }

        [Fact]
        public void DraggedHeadersKeepTheirAddresses()
        {
            // An Exchange sender whose address is a directory path rather than SMTP, so the test
            // shows the address type survives the round trip.
            var header = new MailHeader(Const.DateFormat) { Subject = "Drag", From = new MailAddress("Ex User", "/o=Org/cn=ex", MailAddressType.Exchange) };
            header.To = new MailAddresses { new MailAddress("Bob", "bob@example.com", MailAddressType.SMTP) };
            var data = new System.Windows.Forms.DataObject();
            // Two copies go in, and the second one dropped is checked, so the whole list must come
            // back and not just its first entry.
            DragAndDrop.GenerateHeaders(data, new[] { header, header });
            MailHeader[] dropped = DragAndDrop.ParseHeaders(data, Const.DateFormat);
            Assert.Equal(2, dropped.Length);
            Assert.Equal("/o=Org/cn=ex", dropped[1].From.Address);
            Assert.Equal(MailAddressType.Exchange, dropped[1].From.Type);
            Assert.Equal("Bob <bob@example.com>", dropped[1].To.ToString());
        }
    }
}
