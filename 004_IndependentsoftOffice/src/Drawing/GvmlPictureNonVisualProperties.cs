/*
 * Groups the two non-visual parts of a DrawingML picture, the shared cNvPr properties and the
 * picture-specific cNvPicPr settings, and reads, copies and writes them as one a:nvPicPr element.
 * Both parts are created when the object is built, and the parser only replaces a part when its
 * matching child appears, so neither field becomes null on the shown paths. For that reason Clone
 * and ToString call into both parts without null checks. The ID, Name, Description, IsHidden and
 * Locking properties forward to whichever part instance is currently held, so values set after
 * parsing land on the parsed instances.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class GvmlPictureNonVisualProperties
    {
	    /// <summary>
	    /// These default instances are used when the source has no cNvPr or cNvPicPr child, which
	    /// keeps Clone and ToString from dereferencing null.
	    /// </summary>
	    private NonVisualProperties nonVisualProperties = new NonVisualProperties();
	    private GvmlPictureNonVisualDrawingProperties nonVisualDrawingProperties = new GvmlPictureNonVisualDrawingProperties();

        internal GvmlPictureNonVisualProperties()
        {
        }
    
        internal GvmlPictureNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }
	
	    /// <summary>
	    /// Starts on the nvPicPr start tag and hands each recognised child start tag to that
	    /// child's own constructor. It stops, without reading further, once the nvPicPr end tag or
	    /// a self-closing nvPicPr is current. If a child appears twice, the later one replaces the
	    /// earlier one.
	    /// </summary>
	    private void Parse(InternalXmlReader reader)
	    {
		    string endElement = "nvPicPr";
		
		    while(true)
		    {
			    if(reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    nonVisualProperties = new NonVisualProperties(reader);
			    }
			    else if(reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    nonVisualDrawingProperties = new GvmlPictureNonVisualDrawingProperties(reader);
			    }			
			
			    if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			    {
				    break;
			    }
			
			    reader.XmlReader.Read();	
		    } 	
	    }
    
	    internal GvmlPictureNonVisualProperties Clone()
	    {
		    GvmlPictureNonVisualProperties copy = new GvmlPictureNonVisualProperties(); 

		    copy.nonVisualProperties = nonVisualProperties.Clone(); 
		    copy.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone(); 
		
		    return copy;		
	    }
    

	    /// <summary>
	    /// Writes cNvPr before cNvPicPr regardless of the order they were read in. The
	    /// drawing-properties part always emits at least its own wrapper, so that wrapper is in the
	    /// result even when nothing was parsed.
	    /// </summary>
	    public override string ToString()
	    {
		    string value = "<a:nvPicPr>";
		
            string nonVisualPropertiesValue = nonVisualProperties.ToString();
            value += nonVisualPropertiesValue;

            string nonVisualDrawingPropertiesValue = nonVisualDrawingProperties.ToString();
            value += nonVisualDrawingPropertiesValue;
		
		    value += "</a:nvPicPr>";

		    return value;
	    }

        /// <summary>
        /// Compares the whole string against an empty wrapper and does not parse the text.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:nvPicPr></a:nvPicPr>")
            {
                return true;
            }

            return false;
        }

        internal string ID
        {
            get
            {
                return nonVisualProperties.ID;
            }
            set
            {
                nonVisualProperties.ID = value;
            }
        }

        internal string Name
        {
            get
            {
                return nonVisualProperties.Name;
            }
            set
            {
                nonVisualProperties.Name = value;
            }
        }

        internal string Description
        {
            get
            {
                return nonVisualProperties.Description;
            }
            set
            {
                nonVisualProperties.Description = value;
            }
        }

        internal bool IsHidden
        {
            get
            {
                return nonVisualProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.IsHidden = value;
            }
        }

        /// <summary>
        /// Forwards to the cNvPicPr part. A null value here means no picLocks child will be
        /// written.
        /// </summary>
        internal PictureLocking Locking
        {
            get
            {
                return nonVisualDrawingProperties.Locking;
            }
            set
            {
                nonVisualDrawingProperties.Locking = value;
            }
        }
    }
}
