/*
 * Carries out one attachment command per run, chosen by OpenAttachmentType: open, open with, save
 * to a folder, save as, or save all. Opening first saves the attachment into a new temp folder,
 * then asks before running executables, opens mail files in this application and hands anything
 * else to the shell. The save commands remember the last chosen folder in a static field shared by
 * every instance for the life of the process.
 */
using System.Windows.Forms;
using Zaltenor.Toys;
using Zaltenor.Mail;
using System.IO;
using App.Resources;

namespace Zaltenor.MV.Actions;

public class ActionProcessAttachment : Action
{
    /// <summary>
    /// Static, so the folder picked in one save becomes the starting folder for every later save
    /// dialog; it starts as an empty string.
    /// </summary>
    private static string _attachmentPath = string.Empty;
    OpenAttachmentType _openType;
    IMailItem _mail;
    /// <summary>
    /// Stays -1 when the two-argument constructor is used; only SaveAttachmentAll ignores it, every
    /// other command passes it to the mail unchanged.
    /// </summary>
    private int _index = -1;

    public ActionProcessAttachment(IMailItem mail, OpenAttachmentType action)
        : base(Localizer.Action_OpenAtt_Name)
    {
        _openType = action;
        _mail = mail;
    }

    public ActionProcessAttachment(IMailItem mail, int attachmentIndex, OpenAttachmentType action)
        : base(Localizer.Action_OpenAtt_Name)
    {
        _openType = action;
        _mail = mail;
        _index = attachmentIndex;
    }

    protected override void DoWork()
    {
        // Values not listed fall to default and do nothing.
        switch (_openType)
        {
            case OpenAttachmentType.Open:
                OpenAttachment();
                break;
            case OpenAttachmentType.OpenWith:
                OpenAttachmentWith();
                break;
            case OpenAttachmentType.Save:
                SaveAttachment();
                break;
            case OpenAttachmentType.SaveAs:
                SaveAttachmentAs();
                break;
            case OpenAttachmentType.SaveAll:
                SaveAttachmentAll();
                break;
            default:
                break;
        }
    }

    private void PrepareAttachment()
    {
    }


    private void OpenAttachment()
    {
        try
        {
            PrepareAttachment();
            // Path.GetFileName in GetAttachmentLeafName drops any directory part of the stored
            // attachment name, so the file lands directly in the new temp folder.
            string fullpath = Path.Combine(TempFolder.CreateFolder(), GetAttachmentLeafName(_index));
            _mail.SaveAttachment(_index, fullpath);
            // The executable check comes first, so an executable attachment is never tested as a
            // mail file.
            if (ShellExecute.IsExecFileName(fullpath))
            {
                ExecuteFile(fullpath);
            }
            else if (Helper.IsMailFile(fullpath, false))
            {
                Zaltenor.Mail.MailFileFormat mfFormat = Helper.GetFileTypeByExtension(fullpath);

                // Msg, Eml, Mh and MailDir files open in this process through ActionOpenPaths;
                // other mail formats start this executable again with the path wrapped in the same
                // string-table text on both sides.
                if (mfFormat == MailFileFormat.Msg || mfFormat == MailFileFormat.Eml ||
                    mfFormat == MailFileFormat.Mh || mfFormat == MailFileFormat.MailDir)
                {
                    new ActionOpenPaths(new string[] { fullpath }, null)
                    {
                        OpenFromCommandLine = true,
                        OpenAttachment = true
                    
                    }.Run();
                }
                else
                {
                    ShellExecute.Open(System.Reflection.Assembly.GetExecutingAssembly().Location,
                                        StringTable.CachedString1419() + fullpath + StringTable.CachedString1419());

                }
            }
            else
            {
                ShellExecute.Open(fullpath);
            }
        }
        catch (System.ComponentModel.Win32Exception e)
        {
            // Native error 1155 falls back to OpenAttachmentWith, which saves the attachment again
            // into another temp folder; every other Win32 error shows a message.
            if (1155 == e.NativeErrorCode)
            {
                OpenAttachmentWith();
            }
            else
            {
                NotifyBox.ShowError(Localizer.Action_OpenAtt_CantOpenAttachment, e.Message);
            }
        }
        catch (System.Exception exException)
        {
            NotifyBox.ShowError(Localizer.Action_OpenAtt_CantOpenAttachment, exException.Message);
        }
    }

