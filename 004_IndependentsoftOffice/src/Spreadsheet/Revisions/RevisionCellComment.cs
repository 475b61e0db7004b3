/*
 * Reads one rcmt revision element into flat fields and writes those fields back as a self-closing
 * rcmt element. Parse runs only from the internal reader constructor. It takes each attribute from
 * the current element and converts the boolean and integer ones. It then moves the reader forward
 * until it stands on the element's end tag, or leaves it in place when the element is empty. The
 * integer fields use -1 and action uses RevisionAction.None to mean "not given", so a value
 * missing on read is also left out by ToString. Clone copies every field into a new instance.
 */
namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionCellComment
    {
        private RevisionAction action = RevisionAction.None;
        private bool alwaysShowComment;
        private string author;
        private string cell;
        private string guid;
        private bool isHiddenColumn;
        private bool isHiddenRow;
        /// <summary>
        /// -1 marks the length as absent; ToString writes newLength only when the value is 0 or
        /// more. originalCommentLength and sheetID follow the same rule.
        /// </summary>
        private int newCommentLength = -1;
        private bool isOldComment;
        private int originalCommentLength = -1;
        private int sheetID = -1;

        /// <summary>
        /// Leaves every field at its default, so ToString on a fresh instance gives
        /// "&lt;rcmt/&gt;".
        /// </summary>
        public RevisionCellComment()
        {

        }

        /// <summary>
        /// Expects the reader on the rcmt start tag, because the attributes are read from whatever
        /// node is current.
        /// </summary>
        internal RevisionCellComment(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Local name that ends the skip loop, matched together with the Util.S namespace URI.
            string endName = "rcmt";

            author = reader.XmlReader.GetAttribute("author");
            cell = reader.XmlReader.GetAttribute("cell");
            guid = reader.XmlReader.GetAttribute("guid");
            string actionAttval = reader.XmlReader.GetAttribute("action");
            string alwaysShowAttval = reader.XmlReader.GetAttribute("alwaysShow");
            string hiddenColumnAttval = reader.XmlReader.GetAttribute("hiddenColumn");
            string hiddenRowAttval = reader.XmlReader.GetAttribute("hiddenRow");
            string newLengthAttval = reader.XmlReader.GetAttribute("newLength");
            string oldAttval = reader.XmlReader.GetAttribute("old");
            string oldLengthAttval = reader.XmlReader.GetAttribute("oldLength");
            string sheetIdAttval = reader.XmlReader.GetAttribute("sheetId");

            // A missing (null) or empty attribute leaves the field at its default, so action=""
            // reads the same as having no action attribute.
            if (actionAttval != null && actionAttval.Length > 0)
            {
                action = SpreadsheetEnumUtil.ParseRevisionAction(actionAttval);
            }

            if (alwaysShowAttval != null && alwaysShowAttval.Length > 0)
            {
                alwaysShowComment = SpreadsheetEnumUtil.ParseBoolean(alwaysShowAttval);
            }

            if (hiddenColumnAttval != null && hiddenColumnAttval.Length > 0)
            {
                isHiddenColumn = SpreadsheetEnumUtil.ParseBoolean(hiddenColumnAttval);
            }

            if (hiddenRowAttval != null && hiddenRowAttval.Length > 0)
            {
                isHiddenRow = SpreadsheetEnumUtil.ParseBoolean(hiddenRowAttval);
            }

            if (newLengthAttval != null && newLengthAttval.Length > 0)
            {
                // int.Parse throws on text that is not a whole number or lies outside Int32 range,
                // and that exception escapes the constructor.
                newCommentLength = int.Parse(newLengthAttval);
            }

            if (oldAttval != null && oldAttval.Length > 0)
            {
                isOldComment = SpreadsheetEnumUtil.ParseBoolean(oldAttval);
            }

            if (oldLengthAttval != null && oldLengthAttval.Length > 0)
            {
                originalCommentLength = int.Parse(oldLengthAttval);
            }

            if (sheetIdAttval != null && sheetIdAttval.Length > 0)
            {
                sheetID = int.Parse(sheetIdAttval);
            }

            // For an empty element the first check succeeds at once and no Read happens. Otherwise
            // each Read moves one node forward, passing over any content, until the rcmt end tag
            // is current. For example, <rcmt ...></rcmt> takes exactly one Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A field-by-field copy. Strings are immutable, so setting Author on one copy does not
        /// change the other.
        /// </summary>
        public RevisionCellComment Clone()
        {
            RevisionCellComment copy = new RevisionCellComment();

            copy.action = this.action;
            copy.alwaysShowComment = this.alwaysShowComment;
            copy.author = this.author;
            copy.cell = this.cell;
            copy.guid = this.guid;
            copy.isHiddenColumn = this.isHiddenColumn;
            copy.isHiddenRow = this.isHiddenRow;
            copy.newCommentLength = this.newCommentLength;
            copy.isOldComment = this.isOldComment;
            copy.originalCommentLength = this.originalCommentLength;
            copy.sheetID = this.sheetID;

            return copy;
        }

        /// <summary>
        /// Attributes are appended in a fixed order (sheetId, cell, guid, action, the four flags,
        /// author, oldLength, newLength), which need not match the input order. Flags appear only
        /// when true, as "1". Example: SheetID 2 and IsHiddenRow true, with all else default, gives
        /// &lt;rcmt sheetId="2" hiddenRow="1"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Any negative value is omitted, so a SheetID of -5 writes nothing, the same as the -1
            // default.
            if (sheetID > -1)
            {
                attributes += " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (cell != null)
            {
                // Text values go through Util.EncodeEscapeCharacters before being placed between
                // the quotes; numbers and flags are written directly.
                attributes += " cell=\"" + Util.EncodeEscapeCharacters(cell) + "\"";
            }

            if (guid != null)
            {
                attributes += " guid=\"" + Util.EncodeEscapeCharacters(guid) + "\"";
            }

            if (action != RevisionAction.None)
            {
                // The enum-to-text overload of ParseRevisionAction produces the attribute value,
                // reversing the text-to-enum conversion used in Parse.
                attributes += " action=\"" + SpreadsheetEnumUtil.ParseRevisionAction(action) + "\"";
            }

            if (alwaysShowComment)
            {
                attributes += " alwaysShow=\"1\"";
            }

            if (isOldComment)
            {
                attributes += " old=\"1\"";
            }

            if (isHiddenRow)
            {
                attributes += " hiddenRow=\"1\"";
            }

            if (isHiddenColumn)
            {
                attributes += " hiddenColumn=\"1\"";
            }

            if (author != null)
            {
                attributes += " author=\"" + Util.EncodeEscapeCharacters(author) + "\"";
            }

            if (originalCommentLength > -1)
            {
                attributes += " oldLength=\"" + originalCommentLength.ToString() + "\"";
            }

            if (newCommentLength > -1)
            {
                attributes += " newLength=\"" + newCommentLength.ToString() + "\"";
            }

            return "<rcmt" + attributes + "/>";
        }

        /// <summary>
        /// Setters in this class store values without checks; the sentinel and null rules are
        /// applied only when ToString writes.
        /// </summary>
        public RevisionAction Action
        {
            get { return action; }
            set { action = value; }
        }

        public bool AlwaysShowComment
        {
            get { return alwaysShowComment; }
            set { alwaysShowComment = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Cell
        {
            get { return cell; }
            set { cell = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public bool IsHiddenColumn
        {
            get { return isHiddenColumn; }
            set { isHiddenColumn = value; }
        }

        public bool IsHiddenRow
        {
            get { return isHiddenRow; }
            set { isHiddenRow = value; }
        }

        public int NewCommentLength
        {
            get { return newCommentLength; }
            set { newCommentLength = value; }
        }

        public bool IsOldComment
        {
            get { return isOldComment; }
            set { isOldComment = value; }
        }

        public int OriginalCommentLength
        {
            get { return originalCommentLength; }
            set { originalCommentLength = value; }
        }

        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }
    }
}
