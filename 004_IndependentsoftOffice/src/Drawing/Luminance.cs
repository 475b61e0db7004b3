/*
 * Reads, copies and writes a lum color transform that carries one integer val attribute, with
 * int.MinValue meaning the value is unset.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the luminance of a color
    /// </summary>
    public class Luminance : ColorTransform
    {
        /// <summary>
        /// int.MinValue is the unset marker. ToString omits val while the field holds it, so that
        /// particular value can never be written.
        /// </summary>
        private int val=int.MinValue;

        /// <summary>
        /// Creates a new Luminance instance
        /// </summary>
        public Luminance()
        {
        }

        internal Luminance(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lum";

            string attrVal = reader.XmlReader.GetAttribute("val");

            if ((attrVal != null) && (attrVal.Length > 0))
            {
                // int.Parse throws on non-integer or out-of-range text. Example: val="50000"
                // stores 50000, which ToString writes back as val="50000".
                val = int.Parse(attrVal);
            }

            while (true)
            {
                // No children are read; the walk only advances to the lum end tag, or stops at
                // once for a self-closing lum.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this Luminance
        /// </summary>
        /// <returns>A copy of this Luminance</returns>
        public Luminance Clone()
        {
            return new Luminance { val = val };
        }

        /// <summary>
        /// Lets code holding a ColorTransform copy this object without knowing its concrete type.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public override string ToString()
        {
            string value = "";

            if (val > int.MinValue)
            {
                value = " val=\"" + val + "\"";
            }

            return "<a:lum" + value + "/>";
        }

        /// <summary>
        /// Gets or sets value
        /// </summary>
        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                val=value;
            }
        }

    }
}
