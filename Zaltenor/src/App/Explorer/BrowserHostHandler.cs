/*
 * Supplies the stateless object that HtmlViewer registers through
 * OleInterop.ISinkRegistrar.RegisterSink on each newly loaded document. Attach, Detach and
 * QueryHandle report Success. The other members of OleInterop.IComDispatchHost report
 * NotImplemented without touching their arguments, so the caller gets a few trivial successes and
 * a decline for everything else.
 */
namespace App.Explorer
{
    using System;
    using Zaltenor.Toys;
    using Zaltenor.Export;
    using Dialogs;

    internal class BrowserHostHandler : OleInterop.IComDispatchHost
    {
        /// <summary>
        /// Accepts any attach request: mode, host and options are ignored, and handle keeps
        /// whatever value the caller passed in.
        /// </summary>
        public OleInterop.HResultCode Attach(uint mode, ref IntPtr handle, object host, object options)
        {
            return OleInterop.HResultCode.Success;
        }

        public OleInterop.HResultCode Detach(ref OleInterop.StorageStat stat)
        {
            // The only value this handler writes back through a ref parameter: 12 goes into the
            // caller's StorageStat via SetSizeLow, and then Success is returned.
            stat.SetSizeLow(12);
            return OleInterop.HResultCode.Success;
        }

        public OleInterop.HResultCode Initialize(uint flags, IntPtr first, IntPtr second, IntPtr third, IntPtr fourth)
        {
            // From here on, every member except QueryHandle answers NotImplemented, so the caller
            // must treat these operations as unsupported.
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Start()
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Stop()
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Reset(int value)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Select(int value)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Release(int value)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Bind(ref IntPtr handle, IntPtr source, int size)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Resolve(ref OleInterop.ComRecordInfo info, ref Guid id, uint flags)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode GetName(ref string name, uint flags)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode QueryHandle(IntPtr input, out IntPtr output)
        {
            // An out parameter must be assigned, so the caller gets a zero handle together with
            // Success rather than an error code.
            output = IntPtr.Zero;
            return OleInterop.HResultCode.Success;
        }

        public OleInterop.HResultCode GetObject(ref object value)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode GetIdentifier(uint index, ref ushort id, IntPtr data)
        {
            return OleInterop.HResultCode.NotImplemented;
        }

        public OleInterop.HResultCode Convert(IntPtr input, ref IntPtr output)
        {
            return OleInterop.HResultCode.NotImplemented;
        }
    }
}
