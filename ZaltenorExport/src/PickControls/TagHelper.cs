/*
 * Splits, builds and describes tags written as <Name:Modifier>. Sample text is resolved through
 * TagDemoParser, and help text through a lazily filled table of localized strings keyed by tag
 * name. Each method serialises its callers on its own public static lock.
 */
using System;
using System.Collections.Generic;

namespace Zaltenor.Export.PickControls
{
    public class TagHelper
    {
        public static object lockGetTagName = new object();

        /// <summary>
        /// Needs at least three characters framed by angle brackets; the text between them is split
        /// on ':' and its first piece returned. &lt;Sent:Date&gt; gives Sent, &lt;Subject&gt; gives
        /// Subject, and Sent without brackets gives an empty string.
        /// </summary>
        public static string GetTagName(string tag)
        {
            lock (lockGetTagName)
            {
                if (tag.Length >= 3 && tag[0] == '<' && tag[tag.Length - 1] == '>')
                {
                    string[] ar = tag.Substring(1, tag.Length - 2).Split(':');
                    if (ar.Length > 0)
                    {
                        return ar[0];
                    }
                }
                return String.Empty;
            }
        }

        public static object lockGetTagModifier = new object();

        /// <summary>
        /// Uses the same framing test but returns the second ':' piece: &lt;Sent:Date&gt; gives
        /// Date, &lt;A:b:c&gt; gives b, and &lt;Subject&gt; gives an empty string.
        /// </summary>
        public static string GetTagModifier(string tag)
        {
            lock (lockGetTagModifier)
            {
                if (tag.Length >= 3 && tag[0] == '<' && tag[tag.Length - 1] == '>')
                {
                    string[] ar = tag.Substring(1, tag.Length - 2).Split(':');
                    if (ar.Length >= 2)
                    {
                        return ar[1]; // second item = modifier
                    }
                }
                return String.Empty;
            }
        }

        public static object lockGetTag = new object();

        /// <summary>
        /// Inverse of the two readers: Sent and Time give &lt;Sent:Time&gt;.
        /// </summary>
        public static string GetTag(string name, string modifier)
        {
            lock (lockGetTag)
            {
                return String.Format("<{0}:{1}>", name, modifier);
            }
        }

        public static object lockGetTagText = new object();

        public static string GetTagText(string tag)
        {
            lock (lockGetTagText)
            {
                return TagDemoParser.TagToText(tag);
            }
        }

        /// <summary>
        /// Maps a tag name to its localized help text; empty until InitTagHelp runs.
        /// </summary>
        private static Dictionary<String, String> tagHelpDic = new Dictionary<string, string>();

        public static object lockInitTagHelp = new object();

        /// <summary>
        /// Clears before adding, so calling it again refreshes the texts instead of failing on
        /// duplicate keys.
        /// </summary>
        public static void InitTagHelp()
        {
            lock (lockInitTagHelp)
            {
                tagHelpDic.Clear();
                tagHelpDic.Add("Exported", Localizer.TagHelp_Exported);
                tagHelpDic.Add("From", Localizer.TagHelp_From);
                tagHelpDic.Add("Increment", Localizer.TagHelp_Increment);
                tagHelpDic.Add("Internal", Localizer.TagHelp_Internal);
                tagHelpDic.Add("Received", Localizer.TagHelp_Received);
                tagHelpDic.Add("Sent", Localizer.TagHelp_Sent);
                tagHelpDic.Add("Source", Localizer.TagHelp_Source);
                tagHelpDic.Add("Subject", Localizer.TagHelp_Subject);
                tagHelpDic.Add("To", Localizer.TagHelp_To);
            }
        }

        public static object lockGetTagHelp = new object();

        /// <summary>
        /// Fills the table on first use. A name missing from the table makes the indexer throw,
        /// which is caught and turned into an empty string. GetTagName runs before the try, so tag
        /// must be non-null.
        /// </summary>
        public static string GetTagHelp(string tag)
        {
            lock (lockGetTagHelp)
            {
                if (tagHelpDic.Count == 0)
                {
                    InitTagHelp();
                }
                string tagName = GetTagName(tag);
                try
                {
                    return tagHelpDic[tagName];
                }
                catch
                {
                    return String.Empty;
                }
            }
        }
    }
}
