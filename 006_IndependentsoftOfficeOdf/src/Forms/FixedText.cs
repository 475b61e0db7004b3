/*
 * Represents an OpenDocument form:fixed-text control, a description that carries text attributes
 * plus form:properties and office:event-listeners children. The internal constructor runs Parse,
 * which reads form attributes from the current element. Parse converts the disabled, printable and
 * multi-line flags only when they are non-empty, then walks child nodes until the fixed-text
 * element ends. ToString serializes the fields as markup, writing optional attributes only when
 * set. Before that, ToString overwrites the id field with the value returned by
 * SharedObjects.GetInstance().ReserveControlXmlId. Clone gives an independent copy with cloned
 * properties and event listeners.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Description controls provide descriptions/instructions that are more extensive than labels.
    /// </summary>
    public class FixedText : Control
    {
        private string name;
        private string controlImplementation;
        private string id;

        /// <summary>
        /// String fields stay null when their attribute is absent. ToString tests each one for
        /// null, so an empty string is written as an empty attribute, while null is left out.
        /// </summary>
        private string defaultValue;
        /// <summary>
        /// isDisabled and isMultiLine are false whether the attribute was missing or held a false
        /// value. Only true is written back.
        /// </summary>
        private bool isDisabled;
        /// <summary>
        /// Nullable so that an explicit printable false can be written back, while an absent
        /// attribute stays absent.
        /// </summary>
        private bool? isPrintable;
        private string title;
        private bool isMultiLine;
        /// <summary>
        /// Holds the text of the form:for attribute exactly as read. Nothing in this class looks up
        /// or checks the controls it names.
        /// </summary>
        private string forControls;
        private string label;

        /// <summary>
        /// Initializes a new instance of the FixedText class.
        /// </summary>
        public FixedText()
        {
        }

        /// <summary>
        /// Expects the reader on the form:fixed-text start element, since attributes are read from
        /// the current node. Parse leaves the reader on the closing tag, or on the element itself
        /// when it is self-closing.
        /// </summary>
        internal FixedText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "fixed-text";
            string startElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation",
                "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            // xml:id is used only when form:id is absent, so form:id wins when both are present.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }
            
            defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            forControls = reader.XmlReader.GetAttribute("for", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            label = reader.XmlReader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // The flags are read as text so that null or empty values can be skipped. With
            // disabled="" the field keeps its default of false.
            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string multiLine = reader.XmlReader.GetAttribute("multi-line", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            
            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (printable != null && printable.Length > 0)
            {
                // Whatever Util.ParseBoolean returns is stored, which makes isPrintable non-null.
                // ToString will then write form:printable even for false.
                isPrintable = Util.ParseBoolean(printable);
            }

            if (multiLine != null && multiLine.Length > 0)
            {
                isMultiLine = Util.ParseBoolean(multiLine);
            }
            
            // Advances node by node, collecting properties and event listeners from their wrapper
            // elements and passing over other content, until fixed-text closes.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() &&
                    reader.XmlReader.LocalName == "properties" &&
                    reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() &&
                            reader.XmlReader.LocalName == "property" &&
                            reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty formProperty = new FormProperty(reader);
                            properties.Add(formProperty);
                        }

                        // IsEmptyElement catches a self-closing <form:properties/>. Without it the
                        // loop would read on, looking for an end tag that never comes.
                        if (reader.XmlReader.LocalName == "properties" &&
                                     reader.XmlReader.NamespaceURI == startElementNamespace &&
                                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() &&
                    reader.XmlReader.LocalName == "event-listeners" &&
                    reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() &&
                            reader.XmlReader.LocalName == "event-listener" &&
                            reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);
                            eventListeners.Add(eventListener);
                        }

                        // Event listeners follow the same rule but are matched in the office
                        // namespace, not the form one.
                        if (reader.XmlReader.LocalName == "event-listeners" &&
                                    reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" &&
                                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Checked after the child branches, so a self-closing fixed-text element ends the
                // loop before any Read.
                if (reader.XmlReader.LocalName == startElementName &&
                                     reader.XmlReader.NamespaceURI == startElementNamespace &&
                                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns all content elements inside this control.
        /// </summary>
        /// <returns>Content elements inside this control</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // A new empty list is returned on each call, so edits to it do not affect this
            // control.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of this object.
        /// </summary>
        /// <returns>Object copy</returns>
        public FixedText Clone()
        {
            // Strings are shared, which is fine since they are immutable. Properties and event
            // listeners are cloned individually, so changing the copy's children does not change
            // this object.
            FixedText clone = new FixedText();
            clone.controlImplementation = controlImplementation;
            clone.defaultValue = defaultValue;

            foreach (IEventListener eventListener in eventListeners)
            {
                clone.eventListeners.Add(eventListener.Clone());
            }

            clone.forControls = forControls;
            clone.id = id;
            clone.isDisabled = isDisabled;
            clone.isMultiLine = isMultiLine;
            // The nullable is copied with its unset state, so the clone omits form:printable
            // exactly when the source does.
            clone.isPrintable = isPrintable;
            clone.label = label;
            clone.name = name;

            foreach (FormProperty formProperty in properties)
            {
                clone.properties.Add(formProperty.Clone());
            }

            clone.title = title;

            return clone;
        }

        /// <summary>
        /// Gives callers that hold only a Control the typed copy from Clone.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a well formatted XML representation of this fixed text
        /// </summary>
        /// <returns>Object XML representation</returns>
        public override String ToString()
        {
            string attributes = "";

            // The id field is replaced by the value ReserveControlXmlId returns, so ID may report
            // a different value after ToString. xml:id is always emitted, and form:id repeats it
            // when non-null.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            attributes = attributes + " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

            if (name != null)
            {
                attributes = attributes + " form:name=\"" +
                    Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes = attributes + " form:control-implementation" +
                    "=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " form:id=\"" +
                    Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (defaultValue != null)
            {
                attributes = attributes + " form:value=\"" +
                    Util.EncodeEscapeCharacters(defaultValue) + "\"";
            }
            
            // A false flag writes nothing. Only a disabled control gets form:disabled="true".
            if (isDisabled)
            {
                attributes = attributes + " form:disabled=\"" + "true" + "\"";
            }

            // Both states are written once printable has been set, for example
            // form:printable="false" after IsPrintable = false.
            if (isPrintable != null)
            {
                attributes = attributes + " form:printable=\"" +
                    (isPrintable.Value ? "true" : "false") + "\"";
            }

            // Like disabled, only true is written. A single-line fixed text has no multi-line
            // attribute.
            if (isMultiLine)
            {
                attributes = attributes + " form:multi-line=\"" +
                    "true" + "\"";
            }

            if (title != null)
            {
                attributes = attributes + " form:title=\"" +
                Util.EncodeEscapeCharacters(title) + "\"";
            }

            // form:for and form:label are escaped like the other strings and written whenever
            // non-null, including when they are empty.
            if (forControls != null)
            {
                attributes = attributes + " form:for=\"" +
                Util.EncodeEscapeCharacters(forControls) + "\"";
            }

            if (label != null)
            {
                attributes = attributes + " form:label=\"" +
                Util.EncodeEscapeCharacters(label) + "\"";
            }
            
            // No namespace declarations are written, so the prefixes depend on an enclosing
            // document. Open and close tags stay separate even with no children.
            string fixedTextString = "<form:fixed-text" + attributes + ">";

            if (properties.Count > 0)
            {
                fixedTextString += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    fixedTextString += properties[i].ToString();
                }

                fixedTextString += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                fixedTextString += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    fixedTextString += eventListeners[i].ToString();
                }

                fixedTextString += "</office:event-listeners>";
            }

            fixedTextString += "</form:fixed-text>";

            return fixedTextString;
        }

        /// <summary>
        /// Gets or sets form name.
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
        /// Gets or sets form control implementation.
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
        /// Gets or sets form id.
        /// </summary>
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

        /// <summary>
        /// Gets or sets form default value.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether this form is disabled.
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
        /// Gets or sets a value indicating whether this form is printable.
        /// </summary>
        public bool IsPrintable
        {
            get
            {
                // Reports false for a never-set value, in which case ToString writes nothing. Any
                // assignment makes the attribute appear in ToString output.
                return isPrintable ?? false;
            }
            set
            {
                isPrintable = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether form value has multiple lines.
        /// </summary>
        public bool IsMultiLine
        {
            get
            {
                return isMultiLine;
            }
            set
            {
                isMultiLine = value;
            }
        }


        /// <summary>
        /// Gets or sets the title.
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
        /// Gets or sets form ForControls.
        /// </summary>
        public string ForControls
        {
            get
            {
                return forControls;
            }
            set
            {
                forControls = value;
            }
        }

        /// <summary>
        /// Gets or sets form control label.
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
    }
}
