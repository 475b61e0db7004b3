/*
 * Holds the cell style and cell text style for a table style's last row, parsed from and written
 * back as an "a:lastRow" element. Parsing runs once, from the reader constructor. Clone gives a
 * copy whose parts are cloned rather than shared. ToString emits only the parts that are present.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class LastRow
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public LastRow()
		{
		}

		internal LastRow(OpenXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass handles at most one child, because of the else-if, and then checks for the end
		/// of lastRow. An empty lastRow element stops the loop on its first pass, leaving both
		/// parts null.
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

				if (reader.XmlReader.LocalName == "lastRow" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public LastRow Clone()
		{
			LastRow newRow = new LastRow();

			if (tableCellStyle != null)
			{
				newRow.tableCellStyle = tableCellStyle.Clone();
			}

			if (tableCellTextStyle != null)
			{
				newRow.tableCellTextStyle = tableCellTextStyle.Clone();
			}

			return newRow;
		}

		public override string ToString()
		{
			// The output order is fixed as tcTxStyle then tcStyle, so text parsed in the other
			// order is reordered on write.
			string str = "<a:lastRow>";

			if (tableCellTextStyle != null)
			{
				str += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				str += tableCellStyle.ToString();
			}

			str += "</a:lastRow>";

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
