/*
 * Represents a contourClr element holding one colour choice, kept in the colorChoice field
 * inherited from Color. Parse picks the colour type by the child element's name, and ToString
 * wraps that colour back in contourClr tags. Clone takes the choice through CloneColorChoice.
 */
using System.Xml; 

namespace Independentsoft.Office.Drawing
{
	public class ContourColor : Color
	{		
		public ContourColor()
		{
		}

        internal ContourColor(InternalXmlReader reader)
		{
			Parse( reader );
		}

        /// <summary>
        /// Each step tests six colour element names in the DrawingML main namespace, and if several
        /// appear, the last one read replaces the earlier ones. An element with no colour child
        /// leaves colorChoice unchanged.
        /// </summary>
        void Parse(InternalXmlReader reader)
		{
			string endElementName = "contourClr";

			while(true)
			{
				if(reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.colorChoice = new HslColor(reader);
				}
				else if(reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.colorChoice = new PresetColor(reader);
				}
				else if(reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.colorChoice = new SchemeColor(reader);
				}
				else if(reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.colorChoice = new RgbColor(reader);
				}
				else if(reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.colorChoice = new RgbHexColor(reader);
				}
				else if(reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.colorChoice = new SystemColor(reader);
				}

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// A null choice stays null; otherwise the clone gets what CloneColorChoice returns rather
		/// than the original reference.
		/// </summary>
		public ContourColor Clone()
		{				
			ContourColor clone = new ContourColor();

			if(colorChoice != null)
			{
				clone.colorChoice = this.colorChoice.CloneColorChoice();
			}

			return clone;
		}

		/// <summary>
		/// With no colour the wrapper is still written, as an empty contourClr pair.
		/// </summary>
		public override string ToString()
		{
			string colorString = "<a:contourClr>";

			if(colorChoice != null)
			{
				colorString += this.colorChoice.ToString();
			}

			colorString += "</a:contourClr>";
			return colorString;
		}
			
	}
}
