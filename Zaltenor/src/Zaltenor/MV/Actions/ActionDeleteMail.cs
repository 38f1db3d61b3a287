/*
 * Deletes the files behind a set of mail links after a yes/no confirmation, with a cancellable
 * progress form shown meanwhile. Each link's SourcePath is either sent to the Recycle Bin or
 * deleted permanently, depending on the constructor flag. A failure on one file is traced as a
 * warning and the loop goes on to the next. A link from a PST, directory or RAR source stops the
 * whole run and marks it canceled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.Forms;
using Microsoft.VisualBasic.FileIO;

namespace Zaltenor.MV.Actions
{
    public class ActionDeleteMail : Zaltenor.Toys.Action
    {
        ICollection<MailLink> _items;
        private bool _withRecycleBin = true;

        public ActionDeleteMail(ICollection<MailLink> items, bool withRecycleBin)
            : base(Localizer.Action_DeleteMail_Name, Localizer.Action_DeleteMail_Description)
        {
            _items = items;
            _withRecycleBin = withRecycleBin;
        }
        

        protected override void DoWork()
        {
            // An empty collection returns at once, without a question and without setting
            // Canceled.
            if (_items.Count <= 0) return;
            DialogResult result = NotifyBox.ShowQuestion(
                 string.Format(Localizer.Action_DeleteMail_Ask, _items.Count),
                 MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                // Answering No deletes nothing and leaves the action flagged as canceled.
                Canceled = true;
                return;
            }

            
            ProgressForm form = new ProgressForm();
            form.CancelEnabled = true;
            form.Delayed = false;
            form.Show();
            try
            {
                int index = 0;
                foreach (MailLink link in _items)
                {
                    index++;
                    // This check runs per link inside the loop. Links before the first PST,
                    // directory or RAR entry are already deleted when the run stops here.
                    if (link.SourceFormat == MailFileFormat.Pst || 
                        link.SourceFormat == MailFileFormat.Directory ||
                        link.SourceFormat == MailFileFormat.Rar)
                    {
                        NotifyBox.ShowQuestion(Localizer.Action_DeleteMail_NotSingle, MessageBoxButtons.OK);
                        Canceled = true;
                        return;
                    }

                    try
                    {
                        if ( _withRecycleBin )
                            FileSystem.DeleteFile(link.SourcePath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                        else
                            File.Delete(link.SourcePath);
                    }
                    catch (Exception ex)
                    {
                        Tracer.TraceException(ex, true, ErrorLevel.Warning);
                    }
                    // Progress receives the total and the current index, for example 3 and 10
                    // after the third of ten links. A true return breaks out of the loop and
                    // leaves the remaining files, without setting Canceled.
                    if (form.Progress(_items.Count, index, link.SourcePath))
                        break;
                }
            }
            finally
            {
                // Closing in finally also covers the early return for a PST, directory or RAR link
                // and any exception.
                form.Close();
            }
        }
    }
}
