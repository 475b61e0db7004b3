namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Specifies that a given cell should be treated as if it was deleted when the current revision is. 
	/// </summary>
	public class CellDeletion : TrackChange, ICellMarkupElement, IContentElement
	{
        /// <summary>
        /// Creates new cell deletion
        /// </summary>
        public CellDeletion()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the w:cellDel start element, since attributes are
        /// read from the current node.
        /// </summary>
        internal CellDeletion(InternalXmlReader reader)
        {
            Read(reader);
        }
        

        private void Read(InternalXmlReader reader)
        {
			this.Author = reader.XmlReader.GetAttribute("author", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string date = reader.XmlReader.GetAttribute("date", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

			// An absent or empty date leaves Date at its default, which ToString then omits.
			if (date != null && date.Length > 0)
			{
				this.Date = System.DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
			}

			if (id != null && id.Length > 0)
			{
				// Parsed with the current culture; a non-numeric value throws FormatException.
				this.ID = System.Int64.Parse(id);
			}

            // Advances until the closing w:cellDel or the self-closing element, so the caller
            // resumes after this marker.
            while(!reader.XmlReader.EOF)
            {
                if ("cellDel" == reader.XmlReader.LocalName && "http://schemas.openxmlformats.org/wordprocessingml/2006/main" == reader.XmlReader.NamespaceURI)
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
		/// Creates new instance of CellDeletion that is exact copy of current object
		/// </summary>
		/// <returns>New CellDeletion instance</returns>
		public CellDeletion Clone()
		{
			return new CellDeletion(){Author = this.Author, Date = this.Date, ID = this.ID};
		}

		/// <summary>
		/// Returns a string value of the current CellDeletion instance
		/// </summary>
		/// <returns>String that represents CellDeletion object</returns>
		public override string ToString()
		{
			string val = "";
	
			if(Author != null)
			{
				val = val + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
			}

			// Only dates after DateTime.MinValue are written, so an unset date produces no
			// attribute.
			if(Date.CompareTo(System.DateTime.MinValue) > 0)
			{
				// The value is written with a literal Z suffix and is not converted to UTC first.
				val = val + " w:date=\"" + Date.ToString("yyyy-MM-dd\"T\"HH:mm:ss\"Z\"", System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}
			
			// Negative IDs are treated as unset and omitted.
			if(ID > -1)
			{
				val = val + " w:id=\"" + ID.ToString() + "\"";
			}

			return "<w:cellDel" + val + "/>";
		}	
	}
}
