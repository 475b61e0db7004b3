/// <summary>
/// Holds the optional group shape locking child of a group shape's non-visual drawing properties.
/// Parse walks the reader from the start tag to this element's end tag, building a
/// GroupShapeLocking from its element and discarding any extension list. ToString wraps the locking
/// XML in an xdr:cNvGrpSpPr element, and Clone copies the locking through its own Clone.
/// </summary>
internal class NonVisualGroupShapeDrawingProperties
{
    private Independentsoft.Office.Drawing.GroupShapeLocking groupShapeLocking = null;

    public NonVisualGroupShapeDrawingProperties()
    {
    }

    internal NonVisualGroupShapeDrawingProperties(XmlTextReaderWithHistory reader)
    {
        Parse(reader);
    }

    private void Parse(XmlTextReaderWithHistory reader)
    {
        while(true)
        {
            // GroupShapeLocking gets the shared reader and moves it through its own content before
            // the loop continues.
            if(reader.Reader.LocalName == Constants.groupShapeLockingTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
            {
                this.groupShapeLocking = new Independentsoft.Office.Drawing.GroupShapeLocking(reader);
            }
            else if(reader.Reader.LocalName == Constants.extLstTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
            {
                // Extension content is consumed and dropped, so it is absent from ToString output.
                reader.Reader.ReadInnerXml();
            }

            // A self-closing element ends the loop on its first pass, leaving the locking null.
            if(reader.Reader.LocalName == Constants.nonVisualGroupShapeDrawingPropertiesTag && reader.Reader.NamespaceURI == Constants.chartDrawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
            {
                break;
            }

            reader.Reader.Read();
        }
    }

    internal NonVisualGroupShapeDrawingProperties Clone()
    {
        NonVisualGroupShapeDrawingProperties groupShapeProperties = new NonVisualGroupShapeDrawingProperties();

        if (this.groupShapeLocking != null)
        {
            groupShapeProperties.groupShapeLocking = this.groupShapeLocking.Clone();
        }

        return groupShapeProperties;
    }

	public override string ToString()
	{
        // The wrapper is written even when the locking is null, giving an element with empty
        // content.
        string xml = "<xdr:cNvGrpSpPr>";

        if (groupShapeLocking !=null)
        {
            xml += groupShapeLocking.ToString();
        }

		xml += "</xdr:cNvGrpSpPr>";

		return xml;
	}

	internal static bool IsNext(string name)
	{
		if(name == Constants.groupShapePropertiesTag)
		{
			return true;
		}

		return false;
	}

    internal Independentsoft.Office.Drawing.GroupShapeLocking GroupShapeLocking
    {
        get { return this.groupShapeLocking; }
        set { this.groupShapeLocking = value; }
    }
}
