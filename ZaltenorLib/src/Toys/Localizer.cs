using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Zaltenor.Toys
{
    /// <summary>Captions shared by all parts; LocalizerContext may replace them.</summary>
    public static class Localizer
    {
        public static string Ok = "OK";
        public static string Cancel = "Cancel";
        public static string Apply = "Apply";
        public static string Close = "Close";
        public static string Enter = "Enter";
        public static string Error = "Error";
        public static string Exit = "Exit";
        public static string Bytes = "bytes";
        public static string ShortMilliseconds = "ms";
    }

    /// <summary>A language file's name (without folder and extension), as a list shows it.</summary>
    public class LanguageItem
    {
        public LanguageItem(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public override string ToString()
        {
            return FileName;
        }
    }

    /// <summary>
    /// Switches the static string fields of the registered Localizer classes to another language.
    /// A language is a file "name.lng" in SourceFolder, laid out as
    /// <code>
    /// [Zaltenor.Toys.Localizer]
    /// Cancel=Abbrechen
    /// </code>
    /// (a section per class, by its full name; "\n" in a value stands for a line break). Fields a
    /// file leaves out keep the English text.
    /// </summary>
    public static class LocalizerContext
    {
        private const string Extension = ".lng";

        private static readonly Dictionary<Type, Dictionary<FieldInfo, string>> defaults = new Dictionary<Type, Dictionary<FieldInfo, string>>();

        public static event EventHandler EventUpdate;

        public static string SourceFolder { get; set; }

        /// <summary>Registers the class and keeps its English texts.</summary>
        public static void AddLocalizer(Type localizer)
        {
            Dictionary<FieldInfo, string> texts = new Dictionary<FieldInfo, string>();
            foreach (FieldInfo field in localizer.GetFields(BindingFlags.Public | BindingFlags.Static))
                if (field.FieldType == typeof(string) && !field.IsLiteral && !field.IsInitOnly)
                    texts[field] = (string)field.GetValue(null);
            defaults[localizer] = texts;
        }

        /// <summary>The language files of SourceFolder.</summary>
        public static List<string> GetSourceList()
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(SourceFolder) && Directory.Exists(SourceFolder))
                list.AddRange(Directory.GetFiles(SourceFolder, "*" + Extension));
            list.Sort(StringComparer.OrdinalIgnoreCase);
            return list;
        }

        /// <summary>False, with nothing changed, when no such language file exists.</summary>
        public static bool LoadLanguage(string name)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(SourceFolder))
                return false;
            string path = Path.Combine(SourceFolder, name + Extension);
            if (!File.Exists(path))
                return false;

            foreach (Dictionary<FieldInfo, string> texts in defaults.Values)
                foreach (KeyValuePair<FieldInfo, string> text in texts)
                    text.Key.SetValue(null, text.Value);

            Dictionary<FieldInfo, string> section = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = null;
                    foreach (KeyValuePair<Type, Dictionary<FieldInfo, string>> entry in defaults)
                        if (entry.Key.FullName == line.Substring(1, line.Length - 2))
                            section = entry.Value;
                    continue;
                }
                int equals = line.IndexOf('=');
                if (section == null || equals <= 0)
                    continue;
                string key = line.Substring(0, equals).Trim();
                foreach (FieldInfo field in section.Keys)
                    if (field.Name == key)
                        field.SetValue(null, line.Substring(equals + 1).Replace("\\n", Environment.NewLine));
            }

            if (EventUpdate != null)
                EventUpdate(null, EventArgs.Empty);
            return true;
        }
    }
}
