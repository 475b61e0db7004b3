/*
 * Models a form:file control of an ODF form. The internal constructor pulls form-namespace
 * attributes and the nested form:properties and office:event-listeners children from the shared
 * XmlTextReader, ToString writes them back as XML text, and Clone builds an independent copy.
 * Besides plain string attributes it keeps three state flags, a tab-stop flag and a tab index,
 * which are parsed from text with bool.Parse and int.Parse. The property and listener collections
 * are inherited from Control, so parsing, cloning and serializing work on the same two lists.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents an ODF input field that allows to insert a file into a document. Input fields are a common way to obtain input for and from documents, forms, worksheets and slide presentations. 
    /// By adding input fields, various sorts of forms can be created to streamline and simplify data input, and to distribute or collect input data on the internet.
    /// </summary>
    public class File : Control
    {
        /// <summary>
        /// Each string field maps to one form attribute; null means the attribute is absent, and
        /// ToString then omits it.
        /// </summary>
        private string name;
        private string controlImplementation;
        private string id;
        private string defaultValue;
        private string currentValue;
        /// <summary>
        /// The flags default to false, so a flag read as "false" and a flag never present end up
        /// the same; ToString writes a flag only when it is true.
        /// </summary>
        private bool isDisabled;
        private bool isPrintable;
        private bool isReadOnly;
        /// <summary>
        /// A value of -1 stands for no tab index: Parse keeps it when the attribute is missing or
        /// empty, and ToString writes form:tab-index only for values of 0 or more.
        /// </summary>
        private int tabIndex  = -1;
        /// <summary>
        /// Read from and written as the form:tab-stop attribute.
        /// </summary>
        private bool enableTabbingNavigation;
        private string title;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public File()
        {       
        }

        /// <summary>
        /// Expects the reader to be on the form:file start element, since Parse reads attributes
        /// from the current node first; on return the reader sits on the closing form:file tag, or
        /// on the element itself when it is self-closing.
        /// </summary>
        internal File(OdfSerializationContext context)
        {
            Parse(context);
        }      

        private void Parse(OdfSerializationContext context)
        {       
            name = context.xmlTextReader.GetAttribute("name", OdfNamespace.FormNamespace);            
            controlImplementation = context.xmlTextReader.GetAttribute("control-implementation", OdfNamespace.FormNamespace);
            id = context.xmlTextReader.GetAttribute("id", OdfNamespace.FormNamespace);
            defaultValue = context.xmlTextReader.GetAttribute("value", OdfNamespace.FormNamespace);
            currentValue = context.xmlTextReader.GetAttribute("current-value", OdfNamespace.FormNamespace);
            title = context.xmlTextReader.GetAttribute("title", OdfNamespace.FormNamespace);

            // One reusable string holds each raw attribute in turn; a null or empty value keeps
            // the field's default, while any other text must parse or the constructor throws.
            string returnValue = context.xmlTextReader.GetAttribute("disabled", OdfNamespace.FormNamespace);
            if (returnValue != null && returnValue.Length > 0)
            {
                // bool.Parse accepts "true" or "false" in any letter case, with surrounding white
                // space allowed, and throws FormatException for anything else, such as "1" or
                // "yes".
                isDisabled = bool.Parse(returnValue);
            }

            returnValue = context.xmlTextReader.GetAttribute("printable", OdfNamespace.FormNamespace);
            if (returnValue != null && returnValue.Length > 0)
            {
                isPrintable = bool.Parse(returnValue);
            }

            returnValue = context.xmlTextReader.GetAttribute("readonly", OdfNamespace.FormNamespace);
            if (returnValue != null && returnValue.Length > 0)
            {
                isReadOnly = bool.Parse(returnValue);
            }

            returnValue = context.xmlTextReader.GetAttribute("tab-index", OdfNamespace.FormNamespace);
            if (returnValue != null && returnValue.Length > 0)
            {
                // int.Parse reads decimal text, so "3" sets 3; "-2" is stored but later left out
                // by ToString because it is not above -1; non-numeric text throws FormatException,
                // and a value beyond the int range throws OverflowException.
                tabIndex = int.Parse(returnValue);
            }

            returnValue = context.xmlTextReader.GetAttribute("tab-stop", OdfNamespace.FormNamespace);
            if (returnValue != null && returnValue.Length > 0)
            {
                enableTabbingNavigation = bool.Parse(returnValue);
            }

            // Moves forward node by node until the closing form:file is reached; children other
            // than form:properties and office:event-listeners are passed over by the Read at the
            // bottom.
            while (true)
            {
                if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "properties" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace) 
                {
                    // Each form:property start element is handed to FormProperty, which reads from
                    // the same reader; the scan stops on the closing form:properties tag or on a
                    // self-closing form:properties node, which is caught on the first pass.
                    while (true)
                    {
                        if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "property" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace) 
                        {
                            FormProperty property = new FormProperty(context);
                            formProperties.Add(property);
                        }

                        if (context.xmlTextReader.LocalName == "properties" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace && (context.xmlTextReader.NodeType == XmlNodeType.EndElement || context.xmlTextReader.IsEmptyElement)) 
                        {
                            break;
                        }

                        context.xmlTextReader.Read();
                    }
                }
                else if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "event-listeners" && context.xmlTextReader.NamespaceURI == OdfNamespace.OfficeNamespace) 
                {
                    // Only script elements in the script namespace become ScriptEventListener
                    // objects; the scan stops on the closing or self-closing
                    // office:event-listeners.
                    while (true)
                    {
                        if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "script" && context.xmlTextReader.NamespaceURI == OdfNamespace.ScriptNamespace) 
                        {
                            ScriptEventListener listener  = new ScriptEventListener(context);
                            eventListeners.Add(listener);
                        }

                        if (context.xmlTextReader.LocalName == "event-listeners" && context.xmlTextReader.NamespaceURI == OdfNamespace.OfficeNamespace && (context.xmlTextReader.NodeType == XmlNodeType.EndElement || context.xmlTextReader.IsEmptyElement)) 
                        {
                            break;
                        }

                        context.xmlTextReader.Read();
                    }
                }

                // Tested on every pass, so a self-closing form:file element ends the loop at once,
                // and after a child block the reader moves on until the form:file end tag appears.
                if (context.xmlTextReader.LocalName == "file" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace && (context.xmlTextReader.NodeType == XmlNodeType.EndElement || context.xmlTextReader.IsEmptyElement))
                {
                    break;
                }

                context.xmlTextReader.Read();
            }
        }

        /// <summary>
        /// Gets content elements list.
        /// </summary>
        /// <returns>List of content elements.</returns>
        public override System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            // The control has no nested content elements, so each call returns a fresh empty list,
            // and changes to it do not reach this control.
            return new System.Collections.Generic.List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of the ODF control.
        /// </summary>
        /// <returns>A deep copy of the control.</returns>
        public new File Clone()
        {
            // Value fields are copied directly, since strings are immutable and the rest are value
            // types; the listener and property lists are filled with per-item clones so the copy
            // can be changed without touching the original.
            File control = new File();
            control.id = id;            
            control.controlImplementation = controlImplementation;
            control.currentValue = currentValue;
            control.defaultValue = defaultValue;
            control.enableTabbingNavigation = enableTabbingNavigation;
            control.isDisabled = isDisabled;
            control.isPrintable = isPrintable;
            control.isReadOnly = isReadOnly;
            control.name = name;
          
            foreach (IEventListener listener in eventListeners)
            {
                control.eventListeners.Add(listener.Clone());
            }

            foreach (FormProperty property in formProperties)
            {
                control.formProperties.Add(property.Clone());
            }

            control.tabIndex = tabIndex;
            control.title = title;

            return control;
        }

        /// <summary>
        /// Lets code that holds only a Control get a typed File copy, since the public Clone hides
        /// the base member rather than overriding it.
        /// </summary>
        internal override Control Clone_()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Collects the attributes before the opening tag is written; string attributes appear
            // only when non-null and pass through Utils.Encode, while flags and the tab index
            // follow their own rules below.
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " form:name = \"" + Utils.Encode(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes = attributes + " form:control-implementation = \"" + Utils.Encode(controlImplementation) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " form:id = \"" + Utils.Encode(id) + "\"";
            }

            if (defaultValue != null)
            {
                attributes = attributes + " form:value = \"" + Utils.Encode(defaultValue) + "\"";
            }

            if (currentValue != null)
            {
                attributes = attributes + " form:current-value = \"" + Utils.Encode(currentValue) + "\"";
            }

            // Only true flags are written, because a missing attribute already parses back as
            // false, so leaving out false keeps the round trip unchanged.
            if (isDisabled)
            {
                attributes = attributes + " form:disabled = \"true\"";
            }

            if (isPrintable)
            {
                attributes = attributes + " form:printable = \"true\"";
            }

            if (isReadOnly)
            {
                attributes = attributes + " form:readonly = \"true\"";
            }

            // For tabIndex 0 this writes form:tab-index = "0"; for the default -1, or any lower
            // value, nothing is written, and a later parse falls back to -1.
            if (tabIndex > -1)
            {
                attributes = attributes + " form:tab-index = \"" + tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                attributes = attributes + " form:tab-stop = \"true\"";
            }

            if (title != null)
            {
                attributes = attributes + " form:title = \"" + Utils.Encode(title) + "\"";
            }

            // Uses the form:file element name that Parse waits for as its end tag, so ToString
            // output can be read back by the internal constructor.
            string value = "<form:file" + attributes + "> ";

            // Each wrapper is written only when its list has items, so a control without
            // properties or listeners gets just its opening and closing tags.
            if (formProperties.Count > 0)
            {
                value = value + "<form:properties>";

                for (int i = 0; i < formProperties.Count; i++)
                {                  
                    value = value + formProperties[i].ToString();
                }

                value = value + "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                value = value + "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    value = value + eventListeners[i].ToString();
                }

                value = value + "</office:event-listeners>";
            }

            value = value + "</form:file>";

            return value;
        }

        /// <summary>
        /// Gets or sets a name.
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
        /// Gets or sets a control implementation.
        /// </summary>
        public string ControlImplementation
        {
            get { return controlImplementation; }
            set { controlImplementation = value; }
        }

        /// <summary>
        /// Gets or sets a control identifier.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets a default value.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets a current value.
        /// </summary>
        public string CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        /// <summary>
        /// Gets or sets whether it is disabled.
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }    

        /// <summary>
        /// Gets or sets whether it is printable.
        /// </summary>
        public bool IsPrintable
        {
            get { return isPrintable; }
            set { isPrintable = value; }
        }  

        /// <summary>
        /// Gets or sets whether it is read-only.
        /// </summary> 
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        } 

        /// <summary>
        /// Gets or sets a tab index.
        /// </summary> 
        public int TabIndex
        {
            // Any int is accepted here; values below 0 are kept in the object but are not
            // serialized.
            get { return tabIndex; }
            set { tabIndex = value; }
        }

        /// <summary>
        /// Gets or sets enable tabbing navigation.
        /// </summary> 
        public bool EnableTabbingNavigation
        {
            get { return enableTabbingNavigation; }
            set { enableTabbingNavigation = value; }
        }       
        
        /// <summary>
        /// Gets or sets a title.
        /// </summary> 
        public string Title
        {
            get { return title; }
            set { title = value; }
        }   
    }
}
