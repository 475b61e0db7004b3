/*
 * Holds the name and five display switches of a pivot table's pivotTableStyleInfo element, parses
 * them from attributes, and writes them back as a self-closing tag. Parse reads only attributes.
 * Its loop just moves the reader to the element's end so the caller resumes after it. Clone copies
 * all six fields into a new instance.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public class PivotTableStyle
	{
		private string name;
		private bool showColumnHeader;
		private bool showColumnStripes;
		private bool showLastColumn;
		private bool showRowHeader;
		private bool showRowStripes;

		public PivotTableStyle()
		{
		}

		internal PivotTableStyle(XReader reader)
		{
			Parse(reader);
		}

		private void Parse(XReader reader)
		{
            string elementName = "pivotTableStyleInfo";

            // GetAttribute returns null when the attribute is absent, so name stays null and
            // ToString then leaves it out.
            name = reader.XmlReader.GetAttribute("name");

            string xShowColumnHeader = reader.XmlReader.GetAttribute("showColHeaders");
			string xShowColumnStripes = reader.XmlReader.GetAttribute("showColStripes");
			string xShowLastColumn = reader.XmlReader.GetAttribute("showLastColumn");
			string xShowRowHeader = reader.XmlReader.GetAttribute("showRowHeaders");
			string xShowRowStripes = reader.XmlReader.GetAttribute("showRowStripes");

			// Each switch is overwritten only when its attribute has text, so a missing attribute
			// leaves the field at false.
			if (xShowColumnHeader != null && xShowColumnHeader.Length > 0)
			{
				this.showColumnHeader = Util.ConvertToBoolean(xShowColumnHeader);
			}

			if (xShowColumnStripes != null && xShowColumnStripes.Length > 0)
			{
				this.showColumnStripes = Util.ConvertToBoolean(xShowColumnStripes);
			}

			if (xShowLastColumn != null && xShowLastColumn.Length > 0)
			{
				this.showLastColumn = Util.ConvertToBoolean(xShowLastColumn);
			}

			if (xShowRowHeader != null && xShowRowHeader.Length > 0)
			{
				this.showRowHeader = Util.ConvertToBoolean(xShowRowHeader);
			}

			if (xShowRowStripes != null && xShowRowStripes.Length > 0)
			{
				this.showRowStripes = Util.ConvertToBoolean(xShowRowStripes);
			}

			// No child elements are handled. The loop only skips content until the end tag, or
			// stops at once when the element is empty.
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public PivotTableStyle Clone()
		{
			PivotTableStyle copy = new PivotTableStyle();
			copy.name = name;
			copy.showColumnHeader = showColumnHeader;
			copy.showColumnStripes = showColumnStripes;
			copy.showLastColumn = showLastColumn;
			copy.showRowHeader = showRowHeader;
			copy.showRowStripes = showRowStripes;

			return copy;
		}

		public override string ToString()
		{
			string value = "";

			// The name passes through Util.ConvertToXmlAttribute before it is placed in quotes.
			if (name != null)
			{
				value += " name=\"" + Util.ConvertToXmlAttribute(name) + "\"";
			}

			// The header and last-column switches are written only when true. The two stripe
			// switches below are always written, as "1" or "0".
			if (showRowHeader == true)
			{
				value += " showRowHeaders=\"1\"";
			}

			if (showColumnHeader == true)
			{
				value += " showColHeaders=\"1\"";
			}

			if (showRowStripes == true)
			{
				value += " showRowStripes=\"1\"";
			}
			else
			{
				value += " showRowStripes=\"0\"";
			}

			if (showColumnStripes == true)
			{
				value += " showColStripes=\"1\"";
			}
			else
			{
				value += " showColStripes=\"0\"";
			}

			if (showLastColumn == true)
			{
				value += " showLastColumn=\"1\"";
			}

			// With no name and every switch false, the tag carries only showRowStripes="0" and
			// showColStripes="0".
			return "<pivotTableStyleInfo " + value + "/>";
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public bool ShowColumnHeader
		{
			get
			{
				return showColumnHeader;
			}
			set
			{
				showColumnHeader = value;
			}
		}

		public bool ShowColumnStripes
		{
			get
			{
				return showColumnStripes;
			}
			set
			{
				showColumnStripes = value;
			}
		}

		public bool ShowLastColumn
		{
			get
			{
				return showLastColumn;
			}
			set
			{
				showLastColumn = value;
			}
		}

		public bool ShowRowHeader
		{
			get
			{
				return showRowHeader;
			}
			set
			{
				showRowHeader = value;
			}
		}

		public bool ShowRowStripes
		{
			get
			{
				return showRowStripes;
			}
			set
			{
				showRowStripes = value;
			}
		}
	}
}
