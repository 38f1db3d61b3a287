/*
 * Event argument types carrying one mail link or an array of them to handlers; the single-link
 * form of the multi version wraps its link in a one-element array.
 */
using System;

namespace Zaltenor.Mail
{

	public class MailLinkEventArgs: EventArgs
	{
		internal MailLink _link;
	
		public MailLinkEventArgs(MailLink link)
		{
			_link = link;
		}
		public MailLink Link
		{
			get { return _link; }
		}

	}
	public class MultiMailLinkEventArgs : EventArgs
	{
		internal MailLink[] _links;

		public MultiMailLinkEventArgs(MailLink link)
		{
			_links = new MailLink[] { link };
		}
		public MultiMailLinkEventArgs(MailLink[] links)
		{
			_links = links;
		}
		public MailLink[] Links
		{
			get { return _links; }
		}
	}

}