    private void OpenAttachmentWith()
    {
        try
        {
            PrepareAttachment();
            string fullpath = Path.Combine(TempFolder.CreateFolder(), GetAttachmentLeafName(_index));
            _mail.SaveAttachment(_index, fullpath);
            ShellExecute.OpenWith(fullpath);
        }
        catch (System.ComponentModel.Win32Exception e)
        {
            NotifyBox.ShowError(Localizer.Action_OpenAtt_CantOpenAttachment, e.Message);
        }
        catch (System.Exception exception)
        {
            NotifyBox.ShowError(Localizer.Action_OpenAtt_CantOpenAttachment, exception.Message);
        }
    }

    /// <summary>
    /// Cancelling the folder dialog leaves _attachmentPath unchanged; on OK the folder is
    /// remembered before saving, so it is kept even if the save then fails.
    /// </summary>
    private void SaveAttachment()
    {
        PrepareAttachment();

        FolderBrowserDialog fbdlg = new FolderBrowserDialog();
        fbdlg.SelectedPath = _attachmentPath;
        if (DialogResult.OK == fbdlg.ShowDialog(Context.MainForm))
        {
            _attachmentPath = fbdlg.SelectedPath;
            string fullpath = Path.Combine(fbdlg.SelectedPath, GetAttachmentLeafName(_index));
            SaveAttachmentFile(_index, fullpath);
        }
    }

    private void SaveAttachmentAs()
    {
        PrepareAttachment();

        SaveFileDialog fdlgSelectFile = new SaveFileDialog();
        fdlgSelectFile.InitialDirectory = _attachmentPath;
        // The dialog proposes the full stored attachment name, and the save bypasses
        // SaveAttachmentFile, so its overwrite question is not asked here.
        fdlgSelectFile.FileName = _mail.GetAttachmentFileName(_index);
        if (DialogResult.OK == fdlgSelectFile.ShowDialog(Context.MainForm))
        {
            _attachmentPath = Path.GetDirectoryName(fdlgSelectFile.FileName);
            _mail.SaveAttachment(_index, fdlgSelectFile.FileName);
        }
    }

    private void SaveAttachmentAll()
    {
        // With no attachments, no dialog is shown.
        if (_mail.AttachmentCount > 0)
        {
            PrepareAttachment();

            FolderBrowserDialog fbdlg = new FolderBrowserDialog();
            fbdlg.SelectedPath = _attachmentPath;
            if (DialogResult.OK == fbdlg.ShowDialog(Context.MainForm))
            {
                _attachmentPath = fbdlg.SelectedPath;
                // The wait cursor is restored to the arrow in finally even if a save throws; each
                // existing file is asked about separately, and No skips only that file.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    for (int i = 0; i < _mail.AttachmentCount; i++)
                    {
                        SaveAttachmentFile(i, Path.Combine(_attachmentPath, GetAttachmentLeafName(i)));
                    }
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                }
            }
        }
    }

    private string GetAttachmentLeafName(int index)
    {
        return Path.GetFileName(_mail.GetAttachmentFileName(index));
    }

    private void SaveAttachmentFile(int index, string filename)
    {
        // The overwrite question names the attachment's stored file name, not the target path.
        if (System.IO.File.Exists(filename))
        {
            if (NotifyBox.ShowQuestion(
                    string.Format(Localizer.Action_OpenAtt_Exists, _mail.GetAttachmentFileName(index)),
                    MessageBoxButtons.YesNo) ==
                DialogResult.No)
            {
                return;
            }
        }

        _mail.SaveAttachment(index, filename);
    }

    private void ExecuteFile(string filename)
    {
        // Only a Yes answer to the warning starts the file.
        DialogResult res = NotifyBox.ShowMessage(
                        Localizer.Action_OpenAtt_ExeOpenWrnCaption,
                        Localizer.Action_OpenAtt_ExeOpenWrn,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning
        );
        if (DialogResult.Yes == res)
        {
            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (System.Exception e)
            {
                // Start failures are traced here, so they never reach OpenAttachment's catch
                // blocks or its fallback.
                Tracer.TraceException(e, true, ErrorLevel.Error);
            }
        }
    }
    
}
