/*
 * Represents one c:pt data point: an index and optional format code read from attributes, and a
 * value read from the v child. Parse reads the attributes before looping to the pt end tag, and
 * ToString writes idx and formatCode attributes followed by a v child when a value is set.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class NumericPoint 
    {
        private string format;
        /// <summary>
        /// -1 marks an unset index; idx="0" parses to 0 and is written, since only values above -1
        /// are emitted.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Kept as the string read, not parsed into a number.
        /// </summary>
        private string val;
        
        public NumericPoint()
        {
        }

        public NumericPoint(int index, string value)
        {
            this.index = index;
            this.val = value;
        }
    
        internal NumericPoint(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "pt";

            format = reader.XmlReader.GetAttribute("formatCode");
            string indexString = reader.XmlReader.GetAttribute("idx");

            if (indexString != null && indexString.Length > 0)
            {
                index = Int32.Parse(indexString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "v" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    val = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumericPoint Clone()
        {
            return new NumericPoint{format = this.format, index = this.index, val = this.val};
        }

        public override string ToString()
        {
            string xml = "";          

            // Attributes are collected first so the opening tag can be built in one piece; with no
            // index and no format it becomes a bare <c:pt>.
            if (index > -1)
            {
                xml += " idx=\"" + index.ToString() + "\"";
            }

            if (format != null)
            {
                xml += " formatCode=\"" + Util.EncodeEscapeCharacters(format) + "\"";
            }

            string node = "<c:pt" + xml + ">";

            if (val != null)
            {
                node += "<c:v>" + Util.EncodeEscapeCharacters(val) + "</c:v>";
            }

            // The pt element is always written with a closing tag, even when val is null and it
            // has no content.
            node += "</c:pt>";

            return node;
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
