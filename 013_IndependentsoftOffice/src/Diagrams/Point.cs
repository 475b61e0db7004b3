/*
 * Represents one diagram data point (dgm:pt) in memory. It is filled either through its public
 * properties or by the internal Reader constructor, which walks the XML and passes each child
 * element to the PropertySet, DiagramShapeProperties or TextBody constructor, all using the same
 * reader. Clone builds a copy that clones each child object, and ToString writes the point back as
 * a dgm:pt element with its attributes and children.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams;

public class Point
{
	private PropertySet propertySet;

	/// <summary>
	/// Starts as an empty instance rather than null, so Clone and ToString, which call it without a
	/// null check, work on a freshly constructed Point.
	/// </summary>
	private DiagramShapeProperties diagramShapeProperties = new DiagramShapeProperties();

	private TextBody textBody;

	private string connectionID;

	private string modelID;

	/// <summary>
	/// None marks an absent type attribute, and ToString then leaves type out.
	/// </summary>
	private PointType type = PointType.None;

	public PropertySet PropertySet
	{
		get
		{
			return propertySet;
		}
		set
		{
			propertySet = value;
		}
	}

	public DiagramShapeProperties DiagramShapeProperties
	{
		get
		{
			return diagramShapeProperties;
		}
		set
		{
			diagramShapeProperties = value;
		}
	}

	public TextBody TextBody
	{
		get
		{
			return textBody;
		}
		set
		{
			textBody = value;
		}
	}

	public string ConnectionID
	{
		get
		{
			return connectionID;
		}
		set
		{
			connectionID = value;
		}
	}

	public string ModelID
	{
		get
		{
			return modelID;
		}
		set
		{
			modelID = value;
		}
	}

	public PointType Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	public Point()
	{
	}

	internal Point(Reader reader)
	{
		Parse(reader);
	}

	/// <summary>
	/// Expects the reader to be positioned on the pt start element, because the attributes are read
	/// before any Read call. The loop passes each recognised child start element to its
	/// constructor. It stops once the reader is on the pt end tag or on a self-closing pt, so
	/// &lt;dgm:pt/&gt; breaks on the first pass.
	/// </summary>
	private void Parse(Reader reader)
	{
		string localName = "pt";
		ConnectionID = reader.XmlReader.GetAttribute("cxnId");
		ModelID = reader.XmlReader.GetAttribute("modelId");
		string attribute = reader.XmlReader.GetAttribute("type");
		// An absent or empty type attribute keeps the None default.
		if (attribute != null && attribute.Length > 0)
		{
			Type = Enums.ParsePointType(attribute);
		}
		while (true)
		{
			if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "prSet" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				propertySet = new PropertySet(reader);
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				diagramShapeProperties = new DiagramShapeProperties(reader);
			}
			else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
			{
				textBody = new TextBody(reader);
			}
			if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			{
				break;
			}
			reader.XmlReader.Read();
		}
	}

	public Point Clone()
	{
		return new Point
		{
			propertySet = propertySet?.Clone(),
			diagramShapeProperties = diagramShapeProperties.Clone(),
			textBody = ((textBody != null) ? textBody.Clone() : null),
			connectionID = connectionID,
			modelID = modelID,
			type = type
		};
	}

	public override string ToString()
	{
		string text = "";
		if (modelID != null)
		{
			text = text + " modelId=\"" + DiagramAttribute.EncodeString(modelID) + "\"";
		}
		if (type != PointType.None)
		{
			text = text + " type=\"" + Enums.ConvertPointTypeToString(type) + "\"";
		}
		if (connectionID != null)
		{
			text = text + " cxnId=\"" + DiagramAttribute.EncodeString(connectionID) + "\"";
		}
		string text2 = "<dgm:pt" + text + ">";
		if (propertySet != null)
		{
			text2 += propertySet.ToString();
		}
		string str = diagramShapeProperties.ToString();
		text2 += str;
		if (textBody != null)
		{
			text2 += textBody.ToString();
		}
		return text2 + "</dgm:pt>";
	}
}
