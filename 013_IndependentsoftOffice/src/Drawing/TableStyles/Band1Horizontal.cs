/*
 * Holds the cell and text styling of a first horizontal band element, read from DrawingML XML and
 * written back to it. The internal constructor runs Parse over a shared SourceReader and hands
 * each recognised child element to the constructor of its own type. Clone copies the children
 * through their own Clone methods, and ToString rebuilds the markup.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class Band1Horizontal 
	{
		/// <summary>
		/// Stays null until set or parsed; ToString then leaves it out.
		/// </summary>
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public Band1Horizontal()
		{
		}

		internal Band1Horizontal(SourceReader reader)
		{
			Parse( reader);
		}

		private void Parse(SourceReader reader)
		{
			// Advances through the stream until the band1H end tag, or the band1H start tag itself
			// when it is self-closing; the Read at the bottom skips any other element.
			while (true)
			{
				// If a second tcStyle appears, it replaces the first.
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
				else if (reader.XmlReader.LocalName == "band1H" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					// The non-empty band1H start tag also matches this branch, but it falls
					// through to Read.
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

		public Band1Horizontal Clone()
		{
			Band1Horizontal band1Horizontal = new Band1Horizontal();

			if (tableCellStyle != null)
			{
				band1Horizontal.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				band1Horizontal.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return band1Horizontal;
		}

        public override string ToString()
        {
			// The "a" prefix resolves only where the enclosing XML declares it; an empty instance
			// gives "<a:band1H></a:band1H>".
			string xml = "<a:band1H>";

			// The text style is always written before the cell style, whatever order the source
			// used.
			if (tableCellTextStyle != null)
            {
				xml += tableCellTextStyle.ToString();
            }

			if (tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:band1H>";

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
