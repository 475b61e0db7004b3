using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents northeast cell formatting. 
	/// </summary>
	public class NortheastCell
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// Initializes a new instance of the NortheastCell class.
        /// </summary>
        public NortheastCell()
		{
		}
		internal NortheastCell(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the neCell end tag, or stops on an empty neCell. Child parsers move the
		/// shared reader past their own elements.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "neCell";
			
			while(true)
			{ 
				// Name, drawing namespace and start tag must all match.
				if(reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					tableCellStyle = new TableCellStyle(reader);
				}
				else if(reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					tableCellTextStyle = new TableCellTextStyle(reader);
				}
				
				// Without IsEmptyElement, a self-closing neCell would never be matched as
				// finished.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new NortheastCell object that is a copy of the current instance.
        /// </summary>
		public NortheastCell Clone()
		{
			// Null parts are left null in the copy, so it writes the same markup as the source.
			NortheastCell neCell = new NortheastCell();
			
			if(tableCellStyle != null)
			{
				neCell.tableCellStyle = tableCellStyle.Clone();
			}
			
			if(tableCellTextStyle != null)
			{
				neCell.tableCellTextStyle = tableCellTextStyle.Clone();
			}
			
			return neCell;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Text style is always written before cell style, regardless of the order in which
			// they were read. An empty instance yields "<a:neCell></a:neCell>".
			string xml = "<a:" + "neCell" + ">";
			
			if(tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}
			
			if(tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:" + "neCell" + ">";
			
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
