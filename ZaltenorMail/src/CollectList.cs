/*
 * Builds the list of sources to collect mail from. Each source is a path paired with either the
 * entry IDs chosen in it or a load-all marker, and the list keeps a running item count.
 * CollectList makes one CollectPath per source when links are added, and later links to the same
 * source add their entry IDs to it. The count is kept apart from the list and does not always rise
 * with it. Callers read the result by enumerating the CollectPath objects.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Zaltenor.Mail.Classes
{
    public class CollectPath
    {
        private string _path = null;
        public string Path { get { return _path; } }

        /// <summary>
        /// Null means every entry of the path is wanted; a list means only those entry IDs, so read
        /// Entries only while LoadAll is false.
        /// </summary>
        private List<string> _entries = null;
        public string[] Entries { get { return _entries.ToArray(); } }

        public bool LoadAll { get { return (null == _entries); } }

        public CollectPath(string path)
        {
            _path = path;
        }

        public CollectPath(string path, string entry)
        {
            _path = path;
            // A null or empty entry leaves the list null, so the path loads everything.
            if (!string.IsNullOrEmpty(entry))
            {
                _entries = new List<string>();
                AddEntry(entry);
            }
        }

        /// <summary>
        /// An empty entry turns the path back into load-all and drops any entries already chosen;
        /// a load-all path stays so when later entries are added, since it holds them already.
        /// </summary>
        public void AddEntry(string entry)
        {
            if (string.IsNullOrEmpty(entry))
            {
                if (_entries != null)
                {
                    _entries = null;
                }
                return;
            }

            if (_entries == null)
            {
                return;
            }
            _entries.Add(entry);
        }
    }

    public class CollectList : IEnumerable<CollectPath>
    {
        public const long EmailInPST = 0;

        public CollectList() { }

        public void Add(string path)
        {
            // There is no duplicate check here, so a path added twice gets two CollectPath objects
            // and FindPath returns the first.
            _col.Add(new CollectPath(path));
            //  _count = 0 for dealing with email attachments
            if (!Helper.IsMailContainer(path))
            {
                _count++;
            }
        }

        public void Add(MailLink link)
        {
            var path = FindPath(link.SourcePath);
            if (null == path)
            {
                _col.Add(new CollectPath(link.SourcePath, link.EntryId));
            }
            else
            {
                path.AddEntry(link.EntryId);
            }

            // Every non-PST link counts as one item; a PST link counts only when it names an
            // entry, since without one its path is load-all.
            if (link.SourceFormat != MailFileFormat.PST)
            {
                ++_count;
            }
            else if (!string.IsNullOrEmpty(link.EntryId))
            {
                ++_count;
            }
        }

        public void Clear()
        {
            _col.Clear();
            _count = 0;
        }

        private long _count = 0;
        public long Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Linear scan with ordinal, case-sensitive string equality; returns null when no path
        /// matches.
        /// </summary>
        public CollectPath FindPath(string path)
        {
            CollectPath retPath = null;
            foreach(CollectPath item in _col)
            {
                if (item.Path == path)
                {
                    retPath = item;
                    break;
                }
            }
            return retPath;
        }

        private List<CollectPath> _col = new List<CollectPath>();
        
        public IEnumerator<CollectPath> GetEnumerator()
        {
            return _col.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _col.GetEnumerator();
        }
    }
}
