/*
 * Holds a group of formatting parts: alignment, border, fill, font, number format and protection.
 * By default it is read and written as a `dxf` element. Another element name can be given to the
 * parser and to the internal ToString, so the same logic serves any wrapper with these children.
 * Clone copies every part that is present.
 */
using System.Xml;
using Independentsoft.Office.Spreadsheet.Styles;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class Format
	{
		private CellAlignment alignment;
		private CellBorder border;
		private Fill fill;
		private Font font;
		private NumberFormat numberFormat;
		private Protection protection;

		public Format()
		{
		}

		/// <summary>
		/// Assumes the reader is on a `dxf` start element in the main spreadsheet namespace.
		/// </summary>
		internal Format(InternalXmlReader reader)
		{
			Parse(reader, "dxf", Util.S);
		}

		/// <summary>
		/// Lets a caller give a different wrapper element. The loop then stops on that name and
		/// namespace instead of `dxf`.
		/// </summary>
		internal Format(InternalXmlReader reader, string startLocalName, string startNamespace)
		{
			Parse(reader, startLocalName, startNamespace);
		}

		private void Parse(InternalXmlReader reader, string startLocalName, string startNamespace)
		{
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alignment" && reader.XmlReader.NamespaceURI == Util.S)
				{
					alignment = new CellAlignment(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "border" && reader.XmlReader.NamespaceURI == Util.S)
				{
					border = new CellBorder(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Util.S)
				{
					fill = new Fill(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Util.S)
				{
					font = new Font(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Util.S)
				{
					numberFormat = new NumberFormat(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "protection" && reader.XmlReader.NamespaceURI == Util.S)
				{
					protection = new Protection(reader);
				}

				// The end test uses the given name and namespace, while the children are always
				// matched in the spreadsheet namespace.
				if (reader.XmlReader.LocalName == startLocalName && reader.XmlReader.NamespaceURI == startNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Unlike CellFormat, which shares its border, fill and font, every part is cloned here, so
		/// the copy can be changed on its own.
		/// </summary>
		public Format Clone()
		{
			Format copy = new Format();

			if (alignment != null)
			{
				copy.alignment = alignment.Clone();
			}

			if (border != null)
			{
				copy.border = border.Clone();
			}

			if (fill != null)
			{
				copy.fill = fill.Clone();
			}

			if (font != null)
			{
				copy.font = font.Clone();
			}

			if (numberFormat != null)
			{
				copy.numberFormat = numberFormat.Clone();
			}

			if (protection != null)
			{
				copy.protection = protection.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			return ToString("dxf");
		}

		/// <summary>
		/// Children are written in a fixed order: font, number format, fill, alignment, border,
		/// protection. This order is independent of the order in which they were read.
		/// </summary>
		internal string ToString(string elementName)
		{
			string innerXml = "<" + elementName + ">";

			if (font != null)
			{
				innerXml += font;
			}

			if (numberFormat != null)
			{
				innerXml += numberFormat;
			}

			if (fill != null)
			{
				innerXml += fill;
			}

			if (alignment != null)
			{
				innerXml += alignment;
			}

			if (border != null)
			{
				innerXml += border;
			}

			if (protection != null)
			{
				innerXml += protection;
			}

			innerXml = innerXml + "</" + elementName + ">";

			return innerXml;
		}

		public CellAlignment Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		public CellBorder Border
		{
			get
			{
				return border;
			}
			set
			{
				border = value;
			}
		}

		public Fill Fill
		{
			get
			{
				return fill;
			}
			set
			{
				fill = value;
			}
		}

		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		public NumberFormat NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				numberFormat = value;
			}
		}

		public Protection Protection
		{
			get
			{
				return protection;
			}
			set
			{
				protection = value;
			}
		}
	}
}
