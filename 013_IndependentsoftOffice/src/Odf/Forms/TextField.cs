/*
 * Reads an ODF form:text control from an XML reader, keeps its attributes as fields, and writes
 * the control back as a form:text string. Parse starts on the start tag and copies its attributes.
 * It then walks forward, collecting form properties and script event listeners into lists
 * inherited from Control, until the closing form:text tag or a self-closing element ends it.
 * ToString emits an attribute only when its field differs from the initializer default, so a field
 * left at its default produces no attribute. Clone copies every field and clones each property and
 * listener one by one.
 */
namespace Independentsoft.Office.Odf.Forms;

using Independentsoft.Office.Odf;
using System.Collections.Generic;

/// <summary>
/// This class represents a text input field of a form. Text input fields allow a user to enter a text value. A text value is a string of characters from the document character set.
/// </summary>
public class TextField : Control
{
	private string name;
	private string controlImplementation;
	private string id;
	private string defaultValue;
	private string currentValue;
	private bool isDisabled = false;
	/// <summary>
	/// -1 marks no maximum length; ToString writes form:max-length only for values above -1, so 0
	/// is written but -1 is not.
	/// </summary>
	private int maximumLength = -1;
	private bool isPrintable = false;
	private bool isReadOnly = false;
	/// <summary>
	/// Same -1 rule as maximumLength: form:tab-index is emitted only when this is 0 or greater.
	/// </summary>
	private int tabIndex = -1;
	/// <summary>
	/// Backs the form:tabbing-cycle attribute in both Parse and ToString.
	/// </summary>
	private bool enableTabbingNavigation = false;
	private string title;
	/// <summary>
	/// Backs the form:for attribute.
	/// </summary>
	private string dataField;
	private bool convertEmptyToNull = false;

	public TextField() : base()
	{
	}

	/// <summary>
	/// Used when loading a document; the reader must sit on the form:text start element, because
	/// Parse reads the attributes from the current node before moving on.
	/// </summary>
	internal TextField(Reader reader) : base()
	{
		Parse(reader);
	}

