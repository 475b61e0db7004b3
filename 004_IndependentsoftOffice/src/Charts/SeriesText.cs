/*
 * Models a series' text (the c:tx element), which can hold a string reference, a literal string or
 * both. Parsing fills the reference from c:strRef and the string from c:v. ToString writes the
 * reference first and then the string, and leaves out whichever one is null.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class SeriesText
    {
        private string val;
        private StringReference stringReference;

        public SeriesText()
        {
        }

        internal SeriesText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only start elements in the chart namespace are matched. A repeated strRef or v replaces
        /// the earlier one, so the last one wins.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "tx";

            while (true)
            {
                if (reader.XmlReader.LocalName == "strRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.stringReference = new StringReference(reader);
                }
                else if (reader.XmlReader.LocalName == "v" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.val = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SeriesText Clone()
        {
            SeriesText newSeriesText = new SeriesText();

            if (this.stringReference != null)
            {
                newSeriesText.stringReference = this.stringReference.Clone();
            }

            // Strings are immutable, so copying the reference is enough to keep the copies
            // independent.
            newSeriesText.val = this.val;

            return newSeriesText;
        }

        public override string ToString()
        {
            string xml = "<c:tx>";
            
            if (this.stringReference != null)
            {
                xml += this.stringReference.ToString();
            }
            
            // A null value writes no c:v. Any other value is passed through
            // Util.EncodeEscapeCharacters before being placed inside c:v.
            if (this.val != null)
            {
                xml += "<c:v>"+Util.EncodeEscapeCharacters(val)+"</c:v>";
            }

            xml += "</c:tx>";

            return xml;
        }

        public StringReference StringReference
        {
            get { return this.stringReference; }
            set { stringReference = value; }
        }

        public string Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
