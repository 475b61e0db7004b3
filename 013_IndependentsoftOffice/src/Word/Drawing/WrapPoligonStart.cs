using System.Xml;
using Independentsoft.Office.Drawing;
namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	/// The first vertex of a wrapping polygon, written with X and Y attributes in English Metric
	/// Units.
	/// </summary>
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
		/// <summary>
		/// Raw longs are English Metric Units and are written back unchanged.
		/// </summary>
		public WrapPoligonStart(long x, long y)
		{
			this.X = new Unit((double)x, UnitType.EnglishMetricUnit);
			this.Y = new Unit((double)y, UnitType.EnglishMetricUnit);
		}
		internal WrapPoligonStart(af reader)
		{
			this.Parse(reader);
		}
		private void Parse(af reader)
		{
			string xmlName = jv.vtr(23314);
			string attribute = reader.wat.GetAttribute(jv.vtr(22589));
			string attribute2 = reader.wat.GetAttribute(jv.vtr(22580));
			// Absent or empty attributes leave that coordinate null and it is omitted on output.
			if (attribute != null && attribute.Length > 0)
			{
				this.X = new Unit(attribute);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				this.Y = new Unit(attribute2);
			}
			// Reads until this element's end tag, or stops at once if it is self-closing.
			while (!(reader.wat.LocalName == xmlName && reader.wat.NamespaceURI == jv.vtr(19286) && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)))
			{
				reader.wat.Read();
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
		/// <summary>
		/// Used by WrapPolygon.Clone so the copied start keeps this type.
		/// </summary>
		internal override Point2D fin()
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
			return jv.vtr(82380) + text + jv.vtr(24870);
		}
	}
}
