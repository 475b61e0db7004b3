/*
 * Represents one defined name of a workbook: its name, its body text and optional descriptive and
 * behavioural attributes. The internal constructor reads these from an InternalXmlReader on a
 * definedName start element. It takes the attributes first and the body text next, then advances
 * to the element's end. ToString rebuilds the element from the fields, and Clone copies every
 * field. A null string, a false boolean, FunctionGroupCategory.None or a localSheetID of -1 marks
 * a value as unset, and ToString omits each of them.
 */
using System.Xml;
using System.Xml.Serialization;
namespace Independentsoft.Office.Spreadsheet
{
	public class DefinedName
	{
        /// <summary>
        /// Leaves every field unset; a name attribute is written only after Name is given a
        /// non-null value.
        /// </summary>
        public DefinedName()
        {

        }

        /// <summary>
        /// Sets only the name; all other fields keep their unset defaults.
        /// </summary>
        public DefinedName(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The reader must be on the definedName start element, since Parse reads that node's
        /// attributes before anything else.
        /// </summary>
        internal DefinedName(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName                  = "definedName";
            // Attributes are taken here, while the reader is still on the start element and before
            // ReadString consumes the content.
            string commentValue               = reader.XmlReader.GetAttribute("comment");
            string customMenuValue            = reader.XmlReader.GetAttribute("customMenu");
            string descriptionValue           = reader.XmlReader.GetAttribute("description");
            string functionValue              = reader.XmlReader.GetAttribute("function");
            string functionGroupIdValue       = reader.XmlReader.GetAttribute("functionGroupId");
            string helpValue                  = reader.XmlReader.GetAttribute("help");
            string hiddenValue                = reader.XmlReader.GetAttribute("hidden");
            string localSheetIdValue          = reader.XmlReader.GetAttribute("localSheetId");
            string nameValue                  = reader.XmlReader.GetAttribute("name");
            string publishToServerValue       = reader.XmlReader.GetAttribute("publishToServer");
            string shortcutKeyValue           = reader.XmlReader.GetAttribute("shortcutKey");
            string statusBarValue             = reader.XmlReader.GetAttribute("statusBar");
            string vbProcedureValue           = reader.XmlReader.GetAttribute("vbProcedure");
            string workbookParameterValue     = reader.XmlReader.GetAttribute("workbookParameter");
            string xlmValue                   = reader.XmlReader.GetAttribute("xlm");

            // Text attributes are kept whenever they are present, even as empty strings; booleans,
            // the function group and localSheetId are parsed only when non-empty.
            if(commentValue != null)
            {
                comment = commentValue;
            }

            // The customMenu attribute is stored in customMenuText and written back under the
            // customMenu attribute name.
            if(customMenuValue != null)
            {
                customMenuText = customMenuValue;
            }

            if(descriptionValue != null)
            {
                description = descriptionValue;
            }

            if(functionValue != null && functionValue.Length > 0)
            {
                isFunction = SpreadsheetEnumUtil.ParseBoolean(functionValue);
            }

            if (functionGroupIdValue != null && functionGroupIdValue.Length > 0)
            {
                // functionGroupId is converted to a FunctionGroupCategory by SpreadsheetEnumUtil;
                // an absent or empty value leaves None.
                functionGroup = SpreadsheetEnumUtil.ParseFunctionGroupCategory(functionGroupIdValue);
            }

            if(helpValue != null)
            {
                help = helpValue;
            }

            if(hiddenValue != null && hiddenValue.Length > 0)
            {
                isHidden = SpreadsheetEnumUtil.ParseBoolean(hiddenValue);
            }

            if(localSheetIdValue != null && localSheetIdValue.Length > 0)
            {
                // int.Parse throws on text that is not an integer; an absent or empty localSheetId
                // keeps -1, which ToString treats as absent.
                localSheetID = int.Parse(localSheetIdValue);
            }

            if(nameValue != null)
            {
                name = nameValue;
            }

            if(publishToServerValue != null && publishToServerValue.Length > 0)
            {
                publishToServer = SpreadsheetEnumUtil.ParseBoolean(publishToServerValue);
            }

            if(shortcutKeyValue != null)
            {
                shortcutKey = shortcutKeyValue;
            }

            if(statusBarValue != null)
            {
                statusBar = statusBarValue;
            }

            // vbProcedure and xlm are stored in isProcedure and isExternalFunction; the field
            // names differ from the attribute names.
            if(vbProcedureValue != null && vbProcedureValue.Length > 0)
            {
                isProcedure = SpreadsheetEnumUtil.ParseBoolean(vbProcedureValue);
            }

            if (workbookParameterValue != null && workbookParameterValue.Length > 0)
            {
                isWorkbookParameter = SpreadsheetEnumUtil.ParseBoolean(workbookParameterValue);
            }

            if(xlmValue != null && xlmValue.Length > 0)
            {
                isExternalFunction = SpreadsheetEnumUtil.ParseBoolean(xlmValue);
            }

            // The element's text becomes body, read through InternalXmlReader.ReadString once all
            // attributes have been taken.
            body = reader.ReadString();

            // Advances until the closing definedName node in the spreadsheet namespace, or stops
            // at once if the reader is already on it or on an empty definedName element, so the
            // caller resumes from the end of this element.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a field-by-field copy. Every field is a string, bool, int or enum, so a later
        /// change to either object's properties stays separate.
        /// </summary>
        public DefinedName Clone()
        {
            DefinedName definedName        = new DefinedName();
            definedName.comment            = this.comment;
            definedName.customMenuText     = this.customMenuText;
            definedName.description        = this.description;
            definedName.isFunction         = this.isFunction;
            definedName.functionGroup      = this.functionGroup;
            definedName.help               = this.help;
            definedName.isHidden           = this.isHidden;
            definedName.localSheetID       = this.localSheetID;
            definedName.name               = this.name;
            definedName.publishToServer    = this.publishToServer;
            definedName.shortcutKey        = this.shortcutKey;
            definedName.statusBar          = this.statusBar;
            definedName.isProcedure        = this.isProcedure;	
            definedName.isWorkbookParameter = this.isWorkbookParameter;	
            definedName.isExternalFunction = this.isExternalFunction;	
            definedName.body               = this.body;

            return definedName;
        }

        /// <summary>
        /// Writes the attributes in a fixed order starting with name, whatever order they had in
        /// the source. Free-text attributes and the body go through Util.EncodeEscapeCharacters,
        /// and a boolean appears only when true, as "1". For example, new DefinedName("Total") with
        /// LocalSheetID = 0, IsHidden = true and no body gives &lt;definedName name="Total"
        /// localSheetId="0" hidden="1"&gt;&lt;/definedName&gt;.
        /// </summary>
        public override string ToString()
        {
            string definedNameAttributes = "";
            string tagName               = "definedName";
           
            if(name != null)
            {
                definedNameAttributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (comment != null)
            {
                definedNameAttributes += " comment=\"" + Util.EncodeEscapeCharacters(comment) + "\"";
            }

            if (customMenuText != null)
            {
                definedNameAttributes += " customMenu=\"" + Util.EncodeEscapeCharacters(customMenuText) + "\"";
            }

            if (description != null)
            {
                definedNameAttributes += " description=\"" + Util.EncodeEscapeCharacters(description) + "\"";
            }

            if (help != null)
            {
                definedNameAttributes += " help=\"" + Util.EncodeEscapeCharacters(help) + "\"";
            }

            if (statusBar != null)
            {
                definedNameAttributes += " statusBar=\"" + Util.EncodeEscapeCharacters(statusBar) + "\"";
            }

            // Any sheet index from 0 upward is written; -1 and any other negative value are
            // omitted.
            if(localSheetID > -1)
            {
                definedNameAttributes += " localSheetId=\"" + localSheetID.ToString() + "\"";
            }

            if (isHidden)
            {
                definedNameAttributes += " hidden=\"1\"";
            }

            if (isFunction)
            {
                definedNameAttributes += " function=\"1\"";
            }

            if (isProcedure)
            {
                definedNameAttributes += " vbProcedure=\"1\"";
            }

            if (isExternalFunction)
            {
                definedNameAttributes += " xlm=\"1\"";
            }

            // SpreadsheetEnumUtil.ParseFunctionGroupCategory turns the enum back into attribute
            // text, mirroring its use in Parse.
            if (functionGroup != FunctionGroupCategory.None)
            {
                definedNameAttributes += " functionGroupId=\"" + SpreadsheetEnumUtil.ParseFunctionGroupCategory(functionGroup) + "\"";
            }

            if (shortcutKey != null)
            {
                definedNameAttributes += " shortcutKey=\"" + shortcutKey + "\"";
            }

            if (publishToServer)
            {
                definedNameAttributes += " publishToServer=\"1\"";
            }

            if (isWorkbookParameter)
            {
                definedNameAttributes += " workbookParameter=\"1\"";
            }

            // A separate closing tag is always written, so a null body produces an element with
            // empty content between its start and end tags.
            string xml = "<" + tagName + definedNameAttributes + ">";
            if(body != null)
            {
                xml += Util.EncodeEscapeCharacters(body);
            }
            xml += "</" + tagName + ">";

            return xml;
        }
        

        private string comment;
        private string customMenuText;
        private string description;
        private bool isFunction;
        private FunctionGroupCategory functionGroup = FunctionGroupCategory.None;
        private string help;
        private bool isHidden;
        /// <summary>
        /// -1 marks that no localSheetId was given; Parse leaves it for an absent or empty
        /// attribute, and ToString skips it.
        /// </summary>
        private int localSheetID = -1;
        private string name;
        private bool publishToServer;
        private string shortcutKey;
        private string statusBar;
        private bool isProcedure;
        private bool isWorkbookParameter;
        private bool isExternalFunction;
        /// <summary>
        /// Text content of the element; null is the unset value, and both null and an empty string
        /// write nothing between the tags.
        /// </summary>
        private string body;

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

        public bool PublishToServer
        {
            get { return publishToServer; }
            set { publishToServer = value; }
        }

        public string ShortcutKey
        {
            get { return shortcutKey; }
            set { shortcutKey = value; }
        }

        public string StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; }
        }
        
        public bool IsProcedure
        {
            get { return isProcedure; }
            set { isProcedure = value; }
        }

        public bool IsWorkbookParameter
        {
            get { return isWorkbookParameter; }
            set { isWorkbookParameter = value; }
        }

        public bool IsExternalFunction
        {
            get { return isExternalFunction; }
            set { isExternalFunction = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }
    }
}
