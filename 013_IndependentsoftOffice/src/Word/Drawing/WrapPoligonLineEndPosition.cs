/*
 * Represents one line end point of a wrap polygon as a Point2D with Unit X and Y. It reads and
 * writes the same coordinate attributes as the start-point class and differs only in its element
 * name. WrapPolygon creates one for each matching child element and keeps them in document order.
 */
using System.Xml;
using Independentsoft.Office.Drawing;
namespace Independentsoft.Office.Word.Drawing
{
	public class WrapPoligonLineEndPosition : Point2D
	{
		public WrapPoligonLineEndPosition()
		{
		}
		public WrapPoligonLineEndPosition(Unit x, Unit y)
		{
			this.X = x;
			this.Y = y;
		}
		public WrapPoligonLineEndPosition(long x, long y)
		{
			// Plain numbers are taken as English Metric Units and cast to double.
			this.X = new Unit((double)x, UnitType.EnglishMetricUnit);
			this.Y = new Unit((double)y, UnitType.EnglishMetricUnit);
		}
		internal WrapPoligonLineEndPosition(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		private void Parse(InternalXmlReader reader)
		{
			string xmlName = jv.vtr(81968);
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
			// The reader is left on this element's end tag or empty tag, which WrapPolygon's loop
			// then reads past.
			while (!(reader.XmlReader.LocalName == xmlName && reader.XmlReader.NamespaceURI == jv.vtr(19286) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}
		public WrapPoligonLineEndPosition Clone()
		{
			WrapPoligonLineEndPosition wrapPoligonLineEndPosition = new WrapPoligonLineEndPosition();
			if (this.X != null)
			{
				wrapPoligonLineEndPosition.X = this.X.Clone();
			}
			if (this.Y != null)
			{
				wrapPoligonLineEndPosition.Y = this.Y.Clone();
			}
			return wrapPoligonLineEndPosition;
		}
		/// <summary>
		/// Lets WrapPolygon.Clone copy through the base type while keeping this subclass.
		/// </summary>
		internal override Point2D ClonePoint2D()
		{
			return this.Clone();
		}
		public override string ToString()
		{
			string text = "";
			if (this.X != null)
			{
				// Both coordinates are converted to English Metric Units when written, and a null
				// one is omitted.
				text = text + jv.vtr(82041) + this.X.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
			}
			if (this.Y != null)
			{
				text = text + jv.vtr(82044) + this.Y.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
			}
			return jv.vtr(82423) + text + jv.vtr(24870);
		}
	}
}
