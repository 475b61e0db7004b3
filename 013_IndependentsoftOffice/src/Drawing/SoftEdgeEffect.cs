/*
 * Holds a soft-edge effect whose only datum is an optional radius. Parsing reads the rad attribute
 * and then advances the shared reader until the loop condition ends it. ToString writes a
 * self-closing a:softEdge, adding rad only when a radius is set.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents soft edge effect.
    /// </summary> 
	public class SoftEdgeEffect
	{
        private Unit radius;
		
		public SoftEdgeEffect()
		{
		}

		internal SoftEdgeEffect(XmlDescendantsReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlDescendantsReader reader)
		{
			string nodeName = "a:softEdge";            
			
			// Read before the loop because GetAttribute applies to the node under the reader,
			// which the loop then moves past.
			string radiusText = reader.xmlReader.GetAttribute("rad");
            
			// A missing or empty rad leaves radius null; ToString then emits a bare a:softEdge
			// element.
			if (radiusText != null && radiusText.Length > 0) 
			{
				radius = new Unit(radiusText);
			}
			
			while (!(reader.xmlReader.LocalName == nodeName && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
				|| (reader.xmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.xmlReader.IsEmptyElement)) 
			{
				reader.xmlReader.Read();
			}
		}

		public SoftEdgeEffect Clone()
		{
			SoftEdgeEffect softEdgeEffect = new SoftEdgeEffect();

			if (radius != null) 
			{
				softEdgeEffect.radius = radius.Clone();
			}
			
			return softEdgeEffect;
		}

		public override string ToString()
		{
            string radiusText = "";

			if (radius != null) 
			{
				// The radius is written in English Metric Units, whatever unit the Unit object
				// holds.
				radiusText = " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
			}
			
			return "<a:softEdge" + radiusText + "/>";
		}

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        /// <value>The radius.</value>
        public Unit Radius
		{
			get { return radius; }
			set { this.radius = value; }
		}
	}
}
