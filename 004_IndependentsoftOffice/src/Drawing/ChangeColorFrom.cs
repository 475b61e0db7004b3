/*
 * Wraps a single color in a clrFrom element. Parsing turns whichever hslClr, prstClr, schemeClr,
 * scrgbClr, srgbClr or sysClr child it meets into the matching color object. Clone copies that
 * object, and ToString writes it back inside clrFrom. The color is kept in colorChoice, a field
 * this class uses but does not declare, so it comes from the Color base.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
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
			string name = "clrFrom";

			while (true)
			{
				if ((reader.XmlReader.LocalName == "hslClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					// Each recognised color child overwrites colorChoice, so when several appear
					// only the last one is kept.
					colorChoice = new HslColor(reader);
				}
				else if ((reader.XmlReader.LocalName == "prstClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					colorChoice = new PresetColor(reader);
				}
				else if ((reader.XmlReader.LocalName == "schemeClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					colorChoice = new SchemeColor(reader);
				}
				else if ((reader.XmlReader.LocalName == "scrgbClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					colorChoice = new RgbColor(reader);
				}
				else if ((reader.XmlReader.LocalName == "srgbClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					colorChoice = new RgbHexColor(reader);
				}
				else if ((reader.XmlReader.LocalName == "sysClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
                {
					colorChoice = new SystemColor(reader);
                }

				// Stops at the clrFrom end tag, or at once when the reader starts on a self-closed
				// clrFrom.
				if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		public ChangeColorFrom Clone()
		{
			ChangeColorFrom value = new ChangeColorFrom();

			if (colorChoice != null)
			{
				// CloneColorChoice gives the copy its own color object instead of sharing the
				// source's.
				value.colorChoice = colorChoice.CloneColorChoice();
			}			

			return value;
		}

		public override string ToString()
		{
			// With no color set this still writes the empty pair <a:clrFrom></a:clrFrom>.
			string tabString = "<a:clrFrom>";

			if (colorChoice != null)
			{
				tabString += colorChoice.ToString();
			}

			tabString += "</a:clrFrom>";

			return tabString;
		}
	}
}
