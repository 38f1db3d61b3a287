/*
 * Exports a list of mail items through a named export profile into an output directory. DoWork
 * looks the profile up by ProfileName, then runs the export either in console mode, printing
 * percentages to the console, or behind a cancelable progress form in the window. Each path builds
 * a fresh ExportManager from the application's date format, timeout and thread count. It wires the
 * manager's progress event for the run and unwires it afterwards, and treats a CancelException as
 * a clean stop rather than an error. On failure the console path raises ErrorException, while the
 * window path shows a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zaltenor.Export;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MV;
using Zaltenor.Toys;

namespace App.MailTools
{
    using App.Resources;
    using Localizer = Zaltenor.MV.Localizer;

    internal class ExportMailsAction : Zaltenor.Toys.Action
    {
        private List<IMailItem> messages;
        /// <summary>
        /// Empty by default, which leaves the profile null: the console path then fails and the
        /// window path returns.
        /// </summary>
        private string profileName = string.Empty;
        private Dictionary<string, string> profileProperties = new Dictionary<string, string>();
        private string outputDir = string.Empty;

        public ExportMailsAction(List<IMailItem> messages, string outputDir)
            : base(Localizer.Action_ExportMails_Name, Localizer.Action_ExportMails_Description)
        {
            this.messages = messages;
            this.outputDir = outputDir;
        }

        public string ProfileName
        {
            get
            {
                return profileName;
            }
            set
            {
                profileName = value;
            }
        }

        protected override void DoWork()
        {
            ExportProfile Profile = null;
            if (!string.IsNullOrEmpty(profileName))
            {
                Profile = ExportManager.GetProfile(profileName);
                if (Profile != null)
                {
                    foreach (KeyValuePair<string, string> keyValuePair in (IEnumerable<KeyValuePair<string, string>>)profileProperties)
                        Profile.SetProperty<string>(keyValuePair.Key, keyValuePair.Value);
                }
            }
            if (Context.ConsoleMode)
            {
                // A missing profile in console mode is an error carrying the profile name, while
                // the window path below just returns without a notice.
                if (Profile == null)
                    throw new ErrorException(StringTable.CachedString1460() + profileName);
                ExportInConsole(Profile);
            }
            else
            {
                if (Profile == null)
                    return;
                ExportWithProgressForm(Profile);
            }
        }

        private void OnConsoleProgress(object sender, ProgressStatusEventArgs e)
        {
            // Percent is Step over Total times 100, rounded half up by adding 0.5 before the int
            // cast: step 2 of 3 gives 66.67, then 67.17, printed as 67.
            float num = (float)e.Status.Step / (float)e.Status.Total * 100f;
            Console.WriteLine(StringTable.CachedString1461(), (object)(int)((double)num + 0.5), (object)e.Status.Text);
        }

        /// <summary>
        /// Returns true only when the export ran to the end; cancel gives false, other errors are
        /// traced and raised as ErrorException.
        /// </summary>
        private bool ExportInConsole(ExportProfile P)
        {
            bool flag = false;
            ExportManager exportManager = new ExportManager(Zaltenor.MV.AppContext.DateFormat, Zaltenor.MV.AppContext.ExportTimeout, Zaltenor.MV.AppContext.ExportThreadsCount);
            exportManager.OutputDir = outputDir;
            exportManager.ExportProgress += new EventHandler<ProgressStatusEventArgs>(OnConsoleProgress);
            try
            {
                exportManager.DoExport((ICollection<IMailItem>)messages, P);
                flag = true;
            }
            catch (CancelException)
            {
                Console.WriteLine(StringTable.CachedString1462());
                flag = false;
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex);
                throw new ErrorException(ex.Message);
            }
            finally
            {
                // The handler is detached whether the export finished, was canceled or failed, so
                // the manager no longer calls into this action.
                exportManager.ExportProgress -= new EventHandler<ProgressStatusEventArgs>(OnConsoleProgress);
            }
            return flag;
        }

        /// <summary>
        /// Returns true only when DoExport finishes; a cancel gives false quietly, and any other
        /// exception is traced and shown to the user in a message box, also giving false.
        /// </summary>
        private bool ExportWithProgressForm(ExportProfile P)
        {
            bool flag = false;
            using (ProgressForm progress = new ProgressForm(Localizer.Action_ExportMails_Progress))
            {
                progress.CancelEnabled = true;
                progress.Delayed = false;
                ((Form)progress).Show(Context.MainForm);
                ExportManager exportManager = new ExportManager(Zaltenor.MV.AppContext.DateFormat, Zaltenor.MV.AppContext.ExportTimeout, Zaltenor.MV.AppContext.ExportThreadsCount);
                // The two wirings form a loop: the manager reports into the form, and the form's
                // Cancel calls StopExport on the manager; both are undone in the finally before
                // the using block disposes the form.
                exportManager.ExportProgress += new EventHandler<ProgressStatusEventArgs>(progress.Progress);
                progress.Cancel += new EventHandler<CancelOperationKeepProgressFormEventArgs>(exportManager.StopExport);
                try
                {
                    exportManager.DoExport((ICollection<IMailItem>)messages, P);
                    flag = true;
                }
                catch (CancelException)
                {
                    flag = false;
                }
                catch (Exception ex)
                {
                    Tracer.TraceException(ex);
                    NotifyBox.ShowError(ex.Message);
                }
                finally
                {
                    progress.Cancel -= new EventHandler<CancelOperationKeepProgressFormEventArgs>(exportManager.StopExport);
                    exportManager.ExportProgress -= new EventHandler<ProgressStatusEventArgs>(progress.Progress);
                }
            }
            return flag;
        }

        private void OnProgress(object sender, ProgressStatusEventArgs e)
        {
            if (!this.NeedToReport)
                return;
            this.Progress.Total = e.Status.Total;
            this.Progress.Step = e.Status.Step;
            this.Progress.Text = StringTable.CachedString1463() + this.Progress.Step.ToString() + StringTable.CachedString1464() + this.Progress.Total.ToString() + StringTable.CachedString1465();
            if (this.ReportProgress())
                return;
            e.Canceled = true;
        }
    }
}
