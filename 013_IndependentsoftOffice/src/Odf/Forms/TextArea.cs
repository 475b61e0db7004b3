/*
 * Models an OpenDocument form text area control that can be read from XML, copied and written back
 * as markup. An internal constructor hands an XmlReader to Parse. Parse copies form-namespace
 * attributes into fields, then walks the element's children, collecting form properties, text
 * paragraphs and script event listeners until the closing textarea tag. GetContentElements
 * flattens the paragraphs and their nested content for callers, Clone produces a copy with its own
 * lists, and ToString rebuilds the element from the same fields. The value -1 for length and tab
 * index, and false for flags, mean "not set" and keep those attributes out of the output.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf.Forms
{
    public class TextArea : Control
    {
        /// <summary>
        /// Paragraphs that make up the text area's body; Parse fills them from text:p children, and
        /// ToString writes them after properties and event listeners.
        /// </summary>
        private IList<Paragraph> paragraphs = new List<Paragraph>();

        private string name;
        private string controlImplementation;
        private string id;
        private string defaultValue;
        private string currentValue;
        private bool isDisabled;
        /// <summary>
        /// -1 marks "no maximum length given"; ToString writes max-length only for values above -1,
        /// so 0 is written but any negative value is dropped.
        /// </summary>
        private int maximumLength = -1;
        private bool isPrintable;
        private bool isReadOnly;
        /// <summary>
        /// Uses the same rule as maximumLength: tab-index is written only when this is 0 or more.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        private bool convertEmptyToNull;

        /// <summary>
        /// Creates a control with every string null, every flag false and both numeric fields at
        /// -1, so ToString emits an element with no attributes and no children.
        /// </summary>
        public TextArea()
        {

        }

        /// <summary>
        /// Expects the reader on the textarea start element. After Parse returns, the reader is on
        /// the textarea end tag, or still on the start tag when the element is empty.
        /// </summary>
        internal TextArea(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Attributes absent from the element come back as null, which ToString treats as
            // "leave out", so each string field is written back only if it was present.
            name = reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            id = reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            defaultValue = reader.GetAttribute("default-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            currentValue = reader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            dataField = reader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Non-string attributes are read as raw text first, so a missing or empty value leaves
            // the field's default in place instead of being parsed.
            string disabledValue = reader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printableValue = reader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string maximumLengthValue = reader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string readOnlyValue = reader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabIndexValue = reader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabStopValue = reader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string convertEmptyToNullValue = reader.GetAttribute("convert-empty-to-null", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Empty or missing values are skipped. For example, max-length="" keeps maximumLength
            // at -1, while max-length="20" sets it to 20 and ToString later writes
            // max-length="20".
            if (disabledValue != null && disabledValue.Length > 0)
            {
                // A parsed false matches the field's default, and ToString does not write it back.
                this.isDisabled = BooleanValue.Parse(disabledValue);
            }

            if (maximumLengthValue != null && maximumLengthValue.Length > 0)
            {
                this.maximumLength = Int32Value.Parse(maximumLengthValue);
            }

            if (printableValue != null && printableValue.Length > 0)
            {
                this.isPrintable = BooleanValue.Parse(printableValue);
            }

            if (readOnlyValue != null && readOnlyValue.Length > 0)
            {
                this.isReadOnly = BooleanValue.Parse(readOnlyValue);
            }

            if (tabIndexValue != null && tabIndexValue.Length > 0)
            {
                this.tabIndex = Int32Value.Parse(tabIndexValue);
            }

            if (tabStopValue != null && tabStopValue.Length > 0)
            {
                this.enableTabbingNavigation = BooleanValue.Parse(tabStopValue);
            }

            if (convertEmptyToNullValue != null && convertEmptyToNullValue.Length > 0)
            {
                this.convertEmptyToNull = BooleanValue.Parse(convertEmptyToNullValue);
            }

            // An empty textarea element has no children or end tag, so child scanning is skipped;
            // otherwise the loop advances one node at a time until it reaches the textarea end
            // tag.
            if (!reader.IsEmptyElement)
            {
                while (true)
                {
                    // IsStartElement first moves the reader past whitespace, comments and other
                    // non-content nodes, so the LocalName checks below see the next element or end
                    // tag.
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            // Collects form properties until the matching "properties" element closes or
                            // turns out to be empty.
                            while (true)
                            {
                                if (reader.IsStartElement())
                                {
                                    if (reader.LocalName == "property" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                                    {
                                        // Each property element is handed to FormProperty with the
                                        // reader positioned on it, and the results are appended in
                                        // document order.
                                        FormProperty formProperty = new FormProperty(reader);
                                        properties.Add(formProperty);
                                    }
                                }

                                // This check comes after the property test, so an empty properties
                                // element or the properties end tag stops the inner loop without
                                // reading past it. The outer loop then sees that node, matches
                                // nothing and moves on.
                                if (reader.LocalName == "properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                    break;
                                }
                                reader.Read();
                            }

                        }

                        // Re-tested because the properties loop may have left the reader on an end
                        // tag.
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "p" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                            {
                                // Paragraph builds itself from the reader at the text:p element;
                                // paragraphs stay in document order for GetContentElements, Clone
                                // and ToString.
                                Paragraph paragraph = new Paragraph(reader);
                                paragraphs.Add(paragraph);

                            }
                            else if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "event-listeners" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                                {
                                    // Follows the same pattern as the properties loop: collect
                                    // script event-listener children until the event-listeners end
                                    // tag or an empty event-listeners element.
                                    while (true)
                                    {
                                        if (reader.IsStartElement())
                                        {
                                            if (reader.LocalName == "event-listener" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                                            {
                                                ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
                                                eventListeners.Add(scriptEventListener);
                                            }
                                        }

                                        if (reader.LocalName == "event-listeners" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                        {
                                            break;
                                        }
                                        reader.Read();
                                    }

                                }
                            }
                        }
                    }

                    // Only a form-namespace textarea that is closing, or empty, ends the outer
                    // loop. On the first pass the start tag itself does not match and is passed
                    // over by the Read below.
                    if (reader.LocalName == "textarea" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                    {
                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                        {
                            break;
                        }
                    }
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a new flat list in which each paragraph is followed by whatever its own
        /// GetContentElements returns. For example, paragraphs with 3 and 1 inner elements give P1,
        /// its 3, P2, its 1: six entries.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (Paragraph paragraph in paragraphs)
            {
                // The parent link is set on every call, so paragraphs added through the Paragraphs
                // list after parsing also point back to this text area once they are listed.
                paragraph.SetParent(this);
                list.Add(paragraph);

                foreach (IContentElement contentElement in paragraph.GetContentElements())
                {
                    list.Add(contentElement);
                }
            }

            return list;
        }

        /// <summary>
        /// Hides the base Clone and returns a TextArea. Paragraphs, properties and event listeners
        /// are copied element by element through their own Clone methods into the copy's own lists,
        /// so adding or removing items on the copy leaves this instance's lists unchanged.
        /// </summary>
        public new TextArea Clone()
        {
            TextArea copy = new TextArea();

            copy.controlImplementation = controlImplementation;
            copy.convertEmptyToNull = convertEmptyToNull;

            foreach (IEventListener listener in eventListeners)
            {
                copy.eventListeners.Add(listener.Clone());
            }

            copy.id = id;
            copy.currentValue = currentValue;
            copy.dataField = dataField;
            copy.defaultValue = defaultValue;
            copy.enableTabbingNavigation = enableTabbingNavigation;
            copy.isDisabled = isDisabled;
            copy.isPrintable = isPrintable;
            copy.isReadOnly = isReadOnly;
            copy.maximumLength = maximumLength;
            copy.name = name;

            foreach (Paragraph paragraph in paragraphs)
            {
                copy.paragraphs.Add(paragraph.Clone());
            }

            foreach (FormProperty property in properties)
            {
                copy.properties.Add(property.Clone());
            }

            copy.tabIndex = tabIndex;
            copy.title = title;

            return copy;
        }

        /// <summary>
        /// Lets code holding a Control reference get a full TextArea copy through the virtual call
        /// instead of the hidden base Clone.
        /// </summary>
        internal override Control InternalClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Builds the markup by string concatenation in a fixed order: attributes, then properties,
        /// then event listeners, then paragraphs. Strings are escaped with Utility.EncodeToXml,
        /// flags appear only when true and numbers only when above -1.
        /// </summary>
        public override string ToString()
        {
            string attributesString = "";

            if (name != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:name=\"" + Utility.EncodeToXml(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:control-implementation=\"" + Utility.EncodeToXml(controlImplementation) + "\"";
            }

            if (id != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:id=\"" + Utility.EncodeToXml(id) + "\"";
            }

            if (defaultValue != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:default-value=\"" + Utility.EncodeToXml(defaultValue) + "\"";
            }

            if (currentValue != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:current-value=\"" + Utility.EncodeToXml(currentValue) + "\"";
            }

            // False flags are left out rather than written as "false", so a control whose flags
            // are all false produces none of these attributes.
            if (isDisabled)
            {
                attributesString += " urn:oasis:names:tc:opendocument:xmlns:form:1.0:disabled=\"true\"";
            }

            // For example, maximumLength 0 gives max-length="0", while the default -1 or any lower
            // value emits nothing.
            if (maximumLength > -1)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:max-length=\"" + maximumLength.ToString() + "\"";
            }

            if (isPrintable)
            {
                attributesString += " urn:oasis:names:tc:opendocument:xmlns:form:1.0:printable=\"true\"";
            }

            if (isReadOnly)
            {
                attributesString += " urn:oasis:names:tc:opendocument:xmlns:form:1.0:readonly=\"true\"";
            }

            if (tabIndex > -1)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:tab-index=\"" + tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                attributesString += " urn:oasis:names:tc:opendocument:xmlns:form:1.0:tab-stop=\"true\"";
            }

            if (title != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:title=\"" + Utility.EncodeToXml(title) + "\"";
            }

            if (dataField != null)
            {
                attributesString = attributesString + " urn:oasis:names:tc:opendocument:xmlns:form:1.0:data-field=\"" + Utility.EncodeToXml(dataField) + "\"";
            }

            if (convertEmptyToNull)
            {
                attributesString += " urn:oasis:names:tc:opendocument:xmlns:form:1.0:convert-empty-to-null=\"true\"";
            }

            string str = "<urn:oasis:names:tc:opendocument:xmlns:form:1.0:textarea " + attributesString + ">";

            // Wrapper elements for properties and event listeners are written only when their
            // lists are non-empty, so an empty list produces no empty wrapper.
            if (properties.Count > 0)
            {
                str += "<urn:oasis:names:tc:opendocument:xmlns:form:1.0:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    str += properties[i].ToString();
                }
                str += "</urn:oasis:names:tc:opendocument:xmlns:form:1.0:properties>";
            }

            if (eventListeners.Count > 0)
            {
                str += "<urn:oasis:names:tc:opendocument:xmlns:office:1.0:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    str += eventListeners[i].ToString();
                }
                str += "</urn:oasis:names:tc:opendocument:xmlns:office:1.0:event-listeners>";
            }

            // Paragraphs are written after the properties and listeners wherever they sat in the
            // parsed element, each through its own ToString.
            for (int i = 0; i < paragraphs.Count; i++)
            {
                str += paragraphs[i].ToString();
            }

            str += "</urn:oasis:names:tc:opendocument:xmlns:form:1.0:textarea>";

            return str;
        }

        /// <summary>
        /// Exposes the live list, not a copy: adding or removing paragraphs here changes what
        /// GetContentElements, Clone and ToString see.
        /// </summary>
        public IList<Paragraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }

        /// <summary>
        /// The setters below store values as given with no checks. A null string or a false flag
        /// simply drops that attribute from the ToString output.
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

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public string CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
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

        /// <summary>
        /// Setting any negative number removes max-length from the output; no upper bound is
        /// checked.
        /// </summary>
        public int MaximumLength
        {
            get
            {
                return maximumLength;
            }
            set
            {
                maximumLength = value;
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

        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            }
        }

        /// <summary>
        /// As with MaximumLength, any negative value removes tab-index from the output.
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

        /// <summary>
        /// Backed by the tab-stop attribute in both Parse and ToString.
        /// </summary>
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
        /// Maps to convert-empty-to-null, which ToString writes only when this is true.
        /// </summary>
        public bool ConvertEmptyToNull
        {
            get
            {
                return convertEmptyToNull;
            }
            set
            {
                convertEmptyToNull = value;
            }
        }
    }
}
