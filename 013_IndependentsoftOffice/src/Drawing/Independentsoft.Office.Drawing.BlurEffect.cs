/*
 * Carries a DrawingML blur effect: a grow flag and an optional radius held as a Unit. The effect
 * is read from an XmlNamespaceReader on a blur element or built in code. It can be copied through
 * Clone, which duplicates the radius, and written back as an a:blur tag whose radius is given in
 * English Metric Units.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class BlurEffect
    {
        /// <summary>
        /// Defaults to false, which ToString does not write out.
        /// </summary>
        private bool grow;
        /// <summary>
        /// A null radius means the rad attribute is absent.
        /// </summary>
        private Unit radius;

        public BlurEffect()
        {
        }

        internal BlurEffect(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read only when present and non-empty, so missing ones keep the defaults.
        /// The reader is then advanced to the blur end tag, or stays on the element if it is
        /// self-closing.
        /// </summary>
        private void Parse(XmlNamespaceReader reader)
        {
            string readerName = "blur";

            string grow = reader.Reader.GetAttribute("grow");
            string rad = reader.Reader.GetAttribute("rad");

            if (grow != null && grow.Length > 0)
            {
                this.grow = Converter.ToBoolean(grow);
            }
            if (rad != null && rad.Length > 0)
            {
                radius = new Unit(rad);
            }

            while (true)
            {
                if (reader.Reader.LocalName == readerName && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" &&
                    (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public BlurEffect Clone()
        {
            BlurEffect blurEffect = new BlurEffect();            
            blurEffect.grow = this.grow;

            // Copies the radius through Unit.Clone so the copy and the original do not share one
            // Unit. A null radius stays null.
            if(this.radius != null)
            {
                blurEffect.radius = this.radius.Clone();
            }

            return blurEffect;
        }

        /// <summary>
        /// Writes rad before grow, and each only when it has something to say. Grow is emitted as
        /// grow="1" only when true, so a parsed false value and an absent attribute produce the
        /// same output.
        /// </summary>
        public override string ToString()
        {
            string radiusAttributeValue = "";
            string growAttributeValue = "";
            
            if (radius != null)
            {
                // The radius is converted with ToEnglishMetricUnit, so the output is in EMU
                // whatever unit the Unit was built from.
                radiusAttributeValue += " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (grow == true)
            {
                growAttributeValue += " grow=\"1\"";
            }
            
            return  "<a:blur" + radiusAttributeValue + growAttributeValue + "/>";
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
