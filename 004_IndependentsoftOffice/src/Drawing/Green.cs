/*
 * Represents the green color transform with one optional integer val attribute. The value is
 * parsed from the reader and written back as a self-closing a:green element.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class Green : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue means unset, and ToString then leaves val out, so setting Value to
        /// Int32.MinValue removes the attribute.
        /// </summary>
        private int val = Int32.MinValue;

        public Green()
        {
        }

        internal Green(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the green start element. The loop only skips forward to the end
        /// tag, or stops at once if the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "green";
            string v = reader.XmlReader.GetAttribute("val");
            
            if (v != null && v.Length > 0)
            {
                // Int32.Parse throws for non-numeric or out-of-range text; an empty attribute
                // leaves the value unset.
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

        public Green Clone()
        {
            Green green = new Green();
            green.val = val;

            return green;
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }
        
        public override string ToString()
        {
            string transform = "";

            // Example: a value of 50000 is written as a:green with val="50000", and an unset value
            // gives a bare a:green.
            if (val > Int32.MinValue)
            {
                transform = transform + " val=\"" + val.ToString() + "\"";
            }            
            
            return "<a:green" + transform + "/>";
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
