/*
 * Parses and serializes the DrawingML blueMod color transform, whose only data is an optional
 * integer val. An instance comes from an XmlNamespaceReader positioned on the element, from the
 * public constructor, or from Clone. ToString then rebuilds an a:blueMod tag from it.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class BlueModulation : ColorTransform
    {
        /// <summary>
        /// int.MinValue is the "no val" marker. Any other value, including zero or a negative
        /// number, is written out.
        /// </summary>
        private int value = int.MinValue;

        public BlueModulation()
        {
        }

        internal BlueModulation(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only a present, non-empty val is parsed, so an absent attribute keeps the int.MinValue
        /// marker. The loop leaves the reader on the element's end tag, or on the element itself
        /// when it is self-closing.
        /// </summary>
        private void Parse(XmlNamespaceReader reader)
        {
            string readerName = "blueMod";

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

        public BlueModulation Clone()
        {
            BlueModulation blueModulation = new BlueModulation();            
            blueModulation.value = this.value;

            return blueModulation;
        }

        /// <summary>
        /// Lets code that holds only a ColorTransform get a separate copy of this transform.
        /// </summary>
        internal override ColorTransform CloneTransform()
        {
            return Clone(); 
        }

        public override string ToString()
        {
            string valueAttributeValue = "";

            if (value > int.MinValue)
            {
                valueAttributeValue += " val=\"" + value.ToString() + "\"";
            }

            // For example, a val of 80000 read from input gives <a:blueMod val="80000"/>, and an
            // unset value gives <a:blueMod/>.
            return  "<a:blueMod" + valueAttributeValue + "/>";
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
