/*
 * Represents the c:headerFooter element of a chart's page setup as three boolean flags and six
 * optional header and footer texts. Parse reads the flags from the attributes of the start tag
 * first and then collects the text of the child elements. ToString rebuilds the element from those
 * fields, and Clone copies every field into a new instance. The public properties read and write
 * the same fields, so a value set through a property is exactly what ToString writes.
 */
namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents a header and footer of a page.
    /// </summary>
    public class HeaderFooter
    {
        /// <summary>
        /// The three flags default to false and are written only when true, so false and absent
        /// look the same in the output.
        /// </summary>
        private bool alignWithMargins = false;
        private bool differentFirst = false;
        private bool differentOddEven = false;
        /// <summary>
        /// A null text means the element is absent and is skipped by ToString; an empty string is
        /// not null and still produces an element with no text.
        /// </summary>
        private string evenFooter = null;
        private string evenHeader = null;
        private string firstFooter = null;
        private string firstHeader = null;
        private string oddFooter = null;
        private string oddHeader = null;

        /// <summary>
        /// Creates a new header footer instance.
        /// </summary>
        public HeaderFooter()
        {
        }

        internal HeaderFooter(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "headerFooter";
            
            // Attributes belong to the current node, so they must be read here while the reader
            // still sits on the headerFooter start tag; after the loop's first Read the reader has
            // moved on and GetAttribute would no longer see them.
            string alignWithMarginsAttribute = reader.XmlReader.GetAttribute("alignWithMargins");
            string differentFirstAttribute = reader.XmlReader.GetAttribute("differentFirst");
            string differentOddEvenAttribute = reader.XmlReader.GetAttribute("differentOddEven");
           
            // A missing or empty attribute keeps the false default instead of going to
            // ParseBoolean.
            if (alignWithMarginsAttribute != null && alignWithMarginsAttribute.Length > 0)
            {
                alignWithMargins = ChartsEnumUtil.ParseBoolean(alignWithMarginsAttribute);
            }

            if (differentFirstAttribute != null && differentFirstAttribute.Length > 0)
            {
                differentFirst = ChartsEnumUtil.ParseBoolean(differentFirstAttribute);
            }

            if (differentOddEvenAttribute != null && differentOddEvenAttribute.Length > 0)
            {
                differentOddEven = ChartsEnumUtil.ParseBoolean(differentOddEvenAttribute);
            }
            
            // Loops to the closing headerFooter tag; a self-closing element ends the loop at once,
            // leaving all six texts null.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {                                
                if (reader.XmlReader.LocalName == "evenFooter" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    // Each recognized child's text comes from InternalXmlReader.ReadString; if the
                    // same child appears twice, the later text replaces the earlier one.
                    evenFooter = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "evenHeader" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    evenHeader = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "firstFooter" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    firstFooter = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "firstHeader" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    firstHeader = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "oddFooter" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    oddFooter = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "oddHeader" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    oddHeader = reader.ReadString();
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the header footer.
        /// </summary>
        /// <returns>A new header footer instance.</returns>
        public HeaderFooter Clone()
        {   
            // Copying the string references gives a full copy because .NET strings are immutable;
            // assigning a new text on the copy replaces its reference without touching this
            // instance.
            HeaderFooter copy = new HeaderFooter();

            copy.alignWithMargins = alignWithMargins;
            copy.differentFirst = differentFirst;
            copy.differentOddEven = differentOddEven;
            copy.evenFooter = evenFooter;
            copy.evenHeader = evenHeader;
            copy.firstFooter = firstFooter;
            copy.firstHeader = firstHeader;
            copy.oddFooter = oddFooter;
            copy.oddHeader = oddHeader;
              
            return copy;
        }

        public override string ToString()
        {
            // Attributes are gathered first so they can go inside the opening tag, each with a
            // leading space. Example: alignWithMargins and differentFirst true give
            // <c:headerFooter alignWithMargins="1" differentFirst="1">, and all flags false give a
            // bare <c:headerFooter>.
            string attributes = "";

            if (alignWithMargins)
            {
                attributes = attributes + " alignWithMargins=\"1\"";
            }

            if (differentOddEven)
            {
                attributes = attributes + " differentOddEven=\"1\"";
            }

            if (differentFirst)
            {
                attributes = attributes + " differentFirst=\"1\"";
            }

            string xml = "<c:headerFooter" + attributes + ">";

            // Texts are written in the order odd header, odd footer, even header, even footer,
            // first header, first footer, whatever order Parse found them in, and each passes
            // through Util.EncodeEscapeCharacters before being placed between its tags.
            if (oddHeader != null)
            {
                xml += "<c:oddHeader>" + Util.EncodeEscapeCharacters(oddHeader) + "</c:oddHeader>";
            }

            if (oddFooter != null)
            {
                xml += "<c:oddFooter>" + Util.EncodeEscapeCharacters(oddFooter) + "</c:oddFooter>";
            }

            if (evenHeader != null)
            {
                xml += "<c:evenHeader>" + Util.EncodeEscapeCharacters(evenHeader) + "</c:evenHeader>";
            }

            if (evenFooter != null)
            {
                xml += "<c:evenFooter>" + Util.EncodeEscapeCharacters(evenFooter) + "</c:evenFooter>";
            }

            if (firstHeader != null)
            {
                xml += "<c:firstHeader>" + Util.EncodeEscapeCharacters(firstHeader) + "</c:firstHeader>";
            }

            if (firstFooter != null)
            {
                xml += "<c:firstFooter>" + Util.EncodeEscapeCharacters(firstFooter) + "</c:firstFooter>";
            }

            xml += "</c:headerFooter>";

            return xml;
        }

        /// <summary>
        /// Gets or sets whether the footer is aligned with the page margins, otherwise it is aligned with the paper size.
        /// </summary>
        public bool AlignWithMargins
        {
            get
            {
                return alignWithMargins;
            }
            set
            {
                alignWithMargins = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the first-page footer is different from other footers.
        /// </summary>
        public bool DifferentFirst
        {
            get
            {
                return differentFirst;
            }
            set
            {
                differentFirst = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the odd and even page footers are different, otherwise the odd-page footer is used for all pages.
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
        /// Gets or sets the even page footer.
        /// </summary>
        public string EvenFooter
        {
            get
            {
                // Returns null when no even footer was read or set; assigning null removes the
                // element from the output.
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
    }
}
