/*
 * Holds the print page setup attributes of a chart sheet. The internal constructor reads them from
 * a pageSetup element and moves the reader to that element's end, and ToString writes the same
 * attributes back. Numeric fields use -1 and the enum fields use None to mean not set, and
 * ToString leaves out any attribute that is not set. usePrinterDefaults is nullable, so that a
 * missing attribute can be told apart from an explicit false.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents chart sheet page setup settings
    /// </summary>
	public class ChartSheetPageSetupSettings
    {
        /// <summary>
        /// -1 marks an unset value. ToString writes the attribute only when the value is above -1,
        /// so 0 is written.
        /// </summary>
        private int copies = -1;
        private int firstPageNumber = -1;
        private long horizontalDpi = -1;
        private Orientation orientation = Orientation.None;
        private PaperSize paperSize = PaperSize.None;
        private long verticalDpi = -1;
        private bool blackAndWhite;
        private bool draft;
        private string relationshipID;
        private bool useFirstPageNumber;
        /// <summary>
        /// Null means the attribute was absent. ToString then omits it, while the public property
        /// reports true.
        /// </summary>
        private bool? usePrinterDefaults = null;

        /// <summary>
        /// Creates a new chart sheet page setup settings class
        /// </summary>
        public ChartSheetPageSetupSettings()
        {

        }

        internal ChartSheetPageSetupSettings(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "pageSetup";

            // Each attribute is read once. An attribute that is missing or empty leaves its field
            // at the default.
            string tempBlackAndWhite = reader.XmlReader.GetAttribute("blackAndWhite");
            string tempCopies = reader.XmlReader.GetAttribute("copies");
            string tempDraft = reader.XmlReader.GetAttribute("draft");
            string tempFirstPageNumber = reader.XmlReader.GetAttribute("firstPageNumber");
            string tempHorizontalDpi = reader.XmlReader.GetAttribute("horizontalDpi");
            string tempOrientation = reader.XmlReader.GetAttribute("orientation");
            string tempPaperSize = reader.XmlReader.GetAttribute("paperSize");
            // The relationship id is read from the r:id attribute in the relationships namespace.
            // An empty value is still stored, because only null is skipped.
            string tempID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            string tempUseFirstPageNumber = reader.XmlReader.GetAttribute("useFirstPageNumber");
            string tempUsePrinterDefaults = reader.XmlReader.GetAttribute("usePrinterDefaults");
            string tempVerticalDpi = reader.XmlReader.GetAttribute("verticalDpi");

            if (tempBlackAndWhite != null && tempBlackAndWhite.Length > 0)
            {
                blackAndWhite = SpreadsheetEnumUtil.ParseBoolean(tempBlackAndWhite);
            }

            if (tempCopies != null && tempCopies.Length > 0)
            {
                // int.Parse throws on a value that is not an integer or does not fit in an int;
                // the same holds for firstPageNumber, and long.Parse behaves the same way for the
                // two DPI values.
                copies = int.Parse(tempCopies);
            }

            if (tempDraft != null && tempDraft.Length > 0)
            {
                draft = SpreadsheetEnumUtil.ParseBoolean(tempDraft);
            }

            if (tempFirstPageNumber != null && tempFirstPageNumber.Length > 0)
            {
                firstPageNumber = int.Parse(tempFirstPageNumber);
            }

            if (tempHorizontalDpi != null && tempHorizontalDpi.Length > 0)
            {
                horizontalDpi = long.Parse(tempHorizontalDpi);
            }

            if (tempOrientation != null && tempOrientation.Length > 0)
            {
                orientation = SpreadsheetEnumUtil.ParseOrientation(tempOrientation);
            }

            if (tempPaperSize != null && tempPaperSize.Length > 0)
            {
                paperSize = SpreadsheetEnumUtil.ParsePaperSize(tempPaperSize);
            }

            if (tempID != null)
            {
                relationshipID = tempID;
            }

            if (tempUseFirstPageNumber != null && tempUseFirstPageNumber.Length > 0)
            {
                useFirstPageNumber = SpreadsheetEnumUtil.ParseBoolean(tempUseFirstPageNumber);
            }

            if (tempUsePrinterDefaults != null && tempUsePrinterDefaults.Length > 0)
            {
                usePrinterDefaults = SpreadsheetEnumUtil.ParseBoolean(tempUsePrinterDefaults);
            }

            if (tempVerticalDpi != null && tempVerticalDpi.Length > 0)
            {
                verticalDpi = long.Parse(tempVerticalDpi);
            }

            // Moves the reader forward until it sits on the closing pageSetup tag, or on the
            // element itself when it is self-closing, so the caller's next Read continues after
            // this element.
            while (true)
            {
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the page setup settings
        /// </summary>
        /// <returns>A copy of the current page setup settings</returns>
        public ChartSheetPageSetupSettings Clone()
        {
            // Every field is a value type, a nullable or a string, so copying them field by field
            // gives a copy that shares no changeable state.
            return new ChartSheetPageSetupSettings
            {
                blackAndWhite = this.blackAndWhite,
                copies = this.copies,
                draft = this.draft,
                firstPageNumber = this.firstPageNumber,
                horizontalDpi = this.horizontalDpi,
                orientation = this.orientation,
                paperSize = this.paperSize,
                relationshipID = this.relationshipID,
                useFirstPageNumber = this.useFirstPageNumber,
                usePrinterDefaults = this.usePrinterDefaults,
                verticalDpi = this.verticalDpi
            };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The attributes are gathered into one string and later placed inside a self-closing
            // pageSetup element.
            string xml = "";

            if (blackAndWhite)
            {
                xml += " blackAndWhite=\"1\"";
            }

            // For example, with Copies set to 2 and BlackAndWhite true, the result is a pageSetup
            // element with blackAndWhite="1" followed by copies="2".
            if (copies > -1)
            {
                xml += " copies=\"" + copies.ToString() + "\"";
            }

            if (draft)
            {
                xml += " draft=\"1\"";
            }

            if (firstPageNumber > -1)
            {
                xml += " firstPageNumber=\"" + firstPageNumber.ToString() + "\"";
            }

            if (horizontalDpi > -1)
            {
                xml += " horizontalDpi=\"" + horizontalDpi.ToString() + "\"";
            }

            if (orientation != Orientation.None)
            {
                // The enum is converted back to its attribute text by the SpreadsheetEnumUtil
                // overload that takes an Orientation.
                xml += " orientation=\"" + SpreadsheetEnumUtil.ParseOrientation(orientation) + "\"";
            }

            if (paperSize != PaperSize.None)
            {
                xml += " paperSize=\"" + SpreadsheetEnumUtil.ParsePaperSize(paperSize) + "\"";
            }

            if (relationshipID != null) 
            {
                // The id is passed through Util.EncodeEscapeCharacters before it is placed in the
                // attribute.
                xml += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
            }

            if (useFirstPageNumber)
            {
                xml += " useFirstPageNumber=\"1\"";
            }

            if (usePrinterDefaults.HasValue)
            {
                // When the value is set, the attribute is always written, as 1 for true and 0 for
                // false.
                xml += " usePrinterDefaults=\"" + (usePrinterDefaults.Value ? "1" : "0") + "\"";
            }

            if (verticalDpi > -1)
            {
                xml += " verticalDpi=\"" + verticalDpi.ToString() + "\"";
            }

            return "<pageSetup" + xml + "/>";
        }

        /// <summary>
        /// Returns true only for the exact text ToString gives when no attribute is set, which lets
        /// ChartSheet skip the element.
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

        public bool UseFirstPageNumber
        {
            get { return useFirstPageNumber; }
            set { useFirstPageNumber = value; }
        }

        public bool UsePrinterDefaults
        {
            // An unset value reads as true, so reading this property cannot tell an absent
            // attribute from an explicit true.
            get { return usePrinterDefaults.GetValueOrDefault(true); }
            set { usePrinterDefaults = value; }
        }

        public long VerticalDpi
        {
            get { return verticalDpi; }
            set { verticalDpi = value; }
        }
    }
}
