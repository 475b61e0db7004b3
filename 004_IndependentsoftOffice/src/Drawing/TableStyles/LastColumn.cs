using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents last column formatting. 
	/// </summary>
	public class LastColumn
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// Initializes a new instance of the LastColumn class.
        /// </summary>
        public LastColumn()
		{
		}
		internal LastColumn(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the lastCol end tag, or stops immediately on an empty lastCol. Each child
		/// parser consumes its own element from the shared reader before the end check runs.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "lastCol";
			
			while(true)
			{ 
				// A child only counts when its name, the drawing namespace and a start tag all
				// match.
				if(reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					tableCellStyle = new TableCellStyle(reader);
				}
				else if(reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					tableCellTextStyle = new TableCellTextStyle(reader);
				}
				
				// Both cases are needed: a self-closing lastCol has no end node, so without
				// IsEmptyElement the loop would run past it.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new LastColumn object that is a copy of the current instance.
        /// </summary>
		public LastColumn Clone()
		{
			// Only parts that are set are cloned. An unset cell style or text style stays null, so
			// the copy serialises the same way as the source.
			LastColumn lastColumn = new LastColumn();
			
			if(tableCellStyle != null)
			{
				lastColumn.tableCellStyle = tableCellStyle.Clone();
			}
			
			if(tableCellTextStyle != null)
			{
				lastColumn.tableCellTextStyle = tableCellTextStyle.Clone();
			}
			
			return lastColumn;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Text style is always written before cell style, whatever the reading order. An empty
			// instance still yields "<a:lastCol></a:lastCol>".
			string xml = "<a:" + "lastCol" + ">";
			
			if(tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}
			
			if(tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:" + "lastCol" + ">";
			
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
