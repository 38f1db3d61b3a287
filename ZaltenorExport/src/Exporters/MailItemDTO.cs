/*
 * Builds a flat, XML-serializable snapshot of a mail for the XML exporters. FromMailItem copies,
 * by reflection, each public instance property of MailItem and then of its header whose name
 * matches a property of MailItemDTO. Header values are copied second, so they overwrite same-named
 * mail values. The header's extra properties become a list of name/value ExtraPropertyDTO entries.
 * The Properties values, BodyAsPlainText and TransportHeader pass through CleanValue, which strips
 * conditional comment blocks of the form <!--[if gte mso 9]...<![endif]-->.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using Zaltenor.Mail;

namespace Zaltenor.Export.Exporters
{
    /// <summary>
    /// Name/value pair that XmlSerializer writes as one entry of MailItemDTO.ExtraProperties; the
    /// public parameterless constructor is what XmlSerializer needs to create the type.
    /// </summary>
    public class ExtraPropertyDTO
    {
        public ExtraPropertyDTO()
        {
        }
        public string Name { get; set; }
        public string Value { get; set; }

    }

    // The serialized element is named Message instead of MailItemDTO; XmlExporterWriterHelper
    // writes it inside its own MailItem element.
    [System.Xml.Serialization.XmlRoot(ElementName = "Message")]
    #pragma warning disable 1591
    public class MailItemDTO
    {
        #region MailItem 11.0.3500.7 Members

        public int AttachmentCount { get; set; }
        public bool IsUnread { get; set; }

        public BodyType BodyType { get; set; }
        public string Body { get; set; }
        public string BodyAsPlainText { get; set; }

        public string TransportHeader { get; set; }

        public MailProperty[] Properties { get; set; }
        public int CacheId { get; set; }

        public long Size { get; set; }
        public decimal SizeKB { get; set; }

        public string Subject { get; set; }

        public MailAddress From { get; set; }
        public MailAddresses To { get; set; }
        public MailAddresses CC { get; set; }
        public MailAddresses BCC { get; set; }

        public bool HasDeliveryTime { get; set; }
        public DateTime DeliveryTime { get; set; }
        public DateTime DeliveryTimeUTC { get; set; }

        public bool HasSubmitTime { get; set; }
        public DateTime SubmitTime { get; set; }
        public DateTime SubmitTimeUTC { get; set; }

        public bool HasAttachments { get; set; }

        public string InternalPath { get; set; }

        #endregion

        /// <summary>
        /// Stays null when the header has no extra properties; the list is created on the first
        /// entry.
        /// </summary>
        public List<ExtraPropertyDTO> ExtraProperties { get; set; }

        public static MailItemDTO FromMailItem(MailItem item)
        {
            MailItemDTO dto = new MailItemDTO();
            Type type = typeof(MailItemDTO);

            // Matching is by name only: a DTO property with the same name but an incompatible type
            // would make SetValue throw, and MailItem properties with no DTO counterpart are
            // dropped.
            foreach (PropertyInfo pInfo in typeof(MailItem).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                PropertyInfo setter = type.GetProperty(pInfo.Name, BindingFlags.Instance | BindingFlags.Public);
                if (setter != null)
                {
                    object value = pInfo.GetValue(item);
                    // ToList forces the lazy Select so the assignment runs for every element; the
                    // list it builds is discarded and the array read from the mail is what gets
                    // stored.
                    if (setter.Name == "Properties")
                    {
                        (value as MailProperty[]).Select(m =>
                        {
                            m.Value = CleanValue(m.Value);
                            return m;
                        }).ToList();
                        setter.SetValue(dto, value);
                    }
                    else if (setter.Name == "BodyAsPlainText" || setter.Name == "TransportHeader")
                    {
                        // Calls ToString on the value; a null BodyAsPlainText or
                        // TransportHeader is copied as null.
                        setter.SetValue(dto, value == null ? null : CleanValue(value.ToString()));
                    }
                    else
                    {
                        setter.SetValue(dto, value);
                    }
                }
            }

            // handle extra
            MailHeader header = item.Header;

            // Runs after the mail loop, so any header property whose name matches a DTO property
            // replaces the value copied from the mail.
            foreach (PropertyInfo pInfo in header.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                PropertyInfo setter = type.GetProperty(pInfo.Name, BindingFlags.Instance | BindingFlags.Public);
                if (setter != null)
                {
                    // Skipped here because the DTO holds a List<ExtraPropertyDTO>; the loop below
                    // converts the header's key/value pairs into that list instead.
                    if (pInfo.Name != "ExtraProperties")
                    {
                        object value = pInfo.GetValue(header);
                        setter.SetValue(dto, value);
                    }
                }
            }

            foreach (KeyValuePair<string, string> prop in header.ExtraProperties)
            {
                if (dto.ExtraProperties == null)
                    dto.ExtraProperties = new List<ExtraPropertyDTO>();

                dto.ExtraProperties.Add(new ExtraPropertyDTO()
                {
                    Name = prop.Key,
                    Value = prop.Value
                });
            }

            return dto;
        }

        /// <summary>
        /// The lazy .*? removes each block separately and keeps text between blocks, e.g.
        /// "a&lt;!--[if gte mso 9]x&lt;![endif]--&gt;b" becomes "ab"; without
        /// RegexOptions.Singleline the dot does not match line breaks, so only blocks on one line
        /// match.
        /// </summary>
        private static string CleanValue(string value)
        {
            string regex = "<!--\\[if gte mso 9].*?<!\\[endif\\]-->";
            string cleaned = Regex.Replace(value, regex, string.Empty);
            return cleaned;
        }
    }
    #pragma warning restore 1591
}
