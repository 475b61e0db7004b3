/*
 * Reads and writes a DrawingML clrFrom element, which wraps one color child. Parse moves the
 * reader from the clrFrom start tag to its end tag and stores the color it finds in the color
 * field inherited from Color. Clone deep-copies that field, and ToString writes it back inside
 * a:clrFrom.
 */
using System;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	///  Specifies effect that converts one color into another.
	/// </summary>
	public class ChangeColorFrom : Color
	{
		public ChangeColorFrom()
		{
		}

		internal ChangeColorFrom(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
			string localName = "clrFrom";

			// If there are several color children, each one replaces the one before, so only the
			// last is kept. Unrecognized nodes are passed over by the Read at the bottom of the
			// loop.
			while (true)
			{	
				if (reader.Reader.LocalName == "hslClr" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					color = new HslColor(reader);
				}
				else if (reader.Reader.LocalName == "prstClr" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					color = new PresetColor(reader);
				}
				else if (reader.Reader.LocalName == "schemeClr" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					color = new SchemeColor(reader);
				}
				else if (reader.Reader.LocalName == "scrgbClr" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					color = new RgbColor(reader);
				}
				else if (reader.Reader.LocalName == "srgbClr" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					color = new RgbHexColor(reader);
				}
				else if (reader.Reader.LocalName == "sysClr" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					color = new SystemColor(reader);
				}

				if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == drawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Because this is declared with new and does not override, a call through a Color
		/// reference runs the base Clone instead of this one.
		/// </summary>
		public new ChangeColorFrom Clone()
		{
			ChangeColorFrom copy = new ChangeColorFrom();

			if (color != null)
			{
				copy.color = color.Clone();
			}

			return copy;
		}

		/// <summary>
		/// If no color is set, the output is the empty pair &lt;a:clrFrom&gt;&lt;/a:clrFrom&gt;.
		/// </summary>
		public override String ToString()
		{
			String value = "<a:clrFrom>";

			if (color != null)
			{
				value += color.ToString();
			}

			value += "</a:clrFrom>";

			return value;
		}
	}
}
