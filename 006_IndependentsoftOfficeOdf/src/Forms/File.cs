/*
 * Represents an OpenDocument form:file control, the file select field, as a set of form attributes
 * plus form:properties and office:event-listeners children. Parse reads string attributes
 * directly. It reads flag and number attributes as text first and converts them with Util only
 * when they are non-empty, then walks the child nodes until the file element ends. ToString turns
 * the fields back into markup, writing each optional attribute only when its field differs from
 * its unset state. ToString also replaces the id field with the value returned by
 * SharedObjects.GetInstance().ReserveControlXmlId, so serializing changes state. Clone copies
 * every field and clones each child.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// A file select field edits a locator for a file object.
    /// </summary>
    public class File : Control
    {
        /// <summary>
        /// Null in these string fields means the attribute was absent or never set. ToString skips
        /// null values but writes empty strings.
        /// </summary>
        private string name;
        private string controlImplementation;
        private string id;

        private string defaultValue;
        private string currentValue;
        /// <summary>
        /// The flags isDisabled, isReadOnly and enableTabbingNavigation are false both when the
        /// attribute is missing and when it held a false value. ToString writes them only when
        /// true, so an explicit false in the source document is not written back.
        /// </summary>
        private bool isDisabled;
        /// <summary>
        /// Nullable so that "never set" can be told apart from an explicit false. This is the only
        /// flag in the class whose false value ToString writes out.
        /// </summary>
        private bool? isPrintable;
        private bool isReadOnly;
        private bool enableTabbingNavigation;
        private string title;
        /// <summary>
        /// -1 marks tab-index as unset. ToString writes tab-index only for values above -1, so 0 is
        /// written, while -1 or any lower number is left out.
        /// </summary>
        private int tabIndex = -1;

        /// <summary>
        /// Initializes a new instance of the File class.
        /// </summary>
        public File()
        {
        }

        /// <summary>
        /// The reader must be on the form:file start element so Parse can read its attributes.
        /// Parse returns on the closing file tag, or on the element itself when it is self-closing.
        /// </summary>
        internal File(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "file";
            string startElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // form:id takes priority, with xml:id only as a fallback. A node with both keeps the
            // form:id value.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");                
            }  
            
            defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            currentValue = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // These are read as raw text so that null or empty attributes can be skipped, leaving
            // the field defaults in place. For example, tab-index="" keeps tabIndex at -1.
            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string readOnly = reader.XmlReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string index = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabStop = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (printable != null && printable.Length > 0)
            {
                // Storing the parse result makes isPrintable non-null, so this attribute is
                // written back on ToString even when the result is false.
                isPrintable = Util.ParseBoolean(printable);
            }

            if (readOnly != null && readOnly.Length > 0)
            {
                isReadOnly = Util.ParseBoolean(readOnly);
            }

            if (index != null && index.Length > 0)
            {
                // The number from Util.ParseInteger is stored as-is. A parsed value of -1 or lower
                // cannot be told apart from unset, and ToString drops it.
                tabIndex = Util.ParseInteger(index);
            }

            if (tabStop != null && tabStop.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tabStop);
            }

            // Walks forward node by node, collecting form:property and script:event-listener
            // children inside their wrapper elements and passing over anything else, until the
            // file element closes.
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

                        // IsEmptyElement handles a self-closing <form:properties/>, which never
                        // produces a separate end tag to stop on.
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

                        // Same stopping rule as the properties loop, tested on the office
                        // namespace used by event-listeners.
                        if (reader.XmlReader.LocalName == "event-listeners" &&
                                    reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" &&
                                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Tested after the child branches, so a self-closing file element ends the loop on
                // its first pass, before any Read.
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
            // A new empty list is returned on each call, so changes a caller makes to it do not
            // reach this control.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of this object.
        /// </summary>
        /// <returns>Object copy</returns>
        public File Clone()
        {
            // Strings and value types are copied directly; strings can be shared because they are
            // immutable. Each property and event listener is cloned, so the copy's children are
            // separate objects.
            File clone = new File();
            clone.controlImplementation = controlImplementation;
            clone.currentValue = currentValue;
            clone.defaultValue = defaultValue;
            clone.enableTabbingNavigation = enableTabbingNavigation;

            foreach (IEventListener eventListener in eventListeners)
            {
                clone.eventListeners.Add(eventListener.Clone());
            }

            clone.id = id;
            clone.isDisabled = isDisabled;
            // Copying the nullable keeps the unset state, so a clone of a control with no
            // printable attribute also omits it.
            clone.isPrintable = isPrintable;
            clone.isReadOnly = isReadOnly;
            clone.name = name;

            foreach (FormProperty formProperty in properties)
            {
                clone.properties.Add(formProperty.Clone());
            }

            clone.tabIndex = tabIndex;
            clone.title = title;
            return clone;
        }

        /// <summary>
        /// Lets code holding a Control reference get a copy through the typed Clone.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a well formatted XML representation of this file select field
        /// </summary>
        /// <returns>Object XML representation</returns>
        public override String ToString()
        {
            string attributes = "";

            // The stored id is replaced by what ReserveControlXmlId returns, so ID can differ
            // after ToString. xml:id is written unconditionally, and form:id repeats the same
            // value when it is non-null.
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

            if (currentValue != null)
            {
                attributes = attributes + " form:current-value=\"" +
                    Util.EncodeEscapeCharacters(currentValue) + "\"";
            }
            
            // Only true is written. A control with IsDisabled false produces no form:disabled
            // attribute at all.
            if (isDisabled)
            {
                attributes = attributes + " form:disabled=\"" + "true" + "\"";
            }

            // Unlike the plain flags, both values are written here: an explicit false yields
            // form:printable="false", and only a never-set value yields nothing.
            if (isPrintable != null)
            {
                attributes = attributes + " form:printable=\"" +
                    (isPrintable.Value ? "true" : "false") + "\"";
            }

            if (isReadOnly)
            {
                attributes = attributes + " form:readonly=\"" +
                    "true" + "\"";
            }

            // With the default -1 nothing is written. TabIndex = 3 produces form:tab-index="3",
            // and TabIndex = 0 produces form:tab-index="0".
            if (tabIndex > -1)
            {
                attributes = attributes + " form:tab-index=\"" +
                    tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                attributes = attributes + " form:tab-stop=\"" +
                    "true" + "\"";
            }

            if (title != null)
            {
                attributes = attributes + " form:title=\"" +
                Util.EncodeEscapeCharacters(title) + "\"";
            }
            
            // The prefixes are written without namespace declarations, so the text relies on an
            // enclosing document that declares form and office. An empty control still gets
            // separate open and close tags.
            string fileString = "<form:file" + attributes + ">";

            if (properties.Count > 0)
            {
                fileString += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    fileString += properties[i].ToString();
                }

                fileString += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                fileString += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    fileString += eventListeners[i].ToString();
                }

                fileString += "</office:event-listeners>";
            }

            fileString += "</form:file>";

            return fileString;
        }

        /// <summary>
        /// Gets or sets form name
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
        /// Gets or sets the form control implementation.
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
        /// Gets or sets the form id.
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
        /// Gets or sets default value of form.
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
        /// Gets or sets the current value of the form.
        /// </summary>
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
                // This reports false when printable was never set, yet ToString writes nothing in
                // that case. After any assignment, false included, ToString emits form:printable.
                return isPrintable ?? false;
            }
            set
            {
                isPrintable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this form is read-only.
        /// </summary>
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
        /// Get or set the tab index. Default is -1.
        /// </summary>
        public int TabIndex
        {
            get
            {
                return tabIndex;
            }
            // Any integer is accepted. Values below 0 make ToString leave tab-index out rather
            // than fail.
            set
            {
                tabIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether navigation with tabulators is enabled for this form.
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
    }
}
