using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the ECMA-376 a:satMod element which modulates the saturation of a color by multiplying it by a percentage.
    /// </summary>
    public class SaturationModulation : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks a missing value; any other number, including 0 or a negative one, is
        /// written back as given.
        /// </summary>
        private int val = int.MinValue;

        /// <summary>
        /// Initializes a new instance of SaturationModulation class.
        /// </summary>
        public SaturationModulation()
        {
        }

        internal SaturationModulation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the satMod element; int.Parse throws if val is not an
        /// integer.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string satModElementName = "satMod";
            
            string val = reader.XmlReader.GetAttribute("val");
            if (val != null && val.Length > 0)
            {
                this.val = int.Parse(val);
            }
            
            // Only moves the reader to the satMod end tag, or stops at once on an empty element;
            // any children are skipped.
            while (true)
            {
                if (reader.XmlReader.LocalName == satModElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new SaturationModulation object that is a copy of the current instance.
        /// </summary>
        public SaturationModulation Clone()
        {
            SaturationModulation saturationModulation = new SaturationModulation();
            saturationModulation.val = val;

            return saturationModulation;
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

            return "<a:satMod" + attributes + "/>";
        }

        /// <summary>
        /// Specifies the percentage by which to modulate the saturation of the specified color.
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
