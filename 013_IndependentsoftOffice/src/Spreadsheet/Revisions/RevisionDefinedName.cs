using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Tables;
using Independentsoft.Office.Serialization;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents a revision for the addition, deletion or modification of a defined name in a workbook.
    /// </summary>
    public class RevisionDefinedName
    {
       /// <summary>
       /// Gets or sets the formula attribute of the defined name formula.
       /// </summary>        
        public string Formula 
        { 
           get{ return formula;}
           set{ formula = value;}
        }

        /// <summary>
        /// Gets or sets the old formula.
        /// </summary>
        public string OldFormula
        {
            get { return oldFormula; }
            set { oldFormula = value; }
        }

        /// <summary>
        /// Gets or sets the comment of the defined name.
        /// </summary>        
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Gets or sets the custom menu text.
        /// </summary>        
        public string CustomMenuText
        {
            get { return customMenuText; }
            set { customMenuText = value; }
        }

        /// <summary>
        /// Gets or sets the description of the defined name.
        /// </summary>        
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the defined name belongs to a custom view.
        /// </summary>        
        public bool IsCustomView
        {
            get { return isCustomView; }
            set { isCustomView = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines if a new defined name added is a user-defined function or not.
        /// </summary>        
        public bool IsFunction
        {
            get { return isFunction; }
            set { isFunction = value; }
        }

        /// <summary>
        /// Gets or sets the group name for the function.
        /// </summary>        
        public FunctionGroupCategory FunctionGroup
        {
            get { return functionGroup; }
            set { functionGroup = value; }
        }

        /// <summary>
        /// Gets or sets the help topic to display for the user-defined function.
        /// </summary>        
        public string Help
        {
            get { return help; }
            set { help = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the defined name is hidden.
        /// </summary>        
        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        /// <summary>
        /// Gets or sets the sheet selector value for defined names.
        /// </summary>  
        public int LocalSheetID
        {
            get { return localSheetID; }
            set { localSheetID = value; }
        }

        /// <summary>
        /// Gets or sets the defined name's name.
        /// </summary>        
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the old comment.
        /// </summary> 
        public string OldComment
        {
            get { return oldComment; }
            set { oldComment = value; }
        }

        /// <summary>
        /// Gets or sets the old custom menu text.
        /// </summary> 
        public string OldCustomMenuText
        {
            get { return oldCustomMenuText; }
            set { oldCustomMenuText = value; }
        }

        /// <summary>
        /// Gets or sets the old description.
        /// </summary>         
        public string OldDescription
        {
            get { return oldDescription; }
            set { oldDescription = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines if the old defined name was a user-defined function or not.
        /// </summary>         
        public bool IsOldFunction
        {
            get { return isOldFunction; }
            set { isOldFunction = value; }
        }

        /// <summary>
        /// Gets or sets the group name for the old function.
        /// </summary> 
        public FunctionGroupCategory OldFunctionGroup
        {
            get { return oldFunctionGroup; }
            set { oldFunctionGroup = value; }
        }

        /// <summary>
        /// Gets or sets the old help topic to display for the user-defined function.
        /// </summary>         
        public string OldHelp
        {
            get { return oldHelp; }
            set { oldHelp = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the old defined name was hidden.
        /// </summary> 
        public bool IsOldHidden
        {
            get { return isOldHidden; }
            set { isOldHidden = value; }
        }

        /// <summary>
        /// Gets or sets the old shortcut key value.
        /// </summary> 
        public int OldShortcutKey
        {
            get { return oldShortcutKey; }
            set { oldShortcutKey = value; }
        }

        /// <summary>
        /// Gets or sets the old status bar.
        /// </summary>         
        public string OldStatusBar
        {
            get { return oldStatusBar; }
            set { oldStatusBar = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether revision was rejected/undone or not.
        /// </summary>
        public bool RevisionUndoRejected
        {
            get { return revisionUndoRejected; }
            set { revisionUndoRejected = value; }
        }

        /// <summary>
        /// Gets or sets the sequential ID.
        /// </summary>

        public int RevisionID
        {
            get { return revisionID; }
            set { revisionID = value; }
        }

        /// <summary>
        /// Gets or sets the shortcut key value.
        /// </summary> 
        public int ShortcutKey
        {
            get { return shortcutKey; }
            set { shortcutKey = value; }
        }

        /// <summary>
        /// Gets or sets the status bar.
        /// </summary>         
        public string StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether rejection or not.
        /// </summary>
        public bool RevisionFromRejection
        {
            get { return revisionFromRejection; }
            set { revisionFromRejection = value; }
        }

        private string comment;
        private string customMenuText;
        private string description;            
        private bool isCustomView;
        private bool isFunction;        
        private string help;       
        private bool isHidden;
        /// <summary>
        /// The value -1 means "not set" for localSheetID and both shortcut keys; ToString writes
        /// each only when it is above -1.
        /// </summary>
        private int localSheetID = -1;        
        private string name;
        private string oldComment;
        private string oldCustomMenuText;
        private string oldDescription;        
        private bool isOldFunction; 
        private string oldHelp;
        private bool isOldHidden; 
        private bool revisionUndoRejected;        
        private string formula;
        private string oldFormula;
        private bool revisionFromRejection;
        /// <summary>
        /// None means "no function group". ToString leaves fGroup or o_fGroup out when the value is
        /// None.
        /// </summary>
        private FunctionGroupCategory functionGroup = FunctionGroupCategory.None;
        private int oldShortcutKey = -1;
        private int revisionID = -1;
        private int shortcutKey = -1;
        private string statusBar;
        private string oldStatusBar;
        private FunctionGroupCategory oldFunctionGroup = FunctionGroupCategory.None;        

        /// <summary>
        /// Initializes a new instance of RevisionDefinedName class.
        /// </summary>
        public RevisionDefinedName()
        {

        }
       
        /// <summary>
        /// The reader must be positioned on the rdn start element. On return it sits on its end
        /// tag, or on the self-closing element itself.
        /// </summary>
        internal RevisionDefinedName(OpenXmlReader reader)
        {           
            Parse(reader);
        }

        private void Parse(OpenXmlReader reader)
        {
            string rangeName = "rdn";

            // All attributes are read before the loop because Read moves the reader off the start
            // tag. Plain string attributes are stored as returned, so a missing attribute leaves
            // the field null.
            if (reader.XmlReader.HasAttributes)
            {
                comment = reader.XmlReader.GetAttribute("cm");
                name = reader.XmlReader.GetAttribute("n");
                description = reader.XmlReader.GetAttribute("d");
                customMenuText = reader.XmlReader.GetAttribute("cmt");
                statusBar = reader.XmlReader.GetAttribute("stat");
                help = reader.XmlReader.GetAttribute("help");
                oldComment = reader.XmlReader.GetAttribute("o_cm");
                oldDescription = reader.XmlReader.GetAttribute("o_d");
                oldCustomMenuText = reader.XmlReader.GetAttribute("o_cmt");
                oldStatusBar = reader.XmlReader.GetAttribute("o_stat");
                oldHelp = reader.XmlReader.GetAttribute("o_help");                
                string customViewString = reader.XmlReader.GetAttribute("cv");
                string functionString = reader.XmlReader.GetAttribute("fun");
                string functionGroupString = reader.XmlReader.GetAttribute("fGroup");
                string hiddenString = reader.XmlReader.GetAttribute("hidden");
                string localSheetIDString = reader.XmlReader.GetAttribute("localSheetId");
                string oldIsFunctionString = reader.XmlReader.GetAttribute("o_fun");
                string oldFunctionGroupString = reader.XmlReader.GetAttribute("o_fGroup");
                string oldHiddenString = reader.XmlReader.GetAttribute("o_hidden");
                string undorejectedString = reader.XmlReader.GetAttribute("undorej");
                string revisionIDString = reader.XmlReader.GetAttribute("rId");
                string sShortCutKeyString = reader.XmlReader.GetAttribute("sShtCut");
                string oldShortCutKeyString = reader.XmlReader.GetAttribute("o_sShtCut");                
                string fromRejectionString = reader.XmlReader.GetAttribute("rcc");

                // Non-string attributes are converted only when present and non-empty; otherwise
                // the field keeps its default (false, -1 or None).
                if (customViewString != null && customViewString.Length > 0)
                {
                    isCustomView = Utils.ParseBoolean(customViewString);
                }

                if (functionString != null && functionString.Length > 0)
                {
                    isFunction = Utils.ParseBoolean(functionString);
                }

                if (functionGroupString != null && functionGroupString.Length > 0)
                {
                    functionGroup = Utils.ParseFunctionGroupCategory(functionGroupString);
                }

                if (hiddenString != null && hiddenString.Length > 0)
                {
                    isHidden = Utils.ParseBoolean(hiddenString);
                }

                if (localSheetIDString != null && localSheetIDString.Length > 0)
                {
                    // int.Parse throws on non-numeric or out-of-range text for localSheetId, rId
                    // and the shortcut keys; nothing here catches it.
                    localSheetID = int.Parse(localSheetIDString);
                }

                if (oldIsFunctionString != null && oldIsFunctionString.Length > 0)
                {
                    isOldFunction = Utils.ParseBoolean(oldIsFunctionString);
                }

                if (oldFunctionGroupString != null && oldFunctionGroupString.Length > 0)
                {
                    oldFunctionGroup = Utils.ParseFunctionGroupCategory(oldFunctionGroupString);
                }

                if (oldHiddenString != null && oldHiddenString.Length > 0)
                {
                    isOldHidden = Utils.ParseBoolean(oldHiddenString);
                }

                if (undorejectedString != null && undorejectedString.Length > 0)
                {
                    revisionUndoRejected = Utils.ParseBoolean(undorejectedString);
                }

                if (revisionIDString != null && revisionIDString.Length > 0)
                {
                    revisionID = int.Parse(revisionIDString);
                }

                if (sShortCutKeyString != null && sShortCutKeyString.Length > 0)
                {
                    shortcutKey = int.Parse(sShortCutKeyString);
                }

                if (oldShortCutKeyString != null && oldShortCutKeyString.Length > 0)
                {
                    oldShortcutKey = int.Parse(oldShortCutKeyString);
                }
                                
                if (fromRejectionString != null && fromRejectionString.Length > 0)
                {
                    revisionFromRejection = Utils.ParseBoolean(fromRejectionString);
                }
            }

            // Only the f and oldFormula children in the main namespace are stored; every other
            // node is stepped over until the rdn end is reached.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    // ReadElementContentAsString returns the element's text, and the reader ends
                    // up past that element's end tag.
                    formula = reader.ReadElementContentAsString();
                    continue;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oldFormula" && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    oldFormula = reader.ReadElementContentAsString();
                }

                // This stop check runs after the child checks, so on the first pass a self-closing
                // rdn ends the loop without reading into the sibling nodes.
                if (reader.XmlReader.LocalName == rangeName && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Create a new copy of this instance.
        /// </summary>
        /// <returns>A new copy of this instance.</returns>
        public RevisionDefinedName Clone()
        {
            // Every field is a string, bool, int or enum, so assigning each one gives a copy that
            // is fully independent of the original.
            RevisionDefinedName copy = new RevisionDefinedName();
            copy.comment = comment;
            copy.name = name;
            copy.description = description;
            copy.customMenuText = customMenuText;
            copy.statusBar = statusBar;
            copy.help = help;
            copy.oldComment = oldComment;
            copy.oldDescription = oldDescription;
            copy.oldCustomMenuText = oldCustomMenuText;
            copy.oldStatusBar = oldStatusBar;
            copy.oldHelp = oldHelp;
            copy.isCustomView = isCustomView;
            copy.isFunction = isFunction;
            copy.functionGroup = functionGroup;
            copy.isHidden = isHidden;
            copy.localSheetID = localSheetID;
            copy.isOldFunction = isOldFunction;
            copy.oldFunctionGroup = oldFunctionGroup;
            copy.isOldHidden = isOldHidden;
            copy.revisionUndoRejected = revisionUndoRejected;
            copy.revisionID = revisionID;
            copy.shortcutKey = shortcutKey;
            copy.oldShortcutKey = oldShortcutKey;            
            copy.revisionFromRejection = revisionFromRejection;
            copy.formula = formula;
            copy.oldFormula = oldFormula;

            return copy;
        }

        /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>String representation of object.</returns>
        
        public override string ToString()
        {
            // Attributes are written in a fixed order that does not depend on the input. Free-text
            // values are escaped, and numbers and flags are written as they are.
            string attributes = "";

            // rId is left out while revisionID is -1, for example on a new instance that has never
            // been assigned an ID.
            if (revisionID > -1)
            {
                attributes = attributes + " rId=\"" + revisionID.ToString() + "\"";
            }

            if (revisionFromRejection)
            {
                attributes = attributes + " rcc=\"1\"";
            }

            if (revisionUndoRejected)
            {
                attributes = attributes + " undorej=\"1\"";
            }

            if (localSheetID > -1)
            {
                attributes = attributes + " localSheetId=\"" + localSheetID.ToString() + "\"";
            }

            // Boolean attributes appear only when true, as "1". A false value is left out, and
            // reading treats a missing attribute as false.
            if (isCustomView)
            {
                attributes = attributes + " cv=\"1\"";
            }

            if (name != null)
            {
                attributes = attributes + " n=\"" + Utils.EscapeXml(name) + "\"";
            }

            if (isFunction)
            {
                attributes = attributes + " fun=\"1\"";
            }

            if (isOldFunction)
            {
                attributes = attributes + " o_fun=\"1\"";
            }

            if (functionGroup != FunctionGroupCategory.None)
            {
                attributes = attributes + " fGroup=\"" + Utils.ToString(functionGroup) + "\"";
            }

            if (oldFunctionGroup != FunctionGroupCategory.None)
            {
                attributes = attributes + " o_fGroup=\"" + Utils.ToString(oldFunctionGroup) + "\"";
            }

            // A shortcut key of 0 is written, because only values above -1 are emitted. Only the
            // default -1 is left out.
            if (shortcutKey > -1)
            {
                attributes = attributes + " sShtCut=\"" + shortcutKey.ToString() + "\"";
            }

            if (oldShortcutKey > -1)
            {
                attributes = attributes + " o_sShtCut=\"" + oldShortcutKey.ToString() + "\"";
            }

            if (isHidden)
            {
                attributes = attributes + " hidden=\"1\"";
            }

            if (isOldHidden)
            {
                attributes = attributes + " o_hidden=\"1\"";
            }

            // A null string is left out, but an empty string is still written as an empty
            // attribute, so null and "" stay distinct when the record is read back.
            if (customMenuText != null)
            {
                attributes = attributes + " cmt=\"" + Utils.EscapeXml(customMenuText) + "\"";
            }

            if (oldCustomMenuText != null)
            {
                attributes = attributes + " o_cmt=\"" + Utils.EscapeXml(oldCustomMenuText) + "\"";
            }

            if (description != null)
            {
                attributes = attributes + " d=\"" + Utils.EscapeXml(description) + "\"";
            }

            if (oldDescription != null)
            {
                attributes = attributes + " o_d=\"" + Utils.EscapeXml(oldDescription) + "\"";
            }

            if (help != null)
            {
                attributes = attributes + " help=\"" + Utils.EscapeXml(help) + "\"";
            }

            if (oldHelp != null)
            {
                attributes = attributes + " o_help=\"" + Utils.EscapeXml(oldHelp) + "\"";
            }

            if (statusBar != null)
            {
                attributes = attributes + " stat=\"" + Utils.EscapeXml(statusBar) + "\"";
            }

            if (oldStatusBar != null)
            {
                attributes = attributes + " o_stat=\"" + Utils.EscapeXml(oldStatusBar) + "\"";
            }

            if (comment != null)
            {
                attributes = attributes + " cm=\"" + Utils.EscapeXml(comment) + "\"";
            }

            if (oldComment != null)
            {
                attributes = attributes + " o_cm=\"" + Utils.EscapeXml(oldComment) + "\"";
            }

            // A full start and end tag is always written, even when there is neither a formula nor
            // an old formula.
            string xml = "<rdn" + attributes + ">";

            // A formula that is null is not written. An empty string produces an empty f element,
            // and reading it back yields an empty formula rather than null.
            if (formula != null)
            {
                xml = xml + "<f>" + Utils.EscapeXml(formula) + "</f>";
            }

            // oldFormula always comes after f, whatever order the elements had when they were
            // read.
            if (oldFormula != null)
            {
                xml = xml + "<oldFormula>" + Utils.EscapeXml(oldFormula) + "</oldFormula>";
            }

            xml = xml + "</rdn>";

            return xml;
        }        
    }
}
