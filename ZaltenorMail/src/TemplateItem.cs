/*
 * Base for mail wrappers around a reader item of type T. It keeps that item, builds the header on
 * first request using the context's date format, and caches the result. It also makes disposal run
 * the subclass's cleanup only once, however often Dispose is called. Subclasses supply everything
 * else.
 */
using System;
using Zaltenor.Toys;

namespace Zaltenor.Mail
{
    /// <summary>
    /// Base of the mail wrappers: holds the reader's item (ItemHandler), builds the header once on
    /// first use, and calls _Destroy once when disposed.
    /// </summary>
    public abstract class TemplateItem<T> : IDisposable, ICloneable
    {
        private MailHeader _header;
        private bool _destroyed;

        protected TemplateItem(T itemHandler)
        {
            ItemHandler = itemHandler;
        }

        public T ItemHandler { get; private set; }

        public MailHeader Header
        {
            get
            {
                // The header is built once and then kept, so a later change of Context.DateFormat
                // does not reformat it. A null result is requested again on the next read.
                if (_header == null)
                    _header = _GetHeader(Context.DateFormat);
                return _header;
            }
        }

        protected abstract MailHeader _GetHeader(string dateFormat);

        public abstract int AttachmentCount { get; }
        public abstract BodyType BodyType { get; }
        public abstract string Body { get; }
        public abstract string BodyAsPlainText { get; }
        public abstract string TransportHeader { get; }
        public abstract MailProperty[] Properties { get; }

        public abstract object Clone();
        public abstract string GetAttachmentName(int index);
        public abstract string GetAttachmentFileName(int index);
        public abstract string GetAttachmentCID(int index);
        public abstract AttachmentType GetAttachmentType(int index);
        public abstract void SaveAttachment(int index, string path);
        public abstract void SaveBody(string path);
        public abstract void Save(string path);
        public abstract void SaveToEML(string path);
        public abstract void CopyTo(string path);
        public abstract string GetFileName();

        protected virtual void _Destroy()
        {
        }

        public void Dispose()
        {
            // A repeat Dispose returns here. The flag is set before _Destroy, so a call to Dispose
            // from inside _Destroy does not run it again.
            if (_destroyed)
                return;
            _destroyed = true;
            _Destroy();
        }
    }
}
