/*
 * Models the head-end decoration of a DrawingML line as a type, a width and a length, each held as
 * an enum whose None value means "not given". Parsing reads the three attributes from the headEnd
 * start tag and then skips to its end, ignoring any children. ToString writes only the values that
 * are not None, as attributes of a self-closing a:headEnd. DrawingEnumUtil converts between
 * attribute text and the enums in both directions.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class HeadEnd
    {
        private LineEndLength length = LineEndLength.None;
        private LineEndType type = LineEndType.None;
        private LineEndWidth width = LineEndWidth.None;

        public HeadEnd()
        {
        }
    
        internal HeadEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }
	
	    /// <summary>
	    /// The attributes are read before the loop, so the reader must be on the headEnd start tag
	    /// when this is called. A missing or empty attribute leaves its field at None instead of
	    /// calling the parser.
	    /// </summary>
	    private void Parse(InternalXmlReader reader)
	    {
		    string endElement = "headEnd";
		
		    string lengthAttr = reader.XmlReader.GetAttribute("len");
		    string typeAttr = reader.XmlReader.GetAttribute("type");
		    string widthAttr = reader.XmlReader.GetAttribute("w");
		
		    if(lengthAttr != null && lengthAttr.Length > 0)
		    {
			    length = DrawingEnumUtil.ParseLineEndLength(lengthAttr);
		    }
	    
		    if(typeAttr != null && typeAttr.Length > 0)
		    {
			    type = DrawingEnumUtil.ParseLineEndType(typeAttr);
		    }
	    
		    if(widthAttr != null && widthAttr.Length > 0)
		    {
			    width = DrawingEnumUtil.ParseLineEndWidth(widthAttr);
		    }
	    
		    // Nothing inside headEnd is kept. The loop only advances until the end tag, or a
		    // self-closing headEnd, is current.
		    while(true)
		    {
			    if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			    {
				    break;
			    }
			
			    reader.XmlReader.Read();	
		    } 	
	    }

	    public HeadEnd Clone()
	    {
		    HeadEnd copy = new HeadEnd();
		
		    copy.length = length;
		    copy.type = type;
		    copy.width = width;
	    
		    return copy;	
	    }
    

	    /// <summary>
	    /// Attributes are written in type, w, len order, whatever order they were read in. For
	    /// example, with only Type and Length set the result is &lt;a:headEnd type="…"
	    /// len="…"/&gt;, and with all three at None it is just &lt;a:headEnd/&gt;.
	    /// </summary>
	    public override string ToString()
	    {
		    string lengthText = "";
		    string typeText = "";
		    string widthText = "";
		
		    if(type != LineEndType.None)
		    {
			    typeText = " type=\"" + DrawingEnumUtil.ParseLineEndType(type) + "\"";
		    }

		    if(width != LineEndWidth.None)
		    {
			    widthText = " w=\"" + DrawingEnumUtil.ParseLineEndWidth(width) + "\"";
		    }
	    
		    if(length != LineEndLength.None)
		    {
			    lengthText = " len=\"" + DrawingEnumUtil.ParseLineEndLength(length) + "\"";
		    }
		
		    return "<a:headEnd" + typeText + widthText + lengthText + "/>";
	    }

        public LineEndLength Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public LineEndType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public LineEndWidth Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
    }
}
