/*
 * Turns tag strings of the form <Name:Modifier> into fixed sample values for previews, such as a
 * demo subject, demo addresses and two fixed dates, with the export date taken from the current
 * clock. Parse substitutes every tag in a text, TagToText resolves one tag, and DateToString
 * formats a date for the date and time modifiers. Each method takes its own public static lock,
 * and Parse holds its lock while TagToText and then DateToString take theirs.
 */
using System;
using System.Threading;

namespace Zaltenor.Export.PickControls
{
    class TagDemoParser
    {
        /// <summary>
        /// Public, so code outside this class can lock on it as well.
        /// </summary>
        public static object lockParseTagDemoParser = new object();

        /// <summary>
        /// Repeatedly finds the first '&lt;' and the next '&gt;' after it, then replaces every
        /// occurrence of that tag at once. Unknown tags resolve to an empty string and so vanish,
        /// so &lt;Subject:X&gt;_&lt;Increment:7&gt; becomes subject_7. A '&lt;' with no later
        /// '&gt;' ends the loop and leaves the rest unchanged. militaryTime keeps its default of
        /// false here.
        /// </summary>
        public static string Parse(String text)
        {
            lock (lockParseTagDemoParser)
            {
                int ix = -1, jx = -1;
                while (-1 != (ix = text.IndexOf('<')))
                {
                if (-1 != (jx = text.IndexOf('>', ix)))
                {
                    string tag = text.Substring(ix, jx - ix + 1);
                    text = text.Replace(tag, TagToText(tag));
                }
                else
                {
                    break;
                }
                }
                return text;
            }
        }

        public static object lockTagToTextTagDemoParser = new object();

        /// <summary>
        /// Splits the tag with TagHelper and picks a sample by name, then by modifier; an unknown
        /// name or modifier yields an empty string. Increment echoes its modifier, so
        /// &lt;Increment:001&gt; gives 001, while Subject and Importance ignore the modifier.
        /// </summary>
        public static string TagToText(String tag, bool militaryTime = false)
        {
            lock (lockTagToTextTagDemoParser)
            {
                String name = TagHelper.GetTagName(tag);
                String mod = TagHelper.GetTagModifier(tag);
                String value = String.Empty;

                if (name == "From")
                {
                    if (mod == "Name")
                    {
                        value = "From Name";
                    }
                    else if (mod == "Email")
                    {
                        value = "from@out.net";
                    }
                    else if (mod == "Name[Email]")
                    {
                        value = "From Name[from@out.net]";
                    }
                }
                else if (name == "Increment")
                {
                    value = mod;
                }
                else if (name == "Sent")
                {
                    value = DateToString(new DateTime(1980, 6/*June*/, 11, 8, 1, 12), mod, militaryTime);
                }
                else if (name == "Received")
                {
                    value = DateToString(new DateTime(2004, 11, 2, 19, 36, 1), mod, militaryTime);
                }
                else if (name == "Exported")
                {
                    // Uses the current local time, so this preview can change between calls.
                    value = DateToString(DateTime.Now, mod, militaryTime);  
                }
                else if (name == "Subject")
                {
                    value = "subject";
                }
                else if (name == "Importance")
                {
                    value = "high";
                }
                else if (name == "To")
                {
                       if (mod == "Name")
                       {
                           value = "To Name";
                       }
                       else if (mod == "Email")
                       {
                           value = "to@out.net";
                       }
                       else if (mod == "Name[Email]")
                       {
                           value = "To Name[to@out.net]";
                       }
                       else if (mod == "CC")
                       {
                           value = "cc@in.com";
                       }
                       else if (mod == "BCC")
                       {
                           value = "bcc@in.com";
                       }
                }
                else if (name == "Internal")
                {
                    if (mod == "AsFolder")
                    {
                        value = "Inbox/Msg";
                    }
                    else if (mod == "AsFile")
                    {
                        value = "Inbox_Msg";
                    }
                }
                else if (name == "Source")
                {
                    if (mod == "Filename")
                    {
                        value = "origfile.eml";
                    }
                    else if (mod == "Format")
                    {
                        value = "EML";
                    }
                }
                return value;
            }
        }

        public static object lockDateToStringTagDemoParser = new object();

        /// <summary>
        /// Formats with the current thread's culture, and an unrecognised modifier returns an empty
        /// string. For Time and hh, the AM/PM designator is appended after a space unless
        /// militaryTime is set; for example, 08:01:12 becomes 080112 AM under en-US.
        /// </summary>
        public static string DateToString(DateTime dt, string mod, bool militaryTime)
        {
            lock (lockDateToStringTagDemoParser)
            {
                if (mod == "Date")
                {
                    return dt.ToString("yyyy-MM-dd", Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "Time")
                {
                    string format = "HHmmss";
                    if (!militaryTime)
                    {
                        format += " tt";
                    }
                    return dt.ToString(format, Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "YYYY")
                {
                    return dt.ToString("yyyy", Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "YY")
                {
                    return dt.ToString("yy", Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "MM")
                {
                    return dt.ToString("MM", Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "DD")
                {
                    return dt.ToString("dd", Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "hh")
                {
                    string format = "HH";
                    if (!militaryTime)
                    {
                        format += " tt";
                    }
                    return dt.ToString(format, Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "mm")
                {
                    return dt.ToString("mm", Thread.CurrentThread.CurrentCulture);
                }
                else if (mod == "ss")
                {
                    return dt.ToString("ss", Thread.CurrentThread.CurrentCulture);
                }
                return String.Empty;
            }
        }
    }
}
