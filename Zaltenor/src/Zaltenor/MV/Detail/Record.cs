namespace Zaltenor.MV.Detail
{
	/// <summary>
	/// One printed part of a mail (its header or its body) as rich text; PrintingManager's report
	/// binds its label and its group to IndexBase64.
	/// </summary>
	internal class Record
	{
		public Record( string rtf )
		{
			IndexBase64 = rtf;
		}

		public string IndexBase64 { get; private set; }
	}
}
