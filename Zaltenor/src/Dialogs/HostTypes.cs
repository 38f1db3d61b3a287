using System;
using System.Collections;
using Activation;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace Dialogs
{
    /// <summary>The window whose zoom bar ZoomMenuController drives and whose content takes the zoom factor.</summary>
    internal interface ZoomHostBase
    {
        ZoomTrackBarControl GetActiveZoomBar();
        void SetZoomFactor(double factor);
    }

    internal delegate void PathChangedHandler(object sender, PathChangedEventArgs e);

    /// <summary>A folder chosen in a folder tree: its path, the entries it lists and its kind.</summary>
    internal class PathChangedEventArgs : EventArgs
    {
        private readonly object entries;
        private readonly object kind;

        public PathChangedEventArgs(string path, object entries, object kind)
        {
            this.entries = entries;
            this.kind = kind;
        }

        /// <summary>The kind of the chosen node.</summary>
        public RowKind a() { return (RowKind)kind; }

        /// <summary>The entries the chosen node lists.</summary>
        public IList A() { return entries as IList; }
    }

    /// <summary>
    /// The browser's hooks (the document's host handler); a document that takes one implements
    /// ISinkRegistrar.
    /// </summary>
    internal static class OleInterop
    {
        public enum HResultCode
        {
            Success = 0,
            NotImplemented = unchecked((int)0x80004001)
        }

        public struct StorageStat
        {
            public int SizeLow;

            public void SetSizeLow(int value)
            {
                SizeLow = value;
            }
        }

        public struct ComRecordInfo
        {
        }

        public interface IComDispatchHost
        {
            HResultCode Attach(uint mode, ref IntPtr handle, object host, object options);
            HResultCode Detach(ref StorageStat stat);
            HResultCode Initialize(uint flags, IntPtr first, IntPtr second, IntPtr third, IntPtr fourth);
            HResultCode Start();
            HResultCode Stop();
            HResultCode Reset(int value);
            HResultCode Select(int value);
            HResultCode Release(int value);
            HResultCode Bind(ref IntPtr handle, IntPtr source, int size);
            HResultCode Resolve(ref ComRecordInfo info, ref Guid id, uint flags);
            HResultCode GetName(ref string name, uint flags);
            HResultCode QueryHandle(IntPtr input, out IntPtr output);
            HResultCode GetObject(ref object value);
            HResultCode GetIdentifier(uint index, ref ushort id, IntPtr data);
            HResultCode Convert(IntPtr input, ref IntPtr output);
        }

        public interface ISinkRegistrar
        {
            void RegisterSink(IComDispatchHost sink);
        }
    }
}

namespace App.MailTools
{
    /// <summary>The window that hosts ExportForm: the default file name and the view to print.</summary>
    internal interface r
    {
        string ahg();
        IPrintable q();
    }
}
