/*
 * Runs a mail search as a cancellable background job and streams the matching headers into a mail
 * table. DoWork turns the search dialog's masks and options into a SearchParams of compiled
 * regexes. It then starts a BackgroundWorker on a JobSearch that is given FilterMail as its
 * filter, and blocks in a modal wait form. Progress reports either append batches of headers to
 * the table or update the wait form's text. Completion appends any remaining mails, closes the
 * form and restores the main form's search state, while closing or cancelling the wait form
 * cancels and drops the worker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.IO;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Context = Zaltenor.Toys.Context;
using Zaltenor.MV.Jobs;
using Zaltenor.MV.Forms;
using Zaltenor.SmartFormats.Converters;
using Zaltenor.Forms;
using Zaltenor.MV.Ribbon;

namespace Zaltenor.MV.Actions
{
  public class ActionSearchMails : Zaltenor.Toys.Action
  {
    #region Class Data Members

    /// <summary>
    /// When false, DoWork skips showing the dialog and searches with the dialog's current values as
    /// if OK had been pressed.
    /// </summary>
    private bool _showDialog = true;
    private List<MailHeader> _list = new List<MailHeader>();
    private List<String> _paths = new List<String>();
    private int _mailsCount;
    private int _processedFiles;
    private SearchForm _dialog;
    /// <summary>
    /// Table that receives the matching headers, both from progress batches and at completion.
    /// </summary>
    private IMailTable _to;
    /// <summary>
    /// Filled by DialogToSearchParams on each run and handed to the job together with FilterMail.
    /// </summary>
    private SearchParams searchParams = new SearchParams();
    private WaitForm _waitForm;
    /// <summary>
    /// Created for each run in DoWork and set to null by _WaitForm_Cancel, which lets
    /// RunWorkerCompleted tell a real completion from a manual teardown.
    /// </summary>
    private BackgroundWorker backgroundWorker = null;

    #endregion

    #region Constructors/Destructors

    public ActionSearchMails(IMailTable to)
      : base(Localizer.Action_SearchMail_Name)
    {
      _dialog = new SearchForm();
      _Init(to);
    }

    /// <summary>
    /// Reuses a dialog supplied by the caller and points its directory at root before any search.
    /// </summary>
    public ActionSearchMails(String root, IMailTable to, SearchForm dialog)
      : base(Localizer.Action_SearchMail_Name)
    {
      _dialog = dialog;
      _dialog.UpdateDirectory(root);
      _Init(to);
    }

    ~ActionSearchMails()
    {
    }

    #endregion

    #region Class Properties

    public Boolean ShowDialog
    {
      get
      {
        return _showDialog;
      }
      set
      {
        _showDialog = value;
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Runs on the worker thread; Result is set to the job only when Run reports success, so a
    /// failed run leaves it null and completion adds nothing.
    /// </summary>
    private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      if (e.Argument is IJob)
      {
        BackgroundWorker worker = sender as BackgroundWorker;
        IJob job = e.Argument as IJob;

        bool result = job.Run(worker);
        if (result)
        {
          e.Result = job;
        }
      }
    }

    /// <summary>
    /// A header batch is copied into the table with ToArray and then emptied, while a string
    /// replaces the wait form's text.
    /// </summary>
    private void backgroundWorker_ProgressChanged
      (object sender, ProgressChangedEventArgs e)
    {
      if (e.UserState != null)
      {
        if (e.UserState is List<MailHeader>)
        {
          List<MailHeader> partList = e.UserState as List<MailHeader>;

          _to.Add(partList.ToArray());
          partList.Clear();
        }
        else if (e.UserState is String)
        {
          String description = e.UserState as String;

          _waitForm.Description = description;
        }
      }
    }

    private void backgroundWorker_RunWorkerCompleted
      (object sender, RunWorkerCompletedEventArgs e)
    {
      // The manual call from _WaitForm_Cancel passes this and null args, so this check keeps e
      // from being read in that case.
      if (sender == backgroundWorker)
      {
        if (e.Result is JobSearch)
        {
          JobSearch job = e.Result as JobSearch;
          if (job.Mails.Count > 0)
          {
            _to.Add(job.Mails.ToArray());
          }
        }
      }

      // Closing raises FormClosing, which passes through _WaitForm_Cancel; because that method
      // nulls backgroundWorker first, its teardown runs at most once.
      _waitForm.Close();


      (Context.MainForm as Ribbon.FrmMain).StatusActionImage = null;

      (Context.MainForm as Ribbon.FrmMain).EnableSearch();
    }

    /// <summary>
    /// With a general mask and Header plus Body options in a non-extended search, a subject match
    /// sets flag1, skips the body and returns true, while a header miss falls through to the body,
    /// so either part matching is enough.
    /// </summary>
    private Boolean FilterMail(MailHeader header, MailItem item, SearchParams prm)
    {
      // The date range is checked first, so mails outside it are rejected before any regex runs.
      if (!_CheckDate(header.SubmitTime)) return false;

      bool flag1 = false; //result checking by _CheckHeader
      bool flag2 = false; //result checking by _CheckBody

      bool hasHeaders = ((prm.Options & SearchOptions.Header) ==
        SearchOptions.Header);
      bool hasBody = ((prm.Options & SearchOptions.Body) ==
        SearchOptions.Body);

      // check header
      if (hasHeaders)
      {
        flag1 = _CheckHeader(header, prm);
      }

      // check body
      bool isSeacrhAll = prm.IsAdvancedSearch && prm.IsExtendedSearch;
      // In the advanced extended mode the body is read only when headers are not checked or
      // already matched, which gives AND semantics; otherwise it is read only when the header
      // check failed.
      bool check_body = isSeacrhAll ? hasBody && (!hasHeaders || (hasHeaders == true && flag1)) : !flag1 && hasBody;
      if (check_body)
      {
        try
        {
          if (item != null) flag2 = _CheckBody(item, prm);
        }
        catch (Exception ex)
        {
          // A failing body read is traced and leaves flag2 false instead of aborting the search.
          Tracer.TraceException(ex, false, ErrorLevel.Error);
        }
      }
      
      if (prm.Mask != null && !isSeacrhAll)
      {
        return flag2 ? flag2 : flag1;
      }

      // Without a general mask, or in the extended mode, every enabled part must match.
      if (hasHeaders && !flag1 || hasBody && !flag2) return false;

      return true;
    }

    #endregion 

    private void DialogToSearchParams()
    {
      // Singleline lets a dot span line breaks in bodies; case is ignored unless MatchCase is set.
      RegexOptions opt = RegexOptions.Singleline;
      if ((_dialog.Options & SearchOptions.MatchCase) != SearchOptions.MatchCase)
      {
        opt |= RegexOptions.IgnoreCase;
      }

      searchParams.FromRegex = _InitRegex(opt, _dialog.FromMask);
      searchParams.ToRegex = _InitRegex(opt, _dialog.ToMask);
      searchParams.CCRegex = _InitRegex(opt, _dialog.CCMask);
      searchParams.SubjectRegex = _InitRegex(opt, _dialog.SubjectMask);
      searchParams.HeaderRegex = _InitRegex(opt, _dialog.HeaderMask);
      // Empty or invalid masks become null regexes, which _CheckString treats as no constraint.
      searchParams.Mask = _InitRegex(opt, _dialog.Mask);
      // A general mask replaces the body mask, so one term is searched in both the header fields
      // and the body.
      if (searchParams.Mask != null)
      {
        searchParams.BodyRegex = _InitRegex(opt, _dialog.Mask);
      }
      else
      {
        searchParams.BodyRegex = _InitRegex(opt, _dialog.BodyMask);
      }
      searchParams.Options = _dialog.Options;
      searchParams.IsAdvancedSearch = _dialog.IsAdvancedSearch;
      searchParams.IsExtendedSearch = _dialog.IsExtendedSearch;
    }
    
    protected override void DoWork()
    {
      DialogResult dialogResult = DialogResult.Cancel;

      if (_showDialog)
      {
        _dialog.StartPosition = FormStartPosition.Manual;
        _dialog.Location = AppContext.Settings.SearchFormLocation;
        _dialog.ShowSearch(null);
      }
      else
      {
        dialogResult = DialogResult.OK;
      }

      // An empty dialog ends the action without starting a worker.
      if (_dialog.IsEmpty) return;

      if (DialogResult.OK == dialogResult)
      {

        (Context.MainForm as Ribbon.FrmMain).StatusActionImage = ToolBarImages.Find;

        DialogToSearchParams();

        // The counters shown by _Notify are reset before the worker starts.
        _mailsCount = 0;
        _processedFiles = 0;

        backgroundWorker = new BackgroundWorker();
        backgroundWorker.WorkerReportsProgress = true;
        backgroundWorker.WorkerSupportsCancellation = true;
        backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
        backgroundWorker.ProgressChanged +=
          new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
        backgroundWorker.RunWorkerCompleted +=
          new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

        bool recursive = (_dialog.Options & SearchOptions.Recursive) ==
          SearchOptions.Recursive;
        IJob job = new JobSearch(_dialog.Directory, recursive,
          new Func<MailHeader, MailItem, SearchParams, Boolean>(FilterMail),
          searchParams);

        // The worker starts before the wait form opens; ShowDialog blocks here until completion or
        // cancellation closes the form, and the form is disposed either way.
        backgroundWorker.RunWorkerAsync(job);

        try
        {
          _waitForm = new WaitForm(Localizer.Action_SearchMail_Name);
          _waitForm.ShowInTaskbar = false;
          _waitForm.Cancel += new EventHandler(_WaitForm_Cancel);
          _waitForm.FormClosing += new FormClosingEventHandler(_WaitForm_FormClosing);
          _waitForm.ShowDialog();
        }
        finally
        {
          _waitForm.Dispose();
        }
      }
    }

    private void _WaitForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      _WaitForm_Cancel(sender, EventArgs.Empty);
    }

    /// <summary>
    /// Cancellation is only requested here; the worker is disposed and dropped at once, and the
    /// completion handler is called directly to close the form and re-enable search, so a later
    /// completion from that worker no longer equals backgroundWorker and its mails are not added.
    /// </summary>
    private void _WaitForm_Cancel(object sender, EventArgs e)
    {
      if (backgroundWorker != null)
      {
        if (backgroundWorker.IsBusy)
        {
          backgroundWorker.CancelAsync();
        }
        backgroundWorker.Dispose();
        backgroundWorker = null;

        backgroundWorker_RunWorkerCompleted(this, null);
      }
    }

    /// <summary>
    /// Returns null for an empty pattern and, after a warning, for one that Regex rejects, so a bad
    /// mask does not stop the search.
    /// </summary>
    private Regex _InitRegex(RegexOptions opt, String pattern)
    {
      if (!String.IsNullOrEmpty(pattern))
      {
        try
        {
          return new Regex(pattern, opt);
        }
        catch (ArgumentException)
        {
          NotifyBox.ShowWarning(Localizer.Form_SearchMail_WrongMask);
        }
      }
      
      return null;
    }

    private void _Init(IMailTable to)
    {
      OnlySingle = true;
      CanBeCanceled = true;
      _to = to;
    }

    /// <summary>
    /// Only Eml, Msg and Pst count, each only when its include option is set in the dialog; any
    /// other format gives false.
    /// </summary>
    private Boolean _CheckFormat(MailFileFormat format)
    {
      if (((format == MailFileFormat.Eml) && _dialog.IncludeEml) ||
          ((format == MailFileFormat.Msg) && _dialog.IncludeMsg) ||
          ((format == MailFileFormat.Pst) && _dialog.IncludePst))
      {
        return true;
      }

      return false;
    }

    private Boolean _CheckDate(DateTime date)
    {
      // The time of day is dropped so that a bound covers the whole day; a bound equal to
      // DateTime.MinValue is unset, so with only EndDate set any mail on or before it passes.
      DateTime t = new DateTime(date.Year, date.Month, date.Day);

      Boolean start = _dialog.StartDate.Equals(DateTime.MinValue);
      Boolean end = _dialog.EndDate.Equals(DateTime.MinValue);

      if ((start && end) ||
          (start && (t <= _dialog.EndDate)) ||
          (end && (t >= _dialog.StartDate)))
      {
        return true;
      }

      return ((t >= _dialog.StartDate) && (t <= _dialog.EndDate));
    }

    private Boolean _CheckHeader(MailHeader header, SearchParams prm)
    {
      // Missing header fields become empty strings so the regexes never see null.
      String subject = header.Subject != null ? header.Subject : String.Empty;
      String from = header.From != null ? header.From.ToString() : String.Empty;
      String to = header.To != null ? header.To.ToString() : String.Empty;
      String cc = header.CC != null ? header.CC.ToString() : String.Empty;
      String bcc = header.BCC != null ? header.BCC.ToString() : String.Empty;

      // A general mask matches if any of subject, from, to, cc or bcc matches; the per-field masks
      // must instead all match, and the transport-header mask is checked in _CheckBody.
      if (prm.Mask != null)
      {
        bool flag = false;
        if (prm.Mask.IsMatch(subject) || prm.Mask.IsMatch(from) || prm.Mask.IsMatch(to) || prm.Mask.IsMatch(cc) || prm.Mask.IsMatch(bcc))
        {
          flag = true;
        }

        return flag;
      }

      return (_CheckString(prm.FromRegex, from) &&
        _CheckString(prm.ToRegex, to) &&
        _CheckString(prm.CCRegex, cc) &&
        _CheckString(prm.SubjectRegex, subject));
    }

    private Boolean _CheckString(Regex regex, String text)
    {
      // No regex means no constraint; with a regex, an empty field counts as a miss.
      if (regex == null) return true;

      if (String.IsNullOrEmpty(text)) return false;

      return regex.IsMatch(text);
    }

    private Boolean _CheckBody(MailItem item, SearchParams prm)
    {
      if (item == null) return false;

      String body = String.Empty;

      // HTML and RTF bodies are converted to text and conversion errors are swallowed; any type
      // left with an empty body falls back to BodyAsPlainText.
      switch (item.BodyType)
      {
        case BodyType.PlainText:
          body = item.Body;
          break;

        case BodyType.Html:
          try
          {
            if (!String.IsNullOrEmpty(item.Body))
            {
              Html2Txt html2Txt = new Html2Txt();
              body = html2Txt.Convert(item.Body);
            }
          }
          catch
          {
          }
          break;

        case BodyType.Rtf:
          try
          {
            if (!String.IsNullOrEmpty(item.Body))
            {
              // The RichTextBox parses the RTF, and its Text then yields the plain text.
              RichTextBox rtb = new RichTextBox();
              rtb.Rtf = item.Body; 
              System.Windows.Forms.Application.DoEvents(); 
              body = rtb.Text;
            }
          }
          catch
          {
          }
          break;
      }

      if (String.IsNullOrEmpty(body))
      {
        body = item.BodyAsPlainText;
      }

      // Both the body mask and the transport-header mask must pass.
      return (_CheckString(prm.BodyRegex, body) &&
          _CheckString(prm.HeaderRegex, item.TransportHeader));
    }

    private void _Notify()
    {
      _waitForm.Description = String.Format(
        Localizer.Action_SearchMail_Progress, _mailsCount, _processedFiles);

      // A false result from ReportProgress means the action was cancelled, and CancelException
      // unwinds the current work.
      if (!ReportProgress())
      {
        throw new CancelException();
      }
    }
  }
}
