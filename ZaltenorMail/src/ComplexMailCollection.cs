/*
 * Gathers mail headers and file paths in two separate lists that callers fill with AddInfo and
 * AddPath, read through HeaderList and PathList, copy out with CopyTo and empty with Clear.
 * Nothing pairs an entry in one list with an entry in the other, and duplicates are kept.
 */
using System.Collections.Generic;

namespace Zaltenor.Mail
{
    /// <summary>
    /// Used to collect information about messages / containers.
    /// </summary>
    public class ComplexMailCollection
    {
        private List<MailHeader> _inf = new List<MailHeader>();
        private List<string> _files = new List<string>();

        /// <summary>
        /// True if it contains no infos and files
        /// </summary>
        public bool IsEmpty
        {
            get { return _inf.Count == 0 && 0 == _files.Count; }
        }

        /// <summary>
        /// Hands out the live list rather than a copy, so callers that add or remove through this
        /// property change the collection itself.
        /// </summary>
        public ICollection<string> PathList
        {
            get { return _files; }
        }

        public ICollection<MailHeader> HeaderList
        {
            get { return _inf; }
        }

        public void AddPath(string path)
        {
            _files.Add(path);
        }

        public void AddPath(ICollection<string> paths)
        {
            foreach (var path in paths)
                AddPath(path);
        }

        public void AddInfo(MailHeader info)
        {
            _inf.Add(info);
        }

        public void AddInfo(ICollection<MailHeader> infos)
        {
            foreach (var i in infos)
                AddInfo(i);
        }

        /// <summary>
        /// Appends to the target without clearing it first, so copying twice into the same target
        /// doubles its entries.
        /// </summary>
        public void CopyTo(ComplexMailCollection list)
        {
            list.AddInfo(HeaderList);
            list.AddPath(PathList);
        }
        public void CopyTo(ICollection<MailHeader> list)
        {
            foreach (var item in HeaderList)
                list.Add(item);
        }
        public void CopyTo(ICollection<string> list)
        {
            foreach (var item in PathList)
                list.Add(item);
        }
        public void Clear()
        {
            _files.Clear();
            _inf.Clear();
        }

    }
}
