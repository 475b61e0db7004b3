/*
 * Represents a form:frame control with a name, control implementation, id, disabled and printable
 * flags, the for attribute and a label. It also holds form properties and script event listeners
 * in lists inherited from Control. Parsing reads the start tag's attributes, then scans children
 * until the frame's end tag, delegating each form:property and script:event-listener to its own
 * constructor. ToString writes the element back and replaces id with the value ReserveControlXmlId
 * returns, and Clone deep-copies, cloning each list item.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Odf.Forms
{
    public class Frame:Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        private bool isDisabled;
        /// <summary>
        /// Null until printable is read or set, so an absent attribute stays absent while an
        /// explicit false is still written.
        /// </summary>
        private bool? isPrintable;
        /// <summary>
        /// Raw text of form:for, kept and written back without being split or resolved.
        /// </summary>
        private string forControls;
        private string label;

        public Frame()
        {
        }

        /// <summary>
        /// Must be called with the reader on the frame start tag. Afterwards the reader rests on
        /// the frame's end tag, or on the start tag itself when it is self-closing.
        /// </summary>
        internal Frame(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "frame";
            string mainNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Falls back to xml:id only when form:id is absent.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            forControls = reader.XmlReader.GetAttribute("for", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            label = reader.XmlReader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            string disabled = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string printable = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // An empty or missing attribute leaves the flag at its default: false for disabled,
            // null for printable.
            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (printable != null && printable.Length > 0)
            {
                isPrintable = Util.ParseBoolean(printable);
            }

            // Each pass either drains a properties or event-listeners container through an inner
            // loop or skips the node. The closing test comes after, so an inner loop ending on a
            // container's end tag does not stop the outer scan.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    while (true)
                    {
                        // The property constructor consumes through the property's end tag, so the
                        // following checks start from that node.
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
                        // Event listeners outside the script namespace are stepped over, not
                        // stored.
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
        /// A frame reports no child content elements; each call returns a fresh empty list.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Lists are not shared: each event listener and property is added to the copy as the
        /// result of its own Clone.
        /// </summary>
        public Frame Clone()
        {
            Frame copy = new Frame();

            copy.controlImplementation = controlImplementation;

            foreach (IEventListener item in eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            copy.forControls = forControls;
            copy.id = id;
            copy.isDisabled = isDisabled;
            copy.isPrintable = isPrintable;
            copy.label = label;
            copy.name = name;

            foreach (FormProperty item in properties)
            {
                copy.properties.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Gives base-class callers a Control-typed copy.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Not read-only: it stores the id from ReserveControlXmlId back into the field before
        /// writing it, so a later Clone carries that id.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            // Always emitted, whereas form:id below appears only for a non-null id.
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

            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            // Printable is written as true or false once set, while disabled above is written only
            // when true.
            if (isPrintable != null)
            {
                attributes += " form:printable=\"" + (isPrintable == true ? "true" : "false") + "\"";
            }

            if (forControls != null)
            {
                attributes += " form:for=\"" + Util.EncodeEscapeCharacters(forControls) + "\"";
            }

            if (label != null)
            {
                attributes += " form:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
            }

            // The start tag is closed with >, and an explicit </form:frame> follows even with no
            // children.
            string xml = "<form:frame" + attributes + ">";

            // Child blocks are written only when their lists are non-empty, with properties before
            // listeners.
            if (properties.Count > 0)
            {
                xml += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    // A property with no name writes nothing.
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

            xml += "</form:frame>";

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

        public bool IsPrintable
        {
            get
            {
                // An unset printable reads as false.
                return isPrintable.GetValueOrDefault();
            }
            set
            {
                // Any assignment makes printable explicit, so form:printable will then be written.
                isPrintable = value;
            }
        }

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
