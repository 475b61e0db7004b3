/*
 * Models an OpenDocument form:form element. It can be filled from an XML reader, edited through
 * its properties, deep-copied, and written back out as XML text. Parse reads the form's attributes
 * first, then walks forward through the child nodes until the form's closing tag, sorting controls
 * into content, property elements into properties and script listeners into eventListeners, and
 * keeping only the href of a connection-resource child. ToString writes an attribute only when its
 * value is set, then writes properties, listeners, the connection resource and the controls, in
 * that order. GetContentElements flattens the control tree and, as a side effect, makes this form
 * the parent of each direct control. The tab cycle is never read by Parse; it is only set through
 * its property.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
	public class Form : IOfficeFormsContent, IContentElement, IFormContent
	{
		/// <summary>
		/// String attributes stay null when absent; ToString uses null to mean "leave the attribute
		/// out".
		/// </summary>
		string name;
		string controlImplementation;
		string action;
		string targetFrame;
		string method;
		string encodingType;
		/// <summary>
		/// The flags default to false, and ToString writes them only when true, so a parsed "false"
		/// and a missing attribute give the same output.
		/// </summary>
		bool allowDeletes;
		bool allowInserts;
		bool allowUpdates;
		bool applyFilter;
		/// <summary>
		/// None marks "not set": Parse keeps it when the attribute is absent or empty, and ToString
		/// omits the attribute for it.
		/// </summary>
		CommandType commandType = CommandType.None;
		string command;
		string dataSource;
		string masterFields;
		string detailFields;
		bool escapeProcessing;
		string filter;
		bool ignoreResult;
		NavigationMode navigationMode = NavigationMode.None;
		string order;
		TabCycle tabCycle = TabCycle.None;
		/// <summary>
		/// Comes from the xlink:href of a form:connection-resource child element, not from an
		/// attribute of the form element itself.
		/// </summary>
		string connectionResource;

		/// <summary>
		/// Controls in document order; ToString writes them back in this same order, after
		/// properties, listeners and the connection resource.
		/// </summary>
		IList<IFormContent> content = new List<IFormContent>();
		IList<FormProperty> properties = new List<FormProperty>();
		IList<IEventListener> eventListeners = new List<IEventListener>();
		/// <summary>
		/// Stays null until some containing element calls IContentElement.SetParent on this form;
		/// Clone does not copy it.
		/// </summary>
		IContentElement parent=null;

		public Form()
		{

		}

		/// <summary>
		/// The reader must already sit on the form:form start element, because Parse reads
		/// attributes from the current node.
		/// </summary>
		internal Form(ElementReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read before the loop moves the reader, since calling Read() leaves the
		/// element and its attributes can no longer be reached.
		/// </summary>
		internal void Parse(ElementReader reader)
		{
			// GetAttribute returns null when the attribute is missing, which leaves the field
			// unset for output.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			// The submit target is stored in the XLink href attribute, not in the form namespace.
			action = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
			// Target frame lives in the office namespace, unlike the other form attributes.
			targetFrame = reader.XmlReader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			method = reader.XmlReader.GetAttribute("method", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			encodingType = reader.XmlReader.GetAttribute("enctype", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			command = reader.XmlReader.GetAttribute("command", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			dataSource = reader.XmlReader.GetAttribute("datasource", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			masterFields = reader.XmlReader.GetAttribute("master-fields", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			detailFields = reader.XmlReader.GetAttribute("detail-fields", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			filter = reader.XmlReader.GetAttribute("filter", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			order = reader.XmlReader.GetAttribute("order", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			String allowDeletesString = reader.XmlReader.GetAttribute("allow-deletes", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String allowInsertsString = reader.XmlReader.GetAttribute("allow-inserts", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String allowUpdatesString = reader.XmlReader.GetAttribute("allow-updates", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String applyFilterString = reader.XmlReader.GetAttribute("apply-filter", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String commandTypeString = reader.XmlReader.GetAttribute("command-type", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String escapeProcessingString = reader.XmlReader.GetAttribute("escape-processing", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String ignoreResultString = reader.XmlReader.GetAttribute("ignore-result", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			String navigationModeString = reader.XmlReader.GetAttribute("navigation-mode", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");


			// Missing or empty values keep the field defaults (false, or None for the enums), so
			// only non-empty text reaches the converters.
			if (allowDeletesString != null && allowDeletesString.Length > 0)
			{
				allowDeletes = ValueConverter2.ParseBoolean(allowDeletesString);
			}

			if (allowInsertsString != null && allowInsertsString.Length > 0)
			{
				allowInserts = ValueConverter2.ParseBoolean(allowInsertsString);
			}

			if (allowUpdatesString != null && allowUpdatesString.Length > 0)
			{
				allowUpdates = ValueConverter2.ParseBoolean(allowUpdatesString);
			}

			if (applyFilterString != null && applyFilterString.Length > 0)
			{
				applyFilter = ValueConverter2.ParseBoolean(applyFilterString);
			}

			if (commandTypeString != null && commandTypeString.Length > 0)
			{
				commandType = EnumConverter3.ParseCommandType(commandTypeString);
			}

			if (escapeProcessingString != null && escapeProcessingString.Length > 0)
			{
				escapeProcessing = ValueConverter2.ParseBoolean(escapeProcessingString);
			}

			if (ignoreResultString != null && ignoreResultString.Length > 0)
			{
				ignoreResult = ValueConverter2.ParseBoolean(ignoreResultString);
			}

			if (navigationModeString != null && navigationModeString.Length > 0)
			{
				navigationMode = EnumConverter3.ParseNavigationMode(navigationModeString);
			}

			// Each pass handles the current node, then checks for the end of the form, then
			// advances. On the first pass the reader is still on the form start tag, which matches
			// no branch and is not an end, so reading simply moves on.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// Each control type is built from the same shared reader, starting at its own
					// start element.
					TextField element = new TextField(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textarea" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					TextArea element = new TextArea(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "password" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Password element = new Password(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "file" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					File element = new File(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formatted-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					FormattedText element = new FormattedText(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Number element = new Number(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// DateTime here is the control type found in this namespace, which takes
					// precedence over System.DateTime; System.DateTime has no constructor taking
					// an ElementReader.
					DateTime element = new DateTime(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fixed-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					FixedText element = new FixedText(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "combobox" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					ComboBox element = new ComboBox(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "listbox" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					ListBox element = new ListBox(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "button" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Button element = new Button(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Image element = new Image(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "checkbox" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					CheckBox element = new CheckBox(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "radio" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					RadioButton element = new RadioButton(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Frame element = new Frame(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "image-frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					ImageFrame element = new ImageFrame(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hidden" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Hidden element = new Hidden(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grid" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					Grid element = new Grid(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "value-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					ValueRange element = new ValueRange(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "generic-control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					GenericControl element = new GenericControl(reader);
					content.Add(element);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connection-resource" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{

					// No content object is created for this element; if it appears more than once,
					// the last href wins.
					connectionResource = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{

					// Reads forward until the end of the properties block, turning each
					// form:property start element into a FormProperty.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							FormProperty element = new FormProperty(reader);
							properties.Add(element);
						}

						// IsEmptyElement covers a self-closing <form:properties/>, which has no
						// end tag; without it the loop would read past the block. On the first
						// pass the reader is on the properties start tag itself, so an empty block
						// exits at once.
						if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
				{

					// Same pattern as the properties block, but in the script namespace,
					// collecting script:event-listener elements.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener element = new ScriptEventListener(reader);
							eventListeners.Add(element);
						}

						if (reader.XmlReader.LocalName == "listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				// Checked after the child branches so that the closing tag is seen whatever branch
				// ran; the IsEmptyElement case stops parsing at once for a self-closing <form:form
				// .../> with no children.
				if (reader.XmlReader.LocalName == "form" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a new flat list on each call: each direct control comes first, followed by
		/// whatever that control's own GetContentElements returns. For example, controls [P, Q]
		/// where P returns [A, B] give [P, A, B, Q]. Properties and listeners are not included.
		/// </summary>
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IFormContent item in content)
			{
				// Every item in content must also implement IContentElement, or this cast throws
				// InvalidCastException.
				contentElements.Add((IContentElement)item);
				((IContentElement)item).SetParent(this);

				// Assumes a control's GetContentElements already covers its nested levels, so no
				// further recursion happens here.
				foreach (IContentElement childItem in ((IContentElement)item).GetContentElements())
				{
					contentElements.Add(childItem);
				}                
			}

			return contentElements;
		}


		public IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Explicit implementation, so the parent can only be assigned through an IContentElement
		/// reference, as GetContentElements does for child controls.
		/// </summary>
		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}


		/// <summary>
		/// Produces an independent form: scalar fields are copied, and every control, listener and
		/// property is cloned through its own Clone, so editing the copy's lists leaves this form
		/// unchanged. The copy's parent stays null.
		/// </summary>
		public Form Clone()
		{
			Form copy = new Form();

			copy.allowDeletes = allowDeletes;
			copy.allowInserts = allowInserts;
			copy.allowUpdates = allowUpdates;
			copy.applyFilter = applyFilter;
			copy.commandType = commandType;
			copy.connectionResource = connectionResource;

			foreach(IFormContent item in content)
			{
				copy.content.Add(item.Clone());
			}

			copy.action = action;
			copy.command = command;
			copy.controlImplementation = controlImplementation;
			copy.dataSource = dataSource;
			copy.detailFields = detailFields;
			copy.encodingType = encodingType;
			copy.escapeProcessing = escapeProcessing;

			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}

			copy.filter = filter;
			copy.ignoreResult = ignoreResult;
			copy.masterFields = masterFields;
			copy.method = method;
			copy.name = name;
			copy.navigationMode = navigationMode;
			copy.order = order;

			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}

			copy.tabCycle = tabCycle;
			copy.targetFrame = targetFrame;

			return copy;
		}
		/// <summary>
		/// Both interface Clone methods forward to the public Clone, so the same deep copy comes
		/// back whichever interface is used.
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
		/// Builds the XML by string concatenation using the fixed prefixes form:, xlink:, office:
		/// and script:, with no namespace declarations, so the output relies on the surrounding
		/// document declaring those prefixes. For example, a form with only allowInserts set to
		/// true yields &lt;form:form form:allow-inserts="true"&gt;&lt;/form:form&gt;.
		/// </summary>
		public override string ToString()
		{
			String str = "";

			if (name != null)
			{
				// Free-text values go through EscapeAttribute because they are placed inside
				// double-quoted attribute values.
				str += " form:name=\"" + ValueConverter2.EscapeAttribute(name) + "\"";
			}

			if (controlImplementation != null)
			{
				str += " form:control-implementation=\"" + ValueConverter2.EscapeAttribute(controlImplementation) + "\"";
			}

			if (action != null)
			{
				str += " xlink:href=\"" + ValueConverter2.EscapeAttribute(action) + "\"";
			}

			if (targetFrame != null)
			{
				str += " office:target-frame=\"" + ValueConverter2.EscapeAttribute(targetFrame) + "\"";
			}

			if (method != null)
			{
				str += " form:method=\"" + ValueConverter2.EscapeAttribute(method) + "\"";
			}

			if (encodingType != null)
			{
				str += " form:enctype=\"" + ValueConverter2.EscapeAttribute(encodingType) + "\"";
			}

			// False is never written; only true produces an attribute.
			if (allowDeletes)
			{
				str += " form:allow-deletes=\"true\"";
			}

			if (allowInserts)
			{
				str += " form:allow-inserts=\"true\"";
			}

			if (allowUpdates)
			{
				str += " form:allow-updates=\"true\"";
			}

			if (applyFilter)
			{
				str += " form:apply-filter=\"true\"";
			}

			// Enum values are turned into text by EnumConverter3 and are not escaped.
			if (commandType != CommandType.None)
			{
				str += " form:command-type=\"" + EnumConverter3.CommandTypeToString(commandType) + "\"";
			}

			if (command != null)
			{
				str += " form:command=\"" + ValueConverter2.EscapeAttribute(command) + "\"";
			}

			if (dataSource != null)
			{
				str += " form:datasource=\"" + ValueConverter2.EscapeAttribute(dataSource) + "\"";
			}

			if (masterFields != null)
			{
				str += " form:master-fields=\"" + ValueConverter2.EscapeAttribute(masterFields) + "\"";
			}

			if (detailFields != null)
			{
				str += " form:detail-fields=\"" + ValueConverter2.EscapeAttribute(detailFields) + "\"";
			}

			if (escapeProcessing)
			{
				str += " form:escape-processing=\"true\"";
			}

			if (filter != null)
			{
				str += " form:filter=\"" + ValueConverter2.EscapeAttribute(filter) + "\"";
			}

			if (ignoreResult)
			{
				str += " form:ignore-result=\"true\"";
			}

			if (navigationMode != NavigationMode.None)
			{
				str += " form:navigation-mode=\"" + EnumConverter3.NavigationModeToString(navigationMode) + "\"";
			}

			if (order != null)
			{
				str += " form:order=\"" + ValueConverter2.EscapeAttribute(order) + "\"";
			}

			if (tabCycle != TabCycle.None)
			{
				str += " form:tab-cycle=\"" + EnumConverter3.TabCycleToString(tabCycle) + "\"";
			}

			// Always writes an explicit start and end tag, even when the form has no children.
			String str2 = "<form:form" + str + ">";

			// The wrapper is written only when there is at least one property, so an empty
			// <form:properties/> from the input is dropped on output.
			if (properties.Count > 0)
			{
				str2 += "<form:properties>";

				for (int i = 0; i < properties.Count; i++)
				{
					str2 += properties[i].ToString();
				}

				str2 += "</form:properties>";
			}

			if (eventListeners.Count > 0)
			{
				str2 += "<script:listeners>";

				for (int i = 0; i < eventListeners.Count; i++)
				{
					str2 += eventListeners[i].ToString();
				}

				str2 += "</script:listeners>";
			}

			// Written as a self-closing child element, placed before the controls.
			if (connectionResource != null)
			{
				str2 += "<form:connection-resource xlink:href=\"" + ValueConverter2.EscapeAttribute(connectionResource) + "\" />";
			}

			// Each control writes itself through its own ToString.
			for (int i = 0; i < content.Count; i++)
			{
				str2 += content[i].ToString();
			}

			str2 += "</form:form>";

			return str2;
		}

		/// <summary>
		/// Returns the live list, not a copy; items added here must also implement IContentElement
		/// for GetContentElements to work.
		/// </summary>
		public IList<IFormContent> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// Live list; its entries are written inside form:properties.
		/// </summary>
		public IList<FormProperty> Properties
		{
			get
			{
				return properties;
			}
		}

		/// <summary>
		/// Live list; its entries are written inside script:listeners.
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

		/// <summary>
		/// Written as the form's xlink:href attribute.
		/// </summary>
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

		/// <summary>
		/// Setting None removes form:command-type from the output.
		/// </summary>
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

		/// <summary>
		/// Setting None removes form:navigation-mode from the output.
		/// </summary>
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

		/// <summary>
		/// Parse never fills this, so a value is only written if it is set here or copied by Clone;
		/// None omits form:tab-cycle.
		/// </summary>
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
		/// Setting null drops the form:connection-resource child from the output.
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
	}
}
