/*
 * Describes where a spreadsheet drawing object sits, its size, rotation and flips, and writes them
 * as an xdr:xfrm element. The reader constructor reads rot, flipH and flipV from the current
 * element's attributes, then walks its children up to the closing xfrm tag, collecting off and
 * ext. Int32.MinValue in rotation and null in offset or extents mark values that are absent, and
 * ToString and Clone test for these markers and skip those parts. Clone copies the scalars and
 * clones offset and extents.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class Transform2D
    {
        /// <summary>
        /// Flips default to false, and ToString writes them, as "1", only when true.
        /// </summary>
        private bool horizontalFlip = false;
        private bool verticalFlip = false;
        /// <summary>
        /// Int32.MinValue stands for no rotation, so setting Rotation to it drops the rot attribute
        /// from the output.
        /// </summary>
        private int rotation = Int32.MinValue;
        private Independentsoft.Office.Drawing.Extents extents = null;
        private Independentsoft.Office.Drawing.Offset offset = null;
        
	    public Transform2D()
	    {	
	    }
	
	    public Transform2D(Independentsoft.Office.Drawing.Offset offset)
	    {
		    this.offset = offset;
	    }
	
	    public Transform2D(Independentsoft.Office.Drawing.Extents extents)
	    {
		    this.extents = extents;
	    }
	    
	    public Transform2D(Independentsoft.Office.Drawing.Offset offset, Independentsoft.Office.Drawing.Extents extents)
	    {
		    this.offset = offset;
		    this.extents = extents;
	    }    
        
        public bool HorizontalFlip
        {
            get{return horizontalFlip;}
            set{horizontalFlip = value;}
        }

        public bool VerticalFlip 
        {
            get{return verticalFlip;}
            set{verticalFlip = value;}
        }        
        
        public int Rotation
        {
            get{return rotation;}
            set{rotation = value;}
        }
        
        public Independentsoft.Office.Drawing.Extents Extents
        {
            get{return extents;}
            set{extents = value;}
        }

        public Independentsoft.Office.Drawing.Offset Offset
        {
            get{return offset;}
            set{offset = value;}
        }
                
               
        internal Transform2D(XmlReader reader)
        {
		    Parse(reader);			
        }	
        
        private void Parse(XmlReader reader)
        {
		    // Attributes must be read first, while the reader still sits on the xfrm start tag,
		    // because the loop below moves it away.
		    String rotString = reader.GetAttribute("rot");
		    String flipHString = reader.GetAttribute("flipH");
		    String flipVString = reader.GetAttribute("flipV");
		
		    // A missing or empty attribute leaves the default in place.
		    if(flipHString != null && flipHString.Length > 0)
		    {
			    horizontalFlip = Conversion.ToBool(flipHString);
		    }

		    if(flipVString != null && flipVString.Length > 0)
		    {
			    verticalFlip = Conversion.ToBool(flipVString);
		    }

		    if(rotString != null && rotString.Length > 0)
		    {
			    // Int32.Parse throws on text that is not an integer or is out of range; for
			    // example "5400000" becomes 5400000.
			    rotation = Int32.Parse(rotString);
		    }
		    
            // As in the text body parser, off and ext count only in the DrawingML main namespace,
            // and a later duplicate replaces an earlier one.
            while (!(reader.LocalName == "xfrm" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.NodeType == System.Xml.XmlNodeType.EndElement))
            { 
                if (reader.LocalName == "ext" && reader.NamespaceURI == OdmlNamespaces.Drawingml2006Main && reader.IsStartElement())
                {
			        extents = new Independentsoft.Office.Drawing.Extents(reader);
                }
                else if (reader.LocalName == "off" && reader.NamespaceURI == OdmlNamespaces.Drawingml2006Main && reader.IsStartElement())
                {
			        offset = new Independentsoft.Office.Drawing.Offset(reader);
                }
            
                if (reader.LocalName == "xfrm" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing  && reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                // An empty xfrm element has no end tag, so this stops the loop from reading past
                // it, leaving the reader on that element.
                if (reader.LocalName == "xfrm" && reader.NamespaceURI == OdmlNamespaces.Spreadsheetml2006Drawing && reader.IsEmptyElement)
                {
                    break;
                }
                reader.Read();
            }
        }   
        
	    public Transform2D Clone()
	    {		
		    // The parameterless constructor sets rotation to the marker, which the next lines
		    // overwrite.
		    Transform2D cloned = new Transform2D();				
		    cloned.horizontalFlip = horizontalFlip;
		    cloned.verticalFlip = verticalFlip;
		    cloned.rotation = rotation;
		    
		    if(extents != null)
		    {
			    cloned.extents = extents.Clone();
		    }

		    if(offset != null)
		    {
			    cloned.offset = offset.Clone();
		    }
		
		    return cloned;
	    }

        public override string ToString()
        {
	        string returnValue = "";
	        // xml gathers the attributes, and returnValue is then reused to build the whole
	        // element.
	        string xml = returnValue;

	        if(rotation != Int32.MinValue)
	        {
		        xml += " rot=\"" + rotation.ToString() + "\"";
	        }

	        if(horizontalFlip)
	        {
		        xml += " flipH=\"1\"";
	        }

	        if(verticalFlip)
	        {
		        xml += " flipV=\"1\"";
	        }

	        // For example, rotation 60000 with only a horizontal flip gives <xdr:xfrm rot="60000"
	        // flipH="1">.
	        returnValue = "<xdr:xfrm" + xml + ">";

	        // Offset is always written before extents, whatever order they were read in.
	        if(offset != null)
	        {
		        returnValue += offset.ToString();
	        }

	        if(extents != null)
	        {
		        returnValue += extents.ToString();
	        }

	        returnValue += "</xdr:xfrm>";
	
	        return returnValue;	
        }
    }
}
