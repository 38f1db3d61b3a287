/*
 * Tests for export run end to end. Mails() writes two mails into a fresh temp folder: an MSG with
 * a CSV attachment, made with MsgKit, and an EML, made with MimeKit. It loads their headers
 * through MailManager, and Export hands them to a new ExportManager with a profile from the
 * built-in list. Text then turns each file found under the output folder into searchable text,
 * chosen by its extension. The constructor points ExportManager at a Profiles.xml in the temp
 * folder and reloads the profiles, and Dispose deletes the whole temp tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MimeKit;
using MsgKit;
using MsgKit.Enums;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using Zaltenor.Export;
using Zaltenor.Export.Controls;
using Zaltenor.Export.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;
using ZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile;

namespace Tests
{
    using static Ui;

    // Export (ZaltenorExport) as the ribbon's Export job runs it: the mails by their headers, a profile
    // of the shipped list, the output folder given as the console's "-o" gives it.
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named folder, so tests never see each other's
        /// files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
        private readonly string output;

        public ExportTests()
        {
            // The mail sources go in dir and the results in this subfolder, because Export lists
            // output recursively and would otherwise count the sources as exported files.
            output = Path.Combine(dir, "out");
            Directory.CreateDirectory(output);
            Context.ConsoleMode = true;
            // The path must be set before ReloadProfiles, so the reload reads the temp
            // Profiles.xml and never a shared one.
            ExportManager.ConfigPath = Path.Combine(dir, "Profiles.xml");
            ExportManager.ReloadProfiles();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // An MSG with an attachment (MsgKit) and an EML (MimeKit), as the application passes them: a collection
        // of IMailItem made from their headers.
        private ICollection<IMailItem> Mails()
        {
            string msg = Path.Combine(dir, "report.msg"), eml = Path.Combine(dir, "notes.eml");
            // The MSG carries one attachment, figures.csv holding "q1;q2", which the attachment
            // and zip tests look for.
            using (var email = new Email(new Sender("alice@example.com", "Alice"), "Quarterly report", false, false, false))
            {
                email.Recipients.AddTo("bob@example.com", "Bob", AddressType.Smtp, MapiObjectType.MAPI_MAILUSER, RecipientRowDisplayType.MessagingUser);
                // Its year, 2020, is what the custom naming test expects from the <Sent:YYYY> tag.
                email.SentOn = new DateTime(2020, 3, 5, 14, 7, 0, DateTimeKind.Utc);
                email.BodyText = "Numbers are up.";
                email.Attachments.Add(new MemoryStream(Encoding.ASCII.GetBytes("q1;q2")), "figures.csv", -1, false, "");
                email.Save(msg);
            }
            var mime = new MimeMessage();
            mime.From.Add(new MailboxAddress("Dan", "dan@example.com"));
            mime.To.Add(new MailboxAddress("Eve", "eve@example.com"));
            mime.Subject = "Meeting notes";
            // Year 2021 gives "Meeting notes_2021" under the custom naming test.
            mime.Date = new DateTimeOffset(2021, 6, 1, 9, 30, 0, TimeSpan.Zero);
            mime.Body = new TextPart("plain") { Text = "See the notes." };
            mime.WriteTo(eml);
            MailManager manager = new MailManager();
            // Only headers are loaded here; the collection Helper builds from them is what the
            // exporter receives, in the same way the application passes mails.
            return Helper.GetMailCollectionFromHeaders(new[] { manager.LoadMailHeader(msg), manager.LoadMailHeader(eml) });
        }

        private string[] Export(ExportProfile profile)
        {
            // A new manager is made on each call, and Mails() rewrites both source files each
            // time. The result is every file below output, including subfolders made for
            // attachments or by custom naming.
            ExportManager manager = new ExportManager("yyyy-MM-dd HH:mm:ss", 300, 15);
            manager.OutputDir = output;
            manager.DoExport(Mails(), profile);
            return Directory.GetFiles(output, "*", SearchOption.AllDirectories);
        }

        private static string Entry(string zip, string name)
        {
            // The entry name must match exactly, for example "report/figures.csv".
            using (ZipFile file = new ZipFile(zip))
            using (StreamReader reader = new StreamReader(file.GetInputStream(file.GetEntry(name))))
                return reader.ReadToEnd();
        }

        // What a reader of the file would find written in it.
        private static string Text(string file)
        {
            switch (Path.GetExtension(file))
            {
                case ".pdf":
                    // The pages' content streams are decoded as ASCII, so a subject is found only
                    // when the PDF writer puts it there as plain ASCII text.
                    using (PdfDocument doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                        return string.Concat(doc.Pages.Cast<PdfPage>().Select(p => Encoding.ASCII.GetString(p.Contents.CreateSingleContent().Stream.UnfilteredValue)));
                case ".docx":
                    // Stripping every tag joins the text of adjacent runs, so a phrase split over
                    // several runs still matches.
                    return Regex.Replace(Entry(file, "word/document.xml"), "<[^>]+>", "");
                case ".odt":
                    return Regex.Replace(Entry(file, "content.xml"), "<[^>]+>", "");
                case ".mht":
                    // Only the HTML body of the MHT is searched, so subject and body must both
                    // appear in it.
                    return MimeMessage.Load(file).HtmlBody;
                case ".msg":
                    // The whole file is decoded as UTF-16LE, so strings match where the MSG stores
                    // them as Unicode properties.
                    return Encoding.Unicode.GetString(File.ReadAllBytes(file));
                default:
                    return File.ReadAllText(file);
            }
        }

        [Theory]
        [InlineData("Source Format")]
        [InlineData("EML")]
        [InlineData("HTML")]
        [InlineData("MHT")]
        [InlineData("TXT")]
        [InlineData("PDF")]
        [InlineData("DOCX")]
        [InlineData("ODT")]
        [InlineData("CSV")]
        [InlineData("XML")]
        [InlineData("MBOX")]
        public void EachFormatsDefaultProfileWritesBothMails(string format)
        {
            // The text of all files written for the format is joined, so each subject may come
            // from a different file.
            string text = string.Join("\n", Export(ExportManager.GetProfile(format)).Select(Text));
            Assert.Contains("Quarterly report", text);
            Assert.Contains("Meeting notes", text);
            if (format == "CSV")
                return; // the CSV profile leaves the body out unless its ExportBody is set
            Assert.Contains("Numbers are up.", text);
            Assert.Contains("See the notes.", text);
        }

        [Fact]
        public void TheExportedMboxReadsBackAsEveryMail()
        {
            List<MailItem> items;
            // Single() requires the MBOX profile to write one file, which is then read back
            // through MailManager.
            new MailManager().GetMailItemsFromFile(Export(ExportManager.GetProfile("MBOX")).Single(), out items);
            // Sorting keeps the check independent of the order the mails were written in.
            Assert.Equal(new[] { "Meeting notes", "Quarterly report" }, items.Select(i => i.Header.Subject).OrderBy(s => s));
        }

        [Theory]
        [InlineData("JPG", ".jpeg")]
        [InlineData("PNG", ".png")]
        [InlineData("BMP", ".bmp")]
        [InlineData("GIF", ".gif")]
        [InlineData("TIFF", ".tiff")]
        public void ImageFormatsWriteAnImagePerMail(string format, string extension)
        {
            // One image is expected per mail, named after its source file: report.msg gives
            // report.png. The JPG profile uses ".jpeg".
            string[] files = Export(ExportManager.GetProfile(format));
            Assert.Equal(new[] { "notes" + extension, "report" + extension }, files.Select(Path.GetFileName).OrderBy(f => f));
            // Image.FromFile must decode each file, and the image must have a nonzero size.
            foreach (string file in files)
                using (Image image = Image.FromFile(file))
                    Assert.True(image.Width > 0 && image.Height > 0);
        }

        [Fact]
        public void OnlyAttachmentsWritesTheAttachmentsAlone()
        {
            ExportProfile profile = ExportManager.GetProfile("Only Attachments");
            string[] files = Export(profile);
            // Only the MSG has an attachment, so exactly one file is expected, holding the
            // attachment's bytes.
            Assert.Equal("q1;q2", File.ReadAllText(files.Single()));

            // A filter takes the attachments whose whole name it matches: "*.cs" leaves figures.csv out.
            File.Delete(files.Single());
            profile.AttachmentProperties.SetPropertyValue("AttachmentFileTypes", "Code(*.cs)");
            // The profile is changed in place and reused. Output is listed recursively, so the
            // deletion above is what lets Empty prove this run wrote nothing.
            Assert.Empty(Export(profile));
        }

        [Fact]
        public void CustomNamingMakesFoldersAndNamesFromTheTags()
        {
            ExportProfile profile = ExportManager.GetProfile("TXT");
            profile.MethodProperties.SetPropertyValue("FileNaming", "Custom");
            profile.MethodProperties.SetPropertyValue("PickString", @"<From:Email>\<Subject>_<Sent:YYYY>");
            Export(profile);
            Assert.Contains("Numbers are up.", File.ReadAllText(Path.Combine(output, "alice@example.com", "Quarterly report_2020.txt")));
            Assert.Contains("See the notes.", File.ReadAllText(Path.Combine(output, "dan@example.com", "Meeting notes_2021.txt")));
        }

        [Fact]
        public void ZipStoreAndZipTargetPackTheMailsWithTheirAttachments()
        {
            ExportProfile profile = ExportManager.GetProfile("EML");
            // InSubFolder puts each mail's attachments in a folder named after the mail, which
            // shows up as report/figures.csv in the archive.
            profile.AttachmentPolicy = ExportAttachmentAction.InSubFolder;
            // A Zip store packs the whole run into one archive named after the profile, EML.zip.
            profile.Store = ExportProfile.epStore.Zip;
            string archive = Export(profile).Single();
            Assert.Equal("EML.zip", Path.GetFileName(archive));
            Assert.Contains("Subject: Meeting notes", Entry(archive, "notes.eml"));
            Assert.Equal("q1;q2", Entry(archive, "report/figures.csv"));
            // The archive is deleted first, because the second run's listing would include it.
            File.Delete(archive);

            profile.Store = ExportProfile.epStore.Folder;
            // With a folder store and ZipTarget, each mail gets its own zip, named after its
            // source file and holding its attachment folder.
            profile.ZipTarget = true;
            string[] zips = Export(profile);
            Assert.Equal(new[] { "notes.zip", "report.zip" }, zips.Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal("q1;q2", Entry(Path.Combine(output, "report.zip"), "report/figures.csv"));
        }

        [Fact]
        public void TheEditorShowsTheProfileInItsFormAndOkKeepsIt()
        {
            OnUiThread(() =>
            {
                ExportProfile profile = ExportManager.GetProfile("CSV");
                var editor = new ExportProfileEditor2 { CurrentProfile = profile };
                ExportAdvancedForm.ShowUserControl(editor, "Edit profile", null, "OK", "Cancel", FormBorderStyle.Sizable);
                // FindForm reaches the form that ShowUserControl placed the editor in.
                Form form = editor.FindForm();
                Application.DoEvents();
                ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                // After OK, the CSV profile's name, format, method and file name must come through
                // the editor unchanged.
                Assert.Equal("CSV", profile.Name);
                Assert.Equal("CSV", profile.Format);
                Assert.Equal(ExportProfile.epMethod.SingleFile, profile.Method);
                Assert.Equal("Messages.csv", profile.MethodProperties.GetPropertyValue("SingleFileName"));
                form.Close();
            });
        }

        [Fact]
        public void TheWizardMakesANewProfileFromItsPages()
        {
            OnUiThread(() =>
            {
                var wizard = new WizardEditProfile();
                wizard.Show();
                var pages = (DevExpress.XtraWizard.WizardControl)wizard.Controls.Find("wizardControl1", true).Single();
                // This is the one visible wizard button that is neither Back nor Cancel; Single
                // fails if another button also qualifies.
                Func<Button> next = () => pages.Controls.OfType<Button>().Single(b => b.Visible && b.Text != pages.PreviousText && b.Text != pages.CancelText);
                next().PerformClick();
                // The name is typed after the first page has been passed, and the two further
                // clicks go through the remaining pages.
                wizard.Controls.Find("textEditName", true).Single().Text = "My PDF";
                next().PerformClick();
                next().PerformClick();
                Assert.Equal("My PDF", wizard.CurrentProfile.Name);
                // The test sets no format or store, so PDF and Folder must come from the wizard
                // pages themselves.
                Assert.Equal("PDF", wizard.CurrentProfile.Format);
                Assert.Equal(ExportProfile.epStore.Folder, wizard.CurrentProfile.Store);
                wizard.Close();
            });
        }
    }
}
