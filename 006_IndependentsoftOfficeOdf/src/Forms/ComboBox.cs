/*
 * Models an OpenDocument form combo box together with its list of form:item entries. The internal
 * constructor runs Parse on a reader positioned at a form:combobox element. Parse reads attributes
 * into fields and gathers form:property children, script event listeners and direct form:item
 * children into the properties, eventListeners and items lists. ToString writes the element back
 * out, omitting attributes that hold the default or unset marker, with properties, listeners and
 * then items as children. GetContentElements exposes the items and their descendants as one flat
 * list and makes this combo box the parent of each item. Clone produces a copy whose lists hold
 * cloned entries.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Specifies a combo box feature.
    /// </summary>
    public class ComboBox : Control
    {
        /// <summary>
        /// maximumLength and size both use -1 as the unset marker. Parse replaces them only for a
        /// present, non-empty attribute, and ToString writes max-length or size only for values
        /// above -1.
        /// </summary>
        private int maximumLength = -1;
        private int tabIndex = -1;
        /// <summary>
        /// Holds the items in document order. Items hands out this same list instance, so callers
        /// edit the combo box's own entries.
        /// </summary>
        private IList<Item> items = new List<Item>();
        private string name;
        private string controlImplementation;
        private string id;        
        /// <summary>
        /// defaultValue comes from form:value and currentValue from form:current-value. Both are
        /// kept as strings and written only when not null.
        /// </summary>
        private string defaultValue;
        private string currentValue;
        private bool isDisabled;
        /// <summary>
        /// Null means no printable attribute. Any non-null value, including false, is written by
        /// ToString, and the IsPrintable getter reports null as false.
        /// </summary>
        private bool? isPrintable = null;
        private bool isReadOnly;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        private bool enableAutoComplete;
        private bool isDropDown;
        private int size = -1;
        private bool convertEmptyToNull;
        /// <summary>
        /// source holds the form:list-source text. sourceType is omitted by ToString when it equals
        /// ListSourceType.ValueList.
        /// </summary>
        private string source;
        private ListSourceType sourceType;

        /// <summary>
        /// Construcsts new ComboBox
        /// </summary>
        public ComboBox()
        {
        }

        /// <summary>
        /// The reader must be on the form:combobox start element, because Parse reads attributes
        /// from the current node before walking the children.
        /// </summary>
        internal ComboBox(InternalXmlReader reader)
        {
            Parse(reader);
        }
        
        /// <summary>
        /// Reads the attributes and children of a form:combobox element. It returns with the reader
        /// on its end element, or still on the start element when that element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string DOCUMENT_BODY = "combobox";
            const string FORM_NAMESPACE_URI = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";
            const string OFFICE_NAMESPACE_URI = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
            const string SCRIPT_NAMESPACE_URI = "urn:oasis:names:tc:opendocument:xmlns:script:1.0";
            const string XML_NAMESPACE_URI = "http://www.w3.org/XML/1998/namespace";

            name = reader.XmlReader.GetAttribute("name", FORM_NAMESPACE_URI);
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", FORM_NAMESPACE_URI);
            id = reader.XmlReader.GetAttribute("id", FORM_NAMESPACE_URI);

            // form:id takes precedence, and xml:id is used only when form:id is missing. Example:
            // xml:id="cb1" alone gives ID "cb1".
            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", XML_NAMESPACE_URI);
            }

            // Plain string attributes are stored as read, including empty strings; only missing
            // ones stay null. As a result an empty form:value="" is written back, while an empty
            // numeric or boolean attribute is not.
            defaultValue = reader.XmlReader.GetAttribute("value", FORM_NAMESPACE_URI);
            currentValue = reader.XmlReader.GetAttribute("current-value", FORM_NAMESPACE_URI);
            title = reader.XmlReader.GetAttribute("title", FORM_NAMESPACE_URI);
            dataField = reader.XmlReader.GetAttribute("data-field", FORM_NAMESPACE_URI);
            source = reader.XmlReader.GetAttribute("list-source", FORM_NAMESPACE_URI);                        

            // Typed attributes are fetched as text first and converted below only when present and
            // non-empty. Otherwise the field keeps its initial value.
            string disabled = reader.XmlReader.GetAttribute("disabled", FORM_NAMESPACE_URI);
            string maxLength = reader.XmlReader.GetAttribute("max-length", FORM_NAMESPACE_URI);
            string printable = reader.XmlReader.GetAttribute("printable", FORM_NAMESPACE_URI);
            string readOnly = reader.XmlReader.GetAttribute("readonly", FORM_NAMESPACE_URI);
            string tabIndexText = reader.XmlReader.GetAttribute("tab-index", FORM_NAMESPACE_URI);
            string tabStop = reader.XmlReader.GetAttribute("tab-stop", FORM_NAMESPACE_URI);
            string autocompleteText = reader.XmlReader.GetAttribute("auto-complete", FORM_NAMESPACE_URI);
            string dropdown = reader.XmlReader.GetAttribute("dropdown", FORM_NAMESPACE_URI);
            string sizeText = reader.XmlReader.GetAttribute("size", FORM_NAMESPACE_URI);
            string convertEmptyToNullText = reader.XmlReader.GetAttribute("convert-empty-to-null", FORM_NAMESPACE_URI);
            string sourceTypeText = reader.XmlReader.GetAttribute("list-source-type", FORM_NAMESPACE_URI);
            
            if (disabled != null && disabled.Length > 0)
            {
                isDisabled = Util.ParseBoolean(disabled);
            }

            if (maxLength != null && maxLength.Length > 0)
            {
                // Example: max-length="20" sets maximumLength to 20. An empty max-length="" leaves
                // it at -1, so ToString drops the attribute.
                maximumLength = Util.ParseInteger(maxLength);
            }

            if (printable != null && printable.Length > 0)
            {
                isPrintable = Util.ParseBoolean(printable);
            }

            if (readOnly != null && readOnly.Length > 0)
            {
                isReadOnly = Util.ParseBoolean(readOnly);
            }

            if (tabIndexText != null && tabIndexText.Length > 0)
            {
                tabIndex = Util.ParseInteger(tabIndexText);
            }

            if (tabStop != null && tabStop.Length > 0)
            {
                enableTabbingNavigation = Util.ParseBoolean(tabStop);
            }

            if (autocompleteText != null && autocompleteText.Length > 0)
            {
                enableAutoComplete = Util.ParseBoolean(autocompleteText);
            }

            if (dropdown != null && dropdown.Length > 0)
            {
                isDropDown = Util.ParseBoolean(dropdown);
            }

            if (sizeText != null && sizeText.Length > 0)
            {
                // Size follows the same rule: an absent or empty size keeps -1, which ToString
                // treats as unset.
                size = Util.ParseInteger(sizeText);
            }

            if (convertEmptyToNullText != null && convertEmptyToNullText.Length > 0)
            {
                convertEmptyToNull = Util.ParseBoolean(convertEmptyToNullText);
            }

            if (sourceTypeText != null && sourceTypeText.Length > 0)
            {
                sourceType = EnumUtil.ParseListSourceType(sourceTypeText);
            }
                                    
            // Walks the children one Read at a time. Properties and event-listener containers are
            // handled by inner loops, and form:item is handled directly. Any other node is skipped
            // by the Read at the bottom. The loop ends only on the closing form:combobox tag or
            // when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI)
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI)
                        {
                            FormProperty formProperty = new FormProperty(reader);
                            properties.Add(formProperty);
                        }

                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "item" && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI)
                {
                    // Items are recognised only as direct children of the combo box. Each one is
                    // built from the same reader and appended in document order.
                    Item item = new Item(reader);
                    items.Add(item);
                }                
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OFFICE_NAMESPACE_URI)
                {
                    while (true)
                    {
                        // Only script:event-listener children become ScriptEventListener objects.
                        // Other elements in the container are passed over by the Read.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == SCRIPT_NAMESPACE_URI)
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);                            
                            eventListeners.Add(eventListener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OFFICE_NAMESPACE_URI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // This check runs after the child handling in the same pass, so a self-closing
                // combobox exits on the first pass without reading further.
                if (reader.XmlReader.LocalName == DOCUMENT_BODY && reader.XmlReader.NamespaceURI == FORM_NAMESPACE_URI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Returns a list of all IContentElements in the current form content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // Builds a flat, depth-first list in which each item is followed by whatever its own
            // GetContentElements returns. Example: items A and B, where A reports x and y, give
            // [A, x, y, B]. The list is new on each call, but its elements are the live objects.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement listItem in items)
            {
                // The parent is assigned here, at enumeration time, and not when an item is added
                // to Items. Only the direct items get their parent set by this call.
                listItem.SetParent(this);
                contentElements.Add(listItem);

                foreach (IContentElement element in listItem.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Gets a list that contains the items in the combo box control.
        /// </summary>
        public IList<Item> Items
        {
            get
            {
                // Returns the live list rather than a copy, so additions and removals affect what
                // ToString and GetContentElements see.
                return items;
            }
        }

        /// <summary>
        /// Creates a new copy of this combo box
        /// </summary>
        /// <returns>A new copy of this combo box</returns>
        public ComboBox Clone()
        {
            // Copies each field one by one. Event listeners, items and form properties are cloned
            // into the copy's own lists, so changing either object's lists does not affect the
            // other. The copy's parent stays null.
            ComboBox copy = new ComboBox();
            copy.controlImplementation = this.controlImplementation;
            copy.convertEmptyToNull = this.convertEmptyToNull;
            copy.currentValue = this.currentValue;
            copy.dataField = this.dataField;
            copy.defaultValue = this.defaultValue;
            copy.enableAutoComplete = this.enableAutoComplete;
            copy.enableTabbingNavigation = this.enableTabbingNavigation;
            
            foreach (IEventListener eventListener in this.eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            copy.id = this.id;
            copy.isDisabled = this.isDisabled;
            copy.isDropDown = this.isDropDown;
            copy.isPrintable = this.isPrintable;
            copy.isReadOnly = this.isReadOnly;

            // Each item is cloned and not shared, so editing an item of the copy leaves the
            // original's item unchanged.
            foreach (Item item in this.items)
            {
                copy.items.Add(item.Clone());
            }
            
            copy.maximumLength = this.maximumLength;
            copy.name = this.name;
            
            foreach (FormProperty property in this.properties)
            {
                copy.properties.Add(property.Clone());
            }
            
            copy.size = this.size;
            copy.source = this.source;
            copy.sourceType = this.sourceType;
            copy.tabIndex = this.tabIndex;
            copy.title = this.title;

            return copy;
        }

        /// <summary>
        /// Lets the base Control return a copy through IFormContent.Clone by delegating to the
        /// typed Clone.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the ComboBox to its XML representation.
        /// </summary>
        /// <returns>The XML representation of the ComboBox.</returns>
        public override string ToString()
        {

            // Attributes are collected here and placed in the start tag once all of them are
            // known.
            string stringBuilder = "";

            // The id is run through the shared ReserveControlXmlId, and the result replaces the
            // field, so ToString changes ID as a side effect. That value is written as xml:id and,
            // when not null, as form:id.
            id = SharedObjects.GetInstance().ReserveControlXmlId(id);
            stringBuilder += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

            if (name != null)
            {
                stringBuilder += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                stringBuilder += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            if (id != null)
            {
                stringBuilder += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            
            // Written only when not null, so an empty string is still emitted as form:value="".
            if (defaultValue != null)
            {
                stringBuilder += " form:value=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"";
            }

            if (currentValue != null)
            {
                stringBuilder += " form:current-value=\"" + Util.EncodeEscapeCharacters(currentValue) + "\"";
            }

            if (isDisabled)
            {
                stringBuilder += " form:disabled=\"true\"";
            }

            // Example: MaximumLength 20 gives form:max-length="20", while -1 or any other negative
            // value omits the attribute.
            if (maximumLength > -1)
            {
                stringBuilder += " form:max-length=\"" + maximumLength + "\"";
            }

            // An explicit false is kept as form:printable="false". Only a null field leaves the
            // attribute out.
            if (isPrintable != null)
            {
                stringBuilder += " form:printable=\"" + (((bool)isPrintable) ? "true" : "false") + "\"";
            }

            if (isReadOnly)
            {
                stringBuilder += " form:readonly=\"true\"";
            }

            if (tabIndex > -1)
            {
                stringBuilder += " form:tab-index=\"" + tabIndex + "\"";
            }
            
            if (enableTabbingNavigation)
            {
                stringBuilder += " form:tab-stop=\"true\"";
            }

            if (title != null)
            {
                stringBuilder += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (dataField != null)
            {
                stringBuilder += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
            }

            if (enableAutoComplete)
            {
                stringBuilder += " form:auto-complete=\"true\"";
            }

            if (isDropDown)
            {
                stringBuilder += " form:dropdown=\"true\"";
            }

            if (size > -1)
            {
                stringBuilder += " form:size=\"" + size + "\"";
            }

            // Like the other flags, this attribute appears only when true; false and unset produce
            // the same output.
            if (convertEmptyToNull)
            {
                stringBuilder += " form:convert-empty-to-null=\"true\"";
            }

            if (source != null)
            {
                stringBuilder += " form:list-source=\"" + Util.EncodeEscapeCharacters(source) + "\"";
            }

            // ValueList is the one value skipped here, so a parsed list-source-type that maps to
            // ValueList is not written back.
            if (sourceType != ListSourceType.ValueList)
            {
                stringBuilder += " form:list-source-type=\"" + EnumUtil.ParseListSourceType(sourceType) + "\"";
            }            

            // The start tag is always followed by an explicit end tag, even with no children.
            string xml = "<form:combobox" + stringBuilder + ">";
            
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
                        
            // Items are written after properties and listeners, directly inside form:combobox with
            // no wrapper element, each through its own ToString in list order.
            for (int i = 0; i < items.Count; i++)
            {
                xml += items[i].ToString();
            }

            xml += "</form:combobox>";

            return xml;
        }
                        
        /// <summary>
        /// Gets or sets the name of the control.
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
        /// Gets or sets the control implementation name.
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
        /// Gets or sets the unique identifier of the object within the document.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            // Only stores the value. The next ToString passes it through ReserveControlXmlId and
            // keeps that call's result.
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the default text content of the list field.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the current value of the list field.
        /// </summary>
        public string CurrentValue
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

        /// <summary>
        /// Gets or sets the disabled state of the control.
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
        /// Gets or sets the maximum number of characters the user can enter in the text field.
        /// </summary>
        public int MaximumLength
        {
            get
            {
                return maximumLength;
            }
            // No range check is made. Any value below 0 leaves max-length off the output, and 0 is
            // written as form:max-length="0".
            set
            {
                maximumLength = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is printed in print mode.
        /// </summary>
        public bool IsPrintable
        {
            get
            {
                // An unset value reads as false without changing the field. Only the setter makes
                // it non-null, after which ToString always writes the attribute.
                return isPrintable.GetValueOrDefault();
            }
            set
            {
                isPrintable = value;
            }
        }

        /// <summary>
        /// Gets or sets the read-only state of the control.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the tabulator sequence index number of the control.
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

        /// <summary>
        /// Gets or sets whether tabbing navigation is enabled for the control.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the title of the form control.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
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
        /// Gets or sets whether automatic completion of text input is enabled.
        /// </summary>
        public bool EnableAutoComplete
        {
            get
            {
                return enableAutoComplete;
            }
            set
            {
                enableAutoComplete = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control shows the choices in an open mode or collapsed. If the attribute is missing, the control doesn't provide a collapse or open capability.
        /// </summary>
        public bool IsDropDown
        {
            get
            {
                return isDropDown;
            }
            // Stored as a plain bool, so false cannot be told apart from an absent dropdown
            // attribute, and ToString writes it only when true.
            set
            {
                isDropDown = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the drop-down.
        /// </summary>
        public int Size
        {
            get
            {
                return size;
            }
            // No range check is made. Values below 0 are kept but not written by ToString.
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Gets or sets the empty data fields are converted into NULL values when a row is written to a database or a string value is written when a spreadsheet is exported.
        /// </summary>
        public bool ConvertEmptyToNull
        {
            get
            {
                return convertEmptyToNull;
            }
            set
            {
                convertEmptyToNull = value;
            }
        }

        /// <summary>
        /// Gets or sets a service-specific value that points to the source of the list box/combo box entries. The source can be a range within a spreadsheet, or a database table.
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the source object that specifies the list entries.
        /// </summary>
        public ListSourceType SourceType
        {
            get
            {
                return sourceType;
            }
            // Setting ValueList makes ToString omit list-source-type entirely.
            set
            {
                sourceType = value;
            }
        }
    }
}
