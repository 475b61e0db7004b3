/*
 * Models a numeric form control that stores a name, an implementation, an identifier and four
 * double values, plus property and event listener lists from the Control base. The reader
 * constructor reads the attributes, parsing the numbers with the invariant culture, then collects
 * properties and script event listeners until the number end tag. Each double uses double.MinValue
 * as an unset marker, and ToString writes a value attribute only when the value is above that
 * marker. Clone makes a deep copy of the lists, and the control reports no child content elements.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Odf.Forms
{
	public class Number : Control
	{
        private string name;
		private string controlImplementation;
        private string id;
        /// <summary>
        /// double.MinValue marks this and the three fields below as unset. The public setters
        /// accept it too, so assigning double.MinValue removes the attribute from the output.
        /// </summary>
        private double defaultValue = double.MinValue;
        private double currentValue = double.MinValue;
        private double minimumValue = double.MinValue;
        private double maximumValue = double.MinValue;

        /// <summary>
        /// Every double starts at the unset marker, so a new Number writes no numeric attributes
        /// until values are assigned.
        /// </summary>
        public Number()
		{              
        }

        internal Number(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "number";
            string elementNamespace = Namespace.FORM;

            name = reader.XmlReader.GetAttribute("name", Namespace.FORM);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", Namespace.FORM);
            // Prefers form:id and falls back to xml:id when that attribute is absent.
            id = reader.XmlReader.GetAttribute("id", Namespace.FORM);

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", Namespace.XML);
            }

            string xmlDefaultValue = reader.XmlReader.GetAttribute("value", Namespace.FORM);
            string xmlCurrentValue = reader.XmlReader.GetAttribute("current-value", Namespace.FORM);
            string xmlMinimumValue = reader.XmlReader.GetAttribute("min-value", Namespace.FORM);
            string xmlMaximumValue = reader.XmlReader.GetAttribute("max-value", Namespace.FORM);

            if (xmlDefaultValue != null && xmlDefaultValue.Length > 0)
            {
                // The invariant culture keeps a dot as the decimal separator whatever the machine
                // culture, so "2.5" reads as 2.5. Text that is not a number makes double.Parse
                // throw.
                defaultValue = double.Parse(xmlDefaultValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (xmlCurrentValue != null && xmlCurrentValue.Length > 0)
            {
                currentValue = double.Parse(xmlCurrentValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (xmlMinimumValue != null && xmlMinimumValue.Length > 0)
            {
                minimumValue = double.Parse(xmlMinimumValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (xmlMaximumValue != null && xmlMaximumValue.Length > 0)
            {
                maximumValue = double.Parse(xmlMaximumValue, System.Globalization.CultureInfo.InvariantCulture);
            }


            // Loops over children until this element's end tag, or stops at once when the number
            // element is empty. Children other than properties and event listeners are passed over
            // by the Read at the bottom.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                {
                    // Creates one property per start tag inside the block, and stops on the
                    // block's end tag or an empty block.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                        {
                            FormProperty property = new FormProperty(reader);
                            properties.Add(property);
                        }

                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }              
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
                {
                    // Collects only script-namespace event listeners from the block.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == Namespace.SCRIPT)
                        {
                            ScriptEventListener listener = new ScriptEventListener(reader);
                            eventListeners.Add(listener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == Namespace.OFFICE && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Ends on this control's own end tag. Inner blocks were consumed above, so their
                // end tags never match here.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            // Has no child content, so a new empty list is returned on each call.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies scalar fields and clones each listener and property, so changes to the copy's
        /// lists leave this instance alone.
        /// </summary>
        public Number Clone()
        {
            Number number = new Number();
            number.controlImplementation = controlImplementation;
            number.defaultValue = defaultValue;
            number.currentValue = currentValue;

            foreach (IEventListener listener in eventListeners)
            {
                number.eventListeners.Add(listener.Clone());
            }

            number.id = id;
            number.maximumValue = maximumValue;
            number.minimumValue = minimumValue;
            number.name = name;

            foreach (FormProperty property in properties)
            {
                number.properties.Add(property.Clone());
            }

            return number;
        }
        internal override Control CloneControl()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // Reserves an identifier through the shared object and keeps it in id, so ID returns
            // the emitted value afterwards. That value is written as xml:id and, when not null,
            // also as form:id.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);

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

            // Written only above the marker: 3.5 gives form:value="3.5", formatted with the
            // invariant culture so Parse can read it back. The remaining three values follow the
            // same rule.
            if (defaultValue > double.MinValue)
            {
                attributes += " form:value=\"" + defaultValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (currentValue > double.MinValue)
            {
                attributes += " form:current-value=\"" + currentValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (minimumValue > double.MinValue)
            {
                attributes += " form:min-value=\"" + minimumValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (maximumValue > double.MinValue)
            {
                attributes += " form:max-value=\"" + maximumValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Properties come first, then event listeners, and each wrapper is written only when
            // its list is non-empty.
            string xml = "<form:number" + attributes + ">";

            if (properties.Count > 0)
            {
                xml += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    xml += properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            xml += "</form:number>";

            return xml;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ControlImplementation
        {
            get { return controlImplementation; }
            set { controlImplementation = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Returns double.MinValue when no value was read or set.
        /// </summary>
        public double DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public double CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        public double MinimumValue
        {
            get { return minimumValue; }
            set { minimumValue = value; }
        }

        public double MaximumValue
        {
            get { return maximumValue; }
            set { maximumValue = value; }
        }
    }
}
