/*
 * Represents a chart marker (symbol, size and shape properties) parsed from a c:marker element and
 * written back as XML text. Parse fills the fields from child elements, ToString writes them, and
 * Clone copies them, taking the shape properties through their own Clone.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Marker
    {
		/// <summary>
		/// -1 marks the size as unset; ToString writes size only when it is above 1, so both -1 and
		/// 1 are left out of the output.
		/// </summary>
		int size= -1;
		ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		MarkerStyle symbol = MarkerStyle.None;

		public Marker ()
		{
		}

		internal Marker (XmlReaderWrapper reader)
		{
			Parse (reader);
		}

		void Parse (XmlReaderWrapper reader)
		{
			// Stops at the closing c:marker, or at once if the element is empty; child order does
			// not matter.
			while (!(reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006 
				&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "size" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string sizeString = reader.XmlReader.GetAttribute ("val");

					if (sizeString != null && sizeString.Length > 0)
					{
						size = int.Parse (sizeString);
					}
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					// Replaces the default instance, so the ChartShapeProperties property, which
					// has no setter, returns the parsed object afterwards.
					chartShapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "symbol" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string symbolString = reader.XmlReader.GetAttribute ("val");

					if (symbolString != null && symbolString.Length > 0)
					{
						symbol = Enums.ParseMarkerStyle (symbolString);
					}
				}

				reader.XmlReader.Read ();
			}
		}

		public Marker Clone()
        {
			Marker copy = new Marker();
			copy.chartShapeProperties = this.chartShapeProperties.Clone();
			copy.size = this.size;
			copy.symbol = this.symbol;
		
			return copy;
        }
			
		public override String ToString()
		{
			string s = "<c:marker xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">";

			// The symbol is always written, even when it is still MarkerStyle.None.
			s = s + "<c:symbol val=\"" + Enums.ConvertMarkerStyleToString(this.symbol) + "\"/>";

			if(size > 1)
			{
				s = s + "<c:size val=\"" + this.size + "\"/>"; 
			}

			string chartShapePropertiesString = chartShapeProperties.ToString();
			
			if (!ChartShapeProperties.IsEmpty (chartShapePropertiesString))
			{
				s = s + chartShapePropertiesString;
			}

			s = s + "</c:marker>";
			return s;
		}

		public int Size
        {
			get { return size; }
			set { size = value; }
        }

		public ChartShapeProperties ChartShapeProperties
		{
			get { return chartShapeProperties; }
		}

		public MarkerStyle Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}
	}
}
