/*
 * Models one string point (c:pt): an index from the idx attribute and a value from the child c:v.
 * Parse reads idx first and then scans to the closing c:pt for the value. ToString writes <c:pt
 * idx="n"><c:v>value</c:v></c:pt>, dropping idx when it is below 0 and c:v when the value is null.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class StringPoint
    {
        /// <summary>
        /// -1 means no index, and ToString writes idx only for values above -1.
        /// </summary>
        private int index = -1;
        private string val;

        public StringPoint()
        {
        }

        public StringPoint(int index, string value)
        {
            this.index  = index;
            // Goes through the Value property, which simply stores into val.
            this.Value  = value;
        }

        internal StringPoint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "pt";
            // Read before the loop because GetAttribute reads the current node, and only here is
            // that the c:pt start tag. Once Read moves on, idx can no longer be read this way.
            string val = reader.XmlReader.GetAttribute("idx");

            if (val != null && val.Length > 0)
            {
                this.index = Int32.Parse(val);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "v" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // A second c:v would overwrite the first.
                    this.val = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public StringPoint Clone()
        {
            StringPoint newStringPoint = new StringPoint();        

            newStringPoint.index = this.index;
            newStringPoint.val   = this.val;

            return newStringPoint;
        }

        public override string ToString()
        {
            string attributes = "";

            // Index 2 gives the opening tag <c:pt idx="2">, while index -1 gives a bare <c:pt>.
            if (index > -1)
            {
                attributes += " idx=\"" + this.index + "\"";
            }

            string xml = "<c:pt" + attributes + ">";
            
            if (this.val != null)
            {
                xml += "<c:v>" + Util.EncodeEscapeCharacters(val) + "</c:v>";
            }

            xml += "</c:pt>";

            return xml;
        }

        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        public string Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
