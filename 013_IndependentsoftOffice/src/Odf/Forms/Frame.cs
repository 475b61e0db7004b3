/*
 * Reads a form frame element from an ODF document into a Frame object and writes it back as XML
 * text. The internal constructor hands the reader to Parse. Parse takes the attributes from the
 * frame start element, then steps forward node by node. It gathers form:property entries from a
 * form:properties wrapper and script event listeners from an office:event-listeners wrapper until
 * it reaches the frame's end. ToString rebuilds the element from the same fields and the inherited
 * property and listener lists, and Clone copies them into a new Frame, cloning each list entry.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents the <frame> element.
    /// </summary>
	public class Frame : Control
    {
        /// <summary>
        /// Attribute values of the frame. The string fields stay null when their attribute is
        /// absent, and ToString writes only the non-null ones.
        /// </summary>
        private string name;  
        private string controlImplementation;
        private string id;
        /// <summary>
        /// Both flags default to false and are written only when true, so a false value and a
        /// missing attribute produce the same output.
        /// </summary>
        private bool isDisabled;
        private bool isPrintable;
        private string forControls;
        private string label;
        
		/// <summary>
		/// Represents the <frame> element.
		/// </summary>
        public Frame()
	    {
            
	    }

        /// <summary>
        /// Expects the reader on the form:frame start element, because Parse reads attributes
        /// before it moves. On return the reader sits on the frame's end element, or on the frame
        /// itself if that element was empty.
        /// </summary>
        internal Frame(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Properties and the frame itself are matched in the forms namespace, the listener
            // wrapper in the office namespace, and each listener in the script namespace.
            string metadata = ODF.FormsNamespace;
            string events = ODF.OfficeNamespace; 

            string controlTag = "frame";
            string openOfficeFormTag = "properties";
            string propertyTag = "property";
            string eventListenersTag = "event-listeners";
            string eventListenerTag = "event-listener";

            string attributeName = reader.XmlReader.GetAttribute("name", ODF.FormsNamespace);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", ODF.FormsNamespace);                    
            id = reader.XmlReader.GetAttribute("id", ODF.FormsNamespace);
            forControls = reader.XmlReader.GetAttribute("for-controls", ODF.FormsNamespace);                    
            label = reader.XmlReader.GetAttribute("label", ODF.FormsNamespace);         

            string attributeDisabled = reader.XmlReader.GetAttribute("disabled", ODF.FormsNamespace);
            string attributePrintable = reader.XmlReader.GetAttribute("printable", ODF.FormsNamespace);

            // An absent or empty attribute leaves the flag false; for example form:disabled="" has
            // length 0 and is skipped rather than parsed.
            if (attributeDisabled != null && attributeDisabled.Length > 0)
            {
                isDisabled = Utils.ParseBoolean(attributeDisabled);                           
            }

            if (attributePrintable != null && attributePrintable.Length > 0)
            {
                isPrintable = Utils.ParseBoolean(attributePrintable);
            }

            // Name is set through the property setter while the other attributes set fields
            // directly; the setter only stores the value.
            Name = attributeName;

            // Each pass handles the node under the reader, then checks for the frame's end, then
            // reads one node. An empty frame therefore ends on the first pass, before any Read.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == openOfficeFormTag && reader.XmlReader.NamespaceURI == metadata)
                {
                    // Scans the properties wrapper node by node, adding a FormProperty for each
                    // property start element, until the wrapper's end tag; an empty
                    // form:properties element ends the scan at once.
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
                    // Same scan for the listener wrapper: only event-listener elements in the
                    // script namespace become ScriptEventListener entries, and other nodes are
                    // passed over.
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

                // Runs after either wrapper branch, so the frame's end is checked on every pass;
                // nested elements with other names simply pass through the final Read.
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
            // Returns a new empty list on each call, so properties and listeners are not reported
            // as content elements.
            return new List<IContentElement>();
        }

		/// <summary>
		/// Creates a copy of the current instance.
		/// </summary>
		/// <returns></returns>
        public Frame Clone()
		{
            // String fields are shared as they are, since strings are immutable, while each
            // listener and property is added to the copy through its own Clone.
            Frame frame = new Frame();

            frame.controlImplementation = controlImplementation;

            foreach (IEventListener item in eventListeners)
            {
                frame.eventListeners.Add(item.Clone());
            }
           
            frame.forControls = forControls;
            frame.label = label;
            frame.id = id;
            frame.isDisabled = isDisabled;
            frame.isPrintable = isPrintable;
            frame.name = name;

            foreach (FormProperty item in properties)
            {
                frame.properties.Add(item.Clone());
            }

            return frame;
		}

        /// <summary>
        /// Gives code holding only a Control reference a Frame copy by way of the typed Clone.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

		/// <summary>
		/// Converts the string that represents the frame.
		/// </summary>
		public override string ToString()
		{
            // Attributes are appended in a fixed order: name, control-implementation, id,
            // disabled, printable, for-controls, label.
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

            // With IsDisabled true, every string null and both lists empty, the result is
            // <form:frame form:disabled="true"></form:frame>.
            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            if (isPrintable)
            {
                attributes += " form:printable=\"true\"";
            }

            if (forControls != null)
            {
                attributes = attributes + " form:for-controls=\"" + Utils.EncodeXmlValue(forControls) + "\"";
            }

            if (label != null)
            {
                attributes = attributes + " form:label=\"" + Utils.EncodeXmlValue(label) + "\"";
            }

            // The start tag is always followed by a separate end tag and never self-closed, even
            // when there are no children.
            string iXMLString = "<form:frame" + attributes + ">";
            
            // The properties wrapper is written only when there is at least one property; an empty
            // list writes no wrapper at all.
            if (properties.Count > 0)
            {
                iXMLString += "<form:properties>";
                for (int i = 0; i < properties.Count; i++)
                {
                    iXMLString += properties[i].ToString();
                }
                iXMLString += "</form:properties>";
            }

            // Listeners are written inside an office:event-listeners wrapper, matching the
            // namespace Parse looks for. The prefix used here decides whether the
            // output can be read back.
            if (eventListeners.Count > 0)
            {
                iXMLString += "<office:event-listeners>";
                for (int i = 0; i < eventListeners.Count; i++)
                {
                    iXMLString += eventListeners[i].ToString();
                }
                iXMLString += "</office:event-listeners>";
            }

            iXMLString += "</form:frame>";
            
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

        /// <summary>
        /// Gets or sets the boolean value of the disabled attribute.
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
        /// Gets or sets the boolean value of the printable attribute.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the forControls attribute.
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
        /// Gets or sets the label attribute.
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
