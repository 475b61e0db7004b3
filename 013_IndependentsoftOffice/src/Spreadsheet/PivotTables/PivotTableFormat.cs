/*
 * Reads and writes a pivot table format element. Parsing first takes the type and dxfId attributes
 * from the reader's current element, then walks forward to the matching end tag and builds a
 * PivotArea from any pivotArea child it meets. ToString rebuilds the same element and writes each
 * attribute only when it differs from its unset value. Clone deep-copies the area.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public class PivotTableFormat
	{
		private PivotArea area;
		private PivotTableFormatType type = PivotTableFormatType.None;
		/// <summary>
		/// -1 means that no dxfId was read or set. ToString omits the attribute for any negative
		/// value, so setting ID to -5 also drops it.
		/// </summary>
		private int id = -1;

		public PivotTableFormat()
		{
		}

		/// <summary>
		/// The reader must sit on the format start element, because the attributes are read before
		/// the reader moves.
		/// </summary>
		internal PivotTableFormat(XReader reader)
		{
            Parse(reader);
        }

		private void Parse(XReader reader)
		{
            string elementName = "format";

            string xType = reader.XmlReader.GetAttribute("type");
            string xID = reader.XmlReader.GetAttribute("dxfId");

            if (xType != null && xType.Length > 0)
            {
                this.type = Util.ConvertToFormatType(xType);
            }

            if (xID != null && xID.Length > 0)
            {
                // Int32.Parse throws on text that is not an integer, and the whole parse stops.
                this.id = Int32.Parse(xID);
            }
			
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "pivotArea" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
					{
						// If several pivotArea children appear, only the last one is kept.
						area = new PivotArea(reader);
					}
				}

				// The empty-element test lets a self-closing format element end the loop at once,
				// so reading does not run on into sibling elements.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public PivotTableFormat Clone()
		{
			PivotTableFormat copy = new PivotTableFormat();
			copy.type = type;
			copy.id = id;
			copy.area = area != null ? area.Clone() : null;

			return copy;
		}

		public override string ToString()
		{
			string value = "";

			value += "<format";

			if (type != PivotTableFormatType.None)
			{
				value += " type=\"" + Util.ConvertFormatTypeToString(type) + "\"";
			}

			if (id > -1)
			{
				value += " dxfId=\"" + id.ToString() + "\"";
			}

			value += ">";

			if (area != null)
			{
				value += area.ToString();
			}

			value += "</format>";

			return value;
		}

		public PivotArea Area
		{
			get
			{
				return area;
			}
			set
			{
				area = value;
			}
		}

		public PivotTableFormatType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	}
}
