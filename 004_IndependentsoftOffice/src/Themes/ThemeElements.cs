/*
 * Groups the three schemes of a DrawingML themeElements element (color, format and font) together
 * with an optional extension list. The reader constructor fills whichever of them appear, Clone
 * copies each non-null one, and ToString writes them back inside a themeElements element. Every
 * member is optional and stays null until it is parsed or assigned.
 */
namespace Independentsoft.Office.Themes
{
    public class ThemeElements
    {
        private ColorScheme colorScheme;
        private FormatScheme formatScheme;
        private FontScheme fontScheme;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public ThemeElements()
        {
        }

        /// <summary>
        /// The reader must be on the themeElements start element; it returns on the matching end
        /// tag, or on the element itself when it is self-closing.
        /// </summary>
        internal ThemeElements(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "themeElements";

            while (true)
            {
                // A child is recognized by its local name in the DrawingML namespace and reads its
                // own subtree from the shared reader; anything else is skipped node by node, and a
                // repeated scheme replaces the earlier one.
                if (reader.XmlReader.LocalName == "clrScheme" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorScheme = new ColorScheme(reader);
                }
                else if (reader.XmlReader.LocalName == "fmtScheme" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    formatScheme = new FormatScheme(reader);
                }
                else if (reader.XmlReader.LocalName == "fontScheme" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    fontScheme = new FontScheme(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Empty elements also meet this condition, so <a:themeElements/> ends the loop on
                // the first pass with every member null.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Only non-null members are cloned into the new instance; absent members stay null there
        /// too.
        /// </summary>
        public ThemeElements Clone()
        {
            ThemeElements themeElements = new ThemeElements();

            if (colorScheme != null)
            {
                themeElements.colorScheme = colorScheme.Clone();
            }

            if (formatScheme != null)
            {
                themeElements.formatScheme = formatScheme.Clone();
            }

            if (fontScheme != null)
            {
                themeElements.fontScheme = fontScheme.Clone();
            }

            if (extensionList != null)
            {
                themeElements.extensionList = extensionList.Clone();
            }

            return themeElements;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            // The output order is color scheme, font scheme, format scheme, extension list, which
            // differs from the order the fields are declared and parsed in; with all members null
            // the result is <a:themeElements></a:themeElements>.
            string xml = "<a:themeElements>";

            if (colorScheme != null)
            {
                xml += colorScheme.ToString();
            }

            if (fontScheme != null)
            {
                xml += fontScheme.ToString();
            }

            if (formatScheme != null)
            {
                xml += formatScheme.ToString();
            }

            if (extensionList != null)
            {
                // ExtensionList is given the prefixed tag name a:extLst by the caller.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:themeElements>";

            return xml;
        }

        /// <summary>
        /// Assigning null removes the color scheme from the next ToString output; the same holds
        /// for the format and font schemes.
        /// </summary>
        public ColorScheme ColorScheme
        {
            get
            {
                return colorScheme;
            }
            set
            {
                colorScheme = value;
            }
        }

        public FormatScheme FormatScheme
        {
            get
            {
                return formatScheme;
            }
            set
            {
                formatScheme = value;
            }
        }

        public FontScheme FontScheme
        {
            get
            {
                return fontScheme;
            }
            set
            {
                fontScheme = value;
            }
        }
    }
}
