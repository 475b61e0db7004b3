/*
 * Models a page break element (brk) holding an id, a min and max bound, and manual and pivot-table
 * flags. The internal constructor reads these from the element's attributes and moves the reader
 * to the end of the element. ToString writes them back and leaves out any that are unset.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class Break
	{
		/// <summary>
		/// The three numeric fields use -1 for unset; ToString skips any value below zero.
		/// </summary>
		private int id = -1;

		private bool isManual;

		private int max = -1;

		private int min = -1;

		private bool isPivotTable;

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

		public int Min
		{
			get
			{
				return min;
			}
			set
			{
				min = value;
			}
		}

		public int Max
		{
			get
			{
				return max;
			}
			set
			{
				max = value;
			}
		}

		public bool IsManual
		{
			get
			{
				return isManual;
			}
			set
			{
				isManual = value;
			}
		}

		public bool IsPivotTable
		{
			get
			{
				return isPivotTable;
			}
			set
			{
				isPivotTable = value;
			}
		}

		public Break()
		{
		}

		internal Break(InternalXmlReader er)
		{
			string localName = "brk";
			string attribute = er.XmlReader.GetAttribute("id");
			string attribute2 = er.XmlReader.GetAttribute("man");
			string attribute3 = er.XmlReader.GetAttribute("min");
			string attribute4 = er.XmlReader.GetAttribute("max");
			string attribute5 = er.XmlReader.GetAttribute("pt");
			if (attribute != null && attribute.Length > 0)
			{
				// int.Parse throws FormatException on a non-numeric attribute.
				id = int.Parse(attribute);
			}
			if (attribute4 != null && attribute4.Length > 0)
			{
				max = int.Parse(attribute4);
			}
			if (attribute3 != null && attribute3.Length > 0)
			{
				min = int.Parse(attribute3);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				isManual = Util.GetBool(attribute2);
			}
			if (attribute5 != null && attribute5.Length > 0)
			{
				isPivotTable = Util.GetBool(attribute5);
			}
			while (true)
			{
				if (er.XmlReader.LocalName == localName && er.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/spreadsheetml/2006/main")
				{
					if (er.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (er.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
				er.XmlReader.Read();
			}
		}

		public Break Clone()
		{
			return new Break
			{
				id = id,
				isManual = isManual,
				max = max,
				min = min,
				isPivotTable = isPivotTable
			};
		}

		public override string ToString()
		{
			string text = "";
			// Attributes appear in the order id, min, max, man, pt; for example id 5, min 0, max
			// 16383 and a manual break give <brk id="5" min="0" max="16383" man="1" />.
			if (id > -1)
			{
				text = text + " id=\"" + id + "\"";
			}
			if (min > -1)
			{
				text = text + " min=\"" + min + "\"";
			}
			if (max > -1)
			{
				text = text + " max=\"" + max + "\"";
			}
			// Flags are written as 1 only when true; a false flag produces no attribute.
			if (isManual)
			{
				text += " man=\"1\"";
			}
			if (isPivotTable)
			{
				text += " pt=\"1\"";
			}
			return "<brk" + text + " />";
		}
	}
}
