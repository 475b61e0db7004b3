using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a a:top element (§5.1.14.90) that specifies the line formatting for the top border edge of a single cell within
    /// a table.
    /// </summary>
    public class TopBorder : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopBorder"/> class.
        /// <para />
        /// Represents a a:top element (§5.1.14.90) that specifies the line formatting for the top border edge of a single cell within
        /// a table.
        /// </summary>
        public TopBorder()
        {
        }

        internal TopBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the a:top start tag. It stops on the matching end tag, or on the
        /// tag itself when that tag is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "top";

            while (true)
            {
                // A border may carry a direct line definition, a line reference, or both. Each is
                // kept in a separate field inherited from Border.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    outline = new Outline(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    lineReference = new LineReference(reader);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public TopBorder Clone()
        {
            // The outline and line reference are cloned rather than shared. Unset parts stay null.
            TopBorder clone = new TopBorder();

            if (outline != null)
            {
                clone.outline = outline.Clone();
            }

            if (lineReference != null)
            {
                clone.lineReference = lineReference.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            // The line is written before the line reference, whatever their input order. An unset
            // border is written as an empty a:top pair.
            string xml = "<a:top>";

            if (outline != null)
            {
                xml += outline.ToString();
            }

            if (lineReference != null)
            {
                xml += lineReference.ToString();
            }

            xml += "</a:top>";

            return xml;
        }
    }
}
