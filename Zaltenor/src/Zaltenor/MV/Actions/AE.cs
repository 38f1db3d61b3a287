/*
 * Holds two actions. ActionEnumMails fills a mail table from headers, links and file names inside
 * a transaction: Clear, Begin, the adds, then Commit, or Rollback and rethrow on failure. Its
 * progress handler commits and begins again at each report, so rows become committed in batches.
 * ActionAppPostStart runs after startup: it restores the splash, activates the main form, runs the
 * license check, preloads icons on the thread pool, and then opens command-line files or restores
 * the last folder position.
 */
using System.Windows.Forms;
using Zaltenor.Toys;
using Zaltenor.Mail;
using Zaltenor.MV;
using System.Collections.Generic;
using App.Resources;

namespace Zaltenor.MV.Actions;

/// <summary>
/// DoWork loads headers first, then links, then files; any of the three sources may be null and is
/// then skipped.
/// </summary>
public class ActionEnumMails : Action
{
    /// <summary>
    /// Defaults to true, so load errors are shown unless a caller turns this off.
    /// </summary>
    private bool _notifyIfError = true;
    private MailLink[] _links;
    private MailHeader[] _headers;
    private System.Collections.Generic.ICollection<string> _files;
    private IMailTable _table;

    /// <summary>
    /// Constructor, creates and fill table with information loded from links
    /// </summary>
    /// <param name="links">links to be loaded</param>
    /// <param name="to">Table MailManager used while loading</param>
    public ActionEnumMails(MailLink[] links, IMailTable to)
        : base(Zaltenor.MV.Localizer.Action_EnumMails_Name)
    {
        _links = links;
        Init(to);
    }
    /// <summary>
    /// Constructor, creates and fill table from spicified headers
    /// </summary>
    /// <param name="headers">headers to be loaded</param>
    /// <param name="to">Table MailManager used while loading</param>
    public ActionEnumMails(MailHeader[] headers, IMailTable to)
        : base(Zaltenor.MV.Localizer.Action_EnumMails_Name)
    {
        _headers = headers;
        Init(to);
    }
    /// <summary>
    /// Constructor, creates and fill table loded from spicified files
    /// </summary>
    /// <param name="files">filenames to be loaded</param>
    /// <param name="to">Table MailManager used while loading</param>
    public ActionEnumMails(ICollection<string> files, IMailTable to)
        : base(Zaltenor.MV.Localizer.Action_EnumMails_Name)
    {
        _files = files;
        Init(to);
    }
    /// <summary>
    /// Constructor, creates and fill table loded from spicified files
    /// </summary>
    /// <param name="links">Links tobe loded</param>
    /// <param name="headers">headers to be loaded</param>
    /// <param name="files">filenames to be loaded</param>
    /// <param name="to">Table MailManager used while loading</param>
    public ActionEnumMails(MailLink[] links, MailHeader[] headers, string[] files, IMailTable to)
        : base(Zaltenor.MV.Localizer.Action_EnumMails_Name)
    {
        _links = links;
        _headers = headers;
        // The string array is kept through the ICollection field, so the single-file check in
        // DoWork can use Count.
        _files = files;
        Init(to);
    }

    ~ActionEnumMails()
    {
    }

    public bool NotifyIfError
    {
        get { return _notifyIfError; }
        set { _notifyIfError = value; }
    }

    private void Init(IMailTable to)
    {
        // Every constructor ends here, so these flags and the target table are set the same way
        // for all four source combinations.
        OnlySingle = true;
        base.CanBeCanceled = true;
        _table = to;

    }

    private void OnExceptionHappen(object sender, Zaltenor.Mail.ProgressExceptionEventArgs eventArgs)
    {
        Tracer.TraceException(eventArgs.Exception, false, ErrorLevel.Error);
        if (_notifyIfError)
        {
            // The path is appended only when the message does not already contain it, so it never
            // appears twice in the error text.
            if (eventArgs.Exception.Message.Contains(eventArgs.Path))
            {
                NotifyBox.ShowError(
                    Localizer.Action_EnumMails_LoadErr + System.Environment.NewLine + eventArgs.Exception.Message
                );
            }
            else
            {
                NotifyBox.ShowError(
                    Localizer.Action_EnumMails_LoadErr + System.Environment.NewLine + eventArgs.Exception.Message + System.Environment.NewLine + eventArgs.Path
                );
            }
        }
    }

