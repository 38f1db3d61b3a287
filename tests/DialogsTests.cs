/*
 * Drives the settings, search, favourites, filter and attachment dialogs through their real
 * controls, then checks what they changed: settings values, the rows of a MailTable, a favourites
 * shortcut, grid row counts and a saved file. Each test makes its mails under a per-instance
 * temporary folder. UI work runs inside OnUiThread, and private controls are reached by name
 * through Field. Pump lets queued messages and timers run between steps. Results that outlive a
 * window are asserted after OnUiThread returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.MailTools;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraFilterEditor;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using Dialogs;
using MimeKit;
using MsgKit;
using MsgKit.Enums;
using Xunit;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MV.Interfaces;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;
using AppContext = Zaltenor.MV.AppContext;

namespace Tests
{
    using static Ui;

    // The application's dialogs as the main window opens them, shown non-modally on a UI thread of
    // their own. The search's wait window closes itself; a timer answers the attachment's folder
    // dialog.
    [Collection("Context.ConsoleMode")]
    public class DialogsTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, so no two instances share or inherit files. The GUID
        /// in "N" form is 32 hex digits with no dashes.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dialogs-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before every test in this order: the string table, then console mode (process-wide
        /// and shared with the collection's other classes), then the settings the dialogs read and
        /// write.
        /// </summary>
        public DialogsTests()
        {
            Zaltenor.MV.Program.InitStringTable();
            Context.ConsoleMode = true;
            AppContext.InitSettings();
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Clears the main form a search test registered, so the next test in the collection does
        /// not find a disposed window. The recursive delete removes every mail and saved
        /// attachment.
        /// </summary>
        public void Dispose()
        {
            Context.MainForm = null;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Lets the UI thread handle queued messages for about 200 ms: 20 rounds of DoEvents, each
        /// followed by a 10 ms sleep. This gives Shown handlers, focus changes and BeginInvoke
        /// posts time to run before the test reads the controls.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Reads a private instance field by name. It starts at the runtime type and moves to each
        /// base type in turn, because GetField with these flags does not see private fields
        /// declared on a base class. The cast to T throws if the field holds another type. A name
        /// found on no type ends in MissingFieldException naming the runtime type.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private string Eml(string name, string from, string subject, string text, params string[] attachments)
        {
            MimeMessage message = new MimeMessage();
            message.From.Add(MailboxAddress.Parse(from));
            message.To.Add(new MailboxAddress("Eve", "eve@example.com"));
            message.Subject = subject;
            message.Date = new DateTimeOffset(2021, 6, 1, 9, 30, 0, TimeSpan.Zero);
            BodyBuilder body = new BodyBuilder { TextBody = text };
            foreach (string attachment in attachments)
                body.Attachments.Add(attachment, Encoding.ASCII.GetBytes("content of " + attachment));
            // With attachments the builder yields a multipart/mixed body; with none, only the text
            // part.
            message.Body = body.ToMessageBody();
            string path = Path.Combine(dir, name);
            message.WriteTo(path);
            return path;
        }

        /// <summary>
        /// Writes an Outlook .msg file with MsgKit: sender Alice, one To recipient, a fixed UTC
        /// send time and a plain-text body.
        /// </summary>
        private void Msg(string name, string subject, string text)
        {
            using (Email email = new Email(new Sender("alice@example.com", "Alice"), subject, false, false, false))
            {
                email.Recipients.AddTo("bob@example.com", "Bob", AddressType.Smtp, MapiObjectType.MAPI_MAILUSER, RecipientRowDisplayType.MessagingUser);
                email.SentOn = new DateTime(2020, 3, 5, 14, 7, 0, DateTimeKind.Utc);
                email.BodyText = text;
                email.Save(Path.Combine(dir, name));
            }
        }

        // The search's worker reports to the thread of the window given. (Mono's own context posts
        // to the first thread of the process that made a window, which an earlier test made.)
        private class ThreadContext : SynchronizationContext
        {
            /// <summary>
            /// The form whose thread runs every posted or sent callback; its handle must exist
            /// before the search reports.
            /// </summary>
            private readonly Control window;
            public ThreadContext(Control window) { this.window = window; }
            /// <summary>
            /// Post maps to BeginInvoke, so the worker does not wait; Send maps to Invoke, which
            /// blocks until the window's thread has run the callback.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { window.BeginInvoke(d, state); }
            public override void Send(SendOrPostCallback d, object state) { window.Invoke(d, state); }
        }

        // The main window as SearchMailAction sees it: the status bar it marks while searching.
        private class MainWindow : Form, IViewerStatus
        {
            /// <summary>
            /// Only the two status properties keep values; every other member accepts the call and
            /// does nothing.
            /// </summary>
            public string StatusActionText { get; set; }
            public Image StatusActionImage { get; set; }
            public void SetStatusInfoText(string text, bool temporary) { }
            public void SetProgressStatus(long total, long step) { }
            public void SetProgressStatus(ProgressStatus status) { }
            public void SetActionStatus(Zaltenor.Toys.Action action) { }
            public void UpdateStatusForm() { }
        }

        [Fact]
        public void SettingsDialogShowsTheSettingsAndSavesTheChangedOnes()
        {
            Zaltenor.MV.Properties.Settings settings = AppContext.GetSettings();
            // The current values are kept so the finally block can restore them, since the
            // settings object is shared by every test that calls AppContext.GetSettings.
            bool signature = settings.AddSignature;
            int timeout = settings.ExportTimeout;
            string dateFormat = settings.DateFormat;
            // The form's static single-instance field. It is set to the test's form below and
            // cleared in finally, so a later ShowSettings makes a new form.
            FieldInfo instance = typeof(SettingsForm).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // Known values for the dialog to show: the signature box should be checked and the
                // timeout box should read 77. DateFormat is changed too and restored with the
                // others.
                settings.AddSignature = true;
                settings.ExportTimeout = 77;
                settings.DateFormat = "dd.MM.yyyy HH:mm";
                OnUiThread(() =>
                {
                    // ShowSettings keeps one instance, which its Shown handler fills; it shows it modally.
                    SettingsForm form = new SettingsForm();
                    instance.SetValue(null, form);
                    form.Show();
                    // Lets the Shown handler fill the controls from the settings before the test
                    // reads them.
                    Pump();
                    CheckEdit signatureBox = Field<CheckEdit>(form, "checkEdit4");
                    NumericUpDown timeoutBox = Field<NumericUpDown>(form, "numericUpDown1");
                    Assert.True(signatureBox.Checked);
                    Assert.Equal(77m, timeoutBox.Value);

                    signatureBox.Checked = false;
                    timeoutBox.Value = 120;
                    // Apply writes the edited controls back. The results (signature off, timeout
                    // 120) are checked on the shared settings object once the UI thread is done.
                    Field<SimpleButton>(form, "cmdApply").PerformClick();
                    form.Close();
                });
                Assert.False(settings.AddSignature);
                Assert.Equal(120, settings.ExportTimeout);
            }
            finally
            {
                // Runs even when an assertion fails, so other tests see the original settings and
                // a null instance.
                instance.SetValue(null, null);
                settings.AddSignature = signature;
                settings.ExportTimeout = timeout;
                settings.DateFormat = dateFormat;
            }
        }

        [Fact]
        public void SearchFindsTheMailsWhoseSubjectSenderOrBodyMatch()
        {
            // Six mails. Four contain "zebra" as a whole word: in the subject (subject.eml,
            // subject.msg), the sender's display name (sender.eml) or the body (body.eml).
            // other.eml and other.msg have none. "Zebra" matching "zebra" means the expected
            // result is case-insensitive.
            Eml("subject.eml", "Dan <dan@example.com>", "Zebra report", "Nothing here.");
            Eml("sender.eml", "Zebra Team <team@zoo.example>", "Hello", "Nothing.");
            Eml("body.eml", "Dan <dan@example.com>", "Notes", "Mind the zebra crossing.");
            Eml("other.eml", "Dan <dan@example.com>", "Lunch", "Soup today.");
            Msg("subject.msg", "Zebra figures", "Numbers.");
            Msg("other.msg", "Budget", "Numbers are up.");
            // The table the search fills; it is read only after the UI thread finishes.
            MailTable table = new MailTable(AppContext.DateFormat);

            OnUiThread(() =>
            {
                MainWindow main = new MainWindow();
                // Registered as the main form so the search has a status target; Dispose clears it
                // again.
                Context.MainForm = main;
                SearchForm form = new SearchForm();
                // As the main window's RefreshMailList runs the search the dialog asks for.
                form.AddSearchRequested((s, e) =>
                {
                    // Installed inside the handler, on the dialog's thread, so the worker's
                    // reports come back to that thread through BeginInvoke.
                    SynchronizationContext.SetSynchronizationContext(new ThreadContext(form));
                    // Searches dir into table with the dialog passed in. ShowSearchForm false
                    // keeps the action from opening a dialog of its own.
                    new SearchMailAction(dir, table, form) { ShowSearchForm = false }.Run();
                });
                form.ShowForm(null);
                Pump();
                // The search text, the whole-word option, then simpleButton1, the button that
                // starts the search and raises the handler above.
                Field<ComboBoxEdit>(form, "searchComboBox").Text = "zebra";
                Field<CheckEdit>(form, "wholeWordCheckEdit").Checked = true;
                Field<SimpleButton>(form, "simpleButton1").PerformClick();
                form.Close();
                // The options of the last search stay chosen when the dialog comes back.
                form.ShowForm(null);
                Assert.True(Field<CheckEdit>(form, "wholeWordCheckEdit").Checked);
                form.Close();
                // An action made without a dialog makes its own, which asks for nothing yet.
                new SearchMailAction(table) { ShowSearchForm = false }.Run();
                main.Dispose();
            });

            // Sorted, because the order in which the files are read is not fixed. Lunch and Budget
            // must stay out.
            Assert.Equal(new[] { "Hello", "Notes", "Zebra figures", "Zebra report" }, table.Select(h => h.Subject).OrderBy(s => s).ToArray());
        }

        [Fact]
        public void FavouritesAddAFolderAndListIt()
        {
            // A real folder whose name, "Project mails", is looked up in the tree below.
            string folder = Directory.CreateDirectory(Path.Combine(dir, "Project mails")).FullName;
            string link = null;
            OnUiThread(() =>
            {
                using (Form host = new Form())
                {
                    FavoritesPanel panel = new FavoritesPanel { Dock = DockStyle.Fill };
                    List<string> requested = new List<string>();
                    // Collects every path the panel asks the viewer to open.
                    panel.SelectionRequested += (s, e) => requested.AddRange(e.Items());
                    host.Controls.Add(panel);
                    host.Show();
                    Pump();

                    // Adds the folder as a favourite. The matching node's Tag path is kept in link
                    // for the checks and clean-up after the UI thread.
                    panel.AddPathsToFavorites(folder);
                    TreeControl tree = Field<TreeControl>(panel, "treeControl1");
                    // Single fails if the folder is missing from, or listed twice under, the first
                    // root node.
                    TreeListNode node = tree.TreeList.Nodes[0].Nodes.Cast<TreeListNode>().Single(n => n.Tag is FolderTreeNode && ((FolderTreeNode)n.Tag).Name == "Project mails");
                    link = ((FolderTreeNode)node.Tag).Path;
                    tree.TreeList.FocusedNode = node;
                    Pump();

                    // Focusing the node resolves to the folder itself, both as the focused target
                    // and as the only path requested.
                    Assert.Equal(folder, panel.GetFocusedShortcutTarget());
                    Assert.Equal(new[] { folder }, requested);

                    // Browsing the favourites folder itself lists the targets of its shortcuts.
                    requested.Clear();
                    tree.TreeList.FocusedNode = tree.TreeList.Nodes[0];
                    Pump();
                    Field<BarButtonItem>(panel, "_MenuBrowse").PerformClick();
                    Assert.Contains(folder, requested);
                    Assert.DoesNotContain(FavoritesPanel.GetDataFolderPath(), requested);
                }
            });
            // The link lies in the favourites data folder, outside dir, so Dispose would not
            // remove it; it is deleted here.
            Assert.StartsWith(FavoritesPanel.GetDataFolderPath(), link);
            File.Delete(link);
        }

        [Fact]
        public void FilterPaneFiltersTheMailListRows()
        {
            MailTable table = new MailTable(AppContext.DateFormat);
            // Three headers with only a subject each; two of them start with "Zebra".
            table.Add(new[] { "Zebra report", "Lunch", "Zebra figures" }.Select(s => new MailHeader(AppContext.DateFormat) { Subject = s }).ToArray());
            OnUiThread(() =>
            {
                using (Form host = new Form())
                {
                    GridControl grid = new GridControl { Dock = DockStyle.Fill };
                    GridView view = new GridView();
                    grid.MainView = view;
                    grid.DataSource = table.Data;
                    FilterPanel panel = new FilterPanel { Dock = DockStyle.Top };
                    host.Controls.Add(grid);
                    host.Controls.Add(panel);
                    host.Show();
                    // Bound to the view once the grid is filled; the next assertion confirms all
                    // three rows are there before filtering.
                    panel.BindGridView(view);
                    Assert.Equal(3, view.DataRowCount);

                    // A LIKE filter with a * wildcard. Applying it leaves the two Zebra rows;
                    // resetting brings back all three.
                    panel.Controls.OfType<FilterEditorControl>().Single().FilterString = "Subject LIKE 'Zebra*'";
                    Field<BarButtonItem>(panel, "applyButton").PerformClick();
                    Assert.Equal(2, view.DataRowCount);

                    Field<BarButtonItem>(panel, "resetButton").PerformClick();
                    Assert.Equal(3, view.DataRowCount);
                }
            });
        }

        [Fact]
        public void AttachmentViewShowsAMailAndSavesTheChosenAttachment()
        {
            string path = Eml("attached.eml", "Dan <dan@example.com>", "Files", "See the files.", "first.txt", "second.txt");
            string target = Directory.CreateDirectory(Path.Combine(dir, "saved")).FullName;
            // The static attachment-folder field is pointed at the target, so the dialog's OK
            // saves there.
            typeof(Zaltenor.MV.Actions.ActionProcessAttachment).GetField("_attachmentPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, target);
            OnUiThread(() =>
            {
                using (Form host = new Form())
                using (IMailItem mail = new MessageMailItem(MailReaderManager.Instance.ReadMessage(path, null), path))
                {
                    MailAttachmentView view = new MailAttachmentView { Dock = DockStyle.Fill };
                    host.Controls.Add(view);
                    host.Show();
                    view.ShowMail(mail);

                    // The attachment menu of the second link; its folder dialog opens at the last
                    // folder, and a timer answers it with OK.
                    Field<ContextMenuStrip>(view, "attachmentMenu").Tag = 1;
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
                    answer.Tick += (s, e) =>
                    {
                        // The first modal form is the folder dialog opened by the save item. The
                        // timer stops before clicking, so it answers only once.
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (dialog != null)
                        {
                            answer.Stop();
                            dialog.AcceptButton.PerformClick();
                        }
                    };
                    answer.Start();
                    // Opens the modal folder dialog and returns only after the timer's OK has
                    // closed it.
                    Field<ToolStripMenuItem>(view, "saveMenuItem").PerformClick();
                    answer.Dispose();
                }
            });
            // Exactly one file, holding the content Eml gave it.
            Assert.Equal(new[] { "second.txt" }, Directory.GetFiles(target).Select(Path.GetFileName).ToArray());
            Assert.Equal("content of second.txt", File.ReadAllText(Path.Combine(target, "second.txt")));
        }
    }
}