	/// <summary>
	/// Returns with the reader on the form:text end tag, or still on the start tag when the element
	/// is self-closing, so the caller continues from that node.
	/// </summary>
	private void Parse(Reader reader)
	{
		// GetAttribute yields null for an absent attribute, and a null field is later skipped by
		// ToString, so absent string attributes stay absent on output.
		name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		// This reads id as xml:id, as ToString writes it, and falls back to the form namespace id.
		id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace") ?? reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		defaultValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		currentValue = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		dataField = reader.XmlReader.GetAttribute("for", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

		// Numeric and boolean attributes are first read as raw strings, so an absent or empty
		// attribute keeps the field initializer's default instead of being parsed.
		string disabledValue = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string maximumLengthValue = reader.XmlReader.GetAttribute("max-length", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string printableValue = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string readOnlyValue = reader.XmlReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string tabIndexValue = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string tabbingCycleValue = reader.XmlReader.GetAttribute("tabbing-cycle", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string convertEmptyToNullValue = reader.XmlReader.GetAttribute("convert-empty-to-null", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

		if (disabledValue != null && disabledValue.Length > 0)
		{
			isDisabled = XmlHelper.ParseBoolean(disabledValue);
		}

		if (maximumLengthValue != null && maximumLengthValue.Length > 0)
		{
			maximumLength = XmlHelper.ParseInt32(maximumLengthValue);
		}

		if (printableValue != null && printableValue.Length > 0)
		{
			isPrintable = XmlHelper.ParseBoolean(printableValue);
		}

		if (readOnlyValue != null && readOnlyValue.Length > 0)
		{
			isReadOnly = XmlHelper.ParseBoolean(readOnlyValue);
		}

		if (tabIndexValue != null && tabIndexValue.Length > 0)
		{
			tabIndex = XmlHelper.ParseInt32(tabIndexValue);
		}

		if (tabbingCycleValue != null && tabbingCycleValue.Length > 0)
		{
			enableTabbingNavigation = XmlHelper.ParseBoolean(tabbingCycleValue);
		}

		if (convertEmptyToNullValue != null && convertEmptyToNullValue.Length > 0)
		{
			convertEmptyToNull = XmlHelper.ParseBoolean(convertEmptyToNullValue);
		}

		// Walks the element's children node by node; each branch handles one recognized child, and
		// any other node is passed over by the Read at the bottom of the loop.
		while (true)
		{
			if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
			{
				// Stops on the properties end tag or on a self-closing properties element; control
				// then returns to the outer loop, whose Read moves past that node.
				while (true)
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
					{
						// Each form:property becomes a FormProperty built from the reader at that
						// position and is appended in document order, which ToString keeps.
						FormProperty property = new FormProperty(reader);
						properties.Add(property);
					}

					if ((reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0") && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
					{
						break;
					}

					reader.XmlReader.Read();
				}
			}
			else if (reader.XmlReader.IsStartElement() && ((reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0") || (reader.XmlReader.LocalName == "events" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:event-listeners:1.0")))
			{
				// Either container name opens this loop, and the end check accepts the end tag or
				// self-closing form of either one.
				while (true)
				{
					// Only script listeners in the ODF script namespace are kept; any other
					// listener element inside events is skipped.
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
					{
						ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
						eventListeners.Add(scriptEventListener);
					}

					if (((reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0") || (reader.XmlReader.LocalName == "events" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:event-listeners:1.0")) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
					{
						break;
					}

					reader.XmlReader.Read();
				}
			}

			// The element is read as form:text and written back under the same name.
			if (reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			{
				break;
			}

			// Reading here also steps past the end tag on which an inner loop stopped.
			reader.XmlReader.Read();
		}
	}

	/// <summary>
	/// A text field has no child content elements; a new empty list is returned on each call.
	/// </summary>
	public override IList<IContentElement> GetContentElements()
	{
		return new List<IContentElement>();
	}

	/// <summary>
	/// Creates a deep copy of the text field.
	/// </summary>
	/// <returns>Cloned text field.</returns>
	public TextField Clone()
	{
		TextField clone = new TextField();
		clone.defaultValue = defaultValue;
		clone.dataField = dataField;
		clone.convertEmptyToNull = convertEmptyToNull;

		// Each listener is added to the copy through its own Clone rather than by reference.
		foreach (IEventListener listener in eventListeners)
		{
			clone.eventListeners.Add(listener.Clone());
		}

		clone.id = id;
		clone.isDisabled = isDisabled;
		clone.isPrintable = isPrintable;
		clone.isReadOnly = isReadOnly;
		clone.maximumLength = maximumLength;
		clone.name = name;
		clone.currentValue = currentValue;

		foreach (FormProperty property in properties)
		{
			clone.properties.Add(property.Clone());
		}

		clone.tabIndex = tabIndex;
		clone.enableTabbingNavigation = enableTabbingNavigation;
		clone.title = title;
		clone.controlImplementation = controlImplementation;

		return clone;
	}

	/// <summary>
	/// Lets code holding a Control get a copy without knowing the concrete type; the result is the
	/// same as Clone.
	/// </summary>
	internal override Control CloneControl()
	{
		return Clone();
	}

	/// <summary>
	/// Returns the XML representation of the text field.
	/// </summary>
	/// <returns>The XML string of this instance.</returns>
	public override string ToString()
	{
		// Attributes are appended in a fixed order, each with a leading space; string values pass
		// through XmlHelper.EncodeAttribute, while numbers and true flags are written literally.
		string attributes = "";

		if (name != null)
		{
			attributes = attributes + " form:name=\"" + XmlHelper.EncodeAttribute(name) + "\"";
		}

		if (controlImplementation != null)
		{
			attributes = attributes + " form:control-implementation=\"" + XmlHelper.EncodeAttribute(controlImplementation) + "\"";
		}

		if (id != null)
		{
			attributes = attributes + " xml:id=\"" + XmlHelper.EncodeAttribute(id) + "\"";
		}

		if (defaultValue != null)
		{
			attributes = attributes + " form:value=\"" + XmlHelper.EncodeAttribute(defaultValue) + "\"";
		}

		if (currentValue != null)
		{
			attributes = attributes + " form:current-value=\"" + XmlHelper.EncodeAttribute(currentValue) + "\"";
		}

		// Flags are written only when true; false is the default, so an omitted flag parses back
		// to false.
		if (isDisabled)
		{
			attributes += " form:disabled=\"true\"";
		}

		if (maximumLength > -1)
		{
			attributes = attributes + " form:max-length=\"" + maximumLength.ToString() + "\"";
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
			attributes = attributes + " form:tab-index=\"" + tabIndex.ToString() + "\"";
		}

		// A true flag is written as tabbing-cycle="true", and Parse stores the parsed boolean
		// of that same attribute.
		if (enableTabbingNavigation)
		{
			attributes += " form:tabbing-cycle=\"true\"";
		}

		if (title != null)
		{
			attributes = attributes + " form:title=\"" + XmlHelper.EncodeAttribute(title) + "\"";
		}

		if (dataField != null)
		{
			attributes = attributes + " form:for=\"" + XmlHelper.EncodeAttribute(dataField) + "\"";
		}

		if (convertEmptyToNull)
		{
			attributes += " form:convert-empty-to-null=\"true\"";
		}

		// The element always gets separate start and end tags, even with no children: a field with
		// only Name "a" gives <form:text form:name="a"></form:text>.
		string result = "<form:text" + attributes + ">";

		// Properties come before listeners, and each wrapper element is written only when its list
		// has entries.
		if (properties.Count > 0)
		{
			result += "<form:properties>";

			for (int i = 0; i < properties.Count; i++)
			{
				result += properties[i].ToString();
			}

			result += "</form:properties>";
		}
		if (eventListeners.Count > 0)
		{
			// Listeners are written under office:event-listeners.
			result += "<office:event-listeners>";

			for (int i = 0; i < eventListeners.Count; i++)
			{
				result += eventListeners[i].ToString();
			}

			result += "</office:event-listeners>";
		}

		result += "</form:text>";

		return result;
	}

	/// <summary>
	/// Gets or sets the name attribute of the text field.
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
	/// Gets or sets the text field control implementation.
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
	/// Read from xml:id with a fallback to form:id, and always written as xml:id.
	/// </summary>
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
	/// Maps to form:value, separate from CurrentValue, which maps to form:current-value.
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


	/// <summary>
	/// -1 means unset; any value of -1 or below is left out of the XML.
	/// </summary>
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


	/// <summary>
	/// Gets or sets the text field tab index.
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
	/// Gets or sets whether the text field navigation is enabled by Tab key.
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
	/// Gets or sets the title attribute of the text field.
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
	/// Read from and written to the form:for attribute.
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
	/// Written as form:convert-empty-to-null="true" only when set.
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
}
