/*
 * Holds the inherited Cancel flag plus a text and a title string that a handler can read or
 * replace; the class has no other logic.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Security;
using System.Xml.XPath;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Zaltenor.Toys;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using Shell32;
using ShellDll;
using DevExpress.XtraTreeList;

namespace Zaltenor.Forms
{    
    public class CancelOperationKeepProgressFormEventArgs : CancelEventArgs
    {
        string cancelingText;
        string cancelingTitle;

        /// <summary>
        /// Leaves Cancel false and both strings null.
        /// </summary>
        public CancelOperationKeepProgressFormEventArgs()
            : base()
        {            
        }

        /// <summary>
        /// The base constructor runs implicitly, so Cancel starts false and only the two strings
        /// are set.
        /// </summary>
        public CancelOperationKeepProgressFormEventArgs(string cancelingText, string cancelingTitle)
        {
            this.cancelingText = cancelingText;
            this.cancelingTitle = cancelingTitle;            
        }

        /// <summary>
        /// Passes the flag to the base class, so the event can start out already cancelled.
        /// </summary>
        public CancelOperationKeepProgressFormEventArgs(bool cancel, string cancelingText, string cancelingTitle)
            : base(cancel)
        {
            this.cancelingText = cancelingText;
            this.cancelingTitle = cancelingTitle;
        }
               
        /// <summary>
        /// No checks are made, so null or empty values are stored and returned as given.
        /// </summary>
        public string CancelingText
        {
            get
            {
                return cancelingText;
            }
            set
            {
                cancelingText = value;
            }
        }

        /// <summary>
        /// Same unchecked get and set as CancelingText, backed by its own field.
        /// </summary>
        public string CancelingTitle
        {
            get
            {
                return cancelingTitle;
            }
            set
            {
                cancelingTitle = value;
            }
        }
    }
}
