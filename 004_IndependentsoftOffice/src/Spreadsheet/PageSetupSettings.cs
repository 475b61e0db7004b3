/*
 * Holds a worksheet's page setup as a flat set of optional print attributes that are read from and
 * written back to a single pageSetup element. The unset state is kept in the fields themselves: -1
 * for the numbers, None for the enums, false for the plain flags, and null for the nullable flag
 * and the references. ToString omits every attribute still at that state. The internal constructor
 * fills the fields through Parse, and Clone copies them field by field. IsEmpty lets a caller
 * recognise the string ToString returns when nothing was set, so the element can be skipped.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class PageSetupSettings
    {
        /// <summary>
        /// Each field starts at its unset value and is written by ToString only after it moves off
        /// that value, so these initialisers define what an untouched instance serialises as.
        /// </summary>
        private CellComment cellComment = CellComment.None;
        private long copies = -1;
        private PrintError printError = PrintError.None;
        private long firstPageNumber = -1;
        private long fitToHeight = -1;
        private long fitToWidth = -1;
        private long horizontalDpi = -1;
        private Orientation orientation = Orientation.None;
        private PageOrder pageOrder = PageOrder.None;
        private PaperSize paperSize = PaperSize.None;
        private long printScale = -1;
        private long verticalDpi = -1;
        private bool blackAndWhite = false;
        private bool draft = false;
        /// <summary>
        /// Parse fills this from the id attribute in the relationships namespace and Clone copies
        /// it, but ToString builds r:id from printerSettings instead, so setting only this field
        /// writes no r:id.
        /// </summary>
        private string relationshipID;
        /// <summary>
        /// When non-null, ToString writes r:id as "rId" followed by what Util.MD5 returns for these
        /// bytes, so the id depends on the byte contents rather than on RelationshipID.
        /// </summary>
        private byte[] printerSettings;
        private bool useFirstPageNumber = false;
        /// <summary>
        /// Nullable so that a value never given differs from an explicit false: null writes no
        /// attribute, while the UsePrinterDefaults getter reports true.
        /// </summary>
        private bool? usePrinterDefaults = null;

        public PageSetupSettings()
        {
        }

        /// <summary>
        /// Expects the reader on the pageSetup start element, because the attributes are taken from
        /// the current node before Parse moves the reader anywhere.
        /// </summary>
        internal PageSetupSettings(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            //pageSetup
            const string pageEndTag = "pageSetup";

            // All attributes are captured up front because the loop below calls Read, after which
            // GetAttribute would refer to a different node.
            string blackAndWhiteValueString = reader.XmlReader.GetAttribute("blackAndWhite");
            string cellCommentsValueString = reader.XmlReader.GetAttribute("cellComments");
            string copiesValueString = reader.XmlReader.GetAttribute("copies");
            string draftValueString = reader.XmlReader.GetAttribute("draft");
            string errorsValueString = reader.XmlReader.GetAttribute("errors");
            string firstPageNumberValueString = reader.XmlReader.GetAttribute("firstPageNumber");
            string fitToHeightValueString = reader.XmlReader.GetAttribute("fitToHeight");
            string fitToWidthValueString = reader.XmlReader.GetAttribute("fitToWidth");
            string horizontalDpiValueString = reader.XmlReader.GetAttribute("horizontalDpi");
            string orientationValueString = reader.XmlReader.GetAttribute("orientation");
            string pageOrderValueString = reader.XmlReader.GetAttribute("pageOrder");
            string paperSizeValueString = reader.XmlReader.GetAttribute("paperSize");
            string idValueString = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            string printScaleValueString = reader.XmlReader.GetAttribute("scale");
            string useFirstPageNumberValueString = reader.XmlReader.GetAttribute("useFirstPageNumber");
            string usePrinterDefaultsValueString = reader.XmlReader.GetAttribute("usePrinterDefaults");
            string verticalDpiValueString = reader.XmlReader.GetAttribute("verticalDpi");

            // A missing attribute (null) and an empty one both leave the field at its unset
            // default.
            if (blackAndWhiteValueString != null && blackAndWhiteValueString.Length > 0)
            {
                blackAndWhite = SpreadsheetEnumUtil.ParseBoolean(blackAndWhiteValueString);
            }

            if (cellCommentsValueString != null && cellCommentsValueString.Length > 0)
            {
                cellComment = SpreadsheetEnumUtil.ParseCellComment(cellCommentsValueString);
            }

            if (copiesValueString != null && copiesValueString.Length > 0)
            {
                // long.Parse throws on text that is not an integer or does not fit in a long, so a
                // malformed copies value aborts the whole parse; the same holds for the other
                // numeric attributes below.
                copies = long.Parse(copiesValueString);
            }

            if (draftValueString != null && draftValueString.Length > 0)
            {
                draft = SpreadsheetEnumUtil.ParseBoolean(draftValueString);
            }

            if (errorsValueString != null && errorsValueString.Length > 0)
            {
                printError = SpreadsheetEnumUtil.ParsePrintError(errorsValueString);
            }

            if (firstPageNumberValueString != null && firstPageNumberValueString.Length > 0)
            {
                firstPageNumber = long.Parse(firstPageNumberValueString);
            }

            if (fitToHeightValueString != null && fitToHeightValueString.Length > 0)
            {
                fitToHeight = long.Parse(fitToHeightValueString);
            }

            if (fitToWidthValueString != null && fitToWidthValueString.Length > 0)
            {
                fitToWidth = long.Parse(fitToWidthValueString);
            }

            if (horizontalDpiValueString != null && horizontalDpiValueString.Length > 0)
            {
                horizontalDpi = long.Parse(horizontalDpiValueString);
            }

            if (orientationValueString != null && orientationValueString.Length > 0)
            {
                orientation = SpreadsheetEnumUtil.ParseOrientation(orientationValueString);
            }

            if (pageOrderValueString != null && pageOrderValueString.Length > 0)
            {
                pageOrder = SpreadsheetEnumUtil.ParsePageOrder(pageOrderValueString);
            }

            if (paperSizeValueString != null && paperSizeValueString.Length > 0)
            {
                paperSize = SpreadsheetEnumUtil.ParsePaperSize(paperSizeValueString);
            }

            // Only null is tested here, so an empty id attribute is stored as an empty string
            // instead of being left unset.
            if (idValueString != null)
            {
                relationshipID = idValueString;
            }

            if (printScaleValueString != null && printScaleValueString.Length > 0)
            {
                printScale = long.Parse(printScaleValueString);
            }

            if (useFirstPageNumberValueString != null && useFirstPageNumberValueString.Length > 0)
            {
                useFirstPageNumber = SpreadsheetEnumUtil.ParseBoolean(useFirstPageNumberValueString);
            }

            if (usePrinterDefaultsValueString != null && usePrinterDefaultsValueString.Length > 0)
            {
                usePrinterDefaults = SpreadsheetEnumUtil.ParseBoolean(usePrinterDefaultsValueString);
            }

            if (verticalDpiValueString != null && verticalDpiValueString.Length > 0)
            {
                verticalDpi = long.Parse(verticalDpiValueString);
            }

            // Advances until the reader sits on this element's end tag in the Util.S namespace.
            // For a self-closing pageSetup, the start node already satisfies IsEmptyElement, so
            // the loop exits without reading and leaves the reader on that node.
            while (true)
            {
                if (reader.XmlReader.LocalName == pageEndTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field, including the nullable flag, so an unset UsePrinterDefaults stays
        /// unset in the copy.
        /// </summary>
        public PageSetupSettings Clone()
        {
            PageSetupSettings pageSetupSettings = new PageSetupSettings();

            pageSetupSettings.blackAndWhite = blackAndWhite;
            pageSetupSettings.cellComment = cellComment;
            pageSetupSettings.copies = copies;
            pageSetupSettings.draft = draft;
            pageSetupSettings.printError = printError;
            pageSetupSettings.firstPageNumber = firstPageNumber;
            pageSetupSettings.fitToHeight = fitToHeight;
            pageSetupSettings.fitToWidth = fitToWidth;
            pageSetupSettings.horizontalDpi = horizontalDpi;
            pageSetupSettings.orientation = orientation;
            pageSetupSettings.pageOrder = pageOrder;
            pageSetupSettings.paperSize = paperSize;
            pageSetupSettings.relationshipID = relationshipID;
            // Only the array reference is copied, so the clone and the original share one byte
            // array and a change to its contents shows in both.
            pageSetupSettings.printerSettings = printerSettings;
            pageSetupSettings.printScale = printScale;
            pageSetupSettings.useFirstPageNumber = useFirstPageNumber;
            pageSetupSettings.usePrinterDefaults = usePrinterDefaults;
            pageSetupSettings.verticalDpi = verticalDpi;

            return pageSetupSettings;
        }

        /// <summary>
        /// Builds the attributes in a fixed order and returns a self-closing pageSetup element. For
        /// example, Copies = 2 and Draft = true with everything else unset give copies="2"
        /// draft="1" in that order.
        /// </summary>
        public override string ToString()
        {
            string element = "";

            // Plain boolean flags are written only when true, since false is also what an absent
            // attribute parses as.
            if (blackAndWhite)
            {
                element += " blackAndWhite=\"1\"";
            }

            if (cellComment != CellComment.None)
            {
                element += " cellComments=\"" + SpreadsheetEnumUtil.ParseCellComment(cellComment) + "\"";
            }

            // The > -1 test treats every negative number as unset, so 0 is written but -1 or -5
            // are not; the same test governs the other numeric attributes.
            if (copies > -1)
            {
                element += " copies=\"" + copies.ToString() + "\"";
            }

            if (draft)
            {
                element += " draft=\"1\"";
            }

            if (printError != PrintError.None)
            {
                element += " errors=\"" + SpreadsheetEnumUtil.ParsePrintError(printError) + "\"";
            }

            if (firstPageNumber > -1)
            {
                element += " firstPageNumber=\"" + firstPageNumber.ToString() + "\"";
            }

            if (fitToHeight > -1)
            {
                element += " fitToHeight=\"" + fitToHeight.ToString() + "\"";
            }

            if (fitToWidth > -1)
            {
                element += " fitToWidth=\"" + fitToWidth.ToString() + "\"";
            }

            if (horizontalDpi > -1)
            {
                element += " horizontalDpi=\"" + horizontalDpi.ToString() + "\"";
            }

            if (orientation != Orientation.None)
            {
                element += " orientation=\"" + SpreadsheetEnumUtil.ParseOrientation(orientation) + "\"";
            }

            if (pageOrder != PageOrder.None)
            {
                element += " pageOrder=\"" + SpreadsheetEnumUtil.ParsePageOrder(pageOrder) + "\"";
            }

            if (paperSize != PaperSize.None)
            {
                element += " paperSize=\"" + SpreadsheetEnumUtil.ParsePaperSize(paperSize) + "\"";
            }

            if (printerSettings != null)
            {
                element += " r:id=\"rId" + Util.MD5(printerSettings) + "\"";
            }

            if (printScale > -1)
            {
                element += " scale=\"" + printScale.ToString() + "\"";
            }

            if (useFirstPageNumber)
            {
                element += " useFirstPageNumber=\"1\"";
            }

            // Writes 1 or 0 whenever the value was parsed or assigned, including an explicit
            // false, and nothing when it was never set.
            if (usePrinterDefaults != null)
            {
                element += " usePrinterDefaults=\"" + (usePrinterDefaults.Value ? "1" : "0") + "\"";
            }

            if (verticalDpi > -1)
            {
                element += " verticalDpi=\"" + verticalDpi.ToString() + "\"";
            }

            return "<pageSetup" + element + "/>";
        }

        /// <summary>
        /// Matches only the exact string ToString returns for an instance with every written field
        /// unset. Any attribute, even copies="0", makes it return false, while a set RelationshipID
        /// alone does not.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<pageSetup/>")
            {
                return true;
            }

            return false;
        }

        public bool BlackAndWhite
        {
            get { return blackAndWhite; }
            set { blackAndWhite = value; }
        }

        public CellComment CellComment
        {
            get { return cellComment; }
            set { cellComment = value; }
        }

        /// <summary>
        /// Assigning -1 or any other negative value drops the copies attribute from the output.
        /// </summary>
        public long Copies
        {
            get { return copies; }
            set { copies = value; }
        }

        public bool Draft
        {
            get { return draft; }
            set { draft = value; }
        }

        public PrintError PrintError
        {
            get { return printError; }
            set { printError = value; }
        }

        public long FirstPageNumber
        {
            get { return firstPageNumber; }
            set { firstPageNumber = value; }
        }

        public long FitToHeight
        {
            get { return fitToHeight; }
            set { fitToHeight = value; }
        }

        public long FitToWidth
        {
            get { return fitToWidth; }
            set { fitToWidth = value; }
        }

        public long HorizontalDpi
        {
            get { return horizontalDpi; }
            set { horizontalDpi = value; }
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        public PageOrder PageOrder
        {
            get { return pageOrder; }
            set { pageOrder = value; }
        }

        public PaperSize PaperSize
        {
            get { return paperSize; }
            set { paperSize = value; }
        }

        public string RelationshipID
        {
            get { return relationshipID; }
            set { relationshipID = value; }
        }

        public byte[] PrinterSettings
        {
            get { return printerSettings; }
            set { printerSettings = value; }
        }

        public long PrintScale
        {
            get { return printScale; }
            set { printScale = value; }
        }

        public bool UseFirstPageNumber
        {
            get { return useFirstPageNumber; }
            set { useFirstPageNumber = value; }
        }

        /// <summary>
        /// Returns true while the field is null, so reading this property cannot tell an unset
        /// value from an explicit true. Assigning either value makes ToString write it.
        /// </summary>
        public bool UsePrinterDefaults
        {
            get { return usePrinterDefaults == null ? true : usePrinterDefaults.Value; }
            set { usePrinterDefaults = value; }
        }

        public long VerticalDpi
        {
            get { return verticalDpi; }
            set { verticalDpi = value; }
        }
    }
}
