/*
 * A PictureEdit subclass whose constructor only calls the base constructor.
 */
using DevExpress.XtraEditors;

namespace Dialogs {
    internal class ThumbnailEdit : PictureEdit {
        public ThumbnailEdit()
            : base() {

        }
    }
}
