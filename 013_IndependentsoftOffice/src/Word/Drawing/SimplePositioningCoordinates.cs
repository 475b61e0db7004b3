/*
 * Represents a point whose X and Y are Unit values, read from and written to one XML element with
 * two coordinate attributes. Parse fills X and Y from those attributes and then skips ahead to the
 * element's own end. Clone copies each non-null coordinate, and ClonePoint2D gives code that holds
 * only a Point2D the same copy.
 */
using System.Xml;
using Independentsoft.Office.Drawing;
namespace Independentsoft.Office.Word.Drawing
{
	public class SimplePositioningCoordinates : Point2D
	{
		public SimplePositioningCoordinates()
		{
		}
		public SimplePositioningCoordinates(Unit x, Unit y)
		{
			this.X = x;
			this.Y = y;
		}
		/// <summary>
		/// Plain numbers are taken as English Metric Units and cast to double. For example,
		/// (914400, 0) stores Unit(914400.0) and Unit(0.0), both in EnglishMetricUnit.
		/// </summary>
		public SimplePositioningCoordinates(long x, long y)
		{
			this.X = new Unit((double)x, UnitType.EnglishMetricUnit);
			this.Y = new Unit((double)y, UnitType.EnglishMetricUnit);
		}
		internal SimplePositioningCoordinates(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		private void Parse(InternalXmlReader reader)
		{
			string xmlName = jv.vtr(84215);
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
			// Child content is skipped. The reader stops on the end tag or empty tag, so the
			// caller resumes right after this element.
			while (!(reader.XmlReader.LocalName == xmlName && reader.XmlReader.NamespaceURI == jv.vtr(19286) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}
		public SimplePositioningCoordinates Clone()
		{
			SimplePositioningCoordinates simplePositioningCoordinates = new SimplePositioningCoordinates();
			if (this.X != null)
			{
				simplePositioningCoordinates.X = this.X.Clone();
			}
			if (this.Y != null)
			{
				simplePositioningCoordinates.Y = this.Y.Clone();
			}
			return simplePositioningCoordinates;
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
				// Coordinates are converted to English Metric Units at write time, whatever unit
				// they hold, and a null coordinate is left out.
				text = text + jv.vtr(82041) + this.X.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
			}
			if (this.Y != null)
			{
				text = text + jv.vtr(82044) + this.Y.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
			}
			return jv.vtr(82039) + text + jv.vtr(24870);
		}
	}
}
