/*
 * Holds an ordered list of color choices that is read from and written as a p:custClrLst element.
 * The internal constructor fills the list by walking the shared reader through that element and
 * turning each recognised color child into a ColorChoice subtype. Clone copies every entry, and
 * ToString writes the list back out in the same order.
 */
using System.Xml;
using System.Collections.Generic;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This class represents an ordered list of the colors which have been used within this presentation.
	/// </summary>
	public class MostRecentUsedColors
	{
		private IList<ColorChoice> colorChoices = new List<ColorChoice>();

		/// <summary>
		/// Initializes a new instance of the MostRecentUsedColors class.
		/// </summary>
		public MostRecentUsedColors()
		{
			
		}

		internal MostRecentUsedColors(InternalXmlReader reader)
		{
			Parse(reader);			
		}

		private void Parse(InternalXmlReader reader)
		{          
			// The loop stops at the closing custClrLst tag or at a self-closing custClrLst, so an
			// empty element yields an empty list, and the reader is left on that tag.
			while((!(reader.XmlReader.LocalName == "custClrLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)) && (!(reader.XmlReader.LocalName == "custClrLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsEmptyElement)))
			{	
				// Each color constructor reads its element from the shared reader, and any element
				// matching none of the six names is passed over by the Read below.
				if(reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					HslColor hslColor = new HslColor(reader);
					colorChoices.Add(hslColor);
				}
				else if(reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					PresetColor presetColor = new PresetColor(reader);
					colorChoices.Add(presetColor);
				}
				else if(reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					SchemeColor schemeColor = new SchemeColor(reader);
					colorChoices.Add(schemeColor);
				}
				else if(reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					RgbColor rgbColor = new RgbColor(reader);
					colorChoices.Add(rgbColor);
				}
				else if(reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					RgbHexColor rgbHexColor = new RgbHexColor(reader);
					colorChoices.Add(rgbHexColor);
				}
				else if(reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					SystemColor sysColor = new SystemColor(reader);
					colorChoices.Add(sysColor);
				}

				// The reader advances one node per pass, and without this call the loop would
				// never move forward.
				reader.XmlReader.Read();
			}
		}

		public MostRecentUsedColors Clone()
		{
			MostRecentUsedColors mostRecentUsedColors = new MostRecentUsedColors();
			
			// Each entry goes through CloneColorChoice and is added to the new list in the
			// original order.
			foreach(ColorChoice colorChoice in this.colorChoices)
			{
				mostRecentUsedColors.colorChoices.Add(colorChoice.CloneColorChoice());
			}

            return mostRecentUsedColors;
		}		
		
		public override string ToString()
		{
			string stringValue = "<p:custClrLst>";
            
			// Colors are joined in list order between the tags, so an empty list gives just
			// "<p:custClrLst></p:custClrLst>".
			for(int i = 0; i < colorChoices.Count; i++)
			{
				stringValue += colorChoices[i].ToString(); 
			}

			stringValue += "</p:custClrLst>";

		    return stringValue;
	    }

		/// <summary>
		/// Gets the list of colors which has been used within this presentation.
		/// </summary>
        public IList<ColorChoice> ColorChoices
		{
            // The property returns the live list, so additions through it change what ToString
            // writes and what Clone copies.
            get { return colorChoices; }
            
        }             
	}
}
