/*
 * Holds the shape properties for minor gridlines, read from a c:minorGridlines element and written
 * back as XML text.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class MinorGridlines
    {
		ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
	
		public MinorGridlines ()
		{
		}

		internal MinorGridlines (XmlReaderWrapper reader)
		{
			Parse (reader);
		}

		void Parse (XmlReaderWrapper reader)
		{
			while (!(reader.XmlReader.LocalName == "minorGridlines" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					// A parsed spPr replaces the default instance; without one, the default
					// created at construction stays.
					chartShapeProperties = new ChartShapeProperties(reader);
				}

				reader.XmlReader.Read ();
			}
		}

		public MinorGridlines Clone()
		{
			MinorGridlines copy = new MinorGridlines();
			// Goes through ChartShapeProperties.Clone rather than sharing the same instance with
			// the copy.
			copy.chartShapeProperties = this.chartShapeProperties.Clone();
			return copy;
		}
			
		public override String ToString()
		{
			string s = "<c:minorGridlines xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">";

			string chartShapePropertiesString = chartShapeProperties.ToString();
			
			// spPr is written only when IsEmpty reports its text as having content; otherwise the
			// result is a c:minorGridlines element with no children.
			if (!ChartShapeProperties.IsEmpty (chartShapePropertiesString))
			{
				s = s + chartShapePropertiesString;
			}

			s = s + "</c:minorGridlines>";

			return s;
		}

		public ChartShapeProperties ChartShapeProperties
		{
			get { return chartShapeProperties; }
		}
	}
}
