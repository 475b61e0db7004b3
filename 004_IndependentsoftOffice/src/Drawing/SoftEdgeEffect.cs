/*
 * Models the softEdge effect, which carries only a rad attribute. Parse reads rad into a Unit and
 * then moves to the element's end. ToString writes a self-closing element with the radius passed
 * through ToEnglishMetricUnit.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class SoftEdgeEffect
	{
		private Unit radius;
		
		public SoftEdgeEffect()
		{
		}

		internal SoftEdgeEffect(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "softEdge";

			string attribute = reader.XmlReader.GetAttribute("rad");
			
		if (attribute != null && attribute.Length > 0)
			{
				radius = new Unit(attribute);
			}

			// softEdge has no children to read, so the loop just advances to its end tag, or exits
			// at once on an empty element.
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				
				reader.XmlReader.Read();
			}
		}

		public SoftEdgeEffect Clone()
		{
			SoftEdgeEffect copy = new SoftEdgeEffect();

			if(radius != null)
			{
				copy.radius = radius.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
            string str = "";

            // A null radius writes a bare <a:softEdge/> with no rad attribute.
            if (radius != null)
            {
                str = str + " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
            }

            str = "<a:softEdge" + str + "/>";

			return str;
		}

		public Unit Radius
		{
			get
			{
				return radius;
			}
			set
			{
				radius = value;
			}
		}
	}
}
