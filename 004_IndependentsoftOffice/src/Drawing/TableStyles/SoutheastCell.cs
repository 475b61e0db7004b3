using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents southeast cell formatting.
	/// </summary>
	public class SoutheastCell
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// Initializes a new instance of the SoutheastCell class.
        /// </summary>
		public SoutheastCell()
		{
		}
		internal SoutheastCell(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the seCell end tag, or stops on an empty seCell. Children consume their own
		/// elements from the shared reader.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "seCell";
			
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
				
				// IsEmptyElement covers a self-closing seCell, which has no separate end node.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new SoutheastCell object that is a copy of the current instance.
        /// </summary>
		public SoutheastCell Clone()
		{
			// Null parts are not copied, so the copy serialises like the source.
			SoutheastCell seCell = new SoutheastCell();
			
			if(tableCellStyle != null)
			{
				seCell.tableCellStyle = tableCellStyle.Clone();
			}
			
			if(tableCellTextStyle != null)
			{
				seCell.tableCellTextStyle = tableCellTextStyle.Clone();
			}
			
			return seCell;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Text style is always written before cell style. An empty instance yields
			// "<a:seCell></a:seCell>".
			string xml = "<a:" + "seCell" + ">";
			
			if(tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}
			
			if(tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:" + "seCell" + ">";
			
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
