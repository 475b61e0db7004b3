/*
 * Holds the optional integer val of a DrawingML blue color transform, either read from an
 * XmlNamespaceReader or set through Value, and writes it back as an a:blue element string.
 * int.MinValue marks the value as unset, and cloning and ToString carry that marker through.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class Blue : ColorTransform
    {
        /// <summary>
        /// While this is int.MinValue, ToString leaves out val. Setting Value to int.MinValue
        /// clears it again.
        /// </summary>
        private int value = int.MinValue;

        public Blue()
        {
        }

        internal Blue(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the blue start tag. It reads val there, then advances until the
        /// reader sits on the matching end tag or on the self-closing element itself.
        /// </summary>
        private void Parse(XmlNamespaceReader reader)
        {
            string readerName = "blue";

            string val = reader.Reader.GetAttribute("val");

            if (val != null && val.Length > 0)
            {
                // Int32.Parse throws FormatException for non-numeric text and OverflowException
                // for values outside the int range.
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

        public Blue Clone()
        {
            Blue blue = new Blue();            
            blue.value = this.value;

            return blue;
        }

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

            // The a: prefix is written whatever prefix the source used. For example, val="50000"
            // parses to 50000 and is written as <a:blue val="50000"/>.
            return  "<a:blue" + valueAttributeValue + "/>";
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
