/*
 * Gathers the paths of mail files under one folder, optionally including subfolders, as a
 * cancellable action. DoWork attaches progress and error handlers to the directory enumerator and
 * runs the enumeration. It then keeps each path whose extension maps to a known format other than
 * Pst. The handlers are detached in a finally block, so they are removed even when enumeration
 * throws. Each progress step can stop the enumeration.
 */
using System;
using System.Collections.Generic;
using Zaltenor.MessageViewer;
using Zaltenor.Toys;
using Zaltenor.Mail;

namespace Zaltenor.MV.Actions
{
    /// <summary>
    /// Collects files whose extension maps to a known mail format. Pst files are left out.
    /// </summary>
    public class ActionEnumFiles: Zaltenor.Toys.Action
    {
        private List<string> _files;
        private DirectoryEnumerator _enumerator = new DirectoryEnumerator();
        private bool _withPST = true;

        public ActionEnumFiles(string directory, bool recursive)
            : base(Localizer.Action_EnumFiles_Name, Localizer.Action_EnumFiles_Description)
        {
            CanBeCanceled = true;
            _enumerator.RootFolder = directory;
            _enumerator.FoldersWithSubfolders = recursive;
        }


        /// <summary>
        /// Null until DoWork gets past Enumerate.
        /// </summary>
        public List<string> Result
        {
            get { return _files; }
        }

        public bool EnumeratePST
        {
            get { return _withPST; }
            set { _withPST = value; }
        }

        protected override void DoWork()
        {
            _enumerator.EnumetareStep += new EventHandler<DirectoryEnumerateEventArgs>(_Enumerator_EnumetareStep);
            _enumerator.ExceptionHappened += new EventHandler<ExceptionEventArgs>(_Enumerator_ExceptionHappened);
            try
            {
                _enumerator.Enumerate();
                // The list is created only after Enumerate returns, so an exception thrown from
                // Enumerate leaves Result null.
                _files = new List<string>();
                foreach (string file in _enumerator.Files)
                {
                    // Unknown and Pst both end in break, so every other format is added, in the
                    // order the enumerator listed the files.
                    switch (Helper.GetFileTypeByExtension(file))
                    {
                        case MailFileFormat.Unknown:
                            break;
                        case MailFileFormat.Pst:
                            break;
                        default:
                            _files.Add(file);
                            break;
                    }
                }
            }
            finally
            {
                // A new delegate instance still unsubscribes, because delegate equality compares
                // target and method.
                _enumerator.EnumetareStep -= new EventHandler<DirectoryEnumerateEventArgs>(_Enumerator_EnumetareStep);
                _enumerator.ExceptionHappened -= new EventHandler<ExceptionEventArgs>(_Enumerator_ExceptionHappened);
            }
        }
        void _Enumerator_ExceptionHappened(object sender, ExceptionEventArgs e)
        {
            // Only the message text is shown, and the handler does not rethrow.
            NotifyBox.ShowError(e.Exception.Message);
        }

        private void _Enumerator_EnumetareStep(object sender, DirectoryEnumerateEventArgs e)
        {
            // A false result from ReportProgressIfNeeded cancels the enumeration.
            e.Cancel = !ReportProgressIfNeeded();
        }
    }
}
