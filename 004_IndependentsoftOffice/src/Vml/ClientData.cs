/*
 * Holds the spreadsheet client data attached to a VML shape: the anchor, the cell row and column,
 * form-control settings, formulas and script settings that live in the office:excel namespace. The
 * internal constructor fills the fields by walking the reader through the ClientData element's
 * children. It matches each child by local name and namespace URI and converts the child's text
 * with bool.Parse, int.Parse or a VmlEnumUtil parser. ToString writes the same fields back as
 * x-prefixed markup in one fixed order, leaving out every field that still holds its "unset"
 * value. Clone copies all fields into a new instance, and the typed Clone methods of the three
 * interfaces return that copy.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Each field starts out as an "unset" marker that ToString tests for before writing anything:
    /// false for flags, null for strings and the anchor, -1 for numbers, and None for enums. Parse
    /// and the property setters only ever replace these values. A field that is never touched
    /// therefore leaves no trace in the output.
    /// </summary>
    public class ClientData : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// Parsed from the Anchor child and written through its own ToString between SizeWithCells
        /// and Locked. Null means no Anchor element is read or written.
        /// </summary>
        private Anchor anchor;
        /// <summary>
        /// A flag is true only when its element was present. Parse sets it to true on sight and
        /// lets any element text override that through bool.Parse. ToString writes a true flag as
        /// an empty element and omits a false one.
        /// </summary>
        private bool autoFill;
        private bool autoLine;
        private bool autoSize;
        private bool autoScale;
        private bool camera;
        private bool cancelButton;
        private bool columnHidden;
        private bool dropdownColored;
        private bool dynamicDataExchangeLink;
        private bool defaultButton;
        private bool defaultSize;
        private bool macroDisabled;
        private bool dismissButton;
        private bool firstRadioButton;
        /// <summary>
        /// A null formula or text field is omitted on output. A non-null one, even an empty string,
        /// is written as an element whose content is escaped by Util.EncodeEscapeCharacters.
        /// </summary>
        private string linkedFormulaGroupBox;
        private string linkedFormula;
        private string customFunction;
        private string cameraSourceRange;
        private string listItemsSourceRange;
        private string textFormula;
        private bool helpButton;
        private bool horizontalScrollBar;
        private bool farEastAlignment;
        private string listBoxCallbackType;
        private string listItem;
        private bool locked;
        private bool lockText;
        private bool embeddedControl;
        private bool moveWithCells;
        private bool multiLine;
        private string multipleSelections;
        private bool disable3D;
        private bool disable3D2;
        private bool printObject;
        private bool recalculation;
        private bool rowHidden;
        private string htmlScriptAttributes;
        private string htmlScriptText;
        private bool passwordEdit;
        private bool sizeWithCells;
        private bool userInterfaceObject;
        private bool validID;
        private bool commentVisibility;
        private bool verticalScrollBar;

        /// <summary>
        /// A number counts as present only when it is greater than -1, so -1 and any other negative
        /// value mean "not written". Zero is a real value: a Row of 0 is emitted as
        /// &lt;x:Row&gt;0&lt;/x:Row&gt;.
        /// </summary>
        private int primaryKeyboardAccelerator = -1;
        private int secondaryKeyboardAccelerator = -1;
        /// <summary>
        /// None on any of these enums means the matching element, or the ObjectType attribute, is
        /// left out of ToString's output.
        /// </summary>
        private ClipboardFormatType clipboardFormat = ClipboardFormatType.None;
        private CheckBoxState checkBoxState = CheckBoxState.None;
        private int commentColumn = -1;
        private int dropdownMaximumLines = -1;
        private DropdownStyle dropdownStyle = DropdownStyle.None;
        private int scrollBarWidth = -1;
        private int scrollBarIncrement = -1;
        private int scrollBarMaximum = -1;
        private int scrollBarMinimum = -1;
        private int scrollBarPageIncrement = -1;
        private int commentRow = -1;
        private ScriptLanguage htmlScriptLanguage = ScriptLanguage.None;
        private ScriptLocation htmlScriptLocation = ScriptLocation.None;
        private int selectedEntry = -1;
        private SelectionType selectionType = SelectionType.None;
        private HorizontalTextAlignment horizontalTextAlignment = HorizontalTextAlignment.None;
        private VerticalTextAlignment verticalTextAlignment = VerticalTextAlignment.None;
        private int scrollBarPosition = -1;
        private ValidationType validationType = ValidationType.None;
        private int minimumWidth = -1;
        private ObjectType objectType = ObjectType.None;

        /// <summary>
        /// Creates an empty instance in which every field holds its unset value. In this state
        /// ToString produces only the bare open and close ClientData tags. Clone also uses this
        /// constructor as the blank target it copies into.
        /// </summary>
        public ClientData()
        {
        }
                
        /// <summary>
        /// The reader must be positioned on the ClientData start element. Parse reads the
        /// ObjectType attribute from that current node before it moves anywhere.
        /// </summary>
        internal ClientData(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks forward one node at a time until it reaches the closing ClientData in the
        /// office:excel namespace, filling whichever fields match the children it meets. Children
        /// may appear in any order. Children with unknown names, or children in another namespace,
        /// match no branch and are simply stepped over. When a child repeats, the last occurrence
        /// wins, because each branch overwrites its field.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Only the local name is compared, so the prefix used in the source, whether x: or
            // anything else, does not affect where parsing stops.
            string endName = "ClientData";

            // Read first, while the reader still sits on the ClientData start tag. After the loop
            // advances, GetAttribute would be looking at a child node instead.
            string objectTypeValue = reader.XmlReader.GetAttribute("ObjectType");

            // A missing or empty attribute leaves objectType at None. ToString then writes the
            // opening tag with no ObjectType attribute at all.
            if (objectTypeValue != null && objectTypeValue.Length > 0)
            {
                objectType = VmlEnumUtil.ParseObjectType(objectTypeValue);
            }

            // Each pass tests the current node against every known child, then checks for the end
            // condition, then advances. The end check comes after the branches so that an empty
            // <x:ClientData/> stops on the very first pass without reading past itself.
            while (true)
            {
                // Every branch checks IsStartElement, so end tags, text and whitespace nodes fall
                // through to the end check and the Read call. Checking the namespace URI as well
                // keeps same-named children from other namespaces out.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Accel" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // Numeric children keep their -1 default when the text is null or empty.
                    // Otherwise int.Parse throws FormatException for text that is not a number and
                    // OverflowException for values outside the int range, and the exception leaves
                    // the constructor.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // For example, <x:Accel>65</x:Accel> stores 65, and ToString writes it
                        // back as <x:Accel>65</x:Accel>. Text of "-1" parses successfully but is
                        // treated the same as an absent element on output.
                        primaryKeyboardAccelerator = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Accel2" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        secondaryKeyboardAccelerator = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Anchor" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The whole Anchor child is handed to Anchor's own reader-based constructor.
                    // The result replaces any anchor parsed earlier.
                    anchor = new Anchor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AutoFill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // Presence alone means true, so an empty <x:AutoFill/> yields true. The
                    // assignment must come before the text check, because otherwise an empty
                    // element would leave the flag false.
                    autoFill = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // bool.Parse accepts "true" and "false" in any letter case, with
                        // surrounding whitespace. So <x:AutoFill>False</x:AutoFill> ends as false
                        // and is then omitted by ToString. Text such as "1" or "t" throws
                        // FormatException.
                        autoFill = bool.Parse(value);
                    }

                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AutoLine" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    autoLine = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        autoLine = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AutoPict" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The AutoPict element is stored in the field named autoSize, and ToString
                    // writes that field back as AutoPict.
                    autoSize = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        autoSize = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AutoScale" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    autoScale = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        autoScale = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Camera" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    camera = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        camera = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Cancel" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    cancelButton = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        cancelButton = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "CF" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // Enum children go through the matching VmlEnumUtil parser only when there is
                    // text. An empty element keeps the None default and is therefore dropped on
                    // output.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        clipboardFormat = VmlEnumUtil.ParseClipboardFormatType(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Checked" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        checkBoxState = VmlEnumUtil.ParseCheckBoxState(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ColHidden" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    columnHidden = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        columnHidden = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Colored" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    dropdownColored = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        dropdownColored = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Column" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // Column and Row fill commentColumn and commentRow. A Row of 3 read here is
                    // written back as <x:Row>3</x:Row>, after the Accel values.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        commentColumn = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "DDE" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    dynamicDataExchangeLink = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        dynamicDataExchangeLink = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Default" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    defaultButton = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        defaultButton = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "DefaultSize" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    defaultSize = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        defaultSize = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Disabled" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The Disabled element is stored in macroDisabled.
                    macroDisabled = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        macroDisabled = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Dismiss" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    dismissButton = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        dismissButton = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "DropLines" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        dropdownMaximumLines = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "DropStyle" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        dropdownStyle = VmlEnumUtil.ParseDropdownStyle(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Dx" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The Dx element's number is kept in scrollBarWidth.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        scrollBarWidth = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FirstButton" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    firstRadioButton = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        firstRadioButton = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FmlaGroup" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // String children are stored exactly as ReadString returns them, without a
                    // null or empty check. Whatever non-null value comes back is written out again
                    // by ToString.
                    linkedFormulaGroupBox = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FmlaLink" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    linkedFormula = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FmlaMacro" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    customFunction = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FmlaPict" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    cameraSourceRange = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FmlaRange" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    listItemsSourceRange = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FmlaTxbx" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    textFormula = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Help" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    helpButton = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        helpButton = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Horiz" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    horizontalScrollBar = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        horizontalScrollBar = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Inc" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        scrollBarIncrement = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "JustLastX" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // JustLastX is stored in farEastAlignment.
                    farEastAlignment = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        farEastAlignment = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "LCT" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    listBoxCallbackType = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ListItem" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    listItem = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Locked" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    locked = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        locked = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "LockText" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    lockText = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        lockText = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "MapOCX" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // MapOCX is stored in embeddedControl.
                    embeddedControl = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        embeddedControl = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Max" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        scrollBarMaximum = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Min" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        scrollBarMinimum = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "MoveWithCells" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    moveWithCells = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        moveWithCells = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "MultiLine" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    multiLine = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        multiLine = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "MultiSel" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // MultiSel is kept as raw text and not split into numbers, so ToString writes
                    // back exactly the stored string.
                    multipleSelections = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "NoThreeD" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    disable3D = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        disable3D = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "NoThreeD2" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // NoThreeD2 and NoThreeD fill two separate flags, and ToString writes them at
                    // different points in the output.
                    disable3D2 = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        disable3D2 = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Page" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        scrollBarPageIncrement = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "PrintObject" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    printObject = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        printObject = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "RecalcAlways" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // RecalcAlways is stored in recalculation.
                    recalculation = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        recalculation = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Row" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        commentRow = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "RowHidden" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    rowHidden = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        rowHidden = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ScriptExtended" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // ScriptExtended fills htmlScriptAttributes.
                    htmlScriptAttributes = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ScriptLanguage" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        htmlScriptLanguage = VmlEnumUtil.ParseScriptLanguage(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ScriptLocation" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        htmlScriptLocation = VmlEnumUtil.ParseScriptLocation(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ScriptText" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    htmlScriptText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "SecretEdit" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // SecretEdit is stored in passwordEdit.
                    passwordEdit = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        passwordEdit = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Sel" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The Sel element fills selectedEntry. A value of 0 is kept and emitted,
                    // because only values below 0 are treated as unset.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        selectedEntry = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "SelType" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        selectionType = VmlEnumUtil.ParseSelectionType(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "SizeWithCells" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    sizeWithCells = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        sizeWithCells = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "TextHAlign" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        horizontalTextAlignment = VmlEnumUtil.ParseHorizontalTextAlignment(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "TextVAlign" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        verticalTextAlignment = VmlEnumUtil.ParseVerticalTextAlignment(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "UIObj" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    userInterfaceObject = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        userInterfaceObject = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Val" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The Val element fills scrollBarPosition.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        scrollBarPosition = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ValidIds" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    validID = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        validID = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Visible" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // The Visible element sets commentVisibility.
                    commentVisibility = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        commentVisibility = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "VScroll" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    verticalScrollBar = true;
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        verticalScrollBar = bool.Parse(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "VTEdit" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    // VTEdit fills validationType through VmlEnumUtil.ParseValidationType.
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        validationType = VmlEnumUtil.ParseValidationType(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "WidthMin" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        minimumWidth = int.Parse(value);
                    }
                }

                // The loop stops on the closing ClientData tag, or on a self-closing one
                // (IsEmptyElement), but only in the office:excel namespace. The reader is left on
                // that node, so the caller decides how to move past it.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                // Moves the reader to the next node in document order, which may be the next
                // child, a text node inside a child, or an end tag. The branches above only react
                // when that node is a matching start element.
                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// ClientData has no nested content elements. A new empty list is returned on each call, so
        /// any items a caller adds to it are not kept by this object.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Produces an independent copy by starting from a blank instance and assigning every
        /// field. Values, enums and immutable strings are copied directly. The anchor is the one
        /// reference that goes through its own Clone, so changes to the copy's anchor do not reach
        /// the original's.
        /// </summary>
        public ClientData Clone()
        {
            ClientData clone = new ClientData();

            clone.primaryKeyboardAccelerator = primaryKeyboardAccelerator;

            clone.secondaryKeyboardAccelerator = secondaryKeyboardAccelerator;


            // A null anchor is not cloned, and the copy keeps the null it got from the
            // parameterless constructor.
            if (anchor != null)
            {
                clone.anchor = anchor.Clone();
            }

            clone.autoFill = autoFill;

            clone.autoLine = autoLine;

            clone.autoSize = autoSize;

            clone.autoScale = autoScale;

            clone.camera = camera;

            clone.cancelButton = cancelButton;

            clone.clipboardFormat = clipboardFormat;

            clone.checkBoxState = checkBoxState;

            clone.columnHidden = columnHidden;

            clone.dropdownColored = dropdownColored;

            clone.commentColumn = commentColumn;

            clone.dynamicDataExchangeLink = dynamicDataExchangeLink;

            clone.defaultButton = defaultButton;

            clone.defaultSize = defaultSize;

            clone.macroDisabled = macroDisabled;

            clone.dismissButton = dismissButton;

            clone.dropdownMaximumLines = dropdownMaximumLines;

            clone.dropdownStyle = dropdownStyle;

            clone.scrollBarWidth = scrollBarWidth;

            clone.firstRadioButton = firstRadioButton;

            clone.linkedFormulaGroupBox = linkedFormulaGroupBox;

            clone.linkedFormula = linkedFormula;

            clone.customFunction = customFunction;

            clone.cameraSourceRange = cameraSourceRange;

            clone.listItemsSourceRange = listItemsSourceRange;

            clone.textFormula = textFormula;

            clone.helpButton = helpButton;

            clone.horizontalScrollBar = horizontalScrollBar;

            clone.scrollBarIncrement = scrollBarIncrement;

            clone.farEastAlignment = farEastAlignment;

            clone.listBoxCallbackType = listBoxCallbackType;

            clone.listItem = listItem;

            clone.locked = locked;

            clone.lockText = lockText;

            clone.embeddedControl = embeddedControl;

            clone.scrollBarMaximum = scrollBarMaximum;

            clone.scrollBarMinimum = scrollBarMinimum;

            clone.moveWithCells = moveWithCells;

            clone.multiLine = multiLine;

            clone.multipleSelections = multipleSelections;

            clone.disable3D = disable3D;

            clone.disable3D2 = disable3D2;

            clone.scrollBarPageIncrement = scrollBarPageIncrement;

            clone.printObject = printObject;

            clone.recalculation = recalculation;

            clone.commentRow = commentRow;

            clone.rowHidden = rowHidden;

            clone.htmlScriptAttributes = htmlScriptAttributes;

            clone.htmlScriptLanguage = htmlScriptLanguage;

            clone.htmlScriptLocation = htmlScriptLocation;

            clone.htmlScriptText = htmlScriptText;

            clone.passwordEdit = passwordEdit;

            clone.selectedEntry = selectedEntry;

            clone.selectionType = selectionType;

            clone.sizeWithCells = sizeWithCells;

            clone.horizontalTextAlignment = horizontalTextAlignment;

            clone.verticalTextAlignment = verticalTextAlignment;

            clone.userInterfaceObject = userInterfaceObject;

            clone.scrollBarPosition = scrollBarPosition;

            clone.validID = validID;

            clone.commentVisibility = commentVisibility;

            clone.verticalScrollBar = verticalScrollBar;

            clone.validationType = validationType;

            clone.minimumWidth = minimumWidth;

            // objectType is copied as well, so the clone's ToString writes the same ObjectType
            // attribute as the original's.
            clone.objectType = objectType;

            return clone;
        }

        /// <summary>
        /// Lets callers holding the object as an IGroupElement get a ClientData copy without a
        /// cast. The work is done by the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the same kind of copy as the public Clone, typed for IVmlElement.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the same kind of copy as the public Clone, typed for IShapeElement.
        /// </summary>
        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the ClientData markup by appending one piece per set field, in a fixed order that
        /// does not depend on the order the elements were read in. Reordering these blocks changes
        /// the output order. Every element uses the x prefix without declaring it, so the text is
        /// only namespace-correct inside a document where x is already bound to the office:excel
        /// namespace.
        /// </summary>
        public override string ToString()
        {
            string objectTypeText = "";

            if (objectType != ObjectType.None)
            {
                // The enum-to-text overload of VmlEnumUtil.ParseObjectType turns the value back
                // into attribute text. Only the attribute value is quoted, and it is not passed
                // through Util.EncodeEscapeCharacters.
                objectTypeText = objectTypeText + " ObjectType=\"" + VmlEnumUtil.ParseObjectType(objectType) + "\"";
            }

            // The opening tag is always written, even when no field is set. An untouched instance
            // therefore yields "<x:ClientData></x:ClientData>".
            string tag = "<x:ClientData" + objectTypeText + ">";

            // Flags are written as self-closing elements with no text, so a value read from
            // "<x:MoveWithCells>True</x:MoveWithCells>" comes back as <x:MoveWithCells/>.
            if (moveWithCells == true)
            {
                tag = tag + "<x:MoveWithCells/>";
            }

            if (sizeWithCells == true)
            {
                tag = tag + "<x:SizeWithCells/>";
            }

            if (anchor != null)
            {
                // The anchor supplies its own markup, which goes straight after the two
                // cell-behaviour flags.
                tag = tag + anchor.ToString();
            }

            if (locked == true)
            {
                tag = tag + "<x:Locked/>";
            }

            if (defaultSize == true)
            {
                tag = tag + "<x:DefaultSize/>";
            }

            if (printObject == true)
            {
                tag = tag + "<x:PrintObject/>";
            }

            if (macroDisabled == true)
            {
                tag = tag + "<x:Disabled/>";
            }

            if (autoFill == true)
            {
                tag = tag + "<x:AutoFill/>";
            }

            if (autoLine == true)
            {
                tag = tag + "<x:AutoLine/>";
            }

            if (autoSize == true)
            {
                tag = tag + "<x:AutoPict/>";
            }

            if (customFunction != null)
            {
                // String content is escaped before it is placed between tags, so characters such
                // as < or & in a formula cannot break the surrounding markup.
                tag = tag + "<x:FmlaMacro>" + Util.EncodeEscapeCharacters(customFunction) + "</x:FmlaMacro>";
            }

            if (horizontalTextAlignment != HorizontalTextAlignment.None)
            {
                // Enum values are converted with the VmlEnumUtil overload that takes the enum.
                // They are not escaped, unlike the string fields.
                tag = tag + "<x:TextHAlign>" + VmlEnumUtil.ParseHorizontalTextAlignment(horizontalTextAlignment) + "</x:TextHAlign>";
            }

            if (verticalTextAlignment != VerticalTextAlignment.None)
            {
                tag = tag + "<x:TextVAlign>" + VmlEnumUtil.ParseVerticalTextAlignment(verticalTextAlignment) + "</x:TextVAlign>";
            }

            if (lockText == true)
            {
                tag = tag + "<x:LockText/>";
            }

            if (farEastAlignment == true)
            {
                tag = tag + "<x:JustLastX/>";
            }

            if (passwordEdit == true)
            {
                tag = tag + "<x:SecretEdit/>";
            }

            if (defaultButton == true)
            {
                tag = tag + "<x:Default/>";
            }

            if (helpButton == true)
            {
                tag = tag + "<x:Help/>";
            }

            if (cancelButton == true)
            {
                tag = tag + "<x:Cancel/>";
            }

            if (dismissButton == true)
            {
                tag = tag + "<x:Dismiss/>";
            }

            // Integers are compared against -1 rather than 0, so a value of 0 is written. For
            // example, an Accel of 0 gives <x:Accel>0</x:Accel>, while -1 writes nothing.
            if (primaryKeyboardAccelerator > -1)
            {
                tag = tag + "<x:Accel>" + primaryKeyboardAccelerator.ToString() + "</x:Accel>";
            }

            if (secondaryKeyboardAccelerator > -1)
            {
                tag = tag + "<x:Accel2>" + secondaryKeyboardAccelerator.ToString() + "</x:Accel2>";
            }

            // Row and Column are written next to each other, just before the Visible flag.
            if (commentRow > -1)
            {
                tag = tag + "<x:Row>" + commentRow.ToString() + "</x:Row>";
            }

            if (commentColumn > -1)
            {
                tag = tag + "<x:Column>" + commentColumn.ToString() + "</x:Column>";
            }

            if (commentVisibility == true)
            {
                tag = tag + "<x:Visible/>";
            }

            if (rowHidden == true)
            {
                tag = tag + "<x:RowHidden/>";
            }

            if (columnHidden == true)
            {
                tag = tag + "<x:ColHidden/>";
            }

            if (validationType != ValidationType.None)
            {
                tag = tag + "<x:VTEdit>" + VmlEnumUtil.ParseValidationType(validationType) + "</x:VTEdit>";
            }

            if (multiLine == true)
            {
                tag = tag + "<x:MultiLine/>";
            }

            if (verticalScrollBar == true)
            {
                tag = tag + "<x:VScroll/>";
            }

            if (validID == true)
            {
                tag = tag + "<x:ValidIds/>";
            }

            // FmlaRange is written after ValidIds and before WidthMin, which is a different
            // position from the one its field has in the declarations.
            if (listItemsSourceRange != null)
            {
                tag = tag + "<x:FmlaRange>" + Util.EncodeEscapeCharacters(listItemsSourceRange) + "</x:FmlaRange>";
            }

            if (minimumWidth > -1)
            {
                tag = tag + "<x:WidthMin>" + minimumWidth.ToString() + "</x:WidthMin>";
            }

            if (selectedEntry > -1)
            {
                tag = tag + "<x:Sel>" + selectedEntry.ToString() + "</x:Sel>";
            }

            // NoThreeD2 is emitted here, well before NoThreeD, which comes after FmlaPict.
            if (disable3D2 == true)
            {
                tag = tag + "<x:NoThreeD2/>";
            }

            if (selectionType != SelectionType.None)
            {
                tag = tag + "<x:SelType>" + VmlEnumUtil.ParseSelectionType(selectionType) + "</x:SelType>";
            }

            if (multipleSelections != null)
            {
                tag = tag + "<x:MultiSel>" + Util.EncodeEscapeCharacters(multipleSelections) + "</x:MultiSel>";
            }

            if (listBoxCallbackType != null)
            {
                tag = tag + "<x:LCT>" + Util.EncodeEscapeCharacters(listBoxCallbackType) + "</x:LCT>";
            }

            if (listItem != null)
            {
                tag = tag + "<x:ListItem>" + Util.EncodeEscapeCharacters(listItem) + "</x:ListItem>";
            }

            if (dropdownStyle != DropdownStyle.None)
            {
                tag = tag + "<x:DropStyle>" + VmlEnumUtil.ParseDropdownStyle(dropdownStyle) + "</x:DropStyle>";
            }

            if (dropdownColored == true)
            {
                tag = tag + "<x:Colored/>";
            }

            if (dropdownMaximumLines > -1)
            {
                tag = tag + "<x:DropLines>" + dropdownMaximumLines.ToString() + "</x:DropLines>";
            }

            if (checkBoxState != CheckBoxState.None)
            {
                tag = tag + "<x:Checked>" + VmlEnumUtil.ParseCheckBoxState(checkBoxState) + "</x:Checked>";
            }

            if (linkedFormula != null)
            {
                tag = tag + "<x:FmlaLink>" + Util.EncodeEscapeCharacters(linkedFormula) + "</x:FmlaLink>";
            }

            if (cameraSourceRange != null)
            {
                tag = tag + "<x:FmlaPict>" + Util.EncodeEscapeCharacters(cameraSourceRange) + "</x:FmlaPict>";
            }

            if (disable3D == true)
            {
                tag = tag + "<x:NoThreeD/>";
            }

            if (firstRadioButton == true)
            {
                tag = tag + "<x:FirstButton/>";
            }

            if (linkedFormulaGroupBox != null)
            {
                tag = tag + "<x:FmlaGroup>" + Util.EncodeEscapeCharacters(linkedFormulaGroupBox) + "</x:FmlaGroup>";
            }

            // The scroll-bar numbers come out in the order Val, Min, Max, Inc, Page, and then
            // Horiz and Dx. No check relates Min to Max or Val, so any combination of values is
            // written exactly as stored.
            if (scrollBarPosition > -1)
            {
                tag = tag + "<x:Val>" + scrollBarPosition.ToString() + "</x:Val>";
            }

            if (scrollBarMinimum > -1)
            {
                tag = tag + "<x:Min>" + scrollBarMinimum.ToString() + "</x:Min>";
            }

            if (scrollBarMaximum > -1)
            {
                tag = tag + "<x:Max>" + scrollBarMaximum.ToString() + "</x:Max>";
            }

            if (scrollBarIncrement > -1)
            {
                tag = tag + "<x:Inc>" + scrollBarIncrement.ToString() + "</x:Inc>";
            }

            if (scrollBarPageIncrement > -1)
            {
                tag = tag + "<x:Page>" + scrollBarPageIncrement.ToString() + "</x:Page>";
            }

            if (horizontalScrollBar == true)
            {
                tag = tag + "<x:Horiz/>";
            }

            if (scrollBarWidth > -1)
            {
                tag = tag + "<x:Dx>" + scrollBarWidth.ToString() + "</x:Dx>";
            }

            if (embeddedControl == true)
            {
                tag = tag + "<x:MapOCX/>";
            }

            if (clipboardFormat != ClipboardFormatType.None)
            {
                tag = tag + "<x:CF>" + VmlEnumUtil.ParseClipboardFormatType(clipboardFormat) + "</x:CF>";
            }

            if (camera == true)
            {
                tag = tag + "<x:Camera/>";
            }

            if (recalculation == true)
            {
                tag = tag + "<x:RecalcAlways/>";
            }

            if (autoScale == true)
            {
                tag = tag + "<x:AutoScale/>";
            }

            if (dynamicDataExchangeLink == true)
            {
                tag = tag + "<x:DDE/>";
            }

            if (userInterfaceObject == true)
            {
                tag = tag + "<x:UIObj/>";
            }

            // The script fields are written in the order text, extended attributes, language and
            // location, followed by FmlaTxbx as the last child.
            if (htmlScriptText != null)
            {
                tag = tag + "<x:ScriptText>" + Util.EncodeEscapeCharacters(htmlScriptText) + "</x:ScriptText>";
            }

            if (htmlScriptAttributes != null)
            {
                tag = tag + "<x:ScriptExtended>" + Util.EncodeEscapeCharacters(htmlScriptAttributes) + "</x:ScriptExtended>";
            }

            if (htmlScriptLanguage != ScriptLanguage.None)
            {
                tag = tag + "<x:ScriptLanguage>" + VmlEnumUtil.ParseScriptLanguage(htmlScriptLanguage) + "</x:ScriptLanguage>";
            }

            if (htmlScriptLocation != ScriptLocation.None)
            {
                tag = tag + "<x:ScriptLocation>" + VmlEnumUtil.ParseScriptLocation(htmlScriptLocation) + "</x:ScriptLocation>";
            }

            if (textFormula != null)
            {
                tag = tag + "<x:FmlaTxbx>" + Util.EncodeEscapeCharacters(textFormula) + "</x:FmlaTxbx>";
            }

            // The closing tag uses the same x prefix as the opening tag, so the result is always a
            // single balanced element.
            tag = tag + "</x:ClientData>";
            return tag;
        }

        /// <summary>
        /// Stored and written as the Accel element. Setting any negative value removes it from
        /// ToString's output.
        /// </summary>
        public int PrimaryKeyboardAccelerator
        {
            get
            {
                return primaryKeyboardAccelerator;
            }
            set
            {
                primaryKeyboardAccelerator = value;
            }
        }

        /// <summary>
        /// Stored and written as the Accel2 element. Negative values are not written.
        /// </summary>
        public int SecondaryKeyboardAccelerator
        {
            get
            {
                return secondaryKeyboardAccelerator;
            }
            set
            {
                secondaryKeyboardAccelerator = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's Anchor reference, so later changes to that object show up
        /// in this instance's output. Setting null drops the Anchor element.
        /// </summary>
        public Anchor Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                anchor = value;
            }
        }

        /// <summary>
        /// Maps to the AutoFill element. False means the element is left out, not written with
        /// false content.
        /// </summary>
        public bool AutoFill
        {
            get
            {
                return autoFill;
            }
            set
            {
                autoFill = value;
            }
        }

        public bool AutoLine
        {
            get
            {
                return autoLine;
            }
            set
            {
                autoLine = value;
            }
        }

        /// <summary>
        /// Reads and writes the field that Parse fills from the AutoPict element and that ToString
        /// writes back as &lt;x:AutoPict/&gt;.
        /// </summary>
        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                autoSize = value;
            }
        }

        public bool AutoScale
        {
            get
            {
                return autoScale;
            }
            set
            {
                autoScale = value;
            }
        }

        /// <summary>
        /// Maps to the Camera flag element, written near the end of the output after CF.
        /// </summary>
        public bool Camera
        {
            get
            {
                return camera;
            }
            set
            {
                camera = value;
            }
        }

        public bool CancelButton
        {
            get
            {
                return cancelButton;
            }
            set
            {
                cancelButton = value;
            }
        }

        /// <summary>
        /// Maps to the CF element. Setting None removes it from the output.
        /// </summary>
        public ClipboardFormatType ClipboardFormat
        {
            get
            {
                return clipboardFormat;
            }
            set
            {
                clipboardFormat = value;
            }
        }

        /// <summary>
        /// Maps to the Checked element. None means the element is not written.
        /// </summary>
        public CheckBoxState CheckBoxState
        {
            get
            {
                return checkBoxState;
            }
            set
            {
                checkBoxState = value;
            }
        }

        public bool ColumnHidden
        {
            get
            {
                return columnHidden;
            }
            set
            {
                columnHidden = value;
            }
        }

        public bool DropdownColored
        {
            get
            {
                return dropdownColored;
            }
            set
            {
                dropdownColored = value;
            }
        }

        /// <summary>
        /// Maps to the Column element. The setter does not check the value, and only values of 0 or
        /// more are written.
        /// </summary>
        public int CommentColumn
        {
            get
            {
                return commentColumn;
            }
            set
            {
                commentColumn = value;
            }
        }

        /// <summary>
        /// Maps to the DDE flag element.
        /// </summary>
        public bool DynamicDataExchangeLink
        {
            get
            {
                return dynamicDataExchangeLink;
            }
            set
            {
                dynamicDataExchangeLink = value;
            }
        }

        public bool DefaultButton
        {
            get
            {
                return defaultButton;
            }
            set
            {
                defaultButton = value;
            }
        }

        public bool DefaultSize
        {
            get
            {
                return defaultSize;
            }
            set
            {
                defaultSize = value;
            }
        }

        /// <summary>
        /// Maps to the Disabled element, which ToString writes right after PrintObject.
        /// </summary>
        public bool MacroDisabled
        {
            get
            {
                return macroDisabled;
            }
            set
            {
                macroDisabled = value;
            }
        }

        public bool DismissButton
        {
            get
            {
                return dismissButton;
            }
            set
            {
                dismissButton = value;
            }
        }

        /// <summary>
        /// Maps to DropLines. For example, 8 is written as
        /// &lt;x:DropLines&gt;8&lt;/x:DropLines&gt;, and -1 writes nothing.
        /// </summary>
        public int DropdownMaximumLines
        {
            get
            {
                return dropdownMaximumLines;
            }
            set
            {
                dropdownMaximumLines = value;
            }
        }

        /// <summary>
        /// Maps to DropStyle through VmlEnumUtil. None omits it.
        /// </summary>
        public DropdownStyle DropdownStyle
        {
            get
            {
                return dropdownStyle;
            }
            set
            {
                dropdownStyle = value;
            }
        }

        /// <summary>
        /// Maps to the Dx element. Negative values are not written.
        /// </summary>
        public int ScrollBarWidth
        {
            get
            {
                return scrollBarWidth;
            }
            set
            {
                scrollBarWidth = value;
            }
        }

        /// <summary>
        /// Maps to the FirstButton flag element.
        /// </summary>
        public bool FirstRadioButton
        {
            get
            {
                return firstRadioButton;
            }
            set
            {
                firstRadioButton = value;
            }
        }

        /// <summary>
        /// Maps to FmlaGroup. Null omits it, and any other string, including an empty one, is
        /// escaped and written.
        /// </summary>
        public string LinkedFormulaGroupBox
        {
            get
            {
                return linkedFormulaGroupBox;
            }
            set
            {
                linkedFormulaGroupBox = value;
            }
        }

        /// <summary>
        /// Maps to FmlaLink. The text is escaped on output.
        /// </summary>
        public string LinkedFormula
        {
            get
            {
                return linkedFormula;
            }
            set
            {
                linkedFormula = value;
            }
        }

        /// <summary>
        /// Maps to FmlaMacro, which ToString writes right after AutoPict.
        /// </summary>
        public string CustomFunction
        {
            get
            {
                return customFunction;
            }
            set
            {
                customFunction = value;
            }
        }

        /// <summary>
        /// Maps to FmlaPict. The text is escaped on output.
        /// </summary>
        public string CameraSourceRange
        {
            get
            {
                return cameraSourceRange;
            }
            set
            {
                cameraSourceRange = value;
            }
        }

        /// <summary>
        /// Maps to FmlaRange. Null omits it.
        /// </summary>
        public string ListItemsSourceRange
        {
            get
            {
                return listItemsSourceRange;
            }
            set
            {
                listItemsSourceRange = value;
            }
        }

        /// <summary>
        /// Maps to FmlaTxbx, which is always the last child written when it is present.
        /// </summary>
        public string TextFormula
        {
            get
            {
                return textFormula;
            }
            set
            {
                textFormula = value;
            }
        }

        public bool HelpButton
        {
            get
            {
                return helpButton;
            }
            set
            {
                helpButton = value;
            }
        }

        /// <summary>
        /// Maps to the Horiz flag element.
        /// </summary>
        public bool HorizontalScrollBar
        {
            get
            {
                return horizontalScrollBar;
            }
            set
            {
                horizontalScrollBar = value;
            }
        }

        /// <summary>
        /// Maps to the Inc element. Negative values are not written.
        /// </summary>
        public int ScrollBarIncrement
        {
            get
            {
                return scrollBarIncrement;
            }
            set
            {
                scrollBarIncrement = value;
            }
        }

        /// <summary>
        /// Reads and writes the field tied to the JustLastX element.
        /// </summary>
        public bool FarEastAlignment
        {
            get
            {
                return farEastAlignment;
            }
            set
            {
                farEastAlignment = value;
            }
        }

        /// <summary>
        /// Maps to LCT. The text is escaped on output.
        /// </summary>
        public string ListBoxCallbackType
        {
            get
            {
                return listBoxCallbackType;
            }
            set
            {
                listBoxCallbackType = value;
            }
        }

        /// <summary>
        /// Maps to ListItem. It holds a single string, and a repeated ListItem child during parsing
        /// overwrites the earlier one.
        /// </summary>
        public string ListItem
        {
            get
            {
                return listItem;
            }
            set
            {
                listItem = value;
            }
        }

        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        public bool LockText
        {
            get
            {
                return lockText;
            }
            set
            {
                lockText = value;
            }
        }

        /// <summary>
        /// Reads and writes the field tied to the MapOCX element.
        /// </summary>
        public bool EmbeddedControl
        {
            get
            {
                return embeddedControl;
            }
            set
            {
                embeddedControl = value;
            }
        }

        /// <summary>
        /// Maps to Max. The setter does not compare it with Min or Val.
        /// </summary>
        public int ScrollBarMaximum
        {
            get
            {
                return scrollBarMaximum;
            }
            set
            {
                scrollBarMaximum = value;
            }
        }

        /// <summary>
        /// Maps to Min. Any value of 0 or more is written as given.
        /// </summary>
        public int ScrollBarMinimum
        {
            get
            {
                return scrollBarMinimum;
            }
            set
            {
                scrollBarMinimum = value;
            }
        }

        public bool MoveWithCells
        {
            get
            {
                return moveWithCells;
            }
            set
            {
                moveWithCells = value;
            }
        }

        public bool MultiLine
        {
            get
            {
                return multiLine;
            }
            set
            {
                multiLine = value;
            }
        }

        /// <summary>
        /// Maps to MultiSel and is kept as raw text.
        /// </summary>
        public string MultipleSelections
        {
            get
            {
                return multipleSelections;
            }
            set
            {
                multipleSelections = value;
            }
        }

        /// <summary>
        /// Maps to NoThreeD, which is written separately from Disable3D2's NoThreeD2.
        /// </summary>
        public bool Disable3D
        {
            get
            {
                return disable3D;
            }
            set
            {
                disable3D = value;
            }
        }

        public bool Disable3D2
        {
            get
            {
                return disable3D2;
            }
            set
            {
                disable3D2 = value;
            }
        }

        /// <summary>
        /// Maps to the Page element. Negative values are not written.
        /// </summary>
        public int ScrollBarPageIncrement
        {
            get
            {
                return scrollBarPageIncrement;
            }
            set
            {
                scrollBarPageIncrement = value;
            }
        }

        public bool PrintObject
        {
            get
            {
                return printObject;
            }
            set
            {
                printObject = value;
            }
        }

        /// <summary>
        /// Reads and writes the field tied to RecalcAlways.
        /// </summary>
        public bool Recalculation
        {
            get
            {
                return recalculation;
            }
            set
            {
                recalculation = value;
            }
        }

        /// <summary>
        /// Maps to the Row element. A value of 0 is written, and a negative value is not.
        /// </summary>
        public int CommentRow
        {
            get
            {
                return commentRow;
            }
            set
            {
                commentRow = value;
            }
        }

        public bool RowHidden
        {
            get
            {
                return rowHidden;
            }
            set
            {
                rowHidden = value;
            }
        }

        /// <summary>
        /// Maps to ScriptExtended. The text is escaped on output.
        /// </summary>
        public string HtmlScriptAttributes
        {
            get
            {
                return htmlScriptAttributes;
            }
            set
            {
                htmlScriptAttributes = value;
            }
        }

        /// <summary>
        /// Maps to ScriptLanguage through VmlEnumUtil. None omits it.
        /// </summary>
        public ScriptLanguage HtmlScriptLanguage
        {
            get
            {
                return htmlScriptLanguage;
            }
            set
            {
                htmlScriptLanguage = value;
            }
        }

        /// <summary>
        /// Maps to ScriptLocation through VmlEnumUtil. None omits it.
        /// </summary>
        public ScriptLocation HtmlScriptLocation
        {
            get
            {
                return htmlScriptLocation;
            }
            set
            {
                htmlScriptLocation = value;
            }
        }

        /// <summary>
        /// Maps to ScriptText. The text is escaped on output.
        /// </summary>
        public string HtmlScriptText
        {
            get
            {
                return htmlScriptText;
            }
            set
            {
                htmlScriptText = value;
            }
        }

        /// <summary>
        /// Reads and writes the field tied to SecretEdit.
        /// </summary>
        public bool PasswordEdit
        {
            get
            {
                return passwordEdit;
            }
            set
            {
                passwordEdit = value;
            }
        }

        /// <summary>
        /// Maps to the Sel element. Only values of 0 or more are written.
        /// </summary>
        public int SelectedEntry
        {
            get
            {
                return selectedEntry;
            }
            set
            {
                selectedEntry = value;
            }
        }

        /// <summary>
        /// Maps to SelType. None omits it.
        /// </summary>
        public SelectionType SelectionType
        {
            get
            {
                return selectionType;
            }
            set
            {
                selectionType = value;
            }
        }

        public bool SizeWithCells
        {
            get
            {
                return sizeWithCells;
            }
            set
            {
                sizeWithCells = value;
            }
        }

        /// <summary>
        /// Maps to TextHAlign. None omits it.
        /// </summary>
        public HorizontalTextAlignment HorizontalTextAlignment
        {
            get
            {
                return horizontalTextAlignment;
            }
            set
            {
                horizontalTextAlignment = value;
            }
        }

        /// <summary>
        /// Maps to TextVAlign. None omits it.
        /// </summary>
        public VerticalTextAlignment VerticalTextAlignment
        {
            get
            {
                return verticalTextAlignment;
            }
            set
            {
                verticalTextAlignment = value;
            }
        }

        /// <summary>
        /// Maps to the UIObj flag element.
        /// </summary>
        public bool UserInterfaceObject
        {
            get
            {
                return userInterfaceObject;
            }
            set
            {
                userInterfaceObject = value;
            }
        }

        /// <summary>
        /// Maps to the Val element. Negative values are not written.
        /// </summary>
        public int ScrollBarPosition
        {
            get
            {
                return scrollBarPosition;
            }
            set
            {
                scrollBarPosition = value;
            }
        }

        /// <summary>
        /// Maps to the ValidIds flag element.
        /// </summary>
        public bool ValidID
        {
            get
            {
                return validID;
            }
            set
            {
                validID = value;
            }
        }

        /// <summary>
        /// Reads and writes the field tied to the Visible element.
        /// </summary>
        public bool CommentVisibility
        {
            get
            {
                return commentVisibility;
            }
            set
            {
                commentVisibility = value;
            }
        }

        /// <summary>
        /// Maps to the VScroll flag element.
        /// </summary>
        public bool VerticalScrollBar
        {
            get
            {
                return verticalScrollBar;
            }
            set
            {
                verticalScrollBar = value;
            }
        }

        /// <summary>
        /// Maps to VTEdit. None omits it.
        /// </summary>
        public ValidationType ValidationType
        {
            get
            {
                return validationType;
            }
            set
            {
                validationType = value;
            }
        }

        /// <summary>
        /// Maps to WidthMin. Negative values are not written.
        /// </summary>
        public int MinimumWidth
        {
            get
            {
                return minimumWidth;
            }
            set
            {
                minimumWidth = value;
            }
        }

        /// <summary>
        /// Not a child element but the ObjectType attribute on the opening tag. Setting None
        /// removes the attribute from ToString's output.
        /// </summary>
        public ObjectType ObjectType
        {
            get
            {
                return objectType;
            }
            set
            {
                objectType = value;
            }
        }
    }
}
