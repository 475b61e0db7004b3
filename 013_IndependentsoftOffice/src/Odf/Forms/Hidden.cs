/*
 * Models an ODF form hidden control, which carries a name, a control implementation, an id and a
 * value, plus optional properties and event listeners. The internal constructor parses these from
 * an OdfReader, while the public one leaves every field null. Clone deep-copies the properties and
 * listeners, and CloneControl returns that copy through the Control base. ToString writes the
 * current state back as a form:hidden element string.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Text;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents a hidden control. 
    /// </summary>
    public class Hidden : Control
    {
		/// <summary>
		/// Each field maps to one form-namespace attribute and stays null when that attribute is
		/// missing. ToString omits the null ones.
		/// </summary>
		private string name;
		private string controlImplementation;
		private string id;
		private string currentValue;

        /// <summary>
        /// Initializes a new instance of the Hidden class.
        /// </summary>
        public Hidden()
		{
		}

        /// <summary>
        /// The reader must be on the form:hidden start element, because Parse reads attributes from
        /// the current node before moving on.
        /// </summary>
        internal Hidden(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            name = reader.XmlReader.GetAttribute("name", OdfSchema.Form.OpenDocument);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", OdfSchema.Form.OpenDocument);
            id = reader.XmlReader.GetAttribute("id", OdfSchema.Form.OpenDocument);
            currentValue = reader.XmlReader.GetAttribute("value", OdfSchema.Form.OpenDocument);

            // Walks the children in the same way as the grid does, but with no column branch.
            // Nodes other than properties and event-listeners are skipped by the trailing Read,
            // and the loop ends on the hidden end tag or on a self-closing hidden element.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument)
                {
                    // Collects form:property children. It stops on the properties end tag or on an
                    // empty properties element, and the outer loop's Read then moves past it.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument)
                        {
                            FormProperty property = new FormProperty(reader);
                            Properties.Add(property);
                        }

                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfSchema.Office.OpenDocument)
                {
                    // The wrapper is matched in the office namespace and each listener in the
                    // script namespace.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == OdfSchema.Script.OpenDocument)
                        {
                            ScriptEventListener pair = new ScriptEventListener(reader);
                            this.eventListeners.Add(pair);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfSchema.Office.OpenDocument && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Runs after each branch, so a self-closing hidden element ends parsing on the
                // first pass.
                if (reader.XmlReader.LocalName == "hidden" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets content elements.
        /// </summary>
        /// <returns>Content elements list.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Hidden controls have no content elements; each call returns a fresh empty list.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets a copy of the current element.
        /// </summary>
        /// <returns>Copy of the current element. </returns>
        public Hidden Clone()
        {
            // The copy's string fields start out null, so the null checks below give the same
            // result as direct assignment. Listeners and properties are cloned item by item, so
            // the copy can be changed independently of this instance.
            Hidden copy = new Hidden();

            if (name != null)
            {
                copy.name = name;
            }

            if (controlImplementation != null)
            {
                copy.controlImplementation = controlImplementation;
            }

            foreach (IEventListener listener in eventListeners)
            {
                copy.eventListeners.Add(listener.Clone());
            }

            if (id != null)
            {
                copy.id = id;
            }

            foreach (FormProperty formProperty in Properties)
            {
                copy.Properties.Add(formProperty.Clone());
            }

            if (currentValue != null)
            {
                copy.currentValue = currentValue; 
            }

            return copy;
        }

        /// <summary>
        /// Gets a copy of the current element.
        /// </summary>
        /// <returns>Copy of the current element. </returns>
        internal override Forms.Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns information about current element in text form.
        /// </summary>
        /// <returns>The string that summarizes information about current element.</returns>
        public override string ToString()
        {
            // Attributes are written in the order name, control-implementation, id, value, each
            // passed through OdfConvert.EscapeAttributeValue.
            StringBuilder builder = new StringBuilder();

            if (name != null)
            {
                builder.Append(" " + "form:name" + "=" + "\"" + OdfConvert.EscapeAttributeValue(name) + "\"");
            }

            if (controlImplementation != null)
            {
                builder.Append(" " + "form:control-implementation" + "=" + "\"" + OdfConvert.EscapeAttributeValue(controlImplementation) + "\"");
            }

            if (id != null)
            {
                builder.Append(" " + "form:id" + "=" + "\"" + OdfConvert.EscapeAttributeValue(id) + "\"");
            }

            if (currentValue != null)
            {
                builder.Append(" " + "form:value" + "=" + "\"" + OdfConvert.EscapeAttributeValue(currentValue) + "\"");
            }

            // The start tag is always written open, so a control with no children still gets a
            // separate end tag.
            string xml = "<form:hidden" + builder.ToString() + ">";

            if (Properties.Count > 0)
            {
                xml += "<form:properties>";

                for (int i = 0; i < Properties.Count; i++)
                {
                    xml += Properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            // Properties come before event listeners, whatever their order in the source document.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            xml += "</form:hidden>";

            return xml;
        }

        /// <summary>
        /// Gets or sets a name of the element.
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
		/// Gets or sets a control implementation name. 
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
		/// Gets or sets a form id.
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
		/// Gets or sets a value element value.
		/// </summary>
		public string Value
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
    }
}
