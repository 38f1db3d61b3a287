/*
 * Builds one new outgoing message that carries existing mails as attachments. DoWork does nothing
 * for an empty list, refuses more than 50 mails with a warning, and builds the subject. It then
 * tries the Outlook route and, if that throws, the Simple MAPI route. If both throw, it raises one
 * error holding both messages. The Simple MAPI route saves each mail to a temporary file under a
 * cancellable progress form, then hands the saved paths to SimpleMapi.Send while a wait form is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Zaltenor.Mail;
using Zaltenor.Forms;
using Zaltenor.Toys;
using Redemption;

namespace Zaltenor.MV.Actions
{
	/// <summary>
	/// Создает новое письмо, содержащее приложенные существующие письма.
	/// </summary>
	public class ActionForward : Zaltenor.Toys.Action
	{
#region Public Methods
		public ActionForward(IList<MailHeader> headers) :
			base(Localizer.Action_Forward_Name, Localizer.Action_Forward_Description)
		{
			_headers = headers;
		}

		protected override void DoWork()
		{
			// Ничего не делать.
			if (_headers.Count < 1) return;

			// Ограничим количество писем.
			if (_headers.Count > 50)
			{
				// The limit is strict: exactly 50 headers still proceed, and 51 only shows the
				// warning and returns without sending.
				NotifyBox.ShowWarning(Localizer.Action_Forward_MoreThan50);
				return;
			}

			string subject = Localizer.Action_Forward_NameSubject;
			// With one header the subject is the prefix plus that mail's subject. With, say, 3
			// headers it is the prefix + "3" + the second localized suffix.
			if (_headers.Count == 1)
				subject += _headers[0].Subject;
			else
				subject = subject + _headers.Count.ToString() + Localizer.Action_Forward_NameSubject2;


			// Each route's exception message is kept for the combined error below; a route that
			// returns normally ends DoWork before these are read.
			string oe_error = string.Empty;
			string sm_error = string.Empty;

			try
			{
				_ForwardByMAPI(subject);
				return;
			}
			catch (Exception e)
			{
				Tracer.TraceException(e, false, ErrorLevel.Debug);
				oe_error = e.Message;
			}

			try
			{
				_ForwardBySimpleMAPI(subject);
				return;
			}
			catch (Exception e)
			{
				Tracer.TraceException(e, false, ErrorLevel.Debug);
				sm_error = e.Message;
			}

			// Reached only when both routes threw, so the text lists both failure messages.
			throw new ErrorException(Localizer.Action_Forward_Error + Environment.NewLine +
				"Outlook API: " + oe_error + Environment.NewLine +
				"Simple MAPI: " + sm_error + Environment.NewLine);
		}
#endregion Public Methods

#region Protected Methods
		private ProgressForm _CreateProgressForm()
		{
			ProgressForm result = new ProgressForm();
			result.Caption = Localizer.Action_Forward_Progress;
			// Cancel is offered because the saving loop checks Canceled after each mail.
			result.CancelEnabled = true;
			return result;
		}
		private WaitForm _CreateWaitForm()
		{
			WaitForm result = new WaitForm();
			result.Caption = Localizer.Action_Forward_Send;
			return result;
		}

		private void _ForwardByMAPI(string subject)
		{
			
		}

		private void _ForwardBySimpleMAPI(string subject)
		{
			List<String> mails = new List<string>();
			ProgressForm progress = _CreateProgressForm();
			progress.Show();
			try
			{
				int counter = 0;
				foreach (MailHeader mail in _headers)
				{
					this._ProcessMail(mail, mails);
					// The counter is passed before it is incremented, so the first report is
					// (Count, 0, subject). On cancel the method returns inside the try, the
					// finally closes the form, and nothing is sent.
					progress.Progress(_headers.Count, counter++, mail.Subject);
					if (progress.Canceled) return;
				}
			}
			finally
			{
				progress.Close();
			}

			// If no saved file was found on disk, no send is attempted.
			if (mails.Count > 0)
			{
				WaitForm wait = _CreateWaitForm();
				wait.Show();
				try
				{
					// Вызов MAPI
					string[] dummy = new string[] { };
					string dummy_name2 = string.Empty;

					// Send gets an empty name and empty arrays for its other string-array
					// arguments, with the saved paths as attachments. A false result is raised and
					// at once caught below. Like any other exception from Send, it is traced as a
					// warning and not passed up to DoWork.
					if (!SimpleMapi.Send(dummy_name2, subject, dummy, dummy, mails.ToArray(), true))
					{
                        throw new ErrorException(Localizer.Action_Forward_SendError);
						
                    }
				}
				catch (Exception e)
				{
					Tracer.TraceException(e, true, ErrorLevel.Warning);
				}
				finally
				{
					wait.Close();
				}
			}
		}

		private RDOMail _PrepareByMAPI(RDOSession rdo, string subject, ProgressForm form)
		{
			RDOMail result = null;
			RDOFolder draftFolder = rdo.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
			result = draftFolder.Items.Add(rdoItemType.olMailItem);
			result.Subject = subject;

			int counter = 0;
			foreach (MailHeader hdr in _headers)
			{
				this._ProcessMail(result, draftFolder, hdr);
				form.Progress(_headers.Count, counter++, result.Subject);
				if (form.Canceled) return null;
			}

			return result;
		}

		private void _ProcessMail(RDOMail mail, RDOFolder folder, MailHeader hdr)
		{
			if (hdr.SourceFormat != MailFileFormat.MAPI)
			{
				mail.Attachments.Add(hdr.SourcePath, null, null, null);
			}
			else
			{
				string dest = TempFolder.CreateFolder();
				string filename = Helper.PrepareMailFilename(hdr);
				string path = System.IO.Path.Combine(dest, filename);

				AppContext.MailManager.SaveMail(hdr, path);
				mail.Attachments.Add(path, null, null, null);
			}
		}

		private void _ProcessMail(MailHeader mail, ICollection<string> attachments)
		{
			// A temporary folder is requested for each mail saved.
			string path = TempFolder.CreateFolder();

			string filename;
			// MAPI mails get the source file name + "-" + EntryId + the message extension; other
			// formats keep their source file name.
			if (mail.SourceFormat == MailFileFormat.MAPI)
			{
				filename = System.IO.Path.GetFileName(mail.SourcePath) + "-" + mail.EntryId + Helper.MsgExtension;
			}
			else
			{
				filename = System.IO.Path.GetFileName(mail.SourcePath);
			}
			string filepath = System.IO.Path.Combine(path, filename);
			// When the combined path exceeds 254 characters, the name is cut to its first 8
			// characters plus its extension, e.g. "quarterly-report.eml" becomes "quarterl.eml".
			if (filepath.Length > 254)
			{
				filename = filename.Substring(0, 8) + System.IO.Path.GetExtension(filename);
			}

			Folders folder = new Folders();
			// The name is converted after the length check, and the path is rebuilt from the
			// converted name.
			filename = folder.GetEncodingSafePath(filename);
			filepath = System.IO.Path.Combine(path, filename);

			AppContext.MailManager.SaveMail(mail, filepath);
			// Only files that actually exist after SaveMail are collected for sending.
			if (System.IO.File.Exists(filepath))
				attachments.Add(filepath);
		}

		private void ConvertStringToFilename(ref string filename)
		{
			filename = System.Text.RegularExpressions.Regex.Replace(filename, "[^\\w\\._]+", "-");
		}
#endregion Protected Methods

#region Private Variables
		private IList<MailHeader> _headers = null;
#endregion Private Variables
	}
}
