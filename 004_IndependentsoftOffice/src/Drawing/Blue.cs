/*
 * Models the a:blue colour transform, which carries one integer val. Parse reads val and advances
 * the reader to the element's end. ToString writes it back as a self-closing element, and Clone
 * and CloneColorTransform copy the value.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class Blue : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue means unset, and ToString then omits val. Setting Value to Int32.MinValue
        /// therefore also drops the attribute.
        /// </summary>
        private int val = Int32.MinValue;


        public Blue()
        {

        }

        internal Blue(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "blue";

            string valValue = reader.XmlReader.GetAttribute("val");

            if (valValue != null && valValue.Length > 0)
            {
                // Int32.Parse throws FormatException on text that is not an integer, such as a
                // decimal.
                val = Int32.Parse(valValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Blue Clone()
        {
            return new Blue() { val = val };
        }

        /// <summary>
        /// Lets code that holds a plain ColorTransform get a copy of the concrete type.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public override string ToString()
        {
            string temp = "";

            if (val>Int32.MinValue)
            {
                temp = temp + " val=\"" + val.ToString() + "\"";
            }

            return "<a:blue" + temp + "/>";


        }

        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
