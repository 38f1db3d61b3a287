/*
 * Wraps one message from the mail engine behind IMailItem. It reads the message's header, body,
 * properties and attachments lazily and caches them in fields on first use. Attachment access,
 * body access and header extraction take one static lock shared by every instance, so these calls
 * are serialized across all messages, not per item. Engine objects fetched for a single read, such
 * as property and recipient collections, are released once their values are copied, while
 * attachment items stay cached until _Destroy releases them with the handler. Save and copy
 * methods either copy the source file as is or have the engine write the message, and wrap
 * failures in ErrorException.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Zaltenor.Toys;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using Marshal = MVCOM.ComObjects; // the engine's objects are managed; only real COM objects are released
namespace Zaltenor.Mail
{
    public class MailItem : TemplateItem<MVCOM.MailItem>, IMailItem
    {
        private static Object mailItemLocker = new object();
        /// <summary>
        /// FilePST is 0, so CopyTo reads engine type 0 as a container entry.
        /// </summary>
        enum MVCOM_FileType { FilePST, FileMSG, FileEML, FileTNEF };
        DirectMailItem directMailItem;
        
        public override bool Equals(object obj)
        {
            MailItem item2 = obj as MailItem;
            if (item2 == null) return false;
            if (ReferenceEquals(this, item2)) return true;
            // Equality rests on the hash code, which is built from the packed header, body and
            // attachment count, so two distinct items with the same content compare equal.
            bool result = (item2.GetHashCode() == GetHashCode());
            return result;
        }

        public static bool operator ==(MailItem item1, MailItem item2)
        {
            if (ReferenceEquals(item1, item2)) return true;
            if (ReferenceEquals(item1, null)) return false;
            if (ReferenceEquals(item2, null)) return false;

            return item2.Equals(item1);
        }

        public static bool operator !=(MailItem item1, MailItem item2)
        {
            return !(item2 == item1);
        }

        public override string ToString()
        {
            // Building this string loads the body and the attachment list, so hashing or comparing
            // an item triggers both reads.
            return Header.PackHeaderToString() + Body + AttachmentCount;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        
        public MailItem(MVCOM.MailItem mviItem) : base(mviItem) { }
        
        public override int AttachmentCount
        {
            get 
            {
                // _InitAttachments does no locking itself, so every caller wraps it in the shared
                // lock.
                lock(mailItemLocker)
                {
                    _InitAttachments();

                    return _atts.Count;
                }
            }
        }

        public bool IsUnread
        {
            get
            {
                return false;
            }
        }

        public override BodyType BodyType
        {
            get 
            {
                _InitBody();

                return _bodyType;
            }
        }

        public override string Body
        {
            get 
            {
                _InitBody();

                return _body;
            }
        }

        public override string BodyAsPlainText
        {
            get
            {
                _InitBody();

                return _bodyPlainText;
            }
        }

        public override string TransportHeader
        {
            get
            {
                if (_transportHeader == null)
                {
                    MVCOM.IMailProperties properties = ItemHandler.Properties;
                    MVCOM.IMailProperty prop = properties.ItemByTag((MVCOM.PropTags)0x7D001F);
                    if (null == prop)
                    {
                        // An empty string also marks the value as cached, so a missing property is
                        // looked up only once.
                        _transportHeader = string.Empty;
                    }
                    else
                    {
                        _transportHeader = prop.Value;
                    }

                    Marshal.ReleaseComObject(properties); properties = null;
                    if (null != prop)
                    {
                        Marshal.ReleaseComObject(prop);
                        prop = null;
                    }
                }

                return _transportHeader;
            }
        }

        private MailProperty[] _properties;
        public override MailProperty[] Properties
        {
            get
            {
                if (_properties == null)
                {
                    List<MailProperty> colProps = new List<MailProperty>();
                    MVCOM.IMailProperties mail_props = ItemHandler.Properties;
                    foreach(MVCOM.IMailProperty mail_prop in mail_props)
                    {
                        // The tag's enum name is preferred; when no enum member matches, GetName
                        // gives null and the engine's own property name is used.
                        string prop_name = Enum.GetName(typeof(MVCOM.PropTags), (MVCOM.PropTags)mail_prop.MAPITag);
                        if (string.IsNullOrEmpty(prop_name))
                        {
                            prop_name = mail_prop.Name;
                        }
                        MailProperty prop_item = new MailProperty(mail_prop.Id, mail_prop.ParentId, mail_prop.MAPITag, prop_name, mail_prop.Value);
                        colProps.Add(prop_item);
                        // Each property object is released as soon as its values are copied into
                        // the managed MailProperty.
                        Marshal.ReleaseComObject(mail_prop);
                    }
                    _properties = colProps.ToArray();
                    Marshal.ReleaseComObject(mail_props);
                }

                return _properties;
            }
        }

        public override object Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same engine handler and cached
            // attachment list.
            return MemberwiseClone();
        }

        public override string GetAttachmentName(int index)
        {
            string attachment_name;
            lock (mailItemLocker)
            {
                attachment_name = "";
                _InitAttachments();
                // The display name is preferred over the file name, and with neither the index
                // gives a fallback such as Attachment2 for index 2; an index outside 0 to
                // AttachmentCount-1 makes the list indexer throw.
                MVCOM.AttachmentItem att = _atts[index];
                if (!string.IsNullOrEmpty(att.Name))
                {
                    attachment_name += att.Name;
                }
                else if (!string.IsNullOrEmpty(att.FileName))
                {
                    attachment_name += att.FileName;
                }
                else
                {
                    attachment_name = attachment_name + "Attachment" + index.ToString();
                }
            }
            return attachment_name;
        }

        public override string GetAttachmentFileName(int index)
        {
            string attachment_name;
            lock (mailItemLocker)
            {
                attachment_name = "";
                _InitAttachments();
                MVCOM.AttachmentItem att = _atts[index];
                // Unlike GetAttachmentName, the file name is preferred here, and the result passes
                // through NormalizeFileName before any extension is added.
                if (!string.IsNullOrEmpty(att.FileName))
                {
                    attachment_name += att.FileName;
                }
                else if (!string.IsNullOrEmpty(att.Name))
                {
                    attachment_name += att.Name;
                }
                else
                {
                    attachment_name = attachment_name + "Attachment" + index.ToString();
                }

                Folders folders = new Folders();
                attachment_name = folders.NormalizeFileName(attachment_name);
                
                // Embedded messages get .msg appended unless the name already ends in it, compared
                // case-insensitively, so Report becomes Report.msg while Report.MSG is left alone.
                if ((int)MVCOM.AttachmentType.atMessage == att.Type &&
                    string.Compare(".msg", Path.GetExtension(attachment_name), true) != 0)
                {
                    attachment_name += ".msg";
                }
            }
            return attachment_name;
        }

        public override AttachmentType GetAttachmentType(int index)
        {
            lock (mailItemLocker)
            {
                _InitAttachments();
                MVCOM.AttachmentItem att = _atts[index];
                // Engine types other than OLE, message and embedded all map to Data.
                switch (att.Type)
                {
                    case (int)MVCOM.AttachmentType.atOLE: return AttachmentType.OLE;
                    case (int)MVCOM.AttachmentType.atMessage: return AttachmentType.Message;
                    case (int)MVCOM.AttachmentType.atEmbedded: return AttachmentType.Embedded;
                    default: return AttachmentType.Data;
                }
            }
        }

        public int GetAttachmentSize(int index)
        { 
            lock (mailItemLocker)
            {
                _InitAttachments();
                MVCOM.AttachmentItem att = _atts[index];
                return att.Size;
            }
        }

        public override string GetAttachmentCID(int index)
        {
            string cid;
            lock (mailItemLocker)
            {
                cid = "";
                _InitAttachments();
                MVCOM.AttachmentItem att = _atts[index];
                cid = att.CID;
            }
            return cid;
        }

        public override void SaveAttachment(int index, string path)
        {
            lock (mailItemLocker)
            {
                _InitAttachments();
                MVCOM.AttachmentItem att = _atts[index];
                string att_name = att.Name;
                try
                {
                    att.Save(path);
                }
                catch (Exception e)
                {
                    // The message names the attachment and the target path, and the engine
                    // exception is kept as the inner exception.
                    throw new ErrorException(Localizer.Error_CantSaveAttachment + " \"" + att_name + "\"" +
                        Environment.NewLine + Localizer.Control_LinkInfo_Path + " \"" + path + "\"" +
                        Environment.NewLine + e.Message, e);
                }
            }
        }

        public override void SaveBody(string path)
        {
            try
            {
                // The body is exported in the same type that _InitBody picks, via
                // GetProperBodyType.
                ItemHandler.ExportBody(ItemHandler.GetProperBodyType(), path);
            }
            catch (Exception e)
            {
                throw new ErrorException(Localizer.Error_CantSaveBody, e);
            }
        }

        public override void Save(string path)
        {
            try
            {
                ItemHandler.Save(path);
            }
            catch (Exception e)
            {
                throw new ErrorException(Localizer.Error_CantSaveMail, e);
            }
        }

        public override void SaveToEML(string path)
        {
            try
            {
                // EML, MHT and MHTML sources are already single files, so they are copied
                // unchanged; File.Copy without overwrite throws if the target exists, and that
                // error is wrapped like any other.
                if (Header.SourceFormat == MailFileFormat.EML ||
                    Header.SourceFormat == MailFileFormat.MHT ||
                    Header.SourceFormat == MailFileFormat.MHTML)
                {
                    File.Copy(Header.SourcePath, path);
                }
                else
                {
                    ItemHandler.SaveToEML(path);
                }
            }
            catch (Exception e)
            {
                throw new ErrorException(Localizer.Error_CantSaveEMLMail, e);
            }
        }

        public override void CopyTo(string path)
        {
            try
            {
                // The library reports PST items as type 0, the same as MSG, so the extension
                // decides whether the item is a PST entry. An MBOX item is one message of its
                // container too, so it is handled like a PST entry.
                MVCOM_FileType mailType = (MVCOM_FileType)ItemHandler.FileType;
                //  hack to distinguish pst
                MailFileFormat ext_type = Helper.GetFileTypeByExtension(ItemHandler.FileName);
                if (ext_type == MailFileFormat.PST || ItemHandler.FileType == (int)MVCOM.FileType.ftMBOX)
                {
                    mailType = MVCOM_FileType.FilePST;
                }

                // A single-message file (nonzero type) is copied whole and overwrites the target;
                // a container entry (type 0) saves the single message.
                if (mailType != 0)
                {
                    // The target folder is created first so File.Copy does not fail on a missing
                    // directory.
                    string file_path = Path.GetDirectoryName(path);
                    if (!Directory.Exists(file_path))
                    {
                        Directory.CreateDirectory(file_path);
                    }
                    File.Copy(ItemHandler.FileName, path, true);
                }
                else
                {
                    ItemHandler.Save(path);
                }
            }
            catch (Exception e)
            {
                throw new ErrorException(Localizer.Error_CantSaveMail, e);
            }
        }

        public override string GetFileName()
        {
            return ItemHandler.FileName;
        }
        
        public static DateTime ConvertToLocalTime(string time)
        {
            DateTime dTime;
            try
            {
                string[] timeBuffer = time.Split(' ');
                // Fields are space-separated as day, month, year, hour, minute, second. A missing
                // field or non-number lands in the catch and gives DateTime.MinValue. ToLocalTime
                // treats the parsed value as UTC because its Kind is unspecified.
                dTime = new DateTime(Int32.Parse(timeBuffer[2]), Int32.Parse(timeBuffer[1]), Int32.Parse(timeBuffer[0]), Int32.Parse(timeBuffer[3]), Int32.Parse(timeBuffer[4]), Int32.Parse(timeBuffer[5]));
                dTime = dTime.ToLocalTime();
            }
            catch
            {
                dTime = DateTime.MinValue;
            }
            return dTime;
        }

        protected override MailHeader _GetHeader(string dateFormat)
        {
            return _ExtractHeader(ItemHandler, dateFormat);
        }

        private static MailHeader _ExtractHeader(MVCOM.MailItem mail, string dateFormat)
        {
            MailHeader mHeader;
            lock (mailItemLocker)
            {
                mHeader = new MailHeader(dateFormat);
                MailFileFormat mailFormat = _ConvertMailSourceFormat(mail);
                // Only PST and MBOX items carry an entry ID; single-message sources get an empty
                // one.
                if (mailFormat == MailFileFormat.PST || mailFormat == MailFileFormat.MBOX)
                {
                    mHeader.EntryId = mail.EntryID;
                }
                else
                {
                    mHeader.EntryId = string.Empty;
                }
                mHeader.Size = mail.Size;
                mHeader.Subject = mail.Subject;
                mHeader.From = new MailAddress(mail.SenderName, mail.SenderAddress, _ExtractAddrType(mail.SenderAddressType));
                mHeader.DeliveryTimeUTC = _ExtractDateTime(mail.DeliveryTime);
                mHeader.SubmitTimeUTC = _ExtractDateTime(mail.SubmitTime);
                mHeader.HasAttachments = mail.HasAttachments;
                mHeader.SourcePath = mail.FileName;
                mHeader.SourceFormat = mailFormat;
                // The extension is stripped of its dot and uppercased before comparison with
                // Helper.OstExtension; only a match sets the OST subformat.
                string extension = Path.GetExtension(mHeader.SourcePath).TrimStart('.').ToUpper();
                if (Helper.OstExtension == extension)
                {
                    mHeader.SourceSubFormat = MailFileFormat.OST;
                }
                mHeader.InternalPath = mail.Path;

                // Each recipient collection is released before the next is fetched, and
                // _ExtractRecipients releases every recipient item it reads.
                MVCOM.Recipients recipients = mail.To;
                mHeader.To = _ExtractRecipients(recipients);
                Marshal.ReleaseComObject(recipients);
                recipients = null;
                recipients = mail.CC;
                mHeader.CC = _ExtractRecipients(recipients);
                Marshal.ReleaseComObject(recipients);
                recipients = null;
                recipients = mail.BCC;
                mHeader.BCC = _ExtractRecipients(recipients);
                Marshal.ReleaseComObject(recipients);
                recipients = null;
            }

            return mHeader;
        }

        public static MailAddressType _ExtractAddrType(int type)
        {
            MailAddressType atype;
            // Only engine type 1 maps to Exchange; every other value, including unknown ones, is
            // treated as SMTP.
            if (1 == type) atype = MailAddressType.Exchange;
            else atype = MailAddressType.SMTP;
            return atype;
        }

        public static DateTime _ExtractDateTime(string dt)
        {
            string[] splitted = dt.Split(' ');
            try
            {
                // Same field order as ConvertToLocalTime, but it requires exactly six fields and
                // does no local-time conversion, so the header keeps the engine's value unchanged.
                if (splitted.Length != 6) return DateTime.MinValue;
                DateTime tmp = new DateTime(Int32.Parse(splitted[2]), Int32.Parse(splitted[1]), Int32.Parse(splitted[0]), Int32.Parse(splitted[3]), Int32.Parse(splitted[4]), Int32.Parse(splitted[5]));
                return tmp;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        private static MailAddresses _ExtractRecipients(MVCOM.Recipients rDim)
        {
            MailAddresses addrs = new MailAddresses();
            foreach(MVCOM.RecipientItem item in rDim)
            {
                addrs.Add(new MailAddress(item.Name, item.Address, _ExtractAddrType(item.AddressType)));
                Marshal.ReleaseComObject(item);
            }

            return addrs;
        }

        private List<MVCOM.AttachmentItem> _atts;
        private void _InitAttachments()
        {
            // The cache fills once, and the items stay alive until _Destroy releases them, since
            // every attachment method indexes into this list.
            if (_atts == null)
            {
                _atts = new List<MVCOM.AttachmentItem>();
                foreach(MVCOM.AttachmentItem item in ItemHandler.Attachments)
                {
                    _atts.Add(item);
                }
            }
        }

        private string _body;
        private string _bodyPlainText;
        private BodyType _bodyType;
        private void _InitBody()
        {
            int iBodyType;
            lock (mailItemLocker)
            {
                // A null _body is the only cache flag, so the body type, the chosen body and the
                // plain text are fetched together on first access.
                if (_body == null)
                {
                    iBodyType = ItemHandler.GetProperBodyType();
                    // Engine code 2 is HTML and 1 is RTF; any other code, such as 0, is read as
                    // plain text.
                    switch (iBodyType)
                    {
                        case 2: _bodyType = BodyType.HTML; break;
                        case 1: _bodyType = BodyType.RTF; break;
                        default: _bodyType = BodyType.Text; break;
                    }
                    _body = ItemHandler.GetBody(iBodyType);
                    _bodyPlainText = ItemHandler.GetBody(MVCOM.BodyType.mbtPlainText);
                }
            }
        }

        private string _transportHeader;
        private static string _MakeRecipientsString(MVCOM.Recipients recipients)
        {
            string result;
            lock (mailItemLocker)
            {
                result = string.Empty;
                foreach (MVCOM.RecipientItem recipient in recipients)
                {
                    // Recipients are joined with a bar, so two recipients give first|second, and
                    // an empty collection gives an empty string.
                    if (!string.IsNullOrEmpty(result)) result += "|";
                    result += recipient.ToString();
                }
            }
            
            return result;
        }

        public static MailFileFormat _ConvertMailSourceFormat(MVCOM.MailItem mail)
        { 
            MailFileFormat result = MailFileFormat.MSG;

            // MBOX and EML map directly. MSG and type 0 are split by file extension, because the
            // engine reports PST entries the same way. Any other type falls back to MSG.
            if ((int)MVCOM.FileType.ftMBOX == mail.FileType)
            {
                result = MailFileFormat.MBOX;
            }
            else if ((int)MVCOM.FileType.ftEML == mail.FileType)
            {
                result = MailFileFormat.EML;
            }
            else if ((int)MVCOM.FileType.ftMSG == mail.FileType ||
                mail.FileType == 0)
            {
                MailFileFormat ext_type = Helper.GetFileTypeByExtension(mail.FileName);
                if (ext_type == MailFileFormat.PST)
                {
                    result = MailFileFormat.PST;
                }
                else
                {
                    result = MailFileFormat.MSG;
                }
            }

            return result;
        }
        
        public void ExportBodyHTML(string path)
        {
            string bodyHTML = ItemHandler.GetBody(MVCOM.BodyType.mbtHTML);
            // Two patterns find inline images. In a quoted cid:X reference, group 1 is cid:X and
            // group 2 is X. In a src attribute followed by ng-cid, group 1 is the src value and
            // group 2 the content ID.
            var strs = new[]
                           {
                               Regex.Matches(bodyHTML, @"""(cid:([^""]+))""",
                                             RegexOptions.Multiline | RegexOptions.IgnoreCase |
                                             RegexOptions.CultureInvariant),
                               Regex.Matches(bodyHTML, @"src=""([^""]+)"" ng\-cid\=""([^""]+)""",
                                             RegexOptions.Multiline | RegexOptions.IgnoreCase |
                                             RegexOptions.CultureInvariant)
                           };

            var item = this as MailItem;
            foreach (var matches in strs)
            {
                foreach (Match match in matches)
                {
                    if (match.Success && match.Groups.Count > 2)
                    {
                        int attachmentCount = item.AttachmentCount;
                        for (int i = 0; i < attachmentCount; i++)
                        {
                            // A failure for one attachment is dropped and the loop goes on, so an
                            // image that fails to save keeps its original reference in the HTML.
                            try
                            {
                                var strid = item.GetAttachmentCID(i);
                                // A match is tied to an attachment by exact, case-sensitive
                                // content ID equality; every attachment is checked, so each one
                                // with that ID is saved.
                                if (strid.Equals(match.Groups[2].Value))
                                {
                                    string tmpPath = Path.GetDirectoryName(path);
                                    string filename = item.GetAttachmentFileName(i);
                                    // A GUID in the name keeps saved files apart: logo.png becomes
                                    // logo_ followed by 32 hex digits and .png, in the folder of
                                    // the output file.
                                    filename = Path.GetFileNameWithoutExtension(filename) + "_" +
                                               Guid.NewGuid().ToString("N") + Path.GetExtension(filename);
                                    string tmpFilePath = Path.Combine(tmpPath, filename);
                                    item.SaveAttachment(i, tmpFilePath);
                                    // Every occurrence of the matched reference becomes the bare
                                    // file name, so the HTML points at the file saved beside it.
                                    bodyHTML = bodyHTML.Replace(match.Groups[1].Value, filename);
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            // File.Create overwrites an existing file, and the UTF-8 writer emits a byte order
            // mark first.
            using (var fs = File.Create(path))
            using (var sw = new StreamWriter(fs, Encoding.UTF8))
            {
                sw.Write(bodyHTML);
                sw.Flush();
                sw.Close();
            }
        }

        protected override void _Destroy()
        {
            // Cached attachment items are released first, then the handler, before the base class
            // finishes teardown.
            if (_atts != null)
            {
                foreach (MVCOM.AttachmentItem att in _atts)
                {
                    Marshal.ReleaseComObject(att);
                }

                _atts = null;
            }
            Marshal.ReleaseComObject(ItemHandler);

            base._Destroy();
        }
    }
}
