/*
 * Holds the Y values of a scatter series, read from a yVal element and written back as XML, as a
 * number literal, a number reference, or both. Parse fills the fields from numLit and numRef
 * children. Clone deep-copies them, and ToString appends each one that is set.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents the Y values of series in XY scatter chart.
    /// </summary>
    public class YValues
    {
        /// <summary>
        /// These fields have no initializers. C# starts reference fields at null, which every
        /// method here treats as not set.
        /// </summary>
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;

        public YValues()
        {
            
        }

        internal YValues(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads until the closing yVal tag or a self-closing yVal. It passes numLit and numRef to
        /// their constructors and skips other nodes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            string elementName = "yVal";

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
        public YValues Clone()
        {
            // Each non-null child is copied through its own Clone, so the copy shares no child
            // objects with this one.
            YValues copy = new YValues();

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
        /// Returns XML representation of YValues object.
        /// </summary>
        public override string ToString()
        {
            // Both children are written when both are set, numRef first and then numLit, whereas
            // Values writes only the reference. With neither set, the result is an empty yVal
            // element.
            string chartXml = "<c:yVal>";

            if (numberReference != null)
            {
                chartXml += numberReference.ToString();
            }

            if (numberLiteral != null)
            {
                chartXml += numberLiteral.ToString();
            }

            chartXml += "</c:yVal>";

            return chartXml;
        }

        /// <summary>
        /// Gets or sets a set of constant category values.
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

        /// <summary>
        /// Gets or sets reference to a category range.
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
    }
}
