/*
 * Models one chart:data-point element of an ODF chart series. The reader constructor takes the
 * style, repeat count and two loext label-position attributes from the start tag, then keeps each
 * direct child element as a raw XML string. ToString writes the attributes back in a fixed order
 * and replays those strings unchanged between the tags, so children the class does not model
 * survive a read-write round trip. Clone copies every field except the parent link.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class DataPoint : IContentElement
    {
        /// <summary>
        /// -1 means the chart:repeated attribute was absent; ToString writes the attribute only
        /// when the value is 0 or more, so setting Repeated back to -1 drops it.
        /// </summary>
        private int repeated = -1;
        private string style;
        private string customLabelPositionX;
        private string customLabelPositionY;
        private IContentElement parent;
        /// <summary>
        /// Each entry is one complete child element as serialized XML text, kept in document order.
        /// </summary>
        private System.Collections.Generic.IList<string> verbatimChildren = new System.Collections.Generic.List<string>();
        public DataPoint()
        {
        }

        internal DataPoint(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "data-point";
            // Depth of the data-point start tag; only elements exactly one level deeper are
            // captured, so the start tag itself is never taken as its own child.
            int startDepth = reader.XmlReader.Depth;
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            this.customLabelPositionX = reader.XmlReader.GetAttribute("custom-label-pos-x", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            this.customLabelPositionY = reader.XmlReader.GetAttribute("custom-label-pos-y", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            string repeatedString = reader.XmlReader.GetAttribute("repeated", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            // A missing or empty attribute leaves repeated at -1.
            if (repeatedString != null && repeatedString.Length > 0)
            {
                this.repeated = Util.ParseInteger(repeatedString);
            }

            // Moves the reader forward until it sits on this element's end tag, or on the start
            // tag itself when it is self-closing as in <chart:data-point/>; the reader is left
            // there for the caller's loop to step past.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.Depth == startDepth + 1))
                {
                    string childElementXml = Util.ReadCurrentElementXml(reader);
                    if (childElementXml != null && childElementXml.Length > 0)
                    {
                        this.verbatimChildren.Add(childElementXml);
                    }
                }

                // Local name and namespace must both match, so the end tag of a nested child with
                // another name does not stop the loop.
                if (reader.XmlReader.LocalName == localNameString && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on every call; the preserved children are strings and are not
        /// reported as content elements.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return this.parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public DataPoint Clone()
        {
            // The parent link is not copied, so the clone starts with a null parent.
            DataPoint clone = new DataPoint();
            clone.repeated = this.repeated;
            clone.style = this.style;
            clone.customLabelPositionX = this.customLabelPositionX;
            clone.customLabelPositionY = this.customLabelPositionY;
            // The same string instances are added to the clone's own list; .NET strings are
            // immutable.
            foreach (string child in this.verbatimChildren)
            {
                clone.verbatimChildren.Add(child);
            }

            return clone;
        }

        public override string ToString()
        {
            string value = "";
            if (this.style != null)
            {
                value += " chart:style-name=\"" + Util.EncodeEscapeCharacters(this.style) + "\"";
            }

            if (this.repeated > -1)
            {
                value += " chart:repeated=\"" + this.repeated + "\"";
            }

            if (this.customLabelPositionX != null)
            {
                value += " loext:custom-label-pos-x=\"" + Util.EncodeEscapeCharacters(this.customLabelPositionX) + "\"";
            }

            if (this.customLabelPositionY != null)
            {
                value += " loext:custom-label-pos-y=\"" + Util.EncodeEscapeCharacters(this.customLabelPositionY) + "\"";
            }

            // With no preserved children the element is written self-closing, e.g.
            // <chart:data-point chart:repeated="3"/>.
            if (this.verbatimChildren.Count == 0)
            {
                return "<chart:data-point" + value + "/>";
            }
            else
            {
                string valueString = "<chart:data-point" + value + ">";
                for (int i = 0; i < this.verbatimChildren.Count; i++)
                {
                    valueString += this.verbatimChildren[i];
                }

                valueString += "</chart:data-point>";

                return valueString;
            }
        }

        public int Repeated
        {
            get
            {
                return this.repeated;
            }

            set
            {
                this.repeated = value;
            }
        }

        public string Style
        {
            get
            {
                return this.style;
            }

            set
            {
                this.style = value;
            }
        }
    }
}
