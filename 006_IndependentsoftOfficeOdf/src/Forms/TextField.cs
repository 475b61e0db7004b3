/*
 * Represents a form text control: its attributes, nested form properties and script event
 * listeners. The internal constructor parses a form:text element from the reader and passes each
 * form:property and script:event-listener child to FormProperty and ScriptEventListener, which
 * read from the same reader. ToString first reserves the control's xml:id through the shared
 * SharedObjects instance, then writes the control back. Clone makes a copy with cloned properties
 * and listeners. The integer fields use -1, and the nullable printable flag uses null, to mean the
 * attribute is absent.
 */
namespace Independentsoft.Office.Odf.Forms
{
	
	
	public class TextField : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		private string defaultValue;
		private string currentValue;
		private bool isDisabled;
		/// <summary>
		/// -1 means no max-length attribute; ToString writes any value of 0 or more, so 0 is kept.
		/// </summary>
		private int maximumLength = -1;
		/// <summary>
		/// Null leaves form:printable out; the IsPrintable getter reports null as false.
		/// </summary>
		private bool? isPrintable;
		private bool isReadOnly;
		/// <summary>
		/// -1 means no tab-index attribute, as with maximumLength.
		/// </summary>
		private int tabIndex = -1;
		private bool enableTabbingNavigation;
		private string title;
		private string dataField;
		private bool convertEmptyToNull;
		
		public TextField()
		{
		}
		
		internal TextField(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string localNameStart = "text";
			string nsUri = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";
			// String attributes are stored as read; GetAttribute yields null for each absent one,
			// which ToString later treats as not set.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			// The form:id attribute wins; xml:id in the XML namespace is read only when form:id is
			// missing.
			id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}
			
			defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			currentValue = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			dataField = reader.XmlReader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			string isDisabledString = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string maximumLengthString = reader.XmlReader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string isPrintableString = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string isReadOnlyString = reader.XmlReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabIndexString = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabStopString = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string convertEmptyToNullString = reader.XmlReader.GetAttribute("convert-empty-to-null", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			// Each boolean and integer is parsed only when its attribute is present and non-empty;
			// otherwise the field keeps its default, which is false, or -1 for the two integers.
			if (isDisabledString != null && isDisabledString.Length > 0)
			{
				isDisabled = Util.ParseBoolean(isDisabledString);
			}
			
			// Example: max-length="20" sets maximumLength to 20, while an empty max-length=""
			// keeps -1.
			if (maximumLengthString != null && maximumLengthString.Length > 0)
			{
				maximumLength = Util.ParseInteger(maximumLengthString);
			}
			
			if (isPrintableString != null && isPrintableString.Length > 0)
			{
				this.isPrintable = Util.ParseBoolean(isPrintableString);
			}
			
			if (isReadOnlyString != null && isReadOnlyString.Length > 0)
			{
				isReadOnly = Util.ParseBoolean(isReadOnlyString);
			}
			
			if (tabIndexString != null && tabIndexString.Length > 0)
			{
				tabIndex = Util.ParseInteger(tabIndexString);
			}
			
			if (tabStopString != null && tabStopString.Length > 0)
			{
				enableTabbingNavigation = Util.ParseBoolean(tabStopString);
			}
			
			if (convertEmptyToNullString != null && convertEmptyToNullString.Length > 0)
			{
				convertEmptyToNull = Util.ParseBoolean(convertEmptyToNullString);
			}
			
			// Walks the children of form:text until its end tag, or stops at once on an empty
			// form:text element. A form:properties block and an office:event-listeners block each
			// get an inner loop that collects their children and exits on the block's own end tag;
			// other nodes are skipped.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							// The property is parsed from the same reader and appended in document
							// order.
							FormProperty property = new FormProperty(reader);
							properties.Add(property);
						}
						
