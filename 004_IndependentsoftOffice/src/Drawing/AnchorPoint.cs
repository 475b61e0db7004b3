using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents an anchor point. 
    /// </summary>  
    public class AnchorPoint
    {
        /// <summary>
        /// Each coordinate is independent; a null one is left out of the output.
        /// </summary>
        Unit x;
        Unit y;
        Unit z;

        /// <summary>
        /// Initializes a new instance of the AnchorPoint class.
        /// </summary>
        public AnchorPoint()
        {

        }

        internal AnchorPoint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Expects the reader on an anchor start tag in the drawing namespace.
            string endName = "anchor";

            string xString = reader.XmlReader.GetAttribute("x");
            string yString = reader.XmlReader.GetAttribute("y");
            string zString = reader.XmlReader.GetAttribute("z");

            if (xString != null && xString.Length > 0)
            {
                // A coordinate that is missing or empty stays null, not zero.
                x = new Unit(xString);
            }
            if (yString != null && yString.Length > 0)
            {
                y = new Unit(yString);
            }
            if (zString != null && zString.Length > 0)
            {
                z = new Unit(zString);
            }

            // Moves through any content up to the closing or self-closing anchor tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public AnchorPoint Clone()
        {
            AnchorPoint clone = new AnchorPoint();

            // Each non-null Unit is cloned, so the copy shares no coordinate objects.
            if (x != null)
            {
                clone.x = x.Clone();
            }
            if (y != null)
            {
                clone.y = y.Clone();
            }
            if (z != null)
            {
                clone.z = z.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // Coordinates are written in x, y, z order, each in English Metric Units.
            string attributes = "";

            if (x != null)
            {
                attributes += " x=\"" + x.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (y != null)
            {
                attributes += " y=\"" + y.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (z != null)
            {
                attributes += " z=\"" + z.ToEnglishMetricUnit().ToString() + "\"";
            }

            // With no coordinates set, an anchor tag with no attributes is written.
            return "<a:anchor" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the X value for an anchor point.
        /// </summary>
        public Unit X
        {
            get { return x; }
            set { x = value; }
        }
        /// <summary>
        /// Returns or sets the Y value for an anchor point.
        /// </summary>
        public Unit Y
        {
            get { return y; }
            set { y = value; }
        }
        /// <summary>
        /// Returns or sets the Z value for an anchor point.
        /// </summary>
        public Unit Z
        {
            get { return z; }
            set { z = value; }
        }
    }
}
