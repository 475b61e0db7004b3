/*
 * Holds chart text properties: body properties, an optional list style and a list of paragraphs,
 * all DrawingML types. The reader constructor fills them from a c:txPr element, and ToString
 * writes c:txPr markup back. The static IsEmpty lets callers such as Title skip a txPr that adds
 * nothing.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class TextProperties
    {
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;
        /// <summary>
        /// Created up front with no setter, so it is never null. Clone and ToString call into it
        /// without a null check.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
        private IList<Independentsoft.Office.Drawing.TextParagraph> paragraphs = new List<Independentsoft.Office.Drawing.TextParagraph>();

        public TextProperties()
		{
        }

        internal TextProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Children are matched in the DrawingML main namespace, while the closing txPr is matched
        /// in the chart namespace, because txPr itself is a chart element. Each p element adds one
        /// paragraph in document order.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "txPr";
            while (true)
            {

                if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.TextParagraph paragraph = new Independentsoft.Office.Drawing.TextParagraph(reader);
                    paragraphs.Add(paragraph);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
		
		public TextProperties Clone()
		{
			TextProperties textProperties = new TextProperties();

            textProperties.textBodyProperties = textBodyProperties.Clone();

            if(textListStyle != null)
            {
                textProperties.textListStyle = textListStyle.Clone();
            }

            foreach(Independentsoft.Office.Drawing.TextParagraph textParagraph in paragraphs)
            {
                textProperties.paragraphs.Add(textParagraph.Clone());
            }

			return textProperties;
		}

        /// <summary>
        /// Body properties are always written, then the list style when present, then every
        /// paragraph in list order.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "<c:txPr>";

            string value = textBodyProperties.ToString();
            stringValue += value;            

            if (textListStyle != null)
            {
                stringValue += textListStyle.ToString();
            }

            for (int i = 0; i < paragraphs.Count; i++)
            {
                stringValue += paragraphs[i].ToString();
            }

            stringValue += "</c:txPr>";

            return stringValue;
        }

        /// <summary>
        /// Exact string comparison: it returns true only when the whole rendered value equals this
        /// literal. Given ToString, that needs the body properties to render as an empty a:bodyPr
        /// pair, no list style and no paragraphs. Any attribute, whitespace or self-closing form
        /// makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<c:txPr><a:bodyPr></a:bodyPr></c:txPr>")
            {
                return true;
            }

            return false;
        }

        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            get { return textBodyProperties; }
        }

        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
        {
            get { return textListStyle; }
            set { textListStyle = value; }
        }

        /// <summary>
        /// A live list with no setter. Paragraphs are added or removed on it directly.
        /// </summary>
        public IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
        {
            get { return paragraphs; }
        }
    }
}
