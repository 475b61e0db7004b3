/*
 * Holds the picture-specific non-visual drawing settings of a DrawingML picture: an optional
 * picture locking block and an optional extension list. The reader constructor walks the cNvPicPr
 * subtree and keeps those two children. Clone deep-copies each child that is present through that
 * child's own Clone. ToString writes the children back inside an a:cNvPicPr wrapper, and IsEmpty
 * tests for that wrapper with nothing in it.
 */
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing
{
    internal class GvmlPictureNonVisualDrawingProperties
    {
	    /// <summary>
	    /// Both children stay null unless they are parsed or assigned, and a null child is left out
	    /// of the output.
	    /// </summary>
	    private PictureLocking locking;
	    private ExtensionList extensionList;

        internal GvmlPictureNonVisualDrawingProperties()
        {
        }
    
        internal GvmlPictureNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }
	
	    /// <summary>
	    /// Expects the reader to be on the cNvPicPr start tag. Each pass first looks for a known
	    /// child start tag, then for the closing tag. A self-closing cNvPicPr passes the exit test
	    /// at once, so nothing after it is read. The loop breaks before calling Read, so the reader
	    /// is left on the end tag or on the empty element, not past it.
	    /// </summary>
	    private void Parse(InternalXmlReader reader)
	    {
		    string endElement = "cNvPicPr";
		
		    while(true)
		    {
			    if(reader.XmlReader.LocalName == "picLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    locking = new PictureLocking(reader);
			    }
			    else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    extensionList = new ExtensionList(reader);
			    }
			
			    if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			    {
				    break;
			    }
			
			    reader.XmlReader.Read();	
		    }   
	    }

	    internal GvmlPictureNonVisualDrawingProperties Clone()
	    {
		    GvmlPictureNonVisualDrawingProperties copy = new GvmlPictureNonVisualDrawingProperties();

		    if(locking != null)
		    {
			    copy.locking = locking.Clone();
		    }

		    if(extensionList != null)
		    {
			    copy.extensionList = extensionList.Clone();
		    }

		    return copy;		
	    }

	    public override string ToString()
	    {
            string value = "<a:cNvPicPr>";

            if (locking != null)
            {
                value += locking.ToString();
            }

            if (extensionList != null)
            {
                value += extensionList.ToXml("a:extLst");
            }

		    value += "</a:cNvPicPr>";

		    return value;
	    }

        /// <summary>
        /// Matches only the exact text that ToString produces when neither child is set. Any other
        /// spacing or content counts as not empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:cNvPicPr></a:cNvPicPr>")
            {
                return true;
            }

            return false;
        }

        internal ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        internal PictureLocking Locking
        {
            get
            {
                return locking;
            }
            set
            {
                locking = value;
            }
        }
    }
}
