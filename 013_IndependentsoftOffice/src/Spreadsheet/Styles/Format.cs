/*
 * Holds a differential cell format made of six optional parts: alignment, border, fill, font,
 * number format and protection. The public constructor leaves every part null, while the reader
 * constructor fills parts by walking a "dxf" element and handing each recognized child to that
 * part's own parser. Clone and ToString both go part by part and skip null parts. ToString writes
 * the present parts back as a dxf element.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class Format
    {
        /// <summary>
        /// Each part stays null until parsed or assigned, and a null part is left out of both the
        /// clone and the written markup.
        /// </summary>
        private CellAlignment alignment;
        private CellBorder border;
        private Fill fill;
        private Font font;
        private NumberFormat numberFormat;
        private Protection protection;

        public Format(){}

        /// <summary>
        /// Parsing leaves the reader on the dxf end tag, or on the empty dxf element itself, not
        /// past it, so the caller advances from there.
        /// </summary>
        internal Format(OoxmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Parsing stops at the end of a "dxf" element, or at an empty one. Each child parser
        /// consumes its own element, and a repeated child overwrites the earlier one.
        /// </summary>
        private void Parse(OoxmlReader reader)
        {
            // Because the name is fixed, an empty <dxf/> hits the break on the first pass and
            // every part stays null.
            string endElementName = "dxf"; 

            while (true)
            {
                // Matches also require the spreadsheetml namespace, so an "alignment" element from
                // another namespace falls through and is stepped over by the Read below.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alignment" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    alignment = new CellAlignment(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "border" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    border = new CellBorder(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    fill = new Fill(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    font = new Font(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "protection" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    protection = new Protection(reader);
                }

                // The end check comes after dispatch because the child parsers finish on their own
                // end tags. Testing here means only the dxf close ends the loop.
                if ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement && reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml) || (reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElementName  && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml))
                {
                    break;
                }

                // This is reached only when the loop is not ending, so each pass either hands a
                // child to its parser or moves one node forward. Unrecognized elements and their
                // descendants are walked node by node and ignored.
                reader.XmlReader.Read();
            }     
        }

        public Format Clone()
        {
            // Starting from the empty constructor keeps absent parts null in the copy.
            Format newFormat = new Format();

            if (alignment != null)
            {
                // Each present part is assigned from its own Clone result rather than the same
                // reference.
                newFormat.alignment = alignment.Clone();
            }

            if (border != null)
            {
                newFormat.border = border.Clone();
            }

            if (fill != null)
            {
                newFormat.fill = fill.Clone();
            }

            if (font != null)
            {
                newFormat.font = font.Clone();
            }

            if (numberFormat != null)
            {
                newFormat.numberFormat = numberFormat.Clone();
            }

            if (protection != null)
            {
                newFormat.protection = protection.Clone();
            }

            return newFormat; 
        }

        /// <summary>
        /// Writes a "dxf" element, the same element that parsing reads. The order is font,
        /// number format, fill, alignment, border, protection, which differs from the order of the
        /// fields. Changing this order changes the markup produced.
        /// </summary>
        public override string ToString()
        {
            // Built by plain concatenation, so a format with every part null yields "<dxf></dxf>".
            string s = "<dxf>";

            if (font != null)
            {
                s += font.ToString();
            }

            if (numberFormat != null)
            {
                s += numberFormat.ToString();
            }

            if (fill != null)
            {
                s += fill.ToString();
            }

            if (alignment != null)
            {
                s += alignment.ToString();
            }

            if (border != null)
            {
                s += border.ToString();
            }
           
            if (protection != null)
            {
                s += protection.ToString();
            }

            s += "</dxf>";
            return s;
        }

        /// <summary>
        /// Setters store the given reference without copying, so later changes to that object show
        /// up here; assigning null drops the part from Clone and ToString.
        /// </summary>
        public CellAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public CellBorder Border
        {
            get { return border; }
            set { border = value; }
        }

        public Fill Fill
        {
            get { return fill; }
            set { fill = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public NumberFormat NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public Protection Protection
        {
            get { return protection; }
            set { protection = value; }
        }
    }
}
