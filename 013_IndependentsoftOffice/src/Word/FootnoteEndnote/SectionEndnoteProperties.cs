/*
 * Holds a section's endnote settings (numbering format, restart rule, start number and position),
 * reads them from a w:endnotePr element and writes them back as that markup. Parse moves the
 * shared reader forward, takes the val attribute of each known child and skips all other nodes.
 * ToString writes only the settings that differ from their unset markers (None, or -1 for the
 * start number). A fresh instance therefore writes an empty wrapper, and IsEmpty compares against
 * that output.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Represents section endnote properties.
    /// </summary>
    public class SectionEndnoteProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // The comparison is on the whole string, so a default instance's
            // "<w:endnotePr></w:endnotePr>" counts as empty, but a self-closing "<w:endnotePr/>"
            // or markup with extra whitespace does not.
            return xml == null || xml.Length == 0 || xml == new SectionEndnoteProperties().ToString();
        }

        private NumberingFormat numberingFormat = Independentsoft.Office.Word.NumberingFormat.None;
        private RestartNumber restartNumber = Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None;
        /// <summary>
        /// The value -1 means unset, and ToString leaves numStart out for it. Zero counts as set
        /// and is written, while any other negative value is also left out.
        /// </summary>
        private long startNumber = -1;
        private EndnotePositioningLocation placement = EndnotePositioningLocation.None;

        /// <summary>
        /// Initializes a new instance of the SectionEndnoteProperties class.
        /// </summary>
        public SectionEndnoteProperties()
        {

        }

        /// <summary>
        /// The reader should be on the endnotePr start tag. On return it rests on that element's
        /// end tag, or on the tag itself when the element is self-closing.
        /// </summary>
        internal SectionEndnoteProperties(InternalXmlReader context)
        {
            Parse(context);
        }

        private void Parse(InternalXmlReader context)
        {
            string root = "endnotePr";

            // The loop stops only on the w-namespace endnotePr that is an end tag or an empty
            // element, so a self-closing endnotePr ends parsing at once.
            while (!(context.XmlReader.LocalName == root && context.XmlReader.NamespaceURI == Namespace.W && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement)))
            {
                // Each branch checks IsStartElement so that the closing tags of children are not
                // parsed a second time.
                if (context.XmlReader.LocalName == "numFmt" && context.XmlReader.NamespaceURI == Namespace.W && context.XmlReader.IsStartElement())
                {
                    string val = context.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty val keeps the earlier value. When a child repeats, the
                    // last value read wins.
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
                        placement = Utils.GetEndnotePositionLocation(val);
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
                        // Int64.Parse throws on text that is not a number or is out of range, and
                        // the exception leaves the constructor.
                        startNumber = System.Int64.Parse(val);
                    }
                }

                // The reader moves one node per pass. Without this step the loop would never
                // finish.
                context.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of an object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public SectionEndnoteProperties Clone()
        {
            // All four fields are enums or a long, so copying them member by member gives an
            // independent copy.
            return new SectionEndnoteProperties { numberingFormat = this.numberingFormat, placement = this.placement, restartNumber = this.restartNumber, startNumber = this.startNumber };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            // Children are always written in the order pos, numFmt, numStart, numRestart, whatever
            // order they were read in.
            string xml = "<w:endnotePr>";

            if (placement != EndnotePositioningLocation.None)
            {
                xml += "<w:pos w:val=\"" + Utils.GetEndnotePositionLocationString(placement) + "\"/>";
            }

            if (numberingFormat != Independentsoft.Office.Word.NumberingFormat.None)
            {
                xml += "<w:numFmt w:val=\"" + WordEnumUtil.FormatNumberingFormat(numberingFormat) + "\"/>";
            }

            // For example, StartNumber 0 writes <w:numStart w:val="0"/>, and -1 writes nothing.
            if (startNumber > -1)
            {
                xml += "<w:numStart w:val=\"" + startNumber.ToString() + "\"/>";
            }

            if (restartNumber != Independentsoft.Office.Word.FootnoteEndnote.RestartNumber.None)
            {
                xml += "<w:numRestart w:val=\"" + Utils.GetRestartTypeString(restartNumber) + "\"/>";
            }

            xml += "</w:endnotePr>";

            return xml;
        }

        /// <summary>
        /// Only the local name is checked here, so the namespace must be checked by the caller if
        /// it matters.
        /// </summary>
        internal static bool IsMatch(string localName)
        {
            if (localName == "endnotePr")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets number format of endnote number.
        /// </summary>
        public NumberingFormat NumberingFormat
        {
            get { return numberingFormat; }
            set { numberingFormat = value; }
        }

        /// <summary>
        /// Gets or sets restart number for each section in the endnote.
        /// </summary>
        public RestartNumber RestartNumber
        {
            get { return restartNumber; }
            set { restartNumber = value; }
        }

        /// <summary>
        /// Gets or sets initial endnote number on the first endnote in document.
        /// </summary>
        public long StartNumber
        {
            get { return startNumber; }
            set { startNumber = value; }
        }

        /// <summary>
        /// Gets or sets position for endnote.
        /// </summary>
        public EndnotePositioningLocation Placement
        {
            get { return placement; }
            set { placement = value; }
        }
    }
}
