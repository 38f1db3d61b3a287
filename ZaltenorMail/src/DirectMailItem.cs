/*
 * Wraps one MVCOM.MailItem COM object as a TemplateItem, exposing its header, bodies, attachments,
 * raw properties and save/copy operations. Most values are read from the COM item on first access
 * and cached in private fields, so later reads do not go back to the handler. Attachment, body and
 * header extraction run under a single static lock shared by every instance. COM sub-objects
 * fetched along the way are released as soon as their values are copied out, and _Destroy releases
 * the cached attachments and the handler itself. ExportBodyHTML combines the attachment methods to
 * write an HTML body whose inline-image references point at attachments saved beside it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MVCOM;
using Zaltenor.Toys;
using System.IO;
using System.Text.RegularExpressions;

namespace Zaltenor.Mail
{
    public class DirectMailItem : TemplateItem<MVCOM.MailItem>
    {
        public DirectMailItem(MVCOM.MailItem h)
            : base(h)
        {
        }

        /// <summary>
        /// Loads the attachment list under the shared lock before counting, so the count and later
        /// index-based calls see the same cached list.
        /// </summary>
        public override int AttachmentCount
        {
            get
            {
                lock (mailItemLocker)
                {
                    _InitAttachments();
                    return _atts.Count;
                }
            }
        }

        public bool IsUnread
        {
            // Always reports false, whatever the state of the underlying item.
            get { return false; }
        }

        public override BodyType BodyType
        {
            // Each of the three body getters calls _InitBody first, so whichever is read first
            // fetches the type, the rich body and the plain-text body together.
            get { _InitBody(); return _bodyType; }
        }

        public override string Body
        {
            get { _InitBody(); return _body; }
        }

        public override string BodyAsPlainText
        {
            get { _InitBody(); return _bodyPlainText; }
        }

        public override string TransportHeader
        {
            get
            {
                // A null field means the header has not been fetched yet; a missing property
                // caches an empty string, so the lookup runs only once per instance.
                if (_transportHeader == null)
                {
                    IMailProperties mailProperties = ItemHandler.Properties;
                    IMailProperty mailProperty = mailProperties.ItemByTag(PropTags.PidTagTransportMessageHeaders);
                    if (mailProperty == null)
                    {
                        _transportHeader = string.Empty;
                    }
                    else
                    {
                        _transportHeader = mailProperty.Value;
                    }
                    // The collection is released in every case, but the property only when the
                    // lookup found one.
                    ComObjects.ReleaseComObject(mailProperties);
                    mailProperties = null;

                    if (mailProperty != null)
                    {
                        ComObjects.ReleaseComObject(mailProperty);
                        mailProperty = null;
                    }
                }
                return _transportHeader;
            }
        }

        public override MailProperty[] Properties
        {
            get
            {
                // The snapshot is built once and the same array is returned afterwards, so later
                // changes to the item are not reflected.
                if (_properties == null)
                {
                    List<MailProperty> list = new List<MailProperty>();

                    IMailProperties mailProperties = ItemHandler.Properties;
                    foreach (IMailProperty prop in mailProperties)
                    {
                        // Enum.GetName returns null for a tag that has no PropTags member, and the
                        // property's own Name is used instead.
                        string name = Enum.GetName(typeof(PropTags), prop.MAPITag);
                        if (string.IsNullOrEmpty(name))
                        {
                            name = prop.Name;
                        }
                        MailProperty mProp = new MailProperty(prop.Id, prop.ParentId,
                            prop.MAPITag, name, prop.Value);
                        list.Add(mProp);

                        // Each COM property is released right after its values are copied into a
                        // MailProperty.
                        ComObjects.ReleaseComObject(prop);
                    }
                    _properties = list.ToArray();

                    ComObjects.ReleaseComObject(mailProperties);
                }

                return _properties;
            }
        }

        public override object Clone()
        {
 	        // MemberwiseClone is shallow, so the clone shares the same ItemHandler and the same
 	        // cached attachment list and property array.
 	        return (DirectMailItem)this.MemberwiseClone();
        }

        /// <summary>
        /// Prefers the display Name, then FileName, then a generated "Attachment" plus index; with
        /// no names at index 2 the result is "Attachment2". An out-of-range index throws from the
        /// list indexer.
        /// </summary>
        public override string GetAttachmentName(int index)
        {
            lock (mailItemLocker)
            {
                string name = "";
                _InitAttachments();
                AttachmentItem att = _atts[index];
                if (!string.IsNullOrEmpty(att.Name))
                {
                    name += att.Name;
                }
                else if (!string.IsNullOrEmpty(att.FileName))
                {
                    name += att.FileName;
                }
                else
                {
                    name = name + "Attachment" + index.ToString();
                }
                return name;
            }
        }

        /// <summary>
        /// Same fallback chain as GetAttachmentName but with FileName tried before Name.
        /// </summary>
        public override string GetAttachmentFileName(int index)
        {
            lock (mailItemLocker)
            {
                string fileName = "";
                _InitAttachments();
                AttachmentItem att = _atts[index];
                if (!string.IsNullOrEmpty(att.FileName))
                {
                    fileName += att.FileName;
                }
                else if (!string.IsNullOrEmpty(att.Name))
                {
                    fileName += att.Name;
                }
                else
                {
                    fileName = fileName + "Attachment" + index.ToString();
                }

                Folders fld = new Folders();
                // The name is normalized before the extension test, so the test sees the final
                // name.
                fileName = fld.NormalizeFileName(fileName);

                // Type 3 is the code GetAttachmentType maps to Message; ".msg" is appended unless
                // already present in any letter case, so "Report" becomes "Report.msg" while
                // "Report.MSG" is kept.
                if (3 == att.Type &&
                    string.Compare(Path.GetExtension(fileName), ".msg", true) != 0)
                {
                    fileName += ".msg";
                }
                return fileName;
            }
        }

        public override AttachmentType GetAttachmentType(int index)
        {
            lock (mailItemLocker)
            {
                _InitAttachments();
                AttachmentItem att = _atts[index];
                // Codes 4, 3 and 2 map to OLE, Message and Embedded; any other value falls through
                // to Data.
                switch (att.Type)
                {
                    case 4:
                        return AttachmentType.OLE;
                    case 3:
                        return AttachmentType.Message;
                    case 2:
                        return AttachmentType.Embedded;
                    default:
                        return AttachmentType.Data;
                }
            }
        }

        public int GetAttachmentSize(int index)
        {
            lock (mailItemLocker)
            {
                _InitAttachments();
                AttachmentItem att = _atts[index];
                return att.Size;
            }
        }

        public override string GetAttachmentCID(int index)
        {
            lock (mailItemLocker)
            {
                string cid = "";
                _InitAttachments();
                AttachmentItem att = _atts[index];
                cid = att.CID;
                return cid;
            }
        }

        /// <summary>
        /// The name is read before saving so the error message can quote it if Save throws; the
        /// original exception is kept as the inner exception.
        /// </summary>
        public override void SaveAttachment(int index, string path)
        {
            lock (mailItemLocker)
            {
                _InitAttachments();
                AttachmentItem att = _atts[index];
                string name = att.Name;
                try
                {
                    att.Save(path);
                }
                catch (Exception e)
                {
                    throw new ErrorException(Localizer.Error_CantSaveAttachment + " \"" + name + "\"" + Environment.NewLine + e.Message, e);
                }
            }
        }

        public override void SaveBody(string path)
        {
            try
            {
                // Uses the same body type that _InitBody selects, so the exported body matches
                // what Body returns.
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
                // For EML, MHT and MHTML sources the original file is copied as is instead of
                // being re-encoded; this File.Copy does not overwrite, so an existing target
                // surfaces as an ErrorException.
                if (Header.SourceFormat == MailFileFormat.EML ||
                    Header.SourceFormat == MailFileFormat.MHT ||
                    Header.SourceFormat == MailFileFormat.MHTML)
                {
                    File.Copy(Header.SourcePath, path);
                }
                else
                    ItemHandler.SaveToEML(path);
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
                // A file name with a PST extension, or an MBOX item, forces PST handling whatever
                // FileType says. The message is then saved out of its container, because the whole
                // container cannot be copied as a single message.
                MVCOM_FileType mvcomType = (MVCOM_FileType)ItemHandler.FileType;
                MailFileFormat type = Helper.GetFileTypeByExtension(ItemHandler.FileName);
                if (type == MailFileFormat.PST || (int)MVCOM.FileType.ftMBOX == ItemHandler.FileType)
                {
                    mvcomType = MVCOM_FileType.FilePST;
                }

                // Non-PST items are single-file messages, so the whole file is copied, creating
                // the target directory first and overwriting an existing file.
                if (MVCOM_FileType.FilePST != mvcomType)
                {
                    string dirName = Path.GetDirectoryName(path);
                    if (!Directory.Exists(dirName))
                    {
                        Directory.CreateDirectory(dirName);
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

        /// <summary>
        /// Expects space-separated parts in the order day, month, year, hour, minute, second; parts
        /// beyond the sixth are ignored. The constructed value has Unspecified kind, which
        /// ToLocalTime treats as UTC. Any parse error or too few parts gives DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertToLocalTime(string time)
        {
            DateTime localTime;

            try
            {
                string[] split = time.Split(' ');
                localTime = new DateTime(
                            int.Parse(split[2]),
                            int.Parse(split[1]),
                            int.Parse(split[0]),
                            int.Parse(split[3]),
                            int.Parse(split[4]),
                            int.Parse(split[5]));

                localTime = localTime.ToLocalTime();
            }
            catch
            {
                localTime = DateTime.MinValue;
            }
            return localTime;
        }

        /// <summary>
        /// Builds the header from this instance's handler; the work is shared with the static
        /// extractor.
        /// </summary>
        protected override MailHeader _GetHeader(string dateFormat)
        {
            return _ExtractHeader(base.ItemHandler, dateFormat);
        }

        private static MailHeader _ExtractHeader(MVCOM.MailItem mail, string dateFormat)
        {
            lock (mailItemLocker)
            {
                MailHeader head = new MailHeader(dateFormat);

                MailFileFormat format = _ConvertMailSourceFormat(mail);
                // Only PST and MBOX items carry an EntryId; items stored as their own file get an
                // empty string.
                if (format == MailFileFormat.PST || format == MailFileFormat.MBOX)
                {
                    head.EntryId = mail.EntryID;
                }
                else
                {
                    head.EntryId = string.Empty;
                }
                head.Size = mail.Size;
                head.Subject = mail.Subject;
                head.From = new MailAddress(mail.SenderName, mail.SenderAddress, _ExtractAddrType(mail.SenderAddressType));
                head.DeliveryTimeUTC = _ExtractDateTime(mail.DeliveryTime);
                head.SubmitTimeUTC = _ExtractDateTime(mail.SubmitTime);
                head.HasAttachments = mail.HasAttachments;
                head.SourcePath = mail.FileName;
                head.SourceFormat = format;
                // The extension is stripped of its dot and upper-cased to compare with
                // Helper.OstExtension; SourceSubFormat is set only for OST and otherwise keeps its
                // default.
                string ext = Path.GetExtension(head.SourcePath).TrimStart(new char[] { '.' }).ToUpper();
                if (Helper.OstExtension == ext)
                {
                    head.SourceSubFormat = MailFileFormat.OST;
                }
                head.InternalPath = mail.Path;

                // Each recipient collection is fetched, converted and released before the next is
                // fetched.
                Recipients recipients = mail.To;
                head.To = _ExtractRecipients(recipients);
                ComObjects.ReleaseComObject(recipients);
                recipients = null;

                recipients = mail.CC;
                head.CC = _ExtractRecipients(recipients);
                ComObjects.ReleaseComObject(recipients);
                recipients = null;

                recipients = mail.BCC;
                head.BCC = _ExtractRecipients(recipients);
                ComObjects.ReleaseComObject(recipients);
                recipients = null;

                return head;
            }
        }
        
        /// <summary>
        /// Address type 1 maps to Exchange; every other value, including unknown codes, is treated
        /// as SMTP.
        /// </summary>
        public static MailAddressType _ExtractAddrType(int type)
        {
            MailAddressType t;
            if (1 == type)
            {
                t = MailAddressType.Exchange;
            }
            else
            {
                t = MailAddressType.SMTP;
            }
            return t;
        }

        /// <summary>
        /// Same field order as ConvertToLocalTime, but exactly six parts are required and the value
        /// is returned without conversion to local time.
        /// </summary>
        public static DateTime _ExtractDateTime(string dt)
        {
            string[] split = dt.Split(' ');

            try
            {
                //day month year hr min sec
                if (split.Length != 6)
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return new DateTime(
                                int.Parse(split[2]),
                                int.Parse(split[1]),
                                int.Parse(split[0]),
                                int.Parse(split[3]),
                                int.Parse(split[4]),
                                int.Parse(split[5]));
                }
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Each RecipientItem is released after its name, address and type are copied into a
        /// MailAddress.
        /// </summary>
        static MailAddresses _ExtractRecipients(Recipients rDim)
        {
            MailAddresses list = new MailAddresses();
            foreach (RecipientItem r in rDim)
            {
                list.Add(new MailAddress(r.Name, r.Address, _ExtractAddrType(r.AddressType)));

                ComObjects.ReleaseComObject(r);
            }
            return list;
        }

        /// <summary>
        /// Takes no lock of its own; every caller in this class already holds mailItemLocker. The
        /// list keeps the COM attachment objects themselves, which are released in _Destroy.
        /// </summary>
        private void _InitAttachments()
        {
            if (_atts == null)
            {
                _atts = new List<AttachmentItem>();
                foreach (AttachmentItem att in base.ItemHandler.Attachments)
                {
                    _atts.Add(att);
                }
            }
        }

        private void _InitBody()
        {
            lock (mailItemLocker)
            {
                // A null _body marks the bodies as not loaded; both bodies are fetched in the same
                // pass.
                if (_body == null)
                {
                    int bodyType = ItemHandler.GetProperBodyType();

                    // HTML and RTF map directly; any other code, including plain text, becomes
                    // Text.
                    switch (bodyType)
                    {
                        case (int)MVCOM.BodyType.bodyTypeHTML:
                            _bodyType = Mail.BodyType.HTML;
                            break;
                        case (int)MVCOM.BodyType.bodyTypeRTF:
                            _bodyType = Mail.BodyType.RTF;
                            break;
                        default:
                            _bodyType = Mail.BodyType.Text;
                            break;
                    }

                    _body = ItemHandler.GetBody(bodyType);
                    _bodyPlainText = ItemHandler.GetBody(MVCOM.BodyType.bodyTypeText);
                }
            }
        }

        /// <summary>
        /// Joins each recipient's ToString with "|" and no leading separator, so two recipients
        /// give "first|second".
        /// </summary>
        static string _MakeRecipientsString(Recipients recipients)
        {
            lock (mailItemLocker)
            {
                string r = string.Empty;

                foreach (RecipientItem item in recipients)
                {
                    if (!string.IsNullOrEmpty(r))
                    {
                        r += "|";
                    }
                    r += item.ToString();
                }
                return r;
            }
        }

        /// <summary>
        /// FileType 4 is MBOX and 2 is EML; 0 and 1 are split into PST or MSG by the file
        /// extension, and any other value keeps the MSG default.
        /// </summary>
        public static MailFileFormat _ConvertMailSourceFormat(MVCOM.MailItem mail)
        {
            MailFileFormat format = MailFileFormat.MSG;
            if (4 == mail.FileType)
            {
                format = MailFileFormat.MBOX;
            }
            else if (2 == mail.FileType)
            {
                format = MailFileFormat.EML;
            }
            else if (1 == mail.FileType
                || 0 == mail.FileType)
            {
                if (Helper.GetFileTypeByExtension(mail.FileName) == MailFileFormat.PST)
                {
                    format = MailFileFormat.PST;
                }
                else
                {
                    format = MailFileFormat.MSG;
                }
            }

            return format;
        }

        /// <summary>
        /// Логика проста. Найти в HTML коде все вхождения тэгов wth cid и src и заменить их на имена файлов
        /// </summary>
        /// <param name="path"></param>
        public void ExportBodyHTML(string path)
        {
            string html = base.ItemHandler.GetBody(MVCOM.BodyType.bodyTypeHTML);
            DirectMailItem m = this;
            // In the first pattern group 1 is the whole "cid:..." value and group 2 the bare id;
            // in the second, group 1 is the src value and group 2 the ng-cid value. Both therefore
            // yield three groups on a match.
            string[] patterns = new string[] { @"""(cid:([^""]+))""", @"src=""([^""]+)"" ng\-cid\=""([^""]+)""" };

            MatchCollection[] colls = new MatchCollection[patterns.Length];
            colls[0] = Regex.Matches(html, patterns[0], RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant);
            colls[1] = Regex.Matches(html, patterns[1], RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant);
            foreach (MatchCollection col in colls)
            {
                foreach (Match m0 in col)
                {
                    if (m0.Success && m0.Groups.Count > 2)
                    {
                        // Every match is compared against every attachment's CID; a failure on one
                        // attachment is swallowed and the loop moves on to the next.
                        int count = m.AttachmentCount;
                        for (int i = 0; i < count; i++)
                        {
                            try
                            {
                                string cid = m.GetAttachmentCID(i);
                                if (cid.Equals(m0.Groups[2].Value))
                                {
                                    string dirName = System.IO.Path.GetDirectoryName(path);
                                    string attFileName = m.GetAttachmentFileName(i);
                                    // A GUID in "N" form is inserted before the extension so
                                    // repeated or identically named attachments get distinct
                                    // files, for example "logo.png" becomes "logo_" plus 32 hex
                                    // digits plus ".png".
                                    attFileName = System.IO.Path.GetFileNameWithoutExtension(attFileName) + "_" + Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(attFileName);

                                    string finalPath = System.IO.Path.Combine(dirName, attFileName);
                                    m.SaveAttachment(i, finalPath);

                                    // Replace rewrites every occurrence of the matched reference,
                                    // so the HTML points at the saved file by a name relative to
                                    // the HTML's own directory.
                                    html = html.Replace(m0.Groups[1].Value, attFileName);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }



            // File.Create overwrites an existing file; the UTF-8 writer emits a byte order mark
            // before the HTML.
            using (FileStream fs = File.Create(path))
            {
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    sw.Write(html);
                    sw.Flush();
                    sw.Close();
                }
            }
        }



        /// <summary>
        /// Releases each cached attachment and clears the list before releasing the handler, then
        /// lets the base class finish its teardown.
        /// </summary>
        protected override void _Destroy()
        {
            if (_atts != null)
            {
                foreach (AttachmentItem a in _atts)
                {
                    ComObjects.ReleaseComObject(a);
                }
                _atts = null;
            }

            ComObjects.ReleaseComObject(ItemHandler);

            base._Destroy();
        }
        private List<AttachmentItem> _atts;
        private string _body;
        private string _bodyPlainText;
        private BodyType _bodyType;
        private string _transportHeader;
        private MailProperty[] _properties;
        /// <summary>
        /// Static, so body, attachment and header extraction is serialized across all
        /// DirectMailItem instances, not just within one.
        /// </summary>
        static object mailItemLocker = new object();

        /// <summary>
        /// Compared against the handler's numeric FileType in CopyTo, where only FilePST changes
        /// the behaviour.
        /// </summary>
        private enum MVCOM_FileType
        {
            FilePST		= 0,
            FileMSG		= 1,
            FileEML		= 2,
            FileTNEF	= 3,
        }
    }
}
