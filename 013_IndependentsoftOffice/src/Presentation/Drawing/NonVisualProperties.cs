using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Content of p:nvCxnSpPr: cNvPr, cNvCxnSpPr and nvPr of a connection shape. All three start
    /// as default objects and are never null.
    /// </summary>
    internal class NonVisualProperties
    {
        internal NonVisualDrawingProperties commonProperties = new NonVisualDrawingProperties();
        internal ConnectorShapeNonVisual drawingProperties = new ConnectorShapeNonVisual();
        internal ApplicationNonVisualDrawingProperties applicationProperties = new ApplicationNonVisualDrawingProperties();

        internal NonVisualProperties()
        {
        }

        internal NonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    commonProperties = new NonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvCxnSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    drawingProperties = new ConnectorShapeNonVisual(reader);
                }
                else if (reader.XmlReader.LocalName == "nvPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    applicationProperties = new ApplicationNonVisualDrawingProperties(reader);
                }

                if (reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal NonVisualProperties Clone()
        {
            NonVisualProperties properties = new NonVisualProperties();
            properties.commonProperties = commonProperties.Clone();
            properties.drawingProperties = drawingProperties.Clone();
            properties.applicationProperties = applicationProperties.Clone();

            return properties;
        }

        public override string ToString()
        {
            return "<p:nvCxnSpPr>" + commonProperties.ToString() + drawingProperties.ToString() + applicationProperties.ToString() + "</p:nvCxnSpPr>";
        }

        internal static bool IsNullOrEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == "<p:nvCxnSpPr></p:nvCxnSpPr>";
        }
    }
}
