/*
 * Wraps a COM mail container (PST/OST) with folder navigation, sequential header reads and reads
 * by entry id. Readers are cached in a static dictionary keyed by the file part of a container
 * path, so callers share one open container per file. ReaderForPath builds, configures and caches
 * a reader, and Open or a later lookup applies the folder and recursion that a MailContainerPath
 * string selects. Sequential reads follow the container's own cursor, which Reset rewinds. Header
 * extraction turns a COM item into a MailHeader and fully releases every COM property object it
 * touches.
 */
using System;
using System.Collections.Generic;
using MVCOM;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.MV.Interfaces;
using Zaltenor.Mail.Detail;
using System.IO;
namespace Zaltenor.MV.Detail
{
    public class MailReader : IAppModule, IMailReader
    {
        #region Common Reader Functions
        /// <summary>
        /// The broker result meaning the container needs re-authentication. ReaderForPath then
        /// shows an error box and returns null.
        /// </summary>
        private const int BrokerResultReAuthRequired = 2;
        String _path = String.Empty;
        /// <summary>
        /// Separator between folder names in the string returned by CollectDir.
        /// </summary>
        private static char[] _foldersSeps = new Char[] { '|' };
        private static string[] _pstSeps = new String[] { "\\/" };
        private MVCOM.MailContainer _mailContainer;
        /// <summary>
        /// Count of items read so far, used only in trace messages.
        /// </summary>
        private int _index;
        /// <summary>
        /// Items left before ReadNext resets the reader. It starts at the container's Count and is
        /// zeroed by _Close.
        /// </summary>
        private int _count_left;

        /// <summary>
        /// Static lock object that MailManager holds while loading a PST/OST item.
        /// </summary>
        public static object SyncObj = new object();
        private System.Reflection.Assembly mvcomAssembly = null;
        /// <summary>
        /// Loads MVCom.dll from the working directory on first access and then keeps the same
        /// Assembly.
        /// </summary>
        private System.Reflection.Assembly MvcomAssembly
        {
            get
            {
                if (mvcomAssembly == null)
                {
                    mvcomAssembly = System.Reflection.Assembly.LoadFrom("MVCom.dll");
                }
                return mvcomAssembly;
            }
        }

        /// <summary>
        /// Shared by all instances and keyed by file path without any folder suffix. Nothing in
        /// this class removes entries, so a cached reader stays until the process ends.
        /// </summary>
        static Dictionary<String, MailReader> _pstReaders = new Dictionary<string, MailReader>();

        public object RawObject
        {
            get { return _mailContainer; }
        }

        public String Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Counts the current folder and all subfolders depth-first, restoring the starting folder
        /// after each child.
        /// </summary>
        private long _RecursiveCountHeaders()
        {
            long count;
            String Cd = ChangeFolder(String.Empty);
            count = CountDir;
            if (HasSubfolders())
            {
                String[] dirs = GetFolders();
                foreach (String dir in dirs)
                {
                    ChangeFolder(dir);
                    count += _RecursiveCountHeaders();
                    ChangeFolder(Cd);
                }
            }
            return count;
        }

        #region IMailReader Members

        /// <summary>
        /// When the container moves recursively, the count walks the whole folder tree; otherwise
        /// it covers only the current folder.
        /// </summary>
        public Int64 Count
        {
            get { if (_mailContainer.MoveRecursively) { return _RecursiveCountHeaders(); } return CountDir; }
        }

        public Int64 CountDir
        {
            get { return _mailContainer.CountDir; }
        }

        public bool isRecursive
        {
            get { return _mailContainer.MoveRecursively; }
        }
        /// <summary>
        /// Uses ChangeDir with an empty string, the same query the recursive walkers use to save
        /// their position before moving.
        /// </summary>
        public string CurrentFolder
        {
            get { return _mailContainer.ChangeDir(String.Empty); }
        }

