using System;
using System.Xml;
using Independentsoft.Office.Word;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Represents footnote properties.
    /// </summary>
    public class FootnoteProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == new FootnoteProperties().ToString();
        }

        private NumberingFormat numberingFormat = Independentsoft.Office.Word.NumberingFormat.None;
        private RestartNumber restartNumber = Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None;
        /// <summary>
        /// Minus one marks an unset start number; ToString writes numStart only for values of zero
        /// or more.
        /// </summary>
        private long startNumber = -1;
        private FootnotePositioningLocation placement = FootnotePositioningLocation.None;

        /// <summary>
        /// Initializes a new instance of the FootnoteProperties class.
        /// </summary>
        public FootnoteProperties()
        {

        }

        /// <summary>
        /// The reader must be positioned on the footnotePr element; parsing leaves it on that
        /// element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal FootnoteProperties(InternalXmlReader context)
        {
            Parse(context);
        }

        private void Parse(InternalXmlReader context)
        {
            string root = "footnotePr";

            // The loop stops on the closing footnotePr tag, or at once on an empty footnotePr, so
            // an empty element leaves every field at its unset value.
            while (!(context.XmlReader.LocalName == root && context.XmlReader.NamespaceURI == Namespace.W && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement)))
            {
                // Child elements are matched by local name and namespace; unknown children are
                // read past and ignored.
                if (context.XmlReader.LocalName == "numFmt" && context.XmlReader.NamespaceURI == Namespace.W && context.XmlReader.IsStartElement())
                {
                    string val = context.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty val attribute keeps the current value instead of failing.
                    if (val != null && val.Length > 0)
                    {
                        numberingFormat = WordEnumUtil.ParseNumberingFormat(val);
                    }
                }
                else if (context.XmlReader.LocalName == "pos" && context.XmlReader.NamespaceURI == Namespace.W && context.XmlReader.IsStartElement())
                {
                    string val = context.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        placement = EnumHelper.GetFootnotePositioningLocation(val);
                    }
                }
                else if (context.XmlReader.LocalName == "numRestart" && context.XmlReader.NamespaceURI == Namespace.W && context.XmlReader.IsStartElement())
                {
                    string val = context.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        restartNumber = Utils.GetRestartType(val);
                    }
                }
                else if (context.XmlReader.LocalName == "numStart" && context.XmlReader.NamespaceURI == Namespace.W && context.XmlReader.IsStartElement())
                {
                    string val = context.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        // Int64.Parse throws on text that is not an integer or that overflows a
                        // long, so a malformed numStart aborts parsing.
                        startNumber = System.Int64.Parse(val);
                    }
                }

                // Advancing on every pass is what moves the reader toward the closing tag; without
                // it the loop would never end.
                context.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of an object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public FootnoteProperties Clone()
        {
            // All fields are value types, so copying them gives an independent copy.
            return new FootnoteProperties { numberingFormat = this.numberingFormat, placement = this.placement, restartNumber = this.restartNumber, startNumber = this.startNumber };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            // The children are written in the order pos, numFmt, numStart, numRestart regardless
            // of the order they were read in.
            string xml = "<w:footnotePr>";

            if (placement != FootnotePositioningLocation.None)
            {
                xml += "<w:pos w:val=\"" + EnumHelper.GetString(placement) + "\"/>";
            }

            if (numberingFormat != Independentsoft.Office.Word.NumberingFormat.None)
            {
                xml += "<w:numFmt w:val=\"" + WordEnumUtil.FormatNumberingFormat(numberingFormat) + "\"/>";
            }

            // A start number of 0 is written; only negative values are treated as unset and
            // omitted. For example, 5 gives numStart w:val="5".
            if (startNumber > -1)
            {
                xml += "<w:numStart w:val=\"" + startNumber.ToString() + "\"/>";
            }

            if (restartNumber != Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None)
            {
                xml += "<w:numRestart w:val=\"" + Utils.GetRestartTypeString(restartNumber) + "\"/>";
            }

            // With every field unset the result is an empty wrapper,
            // "<w:footnotePr></w:footnotePr>".
            xml += "</w:footnotePr>";

            return xml;
        }

        /// <summary>
        /// Only the local name is compared, so the caller is expected to have checked the
        /// namespace.
        /// </summary>
        internal static bool IsMatch(string localName)
        {
            if (localName == "footnotePr")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets number format of footnote number.
        /// </summary>
        public NumberingFormat NumberingFormat
        {
            get { return numberingFormat; }
            set { numberingFormat = value; }
        }

        /// <summary>
        /// Gets or sets restart number for each section in the footnote.
        /// </summary>
        public RestartNumber RestartNumber
        {
            get { return restartNumber; }
            set { restartNumber = value; }
        }

        /// <summary>
        /// Gets or sets initial footnote number on the first footnote in document.
        /// </summary>
        public long StartNumber
        {
            // A negative value means unset and is left out when written.
            get { return startNumber; }
            set { startNumber = value; }
        }

        /// <summary>
        /// Gets or sets page position for footnote. If this value is not set, footnotes will be placed at the end of the page (pageBottom).
        /// </summary>
        public FootnotePositioningLocation Placement
        {
            get { return placement; }
            set { placement = value; }
        }
    }
}
