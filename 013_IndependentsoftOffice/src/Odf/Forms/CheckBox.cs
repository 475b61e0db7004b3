/*
 * Represents an OpenDocument form checkbox control, parsed from a form:checkbox element and
 * written back to XML. Parse runs once from the internal constructor. It reads every attribute
 * while the reader still sits on the start tag, then walks forward node by node to the matching
 * end, collecting nested form:property and script:event-listener children into the inherited
 * lists. ToString rebuilds the element from the fields; unset values such as null strings, false
 * flags, a tab index of -1 and enum None are left out of the output. Clone copies every field and
 * clones each property and listener item, and GetControl hands out that copy.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// The properties and listeners collections used below are not declared here, so they come from
    /// the Control base class.
    /// </summary>
    public class CheckBox : Control
    {
        private string controlName;
        private string controlImplementation;
        private string id;
        private string xmlId;
        private bool isDisabled;
        private bool isPrintable;
        /// <summary>
        /// -1 means no tab index was given; ToString writes the attribute only for values of 0 or
        /// more.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        /// <summary>
        /// None means the attribute was absent, and ToString skips it; the three enum fields below
        /// follow the same rule.
        /// </summary>
        private CheckBoxState currentState = CheckBoxState.None;
        private CheckBoxState defaultState = CheckBoxState.None;
        private bool isTristate;
        private string label;
        private VisualEffect visualEffect = VisualEffect.None;
        private ImagePosition imagePosition = ImagePosition.None;
        private ImageAlignment imageAlignment = ImageAlignment.None;

        /// <summary>
        /// Leaves every field at its declared default; Clone starts from an instance built this
        /// way.
        /// </summary>
        public CheckBox()
        {
        }

        /// <summary>
        /// Builds the checkbox from XML; the reader must be positioned on the form:checkbox start
        /// element when this runs.
        /// </summary>
        internal CheckBox(PropertyReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first because GetAttribute only sees them while the current node is
        /// the element's start tag; the Read loop below moves the reader away from it.
        /// </summary>
        private void Parse(PropertyReader reader)
        {
            // GetAttribute returns null for a missing attribute, so these string fields stay null
            // and ToString then omits them.
            controlName = reader.XmlReader.GetAttribute("name", Namespace.FORM);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", Namespace.FORM);
            id = reader.XmlReader.GetAttribute("id", Namespace.FORM);
            title = reader.XmlReader.GetAttribute("title", Namespace.FORM);
            dataField = reader.XmlReader.GetAttribute("data-field", Namespace.FORM);
            label = reader.XmlReader.GetAttribute("label", Namespace.FORM);

            // Typed attributes are read as raw strings here and converted below only when present
            // and non-empty.
            string disabled = reader.XmlReader.GetAttribute("is-disabled", Namespace.FORM);
            string printable = reader.XmlReader.GetAttribute("printable", Namespace.FORM);
            string tabIndex = reader.XmlReader.GetAttribute("tab-index", Namespace.FORM);
            string tabStop = reader.XmlReader.GetAttribute("tab-stop", Namespace.FORM);
            string currentState = reader.XmlReader.GetAttribute("current-state", Namespace.FORM);
            string defaultState = reader.XmlReader.GetAttribute("default-state", Namespace.FORM);
            string isTristate = reader.XmlReader.GetAttribute("is-tristate", Namespace.FORM);
            string visualEffect = reader.XmlReader.GetAttribute("visual-effect", Namespace.FORM);
            string imagePosition = reader.XmlReader.GetAttribute("image-position", Namespace.FORM);
            string immageAlignment = reader.XmlReader.GetAttribute("image-align", Namespace.FORM);

            // A missing or empty attribute leaves the field at its default; for example
            // is-disabled="" keeps isDisabled false instead of passing "" to the converter.
            if (disabled != null && disabled.Length > 0)
            {
                this.isDisabled = Util.ConvertToBoolean(disabled);
            }

            if (printable != null && printable.Length > 0)
            {
                isPrintable = Util.ConvertToBoolean(printable);
            }

            // The local string tabIndex hides the field, so the field must be reached through
            // this.
            if (tabIndex != null && tabIndex.Length > 0)
            {
                this.tabIndex = Util.ConvertToInt32(tabIndex);
            }

            if (tabStop != null && tabStop.Length > 0)
            {
                enableTabbingNavigation = Util.ConvertToBoolean(tabStop);
            }

            if (currentState != null && currentState.Length > 0)
            {
                this.currentState = Util.ParseCheckBoxState(currentState);
            }

            if (defaultState != null && defaultState.Length > 0)
            {
                this.defaultState = Util.ParseCheckBoxState(defaultState);
            }

            if (isTristate != null && isTristate.Length > 0)
            {
                this.isTristate = Util.ConvertToBoolean(isTristate);
            }

            if (visualEffect != null && visualEffect.Length > 0)
            {
                this.visualEffect = Util.ParseVisualEffect(visualEffect);
            }

            if (imagePosition != null && imagePosition.Length > 0)
            {
                this.imagePosition = Util.ParseImagePosition(imagePosition);
            }

            if (immageAlignment != null && immageAlignment.Length > 0)
            {
                this.imageAlignment = Util.ParseImageAlignment(immageAlignment);
            }

            // Walks every node up to the checkbox's end tag. Elements other than the two handled
            // here are not skipped as whole subtrees; the loop steps through their children one
            // node at a time.
            while (true)
            {
                // IsStartElement moves the reader past whitespace and similar nodes to the next
                // content node before it tests for a start tag.
                if (reader.XmlReader.IsStartElement())
                {
                    // Collects each form:property inside form:properties until the matching end
                    // tag, or stops at once if the element is self-closing.
                    if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                if (reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                                {
                                    // The FormProperty constructor is given the shared reader and
                                    // reads the property from the reader's current position.
                                    FormProperty item = new FormProperty(reader);
                                    properties.Add(item);
                                }
                            }

                            // The IsEmptyElement test stops the loop when the element is written
                            // as <form:properties/>, which has no separate end tag.
                            if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == Namespace.FORM && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                if (reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == Namespace.SCRIPT)
                                {
                                    ScriptEventListener item = new ScriptEventListener(reader);
                                    listeners.Add(item);
                                }
                            }

                            if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == Namespace.OFFICE && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }

                // This check also runs on the first pass while the reader is on the opening tag,
                // so a self-closing <form:checkbox/> ends parsing without reading past it.
                if (reader.XmlReader.LocalName == "checkbox" && reader.XmlReader.NamespaceURI == Namespace.FORM && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node; when the loop breaks, the reader is left on the checkbox end
                // tag, or on the element itself if it is self-closing.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A checkbox holds no nested content elements, so each call returns a new empty list.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies all fields and fills the new instance's properties and listeners lists with
        /// clones of each item, not with the same references.
        /// </summary>
        public CheckBox Clone()
        {
            CheckBox copy = new CheckBox();
            copy.controlImplementation = controlImplementation;
            copy.currentState = currentState;
            copy.dataField = dataField;

            foreach (IEventListener item in listeners)
            {
                copy.listeners.Add(item.Clone());
            }

            copy.defaultState = defaultState;
            copy.enableTabbingNavigation = enableTabbingNavigation;
            copy.id = id;
            copy.imageAlignment = imageAlignment;
            copy.imagePosition = imagePosition;
            copy.isDisabled = isDisabled;
            copy.isPrintable = isPrintable;
            copy.isTristate = isTristate;
            copy.label = label;
            copy.controlName = controlName;

            foreach (FormProperty item in properties)
            {
                copy.properties.Add(item.Clone());
            }

            copy.tabIndex = tabIndex;
            copy.title = title;
            copy.xmlId = xmlId;
            copy.visualEffect = visualEffect;

            return copy;
        }

        /// <summary>
        /// Gives callers a copy, so changes to the returned control do not affect this one.
        /// </summary>
        internal override Control GetControl()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the XML by string concatenation. String values pass through
        /// Util.EncodeXmlCharacter, and enum values are turned back into attribute text by the
        /// Util.Parse* overloads that take the enum.
        /// </summary>
        public override string ToString()
        {
            // Gathers the attribute text; each appended piece starts with a space so it can follow
            // the element name directly.
            string writer = "";

            if (controlName != null)
            {
                writer = writer + " form:name=\"" + Util.EncodeXmlCharacter(controlName) + "\"";
            }

            if (controlImplementation != null)
            {
                writer = writer + " form:control-implementation=\"" + Util.EncodeXmlCharacter(controlImplementation) + "\"";
            }

            if (id != null)
            {
                writer = writer + " form:id=\"" + Util.EncodeXmlCharacter(id) + "\"";
            }

            // Booleans are written only when true. A false value produces no attribute, and Parse
            // reads an absent attribute back as false.
            if (isDisabled)
            {
                writer = writer + " form:is-disabled=\"true\"";
            }

            if (isPrintable)
            {
                writer = writer + " form:printable=\"true\"";
            }

            // For example, TabIndex 0 writes form:tab-index="0", while -1 or any other negative
            // value writes nothing.
            if (tabIndex > -1)
            {
                writer = writer + " form:tab-index=\"" + tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                writer = writer + " form:tab-stop=\"true\"";
            }

            if (title != null)
            {
                writer = writer + " form:title=\"" + Util.EncodeXmlCharacter(title) + "\"";
            }

            if (dataField != null)
            {
                writer = writer + " form:data-field=\"" + Util.EncodeXmlCharacter(dataField) + "\"";
            }

            // With Name "a" and CurrentState None, the output begins <form:checkbox form:name="a">
            // and has no current-state attribute.
            if (currentState != CheckBoxState.None)
            {
                writer = writer + " form:current-state=\"" + Util.ParseCheckBoxState(currentState) + "\"";
            }

            if (defaultState != CheckBoxState.None)
            {
                writer = writer + " form:default-state=\"" + Util.ParseCheckBoxState(defaultState) + "\"";
            }

            if (isTristate)
            {
                writer = writer + " form:is-tristate=\"true\"";
            }

            if (label != null)
            {
                writer = writer + " form:label=\"" + Util.EncodeXmlCharacter(label) + "\"";
            }

            if (visualEffect != VisualEffect.None)
            {
                writer = writer + " form:visual-effect=\"" + Util.ParseVisualEffect(visualEffect) + "\"";
            }

            if (imagePosition != ImagePosition.None)
            {
                writer = writer + " form:image-position=\"" + Util.ParseImagePosition(imagePosition) + "\"";
            }

            if (imageAlignment != ImageAlignment.None)
            {
                writer = writer + " form:image-align=\"" + Util.ParseImageAlignment(imageAlignment) + "\"";
            }

            // The element always gets an explicit end tag, so a checkbox with no children is
            // written as <form:checkbox ...></form:checkbox>.
            string str1 = "<form:checkbox" + writer + ">";
            // Child containers are written only when they have items, so an empty list produces no
            // <form:properties/> element.
            if (properties.Count > 0)
            {
                str1 += "<form:properties>";
                for (int i = 0; i < properties.Count; i++)
                {
                    str1 += properties[i].ToString();
                }
                str1 += "</form:properties>";
            }

            // Each listener supplies its own XML through ToString; event-listener items are
            // written in list order.
            if (listeners.Count > 0)
            {
                str1 += "<office:event-listeners>";
                for (int i = 0; i < listeners.Count; i++)
                {
                    str1 += listeners[i].ToString();
                }
                str1 += "</office:event-listeners>";
            }

            str1 += "</form:checkbox>";

            return str1;
        }

        public string Name
        {
            get
            {
                return controlName;
            }
            set
            {
                controlName = value;
            }
        }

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

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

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

        public bool IsPrintable
        {
            get
            {
                return isPrintable;
            }
            set
            {
                isPrintable = value;
            }
        }

        /// <summary>
        /// The setter accepts any value; a negative tab index only means ToString leaves the
        /// attribute out.
        /// </summary>
        public int TabIndex
        {
            get
            {
                return tabIndex;
            }
            set
            {
                tabIndex = value;
            }
        }

        public bool EnableTabbingNavigation
        {
            get
            {
                return enableTabbingNavigation;
            }
            set
            {
                enableTabbingNavigation = value;
            }
        }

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
        /// Setting CheckBoxState.None removes the current-state attribute from the output, and
        /// DefaultState below works the same way.
        /// </summary>
        public CheckBoxState CurrentState
        {
            get
            {
                return currentState;
            }
            set
            {
                currentState = value;
            }
        }

        public CheckBoxState DefaultState
        {
            get
            {
                return defaultState;
            }
            set
            {
                defaultState = value;
            }
        }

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

        public VisualEffect VisualEffect
        {
            get
            {
                return visualEffect;
            }
            set
            {
                visualEffect = value;
            }
        }

        public ImagePosition ImagePosition
        {
            get
            {
                return imagePosition;
            }
            set
            {
                imagePosition = value;
            }
        }

        public ImageAlignment ImageAlignment
        {
            get
            {
                return imageAlignment;
            }

            set
            {
                imageAlignment = value;
            }
        }
    }
}