        /// <summary>
        /// On a cache hit, only the folder and recursion from a parsed container path are
        /// re-applied; a plain path leaves the reader where it was. On a miss, a new broker
        /// ignoring file extensions reads the container, the parsed folder is applied, and the
        /// counters are set. The reader is cached only when canCreateNew is true, so false gives a
        /// fresh, uncached reader on every miss.
        /// </summary>
        public static MailReader ReaderForPath(String path, bool canCreateNew)
        {
            MailContainerPath cont_path;
            bool success = MailContainerPath.TryParse(path, out cont_path);

            String cleanPath;
            if (success)
                cleanPath = cont_path.FilePath;
            else
                cleanPath = path;

            MailReader reader;
            bool found = _pstReaders.TryGetValue(cleanPath, out reader);

            if (!found)
            {
                try
                {
                    reader = new MailReader();
                    reader.Init();
                    MVCOM.Broker2 broker = Loader.new_Broker2();
                    broker.IgnoreExtension = true;
                    reader._path = cleanPath;

                    reader._mailContainer = broker.ReadContainer(cleanPath);
                    if (BrokerResultReAuthRequired == broker.GetResult())
                    {
                        System.Windows.Forms.MessageBox.Show(Localizer.MailReader_MailAccessViolation, Zaltenor.Toys.Localizer.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        // Returned before caching, so the next call for this path tries again.
                        return null;
                    }
                    if (success)
                    {
                        reader._mailContainer.MoveRecursively = cont_path.Recursively;
                        reader._mailContainer.ChangeDir(cont_path.Folder);
                    }
                    reader._index = 0;
                    reader._count_left = reader._mailContainer.Count;
                    if (canCreateNew)
                        _pstReaders.Add(cleanPath, reader);
                }
                catch (Exception)
                {
                    reader = null;
                    Forms.ProblemFileForm ff = new Zaltenor.MV.Forms.ProblemFileForm(cleanPath);
                    ff.ShowDialog();
                }
            }
            else
            {
                if (success)
                {
                    reader._mailContainer.MoveRecursively = cont_path.Recursively;
                    reader._mailContainer.ChangeDir(cont_path.Folder);
                }
            }
            return reader;
        }

        /// <summary>
        /// A string that does not parse as a container path changes nothing, and the reader keeps
        /// its previous folder and recursion.
        /// </summary>
        public void Open(String pstPath)
        {
            MailContainerPath cont_path;
            if (MailContainerPath.TryParse(pstPath, out cont_path))
            {
                _mailContainer.MoveRecursively = cont_path.Recursively;
                _mailContainer.ChangeDir(cont_path.Folder);
            }
        }

        /// <summary>
        /// Applies the parsed path directly; cont_path must not be null.
        /// </summary>
        public void Open(MailContainerPath cont_path)
        {
            _mailContainer.MoveRecursively = cont_path.Recursively;
            _mailContainer.ChangeDir(cont_path.Folder);
        }

        public void Close()
        {
            _Close();
        }
        /// <summary>
        /// Rewinds the container cursor when one exists and zeroes both counters; the reader itself
        /// stays usable and cached.
        /// </summary>
        private void _Close()
        {
            if (this._mailContainer != null) Reset();
            _count_left = 0;
            _index = 0;
        }

        /// <summary>
        /// Reads the next header-level item from the container cursor and wraps it. Example: with a
        /// Count of 3, the third read drops _count_left to 0 and _Close rewinds the cursor. Returns
        /// null when the container yields nothing.
        /// </summary>
        public Zaltenor.Mail.Detail.MailItem ReadNext()
        {
            Zaltenor.Mail.Detail.MailItem mail = null;
            MVCOM.MailItem item = null;

            try
            {
                item = this._mailContainer.ReadHeader();
                if (item != null)
                {
                    mail = new Zaltenor.Mail.Detail.MailItem(item);
                    _index++;
                    if ((_count_left = _count_left - 1) == 0)
                    {
                        _Close();
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                Tracer.TraceDebug("Mail IOException " + _path + " index:" + _index);
                // Keeps only the message of the IOException, not the exception itself.
                throw new ErrorException(ex.Message);
            }
            return mail;
        }

        public void Reset()
        {
            this._mailContainer.Reset();
        }

        /// <summary>
        /// ReleaseComObject returns the remaining reference count, so looping until it is zero
        /// releases the wrapper completely. The object must not be used afterwards.
        /// </summary>
        private static void ReleaseComObjectAllRef(object o)
        {
            int i;
            do
            {
                i = System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            } while (i > 0);
        }

        /// <summary>
        /// Copies name, address and cast address type out of each recipient before fully releasing
        /// that recipient.
        /// </summary>
        internal static MailAddresses _ExtractRecipients(MVCOM.IRecipients recipients)
        {
            MailAddresses mailAddresses = new MailAddresses();
            foreach (RecipientItem r in recipients)
            {
                mailAddresses.Add(new MailAddress(r.Name, r.Address, (MailAddressType)r.AddressType));
                ReleaseComObjectAllRef(r);
            }

            return mailAddresses;
        }

        /// <summary>
        /// Builds a header from COM item properties. EntryId is kept only for PST/OST sources. The
        /// sender uses the "sent representing" property first and falls back to the sender
        /// property, and an address type other than SMTP, compared ignoring case, becomes EX. Each
        /// of To, CC and BCC becomes one address whose name is the whole display string and whose
        /// email is empty. The property collection is released, but the item stays owned by the
        /// caller.
        /// </summary>
        public static MailHeader _ExtractHeader(MVCOM.MailItem mail)
        {
            MVCOM.IMailProperty prop;

            MailHeader header = new MailHeader(AppContext.Settings.DateFormat);
            MVCOM.MailProperties itemProperties;

            MailFileFormat sourceFormat = Zaltenor.Mail.Detail.MailItem._ConvertMailSourceFormat(mail);
            if (sourceFormat == MailFileFormat.PST || sourceFormat == MailFileFormat.OST)
                header.EntryId = mail.EntryID;
            else
                header.EntryId = String.Empty;

            header.Size = mail.Size;
            header.Subject = mail.Subject;
            header.DeliveryTimeUTC = Zaltenor.Mail.Detail.MailItem._ExtractDateTime(mail.DeliveryTime);
            header.SubmitTimeUTC = Zaltenor.Mail.Detail.MailItem._ExtractDateTime(mail.SubmitTime);
            header.HasAttachments = mail.HasAttachments;
            header.SourcePath = mail.FileName;
            header.SourceFormat = sourceFormat;
            header.InternalPath = mail.Path;

            //extracting subformat info
            string extStr = System.IO.Path.GetExtension(header.SourcePath).TrimStart('.').ToUpper();
            if (Helper.OstExtension == extStr)
                header.SourceSubFormat = MailFileFormat.OST;
            else if (Helper.MhtExtension == extStr)
                header.SourceSubFormat = MailFileFormat.MHT;
            else if (Helper.MhtmlExtension == extStr)
                header.SourceSubFormat = MailFileFormat.MHTML;

            //extracting email info
            prop = null;
            itemProperties = mail.HeaderProperties;
            String displayName = String.Empty;
            prop = itemProperties.ItemByTag(PropTags.PT_SENT_REPRESENTING_NAME);
            if (prop == null)
                prop = itemProperties.ItemByTag(PropTags.PT_SENDER_NAME);

            if (prop != null)
            {
                displayName = prop.Value;
                ReleaseComObjectAllRef(prop);
                prop = null;
            }

            String email = String.Empty;
            prop = itemProperties.ItemByTag(PropTags.PT_SENT_REPRESENTING_EMAIL_ADDRESS);
            if (prop == null)
                prop = itemProperties.ItemByTag(PropTags.PT_SENDER_EMAIL_ADDRESS);
            if (prop != null)
            {
                email = prop.Value;
                ReleaseComObjectAllRef(prop);
                prop = null;
            }

            MailAddressType addrType = MailAddressType.SMTP;
            prop = itemProperties.ItemByTag(PropTags.PT_SENT_REPRESENTING_ADDRTYPE);
            if (prop == null)
                prop = itemProperties.ItemByTag(PropTags.PT_SENDER_ADDRTYPE);
            if (prop != null)
            {
                String addrTypeString = prop.Value;
                if (!addrTypeString.Equals("SMTP", StringComparison.CurrentCultureIgnoreCase))
                    addrType = MailAddressType.EX;

                ReleaseComObjectAllRef(prop);
                prop = null;
            }
            header.From = new MailAddress(displayName, email, addrType);

            prop = itemProperties.ItemByTag(PropTags.PT_DISPLAY_TO);
            if (prop != null)
            {
                MailAddresses recipients = new MailAddresses();
                recipients.Add(new MailAddress(prop.Value, String.Empty, MailAddressType.SMTP));
                header.To = recipients;
                ReleaseComObjectAllRef(prop);
                prop = null;
            }

            prop = itemProperties.ItemByTag(PropTags.PT_DISPLAY_CC);
            if (prop != null)
            {
                MailAddresses recipients = new MailAddresses();
                recipients.Add(new MailAddress(prop.Value, String.Empty, MailAddressType.SMTP));
                header.CC = recipients;
                ReleaseComObjectAllRef(prop);
                prop = null;
            }

            prop = itemProperties.ItemByTag(PropTags.PT_DISPLAY_BCC);
            if (prop != null)
            {
                MailAddresses recipients = new MailAddresses();
                recipients.Add(new MailAddress(prop.Value, String.Empty, MailAddressType.SMTP));
                header.BCC = recipients;
                ReleaseComObjectAllRef(prop);
                prop = null;
            }

            ReleaseComObjectAllRef(itemProperties);
            itemProperties = null;

            return header;
        }

        /// <summary>
        /// Conversion runs in finally and only when an item was read, so a null from the container,
        /// marking the end of the folder, returns null. The COM item is released fully after
        /// conversion. Unlike ReadNext, this method leaves _count_left alone and never resets the
        /// reader.
        /// </summary>
        public MailHeader ReadNextHeader()
        {
            MVCOM.MailItem mail;
            MailHeader header = null;

            mail = null;
            try
            {
                mail = this._mailContainer.ReadHeader();
            }
            catch (System.IO.IOException ex)
            {
                Tracer.TraceDebug("Mail IOException " + _path + " index:" + _index);
                throw new ErrorException(ex.Message);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {

                if (mail != null)
                {
                    header = _ExtractHeader(mail);
                    ReleaseComObjectAllRef(mail);
                    mail = null;
                    _index++;
                }
            }

            return header;
        }

        /// <summary>
        /// Returns null when the container has no item for the id. IOException and
        /// NotImplementedException become ErrorException with the original kept as the inner
        /// exception.
        /// </summary>
        public Zaltenor.Mail.Detail.MailItem ReadItem(string entry_id)
        {
            Zaltenor.Mail.Detail.MailItem mailItem = null;
            try
            {
                MVCOM.MailItem __item = _mailContainer.ReadByEntryId(entry_id);
                if (__item != null)
                {
                    mailItem = new Zaltenor.Mail.Detail.MailItem(__item);
                }
            }
            catch (System.IO.IOException ex)
            {
                Tracer.TraceDebug("Mail IOException " + _path + " on entry " + entry_id);
                throw new ErrorException(ex.Message, ex);
            }
            catch (System.NotImplementedException ex)
            {
                throw new ErrorException(ex.Message, ex);
            }

            return mailItem;
        }

        /// <summary>
        /// Returns the COM item unwrapped, and releasing it is up to the caller.
        /// </summary>
        public MVCOM.MailItem ReadRawItem(string entry_id)
        {
            return _mailContainer.ReadByEntryId(entry_id);
        }

        public String ChangeFolder(String dir)
        {
            return _mailContainer.ChangeDir(dir);
        }

        /// <summary>
        /// Splits the '|'-separated folder string and sorts it with the default string comparer, so
        /// "Inbox|Archive" gives Archive before Inbox. A null string gives an empty array.
        /// </summary>
        public String[] GetFolders()
        {
            String dirs = _mailContainer.CollectDir();
            if (dirs != null)
            {
                List<String> result = new List<string>(dirs.Split(_foldersSeps));
                result.Sort();
                return result.ToArray();
            }
            return new String[0];
        }

        public bool HasSubfolders()
        {
            return this._mailContainer.HasSubfolders;
        }

        #endregion



        #endregion

        #region IAppModule Members

        public void Init()
        {
        }

        public void Run()
        {
        }

        /// <summary>
        /// Rewinds the container and clears the counters, but does not remove the reader from the
        /// cache.
        /// </summary>
        public void Done()
        {
            this._Close();
        }

        #endregion
    }

}
