/*
 * Models a form grid control: it reads one grid element's attributes and its child properties,
 * event listeners and columns from a positioned XML reader, keeps them in fields, and writes them
 * back out as a form:grid XML string. Parse runs from the internal constructor while the reader
 * sits on the grid start tag, so the attributes are read before any Read call moves the reader.
 * Clone builds a deep copy of the three child lists. ToString reserves an XML id through the
 * shared SharedObjects instance and stores it back into the id field before it emits the
 * attributes.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
	/// <summary>
	/// The properties and eventListeners lists used here are not declared in this class and come
	/// from the Control base; columns belongs to the grid and is handed out live through Columns.
	/// </summary>
	public class Grid : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		private string defaultValue;
		private bool isDisabled;
		/// <summary>
		/// Nullable so that an absent printable attribute stays absent on output; null means not
		/// stated, which is different from false.
		/// </summary>
		private bool? isPrintable;
		private string title;
		private bool enableTabbingNavigation;
		/// <summary>
		/// A value of -1 marks an unset tab index; ToString writes form:tab-index only for values
		/// above -1, so a tab index of 0 is written.
		/// </summary>
		private int tabIndex = -1;
		/// <summary>
		/// Filled in document order by Parse, and written after the properties and event listeners
		/// in ToString.
		/// </summary>
		private IList<FormColumn> columns = new List<FormColumn>();

		/// <summary>
		/// Creates an empty grid for building in code: every flag is false, isPrintable is null,
		/// tabIndex is -1 and the lists are empty.
		/// </summary>
		public Grid()
		{
		}

		/// <summary>
		/// Expects the reader on the form:grid start element; Parse leaves it on the grid end tag,
		/// or on the grid element itself when that element is empty.
		/// </summary>
		internal Grid(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "grid";
			string uri       = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name                = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation       = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			id                                  = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Prefers form:id and falls back to xml:id only when form:id is missing.
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}

			defaultValue        = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			title              = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			string disabled     = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string printable    = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabIndex     = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabStop      = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// A missing or empty attribute keeps the default, so tab-index="" leaves tabIndex at
			// -1.
			if (disabled != null && disabled.Length > 0)
			{
				isDisabled = Util.ParseBoolean(disabled);
			}

			if (printable != null && printable.Length > 0)
			{
				isPrintable = Util.ParseBoolean(printable);
			}

			if (tabIndex != null && tabIndex.Length > 0)
			{
				this.tabIndex = Util.ParseInteger(tabIndex);
			}

			if (tabStop != null && tabStop.Length > 0)
			{
				enableTabbingNavigation = Util.ParseBoolean(tabStop);
			}

			// Moves the reader forward one node at a time until it reaches the end of this grid;
			// children other than properties, column and event-listeners are stepped over and not
			// kept.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// Collects each form:property until the reader stands on </form:properties> or
					// on an empty <form:properties/>; the outer end check then fails on that node,
					// and Read moves past it.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							FormProperty property = new FormProperty(reader);
							properties.Add(property);
						}

						if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// Columns sit directly under the grid with no wrapper element, so each one is
					// parsed at the point where it is met.
					FormColumn column = new FormColumn(reader);
					columns.Add(column);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener listener = new ScriptEventListener(reader);
							eventListeners.Add(listener);
						}

						if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}

				// Example: for <form:grid form:tab-index="0"/> the first pass matches no child
				// branch, then this check sees the grid itself as an empty element and stops
				// without calling Read, with tabIndex set to 0.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Returns a new empty list on each call; a grid reports no content elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// The child lists are copied item by item through each item's Clone, so changing the
		/// copy's columns, properties or listeners leaves this grid's lists as they were; string
		/// fields are shared, and strings are immutable.
		/// </summary>
		public Grid Clone()
		{
			Grid copy = new Grid();

			foreach (FormColumn item in columns)
			{
				copy.columns.Add(item.Clone());
			}

			copy.controlImplementation = controlImplementation;
			copy.defaultValue  = defaultValue;
			copy.enableTabbingNavigation = enableTabbingNavigation;

			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}

			copy.id       = id;
			copy.isDisabled = isDisabled;
			copy.isPrintable = isPrintable;
			copy.name    = name;

			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}

			copy.tabIndex = tabIndex;
			copy.title   = title;

			return copy;
		}

		/// <summary>
		/// Lets code that holds only a Control reference get a typed Grid copy.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// The reserved id is written back into the field, so reading ID after serialization
			// returns that value and not the one set before.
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

			// Boolean flags are written only when true, so a parsed disabled="false" is dropped on
			// output; printable is written whenever it has a value, whether true or false.
			if (isDisabled)
			{
				attributes += " form:disabled=\"true\"";
			}

			if (isPrintable != null)
			{
				attributes += " form:printable=\"" + (isPrintable.Value ? "true" : "false") + "\"";
			}

			if (tabIndex > -1)
			{
				attributes += " form:tab-index=\"" + tabIndex.ToString() + "\"";
			}

			if (title != null)
			{
				attributes += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}

			if (enableTabbingNavigation)
			{
				attributes += " form:tab-stop=\"true\"";
			}

			// Children are written as properties, then event listeners, then columns, whatever
			// order they were read in; an empty list produces no wrapper element.
			string xml        = "<form:grid" + attributes + ">";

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

			for (int i = 0; i < columns.Count; i++)
			{
				xml += columns[i].ToString();
			}

			xml += "</form:grid>";

			return xml;
		}

		/// <summary>
		/// Returns the live list, so items added through it are serialized and cloned with the
		/// grid.
		/// </summary>
		public IList<FormColumn> Columns
		{
			get
			{
				return columns;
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
		/// Reads false when printable was never given; setting it, even to false, makes ToString
		/// emit the attribute.
		/// </summary>
		public bool IsPrintable
		{
			get
			{
				if (isPrintable == null)
				{
					return false;
				}

				return (bool)isPrintable;
			}
			set
			{
				isPrintable = value;
			}
		}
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
	}
}
