/*
 * Holds the dx, dy and dz components of a norm element as Unit values, where null means the
 * component is absent. Parse builds each Unit from the raw attribute text and skips to the
 * element's end. ToString writes each present component through ToEnglishMetricUnit and omits null
 * ones. Clone gives the copy its own Unit objects.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class NormalVector
	{
        /// <summary>
        /// Null means the attribute is absent. The setters accept null, which removes that
        /// component from the output.
        /// </summary>
        private Unit distanceX;
        private Unit distanceY;
        private Unit distanceZ;
        
		public NormalVector()
		{
		}        

        internal NormalVector(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "norm";

            string dxAttribute = reader.XmlReader.GetAttribute("dx");
            string dyAttribute = reader.XmlReader.GetAttribute("dy");
            string dzAttribute = reader.XmlReader.GetAttribute("dz");

            // Each component is parsed independently, so any subset of dx, dy and dz may be
            // present. An empty attribute is treated as absent.
            if (dxAttribute != null && dxAttribute.Length > 0)
            {
                this.distanceX = new Unit(dxAttribute);
            }

            if (dyAttribute != null && dyAttribute.Length > 0)
            {
                this.distanceY = new Unit(dyAttribute);
            }

            if (dzAttribute != null && dzAttribute.Length > 0)
            {
                this.distanceZ = new Unit(dzAttribute);
            }

            // The norm element is expected to have no content of interest. Every node is skipped
            // until its closing or self-closing tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NormalVector Clone()
        {
            NormalVector normalVector = new NormalVector();

            // Each present Unit goes through its own Clone rather than being shared by reference.
            // Null components stay null.
            if (this.distanceX != null)
            {
                normalVector.distanceX = this.distanceX.Clone();
            }

            if (this.distanceY != null)
            {
                normalVector.distanceY = this.distanceY.Clone();
            }

            if (this.distanceZ != null)
            {
                normalVector.distanceZ = this.distanceZ.Clone();
            }

            return normalVector;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: with only distanceZ set, the result is <a:norm dz="…"/>, where the value is
            // the ToEnglishMetricUnit result turned into text.
            if (distanceX != null)
            {
                attributes += " dx=\"" + this.distanceX.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceY != null)
            {
                attributes += " dy=\"" + this.distanceY.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceZ != null)
            {
                attributes += " dz=\"" + this.distanceZ.ToEnglishMetricUnit().ToString() + "\"";
            }

            // The element is always self-closing, and with no component set it is just <a:norm/>.
            return "<a:norm" + attributes + "/>";
        }     

        public Unit DistanceX
        {
            get
            {
                return distanceX;
            }
            set
            {
                distanceX = value;
            }
        }

        public Unit DistanceY
        {
            get
            {
                return distanceY;
            }
            set
            {
                distanceY = value;
            }
        }

        public Unit DistanceZ
        {
            get
            {
                return distanceZ;
            }
            set
            {
                distanceZ = value;
            }
        }
	}
}
