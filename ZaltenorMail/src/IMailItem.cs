using System;

namespace Zaltenor.Mail
{
    /// <summary>
    /// A loaded mail: its header, bodies and attachments. Disposing it releases what the reader holds.
    /// </summary>
    public interface IMailItem : IDisposable
    {
        MailHeader Header { get; }
        int AttachmentCount { get; }
        BodyType BodyType { get; }
        string Body { get; }
        string BodyAsPlainText { get; }
        string TransportHeader { get; }
        bool IsUnread { get; }
        string GetAttachmentName(int index);
        string GetAttachmentFileName(int index);
        string GetAttachmentCID(int index);
        AttachmentType GetAttachmentType(int index);
        void SaveAttachment(int index, string path);
        void SaveBody(string path);
        void Save(string path);
    }
}
