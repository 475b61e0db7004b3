namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Specifies that a given cell should be treated as if it was inserted when the current revision is. 
	/// </summary>
	public class CellInsertion : TrackChange, ICellMarkupElement, IContentElement
	{
        /// <summary>
        /// Creates new cell insertion
        /// </summary>
        public CellInsertion()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the w:cellIns start element, since attributes are
        /// read from the current node.
        /// </summary>
        internal CellInsertion(InternalXmlReader reader)
        {
            Read(reader);
        }
        

        private void Read(InternalXmlReader reader)
        {
			this.Author = reader.XmlReader.GetAttribute("w:author", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string date = reader.XmlReader.GetAttribute("w:date", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string id = reader.XmlReader.GetAttribute("w:id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

			// Empty or missing date keeps the default value, which serialization skips.
			if (date != null && date.Length > 0)
			{
				this.Date = System.DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
			}

			if (id != null && id.Length > 0)
			{
				// A non-numeric id throws here; an absent id keeps the inherited default.
				this.ID = System.Int64.Parse(id);
			}

            // Consumes nodes up to the end of w:cellIns, or stops at once when the element is
            // self-closing.
            while(!reader.XmlReader.EOF)
            {
                if ("w:cellIns" == reader.XmlReader.LocalName && "http://schemas.openxmlformats.org/wordprocessingml/2006/main" == reader.XmlReader.NamespaceURI)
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
		/// Creates new instance of CellInsertion that is exact copy of current object
		/// </summary>
		/// <returns>New CellInsertion instance</returns>
		public CellInsertion Clone()
		{
			return new CellInsertion(){Author = this.Author, Date = this.Date, ID = this.ID};
		}

		/// <summary>
		/// Returns a string value of the current CellInsertion instance
		/// </summary>
		/// <returns>String that represents CellInsertion object</returns>
		public override string ToString()
		{
			string val = "";
	
			if(Author != null)
			{
				val = val + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
			}

			// DateTime.MinValue means no date, so the attribute is left out.
			if(Date.CompareTo(System.DateTime.MinValue) > 0)
			{
				// The format appends a literal Z without any time-zone conversion.
				val = val + " w:date=\"" + Date.ToString("yyyy-MM-dd\"T\"HH:mm:ss\"Z\"", System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}
			
			// An ID of -1 or less is omitted from the markup.
			if(ID > -1)
			{
				val = val + " w:id=\"" + ID.ToString() + "\"";
			}

			return "<w:cellIns" + val + "/>";
		}	
	}
}
