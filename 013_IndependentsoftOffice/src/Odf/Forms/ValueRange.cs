/*
 * Reads an ODF form:value-range slider control from an XML reader, keeps its attributes, and
 * writes the control back as a form:value-range string. Parse copies the start tag's attributes,
 * then walks the children until the closing or self-closing value-range tag. Along the way it
 * collects form properties, and script event listeners from office:event-listeners, into lists
 * inherited from Control. Value, maximum, minimum and repeat delay stay as raw strings, while the
 * step sizes are integers and orientation is mapped through OrientationTypes. ToString leaves out
 * any attribute still at its default, and Clone copies each field and clones each property and
 * listener.
 */
namespace Independentsoft.Office.Odf.Forms;

using Independentsoft.Office.Odf;
using System.Collections.Generic;

/// <summary>
/// This class represents a range input field of a form. A range field allows the user to change a value that is within a specified range by moving a slider.There are horizontal and vertical sliders.
/// </summary>
public class ValueRange : Control
{
	private string name;
	private string controlImplementation;
	private string id;
	private string rangeValue;
	private string maximumValue;
	private string minimumValue;
	/// <summary>
	/// 0 marks an unset step; ToString writes form:step-size only for values above 0, so a parsed 0
	/// or negative value is dropped on output.
	/// </summary>
	private int stepSize = 0;
	/// <summary>
	/// Same rule as stepSize, for form:page-step-size.
	/// </summary>
	private int pageStepSize = 0;
	private string repeatDelay;
	/// <summary>
	/// None marks no orientation, and ToString then omits form:orientation.
	/// </summary>
	private Orientation orientation = Orientation.None;

	public ValueRange() : base()
	{
	}

	/// <summary>
	/// The reader must be on the form:value-range start tag, since Parse reads attributes from the
	/// current node first.
	/// </summary>
	internal ValueRange(Reader reader) : base()
	{
		Parse(reader);
	}

