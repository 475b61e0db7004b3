/*
 * Wraps a single DrawingML color choice in an a:highlight element. The parser fills the inherited
 * colorChoice slot from whichever of the six recognised color children it meets: HSL, preset,
 * scheme, scRGB, sRGB hex or system color. Clone deep-copies the choice through CloneColorChoice,
 * and ToString writes it back between the highlight tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class HighlightColor : Color
    {
        public HighlightColor()
            : base()
        {
        }

        internal HighlightColor(InternalXmlReader reader)
            : base()
        {
            Parse(reader);
        }
	
	    /// <summary>
	    /// If the highlight holds more than one color child, each match overwrites colorChoice, so
	    /// the last one read wins. Children with other names are passed over. The loop stops with
	    /// the reader on the highlight end tag, or on the start tag itself when it is self-closing.
	    /// </summary>
	    private void Parse(InternalXmlReader reader)
	    {
		    string endElement = "highlight";
		
		    while(true)
		    {
			    if(reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    colorChoice = new HslColor(reader);
			    }
			    else if(reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    colorChoice = new PresetColor(reader);
			    }
			    else if(reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    colorChoice = new SchemeColor(reader);
			    }
			    else if(reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    colorChoice = new RgbColor(reader);
			    }
			    else if(reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    colorChoice = new RgbHexColor(reader);
			    }
			    else if(reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    colorChoice = new SystemColor(reader);
			    }
			
			    if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			    {
				    break;
			    }
			
			    reader.XmlReader.Read();	
		    }    
	    }

	    /// <summary>
	    /// A highlight with no color yields a copy that also has none.
	    /// </summary>
	    public HighlightColor Clone()
	    {
		    HighlightColor copy = new HighlightColor(); 
		
		    if(colorChoice != null)
		    {
			    copy.colorChoice = colorChoice.CloneColorChoice();
		    }
		
		    return copy;		
	    }

	    /// <summary>
	    /// With no color choice the result is the empty pair
	    /// &lt;a:highlight&gt;&lt;/a:highlight&gt;.
	    /// </summary>
	    public override string ToString()
	    {
		    string value = "<a:highlight>";
		
            if (colorChoice != null)
            {
                value += colorChoice.ToString();
            }
		
		    value += "</a:highlight>";

		    return value;
	    }
    }
}
