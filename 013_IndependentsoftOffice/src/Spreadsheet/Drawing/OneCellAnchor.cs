/*
 * Represents a drawing anchored at one cell: a starting cell position, an extent giving its size,
 * the anchored drawing object and client data. The parser constructor walks the oneCellAnchor
 * element and hands each known child to its own type's constructor. Pictures, graphic frames,
 * shapes, group shapes and connection shapes all go into the single inherited anchorElement slot.
 * Clone and ToString both go through every slot that is set, and ToString writes them in the order
 * from, ext, object, clientData.
 */
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class OneCellAnchor : Anchor
    {
        private StartAnchorPoint start;
        private ShapeExtent extent;

        public OneCellAnchor()
        {
            
        }

        internal OneCellAnchor(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        { 
            string localName = "oneCellAnchor";

            while (true)
            {
                // Only start elements are dispatched; text, whitespace and end tags fall through
                // to the end test and the next Read.
                if(parser.Reader.IsStartElement())
                {
                    if (parser.Reader.LocalName == "pic" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        // All five drawing kinds share anchorElement, so if more than one appears,
                        // the last one parsed replaces the earlier ones.
                        anchorElement = new Picture(parser);
                    }
                    else if (parser.Reader.LocalName == "clientData" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        clientData = new ClientData(parser);
                    }
                    else if (parser.Reader.LocalName == "from" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        start = new StartAnchorPoint(parser);
                    }
                    else if(parser.Reader.LocalName == "ext" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        extent = new ShapeExtent(parser);
                    }
                    else if (parser.Reader.LocalName == "graphicFrame" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        anchorElement = new GraphicFrame(parser);
                    }
                    else if (parser.Reader.LocalName == "sp" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        anchorElement = new Shape(parser);
                    }
                    else if (parser.Reader.LocalName == "grpSp" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        anchorElement = new GroupShape(parser);
                    }
                    else if (parser.Reader.LocalName == "cxnSp" && parser.Reader.NamespaceURI == Namespace.DrawingTop)
                    {
                        anchorElement = new ConnectionShape(parser);
                    }
                }

                if(parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == Namespace.DrawingTop && parser.Reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if(parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == Namespace.DrawingTop && parser.Reader.IsEmptyElement == true)
                {
                    break;
                }

                parser.Reader.Read();
            }
        }

        public OneCellAnchor Clone()
        {
            // Each part that is set is copied through its own Clone, so null slots stay null in
            // the copy.
            OneCellAnchor oneCellAnchor = new OneCellAnchor();

            if (anchorElement != null)
            {
                oneCellAnchor.anchorElement = anchorElement.Clone();
            }

            if (clientData != null)
            {
                oneCellAnchor.clientData = clientData.Clone();
            }

            if (start != null)
            {
                oneCellAnchor.start = start.Clone();
            }

            if (extent != null)
            {
                oneCellAnchor.extent = extent.Clone();
            }

            return oneCellAnchor;
        }

        /// <summary>
        /// Lets code holding an Anchor reference get a copy of the concrete type without knowing
        /// what that type is.
        /// </summary>
        internal override Anchor InternalClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Writes the parts in a fixed order regardless of parse order. A part left null is simply
        /// omitted, so an anchor with nothing set gives just the empty open and close tags.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<xdr:oneCellAnchor>");

            if (start != null)
            {
                stringBuilder.Append(start.ToString());
            }

            if (extent != null)
            {
                stringBuilder.Append(extent.ToString());
            }

            if (anchorElement != null)
            {
                stringBuilder.Append(anchorElement.ToString());
            }

            if (clientData != null)
            {
                stringBuilder.Append(clientData.ToString());
            }

            stringBuilder.Append("</xdr:oneCellAnchor>");

            return stringBuilder.ToString();
        }

        public StartAnchorPoint Start
        {
            get { return start; }
            set { start = value; }
        }

        public ShapeExtent Extent
        {
            get { return extent; }
            set { extent = value; }
        }
    }
}
