using System;
using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Specifies a list of attributes and serialized elements saved when all of the below actions on comments occur;
    /// delete or insert a comment, edit its contents, move the comment around on the sheet or resize the comment box.
    /// </summary>
    public class RevisionCellComment  
    {
         /// <summary>
        /// Initializes a new instance of the RevisionCellComment class.
        /// </summary>
        public RevisionCellComment()
        {
        }

        /// <summary>
        /// Used only by the parser; the reader must be positioned on the rcmt start element.
        /// </summary>
        internal RevisionCellComment(AttributedXmlTextReader reader)
        {
           Load(reader);
        }

        /// <summary>
        /// author, ref and guid are kept as raw strings, or null when absent. The other attributes
        /// are parsed only when they are present and not empty, so the defaults otherwise remain.
        /// </summary>
        private void Load(AttributedXmlTextReader reader)
        {
            author = reader.Reader.GetAttribute("author");
            cell = reader.Reader.GetAttribute("ref");
            guid = reader.Reader.GetAttribute("guid");
            string actionString = reader.Reader.GetAttribute("action");
            string alwaysShowCommentString = reader.Reader.GetAttribute("alwaysShow");
            string newCommentLengthString = reader.Reader.GetAttribute("newLength");
            string hiddenColumnString = reader.Reader.GetAttribute("hiddenColumn");
            string hiddenRowString = reader.Reader.GetAttribute("hiddenRow");
            string oldCommentString = reader.Reader.GetAttribute("old");
            string originalCommentLengthString = reader.Reader.GetAttribute("oldLength");
            string sheetIdString = reader.Reader.GetAttribute("sheetId");

            if (actionString != null && actionString.Length > 0)
            {
                // The action text is converted to a RevisionAction value. If action is absent, it
                // stays None, and ToString then omits it.
                action = ConvertHelper.ParseRevisionAction(actionString);
            }

            if (alwaysShowCommentString != null && alwaysShowCommentString.Length>0)
            {
                AlwaysShowComment = ConvertHelper.ParseBoolean(alwaysShowCommentString);
            }
                                
            if (sheetIdString != null && sheetIdString.Length > 0)
            {
                SheetID = int.Parse(sheetIdString);
            }

            if (hiddenColumnString != null && hiddenColumnString.Length > 0)
            {
                IsHiddenColumn = ConvertHelper.ParseBoolean(hiddenColumnString);
            }

            if (hiddenRowString != null && hiddenRowString.Length > 0)
            {
                IsHiddenRow = ConvertHelper.ParseBoolean(hiddenRowString);
            }

            if (newCommentLengthString != null && newCommentLengthString.Length > 0)
            {
                // int.Parse throws FormatException or OverflowException for malformed or
                // out-of-range lengths. An absent value keeps -1.
                NewCommentLength = int.Parse(newCommentLengthString);
            }

            if (oldCommentString != null && oldCommentString.Length > 0)
            {
                IsOldComment = ConvertHelper.ParseBoolean(oldCommentString);
            }

            if (originalCommentLengthString != null && originalCommentLengthString.Length > 0)
            {
                OriginalCommentLength = int.Parse(originalCommentLengthString);
            }

            // Content is skipped up to the closing rcmt tag. For a self-closing rcmt, the loop
            // stops on the element itself because no EndElement node follows.
            while (!(reader.Reader.LocalName == "rcmt" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.IsEmptyElement && reader.Reader.LocalName == "rcmt" && reader.Reader.NamespaceURI == XmlReaderHelper.SpreadsheetNamespace))
            {
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a new RevisionCellComment that is a copy of this instance.
        /// </summary>
        /// <returns>A new RevisionCellComment that is a copy of this instance.</returns>
        public RevisionCellComment Clone()
        {
            // All fields are value types, an enum or immutable strings, so this memberwise copy
            // needs no deep cloning.
            return new RevisionCellComment()
            {
                action = action,
                alwaysShowComment = alwaysShowComment,
                author = author,
                cell = cell,
                guid = guid,
                isHiddenColumn = isHiddenColumn,
                isHiddenRow = isHiddenRow,
                newCommentLength = newCommentLength,
                isOldComment = isOldComment,
                originalCommentLength = originalCommentLength,
                sheetID = sheetID
            };
        }

        /// <summary>
        /// Strings are escaped because author names, references and identifiers are free text.
        /// Numeric lengths and the sheet identifier are written only when greater than -1, and
        /// flags only when true.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (sheetID > -1)
            {
                attributes += " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (cell != null)
            {
                attributes += " ref=\"" + XmlReaderHelper.Escape(cell) + "\"";
            }

            if (guid != null)
            {
                attributes += " guid=\"" + XmlReaderHelper.Escape(guid) + "\"";
            }

            // None is the "not set" value. Any other action is written through its string form.
            if (action != RevisionAction.None)
            {
                attributes += " action=\"" + ConvertHelper.GetRevisionActionString(action) + "\"";
            }

            if (alwaysShowComment)
            {
                attributes += " alwaysShow=\"true\"";
            }

            if (isOldComment)
            {
                attributes += " old=\"true\"";
            }

            if (isHiddenRow)
            {
                attributes += " hiddenRow=\"true\"";
            }

            if (isHiddenColumn)
            {
                attributes += " hiddenColumn=\"true\"";
            }

            if (author != null)
            {
                attributes += " author=\"" + XmlReaderHelper.Escape(author) + "\"";
            }

            if (originalCommentLength > -1)
            {
                attributes += " oldLength=\"" + originalCommentLength.ToString() + "\"";
            }

            if (newCommentLength > -1)
            {
                attributes += " newLength=\"" + newCommentLength.ToString() + "\"";
            }

            return "<rcmt xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + attributes + " />";
        }

        /// <summary>
        /// Gets or sets the action taken on the comment which this revision is recording.            
        /// </summary>
        public RevisionAction Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the comment is annotating the change which resulted in this revision.
        /// </summary>
        public bool AlwaysShowComment
        {
            get { return alwaysShowComment; }
            set { alwaysShowComment = value; }
        }

        /// <summary>
        /// Gets or sets the name of the user who performed this change.
        /// </summary>
        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        /// <summary>
        /// Gets or sets the cell reference that contains the comment being modified in this revision.
        /// </summary>
        public string Cell
        {
            get { return cell; }
            set { cell = value; }
        }

        /// <summary>
        /// Gets or sets a GUID which uniquely identifies the cell comment before and after this revision is applied.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the column the comment or the object anchor is in was hidden.
        /// </summary>
        public bool IsHiddenColumn
        {
            get { return isHiddenColumn; }
            set { isHiddenColumn = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates that the row the comment or the object anchor is in was hidden.
        /// </summary>
        public bool IsHiddenRow
        {
            get { return isHiddenRow; }
            set { isHiddenRow = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the length of the text and formatting of the new comment on this cell.
        /// -1 if undefined.
        /// </summary>
        public int NewCommentLength
        {
            get { return newCommentLength; }
            set { newCommentLength = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that, when set to true, indicates whether the previous state of the comment existed;
        /// i.e. if the comment was deleted.
        /// </summary>
        public bool IsOldComment
        {
            get { return isOldComment; }
            set { isOldComment = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the length of the text and formatting of the comment before this change occurred.
        /// </summary>
        public int OriginalCommentLength
        {
            get { return originalCommentLength; }
            set { originalCommentLength = value; }
        }

        /// <summary>
        /// Gets or sets a positive integer value that specifies the identifier of the sheet which this revision is on.
        /// The sheet is identified by its position in the workbook. -1 indicates undefined value.
        /// </summary>
        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }

        /// <summary>
        /// These defaults mark each attribute as absent. ToString relies on them to decide what to
        /// omit.
        /// </summary>
        private RevisionAction action = RevisionAction.None;
        private bool alwaysShowComment = false;
        private string author = null;
        private string cell = null;
        private string guid = null;
        private bool isHiddenColumn = false;
        private bool isHiddenRow = false;
        private int newCommentLength = -1;
        private bool isOldComment = false;
        private int originalCommentLength = -1;
        private int sheetID = -1;
    }
}
