namespace Independentsoft.Office.Presentation
{
/// <summary>
/// Colour used as the slide show pen, stored as one colour choice inside a penClr element.
/// </summary>
public class PenColor : Office.Drawing.Color
{
	public PenColor() : base()
	{
	}	
	
	internal PenColor(InternalXmlReader parser) : base()
	{
		 Parse(parser);
    }   
	
	private void Parse(InternalXmlReader parser)
	{
		// Reads forward until the closing penClr tag. If several colour elements appear, the last
		// one read replaces the earlier ones.
		while (true)
		{
			if (parser.XmlReader.LocalName == "hslClr" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
			{
				colorChoice = new Office.Drawing.HslColor(parser);			
			}   
			else if (parser.XmlReader.LocalName == "prstClr" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
			{
				colorChoice = new Office.Drawing.PresetColor(parser);			
			}  
			else if (parser.XmlReader.LocalName == "schemeClr" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
			{
				colorChoice = new Office.Drawing.SchemeColor(parser);
			}
			else if (parser.XmlReader.LocalName == "scrgbClr" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
			{
				colorChoice = new Office.Drawing.RgbColor(parser);
			}
			else if (parser.XmlReader.LocalName == "srgbClr" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
			{
				colorChoice = new Office.Drawing.RgbHexColor(parser);			
			}
			else if (parser.XmlReader.LocalName == "sysClr" && parser.XmlReader.NamespaceURI == Namespace.A && parser.XmlReader.IsStartElement())
			{
				colorChoice = new Office.Drawing.SystemColor(parser);
			}

			// This runs after the colour checks, so a colour element that is the current node is
			// handled before the closing test.
			if (parser.XmlReader.LocalName == "penClr" && parser.XmlReader.NamespaceURI == Namespace.A &&
				parser.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement && !parser.XmlReader.IsEmptyElement)
			{
				break;
			}

			// Advance one node. Colour constructors consume their own elements before this read.
			parser.XmlReader.Read();
		}
	}    
	
    /// <summary>
    /// Creates a new PenColor object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new PenColor object that is a copy of this instance.</returns>
    public PenColor Clone()
	{
		PenColor @new = new PenColor();

		// With no colour chosen, the copy also has none instead of a shared reference.
		if(colorChoice != null)
		{
			@new.colorChoice = colorChoice.CloneColorChoice();
		}
		
		return @new;
    }   
    
    /// <summary>
    /// Converts the value of the current PenColor object to its string equivalent.
    /// </summary>
    /// <returns>The string representation of the value of this instance.</returns>
    public override string ToString()
	{
 		string @string = "<a:penClr>";

		// With no colour, this writes an empty penClr element.
		if(colorChoice != null)
		{
			@string += colorChoice.ToString();
		}	
		
		@string += "</a:penClr>";
 
		return @string;
    }  
}
}
