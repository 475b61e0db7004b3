using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents southwest cell formatting.
	/// </summary>
	public class SouthwestCell
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// Initializes a new instance of the SouthwestCell class.
        /// </summary>
        public SouthwestCell()
		{
		}
		internal SouthwestCell(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the swCell end tag, or stops on an empty swCell. Child parsers move the
		/// shared reader past their own elements.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "swCell";
			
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
				
				// Without IsEmptyElement, a self-closing swCell would not end the loop.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new SouthwestCell object that is a copy of the current instance.
        /// </summary>
		public SouthwestCell Clone()
		{
			// Only set parts are cloned; absent ones stay null.
			SouthwestCell swCell = new SouthwestCell();
			
			if(tableCellStyle != null)
			{
				swCell.tableCellStyle = tableCellStyle.Clone();
			}
			
			if(tableCellTextStyle != null)
			{
				swCell.tableCellTextStyle = tableCellTextStyle.Clone();
			}
			
			return swCell;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Text style is always written before cell style. With nothing set the output is
			// "<a:swCell></a:swCell>".
			string xml = "<a:" + "swCell" + ">";
			
			if(tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}
			
			if(tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:" + "swCell" + ">";
			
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
