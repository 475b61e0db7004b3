/*
 * Wraps one color inside a clrTo element, using the colorChoice field inherited from Color. Parse
 * builds the color object matching whichever hslClr, prstClr, schemeClr, scrgbClr, srgbClr or
 * sysClr child appears. Clone duplicates it, and ToString emits it between the clrTo tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class ChangeColorTo:Color
	{
		public ChangeColorTo()
		{
			
		}

		internal ChangeColorTo(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "clrTo";

			while (true)
			{
				if ((reader.XmlReader.LocalName == "hslClr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					// A later color child replaces an earlier one, so only the final color inside
					// clrTo survives parsing.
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

				// Leaves the loop on the clrTo end tag, or immediately for a self-closed clrTo.
				if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		public ChangeColorTo Clone()
		{
			ChangeColorTo value = new ChangeColorTo();

			if (colorChoice != null)
			{
				// The copy receives a separate color object from CloneColorChoice.
				value.colorChoice = colorChoice.CloneColorChoice();
			}			

			return value;
		}

		public override string ToString()
		{
			// The wrapper is written even when colorChoice is null, producing <a:clrTo></a:clrTo>.
			string tabString = "<a:clrTo>";

			if (colorChoice != null)
			{
				tabString += colorChoice.ToString();
			}

			tabString += "</a:clrTo>";

			return tabString;
		}
	}
}
