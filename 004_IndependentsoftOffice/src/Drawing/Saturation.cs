using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the ECMA-376 a:sat element which specifies the saturation of a color.
    /// </summary>
    public class Saturation : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks a missing value, so that value alone cannot be written; ToString
        /// writes val for every other number.
        /// </summary>
        private int val = int.MinValue;

        /// <summary>
        /// Initializes a new instance of Saturation class.
        /// </summary>
        public Saturation()
        {
        }

        internal Saturation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the sat element; int.Parse throws if val is not an integer.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string satElementName = "sat";

            string val = reader.XmlReader.GetAttribute("val");
            if (val != null && val.Length > 0)
            {
                this.val = int.Parse(val);
            }

            // The loop only moves the reader to the sat end tag, or stops at once on an empty
            // element, so the caller continues after it.
            while (true)
            {
                if (reader.XmlReader.LocalName == satElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Saturation object that is a copy of the current instance.
        /// </summary>
        public Saturation Clone()
        {
            Saturation saturation = new Saturation();
            saturation.val = val;

            return saturation;
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        /// <summary>
        /// A string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";
            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:sat" + attributes + "/>";
        }

        /// <summary>
        /// Specifies the saturation value of the specified color.
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
