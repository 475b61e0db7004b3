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
		/// <summary>
		/// Order follows the order of the color elements in the markup and is kept when writing
		/// back.
		/// </summary>
		private IList<ColorChoice> colorChoices = new List<ColorChoice>();

		/// <summary>
		/// Initializes a new instance of the MostRecentUsedColors class.
		/// </summary>
		public MostRecentUsedColors()
		{
			
		}

		internal MostRecentUsedColors(XmlReader reader)
		{
			Parse(reader);			
		}

		private void Parse(XmlReader reader)
		{          
			// Stops at the closing custClrLst or a self-closing one; other child elements are
			// skipped.
			while((!(reader.LocalName == "custClrLst" && reader.NamespaceURI == Namespace.P && reader.NodeType == XmlNodeType.EndElement)) && (!(reader.LocalName == "custClrLst" && reader.NamespaceURI == Namespace.P && reader.IsEmptyElement)))
			{	
				// Each color constructor reads its own element; the Read at the end of the loop
				// then moves past where it stopped.
				if(reader.LocalName == "hslClr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					HslColor hslColor = new HslColor(reader);
					colorChoices.Add(hslColor);
				}
				else if(reader.LocalName == "prstClr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					PresetColor presetColor = new PresetColor(reader);
					colorChoices.Add(presetColor);
				}
				else if(reader.LocalName == "schemeClr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					SchemeColor schemeColor = new SchemeColor(reader);
					colorChoices.Add(schemeColor);
				}
				else if(reader.LocalName == "srgbClr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					RgbColor rgbColor = new RgbColor(reader);
					colorChoices.Add(rgbColor);
				}
				else if(reader.LocalName == "scrgbClr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					RgbHexColor rgbHexColor = new RgbHexColor(reader);
					colorChoices.Add(rgbHexColor);
				}
				else if(reader.LocalName == "sysClr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					SystemColor sysColor = new SystemColor(reader);
					colorChoices.Add(sysColor);
				}

				reader.Read();
			}
		}

		public MostRecentUsedColors Clone()
		{
			MostRecentUsedColors mostRecentUsedColors = new MostRecentUsedColors();
			
			// Each color is cloned so the copy's list shares no color objects with this one.
			foreach(ColorChoice colorChoice in this.colorChoices)
			{
				mostRecentUsedColors.colorChoices.Add(colorChoice.Clone());
			}

            return mostRecentUsedColors;
		}		
		
		public override string ToString()
		{
			string stringValue = "<p:custClrLst>";
            
			// An empty list still writes an opening and closing custClrLst pair.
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
            // No setter, but the returned list is live, so callers add or remove colors through
            // it.
            get { return colorChoices; }
            
        }             
	}
}
