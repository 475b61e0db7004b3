using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents last row formatting. 
    /// </summary>
    public class LastRow
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// Initializes a new instance of the LastRow class.
        /// </summary>
        public LastRow()
		{
		}
		internal LastRow(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the lastRow end tag, or stops at once on an empty lastRow. Child parsers
		/// advance the shared reader themselves.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "lastRow";
			
			while(true)
			{ 
				// Name, drawing namespace and start tag must all match for a child to be taken.
				if(reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					tableCellStyle = new TableCellStyle(reader);
				}
				else if(reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					tableCellTextStyle = new TableCellTextStyle(reader);
				}
				
				// IsEmptyElement covers a self-closing lastRow, which has no end node to wait for.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new LastRow object that is a copy of the current instance.
        /// </summary>
		public LastRow Clone()
		{
			// Null parts are not copied, so what is absent in the source stays absent in the copy.
			LastRow lastRow = new LastRow();
			
			if(tableCellStyle != null)
			{
				lastRow.tableCellStyle = tableCellStyle.Clone();
			}
			
			if(tableCellTextStyle != null)
			{
				lastRow.tableCellTextStyle = tableCellTextStyle.Clone();
			}
			
			return lastRow;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Text style is always written before cell style. With both unset the output is
			// "<a:lastRow></a:lastRow>", and the "a:" prefix must be bound by the enclosing
			// markup.
			string xml = "<a:" + "lastRow" + ">";
			
			if(tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}
			
			if(tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:" + "lastRow" + ">";
			
			return xml;
		}
		
        /// <summary>
        /// Gets or sets Table Cell Style.
        /// </summary>
        public TableCellStyle TableCellStyle
        {
            get
            {
				return tableCellStyle;
            }
            set
            {
				tableCellStyle = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Table Cell Text Style.
        /// </summary>
        public TableCellTextStyle TableCellTextStyle
        {
            get
            {
				return tableCellTextStyle;
            }
            set
            {
				tableCellTextStyle = value;
            }
        }
	}
}
