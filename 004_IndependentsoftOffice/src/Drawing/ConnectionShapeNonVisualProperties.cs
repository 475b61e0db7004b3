/*
 * Holds the non-visual properties of a connector shape, read from and written back to an nvCxnSpPr
 * element in the DrawingML main namespace. Parse builds a ConnectorShapeNonVisual from a
 * cNvCxnSpPr child and a NonVisualDrawingProperties from a cNvPr child. ToString rebuilds the
 * element, and IsEmpty detects a result with no content.
 */
using System.Xml; 

namespace Independentsoft.Office.Drawing
{
	internal class ConnectionShapeNonVisualProperties
	{
        /// <summary>
        /// Both fields start as empty objects and are only ever replaced by parsed ones, so Clone
        /// and ToString call them without null checks.
        /// </summary>
        private ConnectorShapeNonVisual nonVisualDrawingProperties = new ConnectorShapeNonVisual();
        private NonVisualDrawingProperties nonVisualProperties = new NonVisualDrawingProperties();

        public ConnectionShapeNonVisualProperties()
		{
		}

        internal ConnectionShapeNonVisualProperties(InternalXmlReader reader)
		{
			Parse( reader );
		}

        /// <summary>
        /// Each pass tests the current node for a known child, then for the end of nvCxnSpPr, and
        /// only then reads on. A repeated child replaces the earlier one. A self-closing nvCxnSpPr
        /// stops the loop at once with both defaults kept.
        /// </summary>
        void Parse(InternalXmlReader reader)
		{
			string endElementName = "nvCxnSpPr";

			while(true)
			{
                if (reader.XmlReader.LocalName == "cNvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new ConnectorShapeNonVisual(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
                    nonVisualProperties = new NonVisualDrawingProperties(reader);
				}
				
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

        internal ConnectionShapeNonVisualProperties Clone()
		{				
			ConnectionShapeNonVisualProperties clone = new ConnectionShapeNonVisualProperties();
            clone.nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone();
            clone.nonVisualProperties = this.nonVisualProperties.Clone();
			return clone;
		}

        public override string ToString()
        {
            // cNvPr content is written before cNvCxnSpPr content, whatever order they were read
            // in, and a null string from either child is skipped.
            string nonVisualDrawingPropertiesString = "<a:nvCxnSpPr>";
            string nonVisualPropertiesString = nonVisualProperties.ToString();
            if (nonVisualPropertiesString != null)
            {
                nonVisualDrawingPropertiesString += nonVisualPropertiesString;
            }
            
            string nonVisualDrawingPropertiesStringString = nonVisualDrawingProperties.ToString();
            if (nonVisualDrawingPropertiesStringString != null)
            {
                nonVisualDrawingPropertiesString += nonVisualDrawingPropertiesStringString;
            }
            nonVisualDrawingPropertiesString += "</a:nvCxnSpPr>";
            return nonVisualDrawingPropertiesString;
        }

        /// <summary>
        /// True only for the exact text ToString gives when both children return null.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:nvCxnSpPr></a:nvCxnSpPr>")
            {
                return true;
            }

            return false;
        }

        internal ConnectorShapeNonVisual NonVisualDrawingProperties
		{
			get
			{
                return this.nonVisualDrawingProperties;
			}
		}

        internal NonVisualDrawingProperties NonVisualProperties
		{
			get
			{
                return this.nonVisualProperties;
			}
		}
	}
}
