/*
 * Hosts a COM message-viewer control inside Windows Forms by deriving from AxHost. AxHost creates
 * the underlying object through CreateInstanceCore, then calls AttachInterfaces, which stores the
 * IMessageViewerCtl interface in the ocx field. After that, every property and method forwards
 * straight to ocx. Each one first checks that ocx is set and throws InvalidActiveXStateException,
 * carrying its own name and invoke kind, when the control was not created or the interface cast
 * failed.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel.Com2Interop;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace AxMVCOM {
    /// <summary>
    /// DesignTimeVisible(true) lets the control appear on design surfaces, and the Clsid attribute
    /// records the ActiveX class this wrapper targets.
    /// </summary>
    [
    System.ComponentModel.DesignTimeVisible(true), AxHost.ClsidAttribute("{77aa5070-7ff3-429a-80ee-526f1606bc58}")]
    public class AxMessageViewerCtl : AxHost {
        /// <summary>
        /// Typed interface of the hosted object; it stays null until AttachInterfaces succeeds, and
        /// every forwarding member depends on it.
        /// </summary>
        MVCOM.IMessageViewerCtl ocx = null;

        /// <summary>
        /// Passes the control's class id to AxHost, which uses it when it later creates the COM
        /// instance.
        /// </summary>
        public AxMessageViewerCtl()
            : base(MVCOM.Constants.MessageViewerCtlID) {
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1)]
        public virtual MVCOM.MailItem MailItem {
            get {
                // This guard is repeated in every member: a null ocx means creation or interface
                // attachment did not succeed.
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("MailItem", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The as cast returns null rather than throwing when the object the control
                // reports is not an MVCOM.MailItem.
                return this.ocx.MailItem as MVCOM.MailItem;
            }
            set {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("MailItem", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MailItem = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(5)]
        public virtual uint AdjustedHeight {
            get {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("AdjustedHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return (uint)this.ocx.AdjustedHeight;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(7)]
        public virtual System.String LocalizationStrings {
            get {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("LocalizationStrings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LocalizationStrings;
            }
            set {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("LocalizationStrings", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LocalizationStrings = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(8)]
        public virtual bool PopupMenuVisible {
            get {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("PopupMenuVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PopupMenuVisible;
            }
            set {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("PopupMenuVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PopupMenuVisible = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(10)]
        public virtual bool PlainTextBody {
            get {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("PlainTextBody", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PlainTextBody;
            }
            set {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("PlainTextBody", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PlainTextBody = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(11)]
        public virtual bool TransportHeader {
            get {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("TransportHeader", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TransportHeader;
            }
            set {
                if (null == this.ocx) {
                    throw new AxHost.InvalidActiveXStateException("TransportHeader", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TransportHeader = value;
            }
        }

        public virtual void PrintOut(bool vWithDialog) {
            if (null == this.ocx) {
                throw new AxHost.InvalidActiveXStateException("PrintOut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PrintOut(vWithDialog);
        }

        public virtual void Clear() {
            if (null == this.ocx) {
                throw new AxHost.InvalidActiveXStateException("Clear", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Clear();
        }

        public virtual void ExportEMF(System.String fileName) {
            if (null == this.ocx) {
                throw new AxHost.InvalidActiveXStateException("ExportEMF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExportEMF(fileName);
        }

        /// <summary>
        /// Works like PrintOut but also passes a browser object through unchanged to the control;
        /// its type is not checked here.
        /// </summary>
        public virtual void PrintOutEx(bool vWithDialog, System.Object browser) {
            if (null == this.ocx) {
                throw new AxHost.InvalidActiveXStateException("PrintOutEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PrintOutEx(vWithDialog, browser);
        }

        public virtual void ShowSearchDialog() {
            if (null == this.ocx) {
                throw new AxHost.InvalidActiveXStateException("ShowSearchDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ShowSearchDialog();
        }

        /// <summary>
        /// Runs after AxHost has created the object. Any exception from GetOcx or the cast is
        /// swallowed and ocx stays null, so afterwards every property and method throws
        /// InvalidActiveXStateException instead of the original error.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = (MVCOM.IMessageViewerCtl)this.GetOcx();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Tries MVCOM.Loader.NewObjectRaw with the class id first. If that throws anything, it
        /// falls back to AxHost's standard creation from the same class id, so the control can
        /// still come up through normal COM registration.
        /// </summary>
        protected override object CreateInstanceCore(Guid clsid) {
            try {
                var o = MVCOM.Loader.NewObjectRaw(clsid);
                return o;

            } catch {
                return base.CreateInstanceCore(clsid);
            }
        }

    }
}
