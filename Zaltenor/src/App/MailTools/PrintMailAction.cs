/*
 * Prints or previews a set of mail items through one static PrintSettings object that all
 * instances share. DoWork clears any earlier content and calls Begin, then adds each mail with
 * AddMail and disposes it. It then calls End and, unless canceled, prints or previews. Outside
 * console mode a cancelable progress form is shown, and its Cancel event sets Canceled, which the
 * loop checks before each mail. The finally closes the form and releases all context references
 * even if adding a mail throws.
 */
using System;
using System.Collections.Generic;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MV;
using Zaltenor.Toys;

namespace App.MailTools
{
    using Dialogs;
    using Localizer = Zaltenor.MV.Localizer;

    internal class PrintMailAction : Zaltenor.Toys.Action
    {
        /// <summary>
        /// Shared across all instances and created lazily by GetPrintSettings, so a printer chosen
        /// through PrinterName carries over to later print actions.
        /// </summary>
        private static PrintSettings printSettings;
        private ICollection<IMailItem> messages;
        private bool useDefaultPrinter = true;
        private bool showPrintDialog = true;

        public PrintMailAction(ICollection<IMailItem> messages)
            : base(Localizer.Action_PrintMail_Name, Localizer.Action_PrintMail_Description)
        {
            this.OnlySingle = true;
            this.messages = messages;
        }

        public bool UseDefaultPrinter
        {
            get
            {
                return this.useDefaultPrinter;
            }
            set
            {
                this.useDefaultPrinter = value;
            }
        }

        public bool ShowPrintDialog
        {
            get
            {
                return this.showPrintDialog;
            }
            set
            {
                this.showPrintDialog = value;
            }
        }

        public string PrinterName
        {
            get
            {
                return (PrintMailAction.GetPrintSettings()).PrinterName;
            }
            set
            {
                // A null or empty name is ignored, keeping the printer already set.
                if (string.IsNullOrEmpty(value))
                    return;
                (PrintMailAction.GetPrintSettings()).PrinterName = value;
            }
        }

        protected static PrintSettings GetPrintSettings()
        {
            string dateFormat = Zaltenor.MV.AppContext.GetSettings().DateFormat;
            // The date format is read on every call but used only when the object is first
            // created; later calls return the existing object unchanged.
            if (printSettings == null)
                printSettings = new PrintSettings(dateFormat, true);
            return printSettings;
        }

        protected override void DoWork()
        {
            if (messages.Count > 0)
            {
                ProgressForm pleaseWaitForm;
                if (Zaltenor.Toys.Context.ConsoleMode)
                {
                    pleaseWaitForm = (ProgressForm)null;
                }
                else
                {
                    pleaseWaitForm = new ProgressForm();
                    pleaseWaitForm.Delayed = false;
                }
                try
                {
                    // Clearing before Begin drops mails left from an earlier run of the shared
                    // object.
                    if (printSettings != null)
                        printSettings.Clear();
                    PrintMailAction.GetPrintSettings().Begin();
                    ProgressForm progressForm1 = pleaseWaitForm;
                    if (progressForm1 != null)
                    {
                        progressForm1.CancelEnabled = true;
                        progressForm1.Cancel += new EventHandler<CancelOperationKeepProgressFormEventArgs>(OnCancel);
                        progressForm1.Show();
                    }
                    int num1 = 0;
                    foreach (IMailItem mailItem in (IEnumerable<IMailItem>)messages)
                    {
                        ProgressForm progressForm2 = pleaseWaitForm;
                        // Reported before the cancel check with a post-increment, so the first
                        // mail shows step 0 and the last shows Count - 1.
                        if (progressForm2 != null)
                            progressForm2.Progress(messages.Count, (long)num1++, mailItem.Header.Subject);
                        if (this.Canceled)
                            break;
                        PrintMailAction.GetPrintSettings().AddMail(mailItem);
                        mailItem.Dispose();
                    }
                    // End is called even after a cancel; the cancel only skips the printing step
                    // below.
                    PrintMailAction.GetPrintSettings().End();
                }
                finally
                {
                    ProgressForm progressForm1 = pleaseWaitForm;
                    if (progressForm1 != null)
                    {
                        progressForm1.Cancel -= new EventHandler<CancelOperationKeepProgressFormEventArgs>(OnCancel);
                        progressForm1.Close();
                    }
                    Zaltenor.Toys.Context.ReleaseAllReferences();
                }
                if (this.Canceled)
                    return;
                // UseDefaultPrinter true opens the print preview; false prints directly, with the
                // print dialog if ShowPrintDialog is set.
                if (this.UseDefaultPrinter)
                    PrintMailAction.GetPrintSettings().PrintPreview();
                else
                    PrintMailAction.GetPrintSettings().Print(this.ShowPrintDialog);
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            this.Canceled = true;
        }
    }
}
