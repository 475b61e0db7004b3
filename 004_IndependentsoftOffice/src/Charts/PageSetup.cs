/*
 * Represents the print settings of a c:pageSetup element, all taken from attributes: three flags,
 * four counts or resolutions, an orientation and a paper size. Parse reads each attribute while
 * the reader is on the start element, leaving absent ones at their defaults, then advances to the
 * element's end. Integers use -1 and enums use None as the unset marker, and ToString writes only
 * values that differ from these, in an order of its own.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class PageSetup 
    {
        /// <summary>
        /// The three flags are plain bools, so an absent attribute and an explicit "0" both leave
        /// them false, and ToString writes a flag only when it is true.
        /// </summary>
        private bool blackAndWhite;      
        private bool draft;        
        private bool useFirstPageNumber;       
        /// <summary>
        /// -1 marks each integer setting as unset; any value from 0 up is treated as set and
        /// written.
        /// </summary>
        private int copies = -1;       
        private int firstPageNumber = -1;     
        private int horizontalDpi = -1;   
        private PrintedPageOrientation orientation = PrintedPageOrientation.None;
        private PaperSize paperSize = PaperSize.None;  
        private int verticalDpi = -1;

        public PageSetup()
        {
        }

        internal PageSetup(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "pageSetup";

            string blackAndWhiteString = reader.XmlReader.GetAttribute("blackAndWhite");
            string copiesString = reader.XmlReader.GetAttribute("copies");
            string draftString = reader.XmlReader.GetAttribute("draft");
            string firstPageNumberString = reader.XmlReader.GetAttribute("firstPageNumber");
            string horizontalDpiString = reader.XmlReader.GetAttribute("horizontalDpi");
            string orientationString = reader.XmlReader.GetAttribute("orientation");
            string paperSizeString = reader.XmlReader.GetAttribute("paperSize");
            string useFirstPageNumberString = reader.XmlReader.GetAttribute("useFirstPageNumber");
            string verticalDpiString = reader.XmlReader.GetAttribute("verticalDpi");

            // Each attribute is parsed only when present and non-empty; otherwise the field keeps
            // its initializer value.
            if (blackAndWhiteString != null && blackAndWhiteString.Length > 0)
            {
                blackAndWhite = ChartsEnumUtil.ParseBoolean(blackAndWhiteString);
            }

            if (copiesString != null && copiesString.Length > 0)
            {
                // Int32.Parse throws on non-integer or out-of-range text, which ends parsing of
                // this element with an exception.
                copies = Int32.Parse(copiesString);
            }

            if (draftString != null && draftString.Length > 0)
            {
                draft = ChartsEnumUtil.ParseBoolean(draftString);
            }

            if (firstPageNumberString != null && firstPageNumberString.Length > 0)
            {
                firstPageNumber = Int32.Parse(firstPageNumberString);
            }

            if (horizontalDpiString != null && horizontalDpiString.Length > 0)
            {
                horizontalDpi = Int32.Parse(horizontalDpiString);
            }

            if (orientationString != null && orientationString.Length > 0)
            {
                // Orientation and paper size go through ChartsEnumUtil; ToString calls its reverse
                // overloads to turn them back into attribute text.
                orientation = ChartsEnumUtil.ParsePrintedPageOrientation(orientationString);
            }

            if (paperSizeString != null && paperSizeString.Length > 0)
            {
                paperSize = ChartsEnumUtil.ParsePaperSize(paperSizeString);
            }

            if (useFirstPageNumberString != null && useFirstPageNumberString.Length > 0)
            {
                useFirstPageNumber = ChartsEnumUtil.ParseBoolean(useFirstPageNumberString);
            }

            if (verticalDpiString != null && verticalDpiString.Length > 0)
            {
                verticalDpi = Int32.Parse(verticalDpiString);
            }

            // No child content is read here; the loop moves to the end tag or stops at once on a
            // self-closing element.
            while (true)
            {
                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PageSetup Clone()
        {
            // Every field is a value type or enum, so the initializer copy shares nothing with
            // this instance.
            return new PageSetup { blackAndWhite = blackAndWhite, copies = copies, draft = draft, firstPageNumber = firstPageNumber, horizontalDpi = horizontalDpi, orientation = orientation, paperSize = paperSize, useFirstPageNumber = useFirstPageNumber, verticalDpi = verticalDpi };
        }

        public override string ToString()
        {
            string xml = "";

            // Output order is paperSize, firstPageNumber, orientation, the three flags, the two
            // resolutions and copies, independent of source order.
            if (paperSize != PaperSize.None)
            {
                xml += " paperSize=\"" + ChartsEnumUtil.ParsePaperSize(paperSize) + "\"";
            }

            if (firstPageNumber > -1)
            {
                xml += " firstPageNumber=\"" + firstPageNumber.ToString() + "\"";
            }

            if (orientation != PrintedPageOrientation.None)
            {
                xml += " orientation=\"" + ChartsEnumUtil.ParsePrintedPageOrientation(orientation) + "\"";
            }

            // A false flag is omitted rather than written as "0"; for example blackAndWhite="0" in
            // the source reads as false and disappears on output.
            if (blackAndWhite)
            {
                xml += " blackAndWhite=\"1\"";
            }

            if (draft)
            {
                xml += " draft=\"1\"";
            }

            if (useFirstPageNumber)
            {
                xml += " useFirstPageNumber=\"1\"";
            }

            if (horizontalDpi > -1)
            {
                xml += " horizontalDpi=\"" + horizontalDpi.ToString() + "\"";
            }

            if (verticalDpi > -1)
            {
                xml += " verticalDpi=\"" + verticalDpi.ToString() + "\"";
            }

            // copies="0" would be written, since only values of -1 or less are skipped.
            if (copies > -1)
            {
                xml += " copies=\"" + copies.ToString() + "\"";
            }

            return "<c:pageSetup" + xml + "/>";
        }

        public bool BlackAndWhite
        {
            get { return blackAndWhite; }
            set { blackAndWhite = value; }
        }

        /// <summary>
        /// Set -1 to remove the copies attribute from the output.
        /// </summary>
        public int Copies
        {
            get { return copies; }
            set { copies = value; }
        }

        public bool Draft
        {
            get { return draft; }
            set { draft = value; }
        }

        public int FirstPageNumber
        {
            get { return firstPageNumber; }
            set { firstPageNumber = value; }
        }

        public int HorizontalDpi
        {
            get { return horizontalDpi; }
            set { horizontalDpi = value; }
        }

        public PrintedPageOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        public PaperSize PaperSize
        {
            get { return paperSize; }
            set { paperSize = value; }
        }

        /// <summary>
        /// Setting true writes useFirstPageNumber="1"; the firstPageNumber value is written
        /// separately, whenever it is above -1, regardless of this flag.
        /// </summary>
        public bool UseFirstPageNumber
        {
            get { return useFirstPageNumber; }
            set { useFirstPageNumber = value; }
        }

        public int VerticalDpi
        {
            get { return verticalDpi; }
            set { verticalDpi = value; }
        }
    }
}
