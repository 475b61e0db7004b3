/*
 * Holds the X values of a scatter series, read from an xVal element and written back as XML. It
 * can hold any of five sources: a multi-level string reference, a number literal or reference, or
 * a string literal or reference. Parse fills whichever children appear, and Clone deep-copies each
 * non-null one. ToString appends every non-null one in a fixed order.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents the Values or X values storing the X-axis series values for a scatter chart.
    /// </summary>
    public class XValues
    {
        /// <summary>
        /// All five fields start null, and nothing makes them exclusive of one another, so Parse or
        /// the setters can set several at once.
        /// </summary>
        private MultiLevelStringReference multiLevelStringReference = null;
        private NumberLiteral numberLiteral = null;
        private NumberReference numberReference = null;
        private StringLiteral stringLiteral = null;
        private StringReference stringReference = null;

        public XValues()
        {
            
        }

        internal XValues(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads from the current node until the closing xVal tag or a self-closing xVal. Each
        /// recognized child start element in the chart namespace is passed to its type's
        /// constructor, and other nodes are skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            string elementName = "xVal";

            while(true)
            {            
                if (reader.XmlReader.LocalName == "multiLvlStrRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    multiLevelStringReference = new MultiLevelStringReference(reader);
                }    
                else if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }     
                else if (reader.XmlReader.LocalName == "strLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    stringLiteral = new StringLiteral(reader);
                }                 
                else if (reader.XmlReader.LocalName == "strRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    stringReference = new StringReference(reader);
                }

                // Tested after the dispatch, so an empty <c:xVal/> ends the loop on its first pass
                // with every source left null.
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
        public XValues Clone()
        {
            // Each non-null child is copied through its own Clone, and null ones stay null in the
            // copy.
            XValues copy = new XValues();

            if (multiLevelStringReference != null)
            {
                copy.multiLevelStringReference = multiLevelStringReference.Clone();
            }

            if (numberLiteral != null)
            {
                copy.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                copy.numberReference = numberReference.Clone();
            }

            if (stringLiteral != null)
            {
                copy.stringLiteral = stringLiteral.Clone();
            }

            if (stringReference != null)
            {
                copy.stringReference = stringReference.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns XML representation of XValues object.
        /// </summary>
        public override string ToString()
        {
            // Unlike Values, ToString prefers no source. Each non-null one is appended in the
            // order multiLvlStrRef, numRef, numLit, strRef, strLit, so setting two sources writes
            // two children. With none set, the result is an empty xVal element.
            string chartXml = "<c:xVal>";

            if (multiLevelStringReference != null)
            {
                chartXml += multiLevelStringReference.ToString();
            }

            if (numberReference != null)
            {
                chartXml += numberReference.ToString();
            }

            if (numberLiteral != null)
            {
                chartXml += numberLiteral.ToString();
            }

            if (stringReference != null)
            {
                chartXml += stringReference.ToString();
            }

            if (stringLiteral != null)
            {
                chartXml += stringLiteral.ToString();
            }

            chartXml += "</c:xVal>";

            return chartXml;
        }

        /// <summary>
        /// Gets or sets reference to a multi-level category set.
        /// </summary>
        public MultiLevelStringReference MultiLevelStringReference
        {
            get
            {
                return multiLevelStringReference;
            }
            // The setters store the object as given without copying it, so later changes to that
            // object show up in this XValues and in its XML.
            set
            {
                multiLevelStringReference = value;
            }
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

        /// <summary>
        /// Gets or sets string literal.
        /// </summary>
        public StringLiteral StringLiteral
        {
            get
            {
                return stringLiteral;
            }
            set
            {
                stringLiteral = value;
            }
        }

        /// <summary>
        /// Gets or sets string reference.
        /// </summary>
        public StringReference StringReference
        {
            get
            {
                return stringReference;
            }
            set
            {
                stringReference = value;
            }
        }
    }
}
