/*
 * Deletes the mail files behind a set of links after the user confirms, either to the recycle bin
 * or permanently. DoWork asks once with the item count, then walks the links behind a cancelable
 * progress form, releasing each file's readers before deleting it. A link from a PST, OST or NSF
 * container stops the whole run with a notice and marks the action canceled, while files handled
 * before it stay deleted. A failed delete is traced and the loop moves on to the next link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.MV;
using Zaltenor.Toys;
using Localizer = Zaltenor.MV.Localizer;

namespace App.MailTools
{
    internal class DeleteMailAction : Zaltenor.Toys.Action
    {
        private ICollection<MailLink> mailLinks;
        /// <summary>
        /// Set by the constructor; true sends files to the recycle bin, false removes them with
        /// File.Delete.
        /// </summary>
        private bool useRecycleBin = true;

        public DeleteMailAction(ICollection<MailLink> links, bool useRecycleBin)
            : base(Localizer.Action_DeleteMail_Name, Localizer.Action_DeleteMail_Description)
        {
            this.mailLinks = links;
            this.useRecycleBin = useRecycleBin;
        }

        protected override void DoWork()
        {
            // An empty collection shows no question and deletes nothing.
            if (this.mailLinks.Count > 0)
            {
                if (NotifyBox.ShowQuestion(string.Format(Localizer.Action_DeleteMail_Ask, (object)this.mailLinks.Count), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    this.Canceled = true;
                }
                else
                {
                    ProgressForm progressForm = new ProgressForm();
                    progressForm.CancelEnabled = true;
                    progressForm.Delayed = false;
                    progressForm.Show();
                    try
                    {
                        int num = 0;
                        foreach (MailLink mailLink in (IEnumerable<MailLink>)this.mailLinks)
                        {
                            // Counted before the work, so the report for the last link reaches
                            // Count, e.g. 3 of 3.
                            ++num;
                            if (mailLink.SourceFormat == MailFileFormat.PST || mailLink.SourceFormat == MailFileFormat.OST || mailLink.SourceFormat == MailFileFormat.NSF)
                            {
                                NotifyBox.ShowQuestion(Localizer.Action_DeleteMail_NotSingle, MessageBoxButtons.OK);
                                this.Canceled = true;
                                break;
                            }
                            try
                            {
                                // Readers for this path are released first so that none of them
                                // still holds the file when it is removed.
                                MailReaderManager.Instance.ReleaseReaders(mailLink.SourcePath);
                                if (this.useRecycleBin)
                                {
                                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(mailLink.SourcePath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                                }
                                else
                                {
                                    File.Delete(mailLink.SourcePath);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors are traced and the loop continues, so one failing file
                                // doesn't stop the rest.
                                Tracer.TraceException(ex, true, ErrorLevel.Error);
                            }
                            // A true return from Progress ends the loop and leaves the remaining
                            // links untouched.
                            if (progressForm.Progress((long)this.mailLinks.Count, (long)num, mailLink.SourcePath))
                            {
                                break;
                            }
                        }
                    }
                    finally
                    {
                        progressForm.Close();
                    }
                }
            }
        }
    }
}
