/*
 * Holds one radio-button form control, reading it from a form:radio element and writing it back as
 * XML text. Building it from an OdfReader runs Parse. Parse reads text, flag, number and
 * enumeration settings from the attributes, then collects child form:property entries and script
 * event listeners into the lists inherited from Control. ToString turns the same fields back into
 * markup, and Clone returns a copy with cloned list entries. Each field's default (null, false, -1
 * or None) means "not set", and ToString omits any attribute whose field still holds it.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Extends Control with the radio-specific settings: a submitted value, a data field binding, a
    /// label, two selection flags and three image-related enumerations.
    /// </summary>
    public class RadioButton : Control
    {
        private string name;
        private string controlImplementation;
        private string id;
        /// <summary>
        /// Because this field is named value, the Value setter must write this.value to tell it
        /// apart from the setter's implicit value parameter.
        /// </summary>
        private string value;
        private bool disabled = false;
        private bool printable = false;
        /// <summary>
        /// -1 means no tab index. ToString writes tab-index only for 0 and above, so a tab-index of
        /// 2 round-trips and -1 is left out.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation = false;
        private string title;
        private string dataField;
        /// <summary>
        /// Both selection flags default to false and are written only when true. Parse stores
        /// current-selected and selected separately, and nothing in this class keeps them in step.
        /// </summary>
        private bool currentSelected;
        private bool selected;
        private string label;
        /// <summary>
        /// None marks an attribute that was not given. ToString skips any enumeration still equal
        /// to None and calls the Enumerations string helpers only for other values.
        /// </summary>
        private VisualEffect visualEffect = VisualEffect.None;
        private ImagePosition imagePosition = ImagePosition.None;
        private ImageAlignment imageAlignment = ImageAlignment.None;

        public RadioButton()
        {

        }

        /// <summary>
        /// The reader must be on the form:radio start element, since Parse reads the attributes
        /// from the current node before moving.
        /// </summary>
        internal RadioButton(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // GetAttribute gives null for a missing attribute, and ToString skips null strings, so
            // absent text attributes stay absent on output.
            this.name = reader.XmlReader.GetAttribute("name", FormNamespace.FORM);

            this.controlImplementation = reader.XmlReader.GetAttribute("control-implementation", FormNamespace.FORM);
            this.id = reader.XmlReader.GetAttribute("id", FormNamespace.FORM);
            this.value = reader.XmlReader.GetAttribute("value", FormNamespace.FORM);
            this.title = reader.XmlReader.GetAttribute("title", FormNamespace.FORM);
            this.dataField = reader.XmlReader.GetAttribute("data-field", FormNamespace.FORM);
            this.label = reader.XmlReader.GetAttribute("label", FormNamespace.FORM);

            string disabledAttribute = reader.XmlReader.GetAttribute("disabled", FormNamespace.FORM);
            string printableAttribute = reader.XmlReader.GetAttribute("printable", FormNamespace.FORM);
            string tabIndexAttribute = reader.XmlReader.GetAttribute("tab-index", FormNamespace.FORM);
            string enableTabbingNavigationAttribute = reader.XmlReader.GetAttribute("tab-stop", FormNamespace.FORM);
            string currentSelectedAttribute = reader.XmlReader.GetAttribute("current-selected", FormNamespace.FORM);
            string selectedAttribute = reader.XmlReader.GetAttribute("selected", FormNamespace.FORM);
            string visualEffectAttribute = reader.XmlReader.GetAttribute("visual-effect", FormNamespace.FORM);
            string imagePositionAttribute = reader.XmlReader.GetAttribute("image-position", FormNamespace.FORM);
            string imageAlignAttribute = reader.XmlReader.GetAttribute("image-align", FormNamespace.FORM);


            // Flags and the tab index are converted only when the attribute is present and
            // non-empty; otherwise the default false or -1 is kept.
            if (disabledAttribute != null && disabledAttribute.Length > 0)
            {
                this.disabled = Utils.ConvertStringToBool(disabledAttribute);
            }

            if (printableAttribute != null && printableAttribute.Length > 0)
            {
                this.printable = Utils.ConvertStringToBool(printableAttribute);
            }

            if (tabIndexAttribute != null && tabIndexAttribute.Length > 0)
            {
                this.tabIndex = Utils.ConvertStringToInt(tabIndexAttribute);
            }

            if (enableTabbingNavigationAttribute != null && enableTabbingNavigationAttribute.Length > 0)
            {
                this.enableTabbingNavigation = Utils.ConvertStringToBool(enableTabbingNavigationAttribute);
            }

            if (currentSelectedAttribute != null && currentSelectedAttribute.Length > 0)
            {
                this.currentSelected = Utils.ConvertStringToBool(currentSelectedAttribute);
            }

            if (selectedAttribute != null && selectedAttribute.Length > 0)
            {
                this.selected = Utils.ConvertStringToBool(selectedAttribute);
            }

            // The enumeration attributes are mapped by the Enumerations helpers only when a
            // non-empty value is present. Otherwise the field keeps None and is not written.
            if (visualEffectAttribute != null && visualEffectAttribute.Length > 0)
            {
                this.visualEffect =  Enumerations.GetVisualEffect(visualEffectAttribute);
            }

            if (imagePositionAttribute != null && imagePositionAttribute.Length > 0)
            {
                this.imagePosition = Enumerations.GetImagePosition(imagePositionAttribute);
            }

            if (imageAlignAttribute != null && imageAlignAttribute.Length > 0)
            {
                this.imageAlignment = Enumerations.GetImageAlignment(imageAlignAttribute);
            }

            // Steps through the radio element's subtree until the current node is its closing tag,
            // or until the start element turns out to be self-closing. The reader is left on that
            // node for the caller to advance past.
            while (true)
            {
                // A form:properties container is read up to its end tag here, or left at once if
                // it is an empty element, before the outer loop moves on.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FormNamespace.FORM)
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == FormNamespace.FORM)
                        {
                            // Each form:property child is parsed from the shared reader and
                            // appended in document order.
                            this.properties.Add(new FormProperty(reader));
                        }

                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FormNamespace.FORM &&
                            (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfNamespace.OFFICE)
                {
                    // Listeners are matched with the container in the office namespace and each
                    // listener in the script namespace. Other nodes inside the container are
                    // skipped by Read.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == XmlBasicNamespace.SCRIPT)
                        {
                            this.eventListeners.Add(new ScriptEventListener(reader));
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfNamespace.OFFICE &&
                            (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Checked before Read so that a self-closing form:radio stops the walk without
                // consuming the nodes after it.
                if (reader.XmlReader.LocalName == "radio" && reader.XmlReader.NamespaceURI == FormNamespace.FORM &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement == true)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A radio button has no content children, so each call returns a new empty list that is
        /// not tied to the control.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();
            return list;
        }

        /// <summary>
        /// Text fields are shared because strings are immutable, and flags and enumerations are
        /// value types. Listener and property entries are cloned one by one, so changing the copy's
        /// lists does not touch this control.
        /// </summary>
        public RadioButton Clone()
        {
            RadioButton copy = new RadioButton();

            copy.name = name;
            copy.controlImplementation = controlImplementation;
            copy.id = id;
            copy.value = value;
            copy.disabled = disabled;
            copy.printable = printable;
            copy.tabIndex = tabIndex;
            copy.enableTabbingNavigation = enableTabbingNavigation;
            copy.title = title;
            copy.dataField = dataField;
            copy.currentSelected = currentSelected;
            copy.selected = selected;
            copy.label = label;

            // The three enumeration settings are value types, so the copy can change them
            // independently.
            copy.visualEffect = visualEffect;
            copy.imagePosition = imagePosition;
            copy.imageAlignment = imageAlignment;

            foreach (var item in eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            foreach (var item in properties)
            {
                copy.properties.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets code that holds only a Control reference get a copy of the right concrete type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Writes attributes in a fixed order, then properties, then event listeners, whatever
        /// order they had in the source. Each container appears only when its list is non-empty,
        /// and the element is always closed with an explicit end tag.
        /// </summary>
        public override string ToString()
        {
            string s = "";

            if (this.name != null)
            {
                s = s + " form:name=" + Utils.AddDoubleQuotes(this.name) + "";
            }
            if (this.controlImplementation != null)
            {
                s = s + " form:control-implementation=" + Utils.AddDoubleQuotes(this.controlImplementation) + "";
            }
            if (this.id != null)
            {
                s = s + " form:id=" + Utils.AddDoubleQuotes(this.id) + "";
            }
            if (this.value != null)
            {
                s = s + " form:value=" + Utils.AddDoubleQuotes(this.value) + "";
            }
            if (this.disabled == true)
            {
                s = s + " form:disabled=\"true\"";
            }
            if (this.printable == true)
            {
                s = s + " form:printable=\"true\"";
            }
            if (this.tabIndex > -1)
            {
                s = s + " form:tab-index=" + Utils.AddDoubleQuotes(this.tabIndex.ToString()) + "";
            }
            if (this.enableTabbingNavigation == true)
            {
                s = s + " form:tab-stop=\"true\"";
            }
            if (this.title != null)
            {
                s = s + " form:title=" + Utils.AddDoubleQuotes(this.title) + "";
            }
            if (this.dataField != null)
            {
                s = s + " form:data-field=" + Utils.AddDoubleQuotes(this.dataField) + "";
            }
            if (this.currentSelected == true)
            {
                s = s + " form:current-selected=\"true\"";
            }
            if (this.selected == true)
            {
                s = s + " form:selected=\"true\"";
            }
            if (this.label != null)
            {
                s = s + " form:label=" + Utils.AddDoubleQuotes(this.label) + "";
            }

            // The enumeration attributes come last. Each non-None value is turned into attribute
            // text by the Enumerations string helper that matches the Get call used in Parse.
            if (this.visualEffect != VisualEffect.None)
            {
                s = s + " form:visual-effect=" + Utils.AddDoubleQuotes(Enumerations.GetVisualEffectString(this.visualEffect)) + "";
            }
            if (this.imagePosition != ImagePosition.None)
            {
                s = s + " form:image-position=" + Utils.AddDoubleQuotes(Enumerations.GetImagePositionString(this.imagePosition)) + "";
            }
            if (this.imageAlignment != ImageAlignment.None)
            {
                s = s + " form:image-align=" + Utils.AddDoubleQuotes(Enumerations.GetImageAlignmentString(this.imageAlignment)) + "";
            }

            string xml = "<form:radio" + s + ">";

            if (properties.Count > 0)
            {
                xml = xml + "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    xml = xml + properties[i].ToString();
                }

                xml = xml + "</form:properties>";
            }

            // Listeners are written after properties, the same order ToString uses in the password
            // control.
            if (eventListeners.Count > 0)
            {
                xml = xml + "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml = xml + eventListeners[i].ToString();
                }

                xml = xml + "</office:event-listeners>";
            }

            xml = xml + "</form:radio>";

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

        /// <summary>
        /// Stores into the field through this.value, because inside the setter the bare name value
        /// refers to the incoming parameter.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public bool IsDisabled
        {
            get
            {
                return disabled;
            }
            set
            {
                disabled = value;
            }
        }

        public bool IsPrintable
        {
            get
            {
                return printable;
            }
            set
            {
                printable = value;
            }
        }

        /// <summary>
        /// Set -1 to leave tab-index out of the output; values from 0 up are written.
        /// </summary>
        public int TabIndex
        {
            get
            {
                return tabIndex;
            }
            set
            {
                tabIndex = value;
            }
        }

        public bool EnableTabbingNavigation
        {
            get
            {
                return enableTabbingNavigation;
            }
            set
            {
                enableTabbingNavigation = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public string DataField
        {
            get
            {
                return dataField;
            }
            set
            {
                dataField = value;
            }
        }

        /// <summary>
        /// Held apart from IsSelected; setting one does not change the other, and each is written
        /// only when true.
        /// </summary>
        public bool IsCurrentSelected
        {
            get
            {
                return currentSelected;
            }
            set
            {
                currentSelected = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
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

        public VisualEffect VisualEffect
        {
            get
            {
                return visualEffect;
            }
            set
            {
                visualEffect = value;
            }
        }

        public ImagePosition ImagePosition
        {
            get
            {
                return imagePosition;
            }
            set
            {
                imagePosition = value;
            }
        }

        public ImageAlignment ImageAlignment
        {
            get
            {
                return imageAlignment;
            }
            set
            {
                imageAlignment = value;
            }
        }
    }
}
