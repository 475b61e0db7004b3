/*
 * Wraps the two parts of a group's nvGrpSpPr element, the cNvPr drawing properties and the
 * cNvGrpSpPr group properties. It reads them from XML, copies each through its own Clone, and
 * writes them back in a fixed order.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class GroupShapeNonVisualProperties
    {
		/// <summary>
		/// Both fields start as new objects and Parse only replaces them with other new objects, so
		/// Clone and ToString call into them without null checks.
		/// </summary>
		private GroupShapeNonVisualDrawingProperties nonVisualDrawingProperties = new GroupShapeNonVisualDrawingProperties();
		private NonVisualDrawingProperties nonVisualProperties = new NonVisualDrawingProperties();

        internal GroupShapeNonVisualProperties()
        {
        }

        internal GroupShapeNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops at the first nvGrpSpPr end tag, or at once on a self-closing nvGrpSpPr, which
        /// keeps both default objects; the two children are recognized in either order.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "nvGrpSpPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
				    nonVisualDrawingProperties = new GroupShapeNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
				    nonVisualProperties = new NonVisualDrawingProperties(reader);
                }

                if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GroupShapeNonVisualProperties Clone()
        {
			GroupShapeNonVisualProperties newObject = new GroupShapeNonVisualProperties();
			
            newObject.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
            newObject.nonVisualProperties = nonVisualProperties.Clone();

			return newObject;
        }

		public override string ToString()
		{
			string value = "<a:nvGrpSpPr>";

			// The output order is cNvPr first and cNvGrpSpPr second, whatever order the source XML
			// used.
			string nonVisualPropertiesValue = nonVisualProperties.ToString();
			value += nonVisualPropertiesValue;

			string nonVisualDrawingPropertiesValue = nonVisualDrawingProperties.ToString();
			value += nonVisualDrawingPropertiesValue;
			value += "</a:nvGrpSpPr>";
			return value;
		}

        /// <summary>
        /// Compares the whole serialized string and returns true only when it is exactly the bare
        /// open and close tags.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:nvGrpSpPr></a:nvGrpSpPr>")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This property returns the cNvGrpSpPr part, and NonVisualProperties below returns the
        /// cNvPr part.
        /// </summary>
        internal GroupShapeNonVisualDrawingProperties NonVisualDrawingProperties
        {
            get { return nonVisualDrawingProperties; }
        }
        internal NonVisualDrawingProperties NonVisualProperties
        {
            get { return nonVisualProperties; }
        }
    }
}
