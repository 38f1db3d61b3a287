/*
 * Serves as the base exporter: it keeps the export profile, a date format and an ExportHelper, and
 * gives every IExporter hook a default. Init returns true, while SaveAttachmentsInfo, Commit and
 * Finish do nothing. Its own ProcessItem handles only the source-format and without-body profiles,
 * wrapping the item unchanged. Subclasses override ProcessItem and whichever hooks their format
 * needs.
 */
using Zaltenor.Mail;
using Zaltenor.Toys;
using System;
using System.Collections.Generic;

namespace Zaltenor.Export.Exporters
{
    public class SimpleExporter : IExporter, ICloneable
    {
        private readonly ExportProfile profile;
        public ExportProfile Profile { get { return profile; } }
        /// <summary>
        /// MemberwiseClone is shallow, so every clone shares the same profile and ExportHelper
        /// instance.
        /// </summary>
        public virtual object Clone()
        {
            return (SimpleExporter)MemberwiseClone();
        }
        /// <summary>
        /// The constructor always replaces this default with its dateFormat argument.
        /// </summary>
        string dateFormat = "MM/DD/YYYY  hh:mm:ss";
        internal ExportHelper exportHelper = new ExportHelper();

        public SimpleExporter(ExportProfile profile, string dateFormat)
        {
            DateFormat = dateFormat;
            this.profile = profile;

        }

        /// <summary>
        /// Attachments count as saved for every policy except DoNotExport.
        /// </summary>
        public virtual bool SaveAttachments
        {
            get
            {
                if (profile.AttachmentPolicy == ExportAttachmentAction.DoNotExport)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
            }
        }

        /// <summary>
        /// processAttachment and attachmentFiles are ignored here; the call goes straight to the
        /// two-argument overload.
        /// </summary>
        public virtual IExportData ProcessItem(MailItem item, DateTime maxExportTime, bool processAttachment, ref List<FileData> attachmentFiles)
        {
            return ProcessItem(item, maxExportTime);
        }
        public virtual IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            // The profile stores the format as its description text, which ParseDescription maps
            // back to the enum value.
            ExportFormat format = (ExportFormat)EnumHelper.ParseDescription(typeof(ExportFormat), profile.Format);
            // Any format other than SourceFormat or WithoutBody yields null, so subclasses for
            // other formats must override this method.
            if (format == ExportFormat.SourceFormat)
            {
                return new SimpleExportData(item);
            }
            else if (format == ExportFormat.WithoutBody)
            {
                return new AttachmentsExportData(item);
            }
            return null;
        }

        public virtual void SaveAttachmentsInfo(List<FileData> storedFiles, MailItem item)
        {
        }

        public virtual bool Init(IRepository irep)
        {
            return true;
        }

        public virtual void Finish(IRepository irep)
        {

        }

        public virtual void Commit(string path, MailItem item, List<FileData> storedFiles)
        {
        }

        /// <summary>
        /// Lists embedded and regular attachments, using the display name when the file name is
        /// empty and skipping any with neither. Each name ends with "; ", e.g. "a.pdf; b.png; ".
        /// </summary>
        protected string GetAttachmentsAsText(MailItem item)
        {
            string s = string.Empty;
            for (int i = 0; i < item.AttachmentCount; i++)
            {
                AttachmentType att_type = item.GetAttachmentType(i);
                if ((att_type == AttachmentType.embedded) || (att_type == AttachmentType.attachment))
                {
                    string file = item.GetAttachmentFileName(i);
                    if (String.IsNullOrEmpty(file))
                    {
                        file = item.GetAttachmentName(i);
                    }
                    if (!String.IsNullOrEmpty(file))
                    {
                        s += file + "; ";
                    }

                }
            }
            return s;
        }
    }
}
