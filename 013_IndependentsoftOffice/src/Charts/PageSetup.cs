/*
 * Holds print settings for a chart and converts them between pageSetup XML attributes and fields.
 * The reader constructor reads every known attribute from the current node, then moves forward
 * until the closing or empty pageSetup element. Unset numbers are marked by -1, unset enums by
 * None, and flags default to false. ToString writes only set numbers and enums and only true
 * flags, producing one self-closing element. Clone copies every field, all of which are value
 * types, so the copy is independent.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents chart page setup.
    /// </summary>
    public class PageSetup
    {
        private bool blackAndWhite;
        /// <summary>
        /// -1 means unset for copies, firstPageNumber and both resolutions. Values of 0 and above
        /// are written, so 0 is kept in output.
        /// </summary>
        private int copies = -1;
        private bool draft;
        private int firstPageNumber = -1;
        private int horizontalDpi = -1;
        private PrintedPageOrientation orientation = PrintedPageOrientation.None;
        private PaperSize paperSize = PaperSize.None;
        /// <summary>
        /// Stored and written independently: firstPageNumber is written whenever it is 0 or more,
        /// whether this flag is set or not.
        /// </summary>
        private bool useFirstPageNumber;
        private int verticalDpi = -1;
        
        /// <summary>
        /// Initializes properties.
        /// </summary>
        public PageSetup()
        {

        }

        internal PageSetup(FileReader reader)
        {
            ParseAttributes(reader);
        }

        /// <summary>
        /// Attributes are fetched on each node the loop visits. For an empty pageSetup element, a
        /// single pass reads them all. If a later node carries an attribute with one of these
        /// names, it overwrites the earlier value.
        /// </summary>
        private void ParseAttributes(FileReader reader)
        {
            string endElement = "pageSetup";
            while(true)
            {
                string bw = reader.XmlReader.GetAttribute("bw");
                // The locals share the fields' names, so the fields are reached through this.
                string copies = reader.XmlReader.GetAttribute("copies");
                string draft = reader.XmlReader.GetAttribute("draft");
                string firstPageNumber = reader.XmlReader.GetAttribute("firstPageNumber");
                string horizontalDpi = reader.XmlReader.GetAttribute("horizontalDpi");
                string orientation = reader.XmlReader.GetAttribute("orientation");
                string paperSize = reader.XmlReader.GetAttribute("paperSize");
                string useFirstPageNumber = reader.XmlReader.GetAttribute("useFirstPageNumber");
                string verticalDpi = reader.XmlReader.GetAttribute("verticalDpi");

                if (bw != null && bw.Length > 0)
                {
                    blackAndWhite = StaticFunctions.ParseBoolean(bw);
                }

                // Missing or empty attributes leave the defaults. A non-integer value makes
                // Int32.Parse throw and stops the parse.
                if (copies != null && copies.Length > 0)
                {
                    this.copies = Int32.Parse(copies);
                }

                if (draft != null && draft.Length > 0)
                {
                    this.draft = StaticFunctions.ParseBoolean(draft);
                }

                if (firstPageNumber != null && firstPageNumber.Length > 0)
                {
                    this.firstPageNumber = Int32.Parse(firstPageNumber);
                }

                if (horizontalDpi != null && horizontalDpi.Length > 0)
                {
                    this.horizontalDpi = Int32.Parse(horizontalDpi);
                }

                // The helper maps the enum text. An absent attribute keeps None, which ToString
                // skips.
                if (orientation != null && orientation.Length > 0)
                {
                    this.orientation = PrintedPageOrientationHelper.Parse(orientation);
                }

                if (paperSize != null && paperSize.Length > 0)
                {
                    this.paperSize = PaperSizeHelper.Parse(paperSize);
                }

                if (useFirstPageNumber != null && useFirstPageNumber.Length > 0)
                {
                    this.useFirstPageNumber = StaticFunctions.ParseBoolean(useFirstPageNumber);
                }

                if (verticalDpi != null && verticalDpi.Length > 0)
                {
                    this.verticalDpi = Int32.Parse(verticalDpi);
                }

                // Tested after the attributes are read, so an empty element is both parsed and
                // ends the loop on the same pass.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && ((reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public PageSetup Clone()
        {
            PageSetup copy = new PageSetup();
            copy.blackAndWhite = blackAndWhite;
            copy.copies = copies;
            copy.draft = draft;
            copy.firstPageNumber = firstPageNumber;
            copy.horizontalDpi = horizontalDpi;
            copy.orientation = orientation;
            copy.paperSize = paperSize;
            copy.useFirstPageNumber = useFirstPageNumber;
            copy.verticalDpi = verticalDpi;
            
            return copy;
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // Attributes are collected first, each followed by a space, then wrapped. With only
            // copies set to 2 the result is <c:pageSetup copies="2" />; with nothing set it is
            // <c:pageSetup />.
            string returnValue = "";

            if (paperSize != PaperSize.None)
            {
                returnValue += "paperSize=\""+PaperSizeHelper.ToString(paperSize)+"\" ";
            }

            if (firstPageNumber > -1)
            {
                returnValue += "firstPageNumber=\""+firstPageNumber.ToString()+"\" ";
            }

            if (orientation != PrintedPageOrientation.None)
            {
                returnValue += "orientation=\""+PrintedPageOrientationHelper.ToString(orientation)+"\" ";
            }

            // Flags are written only when true, as 1. A false flag is left out rather than written
            // as 0.
            if (blackAndWhite)
            {
                returnValue += "bw=\"1\" ";
            }

            if (draft)
            {
                returnValue += "draft=\"1\" ";
            }

            if (useFirstPageNumber)
            {
                returnValue += "useFirstPageNumber=\"1\" ";
            }

            if (horizontalDpi > -1)
            {
                returnValue += "horizontalDpi=\"" + horizontalDpi.ToString() + "\" ";
            }

            if (verticalDpi > -1)
            {
                returnValue += "verticalDpi=\""+verticalDpi.ToString()+"\" ";
            }

            if (copies > -1)
            {
                returnValue += "copies=\"" + copies.ToString()+"\" ";
            }

            returnValue = "<c:pageSetup "+returnValue+"/>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets whether black and white mode is used when printing the document.
        /// </summary>
        public bool BlackAndWhite
        {
            get { return blackAndWhite; }
            set { blackAndWhite = value; }
        }

        /// <summary>
        /// Gets or sets chart printing number of copies.
        /// </summary>
        public int Copies
        {
            get { return copies; }
            // Setting any negative value, such as -1, returns Copies to unset so ToString omits
            // it. The same holds for FirstPageNumber, HorizontalDpi and VerticalDpi.
            set { copies = value; }
        }

        /// <summary>
        /// Gets or sets chart printing draft option.
        /// </summary>
        public bool Draft
        {
            get { return draft; }
            set { draft = value; }
        }

        /// <summary>
        /// Gets or sets the number of the first page to be printed.
        /// </summary>
        public int FirstPageNumber
        {
            get { return firstPageNumber; }
            set { firstPageNumber = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal print resolution to be used with this sheet.
        /// </summary>
        public int HorizontalDpi
        {
            get { return horizontalDpi; }
            set { horizontalDpi = value; }
        }

        /// <summary>
        /// Gets or sets the orientation of a printed page.
        /// </summary>
        public PrintedPageOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>
        /// Gets or sets the size of paper.
        /// </summary>
        public PaperSize PaperSize
        {
            get { return paperSize; }
            // Assigning PaperSize.None drops the paperSize attribute from output.
            set { paperSize = value; }
        }

        /// <summary>
        /// Gets or sets whether firstPageNumber attribute is used.
        /// </summary>
        public bool UseFirstPageNumber
        {
            get { return useFirstPageNumber; }
            set { useFirstPageNumber = value; }
        }

        /// <summary>
        /// Gets or sets the vertical print resolution to be used with this sheet.
        /// </summary>
        public int VerticalDpi
        {
            get { return verticalDpi; }
            set { verticalDpi = value; }
        }
    }
}
