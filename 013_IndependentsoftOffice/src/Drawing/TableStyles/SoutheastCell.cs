/*
 * Holds the optional fill/border style and text style of the southeast corner cell of a table
 * style. The internal constructor fills them from XML: Parse steps through nodes, hands tcStyle
 * and tcTxStyle start elements to the child constructors and stops at the end of the se element.
 * Clone deep-copies both parts and ToString writes them back, text style first.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
	/// Style of the table cell in the southeast corner of the table. 
	/// </summary>
	public class SoutheastCell
    {
		/// <summary>
		/// Null means the part is absent; Clone and ToString then skip it.
		/// </summary>
		private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        public SoutheastCell()
		{
		}

		internal SoutheastCell(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "se";

			// The end test follows the child checks on the same node, so an empty se element ends
			// the loop on the first pass, and the node a child constructor leaves the reader on is
			// tested before Read advances.
			while (true)
			{
                if (reader.Reader.LocalName == "tcStyle" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
				{
					tableCellStyle = new TableCellStyle(reader);
				}
                else if (reader.Reader.LocalName == "tcTxStyle" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
				{
					tableCellTextStyle = new TableCellTextStyle(reader);
				}

				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == Namespace.A && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
								
				reader.Reader.Read();
			}
		}		

		public SoutheastCell Clone()
		{
			SoutheastCell clone = new SoutheastCell();
			
			if(tableCellStyle != null)
			{
				clone.tableCellStyle = tableCellStyle.Clone();
			}
			
			if(tableCellTextStyle != null)
			{
				clone.tableCellTextStyle = tableCellTextStyle.Clone();
			}		
			
			return clone;
		}

		public override string ToString()
		{
			string stringBuilder = "";
		
			if(tableCellTextStyle != null)
			{
				stringBuilder += tableCellTextStyle.ToString();
			}
			
			if(tableCellStyle != null)
			{
				stringBuilder += tableCellStyle.ToString();
			}
			
			// Only the closing tag is appended, so an instance with both parts null yields just
			// "</se>".
			stringBuilder += "</se>";

			return stringBuilder;
		}		

        /// <summary>
        /// Cell fill and border style.
        /// </summary>
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Font and color style.
        /// </summary>
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
	}
}
