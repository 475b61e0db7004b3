/*
 * Holds the six page margins (left, right, top, bottom, header, footer) as doubles. The internal
 * constructor reads them from a pageMargins element, and Clone copies all six. ToString always
 * writes every attribute, substituting 0 for unset margins.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Page margins. A negative value means "not specified" and is written as 0.
    /// </summary>
    public class PageMargins
    {
        /// <summary>
        /// -1 is the unset marker. ToString writes values above -1 as stored and -1 or lower as 0,
        /// so a left of 0.7 gives "0.7" and an unset left gives "0".
        /// </summary>
        private double bottom = -1;
        private double footer = -1;
        private double header = -1;
        private double left = -1;
        private double right = -1;
        private double top = -1;

        public PageMargins()
        {
        }

        internal PageMargins(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All attributes are read first, while the reader is on the pageMargins start tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string localName = "pageMargins";

            string bottomValue = reader.XmlReader.GetAttribute("bottom");
            string footerValue = reader.XmlReader.GetAttribute("footer");
            string headerValue = reader.XmlReader.GetAttribute("header");
            string leftValue = reader.XmlReader.GetAttribute("left");
            string rightValue = reader.XmlReader.GetAttribute("right");
            string topValue = reader.XmlReader.GetAttribute("top");

            if (bottomValue != null && bottomValue.Length > 0)
            {
                // Invariant culture keeps "0.75" parsing as three quarters regardless of the
                // machine's locale. Malformed text throws out of the constructor.
                bottom = double.Parse(bottomValue, CultureInfo.InvariantCulture);
            }

            if (footerValue != null && footerValue.Length > 0)
            {
                footer = double.Parse(footerValue, CultureInfo.InvariantCulture);
            }

            if (headerValue != null && headerValue.Length > 0)
            {
                header = double.Parse(headerValue, CultureInfo.InvariantCulture);
            }

            if (leftValue != null && leftValue.Length > 0)
            {
                left = double.Parse(leftValue, CultureInfo.InvariantCulture);
            }

            if (rightValue != null && rightValue.Length > 0)
            {
                right = double.Parse(rightValue, CultureInfo.InvariantCulture);
            }

            if (topValue != null && topValue.Length > 0)
            {
                top = double.Parse(topValue, CultureInfo.InvariantCulture);
            }

            // Advances to the pageMargins end tag in the main namespace, or stops at once on a
            // self-closing element, leaving the reader on that node.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement ||
                     reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the raw values, including -1 markers.
        /// </summary>
        public PageMargins Clone()
        {
            return new PageMargins
            {
                bottom = bottom,
                footer = footer,
                header = header,
                left   = left,
                right  = right,
                top    = top
            };
        }

        public override string ToString()
        {
            // Written in the fixed order left, right, top, bottom, header, footer, with invariant
            // formatting so the decimal separator is a dot. A parsed 0 and an unset margin are
            // written the same way, so a round trip turns unset margins into explicit zeros.
            string attributesValue = " left=\"" + (left > -1 ? left : 0).ToString(CultureInfo.InvariantCulture) +
                                     "\" right=\"" +
                                     (right > -1 ? right : 0).ToString(CultureInfo.InvariantCulture)
                                     + "\" top=\"" + (top > -1 ? top : 0).ToString(CultureInfo.InvariantCulture) +
                                     "\" bottom=\"" +
                                     (bottom > -1 ? bottom : 0).ToString(CultureInfo.InvariantCulture) +
                                     "\" header=\"" + (header > -1 ? header : 0).ToString(CultureInfo.InvariantCulture) +
                                     "\" footer=\"" +
                                     (footer > -1 ? footer : 0).ToString(CultureInfo.InvariantCulture) + "\"";

            return "<pageMargins" + attributesValue + "/>";
        }

        /// <summary>
        /// The getters return the raw field, so callers see -1 for a margin that was never set or
        /// parsed.
        /// </summary>
        public double Bottom
        {
            get => bottom;
            set => bottom = value;
        }

        public double Footer
        {
            get => footer;
            set => footer = value;
        }

        public double Header
        {
            get => header;
            set => header = value;
        }

        public double Left
        {
            get => left;
            set => left = value;
        }

        public double Right
        {
            get => right;
            set => right = value;
        }

        public double Top
        {
            get => top;
            set => top = value;
        }
    }
}
