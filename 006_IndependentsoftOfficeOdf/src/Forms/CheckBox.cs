/*
 * Models a form checkbox from an OpenDocument text document. It reads the checkbox from an XML
 * reader, keeps its attributes in fields behind plain get/set properties, deep-copies it, and
 * writes it back out as a form:checkbox element string. The internal constructor hands the reader
 * to Parse. Parse reads the attributes, then moves the reader forward to the end of the checkbox
 * element, collecting nested form properties and script event listeners into the properties and
 * eventListeners lists inherited from Control. ToString reserves an xml:id through a shared
 * registry and writes that id back into the field. It leaves out attributes that hold their
 * default value, so defaults read from a file are not written again.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents a form widget within a text document that can be in one of two or three different states.
    /// </summary>
    public class CheckBox : Control
    {
        /// <summary>
        /// A value of -1 means no tab index. ToString writes form:tab-index only when the value is
        /// above -1, so 0 is written and any negative value is left out.
        /// </summary>
        private int tabIndex = -1;        
        private string name;
        private string controlImplementation;
        private string id;
        private string val;
        private bool isDisabled;
        /// <summary>
        /// Kept nullable so that a printable attribute missing from the source stays missing on
        /// output. Once it is set, by Parse or by the IsPrintable setter, form:printable is written
        /// even when it is false.
        /// </summary>
        private bool? isPrintable = null;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        /// <summary>
        /// ToString writes form:current-state only when this is not CheckBoxState.Unchecked.
        /// </summary>
        private CheckBoxState currentState;
        /// <summary>
        /// Read from and written to the form:state attribute, and left out of the output when
        /// Unchecked.
        /// </summary>
        private CheckBoxState defaultState;
        private bool isTristate = false;
        private string label;
        /// <summary>
        /// The next three enums are written only when they differ from Flat, Start and Center.
        /// </summary>
        private VisualEffect visualEffect;
        private ImagePosition imagePosition;
        private ImageAlignment imageAlignment;
                
        /// <summary>
        /// Construcsts new Checkbox
        /// </summary>
        public CheckBox()
        {
        }

        /// <summary>
        /// The reader should be on the form:checkbox start element, because the attribute reads in
        /// Parse apply to the current node. When Parse returns, the reader is on the checkbox end
        /// tag, or on the element itself if it is self-closing.
        /// </summary>
        internal CheckBox(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes first, while the reader is still on the start element, and only
        /// then walks the child nodes. Once the reader moves, GetAttribute no longer refers to the
        /// checkbox.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string DOCUMENT_BODY = "checkbox";
            const string FORM_NAMESPACE_URI = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";
            const string OFFICE_NAMESPACE_URI = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
            const string SCRIPT_NAMESPACE_URI = "urn:oasis:names:tc:opendocument:xmlns:script:1.0";
            const string XML_NAMESPACE_URI = "http://www.w3.org/XML/1998/namespace";

            // XmlReader.GetAttribute returns null for an attribute that is absent, so string
            // fields stay null and ToString later leaves them out.
            name = reader.XmlReader.GetAttribute("name", FORM_NAMESPACE_URI);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", FORM_NAMESPACE_URI);
            id = reader.XmlReader.GetAttribute("id", FORM_NAMESPACE_URI);

            // If form:id is absent, the id is taken from xml:id instead. ToString writes both
            // attributes from this one value.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", XML_NAMESPACE_URI);
            }

            title = reader.XmlReader.GetAttribute("title", FORM_NAMESPACE_URI);
            dataField = reader.XmlReader.GetAttribute("data-field", FORM_NAMESPACE_URI);
            label = reader.XmlReader.GetAttribute("label", FORM_NAMESPACE_URI);
            val = reader.XmlReader.GetAttribute("value", FORM_NAMESPACE_URI);

            // Typed attributes are first read as raw text and converted only when the text is
            // present and not empty. A missing or empty attribute leaves the field at its initial
            // value, for example tabIndex stays -1 and isPrintable stays null.
            string disabled = reader.XmlReader.GetAttribute("disabled", FORM_NAMESPACE_URI);
            string printable = reader.XmlReader.GetAttribute("printable", FORM_NAMESPACE_URI);
            string tabIndexText = reader.XmlReader.GetAttribute("tab-index", FORM_NAMESPACE_URI);
            string tabStop = reader.XmlReader.GetAttribute("tab-stop", FORM_NAMESPACE_URI);
            string currentStateText = reader.XmlReader.GetAttribute("current-state", FORM_NAMESPACE_URI);
            string stateText = reader.XmlReader.GetAttribute("state", FORM_NAMESPACE_URI);
            string isTristateText = reader.XmlReader.GetAttribute("is-tristate", FORM_NAMESPACE_URI);
            string visualEffectText = reader.XmlReader.GetAttribute("visual-effect", FORM_NAMESPACE_URI);
            string imagePositionText = reader.XmlReader.GetAttribute("image-position", FORM_NAMESPACE_URI);
            string imageAlignText = reader.XmlReader.GetAttribute("image-align", FORM_NAMESPACE_URI);

            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (printable != null && printable.Length > 0)
            {
                // Stores a non-null value even when the text parses to false, so ToString writes
                // the attribute back as form:printable="false".
                isPrintable =  Util.ParseBoolean(printable);
            }

            if (tabIndexText != null && tabIndexText.Length > 0)
            {
                tabIndex = Util.ParseInteger(tabIndexText);
            }

            if (tabStop != null && tabStop.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tabStop);
            }

            if (currentStateText != null && currentStateText.Length > 0)
            {
                currentState = EnumUtil.ParseCheckBoxState(currentStateText);
            }

            if (stateText != null && stateText.Length > 0)
            {
                defaultState = EnumUtil.ParseCheckBoxState(stateText);
            }

            if (isTristateText != null && isTristateText.Length > 0)
            {
                isTristate = Util.ParseBoolean(isTristateText);
            }

            if (visualEffectText != null && visualEffectText.Length > 0)
            {
                visualEffect = EnumUtil.ParseVisualEffect(visualEffectText);
            }

            if (imagePositionText != null && imagePositionText.Length > 0)
            {
                imagePosition = EnumUtil.ParseImagePosition(imagePositionText);
            }

            if (imageAlignText != null && imageAlignText.Length > 0)
            {
                imageAlignment = EnumUtil.ParseImageAlignment(imageAlignText);
            }

            // Walks forward node by node until the checkbox end tag. A self-closing form:checkbox
            // stops on the first pass, because IsEmptyElement is true on its start element.
            // Children other than properties and event-listeners are read past and ignored.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI)
                {
                    while (true)
                    {
                        // Each form:property start element is handed to the FormProperty
                        // constructor, which reads from the same reader. The end check below then
                        // runs on whatever node that constructor left the reader on.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI)
                        {                            
                            FormProperty itemProperty = new FormProperty(reader);
                            properties.Add(itemProperty);
                        }

                        // Ends the inner loop on </form:properties>, or at once on a self-closing
                        // form:properties. The outer loop then reaches its own Read and moves past
                        // that node.
                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OFFICE_NAMESPACE_URI)
                {
                    while (true)
                    {                        
                        // Each script:event-listener is parsed by ScriptEventListener from the
                        // shared reader, in the same way as the properties above.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == SCRIPT_NAMESPACE_URI)
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);                                                        
                            eventListeners.Add(eventListener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OFFICE_NAMESPACE_URI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // This end check runs after any child block has been handled. A properties or
                // event-listeners block therefore leaves the reader on its own end tag, and that
                // tag does not match the checkbox.
                if (reader.XmlReader.LocalName == DOCUMENT_BODY && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }        
        }
                                
        /// <summary>
        /// Returns a list of all IContentElements in the current form content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // A checkbox holds no content elements, so a new empty list is returned on every call.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of this CheckBox
        /// </summary>
        /// <returns>A new copy of this CheckBox</returns>
        public CheckBox Clone()
        {
            // Scalar fields are copied directly. Properties and event listeners are cloned item by
            // item, so changes to the copy's lists or items do not touch this instance.
            CheckBox copy      = new CheckBox();
            copy.controlImplementation = this.controlImplementation;           
                                  
            copy.currentState = this.currentState;          
            copy.dataField = this.dataField;
            copy.defaultState = this.defaultState;
            copy.enableTabbingNavigation = this.enableTabbingNavigation;       

            foreach (IEventListener eventListener in this.eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            copy.id =  this.id;
            copy.imageAlignment = this.imageAlignment;
            copy.imagePosition = this.imagePosition;
            copy.isDisabled = this.isDisabled;
            copy.isPrintable =  this.isPrintable;
            copy.isTristate = this.isTristate;
            copy.label = this.label;
            copy.name = this.name;

            foreach (FormProperty property in this.properties)
            {
                copy.properties.Add(property.Clone());
            }

            copy.tabIndex = this.tabIndex;
            copy.title = this.title;
            copy.val = this.val;
            copy.visualEffect = this.visualEffect;
            
            return copy;
        }

        internal override Control CloneControl()
        {
            // Lets code that holds a Control reference clone it without knowing its type. It
            // returns the same deep copy as Clone.
            return Clone();
        }

        /// <summary>
        /// Converts the CheckBox to its XML representation.
        /// </summary>
        /// <returns>The XML representation of the CheckBox.</returns>
        public override string ToString()
        {
            // Holds only the attribute text. The element and its children are put together after
            // all attributes are known.
            string stringBuilder = "";

            // The id returned by the shared registry is stored back into the field. Calling
            // ToString can therefore change the ID property, and later calls start from the
            // reserved value.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            stringBuilder += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";        

            if (name != null)
            {
                stringBuilder += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                stringBuilder += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            if (id != null)
            {
                stringBuilder += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }            

            // Boolean attributes such as disabled, tab-stop and is-tristate are written only when
            // true. False is treated as the default and left out.
            if (isDisabled)
            {
                stringBuilder += " form:disabled=\"true\"";
            }

            if (isPrintable != null)
            {
                // Unlike the plain booleans, printable is written as true or false whenever it has
                // been set.
                stringBuilder += " form:printable=\"" + (((bool)isPrintable) ? "true" : "false") + "\"";
            }

            if (tabIndex > -1)
            {
                stringBuilder += " form:tab-index=\"" + tabIndex + "\"";
            }
            
            if (enableTabbingNavigation)
            {
                stringBuilder += " form:tab-stop=\"true\"";
            }

            if (title != null)
            {
                stringBuilder += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (dataField != null)
            {
                stringBuilder += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
            }

            if (currentState != CheckBoxState.Unchecked)
            {
                // Enum values are turned back into attribute text by the EnumUtil overloads that
                // take the enum.
                stringBuilder += " form:current-state=\"" + EnumUtil.ParseCheckBoxState(currentState) + "\"";
            }

            if (defaultState != CheckBoxState.Unchecked)
            {
                stringBuilder += " form:state=\"" + EnumUtil.ParseCheckBoxState(defaultState) + "\"";
            }

            if (isTristate)
            {
                stringBuilder += " form:is-tristate=\"true\"";
            }

            if (label != null)
            {
                stringBuilder += " form:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
            }

            if (val != null)
            {
                stringBuilder += " form:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            if (visualEffect!= VisualEffect.Flat)
            {
                stringBuilder += " form:visual-effect=\"" + EnumUtil.ParseVisualEffect(visualEffect) + "\"";
            }

            if (imagePosition != ImagePosition.Start)
            {
                stringBuilder += " form:image-position=\"" + EnumUtil.ParseImagePosition(imagePosition) + "\"";
            }

            if (imageAlignment != ImageAlignment.Center)
            {
                stringBuilder += " form:image-align=\"" + EnumUtil.ParseImageAlignment(imageAlignment) + "\"";
            }

            // Attributes go on the opening tag. Then come form:properties, office:event-listeners
            // and the closing tag, in that fixed order, whatever order Parse met them in.
            string xml = "<form:checkbox" + stringBuilder + ">";
            
            // An empty properties list writes no wrapper element at all, rather than an empty
            // form:properties.
            if (properties.Count > 0)
            {
                xml += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    xml += properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            // The event-listeners wrapper is likewise written only when there is at least one
            // listener.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            xml += "</form:checkbox>";

            return xml;
        }
        
        /// <summary>
        /// Gets or sets the name of the control.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the control implementation name.
        /// </summary>
        public string ControlImplementation
        {
            get
            {
                return controlImplementation;
            }
            set
            {
                controlImplementation = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the object within the document.
        /// </summary>
        public string ID
        {
            get
            {
                // This can return a different value after ToString, because ToString stores the id
                // it reserves.
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the disabled state of the control.
        /// </summary>
        public bool IsDisabled
        {
            get
            {
                return isDisabled;
            }
            set
            {
                isDisabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is printed in print mode.
        /// </summary>
        public bool IsPrintable
        {
            get
            {                
                // Reports false while no printable value has been set, even though ToString then
                // writes no form:printable attribute.
                return isPrintable.GetValueOrDefault();
            }
            set
            {
                // Any assignment makes the stored value non-null, so ToString writes
                // form:printable from then on, including "false".
                isPrintable = value;
            }
        }

        /// <summary>
        /// Gets or sets the tabulator sequence index number of the control.
        /// </summary>
        public int TabIndex
        {
            get
            {
                return tabIndex;
            }
            set
            {
                // Any int is accepted. A negative value, such as the initial -1, leaves
                // form:tab-index out of the output.
                tabIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets whether tabbing navigation is enabled for the control.
        /// </summary>
        public bool EnableTabbingNavigation
        {
            get
            {
                return enableTabbingNavigation;
            }
            set
            {
                // When false, form:tab-stop is not written at all, not written as "false".
                enableTabbingNavigation = value;
            }
        }

        /// <summary>
        /// Gets or sets the title of the form control.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
        public string DataField
        {
            get
            {
                return dataField;
            }
            set
            {
                dataField = value;
            }
        }

        /// <summary>
        /// Gets or sets current state of the checkbox control.
        /// </summary>
        public CheckBoxState CurrentState
        {
            get
            {
                return currentState;
            }
            set
            {
                // Setting Unchecked leaves form:current-state out of the output.
                currentState = value;
            }
        }

        /// <summary>
        /// Gets or sets default state of checkbox control.
        /// </summary>
        public CheckBoxState DefaultState
        {
            get
            {
                return defaultState;
            }
            set
            {
                // Setting Unchecked leaves form:state out of the output.
                defaultState = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the checkbox control supports intermediate state.
        /// </summary>
        public bool IsTristate
        {
            get
            {
                return isTristate;
            }
            set
            {
                isTristate = value;
            }
        }

        /// <summary>
        /// Gets or sets the label value.
        /// </summary>
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        /// <summary>
        /// Gets or sets the visual effect that is used for the form control widgets.
        /// </summary>
        public VisualEffect VisualEffect
        {
            get
            {
                return visualEffect;
            }
            set
            {
                // Setting Flat leaves form:visual-effect out of the output.
                visualEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the image of image button or checkbox relative to the label displayed inside the control element.
        /// </summary>
        public ImagePosition ImagePosition
        {
            get
            {
                return imagePosition;
            }
            set
            {
                // Setting Start leaves form:image-position out of the output.
                imagePosition = value;
            }
        }

        /// <summary>
        /// Gets or sets how the image in an image button or checkbox shall be aligned.
        /// If there is no label displayed inside the form control element, this attribute has no concernment.
        /// </summary>
        public ImageAlignment ImageAlignment
        {
            get
            {
                return imageAlignment;
            }
            set
            {
                // Setting Center leaves form:image-align out of the output.
                imageAlignment = value;
            }
        }
    }
}
