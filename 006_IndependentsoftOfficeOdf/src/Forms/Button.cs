/*
 * Models an ODF form button: reads its attributes and its nested property and event-listener
 * elements from an XML reader, keeps them in fields exposed through get/set properties, and writes
 * them back out as a form:button element string. Parse runs only from the internal reader
 * constructor and leaves the reader on the button's end tag, or on the button itself when it is an
 * empty element. Clone, and CloneControl through it, give a copy with its own property and
 * listener items. ToString replaces the id with one reserved through a shared instance before
 * writing, so calling it changes the stored id.
 */
using System;
using Independentsoft.Office.Odf.Enums;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Uses the properties and eventListeners lists it inherits from Control; Parse and Clone fill
    /// them, and ToString writes them inside the button element.
    /// </summary>
    public class Button : Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        private string val;
        private bool isDisabled;
        /// <summary>
        /// Nullable so that a missing printable attribute is kept apart from an explicit false.
        /// ToString writes form:printable only when this has a value, while the IsPrintable getter
        /// returns false in both cases.
        /// </summary>
        private bool? isPrintable;
        /// <summary>
        /// -1 means no tab index. ToString writes form:tab-index only for values above -1, so 0 is
        /// written and -1 or any lower value is left out.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private ButtonType type;
        private bool isDefaultButton;
        private bool isToggle;
        private bool focusOnClick;
        private string xFormsSubmission;
        /// <summary>
        /// Holds the form:image-data attribute, both when reading and when writing.
        /// </summary>
        private string imageLink;
        private string targetFrame;
        /// <summary>
        /// Holds the xlink:href attribute, which is in the XLink namespace and not the form
        /// namespace.
        /// </summary>
        private string targetLocation;
        private ImagePosition imagePosition;
        private ImageAlignment imageAlignment;

        /// <summary>
        /// Empty button for building in code. The string fields start null, so ToString writes none
        /// of those attributes until they are set.
        /// </summary>
        public Button()
        {
        }

        /// <summary>
        /// Expects the reader on a form:button start element; Parse then consumes everything up to
        /// that element's end.
        /// </summary>
        internal Button(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used only by the outer loop's end test, to recognise the button's own closing tag or
            // empty element.
            string buttonXmlName = "button";
            string buttonXmlNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // form:id wins when both are given; xml:id in the XML namespace is read only when
            // form:id is missing.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            val = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            xFormsSubmission = reader.XmlReader.GetAttribute("xforms-submission", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            imageLink = reader.XmlReader.GetAttribute("image-data", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            targetFrame = reader.XmlReader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            targetLocation = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");

            // Typed attributes are read as strings and converted only when non-empty. A missing or
            // empty attribute leaves the field at its initial value: false for the booleans, null
            // for printable, -1 for the tab index.
            string isDisabledAttribute = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string isPrintableAttribute = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabIndexAttribute = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string enableTabbingNavigationAttribute = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string typeAttribute = reader.XmlReader.GetAttribute("button-type", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string isDefaultButtonAttribute = reader.XmlReader.GetAttribute("default-button", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string isToggleAttribute = reader.XmlReader.GetAttribute("toggle", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string focusOnClickAttribute = reader.XmlReader.GetAttribute("focus-on-click", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string imagePositionAttribute = reader.XmlReader.GetAttribute("image-position", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string ImageAlignmentAttribute = reader.XmlReader.GetAttribute("image-align", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            if (isDisabledAttribute != null && isDisabledAttribute.Length > 0)
            {
                isDisabled = Util.ParseBoolean(isDisabledAttribute);
            }

            if (isPrintableAttribute != null && isPrintableAttribute.Length > 0)
            {
                isPrintable = Util.ParseBoolean(isPrintableAttribute);
            }

            if (tabIndexAttribute != null && tabIndexAttribute.Length > 0)
            {
                tabIndex = Util.ParseInteger(tabIndexAttribute);
            }

            if (enableTabbingNavigationAttribute != null && enableTabbingNavigationAttribute.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(enableTabbingNavigationAttribute);
            }

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                type = EnumUtil.ParseButtonType(typeAttribute);
            }

            if (isDefaultButtonAttribute != null && isDefaultButtonAttribute.Length > 0)
            {
                isDefaultButton = Util.ParseBoolean(isDefaultButtonAttribute);
            }

            if (isToggleAttribute != null && isToggleAttribute.Length > 0)
            {
                isToggle = Util.ParseBoolean(isToggleAttribute);
            }

            if (focusOnClickAttribute != null && focusOnClickAttribute.Length > 0)
            {
                focusOnClick = Util.ParseBoolean(focusOnClickAttribute);
            }

            if (imagePositionAttribute != null && imagePositionAttribute.Length > 0)
            {
                imagePosition = EnumUtil.ParseImagePosition(imagePositionAttribute);
            }

            if (ImageAlignmentAttribute != null && ImageAlignmentAttribute.Length > 0)
            {
                imageAlignment = EnumUtil.ParseImageAlignment(ImageAlignmentAttribute);
            }

            // Walks forward node by node from the button start element. Each pass checks for a
            // properties or event-listeners child, then tests whether the button has ended, then
            // advances one node. For an empty <form:button/> the first pass sees IsEmptyElement on
            // the button itself and breaks without reading further, so no children are collected.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    // Collects each form:property child until the properties end tag. Each
                    // FormProperty is built from the same shared reader, so its constructor
                    // decides where the reader stands afterwards.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty formProperty = new FormProperty(reader);
                            properties.Add(formProperty);
                        }

                        // Checked after the property test in the same pass, so an empty
                        // <form:properties/> ends this loop on its first pass without an extra
                        // Read.
                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == buttonXmlNamespace
                            && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Same pattern for listeners: each script:event-listener becomes a
                    // ScriptEventListener, and the loop stops at the office:event-listeners end
                    // tag or an empty event-listeners element.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
                            eventListeners.Add(scriptEventListener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0"
                            && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Also reached right after an inner loop. The reader then sits on the properties
                // or event-listeners end tag, which fails this name test, so the Read below moves
                // past it.
                if (reader.XmlReader.LocalName == buttonXmlName && reader.XmlReader.NamespaceURI == buttonXmlNamespace
                    && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A button holds no content elements. A fresh empty list is returned on each call, so
        /// adding to it does not change the button.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies every field. The inherited properties and eventListeners lists are refilled with
        /// a Clone of each item, so changing an item in the copy leaves this button's items as they
        /// are. The id is copied as it stands and no new xml:id is reserved here.
        /// </summary>
        public Button Clone()
        {
            Button newButton = new Button();

            newButton.controlImplementation = controlImplementation;
            newButton.enableTabbingNavigation = enableTabbingNavigation;

            foreach (IEventListener eventListener in eventListeners)
            {
                newButton.eventListeners.Add(eventListener.Clone());
            }

            newButton.focusOnClick = focusOnClick;
            newButton.id = id;
            newButton.imageAlignment = imageAlignment;
            newButton.imageLink = imageLink;
            newButton.imagePosition = imagePosition;
            newButton.isDefaultButton = isDefaultButton;
            newButton.isDisabled = isDisabled;
            newButton.isPrintable = isPrintable;
            newButton.isToggle = isToggle;
            newButton.name = name;

            foreach (FormProperty formProperty in properties)
            {
                newButton.properties.Add(formProperty.Clone());
            }

            newButton.tabIndex = tabIndex;
            newButton.targetFrame = targetFrame;
            newButton.targetLocation = targetLocation;
            newButton.title = title;
            newButton.type = type;
            newButton.val = val;
            newButton.xFormsSubmission = xFormsSubmission;

            return newButton;
        }

        /// <summary>
        /// Lets code that holds a plain Control clone it without knowing it is a Button.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element by string concatenation: attributes first, in a fixed order, with
        /// strings passed through Util.EncodeEscapeCharacters and enums converted by EnumUtil, then
        /// the optional properties and event-listeners wrappers. The form, office and xlink
        /// prefixes are written as literals and are not declared on this element.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The id is replaced by what SharedObjects returns and stored back in the field, so
            // this call changes the ID property and the next call starts from the reserved value.
            // xml:id is written with no null check, while form:id below repeats the same value
            // when it is non-null.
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

            if (val != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            // Plain booleans are written only when true, so a parsed disabled="false" is not
            // written back. tab-stop, default-button, toggle and focus-on-click follow the same
            // rule.
            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            if (isPrintable != null)
            {
                // Unlike the plain booleans, both true and false are written here once a value has
                // been set.
                attributes += " form:printable=\"" + (isPrintable.Value == true ? "true" : "false") + "\"";
            }

            if (tabIndex > -1)
            {
                attributes += " form:tab-index=\"" + tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                attributes += " form:tab-stop=\"true\"";
            }

            if (title != null)
            {
                attributes += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            // Enum attributes are left out while the value is NotSet; otherwise the matching
            // EnumUtil overload turns the value back into its attribute text.
            if (type != ButtonType.NotSet)
            {
                attributes += " form:button-type=\"" + EnumUtil.ParseButtonType(type) + "\"";
            }

            if (isDefaultButton)
            {
                attributes += " form:default-button=\"true\"";
            }

            if (isToggle)
            {
                attributes += " form:toggle=\"true\"";
            }

            if (focusOnClick)
            {
                attributes += " form:focus-on-click=\"true\"";
            }

            if (xFormsSubmission != null)
            {
                attributes += " form:xforms-submission=\"" + Util.EncodeEscapeCharacters(xFormsSubmission) + "\"";
            }

            if (imageLink != null)
            {
                attributes += " form:image-data=\"" + Util.EncodeEscapeCharacters(imageLink) + "\"";
            }

            if (targetFrame != null)
            {
                attributes += " form:target-frame=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
            }

            if (targetLocation != null)
            {
                attributes += " xlink:href=\"" + Util.EncodeEscapeCharacters(targetLocation) + "\"";
            }

            if (imagePosition != ImagePosition.NotSet)
            {
                attributes += " form:image-position=\"" + EnumUtil.ParseImagePosition(imagePosition) + "\"";
            }

            if (imageAlignment != ImageAlignment.NotSet)
            {
                attributes += " form:image-align=\"" + EnumUtil.ParseImageAlignment(imageAlignment) + "\"";
            }

            string content = "<form:button" + attributes + ">";

            // The wrapper is written only when there is at least one property, so an empty list
            // gives no form:properties element. Event listeners below follow the same rule.
            if (properties.Count > 0)
            {
                content += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    content += properties[i].ToString();
                }

                content += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                content += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    content += eventListeners[i].ToString();
                }

                content += "</office:event-listeners>";
            }

            content += "</form:button>";

            return content;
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

        /// <summary>
        /// Can change after a ToString call, which swaps in the reserved id.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        /// <summary>
        /// Returns false while no value is set. Assigning any value, even false, makes ToString
        /// write form:printable.
        /// </summary>
        public bool IsPrintable
        {
            get { return isPrintable == null ? false : isPrintable.Value; }
            set { isPrintable = value; }
        }

        /// <summary>
        /// Set -1 to leave form:tab-index out of the output.
        /// </summary>
        public int TabIndex
        {
            get { return tabIndex; }
            set { tabIndex = value; }
        }

        public bool EnableTabbingNavigation
        {
            get { return enableTabbingNavigation; }
            set { enableTabbingNavigation = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public ButtonType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsDefaultButton
        {
            get { return isDefaultButton; }
            set { isDefaultButton = value; }
        }

        public bool IsToggle
        {
            get { return isToggle; }
            set { isToggle = value; }
        }

        public bool FocusOnClick
        {
            get { return focusOnClick; }
            set { focusOnClick = value; }
        }

        public string XFormsSubmission
        {
            get { return xFormsSubmission; }
            set { xFormsSubmission = value; }
        }

        /// <summary>
        /// Read from and written to form:image-data.
        /// </summary>
        public string ImageLink
        {
            get { return imageLink; }
            set { imageLink = value; }
        }

        public string TargetFrame
        {
            get { return targetFrame; }
            set { targetFrame = value; }
        }

        /// <summary>
        /// Read from and written to xlink:href.
        /// </summary>
        public string TargetLocation
        {
            get { return targetLocation; }
            set { targetLocation = value; }
        }

        public ImagePosition ImagePosition
        {
            get { return imagePosition; }
            set { imagePosition = value; }
        }

        public ImageAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set { imageAlignment = value; }
        }
    }
}