						// Checked after each child, so that an empty form:properties element ends
						// the inner loop without a Read past it.
						if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener listener = new ScriptEventListener(reader);
							eventListeners.Add(listener);
						}
						
						if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						
						reader.XmlReader.Read();
					}
				}
				
				// Also reached right after an inner block ends, while the reader still sits on
				// that block's end tag, which does not match form:text.
				if (reader.XmlReader.LocalName == localNameStart && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}
		
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public TextField Clone()
		{
			// Every field is copied by value, and each property and event listener is cloned into
			// the copy's collections, so the copy holds its own clones rather than the original
			// items. The id is copied unchanged.
			TextField copy = new TextField();
			copy.controlImplementation = controlImplementation;
			copy.convertEmptyToNull = convertEmptyToNull;
			copy.currentValue = currentValue;
			copy.dataField = dataField;
			copy.defaultValue = defaultValue;
			copy.enableTabbingNavigation = enableTabbingNavigation;
			
			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}
			
			copy.id = id;
			copy.isDisabled = isDisabled;
			copy.isPrintable = isPrintable;
			copy.isReadOnly = isReadOnly;
			copy.maximumLength = maximumLength;
			copy.name = name;
			
			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}
			
			copy.tabIndex = tabIndex;
			copy.title = title;
			return copy;
		}
		
		/// <summary>
		/// Returns the same copy as Clone, typed as Control.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string attributeString = "";
			// ToString has a side effect: the id returned by ReserveControlXmlId replaces the
			// stored one, so ID reads the reserved value afterwards and later calls pass it back
			// in. The same value is written as xml:id and, when not null, as form:id.
			id = SharedObjects.GetInstance().ReserveControlXmlId(id);
			attributeString += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			
			if (name != null)
			{
				attributeString += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			
			if (controlImplementation != null)
			{
				attributeString += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
			}
			
			if (id != null)
			{
				attributeString += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}
			
			if (defaultValue != null)
			{
				attributeString += " form:value=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"";
			}
			
			if (currentValue != null)
			{
				attributeString += " form:current-value=\"" + Util.EncodeEscapeCharacters(currentValue) + "\"";
			}
			
			// Boolean flags are written only when true, so a false value and an absent attribute
			// look the same in the output.
			if (isDisabled)
			{
				attributeString += " form:disabled=\"true\"";
			}
			
			// Example: maximumLength 0 gives form:max-length="0", while -1 writes nothing.
			if (maximumLength > -1)
			{
				attributeString += " form:max-length=\"" + maximumLength.ToString() + "\"";
			}
			
			if (isPrintable.HasValue)
			{
				attributeString += " form:printable=\"" + (isPrintable.Value ? "true" : "false") + "\"";
			}
			
			if (isReadOnly)
			{
				attributeString += " form:readonly=\"true\"";
			}
			
			if (tabIndex > -1)
			{
				attributeString += " form:tab-index=\"" + tabIndex.ToString() + "\"";
			}
			
			if (enableTabbingNavigation)
			{
				attributeString += " form:tab-stop=\"true\"";
			}
			
			if (title != null)
			{
				attributeString += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}
			
			if (dataField != null)
			{
				attributeString += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
			}
			
			if (convertEmptyToNull)
			{
				attributeString += " form:convert-empty-to-null=\"true\"";
			}
			
			string retval = "<form:text" + attributeString + ">";
			
			// The properties wrapper is written only when there is at least one property, and
			// always before the event listeners block.
			if (properties.Count > 0)
			{
				retval += "<form:properties>";
				
				for (int i = 0; i < properties.Count; i++)
				{
					retval += properties[i].ToString();
				}
				
				retval += "</form:properties>";
			}
			// Event listeners are written through their own ToString inside a single
			// office:event-listeners element, and only when any exist.
			if (eventListeners.Count > 0)
			{
				retval += "<office:event-listeners>";
				
				for (int i = 0; i < eventListeners.Count; i++)
				{
					retval += eventListeners[i].ToString();
				}
				
				retval += "</office:event-listeners>";
			}
			
			retval += "</form:text>";
			return retval;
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
		
		public int MaximumLength
		{
			get
			{
				return maximumLength;
			}
			set
			{
				maximumLength = value;
			}
		}
		
		public bool IsPrintable
		{
			get
			{
				return isPrintable.GetValueOrDefault();
			}
			set
			{
				isPrintable = value;
			}
		}
		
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
	}
}
