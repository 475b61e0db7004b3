/*
 * Holds the numeric data of a chart val element as either a literal number set or a reference to
 * one, reads it from XML, and writes it back. Parse fills the two fields from numLit and numRef
 * children. Clone deep-copies them, and ToString writes at most one of them.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents data values for a bubble size or Y values. 
    /// </summary>
    public class Values
    {
        /// <summary>
        /// Parse or the setters can fill both fields, but ToString writes only one of them.
        /// </summary>
        private NumberLiteral numberLiteral = null;
        private NumberReference numberReference = null;

        public Values()
        {
            
        }

        internal Values(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads from the current node until the closing val tag or a self-closing val. It hands
        /// numLit and numRef children to their own constructors and passes over any other node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            string elementName = "val";

            while(true)
            {            
                if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }             

                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();            
            }
        }

        /// <summary>
        /// Creates copy of object.
        /// </summary>
        public Values Clone()
        {
            // Children are copied through their own Clone, so the copy shares no child objects
            // with this one.
            Values copy = new Values();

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
        /// Returns XML representation of Values object.
        /// </summary>
        public override string ToString()
        {
            string chartXml = "<c:val>";

            // The reference wins when both are set. The literal is then left out of the XML,
            // though it stays on the object and in clones. With neither set, the result is an
            // empty val element.
            if (numberReference != null)
            {
                chartXml += numberReference.ToString();
            }
            else if (numberLiteral != null)
            {
                chartXml += numberLiteral.ToString();
            }

            chartXml += "</c:val>";

            return chartXml;
        }

        /// <summary>
        /// Gets or sets reference to a number set.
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

        /// <summary>
        /// Gets or sets array of constant data values.
        /// </summary>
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
