/*
 * Models an ODF form:date input control and converts it to and from XML. The internal constructor
 * reads attributes from an XML reader positioned on a form:date element. It then walks forward
 * through the children, collecting form:property entries and script event listeners into the
 * inherited lists. It stops at the closing form:date tag, or at once if the element is empty.
 * ToString rebuilds the element markup from these fields and lists, and Clone produces an
 * independent copy, with every property and listener cloned.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents an ODF input field that shows date and time. Input fields are a common way to obtain input for and from documents, forms, worksheets and slide presentations. 
    /// By adding input fields, various sorts of forms can be created to streamline and simplify data input, and to distribute or collect input data on the internet.
    /// </summary>
    public class DateTime : Control
    {
        /// <summary>
        /// Each attribute is kept as a raw string, with no date parsing. A null value means the
        /// attribute is absent, and ToString then leaves it out.
        /// </summary>
        private string name;
        private string controlImplementation;
        private string id;
        private string defaultValue;
        private string currentValue;
        private string minimumValue;
        private string maximumValue;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DateTime()
        {            
        }

        /// <summary>
        /// The reader must be positioned on the form:date start element. Attributes are taken from
        /// the current node, and parsing runs until the matching end of that element.
        /// </summary>
        internal DateTime(OdfSerializationContext context)
        {
            Parse(context);
        }

        private void Parse(OdfSerializationContext context)
        {          
            // XmlReader.GetAttribute returns null when the attribute is missing, so absent
            // attributes stay null rather than empty.
            name = context.xmlTextReader.GetAttribute("name", OdfNamespace.FormNamespace);      
            defaultValue = context.xmlTextReader.GetAttribute("value", OdfNamespace.FormNamespace);
            currentValue = context.xmlTextReader.GetAttribute("current-value", OdfNamespace.FormNamespace);
            minimumValue = context.xmlTextReader.GetAttribute("min-value", OdfNamespace.FormNamespace);
            maximumValue = context.xmlTextReader.GetAttribute("max-value", OdfNamespace.FormNamespace);
            controlImplementation = context.xmlTextReader.GetAttribute("control-implementation", OdfNamespace.FormNamespace);
            id = context.xmlTextReader.GetAttribute("id", OdfNamespace.FormNamespace);

            // Each pass inspects the current node and, if it opens a properties or event-listeners
            // block, consumes that block. It then checks whether the node ends form:date, and
            // otherwise advances one node.
            while (true)
            {
                if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "properties" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace) 
                {
                    // FormProperty consumes its own element from the shared reader. The end check
                    // that follows then sees wherever that constructor left the reader.
                    while (true)
                    {
                        if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "property" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace) 
                        {
                            FormProperty property = new FormProperty(context);
                            properties.Add(property);
                        }

                        // An empty form:properties element is both a start element and empty, so
                        // the loop exits without reading past it.
                        if (context.xmlTextReader.LocalName == "properties" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace && (context.xmlTextReader.NodeType == XmlNodeType.EndElement || context.xmlTextReader.IsEmptyElement)) 
                        {
                            break;
                        }

                        context.xmlTextReader.Read();
                    }
                }
                else if (context.xmlTextReader.IsStartElement() && context.xmlTextReader.LocalName == "event-listeners" && context.xmlTextReader.NamespaceURI == OdfNamespace.OfficeNamespace) 
                {
                    while (true)
                    {
                        // Only script-namespace listeners are recognised here; any other child of
                        // event-listeners is skipped by the Read below.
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

                // For an empty form:date element this holds on the first pass, so parsing ends
                // without reading further. The reader is left on the element itself rather than
                // after it.
                if (context.xmlTextReader.LocalName == "date" && context.xmlTextReader.NamespaceURI == OdfNamespace.FormNamespace && (context.xmlTextReader.NodeType == XmlNodeType.EndElement || context.xmlTextReader.IsEmptyElement))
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
            // Returns a fresh empty list on each call, because a date control holds no content
            // elements.
            return new System.Collections.Generic.List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of the ODF control.
        /// </summary>
        /// <returns>A deep copy of the control.</returns>
        public new DateTime Clone()
        {
            // The new modifier hides the base Clone with one that returns DateTime. Copying the
            // string fields by reference is enough because strings are immutable. The listeners
            // and properties are cloned item by item, so the copy shares no list entries with the
            // original.
            DateTime dateTime = new DateTime();
            dateTime.id = id;            
            dateTime.controlImplementation = controlImplementation;
            dateTime.maximumValue = maximumValue;
            dateTime.minimumValue = minimumValue;
            dateTime.currentValue = currentValue;
            dateTime.defaultValue = defaultValue;            
            dateTime.name = name;

            foreach (IEventListener listener in eventListeners)
            {
                dateTime.eventListeners.Add(listener.Clone());
            }
         
            foreach (FormProperty property in properties)
            {
                dateTime.properties.Add(property.Clone());
            }

            return dateTime;
        }

        /// <summary>
        /// Lets callers that only hold a Control reach the typed Clone above.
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
            // Attributes are appended in a fixed order: name, control-implementation, id, value,
            // current-value, min-value, max-value. Each value is passed through Utils.Encode
            // first. For example, name "d1" and id "x" give ` form:name = "d1" form:id = "x"`.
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

            if (minimumValue != null)
            {
                attributes = attributes + " form:min-value = \"" + Utils.Encode(minimumValue) + "\"";
            }

            if (maximumValue != null)
            {
                attributes = attributes + " form:max-value = \"" + Utils.Encode(maximumValue) + "\"";
            }

            // The open tag is followed by a single space, which becomes text content of the
            // element.
            string value = "<form:date" + attributes + "> ";

            // The properties wrapper is written only when the list has entries, and always before
            // the event listeners. Parse accepts the two blocks in either order.
            if (properties.Count > 0)
            {
                value = value + "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {                  
                    value = value + properties[i].ToString();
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

            // The end tag is always written separately, so the output never uses the self-closing
            // form even when there are no children.
            value = value + "</form:date>";

            return value;
        }

        /// <summary>
        /// Gets or sets a name.
        /// </summary>
        public string Name
        {
            // Like the other accessors, this stores any string, null included, without validation.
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
            // Serialized as the form:value attribute.
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets a current value.
        /// </summary>
        public string CurrentValue
        {
            // Serialized as the form:current-value attribute.
            get { return currentValue; }
            set { currentValue = value; }
        }     
        
        /// <summary>
        /// Gets or sets a minimum value.
        /// </summary>
        public string MinimumValue
        {
            // Serialized as form:min-value. It is not compared with the other values, so a minimum
            // above the maximum is kept as given.
            get { return minimumValue; }
            set { minimumValue = value; }
        }     

        /// <summary>
        /// Gets or sets a maximum value.
        /// </summary>
        public string MaximumValue
        {
            // Serialized as form:max-value, the last attribute written by ToString.
            get { return maximumValue; }
            set { maximumValue = value; }
        }     
    }
}
