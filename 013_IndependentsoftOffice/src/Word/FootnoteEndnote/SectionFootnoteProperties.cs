using System;
using System.Xml;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Represents section footnote properties.
    /// </summary>
    public class SectionFootnoteProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == new SectionFootnoteProperties().ToString();
        }

        private NumberingFormat numberingFormat = Independentsoft.Office.Word.NumberingFormat.None;
        private RestartNumber restartNumber = Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None;
        /// <summary>
        /// Minus one means the start number is unset; numStart is written only for values of zero
        /// or more.
        /// </summary>
        private long startNumber = -1;
        private FootnotePositioningLocation placement = FootnotePositioningLocation.None;

        /// <summary>
        /// Initializes a new instance of the SectionFootnoteProperties class.
        /// </summary>
        public SectionFootnoteProperties()
        {

        }

        /// <summary>
        /// The reader must sit on the footnotePr element; after parsing it rests on the end tag, or
        /// on the element itself when it is empty.
        /// </summary>
        internal SectionFootnoteProperties(InternalXmlReader context)
        {
            Parse(context);
        }

        private void Parse(InternalXmlReader context)
        {
            string root = "footnotePr";

            // The loop ends at the closing footnotePr tag, or at once for an empty element,
            // leaving every field unset.
            while (!(context.XmlReader.LocalName == root && context.XmlReader.NamespaceURI == Namespace.W && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement)))
            {
                // Children are matched by local name and namespace; unrecognized elements are
                // skipped.
                if (context.XmlReader.LocalName == "numFmt" && context.XmlReader.NamespaceURI == Namespace.W && context.XmlReader.IsStartElement())
                {
                    string val = context.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty val attribute keeps the current value.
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
                        // Int64.Parse throws on non-numeric or overflowing text, so a bad numStart
                        // aborts parsing.
                        startNumber = System.Int64.Parse(val);
                    }
                }

                // This read advances the reader on every pass; without it the loop would not end.
                context.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of an object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public SectionFootnoteProperties Clone()
        {
            // All fields are value types, so copying them gives an independent copy.
            return new SectionFootnoteProperties { numberingFormat = this.numberingFormat, placement = this.placement, restartNumber = this.restartNumber, startNumber = this.startNumber };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            // Children are always written in the order pos, numFmt, numStart, numRestart.
            string xml = "<w:footnotePr>";

            if (placement != FootnotePositioningLocation.None)
            {
                xml += "<w:pos w:val=\"" + EnumHelper.GetString(placement) + "\"/>";
            }

            if (numberingFormat != Independentsoft.Office.Word.NumberingFormat.None)
            {
                xml += "<w:numFmt w:val=\"" + WordEnumUtil.FormatNumberingFormat(numberingFormat) + "\"/>";
            }

            // Zero counts as set and is written; negative values are omitted. For example, 1 gives
            // numStart w:val="1".
            if (startNumber > -1)
            {
                xml += "<w:numStart w:val=\"" + startNumber.ToString() + "\"/>";
            }

            if (restartNumber != Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None)
            {
                xml += "<w:numRestart w:val=\"" + Utils.GetRestartTypeString(restartNumber) + "\"/>";
            }

            xml += "</w:footnotePr>";

            return xml;
        }

        /// <summary>
        /// Matches the same element name as FootnoteProperties, and checks only the local name, not
        /// the namespace.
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
