using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Holds the y-axis data source of a chart series, which is a c:yVal element holding a number
	/// reference, a number literal, or both. Parsing, cloning and writing work the same way as in
	/// XValues. ToString puts numRef before numLit, and with neither set it writes an empty c:yVal
	/// pair.
	/// </summary>
	public class YValues
    {
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;

		public YValues()
		{

		}

        internal YValues(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads until the closing yVal tag, or until yVal itself if it is empty. Children other
        /// than numLit and numRef are skipped. A repeated child replaces the earlier one.
        /// </summary>
        private void Parse(XmlReaderWrapper reader)
        {
            while (!(reader.LocalName == "yVal" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "numLit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            numberLiteral = new NumberLiteral(reader);
                        }
                        else if (reader.LocalName == "numRef" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            numberReference = new NumberReference(reader);
                        }
                    }
                }

                if ((reader.LocalName == "yVal" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Deep-copies each non-null source, so edits to the copy do not reach this instance.
        /// </summary>
        public YValues Clone()
        {
            YValues yValues = new YValues();

            if (numberLiteral != null)
            {
                yValues.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                yValues.numberReference = numberReference.Clone();
            }

            return yValues;
        }

        public override string ToString()
        {
            string str = "<c:yVal>";

            if (numberReference != null)
            {
                str += numberReference.ToString();
            }

            if (numberLiteral != null)
            {
                str += numberLiteral.ToString();
            }

            str += "</c:yVal>";

            return str;
        }

        /// <summary>
        /// Setting this does not clear NumberReference. If both are set, both are written, with the
        /// reference first.
        /// </summary>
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
	}
}
