// Stand-in for MVCOM, the native mail engine (COM library): its mail item, read from the file by
// NuGet MsgReader (MSG) or MimeKit (EML, MHT, MBOX message, winmail.dat), with recipients,
// attachments and a MAPI-style property bag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;
using MimeKit.Tnef;
using MimeKit.Utils;
using Msg = MsgReader.Outlook.Storage;

namespace MVCOM
{
    /// <summary>
    /// One message. Everything is read when the item is made, so the item holds no file open.
    /// Times are UTC strings "d M yyyy H m s" (empty when the mail has none); address types are
    /// 1 for Exchange, 2 for SMTP.
    /// </summary>
    public abstract class MailItem : IUnknown
    {
        internal readonly List<AttachmentItem> _atts = new List<AttachmentItem>();
        internal readonly List<IMailProperty> _props = new List<IMailProperty>();
        internal string _html, _rtf, _text;

        public string EntryID { get; internal set; }
        public long Size { get; internal set; }
        public string Subject { get; internal set; }
        public string DeliveryTime { get; internal set; }
        public string SubmitTime { get; internal set; }
        /// <summary>The file the mail was read from (the container for an MBOX item).</summary>
        public string FileName { get; internal set; }
        /// <summary>The folder inside a container; empty for a single file.</summary>
        public string Path { get; internal set; }
        public int FileType { get; internal set; }
        public string SenderName { get; internal set; }
        public string SenderAddress { get; internal set; }
        public int SenderAddressType { get; internal set; }
        public Recipients To { get; } = new Recipients();
        public Recipients CC { get; } = new Recipients();
        public Recipients BCC { get; } = new Recipients();
        public bool HasAttachments { get { return _atts.Count > 0; } }
        public IEnumerable Attachments { get { return _atts; } }
        public MailProperties HeaderProperties { get { return new MailProperties(_props); } }
        public IMailProperties Properties { get { return new MailProperties(_props); } }

        /// <summary>2 HTML, 1 RTF, 0 plain text.</summary>
        public int GetProperBodyType()
        {
            return _html != null ? (int)BodyType.mbtHTML : _rtf != null ? (int)BodyType.bodyTypeRTF : (int)BodyType.mbtPlainText;
        }

        public string GetBody(BodyType type) { return GetBody((int)type); }

        /// <summary>The body of that type, "" when the mail has none; plain text is made from the HTML when the mail has no text body.</summary>
        public string GetBody(int type)
        {
            if (type == (int)BodyType.mbtHTML) return _html ?? "";
            if (type == (int)BodyType.bodyTypeRTF) return _rtf ?? "";
            if (_text == null && _html != null)
                return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(_html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]+>", "")).Trim();
            return _text ?? "";
        }

        public void ExportBody(int bodyType, string path)
        {
            File.WriteAllText(path, GetBody(bodyType), bodyType == (int)BodyType.bodyTypeRTF ? Encoding.Default : Encoding.UTF8);
        }

        /// <summary>Writes the mail in its own format: an MSG mail as MSG, any other as MIME (EML).</summary>
        public abstract void Save(string path);

        public abstract void SaveToEML(string path);

        internal static MailItem FromBytes(byte[] data, FileType type, string fileName)
        {
            if (type == MVCOM.FileType.ftMSG)
                return new MsgMailItem(data, fileName);
            MimeMessage msg;
            if (type == MVCOM.FileType.ftTNEF)
                msg = new TnefPart { Content = new MimeContent(new MemoryStream(data)) }.ConvertToMessage();
            else
                msg = MimeMessage.Load(new MemoryStream(data));
            return new MimeMailItem(msg, type, fileName, data.Length);
        }

        internal static string FormatTime(DateTimeOffset? t)
        {
            if (t == null || t.Value == DateTimeOffset.MinValue) return "";
            DateTime u = t.Value.UtcDateTime;
            return string.Format("{0} {1} {2} {3} {4} {5}", u.Day, u.Month, u.Year, u.Hour, u.Minute, u.Second);
        }

        internal static int AddressType(string type)
        {
            return string.Equals(type, "EX", StringComparison.OrdinalIgnoreCase) ? 1 : 2;
        }

        internal void AddProperty(PropTags tag, object value)
        {
            if (value == null) return;
            string s = value is byte[] b ? BitConverter.ToString(b).Replace("-", "")
                : value is DateTimeOffset d ? d.UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            _props.Add(new Property(_props.Count + 1, (int)tag, tag.ToString(), s));
        }
    }

    class MsgMailItem : MailItem
    {
        readonly byte[] _data;

