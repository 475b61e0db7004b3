/*
 * Maps the x:ClientData element of the VML office namespace onto one object of flags, numbers,
 * enum choices and formula strings, and writes it back out as markup. The internal constructor
 * passes a VmlReader positioned on the element to Parse. Parse reads the ObjectType attribute
 * first, then walks the child nodes and sets one field for each recognised child name until it
 * reaches the element's end. Fields never seen keep their sentinels: false, -1, None or null.
 * ToString skips every field still at its sentinel and writes the rest in a fixed order. Clone
 * copies every field and clones the Anchor through the Anchor's own Clone.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
	/// Specifies client data.
	/// </summary>
    public class ClientData:IShapeElement,IGroupElement,IContentElement,IVmlElement
    {
        /// <summary>
        /// Nested anchor element. It stays null until Parse reads an x:Anchor child or the property
        /// is set. ToString writes it only when it is not null, using the anchor's own ToString.
        /// </summary>
        private Anchor anchor;
        /// <summary>
        /// Each bool field is false by default. Parse sets it to true when its child element
        /// appears with empty text, or sets it from the text otherwise. ToString writes an element
        /// only for true values, always as True, so a false field and an absent field give the same
        /// output.
        /// </summary>
        private bool autoFill;
        private bool autoLine;
        /// <summary>
        /// Read from and written as x:AutoPict, not an element named AutoSize. If either end
        /// changes, the other must change with it.
        /// </summary>
        private bool autoSize;
        private bool autoScale;
        private bool camera;
        private bool cancelButton;
        private bool columnHidden;
        private bool dropdownColored;
        private bool dynamicDataExchangeLink;
        private bool defaultButton;
        private bool defaultSize;
        /// <summary>
        /// Paired with the x:DialogCW element in both Parse and ToString.
        /// </summary>
        private bool macroDisabled;
        private bool dismissButton;
        /// <summary>
        /// Paired with x:FirstButton in both directions.
        /// </summary>
        private bool firstRadioButton;
        /// <summary>
        /// String fields hold the raw element text, and null means the element was not present.
        /// ToString writes an element whenever the value is not null, so an empty string still
        /// produces an empty element.
        /// </summary>
        private string linkedFormulaGroupBox;
        private string linkedFormula;
        private string customFunction;
        private string cameraSourceRange;
        private string listItemsSourceRange;
        private string textFormula;
        private bool helpButton;
        private bool horizontalScrollBar;
        /// <summary>
        /// Paired with x:FERealTyped in both Parse and ToString.
        /// </summary>
        private bool farEastAlignment;
        private string listBoxCallbackType;
        private string listItem;
        private bool locked;
        private bool lockText;
        /// <summary>
        /// Paired with x:Comp in both Parse and ToString.
        /// </summary>
        private bool embeddedControl;
        private bool moveWithCells;
        private bool multiLine;
        /// <summary>
        /// Kept as text rather than parsed. Whatever x:MultiSel held is written back through
        /// Util.MakeValidXmlString and is otherwise unchanged.
        /// </summary>
        private string multipleSelections;
        private bool disable3D;
        /// <summary>
        /// Separate from disable3D: x:NoThreeD2 maps here, while x:NoThreeD maps to disable3D.
        /// ToString writes the two at different positions in its output.
        /// </summary>
        private bool disable3D2;
        private bool printObject;
        private bool recalculation;
        private bool rowHidden;
        private string htmlScriptAttributes;
        private string htmlScriptText;
        private bool passwordEdit;
        private bool sizeWithCells;
        private bool userInterfaceObject;
        /// <summary>
        /// Paired with x:VarSetting in both Parse and ToString.
        /// </summary>
        private bool validID;
        /// <summary>
        /// Paired with x:Visible in both Parse and ToString.
        /// </summary>
        private bool commentVisibility;
        private bool verticalScrollBar;
        /// <summary>
        /// Integer fields start at -1, which means not set. ToString writes an integer element only
        /// when the value is greater than -1. So 0 is written, but -1 or any other negative number
        /// is left out.
        /// </summary>
        private int primaryKeyboardAccelerator = -1;
        private int secondaryKeyboardAccelerator = -1;
        /// <summary>
        /// Enum fields start at their None member. ToString treats None as absent and never writes
        /// it.
        /// </summary>
        private ClipboardFormatType clipboardFormat = ClipboardFormatType.None;
        private CheckBoxState checkBoxState = CheckBoxState.None;
        /// <summary>
        /// Paired with x:Column. ToString writes it directly after x:Row, each under its own
        /// greater-than -1 test.
        /// </summary>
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
        /// <summary>
        /// Paired with x:Sel. At -1 the element is left out.
        /// </summary>
        private int selectedEntry = -1;
        private SelectionType selectionType = SelectionType.None;
        private HorizontalTextAlignment horizontalTextAlignment = HorizontalTextAlignment.None;
        private VerticalTextAlignment verticalTextAlignment = VerticalTextAlignment.None;
        private int scrollBarPosition = -1;
        private ValidationType validationType = ValidationType.None;
        private int minimumWidth = -1;
        /// <summary>
        /// Comes from the ObjectType attribute on the ClientData element itself, not from a child
        /// element. ToString writes it back as an attribute of the opening tag.
        /// </summary>
        private ObjectType objectType = ObjectType.None;

		/// <summary>
		/// Initializes a new instance of the ClientData class.
		/// </summary>
        public ClientData()
        {

        }

        /// <summary>
        /// Builds the object directly from markup. The reader must be positioned on the ClientData
        /// start element so Parse can read its ObjectType attribute before the reader moves.
        /// </summary>
        internal ClientData(VmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Consumes the element the reader sits on, up to its end tag, and fills fields from known
        /// children. Each loop pass first tests the current node against every recognised local
        /// name in the VML office namespace. It then checks whether the node is the closing
        /// ClientData tag or an empty ClientData element, and advances one node if not. Nodes that
        /// match nothing, such as text, whitespace and unknown or foreign-namespace elements, are
        /// stepped over by that single Read.
        /// </summary>
        private void Parse(VmlReader reader)
        {
            // Local name of the enclosing element, used only by the loop's exit test at the
            // bottom.
            string name = "ClientData";

            // Read before the loop, while the reader is still on the start tag. Once the first
            // Read moves the reader, the attribute is no longer on the current node.
            string objectTypeValue = reader.Reader.GetAttribute("ObjectType");

            // A missing attribute (null) and an empty one both leave objectType at None. In that
            // case ToString writes no ObjectType attribute back.
            if (objectTypeValue != null)
            {
                if (objectTypeValue.Length > 0)
                {
                    objectType = EnumConverter.ParseObjectType(objectTypeValue);
                }
            }

            // The loop exits only through the end-of-element test at the bottom. Every pass ends
            // either by breaking or by advancing the reader one node.
            while (true)
            {
                // Every branch checks the namespace as well as the local name. An element called
                // Accel in any other namespace therefore falls through and is stepped over.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName =="Accel" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // Integer children parse their text with int.Parse. It throws FormatException
                    // on non-numeric text such as 2a, and OverflowException on values beyond the
                    // int range. Null or empty text leaves the -1 sentinel. For example,
                    // <x:Accel>65</x:Accel> sets primaryKeyboardAccelerator to 65, and ToString
                    // later writes <x:Accel>65</x:Accel>.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        primaryKeyboardAccelerator = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Accel2" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        // Accel2 fills the second accelerator by the same rule as Accel.
                        secondaryKeyboardAccelerator = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Anchor" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // The Anchor constructor is given the same reader and parses the anchor from
                    // it. A second x:Anchor child would replace the first, since the field is
                    // simply reassigned.
                    anchor = new Anchor(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "AutoFill" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // Boolean children follow one pattern: presence alone sets the flag to true,
                    // then non-empty text overrides it through bool.Parse. bool.Parse accepts True
                    // or False in any letter case, ignoring surrounding whitespace, and throws
                    // FormatException on other text such as 1 or t. Example:
                    // <x:AutoFill>False</x:AutoFill> ends false. A child with null or empty text
                    // stays true.
                    autoFill = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        autoFill = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "AutoLine" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // AutoLine follows the same presence-then-text rule as AutoFill.
                    autoLine = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        autoLine = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "AutoPict" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // The element name here is AutoPict while the field is autoSize. ToString
                    // writes the same AutoPict name back.
                    autoSize = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        autoSize = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "AutoScale" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    autoScale = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        autoScale = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Camera" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Camera maps to camera by the presence-then-text rule.
                    camera = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        camera = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Cancel" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Cancel maps to cancelButton.
                    cancelButton = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        cancelButton = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "CF" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // Enum children are converted by EnumConverter. Null or empty text leaves the
                    // None default, so nothing is written back for that child.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        clipboardFormat = EnumConverter.ParseClipboardFormatType(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Checked" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Checked text becomes a CheckBoxState. With no text the state stays None
                    // rather than counting as checked, which differs from how the boolean children
                    // treat presence.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        checkBoxState = EnumConverter.ParseCheckBoxState(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "ColHidden" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:ColHidden maps to columnHidden. ToString writes it directly after
                    // x:RowHidden.
                    columnHidden = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        columnHidden = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Colored" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    dropdownColored = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        dropdownColored = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Column" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Column is read into commentColumn. A value of 0 is kept and written back,
                    // since every value above -1 is emitted.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        commentColumn = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "DDE" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:DDE maps to dynamicDataExchangeLink.
                    dynamicDataExchangeLink = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        dynamicDataExchangeLink = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Default" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    defaultButton = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        defaultButton = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "DefaultSize" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    defaultSize = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        defaultSize = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "DialogCW" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:DialogCW sets macroDisabled. The element name and the field name share no
                    // words, so search by the element name when tracing this flag.
                    macroDisabled = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        macroDisabled = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Dismiss" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Dismiss maps to dismissButton.
                    dismissButton = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        dismissButton = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "DropLines" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:DropLines fills dropdownMaximumLines by the integer rule.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        dropdownMaximumLines = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "DropStyle" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:DropStyle is converted to a DropdownStyle through EnumConverter.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        dropdownStyle = EnumConverter.ParseDropdownStyle(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "DX" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:DX is stored in scrollBarWidth.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        scrollBarWidth = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FirstButton" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FirstButton sets firstRadioButton by the presence-then-text rule.
                    firstRadioButton = true;

                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        firstRadioButton = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FmlaGroup" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // Formula children are stored as plain strings with no null or empty check, so
                    // whatever ReadElementString returns is kept. ToString writes any value that
                    // is not null back, even an empty one.
                    linkedFormulaGroupBox = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FmlaLink" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FmlaLink feeds linkedFormula.
                    linkedFormula = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FmlaMacro" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FmlaMacro feeds customFunction, which ToString writes early, just after
                    // x:AutoPict.
                    customFunction = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FmlaPict" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FmlaPict feeds cameraSourceRange.
                    cameraSourceRange = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FmlaRange" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FmlaRange feeds listItemsSourceRange.
                    listItemsSourceRange = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FmlaTxbx" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FmlaTxbx feeds textFormula, the last child ToString writes.
                    textFormula = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Help" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Help maps to helpButton.
                    helpButton = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        helpButton = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "HSC" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:HSC maps to horizontalScrollBar, and its counterpart x:VSC maps to
                    // verticalScrollBar.
                    horizontalScrollBar = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        horizontalScrollBar = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Inc" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Inc is stored in scrollBarIncrement.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        scrollBarIncrement = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "FERealTyped" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:FERealTyped maps to farEastAlignment.
                    farEastAlignment = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        farEastAlignment = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "LCT" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:LCT is kept as text in listBoxCallbackType and is not converted to an
                    // enum.
                    listBoxCallbackType = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "LI" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:LI is kept as text in listItem.
                    listItem = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Locked" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Locked maps to locked.
                    locked = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        locked = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "LockedText" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:LockedText maps to lockText. It is separate from the x:Locked flag above.
                    lockText = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        lockText = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Comp" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Comp maps to embeddedControl.
                    embeddedControl = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        embeddedControl = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Max" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Max and x:Min are each stored as given, on their own. For example, Min 10
                    // with Max 5 keeps both values and writes both back.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        scrollBarMaximum = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Min" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        scrollBarMinimum = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "MoveWithCells" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:MoveWithCells maps to moveWithCells, the first child ToString writes.
                    moveWithCells = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        moveWithCells = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "MultiLine" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:MultiLine maps to multiLine.
                    multiLine = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        multiLine = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "MultiSel" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:MultiSel text is stored unparsed in multipleSelections.
                    multipleSelections = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "NoThreeD" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:NoThreeD maps to disable3D. x:NoThreeD2 below has its own field.
                    disable3D = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        disable3D = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "NoThreeD2" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:NoThreeD2 maps to disable3D2.
                    disable3D2 = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        disable3D2 = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Page" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Page fills scrollBarPageIncrement.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        scrollBarPageIncrement = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "PrintObject" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:PrintObject maps to printObject.
                    printObject = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        printObject = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Recalc" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Recalc maps to recalculation.
                    recalculation = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        recalculation = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Row" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Row fills commentRow. Together with x:Column it forms an integer pair, and
                    // ToString writes each one only when it is above -1.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        commentRow = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "RowHidden" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:RowHidden maps to rowHidden.
                    rowHidden = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        rowHidden = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "ScriptExtended" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:ScriptExtended is kept as text in htmlScriptAttributes. The exact local
                    // name comparison keeps it apart from x:Script below.
                    htmlScriptAttributes = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "ScriptLanguage" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:ScriptLanguage is converted through EnumConverter into htmlScriptLanguage.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        htmlScriptLanguage = EnumConverter.ParseScriptLanguage(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "ScriptLocation" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:ScriptLocation is converted through EnumConverter into htmlScriptLocation.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        htmlScriptLocation = EnumConverter.ParseScriptLocation(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Script" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // The x:Script body text goes to htmlScriptText.
                    htmlScriptText = reader.ReadElementString();
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "PasswordEdit" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:PasswordEdit maps to passwordEdit.
                    passwordEdit = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        passwordEdit = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Sel" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Sel fills selectedEntry.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        selectedEntry = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "SelType" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:SelType is converted to a SelectionType.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        selectionType = EnumConverter.ParseSelectionType(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "SizeWithCells" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:SizeWithCells maps to sizeWithCells.
                    sizeWithCells = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        sizeWithCells = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "TextHAlign" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:TextHAlign and x:TextVAlign are converted separately into the two
                    // alignment enums.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        horizontalTextAlignment = EnumConverter.ParseHorizontalTextAlignment(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "TextVAlign" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        verticalTextAlignment = EnumConverter.ParseVerticalTextAlignment(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "UIObj" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:UIObj maps to userInterfaceObject.
                    userInterfaceObject = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        userInterfaceObject = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Val" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Val fills scrollBarPosition.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        scrollBarPosition = int.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "VarSetting" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:VarSetting maps to validID.
                    validID = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        validID = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "Visible" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:Visible maps to commentVisibility.
                    commentVisibility = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        commentVisibility = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "VSC" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:VSC maps to verticalScrollBar.
                    verticalScrollBar = true;
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        verticalScrollBar = bool.Parse(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "VTEdit" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:VTEdit is converted to a ValidationType.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        validationType = EnumConverter.ParseValidationType(value);
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "WidthMin" && reader.Reader.NamespaceURI == Namespace.VmlOffice)
                {
                    // x:WidthMin fills minimumWidth.
                    string value = reader.ReadElementString();
                    if (value != null && value.Length > 0)
                    {
                        minimumWidth = int.Parse(value);
                    }
                }
                
                // Ends the loop on the ClientData end tag, or straight away when the element
                // itself is an empty tag. IsEmptyElement is true only on such a start tag, so
                // <x:ClientData/> yields an object with only the ObjectType attribute applied.
                if (reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.VmlOffice && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Advances one node when no exit condition holds. This step is what carries
                    // the loop past unrecognised nodes.
                    reader.Reader.Read();
                }
            }
        }

        /// <summary>
        /// Returns all content elements contained in this element.
        /// </summary>
        /// <returns>A list of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Returns a new, empty list on every call, since ClientData holds no content child
            // elements. Callers may modify the list without affecting this object.
            return new List<IContentElement>();
        }

		/// <summary>
		/// Returns a copy of the current ClientData instance.
		/// </summary>
		/// <returns>Returns a copy of the current ClientData instance.</returns>
        public ClientData Clone()
        {
            // Starts from the public constructor, so every field begins at its sentinel and is
            // then overwritten with this instance's value.
            ClientData clone = new ClientData();

            clone.primaryKeyboardAccelerator = primaryKeyboardAccelerator;
            clone.secondaryKeyboardAccelerator = secondaryKeyboardAccelerator;

            // The anchor is the only reference-type field that gets its own copy, through
            // Anchor.Clone. A null anchor stays null in the copy. Strings are shared references,
            // which is harmless because strings are immutable.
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
            // A field added to the class must also be copied here. Otherwise the clone keeps that
            // field's sentinel and ToString on the clone would drop it.
            clone.objectType = objectType;


            return clone;
        }

        /// <summary>
        /// All three explicit interface versions return the same full ClientData copy, typed as the
        /// interface the caller holds.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
		/// Returns a string that represents the current ClientData object.
		/// </summary>
		/// <returns>Returns a string that represents the current ClientData object.</returns>
        public override string ToString()
        {
            // Attributes are collected first so the opening tag can be built in one piece.
            string value = "";

            if (objectType != ObjectType.None)
            {
                value += " ObjectType=\"" + EnumConverter.ToString(objectType) + "\"";
            }

            // The x prefix is written with no namespace declaration. The enclosing markup must
            // bind x to the VML office namespace for the result to be read back through Parse.
            value = "<x:ClientData" + value + ">";

            // From here, elements are appended in a fixed order that differs from Parse's branch
            // order. Parse accepts children in any order, so the output can be parsed again.
            if (moveWithCells)
            {
                value += "<x:MoveWithCells>True</x:MoveWithCells>";
            }
            if (sizeWithCells)
            {
                value += "<x:SizeWithCells>True</x:SizeWithCells>";
            }
            // The anchor's markup comes from Anchor.ToString and sits between SizeWithCells and
            // Locked.
            if (anchor != null)
            {
                value += anchor.ToString();
            }
            if (locked)
            {
                value += "<x:Locked>True</x:Locked>";
            }
            if (defaultSize)
            {
                value += "<x:DefaultSize>True</x:DefaultSize>";
            }
            if (printObject)
            {
                value += "<x:PrintObject>True</x:PrintObject>";
            }
            if (macroDisabled)
            {
                value += "<x:DialogCW>True</x:DialogCW>";
            }
            if (autoFill)
            {
                value += "<x:AutoFill>True</x:AutoFill>";
            }
            if (autoLine)
            {
                value += "<x:AutoLine>True</x:AutoLine>";
            }
            if (autoSize)
            {
                value += "<x:AutoPict>True</x:AutoPict>";
            }
            // String values go through Util.MakeValidXmlString before being placed between tags. A
            // null string writes nothing, and an empty one writes an empty element.
            if (customFunction != null)
            {
                value += "<x:FmlaMacro>" + Util.MakeValidXmlString(customFunction) + "</x:FmlaMacro>";
            }
            // Enum values are written through EnumConverter.ToString and skipped when None.
            if (horizontalTextAlignment != HorizontalTextAlignment.None)
            {
                value += "<x:TextHAlign>" + EnumConverter.ToString(horizontalTextAlignment) + "</x:TextHAlign>";
            }
            if (verticalTextAlignment != VerticalTextAlignment.None)
            {
                value += "<x:TextVAlign>" + EnumConverter.ToString(verticalTextAlignment) + "</x:TextVAlign>";
            }
            if (lockText)
            {
                value += "<x:LockedText>True</x:LockedText>";
            }
            if (farEastAlignment)
            {
                value += "<x:FERealTyped>True</x:FERealTyped>";
            }
            if (passwordEdit)
            {
                value += "<x:PasswordEdit>True</x:PasswordEdit>";
            }
            if (multiLine)
            {
                value += "<x:MultiLine>True</x:MultiLine>";
            }
            if (defaultButton)
            {
                value += "<x:Default>True</x:Default>";
            }
            if (helpButton)
            {
                value += "<x:Help>True</x:Help>";
            }
            if (cancelButton)
            {
                value += "<x:Cancel>True</x:Cancel>";
            }
            if (dismissButton)
            {
                value += "<x:Dismiss>True</x:Dismiss>";
            }
            // Integer elements use > -1, so a value of 0 is written. Example: commentRow 0 writes
            // <x:Row>0</x:Row>, while -1 or -3 write nothing.
            if (primaryKeyboardAccelerator > -1)
            {
                value += "<x:Accel>" + primaryKeyboardAccelerator + "</x:Accel>";
            }
            if (secondaryKeyboardAccelerator > -1)
            {
                value += "<x:Accel2>" + secondaryKeyboardAccelerator + "</x:Accel2>";
            }
            if (commentRow > -1)
            {
                value += "<x:Row>" + commentRow + "</x:Row>";
            }
            if (commentColumn > -1)
            {
                value += "<x:Column>" + commentColumn + "</x:Column>";
            }
            if (commentVisibility)
            {
                value += "<x:Visible>True</x:Visible>";
            }
            if (rowHidden)
            {
                value += "<x:RowHidden>True</x:RowHidden>";
            }
            if (columnHidden)
            {
                value += "<x:ColHidden>True</x:ColHidden>";
            }
            // VTEdit is the only enum written among the comment-related flags, and it comes before
            // VSC.
            if (validationType != ValidationType.None)
            {
                value += "<x:VTEdit>" + EnumConverter.ToString(validationType) + "</x:VTEdit>";
            }
            if (verticalScrollBar)
            {
                value += "<x:VSC>True</x:VSC>";
            }
            if (validID)
            {
                value += "<x:VarSetting>True</x:VarSetting>";
            }
            if (listItemsSourceRange != null)
            {
                value += "<x:FmlaRange>" + Util.MakeValidXmlString(listItemsSourceRange) + "</x:FmlaRange>";
            }
            if (minimumWidth > -1)
            {
                value += "<x:WidthMin>" + minimumWidth + "</x:WidthMin>";
            }
            if (selectedEntry > -1)
            {
                value += "<x:Sel>" + selectedEntry + "</x:Sel>";
            }
            if (disable3D2)
            {
                value += "<x:NoThreeD2>True</x:NoThreeD2>";
            }
            if (selectionType != SelectionType.None)
            {
                value += "<x:SelType>" + EnumConverter.ToString(selectionType) + "</x:SelType>";
            }
            if (multipleSelections != null)
            {
                value += "<x:MultiSel>" + Util.MakeValidXmlString(multipleSelections) + "</x:MultiSel>";
            }
            if (listBoxCallbackType != null)
            {
                value += "<x:LCT>" + Util.MakeValidXmlString(listBoxCallbackType) + "</x:LCT>";
            }
            if (listItem != null)
            {
                value += "<x:LI>" + Util.MakeValidXmlString(listItem) + "</x:LI>";
            }
            if (dropdownStyle != DropdownStyle.None)
            {
                value += "<x:DropStyle>" + EnumConverter.ToString(dropdownStyle) + "</x:DropStyle>";
            }
            if (dropdownColored)
            {
                value += "<x:Colored>True</x:Colored>";
            }
            if (dropdownMaximumLines > -1)
            {
                value += "<x:DropLines>" + dropdownMaximumLines + "</x:DropLines>";
            }
            // Checked is written only when the state is not None, using EnumConverter.ToString.
            if (checkBoxState != CheckBoxState.None)
            {
                value += "<x:Checked>" + EnumConverter.ToString(checkBoxState) + "</x:Checked>";
            }
            if (linkedFormula != null)
            {
                value += "<x:FmlaLink>" + Util.MakeValidXmlString(linkedFormula) + "</x:FmlaLink>";
            }
            if (cameraSourceRange != null)
            {
                value += "<x:FmlaPict>" + Util.MakeValidXmlString(cameraSourceRange) + "</x:FmlaPict>";
            }
            if (disable3D)
            {
                value += "<x:NoThreeD>True</x:NoThreeD>";
            }
            if (firstRadioButton)
            {
                value += "<x:FirstButton>True</x:FirstButton>";
            }
            if (linkedFormulaGroupBox != null)
            {
                value += "<x:FmlaGroup>" + Util.MakeValidXmlString(linkedFormulaGroupBox) + "</x:FmlaGroup>";
            }
            // The scroll bar integers are written in the order Val, Min, Max, Inc, Page, then the
            // HSC flag, then DX.
            if (scrollBarPosition > -1)
            {
                value += "<x:Val>" + scrollBarPosition + "</x:Val>";
            }
            if (scrollBarMinimum > -1)
            {
                value += "<x:Min>" + scrollBarMinimum + "</x:Min>";
            }
            if (scrollBarMaximum > -1)
            {
                value += "<x:Max>" + scrollBarMaximum + "</x:Max>";
            }
            if (scrollBarIncrement > -1)
            {
                value += "<x:Inc>" + scrollBarIncrement + "</x:Inc>";
            }
            if (scrollBarPageIncrement > -1)
            {
                value += "<x:Page>" + scrollBarPageIncrement + "</x:Page>";
            }
            if (horizontalScrollBar)
            {
                value += "<x:HSC>True</x:HSC>";
            }
            if (scrollBarWidth > -1)
            {
                value += "<x:DX>" + scrollBarWidth + "</x:DX>";
            }
            if (embeddedControl)
            {
                value += "<x:Comp>True</x:Comp>";
            }
            if (clipboardFormat != ClipboardFormatType.None)
            {
                value += "<x:CF>" + EnumConverter.ToString(clipboardFormat) + "</x:CF>";
            }
            if (camera)
            {
                value += "<x:Camera>True</x:Camera>";
            }
            if (recalculation)
            {
                value += "<x:Recalc>True</x:Recalc>";
            }
            if (autoScale)
            {
                value += "<x:AutoScale>True</x:AutoScale>";
            }
            if (dynamicDataExchangeLink)
            {
                value += "<x:DDE>True</x:DDE>";
            }
            if (userInterfaceObject)
            {
                value += "<x:UIObj>True</x:UIObj>";
            }
            // Script text and script attributes are strings, while script language and location
            // are enums. Each is left out when it still holds its sentinel.
            if (htmlScriptText != null)
            {
                value += "<x:Script>" + Util.MakeValidXmlString(htmlScriptText) + "</x:Script>";
            }
            if (htmlScriptAttributes != null)
            {
                value += "<x:ScriptExtended>" + Util.MakeValidXmlString(htmlScriptAttributes) + "</x:ScriptExtended>";
            }
            if (htmlScriptLanguage != ScriptLanguage.None)
            {
                value += "<x:ScriptLanguage>" + EnumConverter.ToString(htmlScriptLanguage) + "</x:ScriptLanguage>";
            }
            if (htmlScriptLocation != ScriptLocation.None)
            {
                value += "<x:ScriptLocation>" + EnumConverter.ToString(htmlScriptLocation) + "</x:ScriptLocation>";
            }
            if (textFormula != null)
            {
                value += "<x:FmlaTxbx>" + Util.MakeValidXmlString(textFormula) + "</x:FmlaTxbx>";
            }

            // The closing tag is always written. An object with every field at its sentinel still
            // produces <x:ClientData></x:ClientData>.
            value += "</x:ClientData>";

            return value;
        }

		/// <summary>
		/// Gets or sets a primary keyboard accelerator
		/// </summary>
        public int PrimaryKeyboardAccelerator
        {
            // There is no range check. Any value of 0 or more is written as x:Accel, and setting
            // -1 or lower removes it from ToString output.
            get { return primaryKeyboardAccelerator; }
            set { primaryKeyboardAccelerator = value; }
        }

		/// <summary>
		/// Gets or sets a secondary keyboard accelerator
		/// </summary>
        public int SecondaryKeyboardAccelerator
        {
            // Same rule as the primary accelerator, written as x:Accel2 right after it.
            get { return secondaryKeyboardAccelerator; }
            set { secondaryKeyboardAccelerator = value; }
        }

		/// <summary>
		/// Gets or sets an anchor
		/// </summary>
        public Anchor Anchor
        {
            // Keeps the given Anchor instance itself, so later changes to that instance appear in
            // this object's output. Clone is what makes an independent copy.
            get { return anchor; }
            set { anchor = value; }
        }

		/// <summary>
		/// Gets or sets a auto fill
		/// </summary>
        public bool AutoFill
        {
            // Setting false drops x:AutoFill from output, because ToString never writes an
            // explicit False.
            get { return autoFill; }
            set { autoFill = value; }
        }

		/// <summary>
		/// Gets or sets a auto line
		/// </summary>
        public bool AutoLine
        {
            // Drives x:AutoLine, which is written only when true.
            get { return autoLine; }
            set { autoLine = value; }
        }

		/// <summary>
		/// Gets or sets a auto size
		/// </summary>
        public bool AutoSize
        {
            // Controls the x:AutoPict element, not an element named AutoSize.
            get { return autoSize; }
            set { autoSize = value; }
        }

		/// <summary>
		/// Gets or sets a auto scale
		/// </summary>
        public bool AutoScale
        {
            // Drives x:AutoScale, which is written near the end of the output.
            get { return autoScale; }
            set { autoScale = value; }
        }

		/// <summary>
		/// Gets or sets a camera
		/// </summary>
        public bool Camera
        {
            // Drives x:Camera.
            get { return camera; }
            set { camera = value; }
        }

		/// <summary>
		/// Gets or sets a cancel button
		/// </summary>
        public bool CancelButton
        {
            // Drives x:Cancel.
            get { return cancelButton; }
            set { cancelButton = value; }
        }

		/// <summary>
		/// Gets or sets a clipboard format
		/// </summary>
        public ClipboardFormatType ClipboardFormat
        {
            // ClipboardFormatType.None removes x:CF from output.
            get { return clipboardFormat; }
            set { clipboardFormat = value; }
        }

		/// <summary>
		/// Gets or sets a check box state
		/// </summary>
        public CheckBoxState CheckBoxState
        {
            // CheckBoxState.None removes x:Checked from output. Any other member is written
            // through EnumConverter.ToString.
            get { return checkBoxState; }
            set { checkBoxState = value; }
        }

		/// <summary>
		/// Specifies whether a column is hidden
		/// </summary>
        public bool ColumnHidden
        {
            // Drives x:ColHidden.
            get { return columnHidden; }
            set { columnHidden = value; }
        }

		/// <summary>
		/// Specifies whether drop down is colored
		/// </summary>
        public bool DropdownColored
        {
            // Drives x:Colored.
            get { return dropdownColored; }
            set { dropdownColored = value; }
        }

		/// <summary>
		/// Gets or sets a comment column
		/// </summary>
        public int CommentColumn
        {
            // Zero is a valid column and is written. Only values of -1 or lower are left out.
            get { return commentColumn; }
            set { commentColumn = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a dynamic data exchange link exists
		/// </summary>
        public bool DynamicDataExchangeLink
        {
            // Drives x:DDE.
            get { return dynamicDataExchangeLink; }
            set { dynamicDataExchangeLink = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a default button exists
		/// </summary>
        public bool DefaultButton
        {
            // Drives x:Default.
            get { return defaultButton; }
            set { defaultButton = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a default size exists
		/// </summary>
        public bool DefaultSize
        {
            // Drives x:DefaultSize.
            get { return defaultSize; }
            set { defaultSize = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a macro is disabled
		/// </summary>
        public bool MacroDisabled
        {
            // Drives the x:DialogCW element.
            get { return macroDisabled; }
            set { macroDisabled = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a dismiss button exists
		/// </summary>
        public bool DismissButton
        {
            // Drives x:Dismiss.
            get { return dismissButton; }
            set { dismissButton = value; }
        }

		/// <summary>
		/// Gets or sets a drop down maximum lines
		/// </summary>
        public int DropdownMaximumLines
        {
            // Written as x:DropLines when above -1.
            get { return dropdownMaximumLines; }
            set { dropdownMaximumLines = value; }
        }

		/// <summary>
		/// Gets or sets a drop down style
		/// </summary>
        public DropdownStyle DropdownStyle
        {
            // DropdownStyle.None removes x:DropStyle from output.
            get { return dropdownStyle; }
            set { dropdownStyle = value; }
        }

		/// <summary>
		/// Gets or sets a scroll bar width
		/// </summary>
        public int ScrollBarWidth
        {
            // Written as x:DX when above -1.
            get { return scrollBarWidth; }
            set { scrollBarWidth = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether first radio button exists
		/// </summary>
        public bool FirstRadioButton
        {
            // Drives x:FirstButton.
            get { return firstRadioButton; }
            set { firstRadioButton = value; }
        }

		/// <summary>
		/// Gets or sets a linked formula group box
		/// </summary>
        public string LinkedFormulaGroupBox
        {
            // Null removes x:FmlaGroup. The text passes through Util.MakeValidXmlString when
            // written.
            get { return linkedFormulaGroupBox; }
            set { linkedFormulaGroupBox = value; }
        }

		/// <summary>
		/// Gets or sets a linked formula
		/// </summary>
        public string LinkedFormula
        {
            // Drives x:FmlaLink. Null leaves it out.
            get { return linkedFormula; }
            set { linkedFormula = value; }
        }

		/// <summary>
		/// Gets or sets the custom function name
		/// </summary>
        public string CustomFunction
        {
            // Drives x:FmlaMacro. Null leaves it out.
            get { return customFunction; }
            set { customFunction = value; }
        }

		/// <summary>
		/// Gets or sets a camera source range
		/// </summary>
        public string CameraSourceRange
        {
            // Drives x:FmlaPict. Null leaves it out.
            get { return cameraSourceRange; }
            set { cameraSourceRange = value; }
        }

		/// <summary>
		/// Gets or sets a list item source range
		/// </summary>
        public string ListItemsSourceRange
        {
            // Drives x:FmlaRange. Null leaves it out.
            get { return listItemsSourceRange; }
            set { listItemsSourceRange = value; }
        }

		/// <summary>
		/// Gets or sets a text formula
		/// </summary>
        public string TextFormula
        {
            // Drives x:FmlaTxbx, written last among the children.
            get { return textFormula; }
            set { textFormula = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a help button exists
		/// </summary>
        public bool HelpButton
        {
            // Drives x:Help.
            get { return helpButton; }
            set { helpButton = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether horizontal scroll bar exists
		/// </summary>
        public bool HorizontalScrollBar
        {
            // Drives x:HSC.
            get { return horizontalScrollBar; }
            set { horizontalScrollBar = value; }
        }

		/// <summary>
		/// Gets or sets a scroll bar increment
		/// </summary>
        public int ScrollBarIncrement
        {
            // Written as x:Inc when above -1.
            get { return scrollBarIncrement; }
            set { scrollBarIncrement = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a far east alignment exists
		/// </summary>
        public bool FarEastAlignment
        {
            // Drives x:FERealTyped.
            get { return farEastAlignment; }
            set { farEastAlignment = value; }
        }

		/// <summary>
		/// Gets or sets a list box callback type
		/// </summary>
        public string ListBoxCallbackType
        {
            // Drives x:LCT. Null leaves it out.
            get { return listBoxCallbackType; }
            set { listBoxCallbackType = value; }
        }

		/// <summary>
		/// Gets or sets a list item text
		/// </summary>
        public string ListItem
        {
            // Drives x:LI. Null leaves it out.
            get { return listItem; }
            set { listItem = value; }
        }

		/// <summary>
		/// Specifies whether a locked is exists
		/// </summary>
        public bool Locked
        {
            // Drives x:Locked.
            get { return locked; }
            set { locked = value; }
        }

		/// <summary>
		/// Specifies whether a locked text is exists
		/// </summary>
        public bool LockText
        {
            // Drives x:LockedText.
            get { return lockText; }
            set { lockText = value; }
        }

		/// <summary>
		/// Specifies whether an embedded control is exists
		/// </summary>
        public bool EmbeddedControl
        {
            // Drives x:Comp.
            get { return embeddedControl; }
            set { embeddedControl = value; }
        }

		/// <summary>
		/// Gets or sets a scroll bar maximum
		/// </summary>
        public int ScrollBarMaximum
        {
            // Written as x:Max when above -1. It is not compared with ScrollBarMinimum.
            get { return scrollBarMaximum; }
            set { scrollBarMaximum = value; }
        }

		/// <summary>
		/// Gets or sets a scroll bar minimum
		/// </summary>
        public int ScrollBarMinimum
        {
            // Written as x:Min when above -1.
            get { return scrollBarMinimum; }
            set { scrollBarMinimum = value; }
        }

		/// <summary>
		/// Specifies whether a move with cells is exists
		/// </summary>
        public bool MoveWithCells
        {
            // Drives x:MoveWithCells.
            get { return moveWithCells; }
            set { moveWithCells = value; }
        }

		/// <summary>
		/// Specifies whether a multiline is exists
		/// </summary>
        public bool MultiLine
        {
            // Drives x:MultiLine.
            get { return multiLine; }
            set { multiLine = value; }
        }

		/// <summary>
		/// Gets or sets a multiple selections
		/// </summary>
        public string MultipleSelections
        {
            // Drives x:MultiSel. Null leaves it out.
            get { return multipleSelections; }
            set { multipleSelections = value; }
        }

		/// <summary>
		/// Specifies whether a no threed is exists
		/// </summary>
        public bool Disable3D
        {
            // Drives x:NoThreeD.
            get { return disable3D; }
            set { disable3D = value; }
        }

		/// <summary>
		/// Specifies whether "no threed" in web pages is exists
		/// </summary>
        public bool Disable3D2
        {
            // Drives x:NoThreeD2, independently of Disable3D.
            get { return disable3D2; }
            set { disable3D2 = value; }
        }

		/// <summary>
		/// Gets or sets a scroll bar page increment
		/// </summary>
        public int ScrollBarPageIncrement
        {
            // Written as x:Page when above -1.
            get { return scrollBarPageIncrement; }
            set { scrollBarPageIncrement = value; }
        }

		/// <summary>
		/// Specifies whether a print object is exists
		/// </summary>
        public bool PrintObject
        {
            // Drives x:PrintObject.
            get { return printObject; }
            set { printObject = value; }
        }

		/// <summary>
		/// Specifies whether a recalculation is exists
		/// </summary>
        public bool Recalculation
        {
            // Drives x:Recalc.
            get { return recalculation; }
            set { recalculation = value; }
        }

		/// <summary>
		/// Gets or sets a comment row
		/// </summary>
        public int CommentRow
        {
            // Zero is written. A value of -1 or lower leaves out x:Row.
            get { return commentRow; }
            set { commentRow = value; }
        }

		/// <summary>
		/// Specifies whether a row is hidden
		/// </summary>
        public bool RowHidden
        {
            // Drives x:RowHidden.
            get { return rowHidden; }
            set { rowHidden = value; }
        }

		/// <summary>
		/// Gets or sets a HTML atributes
		/// </summary>
        public string HtmlScriptAttributes
        {
            // Drives x:ScriptExtended. Null leaves it out.
            get { return htmlScriptAttributes; }
            set { htmlScriptAttributes = value; }
        }

		/// <summary>
		/// Gets or sets a HTML script language
		/// </summary>
        public ScriptLanguage HtmlScriptLanguage
        {
            // ScriptLanguage.None leaves out x:ScriptLanguage.
            get { return htmlScriptLanguage; }
            set { htmlScriptLanguage = value; }
        }

		/// <summary>
		/// Gets or sets a HTML script location
		/// </summary>
        public ScriptLocation HtmlScriptLocation
        {
            // ScriptLocation.None leaves out x:ScriptLocation.
            get { return htmlScriptLocation; }
            set { htmlScriptLocation = value; }
        }
		
		/// <summary>
		/// Gets or sets a HTML script text
		/// </summary>
        public string HtmlScriptText
        {
            // Drives x:Script. Null leaves it out.
            get { return htmlScriptText; }
            set { htmlScriptText = value; }
        }

		/// <summary>
		/// Specifies whether password protection on a textbox is exists
		/// </summary>
        public bool PasswordEdit
        {
            // Drives x:PasswordEdit.
            get { return passwordEdit; }
            set { passwordEdit = value; }
        }

		/// <summary>
		/// Gets or sets a selected entry
		/// </summary>
        public int SelectedEntry
        {
            // Written as x:Sel when above -1.
            get { return selectedEntry; }
            set { selectedEntry = value; }
        }

		/// <summary>
		/// Gets or sets a selection type
		/// </summary>
        public SelectionType SelectionType
        {
            // SelectionType.None leaves out x:SelType.
            get { return selectionType; }
            set { selectionType = value; }
        }

		/// <summary>
		/// Specifies whether size with cells exists
		/// </summary>
        public bool SizeWithCells
        {
            // Drives x:SizeWithCells.
            get { return sizeWithCells; }
            set { sizeWithCells = value; }
        }

		/// <summary>
		/// Gets or sets a horizontal text alignment
		/// </summary>
        public HorizontalTextAlignment HorizontalTextAlignment
        {
            // HorizontalTextAlignment.None leaves out x:TextHAlign.
            get { return horizontalTextAlignment; }
            set { horizontalTextAlignment = value; }
        }

		/// <summary>
		/// Gets or sets a vertical text alignment
		/// </summary>
        public VerticalTextAlignment VerticalTextAlignment
        {
            // VerticalTextAlignment.None leaves out x:TextVAlign.
            get { return verticalTextAlignment; }
            set { verticalTextAlignment = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether an user interface object exists
		/// </summary>
        public bool UserInterfaceObject
        {
            // Drives x:UIObj.
            get { return userInterfaceObject; }
            set { userInterfaceObject = value; }
        }

		/// <summary>
		/// Gets or sets a scroll bar position
		/// </summary>
        public int ScrollBarPosition
        {
            // Written as x:Val when above -1.
            get { return scrollBarPosition; }
            set { scrollBarPosition = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a valid ID exists
		/// </summary>
        public bool ValidID
        {
            // Drives x:VarSetting.
            get { return validID; }
            set { validID = value; }
        }

		/// <summary>
		/// Gets or sets the value that specifies whether a comment is visible
		/// </summary>
        public bool CommentVisibility
        {
            // Drives x:Visible.
            get { return commentVisibility; }
            set { commentVisibility = value; }
        }

		/// <summary>
		/// Specifies whether vertical scroll bar exists
		/// </summary>
        public bool VerticalScrollBar
        {
            // Drives x:VSC.
            get { return verticalScrollBar; }
            set { verticalScrollBar = value; }
        }

		/// <summary>
		/// Gets or sets a validation type
		/// </summary>
        public ValidationType ValidationType
        {
            // ValidationType.None leaves out x:VTEdit.
            get { return validationType; }
            set { validationType = value; }
        }

		/// <summary>
		/// Gets or sets a minimum width
		/// </summary>
        public int MinimumWidth
        {
            // Written as x:WidthMin when above -1.
            get { return minimumWidth; }
            set { minimumWidth = value; }
        }

		/// <summary>
		/// Gets or sets a object type
		/// </summary>
		public ObjectType ObjectType
        {
            // Written as an ObjectType attribute on the opening tag unless None. Parse fills it
            // from that same attribute.
            get { return objectType; }
            set { objectType = value; }
        }
    }
}
