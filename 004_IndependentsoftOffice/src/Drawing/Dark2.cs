/*
 * Represents the dk2 entry of a DrawingML colour scheme, holding a single colour choice inherited
 * from Color. Reading, copying and writing follow the same steps as the other colour wrappers, and
 * only the element name dk2 differs.
 */
using System.Xml; 

namespace Independentsoft.Office.Drawing
{
	public class Dark2 : Color
	{
		public Dark2()
		{
		}

        internal Dark2(InternalXmlReader reader)
		{
			Parse( reader );
		}

        /// <summary>
        /// Recognises hslClr, prstClr, schemeClr, scrgbClr, srgbClr and sysClr children and keeps
        /// only the last one met. The end test also accepts an empty element, so a self-closing dk2
        /// leaves the choice untouched.
        /// </summary>
        void Parse(InternalXmlReader reader)
		{
			string endElementName = "dk2";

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
		/// A null choice is not cloned, so the copy also has none.
		/// </summary>
		public Dark2 Clone()
		{				
			Dark2 clone = new Dark2();

			if(colorChoice != null)
			{
				clone.colorChoice = this.colorChoice.CloneColorChoice();
			}

			return clone;
		}

		/// <summary>
		/// Writes the child colour between dk2 tags; with no choice the output is just the empty
		/// dk2 pair.
		/// </summary>
		public override string ToString()
		{
			string colorString = "<a:dk2>";

			if(colorChoice != null)
			{
				colorString += this.colorChoice.ToString();
			}

			colorString += "</a:dk2>";
			return colorString;
		}			
	}
}
