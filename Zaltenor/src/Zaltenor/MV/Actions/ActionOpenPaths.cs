using System;
using System.Collections.Generic;
using Zaltenor.MV.Jobs;
using Zaltenor.Toys;
using Zaltenor.Mail;
using static Zaltenor.Mail.Const;
using Zaltenor.Forms;
using Zaltenor.MV.Mail;
using Zaltenor.MV.Forms;
using Zaltenor.MailDex.Lib.Util;
using System.IO;

namespace Zaltenor.MV.Actions
{
    /// <summary>  
    /// This action can open one or more paths. Input list puts into queue.
    /// </summary>
    public class ActionOpenPaths : Toys.Action
	{
		/// <summary>
		/// Create action with specified paths and a handler for files opened from Windows.
		/// </summary>
		/// <param name="paths">paths</param>
		/// <param name="openFileFromWindowsHandler">handler for mail containers opened from Windows</param>
		public ActionOpenPaths(ICollection<string> paths, IOpenFileFromWindowsHandler openFileFromWindowsHandler)
			: base(string.Empty, string.Empty)
		{
			this.paths = paths;
			this.OpenAttachment = false;
            this.OpenFromAnotherApp = false;
			this.openFileFromWindowsHandler = openFileFromWindowsHandler;
		}
		private IOpenFileFromWindowsHandler openFileFromWindowsHandler;
		#region Public Methods

		/// <summary>  
		/// This action can open one or more paths. Input list puts into queue.
		/// </summary>
		protected override void DoWork()
		{
            // Only the first path decides what happens: a folder or a single message is opened on
            // its own, while a mail container passes the whole list on.
            if (this.paths.Count < 1) return;

            // Check first path.
            IEnumerator<string> pathEnumerator = this.paths.GetEnumerator();
            pathEnumerator.MoveNext();
            string path = pathEnumerator.Current;

            // Check if path is existing folder.
            FileAttributes pathAttributes;

            try
            {
                pathAttributes = File.GetAttributes(path);
            }
            catch (Exception ex)
            {
                // A path that cannot be read is traced and ignored, and nothing else in the list
                // is opened.
                Tracer.TraceException(ex, true, ErrorLevel.Warning);
                return;
            }

            // Folders are opened by a job scheduled on the viewer rather than immediately.
            if (FileAttributes.Directory == (pathAttributes & FileAttributes.Directory))
            {
                IJob job = new OpenFolder(path, false);
                AppContext.GetViewer().ScheduleJob(job);
            }
            // If no, we have a file to open.
            else
            {
                if (Zaltenor.Mail.Helper.IsMailContainer(path))
                {
                    // Without a handler, mail containers are not opened at all.
                    if (this.openFileFromWindowsHandler != null)
                    {
                        this.openFileFromWindowsHandler.HandleOpeningFilesFromWindows(this.paths);
                    }
                       
                    
                   return;
                }
                // Any other file is read as a single message and shown in its own viewer.
                var r = new ActionOpenSeparate(MessageToMailHeader.Wrap(MailReaderManager.Instance.ReadMessage(path, null), path));
                r.Run();
            }
        }
		#endregion


		#region Properties
		public bool OpenFromCommandLine { get { return openCommandLine; } set { openCommandLine = value; } }

		public bool OpenAttachment { get { return _openAttachment; } set { _openAttachment = value; } }

		public bool OpenFromAnotherApp { get { return _openFromAnotherApp; } set { _openFromAnotherApp = value; } }

		#endregion

		#region Private members
		private ICollection<string> paths;
		private bool openCommandLine = false;
		private bool		_openAttachment = false;
		private bool		_openFromAnotherApp = false;

		#endregion
    }
}