        internal MsgMailItem(byte[] data, string fileName)
        {
            _data = data;
            FileName = fileName;
            Path = "";
            EntryID = "";
            FileType = (int)MVCOM.FileType.ftMSG;
            Size = data.Length;
            using (var m = new Msg.Message(new MemoryStream(data), FileAccess.Read, false))
            {
                Subject = m.Subject ?? "";
                SenderName = m.Sender?.DisplayName ?? "";
                SenderAddress = m.Sender?.Email ?? "";
                SenderAddressType = AddressType(m.GetMapiProperty("0C1E") as string);
                SubmitTime = FormatTime(m.SentOn);
                DeliveryTime = FormatTime(m.ReceivedOn);
                foreach (var r in m.Recipients)
                {
                    var list = r.Type == MsgReader.Outlook.RecipientType.Cc ? CC : r.Type == MsgReader.Outlook.RecipientType.Bcc ? BCC : To;
                    list.Add(new RecipientItem(r.DisplayName, r.Email, AddressType(r.AddressType)));
                }
                _html = m.BodyHtml;
                _rtf = m.BodyRtf;
                _text = m.BodyText;
                foreach (object a in m.Attachments)
                {
                    if (a is Msg.Attachment at)
                        _atts.Add(new AttachmentItem(at.FileName, at.FileName, at.OleAttachment ? AttachmentType.atOLE : at.IsInline ? AttachmentType.atEmbedded : AttachmentType.atData, at.ContentId, at.Data ?? new byte[0]));
                    else if (a is Msg.Message em)
                    {
                        var ms = new MemoryStream();
                        em.Save(ms);
                        _atts.Add(new AttachmentItem(em.Subject, em.FileName, AttachmentType.atMessage, null, ms.ToArray()));
                    }
                }
                var seen = new HashSet<uint>();
                foreach (PropTags tag in Enum.GetValues(typeof(PropTags)))
                {
                    uint id = (uint)tag >> 16;
                    if (seen.Add(id))
                        AddProperty(tag, m.GetMapiProperty(id.ToString("X4")));
                }
            }
        }

        public override void Save(string path) { File.WriteAllBytes(path, _data); }

        /// <summary>Composes a MIME message from the MSG's fields, bodies and attachments.</summary>
        public override void SaveToEML(string path)
        {
            var msg = new MimeMessage();
            msg.From.Add(new MailboxAddress(SenderName, SenderAddress));
            foreach (var pair in new[] { Tuple.Create(To, msg.To), Tuple.Create(CC, msg.Cc), Tuple.Create(BCC, msg.Bcc) })
                foreach (RecipientItem r in pair.Item1)
                    pair.Item2.Add(new MailboxAddress(r.Name, r.Address));
            msg.Subject = Subject;
            if (!string.IsNullOrEmpty(SubmitTime))
                msg.Date = DateTime.ParseExact(SubmitTime, "d M yyyy H m s", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
            var body = new BodyBuilder { TextBody = _text, HtmlBody = _html };
            foreach (AttachmentItem a in _atts)
            {
                var part = (a.Type == (int)AttachmentType.atEmbedded ? body.LinkedResources : body.Attachments).Add(a.FileName ?? a.Name ?? "attachment", a.Data);
                if (!string.IsNullOrEmpty(a.CID)) part.ContentId = a.CID;
            }
            msg.Body = body.ToMessageBody();
            msg.WriteTo(path);
        }
    }

    class MimeMailItem : MailItem
    {
        readonly MimeMessage _msg;

