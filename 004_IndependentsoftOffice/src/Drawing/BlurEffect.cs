/*
 * Models the a:blur image effect, with a radius and a grow flag. Parse reads them from the rad and
 * grow attributes, Clone copies them, and ToString writes them back as a self-closing element.
 */
namespace Independentsoft.Office.Drawing
{
    public class BlurEffect
    {
        /// <summary>
        /// Defaults to false and is written only when true, as grow="1"; a false value leaves the
        /// attribute out.
        /// </summary>
        private bool grow;
        /// <summary>
        /// Null means there is no rad attribute. When set, the radius is written converted to
        /// English Metric Units through Unit.ToEnglishMetricUnit.
        /// </summary>
        private Unit radius;


        public BlurEffect()
        {

        }

        internal BlurEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "blur";

            string growValue = reader.XmlReader.GetAttribute("grow");
            string radValue = reader.XmlReader.GetAttribute("rad");

            if (growValue != null && growValue.Length > 0)
            {
                grow = DrawingEnumUtil.ParseBoolean(growValue);
            }

            if (radValue != null && radValue.Length > 0)
            {
                radius = new Unit(radValue);
            }

            while (true)
            {
                // Ends on the blur end tag, or immediately when the element is self-closing.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BlurEffect Clone()
        {
            BlurEffect copy = new BlurEffect();
            copy.grow = grow;

            // The radius is cloned so the copy does not share the Unit object.
            if(radius != null)
            {
                copy.radius = radius.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string temp = "";

            if (radius != null)
            {
                // rad is written before grow, whatever order they were read in.
                temp = temp + " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (grow)
            {
                temp += " grow=\"1\"";
            }

            return "<a:blur" + temp + "/>";


        }

        public bool Grow
        {
            get { return grow; }
            set { grow = value; }
        }

        public Unit Radius
        {
            get { return radius; }
            set { radius = value; }
        }
    }
}
