using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Specifies the properties and values saved when an auto format is applied on a cell range.
    /// </summary>
    public class RevisionAutoFormat  
    {
         /// <summary>
        /// Initializes a new instance of the RevisionAutoFormat class.
        /// </summary>
        public RevisionAutoFormat()
        {
        }

        /// <summary>
        /// Used only by the parser; the reader must be positioned on the autoFormat start element
        /// so the attributes can be read from it.
        /// </summary>
        internal RevisionAutoFormat(AttributedXmlTextReader reader)
        {
           Load(reader);
        }

        /// <summary>
        /// Absent or empty attributes leave the field defaults in place: false for the flags and -1
        /// for the identifiers. When this returns, the reader sits on the closing autoFormat tag,
        /// or on the element itself if it is empty.
        /// </summary>
        private void Load(AttributedXmlTextReader reader)
        {
            // GetAttribute returns null when the attribute is absent, so Reference stays null and
            // ToString then omits ref.
            reference = reader.Reader.GetAttribute("ref");

            string applyAlignmentFormatsString = reader.Reader.GetAttribute("applyAlignmentFormats");
            string applyBorderFormatsString = reader.Reader.GetAttribute("applyBorderFormats");
            string applyFontFormatsString = reader.Reader.GetAttribute("applyFontFormats");
            string applyNumberFormatsString = reader.Reader.GetAttribute("applyNumberFormats");
            string applyPatternFormatsString = reader.Reader.GetAttribute("applyPatternFormats");
            string applyWidthHeightFormatsString = reader.Reader.GetAttribute("applyWidthHeightFormats");
            string autoFormatIdString = reader.Reader.GetAttribute("id");
            string sheetIdString = reader.Reader.GetAttribute("sheetId");

            if (applyAlignmentFormatsString != null && applyAlignmentFormatsString.Length > 0)
            {
                applyAlignmentFormats = ConvertHelper.ParseBoolean(applyAlignmentFormatsString);
            }

            if (applyBorderFormatsString != null && applyBorderFormatsString.Length > 0)
            {
                applyBorderFormats = ConvertHelper.ParseBoolean(applyBorderFormatsString);
            }

            if (applyFontFormatsString != null && applyFontFormatsString.Length > 0)
            {
                applyFontFormats = ConvertHelper.ParseBoolean(applyFontFormatsString);
            }

            if (applyNumberFormatsString != null && applyNumberFormatsString.Length > 0)
            {
                applyNumberFormats = ConvertHelper.ParseBoolean(applyNumberFormatsString);
            }

            if (applyPatternFormatsString != null && applyPatternFormatsString.Length > 0)
            {
                applyPatternFormats = ConvertHelper.ParseBoolean(applyPatternFormatsString);
            }

            if (applyWidthHeightFormatsString != null && applyWidthHeightFormatsString.Length > 0)
            {
                applyWidthHeightFormats = ConvertHelper.ParseBoolean(applyWidthHeightFormatsString);
            }

            if (autoFormatIdString != null && autoFormatIdString.Length > 0)
            {
                // int.Parse throws FormatException for non-numeric text and OverflowException
                // beyond Int32, for example "2147483648". An empty attribute is skipped above, so
                // it never reaches this call.
                autoFormatId = int.Parse(autoFormatIdString);
            }

            if (sheetIdString != null && sheetIdString.Length > 0)
            {
                sheetID = int.Parse(sheetIdString);
            }

            // Any child content is skipped without being read. The loop stops on the matching end
            // tag, or on the element itself when it is written as self-closing, because a
            // self-closing element produces no separate EndElement node.
            while (!(reader.Reader.LocalName == "autoFormat" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.IsEmptyElement && reader.Reader.LocalName == "autoFormat" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace))
            {
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a new RevisionAutoFormat that is a copy of this instance.
        /// </summary>
        /// <returns>A new RevisionAutoFormat that is a copy of this instance.</returns>
        public RevisionAutoFormat Clone()
        {
            // Every field is a value type or an immutable string, so a memberwise copy fully
            // separates the clone from this instance.
            return new RevisionAutoFormat()
            {
                applyAlignmentFormats = applyAlignmentFormats,
                applyBorderFormats = applyBorderFormats,
                applyFontFormats = applyFontFormats,
                applyNumberFormats = applyNumberFormats,
                applyPatternFormats = applyPatternFormats,
                applyWidthHeightFormats = applyWidthHeightFormats,
                autoFormatId = autoFormatId,
                reference = reference,
                sheetID = sheetID
            };
        }

        /// <summary>
        /// Each flag is written only when true, and each identifier only when it is not -1, so a
        /// default instance produces just the element with its namespace. Zero counts as a defined
        /// identifier: SheetID 0 gives sheetId="0".
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (sheetID > -1)
            {
                attributes += " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (autoFormatId > -1)
            {
               attributes += " id=\"" +autoFormatId.ToString() + "\"";
            }

            if (applyNumberFormats)
            {
                attributes += " applyNumberFormats=\"true\"";
            }

            if (applyBorderFormats)
            {
                attributes += " applyBorderFormats=\"true\"";
            }

            if (applyFontFormats)
            {
                attributes += " applyFontFormats=\"true\"";
            }

            if (applyPatternFormats)
            {
                attributes += " applyPatternFormats=\"true\""; 
            }

            if (applyAlignmentFormats)
            {
                attributes += " applyAlignmentFormats=\"true\"";
            }

            if (applyWidthHeightFormats)
            {
                attributes += " applyWidthHeightFormats=\"true\""; 
            }
 
            // Escape is applied because a cell range is free text and may contain characters that
            // are reserved in markup.
            if (reference != null)
            {
                attributes += " ref=\"" + XmlReaderHelper.Escape(reference) + "\"";
            }

            return "<autoFormat xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + attributes + " />";
        }

        /// <summary>
        /// Gets or sets a Boolean value that would allow an automatic formatting without modifying the alignment properties;
        /// i.e. no alignment formatting would be added by a consumer.
        /// </summary>
        public bool ApplyAlignmentFormats
        {
            get { return applyAlignmentFormats; }
            set { applyAlignmentFormats = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that would allow an automatic formatting without modifying the border properties; 
        /// i.e. no border formatting would be added by a consumer.
        /// </summary>
        public bool ApplyBorderFormats
        {
            get { return applyBorderFormats; }
            set { applyBorderFormats = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that would allow an automatic formatting without modifying the font properties;
        /// i.e. no font formatting would be added by a consumer.
        /// </summary>
        public bool ApplyFontFormats
        {
            get { return applyFontFormats; }
            set { applyFontFormats = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that would allow an automatic formatting without modifying the number formatting; 
        /// i.e. no number formatting would be added by a consumer.
        /// </summary>
        public bool ApplyNumberFormats
        {
            get { return applyNumberFormats; }
            set { applyNumberFormats = value; }
        }
        
        /// <summary>
        /// Gets or sets a Boolean value that would allow an automatic formatting without modifying the fill pattern properties; 
        /// i.e. no pattern formatting would be added by a consumer.
        /// </summary>
        public bool ApplyPatternFormats
        {
            get { return applyPatternFormats; }
            set { applyPatternFormats = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that would allow an automatic formatting without modifying the width/height properties; 
        /// i.e. no width/height formatting would be added by a consumer.
        /// </summary>
        public bool ApplyWidthHeightFormats
        {
            get { return applyWidthHeightFormats; }
            set { applyWidthHeightFormats = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the autoformat data table entry number to apply;
        /// -1 indicates undefined value.
        /// </summary>
        public int AutoFormatID
        {
            get { return autoFormatId; }
            set { autoFormatId = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the identifier of the sheet which this revision is on;
        /// -1 indicates undefined value.
        /// </summary>
        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }

        /// <summary>
        /// Gets or sets a string value that specifies the cell range on which this revision is applying.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// The defaults are the "not present" values that Load and ToString both rely on. Changing
        /// them changes which attributes get emitted.
        /// </summary>
        private bool applyAlignmentFormats = false;
        private bool applyBorderFormats = false;
        private bool applyFontFormats = false;
        private bool applyNumberFormats = false;
        private bool applyPatternFormats = false;
        private bool applyWidthHeightFormats = false;
        private int autoFormatId = -1;
        private string reference = null;
        private int sheetID = -1;
    }
}
