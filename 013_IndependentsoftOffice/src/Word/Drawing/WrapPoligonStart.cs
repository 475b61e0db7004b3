/*
 * Represents the first point of a wrap polygon as a Point2D with Unit X and Y, parsed from the
 * element whose name WrapPolygon looks for. Parse reads the two coordinate attributes and then
 * skips to the element's end. Clone and ClonePoint2D copy only the non-null coordinates, and
 * ToString writes them in English Metric Units.
 */
using System.Xml;
using Independentsoft.Office.Drawing;
namespace Independentsoft.Office.Word.Drawing
{
	public class WrapPoligonStart : Point2D
	{
		public WrapPoligonStart()
		{
		}
		public WrapPoligonStart(Unit x, Unit y)
		{
			this.X = x;
			this.Y = y;
		}
		public WrapPoligonStart(long x, long y)
		{
			// Plain numbers are taken as English Metric Units and cast to double.
			this.X = new Unit((double)x, UnitType.EnglishMetricUnit);
			this.Y = new Unit((double)y, UnitType.EnglishMetricUnit);
		}
		internal WrapPoligonStart(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		private void Parse(InternalXmlReader reader)
		{
			string xmlName = jv.vtr(23314);
			string attribute = reader.XmlReader.GetAttribute(jv.vtr(22589));
			string attribute2 = reader.XmlReader.GetAttribute(jv.vtr(22580));
			// A missing or empty attribute leaves that coordinate as it was.
			if (attribute != null && attribute.Length > 0)
			{
				this.X = new Unit(attribute);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				this.Y = new Unit(attribute2);
			}
			// Stopping on the end tag or empty tag hands the reader back to WrapPolygon's loop at
			// this element.
			while (!(reader.XmlReader.LocalName == xmlName && reader.XmlReader.NamespaceURI == jv.vtr(19286) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}
		public WrapPoligonStart Clone()
		{
			WrapPoligonStart wrapPoligonStart = new WrapPoligonStart();
			if (this.X != null)
			{
				wrapPoligonStart.X = this.X.Clone();
			}
			if (this.Y != null)
			{
				wrapPoligonStart.Y = this.Y.Clone();
			}
			return wrapPoligonStart;
		}
		internal override Point2D ClonePoint2D()
		{
			return this.Clone();
		}
		public override string ToString()
		{
			string text = "";
			if (this.X != null)
			{
				text = text + jv.vtr(82041) + this.X.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
			}
			if (this.Y != null)
			{
				text = text + jv.vtr(82044) + this.Y.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
			}
			// Matches the other point classes except for the wrapping element text.
			return jv.vtr(82380) + text + jv.vtr(24870);
		}
	}
}
