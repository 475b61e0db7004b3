/*
 * Models a form combo box: its attributes, its property and event-listener lists inherited from
 * Control, and its list items. It is either built empty with defaults or parsed from a reader
 * positioned on its element, and written back out as markup by ToString. Parse fills attributes
 * first and then walks child nodes until the element closes. Integer fields use -1 and SourceType
 * uses None to mean "not set", and ToString leaves those attributes out. Clone and CloneControl
 * copy the whole tree, and GetContentElements exposes the items as a flat list with their parent
 * set.
 */
using System;


using System.Collections.Generic;

using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
    public class ComboBox : Control
    {
        private string name;
        private string controlImplementation;
        private string iD;
        private string defaultValue;
        private string currentValue;
        private bool isDisabled;
        private bool isPrintable;
        private bool isReadOnly;
        private bool enableTabbingNavigation;
        private string title;
        private string dataField;
        private bool enableAutoComplete;
        private bool isDropDown;
        private bool convertEmptyToNull;
        private string source;
        /// <summary>
        /// -1 means "no value": ToString writes max-length only when the value is above -1, so a
        /// stored -1 or lower produces no attribute.
        /// </summary>
        private int maximumLength = -1;
        /// <summary>
        /// Same -1 convention as maximumLength, checked the same way in ToString.
        /// </summary>
        private int tabIndex = -1;
        /// <summary>
        /// Same -1 convention, so size="0" is written but -1 is not.
        /// </summary>
        private int size = -1;
        /// <summary>
        /// None means "absent": Parse changes it only when source-type is present, and ToString
        /// skips it while it is None.
        /// </summary>
        private ListSourceType sourceType = ListSourceType.None;
        /// <summary>
        /// Filled by Parse from listitem children or by callers through Items. Clone copies each
        /// entry with Item.Clone, so the lists of two clones never share entries.
        /// </summary>
        private IList<Item> items = new List<Item>();

        /// <summary>
        /// Leaves every field at its declared default: null strings, false flags, -1 integers, None
        /// source type and an empty item list.
        /// </summary>
        public ComboBox()
        {
        }

        /// <summary>
        /// The reader must be on the combobox start element, since Parse reads the attributes from
        /// the current node before moving on.
        /// </summary>
        internal ComboBox(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes, then consumes the element's children. On return the reader is on
        /// the combobox end tag, or on the element itself if it is empty, so the caller's next Read
        /// moves past it.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            string formUri = Constants.FormUri;

            // GetAttribute returns null for a missing attribute, so absent string attributes stay
            // null and ToString omits them.
            string attribute = reader.wordprocessingMLReader.GetAttribute("name", formUri);
            name = attribute;
            controlImplementation = reader.wordprocessingMLReader.GetAttribute("control-implementation", formUri);
            iD = reader.wordprocessingMLReader.GetAttribute("id", formUri);
            defaultValue = reader.wordprocessingMLReader.GetAttribute("default-value", formUri);
            currentValue = reader.wordprocessingMLReader.GetAttribute("current-value", formUri);
            title = reader.wordprocessingMLReader.GetAttribute("title", formUri);
            dataField = reader.wordprocessingMLReader.GetAttribute("data-field", formUri);
            source = reader.wordprocessingMLReader.GetAttribute("source", formUri);
            // Boolean and integer attributes are first read as raw text and converted below, so
            // they can be skipped when missing or empty.
            string text = reader.wordprocessingMLReader.GetAttribute("disabled", formUri);
            string text2 = reader.wordprocessingMLReader.GetAttribute("max-length", formUri);
            string text3 = reader.wordprocessingMLReader.GetAttribute("printable", formUri);
            string text4 = reader.wordprocessingMLReader.GetAttribute("readonly", formUri);
            string text5 = reader.wordprocessingMLReader.GetAttribute("tab-index", formUri);
            string text6 = reader.wordprocessingMLReader.GetAttribute("tab-stop", formUri);
            string text7 = reader.wordprocessingMLReader.GetAttribute("auto-complete", formUri);
            string text8 = reader.wordprocessingMLReader.GetAttribute("dropdown", formUri);
            string text9 = reader.wordprocessingMLReader.GetAttribute("size", formUri);
            string text10 = reader.wordprocessingMLReader.GetAttribute("convert-empty-to-null", formUri);
            string text11 = reader.wordprocessingMLReader.GetAttribute("source-type", formUri);
            // Each value is converted only when it is non-null and non-empty, so a missing or
            // empty attribute keeps the field default. Convert.ToBoolean accepts only "true" or
            // "false" in any casing and throws FormatException on anything else, such as "1".
            if (text != null && text.Length > 0)
            {
                isDisabled = Convert.ToBoolean(text);
            }

            if (text2 != null && text2.Length > 0)
            {
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside the Int32 range; either exception leaves
                // the object partly filled.
                maximumLength = Convert.ToInt32(text2);
            }

            if (text3 != null && text3.Length > 0)
            {
                isPrintable = Convert.ToBoolean(text3);
            }

            if (text4 != null && text4.Length > 0)
            {
                isReadOnly = Convert.ToBoolean(text4);
            }

            if (text5 != null && text5.Length > 0)
            {
                tabIndex = Convert.ToInt32(text5);
            }

            if (text6 != null && text6.Length > 0)
            {
                enableTabbingNavigation = Convert.ToBoolean(text6);
            }

            if (text7 != null && text7.Length > 0)
            {
                enableAutoComplete = Convert.ToBoolean(text7);
            }

            if (text8 != null && text8.Length > 0)
            {
                isDropDown = Convert.ToBoolean(text8);
            }

            if (text9 != null && text9.Length > 0)
            {
                size = Convert.ToInt32(text9);
            }

            if (text10 != null && text10.Length > 0)
            {
                convertEmptyToNull = Convert.ToBoolean(text10);
            }

            if (text11 != null && text11.Length > 0)
            {
                // Text that EnumConverter cannot map is handled however ParseListSourceType
                // handles it; this code does not check the result.
                sourceType = EnumConverter.ParseListSourceType(text11);
            }

            // One pass per node: a child is handled if it is one of the three recognized kinds,
            // then the end check runs, then the reader advances. Unrecognized nodes are simply
            // stepped over.
            while (true)
            {
                // Properties are matched here in the form namespace, which is also the prefix
                // ToString writes them under.
                if (reader.wordprocessingMLReader.IsStartElement() && reader.wordprocessingMLReader.LocalName == "properties" && reader.wordprocessingMLReader.NamespaceURI == formUri)
                {
                    // Inner walk over the properties block. It ends on the properties end tag, or
                    // at once when the block is self-closing.
                    while (true)
                    {
                        if (reader.wordprocessingMLReader.IsStartElement() && reader.wordprocessingMLReader.LocalName == "property" && reader.wordprocessingMLReader.NamespaceURI == formUri)
                        {
                            // FormProperty consumes its own element from the reader; the end check
                            // and Read that follow continue from wherever it stops.
                            FormProperty buf = new FormProperty(reader);
                            properties.Add(buf);
                        }

                        // IsEmptyElement covers `<form:properties/>`, which has no separate end
                        // tag to wait for.
                        if (reader.wordprocessingMLReader.LocalName == "properties" && reader.wordprocessingMLReader.NamespaceURI == formUri && (reader.wordprocessingMLReader.NodeType == XmlNodeType.EndElement || reader.wordprocessingMLReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.wordprocessingMLReader.Read();
                    }
                }
                else if (reader.wordprocessingMLReader.IsStartElement() && reader.wordprocessingMLReader.LocalName == "listitem" && reader.wordprocessingMLReader.NamespaceURI == formUri)
                {
                    // Item parses the listitem from the current position. Items keep document
                    // order, which ToString reproduces.
                    Item buf = new Item(reader);
                    items.Add(buf);
                }
                else if (reader.wordprocessingMLReader.IsStartElement() && reader.wordprocessingMLReader.LocalName == "event-listeners" && reader.wordprocessingMLReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Inner walk over the event-listeners block. It only collects event-listener
                    // elements in the script namespace and stops at the matching end tag or at a
                    // self-closing block.
                    while (true)
                    {
                        if (reader.wordprocessingMLReader.IsStartElement() && reader.wordprocessingMLReader.LocalName == "event-listener" && reader.wordprocessingMLReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener buf = new ScriptEventListener(reader);
                            eventListeners.Add(buf);
                        }

                        if (reader.wordprocessingMLReader.LocalName == "event-listeners" && reader.wordprocessingMLReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.wordprocessingMLReader.NodeType == XmlNodeType.EndElement || reader.wordprocessingMLReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.wordprocessingMLReader.Read();
                    }
                }

                // Stop condition for the whole element. For a self-closing `<form:combobox .../>`,
                // the first pass matches none of the child branches, reaches this check with
                // IsEmptyElement true, and breaks without reading further.
                if (reader.wordprocessingMLReader.LocalName == "combobox" && reader.wordprocessingMLReader.NamespaceURI == formUri && (reader.wordprocessingMLReader.NodeType == XmlNodeType.EndElement || reader.wordprocessingMLReader.IsEmptyElement))
                {
                    break;
                }

                reader.wordprocessingMLReader.Read();
            }
        }

        /// <summary>
        /// Builds a new flat list. Each item comes first, followed by whatever its own
        /// GetContentElements returns. With items A (returning [c]) and B (returning []), the
        /// result is [A, c, B].
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();
            using (IEnumerator<Item> enumerator = items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Item current = enumerator.Current;
                    IContentElement contentElement = current;
                    // Sets each item's parent to this combo box as a side effect, so a clone's
                    // items get their parent only once this method is called on the clone.
                    contentElement.SetParent(this);
                    list.Add(contentElement);
                    using (IEnumerator<IContentElement> enumerator2 = contentElement.GetContentElements().GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            IContentElement current2 = enumerator2.Current;
                            list.Add(current2);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Read-only property, but it returns the live list, so callers add or remove items on it
        /// directly.
        /// </summary>
        public IList<Item> Items
        {
            get => items;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public string ControlImplementation
        {
            get => controlImplementation;
            set => controlImplementation = value;
        }

        public string ID
        {
            get => iD;
            set => iD = value;
        }

        public string DefaultValue
        {
            get => defaultValue;
            set => defaultValue = value;
        }

        public string CurrentValue
        {
            get => currentValue;
            set => currentValue = value;
        }

        public bool IsDisabled
        {
            get => isDisabled;
            set => isDisabled = value;
        }

        public int MaximumLength
        {
            get => maximumLength;
            set => maximumLength = value;
        }

        public bool IsPrintable
        {
            get => isPrintable;
            set => isPrintable = value;
        }

        public bool IsReadOnly
        {
            get => isReadOnly;
            set => isReadOnly = value;
        }

        public int TabIndex
        {
            get => tabIndex;
            set => tabIndex = value;
        }

        public bool EnableTabbingNavigation
        {
            get => enableTabbingNavigation;
            set => enableTabbingNavigation = value;
        }

        public string Title
        {
            get => title;
            set => title = value;
        }

        public string DataField
        {
            get => dataField;
            set => dataField = value;
        }

        public bool EnableAutoComplete
        {
            get => enableAutoComplete;
            set => enableAutoComplete = value;
        }

        public bool IsDropDown
        {
            get => isDropDown;
            set => isDropDown = value;
        }

        public int Size
        {
            get => size;
            set => size = value;
        }

        public bool ConvertEmptyToNull
        {
            get => convertEmptyToNull;
            set => convertEmptyToNull = value;
        }

        public string Source
        {
            get => source;
            set => source = value;
        }

        public ListSourceType SourceType
        {
            get => sourceType;
            set => sourceType = value;
        }

        /// <summary>
        /// Value fields are copied as they are; strings are immutable, so sharing them is harmless.
        /// The inherited properties and eventListeners and the items are each copied entry by entry
        /// through their own Clone, so changing one list in the copy does not affect the original.
        /// </summary>
        public ComboBox Clone()
        {
            ComboBox comboBox = new ComboBox();
            comboBox.name = name;
            comboBox.controlImplementation = controlImplementation;
            comboBox.iD = iD;
            comboBox.defaultValue = defaultValue;
            comboBox.currentValue = currentValue;
            comboBox.isDisabled = isDisabled;
            comboBox.maximumLength = maximumLength;
            comboBox.isPrintable = isPrintable;
            comboBox.isReadOnly = isReadOnly;
            comboBox.tabIndex = tabIndex;
            comboBox.enableTabbingNavigation = enableTabbingNavigation;
            comboBox.title = title;
            comboBox.dataField = dataField;
            comboBox.enableAutoComplete = enableAutoComplete;
            comboBox.isDropDown = isDropDown;
            comboBox.size = size;
            comboBox.convertEmptyToNull = convertEmptyToNull;
            comboBox.source = source;
            comboBox.sourceType = sourceType;
            using (IEnumerator<FormProperty> enumerator = properties.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FormProperty current = enumerator.Current;
                    comboBox.properties.Add(current.Clone());
                }
            }

            using (IEnumerator<IEventListener> enumerator2 = eventListeners.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    IEventListener current2 = enumerator2.Current;
                    comboBox.eventListeners.Add(current2.Clone());
                }
            }

            using (IEnumerator<Item> enumerator3 = items.GetEnumerator())
            {
                while (enumerator3.MoveNext())
                {
                    Item current3 = enumerator3.Current;
                    comboBox.items.Add(current3.Clone());
                }
            }

            return comboBox;
        }

        /// <summary>
        /// Lets code that holds only a Control get a typed deep copy through the base class.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Produces the element as a markup string with a fixed attribute order. Each attribute
        /// ends in a space, so Name "Box" with MaximumLength 10 and nothing else gives
        /// `&lt;form:combobox form:name="Box" form:max-length="10" &gt;` and then the children, and
        /// with no attributes at all the start tag is `&lt;form:combobox &gt;`.
        /// </summary>
        public override string ToString()
        {
            string text = "";
            // String attributes go through XmlEncoder.Encode. Integers and the enum are written
            // without encoding because their text comes from number formatting or EnumConverter.
            if (name != null)
            {
                text = text + "form:name=\"" + XmlEncoder.Encode(name) + "\" ";
            }

            if (controlImplementation != null)
            {
                text = text + "form:control-implementation=\"" + XmlEncoder.Encode(controlImplementation) + "\" ";
            }

            if (iD != null)
            {
                text = text + "form:id=\"" + XmlEncoder.Encode(iD) + "\" ";
            }

            if (defaultValue != null)
            {
                text = text + "form:default-value=\"" + XmlEncoder.Encode(defaultValue) + "\" ";
            }

            if (currentValue != null)
            {
                text = text + "form:current-value=\"" + XmlEncoder.Encode(currentValue) + "\" ";
            }

            // Flags are written only when true. A value parsed as "false" is therefore dropped
            // rather than written back.
            if (isDisabled)
            {
                text += "form:disabled=\"true\" ";
            }

            if (maximumLength > -1)
            {
                text = text + "form:max-length=\"" + maximumLength + "\" ";
            }

            if (isPrintable)
            {
                text += "form:printable=\"true\" ";
            }

            if (isReadOnly)
            {
                text += "form:readonly=\"true\" ";
            }

            if (tabIndex > -1)
            {
                text = text + "form:tab-index=\"" + tabIndex + "\" ";
            }

            if (enableTabbingNavigation)
            {
                text += "form:tab-stop=\"true\" ";
            }

            if (title != null)
            {
                text = text + "form:title=\"" + XmlEncoder.Encode(title) + "\" ";
            }

            if (dataField != null)
            {
                text = text + "form:data-field=\"" + XmlEncoder.Encode(dataField) + "\" ";
            }

            if (enableAutoComplete)
            {
                text += "form:auto-complete=\"true\" ";
            }

            if (isDropDown)
            {
                text += "form:dropdown=\"true\" ";
            }

            if (size > -1)
            {
                text = text + "form:size=\"" + size + "\" ";
            }

            if (convertEmptyToNull)
            {
                text += "form:convert-empty-to-null=\"true\" ";
            }

            if (source != null)
            {
                text = text + "form:source=\"" + XmlEncoder.Encode(source) + "\" ";
            }

            if (sourceType != ListSourceType.None)
            {
                text = text + "form:source-type=\"" + EnumConverter.ToString(sourceType) + "\" ";
            }

            string text2 = "<form:combobox " + text + ">";
            // Children appear in this order: properties, then event listeners, then items. Each
            // child writes itself through its own ToString, and the wrapper elements are added
            // only when the list is non-empty.
            if (properties.Count > 0)
            {
                text2 += "<form:properties>";
                for (int i = 0; i < properties.Count; i++)
                {
                    text2 += properties[i];
                }

                text2 += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                // Event listeners are wrapped in script:event-listeners here, while Parse accepts
                // the wrapper only in the office namespace.
                text2 += "<script:event-listeners>";
                for (int j = 0; j < eventListeners.Count; j++)
                {
                    text2 += eventListeners[j];
                }

                text2 += "</script:event-listeners>";
            }

            // Items are written bare, without a wrapper, matching the listitem children that Parse
            // reads directly under the combobox.
            for (int k = 0; k < items.Count; k++)
            {
                text2 += items[k];
            }

            text2 += "</form:combobox>";
            return text2;
        }
    }
}
