/*
 * Holds the mail headers for a drag-and-drop operation as a cancelable action whose progress total
 * is the number of headers. Both constructors funnel into Initialize, the single-header one by
 * wrapping its header in a one-element array. AssemblerProgress relays a sender's step into this
 * action's progress and passes a user cancel back to that sender.
 */
using System;
using System.Collections.Generic;
using Zaltenor.Mail;
using Zaltenor.Toys;
using System.Windows.Forms;

namespace App.MailTools
{
	/// <summary>
	/// Prepare header for drag and drop operaion
	/// </summary>
	class PrepareDragDropAction : Zaltenor.Toys.Action
	{
        /// <summary> 
        /// Constructor (single drop).
        /// </summary>
        /// <param name="mailHeader"></param>
        public PrepareDragDropAction(MailHeader mailHeader)
            : base(Zaltenor.MV.Localizer.Action_PrepareDragDrop_Name)
        {
            this.Initialize(new MailHeader[] { mailHeader });
        }

		/// <summary> 
		/// Constructor (multi drop).
		/// </summary>
		public PrepareDragDropAction(ICollection<MailHeader> mailHeaderCollection)
			: base(Zaltenor.MV.Localizer.Action_PrepareDragDrop_Name)
		{
                this.Initialize(mailHeaderCollection);
		}
		
		private void Initialize(ICollection<MailHeader> mailHeaderCollection)
		{
			headers = mailHeaderCollection;

			this.CanBeCanceled = true;
			// With Total set to the header count, a step of N reads as N of that many headers.
			this.Progress.Total = mailHeaderCollection.Count;
		}

		/// <summary>
		/// Returns prepared data object.
		/// </summary>
		public IDataObject GetDataObject()
		{
			return dataObject;
		}

		private void AssemblerProgress(object sender, ProgressStatusEventArgs e)
		{
			// When this action is cancelled, the flag is copied into the event args so the sender
			// can stop, and no step is reported.
			if (this.Canceled)
			{
				e.Canceled = this.Canceled;
				return;
			}
			// The sender's step is copied as is, so it must count on the same scale as the header
			// total.
			this.Progress.Step = e.Status.Step;
			ReportProgress();
		}

		protected override void DoWork()
		{  

		}

		private ICollection<MailHeader> headers;
		private IDataObject dataObject;
	}
}
