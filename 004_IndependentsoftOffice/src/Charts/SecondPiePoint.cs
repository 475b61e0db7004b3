using Independentsoft.Office;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// The split point of a pie-of-pie chart. -1 marks the value as not set.
    /// </summary>
    public class SecondPiePoint
    {
        private int val = -1;

        public SecondPiePoint()
        {
        }

        public SecondPiePoint(int value)
        {
            val = value;
        }

        /// <summary>
        /// The reader must be positioned on the c:secondPiePt start element. The val attribute is
        /// read from secondPiePt itself or from the v child.
        /// </summary>
        internal SecondPiePoint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "secondPiePt";

            while (true)
            {
                if ((reader.XmlReader.LocalName == "v" || reader.XmlReader.LocalName == endElement) && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");
                    if (value != null && value.Length > 0)
                    {
                        val = int.Parse(value);
                    }
                }

                // A self-closing secondPiePt ends the loop once its val attribute has been read.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SecondPiePoint Clone()
        {
            return new SecondPiePoint() { val = val };
        }

        public override string ToString()
        {
            // The value is written as an attribute on secondPiePt
            // itself. An unset value of -1 is written as 0.
            return "<" + "c:secondPiePt" + " val=\"" + ((val > -1) ? val : 0).ToString() + "\"" + "/>";
        }

        /// <summary>
        /// Gets or sets the second pie point value.
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
