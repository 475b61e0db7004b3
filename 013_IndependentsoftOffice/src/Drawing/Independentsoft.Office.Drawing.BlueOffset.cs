/*
 * Models the DrawingML blueOff color transform as one optional integer val. Parsing reads val from
 * the current tag and then moves the reader to the element's end. Clone copies the value, and
 * ToString writes it back as an a:blueOff tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class BlueOffset : ColorTransform
    {
        /// <summary>
        /// The int.MinValue default stands for an absent val attribute.
        /// </summary>
        private int value = int.MinValue;

        public BlueOffset()
        {
        }

        internal BlueOffset(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads val before looping because the attribute belongs to the start tag. The loop stops
        /// only on an end tag, or on an empty element, named blueOff in the DrawingML main
        /// namespace.
        /// </summary>
        private void Parse(XmlNamespaceReader reader)
        {
            string readerName = "blueOff";

            string val = reader.Reader.GetAttribute("val");

            if (val != null && val.Length > 0)
            {
                this.value = Int32.Parse(val);
            }

            while (true)
            {
                if (reader.Reader.LocalName == readerName && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" &&
                    (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public BlueOffset Clone()
        {
            BlueOffset blueOffset = new BlueOffset();            
            blueOffset.value = this.value;

            return blueOffset;
        }

        /// <summary>
        /// Returns the strongly typed Clone through the ColorTransform base type.
        /// </summary>
        internal override ColorTransform CloneTransform()
        {
            return Clone(); 
        }

        public override string ToString()
        {
            string valueAttributeValue = "";

            // The val attribute is written only when the value differs from the int.MinValue
            // marker. For example, -10000 gives <a:blueOff val="-10000"/>.
            if (value > int.MinValue)
            {
                valueAttributeValue += " val=\"" + value.ToString() + "\"";
            }

            return  "<a:blueOff" + valueAttributeValue + "/>";
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
