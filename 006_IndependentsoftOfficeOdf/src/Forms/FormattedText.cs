/*
 * Represents a form:formatted-text control: its identity, value, limits, flags and data binding,
 * plus form properties and script event listeners kept in lists inherited from Control. The
 * reader-based constructor reads attributes from the start tag, then walks the children. It hands
 * each form:property to FormProperty and each script:event-listener to ScriptEventListener, whose
 * constructors each consume their own element. ToString rebuilds the element as an XML string, and
 * Clone deep-copies the child lists by cloning each item. Unset numbers are held as -1 and an
 * unset printable flag as null, so absent attributes stay absent on output.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Odf.Forms
{
    public class FormattedText :Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        private string defaultValue;
        /// <summary>
        /// current-value is kept apart from value, which holds the default; both pass through as
        /// strings without parsing.
        /// </summary>
        private string currentValue;
        private bool isDisabled;
        /// <summary>
        /// -1 means no max-length was given; ToString writes only values above -1.
        /// </summary>
        private int maximumLength = -1;
        /// <summary>
        /// Nullable so that an absent printable attribute can be told apart from an explicit false;
        /// once set, both true and false are written back.
        /// </summary>
        private bool? isPrintable;
        private bool isReadOnly;
        /// <summary>
        /// Uses -1 as unset, as maximumLength does.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        /// <summary>
        /// Minimum and maximum are kept as strings and are never parsed or compared here.
        /// </summary>
        private string minimumValue;
        private string maximumValue;
        private bool enableValidation;
        private bool convertEmptyToNull;
        private string dataField;

        public FormattedText()
        {
        }

        /// <summary>
        /// Expects the reader on the formatted-text start tag. It returns with the reader on the
        /// matching end tag, or on the same tag when it is self-closing.
        /// </summary>
        internal FormattedText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "formatted-text";
            string mainNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // form:id is preferred; xml:id is read only when form:id is missing.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            currentValue = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            minimumValue = reader.XmlReader.GetAttribute("min-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            maximumValue = reader.XmlReader.GetAttribute("max-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            dataField = reader.XmlReader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Flag and number attributes are read as raw strings first. They are converted below
            // only when present and non-empty, so absent ones keep the field defaults: false, -1,
            // or null for printable.
            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string maxLength = reader.XmlReader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string readonlyData = reader.XmlReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabIndex = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabStop = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string validation = reader.XmlReader.GetAttribute("validation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string emptyNull = reader.XmlReader.GetAttribute("convert-empty-to-null", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (maxLength != null && maxLength.Length > 0)
            {
                maximumLength = Util.ParseInteger(maxLength);
            }

            if (printable != null && printable.Length > 0)
            {
                isPrintable = Util.ParseBoolean(printable);
            }

            if (readonlyData != null && readonlyData.Length > 0)
            {
                isReadOnly = Util.ParseBoolean(readonlyData);
            }

            if (tabIndex != null && tabIndex.Length > 0)
            {
                // The this. prefix is needed because a local string named tabIndex shadows the
                // field here.
                this.tabIndex = Util.ParseInteger(tabIndex);
            }

            if (tabStop != null && tabStop.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tabStop);
            }

            if (validation != null && validation.Length > 0)
            {
                enableValidation = Util.ParseBoolean(validation);
            }

            if (emptyNull != null && emptyNull.Length > 0)
            {
                convertEmptyToNull = Util.ParseBoolean(emptyNull);
            }

            // Loops over nodes until this element's end tag or a self-closing start tag. A
            // properties or event-listeners start tag opens an inner loop that collects children
            // until that container's end tag, or until the container itself is self-closing. The
            // outer loop then reads past it, and any other node is skipped.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        // FormProperty's constructor reads on until the property's own end, so the
                        // check below sees that closing node, not a properties end, and the loop
                        // reads on.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty property = new FormProperty(reader);
                            properties.Add(property);
                        }

                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == mainNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
                        // Only event-listener elements in the script namespace are collected;
                        // other kinds inside event-listeners are passed over.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
                            eventListeners.Add(scriptEventListener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // This test comes after the container branches, so when an inner loop ends on a
                // container end tag it fails, and Read moves on to the next sibling.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == mainNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The control has no child content elements, so each call returns a new empty list.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Scalar fields are copied directly. The copy's lists are filled with the results of each
        /// event listener's and form property's own Clone, so the copy gets its own lists rather
        /// than sharing these.
        /// </summary>
        public FormattedText Clone()
        {
            FormattedText copy = new FormattedText();

            copy.controlImplementation = controlImplementation;
            copy.convertEmptyToNull = convertEmptyToNull;
            copy.currentValue = currentValue;
            copy.dataField = dataField;
            copy.defaultValue = defaultValue;
            copy.enableTabbingNavigation = enableTabbingNavigation;
            copy.enableValidation = enableValidation;

            foreach (IEventListener item in eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            copy.id = id;
            copy.isDisabled = isDisabled;
            copy.isPrintable = isPrintable;
            copy.isReadOnly = isReadOnly;
            copy.maximumLength = maximumLength;
            copy.maximumValue = maximumValue;
            copy.minimumValue = minimumValue;
            copy.name = name;

            foreach (FormProperty item in properties)
            {
                copy.properties.Add(item.Clone());
            }

            copy.tabIndex = tabIndex;
            copy.title = title;

            return copy;
        }

        /// <summary>
        /// Lets code that holds a Control copy it without knowing the concrete type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element as a string in a fixed attribute order, followed by a properties
        /// block and an event-listeners block, each written only when its list is non-empty.
        /// Calling it changes state: id is replaced by the value ReserveControlXmlId returns, and
        /// that value is written as both xml:id and form:id.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            // xml:id is written unconditionally, while form:id below is written only when id is
            // non-null.
            attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

            if (name != null)
            {
                attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            if (id != null)
            {
                attributes += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (defaultValue != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"";
            }

            if (currentValue != null)
            {
                attributes += " form:current-value=\"" + Util.EncodeEscapeCharacters(currentValue) + "\"";
            }

            // Plain boolean flags are written only when true; false is the same as leaving the
            // attribute out.
            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            if (maximumLength > -1)
            {
                attributes += " form:max-length=\"" + maximumLength.ToString() + "\"";
            }

            // Unlike the other flags, printable is written when explicitly false too; after
            // IsPrintable = false the output contains form:printable="false".
            if (isPrintable != null)
            {
                attributes += " form:printable=\"" + (isPrintable == true ? "true" : "false") + "\"";
            }

            if (isReadOnly)
            {
                attributes += " form:readonly=\"true\"";
            }

            // Zero is a valid tab index and is written; only -1 or any lower value is left out.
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

            if (minimumValue != null)
            {
                attributes += " form:min-value=\"" + Util.EncodeEscapeCharacters(minimumValue) + "\"";
            }

            if (maximumValue != null)
            {
                attributes += " form:max-value=\"" + Util.EncodeEscapeCharacters(maximumValue) + "\"";
            }

            if (enableValidation)
            {
                attributes += " form:validation=\"true\"";
            }

            if (convertEmptyToNull)
            {
                attributes += " form:convert-empty-to-null=\"true\"";
            }

            if (dataField != null)
            {
                attributes += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
            }

            // The start tag is closed with > rather than />, and an explicit end tag is always
            // appended.
            string xml = "<form:formatted-text" + attributes + ">";

            // An empty properties list produces no form:properties wrapper at all.
            if (properties.Count > 0)
            {
                xml += "<form:properties>";

                // Each property writes itself, and a nameless one contributes an empty string.
                for (int i = 0; i < properties.Count; i++)
                {
                    xml += properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            // Each listener's ToString supplies its own markup inside office:event-listeners.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            // Listeners are written after properties regardless of their order in the source
            // document.
            xml += "</form:formatted-text>";

            return xml;
        }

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

        public int MaximumLength
        {
            get
            {
                return maximumLength;
            }
            set
            {
                // Any value above -1 will be written as max-length; -1 or lower suppresses it.
                maximumLength = value;
            }
        }

        public bool IsPrintable
        {
            get
            {
                // Returns false when printable was never set, so false here does not tell whether
                // the attribute will be written.
                return isPrintable.GetValueOrDefault();
            }
            set
            {
                // Setting either value marks printable as explicitly set, so it will appear in the
                // output.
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

        public int TabIndex
        {
            get
            {
                return tabIndex;
            }
            set
            {
                // Same -1 convention as MaximumLength.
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

        public string MinimumValue
        {
            get
            {
                return minimumValue;
            }
            set
            {
                minimumValue = value;
            }
        }

        public string MaximumValue
        {
            get
            {
                return maximumValue;
            }
            set
            {
                maximumValue = value;
            }
        }

        public bool EnableValidation
        {
            get
            {
                return enableValidation;
            }
            set
            {
                enableValidation = value;
            }
        }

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
    }
}
