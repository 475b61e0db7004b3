/*
 * Holds the x-axis data source of a chart series, which is a c:xVal element. The source can be a
 * multi-level string reference, a number literal, a number reference, a string literal or a string
 * reference. Parse fills whichever of the five appear, by giving the shared reader to that type's
 * constructor. Nothing here limits the source to one kind: if several are set, Clone copies them
 * all and ToString writes them all. An XValues with nothing set serializes as an empty c:xVal
 * pair.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class XValues
	{
        private MultiLevelStringReference multiLevelStringReference;
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;
        private StringLiteral stringLiteral;
        private StringReference stringReference;

		public XValues()
		{

		}

        internal XValues(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads until the closing xVal tag, or until xVal itself if it is empty. Each child
        /// constructor advances the same reader, and the loop resumes from the position that
        /// constructor leaves. A child type that appears twice replaces the earlier one.
        /// </summary>
        private void Parse(XmlReaderWrapper reader)
        {
            while (!(reader.LocalName == "xVal" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "multiLvlStrRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            multiLevelStringReference = new MultiLevelStringReference(reader);
                        }
                        else if (reader.LocalName == "numLit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            numberLiteral = new NumberLiteral(reader);
                        }
                        else if (reader.LocalName == "numRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            numberReference = new NumberReference(reader);
                        }
                        else if (reader.LocalName == "strLit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            stringLiteral = new StringLiteral(reader);
                        }
                        else if (reader.LocalName == "strRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            stringReference = new StringReference(reader);
                        }
                    }
                }

                if ((reader.LocalName == "xVal" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Performs a deep copy through each part's own Clone, so the copy shares no child objects
        /// with this instance. Null parts stay null.
        /// </summary>
        public XValues Clone()
        {
            XValues xValues = new XValues();

            if (multiLevelStringReference != null)
            {
                xValues.multiLevelStringReference = multiLevelStringReference.Clone();
            }

            if (numberLiteral != null)
            {
                xValues.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                xValues.numberReference = numberReference.Clone();
            }

            if (stringLiteral != null)
            {
                xValues.stringLiteral = stringLiteral.Clone();
            }

            if (stringReference != null)
            {
                xValues.stringReference = stringReference.Clone();
            }

            return xValues;
        }



        /// <summary>
        /// The output order is multiLvlStrRef, numRef, numLit, strRef, strLit, which is not the
        /// order of the fields. For example, with NumberReference and StringLiteral both set, the
        /// result is &lt;c:xVal&gt;, then the numRef XML, then the strLit XML, then
        /// &lt;/c:xVal&gt;. The c prefix must be declared by an enclosing element.
        /// </summary>
        public override string ToString()
        {
            string str = "<c:xVal>";

            if (multiLevelStringReference != null)
            {
                str += multiLevelStringReference.ToString();
            }

            if (numberReference != null)
            {
                str += numberReference.ToString();
            }

            if (numberLiteral != null)
            {
                str += numberLiteral.ToString();
            }

            if (stringReference != null)
            {
                str += stringReference.ToString();
            }

            if (stringLiteral != null)
            {
                str += stringLiteral.ToString();
            }

            str += "</c:xVal>";

            return str;
        }

        /// <summary>
        /// Assigning one source does not clear the others, so the caller sets any unused sources to
        /// null when only one should be written.
        /// </summary>
        public MultiLevelStringReference MultiLevelStringReference
        {
            get { return multiLevelStringReference; }
            set { multiLevelStringReference = value; }
        }

        public NumberLiteral NumberLiteral
        {
            get { return numberLiteral; }
            set { numberLiteral = value; }
        }

        public NumberReference NumberReference
        {
            get { return numberReference; }
            set { numberReference = value; }
        }

        public StringLiteral StringLiteral
        {
            get { return stringLiteral; }
            set { stringLiteral = value; }
        }

        public StringReference StringReference
        {
            get { return stringReference; }
            set { stringReference = value; }
        }
	}
}
