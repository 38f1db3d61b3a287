/*
 * Wraps one mail container opened through the MVCOM broker and exposes folder navigation, message
 * counts, and header and item reads over it. ReaderForPath and ReaderForPathEx split a path into a
 * container file and an optional folder part. They reuse a reader cached under that file path, or
 * else open the container through a new broker and apply the folder and recursion settings. Header
 * extraction copies a MVCOM mail item into a MailHeader, releasing the property objects it reads.
 * Every navigation and read call acts on the single container, so its current folder and read
 * position are shared by everyone holding a cached reader.
 */
namespace Zaltenor.Mail
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Marshal = MVCOM.ComObjects; // the engine's objects are managed; only real COM objects are released

    using Zaltenor.Toys;

    /// <summary>
    /// Implements interface for reading from pst/ost/eml/emlx/mbox format files 
    /// </summary>
    public class MailReader : IMailReader, IAppModule
    {
      /// <summary>
      /// Separator between folder names in the string that CollectDir returns; GetFolders splits on
      /// it.
      /// </summary>
      static char[] _foldersSeps = new char[] { '|' };
      static string[] _pstSeps = new string[] { "::" };

      /// <summary>
      /// Broker result code for denied access
      /// </summary>
      const int AccessDeniedResult = 2;

      public static object SyncObj = new object();

      /// <summary>
      /// Readers shared across callers, keyed by container file path, so different folders of one
      /// file map to one reader; entries are added only when canCreateNew is true, and Close and
      /// Done leave them in place.
      /// </summary>
      static Dictionary<string, MailReader> _pstReaders
          = new Dictionary<string, MailReader>();

      MailManager mailManager;
      MVCOM.MailContainer _mailContainer;
      /// <summary>
      /// Counts headers returned by ReadNextHeader; set to zero on opening and on close.
      /// </summary>
      int _index;
      /// <summary>
      /// Set from the container's Count once the folder is applied, and zeroed by _Close.
      /// </summary>
      int _count_left;
      Assembly mvcomAssembly=null;
      /// <summary>
      /// Passed to MailManager and to every header extraction so dates are formatted consistently.
      /// </summary>
      string dateFormat = "MM/dd/yyyy hh:mm:ss tt";
      
      /// <summary>
      /// Path to file
      /// </summary>
      string _path = string.Empty;

      /// <summary>
      /// Create object instance
      /// </summary>
      public MailReader(string dateFormat = "MM/dd/yyyy hh:mm:ss tt")
      {
        this.dateFormat = dateFormat;
        mailManager = new MailManager(dateFormat);
      }

      /// <summary>
      /// Loaded on first access only; the relative file name is resolved against the process's
      /// current directory.
      /// </summary>
      Assembly MvcomAssembly
      {
        get
        {
          if (mvcomAssembly == null)
          {
            mvcomAssembly = Assembly.LoadFrom("Interop.MVCOM.dll");
          }
          
          return mvcomAssembly;
        }
      }


      public object RawObject
      {
        get { return this._mailContainer; }
      }

      public bool IsPasswordProtected()
      {
        return _mailContainer.IsPasswordProtected();
      }


      public bool IsPasswordValid(string password)
      {
        return _mailContainer.IsPasswordValid(password);
      }

      /// <summary>
      /// Path to current file
      /// </summary>
      public string Path
      {
        get { return _path; }
      }

      /// <summary>
      /// Depth-first count: adds this folder's CountDir, then enters each subfolder, recurses, and
      /// returns to the saved folder before the next one, so sibling names are resolved from the
      /// same parent. Example: 3 mails here, subfolders holding 2 and 5 with none below gives 3 + 2
      /// + 5 = 10.
      /// </summary>
      long _RecursiveCountHeaders()
      {
        string cur_folder = GetCurrentFolder();
        long count = (long)CountDir;
        if (this.HasSubfolders())
        {
          string[] folders = this.GetFolders();
          foreach (string folder in folders)
          {
            this.ChangeFolder(folder);
            count += _RecursiveCountHeaders();
            this.ChangeFolder(cur_folder);
          }
        }
        return count;
      }

      /// <summary>
      /// Get count mails in current folder
      /// </summary>

      public long Count
      {
        get
        {
          // With recursion on, subfolders are included; otherwise only the current folder is
          // counted.
          if (_mailContainer.MoveRecursively)
            return _RecursiveCountHeaders();

          return (long)CountDir;
        }
      }

      public long CountDir
      {
        get
        {
          return _mailContainer.CountDir;
        }
      }

      public bool isRecursive
      {
        get
        {
          return _mailContainer.MoveRecursively;
        }
      }

      public string CurrentFolder
      {
        get { return _mailContainer.CurrentFolder; }
      }

      /// <summary>
      /// Create new mail reader or shares existed
      /// </summary>
      /// <param name="path">Path file</param>
      /// <param name="canCreateNew">newer created such readers are shared</param>
      /// <returns>New or shared instance</returns>      
      public static MailReader ReaderForPath(string path, bool canCreateNew, string dateFormat)
      {
        MailContainerPath cont_path;
        // TryParse reports whether the path carries a folder and recursion part; only then is the
        // key the bare file path rather than the whole string.
        bool is_format = MailContainerPath.TryParse(path, out cont_path);
        string key;
        if (is_format)
          key = cont_path.FilePath;
        else 
          key = path;


        MailReader reader;

          // A hit returns the existing reader, whose container and position are shared with
          // earlier callers.
          bool is_found = _pstReaders.TryGetValue(key, out reader);

        if (!is_found)
        {
          reader = new MailReader(dateFormat);
          reader.Init();

          // Each new container gets its own broker; IgnoreExtension lets the file be read whatever
          // its extension.
          var broker = new MVCOM.Broker2Class();
          broker.IgnoreExtension = true;
          
          reader._path = key;

          reader._mailContainer = broker.ReadContainer(key);

          // The broker result is checked after ReadContainer; on access denied the IOException is
          // thrown before the reader is cached, so a later call tries again.
          if (AccessDeniedResult == broker.GetResult())
          {
            var message = Localizer.MailReader_MailAccessViolation;
            throw new IOException(message);
          }

          if (is_format)
          {
            // The folder is applied before _count_left is taken, so the count reflects the
            // container after ChangeDir.
            reader._mailContainer.MoveRecursively = cont_path.Recursively;
            reader._mailContainer.ChangeDir(cont_path.Folder);
          }
          reader._index = 0;
          reader._count_left = reader._mailContainer.Count;
          // Without canCreateNew the reader is returned but not cached, so each such call opens
          // its own container.
          if (canCreateNew)
            _pstReaders.Add(key, reader);

        }
        else if (is_format)
        {
          // A cached reader is switched to the new folder and recursion mode, which changes them
          // for every other holder too.
          reader._mailContainer.MoveRecursively = cont_path.Recursively;
          reader._mailContainer.ChangeDir(cont_path.Folder);
        }

        return reader;
      }

      /// <summary>
      /// Same steps as ReaderForPath, but access denied sets errorMessage and returns false instead
      /// of throwing; reader then still holds the new, uncached instance.
      /// </summary>
      public static bool ReaderForPathEx(string path, bool canCreateNew, string dateFormat, out MailReader reader, ref string errorMessage)
          {
        MailContainerPath cont_path;
        bool is_format = MailContainerPath.TryParse(path, out cont_path);
        string key;
        if (is_format)
          key = cont_path.FilePath;
        else
          key = path;


        bool is_found = _pstReaders.TryGetValue(key, out reader);

        if (!is_found)
              {
          reader = new MailReader(dateFormat);
          reader.Init();

          var broker = new MVCOM.Broker2Class();
          broker.IgnoreExtension = true;

          reader._path = key;

          reader._mailContainer = broker.ReadContainer(key);

          if (AccessDeniedResult == broker.GetResult())
              {
            errorMessage = Localizer.MailReader_MailAccessViolation;
            return false;
          }

          if (is_format)
          {
            reader._mailContainer.MoveRecursively = cont_path.Recursively;
            reader._mailContainer.ChangeDir(cont_path.Folder);
          }
          reader._index = 0;
          reader._count_left = reader._mailContainer.Count;
          if (canCreateNew)
            _pstReaders.Add(key, reader);

        }
        else if (is_format)
        {
          reader._mailContainer.MoveRecursively = cont_path.Recursively;
          reader._mailContainer.ChangeDir(cont_path.Folder);
        }

        return true;
              }

      /// <summary>
      /// A path that does not parse leaves the folder and recursion mode unchanged.
      /// </summary>
      public void Open(string pstPath)
      {
        MailContainerPath cont_path;
        bool is_format = MailContainerPath.TryParse(pstPath, out cont_path);
        if (is_format)
      {
          _mailContainer.MoveRecursively = cont_path.Recursively;
          _mailContainer.ChangeDir(cont_path.Folder);
      }
      }

      /// <summary>
      /// Applies recursion before ChangeDir, in the same order the factory methods use.
      /// </summary>
      public void Open(MailContainerPath cont_path)
      {
        _mailContainer.MoveRecursively = cont_path.Recursively;
        _mailContainer.ChangeDir(cont_path.Folder);
      }

      /// <summary>
      /// Close current file
      /// </summary>
      public void Close()
      {
        _Close();
      }

      /// <summary>
      /// Only resets the container and counters; the container stays assigned, so the reader can be
      /// read again after Close.
      /// </summary>
      void _Close()
      {
        if (_mailContainer != null)
        {
          Reset();
        }

        _count_left = 0;
        _index = 0;
      }

      public void Reset()
      {
        this._mailContainer.Reset();
      }

      /// <summary>
      /// Release COM object until no references are left
      /// </summary>
      static void ReleaseComObjectAllRef(object o)
      {
        // Calls ReleaseComObject until it reports zero references remaining.
        int ref_count;
        do
        {
          ref_count = Marshal.ReleaseComObject(o);
        }
        while (ref_count > 0);
      }

      // Extract addresses from <i><b>MVCOM.IMailItem.Recipients</b></i>
      internal static MailAddresses _ExtractRecipients(MVCOM.IRecipients recipients)
      {
        MailAddresses addrs = new MailAddresses();

        // Each recipient is copied into a MailAddress before its object is released.
        foreach (MVCOM.RecipientItem recip in recipients)
        {
          addrs.Add(new MailAddress(recip.Name, recip.Address,
            (MailAddressType)recip.AddressType));
          ReleaseComObjectAllRef(recip);
        }

        return addrs;
      }

      /// <summary>
      /// Create new MailItem object and read header only
      /// </summary>
      /// <param name="filePath">Source file path</param>
      /// <returns>New object</returns>
      public static MailItem _GetMailItemFromPath(string filePath)
      {
        // Only the broker is released here; the mail object is kept because the returned MailItem
        // wraps it.
        MVCOM.Broker2 mvcom = new MVCOM.Broker2Class();
        MVCOM.MailItem mail = mvcom.ReadHeaderAsItem(filePath);
        MailItem result_item = new MailItem(mail);
        Marshal.ReleaseComObject(mvcom);

        return result_item;
      }

      /// <summary>
      /// Create new MailHeader and extract properties from
      /// current message from file
      /// </summary>
      /// <param name="filePath">Path to file</param>
      /// 
      /// <returns>New object</returns>
      public static MailHeader _ExtractHeader(string filePath, string dateFormat)
      {
        MVCOM.Broker2 mvcom = new MVCOM.Broker2Class();
        MVCOM.MailItem mail = mvcom.ReadHeaderAsItem(filePath);
        // The header is fully copied before the mail object is released.
        MailHeader result_header = _ExtractHeader(mail, dateFormat);    
        Marshal.ReleaseComObject(mail);
        Marshal.ReleaseComObject(mvcom);

        return result_header;
      }

      public static MailHeader _ExtractHeader(MailItem mail, string dateFormat)
      {
        // ItemHandler must hold a MVCOM.MailItem; any other object makes the cast throw
        // InvalidCastException.
        return _ExtractHeader((MVCOM.MailItem)mail.ItemHandler, dateFormat);
      }

      /// <summary>
      /// Create new MailHeader and extract properties from
      /// getting MailMessage object.
      /// </summary>
      /// <returns>New object</returns>
      public static MailHeader _ExtractHeader(MVCOM.MailItem mail, string dateFormat)
      {
        MailHeader header = new MailHeader(dateFormat);
        MailFileFormat format = MailItem._ConvertMailSourceFormat(mail);
        // Entry ids are kept only for PST and MBOX sources; other formats get an empty id, which
        // ExtractHeaderFromEntryId replaces with the id it was given.
        if (format == MailFileFormat.PST || format == MailFileFormat.MBOX)
        {
          header.EntryId = mail.EntryID;
        }
        else
        {
          header.EntryId = string.Empty;
        }
        header.Size = mail.Size;
        header.Subject = mail.Subject;
        // delivery time is sent time in UTC
        header.DeliveryTimeUTC = MailItem._ExtractDateTime(mail.DeliveryTime);
        // submit time is the sent time in local time zone
        header.SubmitTimeUTC = MailItem._ExtractDateTime(mail.SubmitTime);
        header.HasAttachments = mail.HasAttachments;
        header.SourcePath = mail.FileName;
        header.SourceFormat = format;
        // Extension is upper-cased with the dot removed, e.g. "archive.ost" gives "OST" and sets
        // SourceSubFormat to OST; other extensions leave SourceSubFormat unset.
        string ext = System.IO.Path.GetExtension(header.SourcePath).TrimStart(new char[] { '.' }).ToUpper();
        if (Helper.OstExtension == ext)
          header.SourceSubFormat = MailFileFormat.OST;
        else if (Helper.MhtExtension == ext)
          header.SourceSubFormat = MailFileFormat.MHT;
        else if (Helper.MhtmlExtension == ext)
          header.SourceSubFormat = MailFileFormat.MHTML;
        header.InternalPath = mail.Path;

        MVCOM.IMailProperty prop = null;
        MVCOM.MailProperties props = mail.HeaderProperties;

        string fname = string.Empty;
        // Prefers the sent-representing name and falls back to the sender name; fname stays empty
        // when neither exists.
        prop = props.ItemByTag(MVCOM.PropTags.PR_SENT_REPRESENTING_NAME_W);
        if (prop == null)
          prop = props.ItemByTag(MVCOM.PropTags.PR_SENDER_NAME_W);
        if (prop != null)
        {
          fname = prop.Value;
          ReleaseComObjectAllRef(prop);
          prop = null;
        }

        string email_name = string.Empty;
        prop = props.ItemByTag(MVCOM.PropTags.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W);
        if (prop == null)
          prop = props.ItemByTag(MVCOM.PropTags.PR_SENDER_EMAIL_ADDRESS_W);
        if (prop != null)
        {
          email_name = prop.Value;
          ReleaseComObjectAllRef(prop);
          prop = null;
        }

        MailAddressType addrtype = MailAddressType.SMTP;
        prop = props.ItemByTag(MVCOM.PropTags.PR_SENT_REPRESENTING_ADDRTYPE_W);

        if (prop == null)
          prop = props.ItemByTag(MVCOM.PropTags.PR_SENDER_ADDRTYPE_W);
        
        if (prop != null)
        {
          string address_type_string = prop.Value;
          // Any address type other than SMTP, compared case-insensitively (e.g. "EX"), is treated
          // as Exchange; a missing type keeps SMTP.
          if (!address_type_string.Equals("SMTP", StringComparison.CurrentCultureIgnoreCase))
            addrtype = MailAddressType.Exchange;
          ReleaseComObjectAllRef(prop);
          prop = null;
        }

        header.From = new MailAddress(fname, email_name, addrtype);

        header.To = new MailAddresses();
        // Recipient lists are indexed from zero; Name, Address and AddressType are each read
        // through a separate Item(i) call.
        for (int i = 0; i < mail.To.Count; i++)
        {
          string name = mail.To.Item(i).Name;
          string addr = mail.To.Item(i).Address;
          MailAddressType type = (MailAddressType)mail.To.Item(i).AddressType;
          MailAddress recip = new MailAddress(name, addr, type);
          header.To.Add(recip);
        }
        
        header.CC = new MailAddresses();
        for (int i = 0; i < mail.CC.Count; i++)
        {
          string name = mail.CC.Item(i).Name;
          string addr = mail.CC.Item(i).Address;
          MailAddressType type = (MailAddressType)mail.CC.Item(i).AddressType;
          MailAddress recip = new MailAddress(name, addr, type);
          header.CC.Add(recip);
        }

        header.BCC = new MailAddresses();
        for (int i = 0; i < mail.BCC.Count; i++)
        {
          string name = mail.BCC.Item(i).Name;
          string addr = mail.BCC.Item(i).Address;
          MailAddressType type = (MailAddressType)mail.BCC.Item(i).AddressType;
          MailAddress recip = new MailAddress(name, addr, type);
          header.BCC.Add(recip);
        }

        // The property collection is released only after all three tag lookups are finished.
        ReleaseComObjectAllRef(props);
        props = null;
        return header;
      }

      /// <summary>
      /// Read header by entry id
      /// <param name="entryId">entry id of message</param>
      /// <returns>MailHeader or null if not found</returns>
      /// </summary>
      public MailHeader ExtractHeaderFromEntryId(string entryId, string dateFormat)
      {
        MVCOM.MailItem item = this.ReadRawItem(entryId);
        if (item != null)
        {
          MailHeader resultHeader = _ExtractHeader(item, dateFormat);
          Marshal.ReleaseComObject(item);

          // Restores the id the caller searched by when the source format produced an empty one.
          if (string.IsNullOrWhiteSpace(resultHeader.EntryId))
            resultHeader.EntryId = entryId;

          return resultHeader;
        }
        return null;
      }      

      /// <summary>
      /// Read message header from current position and move position to next
      /// </summary>
      /// <returns>Filled object or null if EOF</returns>
      public MailHeader ReadNextHeader()
      {
        MailHeader result_header = null;
        MVCOM.MailItem mail = null;

        try
        {
          // ReadHeader returns null at the end of the folder, and the method then returns null as
          // well.
          mail = _mailContainer.ReadHeader();
        }
        catch (IOException ex)
        {
          Tracer.TraceDebug("Exception during read header " + _path + ", index = " + _index);
          // IOException is rethrown as ErrorException carrying only the message.
          throw new ErrorException(ex.Message);
        }
        finally
        {
          // Extraction runs in finally but only when a mail was read, so _index counts successful
          // reads only.
          if (mail != null)
          {
            result_header = _ExtractHeader(mail, dateFormat);
            ReleaseComObjectAllRef(mail);
            mail = null;
            _index++;
          }
        }

        return result_header;
      }

      /// <summary>
      /// Read header without body
      /// </summary>
      /// <param name="entry_id">Hex string of entry id</param>
      /// <returns>New object or null if entryId not found</returns>
      public MailItem ReadItem(string entry_id)
      {
        MailItem mail = null;
        try
        {
          // A null result means the id was not found and leaves mail null.
          MVCOM.MailItem item = _mailContainer.ReadByEntryId(entry_id);

          if (item != null)
            mail = new MailItem(item);
        }
        catch (IOException ex)
        {
          Tracer.TraceDebug("Exception during read " + _path + ", entry_id = " + entry_id);
          throw new ErrorException(ex.Message, ex);
        }
        catch (NotImplementedException ex)
        {
          // Both IOException and NotImplementedException reach callers as ErrorException, with the
          // original as inner exception.
          throw new ErrorException(ex.Message, ex);
        }

        return mail;
      }

      /// <summary>
      /// Read header without body
      /// </summary>
      /// <param name="entry_id">Hex string of entry id</param>
      /// <returns>New object or null if entryId not found</returns>
      public MVCOM.MailItem ReadRawItem(string entry_id)
      {
        // Exceptions pass through unchanged, and the caller must release the returned object, as
        // ExtractHeaderFromEntryId does.
        return _mailContainer.ReadByEntryId(entry_id);
      }

      public string ChangeFolder(string dir)
      {
        return this._mailContainer.ChangeDir(dir);
      }

      public string GetCurrentFolder()
      {
        return this._mailContainer.CurrentFolder;
      }

      public string[] GetFolders()
      {
        // CollectDir yields names joined by '|'; they are sorted with the default string comparer,
        // e.g. "Sent|Inbox" becomes Inbox, Sent. A null list gives an empty array.
        string dir_list = _mailContainer.CollectDir();
        if (dir_list != null)
        {
          List<string> lst = new List<string>(dir_list.Split(_foldersSeps));
          lst.Sort();
          return lst.ToArray();
        }
        else
        {
          return new string[0];
        }
      }

      public bool HasSubfolders()
      {
        return _mailContainer.HasSubfolders;
      }

      public void Init()
      {
      }

      public void Run()
      {
      }

      /// <summary>
      /// Module shutdown closes the reader the same way Close does.
      /// </summary>
      public void Done()
      {
        _Close();
      }

    }
}
