/*
 * Represents a form:generic-control element that carries only a name, a control implementation and
 * an id, along with form properties and script event listeners held in lists inherited from
 * Control. The reader-based constructor reads those three attributes, then walks children until
 * the element ends, building FormProperty and ScriptEventListener objects from matching nodes.
 * ToString serializes the element and, as a side effect, replaces id with the value
 * ReserveControlXmlId returns. Clone produces a copy whose lists hold clones of each item.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Odf.Forms
{
    public class GenericControl : Control
    {
        private string name;
        private string controlImplementation;
        private string id;

        public GenericControl()
        {
        }

        /// <summary>
        /// The reader must be on the generic-control start tag. It is left on the matching end tag,
        /// or on that same tag when it is self-closing.
        /// </summary>
        internal GenericControl(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "generic-control";
            string mainNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // xml:id is consulted only when form:id is missing.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            // A properties or event-listeners start tag starts an inner loop that gathers children
            // until the container closes. Every other node is skipped with Read until this
            // element's end.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        // FormProperty's constructor advances to the property's own end, so the
                        // container-end test below runs against that node.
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
                        // Only event-listener elements in the script namespace become
                        // ScriptEventListener objects.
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

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == mainNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// There are no child content elements, so each call returns a new empty list.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies the three strings; list items are cloned one by one rather than shared.
        /// </summary>
        public GenericControl Clone()
        {
            GenericControl copy = new GenericControl();

            copy.controlImplementation = controlImplementation;

            foreach (IEventListener item in this.eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            copy.id = id;
            copy.name = name;

            foreach (FormProperty item in this.properties)
            {
                copy.properties.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets code typed as Control duplicate this control without knowing its type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // The returned id is stored back in the field before use, so ToString changes the
            // object, and a Clone made afterwards carries the reserved id.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            // Written unconditionally and before name; form:id below is added only when id is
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

            string xml = "<form:generic-control" + attributes + ">";

            // No form:properties or office:event-listeners wrapper is written for an empty list.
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

            // An explicit end tag is always appended, even with no children.
            xml += "</form:generic-control>";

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
    }
}
