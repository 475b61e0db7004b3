using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a a:tr2bl element (§5.1.14.124) that specifies the line formatting for the top-right to bottom-left diagonal border of a single cell within
    /// a table.
    /// </summary>
    public class TopRightBottomLeftDiagonalBorder : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopRightBottomLeftDiagonalBorder"/> class.
        /// <para />
        /// Represents a a:tr2bl element (§5.1.14.124) that specifies the line formatting for the top-right to bottom-left diagonal border of a single cell within
        /// a table.
        /// </summary>
        public TopRightBottomLeftDiagonalBorder()
        {
        }

        internal TopRightBottomLeftDiagonalBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The parsing is the same as the other borders except for the element name. The stop test
        /// keys on tr2bl, so that name must match the element being read.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "tr2bl";

            while (true)
            {
                // Only ln and lnRef children are captured. Any other child is skipped node by node
                // until the end tag.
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
        public TopRightBottomLeftDiagonalBorder Clone()
        {
            // The outline and line reference are cloned so that the copy and the original can be
            // edited separately.
            TopRightBottomLeftDiagonalBorder clone = new TopRightBottomLeftDiagonalBorder();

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
            // The line is written before the line reference, whatever their input order. The
            // element name must match the one the parser stops on.
            string xml = "<a:tr2bl>";

            if (outline != null)
            {
                xml += outline.ToString();
            }

            if (lineReference != null)
            {
                xml += lineReference.ToString();
            }

            xml += "</a:tr2bl>";

            return xml;
        }
    }
}
