/*
 * Opens a stored mail in Outlook as a reply or forward draft, either through a shared Redemption
 * session or through Simple MAPI. ReplyByMAPI logs in through RDOLogin and turns the source (MHT,
 * MSG, EML, SAF or IMAP) into an RDOMail; every source except MSG is first written to a temporary
 * MSG file and reopened. It then builds the reply or forward, copies attachments, adds the user's
 * Outlook signature and displays the draft, retrying on some COM errors. The static rdo session is
 * created once and reused by later calls. Separate registry helpers test whether Outlook is the
 * mailto handler and whether it is 64-bit.
 */
namespace Zaltenor.MV.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Zaltenor.Mail;
    using Zaltenor.Mail.Detail;
    using Zaltenor.SmartFormats;
    using Zaltenor.Toys;
    using HtmlAgilityPack;
    using Microsoft.Win32;
    using Redemption;

    /// <summary>
    /// Chooses which draft ReplyByMAPI and ReplyBySimpleMAPI build: Reply rebuilds the recipient
    /// list from the original mail, while EditAndForward leaves recipients empty and carries
    /// attachments.
    /// </summary>
    public enum ActionType
    {
        Reply,
        EditAndForward,
    }

    public static class EmailSendHelper
    {
        /// <summary>
        /// Shared Redemption session for all calls. It stays null until RDOLogin succeeds and is
        /// set back to null when logon fails, so the next call tries again.
        /// </summary>
        public static RDOSession rdo;

        /// <summary>
        /// Holds the most recent reply or forward draft built by ReplyByMAPI; the reference stays
        /// in this static field after the method returns.
        /// </summary>
        public static RDOMail rdoReplyMail;

        /// <summary>
        /// Numeric body format codes, compared with RDOMail.BodyFormat in CopyAttachments and used
        /// as case labels in AddSignature.
        /// </summary>
        private const int BodyFormatPlain = 1;

        private const int BodyFormatHtml = 2;

        private const int BodyFormatRichText = 3;

        static EmailSendHelper()
        {
        }

        /// <summary>
        /// Creates and logs on the session only when none exists, passing an empty profile name and
        /// password; later calls do nothing while rdo is set.
        /// </summary>
        public static void RDOLogin()
        {
            try
            {
                if (rdo == null)
                {
                    rdo = RedemptionLoader.new_RDOSession();
                    rdo.Logon(string.Empty, string.Empty, false, false, IntPtr.Zero, true);
                }
            }
            catch (Exception ex)
            {
                // Clears the half-built session so it is never reused, then reports the failure as
                // a WarningException carrying the original error.
                rdo = null;
                throw new WarningException(Localizer.Error_CantStartOutlook, ex);
            }
        }

        public static void ReplyByMAPI(ActionType actionType, MailFileFormat format, string path, string entryID, MailHeader header, bool toAll)
        {
            Context.ReleaseAllReferences();
            // Each branch below assigns rdoMail or returns early, so the build code after the
            // switch runs only with a loaded message.
            RDOMail rdoMail = null;

            RDOLogin();

            try
            {
                // MHT mails are imported into a new Drafts item, saved to a temporary MSG and
                // reopened from that file, so the rest of the method works on a file-based
                // message.
                if (Helper.IsMHT(header))
                {
                    var defaultFolder = rdo.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                    rdoMail = defaultFolder.Items.Add(rdoItemType.olMailItem);
                    rdoMail.Import(header.SourcePath, rdoSaveAsType.olMHTML);

                    string path1 = SaveRdoMailAsMsg(rdoMail);
                    rdoMail = rdo.GetMessageFromMsgFile(path1);
                }
                else
                {
                    // The format decides how the source becomes an RDOMail: MSG is opened in
                    // place, EML is imported and round-tripped through a temporary MSG, and any
                    // other format returns without doing anything.
                    switch (format)
                    {
                        case MailFileFormat.MSG:
                            rdoMail = rdo.GetMessageFromMsgFile(path);
                            break;

                        case MailFileFormat.EML:
                            var defaultFolderEML = rdo.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                            rdoMail = defaultFolderEML.Items.Add(rdoItemType.olMailItem);
                            rdoMail.Import(path, rdoSaveAsType.olRFC822_Redemption);

                            string path2 = SaveRdoMailAsMsg(rdoMail);
                            rdoMail = rdo.GetMessageFromMsgFile(path2);
                            break;

                        case MailFileFormat.SAF:
                            // SAF mails are loaded through MailManager and saved under a random
                            // name in a new temp folder; that file is then opened as MSG. A null
                            // load ends the method silently.
                            using (var mailItem = AppContext.MailManager.LoadMail(header))
                            {
                                if (mailItem == null)
                                    return;

                                string directory = TempFolder.CreateFolder();
                                string tempPath = Path.Combine(directory, Path.GetRandomFileName());

                                mailItem.Save(tempPath);

                                rdoMail = rdo.GetMessageFromMsgFile(tempPath);
                            }

                            break;

                        case MailFileFormat.IMAP:
                            // IMAP mails are first written as EML to a temp file, then follow the
                            // same import and MSG round trip as the EML case.
                            using (var mailItem = AppContext.MailManager.LoadMail(header))
                            {
                                if (mailItem == null)
                                    return;

                                string directory = TempFolder.CreateFolder();
                                string tempPath = Path.Combine(directory, Path.GetRandomFileName());

                                mailItem.SaveToEML(tempPath);

                                var defaultFolderIMAP = rdo.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                                rdoMail = defaultFolderIMAP.Items.Add(rdoItemType.olMailItem);
                                rdoMail.Import(tempPath, rdoSaveAsType.olRFC822_Redemption);

                                string path3 = SaveRdoMailAsMsg(rdoMail);
                                rdoMail = rdo.GetMessageFromMsgFile(path3);
                            }

                            break;

                        default:
                            return;
                    }
                }

                if (rdoMail != null)
                {
                    // dont forward format
                    if (AppContext.Settings.UsePlainTextBody)
                    {
                        // Forcing plain or HTML here also steers the later steps: CopyAttachments
                        // copies nothing for plain text and only inline attachments for HTML, and
                        // the reply's BodyFormat picks the .txt or .htm signature file.
                        rdoMail.BodyFormat = BodyFormatPlain;
                    }
                    else
                    {
                        rdoMail.BodyFormat = BodyFormatHtml;
                    }

                    // add subject, sender, cc
                    if (actionType == ActionType.Reply)
                    {
                        // The subject is overwritten with "RE: " plus the original subject, and
                        // the recipients Reply/ReplyAll produced are cleared. The list is then
                        // rebuilt by hand from the sender and, for reply-all, the original To and
                        // CC entries.
                        rdoReplyMail = toAll ? rdoMail.ReplyAll() : rdoMail.Reply();

                        rdoReplyMail.Subject = "RE: " + rdoMail.Subject;

                        rdoReplyMail.Recipients.Clear();

                        if (rdoMail.Sender != null)
                        {
                            // The name comes from SenderName, falling back to Sender.Name when
                            // that is empty. Any COM error is swallowed and leaves an empty
                            // string, and a null result is turned into empty below.
                            string sendName = string.Empty;

                            string senderEmail = string.Empty;

                            try
                            {
                                sendName = rdoMail.SenderName;

                                if (string.IsNullOrEmpty(sendName))
                                {
                                    sendName = rdoMail.Sender.Name;
                                }
                            }
                            catch
                            {
                            }

                            if (sendName == null)
                            {
                                sendName = string.Empty;
                            }

                            var store = rdoMail.Store;

                            // When the sender type is "EX" and the message sits in an Exchange
                            // mailbox store, the sender is replaced by the store's Owner before
                            // its address is read.
                            if (rdoMail.SenderEmailType == "EX" && store is RDOExchangeMailboxStore)
                            {
                                rdoMail.Sender = (store as RDOExchangeMailboxStore).Owner;
                            }

                            try
                            {
                                // The SMTP address is preferred. Otherwise Address is used unless
                                // it equals the display name; for example, Address "Sales" with
                                // Name "Sales" gives an empty email. Errors leave the email empty.
                                senderEmail = rdoMail.Sender.SMTPAddress;

                                if (string.IsNullOrEmpty(senderEmail))
                                {
                                    if (rdoMail.Sender.Address == rdoMail.Sender.Name)
                                    {
                                        senderEmail = string.Empty;
                                    }
                                    else
                                    {
                                        senderEmail = rdoMail.Sender.Address;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            if (senderEmail == null)
                            {
                                senderEmail = string.Empty;
                            }

                            // Unlike the reply-all loop below, no recipient type argument is
                            // passed for the sender entry.
                            rdoReplyMail.Recipients.AddEx(sendName, senderEmail, Type.Missing, Type.Missing);
                        }

                        if (toAll)
                        {
                            // Only recipients of type To or CC are copied, each with its original
                            // type and with null name or address replaced by empty strings. Any
                            // other type, such as BCC, is skipped.
                            foreach (RDORecipient recipient in rdoMail.Recipients)
                            {
                                if (recipient != null)
                                {
                                    string recipientName = string.Empty;

                                    string recipientEmail = string.Empty;

                                    try
                                    {
                                        recipientName = recipient.Name;
                                    }
                                    catch
                                    {
                                    }

                                    if (recipientName == null)
                                    {
                                        recipientName = string.Empty;
                                    }

                                    try
                                    {
                                        recipientEmail = recipient.Address;
                                    }
                                    catch
                                    {
                                    }

                                    if (recipientEmail == null)
                                    {
                                        recipientEmail = string.Empty;
                                    }

                                    if (recipient.Type == (int)rdoMailRecipientType.olTo)
                                    {
                                        rdoReplyMail.Recipients.AddEx(recipientName, recipientEmail, Type.Missing, rdoMailRecipientType.olTo);
                                    }
                                    else if (recipient.Type == (int)rdoMailRecipientType.olCC)
                                    {
                                        rdoReplyMail.Recipients.AddEx(recipientName, recipientEmail, Type.Missing, rdoMailRecipientType.olCC);
                                    }
                                }
                            }
                        }
                    }
                    else if (actionType == ActionType.EditAndForward)
                    {
                        // A forward keeps whatever recipients Forward() produced and only prefixes
                        // the subject with "FW: ".
                        rdoReplyMail = rdoMail.Forward();

                        rdoReplyMail.Subject = "FW: " + rdoMail.Subject;
                    }

                    // Attachments are copied while the original is still referenced; the local
                    // reference is dropped right after.
                    CopyAttachments(rdoMail, rdoReplyMail);

                    rdoMail = null;

                    // The signature goes in before Display so the draft the user sees already
                    // contains it. Any exception from AddSignature reaches the outer catch below.
                    AddSignature(rdo, ref rdoReplyMail);

                    // This retry loop calls Display again after each COMException, sleeping 500 ms
                    // first only for one error code; a non-COM error is rethrown. counter rises by
                    // two per pass and repeat is set from its value before the increments, so
                    // passes start at 0, 2, 4, 6, 8 and 10. That allows six attempts, after which
                    // the loop exits without an error.
                    bool repeat = true;

                    int counter = 0;

                    while (repeat)
                    {
                        repeat = counter < 10;
                        counter++;

                        try
                        {
                            counter++;
                            rdoReplyMail.Display(false);
                            repeat = false;
                        }
                        catch (Exception ex)
                        {
                            if (ex is COMException)
                            {
                                if ((ex as COMException).ErrorCode == -2147467259)
                                {
                                    // attachment not download
                                    System.Threading.Thread.Sleep(500);
                                }
                            }
                            else
                            {
                                repeat = false;
                                throw ex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // cancel at Outlook Security Note
                bool isWarning = true;

                // A COMException with this code ends the method quietly. Every other failure,
                // including a non-COM error rethrown from the display loop, is wrapped in a
                // WarningException.
                if (ex is COMException && (ex as COMException).ErrorCode == -2147221229)
                {
                    isWarning = false;
                }

                if (isWarning)
                {
                    throw new WarningException(Localizer.Saving_MutlipleMessageFormats, ex);
                }
            }
        }

        /// <summary>
        /// Looks up the HTML signature name for a mail account in the current user's Outlook
        /// profile registry. For version 15 or later it tries two version-specific profile keys,
        /// for example "...\Office\16.0\Outlook\..." for 16; older versions use the Windows
        /// Messaging Subsystem path. Any failure returns an empty string.
        /// </summary>
        private static string GetSignature(string account, int version)
        {
            RegistryKey childKey;
            string defaultSignature = string.Empty;
            string tempAccount;

            var key = Registry.CurrentUser;

            childKey = null;

            try
            {
                if (version >= 15)
                {
                    childKey = key.OpenSubKey("Software\\Microsoft\\Office\\" + version + ".0\\Outlook\\Profiles\\Outlook\\9375CFF0413111d3B88A00104B2A6676\\00000002");

                    if (childKey == null)
                    {
                        childKey = key.OpenSubKey("Software\\Microsoft\\Office\\" + version + ".0\\Outlook\\Profiles\\Outlook\\f0571c09af98cf40874cf90609c1994d\\00000002");
                    }
                }
                else
                {
                    childKey = key.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\Windows Messaging Subsystem\\Profiles\\Outlook\\0a0d020000000000c000000000000046\\00000002");
                }

                // When neither profile key exists, childKey is null and this call throws. The
                // empty catch below then turns that into an empty result.
                var valueNames = childKey.GetSubKeyNames();

                foreach (var valueName in valueNames)
                {
                    RegistryKey childKey2;

                    childKey2 = childKey.OpenSubKey(valueName);

                    // The stored address is UTF-16 bytes. It is decoded, stripped of NUL
                    // characters and trimmed before an exact, case-sensitive comparison with the
                    // account name; subkeys without the value are skipped.
                    var bs = childKey2.GetValue(StringPool.EmailAddress) as byte[];

                    if (bs != null)
                    {
                        tempAccount = Encoding.Unicode.GetString(bs);
                        tempAccount = tempAccount.Replace("\0", string.Empty);
                        tempAccount = tempAccount.Trim();

                        if (tempAccount == account)
                        {
                            // The signature name on the matching subkey is decoded the same way.
                            // If that value is missing, the result stays empty and the search
                            // still stops.
                            var two = childKey2.GetValue(StringPool.HtmlSignatureName) as byte[];

                            if (two != null)
                            {
                                defaultSignature = Encoding.Unicode.GetString(two);
                                defaultSignature = defaultSignature.Replace("\0", string.Empty);
                                defaultSignature = defaultSignature.Trim();
                            }

                            childKey2.Close();
                            break;
                        }
                        else
                        {
                            childKey2.Close();
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (childKey != null)
                {
                    childKey.Close();
                }
            }

            // key is the HKEY_CURRENT_USER root and is closed only after the profile keys.
            key.Close();

            return defaultSignature;
        }

        /// <summary>
        /// Adds the default signature of the first mail account, taken from the account order list,
        /// which is indexed from 1. The Outlook major version selects the registry layout, and the
        /// body format picks the .htm or .txt file in the Signatures folder. The log is always
        /// disposed, but exceptions are not caught here.
        /// </summary>
        private static void AddSignature(RDOSession rdo, ref RDOMail mail)
        {
            string signatureFullPath;

            var log = new Log(StringPool.Category_CopyingSignature);

            try
            {
                string firstAccountName = string.Empty;

                RDOAccountOrderList accounts = rdo.Accounts.GetOrder(rdoAccountCategory.acMail);

                if (accounts.Count > 0)
                {
                    firstAccountName = accounts[1].Name;
                }

                log.Info(string.Format(StringPool.AccountName, firstAccountName));

                OfficeComponentsVersion version = new OfficeComponentsVersion();
                string path = version.GetComponentPath(OfficeComponent.OutlookApp);
                int majorVersion = version.GetMajorVersion(path);

                log.Info(string.Format(StringPool.OutlookVersion, majorVersion.ToString()));

                string defaultSignature = GetSignature(firstAccountName, majorVersion);
                string signaturesFolder = GetSignaturesFolder();

                signatureFullPath = string.Empty;

                switch (mail.BodyFormat)
                {
                    case BodyFormatHtml:
                        // For example, signature name "Work" gives
                        // "<AppData>\Microsoft\Signatures\Work.htm". An empty name gives ".htm",
                        // and the HTML helper adds nothing unless that file exists.
                        signatureFullPath = signaturesFolder + defaultSignature + ".htm";
                        log.Info(string.Format(StringPool.AddingSignatureToMAIL, signatureFullPath));
                        AddHTMLSignature(ref mail, signatureFullPath);
                        break;

                    case BodyFormatPlain:
                        signatureFullPath = signaturesFolder + defaultSignature + ".txt";
                        log.Info(string.Format(StringPool.AddingSignatureToMAIL, signatureFullPath));
                        AddTxtSignature(ref mail, signatureFullPath);
                        break;

                    case BodyFormatRichText:
                        // For rich text only the path is logged; no signature is inserted in this
                        // branch.
                        signatureFullPath = signaturesFolder + defaultSignature + ".rtf";
                        log.Info(string.Format(StringPool.AddingSignatureToMAIL, signatureFullPath));
                        break;
                }
            }
            finally
            {
                log.Dispose();
            }
        }

        /// <summary>
        /// Puts two blank lines and the signature text before the existing body. The signature
        /// comes from LoadFileContent and ends in a newline, so it is separated from the old text.
        /// A missing file leaves the body unchanged.
        /// </summary>
        private static void AddTxtSignature(ref RDOMail mail, string signatureFullPath)
        {
            string filePath = signatureFullPath;

            if (File.Exists(filePath))
            {
                string text = Environment.NewLine + Environment.NewLine + LoadFileContent(filePath);

                mail.Body = text + mail.Body;
            }
        }

        /// <summary>
        /// Puts the raw file text in front of the existing RTFBody, with no separator; a missing
        /// file changes nothing.
        /// </summary>
        private static void AddRTFSignature(ref RDOMail mail, string signatureFullPath)
        {
            string filePath = signatureFullPath;

            if (File.Exists(filePath))
            {
                mail.RTFBody = LoadFileContent(filePath) + mail.RTFBody;
            }
        }

        /// <summary>
        /// Merges an HTML signature file into the draft with HtmlAgilityPack. It removes at most
        /// two hr elements, puts the signature's body children at the start of the mail body and
        /// moves its style into head. Two br elements then go in front, giving br, br, signature,
        /// old body. Without the file, HTMLBody is left untouched.
        /// </summary>
        private static void AddHTMLSignature(ref RDOMail mail, string signatureFullPath)
        {
            string filePath = signatureFullPath;

            if (File.Exists(filePath))
            {
                var documentSignature = new HtmlDocument();
                documentSignature.OptionFixNestedTags = true;
                documentSignature.Load(filePath);

                var documentMail = new HtmlDocument();
                documentMail.OptionFixNestedTags = true;
                documentMail.LoadHtml(mail.HTMLBody);

                if (documentSignature.DocumentNode != null && documentMail.DocumentNode != null)
                {
                    documentSignature.OptionWriteEmptyNodes = true;
                    documentMail.OptionWriteEmptyNodes = true;

                    HtmlNode signatureBody = documentSignature.DocumentNode.SelectSingleNode("//body");
                    HtmlNode mailBody = documentMail.DocumentNode.SelectSingleNode("//body");
                    HtmlNode mailDIV = documentMail.DocumentNode.SelectSingleNode("//div");
                    HtmlNode signatureStyle = documentSignature.DocumentNode.SelectSingleNode("//style");

                    // remove hr
                    HtmlNodeCollection hrNodes = mailBody.SelectNodes("//hr");

                    if (hrNodes != null)
                    {
                        int found = 0;

                        foreach (HtmlNode node in hrNodes)
                        {
                            // Passing false removes each hr together with any children it has.
                            node.ParentNode.RemoveChild(node, false);
                            found++;

                            if (found == 2)
                            {
                                break;
                            }
                        }
                    }

                    if (signatureBody != null && mailBody != null)
                    {
                        // PrependChildren keeps the signature nodes in their original order at the
                        // top of the mail body.
                        mailBody.PrependChildren(signatureBody.ChildNodes);
                    }

                    if (signatureStyle != null)
                    {
                        documentMail.DocumentNode.SelectSingleNode("//head").AppendChild(signatureStyle);
                    }

                    // Each PrependChild inserts at the very front, so after both calls the two br
                    // elements sit before the signature.
                    documentMail.DocumentNode.SelectSingleNode("//body").PrependChild(documentMail.CreateElement("br"));

                    documentMail.DocumentNode.SelectSingleNode("//body").PrependChild(documentMail.CreateElement("br"));
                }

                // The document node's InnerHtml is the whole serialized document, head included.
                mail.HTMLBody = documentMail.DocumentNode.InnerHtml;
            }
        }

        private static string GetSignaturesFolder()
        {
            // The path ends with a backslash so AddSignature can append the signature file name
            // directly.
            var appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var folder = appDataFolder + "\\Microsoft\\Signatures\\";

            return folder;
        }

        /// <summary>
        /// Reads the file line by line and re-adds Environment.NewLine after each line. Line
        /// endings are therefore made uniform, and any non-empty result ends with a newline; an
        /// empty file gives an empty string.
        /// </summary>
        private static string LoadFileContent(string filePath)
        {
            StringBuilder sb = new StringBuilder();

            using (StreamReader sr = new StreamReader(filePath))
            {
                String line;

                while ((line = sr.ReadLine()) != null)
                {
                    sb.AppendLine(line);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies only attachments whose type is OLE, passing their position and display name; all
        /// other attachment types are skipped.
        /// </summary>
        private static void CopyRTFAttachments(RDOMail from, RDOMail to)
        {
            foreach (RDOAttachment attachment in from.Attachments)
            {
                if (attachment.Type != rdoAttachmentType.olOLE)
                {
                    continue;
                }

                to.Attachments.Add(attachment, attachment.GetType(), attachment.Position, attachment.DisplayName);
            }
        }

        /// <summary>
        /// Copies an attachment only if it has a content ID and that ID text is found in the
        /// original HTMLBody at an index above 0. For example, an ID found at index 120 is copied,
        /// while one not found (-1) is skipped. Attachments without a content ID are never copied.
        /// </summary>
        private static void CopyHTMLAttachments(RDOMail from, RDOMail to)
        {
            object cid = null;

            foreach (RDOAttachment attachment in from.Attachments)
            {
                cid = attachment.get_Fields(RedemptionHelper.DISPID.DISPID_CONTENTID);

                if (cid != null)
                {
                    if (from.HTMLBody.IndexOf(Convert.ToString(cid)) <= 0)
                    {
                        continue;
                    }

                    to.Attachments.Add(attachment, attachment.Type, attachment.Position, attachment.DisplayName);
                }
            }
        }

        /// <summary>
        /// Only HTML and rich text bodies copy anything; a plain text source adds no attachments to
        /// the draft.
        /// </summary>
        public static void CopyAttachments(RDOMail from, RDOMail to)
        {
            if (from.BodyFormat == BodyFormatHtml)
            {
                CopyHTMLAttachments(from, to);
            }
            else if (from.BodyFormat == BodyFormatRichText)
            {
                CopyRTFAttachments(from, to);
            }
        }

        /// <summary>
        /// Builds a plain-text reply or forward without Redemption and hands it to SimpleMapi.Send.
        /// The body is the loaded mail's plain text, or its HTML with br turned into CRLF, and the
        /// signature from Helper.CopySignature is put in front. A false return from Send becomes an
        /// ErrorException.
        /// </summary>
        public static void ReplyBySimpleMAPI(ActionType actionType, MailHeader mheader, bool toAll)
        {
            using (var mailItem = AppContext.MailManager.LoadMail(mheader))
            {
                if (mailItem == null)
                    return;

                string mailBody = mailItem.BodyAsPlainText;

                if (string.IsNullOrEmpty(mailBody))
                {
                    // Only HTML bodies are converted; an empty body of any other type stays empty.
                    if (mailItem.BodyType == BodyType.Html)
                    {
                        Factory convertor = new Factory();
                        mailBody = convertor.ConvertString(mailItem.Body, "br", "\r\n");
                    }
                }

                string sign = Helper.CopySignature(mailItem, Helper.GetSignaturesFolder());

                mailBody = sign + mailBody;

                string prefix = string.Empty;

                if (actionType == ActionType.EditAndForward)
                {
                    prefix = "FW: ";
                }
                else
                {
                    prefix = "RE: ";
                }

                string mailSubject = prefix + mailItem.Header.Subject;

                if (actionType == ActionType.EditAndForward)
                {
                    List<string> attPaths = new List<string>();

                    // Each attachment is saved into its own new temp folder, so identical file
                    // names cannot overwrite each other.
                    for (int attIndex = 0; attIndex < mailItem.AttachmentCount; attIndex++)
                    {
                        string tempFolder = TempFolder.CreateFolder();

                        string fileName = Path.GetFileName(mailItem.GetAttachmentFileName(attIndex));

                        string attPath = Path.Combine(tempFolder, fileName);

                        // If the full path is longer than 254 characters, the name is cut to its
                        // first 8 characters plus the extension; for example
                        // "quarterly-report-final.xlsx" becomes "quarterl.xlsx".
                        if (attPath.Length > 254)
                        {
                            fileName = fileName.Substring(0, 8) + Path.GetExtension(fileName);
                        }

                        Folders folders = new Folders();

                        fileName = folders.GetEncodingSafePath(fileName);

                        attPath = Path.Combine(tempFolder, fileName);

                        mailItem.SaveAttachment(attIndex, attPath);

                        attPaths.Add(attPath);
                    }

                    // The same empty array serves as both recipient lists, so the forward opens
                    // with no addresses.
                    string[] toRecipientsaddress = new string[0];

                    if (!SimpleMapi.Send(mailBody, mailSubject, toRecipientsaddress, toRecipientsaddress, attPaths.ToArray(), true))
                    {
                        throw new ErrorException(Localizer.Action_Forward_SendError);
                    }
                }
                else
                {
                    // A reply goes to the original From address. Reply-all adds only the original
                    // CC entries; the original To list is not included.
                    string[] toRecipientsaddress = new string[] { mailItem.Header.From.ToString() };

                    if (!toAll)
                    {
                        if (!SimpleMapi.Send(mailBody, mailSubject, toRecipientsaddress, true))
                        {
                            throw new ErrorException(Localizer.Action_Reply_Error);
                        }
                    }
                    else
                    {
                        List<string> cc = new List<string>();

                        foreach (var q in mailItem.Header.CC)
                        {
                            cc.Add(q.ToString());
                        }

                        if (!SimpleMapi.Send(mailBody, mailSubject, toRecipientsaddress, cc.ToArray(), true))
                        {
                            throw new ErrorException(Localizer.Action_Reply_Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the mail as a Unicode MSG under a random name in a new temp folder and returns
        /// that path. ReplyByMAPI reopens imported drafts from this file.
        /// </summary>
        public static string SaveRdoMailAsMsg(RDOMail mail)
        {
            string directory = TempFolder.CreateFolder();
            string tempPath = Path.Combine(directory, Path.GetRandomFileName());

            mail.SaveAs(tempPath, rdoSaveAsType.olMSGUnicode);

            return tempPath;
        }

        /// <summary>
        /// Finds a mail in a PST store by folder path and EntryID. The path is split on '/', its
        /// first segment must equal the IPM root folder name and each later segment is matched
        /// among direct subfolders. entryId must be at least 48 characters long, or Substring
        /// throws; an empty path or a missing folder returns null.
        /// </summary>
        public static RDOMail FindRdoMail(RDOPstStore store, string path, string entryId)
        {
            RDOFolder folder;
            string[] names;
            int i;
            RDOMail result;
            string idMailPror = entryId.Substring(40, 8);

            names = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
            {
                return null;
            }

            folder = store.IPMRootFolder;
            if (folder.Name != names[0])
            {
                return null;
            }

            for (i = 1; i < names.Length; i++)
            {
                folder = FindFolder(folder, names[i]);

                if (folder == null)
                {
                    break;
                }
            }

            if (folder == null)
            {
                return null;
            }

            result = null;
            foreach (RDOMail mail in folder.Items)
            {
                // A match needs the last occurrence of the 8-character slice to sit at index 40.
                // An EntryID that contains the slice again at a later index is therefore not
                // matched.
                if (mail.EntryID.LastIndexOf(idMailPror) == 40)
                {
                    result = mail;

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first direct subfolder whose name matches exactly; it does not search deeper
        /// and returns null when none matches.
        /// </summary>
        private static RDOFolder FindFolder(RDOFolder folder, string name)
        {
            foreach (RDOFolder subfolder in folder.Folders)
            {
                if (subfolder.Name == name)
                {
                    return subfolder;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the default value of the machine-wide mailto open command and compares it, exactly
        /// and case-sensitively, with one fixed Outlook command line. Any other path or spacing
        /// gives false, and so does a missing key.
        /// </summary>
        public static bool IsDefaultClientOL()
        {
            bool isMailToOL = false;

            RegistryKey mailtoKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\mailto\shell\open\command", false);

            if (mailtoKey != null)
            {
                isMailToOL = string.Compare(mailtoKey.GetValue(string.Empty).ToString(), @"""C:\Program Files\Microsoft Office\Office14\OUTLOOK.EXE"" /c ipm.note /m ""%1""") == 0;
            }

            return isMailToOL;
        }

        /// <summary>
        /// Looks for the Outlook key under "14.0", then "14", and reports true only when its
        /// Bitness value is exactly "x64". Any exception, such as a missing value, leaves the
        /// result false.
        /// </summary>
        public static bool IsOL64bit()
        {
            bool isOL64bit = false;

            try
            {
                RegistryKey software64Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\14.0\Outlook", false);

                if (software64Key == null)
                {
                    software64Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\14\Outlook", false);
                }

                // With no braces, this if guards only the assignment that follows.
                if (software64Key != null)

                isOL64bit = string.Compare(software64Key.GetValue("Bitness").ToString(), "x64") == 0;
            }
            catch
            {
            }

            return isOL64bit;
        }
    }
}
