/*
 * Represents an OpenDocument form:date control. It reads the element's form attributes and its
 * form:properties and office:event-listeners children from an XmlReader wrapper, and writes them
 * back as XML text. All attribute values are kept as raw strings, with no date parsing. The
 * internal constructor hands the reader to Parse, which expects to start on the date start element
 * and walks forward until that element ends. Clone and CloneControl build a copy whose children
 * are cloned one by one. ToString first passes the id through
 * SharedObjects.GetInstance().ReserveControlXmlId and stores the result, then assembles the
 * markup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// A date field edits text where the value shall conform to a subset of the W3C ISO 8601 date value format.
    /// </summary>
    public class DateTime : Control
    {
        /// <summary>
        /// These string fields stay null when their attribute is absent, and ToString writes
        /// form:name, form:control-implementation and form:id only when the field is non-null, so
        /// null means "not present" rather than empty.
        /// </summary>
        private string name;
        private string controlImplementation;
        private string id;

        /// <summary>
        /// The four value fields hold the attribute text exactly as read or set. Nothing here
        /// compares them, so a minimum later than the maximum is stored and written unchanged.
        /// </summary>
        private string defaultValue;
        private string currentValue;
        private string minimumValue;
        private string maximumValue;

        /// <summary>
        /// Initializes a new instance of the DateTime class.
        /// </summary>
        public DateTime()
        {            
        }

        /// <summary>
        /// The reader should be on the form:date start element, because Parse reads attributes from
        /// the current node before moving on. Parse returns with the reader on the closing date
        /// tag, or still on the element itself when it is self-closing.
        /// </summary>
        internal DateTime(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "date";
            string startElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            // GetAttribute only sees the node the reader is positioned on, so every attribute has
            // to be read here, before the loop below calls Read and leaves the element.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            currentValue = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            minimumValue = reader.XmlReader.GetAttribute("min-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            maximumValue = reader.XmlReader.GetAttribute("max-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            controlImplementation = reader.XmlReader.GetAttribute("control-implementation",
                "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // form:id takes priority. xml:id is consulted only when form:id is absent, so an
            // element carrying only xml:id="c1" ends up with id "c1".
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");                
            }  
            
            // Steps through the child nodes one at a time, collecting properties and event
            // listeners and passing over any other content, until the closing date tag is reached
            // or the date element turns out to be self-closing.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() &&
                    reader.XmlReader.LocalName == "properties" &&
                    reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    // Stays inside form:properties and turns each form:property start tag into a
                    // FormProperty. It stops on the properties end tag, and the outer loop then
                    // continues after it.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() &&
                            reader.XmlReader.LocalName == "property" &&
                            reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty formProperty = new FormProperty(reader);
                            properties.Add(formProperty);
                        }

                        // IsEmptyElement covers <form:properties/>, which has no separate end tag;
                        // without it this loop would keep reading past the element in search of
                        // one.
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
                    // Same pattern as the properties loop: each script:event-listener start tag
                    // becomes a ScriptEventListener, until office:event-listeners closes or is
                    // self-closing.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() &&
                            reader.XmlReader.LocalName == "event-listener" &&
                            reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);
                            eventListeners.Add(eventListener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" &&
                                    reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" &&
                                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // This runs after the child branches, so the node an inner loop stopped on is
                // checked too. For a self-closing date element the test already holds on the first
                // pass, before any Read.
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
            // A new empty list is returned on each call, so a caller that adds to it changes
            // nothing in this control.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of this object.
        /// </summary>
        /// <returns>Object copy</returns>
        public DateTime Clone()
        {
            // Sharing the strings is enough because strings are immutable. Properties and event
            // listeners are cloned into the new instance's lists, so editing a clone's children
            // leaves this object untouched.
            DateTime clone = new DateTime();
            clone.controlImplementation = controlImplementation;
            clone.currentValue = currentValue;
            clone.defaultValue = defaultValue;

            foreach (IEventListener eventListener in eventListeners)
            {
                clone.eventListeners.Add(eventListener.Clone());
            }

            clone.id = id;
            clone.maximumValue = maximumValue;
            clone.minimumValue = minimumValue;
            clone.name = name;

            foreach (FormProperty formProperty in properties)
            {
                clone.properties.Add(formProperty.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Lets code holding only a Control get a copy through the typed Clone above.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a well formatted XML representation of this date field
        /// </summary>
        /// <returns>Object XML representation</returns>
        public override String ToString()
        {
            string attributes = "";

            // This overwrites the stored id with whatever ReserveControlXmlId returns for it, so
            // calling ToString changes what ID reports afterwards. xml:id is written with no null
            // check, and the same value is repeated as form:id below when it is non-null.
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

            // An empty string is not null, so DefaultValue = "" still produces form:value="". Only
            // null leaves the attribute out.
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

            if (minimumValue != null)
            {
                attributes = attributes + " form:min-value=\"" +
                    Util.EncodeEscapeCharacters(minimumValue) + "\"";
            }

            if (maximumValue != null)
            {
                attributes = attributes + " form:max-value=\"" +
                    Util.EncodeEscapeCharacters(maximumValue) + "\"";
            }
            
            // The prefixes are written without namespace declarations, so this text is well-formed
            // XML only inside a document that declares form and office. Open and close tags are
            // always separate, so a control with no children comes out as <form:date
            // ...></form:date>.
            string dateString = "<form:date" + attributes + ">";

            if (properties.Count > 0)
            {
                dateString += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    dateString += properties[i].ToString();
                }

                dateString += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                dateString += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    dateString += eventListeners[i].ToString();
                }

                dateString += "</office:event-listeners>";
            }

            dateString += "</form:date>";

            return dateString;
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
            // A value set here can be replaced on the next ToString, which stores the result of
            // ReserveControlXmlId back into this field.
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets form default value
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
        /// Gets or sets form current value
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
        /// Gets or sets minimum accepted date value
        /// </summary>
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

        /// <summary>
        /// Gets or sets maximum accepted date value
        /// </summary>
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
    }
}
