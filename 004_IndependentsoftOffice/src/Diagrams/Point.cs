/*
 * Represents one pt entry of a diagram data model: model id, connection id and type attributes,
 * plus optional property set, shape properties, text body and extension list children. Parse reads
 * the attributes from the pt start tag and builds each recognised child found in the diagram
 * namespace. A later duplicate child replaces an earlier one. Clone deep-copies each child that is
 * present, and ToString writes the point back, omitting absent pieces.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class Point
    {
        /// <summary>
        /// Unlike the other child fields, this one starts non-null, because Clone and ToString use
        /// it without a null check. ToString decides separately whether to emit it.
        /// </summary>
        private DiagramShapeProperties shapeProperties = new DiagramShapeProperties();
        private PropertySet propertySet;
        private TextBody textBody;
        /// <summary>
        /// PointType.None marks an absent type attribute.
        /// </summary>
        private PointType type = PointType.None;
        private string connectionID;
        private string modelID;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public Point()
        {
        }

        internal Point(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "pt";
            connectionID = reader.XmlReader.GetAttribute("cxnId");
            modelID = reader.XmlReader.GetAttribute("modelId");
            string pointTypeValue = reader.XmlReader.GetAttribute("type");

            // An empty type attribute is treated like a missing one and leaves type at None.
            if (pointTypeValue != null && pointTypeValue.Length > 0)
            {
                type = DiagramsEnumUtil.ParsePointType(pointTypeValue);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "prSet" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        propertySet = new PropertySet(reader);
                    }
                    else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // Replaces the default instance created by the field initialiser.
                        shapeProperties = new DiagramShapeProperties(reader);
                    }
                    else if (reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        textBody = new TextBody(reader);
                    }
                    else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                    }
                }

                // Stops on the pt end tag, or on a self-closing <dgm:pt/>, in which case no
                // children are read.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Only non-null children are cloned, so a copy of a point without a text body also has
        /// none; shapeProperties is cloned every time.
        /// </summary>
        public Point Clone()
        {
            Point point = new Point();

            if (propertySet != null)
            {
                point.propertySet = propertySet.Clone();
            }

            point.shapeProperties = shapeProperties.Clone();

            if (textBody != null)
            {
                point.textBody = textBody.Clone();
            }

            point.connectionID = connectionID;
            point.modelID = modelID;
            point.type = type;

            if (extensionList != null)
            {
                point.extensionList = extensionList.Clone();
            }

            return point;
        }

        public override string ToString()
        {
            string attributes = "";

            if (modelID != null)
            {
                attributes += " modelId=\"" + Util.EncodeEscapeCharacters(modelID) + "\"";
            }

            if (type != PointType.None)
            {
                attributes += " type=\"" + DiagramsEnumUtil.ParsePointType(type) + "\"";
            }

            if (connectionID != null)
            {
                attributes += " cxnId=\"" + Util.EncodeEscapeCharacters(connectionID) + "\"";
            }

            // Attribute order is modelId, type, cxnId, and the element always gets an explicit end
            // tag.
            string xml = "<dgm:pt" + attributes + ">";

            if (propertySet != null)
            {
                xml += propertySet.ToString();
            }

            // Shape properties are rendered first. They are emitted only if flagged present or if
            // DiagramShapeProperties.IsEmpty judges the text non-empty, so an untouched default
            // adds no spPr.
            string sh = shapeProperties.ToString();

            if (shapeProperties.present || !DiagramShapeProperties.IsEmpty(sh))
            {
                xml += sh;
            }

            if (textBody != null)
            {
                xml += textBody.ToString();
            }

            if (extensionList != null)
            {
                // The extension list writes itself under the dgm:extLst name it was read from.
                xml += extensionList.ToXml("dgm:extLst");
            }

            xml += "</dgm:pt>";

            return xml;
        }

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

        /// <summary>
        /// Must stay non-null, because Clone and ToString use this field without checking.
        /// </summary>
        public DiagramShapeProperties DiagramShapeProperties
        {
            get
            {
                return shapeProperties;
            }
            set
            {
                shapeProperties = value;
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
    }
}
