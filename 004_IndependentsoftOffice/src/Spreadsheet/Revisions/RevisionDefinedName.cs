/*
 * Carries one rdn element. It pairs many properties with an old counterpart: comment, custom menu
 * text, description, help, status bar, function flag and group, hidden flag, shortcut key, and the
 * formula and oldFormula child elements. It also holds name, localSheetId, customView and the
 * revision id and flags, which have no old counterpart. Parse copies text attributes straight
 * through and converts the flag, group and number attributes. It then walks the element's nodes,
 * picking up the two formula children, until the rdn end tag. ToString writes each value beside
 * its old counterpart and emits the formulas as child elements. Clone copies every field by
 * assignment.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionDefinedName
    {
        /// <summary>
        /// formula and oldFormula come from child elements rather than attributes, and ToString
        /// writes them inside the rdn body.
        /// </summary>
        private string formula;
        private string comment;
        private string customMenuText;
        private string description;
        private bool isCustomView;
        private bool isFunction;
        /// <summary>
        /// None means no group; ToString then leaves functionGroupId out. oldFunctionGroup follows
        /// the same rule for oldFunctionGroupId.
        /// </summary>
        private FunctionGroupCategory functionGroup = FunctionGroupCategory.None;
        private string help;
        private bool isHidden;
        /// <summary>
        /// -1 marks localSheetID as absent; oldShortcutKey, revisionID and shortcutKey use the same
        /// convention.
        /// </summary>
        private int localSheetID = -1;
        private string name;
        private string oldFormula;
        private string oldComment;
        private string oldCustomMenuText;
        private string oldDescription;
        private bool isOldFunction;
        private FunctionGroupCategory oldFunctionGroup = FunctionGroupCategory.None;
        private string oldHelp;
        private bool isOldHidden;
        private int oldShortcutKey = -1;
        private string oldStatusBar;
        private bool revisionUndoRejected = false;
        private int revisionID = -1;
        private int shortcutKey = -1;
        private string statusBar;
        private bool revisionFromRejection = false;

        public RevisionDefinedName()
        {

        }

        /// <summary>
        /// Expects the reader on the rdn start tag, since every attribute is read from the current
        /// node.
        /// </summary>
        internal RevisionDefinedName(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "rdn";

            // Text attributes are stored as GetAttribute returns them: null when absent, and an
            // empty string kept as empty. Because ToString checks only for null, an empty value is
            // written back as an empty attribute.
            comment = reader.XmlReader.GetAttribute("comment");
            customMenuText = reader.XmlReader.GetAttribute("customMenu");
            description = reader.XmlReader.GetAttribute("description");
            name = reader.XmlReader.GetAttribute("name");
            oldComment = reader.XmlReader.GetAttribute("oldComment");
            oldCustomMenuText = reader.XmlReader.GetAttribute("oldCustomMenu");
            oldDescription = reader.XmlReader.GetAttribute("oldDescription");
            oldHelp = reader.XmlReader.GetAttribute("oldHelp");
            oldStatusBar = reader.XmlReader.GetAttribute("oldStatusBar");
            statusBar = reader.XmlReader.GetAttribute("statusBar");
            string customViewAttval = reader.XmlReader.GetAttribute("customView");
            string functionAttval = reader.XmlReader.GetAttribute("function");
            string functionGroupIdAttval = reader.XmlReader.GetAttribute("functionGroupId");
            string helpAttval = reader.XmlReader.GetAttribute("help");
            string hiddenAttval = reader.XmlReader.GetAttribute("hidden");
            string localSheetIdAttval = reader.XmlReader.GetAttribute("localSheetId");
            string oldFunctionAttval = reader.XmlReader.GetAttribute("oldFunction");
            string oldFunctionGroupIdAttval = reader.XmlReader.GetAttribute("oldFunctionGroupId");
            string oldHiddenAttval = reader.XmlReader.GetAttribute("oldHidden");
            string oldShortcutKeyAttval = reader.XmlReader.GetAttribute("oldShortcutKey");
            string rAAttval = reader.XmlReader.GetAttribute("ra");
            string rIdAttval = reader.XmlReader.GetAttribute("rId");
            string shortcutKeyAttval = reader.XmlReader.GetAttribute("shortcutKey");
            string uAAttval = reader.XmlReader.GetAttribute("ua");

            // Flag attributes are converted only when present and non-empty; otherwise the flag
            // stays false.
            if (customViewAttval != null && customViewAttval.Length > 0)
            {
                isCustomView = SpreadsheetEnumUtil.ParseBoolean(customViewAttval);
            }

            if (functionAttval != null && functionAttval.Length > 0)
            {
                isFunction = SpreadsheetEnumUtil.ParseBoolean(functionAttval);
            }

            // Text is converted by the text-to-enum overload of ParseFunctionGroupCategory; a
            // missing or empty attribute keeps None.
            if (functionGroupIdAttval != null && functionGroupIdAttval.Length > 0)
            {
                functionGroup = SpreadsheetEnumUtil.ParseFunctionGroupCategory(functionGroupIdAttval);
            }

            // Only null is skipped here, so help="" is stored as an empty string and round-trips
            // as help="", the same as the directly assigned text attributes.
            if (helpAttval != null)
            {
                help = helpAttval;
            }

            if (hiddenAttval != null && hiddenAttval.Length > 0)
            {
                isHidden = SpreadsheetEnumUtil.ParseBoolean(hiddenAttval);
            }

            // int.Parse throws on non-numeric text or values outside Int32 range, and the
            // exception escapes the constructor.
            if (localSheetIdAttval != null && localSheetIdAttval.Length > 0)
            {
                localSheetID = int.Parse(localSheetIdAttval);
            }

            if (oldFunctionAttval != null && oldFunctionAttval.Length > 0)
            {
                isOldFunction = SpreadsheetEnumUtil.ParseBoolean(oldFunctionAttval);
            }

            if (oldFunctionGroupIdAttval != null && oldFunctionGroupIdAttval.Length > 0)
            {
                oldFunctionGroup = SpreadsheetEnumUtil.ParseFunctionGroupCategory(oldFunctionGroupIdAttval);
            }

            if (oldHiddenAttval != null && oldHiddenAttval.Length > 0)
            {
                isOldHidden = SpreadsheetEnumUtil.ParseBoolean(oldHiddenAttval);
            }

            if (oldShortcutKeyAttval != null && oldShortcutKeyAttval.Length > 0)
            {
                oldShortcutKey = int.Parse(oldShortcutKeyAttval);
            }

            // ra maps to revisionUndoRejected and ua to revisionFromRejection, and ToString writes
            // them back under the same names.
            if (rAAttval != null && rAAttval.Length > 0)
            {
                revisionUndoRejected = SpreadsheetEnumUtil.ParseBoolean(rAAttval);
            }

            if (rIdAttval != null && rIdAttval.Length > 0)
            {
                revisionID = int.Parse(rIdAttval);
            }

            if (shortcutKeyAttval != null && shortcutKeyAttval.Length > 0)
            {
                shortcutKey = int.Parse(shortcutKeyAttval);
            }

            if (uAAttval != null && uAAttval.Length > 0)
            {
                revisionFromRejection = SpreadsheetEnumUtil.ParseBoolean(uAAttval);
            }

            // On the first pass the current node is rdn itself, which matches neither formula
            // name; an empty rdn then ends the loop immediately.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Stores whatever reader.ReadString returns for this element. If several
                    // formula children appear, the last one wins; oldFormula behaves the same way.
                    formula = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oldFormula" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    oldFormula = reader.ReadString();
                }

                // Only the rdn end tag, or an empty rdn, in Util.S stops the loop. Every other
                // node, including unknown children, is passed over by the Read below.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each of the fields is copied by assignment. All are strings, bools, ints or enums, so
        /// changing a property on the copy does not change the original.
        /// </summary>
        public RevisionDefinedName Clone()
        {
            RevisionDefinedName copy = new RevisionDefinedName();

            copy.comment = this.comment;
            copy.customMenuText = this.customMenuText;
            copy.description = this.description;
            copy.isCustomView = this.isCustomView;
            copy.isFunction = this.isFunction;
            copy.functionGroup = this.functionGroup;
            copy.help = this.help;
            copy.isHidden = this.isHidden;
            copy.localSheetID = this.localSheetID;
            copy.name = this.name;
            copy.oldComment = this.oldComment;
            copy.oldCustomMenuText = this.oldCustomMenuText;
            copy.oldDescription = this.oldDescription;
            copy.isOldFunction = this.isOldFunction;
            copy.oldFunctionGroup = this.oldFunctionGroup;
            copy.oldHelp = this.oldHelp;
            copy.isOldHidden = this.isOldHidden;
            copy.oldShortcutKey = this.oldShortcutKey;
            copy.oldStatusBar = this.oldStatusBar;
            copy.revisionUndoRejected = this.revisionUndoRejected;
            copy.revisionID = this.revisionID;
            copy.shortcutKey = this.shortcutKey;
            copy.statusBar = this.statusBar;
            copy.revisionFromRejection = this.revisionFromRejection;
            copy.formula = this.formula;
            copy.oldFormula = this.oldFormula;

            return copy;
        }

        /// <summary>
        /// Attributes follow a fixed order: rId, ua, ra, localSheetId, customView and name come
        /// first, then each property followed by its old value, ending with comment and oldComment.
        /// Example: RevisionID 7, LocalSheetID 0 and IsHidden true, with nothing else set, gives
        /// &lt;rdn rId="7" localSheetId="0" hidden="1"&gt;&lt;/rdn&gt;.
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
                attributes += " ua=\"1\"";
            }

            if (revisionUndoRejected)
            {
                attributes += " ra=\"1\"";
            }

            // 0 is written because only negative ids are left out; the default -1 produces no
            // localSheetId attribute.
            if (localSheetID > -1)
            {
                attributes += " localSheetId=\"" + localSheetID.ToString() + "\"";
            }

            if (isCustomView)
            {
                attributes += " customView=\"1\"";
            }

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (isFunction)
            {
                attributes += " function=\"1\"";
            }

            if (isOldFunction)
            {
                attributes += " oldFunction=\"1\"";
            }

            // The enum-to-text overload of ParseFunctionGroupCategory gives the attribute value,
            // reversing the conversion done in Parse.
            if (functionGroup != FunctionGroupCategory.None)
            {
                attributes += " functionGroupId=\"" + SpreadsheetEnumUtil.ParseFunctionGroupCategory(functionGroup) + "\"";
            }

            if (oldFunctionGroup != FunctionGroupCategory.None)
            {
                attributes += " oldFunctionGroupId=\"" + SpreadsheetEnumUtil.ParseFunctionGroupCategory(oldFunctionGroup) + "\"";
            }

            // Shortcut keys are written as their integer value, and only when not negative.
            if (shortcutKey > -1)
            {
                attributes += " shortcutKey=\"" + shortcutKey.ToString() + "\"";
            }

            if (oldShortcutKey > -1)
            {
                attributes += " oldShortcutKey=\"" + oldShortcutKey.ToString() + "\"";
            }

            if (isHidden)
            {
                attributes += " hidden=\"1\"";
            }

            if (isOldHidden)
            {
                attributes += " oldHidden=\"1\"";
            }

            if (customMenuText != null)
            {
                // Text attributes pass through Util.EncodeEscapeCharacters before quoting; a null
                // value writes nothing, but an empty string still writes the attribute.
                attributes += " customMenu=\"" + Util.EncodeEscapeCharacters(customMenuText) + "\"";
            }

            if (oldCustomMenuText != null)
            {
                attributes += " oldCustomMenu=\"" + Util.EncodeEscapeCharacters(oldCustomMenuText) + "\"";
            }

            if (description != null)
            {
                attributes += " description=\"" + Util.EncodeEscapeCharacters(description) + "\"";
            }

            if (oldDescription != null)
            {
                attributes += " oldDescription=\"" + Util.EncodeEscapeCharacters(oldDescription) + "\"";
            }

            if (help != null)
            {
                attributes += " help=\"" + Util.EncodeEscapeCharacters(help) + "\"";
            }

            if (oldHelp != null)
            {
                attributes += " oldHelp=\"" + Util.EncodeEscapeCharacters(oldHelp) + "\"";
            }

            if (statusBar != null)
            {
                attributes += " statusBar=\"" + Util.EncodeEscapeCharacters(statusBar) + "\"";
            }

            if (oldStatusBar != null)
            {
                attributes += " oldStatusBar=\"" + Util.EncodeEscapeCharacters(oldStatusBar) + "\"";
            }

            if (comment != null)
            {
                attributes += " comment=\"" + Util.EncodeEscapeCharacters(comment) + "\"";
            }

            if (oldComment != null)
            {
                attributes += " oldComment=\"" + Util.EncodeEscapeCharacters(oldComment) + "\"";
            }

            // The rdn body always gets an explicit end tag, even when both formulas are null.
            string inner = "<rdn" + attributes + ">";

            if (formula != null)
            {
                // Formula text is passed through Util.EncodeEscapeCharacters. The child tags, like
                // rdn itself, carry no namespace prefix.
                inner += "<formula>" + Util.EncodeEscapeCharacters(formula) + "</formula>";
            }

            if (oldFormula != null)
            {
                inner += "<oldFormula>" + Util.EncodeEscapeCharacters(oldFormula) + "</oldFormula>";
            }

            inner += "</rdn>";

            return inner;
        }

        /// <summary>
        /// Setters store values without checks; the sentinel and null rules apply only when
        /// ToString writes.
        /// </summary>
        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public string OldFormula
        {
            get { return oldFormula; }
            set { oldFormula = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public string CustomMenuText
        {
            get { return customMenuText; }
            set { customMenuText = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool IsCustomView
        {
            get { return isCustomView; }
            set { isCustomView = value; }
        }

        public bool IsFunction
        {
            get { return isFunction; }
            set { isFunction = value; }
        }

        public FunctionGroupCategory FunctionGroup
        {
            get { return functionGroup; }
            set { functionGroup = value; }
        }

        public string Help
        {
            get { return help; }
            set { help = value; }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        public int LocalSheetID
        {
            get { return localSheetID; }
            set { localSheetID = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string OldComment
        {
            get { return oldComment; }
            set { oldComment = value; }
        }

        public string OldCustomMenuText
        {
            get { return oldCustomMenuText; }
            set { oldCustomMenuText = value; }
        }

        public string OldDescription
        {
            get { return oldDescription; }
            set { oldDescription = value; }
        }

        public bool IsOldFunction
        {
            get { return isOldFunction; }
            set { isOldFunction = value; }
        }

        public FunctionGroupCategory OldFunctionGroup
        {
            get { return oldFunctionGroup; }
            set { oldFunctionGroup = value; }
        }

        public string OldHelp
        {
            get { return oldHelp; }
            set { oldHelp = value; }
        }

        public bool IsOldHidden
        {
            get { return isOldHidden; }
            set { isOldHidden = value; }
        }

        public int OldShortcutKey
        {
            get { return oldShortcutKey; }
            set { oldShortcutKey = value; }
        }

        public string OldStatusBar
        {
            get { return oldStatusBar; }
            set { oldStatusBar = value; }
        }

        public bool RevisionUndoRejected
        {
            get { return revisionUndoRejected; }
            set { revisionUndoRejected = value; }
        }

        public int RevisionID
        {
            get { return revisionID; }
            set { revisionID = value; }
        }

        public int ShortcutKey
        {
            get { return shortcutKey; }
            set { shortcutKey = value; }
        }

        public string StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; }
        }

        public bool RevisionFromRejection
        {
            get { return revisionFromRejection; }
            set { revisionFromRejection = value; }
        }
    }
}
