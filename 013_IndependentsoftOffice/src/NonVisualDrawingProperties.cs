/// <summary>
/// Carries the identifying attributes of a chart shape element (a cNvPr value, an id, a name and a
/// text-box flag), read from the reader's current start tag and written back as a self-closing
/// xdr:sp element. Parsing takes only the attributes and skips all element content up to the
/// shape's end tag. Clone copies the four values, and ToString writes each string that is non-null,
/// escaped through Types.EncodeToXmlValue, plus the flag when it is true.
/// </summary>
internal class NonVisualDrawingProperties
{
    private string nonVisualProperties = null;
    private string shapeId = null;
    private string name = null;
    private bool textBox = false;

    internal NonVisualDrawingProperties()
    {
    }

    internal NonVisualDrawingProperties(XmlTextReaderWithHistory reader)
    {
        Parse(reader);
    }

    private void Parse(XmlTextReaderWithHistory reader)
    {
        // A missing attribute gives null from GetAttribute, and ToString then leaves it out.
        this.nonVisualProperties=reader.Reader.GetAttribute(Constants.nonVisualPropertiesAttribute);

        this.shapeId=reader.Reader.GetAttribute(Constants.idAttribute);
        this.name=reader.Reader.GetAttribute(Constants.nameAttribute);

        string txBoxString=reader.Reader.GetAttribute(Constants.txBoxAttribute);

        // A missing or empty txBox attribute leaves the flag false.
        if(txBoxString != null && txBoxString.Length>0)
        {
            this.textBox = ValueParser.ParseBoolean(txBoxString);
        }

        while(true)
        {
            if(reader.Reader.LocalName == Constants.extLstTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
            {
                // The extension list content is read and discarded, so it does not survive a
                // parse-and-write round trip.
                reader.Reader.ReadInnerXml();
            }

            // Ends on the end tag of the chart shape element, not of a separate properties
            // element, so the reader is left at the close of the whole shape.
            if(reader.Reader.LocalName == Constants.chartShapeTag && reader.Reader.NamespaceURI == Constants.chartDrawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
            {
                break;
            }

            reader.Reader.Read();
        }
    }

    internal NonVisualDrawingProperties Clone()
    {
        return new NonVisualDrawingProperties (){ name=this.name, nonVisualProperties=this.nonVisualProperties, textBox = this.textBox, shapeId = this.shapeId };
    }

	public override string ToString()
	{
		string xml = "<xdr:sp";

        if(nonVisualProperties != null)
        {
            xml = xml + " cNvPr=\"" + Types.EncodeToXmlValue(nonVisualProperties) + "\"";
        }

        if (shapeId != null)
        {
            xml = xml + " id=\"" + Types.EncodeToXmlValue(shapeId) + "\"";
        }

        if (name != null)
        {
            xml = xml + " name=\"" + Types.EncodeToXmlValue(name) + "\"";
        }


		if(textBox)
		{
			xml += " txBox=\"true\"";
		}

        // The output is always self-closing because no child content is kept.
        xml += "/>";


		return xml;
	}

	internal static bool IsStartTag(string name)
	{
		if(name == Constants.chartShapeTag)
		{
			return true;
		}

		return false;
	}

    internal string NonVisualProperties
    {
        get { return nonVisualProperties; }
        set { this.nonVisualProperties = value; }
    }

    internal string ShapeId
    {
        get { return shapeId; }
        set { this.shapeId = value; }
    }

    internal string Name
    {
        get { return name; }
        set { this.name = value; }
    }

    internal bool TextBox
    {
        get { return textBox; }
        set { this.textBox = value; }
    }
}
