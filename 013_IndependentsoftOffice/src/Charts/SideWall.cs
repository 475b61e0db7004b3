/*
 * Holds a chart side wall's optional thickness, shape properties and picture options, reading them
 * from chart XML and writing them back. The internal constructor runs Parse over a reader
 * positioned on the side wall element. Clone makes a deep copy. ToString writes the children
 * followed by the closing side wall tag, with no opening tag.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Specifies side wall.
    /// </summary>
    public class SideWall
    {
        /// <summary>
        /// Null until a picture options element is parsed or a value is set; Clone and ToString
        /// both skip it while it is null.
        /// </summary>
        private PictureOptions pictureOptions;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// -1 marks the thickness as unset, so ToString writes no thickness element; 0 and above
        /// are written, so Thickness = 0 gives val='0'.
        /// </summary>
        private int thickness = -1;

        /// <summary>
        /// Creates new SideWall.
        /// </summary>
		public SideWall()
        {

        }

        internal SideWall(XmlPrefixReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlPrefixReader reader)
        {
            string endElement = ChartTag.SideWall;

            // Stops on the side wall element in the chart namespace when it is self-closing or its
            // end tag. An empty side wall ends the loop at once with every field at its default.
            // Children may come in any order.
            while (!(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.Chart && (reader.XmlReader.IsEmptyElement || (!reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == XmlNodeType.EndElement))))
            {

                if (reader.XmlReader.LocalName == ChartTag.Thickness && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string thicknessValue = reader.XmlReader.GetAttribute(AttributeTag.Value);

                        if (thicknessValue != null && thicknessValue.Length > 0)
                        {
                            // int.Parse throws on text that is not an integer or is out of range,
                            // so a malformed thickness aborts the whole parse.
                            thickness = int.Parse(thicknessValue);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.PictureOptions && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The nested constructor reads from the same reader, so the loop goes on
                        // from wherever that parse stopped.
                        pictureOptions = new PictureOptions(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.ShapeProperties && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        shapeProperties = new ChartShapeProperties(reader);
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new side wall by copying an existing one.
        /// </summary>
        /// <returns>Returns a copy of the current side wall.</returns>
        public SideWall Clone()
        {
            SideWall clone = new SideWall();

            if (pictureOptions != null)
            {
                clone.pictureOptions = pictureOptions.Clone();
            }

            // The field starts as an instance and is only ever replaced by a parsed one, so no
            // null check is needed here.
            clone.shapeProperties = shapeProperties.Clone();
            clone.thickness = thickness;

            return clone;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Output order is thickness, shape properties, picture options, then the closing tag,
            // whatever order the children had when parsed.
            string chartDocumentValue = "";

            if (thickness > -1)
            {
                chartDocumentValue += "<c:thickness val='" + thickness.ToString() + "'/>";
            }

            string shapeDocumentValue = shapeProperties.ToString();

            if (!ChartShapeProperties.IsNullOrEmpty(shapeDocumentValue))
            {
                chartDocumentValue += shapeDocumentValue;
            }

            if (pictureOptions != null)
            {
                chartDocumentValue += pictureOptions.ToString();
            }

            chartDocumentValue += "</c:sideWall>";

            return chartDocumentValue;
        }

        /// <summary>
        /// Gets or sets a picture options instance.
        /// </summary>
        public PictureOptions PictureOptions
        {
            set
            {
                pictureOptions = value;
            }
            get
            {
                return pictureOptions;
            }
        }

        /// <summary>
        /// Gets the shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the side wall.
        /// </summary>
        public int Thickness
        {
            set
            {
                thickness = value;
            }
			get
			{
				return thickness;
			}
        }
    }
}
