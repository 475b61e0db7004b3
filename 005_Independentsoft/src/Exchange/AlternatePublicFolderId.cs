namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents alternate identifier of the public folder for which to request an identifier to be converted.
	/// </summary>
	public class AlternatePublicFolderId : SourceId
	{
		/// <summary>
		/// EntryId is the format sent when none is given.
		/// </summary>
		private IdFormat format = IdFormat.EntryId;
		private System.String folderId;

		/// <summary>
		/// Creates a new instance of AlternatePublicFolderId class.
		/// </summary>
		public AlternatePublicFolderId()
		{
		}

		/// <summary>
		/// Creates a new instance of AlternatePublicFolderId class with specified format and folder identifier.
		/// </summary>
		/// <param name="format">Identifier format.</param>
		/// <param name="folderId">Folder identifier.</param>
		public AlternatePublicFolderId(IdFormat format, System.String folderId)
		{
			this.format = format;
			this.folderId = folderId;
		}
	
		/// <summary>
		/// Format is always written. FolderId is written only when set and is passed through
		/// EncodeURL, so the element may carry Format alone.
		/// </summary>
		internal override System.String GetXml()
		{
			System.String xml = "";

			xml = xml + @"<t:AlternatePublicFolderId";
						
			xml = xml + " Format=" + "\"" + Independentsoft.Exchange.FormatProvider.GetStringFromIdFormat(format) + "\"";

			if(folderId != null)
			{
				xml = xml + " FolderId=" + "\"" + Independentsoft.Exchange.FormatProvider.EncodeURL(folderId) + "\"";
			}

			xml = xml + " />";

			return xml;
		}

		/// <summary>
		/// Gets or sets the identifier format.
		/// </summary>
		public IdFormat Format
		{
			get{ return format;}
			set{format = value;}
		}

		/// <summary>
		/// Gets or sets the folder id to be converted.
		/// </summary>
		public System.String FolderId
		{
			get{ return folderId;}
			set{folderId = value;}
		}
	}
}
