/*
 * Keeps a list of mail headers, gathered from paths through a MailManager or taken from given
 * headers or items. Each header is turned back into a loaded mail only while the collection is
 * enumerated. Sort reorders the header list in place by one header field. Add, Contains and Remove
 * work through an item's Header, so no item object is stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zaltenor.Mail
{
    public enum MailSortBy { None, From, To, CC, BCC, Subject, SubmitTime, ReceivedTime, HasAttachments, Size, File, InternalPath, SourceFormat }

    public enum MailSortOrder { Asc, Des }

    /// <summary>
    /// Mails named by paths (a container path stands for every mail it names) or by headers. Only
    /// the headers are kept; each mail is loaded when the collection is enumerated.
    /// </summary>
    public class MailCollection : ICollection<IMailItem>
    {
        private readonly List<MailHeader> _headers = new List<MailHeader>();
        private readonly MailManager _manager = new MailManager();

        public void Add(string path)
        {
            // AddRange(paths) calls this once per path, so each path is collected on its own into
            // the shared list.
            _manager.CollectHeaders(new string[] { path }, _headers);
        }

        public void AddRange(IEnumerable<string> paths)
        {
            foreach (string path in paths)
                Add(path);
        }

        public void AddRange(IEnumerable<MailHeader> headers)
        {
            _headers.AddRange(headers);
        }

        public void Add(IMailItem item)
        {
            _headers.Add(item.Header);
        }

        public void Sort(MailSortBy sortBy, MailSortOrder sortOrder)
        {
            if (sortBy == MailSortBy.None)
                return;
            // LINQ's ordering is stable, so headers with equal keys keep their earlier order. The
            // sorted result is copied back into the same list.
            Func<MailHeader, object> key = h => _SortKey(h, sortBy);
            List<MailHeader> sorted = (sortOrder == MailSortOrder.Des ? _headers.OrderByDescending(key) : _headers.OrderBy(key)).ToList();
            _headers.Clear();
            _headers.AddRange(sorted);
        }

        private static object _SortKey(MailHeader h, MailSortBy sortBy)
        {
            switch (sortBy)
            {
                // A null address list or text is keyed as an empty string, so every key for a
                // given field stays a string.
                case MailSortBy.From: return h.From == null ? "" : h.From.ToString();
                case MailSortBy.To: return h.To == null ? "" : h.To.ToString();
                case MailSortBy.CC: return h.CC == null ? "" : h.CC.ToString();
                case MailSortBy.BCC: return h.BCC == null ? "" : h.BCC.ToString();
                case MailSortBy.Subject: return h.Subject ?? "";
                case MailSortBy.SubmitTime: return h.SubmitTimeUTC;
                case MailSortBy.ReceivedTime: return h.DeliveryTimeUTC;
                case MailSortBy.HasAttachments: return h.HasAttachments;
                case MailSortBy.Size: return h.Size;
                case MailSortBy.File: return h.SourcePath ?? "";
                case MailSortBy.InternalPath: return h.InternalPath ?? "";
                // SourceFormat covers the remaining values. None never reaches this switch,
                // because Sort returns before it.
                default: return h.SourceFormat;
            }
        }

        public int Count
        {
            get { return _headers.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Clear()
        {
            _headers.Clear();
        }

        public bool Contains(IMailItem item)
        {
            // Matches by the item's Header, using MailHeader's equality, not by the item object
            // itself.
            return _headers.Contains(item.Header);
        }

        public bool Remove(IMailItem item)
        {
            return _headers.Remove(item.Header);
        }

        public void CopyTo(IMailItem[] array, int index)
        {
            // Fills the array by enumerating, so each element is a mail loaded from its header. An
            // array that is too short throws once index passes its end.
            foreach (IMailItem item in this)
                array[index++] = item;
        }

        public IEnumerator<IMailItem> GetEnumerator()
        {
            // Enumerates a snapshot of the headers, so the list can change during the loop. Mails
            // load lazily, one per step.
            foreach (MailHeader header in _headers.ToArray())
                yield return _manager.LoadMail(header);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
