/*
 * Stores the page setup attributes of a chart sheet, reading them from one XML element, copying
 * them and writing them back as that element. Numeric fields use -1 and enum fields use None to
 * mean unset, and booleans default to false. ToString writes only the attributes that differ from
 * these defaults. ChartSheet builds this object from its reader during parsing and calls IsEmpty
 * to decide whether the produced XML is written at all.
 */
using Independentsoft.Office.Spreadsheet.Drawing;
using System.Xml;
using StringTable = Independentsoft.Office._Default.StringTable;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the page setup for this sheet.
    /// </summary>
    public class ChartSheetPageSetupSettings
    {
        private bool blackAndWhite;
        /// <summary>
        /// -1 means not set. ToString writes copies only when the value is greater than -1, so 0 is
        /// written but -2 is not.
        /// </summary>
        private int copies = -1;
        private bool draft;
        /// <summary>
        /// Uses the same -1 rule as copies; this value is written whether or not useFirstPageNumber
        /// is true.
        /// </summary>
        private int firstPageNumber = -1;
        /// <summary>
        /// Held as long, which lets Parse accept resolutions beyond the int range. -1 means unset.
        /// </summary>
        private long horizontalDpi = -1;
        /// <summary>
        /// None is the unset value, and ToString never writes it.
        /// </summary>
        private Orientation orientation = Orientation.None;
        private PaperSize paperSize = PaperSize.None;
        /// <summary>
        /// Kept as the raw string. Unlike the other attributes, an empty value is stored, because
        /// Parse checks only for null.
        /// </summary>
        private string relationshipID;
        private bool useFirstPageNumber;
        /// <summary>
        /// Explicit false is the same as the default, and a false flag is never written.
        /// </summary>
        private bool usePrinterDefaults = false;
        private long verticalDpi = -1;

        /// <summary>
        /// Creates a new ChartSheetPageSetupSettings instance.
        /// </summary>
        public ChartSheetPageSetupSettings()
        {
        }

        internal ChartSheetPageSetupSettings(XmlTextReaderImpl reader)
        {
            // The reader must be positioned on the page setup start element so that its attributes
            // can be read.
            Parse(reader);
        }
        
        private void Parse(XmlTextReaderImpl reader)
        {
            // The outer loop body runs once and ends at the final break.
            while (true)
            {
                // All eleven attributes are fetched up front. Missing ones come back null and
                // leave the field defaults in place.
                string blackAndWhiteValue = reader.Reader.GetAttribute(StringTable.Get(86567));
                string copiesValue = reader.Reader.GetAttribute(StringTable.Get(86577));
                string draftValue = reader.Reader.GetAttribute(StringTable.Get(86538));
                string firstPageNumberValue = reader.Reader.GetAttribute(StringTable.Get(86540));
                string horizontalDpiValue = reader.Reader.GetAttribute(StringTable.Get(86556));
                string orientationValue = reader.Reader.GetAttribute(StringTable.Get(87022));
                string paperSizeValue = reader.Reader.GetAttribute(StringTable.Get(87034));
                string relationshipIDValue = reader.Reader.GetAttribute(StringTable.Get(31210), StringTable.Get(24139));
                string useFirstPageNumberValue = reader.Reader.GetAttribute(StringTable.Get(87024));
                string usePrinterDefaultsValue = reader.Reader.GetAttribute(StringTable.Get(86981));
                string verticalDpiValue = reader.Reader.GetAttribute(StringTable.Get(86954));

                if (blackAndWhiteValue != null && blackAndWhiteValue.Length > 0)
                {
                    this.blackAndWhite = ValueConverter.ParseBoolean(blackAndWhiteValue);
                }

                if (copiesValue != null && copiesValue.Length > 0)
                {
                    // int.Parse throws on text that is not a whole number or that is outside the
                    // int range. ChartSheet.Parse has no catch, so the exception ends the whole
                    // sheet parse. For example, copies="2" stores 2.
                    this.copies = int.Parse(copiesValue);
                }

                if (draftValue != null && draftValue.Length > 0)
                {
                    this.draft = ValueConverter.ParseBoolean(draftValue);
                }

                if (firstPageNumberValue != null && firstPageNumberValue.Length > 0)
                {
                    this.firstPageNumber = int.Parse(firstPageNumberValue);
                }

                if (horizontalDpiValue != null && horizontalDpiValue.Length > 0)
                {
                    this.horizontalDpi = long.Parse(horizontalDpiValue);
                }

                if (orientationValue != null && orientationValue.Length > 0)
                {
                    // Orientation and paper size text goes through ValueConverter, so whatever it
                    // does with unknown values decides what is stored here.
                    this.orientation = ValueConverter.ParseOrientation(orientationValue);
                }

                if (paperSizeValue != null && paperSizeValue.Length > 0)
                {
                    this.paperSize = ValueConverter.ParsePaperSize(paperSizeValue);
                }

                if (relationshipIDValue != null)
                {
                    this.relationshipID = relationshipIDValue;
                }

                if (useFirstPageNumberValue != null && useFirstPageNumberValue.Length > 0)
                {
                    this.useFirstPageNumber = ValueConverter.ParseBoolean(useFirstPageNumberValue);
                }

                if (usePrinterDefaultsValue != null && usePrinterDefaultsValue.Length > 0)
                {
                    this.usePrinterDefaults = ValueConverter.ParseBoolean(usePrinterDefaultsValue);
                }

                if (verticalDpiValue != null && verticalDpiValue.Length > 0)
                {
                    this.verticalDpi = long.Parse(verticalDpiValue);
                }

                // Advances the reader to this element's end tag, or stops at once when the element
                // is empty, so that ChartSheet resumes after it. Any child nodes inside are passed
                // over without being read.
                while (true)
                {
                    if (reader.Reader.LocalName == StringTable.Get(87509) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                    {
                        if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                        {                            
                            break;
                        }
                    }

                    reader.Reader.Read();
                }

                break;
            }
        }

        /// <summary>
        /// Creates a new exact copy of this ChartSheetPageSetupSettings object.
        /// </summary>
        /// <returns>Returns a ChartSheetPageSetupSettings object.</returns>
        public ChartSheetPageSetupSettings Clone()
        {
            // All eleven fields are value types or a string, so after this copy neither object's
            // field assignments affect the other.
            ChartSheetPageSetupSettings copy = new ChartSheetPageSetupSettings();
            copy.blackAndWhite = blackAndWhite;
            copy.copies = copies;
            copy.draft = draft;
            copy.firstPageNumber = firstPageNumber;
            copy.horizontalDpi = horizontalDpi;
            copy.orientation = orientation;
            copy.paperSize = paperSize;   
            copy.relationshipID = relationshipID;
            copy.useFirstPageNumber = useFirstPageNumber;
            copy.usePrinterDefaults = usePrinterDefaults;
            copy.verticalDpi = verticalDpi;

            return copy;
        }
        
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>The xml value that represents this object.</returns>
        public override string ToString()
        {
            // Attribute fragments are appended in a fixed order, and an unset value adds nothing.
            string s = "";

            if (blackAndWhite)
            {
                s += StringTable.Get(86950);
            }
            
            if (copies > -1)
            {
                // With copies = 3, this appends the copies fragment, "3" and the closing fragment.
                // With copies = -1, nothing is appended.
                s += StringTable.Get(86923) + copies.ToString() + StringTable.Get(24950);
            }
            
            if (draft)
            {
                s += StringTable.Get(86913);
            }

            if (firstPageNumber > -1)
            {
                s += StringTable.Get(86942) + firstPageNumber.ToString() + StringTable.Get(24950);
            }
           
            if (horizontalDpi > -1)
            {
                s += StringTable.Get(86883) + horizontalDpi.ToString() + StringTable.Get(24950);
            }            
            
            if (orientation != Orientation.None)
            {
                s += StringTable.Get(86898) + ValueConverter.FormatOrientation(orientation) + StringTable.Get(24950);
            }
            
            if (paperSize != PaperSize.None)
            {
                s += StringTable.Get(86851) + ValueConverter.FormatPaperSize(paperSize) + StringTable.Get(24950);
            }    
        
            if (relationshipID != null)
            {
                // The id is escaped before it goes into the attribute. The other values are
                // numbers or converter output and are inserted as they are.
                s += StringTable.Get(24432) + Utils.EscapeXml(relationshipID) + StringTable.Get(24950);
            }

            if (useFirstPageNumber)
            {
                s += StringTable.Get(86878);
            }

            if (usePrinterDefaults)
            {                
                s += StringTable.Get(86822);
            }
            
            if (verticalDpi > -1)
            {
                s += StringTable.Get(86798) + verticalDpi.ToString() + StringTable.Get(24950);
            }

            // Wraps the collected attributes in the element's opening and closing fragments. With
            // every field at its default, only those two fragments remain.
            return StringTable.Get(86815) + s + StringTable.Get(24870);
        }

        /// <summary>
        /// Returns true only when b equals one fixed string-table entry. ChartSheet uses the result
        /// to drop the element from its output.
        /// </summary>
        internal static bool IsEmpty(string b)
        {
            if (b == StringTable.Get(86804))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether this chart sheet should be printed without color and shading. 
        /// </summary>
        public bool BlackAndWhite
        {
            get
            {
                return blackAndWhite;
            }
            set
            {
                blackAndWhite = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of printed copies to be printed. 
        /// </summary>
        public int Copies
        {
            get
            {
                return copies;
            }
            // There is no range check. A negative value makes ToString skip the attribute, so
            // setting -1 clears it.
            set
            {
                copies = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether this chart sheet should be printed in draft mode of the printer. 
        /// </summary>
        public bool Draft
        {
            get
            {
                return draft;
            }
            set
            {
                draft = value;
            }
        }

        /// <summary>
        /// Gets or sets the first page number to be printed. 
        /// </summary>
        public int FirstPageNumber
        {
            get
            {
                return firstPageNumber;
            }
            // Any negative value leaves the attribute out of ToString, and UseFirstPageNumber is
            // stored independently of this value.
            set
            {
                firstPageNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal printer resolution. 
        /// </summary>
        public long HorizontalDpi
        {
            get
            {
                return horizontalDpi;
            }
            // Values below zero are stored but not written. The same rule applies to VerticalDpi.
            set
            {
                horizontalDpi = value;
            }
        }

        /// <summary>
        /// Gets or sets the chart sheet orientation setting.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return orientation;
            }
            // Setting None removes the attribute from the output.
            set
            {
                orientation = value;
            }
        }

        /// <summary>
        /// Gets or sets the chart sheet paper size.
        /// </summary>
        public PaperSize PaperSize
        {
            get
            {
                return paperSize;
            }
            set
            {
                paperSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the relationship id of the printer settings part for the current chart sheet embedded object. 
        /// </summary>
        public string RelationshipID
        {
            get
            {
                return relationshipID;
            }
            // Null removes the attribute from the output, while an empty string is still written
            // as an empty attribute value.
            set
            {
                relationshipID = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a boolean value that indicates whether the user should use the firstPageNumber attribute during printing. 
        /// </summary>
        public bool UseFirstPageNumber
        {
            get
            {
                return useFirstPageNumber;
            }
            set
            {
                useFirstPageNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the printer manage's the orientation, paper size and resolution.
        /// </summary>
        public bool UsePrinterDefaults
        {
            get
            {
                return usePrinterDefaults;
            }
            set
            {
                usePrinterDefaults = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical printer resolution.
        /// </summary>
        public long VerticalDpi
        {
            get
            {
                return verticalDpi;
            }
            set
            {
                verticalDpi = value;
            }
        }
    }
}
