using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Zaltenor.Toys;
using Zaltenor.Mail;
using Zaltenor.MV.Mail;
using Zaltenor.Forms;

namespace Zaltenor.MV.Actions
{
	/// <summary> 
	/// Save e-mail to specific location.
	/// </summary>
	public class ActionSaveMail : Toys.Action
	{
		/// <summary>
		/// Create action from mail link.
		/// </summary>
		/// <param name="link"></param>
		public ActionSaveMail(MailLink link)
			: base(Localizer.Action_SaveMail_Name)
		{
			items = new MailLink[] { link } ;
		}

		/// <summary>
		/// Create action from mail links (more than one)
		/// </summary>
		/// <param name="links">links to mails</param>
		public ActionSaveMail(MailLink[] links)
			: base(Localizer.Action_SaveMail_Name)
		{
			items = links;
		}

		/// <summary>
		/// Save mail(s) as.
		/// </summary>
		protected override void DoWork()
		{
			if (items.Length == 0) return;
			
			// Init and show save dialog.
			FolderBrowserDialog d = new FolderBrowserDialog();
			d.SelectedPath = AppContext.GetSettings().LastOpenFolder;
			d.Description = Localizer.Action_SaveMail_FolderChoose;

			if (d.ShowDialog(Toys.Context.MainForm) != DialogResult.OK) return;

			AppContext.GetSettings().LastOpenFolder = d.SelectedPath;

			using (ProgressForm form = new ProgressForm())
			{
				form.Show();

				// Obtain list of mails to save.
				List<MailHeader> headers = new List<MailHeader>();

				// Each link is cast with 'as', so a link that is not a MailHeader goes into the
				// list as null.
				foreach (MailLink item in items)
					headers.Add(item as MailHeader);

				ICollection<IMailItem> mails = Zaltenor.Mail.Helper.GetMailCollectionFromHeaders(headers);

				// Save all mails.
				foreach (IMailItem item in mails)
				{
					string fileNameForSaving = Path.GetFileName(item.Header.FileNameForSaving);
					string newFullPath = Path.Combine(d.SelectedPath, fileNameForSaving);

					// Move mail into new location only when source and destination paths are different.
					if (String.Compare(item.Header.SourcePath, newFullPath, true) != 0)
					{
						while (true)
						{
							try
							{
								// An existing target gets an indexed unique name rather than being
								// overwritten.
								if (File.Exists(newFullPath))
								{
									// File already exist in the target dir, we need to fit it in
									newFullPath = Folders.GetUniquePathWithIndex(newFullPath);
								}
								item.Save(newFullPath);
								break;
							}
							catch (Exception ex)
							{
								Tracer.TraceException(
								 ex, false, Toys.ErrorLevel.Warning);

								// Retry runs the loop again with the same path, Ignore skips this
								// mail, and Abort stops the whole batch.
								DialogResult res = NotifyBox.ShowError(ex.Message, null,
									MessageBoxButtons.AbortRetryIgnore);

								if (DialogResult.Ignore == res)
									break;

								if (DialogResult.Abort == res)
								{
									// Clearing SelectedPath marks an abort, and the check below
									// ends DoWork on it.
									d.SelectedPath = String.Empty;
									break;
								}
							}
						}
						if (String.IsNullOrEmpty(d.SelectedPath))
							return;
					}
				}
			}
		}

		#region Private members
		private MailLink[] items;
		#endregion
    }
}
