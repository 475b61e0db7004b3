/*
 * Holds one cell of cached external data: a reference, a text value, a cell type and a metadata
 * index. These are parsed from a cell element and written back as one. Unset fields keep defaults
 * (null, CellType.None, -1) that ToString skips, so only the attributes that were present survive
 * a round trip. Clone copies all four fields.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public  class ExternalCell
	{
		private string					reference			 = null;
		private string					val					 = null;
		private CellType				type				 = CellType.None;
		/// <summary>
		/// Read from the vm attribute. -1 means absent, and any negative value set later is also
		/// left out of the output.
		/// </summary>
		private int						metadata			 = -1;

		public ExternalCell()
		{
		}

		public string Value
		{
			get{ return val;}
			set{val=value;}
		}

		public string Reference
		{
			get{ return reference;}
			set{reference=value;}
		}

		public CellType Type
		{
			get{ return type;}
			set{type=value;}
		}

		public int Metadata
		{
			get{ return metadata;}
			set{metadata=value;}
		}

        internal ExternalCell(XmlReader reader)
        {
            ParseExternalCell(reader);
        }
        
		private void ParseExternalCell(XmlReader reader)
		{
			reference = reader.GetAttribute("r");

            string attributeValue = reader.GetAttribute("t");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParseCellType(attributeValue);
            }

            attributeValue = reader.GetAttribute("vm");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // Non-numeric or out-of-range text makes int.Parse throw, which abandons the
                // parse.
                metadata = int.Parse(attributeValue);
            }
            
			// An empty cell element breaks at once. Otherwise the text of a v child is taken and
			// the loop runs on to the cell's end tag.
			while (true)
			{
				if(reader.IsStartElement() && reader.LocalName == "v" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					val = reader.ReadString();
				}

				if (reader.LocalName == "cell" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();	
			}			
		}

		public ExternalCell Clone()
		{
			ExternalCell cloneExternalCell = new ExternalCell();

			cloneExternalCell.reference			= reference;
			cloneExternalCell.type				= type;
			cloneExternalCell.metadata			= metadata;
			cloneExternalCell.val				= val;

			return cloneExternalCell;
		}

		public override string ToString()
		{
			string attributes = "";

			if(reference != null)
			{
				attributes += " r=\"" + Util.EncodeXml(reference) + "\"";
			}

			if(type != CellType.None)
			{
				// Turns the type back into attribute text through the ParseCellType overload that
				// takes a CellType.
				attributes += " t=\"" + SpreadsheetEnumUtil.ParseCellType(type) + "\"";
			}

			// For example, metadata 0 writes vm="0", while the default -1 writes nothing.
			if(metadata > -1)
			{
				attributes += " vm=\"" + metadata + "\"";
			}

			string xml = "<a:cell" + attributes + ">";

			if(val != null)
			{
				xml += "<a:v>" + Util.EncodeXml(val) + "</a:v>";	
			}

			xml += "</a:cell>";

			return xml;
		}

	}
}
