namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents alternate identifier of the public folder item for which to request an identifier to be converted.
	/// </summary>
	public class AlternatePublicFolderItemId : SourceId
	{
		/// <summary>
		/// EntryId is the format sent when none is given.
		/// </summary>
		private IdFormat format = IdFormat.EntryId;
		private System.String itemId;
		private System.String folderId;

		/// <summary>
		/// Creates a new instance of AlternatePublicFolderItemId class.
		/// </summary>
		public AlternatePublicFolderItemId()
		{
		}

		/// <summary>
		/// Creates a new instance of AlternatePublicFolderItemId class with specified format, folder identifier and item identifier.
		/// </summary>
		/// <param name="format">Identifier format.</param>
		/// <param name="folderId">Folder identifier.</param>
		/// <param name="itemId">Item id.</param>
		public AlternatePublicFolderItemId(IdFormat format, System.String folderId, System.String itemId)
		{
			this.format = format;
			this.folderId = folderId;
			this.itemId = itemId;
		}
	
		/// <summary>
		/// Format comes first, then FolderId, then ItemId. Each identifier is written only when not
		/// null and is passed through EncodeURL.
		/// </summary>
		internal override System.String GetXml()
		{
			System.String xml = "";

			xml = xml + @"<t:AlternatePublicFolderItemId";
						
			xml = xml + " Format=" + "\"" + Independentsoft.Exchange.FormatProvider.GetStringFromIdFormat(format) + "\"";

			if(folderId != null)
			{
				xml = xml + " FolderId=" + "\"" + Independentsoft.Exchange.FormatProvider.EncodeURL(folderId) + "\"";
			}
			
			if(itemId != null)
			{
				xml = xml + " ItemId=" + "\"" + Independentsoft.Exchange.FormatProvider.EncodeURL(itemId) + "\"";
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
		/// Gets or sets the folder id.
		/// </summary>
		public System.String FolderId
		{
			get{ return folderId;}
			set{folderId = value;}
		}

		/// <summary>
		/// Gets or sets the item id to be converted.
		/// </summary>
		public System.String ItemId
		{
			get{ return itemId;}
			set{itemId = value;}
		}
	}
}