	/// <summary>
	/// Returns with the reader on the value-range end tag, or still on the start tag when the
	/// element is self-closing.
	/// </summary>
	private void Parse(Reader reader)
	{
		name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		rangeValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		// max and min are kept as unparsed strings and written back unchanged apart from attribute
		// encoding.
		maximumValue = reader.XmlReader.GetAttribute("max", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		minimumValue = reader.XmlReader.GetAttribute("min", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		repeatDelay = reader.XmlReader.GetAttribute("repeat-delay", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

		// Integer and orientation attributes are read as strings first, so an absent or empty
		// value keeps the default from the field initializer.
		string stepSizeValue = reader.XmlReader.GetAttribute("step-size", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string pageStepSizeValue = reader.XmlReader.GetAttribute("page-step-size", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
		string orientationValue = reader.XmlReader.GetAttribute("orientation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

		if (stepSizeValue != null && stepSizeValue.Length > 0)
		{
			stepSize = XmlHelper.ParseInt32(stepSizeValue);
		}

		if (pageStepSizeValue != null && pageStepSizeValue.Length > 0)
		{
			pageStepSize = XmlHelper.ParseInt32(pageStepSizeValue);
		}

		if (orientationValue != null && orientationValue.Length > 0)
		{
			orientation = OrientationTypes.Parse(orientationValue);
		}

		// Each pass checks for a recognized child, then for the value-range end, then reads one
		// node; unrecognized children are skipped by that read.
		while (true)
		{
			if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
			{
				// Stops on the properties end tag or a self-closing properties element; the outer
				// loop's read then moves past it.
				while (true)
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
					{
						// Properties are appended in document order, and ToString writes them back
						// in that order.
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
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
			{
				// Only office:event-listeners is recognized as a container here;
				// script:event-listener children inside it become ScriptEventListener objects.
				while (true)
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
					{
						ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
						eventListeners.Add(scriptEventListener);
					}

					// Also ends on a self-closing event-listeners element, so the reader never runs past
					// it.
					if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
					{
						break;
					}

					reader.XmlReader.Read();
				}
			}

			if (reader.XmlReader.LocalName == "value-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			{
				break;
			}

			reader.XmlReader.Read();
		}
	}

	/// <summary>
	/// A range field has no child content elements; a new empty list is returned on each call.
	/// </summary>
	public override IList<IContentElement> GetContentElements()
	{
		return new List<IContentElement>();
	}

	/// <summary>
	/// Creates a deep copy of the range field.
	/// </summary>
	/// <returns>Cloned range field.</returns>
	public ValueRange Clone()
	{
		ValueRange clone = new ValueRange();
		clone.rangeValue = rangeValue;
		clone.repeatDelay = repeatDelay;
		clone.pageStepSize = pageStepSize;

		// Each listener and, below, each property is added to the copy through that item's own
		// Clone rather than by reference.
		foreach (IEventListener listener in eventListeners)
		{
			clone.eventListeners.Add(listener.Clone());
		}

		clone.stepSize = stepSize;
		clone.orientation = orientation;
		clone.minimumValue = minimumValue;

		foreach (FormProperty property in properties)
		{
			clone.properties.Add(property.Clone());
		}

		clone.id = id;
		clone.maximumValue = maximumValue;
		clone.controlImplementation = controlImplementation;
		clone.name = name;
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
	/// Returns the XML representation of the range field.
	/// </summary>
	/// <returns>The XML string of this instance.</returns>
	public override string ToString()
	{
		// Attributes are appended in a fixed order; string values pass through
		// XmlHelper.EncodeAttribute, and orientation is turned into text by
		// OrientationTypes.GetString.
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
		if (rangeValue != null)
		{
			attributes = attributes + " form:value=\"" + XmlHelper.EncodeAttribute(rangeValue) + "\"";
		}
		if (maximumValue != null)
		{
			attributes = attributes + " form:max=\"" + XmlHelper.EncodeAttribute(maximumValue) + "\"";
		}
		if (minimumValue != null)
		{
			attributes = attributes + " form:min=\"" + XmlHelper.EncodeAttribute(minimumValue) + "\"";
		}
		// StepSize 5 gives form:step-size="5", while StepSize 0 writes nothing.
		if (stepSize > 0)
		{
			attributes = attributes + " form:step-size=\"" + stepSize.ToString() + "\"";
		}
		if (pageStepSize > 0)
		{
			attributes = attributes + " form:page-step-size=\"" + pageStepSize.ToString() + "\"";
		}
		if (repeatDelay != null)
		{
			attributes = attributes + " form:repeat-delay=\"" + XmlHelper.EncodeAttribute(repeatDelay) + "\"";
		}
		if (orientation != Orientation.None)
		{
			attributes = attributes + " form:orientation=\"" + OrientationTypes.GetString(orientation) + "\"";
		}
		// The element always gets separate start and end tags, even when no properties or
		// listeners follow.
		string result = "<form:value-range" + attributes + ">";
		if (properties.Count > 0)
		{
			result += "<form:properties>";
			for (int i = 0; i < properties.Count; i++)
			{
				result += properties[i].ToString();
			}
			result += "</form:properties>";
		}
		// Listeners always go under office:event-listeners, the one container Parse reads them
		// from, after any properties.
		if (eventListeners.Count > 0)
		{
			result += "<office:event-listeners>";
			for (int i = 0; i < eventListeners.Count; i++)
			{
				result += eventListeners[i].ToString();
			}
			result += "</office:event-listeners>";
		}
		result += "</form:value-range>";
		return result;
	}

	/// <summary>
	/// Gets or sets the name attribute of the range field. 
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
	/// Gets or sets the range field control implementation.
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
	/// Written as the xml:id attribute.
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
	/// Gets or sets the value of the range.
	/// </summary>
	public string Value
	{
		get
		{
			return rangeValue;
		}
		set
		{
			rangeValue = value;
		}
	}


	/// <summary>
	/// Stored as text, so no numeric check or comparison with MinimumValue is made here.
	/// </summary>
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


	/// <summary>
	/// Values of 0 or below are left out of the XML.
	/// </summary>
	public int StepSize
	{
		get
		{
			return stepSize;
		}
		set
		{
			stepSize = value;
		}
	}


	public int PageStepSize
	{
		get
		{
			return pageStepSize;
		}
		set
		{
			pageStepSize = value;
		}
	}


	/// <summary>
	/// Kept as the raw form:repeat-delay string.
	/// </summary>
	public string RepeatDelay
	{
		get
		{
			return repeatDelay;
		}
		set
		{
			repeatDelay = value;
		}
	}


	/// <summary>
	/// Orientation.None leaves form:orientation out of the XML.
	/// </summary>
	public Orientation Orientation
	{
		get
		{
			return orientation;
		}
		set
		{
			orientation = value;
		}
	}
}
