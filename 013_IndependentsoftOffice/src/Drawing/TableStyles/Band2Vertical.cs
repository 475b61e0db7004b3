/*
 * Holds the cell and text styling of a second vertical band element. Parse consumes the band2V
 * element from a SourceReader shared with the child types. Clone deep-copies each child that is
 * set, and ToString writes them back as band2V markup.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class Band2Vertical 
	{
		/// <summary>
		/// A null value means ToString omits tcStyle.
		/// </summary>
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public Band2Vertical()
		{
		}

		internal Band2Vertical(SourceReader reader)
		{
			Parse( reader);
		}

		private void Parse(SourceReader reader)
		{
			// Ends at the band2V end tag or a self-closing band2V; every other node is skipped by
			// the Read at the bottom.
			while (true)
			{
				// A later tcStyle replaces any earlier one.
				if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					if (reader.XmlReader.IsStartElement())
					{
						tableCellStyle = new TableCellStyle( reader);
					}
				}
				else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					if (reader.XmlReader.IsStartElement())
					{
						tableCellTextStyle = new TableCellTextStyle(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "band2V" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					// The band2V start tag with content lands here without breaking, so parsing
					// goes on.
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public Band2Vertical Clone()
		{
			Band2Vertical band2Vertical = new Band2Vertical();

			if (tableCellStyle != null)
			{
				band2Vertical.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				band2Vertical.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return band2Vertical;
		}

		public override string ToString()
		{
			// An instance with no children serialises to "<a:band2V></a:band2V>".
			string xml = "<a:band2V>";

			// tcTxStyle is emitted before tcStyle, independent of the parse order.
			if (tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:band2V>";

			return xml;
		}

		public TableCellStyle TableCellStyle
		{
			get { return tableCellStyle; }
			set { tableCellStyle = value; }
		}

		public TableCellTextStyle TableCellTextStyle
		{
			get { return tableCellTextStyle; }
			set { tableCellTextStyle = value; }
		}
	}
}