        internal MimeMailItem(MimeMessage msg, FileType type, string fileName, long size)
        {
            _msg = msg;
            FileName = fileName;
            Path = type == MVCOM.FileType.ftMBOX ? "\\" : "";
            EntryID = "";
            FileType = (int)type;
            Size = size;
            Subject = msg.Subject ?? "";
            var from = msg.From.Mailboxes.FirstOrDefault();
            var sender = msg.Sender ?? from;
            SenderName = sender?.Name ?? "";
            SenderAddress = sender?.Address ?? "";
            SenderAddressType = 2;
            SubmitTime = FormatTime(msg.Date);
            string received = msg.Headers[HeaderId.Received];
            DateTimeOffset recv;
            if (received != null && received.Contains(";") && DateUtils.TryParse(received.Substring(received.LastIndexOf(';') + 1), out recv))
                DeliveryTime = FormatTime(recv);
            else
                DeliveryTime = "";
            foreach (var pair in new[] { Tuple.Create(msg.To, To), Tuple.Create(msg.Cc, CC), Tuple.Create(msg.Bcc, BCC) })
                foreach (var mb in pair.Item1.Mailboxes)
                    pair.Item2.Add(new RecipientItem(mb.Name, mb.Address, 2));
            _html = msg.HtmlBody;
            _text = msg.TextBody;
            foreach (MimeEntity e in msg.BodyParts)
            {
                if (e is MessagePart mp)
                {
                    var ms = new MemoryStream();
                    mp.Message.WriteTo(ms);
                    _atts.Add(new AttachmentItem(mp.Message.Subject, mp.ContentDisposition?.FileName, AttachmentType.atMessage, mp.ContentId, ms.ToArray()));
                }
                else if (e is MimePart part && (part.IsAttachment || !(part is TextPart)))
                {
                    var ms = new MemoryStream();
                    part.Content?.DecodeTo(ms);
                    _atts.Add(new AttachmentItem(part.ContentType.Name, part.FileName, part.IsAttachment ? AttachmentType.atData : AttachmentType.atEmbedded, part.ContentId, ms.ToArray()));
                }
            }
            var headers = new MemoryStream();
            msg.Headers.WriteTo(headers);
            AddProperty(PropTags.PR_MESSAGE_CLASS_W, "IPM.Note");
            AddProperty(PropTags.PR_SUBJECT_W, msg.Subject);
            if (from != null)
            {
                AddProperty(PropTags.PR_SENT_REPRESENTING_NAME_W, from.Name);
                AddProperty(PropTags.PR_SENT_REPRESENTING_ADDRTYPE_W, "SMTP");
                AddProperty(PropTags.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W, from.Address);
            }
            if (sender != null)
            {
                AddProperty(PropTags.PR_SENDER_NAME_W, sender.Name);
                AddProperty(PropTags.PR_SENDER_ADDRTYPE_W, "SMTP");
                AddProperty(PropTags.PR_SENDER_EMAIL_ADDRESS_W, sender.Address);
            }
            AddProperty(PropTags.PR_DISPLAY_TO_W, string.Join("; ", msg.To.Mailboxes.Select(m => m.Name ?? m.Address)));
            AddProperty(PropTags.PR_DISPLAY_CC_W, string.Join("; ", msg.Cc.Mailboxes.Select(m => m.Name ?? m.Address)));
            AddProperty(PropTags.PR_DISPLAY_BCC_W, string.Join("; ", msg.Bcc.Mailboxes.Select(m => m.Name ?? m.Address)));
            if (msg.Date != DateTimeOffset.MinValue) AddProperty(PropTags.PR_CLIENT_SUBMIT_TIME, msg.Date);
            AddProperty(PropTags.PR_MESSAGE_SIZE, size);
            AddProperty(PropTags.PR_INTERNET_MESSAGE_ID_W, msg.MessageId);
            AddProperty(PropTags.PidTagTransportMessageHeaders, Encoding.UTF8.GetString(headers.ToArray()));
        }

        public override void Save(string path) { _msg.WriteTo(path); }

        public override void SaveToEML(string path) { _msg.WriteTo(path); }
    }

    public interface IRecipients : IEnumerable
    {
        int Count { get; }
        RecipientItem Item(int index);
    }

    public class Recipients : IRecipients
    {
        readonly List<RecipientItem> _items = new List<RecipientItem>();
        internal void Add(RecipientItem r) { _items.Add(r); }
        public int Count { get { return _items.Count; } }
        public RecipientItem Item(int index) { return _items[index]; }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class RecipientItem
    {
        internal RecipientItem(string name, string address, int type)
        {
            Name = name ?? "";
            Address = address ?? "";
            AddressType = type;
        }

        public string Name { get; }
        public string Address { get; }
        /// <summary>1 Exchange, 2 SMTP.</summary>
        public int AddressType { get; }

        public override string ToString()
        {
            return Name.Length == 0 || Name == Address ? Address : Address.Length == 0 ? Name : Name + " <" + Address + ">";
        }
    }

    public class AttachmentItem
    {
        internal readonly byte[] Data;

        internal AttachmentItem(string name, string fileName, AttachmentType type, string cid, byte[] data)
        {
            Name = name;
            FileName = fileName;
            Type = (int)type;
            CID = cid ?? "";
            Data = data;
        }

        public string Name { get; }
        public string FileName { get; }
        /// <summary>An AttachmentType value.</summary>
        public int Type { get; }
        public int Size { get { return Data.Length; } }
        public string CID { get; }

        public void Save(string path) { File.WriteAllBytes(path, Data); }
    }

    public interface IMailProperty
    {
        string Value { get; }
        int MAPITag { get; }
        int Id { get; }
        int ParentId { get; }
        string Name { get; }
    }

    class Property : IMailProperty
    {
        internal Property(int id, int tag, string name, string value) { Id = id; MAPITag = tag; Name = name; Value = value; }
        public string Value { get; }
        public int MAPITag { get; }
        public int Id { get; }
        /// <summary>0: every property belongs to the message itself.</summary>
        public int ParentId { get { return 0; } }
        public string Name { get; }
    }

    public interface IMailProperties : IEnumerable
    {
        IMailProperty ItemByTag(PropTags tag);
    }

    public class MailProperties : IMailProperties
    {
        readonly List<IMailProperty> _items;
        internal MailProperties(List<IMailProperty> items) { _items = items; }

        /// <summary>The property with the tag's id (whatever its string type), or null.</summary>
        public IMailProperty ItemByTag(PropTags tag)
        {
            return _items.FirstOrDefault(p => (uint)p.MAPITag >> 16 == (uint)tag >> 16);
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }
}
