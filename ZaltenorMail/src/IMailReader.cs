/*
 * Declares a mail-reader module: open or close a file, list and change folders, read items by
 * entry id, and check a password.
 */
using Zaltenor.Toys;

namespace Zaltenor.Mail
{
    public interface IMailReader : IAppModule
    {
        string Path { get; }
        long Count { get; }

        void Open(string file);
        void Close();

        string CurrentFolder { get; }
        MailItem ReadItem(string entry_id);
        void Reset();

        bool IsPasswordProtected();
        bool IsPasswordValid(string password);

        string ChangeFolder(string dir);
        string[] GetFolders();
    }
}
