// Stand-in for MVCOM, the native mail engine (COM library): its mail container, here an MBOX file
// read by MimeKit's MBOX parser. An MBOX has one folder, the root "\"; a message's entry id is the
// hex offset of its "From " line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MimeKit;

namespace MVCOM
{
    public class MailContainer : IUnknown
    {
        const string Root = "\\";
        readonly string _path;
        readonly List<long> _offsets = new List<long>();
        int _next;

        /// <summary>Finds where each message starts; the file is not held open.</summary>
        internal MailContainer(string path)
        {
            _path = path;
            using (var fs = OpenFile())
            {
                var parser = new MimeParser(fs, MimeFormat.Mbox);
                while (!parser.IsEndOfStream)
                {
                    parser.ParseMessage();
                    _offsets.Add(parser.MboxMarkerOffset);
                }
            }
        }

        public bool MoveRecursively { get; set; }
        /// <summary>Messages in the current folder (an MBOX has only the root).</summary>
        public int Count { get { return _offsets.Count; } }
        public int CountDir { get { return _offsets.Count; } }
        public string CurrentFolder { get { return Root; } }
        public bool HasSubfolders { get { return false; } }

        /// <summary>"" asks for the current folder; the root is the only folder there is to go to.</summary>
        public string ChangeDir(string folder) { return Root; }

        /// <summary>'|'-joined names of the subfolders, null when there are none.</summary>
        public string CollectDir() { return null; }

        public bool IsPasswordProtected() { return false; }

        public bool IsPasswordValid(string password) { return true; }

        public void Reset() { _next = 0; }

        /// <summary>The next message of the folder, null after the last.</summary>
        public MailItem ReadHeader()
        {
            return _next < _offsets.Count ? Read(_next++) : null;
        }

        /// <summary>The message whose entry id this is, null when no message starts there.</summary>
        public MailItem ReadByEntryId(string hexEntryId)
        {
            long offset;
            int index = long.TryParse(hexEntryId, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out offset) ? _offsets.IndexOf(offset) : -1;
            return index < 0 ? null : Read(index);
        }

        MailItem Read(int index)
        {
            long start = _offsets[index];
            using (var fs = OpenFile())
            {
                long end = index + 1 < _offsets.Count ? _offsets[index + 1] : fs.Length;
                fs.Position = start;
                var item = new MimeMailItem(new MimeParser(fs, MimeFormat.Mbox).ParseMessage(), FileType.ftMBOX, _path, end - start);
                item.EntryID = start.ToString("X");
                return item;
            }
        }

        FileStream OpenFile()
        {
            return new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }
    }
}
