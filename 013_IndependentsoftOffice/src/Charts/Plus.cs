/*
 * Holds the value of a c:plus element, which carries either a numeric literal or a numeric
 * reference. Parsing reads until the closing plus tag, storing whichever of numLit or numRef
 * appears, Clone copies both, and ToString writes only one of them.
 */
namespace Independentsoft.Office.Charts
{
    public class Plus
    {
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;

        public Plus()
        {
        }

        internal Plus(XmlReader reader)
        {
            ParsePropertiesFromXML(reader);
        }

        /// <summary>
        /// Reads from the current node until the plus end tag or an empty plus element; a repeated
        /// numLit or numRef replaces the earlier one.
        /// </summary>
        private void ParsePropertiesFromXML(XmlReader reader)
        {
            while (true)
            {
                if (reader.Reader.LocalName == "numLit" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if (reader.Reader.LocalName == "numRef" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }

                // The empty-element check ends the loop for a self-closing plus tag, which has no
                // separate end tag.
                if (reader.Reader.LocalName == "plus" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies both fields independently, so a clone keeps a literal even when a reference is
        /// also set, although only the reference would be written.
        /// </summary>
        public Plus Clone()
        {
            Plus copy = new Plus();

            if (numberLiteral != null)
            {
                copy.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                copy.numberReference = numberReference.Clone();
            }

            return copy;
        }

        /// <summary>
        /// The reference wins when both fields are set; with neither set the output is an empty
        /// pair of c:plus tags.
        /// </summary>
        public override string ToString()
        {
            string str = "<c:plus>";

            if (numberReference != null)
            {
                str = str + numberReference.ToString();
            }
            else if (numberLiteral != null)
            {
                str = str + numberLiteral.ToString();
            }

            str = str + "</c:plus>";

            return str;
        }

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
