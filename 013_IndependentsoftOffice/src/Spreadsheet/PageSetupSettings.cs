namespace Independentsoft.Office.Spreadsheet
{

    /// <summary>Represents the page setup (Page Setup) print settings.</summary>
    public class PageSetupSettings
    {
        private bool blackAndWhite;
        private CellComment cellComments = CellComment.None;
        /// <summary>
        /// A value of -1 means the numeric setting is unset. ToString writes a numeric attribute
        /// only when its value is greater than -1, so a value of 0 is written and -1 is not.
        /// </summary>
        private long copies = -1;
        private bool draft;
        private PrintError error = PrintError.None;
        private long firstPageNumber = -1;
        private long fitToHeight = -1;
        private long fitToWidth = -1;
        private long horizontalDpi = -1;
        /// <summary>
        /// None marks an unset enum setting the same way. ToString skips any enum field that still
        /// equals None.
        /// </summary>
        private Orientation orientation = Orientation.None;
        private PageOrder pageOrder = PageOrder.None;
        private PaperSize paperSize = PaperSize.None;
        private string relationId;
        private byte[] printerSettings;
        private long printScale = -1;
        private bool useFirstPageNumber;
        private bool usePrinterDefaults;
        private long verticalDpi = -1;

        /// <summary>Represents the page setup (Page Setup) print settings.</summary>
        public PageSetupSettings()
        {
        }

        internal PageSetupSettings(NamespaceReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// The reader must be positioned on the pageSetup start element, because the attributes are
        /// read from the current node. A missing or empty attribute leaves its field at the
        /// default, so an omitted copies attribute keeps copies at -1.
        /// </summary>
        private void ParseElement(NamespaceReader reader)
        {
            string readerLocalName = "pageSetup";
            string readerNamespaceUri = Namespace.OpenPackageMainNamespace;

            string blackAndWhiteValue = reader.XmlReader.GetAttribute("blackAndWhite");
            string cellCommentsValue = reader.XmlReader.GetAttribute("cellComments");
            string copiesValue = reader.XmlReader.GetAttribute("copies");
            string draftValue = reader.XmlReader.GetAttribute("draft");
            string errorValue = reader.XmlReader.GetAttribute("errors");
            string firstPageNumberValue = reader.XmlReader.GetAttribute("firstPageNumber");
            string fitToHeightValue = reader.XmlReader.GetAttribute("fitToHeight");
            string fitToWidthValue = reader.XmlReader.GetAttribute("fitToWidth");
            string horizontalDpiValue = reader.XmlReader.GetAttribute("horizontalDpi");
            string orientationValue = reader.XmlReader.GetAttribute("orientation");
            string pageOrderValue = reader.XmlReader.GetAttribute("pageOrder");
            string paperSizeValue = reader.XmlReader.GetAttribute("paperSize");
            // The relationship id belongs to the relationships namespace, so it is looked up by
            // name together with that namespace.
            string relationIdValue = reader.XmlReader.GetAttribute("id", Namespace.MainOfficeDocumentRelationship);
            string printScaleValue = reader.XmlReader.GetAttribute("scale");
            string useFirstPageNumberValue = reader.XmlReader.GetAttribute("useFirstPageNumber");
            string usePrinterDefaultsValue = reader.XmlReader.GetAttribute("usePrinterDefaults");
            string verticalDpiValue = reader.XmlReader.GetAttribute("verticalDpi");

            if (blackAndWhiteValue != null && blackAndWhiteValue.Length > 0)
            {
                blackAndWhite = Util.GetBooleanValue(blackAndWhiteValue);
            }

            if (cellCommentsValue != null && cellCommentsValue.Length > 0)
            {
                cellComments = Util.GetCellCommentValue(cellCommentsValue);
            }

            if (copiesValue != null && copiesValue.Length > 0)
            {
                // long.Parse throws FormatException on non-numeric text and OverflowException on
                // values outside the long range. Nothing in this method catches either exception,
                // so one bad numeric attribute stops parsing of the whole element.
                copies = long.Parse(copiesValue);
            }

            if (draftValue != null && draftValue.Length > 0)
            {
                draft = Util.GetBooleanValue(draftValue);
            }

            if (errorValue != null && errorValue.Length > 0)
            {
                error = Util.GetPrintErrorValue(errorValue);
            }

            if (firstPageNumberValue != null && firstPageNumberValue.Length > 0)
            {
                firstPageNumber = long.Parse(firstPageNumberValue);
            }

            if (fitToHeightValue != null && fitToHeightValue.Length > 0)
            {
                fitToHeight = long.Parse(fitToHeightValue);
            }

            if (fitToWidthValue != null && fitToWidthValue.Length > 0)
            {
                fitToWidth = long.Parse(fitToWidthValue);
            }

            if (horizontalDpiValue != null && horizontalDpiValue.Length > 0)
            {
                horizontalDpi = long.Parse(horizontalDpiValue);
            }

            if (orientationValue != null && orientationValue.Length > 0)
            {
                orientation = Util.GetOrientationValue(orientationValue);
            }

            if (pageOrderValue != null && pageOrderValue.Length > 0)
            {
                pageOrder = Util.GetPageOrderValue(pageOrderValue);
            }

            if (paperSizeValue != null && paperSizeValue.Length > 0)
            {
                paperSize = Util.GetPaperSizeValue(paperSizeValue);
            }

            // Unlike the other attributes, an empty id is kept as an empty string. Only a missing
            // id leaves relationId null.
            if (relationIdValue != null)
            {
                relationId = relationIdValue;
            }

            if (printScaleValue != null && printScaleValue.Length > 0)
            {
                printScale = long.Parse(printScaleValue);
            }

            if (useFirstPageNumberValue != null && useFirstPageNumberValue.Length > 0)
            {
                useFirstPageNumber = Util.GetBooleanValue(useFirstPageNumberValue);
            }

            if (usePrinterDefaultsValue != null && usePrinterDefaultsValue.Length > 0)
            {
                usePrinterDefaults = Util.GetBooleanValue(usePrinterDefaultsValue);
            }

            if (verticalDpiValue != null && verticalDpiValue.Length > 0)
            {
                verticalDpi = long.Parse(verticalDpiValue);
            }

            // Reads forward until the reader stands on this element in the main namespace and that
            // node is either its end tag or a self-closing tag. When the element has content, the
            // loop consumes the nested nodes up to the closing tag. The caller then continues
            // after this element.
            while (!(reader.XmlReader.LocalName == readerLocalName && reader.XmlReader.NamespaceURI == readerNamespaceUri) || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement)
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>Returns a deep copy of the current object.</summary>
        public PageSetupSettings Clone()
        {
            // Every field is copied by value except printerSettings. That field copies the array
            // reference, so the clone and the original share the same byte array.
            return new PageSetupSettings() { blackAndWhite = blackAndWhite, cellComments = cellComments, copies = copies, draft = draft, error = error, firstPageNumber = firstPageNumber, fitToHeight = fitToHeight, fitToWidth = fitToWidth, horizontalDpi = horizontalDpi, orientation = orientation, pageOrder = pageOrder, paperSize = paperSize, relationId = relationId, printerSettings = printerSettings, printScale = printScale, useFirstPageNumber = useFirstPageNumber, usePrinterDefaults = usePrinterDefaults, verticalDpi = verticalDpi };
        }

        /// <summary>Returns XML representation of this element.</summary>
        public override string ToString()
        {
            // Attributes are appended in a fixed order. Boolean attributes appear only when true,
            // and then as "1".
            string content = "";
            if (blackAndWhite == true)
            {
                content = content + " blackAndWhite=\"1\"";
            }

            if (cellComments != CellComment.None)
            {
                content = content + " cellComments=\"" + Util.GetCellCommentText(cellComments) + "\"";
            }

            if (copies > -1)
            {
                content = content + " copies=\"" + copies.ToString() + "\"";
            }

            if (draft == true)
            {
                content = content + " draft=\"1\"";
            }

            if (error != PrintError.None)
            {
                content = content + " errors=\"" + Util.GetPrintErrorText(error) + "\"";
            }

            if (firstPageNumber > -1)
            {
                content = content + " firstPageNumber=\"" + firstPageNumber.ToString() + "\"";
            }

            if (fitToHeight > -1)
            {
                content = content + " fitToHeight=\"" + fitToHeight.ToString() + "\"";
            }

            if (fitToWidth > -1)
            {
                content = content + " fitToWidth=\"" + fitToWidth.ToString() + "\"";
            }

            if (horizontalDpi > -1)
            {
                content = content + " horizontalDpi=\"" + horizontalDpi.ToString() + "\"";
            }

            if (orientation != Orientation.None)
            {
                content = content + " orientation=\"" + Util.GetOrientationText(orientation) + "\"";
            }

            if (pageOrder != PageOrder.None)
            {
                content = content + " pageOrder=\"" + Util.GetPageOrderText(pageOrder) + "\"";
            }

            if (paperSize != PaperSize.None)
            {
                content = content + " paperSize=\"" + Util.GetPaperSizeText(paperSize) + "\"";
            }


            // The id attribute is written only when printer bytes are present. Its value is "k"
            // followed by the digits of the array's GetHashCode().
            if (printerSettings != null)
            {
                content = content + " id=\"k" + printerSettings.GetHashCode().ToString() + "\"";
            }

            if (printScale > -1)
            {
                content = content + " scale=\"" + printScale.ToString() + "\"";
            }

            if (useFirstPageNumber == true)
            {
                content = content + " useFirstPageNumber=\"1\"";
            }

            if (usePrinterDefaults == true)
            {
                content = content + " usePrinterDefaults=\"1\"";
            }

            if (verticalDpi > -1)
            {
                content = content + " verticalDpi=\"" + verticalDpi.ToString() + "\"";
            }

            return "<pageSetup" + content + "/>";
        }

        /// <summary>
        /// Exact, case-sensitive match on the local name; the namespace is not checked.
        /// </summary>
        internal static bool IsMatch(string tag)
        {
            if (tag == "pageSetup")
            {
                return true;
            }

            return false;
        }

        /// <summary>Specifies that when the sheet is printed (exported), the print engine shall not use colors, and shall instead print in black and white, using no grey scale.</summary>
        public bool BlackAndWhite
        {
            get { return blackAndWhite; }
            set { blackAndWhite = value; }
        }

        /// <summary>Specifies how cell comments are to be printed if at all.</summary>
        public CellComment CellComment
        {
            get { return cellComments; }
            set { cellComments = value; }
        }

        /// <summary>Specifies the number of copies to be printed (exported) of the workbook when printed. It shall be a value greater than or equal to zero.</summary>
        public long Copies
        {
            get { return copies; }
            set { copies = value; }
        }

        /// <summary>Specifies that print objects shall be printed in draft mode. It should be implementation behavior how draft objects shall be printed if at all.</summary>
        public bool Draft
        {
            get { return draft; }
            set { draft = value; }
        }

        /// <summary>Specifies how printed cells shall be printed if displaying errors. Otherwise display NA on the printed sheet. This shall only be valid for a print operation.</summary>
        public PrintError PrintError
        {
            get { return error; }
            set { error = value; }
        }

        /// <summary>Specifies the first page number to use when printing (exporting) the sheet. This only applies if the UseFirstPageNumber property has been set.</summary>
        public long FirstPageNumber
        {
            get { return firstPageNumber; }
            set { firstPageNumber = value; }
        }

        /// <summary>Specifies the height of the printed page (in pages) when printing (exporting) the sheet.</summary>
        public long FitToHeight
        {
            get { return fitToHeight; }
            set { fitToHeight = value; }
        }

        /// <summary>Specifies the width of the printed page (in pages) when printing (exporting) the sheet.</summary>
        public long FitToWidth
        {
            get { return fitToWidth; }
            set { fitToWidth = value; }
        }

        /// <summary>Specifies the horizontal print resolution of the sheet when printing (exporting) the sheet.It shall be a value greater than or equal to zero.</summary>
        public long HorizontalDpi
        {
            get { return horizontalDpi; }
            set { horizontalDpi = value; }
        }

        /// <summary>Specifies which orientation to use when printing (exporting) the sheet.</summary>
        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>Specifies in what order to print pages from the sheet.</summary>
        public PageOrder PageOrder
        {
            get { return pageOrder; }
            set { pageOrder = value; }
        }

        /// <summary>Specifies the paper size to use when printing (exporting) the sheet. Supported paper sizes are defined in Paper Size Mapping Table. If this setting is omitted, then the default implementation dependent value is used. This value may or may not match the implementation behavior from previous versions of SpreadsheetML.</summary>
        public PaperSize PaperSize
        {
            get { return paperSize; }
            set { paperSize = value; }
        }


        /// <summary>Specifies the relationship id of the printer binary data.</summary>
        public string RelationshipID
        {
            get { return relationId; }
            set { relationId = value; }
        }

        /// <summary>Specifies printer settings.</summary>
        public byte[] PrinterSettings
        {
            get { return printerSettings; }
            set { printerSettings = value; }
        }

        /// <summary>Specifies the percentage to use when printing (exporting) the sheet. It shall be a value between 10 and 400.</summary>
        public long PrintScale
        {
            get { return printScale; }
            set { printScale = value; }
        }

        /// <summary>Specifies that true use firstPageNumber as the first page number to use when printing (exporting) the sheet. Otherwise false use automatic first page numbering when printing (exporting).</summary>
        public bool UseFirstPageNumber
        {
            get { return useFirstPageNumber; }
            set { useFirstPageNumber = value; }
        }

        /// <summary>Specifies that true use printer default settings for page size, page orientation, print scaling options, etc., when printing (exporting) the sheet. Otherwise false explicitly use the other attributes when printing (exporting) the sheet.</summary>
        public bool UsePrinterDefaults
        {
            get { return usePrinterDefaults; }
            set { usePrinterDefaults = value; }
        }

        /// <summary>Specifies the vertical print resolution of the sheet when printing (exporting) the sheet.</summary>
        public long VerticalDpi
        {
            get { return verticalDpi; }
            set { verticalDpi = value; }
        }
    }
}
