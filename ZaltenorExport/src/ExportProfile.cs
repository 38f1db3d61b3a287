/*
 * Describes one mail export setup: a format, a grouping method, a store and an attachment policy,
 * plus six named property storages. ExportProfilesXMLManager turns a <Profiles> XML list into
 * profiles keyed by name and writes them back. While loading, each profile is passed through
 * UpdateDefaults, which builds a default profile with this format's defaults and merges in only
 * the keys it lacks. ReferenceProfiles loads the shipped list on first read and then keeps it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Zaltenor.Toys;

namespace Zaltenor.Export
{
    /// <summary>
    /// How and where mails are exported: the format, the grouping method, the store and the
    /// attachment policy, each with its named properties.
    /// </summary>
    public class ExportProfile
    {
        public enum epMethod { Individual = 0, SingleFile = 1, SeparateFolder = 2 }

        public enum epStore { Folder = 0, Zip = 1 }

        /// <summary>
        /// Null until ReferenceProfiles is first read, then holds the shipped profiles for later
        /// reads.
        /// </summary>
        private static Dictionary<string, ExportProfile> referenceProfiles;

        public string Name { get; set; } = "Default";
        public string Format { get; set; }
        public epMethod Method { get; set; }
        public epStore Store { get; set; }
        public ExportAttachmentAction AttachmentPolicy { get; set; }
        public bool AttachmentLabel { get; set; }
        public bool ZipTarget { get; set; }
        public PropertyStorage FormatProperties { get; set; } = new PropertyStorage();
        public PropertyStorage MethodProperties { get; set; } = new PropertyStorage();
        public PropertyStorage StoreProperties { get; set; } = new PropertyStorage();
        public PropertyStorage ZipProperties { get; set; } = new PropertyStorage();
        public PropertyStorage MiscProperties { get; set; } = new PropertyStorage();
        public PropertyStorage AttachmentProperties { get; set; } = new PropertyStorage();

        /// <summary>The profiles the program ships (the Profiles resource), by name.</summary>
        public static IDictionary<string, ExportProfile> ReferenceProfiles
        {
            get
            {
                // The resource is parsed once, and every later read returns the same dictionary.
                if (referenceProfiles == null)
                    ExportProfilesXMLManager.LoadString(Properties.Resources.Profiles, out referenceProfiles);
                return referenceProfiles;
            }
        }

        private PropertyStorage[] Storages
        {
            // UpdateWithProfile pairs storages by their index in this array, so both profiles must
            // list the same storages in the same order. A new array is built on each call, but its
            // storage objects are the profile's own.
            get { return new[] { FormatProperties, MethodProperties, StoreProperties, ZipProperties, MiscProperties, AttachmentProperties }; }
        }

        /// <summary>Adds the properties of profile that this one lacks; true when any was added.</summary>
        public bool UpdateWithProfile(ExportProfile profile)
        {
            bool changed = false;
            // profile must not be null, since its Storages is read at once.
            PropertyStorage[] mine = Storages, theirs = profile.Storages;
            for (int i = 0; i < mine.Length; i++)
            {
                foreach (KeyValuePair<string, Property> p in theirs[i])
                {
                    // Only absent keys are added, so a property this profile already holds keeps
                    // its value even when profile's differs.
                    if (mine[i][p.Key] == null)
                    {
                        mine[i].Add(p.Key, p.Value.Copy());
                        changed = true;
                    }
                }
            }
            return changed;
        }

        /// <summary>The format properties a new profile of that format starts with.</summary>
        public PropertyStorage GetDefaultProperties(string format)
        {
            PropertyStorage ps = new PropertyStorage();
            // Any other format, or a null one, gives an empty storage.
            if (format == EnumHelper.GetDescription(ExportFormat.CSV))
            {
                ps.Add("Encoding", new Property("UTF-8", Localizer.Encoding_Desc));
                ps.Add("Separator", new Property(",", Localizer.CSVSeparator_Desc));
                ps.Add("ExportBody", new Property(false, Localizer.CSVExportBody_Desc));
            }
            else if (format == EnumHelper.GetDescription(ExportFormat.XML))
            {
                ps.Add(Exporters.XMLSettingsPanel.EncodingName, new Property("UTF-8", Localizer.Encoding_Desc));
                ps.Add(Exporters.XMLSettingsPanel.ExportBodyName, new Property(false, string.Empty));
            }
            return ps;
        }

        /// <summary>Adds every default property (those of the format included) that the profile lacks.</summary>
        public void UpdateDefaults()
        {
            ExportProfile defaults = ExportManager.CreateDefaultProfile();
            // Gives the merge the keys of this profile's own format. For example, a CSV profile
            // without "Separator" gains "," while its existing "Encoding" stays as it is.
            defaults.FormatProperties = GetDefaultProperties(Format);
            UpdateWithProfile(defaults);
        }

        /// <summary>Sets the named property wherever the profile holds it (else among the format properties).</summary>
        public void SetProperty<T>(string name, T value)
        {
            // Values are stored as text, so SetProperty("ExportBody", true) stores "True".
            string text = Convert.ToString(value);
            foreach (PropertyStorage ps in Storages)
            {
                // The first storage in Storages order that holds the name takes the value, and the
                // others are left unchanged.
                if (ps[name] != null)
                {
                    ps.SetPropertyValue(name, text);
                    return;
                }
            }
            // When no storage holds the name, the value is handed to FormatProperties.
            FormatProperties.SetPropertyValue(name, text);
        }
    }

    /// <summary>Reads and writes profile lists: &lt;Profiles&gt; with one &lt;ExportProfile&gt; each.</summary>
    public static class ExportProfilesXMLManager
    {
        /// <summary>
        /// The root element is named "Profiles", matching the shipped resource and saved files.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<ExportProfile>), new XmlRootAttribute("Profiles"));

        public static void Load(string path, out Dictionary<string, ExportProfile> profiles)
        {
            LoadString(File.ReadAllText(path), out profiles);
        }

        /// <summary>Profiles keep what they hold; the default properties they lack are added.</summary>
        public static void LoadString(string xml, out Dictionary<string, ExportProfile> profiles)
        {
            profiles = new Dictionary<string, ExportProfile>();
            using (StringReader reader = new StringReader(xml))
            {
                foreach (ExportProfile p in (List<ExportProfile>)serializer.Deserialize(reader))
                {
                    // Defaults are merged before the profile is stored, so every loaded profile
                    // has at least the default keys.
                    p.UpdateDefaults();
                    // When two profiles share a name, the later one replaces the earlier.
                    profiles[p.Name] = p;
                }
            }
        }

        public static void Save(string path, Dictionary<string, ExportProfile> profiles)
        {
            // Overwrites any existing file. Profiles are written in the order the dictionary
            // enumerates its values.
            using (StreamWriter writer = new StreamWriter(path))
                serializer.Serialize(writer, new List<ExportProfile>(profiles.Values));
        }
    }
}
