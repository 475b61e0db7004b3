/*
 * Holds a DrawingML line reference: an optional style matrix index and at most one color, read
 * from an lnRef element and written back as XML text. Parsing reads the idx attribute, then moves
 * the shared reader forward until the closing or self-closing lnRef element, keeping whichever
 * color child it saw last. Clone and ToString both treat -1 as "no index" and null as "no color".
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// DrawingML internal representation of a line formatting reference.
    /// </summary>
    public class LineReference
    {
        private ColorChoice colorChoice = null;
        /// <summary>
        /// -1 marks an absent index. ToString writes idx only when the value is above -1, so 0 is
        /// still written as idx="0".
        /// </summary>
        private int styleMatrixIndex = -1;

        public LineReference()
        {
        }

        internal LineReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The attribute is read before the reader moves, so the reader must be on the lnRef
            // start element when the constructor runs.
            string idx = reader.Reader.GetAttribute("idx");

            if (idx != null && idx.Length > 0)
            {
                // A non-numeric or out-of-range idx value makes int.Parse throw, which aborts the
                // whole parse.
                styleMatrixIndex = int.Parse(idx);
            }

            while (!reader.Reader.EOF)
            {
                // Each branch passes the shared reader to the color constructor. If several color
                // children appear, each one replaces the previous, so only the last is kept.
                if (reader.Reader.IsStartElement("hslClr", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.Reader.IsStartElement("prstClr", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.Reader.IsStartElement("schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.Reader.IsStartElement("scrgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.Reader.IsStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.Reader.IsStartElement("sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    colorChoice = new SystemColor(reader);
                }

                // The IsEmptyElement test also ends the loop on the first pass when lnRef itself
                // is self-closing, e.g. <a:lnRef idx="1"/>. The reader is left on lnRef, not past
                // it.
                if (reader.Reader.LocalName == "lnRef" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies current object (Deep Copy).
        /// </summary>
        /// <returns>New LineReference object.</returns>
        public LineReference Clone()
        {
            LineReference lineReference = new LineReference();

            if (colorChoice != null)
            {
                // A null color stays null in the copy; otherwise the copy gets the object returned
                // by Clone2.
                lineReference.colorChoice = colorChoice.Clone2();
            }

            lineReference.styleMatrixIndex = styleMatrixIndex;

            return lineReference;
        }

        public override string ToString()
        {
            string attributes = "";

            if (styleMatrixIndex > -1)
            {
                attributes = attributes + " idx=\"" + styleMatrixIndex.ToString() + "\"";
            }

            // An explicit closing tag is always written, even with no color. For example, idx 2
            // and no color gives <a:lnRef idx="2"></a:lnRef>.
            string s = "<a:lnRef" + attributes + ">";

            if (colorChoice != null)
            {
                s += colorChoice.ToString();
            }

            s += "</a:lnRef>";

            return s;
        }

        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

        public int StyleMatrixIndex
        {
            get { return styleMatrixIndex; }
            set { styleMatrixIndex = value; }
        }
    }
}
