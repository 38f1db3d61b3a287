/*
 * Exports a selection of mails into one PDF chosen through a save dialog, appending to that PDF
 * when it already exists. The constructor trims the selection to 50 mails without a full license
 * and prepares a cancelable progress form. DoWork asks for the target, runs the ExportManager with
 * a lazily built single-file PDF profile into a temporary folder, then moves or merges the result.
 * Export progress events are rewritten into "Exporting mail N / M" text before reaching the
 * progress form. Completed is raised whether the export ends by success, error, cancel or a
 * dismissed dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Zaltenor.Export;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.SmartFormats;
using Zaltenor.Toys;
using Activation;
using App.Resources;

namespace App.MailTools
{
	/// <summary>
	/// Allow to export some selected mails.
	/// </summary>
	class ExportMailsAction2 : Zaltenor.Toys.Action
	{
		/// <summary>
		/// Raised once DoWork finishes, including when the save dialog is dismissed; null means
		/// nobody listens.
		/// </summary>
		public System.Action Completed;
		public ExportMailsAction2(ICollection<IMailItem> toExport)
			: base(Zaltenor.MV.Localizer.Action_ExportMails_Name)
		{
            // Without a full license only the first 50 mails, in the collection's enumeration
            // order, are kept, after a warning. For 120 selected mails the counter falls from 50
            // to 0 and the loop stops after the 50th add.
            if (Activation.LicenseService.GetLicenseLevel() != LicenseStatus.Full && toExport.Count > 50)
            {
                Zaltenor.Toys.NotifyBox.ShowWarning(Zaltenor.MV.Localizer.Action_ExportMails_Only50);
                mails = new List<IMailItem>();
                int iCount = 50;
                foreach (IMailItem iMailItem in toExport)
                {
                    mails.Add(iMailItem);
                    iCount -= 1;
                    if (iCount == 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                // With a full license, or 50 or fewer mails, the caller's collection itself is
                // stored rather than a copy.
                mails = toExport;
            }
			
            // The form shows at once rather than delayed, and its cancel button is wired to the
            // export manager in DoWork.
            progressForm = new ProgressForm(Zaltenor.MV.Localizer.Action_ExportMails_Progress);
			progressForm.CancelEnabled = true;
			progressForm.Delayed = false;
		}

		/// <summary>
		/// Mails to export; its Count also sets the total for the final assembling step.
		/// </summary>
		private ICollection<IMailItem> mails;
		private ExportProfile exportProfile;
		private ExportManager exportManager;
		private ProgressForm progressForm;

		private void InitExportProfile()
		{
			// The profile is built on first use and reused by later runs of this action; each run
			// only replaces its output file name.
			if (exportProfile == null)
			{
				var profile = ExportManager.CreateDefaultProfile();	// Obtain default profile without custom properties.
				profile.Format = ExportFormat.PDF.GetDescription();
				var dummyProfile = new ExportProfile();
				profile.FormatProperties = dummyProfile.GetDefaultProperties(profile.Format);
				profile.Method = ExportProfile.epMethod.SingleFile;
				// The target folder and merge temp folder are left empty and the store file name
				// starts as the last opened folder; DoWork then sets the export file name to a
				// temporary path.
				profile.MethodProperties.SetPropertyValue(StringTable.ExportTargetFolderKey(), "");
				profile.StoreProperties.SetPropertyValue(StringTable.ExportStoreFileNameKey(), Zaltenor.MV.AppContext.GetSettings().LastOpenFolder);
				profile.MiscProperties.SetPropertyValue(StringTable.ExportMergeTempFolderKey(), "");
				profile.AttachmentPolicy = ExportAttachmentAction.Embed;
				exportProfile = profile;
			}
		}

		void progressForm__exportManager_ExportProgress(object sender, ProgressStatusEventArgs e)
		{
			string s = e.Status.Text;
			// The pattern captures everything after the first '|' in the status text: for "x|Re:
			// Report" at step 3 of 10, group 1 is "Re: Report" and the text becomes "Exporting
			// mail 3 / 10|Re: Report".
			string ap = "(?:.*?)\\|(.*)";
			Match m = Regex.Match(s, ap, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			
			// Group 0 plus the one capture group make Groups.Count 2 whenever the match succeeds,
			// so the test rests on m.Success; text without a '|' gets only the counter.
			if (m.Success && m.Groups.Count==2){
				e.Status.Text = "Exporting mail " + e.Status.Step.ToString() + " / " + e.Status.Total.ToString() + "|" + m.Groups[1].Value;
			}else{
				e.Status.Text = "Exporting mail " + e.Status.Step.ToString() + " / " + e.Status.Total.ToString() + "";
			}
			progressForm.Progress(sender, e);
		}

		private void ReportAssemblingProgress()
		{
			ProgressStatusEventArgs args = new ProgressStatusEventArgs();
			// Shows one step past the per-mail steps: for 10 mails Total and Step are both 11,
			// displayed as "11 / 11" with the PDF assembling message.
			args.Status.Total = mails.Count + 1;
			args.Status.Step = args.Status.Total;
			args.Status.Text = "Exporting mail " + args.Status.Step.ToString() + " / " + args.Status.Total.ToString() + "|" + Zaltenor.Export.Localizer.EM_ProgressAssemblingPdf;
			progressForm.Progress(this, args);
		}

		protected override void DoWork()
		{
			SaveFileDialog d = new SaveFileDialog();
			d.InitialDirectory = Zaltenor.MV.AppContext.GetSettings().LastOpenFolder;
			d.Filter = StringTable.PdfSaveFilter();
			// No overwrite prompt, because an existing file is not replaced but merged with the
			// new export.
			d.OverwritePrompt = false;

			// A dismissed dialog still raises Completed and returns before the progress form is
			// shown or any temp folder exists.
			if (d.ShowDialog(Zaltenor.Toys.Context.MainForm) != DialogResult.OK) { if (Completed != null) Completed(); return; }
			Zaltenor.MV.AppContext.GetSettings().LastOpenFolder = Path.GetDirectoryName(d.FileName);

			// Create new temp pdf.
			string tmpDir = null;
			// Decided before exporting: a missing target means the temporary PDF is simply moved
			// into place, while an existing one takes the merge path below.
			bool	rename = !File.Exists(d.FileName);
					
			progressForm.Show((IWin32Window)Zaltenor.Toys.Context.MainForm);
			// The manager and its two event links are set up only when no manager exists yet; the
			// finally block removes those links after each run.
			if (exportManager == null)
			{
				exportManager = new ExportManager(Zaltenor.MV.AppContext.DateFormat,
							Zaltenor.MV.AppContext.ExportTimeout, Zaltenor.MV.AppContext.ExportThreadsCount);

                exportManager.ExportProgress += progressForm__exportManager_ExportProgress;
				progressForm.Cancel += exportManager.StopExport;
			}

			try
			{
				// Create export profile for single pdf file export.
				InitExportProfile();

				// The export goes to a GUID-named PDF in a fresh temp folder, so the chosen file
				// is not touched until the export has finished.
				tmpDir = Zaltenor.Toys.TempFolder.CreateFolder();
				string tmpFileName = Path.Combine(tmpDir, Guid.NewGuid().ToString() + ".pdf");
				// assign new path for temporary PDF with the same name as the attempted to store PDF file.
				exportProfile.MethodProperties.SetPropertyValue(StringTable.ExportFileNameKey(), tmpFileName);
                exportManager.DoExport(mails, exportProfile);
				ReportAssemblingProgress();

				if (rename)
				{
					try
					{
						// If the target appeared after the dialog it is deleted so the move can
						// succeed; any failure falls back to a time-suffixed name in the same
						// folder.
						if (File.Exists(d.FileName))
							File.Delete(d.FileName);

						File.Move(tmpFileName, d.FileName);
					}
					catch
					{
						string dirFullPath = Path.GetDirectoryName(d.FileName);
						string aNewFileName = new ExportHelper().AddSuffixToFilename(dirFullPath, Path.GetFileName(d.FileName), StringTable.SuffixTimeFormat(), null, false);
						File.Move(tmpFileName, Path.Combine(dirFullPath, aNewFileName));
					}
					// Returning here still runs the finally block, which raises Completed, deletes
					// the temp folder and closes the progress form.
					return;
				}

				// Try to merge old and new PDFs.
				IAccumulator accumulator = Factory.GetAccumulator(".pdf",null);
				accumulator.AppendFile(d.FileName);
				accumulator.AppendFile(tmpFileName);
				
				//Temporary Combined PDF
				string tmpCombinedFileName=Path.Combine(tmpDir, Guid.NewGuid().ToString() + ".pdf");
				// The merged result is saved to another temporary file, so the original stays
				// intact until the final move.
				accumulator.Save(tmpCombinedFileName);

				// Now try to overwrite the destinated pdf file.
				try
				{
					if (File.Exists(d.FileName))
						File.Delete(d.FileName);

					File.Move(tmpCombinedFileName, d.FileName);
				}
				catch
				{
					// If moving the merged PDF into place fails it is kept under a time-suffixed
					// name next to the target; a failure of that move falls to the general handler
					// below.
					string dirFullPath= Path.GetDirectoryName(d.FileName);
					string aNewFileName = new ExportHelper().AddSuffixToFilename(dirFullPath, Path.GetFileName(d.FileName), StringTable.SuffixTimeFormat(), null, false);
					File.Move(tmpCombinedFileName, Path.Combine(dirFullPath, aNewFileName));
				}
			}
			catch (Zaltenor.Toys.CancelException)
			{
				// A cancelled export ends silently; cleanup still happens in finally.
				return;
			}
			catch (Exception ex)
			{
				// Other errors are traced as warnings and shown to the user; the action does not
				// rethrow.
				Zaltenor.Toys.Tracer.TraceException(ex, false, ErrorLevel.Warning);
				Zaltenor.Toys.NotifyBox.ShowError(ex.Message, Zaltenor.Toys.Localizer.Error);
			}
			finally
			{
				if (Completed != null)
					Completed();

				try
				{
					// Deletion errors are swallowed, including when tmpDir is still null because
					// the failure came before the temp folder was made.
					Directory.Delete(tmpDir, true);
				}
				catch
				{
				}
			
				// The event links are removed and the form closed on every path that reached the
				// progress form.
				progressForm.Cancel -= exportManager.StopExport;
				exportManager.ExportProgress -= progressForm__exportManager_ExportProgress;
				progressForm.Close();
			}
		}
	}
}
