/*
 * Represents a formatted-text form control together with its nested form properties and script
 * event listeners. Read takes the control's attributes from the current start element, converting
 * flags and numbers. It then walks the children up to the control's end tag and hands each
 * form:property and script:script element to FormProperty or ScriptEventListener, which consume
 * their own elements. ToString writes the attributes back, leaving out unset values, then adds
 * properties and events blocks when those lists are non-empty. The two lists are inherited from
 * Control and shared by Read, Clone and ToString.
 */
#pragma warning disable CS1591
namespace Independentsoft.Office.Odf.Forms
{
	public class FormattedText : Control
	{
		string name = null;
		string controlImplementation = null;
		string id = null;
		string defaultValue = null;
		string currentValue = null;
		bool isDisabled = false;
		/// <summary>
		/// -1 means no max-length. ToString writes only values above -1, so 0 is kept and written
		/// as fm:max-length="0".
		/// </summary>
		int maximumLength = -1;
		bool isPrintable = false;
		bool isReadOnly = false;
		/// <summary>
		/// Same -1 convention as maximumLength: -1 or lower counts as unset and is not written.
		/// </summary>
		int tabIndex = -1;
		bool enableTabbingNavigation = false;
		string title = null;
		string minimumValue = null;
		string maximumValue = null;
		bool enableValidation = false;
		bool convertEmptyToNull = false;
		string dataField = null;

		public FormattedText()
		{
		}

