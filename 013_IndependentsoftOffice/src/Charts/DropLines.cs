/*
 * Wraps the shape properties of a dropLines element. The internal constructor reads an spPr child,
 * if there is one, up to the closing dropLines tag. ToString always writes the c:dropLines
 * wrapper, with spPr only when its serialized text is not empty.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class DropLines
	{		
		/// <summary>
		/// Never null: it starts empty, has no setter, and is replaced only when Parse finds an
		/// spPr child.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		
		public DropLines()
		{
		}

        internal DropLines(XmlCustomReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlCustomReader reader)
        {
            string elementName = "dropLines";

            // Ends on the end tag, or at once on a self-closing dropLines element, in which case
            // the default shape properties are kept.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(reader);
                }

                reader.XmlReader.Read();
            }
        }

		public DropLines Clone()
		{
			DropLines dropLines = new DropLines();
			// Always cloned, because the field can never be null.
			dropLines.chartShapeProperties = chartShapeProperties.Clone();
			
			return dropLines;
		}

        public override string ToString()
        {
            // The wrapper is written even when empty, so an instance with no shape properties
            // still produces an empty dropLines element.
            string element = "<c:dropLines>";

            string chartShapePropertiesValue = chartShapeProperties.ToString();

            if (!ChartShapeProperties.IsNullOrEmpty(chartShapePropertiesValue))
            {
                element += chartShapePropertiesValue;
            }

            element += "</c:dropLines>";

            return element;
        }

        public ChartShapeProperties ChartShapeProperties                              
		{
			get
			{
				return chartShapeProperties;
			}
		}
    }
}
