/*
 * Holds the dx, dy and dz components of a 3D scene up vector and moves them between DrawingML up
 * elements and Unit objects. Parse reads the three attributes from the current start element, then
 * advances until the end of up or an empty up element. ToString writes a self-closing a:up
 * carrying only the non-null components, each as the value ToEnglishMetricUnit returns. Clone
 * copies each non-null Unit through Unit.Clone.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// 3D scene up vector.
    /// </summary>
    public class UpVector
    {   
        /// <summary>
        /// Null means the attribute was absent or empty, and ToString leaves it out.
        /// </summary>
        private Unit distanceX;
        private Unit distanceY;
        private Unit distanceZ;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UpVector()
        {
        }

        /// <summary>
        /// Expects the reader on the up start element, because the attributes are read from the
        /// current node.
        /// </summary>
        internal UpVector(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {                   
            string end = "up";

            string distanceXString = reader.XmlReader.GetAttribute("dx");
            string distanceYString = reader.XmlReader.GetAttribute("dy");
            string distanceZString = reader.XmlReader.GetAttribute("dz");

            if (distanceXString != null && distanceXString.Length > 0)
            {
                distanceX = new Unit(distanceXString);
            }

            if (distanceYString != null && distanceYString.Length > 0)
            {
                distanceY = new Unit(distanceYString);
            }

            if (distanceZString != null && distanceZString.Length > 0)
            {
                distanceZ = new Unit(distanceZString);
            }

            // No child content is kept; the loop only advances, stopping at once for an empty
            // <a:up/> or otherwise on the up end tag, where it leaves the reader.
            while (true)
            {
                 if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }                          
        }

        /// <summary>
        /// Creates a copy of up vector.
        /// </summary>
        public UpVector Clone()
        {
            // Components missing here stay null in the copy, so the copy writes the same
            // attributes.
            UpVector copy = new UpVector();

            if (distanceX != null)
            {
                copy.distanceX = distanceX.Clone();
            }

            if (distanceY != null)
            {
                copy.distanceY = distanceY.Clone();
            }

            if (distanceZ != null)
            {
                copy.distanceZ = distanceZ.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            if (distanceX != null)
            {
                attributes += " dx=\"" + distanceX.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceY != null)
            {
                attributes += " dy=\"" + distanceY.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (distanceZ != null)
            {
                attributes += " dz=\"" + distanceZ.ToEnglishMetricUnit().ToString() + "\"";
            }

            // The element is always self-closing; with all three components null the result is
            // just <a:up/>.
            return "<a:up"  + attributes + "/>";
        }
        
        /// <summary>
        /// Gets or sets the x-coordinate component of the vector.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the y-coordinate component of the vector.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the z-coordinate component of the vector.
        /// </summary>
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
