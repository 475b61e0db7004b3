/*
 * Represents the greenMod color transform, holding one optional integer val. The value is read
 * from the reader's attribute and written back as a self-closing a:greenMod element.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GreenModulation : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue is the unset marker; ToString omits val for it, and assigning it through
        /// Value removes the attribute.
        /// </summary>
        private int val = Int32.MinValue;

        public GreenModulation()
        {
        }

        internal GreenModulation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the greenMod start element and only advances to its end tag, or
        /// stops at once when the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "greenMod";
            string v = reader.XmlReader.GetAttribute("val");
            
            if (v != null && v.Length > 0)
            {
                // Non-numeric or out-of-range text makes Int32.Parse throw; empty text keeps the
                // unset marker.
                this.val = Int32.Parse(v);
            }
            
            while (true)
            {   
                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GreenModulation Clone()
        {
            GreenModulation greenModulation = new GreenModulation();
            greenModulation.val = val;

            return greenModulation;
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }
        
        public override string ToString()
        {
            string transform = "";

            // Example: a value of 80000 gives greenMod with val="80000"; any value above
            // Int32.MinValue, zero and negatives included, is written.
            if (val > Int32.MinValue)
            {
                transform = transform + " val=\"" + val.ToString() + "\"";
            }
            
            
            return "<a:greenMod" + transform + "/>";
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
