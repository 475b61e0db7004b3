/*
 * Reads, holds and writes the office:forms container of an OpenDocument file. It holds content
 * items (forms and XForms models), form properties and script event listeners. Parse walks the
 * shared reader forward until the forms element closes, handing the same reader to the constructor
 * of each child it recognises. GetContentElements flattens the content tree and links direct items
 * back to this container. Clone deep-copies every list through each item's Clone, and ToString
 * writes the element back out as an XML string.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    public class OfficeForms : IContentElement
    {
        /// <summary>
        /// Both flags stay false unless Parse finds a non-empty attribute or a setter changes them.
        /// </summary>
        private bool automaticFocus;
        private bool applyDesignMode;       
        private IList<IOfficeFormsContent> content = new List<IOfficeFormsContent>();
        private IList<FormProperty> properties = new List<FormProperty>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        /// <summary>
        /// Null until a containing element calls IContentElement.SetParent; Clone does not copy it.
        /// </summary>
        private IContentElement parent;

        public OfficeForms()
        {
        }

        /// <summary>
        /// The reader must sit on the office:forms start element, because the attributes are read
        /// from the current node.
        /// </summary>
        internal OfficeForms(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "forms";
            string elementNamespace = Namespace.OFFICE;

            // The attributes are looked up in the form namespace, although the element itself is
            // in the office namespace.
            string xmlAutomaticFocus = reader.XmlReader.GetAttribute("automatic-focus", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string xmlApplyDesignMode = reader.XmlReader.GetAttribute("apply-design-mode", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (xmlAutomaticFocus != null && xmlAutomaticFocus.Length > 0)
            {
                automaticFocus = Util.ParseBoolean(xmlAutomaticFocus);
            }

            if (xmlApplyDesignMode != null && xmlApplyDesignMode.Length > 0)
            {
                applyDesignMode = Util.ParseBoolean(xmlApplyDesignMode);
            }

            // Each pass handles the current node, then tests for the end of forms, then advances
            // one node. On the first pass the reader is on the forms start element itself, so a
            // self-closing forms element ends the loop at once.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "form" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                {
                    Form form = new Form(reader);
                    content.Add(form);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "model" && reader.XmlReader.NamespaceURI == "http://www.w3.org/2002/xforms")
                {
                    XFormsModel model = new XFormsModel(reader);
                    content.Add(model);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                {
                    // Collects property children until the reader reaches the end of properties;
                    // the outer end test then sees a properties node and advances past it.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                        {
                            FormProperty property = new FormProperty(reader);
                            properties.Add(property);
                        }

                        // IsEmptyElement covers a self-closing properties element, which has no
                        // end tag to wait for.
                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == Namespace.FORM && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
                {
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

                // Runs after any child branch, so it sees whatever node the child constructor left
                // the reader on.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a pre-order list in which each direct content item is followed by all its
        /// descendants. For example, one form with two nested elements yields three entries.
        /// Properties and event listeners are not included.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> childs = new List<IContentElement>();

            foreach (IContentElement content in this.content)
            {
                // Parents are assigned each time the tree is enumerated, not when items are added
                // to Content.
                content.SetParent(this);
                childs.Add(content);

                foreach (IContentElement child in content.GetContentElements())
                {
                    childs.Add(child);
                }
            }

            return childs;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// As an explicit interface implementation, this is reachable only through an
        /// IContentElement reference.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public OfficeForms Clone()
        {
            // The copy starts without a parent, and every list is filled with clones rather than
            // shared items.
            OfficeForms forms = new OfficeForms();
            forms.applyDesignMode = applyDesignMode;
            forms.automaticFocus = automaticFocus;

            foreach (IOfficeFormsContent officeFormsContent in content)
            {
                forms.content.Add(officeFormsContent.Clone());
            }

            foreach (IEventListener listener in eventListeners)
            {
                forms.eventListeners.Add(listener.Clone());
            }

            foreach (FormProperty property in properties)
            {
                forms.properties.Add(property.Clone());
            }

            return forms;            
        }

        public override string ToString()
        {
            // Both attributes are always written, even when false. With the defaults the tag
            // becomes office:forms form:automatic-focus="false" form:apply-design-mode="false".
            string attributes = "";

            if (automaticFocus)
            {
                attributes += " form:automatic-focus=\"true\"";
            }
            else
            {
                attributes += " form:automatic-focus=\"false\"";
            }

            if (applyDesignMode)
            {
                attributes += " form:apply-design-mode=\"true\"";
            }
            else
            {
                attributes += " form:apply-design-mode=\"false\"";
            }

            string xml = "<office:forms" + attributes + ">";

            // The properties and event listeners of this container are written before the content items.
            if (properties.Count > 0)
            {
                // The wrapper is emitted only when there is at least one property, so an empty
                // list writes nothing.
                xml += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    xml += properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                // Like properties, the listener wrapper is skipped entirely when the list is
                // empty.
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            for (int i = 0; i < content.Count; i++)
            {
                // Each item supplies its own XML through ToString, and it is appended unchanged in
                // list order.
                xml += content[i].ToString();
            }

            xml += "</office:forms>";

            return xml;
        }

        /// <summary>
        /// Returns the live list, so additions show up in ToString, Clone and GetContentElements.
        /// There is no setter, so the list itself cannot be replaced.
        /// </summary>
        public IList<IOfficeFormsContent> Content
        {
            get { return content; }
        }

        public IList<FormProperty> Properties
        {
            get { return properties; }
        }

        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        /// <summary>
        /// Setting this only changes the attribute value that ToString writes.
        /// </summary>
        public bool AutomaticFocus
        {
            get { return automaticFocus; }
            set { automaticFocus = value; }
        }

        public bool ApplyDesignMode
        {
            get { return applyDesignMode; }
            set { applyDesignMode = value; }
        }
    }
}
