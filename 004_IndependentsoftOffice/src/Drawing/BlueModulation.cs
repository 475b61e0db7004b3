/*
 * Models the a:blueMod colour transform with one integer val. Parse reads val and moves the reader
 * to the element's end. ToString writes a self-closing element, and Clone and CloneColorTransform
 * copy the value.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class BlueModulation : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue stands for unset, so ToString leaves val out. Assigning Int32.MinValue
        /// through Value has the same effect.
        /// </summary>
        private int val = Int32.MinValue;


        public BlueModulation()
        {

        }

        internal BlueModulation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "blueMod";

            string valValue = reader.XmlReader.GetAttribute("val");

            if (valValue != null && valValue.Length > 0)
            {
                // A non-integer val makes Int32.Parse throw a FormatException.
                val = Int32.Parse(valValue);
            }

            while (true)
            {
                // Stops on the blueMod end tag, or at once when the element is self-closing.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BlueModulation Clone()
        {
            return new BlueModulation() { val = val };
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public override string ToString()
        {
            string temp = "";

            if (val > Int32.MinValue)
            {
                temp = temp + " val=\"" + val.ToString() + "\"";
            }

            return "<a:blueMod" + temp + "/>";


        }

        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
