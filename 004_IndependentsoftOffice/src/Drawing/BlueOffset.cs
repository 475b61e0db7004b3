/*
 * Models the a:blueOff colour transform with one integer val. Parse reads val and advances the
 * reader to the element's end. ToString writes it as a self-closing element, and both clone
 * methods copy the value.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class BlueOffset : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue means unset, and ToString then writes &lt;a:blueOff/&gt; without val.
        /// </summary>
        private int val = Int32.MinValue;


        public BlueOffset()
        {

        }

        internal BlueOffset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "blueOff";

            string valValue = reader.XmlReader.GetAttribute("val");

            if (valValue != null && valValue.Length > 0)
            {
                // Int32.Parse throws a FormatException when val is not an integer.
                val = Int32.Parse(valValue);
            }

            while (true)
            {
                // Leaves the reader on the blueOff end tag, or on the element itself when it is
                // self-closing.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BlueOffset Clone()
        {
            return new BlueOffset() { val = val };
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

            return "<a:blueOff" + temp + "/>";


        }

        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
