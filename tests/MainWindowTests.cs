/*
 * Exercises the main window's mail actions on one EML and one MSG written to a temp folder,
 * without building the window. The mails are read back through the OpenFolder job and sorted by
 * subject, so index 0 is the EML and index 1 the MSG. The constructor sets up the string table,
 * the context, the settings and console mode, and points LastOpenFolder at an empty target folder.
 * Actions that open modal dialogs are preceded by AnswerNextDialog, whose timer answers the dialog
 * once it is up. Dispose deletes the whole temp tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using App.Explorer;
using App.MailTools;
using MimeKit;
using MsgKit;
using MsgKit.Enums;
using Xunit;
using Zaltenor.Mail;
using Zaltenor.MV.Actions;
using Zaltenor.MV.Jobs;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;
using AppContext = Zaltenor.MV.AppContext;

namespace Tests
{
    using static Ui;

    // The main window's jobs (MainForm2 and the classes its handlers call), on mails the tests
    // make. The window itself stops on a hidden string while it is built (the mail group's name,
    // MainForm2.StatusAndRibbon.cs:244), and so does its mail list (MailListControl.cs:1581), so each job is
    // driven through the classes the window's handlers hand it to.
    [Collection("Context.ConsoleMode")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own root.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N"));
        private readonly string target;

        public MainWindowTests()
        {
            Zaltenor.MV.Program.InitStringTable();
            AppContext.InitContext();
            // Created only when absent, so a processor made by an earlier instance is reused.
            if (AppContext.GetCommandLineProcessor() == null)
                AppContext.InitCommandLineProcessor();
            AppContext.InitSettings();
            Context.ConsoleMode = true;
            target = Directory.CreateDirectory(Path.Combine(dir, "target")).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "mails"));
            // The save test accepts a folder dialog without typing anything and expects the copies
            // in target, so this setting has to point there.
            AppContext.GetSettings().LastOpenFolder = target;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Mails => Path.Combine(dir, "mails");

        // One EML and one MSG, the two kinds of mail file the list reads on its own.
        private List<MailHeader> MakeMails()
        {
            var mime = new MimeMessage();
            mime.From.Add(new MailboxAddress("Dan", "dan@example.com"));
            mime.To.Add(new MailboxAddress("Eve", "eve@example.com"));
            mime.Subject = "Meeting notes";
            mime.Body = new TextPart("plain") { Text = "See the notes." };
            mime.WriteTo(Path.Combine(Mails, "notes.eml"));
            using (var email = new Email(new Sender("alice@example.com", "Alice"), "Quarterly report", false, false, false))
            {
                email.Recipients.AddTo("bob@example.com", "Bob", AddressType.Smtp, MapiObjectType.MAPI_MAILUSER, RecipientRowDisplayType.MessagingUser);
                email.BodyText = "Numbers are up.";
                email.Save(Path.Combine(Mails, "report.msg"));
            }
            // The subjects sort "Meeting notes" before "Quarterly report", which fixes the indexes
            // the tests use.
            return OpenFolder(Mails);
        }

        // The window's folder job (OnFolderSelected → ScheduleJob), read into the list's table the
        // way the window's OnProgressChanged and OnWorkCompleted do.
        private static List<MailHeader> OpenFolder(string path)
        {
            // The job is run directly on this thread through a worker that is never started.
            // Batches it reports go into the table, and whatever is still pending when Run returns
            // is added after it.
            var job = new OpenFolder(path, false);
            IMailTable table = new MailTable(AppContext.GetSettings().DateFormat);
            var worker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (s, e) => { if (e.UserState is List<MailHeader> batch) table.Add(batch.ToArray()); };
            Assert.True(job.Run(worker));
            table.Add(job.pendingHeaders.ToArray());
            return table.OrderBy(h => h.Subject).ToList();
        }

        // Answers the next modal dialog: OK (after typing a file name into a file dialog) or Cancel.
        private static void AnswerNextDialog(bool accept, string fileName = null)
        {
            // A Forms timer ticks through the message loop that a modal dialog keeps running, so
            // it fires while the dialog is open. It stops itself after the first modal form with
            // an accept button, so each call answers one dialog only.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.AcceptButton != null);
                if (dialog == null)
                    return;
                timer.Stop();
                if (fileName != null)
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = fileName;
                ((Button)(accept ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void PreviewShowsTheChosenMail()
        {
            MailHeader mail = MakeMails()[1];
            OnUiThread(() =>
            {
                using (var preview = new MailDisplayForm())
                {
                    preview.InitializeAsync();
                    preview.ShowMailItem(new MessageMailItem(mail));
                    string page = preview.WebView2.CoreWebView2.Source;
                    Assert.Contains("Quarterly report", page);
                    Assert.Contains("Numbers are up.", page);
                }
            });
        }

        [Fact]
        public void OpenSeparatelyShowsTheMailInAWindowOfItsOwn()
        {
            MailHeader mail = MakeMails()[0];
            OnUiThread(() =>
            {
                new ActionOpenSeparate(mail).Run();
                Form window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Meeting notes");
                string page = window.Controls.OfType<MailDisplayForm>().Single().WebView2.CoreWebView2.Source;
                Assert.Contains("dan@example.com", page);
                Assert.Contains("See the notes.", page);
                window.Close();
            });
        }

        [Fact]
        public void SaveCopiesToTheChosenFolderAndSaveAsToTheChosenFile()
        {
            List<MailHeader> mails = MakeMails();
            OnUiThread(() =>
            {
                // The folder dialog is accepted as it opens, the save-as dialog after the path has
                // been typed into its editable combo box; the files are checked once the body is
                // done.
                AnswerNextDialog(true);
                new ActionSaveMail(mails.ToArray()).Run();
                AnswerNextDialog(true, Path.Combine(target, "copy.msg"));
                new ActionSaveMailAs(mails[1]).Run();
            });
            Assert.True(File.Exists(Path.Combine(target, "notes.eml")));
            Assert.True(File.Exists(Path.Combine(target, "copy.msg")));
        }

        [Fact]
        public void DeleteRemovesTheFilesToTheRecycleBinOrForGood()
        {
            List<MailHeader> mails = MakeMails();
            OnUiThread(() =>
            {
                // true and false are both expected to empty the folder, whether through the
                // recycle bin or for good.
                new DeleteMailAction(new MailLink[] { mails[0] }, true).Run();
                new DeleteMailAction(new MailLink[] { mails[1] }, false).Run();
            });
            Assert.Empty(Directory.GetFiles(Mails));
        }

        [Fact]
        public void ReplyAndForwardReachTheMailClient()
        {
            MailHeader mail = MakeMails()[0];
            // The log is reset in finally so that later tests do not write into a folder Dispose
            // deletes.
            string log = Path.Combine(dir, "trace.log");
            Tracer.LogFile = log;
            try
            {
                new ReplyAction(mail, false).Run();
                new ForwardMailAction(mail).Run();
            }
            finally
            {
                Tracer.LogFile = null;
            }
            // No mail client is registered here, so the first step (asking Windows for the
            // default mailto handler) fails and is traced, once per action.
            Assert.Equal(2, File.ReadAllText(log).Split(new[] { "MailClientAction.GetMailToStrProgId" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ExportWritesTheSelectionThroughTheProfile()
        {
            List<MailHeader> mails = MakeMails();
            // With RootFolder set to target, each of the two mails is expected to produce one file
            // somewhere under it.
            Zaltenor.Export.ExportProfile profile = Zaltenor.Export.ExportManager.CreateDefaultProfile();
            profile.StoreProperties.SetPropertyValue("RootFolder", target);
            var worker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
            Assert.True(new ExportJob(profile, mails).Run(worker));
            Assert.Equal(2, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void DeleteRefusesAMailInsideAContainerFile()
        {
            MailHeader mail = MakeMails()[0];
            // Marking the mail as coming from a PST makes the action cancel, and the EML file is
            // left in place.
            mail.SourceFormat = MailFileFormat.PST;
            var action = new DeleteMailAction(new MailLink[] { mail }, false);
            OnUiThread(action.Run);
            Assert.True(action.Canceled);
            Assert.True(File.Exists(mail.SourcePath));
        }

        [Fact]
        public void AddToPdfCancelledGivesTheExportButtonsBack()
        {
            List<MailHeader> mails = MakeMails();
            int completed = 0;
            OnUiThread(() =>
            {
                // The first dialog is cancelled, and Completed still has to fire exactly once.
                AnswerNextDialog(false);
                new ExportMailsAction2(Zaltenor.Mail.Helper.GetMailCollectionFromHeaders(mails)) { Completed = () => completed++ }.Run();
            });
            Assert.Equal(1, completed);
        }

        [Fact]
        public void PrintPreviewShowsTheMail()
        {
            MailHeader mail = MakeMails()[1];
            string shown = null;
            OnUiThread(() =>
            {
                // Without a printer the preview cannot lay out pages; the boxes saying so are closed.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                // Closes every preview dialog and every box titled "Error" on each tick; the ??
                // keeps the first preview's document name.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is PrintPreviewDialog || f.Text == "Error").ToArray())
                    {
                        shown = shown ?? (f as PrintPreviewDialog)?.Document.DocumentName;
                        f.Close();
                    }
                };
                timer.Start();
                // Run returns only after the timer has closed its dialogs; the timer is stopped
                // afterwards so it ticks no more.
                new PrintMailAction(Zaltenor.Mail.Helper.GetMailCollectionFromHeaders(new List<MailHeader> { mail })) { UseDefaultPrinter = true }.Run();
                timer.Stop();
            });
            Assert.Equal("Quarterly report", shown);
        }
    }
}
