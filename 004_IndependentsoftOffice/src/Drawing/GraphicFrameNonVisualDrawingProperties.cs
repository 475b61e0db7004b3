/*
 * Models the cNvGraphicFramePr element, which holds an optional frame locking object and an
 * optional extension list. Parse fills both from the reader and Clone deep-copies whichever is
 * set. ToString always writes the wrapper element, even when both are null. GraphicFrame reaches
 * the locking object through GraphicFrameNonVisualProperties.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class GraphicFrameNonVisualDrawingProperties
    {        
        private GraphicFrameLocking locking = null;
        private ExtensionList extensionList = null;        

        public GraphicFrameNonVisualDrawingProperties()
        {
        }

        internal GraphicFrameNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the cNvGraphicFramePr start element. Each child parser leaves the
        /// reader on its own end tag, and the loop ends on cNvGraphicFramePr's end tag, or at once
        /// if the element was self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "cNvGraphicFramePr";
            
            while (true)
            {       
                if (reader.XmlReader.LocalName == "graphicFrameLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //graphicFrameLocks == CT_GraphicalObjectFrameLocking
                {
                    locking = new GraphicFrameLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //extLst     == CT_OfficeArtExtensionList
                {
                    extensionList = new ExtensionList(reader);
                }                

                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }        

        internal GraphicFrameNonVisualDrawingProperties Clone()
        {
            GraphicFrameNonVisualDrawingProperties nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties();            

            if (locking != null)
            {
                nonVisualDrawingProperties.locking = locking.Clone();
            }
            if (extensionList != null)
            {
                nonVisualDrawingProperties.extensionList = extensionList.Clone();
            }

            return nonVisualDrawingProperties;
        }               

        public override string ToString()
        {
            // Children are written with locking first and a:extLst second, whatever order they
            // were read in.
            string retVal = "<a:cNvGraphicFramePr>";

            if (locking != null)
            {
                retVal = retVal + locking.ToString();
            }
            if (extensionList != null)
            {
                retVal = retVal + extensionList.ToXml("a:extLst");
            }            
            retVal = retVal + "</a:cNvGraphicFramePr>";
            return retVal;
        }

        /// <summary>
        /// Compares against the exact text ToString produces when both parts are null. Example: a
        /// default instance's ToString output is the open and close tag with nothing between them,
        /// so IsEmpty returns true; any other text, including whitespace, gives false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:cNvGraphicFramePr></a:cNvGraphicFramePr>")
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

        /// <summary>
        /// Null until parsed or assigned; GraphicFrame.Locking reads and writes through this
        /// property.
        /// </summary>
        internal GraphicFrameLocking Locking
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
