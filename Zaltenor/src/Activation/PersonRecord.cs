/*
 * Holds a person's sender kind, name, code and note, read and written through paired same-named
 * methods. It can copy another record and render itself as text the way CodedEntry does, but
 * encloses parts with a different format string.
 */
using System;
using App.Resources;

namespace Activation
{
    internal class PersonRecord
	{ 
		private SenderType kind;
		private string name;
		private string code;
		private string note;

		/// <summary>
		/// Gives kind Unspecified and empty strings for the three text parts.
		/// </summary>
		public PersonRecord() : this(String.Empty, String.Empty, String.Empty)
		{
		}

		public PersonRecord(string name, string code, string note) : this(SenderType.Unspecified, name, code, note)
		{
		}

		public PersonRecord(SenderType kind, string name, string code, string note)
		{
			this.kind = kind;
			this.name = name;
			this.code = code;
			this.note = note;
		}

		public SenderType Kind()
		{
			return this.kind;
		}

		public void Kind(SenderType value)
		{
			kind = value;
		}

		public string Name()
		{
			return name;
		}

		public void Name(string value)
		{
			name = value;
		}

		public string Code()
		{
			return code;
		}

		public void Code(string value)
		{
			code = value;
		}

		public string Note()
		{
			return note;
		}

		public void Note(string value)
		{
			note = value;
		}

		/// <summary>
		/// The kind becomes its caption through ComboBoxSetup.GetItemCaption, so Unspecified yields
		/// an empty caption and drops out through EncloseString. The note is inserted as-is,
		/// without enclosing.
		/// </summary>
		public override string ToString()
		{
			return String.Format(StringTable.CachedString667(), this.EncloseString(ComboBoxSetup.GetItemCaption(this.Kind())), this.EncloseString(this.Name()), this.EncloseString(this.Code()), this.Note());
		}

		private string EncloseString(string text)
		{
			if (String.IsNullOrEmpty(text))
			{
				return String.Empty;
			}

			return String.Format(StringTable.CachedString668(), text);
		}

		/// <summary>
		/// Copies the four current values from record, which must not be null.
		/// </summary>
		public void CopyFrom(PersonRecord record)
		{
			this.kind = record.Kind();
			this.name = record.Name();
			this.code = record.Code();
			this.note = record.Note();
		}
	}
}
