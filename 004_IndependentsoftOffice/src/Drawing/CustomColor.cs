/*
 * Represents a custClr element: an optional name attribute plus one colour choice. Parse reads the
 * name, then selects the colour type from the child element's name. ToString rebuilds the element
 * with the name passed through Util.EncodeEscapeCharacters, and Clone copies both parts.
 */
using System.Xml; 

namespace Independentsoft.Office.Drawing
{
	public class CustomColor
	{
		/// <summary>
		/// Null when no colour child was read and none was set, in which case ToString writes only
		/// the wrapper.
		/// </summary>
		private ColorChoice colorChoice;
		private string name;

		public CustomColor()
		{
		}

        internal CustomColor(InternalXmlReader reader)
		{
			Parse( reader );
		}

        void Parse(InternalXmlReader reader)
		{
			string endElementName = "custClr";

			// GetAttribute returns null when name is absent, and ToString then writes no name
			// attribute at all.
			this.name=reader.XmlReader.GetAttribute("name");

			// The same dispatch as the other colour containers: the last matching colour child
			// wins, and the loop ends on the closing or self-closing custClr in the main
			// namespace.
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

		public CustomColor Clone()
		{				
			CustomColor clone = new CustomColor();

			if(colorChoice != null)
			{
				clone.colorChoice = this.colorChoice.CloneColorChoice();
			}

			// Strings are immutable, so sharing the name reference is enough.
			clone.name = name;
			return clone;
		}

		public override string ToString()
		{
			string attributesString = "";
			if(name != null)
			{
				// The name goes through Util.EncodeEscapeCharacters before it is placed between
				// the attribute quotes. With a null name and no colour the result is an empty
				// custClr pair.
				attributesString += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			string colorString = "<a:custClr" + attributesString + ">";

			if(colorChoice != null)
			{
				colorString += this.colorChoice.ToString();
			}

			colorString += "</a:custClr>";
			return colorString;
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
	}
}
