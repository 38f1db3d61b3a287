/*
 * Carries a license error with an optional caption and shows it as a warning box. Constructors
 * that take an inner exception reuse its message. When no caption is passed, the caption falls
 * back to a localized default error caption.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Zaltenor.Toys;
using App.Resources;

namespace Activation
{
    class LicenseException : Exception
    {
        #region Program
        public LicenseException(Exception inner)
            : base(inner.Message, inner)
        {
        }

        public LicenseException(string caption, Exception inner)
            : base(inner.Message, inner)
        {
            caption_ = caption;
        }

        public LicenseException(string message)
            : base(message)
        {
        }

        public LicenseException(string caption, string message)
            : base(message)
        {
            caption_ = caption;
        }
        #endregion

        #region Properties
        public string GetCaption()
        {
            return caption_;
        }
        #endregion

        /// <summary>
        /// Builds the text from two string-table pieces around the caption, then a blank line and
        /// the message. The box title is the active DevExpress localizer's error caption.
        /// </summary>
        public void ShowWarning()
        {
            NotifyBox.ShowWarning(StringTable.CachedString46() + caption_ + StringTable.CachedString182() + System.Environment.NewLine + System.Environment.NewLine + Message, DevExpress.XtraEditors.Controls.Localizer.Active.GetLocalizedString(StringId.CaptionError));
        }

        #region Variables
        private string caption_ = Zaltenor.MV.Localizer.DefaultErrorCaption;
        #endregion
    }
}
