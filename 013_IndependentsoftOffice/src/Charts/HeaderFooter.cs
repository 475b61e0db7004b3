/*
 * Reads and writes the c:headerFooter element of a chart: three boolean flags held as attributes
 * and six optional header and footer texts held as child elements. The internal constructor takes
 * the flags from the start element's attributes and then walks the children. Clone copies every
 * field into a new instance, and ToString rebuilds the element. Flags are written only when true
 * and texts only when non-null, so a default instance serialises to an empty c:headerFooter
 * element with no attributes.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents a headers and footers.
    /// </summary>
    public class HeaderFooter
    {

        /// <summary>
        /// The flags default to false, and because ToString emits only true flags, a false flag and
        /// an absent attribute produce the same output.
        /// </summary>
        private bool alignWithMargins;
        private bool differentFirst;
        private bool differentOddEven;
        /// <summary>
        /// Each text stays null unless parsed or set. Null means the child element is omitted,
        /// while an empty string still produces an empty element.
        /// </summary>
        private string evenFooter;
        private string evenHeader;
        private string firstFooter;
        /// <summary>
        /// No access modifier, so these three fields are private like the others.
        /// </summary>
        string firstHeader;
        string oddFooter;
        string oddHeader;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HeaderFooter()
        {

        }

        /// <summary>
        /// The attributes are read first, while the reader is still on the c:headerFooter start
        /// element; once the loop advances, the reader is no longer on that element.
        /// </summary>
        internal HeaderFooter(Reader parser)
        {
            string alignWithMargin = parser.GetAttribute("alignWithMargins");
            string diffFirst = parser.GetAttribute("differentFirst");
            string diffOddEven = parser.GetAttribute("differentOddEven");

            // A missing or empty attribute leaves the flag at false; any other text is passed to
            // EnumConverter.ParseBoolean.
            if (alignWithMargin != null && alignWithMargin.Length > 0)
            {
                alignWithMargins = EnumConverter.ParseBoolean(alignWithMargin);
            }

            if (diffFirst != null && diffFirst.Length > 0)
            {
                differentFirst = EnumConverter.ParseBoolean(diffFirst);
            }

            if (diffOddEven != null && diffOddEven.Length > 0)
            {
                differentOddEven = EnumConverter.ParseBoolean(diffOddEven);
            }

            // Advances one node per pass until the reader stands on the closing or self-closing
            // c:headerFooter. Nodes other than the six text elements are stepped over, and a
            // repeated element overwrites the earlier text.
            while (true)
            {
                if (parser.LocalName == "evenFooter" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    // ReadTextElement supplies the element's text, and the loop then continues
                    // from wherever that call leaves the reader.
                    evenFooter = parser.ReadTextElement();
                }
                else if (parser.LocalName == "evenHeader" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    evenHeader = parser.ReadTextElement();
                }
                else if (parser.LocalName == "firstFooter" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    firstFooter = parser.ReadTextElement();
                }
                else if (parser.LocalName == "firstHeader" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    firstHeader = parser.ReadTextElement();
                }
                else if (parser.LocalName == "oddFooter" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    oddFooter = parser.ReadTextElement();
                }
                else if (parser.LocalName == "oddHeader" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    oddHeader = parser.ReadTextElement();
                }

                if (parser.LocalName == "headerFooter" && parser.NamespaceURI == Namespace.c && (parser.NodeType == System.Xml.XmlNodeType.EndElement || parser.IsEmptyElement))
                {
                    break;
                }

                parser.Read();
            }
        }

        /// <summary>
        /// Copies a HeaderFooter object.
        /// </summary>
        public HeaderFooter Clone()
        {
            // A member-by-member copy; sharing the string references is enough because .NET
            // strings are immutable.
            return new HeaderFooter() { alignWithMargins = this.alignWithMargins, differentFirst = this.differentFirst, differentOddEven = this.differentOddEven, evenFooter = this.evenFooter, evenHeader = this.evenHeader, firstFooter = this.firstFooter, firstHeader = this.firstHeader, oddFooter = this.oddFooter, oddHeader = this.oddHeader };
        }

        /// <summary>
        /// Returns a String that represents the current HeaderFooter.
        /// </summary>
        /// <returns>A String that represents the current HeaderFooter.</returns>
        public override string ToString()
        {
            // The tag is left open so the true flags can be appended as attributes with value "1"
            // before it is closed.
            string xml = "<c:headerFooter";

            if (alignWithMargins)
            {
                xml += " alignWithMargins=\"1\"";
            }

            // Attributes are written in the order alignWithMargins, differentOddEven,
            // differentFirst, which differs from the property order but has no effect on the XML's
            // meaning.
            if (differentOddEven)
            {
                xml += " differentOddEven=\"1\"";
            }

            if (differentFirst)
            {
                xml += " differentFirst=\"1\"";
            }

            xml += ">";

            // Children follow a fixed order: oddHeader, oddFooter, evenHeader, evenFooter,
            // firstHeader, firstFooter. Each text goes through StringHelper.EncodeToXmlValue
            // before being placed between the tags.
            if (oddHeader != null)
            {
                xml += "<c:oddHeader>" + StringHelper.EncodeToXmlValue(oddHeader) + "</c:oddHeader>";
            }

            if (oddFooter != null)
            {
                xml += "<c:oddFooter>" + StringHelper.EncodeToXmlValue(oddFooter) + "</c:oddFooter>";
            }

            if (evenHeader != null)
            {
                xml += "<c:evenHeader>" + StringHelper.EncodeToXmlValue(evenHeader) + "</c:evenHeader>";
            }

            if (evenFooter != null)
            {
                xml += "<c:evenFooter>" + StringHelper.EncodeToXmlValue(evenFooter) + "</c:evenFooter>";
            }

            if (firstHeader != null)
            {
                xml += "<c:firstHeader>" + StringHelper.EncodeToXmlValue(firstHeader) + "</c:firstHeader>";
            }

            if (firstFooter != null)
            {
                xml += "<c:firstFooter>" + StringHelper.EncodeToXmlValue(firstFooter) + "</c:firstFooter>";
            }

            xml += "</c:headerFooter>";

            return xml;
        }

        /// <summary>
        /// Gets or sets whether the header and footer margins are aligned with the page margins.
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
        /// Gets or sets whether the first page in the document has a unique header and footer layout.
        /// </summary>
        public bool DifferentFirst
        {
            get
            {
                return differentFirst;
            }
            // The flag is only stored here; nothing in this class checks it against FirstHeader or
            // FirstFooter, so ToString writes whatever texts are set regardless of the flag.
            set
            {
                differentFirst = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the odd and even pages have different header and footer layouts.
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
        /// Gets or sets even footer.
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
        /// Gets or sets even header.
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
        /// Gets or sets first footer.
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
        /// Gets or sets first header.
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
        /// Gets or sets odd footer.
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
        /// Gets or sets odd header.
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
