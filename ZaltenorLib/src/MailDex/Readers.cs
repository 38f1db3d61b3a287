using System.Collections.Generic;
using System.IO;
using MVCOM;
using Zaltenor.MailDex.Lib.Readers;

namespace Zaltenor.MailDex.Lib.Readers
{
    /// <summary>Reads the messages of one mail file.</summary>
    public interface IReader
    {
        string FilePath { get; }
        MailItem ReadMessage(string entry);
    }

    /// <summary>
    /// A mail file read through the mail engine: with no entry, the file is one message; with an
    /// entry id, the message of a container (MBOX) that starts there.
    /// </summary>
    internal class MailFileReader : IReader
    {
        private MailContainer container;

        public MailFileReader(string path)
        {
            FilePath = path;
        }

        public string FilePath { get; private set; }

        public MailItem ReadMessage(string entry)
        {
            Broker2 broker = new Broker2Class();
            if (string.IsNullOrEmpty(entry))
                return broker.ReadItem(FilePath);
            if (container == null)
                container = broker.ReadContainer(FilePath);
            return container.ReadByEntryId(entry);
        }
    }
}

namespace Zaltenor.MailDex.Lib.Util
{
    /// <summary>Keeps one reader a file, so a container is indexed once until its readers are released.</summary>
    public class MailReaderManager
    {
        public static readonly MailReaderManager Instance = new MailReaderManager();

        private readonly Dictionary<string, IReader> readers = new Dictionary<string, IReader>(System.StringComparer.OrdinalIgnoreCase);

        public MailItem ReadMessage(string path, string entryId)
        {
            IReader reader;
            lock (readers)
            {
                if (!readers.TryGetValue(Path.GetFullPath(path), out reader))
                    readers[Path.GetFullPath(path)] = reader = new MailFileReader(path);
            }
            lock (reader)
                return reader.ReadMessage(entryId);
        }

        /// <summary>Drops the readers of the file, e.g. before it is deleted or changed.</summary>
        public void ReleaseReaders(string path)
        {
            lock (readers)
                readers.Remove(Path.GetFullPath(path));
        }
    }
}
