/*
 * Represents a form:radio control of an OpenDocument form and moves it between XML and an editable
 * object. Parse is run by the internal constructor. It first reads every attribute of the current
 * element, converting booleans, integers and three enumerations, and then walks the children until
 * the end of the control, collecting form:property entries and script event listeners into the
 * lists used by Clone and ToString. ToString writes back only attributes that differ from their
 * defaults: booleans when true, strings when non-null, tab-index when not negative, and the
 * enumerations when they differ from Flat, Start or Center. Like the other controls, it stores a
 * reserved id back into its own field before writing.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Methods for the forms control element with the office:value-type attribute "radio".
    /// </summary>
    public class RadioButton :Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        /// <summary>
        /// Holds the form:value attribute. Its name differs from the Value property that exposes
        /// it.
        /// </summary>
        private string val;
        private bool isDisabled;
        /// <summary>
        /// A null value means form:printable was never given or set. This differs from false, which
        /// is written out explicitly.
        /// </summary>
        private bool? isPrintable;
        /// <summary>
        /// The value -1 marks "no tab-index". The attribute is only written for 0 and above.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        /// <summary>
        /// Kept apart from isSelected because the element carries two separate attributes,
        /// form:current-selected and form:selected, and each is parsed and written on its own.
        /// </summary>
        private bool isCurrentSelected;
        private bool isSelected;
        private string label;
        /// <summary>
        /// These three enum fields start at their type's default value. ToString omits each one
        /// while it equals Flat, Start or Center respectively.
        /// </summary>
        private VisualEffect visualEffect;
        private ImagePosition imagePosition;
        private ImageAlignment imageAlignment;

        /// <summary>
        /// Initializes a new instance of the <see cref="RadioButton"/> class.
        /// </summary>
        public RadioButton()
        {
        }

        /// <summary>
        /// Expects the reader to be on the form:radio start element. Attribute values are read from
        /// that node, and the reader is left at the control's end.
        /// </summary>
        internal RadioButton(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string nodeName = "radio";
            string nameSpace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            // Attributes must be read here, before the child loop moves the reader away from the
            // element that owns them.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            // If form:id is missing, the control falls back to xml:id. When both are missing, id
            // remains null until ToString reserves one.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }
            val = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            dataField = reader.XmlReader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            label = reader.XmlReader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tb = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tbn = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            // Short locals hold raw attribute text. Each is converted only if present and
            // non-empty, so a missing attribute keeps the field's initial value.
            string cs = reader.XmlReader.GetAttribute("current-selected", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string s = reader.XmlReader.GetAttribute("selected", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string v = reader.XmlReader.GetAttribute("visual-effect", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string ip = reader.XmlReader.GetAttribute("image-position", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string a = reader.XmlReader.GetAttribute("image-align", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (printable != null && printable.Length > 0)
            {
                isPrintable = Util.ParseBoolean(printable);
            }

            if (tb != null && tb.Length > 0)
            {
                tabIndex = Util.ParseInteger(tb);
            }

            if (tbn != null && tbn.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tbn);
            }

            if (cs != null && cs.Length > 0)
            {
                isCurrentSelected = Util.ParseBoolean(cs);
            }

            if (s != null && s.Length > 0)
            {
                isSelected = Util.ParseBoolean(s);
            }

            // The enum text is turned into a value by EnumUtil. With no attribute, the field keeps
            // its default and is later written only if it has been changed away from Flat.
            if (v != null && v.Length > 0)
            {
                visualEffect = EnumUtil.ParseVisualEffect(v);
            }

            if (ip != null && ip.Length > 0)
            {
                imagePosition = EnumUtil.ParseImagePosition(ip);
            }

            if (a != null && a.Length > 0)
            {
                imageAlignment = EnumUtil.ParseImageAlignment(a);
            }

            // Reads the control's children. Properties and event-listener blocks are consumed by
            // the inner loops. Other nodes are passed over by the Read at the bottom, and the loop
            // ends only on the control's own end node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        // FormProperty consumes the property from the shared reader. The end test
                        // below then runs against whatever node it stops on.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty property = new FormProperty(reader);
                            properties.Add(property);
                        }

                        // Also ends immediately on an empty <form:properties/>, whose start node
                        // reports IsEmptyElement and has no separate end tag.
                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    while (true)
                    {
                        // Listener elements must be in the script namespace to be kept. Anything
                        // else inside the block is read past.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener listener = new ScriptEventListener(reader);
                            eventListeners.Add(listener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Ends on </form:radio>, or on the first pass for a self-closing <form:radio
                // .../>, in which case no child is read and both lists stay empty.
                if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets all child elements of this instance.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // Radio buttons expose no child content elements. Each call returns a fresh empty
            // list.
            IList<IContentElement> contentElements = new List<IContentElement>();

            return contentElements;
        }

        /// <summary>
        /// Creates a new RadioButton object that is a copy of the current instance.
        /// </summary>
        public RadioButton Clone()
        {
            // Copies every scalar field one by one and clones each listener and property into the
            // new object's lists, so edits to those lists on the copy do not touch this instance.
            RadioButton item = new RadioButton();
            item.controlImplementation = controlImplementation;
            item.dataField = dataField;
            item.enableTabbingNavigation = enableTabbingNavigation;

            foreach (IEventListener listener in eventListeners)
            {
                item.eventListeners.Add(listener.Clone());
            }

            item.id = id;
            item.imageAlignment = imageAlignment;
            item.imagePosition = imagePosition;
            item.isCurrentSelected = isCurrentSelected;
            item.isDisabled = isDisabled;
            item.isPrintable = isPrintable;
            item.isSelected = isSelected;
            item.label = label;
            item.name = name;

            foreach (FormProperty property in properties)
            {
                item.properties.Add(property.Clone());
            }

            item.tabIndex = tabIndex;
            item.title = title;
            item.val = val;
            item.visualEffect = visualEffect;

            return item;
        }

        /// <summary>
        /// Lets generic Control code clone a radio button without knowing its concrete type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a System.String that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The current id, which may be null, goes through the shared object's
            // ReserveControlXmlId, and the returned value overwrites the field. Calling ToString
            // therefore changes what the ID property returns.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            // xml:id is always present on output, even when id came back null.
            attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

            if (name != null)
            {
                attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            // form:id is written with the same reserved value whenever that value is non-null.
            if (id != null)
            {
                attributes += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (val != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            // Writes "true" or "false" once the field is non-null. A field that was never set
            // produces no attribute.
            if (isPrintable != null)
            {
                attributes += " form:printable=\"" + (isPrintable == true ? "true" : "false") + "\"";
            }

            if (tabIndex > -1)
            {
                attributes += " form:tab-index=\"" + tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                attributes += " form:tab-stop=\"true\"";
            }

            if (title != null)
            {
                attributes += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (dataField != null)
            {
                attributes += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
            }

            // Both selection flags are written only when true, so a parsed "false" is dropped on
            // output.
            if (isCurrentSelected)
            {
                attributes += " form:current-selected=\"true\"";
            }

            if(isSelected)
            {
                attributes += " form:selected=\"true\"";
            }

            if (label != null)
            {
                attributes += " form:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
            }

            // The enum is turned back into attribute text by the EnumUtil overload of the same
            // name. For example, a control whose VisualEffect is Flat gets no form:visual-effect
            // attribute, whether or not the source document had one.
            if(visualEffect != VisualEffect.Flat)
            {
                attributes += " form:visual-effect=\"" + EnumUtil.ParseVisualEffect(visualEffect) + "\"";
            }

            // Start is treated as the default image position and left out. Any other value is
            // written.
            if (imagePosition != ImagePosition.Start)
            {
                attributes += " form:image-position=\"" + EnumUtil.ParseImagePosition(imagePosition) + "\"";
            }

            // Center is treated as the default alignment and omitted.
            if (imageAlignment != ImageAlignment.Center)
            {
                attributes += " form:image-align=\"" + EnumUtil.ParseImageAlignment(imageAlignment) + "\"";
            }

            // After the opening tag, the properties block comes first, then the event listeners.
            // Each is wrapped only when it has entries.
            string value = "<form:radio" + attributes + ">";

            if (properties.Count > 0)
            {
                value += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    value += properties[i].ToString();
                }

                value += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                value += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    value += eventListeners[i].ToString();
                }

                value += "</office:event-listeners>";
            }

            value += "</form:radio>";

            return value;
        }

        /// <summary>
        /// Gets or sets the value of the form:name attribute.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:control-implementation attribute.
        /// </summary>
        public string ControlImplementation
        {
            get { return controlImplementation; }
            set { controlImplementation = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:id attribute.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:value attribute.
        /// </summary>
        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:disabled attribute.
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:printable attribute.
        /// </summary>
        public bool IsPrintable
        {
            // Reads null as false. Any assignment stores a real bool, which makes ToString emit
            // form:printable afterwards, even for false.
            get { return isPrintable == null ? false : (bool)isPrintable; }
            set { isPrintable = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:tab-index attribute.
        /// </summary>
        public int TabIndex
        {
            get { return tabIndex; }
            set { tabIndex = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:tab-stop attribute.
        /// </summary>
        public bool EnableTabbingNavigation
        {
            get { return enableTabbingNavigation; }
            set { enableTabbingNavigation = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:title attribute.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:data-field attribute.
        /// </summary>
        public string DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:current-selected attribute.
        /// </summary>
        public bool IsCurrentSelected
        {
            get { return isCurrentSelected; }
            set { isCurrentSelected = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:selected attribute.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }


        /// <summary>
        /// Gets or sets the value of the form:label attribute.
        /// </summary>
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:visual-effect attribute.
        /// </summary>
        public VisualEffect VisualEffect
        {
            // Setting this to Flat removes the attribute from the output. Any other value is
            // written through EnumUtil.
            get { return visualEffect; }
            set { visualEffect = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:image-position attribute.
        /// </summary>
        public ImagePosition ImagePosition
        {
            get { return imagePosition; }
            set { imagePosition = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:image-align attribute.
        /// </summary>
        public ImageAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set { imageAlignment = value; }
        }
    }
}
