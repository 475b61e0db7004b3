/*
 * Models clrRepl, a wrapper around one color of any of six kinds: HSL, preset, scheme, scRGB, sRGB
 * hex or system. Parse starts on the clrRepl start element and builds the matching ColorChoice
 * subclass for each color child up to the clrRepl end. If several colors appear, the last one is
 * kept. ToString wraps the color's own markup, and Clone copies it polymorphically through
 * CloneColorChoice.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class SolidColorReplacement
	{
		/// <summary>
		/// Null until a color child is read or a color is assigned. It is typed as the base class
		/// so any of the six color kinds fits.
		/// </summary>
		ColorChoice colorChoice;

		public SolidColorReplacement()
		{
		}

		internal SolidColorReplacement(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "clrRepl";

			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					colorChoice = new HslColor(reader);
				}
				else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					colorChoice = new PresetColor(reader);
				}
				else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					colorChoice = new SchemeColor(reader);
				}
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
					colorChoice = new RgbColor(reader);
				}
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
				}
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
				}
				
				reader.XmlReader.Read();
			}
		}

		public SolidColorReplacement Clone()
		{
			SolidColorReplacement solidColorReplacement = new SolidColorReplacement();
			
			if(colorChoice != null)
			{
				// CloneColorChoice is called through the base type, so the copy keeps the concrete
				// subclass; for example, a SchemeColor stays a SchemeColor.
				solidColorReplacement.colorChoice =  colorChoice.CloneColorChoice();
			}

			return solidColorReplacement;
		}

		/// <summary>
		/// With no color this yields &lt;a:clrRepl&gt;&lt;/a:clrRepl&gt;, with nothing inside.
		/// </summary>
		public override string ToString()
		{
			string str = "<a:clrRepl>";
			if(colorChoice != null)
			{
				str += colorChoice.ToString();
			}
			str += "</a:clrRepl>";

			return str;
		}

		public ColorChoice ColorChoice
		{
			get
			{
				return colorChoice;
			}
			set
			{
				colorChoice = value;
			}
		}
	}
}
