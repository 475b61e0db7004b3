using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the settings for the header and footer Header and footers contain information to display per page. The content that is displayed can be fixed text, or conditional which is based on the section that the footer appears in. For example, the odd footer contains a different conditional for text than the even footer.
    /// </summary>
    public class HeaderFooterSettings
    {
        private string evenFooter;
        private string evenHeader;
        private string firstFooter;
        private string firstHeader;
        private string oddFooter;
        private string oddHeader;
        private bool alignMargins;
        /// <summary>
        /// Tracks whether alignWithMargins was ever read or assigned, so ToString writes the
        /// attribute only then, including an explicit "0"; an unset value is left out of the
        /// output.
        /// </summary>
        private bool alignMarginsIsSet;
        private bool differentFirstPage;
        private bool differentOddEven;
        private bool scaleWithDocument = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public HeaderFooterSettings()
        {
        }

        /// <summary>
        /// Builds the settings from the reader positioned on a headerFooter start element; the
        /// reader is left on the closing tag, or on the element itself when it is empty.
        /// </summary>
        internal HeaderFooterSettings(Element node)
        {
            Parse(node);
        }

        private void Parse(Element node)
        {
            XmlReader reader = node.Reader;
            string elementName = "headerFooter";

            // Attributes are read before the loop moves the reader, because GetAttribute only sees
            // the attributes of the current element.
            string alignWithMarginsAttr = reader.GetAttribute("alignWithMargins");
            string differentFirstAttr = reader.GetAttribute("differentFirst");
            string differentOddEvenAttr = reader.GetAttribute("differentOddEven");
            string scaleWithDocAttr = reader.GetAttribute("scaleWithDoc");

            // Missing or empty attributes leave the field at its default, so an empty string is
            // never passed to Conversion.ToBool.
            if (alignWithMarginsAttr != null && alignWithMarginsAttr.Length > 0)
            {
                alignMargins = Conversion.ToBool(alignWithMarginsAttr);
                alignMarginsIsSet = true;
            }

            if (differentFirstAttr != null && differentFirstAttr.Length > 0)
            {
                differentFirstPage = Conversion.ToBool(differentFirstAttr);
            }

            if (differentOddEvenAttr != null && differentOddEvenAttr.Length > 0)
            {
                differentOddEven = Conversion.ToBool(differentOddEvenAttr);
            }

            if (scaleWithDocAttr != null && scaleWithDocAttr.Length > 0)
            {
                scaleWithDocument = Conversion.ToBool(scaleWithDocAttr);
            }

            // Walks the children until the headerFooter end tag is reached; unrecognised elements
            // are stepped over one node at a time.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "evenFooter" && reader.NamespaceURI == Namespace.NS)
                {
                    // ReadElementString consumes the whole child element, so the loop restarts on
                    // the node that follows it without reading further.
                    evenFooter = node.ReadElementString();
                    continue;
                }
                else if (reader.IsStartElement() && reader.LocalName == "evenHeader" && reader.NamespaceURI == Namespace.NS)
                {
                    evenHeader = node.ReadElementString();
                    continue;
                }
                else if (reader.IsStartElement() && reader.LocalName == "firstFooter" && reader.NamespaceURI == Namespace.NS)
                {
                    firstFooter = node.ReadElementString();
                    continue;
                }
                else if (reader.IsStartElement() && reader.LocalName == "firstHeader" && reader.NamespaceURI == Namespace.NS)
                {
                    firstHeader = node.ReadElementString();
                    continue;
                }
                else if (reader.IsStartElement() && reader.LocalName == "oddFooter" && reader.NamespaceURI == Namespace.NS)
                {
                    oddFooter = node.ReadElementString();
                    continue;
                }
                else if (reader.IsStartElement() && reader.LocalName == "oddHeader" && reader.NamespaceURI == Namespace.NS)
                {
                    oddHeader = node.ReadElementString();
                    continue;
                }

                // The check also accepts an empty headerFooter start element, which has no
                // separate end tag; without it the loop would read past the element.
                if (reader.LocalName == elementName && reader.NamespaceURI == Namespace.NS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Only reached when the current node did not end the element; each pass advances
                // one node.
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the header footer
        /// </summary>
        /// <returns>A new header footer object that is a copy of this header footer</returns>
        public HeaderFooterSettings Clone()
        {
            // All fields are strings or bools, so a memberwise copy gives an independent object.
            return new HeaderFooterSettings
            {
                evenFooter = evenFooter,
                evenHeader = evenHeader,
                firstFooter = firstFooter,
                firstHeader = firstHeader,
                oddFooter = oddFooter,
                oddHeader = oddHeader,
                alignMargins = alignMargins,
                alignMarginsIsSet = alignMarginsIsSet,
                differentFirstPage = differentFirstPage,
                differentOddEven = differentOddEven,
                scaleWithDocument = scaleWithDocument
            };
        }

        /// <summary>
        /// Returns the XML representation of the header footer settings.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            // Only set flags are written; false values for differentFirst and differentOddEven are
            // omitted rather than written as "0", and scaleWithDoc is written only when false.
            string attributes = "";

            if (alignMarginsIsSet)
            {
                attributes += " alignWithMargins=\"" + (alignMargins ? "1" : "0") + "\"";
            }

            if (differentFirstPage)
            {
                attributes += " differentFirst=\"1\"";
            }

            if (differentOddEven)
            {
                attributes += " differentOddEven=\"1\"";
            }

            if (!scaleWithDocument)
            {
                attributes += " scaleWithDoc=\"0\"";
            }

            // The element is always written with an explicit end tag, even when no header or
            // footer text is set.
            string xml = "<headerFooter" + attributes + ">";

            // Null text suppresses the child element, while an empty string still writes an empty
            // element; text is escaped before it is embedded.
            if (oddHeader != null)
            {
                xml += "<oddHeader>" + Namespace.EncodeEscapeCharacters(oddHeader) + "</oddHeader>";
            }

            if (oddFooter != null)
            {
                xml += "<oddFooter>" + Namespace.EncodeEscapeCharacters(oddFooter) + "</oddFooter>";
            }

            if (evenHeader != null)
            {
                xml += "<evenHeader>" + Namespace.EncodeEscapeCharacters(evenHeader) + "</evenHeader>";
            }

            if (evenFooter != null)
            {
                xml += "<evenFooter>" + Namespace.EncodeEscapeCharacters(evenFooter) + "</evenFooter>";
            }

            if (firstHeader != null)
            {
                xml += "<firstHeader>" + Namespace.EncodeEscapeCharacters(firstHeader) + "</firstHeader>";
            }

            if (firstFooter != null)
            {
                xml += "<firstFooter>" + Namespace.EncodeEscapeCharacters(firstFooter) + "</firstFooter>";
            }

            xml += "</headerFooter>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the even page footer.
        /// </summary>
        public string EvenFooter
        {
            get
            {
                return evenFooter;
            }
            set
            {
                evenFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets the even page header.
        /// </summary>
        public string EvenHeader
        {
            get
            {
                return evenHeader;
            }
            set
            {
                evenHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the first page footer.
        /// </summary>
        public string FirstFooter
        {
            get
            {
                return firstFooter;
            }
            set
            {
                firstFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets the first page header.
        /// </summary>
        public string FirstHeader
        {
            get
            {
                return firstHeader;
            }
            set
            {
                firstHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the odd page footer.
        /// </summary>
        public string OddFooter
        {
            get
            {
                return oddFooter;
            }
            set
            {
                oddFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets the odd page header.
        /// </summary>
        public string OddHeader
        {
            get
            {
                return oddHeader;
            }
            set
            {
                oddHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the header and footer align with the page margins.
        /// </summary>
        public bool AlignMargins
        {
            get
            {
                return alignMargins;
            }
            set
            {
                alignMargins = value;
                // Assigning any value, false included, marks the attribute as set so it is written
                // on output.
                alignMarginsIsSet = true;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the first page has a different header and footer.
        /// </summary>
        public bool DifferentFirstPage
        {
            get
            {
                return differentFirstPage;
            }
            set
            {
                differentFirstPage = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether odd and even pages have different headers and footers.
        /// </summary>
        public bool DifferentOddEven
        {
            get
            {
                return differentOddEven;
            }
            set
            {
                differentOddEven = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the header and footer scale with the document.
        /// </summary>
        public bool ScaleWithDocument
        {
            get
            {
                return scaleWithDocument;
            }
            set
            {
                scaleWithDocument = value;
            }
        }
    }
}
