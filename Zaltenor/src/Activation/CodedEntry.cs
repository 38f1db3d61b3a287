/*
 * Holds a four-part coded entry (code, label, region, suffix) that can be built from its parts or
 * parsed from one comma-separated string. It can also copy another entry's values and render
 * itself back to text through format strings from StringTable. Each part is read and written
 * through a pair of same-named methods instead of a property.
 */
using System;
using App.Resources;

namespace Activation
{
    internal class CodedEntry
	{
		private string code;
		private string suffix;

		/// <summary>
		/// Chains to the string parser with an empty string, which returns at once, so code and
		/// suffix stay null while label and region keep their empty-string initializers.
		/// </summary>
		public CodedEntry() : this(String.Empty)
		{
		}

		private string label = String.Empty;
		private string region = String.Empty;

		public CodedEntry(string code, string label, string region, string suffix)
		{
			this.code = code;
			this.label = label;
			this.region = region;
			this.suffix = suffix;
		}

		internal CodedEntry(string str)
		{
			if (String.IsNullOrEmpty(str))
			{
				return;
			}

			try
			{
				// Needs at least three comma fields. Region is the first two characters of the
				// trimmed third field and suffix starts at index 3, skipping index 2: "X1, Name,
				// AB-rest" gives region "AB" and suffix "rest". Any exception leaves the fields
				// assigned before it in place.
				string[] values = str.Split(new char[] { ',' });

				this.code = values[0].Trim();
				this.label = values[1].Trim();
				this.region = values[2].Trim().Substring(0, 2);
				string value = values[2].Trim();
				this.suffix = value.Substring(3, value.Length - 3);
			}
			catch
			{
				;
			}
		}

		public string Code()
		{
			return code;
		}

		public void Code(string value)
		{
			code = value;
		}

		public string Region()
		{
			return region;
		}

		public void Region(string value)
		{
			region = value;
		}

		public string Label()
		{
			return label;
		}

		public void Label(string value)
		{
			label = value;
		}

		public string Suffix()
		{
			return suffix;
		}

		public void Suffix(string value)
		{
			suffix = value;
		}

		public override string ToString()
		{
			return String.Format(StringTable.CachedString667(), this.EncloseString(this.Code()), this.EncloseString(this.Label()), this.EncloseString(this.Region()), this.Suffix());
		}

		/// <summary>
		/// A null or empty part yields an empty string instead of an enclosed empty value, so
		/// missing parts add nothing to ToString's output.
		/// </summary>
		private string EncloseString(string text)
		{
			if (String.IsNullOrEmpty(text))
			{
				return String.Empty;
			}

			return String.Format(StringTable.CachedString669(), text);
		}

		/// <summary>
		/// Copies the four current values from entry, which must not be null.
		/// </summary>
		public void CopyFrom(CodedEntry entry)
		{
			this.code = entry.Code();
			this.region = entry.Region();
			this.label = entry.Label();
			this.suffix = entry.Suffix();
		}
	}
}
