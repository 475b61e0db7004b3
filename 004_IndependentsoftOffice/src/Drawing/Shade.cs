/*
 * Holds a DrawingML shade color transform as a single integer val: the reader constructor takes it
 * from the shade element's val attribute, Clone copies it, and ToString writes it back as a
 * self-closing a:shade element.
 */
namespace Independentsoft.Office.Drawing
{
    public class Shade : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks the value as unset. ToString writes val only when it is above
        /// int.MinValue, so assigning int.MinValue through Value drops the attribute.
        /// </summary>
        private int val = int.MinValue;

        public Shade()
        {
        }

        internal Shade(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "shade";

            string valueString = reader.XmlReader.GetAttribute("val");
            if (valueString != null && valueString.Length > 0)
            {
                // int.Parse throws on text that is not an integer or that lies outside the int
                // range.
                val = int.Parse(valueString);
            }

            // Only skips ahead to this element's end; any child nodes are ignored.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public Shade Clone()
        {
            return new Shade { val = val };
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesString = "";

            if (val > int.MinValue)
            {
                attributesString += " val=\"" + val.ToString() + "\"";
            }

            return "<" + "a:" + "shade" + attributesString + "/>";
        }

        public int Value
        {
            get { return val; }
            set { val = value; }
        }

    }
}
