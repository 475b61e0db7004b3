/*
 * Holds the cell and text styling of a first vertical band element, parsed from DrawingML and
 * serialised back. Parse reads from a SourceReader shared with the child types, and each child
 * constructor reads its own element. Clone deep-copies whichever children are set, and ToString
 * emits them.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class Band1Vertical 
	{
		/// <summary>
		/// A null value leaves the child out of ToString.
		/// </summary>
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public Band1Vertical()
		{
		}

		internal Band1Vertical(SourceReader reader)
		{
			Parse( reader);
		}

		private void Parse(SourceReader reader)
		{
			// Loops until it reaches the band1V end tag or a self-closing band1V; the Read below
			// passes over unrelated nodes.
			while (true)
			{
				// A repeated tcStyle overwrites the earlier value.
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
				else if (reader.XmlReader.LocalName == "band1V" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					// The opening band1V tag reaches here with neither condition true, so reading
					// continues.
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

		public Band1Vertical Clone()
		{
			Band1Vertical band1Vertical = new Band1Vertical();

			if (tableCellStyle != null)
			{
				band1Vertical.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				band1Vertical.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return band1Vertical;
		}

		public override string ToString()
		{
			// The output for an instance with no children is "<a:band1V></a:band1V>".
			string xml = "<a:band1V>";

			// tcTxStyle is written ahead of tcStyle regardless of how the input was ordered.
			if (tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:band1V>";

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
