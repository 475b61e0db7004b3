/*
 * Represents a form:password control of an OpenDocument form, reading it from XML and writing it
 * back as markup. The internal constructor calls Parse, which takes the control's attributes from
 * the current element. Parse then walks forward through the child nodes, collecting form:property
 * entries and script event listeners, until it reaches the closing or self-closing form:password
 * node. The public properties expose the parsed values for editing, and Clone copies them into a
 * new instance. ToString rebuilds the element, emitting an attribute only when its field holds a
 * non-default value, and it also stores a possibly changed id back into the field.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Methods for the forms control element with the office:value-type attribute "password".
    /// </summary>
    public class Password :Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        private string defaultValue;
        private bool isDisabled;
        /// <summary>
        /// The value -1 means no max-length was given. ToString writes the attribute only for
        /// values above -1, so 0 is written but any negative value is dropped.
        /// </summary>
        private int maximumLength = -1;
        /// <summary>
        /// Nullable so the control can tell "never set" (null, attribute omitted) apart from an
        /// explicit false (written as form:printable="false").
        /// </summary>
        private bool? isPrintable;
        /// <summary>
        /// The value -1 means no tab-index. As with maximumLength, only values of 0 or more reach
        /// the output.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private string echoCharacter;

        /// <summary>
        /// Initializes a new instance of the <see cref="Password"/> class.
        /// </summary>
        public Password()
        {
        }

        /// <summary>
        /// The reader must be positioned on the form:password start element, because Parse reads
        /// attributes from the current node before it moves the reader.
        /// </summary>
        internal Password(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string nodeName = "password";
            string nameSpace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            // All attributes are captured before the child loop calls Read, since once the reader
            // moves off this element its attributes are no longer reachable through GetAttribute.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            // A form:id attribute wins. An xml:id attribute is used only when form:id is absent,
            // and id stays null if neither is present.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }
            defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            echoCharacter = reader.XmlReader.GetAttribute("echo-char", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Typed attributes are fetched as raw text first and converted below, so an absent or
            // empty attribute never reaches the parsers.
            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string ml = reader.XmlReader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tb = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tbn = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // An absent or empty attribute leaves the field at its initializer value (false, -1 or
            // null), which ToString then treats as "not set".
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

            if (tb != null && tb.Length > 0)
            {
                tabIndex = Util.ParseInteger(tb);
            }

            if (tbn != null && tbn.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tbn);
            }

            // Scans the children of the control one node at a time. Each pass handles a properties
            // or event-listeners block if the reader is on one, then checks whether the control
            // itself has ended, and only then advances.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        // Each form:property start element is handed to FormProperty, which reads
                        // from the same reader, so this loop resumes from wherever that
                        // constructor leaves it.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty property = new FormProperty(reader);
                            properties.Add(property);
                        }

                        // Stops at the closing form:properties tag, or at once for a self-closing
                        // <form:properties/>, which has no end tag to wait for.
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
                        // Only event-listener elements in the script namespace are collected. Any
                        // other child of office:event-listeners is skipped by the Read below.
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

                // This is the only exit of the outer loop. For a self-closing <form:password .../>
                // the first pass breaks here without calling Read, leaving both lists empty.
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
            // A password control has no child content elements, so a new empty list is returned on
            // each call.
            IList<IContentElement> contentElements = new List<IContentElement>();

            return contentElements;
        }

        /// <summary>
        /// Creates a new Password object that is a copy of the current instance.
        /// </summary>
        public Password Clone()
        {
            // Scalar fields are assigned directly. Listeners and properties are copied by calling
            // their own Clone, so the new instance gets its own list entries rather than the
            // original objects.
            Password item = new Password();
            item.controlImplementation = controlImplementation;
            item.defaultValue = defaultValue;
            item.echoCharacter = echoCharacter;
            item.enableTabbingNavigation = enableTabbingNavigation;

            foreach (IEventListener listener in eventListeners)
            {
                item.eventListeners.Add(listener.Clone());
            }

            item.id = id;
            item.isDisabled = isDisabled;
            item.isPrintable = isPrintable;
            item.maximumLength = maximumLength;
            item.name = name;

            foreach (FormProperty property in properties)
            {
                item.properties.Add(property.Clone());
            }

            item.tabIndex = tabIndex;
            item.title = title;

            return item;
        }

        /// <summary>
        /// Lets code that holds only a Control reference obtain a copy that keeps the concrete
        /// Password type.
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

            // The id is passed through the object from SharedObjects.GetInstance() before anything
            // is written, and the result replaces the field. After ToString, the ID property
            // returns this value rather than the one set or parsed.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            // xml:id is emitted unconditionally, unlike every other attribute, which is emitted
            // only when set.
            attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

            if (name != null)
            {
                attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            // form:id repeats the same reserved value, so whenever id is non-null both xml:id and
            // form:id carry the same text.
            if (id != null)
            {
                attributes += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (defaultValue != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"";
            }

            // Only true is written. A false value produces no attribute, so an element parsed with
            // form:disabled="false" is written back without it.
            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            if (maximumLength > -1)
            {
                attributes += " form:max-length=\"" + maximumLength.ToString() + "\"";
            }

            // For example, never setting IsPrintable writes nothing, while setting it to false
            // writes form:printable="false".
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

            if (echoCharacter != null)
            {
                attributes += " form:echo-char=\"" + Util.EncodeEscapeCharacters(echoCharacter) + "\"";
            }

            // The child order is fixed: properties first, then event listeners. Each wrapper
            // element is written only when its list has at least one entry.
            string value = "<form:password" + attributes + ">";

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

            value += "</form:password>";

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
            // A null field reads as false. The setter always stores a non-null value, so any
            // assignment, even of false, makes ToString emit the attribute from then on.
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
        /// Gets or sets the value of the form:echo-char attribute.
        /// </summary>
        public string EchoCharacter
        {
            get { return echoCharacter; }
            set { echoCharacter = value; }
        }
    }
}
