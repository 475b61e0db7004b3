/*
 * Reads and writes the form:fixed-text element of an OpenDocument form. The internal constructor
 * takes the scalar attributes from the reader's current element. It then walks forward to the
 * matching end tag, or stops at once on a self-closing element. Along the way it adds
 * form:property children of form:properties to the inherited property list, and script:script
 * children of office:event-listeners to the inherited listener list. ToString rebuilds the element
 * as an XML string from the same fields and lists. Clone copies the fields into a new instance and
 * adds the Clone of each list entry.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents a fixed text control of a form.
    /// </summary>
    public class FixedText : Control
    {
        /// <summary>
        /// Each string field holds one form attribute and stays null when that attribute is
        /// missing; ToString writes a string attribute only when its field is non-null.
        /// </summary>
        private string name;
        private string controlImplementation;
        private string id;
        /// <summary>
        /// Despite its name, this field is read from and written to the current-value attribute.
        /// </summary>
        private string defaultValue;
        private bool isDisabled;
        /// <summary>
        /// Starts true so that a control with no printable attribute counts as printable; ToString
        /// writes only printable="false".
        /// </summary>
        private bool isPrintable = true;
        private string title;
        private bool isMultiLine;
        /// <summary>
        /// Holds the value of the form "for" attribute.
        /// </summary>
        private string forControls;
        private string label;

        /// <summary>
        /// Leaves every string null and every flag at its default; Clone starts from this state.
        /// </summary>
        public FixedText()
        {
        }

        /// <summary>
        /// Attributes are read before the reader moves, so the reader must be on the fixed-text
        /// start element. When Parse returns, the reader sits on the matching end tag, or still on
        /// the element if it was self-closing.
        /// </summary>
        internal FixedText(XmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(XmlReader xmlReader)
        {
            // XmlReader.GetAttribute returns null for an absent attribute, so these fields stay
            // null in that case.
            name = xmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = xmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            id = xmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            defaultValue = xmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = xmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            forControls = xmlReader.GetAttribute("for", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            label = xmlReader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // A missing or empty attribute leaves the flag at its default, which is false except
            // for printable, which is true. Convert.ToBoolean accepts only
            // "true" or "false", case-insensitive with surrounding whitespace allowed, and throws
            // FormatException on any other text, such as "1".
            string disabled = xmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (disabled != null)
            {
                if (disabled.Length > 0)
                {
                    isDisabled = Convert.ToBoolean(disabled);
                }
            }

            string printable = xmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (printable != null)
            {
                if (printable.Length > 0)
                {
                    isPrintable = Convert.ToBoolean(printable);
                }
            }

            string multiLine = xmlReader.GetAttribute("multi-line", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (multiLine != null)
            {
                if (multiLine.Length > 0)
                {
                    isMultiLine = Convert.ToBoolean(multiLine);
                }
            }

            // A self-closing element such as <form:fixed-text form:name="a"/> has IsEmptyElement
            // true on its start tag, so the body never runs. Otherwise each pass ends with one
            // Read, and the loop stops on the closing fixed-text tag.
            while (!(xmlReader.LocalName == "fixed-text" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
            {
                if (xmlReader.IsStartElement())
                {
                    if (xmlReader.LocalName == "properties")
                    {
                        if (xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            // Reads node by node until the properties block ends. Each
                            // form:property start element is handed to FormProperty; property
                            // elements in any other namespace are skipped.
                            while (true)
                            {
                                if (xmlReader.IsStartElement())
                                {
                                    if (xmlReader.LocalName == "property")
                                    {
                                        if (xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                                        {
                                            FormProperty formProperty = new FormProperty(xmlReader);
                                            properties.Add(formProperty);
                                        }
                                    }
                                }

                                // An empty <form:properties/> matches here on its start tag, so
                                // the loop breaks without reading past it.
                                if (xmlReader.LocalName == "properties" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                                else
                                {
                                    xmlReader.Read();
                                }
                            }
                        }
                    }
                }

                // Tested on whatever node the properties block stopped at. A properties end tag is
                // not a start element, so it falls through to the Read at the bottom.
                if (xmlReader.IsStartElement())
                {
                    if (xmlReader.LocalName == "event-listeners")
                    {
                        if (xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                        {
                            // Same pattern as the properties block: only script:script children
                            // become ScriptEventListener entries, and other children are passed
                            // over.
                            while (true)
                            {
                                if (xmlReader.IsStartElement())
                                {
                                    if (xmlReader.LocalName == "script")
                                    {
                                        if (xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                                        {
                                            ScriptEventListener scriptEventListener = new ScriptEventListener(xmlReader);
                                            eventListeners.Add(scriptEventListener);
                                        }
                                    }
                                }

                                if (xmlReader.LocalName == "event-listeners" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                                else
                                {
                                    xmlReader.Read();
                                }
                            }
                        }
                    }
                }

                // Moves past the node just examined, including the end tag a nested block stopped
                // on, so the outer loop cannot see the same node twice.
                xmlReader.Read();
            }
        }

        /// <summary>
        /// A fixed-text control reports no content elements. A new empty list is built on every
        /// call, so a caller that changes the result does not change the control.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            List<IContentElement> contentElements = new List<IContentElement>();

            return contentElements;
        }

        /// <summary>
        /// Copy.
        /// </summary>
        /// <returns>A new copy.</returns>
        public FixedText Clone()
        {
            // String fields can be assigned directly because .NET strings are immutable. The two
            // lists are not shared: the copy gets its own entries from each item's Clone.
            FixedText formProperty = new FixedText();

            formProperty.forControls = forControls;
            formProperty.id = id;
            formProperty.isDisabled = isDisabled;
            formProperty.isMultiLine = isMultiLine;
            formProperty.isPrintable = isPrintable;
            formProperty.label = label;
            formProperty.name = name;

            foreach (IEventListener item in eventListeners)
            {
                formProperty.eventListeners.Add(item.Clone());
            }

            foreach (FormProperty item in properties)
            {
                formProperty.properties.Add(item.Clone());
            }

            formProperty.controlImplementation = controlImplementation;
            formProperty.defaultValue = defaultValue;
            formProperty.title = title;

            return formProperty;
        }

        /// <summary>
        /// Lets code that holds only a Control reference copy this control; the result is the same
        /// as Clone.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns string that represents current control.
        /// </summary>
        /// <returns>String that represents current control.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order. Every one after the first check adds its
            // own leading space.
            string value = "";

            if (name != null)
            {
                value = value + "name=\"" + Utils.GetParameterValue(name) + "\"";
            }

            if (controlImplementation != null)
            {
                value = value + " control-implementation=\"" + Utils.GetParameterValue(controlImplementation) + "\"";
            }

            if (id != null)
            {
                value = value + " id=\"" + Utils.GetParameterValue(id) + "\"";
            }

            if (defaultValue != null)
            {
                value = value + " current-value=\"" + Utils.GetParameterValue(defaultValue) + "\"";
            }

            // A flag at its default value produces no attribute, so reading the output back
            // gives the same value.
            if (isDisabled)
            {
                value += " disabled=\"true\"";
            }

            if (!isPrintable)
            {
                value += " printable=\"false\"";
            }
            
            if (isMultiLine)
            {
                value += " multi-line=\"true\"";
            }

            if (title != null)
            {
                value = value + " title=\"" + Utils.GetParameterValue(title) + "\"";
            }

            if (forControls != null)
            {
                value = value + " for=\"" + Utils.GetParameterValue(forControls) + "\"";
            }

            if (label != null)
            {
                value = value + " label=\"" + Utils.GetParameterValue(label) + "\"";
            }

            // Example: with isDisabled true, all strings null and both lists empty, value is "
            // disabled=\"true\"". The result is then <form:fixed-text
            // disabled="true"></form:fixed-text>, with two spaces after the tag name.
            string xml = "<form:fixed-text " + value + ">";

            // The properties wrapper is written only when the list has entries, so an empty list
            // produces no element. Each child's XML comes from that item's ToString.
            if (properties.Count > 0)
            {
                xml += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    xml += properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            // Listeners are written after the properties block. Like properties, the wrapper is
            // left out when the list is empty.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            // The element is always closed with an explicit end tag, never written as
            // self-closing, even when it has no children.
            xml += "</form:fixed-text>";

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
        /// Gets or sets the value stored in the current-value attribute.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// No check is made here. When the flag is false, ToString leaves out the disabled
        /// attribute.
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        /// <summary>
        /// Defaults to true; setting it to false is the only case that makes ToString write a
        /// printable attribute.
        /// </summary>
        public bool IsPrintable
        {
            get { return isPrintable; }
            set { isPrintable = value; }
        }

        public bool IsMultiLine
        {
            get { return isMultiLine; }
            set { isMultiLine = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets the text of the form "for" attribute; null leaves the attribute out of
        /// ToString.
        /// </summary>
        public string ForControls
        {
            get { return forControls; }
            set { forControls = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }
    }
}
