using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	/// <summary>
	/// Represents a list box control and a combo box control in a form.
	/// </summary>
	public class ListBox : Control
	{
		/// <summary>
		/// -1 means unset; ToString writes tabindex and size only when they are 0 or more, so a
		/// parsed value of -1 is dropped on output.
		/// </summary>
		private int tabIndex = -1;
		private int size = -1;
		private string name;
		private string controlImplementation;
		private string id;
		private string defaultValue;
		private string boundColumn;
		private string dataField;
		private string source;
		private string title;
		private bool isDisabled = false;
		private bool isPrintable = false;
		private bool isReadOnly = false;
		private bool enableTabbingNavigation = false;
		private bool enableMultiSelection = false;
		private bool isDropDown = false;
		private ListSourceType sourceType = ListSourceType.None;

		/// <summary>
		/// Created once and exposed read-only as a property, so callers edit the list in place
		/// rather than replacing it.
		/// </summary>
		private IList<Option> options = new List<Option>();

		public IList<Option> Options
		{
			get{return options;}
		}

		/// <summary>
		/// Gets or sets the name of a list form control
		/// </summary>
		public string Name
		{
			get{ return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the used control implementation.
		/// </summary>
		public string ControlImplementation
		{
			get{ return controlImplementation; }
			set { controlImplementation = value; }
		}

		/// <summary>
		/// Gets or sets the ID of a list form control. The ID of a form control is used to identify a form control
		/// and find matching events to a control.
		/// </summary>
		public string ID
		{
			get{ return id; }
			set { id = value; }
		}

		/// <summary>
		/// Gets or sets the default value of a form control.
		/// </summary>
		public string DefaultValue
		{
			get{ return defaultValue; }
			set { defaultValue = value; }
		}

		/// <summary>
		/// Gets or sets whether a form control is disabled.
		/// </summary>
		public bool IsDisabled
		{
			get{ return isDisabled; }
			set { isDisabled = value; }
		}

		/// <summary>
		/// Gets or sets whether a form control is printed with the text body.
		/// </summary>
		public bool IsPrintable
		{
			get{ return isPrintable; }
			set { isPrintable = value; }
		}

		/// <summary>
		/// Get or sets whether the form control is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get{ return isReadOnly; }
			set { isReadOnly = value; }
		}

		/// <summary>
		/// Gets or sets the tabulator order of a form control within a form. 
		/// </summary>
		public int TabIndex
		{
			get{ return tabIndex; }
			set { tabIndex = value; }
		}

		/// <summary>
		/// Gets or sets whether a form control is imported into the tabulator order of a form.
		/// </summary>
		public bool EnableTabbingNavigation
		{
			get{ return enableTabbingNavigation; }
			set { enableTabbingNavigation = value; }
		}

		/// <summary>
		/// Gets or sets the title of a form control.
		/// </summary>
		public string Title
		{
			get{ return title; }
			set { title = value; }
		}

		/// <summary>
		/// Gets or sets the number of the rows to present in a list box form control.
		/// </summary>
		public int Size
		{
			get{ return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets or sets whether more than one value can be chosen from a list box.
		/// </summary>
		public bool EnableMultiSelection
		{
			get{ return enableMultiSelection; }
			set { enableMultiSelection = value; }
		}

		/// <summary>
		/// Gets or sets whether a list box is a drop-down list box. A drop-down list box is a combo box.
		/// </summary>
		public bool IsDropDown
		{
			get{ return isDropDown; }
			set { isDropDown = value; }
		}

		/// <summary>
		/// Gets or sets the value of a bound column.
		/// </summary>
		public string BoundColumn
		{
			get{ return boundColumn; }
			set { boundColumn = value; }
		}

		/// <summary>
		/// Gets or sets the field name in a database, in a spreadsheet, or in a table to connect a form control.
		/// </summary>
		public string DataField
		{
			get{ return dataField; }
			set { dataField = value; }
		}

		/// <summary>
		/// Gets or sets the source of the list.
		/// </summary>
		public string Source
		{
			get{ return source; }
			set { source = value; }
		}

		/// <summary>
		/// Gets or sets the source type of the list.
		/// </summary>
		public ListSourceType SourceType
		{
			get{ return sourceType; }
			set { sourceType = value; }
		}

		public ListBox()
		{
		}

		internal ListBox(SpreadsheetReader reader)
		{
			Parse(reader);
		}

		private void Parse(SpreadsheetReader reader)
		{
			name = reader.XmlReader.GetAttribute("name", formNamespace);
			controlImplementation = reader.XmlReader.GetAttribute("control-implementation", formNamespace);
			id = reader.XmlReader.GetAttribute("id", formNamespace);
			defaultValue = reader.XmlReader.GetAttribute("default-value", formNamespace);
			title = reader.XmlReader.GetAttribute("title", formNamespace);
			boundColumn = reader.XmlReader.GetAttribute("bound-column", formNamespace);
			dataField = reader.XmlReader.GetAttribute("data-field", formNamespace);
			source = reader.XmlReader.GetAttribute("source", formNamespace);

			string disabledValue = reader.XmlReader.GetAttribute("disabled", formNamespace);
			string printableValue = reader.XmlReader.GetAttribute("printable", formNamespace);
			string readOnlyValue = reader.XmlReader.GetAttribute("readonly", formNamespace);
			string tabIndexValue = reader.XmlReader.GetAttribute("tabindex", formNamespace);
			string tabStopValue = reader.XmlReader.GetAttribute("tab-stop", formNamespace);
			string multipleValue = reader.XmlReader.GetAttribute("multiple", formNamespace);
			string dropDownValue = reader.XmlReader.GetAttribute("dropdown", formNamespace);
			string sizeValue = reader.XmlReader.GetAttribute("size", formNamespace);
			string sourceTypeValue = reader.XmlReader.GetAttribute("list-source-type", formNamespace);

			// Absent or empty attributes keep the field defaults: false for flags, -1 for numbers
			// and None for the source type.
			if (disabledValue != null && disabledValue.Length > 0)
			{
				isDisabled = Internal.Utils.ParseBoolean(disabledValue);
			}

			if (printableValue != null && printableValue.Length > 0)
			{
				isPrintable = Internal.Utils.ParseBoolean(printableValue);
			}

			if (readOnlyValue != null && readOnlyValue.Length > 0)
			{
				isReadOnly = Internal.Utils.ParseBoolean(readOnlyValue);
			}

			if (tabIndexValue != null && tabIndexValue.Length > 0)
			{
				tabIndex = Internal.Utils.ParseInt32(tabIndexValue);
			}

			if (tabStopValue != null && tabStopValue.Length > 0)
			{
				enableTabbingNavigation = Internal.Utils.ParseBoolean(tabStopValue);
			}

			if (multipleValue != null && multipleValue.Length > 0)
			{
				enableMultiSelection = Internal.Utils.ParseBoolean(multipleValue);
			}

			if (dropDownValue != null && dropDownValue.Length > 0)
			{
				isDropDown = Internal.Utils.ParseBoolean(dropDownValue);
			}

			if (sizeValue != null && sizeValue.Length > 0)
			{
				size = Internal.Utils.ParseInt32(sizeValue);
			}

			if (sourceTypeValue != null && sourceTypeValue.Length > 0)
			{
				sourceType = Internal.EnumUtil.ParseListSourceType(sourceTypeValue);
			}

			// Walks the element's children until the list-box end tag, or the start tag itself
			// when it is empty; every branch leaves the reader on a node the end check below can
			// test before advancing.
			while (true)
			{
				if ( reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == formNamespace )
				{
					// The reader is still on the properties start tag on the first pass, so the
					// property check fails once before the first Read moves inside.
					while(true)
					{
						if ( reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == formNamespace )
						{
							FormProperty formProperty = new FormProperty(reader);
							formProperties.Add(formProperty);
						}

						// An empty properties element is both its own start and end, so this check
						// also ends the loop when there are no children.
						if ( reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == formNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) )
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if ( reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "option" && reader.XmlReader.NamespaceURI == formNamespace )
				{
					// Each Option reads its own subtree from the current position; the outer loop
					// then reads past wherever it stopped.
					Option option = new Option(reader);
					options.Add(option);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == officeNamespace)
				{
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == scriptNamespace)
						{
							ScriptEventListener listener = new ScriptEventListener(reader);
							eventListeners.Add(listener);
						}

						// Matches both the end tag and an empty start tag; without the
						// IsEmptyElement test an empty element would make the loop read past its
						// parent.
						if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == officeNamespace)
						{
							if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
							{
								break;
							}
						}

						reader.XmlReader.Read();
					}          
				}

				// Tested after every branch, so a self-closing list-box returns at once with only
				// its attributes read and no options.
				if ( reader.XmlReader.LocalName == "listbox" && reader.XmlReader.NamespaceURI == formNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) )
				{
					return;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Yields each option followed by that option's own content elements, depth first, so an
		/// option always comes before its children. Each option's parent is reset to this box on
		/// every call, including options a caller added directly to Options.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach(Option option in options)
			{
				option.SetParent(this);
				contentElements.Add(option);

				foreach(IContentElement element in option.GetContentElements())
				{
					contentElements.Add(element);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Returns a deep copy of this list box control.
		/// </summary>
		/// <returns>Deep copy of this list box control</returns>
		public ListBox Clone()
		{
			// The parameterless constructor starts with the same defaults as a parsed box, so
			// every field is then copied over explicitly.
			ListBox listBox = new ListBox();

			listBox.name = name;
			listBox.controlImplementation = controlImplementation;
			listBox.id = id;
			listBox.defaultValue = defaultValue;
			listBox.isDisabled = isDisabled;
			listBox.isPrintable = isPrintable;
			listBox.isReadOnly = isReadOnly;
			listBox.tabIndex = tabIndex;
			listBox.enableTabbingNavigation = enableTabbingNavigation;

			// Listeners, options and properties are cloned item by item so that editing the copy
			// leaves this control's lists untouched.
			foreach(IEventListener listener in eventListeners)
			{
				listBox.eventListeners.Add(listener.Clone());
			}

			listBox.title = title;
			listBox.enableMultiSelection = enableMultiSelection;
			listBox.isDropDown = isDropDown;
			listBox.size = size;
			listBox.boundColumn = boundColumn;
			listBox.dataField = dataField;
			listBox.source = source;
			listBox.sourceType = sourceType;

			foreach(Option option in options)
			{
				listBox.options.Add(option.Clone());
			}

			foreach(FormProperty formProperty in formProperties)
			{
				listBox.formProperties.Add(formProperty.Clone());
			}

			return listBox;
		}

		/// <summary>
		/// Lets code that holds only the base Control type make a copy that is still a ListBox.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}

		/// <summary>
		/// Builds the element's markup as a string. Text attributes go through EncodeEscape and are
		/// written only when not null, so an empty string still produces an empty attribute. Flags
		/// are written only when true, so false and absent read back the same.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes += " form:name=\"" + Internal.Utils.EncodeEscape(name) + "\"";
			}

			if (controlImplementation != null)
			{
				attributes += " form:control-implementation=\"" + Internal.Utils.EncodeEscape(controlImplementation) + "\"";
			}

			if (id != null)
			{
				attributes += " form:id=\"" + Internal.Utils.EncodeEscape(id) + "\"";
			}

			if (defaultValue != null)
			{
				attributes += " form:default-value=\"" + Internal.Utils.EncodeEscape(defaultValue) + "\"";
			}

			if (isDisabled)
			{
				attributes += " form:disabled=\"true\"";
			}

			if (isPrintable)
			{
				attributes += " form:printable=\"true\"";
			}

			if (isReadOnly)
			{
				attributes += " form:readonly=\"true\"";
			}

			if (tabIndex > -1)
			{
				attributes += " form:tabindex=\"" + tabIndex.ToString() + "\"";
			}

			if (enableTabbingNavigation)
			{
				attributes += " form:tab-stop=\"true\"";
			}

			if (title != null)
			{
				attributes += " form:title=\"" + Internal.Utils.EncodeEscape(title) + "\"";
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
				attributes += " form:bound-column=\"" + Internal.Utils.EncodeEscape(boundColumn) + "\"";
			}

			if (dataField != null)
			{
				attributes += " form:data-field=\"" + Internal.Utils.EncodeEscape(dataField) + "\"";
			}

			if (source != null)
			{
				attributes += " form:source=\"" + Internal.Utils.EncodeEscape(source) + "\"";
			}

			// None is the default and is omitted, which a parse then restores as None.
			if ( sourceType != ListSourceType.None )
			{
				attributes += " form:list-source-type=\"" + Internal.EnumUtil.GetEnumValue(sourceType) + "\"";
			}

            string outputValue = "<form:listbox" + attributes + ">";

			// Properties, then listeners, then options; child elements appear in that fixed order
			// whatever order they had when read.
			if (formProperties.Count > 0)
			{
				outputValue += "<form:properties>";

				for(int i = 0; i < formProperties.Count; i++)
				{
					outputValue += formProperties[i].ToString();
				}
            
				outputValue += "</form:properties>";
			}

			// The wrapper is left out when there are no listeners, so an empty collection writes
			// nothing.
			if (eventListeners.Count > 0)
			{
				outputValue += "<office:event-listeners>";

				for(int i = 0; i < eventListeners.Count; i++)
				{
					outputValue += eventListeners[i].ToString();
				}
            
				outputValue += "</office:event-listeners>";
			}

			for(int i = 0; i < options.Count; i++)
			{
				outputValue += options[i].ToString();
			}

			outputValue += "</form:listbox>";

			return outputValue;
		}
	}
}
