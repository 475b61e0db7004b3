/*
 * Reads, copies and writes an lnRef element: an integer style-matrix index from idx, plus an
 * optional color choice from one of six color child elements. Parse reads idx from the start tag,
 * then walks nodes until the lnRef end tag or an empty lnRef, keeping the last color child it
 * meets. ToString writes idx only when it is set and nests the color markup inside a:lnRef tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the line formatting which shall be applied to this table as part of a banding operation.
    /// </summary>
    public class LineReference
    {
        /// <summary>
        /// Null until a color child is parsed or the property is set; if several color children
        /// appear, the last one read wins.
        /// </summary>
        private ColorChoice colorChoice;
        /// <summary>
        /// -1 marks the index as unset. ToString omits idx for -1 and any lower value.
        /// </summary>
        private int styleMatrixIndex=-1;

        /// <summary>
        /// Creates a new LineReference instance
        /// </summary>
        public LineReference()
        { 
        }

        internal LineReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lnRef";

            // Read before the loop, because GetAttribute works on the current node, which is still
            // the lnRef start tag.
            string attrIdx = reader.XmlReader.GetAttribute("idx");

            if ((attrIdx != null) && (attrIdx.Length > 0))
            {
                // int.Parse throws on non-numeric or out-of-range text. Example: idx="2" stores 2,
                // and ToString later writes it back as idx="2" on the lnRef tag.
                styleMatrixIndex = int.Parse(attrIdx);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // Stops on the closing tag, or at once for a self-closing lnRef, which leaves
                // colorChoice null.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this LineReference
        /// </summary>
        /// <returns>A copy of this LineReference</returns>
        public LineReference Clone()
        {
            LineReference clone = new LineReference();

            // The copy gets its own color object through CloneColorChoice rather than a shared
            // reference.
            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            clone.styleMatrixIndex = styleMatrixIndex;

            return clone;
        }

        public override string ToString()
        {
            string idx = "";

            // Zero is written as a valid index; only negative values are dropped.
            if (styleMatrixIndex>-1)
            {
                idx = " idx=\"" + styleMatrixIndex + "\"";
            }

            string retval = "<a:lnRef" + idx + ">";

            if (colorChoice != null)
            {
                retval += colorChoice.ToString();
            }

            retval += "</a:lnRef>";

            return retval;
        }

        /// <summary>
        /// Gets or sets color choice 
        /// </summary>
        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }

        /// <summary>
        /// Gets or sets style matrix index
        /// </summary>
        public int StyleMatrixIndex
        {
            get
            {
                return styleMatrixIndex;
            }
            // Assigning -1 removes the idx attribute from later output.
            set
            {
                styleMatrixIndex=value;
            }
        }

    }
}
