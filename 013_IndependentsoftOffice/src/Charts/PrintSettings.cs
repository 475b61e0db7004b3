/*
 * Holds a chart's print settings: header and footer, page margins and page setup, each optional.
 * Parsing walks the reader until the closing printSettings tag and builds whichever of the three
 * child elements it meets, matched on local name and the chart namespace. ToString writes the
 * present children back inside c:printSettings in a fixed order, Clone copies each present child
 * through its own Clone, and TryParse recognises the element's qualified name.
 */
namespace Independentsoft.Office.Charts
{
    public class PrintSettings
    {
        private HeaderFooter hearderFooter;
        private PageMargins pageMargins;
        private PageSetup pageSetup;

        public PrintSettings()
        {
        }

        internal PrintSettings(XmlReader reader)
        {
            ParsePropertiesFromXML(reader);
        }

        /// <summary>
        /// Starts at the reader's current node; unrecognised nodes are read past, and a repeated
        /// child element replaces the earlier one.
        /// </summary>
        private void ParsePropertiesFromXML(XmlReader reader)
        {
            while (true)
            {
                if (reader.Reader.LocalName == "headerFooter" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    hearderFooter = new HeaderFooter(reader);
                }
                else if (reader.Reader.LocalName == "pageMargins" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    pageMargins = new PageMargins(reader);
                }
                else if (reader.Reader.LocalName == "pageSetup" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    pageSetup = new PageSetup(reader);
                }

                // Also stops on an empty printSettings element, since that has no separate end tag
                // to wait for.
                if (reader.Reader.LocalName == "printSettings" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Null children stay null in the copy; present ones are cloned, so the copy shares no
        /// objects with the source.
        /// </summary>
        public PrintSettings Clone()
        {
            PrintSettings copy = new PrintSettings();

            if (hearderFooter != null)
            {
                copy.hearderFooter = hearderFooter.Clone();
            }

            if (pageMargins != null)
            {
                copy.pageMargins = pageMargins.Clone();
            }

            if (pageSetup != null)
            {
                copy.pageSetup = pageSetup.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Output order is always header/footer, then margins, then page setup, whatever order they
        /// were read in; with all three null only the enclosing tags remain.
        /// </summary>
        public override string ToString()
        {
            string str = "<c:printSettings>";

            if (hearderFooter != null)
            {
                str = str + hearderFooter.ToString();
            }

            if (pageMargins != null)
            {
                str = str + pageMargins.ToString();
            }

            if (pageSetup != null)
            {
                str = str + pageSetup.ToString();
            }

            str = str + "</c:printSettings>";

            return str;
        }

        /// <summary>
        /// Compares the full prefixed name exactly, so the same element written with a prefix other
        /// than "c" returns false.
        /// </summary>
        internal static bool TryParse(string name)
        {
            if (name == "c:printSettings")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The setter accepts null, which drops the header/footer from output and from clones.
        /// </summary>
        public HeaderFooter HeaderFooter
        {
            get
            {
                return hearderFooter;
            }

            set
            {
                hearderFooter = value;
            }
        }

        public PageMargins PageMargins
        {
            get
            {
                return pageMargins;
            }

            set
            {
                pageMargins = value;
            }
        }

        public PageSetup PageSetup
        {
            get
            {
                return pageSetup;
            }

            set
            {
                pageSetup = value;
            }
        }
    }
}
