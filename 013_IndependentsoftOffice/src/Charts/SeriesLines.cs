/*
 * Holds the shape properties of a serLines chart element: the internal constructor fills them from
 * a reader, Clone copies them, and ToString writes them inside <c:serLines>.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class SeriesLines
	{
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();

        public SeriesLines()
		{

		}

		internal SeriesLines(XmlReaderManager reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Only spPr is read; other nodes are skipped, and the loop stops at the serLines end tag
		/// or at an empty serLines.
		/// </summary>
		private void Parse(XmlReaderManager reader)
		{
			while (true)
			{
				if (reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						chartShapeProperties = new ChartShapeProperties(reader);
					}
				}	
			
				if (reader.LocalName == "serLines" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public SeriesLines Clone()
		{
			return new SeriesLines { chartShapeProperties = this.chartShapeProperties.Clone() };
		}

		public override string ToString()
		{
			string stringValue = "";

			stringValue += "<c:serLines>";

			string temp = chartShapeProperties.ToString();
            
			// With empty properties, the output is just the opening and closing tags.
			if(ChartShapeProperties.IsNotEmpty(temp))
			{
				stringValue += temp;
			}

			stringValue += "</c:serLines>";

			return stringValue;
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
