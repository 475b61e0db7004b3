/*
 * Represents a form:textarea control of an OpenDocument form together with the text:p paragraphs
 * that make up its text. Parse, run by the internal constructor, reads the control's attributes
 * from the current element. It then walks the children until the end of the textarea, filling
 * three lists: form properties, script event listeners and paragraphs. GetContentElements exposes
 * the paragraphs and their descendants in one flat list and sets each paragraph's parent to this
 * control. ToString writes the attributes that hold non-default values, then the properties,
 * listeners and paragraphs in that order, and also stores a reserved id back into its field. Clone
 * copies all fields and clones the elements of each list.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Methods for the forms control element with the office:value-type attribute "textarea".
    /// </summary>
    public class TextArea : Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        /// <summary>
        /// Holds form:value. currentValue below holds form:current-value, and the two are parsed
        /// and written independently.
        /// </summary>
        private string defaultValue;
        private string currentValue;
        private bool isDisabled;
        /// <summary>
        /// The value -1 stands for "no max-length". Values of 0 or more are written.
        /// </summary>
        private int maximumLength = -1;
        private bool isReadOnly;
        /// <summary>
        /// Three states: null omits form:printable, while true and false are written as text.
        /// </summary>
        private bool? isPrintable;
        /// <summary>
        /// The value -1 means no tab-index is written.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        private bool convertEmptyToNull;
        /// <summary>
        /// Created once with the instance and exposed through Paragraphs without a setter. Callers
        /// add or remove paragraphs on this list, and Clone fills the copy's own list.
        /// </summary>
        private IList<Paragraph> paragraphs = new List<Paragraph>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TextArea"/> class.
        /// </summary>
        public TextArea()
        {
        }

        /// <summary>
        /// The reader has to be on the form:textarea start element. Parse reads its attributes
        /// first and leaves the reader on the control's end.
        /// </summary>
        internal TextArea(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string nodeName = "textarea";
            string nameSpace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            // Every attribute is read before the child loop, because moving the reader leaves this
            // element and its attributes behind.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            // Prefers form:id and falls back to xml:id. The id is null when neither attribute
            // exists.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }
            defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            currentValue = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            dataField = reader.XmlReader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Raw text for the typed attributes. An absent or empty attribute is never converted,
            // and its field keeps the initializer value.
            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string ml = reader.XmlReader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string readOnly = reader.XmlReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tb = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tbn = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string cen = reader.XmlReader.GetAttribute("convert-empty-to-null", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (ml != null && ml.Length > 0)
            {
                maximumLength = Util.ParseInteger(ml);
            }

            if (printable != null && printable.Length > 0)
            {
                isPrintable = Util.ParseBoolean(printable);
            }

            if (readOnly != null && readOnly.Length > 0)
            {
                isReadOnly = Util.ParseBoolean(readOnly);
            }

            if (tb != null && tb.Length > 0)
            {
                tabIndex = Util.ParseInteger(tb);
            }

            if (tbn != null && tbn.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tbn);
            }

            // convert-empty-to-null is read like the other flags. Only a non-empty attribute
            // changes the field from false.
            if (cen != null && cen.Length > 0)
            {
                convertEmptyToNull = Util.ParseBoolean(cen);
            }

            // Each pass checks for a properties block, a paragraph or an event-listeners block,
            // then tests for the end of the textarea, and then reads one node. Children in any
            // other form are passed over.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        // Property elements are parsed by FormProperty from the same reader, and
                        // this loop continues from where that constructor stops.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty property = new FormProperty(reader);
                            properties.Add(property);
                        }

                        // Leaves on </form:properties>, or at once on an empty <form:properties/>.
                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Paragraphs are direct children handled in the outer loop, with no wrapper
                    // element, and they are kept in document order.
                    Paragraph item = new Paragraph(reader);
                    paragraphs.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    while (true)
                    {
                        // Only script-namespace event-listener elements become listeners. Other
                        // nodes inside the block are skipped by the Read below.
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

                // The sole exit of the outer loop. A self-closing <form:textarea .../> breaks here
                // on the first pass, leaving all three lists empty.
                if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets all paragraphs of the TextArea element.
        /// </summary>
        public IList<Paragraph> Paragraphs
        {
            // Returns the live list, not a copy, so changes made through it appear in ToString,
            // Clone and GetContentElements.
            get { return paragraphs; }
        }

        /// <summary>
        /// Gets all child elements of this instance.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // A flat list is built by appending each paragraph followed by all elements from that
            // paragraph's own GetContentElements. For example, two paragraphs with one child each
            // give [p1, c1, p2, c2].
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement contentElement in paragraphs)
            {
                // Only the paragraphs are given this control as their parent. Their descendants
                // are added as returned, without a SetParent call here.
                contentElement.SetParent(this);
                contentElements.Add(contentElement);

                foreach (IContentElement child in contentElement.GetContentElements())
                {
                    contentElements.Add(child);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Creates a new TextArea object that is a copy of the current instance.
        /// </summary>
        public TextArea Clone()
        {
            // Scalar fields are assigned directly. Listeners, paragraphs and properties are each
            // copied by their own Clone into the new object's lists.
            TextArea item = new TextArea();
            item.controlImplementation = controlImplementation;
            item.convertEmptyToNull = convertEmptyToNull;
            item.currentValue = currentValue;
            item.dataField = dataField;
            item.defaultValue = defaultValue;
            item.enableTabbingNavigation = enableTabbingNavigation;

            foreach (IEventListener listener in eventListeners)
            {
                item.eventListeners.Add(listener.Clone());
            }

            item.id = id;
            item.isDisabled = isDisabled;
            item.isPrintable = isPrintable;
            item.isReadOnly = isReadOnly;
            item.maximumLength = maximumLength;
            item.name = name;

            foreach (Paragraph paragraph in paragraphs)
            {
                item.paragraphs.Add(paragraph.Clone());
            }

            foreach (FormProperty property in properties)
            {
                item.properties.Add(property.Clone());
            }

            item.tabIndex = tabIndex;
            item.title = title;
            
            return item;
        }

        /// <summary>
        /// Lets code that works with Control values clone a textarea and receive a TextArea.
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

            // The id, null or not, passes through the shared object's ReserveControlXmlId, and the
            // result is written back into the field. This means ToString changes the value the ID
            // property returns.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            // xml:id is always emitted. Every other attribute depends on its field being set.
            attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

            if (name != null)
            {
                attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            // form:id repeats the reserved id whenever it is non-null.
            if (id != null)
            {
                attributes += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (defaultValue != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"";
            }

            // The current value is written only when non-null, independently of form:value above.
            if (currentValue != null)
            {
                attributes += " form:current-value=\"" + Util.EncodeEscapeCharacters(currentValue) + "\"";
            }

            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            if (maximumLength > -1)
            {
                attributes += " form:max-length=\"" + maximumLength.ToString() + "\"";
            }

            // Emits "true" or "false" once the field has a value. A never-set field emits nothing.
            if (isPrintable != null)
            {
                attributes += " form:printable=\"" + (isPrintable == true ? "true" : "false") + "\"";
            }

            // The boolean flags disabled, readonly, tab-stop and convert-empty-to-null are written
            // only when true. A false value leaves the attribute out.
            if (isReadOnly)
            {
                attributes += " form:readonly=\"true\"";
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

            if (convertEmptyToNull)
            {
                attributes += " form:convert-empty-to-null=\"true\"";
            }

            // Body order: properties block, event-listeners block, then the paragraphs. The first
            // two are wrapped and appear only when non-empty.
            string value = "<form:textarea" + attributes + ">";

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

            // Paragraphs are appended after the listeners with no wrapper element, so an empty
            // list gives <form:textarea ...></form:textarea>.
            for (int i = 0; i < paragraphs.Count; i++)
            {
                value += paragraphs[i].ToString();
            }

            value += "</form:textarea>";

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
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:current-value attribute.
        /// </summary>
        public string CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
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
        /// Gets or sets the value of the form:max-length attribute.
        /// </summary>
        public int MaximumLength
        {
            get { return maximumLength; }
            set { maximumLength = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:printable attribute.
        /// </summary>
        public bool IsPrintable
        {
            // A null field reads as false. The setter always stores a non-null bool, so after any
            // assignment the attribute is written out.
            get { return isPrintable == null ? false : (bool)isPrintable; }
            set { isPrintable = value; }
        }

        /// <summary>
        /// Gets or sets the value of the form:readonly attribute.
        /// </summary>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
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
        /// Gets or sets the value of the form:convert-empty-to-null attribute.
        /// </summary>
        public bool ConvertEmptyToNull
        {
            // When true, ToString writes form:convert-empty-to-null="true". When false, the
            // attribute is omitted.
            get { return convertEmptyToNull; }
            set { convertEmptyToNull = value; }
        }
    }
}
