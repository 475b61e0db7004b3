/// <summary>
/// Combines a group shape's drawing properties and its group drawing properties into one object.
/// Parse hands the two child elements to their reader constructors and stops at the group shape's
/// end tag. Clone copies both parts, and ToString wraps their output in an xdr:grpsp element.
/// </summary>
internal class NonVisualGroupShapeProperties
{
    /// <summary>
    /// Both parts start as empty instances and are only ever replaced with new ones, so Clone and
    /// ToString call them without null checks even when Parse found neither element.
    /// </summary>
    private NonVisualGroupShapeDrawingProperties groupShapeDrawingProperties = new NonVisualGroupShapeDrawingProperties();
    private NonVisualDrawingProperties drawingProperties = new NonVisualDrawingProperties();

    internal NonVisualGroupShapeProperties()
    {
    }

    internal NonVisualGroupShapeProperties(XmlTextReaderWithHistory reader)
    {
        Parse(reader);
    }

    private void Parse(XmlTextReaderWithHistory reader)
    {
        while (true)
        {
            // Each child constructor moves the shared reader through its own content before this
            // loop tests the node it stopped on.
            if (reader.Reader.LocalName == Constants.nonVisualGroupShapeDrawingPropertiesTag && reader.Reader.NamespaceURI == Constants.chartDrawingNamespace && reader.Reader.IsStartElement())
            {
                this.groupShapeDrawingProperties = new NonVisualGroupShapeDrawingProperties(reader);
            }
            else if (reader.Reader.LocalName == Constants.chartShapeTag && reader.Reader.NamespaceURI == Constants.chartDrawingNamespace && reader.Reader.IsStartElement())
            {
                this.drawingProperties = new NonVisualDrawingProperties(reader);
            }

            // The loop ends only at the group shape element's end tag, or at once if that element
            // is self-closing.
            if (reader.Reader.LocalName == Constants.groupShapeTag && reader.Reader.NamespaceURI == Constants.chartDrawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
            {
                break;
            }

            reader.Reader.Read();
        }
    }

    public NonVisualGroupShapeProperties Clone()
    {
        NonVisualGroupShapeProperties shape = new NonVisualGroupShapeProperties();
        // Each part's Clone returns a new object, so the copy shares no part instances with this
        // one.
        shape.groupShapeDrawingProperties = this.groupShapeDrawingProperties.Clone();
        shape.drawingProperties = this.drawingProperties.Clone();
        
        return shape;
    }

	public override string ToString()
	{
		string xml = "<xdr:grpsp>";

        string drawingXml = this.drawingProperties.ToString();

        if (!NonVisualDrawingProperties.IsStartTag(drawingXml))
        {
            xml += drawingXml;
        }

		string shapeXml = this.groupShapeDrawingProperties.ToString();

        if(!NonVisualGroupShapeDrawingProperties.IsNext(shapeXml))
        {
            xml += shapeXml;
        }

		xml += "</xdr:grpsp>";

		return xml;
	}

    internal static bool IsStartTag(string name)
    {
        if (name == Constants.groupShapeLockingTag)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the group drawing-properties part, whose GroupShapeLocking property holds the
    /// locking child; there is no setter, so only Parse replaces this part.
    /// </summary>
    internal NonVisualGroupShapeDrawingProperties GroupShapeLocking
    {
        get { return groupShapeDrawingProperties; }
    }

    internal NonVisualDrawingProperties ShapeProperties
    {
        get { return drawingProperties; }
    }
}
