/*
 * Holds the cell and text styling of a second horizontal band element. The internal constructor
 * parses it from a shared SourceReader and passes the tcStyle and tcTxStyle children to their own
 * types. Clone copies those children through their own Clone methods, and ToString writes the
 * band2H markup back out.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class Band2Horizontal 
	{
		/// <summary>
		/// Remains null unless parsed or assigned; when null, no tcStyle is written.
		/// </summary>
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public Band2Horizontal()
		{
		}

		internal Band2Horizontal(SourceReader reader)
		{
			Parse( reader);
		}

		private void Parse(SourceReader reader)
		{
			// Keeps reading until the band2H end tag, or until a band2H start tag that is
			// self-closing; nodes with other names are stepped over.
			while (true)
			{
				// If the source repeats tcStyle, the last one wins.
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
				else if (reader.XmlReader.LocalName == "band2H" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					// The non-empty band2H start tag matches by name but falls through to Read.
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

		public Band2Horizontal Clone()
		{
			Band2Horizontal band2Horizontal = new Band2Horizontal();

			if (tableCellStyle != null)
			{
				band2Horizontal.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				band2Horizontal.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return band2Horizontal;
		}

		public override string ToString()
		{
			// With both children null the result is "<a:band2H></a:band2H>".
			string xml = "<a:band2H>";

			// The text style always comes first, then the cell style.
			if (tableCellTextStyle != null)
			{
				xml += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				xml += tableCellStyle.ToString();
			}

			xml += "</a:band2H>";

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
