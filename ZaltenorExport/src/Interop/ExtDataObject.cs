/*
 * Gives each Windows Forms data object a numeric id so it can be found again. The constructor
 * registers every instance in a static dictionary under an increasing number, stored in dwUser,
 * and GetObject maps that number back. SetImageEx stores an image and fills the FORMATETC that
 * describes it as a GDI bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Zaltenor.Export.PickControls;
using Zaltenor.Export.Interop;

namespace Zaltenor.Export.Interop
{
    public class ExtDataObject : DataObject
    {
        public ExtDataObject()
            : base()
        {
            mpFormatetc = new FORMATETC();

            // The id is assigned during construction, so ids start at 1 and follow creation order.
            this.dwUser = RegisterDataObject(this);

        }

        static uint objCnt = 1;
        static Dictionary<uint, ExtDataObject> _dic = new Dictionary<uint, ExtDataObject>();

        private object tag;

        uint _dwUser;

        public FORMATETC mpFormatetc;

        private static uint RegisterDataObject(ExtDataObject edo)
        {
            _dic.Add(objCnt, edo);
            return objCnt++;
        }

        public static ExtDataObject GetObject(uint id)
        {
            try
            {
                // An unknown id throws KeyNotFoundException, which the catch below turns into
                // null.
                return _dic[id];
            }
            catch
            {
                return null;
            }
        }

        public REOBJECT _reoObject;

        PickElement control;
        public PickElement Control
        {
            get
            {
                return control;
            }
            set
            {
                control = value;
            }
        }

        public object Tag
        {
            get
            {
                // A tag set on this object takes priority; otherwise the attached control's tag is
                // used.
                if (tag != null) return tag;
                if (control != null) return control.Tag;
                return null;
            }
            set
            {
                tag = value;
            }
        }

        public uint dwUser
        {
            get { return _dwUser; }
            set { _dwUser = value; }
        }

        public void SetImageEx(Image image)
        {
            base.SetImage(image);

            this.Tag = image.Tag;

            mpFormatetc.cfFormat = CLIPFORMAT.CF_BITMAP;
            mpFormatetc.ptd = IntPtr.Zero;
            mpFormatetc.dwAspect = DVASPECT.DVASPECT_CONTENT;
            // -1 asks for all of the data rather than a single page.
            mpFormatetc.lindex = -1;
            mpFormatetc.tymed = TYMED.TYMED_GDI;
        }
    }
}
