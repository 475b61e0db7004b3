/*
 * Maps one ODF form element to an object and back: the internal constructor reads its attributes
 * and child elements from a shared XML reader, and ToString writes the same data back out as
 * markup. Parsing walks forward through the reader until it reaches this form's end tag. Each
 * child control is handed the same reader and collected in document order, and nested forms are
 * parsed the same way. After construction, the public properties and the live lists let callers
 * edit the form. GetContentElements flattens the tree and sets each child's parent, and Clone
 * copies the whole subtree.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
    public class Form : IOfficeFormsContent, IContentElement, IFormContent
    {
        private string name;
        private string controlImplementation;
        private string action;
        private string targetFrame;
        private string method;
        private string encodingType;
        /// <summary>
        /// Allow-deletes, allow-inserts and allow-updates default to true. ToString writes them
        /// only when they are false, so a form that never changes them writes none of the three.
        /// </summary>
        private bool allowDeletes = true;
        private bool allowInserts = true;
        private bool allowUpdates = true;
        /// <summary>
        /// Apply-filter, escape-processing and ignore-result default to false. ToString writes them
        /// only when they are true.
        /// </summary>
        private bool applyFilter;
        /// <summary>
        /// Stays at the enum's default unless it is parsed or set. ToString skips it while it
        /// equals CommandType.NotSet, and it treats navigationMode and tabCycle the same way.
        /// </summary>
        private CommandType commandType;
        private string command;
        private string dataSource;
        private string masterFields;
        private string detailFields;
        private bool escapeProcessing;
        private string filter;
        private bool ignoreResult;
        private NavigationMode navigationMode;
        private string order;
        private TabCycle tabCycle;
        /// <summary>
        /// Filled from the href of a form:connection-resource child element, not from an attribute
        /// of the form element itself.
        /// </summary>
        private string connectionResource;

        /// <summary>
        /// Holds child controls and nested forms in the order they appeared in the document.
        /// ToString writes them last, after properties, event listeners and the connection
        /// resource.
        /// </summary>
        private IList<IFormContent> content = new List<IFormContent>();
        private IList<FormProperty> properties = new List<FormProperty>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();

        /// <summary>
        /// Set only through IContentElement.SetParent. GetContentElements on the enclosing element
        /// is one caller that sets it. Stays null for a form built by hand or made by Clone.
        /// </summary>
        private IContentElement parent;

        /// <summary>
        /// Builds an empty form with the field defaults: the three allow flags true, the other
        /// flags false, and the lists empty.
        /// </summary>
        public Form()
        {

        }

        /// <summary>
        /// The reader must be positioned on the form:form start element, because Parse reads
        /// attributes from the current node before moving forward.
        /// </summary>
        internal Form(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes first, while the reader still sits on the start element. It then
        /// advances node by node, dispatching each recognised child. It stops on this form's end
        /// tag, or on the start tag itself if the element is empty, and leaves the reader there.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // These two locals drive the final end-of-form test. The properties end test also uses
            // ns.
            string node = "form";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // The action target is stored from the xlink:href attribute. ToString writes it back
            // together with xlink:type="simple".
            action = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            // Unlike the other form attributes, target-frame is looked up in the office namespace
            // rather than the form namespace.
            targetFrame = reader.XmlReader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            method = reader.XmlReader.GetAttribute("method", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            encodingType = reader.XmlReader.GetAttribute("enctype", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // These locals shadow the fields of the same name, which is why the assignments below
            // use this. They hold raw text until it is checked and converted.
            string allowDeletes = reader.XmlReader.GetAttribute("allow-deletes", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string allowInserts = reader.XmlReader.GetAttribute("allow-inserts", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string allowUpdates = reader.XmlReader.GetAttribute("allow-updates", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            string applyFilter = reader.XmlReader.GetAttribute("apply-filter", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string commandType = reader.XmlReader.GetAttribute("command-type", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            command = reader.XmlReader.GetAttribute("command", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            dataSource = reader.XmlReader.GetAttribute("datasource", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            masterFields = reader.XmlReader.GetAttribute("master-fields", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            detailFields = reader.XmlReader.GetAttribute("detail-fields", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string escapeProcessing = reader.XmlReader.GetAttribute("escape-processing", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            filter = reader.XmlReader.GetAttribute("filter", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string ignoreResult = reader.XmlReader.GetAttribute("ignore-result", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string navigationMode = reader.XmlReader.GetAttribute("navigation-mode", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            order = reader.XmlReader.GetAttribute("order", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string tabCycle = reader.XmlReader.GetAttribute("tab-cycle", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // A missing attribute gives null and an empty one gives "". Both leave the field at
            // its default, so allow-deletes="" keeps the value true.
            if (allowDeletes != null && allowDeletes.Length > 0)
            {
                this.allowDeletes = Util.ParseBoolean(allowDeletes);
            }

            if (allowInserts != null && allowInserts.Length > 0)
            {
                this.allowInserts = Util.ParseBoolean(allowInserts);
            }

            if (allowUpdates != null && allowUpdates.Length > 0)
            {
                this.allowUpdates = Util.ParseBoolean(allowUpdates);
            }

            if (applyFilter != null && applyFilter.Length > 0)
            {
                this.applyFilter = Util.ParseBoolean(applyFilter);
            }

            if (commandType != null && commandType.Length > 0)
            {
                // EnumUtil.ParseCommandType is used here in the string-to-enum direction. ToString
                // calls an overload going the other way.
                this.commandType = EnumUtil.ParseCommandType(commandType);
            }

            if (escapeProcessing != null && escapeProcessing.Length > 0)
            {
                this.escapeProcessing = Util.ParseBoolean(escapeProcessing);
            }

            if (ignoreResult != null && ignoreResult.Length > 0)
            {
                this.ignoreResult = Util.ParseBoolean(ignoreResult);
            }

            if (navigationMode != null && navigationMode.Length > 0)
            {
                this.navigationMode = EnumUtil.ParseNavigationMode(navigationMode);
            }

            if (tabCycle != null && tabCycle.Length > 0)
            {
                this.tabCycle = EnumUtil.ParseTabCycle(tabCycle);
            }

            // On the first pass the reader is still on this form's own start tag. Without this
            // flag the nested-form branch would match it and recurse forever.
            bool isStartNode = true;

            while (true)
            {
                // A form:form start tag found after the first pass is a nested form. It is parsed
                // recursively on the same reader and stored in content like any other control.
                if (!isStartNode && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "form" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Form item = new Form(reader);
                    content.Add(item);

                    // The nested form leaves the reader on its own end tag; step past it so the
                    // end check below does not take it for this form's end.
                    reader.XmlReader.Read();
                    continue;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    // Each control constructor receives the shared reader positioned on its start
                    // tag. After it returns, control drops to the end-of-form test and the Read at
                    // the bottom of the loop.
                    TextField item = new TextField(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textarea" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    TextArea item = new TextArea(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "password" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Password item = new Password(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "file" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    File item = new File(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formatted-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    FormattedText item = new FormattedText(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Number item = new Number(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    // This is not System.DateTime. Types in the enclosing namespaces are found
                    // before those imported by using System, so the name resolves to the forms
                    // type that takes a reader.
                    DateTime item = new DateTime(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fixed-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    FixedText item = new FixedText(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "combobox" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    ComboBox item = new ComboBox(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "listbox" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    ListBox item = new ListBox(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "button" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Button item = new Button(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Image item = new Image(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "checkbox" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    CheckBox item = new CheckBox(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "radio" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    RadioButton item = new RadioButton(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Frame item = new Frame(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "image-frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    ImageFrame item = new ImageFrame(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hidden" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Hidden item = new Hidden(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grid" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    Grid item = new Grid(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "value-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    ValueRange item = new ValueRange(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "generic-control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    GenericControl item = new GenericControl(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connection-resource" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    // Only the link is kept. If the element appears more than once, the last href
                    // read wins.
                    connectionResource = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                {
                    // Consumes the whole properties block here. Each property start tag becomes a
                    // FormProperty, and the loop stops on the properties end tag or on an empty
                    // properties element.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
                        {
                            FormProperty item = new FormProperty(reader);
                            properties.Add(item);
                        }

                        // This test runs after the property check, so an empty form:properties
                        // element ends the loop on its first pass without reading further.
                        if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Works the same way as the properties loop, but the container is in the
                    // office namespace and the listeners are script:event-listener elements. Each
                    // becomes a ScriptEventListener.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener item = new ScriptEventListener(reader);
                            eventListeners.Add(item);
                        }

                        // Exits on the event-listeners end tag or on an empty container. The outer
                        // loop then reads past it.
                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Ends parsing when the reader sits on this form's end tag, or on its start tag if
                // the form is written as an empty element. A nested form's end tag never reaches
                // this test, because that branch reads past it and continues.
                if (reader.XmlReader.LocalName == node && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves one node forward. Clearing the flag afterwards means only the very first
                // node is treated as this form's own start tag.
                reader.XmlReader.Read();
                isStartNode = false;
            }
        }        

        /// <summary>
        /// Returns a new flat list in pre-order. For a form holding a TextField and a nested form
        /// that contains a Button, the result is TextField, nested form, Button.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach(IContentElement element in content)
            {
                // Sets each direct child's parent as a side effect of the call. Deeper descendants
                // are reached through the child's own GetContentElements.
                element.SetParent(this);
                contentElements.Add(element);

                // The child's descendants are appended right after the child itself, which keeps
                // document order.
                foreach(IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Implemented explicitly, so callers can only set the parent through an IContentElement
        /// reference, not through a Form reference.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Returns the live list rather than a copy. Adding to or removing from it changes what
        /// ToString writes and what GetContentElements returns.
        /// </summary>
        public IList<IFormContent> Content
        {
            get
            {
                return content;
            }            
        }

        /// <summary>
        /// Also a live list. ToString wraps its entries in form:properties only when it is
        /// non-empty.
        /// </summary>
        public IList<FormProperty> Properties
        {
            get
            {
                return properties;
            }            
        }

        /// <summary>
        /// Also a live list. Entries are written inside office:event-listeners only when there is
        /// at least one.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }            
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

        public string Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        public string TargetFrame
        {
            get
            {
                return targetFrame;
            }
            set
            {
                targetFrame = value;
            }
        }

        public string Method
        {
            get
            {
                return method;
            }
            set
            {
                method = value;
            }
        }

        public string EncodingType
        {
            get
            {
                return encodingType;
            }
            set
            {
                encodingType = value;
            }
        }

        /// <summary>
        /// Defaults to true. Setting it to false is what makes ToString emit allow-deletes="false",
        /// and AllowInserts and AllowUpdates behave the same way.
        /// </summary>
        public bool AllowDeletes
        {
            get
            {
                return allowDeletes;
            }
            set
            {
                allowDeletes = value;
            }
        }

        public bool AllowInserts
        {
            get
            {
                return allowInserts;
            }
            set
            {
                allowInserts = value;
            }
        }

        public bool AllowUpdates
        {
            get
            {
                return allowUpdates;
            }
            set
            {
                allowUpdates = value;
            }
        }

        public bool ApplyFilter
        {
            get
            {
                return applyFilter;
            }
            set
            {
                applyFilter = value;
            }
        }

        public CommandType CommandType
        {
            get
            {
                return commandType;
            }
            set
            {
                commandType = value;
            }
        }

        public string Command
        {
            get
            {
                return command;
            }
            set
            {
                command = value;
            }
        }

        public string DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
            }
        }

        public string MasterFields
        {
            get
            {
                return masterFields;
            }
            set
            {
                masterFields = value;
            }
        }

        public string DetailFields
        {
            get
            {
                return detailFields;
            }
            set
            {
                detailFields = value;
            }
        }

        public bool EscapeProcessing
        {
            get
            {
                return escapeProcessing;
            }
            set
            {
                escapeProcessing = value;
            }
        }

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }

        public bool IgnoreResult
        {
            get
            {
                return ignoreResult;
            }
            set
            {
                ignoreResult = value;
            }
        }

        public NavigationMode NavigationMode
        {
            get
            {
                return navigationMode;
            }
            set
            {
                navigationMode = value;
            }
        }

        public string Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        public TabCycle TabCycle
        {
            get
            {
                return tabCycle;
            }
            set
            {
                tabCycle = value;
            }
        }

        /// <summary>
        /// Written as a separate child element rather than an attribute. A null value means no
        /// connection-resource element is written.
        /// </summary>
        public string ConnectionResource
        {
            get
            {
                return connectionResource;
            }
            set
            {
                connectionResource = value;
            }
        }

        /// <summary>
        /// Makes a deep copy. Scalar fields are assigned, and each content item, event listener and
        /// property is copied through its own Clone, so editing the copy's lists leaves this form
        /// untouched.
        /// </summary>
        public Form Clone()
        {
            Form copy = new Form();

            copy.action = action;
            copy.allowDeletes = allowDeletes;
            copy.allowInserts = allowInserts;
            copy.allowUpdates = allowUpdates;
            copy.applyFilter = applyFilter;
            copy.command = command;
            copy.commandType = commandType;
            copy.connectionResource = connectionResource;

            foreach (IFormContent content in this.content)
            {
                // Each item in content is copied with IFormContent.Clone. A nested form inside is
                // therefore deep-copied recursively through this same method.
                copy.content.Add(content.Clone());
            }

            copy.controlImplementation = controlImplementation;
            copy.dataSource = dataSource;
            copy.detailFields = detailFields;
            copy.encodingType = encodingType;
            copy.escapeProcessing = escapeProcessing;

            foreach (IEventListener eventListener in eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            copy.filter = filter;
            copy.ignoreResult = ignoreResult;
            copy.masterFields = masterFields;
            copy.method = method;
            copy.name = name;
            copy.navigationMode = navigationMode;
            copy.order = order;

            foreach (FormProperty property in properties)
            {
                copy.properties.Add(property.Clone());
            }

            copy.tabCycle = tabCycle;
            copy.targetFrame = targetFrame;

            // The copy's parent is never assigned, so it stays null until something calls
            // SetParent on it.
            return copy;
        }

        /// <summary>
        /// The explicit interface versions both forward to the public Clone, so every path yields a
        /// full Form copy.
        /// </summary>
        IOfficeFormsContent IOfficeFormsContent.Clone()
        {
            return Clone(); 
        }

        IFormContent IFormContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the form:form element as a string. The form:, office: and xlink: prefixes are
        /// used here without namespace declarations.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // A null value means the attribute is left out, but an empty string is still written.
            // For name, form:name="" results.
            if (name != null)
            {
                attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            // Action is written only when it is non-empty, along with xlink:type="simple". Parsing
            // an empty href and writing the form again therefore drops it.
            if (action != null && action.Length > 0)
            {
                attributes += " xlink:type=\"simple\"";
                attributes += " xlink:href=\"" + Util.EncodeEscapeCharacters(action) + "\"";
            }

            if (targetFrame != null)
            {
                attributes += " office:target-frame=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
            }

            if (method != null)
            {
                attributes += " form:method=\"" + Util.EncodeEscapeCharacters(method) + "\"";
            }

            if (encodingType != null)
            {
                attributes += " form:enctype=\"" + Util.EncodeEscapeCharacters(encodingType) + "\"";
            }

            // Round trip example: allow-deletes="false" parses to false and is written back. If
            // the attribute is absent, the value stays true and nothing is written.
            if (allowDeletes == false)
            {
                attributes += " form:allow-deletes=\"false\"";
            }

            if (allowInserts == false)
            {
                attributes += " form:allow-inserts=\"false\"";
            }

            if (allowUpdates == false)
            {
                attributes += " form:allow-updates=\"false\"";
            }

            if (applyFilter)
            {
                attributes += " form:apply-filter=\"true\"";
            }

            // This is the enum-to-string overload of ParseCommandType, the reverse of the call
            // used in Parse.
            if (commandType != CommandType.NotSet)
            {
                attributes += " form:command-type=\"" + EnumUtil.ParseCommandType(commandType) + "\"";
            }

            if (command != null)
            {
                attributes += " form:command=\"" + Util.EncodeEscapeCharacters(command) + "\"";
            }

            if (dataSource != null)
            {
                attributes += " form:datasource=\"" + Util.EncodeEscapeCharacters(dataSource) + "\"";
            }

            if (masterFields != null)
            {
                attributes += " form:master-fields=\"" + Util.EncodeEscapeCharacters(masterFields) + "\"";
            }

            if (detailFields != null)
            {
                attributes += " form:detail-fields=\"" + Util.EncodeEscapeCharacters(detailFields) + "\"";
            }

            if (escapeProcessing)
            {
                attributes += " form:escape-processing=\"true\"";
            }

            if (filter != null)
            {
                attributes += " form:filter=\"" + Util.EncodeEscapeCharacters(filter) + "\"";
            }

            if (ignoreResult)
            {
                attributes += " form:ignore-result=\"true\"";
            }

            if (navigationMode != NavigationMode.NotSet)
            {
                attributes += " form:navigation-mode=\"" + EnumUtil.ParseNavigationMode(navigationMode) + "\"";
            }

            if (order != null)
            {
                attributes += " form:order=\"" + Util.EncodeEscapeCharacters(order) + "\"";
            }

            if (tabCycle != TabCycle.NotSet)
            {
                attributes += " form:tab-cycle=\"" + EnumUtil.ParseTabCycle(tabCycle) + "\"";
            }            

            // The start tag is always written in full, with no self-closing form, even when the
            // form has no children.
            string value = "<form:form" + attributes + ">";

            // Properties are written first, each through its own ToString, which keeps the same
            // order in which Parse expects the children.
            if (properties.Count > 0)
            {
                value += "<form:properties>";

                for (int i = 0; i < properties.Count; i++)
                {
                    value += properties[i].ToString();
                }

                value += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                value += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    value += eventListeners[i].ToString();
                }

                value += "</office:event-listeners>";
            }

            // Written as a self-closing child after the event listeners and before the controls.
            // Its value is escaped like the other strings.
            if (connectionResource != null)
            {
                value += "<form:connection-resource xlink:href=\"" + Util.EncodeEscapeCharacters(connectionResource) + "\"/>";
            }

            // Controls and nested forms go last, in list order. A nested form recurses through
            // this same ToString.
            for (int i = 0; i < content.Count; i++)
            {
                value += content[i].ToString();
            }

            value += "</form:form>";
            
            return value;
        }
    }
}
