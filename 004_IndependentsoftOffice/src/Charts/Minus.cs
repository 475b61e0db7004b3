/*
 * Reads, copies and writes a minus element that holds a number literal, a number reference or
 * neither. Parse keeps whichever of the two children it finds. Clone copies both. ToString writes
 * at most one of them.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Minus
    {
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;

        public Minus()
        {
        }

        internal Minus(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "minus";

            do
            {
                if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }

                // Ends on the closing minus tag or on a self-closing minus element. The literal or
                // reference constructor has already consumed its own subtree by then.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public Minus Clone()
        {
            Minus minus = new Minus();

            if (numberLiteral != null)
            {
                minus.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                minus.numberReference = numberReference.Clone();
            }

            return minus;
        }

        /// <summary>
        /// When both are set, the reference wins and the literal is not written, although Clone
        /// still keeps both. With neither set, the output is an empty
        /// &lt;c:minus&gt;&lt;/c:minus&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:minus>";

            if (numberReference != null)
            {
                xml += numberReference.ToString();
            }
            else if (numberLiteral != null)
            {
                xml += numberLiteral.ToString();
            }

            xml += "</c:minus>";

            return xml;
        }


        /// <summary>
        /// While this is non-null, ToString ignores NumberLiteral. Set it to null to have the
        /// literal written.
        /// </summary>
        public NumberReference NumberReference
        {
            get
            {
                return numberReference;
            }
            set
            {
                numberReference = value;
            }
        }

        public NumberLiteral NumberLiteral
        {
            get
            {
                return numberLiteral;
            }
            set
            {
                numberLiteral = value;
            }
        }
    }
}
