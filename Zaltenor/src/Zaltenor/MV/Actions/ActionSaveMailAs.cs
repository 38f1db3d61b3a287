/*
 * Saves one mail to a file picked in a save dialog and remembers the chosen folder as the last
 * opened one. The filter offers the mail's own save format first, then all files, and the
 * suggested name comes from the link. Nothing is written when the target equals the source path;
 * otherwise errors show an Abort/Retry/Ignore box and Retry repeats the save.
 */
using System;
using Zaltenor.MV.Mail;
using Zaltenor.Forms;
using System.Windows.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;
using System.IO;

namespace Zaltenor.MV.Actions
{
	/// <summary> 
	/// Save e-mail to specific location.
	/// </summary>
	public class ActionSaveMailAs : Toys.Action
	{

		/// <summary>
		/// Create action from mail link.
		/// </summary>
		/// <param name="link"></param>
		public ActionSaveMailAs(MailLink link)
			: base(Localizer.Action_SaveMailAs_Name)
		{
			mailLink = link;
		}

		/// <summary>
		/// Save mail as...
		/// </summary>
		protected override void DoWork()
		{
			if (mailLink == null)
				return;

			// The save format is derived from the source format; an empty filter leaves only the
			// all-files entry.
			string formatFilterString = Zaltenor.Mail.Helper.GetFileFilterByFormat(Zaltenor.Mail.Helper.GetFormatForSaving(mailLink.SourceFormat));
			string all_files = global::Zaltenor.MV.Localizer.ActionSaveMailAs_DoWork_All_files__________;

			// show save dialog
			SaveFileDialog saveFile = new SaveFileDialog();
			saveFile.InitialDirectory = AppContext.GetSettings().LastOpenFolder;
			saveFile.Filter = string.IsNullOrEmpty(formatFilterString) ? all_files : formatFilterString + "|"+ all_files;
			saveFile.CheckPathExists = true;
			saveFile.FileName = this.mailLink.FileNameForSaving;

			if (saveFile.ShowDialog(Toys.Context.MainForm) != DialogResult.OK) 
				return;

			AppContext.GetSettings().LastOpenFolder = System.IO.Path.GetDirectoryName(saveFile.FileName);

			// Case-insensitive compare, so C:\Mail\a.eml and c:\mail\A.EML count as the same file
			// and nothing is written.
			if (String.Compare(mailLink.SourcePath, saveFile.FileName, true) != 0)
			{
				while (!String.IsNullOrEmpty(saveFile.FileName))
				{
					try
					{
						IMailItem iMailForSave = null;
						MailHeader mailHeader = mailLink as MailHeader;
						// Mails inside a container are fetched as full items through the header;
						// other formats are wrapped directly as a MessageMailItem.
						if (Zaltenor.Mail.Helper.IsMailContainer(mailHeader.SourceFormat))
                            iMailForSave  = Zaltenor.Mail.Helper.GetMailFromHeader(mailHeader);

                        else
                            iMailForSave = new MessageMailItem(mailHeader);

						iMailForSave.Save(saveFile.FileName);
					}
					catch (Exception ex)
					{
						Tracer.TraceException(ex, false, Toys.ErrorLevel.Warning);

						DialogResult res = NotifyBox.ShowError(ex.Message, null,
							MessageBoxButtons.AbortRetryIgnore);

						// Ignore gives up on this mail; Abort clears the file name and leaves;
						// Retry falls through to continue and tries the same path again.
						if (DialogResult.Ignore == res)
							break;

						if (DialogResult.Abort == res)
						{
							saveFile.FileName = String.Empty;
                            break;
						}
						continue;
					}
					// Reached only after a successful save.
					break;
				}
			}
		}
		#region Private members
		private MailLink mailLink;
		#endregion
	}
}
