/*
 * Handles the cell style and cell text style applied to a table style's northwest corner cell,
 * mapped to an "a:nwCell" element. The reader constructor parses both parts. Clone returns an
 * independent copy of each part that is set. ToString writes them back inside nwCell tags.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class NorthwestCell
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public NorthwestCell()
		{
		}

		internal NorthwestCell(OpenXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Moves through the reader until the nwCell end tag or a self-closing nwCell. Recognised
		/// children are built from the same reader, and a second occurrence overwrites the first.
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

				// Because this check follows the child parse in the same pass, a child parse that
				// stops on the closing nwCell ends the loop without another Read.
				if (reader.XmlReader.LocalName == "nwCell" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public NorthwestCell Clone()
		{
			NorthwestCell newCell = new NorthwestCell();

			if (tableCellStyle != null)
			{
				newCell.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				newCell.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return newCell;
		}

		public override string ToString()
		{
			// Text style markup comes first, then cell style. With neither part set, only the bare
			// nwCell pair is returned.
			string str = "<a:nwCell>";

			if (tableCellTextStyle != null)
			{
				str += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				str += tableCellStyle.ToString();
			}

			str += "</a:nwCell>";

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
