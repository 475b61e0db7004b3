/*
 * Holds the endnote numbering and placement settings of a Word document. It reads them from a
 * w:endnotePr element and writes them back as a markup string. The reading constructor walks the
 * element's children and fills only the settings whose val attribute is present and non-empty. The
 * others keep their unset defaults: None, or -1 for the start number. ToString writes a child only
 * for a setting that differs from its default, so a fresh instance gives just the empty wrapper,
 * which IsEmpty compares against.
 */
using System.Xml;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    public class EndnoteProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // The comparison is by exact string, so markup that differs only in form, such as a
            // self-closing element or added whitespace, counts as not empty.
            return xml == null || xml.Length == 0 || xml == new EndnoteProperties().ToString();
        }

        private NumberingFormat numberingFormat = NumberingFormat.None;
        private RestartNumber restartNumber = RestartNumber.None;
        /// <summary>
        /// -1 marks the start number as unset, and ToString writes numStart only for values of zero
        /// or more.
        /// </summary>
        private long startingNumber = -1;
        private EndnotePositioningLocation location = EndnotePositioningLocation.None;

        public EndnoteProperties()
        {
        }

        internal EndnoteProperties(InternalXmlReader reader)
        {
            ReadXml(reader);
        }

        private void ReadXml(InternalXmlReader reader)
        {
            // The loop ends on the endnotePr end tag, or at once if the reader sits on an empty
            // endnotePr element, so the caller must place the reader on that start element.
            // Children may come in any order, and a repeated child overwrites the earlier value.
            while (!(reader.XmlReader.LocalName == "endnotePr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string text = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (text != null && text.Length > 0)
                    {
                        numberingFormat = WordEnumUtil.ParseNumberingFormat(text);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numRestart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string text = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (text != null && text.Length > 0)
                    {
                        restartNumber = Utils.GetRestartType(text);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string text = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (text != null && text.Length > 0)
                    {
                        // Text that is not a whole number makes long.Parse throw, which ends the
                        // read with no result.
                        startingNumber = long.Parse(text);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pos" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string text = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (text != null && text.Length > 0)
                    {
                        location = Utils.GetEndnotePositionLocation(text);
                    }
                }

                // Every node, matched or not, is stepped past here, and this is what carries the
                // reader forward to the closing endnotePr tag.
                reader.XmlReader.Read();
            }
        }

        /// <summary>Creates a new EndnoteProperties that is a copy of the current instance.</summary>
        /// <returns>A new EndnoteProperties that is a copy of this instance.</returns>
        public EndnoteProperties Clone()
        {
            EndnoteProperties endnotePr = new EndnoteProperties();
            endnotePr.location = location;
            endnotePr.restartNumber = restartNumber;
            endnotePr.startingNumber = startingNumber;
            endnotePr.numberingFormat = numberingFormat;

            return endnotePr;
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Children are written in a fixed order: pos, numFmt, numStart, numRestart. For
            // example, StartNumber 1 with the other settings unset gives <w:endnotePr><w:numStart
            // w:val="1"/></w:endnotePr>.
            string outerXml = "<w:endnotePr>";

            if (location != EndnotePositioningLocation.None)
            {
                outerXml = outerXml + "<w:pos w:val=\"" + Utils.GetEndnotePositionLocationString(location) + "\"/>";
            }

            if (numberingFormat != NumberingFormat.None)
            {
                outerXml = outerXml + "<w:numFmt w:val =\"" + WordEnumUtil.FormatNumberingFormat(numberingFormat) + "\"/>";
            }

            // The test is greater than -1, so a start number of 0 is written, while -1 and any
            // lower value are left out.
            if (startingNumber > -1)
            {
                outerXml = outerXml + "<w:numStart w:val=\"" + startingNumber.ToString() + "\"/>";
            }

            if (restartNumber != RestartNumber.None)
            {
                outerXml = outerXml + "<w:numRestart w:val=\"" + Utils.GetRestartTypeString(restartNumber) + "\"/>";
            }

            outerXml += "</w:endnotePr>";
            return outerXml;
        }

        internal static bool IsEndnoteProperties(string nodeName)
        {
            // Only the exact prefixed name w:endnotePr matches, so a different prefix bound to the
            // same namespace returns false.
            if (nodeName == "w:endnotePr")
            {
                return true;
            }

            return false;
        }

        public NumberingFormat NumberingFormat
        {
            get
            {
                return numberingFormat;
            }
            set
            {
                numberingFormat = value;
            }
        }

        public RestartNumber RestartNumber
        {
            get
            {
                return restartNumber;
            }
            set
            {
                restartNumber = value;
            }
        }

        /// <summary>
        /// The setter accepts any long with no check, and a value of -1 or below means no numStart
        /// is written.
        /// </summary>
        public long StartNumber
        {
            get
            {
                return startingNumber;
            }
            set
            {
                startingNumber = value;
            }
        }

        public EndnotePositioningLocation Placement
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
    }
}
