/*
 * Holds the optional fill/border style and text style of the southwest corner cell of a table
 * style. The internal constructor reads them from XML: Parse walks the nodes, passes tcStyle and
 * tcTxStyle start elements to their constructors and stops at the end of the sw element. Clone
 * copies each part through its own Clone, and ToString writes them back with the text style first.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
	/// Style of the table cell in the southwest corner of the table. 
	/// </summary>
	public class SouthwestCell
    {
		/// <summary>
		/// Either part may be null, meaning it is absent; Clone and ToString leave a null part out.
		/// </summary>
		private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        public SouthwestCell()
		{
		}

		internal SouthwestCell(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "sw";

			// Child checks run before the end test on the same node, so an empty sw element stops
			// the loop at once, and wherever a child constructor leaves the reader is examined
			// before Read moves on.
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

		public SouthwestCell Clone()
		{
			SouthwestCell clone = new SouthwestCell();
			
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
			
			// Only the closing tag is added, so with both parts null the result is just "</sw>".
			stringBuilder += "</sw>";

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
