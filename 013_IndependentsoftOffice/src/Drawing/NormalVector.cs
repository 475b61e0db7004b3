/*
 * Holds the dx, dy and dz components of a DrawingML normal element as Unit objects, any of which
 * may be null. Parsing builds a Unit from each non-empty attribute string. Clone copies each set
 * axis through Unit.Clone, and ToString writes only the non-null axes, converted with
 * ToEnglishMetricUnit.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class NormalVector
    {
        /// <summary>
        /// A null axis means the attribute is absent, and setting a property to null removes that
        /// attribute from the output.
        /// </summary>
        private Unit distanceX;
        private Unit distanceY;
        private Unit distanceZ;

        public NormalVector()
        {

        }

        /// <summary>
        /// The reader must be on the normal element, because the attributes are read from the
        /// current node.
        /// </summary>
        internal NormalVector(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        private void Parse(XmlPart xmlDocument)
        {
            string localName = "normal";
            string dx = xmlDocument.XmlReader.GetAttribute("dx");
            string dy = xmlDocument.XmlReader.GetAttribute("dy");
            string dz = xmlDocument.XmlReader.GetAttribute("dz");

            // Missing or empty attributes leave the axis null rather than creating a Unit.
            if (dx != null && dx.Length > 0)
            {
                this.distanceX = new Unit(dx);
            }
            if (dy != null && dy.Length > 0)
            {
                this.distanceY = new Unit(dy);
            }

            if (dz != null && dz.Length > 0)
            {
                this.distanceZ = new Unit(dz);
            }

            // Reads forward to the normal end tag; a self-closing element stops the loop
            // immediately.
            while (xmlDocument.XmlReader.LocalName != localName || xmlDocument.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/drawingml/2006/main" || xmlDocument.XmlReader.NodeType != XmlNodeType.EndElement && !xmlDocument.XmlReader.IsEmptyElement)
            {
                xmlDocument.XmlReader.Read();
            }
        }

        public NormalVector Clone()
        {
            // Starts from the parameterless constructor so that unset axes stay null in the copy.
            NormalVector normalVector = new NormalVector();

            if (distanceX != null)
            {
                normalVector.distanceX = distanceX.Clone();
            }

            if (distanceY != null)
            {
                normalVector.distanceY = distanceY.Clone();
            }

            if (distanceZ != null)
            {
                normalVector.distanceZ = distanceZ.Clone();
            }
            
            return normalVector;
        }

        public override string ToString()
        {
            string attributes = "";

            if (distanceX != null)
            {
                // The written text comes from ToEnglishMetricUnit on the stored Unit rather than
                // from the string read in Parse.
                attributes = attributes + " dx=\"" + distanceX.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceY != null)
            {
                attributes = attributes + " dy=\"" + distanceY.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceZ != null)
            {
                attributes = attributes + " dz=\"" + distanceZ.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<a:normal" + attributes+ "/>";
     
        }

        public Unit DistanceX
        {
            get { return this.distanceX; }
            set { this.distanceX = value; }
        }

        public Unit DistanceY
        {
            get { return this.distanceY; }
            set { this.distanceY = value; }
        }

        public Unit DistanceZ
        {
            get { return this.distanceZ; }
            set { this.distanceZ = value; }
        }
    }
}
