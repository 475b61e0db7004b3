/*
 * Represents a DrawingML tcStyle element, made of an optional fill, fill reference and
 * TableCellBorders. Parse builds each part from its child element and passes the borders subtree
 * to TableCellBorders, which reads it up to its closing tag. Clone rebuilds the part set, and
 * ToString writes the borders first, then the fill parts, inside a:tcStyle.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents table cell style formatting. 
	/// </summary>
	public class TableCellStyle
	{
		private FillEffect fillEffect;
		private FillReference fillReference;
		private TableCellBorders tableCellBorders;

        /// <summary>
        /// Initializes a new instance of the TableCellStyle class.
        /// </summary>
        public TableCellStyle()
		{
		}
		internal TableCellStyle(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "tcStyle";
			
			// When tcBdr is found, TableCellBorders reads all of its border children, so their ln
			// and lnRef elements never reach these tests. A self-closing <a:tcStyle/> exits on the
			// first pass with all parts null. A repeated child replaces the earlier one.
			while(true)
			{ 
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{						
					fillEffect = new FillEffect(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					fillReference = new FillReference(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tcBdr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					tableCellBorders = new TableCellBorders(reader);
				}
				
				// When TableCellBorders returns, the current node is the tcBdr end tag. It fails
				// this test, and the Read below moves past it.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}

        /// <summary>
        /// Creates a new TableCellStyle object that is a copy of the current instance.
        /// </summary>
		public TableCellStyle Clone()
		{
			// A null part stays null in the copy; each other part is set from its own Clone.
			TableCellStyle tableCellStyle = new TableCellStyle();
			
			if(fillEffect != null)
			{
				tableCellStyle.fillEffect = fillEffect.Clone();
			}

			if(fillReference != null)
			{
				tableCellStyle.fillReference = fillReference.Clone();
			}
			
			if(tableCellBorders != null)
			{
				tableCellStyle.tableCellBorders = tableCellBorders.Clone();
			}
			
			return tableCellStyle;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Output order is tcBdr, fill, fillRef, whatever order the parts were read in. With
			// every part null the result is <a:tcStyle></a:tcStyle>.
			string xml = "<a:" + "tcStyle" + ">";
			
			if(tableCellBorders != null)
			{
				xml += tableCellBorders.ToString();
			}

			if(fillEffect != null)
			{
				xml += fillEffect.ToString();
			}

			if(fillReference != null)
			{
				xml += fillReference.ToString();
			}

			xml += "</a:" + "tcStyle" + ">";
			
			return xml;
		}
		
        /// <summary>
        /// Gets or sets Fill Effect.
        /// </summary>
        public FillEffect FillEffect
        {
            get
            {
				return fillEffect;
            }
            set
            {
				fillEffect = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Fill Reference.
        /// </summary>
        public FillReference FillReference
        {
            get
            {
				return fillReference;
            }
            set
            {
				fillReference = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Table Cell Borders.
        /// </summary>
        public TableCellBorders TableCellBorders
        {
            get
            {
				return tableCellBorders;
            }
            set
            {
				tableCellBorders = value;
            }
        }
	}
}
