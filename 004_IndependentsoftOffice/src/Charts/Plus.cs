/*
 * Holds the numeric content of a c:plus element, either a number literal or a number reference,
 * read from chart XML, cloned and written back as a c:plus string. Parse follows the same loop as
 * the other chart elements: it dispatches on child name and stops on this element's end tag, or on
 * its start tag when it is self-closing.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Plus
    {
        private NumberLiteral numberLiteral;
		private NumberReference numberReference;
		
        public Plus()
        {
        }

        internal Plus(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            string localName = "plus";

            while (true)
            {
                if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies only the children that are set, so a null child stays null in the copy.
        /// </summary>
        public Plus Clone()
        {
            Plus copy = new Plus();

			if(numberLiteral != null)
			{
				copy.numberLiteral = numberLiteral.Clone();
			}

			if(numberReference != null)
			{
				copy.numberReference = numberReference.Clone();
			}

            return copy;
        }
        
        /// <summary>
        /// When both are set, only the reference is written and the literal is dropped; with
        /// neither set the result is an empty "&lt;c:plus&gt;&lt;/c:plus&gt;".
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:plus>";

			if(numberReference != null)
			{
				xml += numberReference.ToString();
			}
			else if(numberLiteral != null)
			{
				xml += numberLiteral.ToString();
			}

			xml += "</c:plus>";

            return xml;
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
