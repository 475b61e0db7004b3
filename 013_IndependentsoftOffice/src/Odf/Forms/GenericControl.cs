/*
 * Reads a generic form control element into a GenericControl and writes it back as XML text. It
 * follows the same steps as the frame class but keeps only the name, control-implementation and id
 * attributes. The internal constructor passes the reader to Parse, which reads those attributes
 * from the form:control start element. Parse then walks forward, collecting properties from the
 * form:properties wrapper and script listeners from the office:event-listeners wrapper until the
 * control's end. ToString and Clone work from the same three fields and the two inherited lists.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents the <control> element.
    /// </summary>
	public class GenericControl : Control
	{
        /// <summary>
        /// Attribute values; each stays null when absent from the parsed element and is then left
        /// out by ToString.
        /// </summary>
        private string name;
        private string controlImplementation;
        private string id;

		/// <summary>
		/// Represents the <control> element.
		/// </summary>
        public GenericControl()
	    {
            
	    }

        /// <summary>
        /// The reader must sit on the form:control start element. Parse leaves it on that control's
        /// end element, or on the control itself if it was empty.
        /// </summary>
        internal GenericControl(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string metadata = ODF.FormsNamespace;
            string events = ODF.OfficeNamespace; 

            string controlTag = "control";
            string openOfficeFormTag = "properties";
            string propertyTag = "property";
            string eventListenersTag = "event-listeners";
            string eventListenerTag = "event-listener";

            string attributeName = reader.XmlReader.GetAttribute("name", ODF.FormsNamespace);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", ODF.FormsNamespace);                    
            id = reader.XmlReader.GetAttribute("id", ODF.FormsNamespace);

            // Name is set through the property setter, while the other two attributes go straight
            // into their fields.
            Name = attributeName;

            // The loop ends only on the form:control end element or an empty form:control; any
            // nested element with another name is read past.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == openOfficeFormTag && reader.XmlReader.NamespaceURI == metadata)
                {
                    // Collects a FormProperty for each property start element until the properties
                    // end tag, or stops at once on an empty properties element.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == propertyTag && reader.XmlReader.NamespaceURI == metadata)
                        {
                            FormProperty property = new FormProperty(reader);
                            this.properties.Add(property);
                        }

                        if (reader.XmlReader.LocalName == openOfficeFormTag && reader.XmlReader.NamespaceURI == metadata)
                        {
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == eventListenersTag && reader.XmlReader.NamespaceURI == events)
                {
                    // Only event-listener elements in the script namespace become
                    // ScriptEventListener entries; the loop stops at the wrapper's end tag or when
                    // the wrapper is empty.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == eventListenerTag && reader.XmlReader.NamespaceURI == ODF.ScriptNamespace)
                        {
                            ScriptEventListener listener = new ScriptEventListener(reader);
                            this.eventListeners.Add(listener);
                        }

                        if (reader.XmlReader.LocalName == eventListenersTag && reader.XmlReader.NamespaceURI == events)
                        {
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Checked after either wrapper branch, so the control's end is tested on every
                // pass before the next Read.
                if (reader.XmlReader.LocalName == controlTag && reader.XmlReader.NamespaceURI == metadata)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Return a list of the content elements in the object.
        /// </summary>
        /// <returns></returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Always returns a fresh empty list, so properties and listeners are not returned as
            // content elements.
            return new List<IContentElement>();
        }

		/// <summary>
		/// Creates a copy of the current instance.
		/// </summary>
		/// <returns></returns>
        public GenericControl Clone()
		{
            // Listeners and properties are added one by one from each item's Clone, while the
            // string fields are shared as they are.
            GenericControl control = new GenericControl();

            control.controlImplementation = controlImplementation;

            foreach (IEventListener item in eventListeners)
            {
                control.eventListeners.Add(item.Clone());
            }
           
            control.id = id;           
            control.name = name;

            foreach (FormProperty item in properties)
            {
                control.properties.Add(item.Clone());
            }

            return control;
		}

        /// <summary>
        /// Returns the typed Clone as a Control for callers that only hold the base type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

		/// <summary>
		/// Converts the string that represents the control.
		/// </summary>
		public override string ToString()
		{
            // Attributes appear in the order name, control-implementation, id; with all three null
            // and both lists empty the result is <form:control></form:control>.
            string attributes = "";

			if (name != null)
			{
                attributes = attributes + " form:name=\"" + Utils.EncodeXmlValue(name) + "\"";
			}

            if (controlImplementation != null)
            {
                attributes = attributes + " form:control-implementation=\"" + Utils.EncodeXmlValue(controlImplementation) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " form:id=\"" + Utils.EncodeXmlValue(id) + "\"";
            }

            string iXMLString = "<form:control" + attributes + ">";
            
            // The properties wrapper is written only when at least one property exists.
            if (properties.Count > 0)
            {
                iXMLString += "<form:properties>";
                for (int i = 0; i < properties.Count; i++)
                {
                    iXMLString += properties[i].ToString();
                }
                iXMLString += "</form:properties>";
            }

            // The listener wrapper is written only when there is at least one listener; an empty
            // list writes nothing, not an empty wrapper.
            if (eventListeners.Count > 0)
            {
                iXMLString += "<office:event-listeners>";
                for (int i = 0; i < eventListeners.Count; i++)
                {
                    iXMLString += eventListeners[i].ToString();
                }
                iXMLString += "</office:event-listeners>";
            }

            iXMLString += "</form:control>";
            
			return iXMLString;
		}

        /// <summary>
        /// Gets or sets the name attribute.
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
        /// Gets or sets the control implementation attribute.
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
        /// Gets or sets the id attribute.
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
    }
}
