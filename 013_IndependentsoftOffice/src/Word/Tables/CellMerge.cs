namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Specifies that a given cell merge operation which has been performed on a given table cell should be interpreted as being either merged or unmerged when the current revision is accepted or rejected.
	/// </summary>
	public class CellMerge : TrackChange, ICellMarkupElement, IContentElement
	{
		/// <summary>
		/// None marks the setting as absent; ToString writes the attribute only for other values.
		/// </summary>
		private VerticalMergeRevisionType removedVerticalMergeSetting=VerticalMergeRevisionType.None;
		private VerticalMergeRevisionType revisedVerticalMergeSetting=VerticalMergeRevisionType.None;
        
        /// <summary>
        /// Creates new cell merge
        /// </summary>
        public CellMerge()
        {
        }

        /// <summary>
        /// Expects the reader to be on the w:cellMerge start element; all five attributes come from
        /// that node.
        /// </summary>
        internal CellMerge(InternalXmlReader reader)
        {
            Read(reader);
        }
        

        private void Read(InternalXmlReader reader)
        {
			this.Author = reader.XmlReader.GetAttribute("author", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string date = reader.XmlReader.GetAttribute("date", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			// The w:vMerge attribute feeds the revised setting and w:vMergeOrig the removed one;
			// ToString writes them back under the same names, so a round trip keeps the pairing.
			string verticalRemovedMerge = reader.XmlReader.GetAttribute("vMergeOrig", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string verticalRevisedMerge = reader.XmlReader.GetAttribute("vMerge", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

			if (date != null && date.Length > 0)
			{
				this.Date = System.DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
			}

			if (id != null && id.Length > 0)
			{
				this.ID = System.Int64.Parse(id);
			}

			// Missing or empty merge attributes keep None, so they are not written back.
			if (verticalRemovedMerge != null && verticalRemovedMerge.Length > 0)
			{
				removedVerticalMergeSetting = global::WordEnumConverter.ParseVerticalMergeRevisionType(verticalRemovedMerge);
			}

			if (verticalRevisedMerge != null && verticalRevisedMerge.Length > 0)
			{
				revisedVerticalMergeSetting = global::WordEnumConverter.ParseVerticalMergeRevisionType(verticalRevisedMerge);
			}

            // Skips to the end of w:cellMerge, or stops immediately when it is self-closing,
            // leaving the reader on this element's last node.
            while(!reader.XmlReader.EOF)
            {
                if ("cellMerge" == reader.XmlReader.LocalName && "http://schemas.openxmlformats.org/wordprocessingml/2006/main" == reader.XmlReader.NamespaceURI)
                {
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
                }

				reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Gets contaniner's content elements
		/// </summary>
		/// <returns>List of content elements</returns>
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}

		/// <summary>
		/// Creates new instance of CellMerge that is exact copy of current object
		/// </summary>
		/// <returns>New CellMerge instance</returns>
		public CellMerge Clone()
		{
			// The merge settings are copied through the private fields because object initializers
			// in the same class can reach them; the enums are value types, so the copy is
			// independent.
			return new CellMerge(){Author = this.Author, Date = this.Date, ID = this.ID, 
				removedVerticalMergeSetting = this.removedVerticalMergeSetting, 
				revisedVerticalMergeSetting = this.revisedVerticalMergeSetting};
		}

		/// <summary>
		/// Returns a string value of the current CellMerge instance
		/// </summary>
		/// <returns>String that represents CellMerge object</returns>
		public override string ToString()
		{
			string val = "";
	
			if(Author != null)
			{
				val = val + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
			}

			// Unset dates equal DateTime.MinValue and are skipped.
			if(Date.CompareTo(System.DateTime.MinValue) > 0)
			{
				val = val + " w:date=\"" + Date.ToString("yyyy-MM-dd\"T\"HH:mm:ss\"Z\"", System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}
			
			// IDs below zero count as unset.
			if(ID > -1)
			{
				val = val + " w:id=\"" + ID.ToString() + "\"";
			}

			// Attribute order is author, date, id, vMerge, vMergeOrig; each appears only when set.
			if(revisedVerticalMergeSetting != VerticalMergeRevisionType.None)
			{
				val = val + " w:vMerge=\"" + Independentsoft.Office.Enumeration.ToString(revisedVerticalMergeSetting) + "\"";
			}
			
			if(removedVerticalMergeSetting != VerticalMergeRevisionType.None)
			{
				val = val + " w:vMergeOrig=\"" + Independentsoft.Office.Enumeration.ToString(removedVerticalMergeSetting) + "\"";
			}

			return "<w:cellMerge" + val + "/>";
		}	

		/// <summary>
		/// Gets or sets the formatting applied to the vertical merge of table cells as the revision being tracked is removed from the document.
		/// </summary>
		public VerticalMergeRevisionType RemovedVerticalMergeSetting 
		{
			get{return removedVerticalMergeSetting;}
			set{removedVerticalMergeSetting = value;}
		}
		
		/// <summary>
		/// Gets or sets the formatting applied to the vertical merge of the table cell as the revision being tracked appears in the document.
		/// </summary>
		public VerticalMergeRevisionType RevisedVerticalMergeSetting 
		{
			get{return revisedVerticalMergeSetting;}
			set{revisedVerticalMergeSetting = value;}
		}
	}
}