    private void OnProgressStatus(object sender, ProgressStatusEventArgs arg)
    {
        // When no report is due, the handler returns before committing, so the rows stay in the
        // open transaction and cancellation is not checked.
        if (!NeedToReport)
            return;

        Progress.Total = arg.Status.Total;
        Progress.Step = arg.Status.Step;
        Progress.Text = Localizer.Action_EnumMails_Progress + StringTable.CachedString1417() + 
                        Localizer.Action_EnumMails_ProgressElapsedTime + StringTable.CachedString129() + Progress.ElapsedTimeString + StringTable.CachedString1418() +
                        Localizer.Action_EnumMails_ProgressRemainingTime + StringTable.CachedString129() + Progress.RemainingTimeString + StringTable.CachedString1326();

        // Committing and beginning again makes the rows added so far permanent; a later Rollback
        // in DoWork undoes only rows added after the last report.
        _table.Commit();
        _table.Begin();

        // A false result from ReportProgress sets Canceled on the event data to stop the
        // collector.
        if (!ReportProgress())
            arg.Canceled = true;
    }

    protected override void DoWork()
    {
        // If progress reporting already says stop, the method returns before Clear, leaving the
        // table untouched.
        if (!ReportProgress())
            return;

        _table.Clear();
        _table.Begin();
        try
        {
            if (_headers != null)
                foreach (MailHeader header in _headers)
                    _table.Add(header);

            if (_links != null)
                Zaltenor.MV.Mail.MailManagerReplacementHelper.CollectHeaders(_links, _table);

            if (_files != null)
                Zaltenor.MV.Mail.MailManagerReplacementHelper.CollectHeaders(_files, _table);

            // For exactly one file, the collection has no indexer, so the loop takes its first
            // element, which is parsed as a container path and checked with
            // Helper.IsMailContainer.
            if (_files != null && _files.Count == 1)
            {
                string fName = string.Empty;
                foreach (string name in _files)
                {
                    fName = name;
                    break;
                }

                if (!string.IsNullOrEmpty(fName))
                {
                    MailContainerPath p = MailContainerPath.Parse(fName);
                    if (p != null)
                    {
                        Helper.IsMailContainer(p.FilePath);
                    }
                }
            }

            _table.Commit();
        }
        catch
        {
            // Undoes the open transaction, then throw; rethrows the original exception with its
            // stack trace.
            _table.Rollback();
            throw;
        }
    }
}

public class ActionAppPostStart : Action
{
    public ActionAppPostStart() : base(Localizer.ActionAppPostStart_ActionAppPostStart_Application_almost_started___)
    {
        Image = (System.Drawing.Image)Activation.UiResources.Picture05();
    }

    protected override void DoWork()
    {
        try
        {
            Dialogs.StartupHelper.RestoreSplasher();
            if (Context.MainForm != null)
            {
                Context.MainForm.Activate();
            }

            new App.MailTools.LicenseCheckAction().Run();

            // Icon preloading runs on a thread-pool thread so DoWork continues at once; the three
            // preload calls run in the order shown.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate(object arg)
            {
                Activation.Icons.PreloadIconsFromAssembly(true);
                Activation.Icons.PreloadOfficeIcons();
                Activation.Icons.PreloadIconsFromAssembly(false);
            }));

            // Command-line file names take precedence over restoring the last folder and are
            // opened in the main form's Outlook member.
            if (AppContext.GetCommandLineProcessor().StartUpFileNames.Count > 0)
            {
                App.MailTools.ProductMarker startWnd = Context.MainForm as App.MailTools.ProductMarker;
                new ActionOpenPaths(AppContext.GetCommandLineProcessor().StartUpFileNames, startWnd.Outlook) {OpenFromCommandLine = true}.Run();
            }
            else if (!AppContext.GetSettings().LoadPSTAtStartUp &&
                        Helper.GetFileTypeByExtension(AppContext.GetSettings().ExplorerStartFolder) ==
                            Zaltenor.Mail.MailFileFormat.Pst)
            {
                // When PST files are not loaded at startup and the start folder points into a PST,
                // the start folder becomes the directory holding the PST file; a folder\box.pst
                // start folder becomes folder. If Parse returns null, the setting itself is taken
                // as the file path.
                MailContainerPath path = MailContainerPath.Parse(AppContext.GetSettings().ExplorerStartFolder);
                string filePath = path == null
                                    ? AppContext.GetSettings().ExplorerStartFolder
                                    : path.FilePath;
                AppContext.GetSettings().ExplorerStartFolder = System.IO.Path.GetDirectoryName(filePath);
                AppContext.GetViewer().RestoreLastFolderPosition();
            }
            else
            {
                AppContext.GetViewer().RestoreLastFolderPosition();
            }
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
}
