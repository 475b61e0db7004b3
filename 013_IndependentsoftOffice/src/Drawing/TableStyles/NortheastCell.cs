/*
 * Handles the cell style and cell text style applied to a table style's northeast corner cell,
 * mapped to an "a:neCell" element. Parse fills the two fields from the reader. Clone deep-copies
 * whichever fields are set. ToString serialises them back between the neCell tags.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class NortheastCell
	{
		private TableCellStyle tableCellStyle;
		private TableCellTextStyle tableCellTextStyle;

		public NortheastCell()
		{
		}

		internal NortheastCell(OpenXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads forward until the reader sits on the end of neCell, or on neCell itself if that
		/// element is self-closing. Any other element that is not tcStyle or tcTxStyle is passed
		/// over.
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

				// This test runs after any child parse on the same pass. If a child constructor
				// leaves the reader on the closing neCell tag, the loop ends without another Read.
				if (reader.XmlReader.LocalName == "neCell" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public NortheastCell Clone()
		{
			NortheastCell newCell = new NortheastCell();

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
			// The tcTxStyle markup always precedes the tcStyle markup here, and a null part adds
			// nothing.
			string str = "<a:neCell>";

			if (tableCellTextStyle != null)
			{
				str += tableCellTextStyle.ToString();
			}

			if (tableCellStyle != null)
			{
				str += tableCellStyle.ToString();
			}

			str += "</a:neCell>";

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
