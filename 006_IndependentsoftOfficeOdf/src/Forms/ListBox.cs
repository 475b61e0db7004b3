/*
 * Models a form list box control. The reader constructor pulls its attributes and then walks its
 * children, collecting property entries, script event listeners and options until the list box end
 * tag. ToString serializes the same state back, writing optional attributes only when they differ
 * from their unset markers, then properties, event listeners and options in that order. Clone
 * builds a deep copy by cloning each option, property and listener. GetContentElements exposes the
 * options as child content with their parent link set. The properties and eventListeners lists are
 * not declared here and come from the Control base.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
	public class ListBox : Control
	{
        private string name;
		private string controlImplementation;
        private string id;
        private string defaultValue;
        /// <summary>
        /// Options keep document order, which is also the order ToString writes them in.
        /// </summary>
        private IList<Option> options = new List<Option>();
        private bool isDisabled;
        /// <summary>
        /// Nullable so three states survive a round trip: null leaves form:printable out, while
        /// true or false is written explicitly.
        /// </summary>
        private bool? isPrintable;
        private bool isReadOnly;
        /// <summary>
        /// Minus one marks an unset tab index; ToString writes form:tab-index only for values of
        /// zero or more.
        /// </summary>
        private int tabIndex = -1;
        private bool enableTabbingNavigation;
        private string title;
        private bool enableMultiSelection;
        private bool isDropDown;
        /// <summary>
        /// Minus one marks an unset size; only values of zero or more are written, so 5 gives
        /// form:size="5".
        /// </summary>
        private int size = -1;
        private string boundColumn;
        private string dataField;
        private string source;
        /// <summary>
        /// NotSet means the list-source-type attribute was absent, and it keeps that attribute out
        /// of the output.
        /// </summary>
        private ListSourceType sourceType = ListSourceType.NotSet;

        public ListBox()
		{           
        }

        internal ListBox(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "listbox";
            string elementNamespace = Namespace.FORM;

            // The reader must be on the listbox start tag so the attributes can be read before the
            // loop below moves past it.
            name = reader.XmlReader.GetAttribute("name", Namespace.FORM);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", Namespace.FORM);
            id = reader.XmlReader.GetAttribute("id", Namespace.FORM);

            // Falls back to xml:id when no form:id is present, so either spelling of the
            // identifier is kept.
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", Namespace.XML);
            }

            defaultValue = reader.XmlReader.GetAttribute("value", Namespace.FORM);
            title = reader.XmlReader.GetAttribute("title", Namespace.FORM);
            boundColumn = reader.XmlReader.GetAttribute("bound-column", Namespace.FORM);
            dataField = reader.XmlReader.GetAttribute("data-field", Namespace.FORM);
            source = reader.XmlReader.GetAttribute("list-source", Namespace.FORM);

            string xmlDisabled = reader.XmlReader.GetAttribute("disabled", Namespace.FORM);
            string xmlPrintable = reader.XmlReader.GetAttribute("printable", Namespace.FORM);
            string xmlIsReadOnly = reader.XmlReader.GetAttribute("readonly", Namespace.FORM);
            string xmlTabIndex = reader.XmlReader.GetAttribute("tab-index", Namespace.FORM);
            string xmlEnableTabbingNavigation = reader.XmlReader.GetAttribute("tab-stop", Namespace.FORM);
            string xmlMultiple = reader.XmlReader.GetAttribute("multiple", Namespace.FORM);
            string xmlIsDropDown = reader.XmlReader.GetAttribute("dropdown", Namespace.FORM);
            string xmlSize = reader.XmlReader.GetAttribute("size", Namespace.FORM);
            string xmlSourceType= reader.XmlReader.GetAttribute("list-source-type", Namespace.FORM);

            // Each flag or number is parsed only when its attribute is present and non-empty.
            // Otherwise the field keeps its default, such as false, null or minus one.
            if (xmlDisabled != null && xmlDisabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(xmlDisabled);
            }

            if (xmlPrintable != null && xmlPrintable.Length > 0)
            {
                isPrintable = Util.ParseBoolean(xmlPrintable);
            }

            if (xmlIsReadOnly != null && xmlIsReadOnly.Length > 0)
            {
                isReadOnly = Util.ParseBoolean(xmlIsReadOnly);
            }

            if (xmlTabIndex != null && xmlTabIndex.Length > 0)
            {
                tabIndex = Util.ParseInteger(xmlTabIndex);
            }

            if (xmlEnableTabbingNavigation != null && xmlEnableTabbingNavigation.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(xmlEnableTabbingNavigation);
            }

            if (xmlMultiple != null && xmlMultiple.Length > 0)
            {
                enableMultiSelection = Util.ParseBoolean(xmlMultiple);
            }

            if (xmlIsDropDown != null && xmlIsDropDown.Length > 0)
            {
                isDropDown = Util.ParseBoolean(xmlIsDropDown);
            }

            if (xmlSize != null && xmlSize.Length > 0)
            {
                size = Util.ParseInteger(xmlSize);
            }

            if (xmlSourceType != null && xmlSourceType.Length > 0)
            {
                sourceType = EnumUtil.ParseListSourceType(xmlSourceType);
            }

            // Walks the children in document order. Each branch consumes a whole child element,
            // and the shared end check below stops at the list box's own end tag, or at once when
            // the list box element is empty.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                {
                    // Stays inside the properties block, creating one property per property start
                    // tag, until the properties end tag or an empty properties element is reached.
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
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "option" && reader.XmlReader.NamespaceURI == Namespace.FORM)
                {
                    // The option constructor leaves the reader on the option's end. The outer end
                    // check ignores it because the name differs, so reading simply continues with
                    // the next node.
                    Option option = new Option(reader);
                    options.Add(option);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
                {
                    // Collects only script-namespace event listeners. Any other child of the block
                    // is passed over by the Read at the bottom of this inner loop.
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

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            // Builds a flat list: each option is followed by its own descendants, and its parent
            // is set to this list box before it is added.
            IList<IContentElement> childs = new List<IContentElement>();

            foreach (IContentElement content in options)
            {
                content.SetParent(this);
                childs.Add(content);

                foreach (IContentElement child in content.GetContentElements())
                {
                    childs.Add(child);
                }
            }

            return childs;
        }

        public IList<Option> Options
        {
            get { return options; }
        }

        /// <summary>
        /// Strings and value flags are copied directly. Each list entry is cloned, so edits to the
        /// copy's options, properties or listeners do not reach this instance.
        /// </summary>
        public ListBox Clone()
        {
            ListBox listBox = new ListBox();
            listBox.boundColumn = boundColumn;
            listBox.controlImplementation = controlImplementation;
            listBox.dataField = dataField;
            listBox.defaultValue = defaultValue;
            listBox.enableMultiSelection = enableMultiSelection;
            listBox.enableTabbingNavigation = enableTabbingNavigation;

            // Listeners are cloned through the interface, so each listener type supplies its own
            // copy.
            foreach (IEventListener listener in eventListeners)
            {
                listBox.eventListeners.Add(listener.Clone());
            }

            listBox.id = id;
            listBox.isDisabled = isDisabled;
            listBox.isDropDown = isDropDown;
            // Copies the nullable as is, so an unset printable flag stays unset in the clone.
            listBox.isPrintable = isPrintable;
            listBox.isReadOnly = isReadOnly;
            listBox.name = name;

            foreach (Option option in options)
            {
                listBox.options.Add(option.Clone());
            }

            foreach (FormProperty property in properties)
            {
                listBox.properties.Add(property.Clone());
            }

            listBox.size = size;
            listBox.source = source;
            listBox.sourceType = sourceType;
            listBox.tabIndex = tabIndex;
            listBox.title = title;

            return listBox;
        }
        /// <summary>
        /// Lets code holding only a Control reference get a typed deep copy through the base type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // Reserves an identifier through the shared object and stores it back in id before
            // anything is written, so ID returns the emitted value afterwards. That value is
            // always written as xml:id and, when not null, also as form:id.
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

            if (defaultValue != null)
            {
                attributes += " form:value=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"";
            }

            // Boolean flags are written only when true, so a false value and an absent attribute
            // produce the same output.
            if (isDisabled)
            {
                attributes += " form:disabled=\"true\"";
            }

            // Unlike the other flags, a printable value of false is written explicitly once it has
            // been set.
            if (isPrintable != null)
            {
                attributes += " form:printable=\"" + (isPrintable.Value ? "true" : "false") + "\""; ;
            }
            if (isReadOnly)
            {
                attributes += " form:readonly=\"true\"";
            }

            if (tabIndex > -1)
            {
                attributes+= " form:tab-index=\"" + tabIndex.ToString() + "\"";
            }

            if (enableTabbingNavigation)
            {
                attributes += " form:tab-stop=\"true\"";
            }

            if (title != null)
            {
                attributes += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (enableMultiSelection)
            {
                attributes += " form:multiple=\"true\"";
            }

            if (isDropDown)
            {
                attributes += " form:dropdown=\"true\"";
            }

            if (size > -1)
            {
                attributes += " form:size=\"" + size.ToString() + "\"";
            }

            if (boundColumn != null)
            {
                attributes += " form:bound-column=\"" + Util.EncodeEscapeCharacters(boundColumn) + "\"";
            }

            if (dataField != null)
            {
                attributes += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
            }

            if (source != null)
            {
                attributes += " form:list-source=\"" + Util.EncodeEscapeCharacters(source) + "\"";
            }

            // The enum value is turned back into its attribute text by the enum helper; NotSet
            // writes nothing.
            if (sourceType != ListSourceType.NotSet)
            {
                attributes += " form:list-source-type=\"" + EnumUtil.ParseListSourceType(sourceType) + "\"";
            }

            // Children follow the opening tag in a fixed order: properties, then event listeners,
            // then options. An empty properties or listener list produces no wrapper element.
            string xml = "<form:listbox" + attributes + ">";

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

            for (int i = 0; i < options.Count; i++)
            {
                xml += options[i].ToString();
            }

            xml += "</form:listbox>";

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

        /// <summary>
        /// Whatever is assigned here may be replaced by ToString with the reserved identifier.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Written as form:value only when not null.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        /// <summary>
        /// Returns false when the flag was never set, which hides the difference from an explicit
        /// false. Assigning any value makes the attribute appear in the output.
        /// </summary>
        public bool IsPrintable
        {
            get { return isPrintable.GetValueOrDefault(); }
            set { isPrintable = value; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        /// <summary>
        /// Setting minus one or less omits form:tab-index from the output.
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

        public bool EnableMultiSelection
        {
            get { return enableMultiSelection; }
            set { enableMultiSelection = value; }
        }

        public bool IsDropDown
        {
            get { return isDropDown; }
            set { isDropDown = value; }
        }

        /// <summary>
        /// Setting minus one or less omits form:size from the output.
        /// </summary>
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public string BoundColumn
        {
            get { return boundColumn; }
            set { boundColumn = value; }
        }

        public string DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }

        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// NotSet omits list-source-type; every other value is converted to text when writing.
        /// </summary>
        public ListSourceType SourceType
        {
            get { return sourceType; }
            set { sourceType = value; }
        }
    }
}
