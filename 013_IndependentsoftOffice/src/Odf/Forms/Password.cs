/*
 * Holds one password-entry form control, reading it from a form:password element and writing it
 * back as XML text. Building it from an OdfReader runs Parse. Parse first takes the scalar
 * settings from the element's attributes. It then walks the element's children, adding
 * form:property entries to the inherited properties list and script event listeners to the
 * inherited eventListeners list. ToString rebuilds the element from the same fields, and Clone
 * makes a copy with cloned list entries. Unset integers are held as -1 and unset strings as null,
 * so ToString can leave those attributes out.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Adds the password-specific attributes to Control; the properties and eventListeners lists it
    /// fills and writes belong to the base class.
    /// </summary>
    public class Password : Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        private string defaultValue;
        /// <summary>
        /// The boolean flags start false and ToString writes them only when true. An attribute
        /// given as false in the source and one left out both read back as false, and both are
        /// omitted on output.
        /// </summary>
        private bool disabled = false;
        /// <summary>
        /// -1 marks that no maximum length was given. ToString writes max-length only for values of
        /// 0 and above, so MaximumLength 0 keeps the attribute and -1 drops it.
        /// </summary>
        private int maximumLength = -1;
        private bool printable = false;
        /// <summary>
        /// Same -1 convention as maximumLength: a tab-index of 3 is written back as 3, while -1
        /// leaves the attribute out.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation = false;
        private string title;
        private string echoCharacter;

        /// <summary>
        /// Creates a control whose fields hold the defaults above; Clone starts from this before
        /// copying each field across.
        /// </summary>
        public Password()
        {

        }

        /// <summary>
        /// The reader must be positioned on the form:password start element, because Parse reads
        /// the attributes from the current node before it advances.
        /// </summary>
        internal Password(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // GetAttribute returns null for a missing attribute, and ToString skips null string
            // fields, so an absent attribute stays absent on output.
            this.name = reader.XmlReader.GetAttribute("name", FormNamespace.FORM);

            this.controlImplementation = reader.XmlReader.GetAttribute("control-implementation", FormNamespace.FORM);
            this.id = reader.XmlReader.GetAttribute("id", FormNamespace.FORM);
            this.defaultValue = reader.XmlReader.GetAttribute("value", FormNamespace.FORM);
            this.title = reader.XmlReader.GetAttribute("title", FormNamespace.FORM);
            this.echoCharacter = reader.XmlReader.GetAttribute("echo-character", FormNamespace.FORM);

            string disabledAttribute = reader.XmlReader.GetAttribute("disabled", FormNamespace.FORM);
            string maximumLengthAttribute = reader.XmlReader.GetAttribute("max-length", FormNamespace.FORM);
            string printableAttribute = reader.XmlReader.GetAttribute("printable", FormNamespace.FORM);
            string tabIndexAttribute = reader.XmlReader.GetAttribute("tab-index", FormNamespace.FORM);
            string enableTabbingNavigationAttribute = reader.XmlReader.GetAttribute("tab-stop", FormNamespace.FORM);


            // Each typed attribute is converted only when it is present and non-empty. A missing
            // or empty value keeps the field's default (false or -1) and is never passed to the
            // Utils converters.
            if (disabledAttribute != null && disabledAttribute.Length > 0)
            {
                this.disabled = Utils.ConvertStringToBool(disabledAttribute);
            }

            if (maximumLengthAttribute != null && maximumLengthAttribute.Length > 0)
            {
                this.maximumLength = Utils.ConvertStringToInt(maximumLengthAttribute);
            }

            if (printableAttribute != null && printableAttribute.Length > 0)
            {
                this.printable = Utils.ConvertStringToBool(printableAttribute);
            }

            if (tabIndexAttribute != null && tabIndexAttribute.Length > 0)
            {
                this.tabIndex = Utils.ConvertStringToInt(tabIndexAttribute);
            }

            if (enableTabbingNavigationAttribute != null && enableTabbingNavigationAttribute.Length > 0)
            {
                this.enableTabbingNavigation = Utils.ConvertStringToBool(enableTabbingNavigationAttribute);
            }

            // Walks the element's subtree one node at a time. The loop ends when the current node
            // is the closing form:password tag, or when the start element itself was empty. The
            // reader is left on that node with no further Read, so the caller must move past it.
            while (true)
            {
                // A form:properties child is consumed by this inner loop up to its own end tag, or
                // at once if it is written as an empty element. The outer loop then resumes after
                // the whole container.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FormNamespace.FORM)
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == FormNamespace.FORM)
                        {
                            // Each form:property child is parsed by FormProperty from the shared
                            // reader and appended in document order.
                            this.properties.Add(new FormProperty(reader));
                        }

                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FormNamespace.FORM &&
                            (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfNamespace.OFFICE)
                {
                    // Event listeners are gathered the same way, but the container is matched in
                    // the office namespace and each listener in the script namespace. Any other
                    // node inside the container is passed over by Read.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == XmlBasicNamespace.SCRIPT)
                        {
                            this.eventListeners.Add(new ScriptEventListener(reader));
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfNamespace.OFFICE &&
                            (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // This test runs before Read, so a self-closing form:password element stops the
                // walk at once instead of reading on into the nodes that follow it.
                if (reader.XmlReader.LocalName == "password" && reader.XmlReader.NamespaceURI == FormNamespace.FORM &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement == true)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A password control has no content children, so each call returns a new empty list;
        /// changing that list does not affect the control.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();
            return list;
        }

        /// <summary>
        /// Strings are immutable, so sharing them is enough. Each event listener and property is
        /// cloned through its own Clone, so editing the copy's lists or entries leaves this control
        /// unchanged.
        /// </summary>
        public Password Clone()
        {
            Password copy = new Password();

            copy.name = name;
            copy.controlImplementation = controlImplementation;
            copy.id = id;
            copy.defaultValue = defaultValue;
            copy.disabled = disabled;
            copy.printable = printable;
            copy.tabIndex = tabIndex;
            copy.enableTabbingNavigation = enableTabbingNavigation;
            copy.title = title;
            copy.echoCharacter = echoCharacter;

            copy.maximumLength = maximumLength;

            foreach (var item in eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            foreach (var item in properties)
            {
                copy.properties.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets code that holds only a Control reference get a copy of the right concrete type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element as text: attributes in a fixed order, then properties, then event
        /// listeners, whatever order they had when read. Each container is written only when its
        /// list has at least one entry, and the element always gets an explicit closing tag.
        /// </summary>
        public override string ToString()
        {
            string s = "";

            if (this.name != null)
            {
                s = s + " form:name=" + Utils.AddDoubleQuotes(this.name) + "";
            }
            if (this.controlImplementation != null)
            {
                s = s + " form:control-implementation=" + Utils.AddDoubleQuotes(this.controlImplementation) + "";
            }
            if (this.id != null)
            {
                s = s + " form:id=" + Utils.AddDoubleQuotes(this.id) + "";
            }
            if (this.defaultValue != null)
            {
                s = s + " form:value=" + Utils.AddDoubleQuotes(this.defaultValue) + "";
            }
            if (this.disabled == true)
            {
                s = s + " form:disabled=\"true\"";
            }
            // A MaximumLength of 20 appends max-length with the value 20; 0 is also written, and
            // -1 or lower appends nothing.
            if (this.maximumLength > -1)
            {
                s = s + " form:max-length=" + Utils.AddDoubleQuotes(this.maximumLength.ToString()) + "";
            }
            if (this.printable == true)
            {
                s = s + " form:printable=\"true\"";
            }
            if (this.tabIndex > -1)
            {
                s = s + " form:tab-index=" + Utils.AddDoubleQuotes(this.tabIndex.ToString()) + "";
            }
            if (this.enableTabbingNavigation == true)
            {
                s = s + " form:tab-stop=\"true\"";
            }
            if (this.title != null)
            {
                s = s + " form:title=" + Utils.AddDoubleQuotes(this.title) + "";
            }
            if (this.echoCharacter != null)
            {
                s = s + " form:echo-character=" + Utils.AddDoubleQuotes(this.echoCharacter) + "";
            }
            

            string xml = "<form:password" + s + ">";

            if (properties.Count > 0)
            {
                xml = xml + "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    xml = xml + properties[i].ToString();
                }

                xml = xml + "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                xml = xml + "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml = xml + eventListeners[i].ToString();
                }

                xml = xml + "</office:event-listeners>";
            }

            xml = xml + "</form:password>";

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

        public bool IsDisabled
        {
            get
            {
                return disabled;
            }
            set
            {
                disabled = value;
            }
        }

        /// <summary>
        /// Set -1 to leave max-length out of the output; any value from 0 up is written by
        /// ToString.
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
                return printable;
            }
            set
            {
                printable = value;
            }
        }

        /// <summary>
        /// Set -1 to leave tab-index out of the output; any value from 0 up is written by ToString.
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

        public string EchoCharacter
        {
            get
            {
                return echoCharacter;
            }
            set
            {
                echoCharacter = value;
            }
        }
    }
}
