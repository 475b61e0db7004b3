/*
 * Holds a drawing anchor made of a position, an extent, one drawing element and client data, and
 * converts it between XML and objects. The reader constructor walks the absoluteAnchor element and
 * hands each recognised child to that child's own reader constructor. Position and extent go into
 * this class's fields, while the drawing element and client data go into the element and
 * clientData fields inherited from Anchor. Clone copies each part through its own Clone, and
 * ToString writes the parts back in a fixed order.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class AbsoluteAnchor : Anchor
    {
        private Position positon;
        private ShapeExtent extent;

        public Position Position
        {
            get { return positon; }
            set { positon = value; }
        }

        public ShapeExtent Extent
        {
            get { return extent; }
            set { extent = value; }
        } 

        /// <summary>
        /// Leaves all four parts null, so ToString then writes only the empty absoluteAnchor
        /// wrapper.
        /// </summary>
        public AbsoluteAnchor()
        {

        }

        /// <summary>
        /// Expects the reader to be on the absoluteAnchor start tag; on return it rests on that
        /// element's end tag, or on the start tag itself when the element is empty.
        /// </summary>
        internal AbsoluteAnchor(OpenXmlReader reader)
        {
            ParseAbsoluteAnchor(reader);
        }

        private void ParseAbsoluteAnchor(OpenXmlReader reader)
        {
            string name = OpenXmlConstants.AbsoluteAnchor;

            // Moves forward one node at a time, and each recognised child constructor reads its
            // own subtree before the loop resumes. Picture, graphic frame, shape, group shape and
            // connection shape all go into the same element field, so if several appear the last
            // one read is kept.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.Picture && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    element = new Picture(reader);
                }
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.ClientData && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    clientData = new ClientData(reader);
                }
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.Position && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    positon = new Position(reader);
                }                
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.Extent && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    extent = new ShapeExtent(reader);
                }
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.GraphicFrame && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    element = new GraphicFrame(reader);
                }
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.Shape && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    element = new Shape(reader);
                }
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.GroupShape && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    element = new GroupShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.ConnectionShape && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    element = new ConnectionShape(reader);
                }

                // For an empty absoluteAnchor, IsEmptyElement is true on its start tag, so the
                // loop stops at once without reading past it; otherwise it stops on the matching
                // end tag.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                // Read is reached only when the loop has not ended, so the reader is never moved
                // past the anchor's own closing node.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a separate copy in which each non-null part is copied through its own Clone and
        /// null parts stay null.
        /// </summary>
        public AbsoluteAnchor Clone()
        {
            AbsoluteAnchor newInstance = new AbsoluteAnchor();

            if (element != null)
            {
                newInstance.element = element.Clone();
            }

            if (clientData != null)
            {
                newInstance.clientData = clientData.Clone();
            }

            if (positon != null)
            {
                newInstance.positon = positon.Clone();
            }

            if (extent != null)
            {
                newInstance.extent = extent.Clone();
            }

            return newInstance;
        }

        /// <summary>
        /// Lets code holding a base Anchor reference get a copy of the right subclass by returning
        /// the typed Clone.
        /// </summary>
        internal override Anchor Clone2()
        {
            return Clone();
        }

        /// <summary>
        /// Writes position, extent, the drawing element, then client data, and skips any that are
        /// null. For example, with only position and client data set, the result is the opening
        /// tag, the position markup, the client data markup and the closing tag. No attributes are
        /// written.
        /// </summary>
        public override string ToString()
        {
            string str = "<xdr:absoluteAnchor>";

            if (positon != null)
            {
                str += positon.ToString();
            }

            if (extent != null)
            {
                str += extent.ToString();
            }
            
            if (element != null)
            {
                str += element.ToString();
            }

            if (clientData != null)
            {
                str += clientData.ToString();
            }

            str += "</xdr:absoluteAnchor>";

            return str;
        }
    }
}
