/*
 * Works out the relative path, without extension, that each exported mail is stored under, and
 * from that path the folder for its attachments. The profile's FileNaming value picks the cleaned
 * subject, a custom template, or otherwise the source file's name. TemplateParser replaces each
 * <...> tag with a value from the mail header and cleans it for use in a path. The increment
 * counter is the one shared state: Next raises it, and the Increment tag adds it to its start
 * number.
 */
using System;
using System.IO;
using System.Text;
using Zaltenor.Export.PickControls;
using Zaltenor.Mail;

namespace Zaltenor.Export
{
    /// <summary>
    /// Names each exported mail by the profile's FileNaming (the source file's name, the subject,
    /// or the PickString's tags) as a path under the root folder, without extension.
    /// </summary>
    public class GroupingManager : IGroupingManager
    {
        private readonly ExportProfile profile;
        private readonly bool militaryTime;
        private int increment;

        public GroupingManager(ExportProfile profile, bool militaryTime)
        {
            this.profile = profile;
            this.militaryTime = militaryTime;
        }

        public string GetPlaceForItem(MailItem item)
        {
            // Any FileNaming value other than Subject or Custom, including a missing one, falls
            // through to the source file name.
            string naming = profile.MethodProperties.GetPropertyValue("FileNaming");
            if (naming == "Subject")
                return TemplateParser.Clean(item.Header.Subject ?? String.Empty, false);
            if (naming == "Custom")
                return new TemplateParser(item, this, militaryTime).Parse(profile.MethodProperties.GetPropertyValue("PickString"));
            return TemplateParser.Clean(Path.GetFileNameWithoutExtension(item.Header.SourcePath), false);
        }

        public void Next()
        {
            increment++;
        }

        /// <summary>
        /// Attachments go beside the stored file or into a folder named after it, as the policy
        /// says; nothing stored gives no place.
        /// </summary>
        public string GetPlaceForAttachments(string group)
        {
            if (String.IsNullOrEmpty(group))
                return String.Empty;
            string dir = Path.GetDirectoryName(group);
            // For example, a group of "Inbox\Mail1" gives "Inbox" under the two same-folder
            // policies. Under any other policy it gives Inbox\Mail1, a folder named after the
            // stored file.
            if (profile.AttachmentPolicy == ExportAttachmentAction.InSameFolder || profile.AttachmentPolicy == ExportAttachmentAction.InSameFolderLink)
                return dir;
            return Path.Combine(dir, Path.GetFileNameWithoutExtension(group));
        }

        /// <summary>Fills a naming schema: each &lt;Name:Modifier&gt; tag takes the mail's value.</summary>
        public class TemplateParser
        {
            private readonly MailItem item;
            private readonly GroupingManager grouping;
            private readonly bool militaryTime;

            public TemplateParser(MailItem item, GroupingManager grouping, bool militaryTime)
            {
                this.item = item;
                this.grouping = grouping;
                this.militaryTime = militaryTime;
            }

            /// <summary>
            /// Text outside tags is kept, its '\' making folders; a tag's value loses the characters
            /// no file name holds.
            /// </summary>
            public string Parse(string template)
            {
                StringBuilder sb = new StringBuilder();
                int pos = 0, start, end;
                // The loop stops at the first '<' that has no '>' after it, and that '<' and
                // everything after it stay as plain text.
                while ((start = template.IndexOf('<', pos)) >= 0 && (end = template.IndexOf('>', start)) > 0)
                {
                    // In literal text, '\' becomes the platform's separator, so "Inbox\<...>"
                    // opens an Inbox folder on any platform.
                    sb.Append(template.Substring(pos, start - pos).Replace('\\', Path.DirectorySeparatorChar));
                    string tag = template.Substring(start, end - start + 1);
                    // The tag text passed to TagHelper includes both brackets. Only the AsFolder
                    // modifier lets the value keep its separators.
                    sb.Append(Clean(Value(TagHelper.GetTagName(tag), TagHelper.GetTagModifier(tag)), TagHelper.GetTagModifier(tag) == "AsFolder"));
                    pos = end + 1;
                }
                return sb.Append(template.Substring(pos).Replace('\\', Path.DirectorySeparatorChar)).ToString();
            }

            internal static string Clean(string value, bool folders)
            {
                // With folders on, '/' and '\' both become the separator, which is then spared
                // from the replacement. On Windows "a/b:c" gives "a\b_c"; with folders off it
                // gives "a_b_c".
                if (folders)
                    value = value.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
                foreach (char c in Path.GetInvalidFileNameChars())
                    if (!folders || c != Path.DirectorySeparatorChar)
                        value = value.Replace(c, '_');
                return value.Trim();
            }

            private string Value(string name, string mod)
            {
                MailHeader h = item.Header;
                switch (name)
                {
                    case "Subject":
                        return h.Subject ?? String.Empty;
                    case "From":
                        // A single sender is wrapped in a one-item MailAddresses so that Address
                        // formats it like a list. No sender gives empty text.
                        return Address(h.From == null ? null : new MailAddresses { h.From }, mod);
                    case "To":
                        // The CC and BCC modifiers switch to those lists and always format
                        // addresses. Any other modifier formats the To list with that modifier.
                        return mod == "CC" ? Address(h.CC, "Email") : mod == "BCC" ? Address(h.BCC, "Email") : Address(h.To, mod);
                    case "Sent":
                        return h.HasSubmitTime ? TagDemoParser.DateToString(h.SubmitTime, mod, militaryTime) : String.Empty;
                    case "Received":
                        return h.HasDeliveryTime ? TagDemoParser.DateToString(h.DeliveryTime, mod, militaryTime) : String.Empty;
                    case "Exported":
                        return TagDemoParser.DateToString(DateTime.Now, mod, militaryTime);
                    case "Increment":
                        int first;
                        // The modifier gives both the start number and the width. For "001" after
                        // four Next calls, 1 + 4 = 5, padded to "005". A modifier that is not a
                        // number starts at 0.
                        int.TryParse(mod, out first);
                        return (first + (grouping == null ? 0 : grouping.increment)).ToString(new string('0', mod.Length));
                    case "Internal":
                        // Separators at both ends are trimmed, so "\Inbox\Work\" becomes
                        // "Inbox\Work", which AsFile flattens to "Inbox_Work".
                        string path = (h.InternalPath ?? String.Empty).Trim('\\', '/');
                        return mod == "AsFile" ? path.Replace('\\', '_').Replace('/', '_') : path;
                    case "Source":
                        // The Format modifier gives the source format's enum name. Anything else
                        // gives the source file name with its extension.
                        return mod == "Format" ? h.SourceFormat.ToString() : Path.GetFileName(h.SourcePath);
                }
                return String.Empty;
            }

            private static string Address(MailAddresses list, string mod)
            {
                if (list == null)
                    return String.Empty;
                // "Name[Email]" writes each entry as its name followed by its address in brackets.
                // Any other modifier gives the names only.
                if (mod == "Email")
                    return list.PackAddressesToString("; ");
                if (mod == "Name[Email]")
                    return String.Join("; ", list.ConvertAll(a => a.Name + "[" + a.Address + "]"));
                return list.PackNamesToString("; ");
            }
        }
    }
}
