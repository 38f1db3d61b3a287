/*
 * Exposes a collection of MailLink items as a sequence of MailItem. Each item is loaded through
 * MailManager only when Current is first read, then cached. The loaded item is disposed when the
 * enumerator moves, resets or is disposed. GetEnumerator returns this same instance, so there is a
 * single shared position.
 */
using System;
using System.Collections.Generic;

using Zaltenor.Mail.Detail;
using Zaltenor.Mail;
using Zaltenor.Data;
using Zaltenor.Toys;
using Zaltenor.LP;
using Zaltenor.Forms;

namespace Zaltenor.MV.Detail
{
	public class MailEnumerator : IEnumerable<MailItem>, IEnumerator<MailItem>, IMailEnumerator
	{
#region Public Methods
		public MailEnumerator(ICollection<MailLink> items)
		{
			this.einfo = items.GetEnumerator();
			// Count is the collection size taken at construction, not the number of items
			// enumerated so far.
			this.count = items.Count;
		}

		public int Count
		{
			get { return this.count; }
		}
		#region IEnumerator Member
		public MailItem Current
		{
			get
			{
				// A null link yields null without calling the loader.
				if (this.einfo.Current == null)
				{
					return null;
				}
				// The cache makes repeated reads of Current return the same loaded instance until
				// the position changes.
				if (this.current == null)
				{
					this.current = AppContext.MailManager.LoadMail( this.einfo.Current as MailLink );
				}
				return this.current;
			}
		}

		object System.Collections.IEnumerator.Current
		{
			get { return this.Current; }
		}

		public bool MoveNext()
		{
			// The previous item is disposed first, so an item obtained from Current must not be
			// used after the next MoveNext.
			this.ReleaseCurrent();
			bool result = this.einfo.MoveNext();
			return result;
		}

		public void Reset()
		{
			this.ReleaseCurrent();
			this.einfo.Reset();
		}
		#endregion

		#region IDisposable Member

		public void Dispose()
		{
			this.einfo = null;
			this.count = 0;
			this.ReleaseCurrent();
		}

		#endregion


#endregion Public Methods

#region Protected Methods
		/// <summary>
		/// The finalizer calls Dispose, which also disposes an item that is still loaded.
		/// </summary>
		~MailEnumerator() { this.Dispose(); }

		private void ReleaseCurrent()
		{
			if (this.current != null)
			{
				this.current.Dispose();
				this.current = null;
			}
		}
#endregion Protected Methods

#region Private Variables
		#region IEnumerable Member

		public IEnumerator<MailItem> GetEnumerator()
		{
			return this;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
		#endregion

		System.Collections.IEnumerator einfo = null;
		int count = 0;
		
		private MailItem current = null;
#endregion Private Variables
	}
}
