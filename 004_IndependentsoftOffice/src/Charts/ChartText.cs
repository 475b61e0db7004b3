/*
 * Represents the text source of a chart element as a string reference, rich text or both, read
 * from and written back as a c:tx element in the chart namespace. The internal constructor parses
 * from a reader already positioned on c:tx. Clone copies each set part through that part's own
 * Clone, and ToString rebuilds the markup from whichever parts are non-null.
 */
namespace Independentsoft.Office.Charts
{
    public class ChartText
    {
        private StringReference stringReference = null;
        private RichText richText = null;

        public ChartText()
        {            
        }

        internal ChartText(InternalXmlReader reader)
        {
          Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {            
            // The loop ends on the tx end tag, or on tx itself when it is self-closing, because an
            // empty element has no end tag to reach.
            string endElementName = "tx";           

            while (true)
            {
                // Each recognised child is parsed by its own type from the shared reader; if a
                // child appears twice, the later one replaces the earlier.
                if (reader.XmlReader.LocalName == "strRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    stringReference = new StringReference(reader);
                }
                else if (reader.XmlReader.LocalName == "rich" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    richText = new RichText(reader);
                }
                               
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Reading happens only after the end check, so the reader is left on the closing
                // tx node when Parse returns.
                reader.XmlReader.Read();
            }
        }

        public ChartText Clone()
        {
            ChartText chartText = new ChartText();
           
            if (stringReference != null)
            {
                chartText.stringReference = stringReference.Clone();
            }

            if (richText != null)
            {
                chartText.richText = richText.Clone();
            }

            return chartText;
        }
        
        public override string ToString()
        {
            string element = "";

            element += "<c:tx>";

            if (stringReference != null)
            {
                element += stringReference.ToString();
            }
           
            if (richText != null)
            {
                element += richText.ToString();
            }

            element += "</c:tx>";

            return element;
        }
        
        public StringReference StringReference
        {
            get{return stringReference;}
            set{stringReference = value;}
        }

        public RichText RichText
        {
            get{return richText;}
            set{richText = value;}
        }
    }
}
