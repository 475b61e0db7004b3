using System;
using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Specifies a list of attributes and serialized elements saved when a cell is modified.
    /// The cell's address is saved as a string value with the reference attribute. 
    /// An additional value that identifies which sheet the cell is located on is also saved,
    /// if not already specified in the sheetId attribute.
    /// </summary>
    public class RevisionCellChange  
    {
         /// <summary>
        /// Initializes a new instance of the RevisionCellChange class.
        /// </summary>
        public RevisionCellChange()
        {
        }

        /// <summary>
        /// Used only by the parser; the reader must be positioned on the rcc start element. Child
        /// elements are handed to their own readers, which advance the same reader.
        /// </summary>
        internal RevisionCellChange(AttributedXmlTextReader reader)
        {
           Load(reader);
        }

        /// <summary>
        /// Absent or empty attributes keep the defaults: false for the flags and -1 for the numeric
        /// identifiers. Numeric attributes go through int.Parse, which throws on malformed or
        /// out-of-range text.
        /// </summary>
        private void Load(AttributedXmlTextReader reader)
        {
            string formattingString = reader.Reader.GetAttribute("dxf");
            string endOfListFormulaUpdateString = reader.Reader.GetAttribute("endOfListFormulaUpdate");
            string numberFormatIdString = reader.Reader.GetAttribute("numFmtId");
            string oldDataString = reader.Reader.GetAttribute("odxf");
            string oldPhoneticTextString = reader.Reader.GetAttribute("oph");
            string oldQuotePrefixString = reader.Reader.GetAttribute("oq");
            string phoneticTextString = reader.Reader.GetAttribute("ph");
            string quotePrefixString = reader.Reader.GetAttribute("s");
            string undoRejectedString = reader.Reader.GetAttribute("ua");
            string revisionIDString = reader.Reader.GetAttribute("rId");
            string styleRevisionString = reader.Reader.GetAttribute("style");
            string sheetIDString = reader.Reader.GetAttribute("sheetId");
            string revisionFromRejectionString = reader.Reader.GetAttribute("xfDxf");
            string rowColumFormattingChangeString = reader.Reader.GetAttribute("rfmt");

            if (formattingString != null && formattingString.Length>0)
            {
                Formatting = ConvertHelper.ParseBoolean(formattingString);
            }

            if (endOfListFormulaUpdateString != null && endOfListFormulaUpdateString.Length > 0)
            {
                EndOfListFormulaUpdate = ConvertHelper.ParseBoolean(endOfListFormulaUpdateString);
            }

            if (numberFormatIdString != null && numberFormatIdString.Length > 0)
            {
                NumberFormatID = int.Parse(numberFormatIdString);
            }

            if (oldDataString != null && oldDataString.Length > 0)
            {
                IsOldFormatting = ConvertHelper.ParseBoolean(oldDataString);
            }

            if (oldPhoneticTextString != null && oldPhoneticTextString.Length > 0)
            {
                IsOldPhoneticText = ConvertHelper.ParseBoolean(oldPhoneticTextString);
            }

            if (oldQuotePrefixString != null && oldQuotePrefixString.Length > 0)
            {
                IsOldQuotePrefix = ConvertHelper.ParseBoolean(oldQuotePrefixString);
            }

            if (phoneticTextString != null && phoneticTextString.Length > 0)
            {
                ContainsPhoneticText = ConvertHelper.ParseBoolean(phoneticTextString);
            }

            if (quotePrefixString != null && quotePrefixString.Length > 0)
            {
                ContainsQuotePrefix = ConvertHelper.ParseBoolean(quotePrefixString);
            }

            if (undoRejectedString != null && undoRejectedString.Length > 0)
            {
                RevisionUndoRejected = ConvertHelper.ParseBoolean(undoRejectedString);
            }

            if (revisionIDString != null && revisionIDString.Length > 0)
            {
                RevisionID = int.Parse(revisionIDString);
            }

            if (styleRevisionString != null && styleRevisionString.Length > 0)
            {
                StyleRevision = ConvertHelper.ParseBoolean(styleRevisionString);
            }

            if (sheetIDString != null && sheetIDString.Length > 0)
            {
                SheetID = int.Parse(sheetIDString);
            }

            if (revisionFromRejectionString != null && revisionFromRejectionString.Length > 0)
            {
                RevisionFromRejection = ConvertHelper.ParseBoolean(revisionFromRejectionString);
            }

            if (rowColumFormattingChangeString != null && rowColumFormattingChangeString.Length > 0)
            {
                RowColumnFormattingChange = ConvertHelper.ParseBoolean(rowColumFormattingChangeString);
            }

            // The order inside the loop matters. First a recognised child start element is handed
            // to its own reader. Then the closing rcc tag is checked before calling Read, so the
            // reader stops on that tag instead of moving past it into the next record.
            while (true)
            {
                // If the same child element appears more than once, the last one read replaces the
                // earlier ones.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "rc" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace)
                {
                    newCellData = new NewCellData(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "rfmt" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace)
                {
                    newFormattingInformation = new NewFormattingInformation(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "oc" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace)
                {
                    oldCellData = new OldCellData(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "odxf" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace)
                {
                    oldFormattingInformation = new OldFormattingInformation(reader);
                }

                // A self-closing rcc has no EndElement node, so IsEmptyElement ends the loop on
                // the first pass, before any Read.
                if ((reader.Reader.LocalName == "rcc" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace && reader.Reader.NodeType == XmlNodeType.EndElement) || (reader.Reader.IsEmptyElement && reader.Reader.LocalName == "rcc" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a new RevisionCellChange that is a copy of this instance.
        /// </summary>
        /// <returns>A new RevisionCellChange that is a copy of this instance.</returns>
        public RevisionCellChange Clone()
        {
            // Scalar fields are copied directly. The four child objects are cloned below, so
            // changing a child on the copy does not affect this instance.
            RevisionCellChange revisionCellChange = new RevisionCellChange();

            revisionCellChange.formatting = formatting;
            revisionCellChange.endOfListFormulaUpdate = endOfListFormulaUpdate;
            revisionCellChange.numberFormatId = numberFormatId;
            revisionCellChange.isOldFormatting = isOldFormatting;
            revisionCellChange.isOldPhoneticText = isOldPhoneticText;
            revisionCellChange.isOldQuotePrefix = isOldQuotePrefix;
            revisionCellChange.containsPhoneticText = containsPhoneticText;
            revisionCellChange.containsQuotePrefix = containsQuotePrefix;
            revisionCellChange.revisionUndoRejected = revisionUndoRejected;
            revisionCellChange.revisionID = revisionID;
            revisionCellChange.styleRevision = styleRevision;
            revisionCellChange.sheetID = sheetID;
            revisionCellChange.revisionFromRejection = revisionFromRejection;
            revisionCellChange.rowColumnFormattingChange = rowColumnFormattingChange;

            // A null child stays null on the copy, matching the "not present" state.
            if (newCellData != null)
            {
                revisionCellChange.newCellData = newCellData.Clone();
            }

            if (newFormattingInformation != null)
            {
                revisionCellChange.newFormattingInformation = newFormattingInformation.Clone();
            }

            if (oldCellData != null)
            {
                revisionCellChange.oldCellData = oldCellData.Clone();
            }

            if (oldFormattingInformation != null)
            {
                revisionCellChange.oldFormattingInformation = oldFormattingInformation.Clone();
            }

            return revisionCellChange;
        }

        /// <summary>
        /// A flag attribute is emitted only when it is true, and a numeric attribute only when it
        /// is greater than -1. Any value of 0 or above, including 0, is written.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (revisionID > -1)
            {
                attributes += " rId=\"" + revisionID.ToString() + "\"";
            }

            if (revisionFromRejection)
            {
                attributes += " xfDxf=\"true\"";
            }

            if (revisionUndoRejected)
            {
                attributes += " ua=\"true\"";
            }

            if (sheetID > -1)
            {
                attributes += " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (isOldFormatting)
            {
                attributes += " odxf=\"true\"";
            }

            if (rowColumnFormattingChange)
            {
                attributes += " rfmt=\"true\"";
            }

            if (styleRevision)
            {
                attributes += " style=\"true\"";
            }

            if (formatting)
            {
                attributes += " dxf=\"true\"";
            }

            if (numberFormatId > -1)
            {
                attributes += " numFmtId=\"" + numberFormatId.ToString() + "\"";
            }            

            if (containsQuotePrefix)
            {
                attributes += " s=\"true\"";
            }

            if (isOldQuotePrefix)
            {
                attributes += " oq=\"true\"";
            }

            if (containsPhoneticText)
            {
                attributes += " ph=\"true\"";
            }

            if (isOldPhoneticText)
            {
                attributes += " oph=\"true\"";
            }

            if (endOfListFormulaUpdate)
            {
                attributes += " endOfListFormulaUpdate=\"true\"";
            }

            // The children are serialized as old cell data, new cell data, old formatting, new
            // formatting; only the ones that are not null are written.
            string content = "";

            if (oldCellData != null)
            {
                content += oldCellData.ToString();
            }

            if (newCellData != null)
            {
                content += newCellData.ToString();
            }

            if (oldFormattingInformation != null)
            {
                content += oldFormattingInformation.ToString();
            }

            if (newFormattingInformation != null)
            {
                content += newFormattingInformation.ToString();
            }

            return "<rcc xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + attributes + ">" + content + "</rcc>";
        }

        /// <summary>
        /// Gets or sets the new cell data.
        /// </summary>
        /// <value>The new cell data. Null if not present.</value>
        public NewCellData NewCellData
        {
            get { return newCellData; }
            set { newCellData = value; }
        }   

        /// <summary>
        /// Gets or sets the new formatting information.
        /// </summary>
        /// <value>The new formatting information. Null if not present.</value>
        public NewFormattingInformation NewFormattingInformation
        {
            get { return newFormattingInformation; }
            set { newFormattingInformation = value; }
        }

        /// <summary>
        /// Gets or sets the cell data of the cell before the modification.
        /// </summary>
        /// <value>The old cell data. Null if not present. </value>
        public OldCellData OldCellData
        {
            get { return oldCellData; }
            set { oldCellData = value; }
        }

        /// <summary>
        /// Gets or sets the formatting information of the cell before the modification.
        /// </summary>
        /// <value>The old formatting information. Null if not present.</value>
        public OldFormattingInformation OldFormattingInformation
        {
            get { return oldFormattingInformation; }
            set { oldFormattingInformation = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates  that the cell has been modified only by a formatting change.
        /// </summary>
        public bool Formatting
        {
            get { return formatting; }
            set { formatting = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that this change updated the end of the list in table columns.
        /// </summary>
        public bool EndOfListFormulaUpdate
        {
            get { return endOfListFormulaUpdate; }
            set { endOfListFormulaUpdate = value; }
        }

        /// <summary>
        /// Gets or sets a builtin identifier of the number format applied to this cell when it is modified.
        /// </summary>
        public int NumberFormatID
        {
            get { return numberFormatId; }
            set { numberFormatId = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the cell had a value this is a number format before the revision.
        /// </summary>
        public bool IsOldFormatting
        {
            get { return isOldFormatting; }
            set { isOldFormatting = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the cell value included phonetic text before the revision.
        /// </summary>
        public bool IsOldPhoneticText
        {
            get { return isOldPhoneticText; }
            set { isOldPhoneticText = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the cell value included a leading quote before the revision.
        /// </summary>
        public bool IsOldQuotePrefix
        {
            get { return isOldQuotePrefix; }
            set { isOldQuotePrefix = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the cell value includes phonetic text after the revision.
        /// </summary>
        public bool ContainsPhoneticText
        {
            get { return containsPhoneticText; }
            set { containsPhoneticText = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the cell value includes a leading quote after the revision.
        /// </summary>
        public bool ContainsQuotePrefix
        {
            get { return containsQuotePrefix; }
            set { containsQuotePrefix = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that this change is a rejection of the change saved in the change with rId equal to the revision's id attribute.
        /// </summary>
        public bool RevisionUndoRejected
        {
            get { return revisionUndoRejected; }
            set { revisionUndoRejected = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the identifier of the revision that created the old value stored in this cell. -1 specifies that it is undefined.
        /// </summary>
        public int RevisionID
        {
            get { return revisionID; }
            set { revisionID = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the cell was modified only by a style change.
        /// </summary>
        public bool StyleRevision
        {
            get { return styleRevision; }
            set { styleRevision = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the identifier of the sheet which this revision is on. 
        /// The sheet is identified by its position in the workbook.
        /// -1 indicates undefined value.
        /// </summary>
        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that this change is a change to the xf table 
        /// in the document after this change has been rejected. As a change is rejected, revision actions may be 
        /// applied to the style table that the application needs to include in correctly undoing the original change.
        /// </summary>
        public bool RevisionFromRejection
        {
            get { return revisionFromRejection; }
            set { revisionFromRejection = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates  that there was a row or column formatting change associated with this cell.
        /// </summary>
        public bool RowColumnFormattingChange
        {
            get { return rowColumnFormattingChange; }
            set { rowColumnFormattingChange = value; }
        }

        /// <summary>
        /// These defaults are the "absent" markers that ToString tests against. A value of -1 means
        /// the numeric attribute is not written.
        /// </summary>
        private bool formatting = false;
        private bool endOfListFormulaUpdate = false;
        private int numberFormatId = -1;
        private bool isOldFormatting = false;
        private bool isOldPhoneticText = false;
        private bool isOldQuotePrefix = false;
        private bool containsPhoneticText = false;
        private bool containsQuotePrefix = false;
        private bool revisionUndoRejected = false;
        private int revisionID = -1;
        private bool styleRevision = false;
        private int sheetID = -1;
        private bool revisionFromRejection = false;
        private bool rowColumnFormattingChange = false;
        private NewCellData newCellData = null;
        private NewFormattingInformation newFormattingInformation = null;
        private OldCellData oldCellData = null;
        private OldFormattingInformation oldFormattingInformation = null;
    }
}
