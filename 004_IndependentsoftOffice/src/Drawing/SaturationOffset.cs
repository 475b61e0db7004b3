using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the ECMA-376 a:satOff element which shifts the saturation of a color by an offset.
    /// </summary>
    public class SaturationOffset : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks a missing value; negative offsets such as -10000 are kept and written
        /// back.
        /// </summary>
        private int val = int.MinValue;

        /// <summary>
        /// Initializes a new instance of SaturationOffset class.
        /// </summary>
        public SaturationOffset()
        {
        }

        internal SaturationOffset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the satOff element; int.Parse throws if val is not an
        /// integer.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string satOffElementName = "satOff";

            string val = reader.XmlReader.GetAttribute("val");
            if (val != null && val.Length > 0)
            {
                this.val = int.Parse(val);
            }

            // Only moves the reader to the satOff end tag, or stops at once on an empty element;
            // any children are skipped.
            while (true)
            {
                if (reader.XmlReader.LocalName == satOffElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new SaturationOffset object that is a copy of the current instance.
        /// </summary>
        public SaturationOffset Clone()
        {
            SaturationOffset saturationOffset = new SaturationOffset();
            saturationOffset.val = val;

            return saturationOffset;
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

            return "<a:satOff" + attributes + "/>";
        }

        /// <summary>
        /// Specifies the offset by which to shift the saturation of the specified color.
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
