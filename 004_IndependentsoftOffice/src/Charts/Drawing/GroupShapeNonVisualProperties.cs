/*
 * Wraps the two non-visual parts of a chart-drawing group (cdr:nvGrpSpPr): the cNvPr identity
 * properties and the group-specific cNvGrpSpPr drawing properties. Both fields start as fresh
 * instances and are only replaced by parsed ones, never set to null. Because of this, Clone,
 * ToString and GroupShape's pass-through properties use them without null checks.
 */
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class GroupShapeNonVisualProperties
	{
        /// <summary>
        /// Set when the object is created and replaced by Parse only when a cNvGrpSpPr element
        /// appears. The internal property exposes it for reading only.
        /// </summary>
        private GroupShapeNonVisualDrawingProperties nonVisualDrawingProperties = new GroupShapeNonVisualDrawingProperties();
        private NonVisualProperties nonVisualProperties = new NonVisualProperties();

		internal GroupShapeNonVisualProperties()
		{

        }

        internal GroupShapeNonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Starts on the nvGrpSpPr start tag. Each child constructor reads through its own element,
        /// and the loop ends on the nvGrpSpPr end tag, or at once if that tag is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string objectName = "nvGrpSpPr";

            while (true)
            {
				if (reader.XmlReader.LocalName == "cNvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					nonVisualDrawingProperties = new GroupShapeNonVisualDrawingProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					nonVisualProperties = new NonVisualProperties(reader);
				}

                if (reader.XmlReader.LocalName == objectName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GroupShapeNonVisualProperties Clone()
        {
            GroupShapeNonVisualProperties cloned = new GroupShapeNonVisualProperties();

			// Both parts are always non-null, so each is deep-copied without a null check.
			cloned.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
			cloned.nonVisualProperties = nonVisualProperties.Clone();
            
            return cloned;
        }

        public override string ToString()
        {
			// Writes cNvPr before cNvGrpSpPr whatever order they had in the source XML.
			string xml = "<cdr:nvGrpSpPr>";

			string nonVisualPropertiesXml = nonVisualProperties.ToString();
			xml += nonVisualPropertiesXml;

			string nonVisualDrawingPropertiesXml = nonVisualDrawingProperties.ToString();
			xml += nonVisualDrawingPropertiesXml;

			xml += "</cdr:nvGrpSpPr>";

			return xml;
        }

		/// <summary>
		/// Compares against the bare start and end tags only. Any child output makes it false.
		/// </summary>
		internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:nvGrpSpPr></cdr:nvGrpSpPr>")
            {
                return true;
            }

            return false;
        }

        internal GroupShapeNonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return nonVisualDrawingProperties;
            }
        }

        internal NonVisualProperties NonVisualProperties
        {
            get
            {
                return nonVisualProperties;
            }
        }
    }
}
