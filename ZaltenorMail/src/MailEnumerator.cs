/*
 * Walks a collection of mail links and yields the mail each one points to, loading it through the
 * manager only when Current is read. The loaded item is disposed when the position moves, resets
 * or the enumerator is disposed, so callers must not hold it past that.
 */
using System.Collections;

namespace Zaltenor.Mail {
	public class MailEnumerator : IMailEnumerator, System.Collections.Generic.IEnumerator<MailItem>, System.Collections.Generic.IEnumerable<MailItem> {
		private IEnumerator einfo;
		private int count;
		private MailItem current;
		private IMailManager manager;

        public MailEnumerator( System.Collections.Generic.ICollection<MailLink> items, IMailManager manager ) {
			this.manager = manager;
			einfo=items.GetEnumerator();
            // Count is the collection size at construction, and Dispose sets it to zero.
            count = items.Count;
		}
        ~MailEnumerator() {
			Dispose();
		}

		public int Count { get { return count; } }
        // The mail is loaded on first access and held until MoveNext, Reset or Dispose.
        public MailItem Current { get { if (einfo.Current == null) {return null;} else {if (current == null) current = manager.LoadMail(einfo.Current as MailLink); return current;}} }

		public void Dispose() {
			einfo=null;
			count=0;
 			ReleaseCurrent();
		}

		private void ReleaseCurrent() {
			// This is null when Current was never read at this position, because nothing was
			// loaded.
			if( current != null ) {
				current.Dispose();
				current = null;
			}
		}
        /// <summary>
        /// Returns this instance, so a foreach shares and uses up this object's position.
        /// </summary>
        public System.Collections.Generic.IEnumerator<MailItem> GetEnumerator() { return this; }
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		#region IEnumerator Members

		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			ReleaseCurrent();
			bool b=einfo.MoveNext();
			return b;
		}
		public void Reset() {
			ReleaseCurrent();
			einfo.Reset();
		}

		#endregion
	}
}