		/// <summary>
		/// Expects the reader to be on the control's start tag, so the attribute reads below see
		/// this element's attributes.
		/// </summary>
		internal FormattedText(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			string controlLocalName = "formatted-text";
			string controlNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name = reader.xmlTextReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.xmlTextReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			id = reader.xmlTextReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			// The value is read from the "value" attribute and written back under the same name.
			defaultValue = reader.xmlTextReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			currentValue = reader.xmlTextReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			title = reader.xmlTextReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			minimumValue = reader.xmlTextReader.GetAttribute("min-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			maximumValue = reader.xmlTextReader.GetAttribute("max-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			dataField = reader.xmlTextReader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Flag and number attributes are read as raw text first and converted only when
			// non-empty, so an absent or empty attribute keeps the field's initializer (false or
			// -1). These locals share names with fields, which is why the conversions assign
			// through this.
			string disabled = reader.xmlTextReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string maximumLength = reader.xmlTextReader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string printable = reader.xmlTextReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string readOnly = reader.xmlTextReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabIndex = reader.xmlTextReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string enableTabbingNavigation = reader.xmlTextReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string enableValidation = reader.xmlTextReader.GetAttribute("validation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string convertEmptyToNull = reader.xmlTextReader.GetAttribute("convert-empty-to-null", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			if (disabled != null && disabled.Length > 0)
			{
				isDisabled = Conversion.OdfConverter.ToBoolean(disabled);
			}

			if (maximumLength != null && maximumLength.Length > 0)
			{
				this.maximumLength = Conversion.OdfConverter.ToInt32(maximumLength);
			}

			if (printable != null && printable.Length > 0)
			{
				isPrintable = Conversion.OdfConverter.ToBoolean(printable);
			}

			if (readOnly != null && readOnly.Length > 0)
			{
				isReadOnly = Conversion.OdfConverter.ToBoolean(readOnly);
			}

			if (tabIndex != null && tabIndex.Length > 0)
			{
				this.tabIndex = Conversion.OdfConverter.ToInt32(tabIndex);
			}

			if (enableTabbingNavigation != null && enableTabbingNavigation.Length > 0)
			{
				this.enableTabbingNavigation = Conversion.OdfConverter.ToBoolean(enableTabbingNavigation);
			}

			if (enableValidation != null && enableValidation.Length > 0)
			{
				this.enableValidation = Conversion.OdfConverter.ToBoolean(enableValidation);
			}

			if (convertEmptyToNull != null && convertEmptyToNull.Length > 0)
			{
				this.convertEmptyToNull = Conversion.OdfConverter.ToBoolean(convertEmptyToNull);
			}

			// Each pass looks for a properties block, then an events block, then this control's
			// end, and only then advances one node. IsStartElement also moves past whitespace and
			// comments to the next content node before testing.
			while (!reader.xmlTextReader.EOF)
			{
				if (reader.xmlTextReader.IsStartElement())
				{
					// The properties block is matched in the form namespace here, the same
					// namespace ToString writes it in.
					if (reader.xmlTextReader.LocalName == "properties" && reader.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
					{
						// Runs until the properties end tag, or stops at once for a self-closing
						// properties element. Each FormProperty leaves the reader on its own end
						// tag, so the following Read steps to the next sibling.
						while (!reader.xmlTextReader.EOF)
						{
							if (reader.xmlTextReader.IsStartElement())
							{
								// Children of the properties block other than property elements
								// are stepped over and not kept.
								if (reader.xmlTextReader.LocalName == "property" && reader.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
								{
									FormProperty property = new FormProperty(reader);
									this.properties.Add(property);
								}
							}

							if (reader.xmlTextReader.LocalName == "properties" && reader.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.xmlTextReader.IsEmptyElement))
							{
								break;
							}

							reader.xmlTextReader.Read();
						}
					}
				}

				if (reader.xmlTextReader.IsStartElement())
				{
					if (reader.xmlTextReader.LocalName == "events" && reader.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
					{
						// Same pattern as the properties loop: each script element goes to
						// ScriptEventListener, other children are stepped over, and the loop ends
						// on the events end tag or a self-closing events element.
						while (!reader.xmlTextReader.EOF)
						{
							if (reader.xmlTextReader.IsStartElement())
							{
								if (reader.xmlTextReader.LocalName == "script" && reader.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
								{
									ScriptEventListener script = new ScriptEventListener(reader);
									this.eventListeners.Add(script);
								}

							}

							if (reader.xmlTextReader.LocalName == "events" && reader.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.xmlTextReader.IsEmptyElement))
							{
								break;
							}

							reader.xmlTextReader.Read();
						}
					}
				}

				// Ends on this control's end tag. For a self-closing control it ends on the start
				// tag itself, and no children are read.
				if (reader.xmlTextReader.LocalName == controlLocalName && reader.xmlTextReader.NamespaceURI == controlNamespaceUri && (reader.xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.xmlTextReader.IsEmptyElement))
				{
					break;
				}

				reader.xmlTextReader.Read();
			}
		}

		/// <summary>
		/// Returns a new empty list on each call; this control reports no nested content elements.
		/// </summary>
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			System.Collections.Generic.List<IContentElement> list = new System.Collections.Generic.List<IContentElement>();
			return list;
		}

		/// <summary>
		/// Each property and listener is cloned rather than shared, so changing the copy's lists or
		/// their items leaves this control unchanged. Strings are copied by reference, which is
		/// enough because they are immutable.
		/// </summary>
		public FormattedText Clone()
		{
			FormattedText item = new FormattedText();

			item.id = this.id;
			item.name = this.name;
			item.defaultValue = this.defaultValue;

			foreach (FormProperty property in this.properties)
			{
				item.properties.Add(property.Clone());
			}

			foreach (IEventListener listener in this.eventListeners)
			{
				item.eventListeners.Add(listener.Clone());
			}			

			item.currentValue = this.currentValue;
			item.isDisabled = this.isDisabled;
			item.isPrintable = this.isPrintable;
			item.isReadOnly = this.isReadOnly;
			item.maximumLength = this.maximumLength;
			item.tabIndex = this.tabIndex;
			item.controlImplementation = this.controlImplementation;
			item.maximumValue = this.maximumValue;
			item.minimumValue = this.minimumValue;
			item.title = this.title;
			item.enableTabbingNavigation = this.enableTabbingNavigation;
			item.enableValidation = this.enableValidation;
			item.dataField = this.dataField;
			item.convertEmptyToNull = this.convertEmptyToNull;

			return item;
		}

		/// <summary>
		/// Lets code holding a Control reference get a copy through the typed Clone.
		/// </summary>
		internal override Control CloneInternal()
		{
			return this.Clone();
		}

		/// <summary>
		/// Attributes are appended in a fixed order and only when set: strings when non-null,
		/// numbers when above -1, flags only when true. A false flag is written as nothing, which
		/// Read turns back into false, so flags round-trip either way.
		/// </summary>
		public override string ToString()
		{			
			string attributes = "";

			if (name != null)
			{
				attributes = attributes + " fm:name=\"" + Conversion.OdfConverter.ToXmlString(name) + "\"";
			}

			if (controlImplementation != null)
			{
				attributes = attributes + " fm:control-implementation=\"" + Conversion.OdfConverter.ToXmlString(controlImplementation) + "\"";
			}

			if (id != null)
			{
				attributes = attributes + " xml:id=\"" + Conversion.OdfConverter.ToXmlString(id) + "\"";
			}

			if (defaultValue != null)
			{
				attributes = attributes + " fm:value=\"" + Conversion.OdfConverter.ToXmlString(defaultValue) + "\"";
			}

			if (currentValue != null)
			{
				attributes = attributes + " fm:current-value=\"" + Conversion.OdfConverter.ToXmlString(currentValue) + "\"";
			}

			if (isDisabled)
			{
				attributes = attributes + " fm:disabled=\"true\"";
			}

			// For example, MaximumLength 20 writes fm:max-length="20", while the default -1 writes
			// nothing.
			if (maximumLength > -1)
			{
				attributes = attributes + " fm:max-length=\"" + maximumLength.ToString() + "\"";
			}

			if (isPrintable)
			{
				attributes = attributes + " fm:printable=\"true\"";
			}

			if (isReadOnly)
			{
				attributes = attributes + " fm:readonly=\"true\"";
			}

			if (tabIndex > -1)
			{
				attributes = attributes + " fm:tab-index=\"" + tabIndex.ToString() + "\"";
			}

			if (enableTabbingNavigation)
			{
				attributes = attributes + " fm:tab-stop=\"true\"";
			}

			if (title != null)
			{
				attributes = attributes + " fm:title=\"" + Conversion.OdfConverter.ToXmlString(title) + "\"";
			}

			if (minimumValue != null)
			{
				attributes = attributes + " fm:min-value=\"" + Conversion.OdfConverter.ToXmlString(minimumValue) + "\"";
			}

			if (maximumValue != null)
			{
				attributes = attributes + " fm:max-value=\"" + Conversion.OdfConverter.ToXmlString(maximumValue) + "\"";
			}

			if (enableValidation)
			{
				attributes = attributes + " fm:validation=\"true\"";
			}

			if (convertEmptyToNull)
			{
				attributes = attributes + " field:convert-empty-to-null=\"true\"";
			}

			if (dataField != null)
			{
				attributes = attributes + " field:data-field=\"" + Conversion.OdfConverter.ToXmlString(dataField) + "\"";
			}

			string xml = "<frm:formatted-text " + attributes + ">";

			// An empty list produces no properties or events wrapper at all, and the element is
			// written as a start tag followed directly by its end tag.
			if (properties.Count > 0)
			{
				xml = xml + "<form:properties>";

				for (int i = 0; i < properties.Count; i++)
				{
					xml = xml + properties[i].ToString();
				}

				xml = xml + "</form:properties>";
			}

			if(eventListeners.Count > 0)
			{
				xml = xml + "<office:events>";

				for(int i=0;i<eventListeners.Count;i++)
				{
					xml = xml + eventListeners[i].ToString();
				}
				
				xml = xml + "</office:events>";
			}

			xml = xml + "</frm:formatted-text>";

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
				return isPrintable;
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

		public string MinimumValue
		{
			get
			{
				return minimumValue;
			}
			set
			{
				minimumValue = value;
			}
		}

		public string MaximumValue
		{
			get
			{
				return maximumValue;
			}
			set
			{
				maximumValue = value;
			}
		}

		public bool EnableValidation
		{
			get
			{
				return enableValidation;
			}
			set
			{
				enableValidation = value;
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
	}
}
#pragma warning restore CS1591
