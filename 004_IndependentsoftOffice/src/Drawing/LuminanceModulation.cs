/*
 * Holds the single integer val of a lumMod color transform. The reader constructor reads val and
 * moves to the element's end, and ToString writes it back. Clone and CloneColorTransform both
 * return a new instance with the same value.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class LuminanceModulation : ColorTransform
	{
        /// <summary>
        /// int.MinValue means no val. ToString writes no attribute in that case, so a value of
        /// int.MinValue itself can never be written.
        /// </summary>
        private int val = int.MinValue;

		public LuminanceModulation()
		{
		}

        internal LuminanceModulation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "lumMod";

            string valAttribute = reader.XmlReader.GetAttribute("val");

            // A missing or empty val keeps the marker. A non-integer val makes int.Parse throw.
            if (valAttribute != null && valAttribute.Length > 0)
            {
                this.val = int.Parse(valAttribute);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public LuminanceModulation Clone()
        {
            LuminanceModulation luminanceModulation = new LuminanceModulation();
            luminanceModulation.val =this.val;

            return luminanceModulation;
        }

        /// <summary>
        /// Lets code that holds only a ColorTransform reference get a typed copy through the base
        /// class.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: a Value of 75000 gives <a:lumMod val="75000"/>. An unset value gives
            // <a:lumMod/>.
            if (val > int.MinValue)
            {
                attributes += " val=\"" + this.val.ToString() + "\"";
            }

            return "<a:lumMod" + attributes + "/>";
        }

        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
	}
}
