/*
 * Represents the greenOff color transform, holding one optional integer val. The value is read
 * from the reader's attribute and written back as a self-closing a:greenOff element.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GreenOffset : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue marks the value as unset, so ToString then omits val, and assigning it
        /// through Value removes the attribute.
        /// </summary>
        private int val = Int32.MinValue;

        public GreenOffset()
        {
        }

        internal GreenOffset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the greenOff start element; the loop just moves to its end tag, or
        /// stops at once for a self-closing element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "greenOff";
            string v = reader.XmlReader.GetAttribute("val");
            
            if (v != null && v.Length > 0)
            {
                // Int32.Parse throws on non-numeric or out-of-range text; an empty attribute
                // leaves val unset.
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

        public GreenOffset Clone()
        {
            GreenOffset greenOffset = new GreenOffset();
            greenOffset.val = val;

            return greenOffset;
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        public override string ToString()
        {
            string transform = "";

            // Example: a value of -10000 gives greenOff with val="-10000", while the unset marker
            // gives a bare greenOff.
            if (val > Int32.MinValue)
            {
                transform = transform + " val=\"" + val.ToString() + "\"";
            }            
            
            return "<a:greenOff"  + transform + "/>";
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
