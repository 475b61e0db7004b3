/*
 * Reads, copies and writes the cell style and cell text style for a table style's last column as
 * an "a:lastCol" element. The reader constructor runs Parse. Clone copies each part through that
 * part's own Clone. ToString rebuilds the markup. Either part stays null until it is parsed or
 * set.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class LastColumn
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public LastColumn()
		{
		}

		internal LastColumn(OpenXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Steps the shared reader from its current node until the closing or self-closing lastCol
		/// tag. Each tcStyle or tcTxStyle start tag goes to the matching constructor, and a
		/// repeated child replaces the earlier one.
		/// </summary>
		private void Parse(OpenXmlReader reader)
		{
			while (true)
			{
				if ((reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Namespace.A) && reader.XmlReader.IsStartElement())
				{
					tableCellStyle = new TableCellStyle(reader);
				}
				else if ((reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Namespace.A) && reader.XmlReader.IsStartElement())
				{
					tableCellTextStyle = new TableCellTextStyle(reader);
				}

				if (reader.XmlReader.LocalName == "lastCol" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public LastColumn Clone()
		{
			LastColumn newColumn = new LastColumn();

			if (tableCellStyle != null)
			{
				newColumn.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				newColumn.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return newColumn;
		}

		public override string ToString()
		{
			// The text style is written before the cell style, whatever order they were read in.
			// With both parts null, the result is an empty lastCol pair.
			string str = "<a:lastCol>";

			if (tableCellTextStyle != null)
			{
				str += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				str += tableCellStyle.ToString();
			}

			str += "</a:lastCol>";

			return str;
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
