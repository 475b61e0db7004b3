/*
 * Represents a tint color transform holding one integer val. The value is parsed from the
 * element's val attribute, copied by Clone and written back by ToString as <a:tint/>. int.MinValue
 * marks an unset value, which is then left out of the output.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class Tint : ColorTransform
    {
        /// <summary>
        /// int.MinValue means no val attribute, and ToString omits it in that case.
        /// </summary>
        private int val = int.MinValue;

        public Tint()
        {
        }

        internal Tint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String startName = "tint";

            String valAttributeValue = reader.XmlReader.GetAttribute("val");

            if (valAttributeValue != null && valAttributeValue.Length > 0)
            {
                val = int.Parse(valAttributeValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Tint Clone()
        {
            Tint tint = new Tint();

            tint.val = this.val;

            return tint;
        }

        /// <summary>
        /// Provides the ColorTransform-typed copy by delegating to the strongly typed Clone.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        public override string ToString()
        {
            String returnValue = "";

            // Example: Value = 40000 gives <a:tint val="40000"/>, while an unset value gives
            // <a:tint/>.
            if (val > Int32.MinValue)
            {
                returnValue += " val=\"" + val.ToString() + "\"";
            }

            return "<a:tint" + returnValue + "/>";
        }
    }
}
