/*
 * Every overridden property of MailHeader, and SaveToXML, first calls CheckLoaded, so DoLoad runs
 * once before the first field access. LoadFromXML marks the object loaded after the base read.
 * That read assigns through these same overridden setters, so the first attribute it sets already
 * triggers CheckLoaded. IsLoaded is internal, so code in the same assembly can set or clear the
 * flag directly and control whether DoLoad runs again.
 */
using System;
using System.Xml;

namespace Zaltenor.Mail
{
	/// <summary>
	/// This is a lazy version of the MailHeader aimed for fast cache reports generation, where you need to display
	/// very few information about each mail. Creation of MailHeaderLazy object
	/// is extremely fast.
	/// </summary>
	public class MailHeaderLazy : MailHeader
	{
		#region Props
		private bool _loaded;
		internal bool IsLoaded
		{
			get { return _loaded; }
			set { _loaded = value; }
		}
		#endregion

		#region Loading

		/// <summary>
		/// DoLoad runs only while IsLoaded is false, and the flag is set after it returns. Later
		/// accesses skip it, while an exception leaves the flag unset.
		/// </summary>
		private void CheckLoaded()
		{
			if (!IsLoaded)
			{
				DoLoad();
				IsLoaded = true;
			}
		}
		private void CheckLoadedS()
		{
		}

		private void DoLoad()
		{

		}

		#endregion

		#region Type construction
		public MailHeaderLazy(string dateFormat)
			: base(dateFormat)
		{
		}
		#endregion



		#region Overriden props
		public override int CacheId
		{
			get { CheckLoaded(); return base.CacheId; }
			set { CheckLoaded(); base.CacheId = value; }
		}
		public override long Size
		{
			get { CheckLoaded(); return base.Size; }
			set { CheckLoaded(); base.Size = value; }
		}
		public override string Subject
		{
			get { CheckLoaded(); return base.Subject; }
			set { CheckLoaded(); base.Subject = value; }
		}
		public override MailAddress From
		{
			get { CheckLoaded(); return base.From; }
			set { CheckLoaded(); base.From = value; }
		}
		public override MailAddresses To
		{
			get { CheckLoaded(); return base.To; }
			set { CheckLoaded(); base.To = value; }
		}
		public override MailAddresses CC
		{
			get { CheckLoaded(); return base.CC; }
			set { CheckLoaded(); base.CC = value; }
		}
		public override MailAddresses BCC
		{
			get { CheckLoaded(); return base.BCC; }
			set { CheckLoaded(); base.BCC = value; }
		}
		public override bool HasDeliveryTime
		{
			get { CheckLoaded(); return base.HasDeliveryTime; }
		}
		public override DateTime DeliveryTime
		{
			get { CheckLoaded(); return base.DeliveryTime; ; }
			set { CheckLoaded(); base.DeliveryTime = value; }
		}
		public override DateTime DeliveryTimeUTC
		{
			get { CheckLoaded(); return base.DeliveryTimeUTC; }
			set { CheckLoaded(); base.DeliveryTimeUTC = value; }
		}
		public override bool HasSubmitTime
		{
			get { CheckLoaded(); return base.HasSubmitTime; }
		}
		public override DateTime SubmitTime
		{
			get { CheckLoaded(); return base.SubmitTime; }
			set { CheckLoaded(); base.SubmitTime = value; }
		}
		public override DateTime SubmitTimeUTC
		{
			get { CheckLoaded(); return base.SubmitTimeUTC; }
			set { CheckLoaded(); base.SubmitTimeUTC = value; }
		}

		public override bool HasAttachments
		{
			get { CheckLoaded(); return base.HasAttachments; }
			set { CheckLoaded(); base.HasAttachments = value; }
		}
		public override string InternalPath
		{
			get { CheckLoaded(); return base.InternalPath; }
			set { CheckLoaded(); base.InternalPath = value; }
		}
		#endregion

		#region Serialization

		/// <summary>
		/// base.LoadFromXML goes through the overridden setters, so DoLoad runs at the first such
		/// attribute found. Setting IsLoaded here also covers an element that has none of them.
		/// </summary>
		public override void LoadFromXML(XmlReader reader)
		{
			base.LoadFromXML(reader);

			IsLoaded = true;
		}

		public override void SaveToXML(XmlWriter writer)
		{
			// Ensures the load step has run before the base writer reads the properties.
			CheckLoaded();
			base.SaveToXML(writer);
		}

		#endregion


	}

}
