/*
 * Models the non-visual properties element of a connection shape. It holds optional locking,
 * start-connection and end-connection children plus raw extension-list XML. Parse walks the reader
 * from the cNvCxnSpPr start tag to its end tag, or stops on a self-closing tag. Each recognised
 * child element goes to that child's constructor with the shared context. Clone duplicates each
 * child that is present through its own Clone, and ToString writes the children in a fixed order
 * whatever order they were read in.
 */
using System.Xml;

namespace Independentsoft.Office
{
    internal class NonVisualInstancePropertiesForVisualShape
    {
        private Drawing.ConnectionShapeLocking locking;
        private Drawing.ConnectionEnd end;
        private Drawing.ConnectionStart start;
        private string extensionListXml;

        internal NonVisualInstancePropertiesForVisualShape()
        {

        }

        internal NonVisualInstancePropertiesForVisualShape(XmlReaderContext context)
        {
            Parse(context);
        }

        private void Parse(XmlReaderContext context)
        {
            XmlReader reader = context.Reader;

            // A child parser leaves the reader on that child's end tag or self-closing tag, and
            // the Read at the bottom of the loop then moves past it.
            while (!(reader.LocalName == "cNvCxnSpPr" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                if (reader.LocalName == "cxnSpLocks" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    locking = new Drawing.ConnectionShapeLocking(context);
                }
                else if (reader.LocalName == "endCxn" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    end = new Drawing.ConnectionEnd(context);
                }
                else if (reader.LocalName == "stCxn" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    start = new Drawing.ConnectionStart(context);
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A && reader.IsStartElement() && reader.IsEmptyElement)
                {
                    // An empty extLst has nothing to keep, so Skip moves past it and continue
                    // avoids a second advance.
                    reader.Skip();
                    continue;
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    // ReadInnerXml has already advanced past the extLst end tag, so continue skips
                    // the extra Read.
                    extensionListXml = reader.ReadInnerXml();
                    continue;
                }

                reader.Read();
            }
        }

        internal NonVisualInstancePropertiesForVisualShape Clone()
        {
            // Children that are null here stay null in the copy rather than being created empty.
            NonVisualInstancePropertiesForVisualShape drawingProperties = new NonVisualInstancePropertiesForVisualShape();

            if (locking != null)
            {
                drawingProperties.locking = locking.Clone();
            }

            if (end != null)
            {
                drawingProperties.end = end.Clone();
            }
            if (start != null)
            {
                drawingProperties.start = start.Clone();
            }

            drawingProperties.extensionListXml = extensionListXml;
            return drawingProperties;
        }

        public override string ToString()
        {
            // Locking, start, end and the extension list are written in that order, and each null
            // one is left out; an instance with nothing set yields an empty p:cNvCxnSpPr start and
            // end tag pair.
            string xml = "<p:cNvCxnSpPr>";

            if (locking != null)
            {
                xml += locking.ToString();
            }

            if (start != null)
            {
                xml += start.ToString();
            }

            if (end != null)
            {
                xml += end.ToString();
            }

            if (extensionListXml != null)
            {
                xml += "<p:extLst>" + extensionListXml + "</p:extLst>";
            }
            
            xml += "</p:cNvCxnSpPr>";

            return xml;
        }

        /// <summary>
        /// Returns true only for exactly the text "&lt;p:nvCxnSpPr/&gt;"; null, an empty string, a
        /// variant with whitespace or any other text gives false.
        /// </summary>
        internal static bool IsNullOrEmpty(string text)
        {
            if (text != "<p:nvCxnSpPr/>")
            {
                return false;
            }
            return true;
        }

        internal string ExtensionListXml
        {
            get
            {
                return extensionListXml;
            }
            set
            {
                extensionListXml = value;
            }
        }

        internal Drawing.ConnectionShapeLocking Locking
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

        internal Drawing.ConnectionStart Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        internal Drawing.ConnectionEnd End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
    }
}
