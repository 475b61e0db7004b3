using System;
using System.Linq;
using System.Xml;


namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Represents a container for all of the child settings for a structured document tag.
    /// </summary>

    public class StructuredDocumentTagProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == new StructuredDocumentTagProperties().ToString();
        }

        /// <summary>
        /// This is never null, because it has no setter and is always replaced with a new instance.
        /// </summary>
        private RunProperties properties = new RunProperties();
        private string alias;
        private string placeholder;
        /// <summary>
        /// False means the element is absent. Off means it is present with val 0. True means it is
        /// present and on.
        /// </summary>
        private ExtendedBoolean showingPlaceholderText = ExtendedBoolean.False;
        private ExtendedBoolean temporary = ExtendedBoolean.False;
        private DataBinding dataBinding;        
        private LockingType locking = LockingType.None;
        private bool isBibliography = false;
        private bool isCitation = false;
        private ComboBox comboBox;
        private StructuredDocumentTagContentCheckBox checkBox;
        private StructuredDocumentTagDate date;
        private DocumentPartGallery documentPartGallery;
        private BuiltinDocumentPart builtinDocumentPart;
        private DropDownList dropDownList;
        private bool isEquation = false;
        private bool isGroup = false;
        private bool isPicture = false;
        private StructuredDocumentTagText text;
        private bool isRichText = false;
        private string extendedPropertiesXml;
        /// <summary>
        /// -1 together with hasID false means no id. That combination is what keeps the id element
        /// out of the output.
        /// </summary>
        private long id = -1;
        private bool hasID;
        private string tag;

        /// <summary>
        /// Initializes a new instance of the <see cref="StructuredDocumentTagProperties"/> class.
        /// </summary>
        public StructuredDocumentTagProperties()
        {            
        }

        /// <summary>
        /// The reader is expected to be positioned on the sdtPr start element.
        /// </summary>
        internal StructuredDocumentTagProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// This reads the children of sdtPr into the fields. Unknown elements in the main namespace
        /// are skipped and not kept. A repeated element overwrites the earlier value, except for
        /// the extension XML, which accumulates.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // The loop ends at the closing sdtPr tag, or at once if sdtPr is self-closing, because
            // an empty element never produces an EndElement node. Each branch must leave the
            // reader inside sdtPr so the bottom Read can advance it.
            while(!(reader.XmlReader.LocalName == "sdtPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.NodeType == XmlNodeType.EndElement) && !(reader.XmlReader.LocalName == "sdtPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsEmptyElement))
            {
                if(reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // A new rPr replaces the default empty run properties.
                    properties = new RunProperties(reader);
                }
                else if(reader.XmlReader.LocalName == "alias" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    alias = reader.XmlReader.GetAttribute("val", Namespace.W);                    
                }
                else if(reader.XmlReader.LocalName == "dataBinding" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    dataBinding = new DataBinding(reader);                    
                }
                else if(reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // An empty or missing val keeps locking at None, so no lock element is written
                    // back.
                    if (attribute != null && attribute.Length > 0)
                    {
                        locking = global::WordEnumConverter.ParseLockingType(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "id" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // An id with non-numeric or out-of-range text makes Int64.Parse throw, and the
                    // whole parse fails. An empty val leaves id at -1 and hasID false.
                    if (attribute != null && attribute.Length > 0)
                    {
                        id = Int64.Parse(attribute);
                        hasID = true;
                    }
                }
                else if(reader.XmlReader.LocalName == "tag" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    tag = reader.XmlReader.GetAttribute("val", Namespace.W);                    
                }
                else if(reader.XmlReader.LocalName == "placeholder" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The inner loop walks the whole placeholder subtree, so the outer Read only
                    // moves past the placeholder end tag. If there are several docPart children,
                    // the last one wins.
                    while(!(reader.XmlReader.LocalName == "placeholder" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                    {
                        if(reader.XmlReader.LocalName == "docPart" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            placeholder = reader.XmlReader.GetAttribute("val", Namespace.W);
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if(reader.XmlReader.LocalName == "showingPlcHdr" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // Three states are recorded. False means the element was absent, Off means it
                    // was present with a false value, and True means it was present with a true
                    // value or with no val at all, since a bare on/off element counts as on.
                    // ToString relies on this to write the element back in the same form.
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (attribute != null )
                    {
                        if (Util.ParseBoolean(attribute))
                        {
                            showingPlaceholderText = ExtendedBoolean.True;
                        }
                        else
                        {
                            showingPlaceholderText = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        showingPlaceholderText = ExtendedBoolean.True;
                    }
                }
                else if(reader.XmlReader.LocalName == "temporary" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // This follows the same three-state rule as showingPlcHdr: no val attribute
                    // means True, and a false value means Off, not False.
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (attribute != null)
                    {
                        if (Util.ParseBoolean(attribute))
                        {
                            temporary = ExtendedBoolean.True;
                        }
                        else
                        {
                            temporary = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        temporary = ExtendedBoolean.True;
                    }
                }
                else if(reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // Marker elements only set their flag. Their attributes and children are not
                    // read.
                    isBibliography = true;
                }
                else if(reader.XmlReader.LocalName == "citation" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    isCitation = true;
                }
                else if(reader.XmlReader.LocalName == "comboBox" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    comboBox = new ComboBox(reader);
                }
                else if(reader.XmlReader.LocalName == "checkBox" && reader.XmlReader.NamespaceURI == Namespace.W14 && reader.XmlReader.IsStartElement())
				{
                    checkBox = new StructuredDocumentTagContentCheckBox(reader);
                }
                else if(reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    date = new StructuredDocumentTagDate(reader);
                }
                else if(reader.XmlReader.LocalName == "docPartObj" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    documentPartGallery = new DocumentPartGallery(reader);
                }
                else if(reader.XmlReader.LocalName == "docPartList" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    builtinDocumentPart = new BuiltinDocumentPart(reader);
                }
                else if(reader.XmlReader.LocalName == "dropDownList" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    dropDownList = new DropDownList(reader);
                }
                else if(reader.XmlReader.LocalName == "equation" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    isEquation = true;
                }
                else if(reader.XmlReader.LocalName == "group" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    isGroup = true;
                }
                else if(reader.XmlReader.LocalName == "picture" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    isPicture = true;
                }
                else if(reader.XmlReader.LocalName == "richText" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
                    isRichText = true;
                }
                else if(reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    text = new StructuredDocumentTagText();

                    // A text element without a val attribute gives MultiLine True. Any value that
                    // Util.IsOn rejects gives Off.
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (attribute != null)
                    {
                        if (Util.ParseBoolean(attribute))
                        {
                            text.MultiLine = ExtendedBoolean.True;
                        }
                        else
                        {
                            text.MultiLine = ExtendedBoolean.Off;
                        }
                    }
					else
					{
                        text.MultiLine = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.NamespaceURI == Namespace.W15 || reader.XmlReader.NamespaceURI == Namespace.W14))
                {
                    // ReadOuterXml already moves the reader past this element, so the loop skips
                    // the Read at the bottom. Reading again would step over the next sibling and
                    // lose it. Several extension elements are joined in document order; the first
                    // += on a null field simply yields the element text.
                    extendedPropertiesXml += reader.XmlReader.ReadOuterXml();
                    continue;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Create a new instance of the <see cref="StructuredDocumentTagProperties"/> class that is a copy of the current instance.
        /// </summary>

        /// <returns>A new instance of the <see cref="StructuredDocumentTagProperties"/> class that is a copy of this instance.</returns>
        public StructuredDocumentTagProperties Clone()
        {
            StructuredDocumentTagProperties result = new StructuredDocumentTagProperties();
            result.alias = alias;

            // Each optional member is cloned only when present, so a null member stays null in the
            // copy.
            if (builtinDocumentPart != null)
            {
                result.builtinDocumentPart = builtinDocumentPart.Clone();
            }

            if (comboBox != null)
            {
                result.comboBox = comboBox.Clone();
            }

            if (checkBox != null)
            {
                result.checkBox = checkBox.Clone();
            }

            if (dataBinding != null)
            {
                result.dataBinding = dataBinding.Clone();
            }

            if (date != null)
            {
                result.date = date.Clone();
            }

            if (documentPartGallery != null)
            {
                result.documentPartGallery = documentPartGallery.Clone();
            }

            if (dropDownList != null)
            {
                result.dropDownList = dropDownList.Clone();
            }

            result.id = id;
            result.hasID = hasID;
            // The extension XML is a string, so sharing it between the copies is enough.
            result.extendedPropertiesXml = extendedPropertiesXml;
            result.isBibliography = isBibliography;
            result.isCitation = isCitation;
            result.isEquation = isEquation;
            result.isGroup = isGroup;
            result.isRichText = isRichText;
            result.isPicture = isPicture;
            result.locking = locking;
            result.placeholder = placeholder;
            // properties is never null here. It starts as a new instance, has no setter, and Parse
            // only replaces it with another instance. Reference-type members are cloned, while
            // strings and flags are copied directly.
            result.properties = properties.Clone();
            result.showingPlaceholderText = showingPlaceholderText;
            result.tag = tag;
            result.temporary = temporary;

            if (text != null)
            {
                result.text = text.Clone();
            }

            return result;
        }

        /// <summary>
        /// Returns the string representation of this element.
        /// </summary>
        /// <returns>The string representation of this element.</returns>
        public override string ToString()
        {
            // The child elements are written in this fixed order whatever order they were read in.
            string output = "<w:sdtPr>";

            string propertiesString = properties.ToString();
            // The rPr element is written only when the run properties produce some content, so an
            // empty rPr is not emitted.
            if (!RunProperties.IsEmpty(propertiesString))
            {
                output += propertiesString;
            }

            if (alias != null)
            {
                // Alias, tag and placeholder values are escaped before they go inside the
                // attribute quotes, so quotes or angle brackets in the text cannot break the
                // markup.
                output += "<w:alias w:val=\"" + Util.EncodeEscapeCharacters(alias) + "\" />";
            }

            if (locking != LockingType.None)
            {
                output += "<w:lock w:val=\"" + global::WordEnumConverter.FormatLockingType(locking) + "\" />";
            }

            // hasID is checked as well as the value, so an id set through the ID property or read
            // from the document is written even when it is negative. Only an untouched default of
            // -1 is left out.
            if (hasID || id > -1)
            {
                output += "<w:id w:val=\"" + id.ToString() + "\" />";
            }

            if (placeholder != null)
            {
                output += "<w:placeholder><w:docPart w:val=\"" + Util.EncodeEscapeCharacters(placeholder) + "\" /></w:placeholder>";
            }

            // False means the element is omitted. Off writes an explicit val of 0. True writes the
            // bare element, which means on.
            if (showingPlaceholderText != ExtendedBoolean.False)
            {
                if (showingPlaceholderText == ExtendedBoolean.Off)
                {
                    output += "<w:showingPlcHdr w:val=\"0\" />";
                }
                else
                {
                    output += "<w:showingPlcHdr />";
                }
            }

            if (dataBinding != null)
            {
                output += dataBinding.ToString();
            }

            // This uses the same three-state output as showingPlcHdr above.
            if (temporary != ExtendedBoolean.False)
            {
                if (temporary == ExtendedBoolean.Off)
                {
                    output += "<w:temporary w:val=\"0\" />";
                }
                else
                {
                    output += "<w:temporary />";
                }
            }

            if (tag != null)
            {
                output += "<w:tag w:val=\"" + Util.EncodeEscapeCharacters(tag) + "\" />";
            }

            // Only one control type element is written, chosen in this fixed order. For example,
            // if both comboBox and date are set, only the combo box appears in the output.
            // Equation wins over everything, and bibliography is written only when nothing above
            // it is set.
            if (isEquation)
            {
                output += "<w:equation />";
            }
            else if (comboBox != null)
            {
                output += comboBox.ToString();
            }
            else if (checkBox != null)
            {
                output += checkBox.ToString();
            }
            else if (date != null)
            {
                output += date.ToString();
            }
            else if (documentPartGallery != null)
            {
                output += documentPartGallery.ToString();
            }
            else if (builtinDocumentPart != null)
            {
                output += builtinDocumentPart.ToString();
            }
            else if (dropDownList != null)
            {
                output += dropDownList.ToString();
            }
            else if (isPicture)
            {
                output += "<w:picture />";
            }
            else if (isRichText)
            {
                output += "<w:richText />";
            }
            else if (text != null)
            {
                output += text.ToString();
            }
            else if (isCitation)
            {
                output += "<w:citation />";
            }
            else if (isGroup)
            {
                output += "<w:group />";
            }
            else if (isBibliography)
            {
                output += "<w:bibliography />";
            }

            // Extension XML is appended verbatim after the control type, in the order it was read.
            // It is not checked or escaped here.
            if (extendedPropertiesXml != null)
            {
                output += extendedPropertiesXml;
            }

            output += "</w:sdtPr>";

            return output;
        }

        /// <summary>
        /// Only the exact text "0" counts as off. Values such as "false" or "off" return false
        /// here.
        /// </summary>
        internal static bool IsOff(string val)
        {
            if (val == "0")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the run properties of this content control.
        /// </summary>
        public RunProperties RunProperties
        {
            get { return properties; }
        }

        /// <summary>
        /// Gets the application or user-oriented name for this content control.
        /// </summary>
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        /// <summary>
        /// Gets the name of the document part that holds the placeholder text for the content control.
        /// </summary>
        public string Placeholder
        {
            get { return placeholder; }
            set { placeholder = value; }
        }

        /// <summary>
        /// Specifies whether the content control currently shows its placeholder text.
        /// </summary>
        public ExtendedBoolean ShowingPlaceholderText
        {
            get { return showingPlaceholderText; }
            set { showingPlaceholderText = value; }
        }

        /// <summary>
        /// Specifies whether the content control should be removed after the content has been edited.
        /// </summary>
        public ExtendedBoolean Temporary
        {
            get { return temporary; }
            set { temporary = value; }
        }

        /// <summary>
        /// Represents a container for child XML elements which store persistent data inside this structured document tag.
        /// </summary>
        public DataBinding DataBinding
        {
            get { return dataBinding; }
            set { dataBinding = value; }
        }

        /// <summary>
        /// Specifies the locking behavior of the content control.
        /// </summary>
        public LockingType Locking
        {
            get { return locking; }
            set { locking = value; }
        }

        /// <summary>
        /// Specifies whether the content control contains a bibliography.
        /// </summary>
        public bool IsBibliography
        {
            get { return isBibliography; }
            set { isBibliography = value; }
        }

        /// <summary>
        /// Specifies whether the content control contains a citation.
        /// </summary>
        public bool IsCitation
        {
            get { return isCitation; }
            set { isCitation = value; }
        }

        /// <summary>
        /// Represents the type of structure document tag that is stored in this document.
        /// </summary>
        public ComboBox ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }

        /// <summary>
        /// Specifies that this structured document tag is a check box.
        /// </summary>
        public StructuredDocumentTagContentCheckBox CheckBox
        {
            get { return checkBox; }
            set { checkBox = value; }
        }

        /// <summary>
        /// Represents the type of structure document tag that is stored in this document.
        /// </summary>
        public StructuredDocumentTagDate Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// Represents a collection of building blocks which have unique appearances and can be inserted from this control.
        /// </summary>
        public DocumentPartGallery DocumentPartGallery
        {
            get { return documentPartGallery; }
            set { documentPartGallery = value; }
        }

        /// <summary>
        /// Specifies that the structured document tag is restricted to only certain elements in the document.
        /// </summary>
        public BuiltinDocumentPart BuiltinDocumentPart
        {
            get { return builtinDocumentPart; }
            set { builtinDocumentPart = value; }
        }

        /// <summary>
        /// Represents a list of building blocks which can be inserted into this control.
        /// </summary>
        public DropDownList DropDownList
        {
            get { return dropDownList; }
            set { dropDownList = value; }
        }

        /// <summary>
        /// Specifies whether the content of the current content control is using [ECMA-376] equation markup.
        /// </summary>
         public bool IsEquation
        {
            get { return isEquation; }
            set { isEquation = value; }
        }

        /// <summary>
        /// Specifies whether the content control is a group.
        /// </summary>
        public bool IsGroup
        {
            get { return isGroup; }
            set { isGroup = value; }
        }

        /// <summary>
        /// Specifies whether the content control contains a picture.
        /// </summary>
        /// <remarks>If the content control contains a picture, then the drawing (DrawingML) markup needs to be maintained by the producer.</remarks>
        public bool IsPicture
        {
            get { return isPicture; }
            set { isPicture = value; }
        }

    
        /// <summary>
        /// Represents that the current structured document tag shall use simple plain text using unformatted text properties.
        /// </summary>
        public StructuredDocumentTagText Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Specifies whether the content control contains rich text.
        /// </summary>
        public bool IsRichText
        {
            get { return isRichText; }
            set { isRichText = value; }
        }

        /// <summary>
        /// Specifies any XML element that is part of an XML schema that is in a defined XML namespace that is different from the XML namespace of the parent element. 
        /// </summary>
        public string ExtendedPropertiesXml
        {
            get { return extendedPropertiesXml; }
            set { extendedPropertiesXml = value; }
        }

        /// <summary>
        /// Specifies the unique identifier of the content control.
        /// </summary>
        public long ID
        {
            get { return id; }
            // Setting ID marks it as explicit, so ToString writes it even if the value is -1.
            set
            {
                id = value;
                hasID = true;
            }
        }

        /// <summary>
        /// Specifies the tag associated with the content control.
        /// </summary>
        public string Tag
        {
            get { return tag; }
            set {tag = value; }
        }
    }
}
