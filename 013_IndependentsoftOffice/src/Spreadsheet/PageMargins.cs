/*
 * Holds a worksheet's six page margins as doubles, with -1 meaning not set. The reader constructor
 * parses whichever attributes are present on a pageMargins element using the invariant culture.
 * ToString writes back only the margins above -1, so a round trip keeps unset margins absent.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class PageMargins
	{
		/// <summary>
		/// Every margin starts at -1, so a margin that was never set or read is not written.
		/// </summary>
		private double bottom = -1.0;

		private double footer = -1.0;

		private double header = -1.0;

		private double left = -1.0;

		private double right = -1.0;

		private double top = -1.0;

		public double Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				bottom = value;
			}
		}

		public double Footer
		{
			get
			{
				return footer;
			}
			set
			{
				footer = value;
			}
		}

		public double Header
		{
			get
			{
				return header;
			}
			set
			{
				header = value;
			}
		}

		public double Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		public double Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}

		public double Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}

		public PageMargins()
		{
		}

		/// <summary>
		/// Expects the reader on the pageMargins element. Parsing with the invariant culture reads
		/// "0.75" the same way under every locale, and malformed text makes double.Parse throw.
		/// </summary>
		internal PageMargins(XmlLoader reader)
		{
			string attribute = reader.reader.GetAttribute("left");
			string attribute2 = reader.reader.GetAttribute("right");
			string attribute3 = reader.reader.GetAttribute("top");
			string attribute4 = reader.reader.GetAttribute("bottom");
			string attribute5 = reader.reader.GetAttribute("header");
			string attribute6 = reader.reader.GetAttribute("footer");
			if (attribute != null && attribute.Length > 0)
			{
				left = double.Parse(attribute, CultureInfo.InvariantCulture);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				right = double.Parse(attribute2, CultureInfo.InvariantCulture);
			}
			if (attribute3 != null && attribute3.Length > 0)
			{
				top = double.Parse(attribute3, CultureInfo.InvariantCulture);
			}
			if (attribute4 != null && attribute4.Length > 0)
			{
				bottom = double.Parse(attribute4, CultureInfo.InvariantCulture);
			}
			if (attribute5 != null && attribute5.Length > 0)
			{
				header = double.Parse(attribute5, CultureInfo.InvariantCulture);
			}
			if (attribute6 != null && attribute6.Length > 0)
			{
				footer = double.Parse(attribute6, CultureInfo.InvariantCulture);
			}
			// Advances to the pageMargins end tag, or stops at once if the element is empty. Any
			// child content is passed over and not kept.
			while (true)
			{
				if (reader.reader.LocalName == "pageMargins" && reader.reader.NamespaceURI == Namespaces.spreadsheetml && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}
				reader.reader.Read();
			}
		}

		public PageMargins Clone()
		{
			return new PageMargins
			{
				bottom = bottom,
				footer = footer,
				header = header,
				left = left,
				right = right,
				top = top
			};
		}

		/// <summary>
		/// Attributes are written in alphabetical order, not the order in which they are read. A
		/// margin of 0 is written, but -1 or below is left out. Example: with only left set to 0.7,
		/// the result is a pageMargins element with just left="0.7".
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (bottom > -1.0)
			{
				text = text + " bottom=\"" + bottom.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (footer > -1.0)
			{
				text = text + " footer=\"" + footer.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (header > -1.0)
			{
				text = text + " header=\"" + header.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (left > -1.0)
			{
				text = text + " left=\"" + left.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (right > -1.0)
			{
				text = text + " right=\"" + right.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (top > -1.0)
			{
				text = text + " top=\"" + top.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			return "<pageMargins" + text + " />";
		}
	}
}
