/*
 * Models a diagram text body element (dgm:t) made of body properties, an optional list style and
 * an ordered list of paragraphs, all taken from the DrawingML main namespace. Parsing fills these
 * from the reader, Clone deep-copies them, and ToString writes them back in the fixed order body
 * properties, list style, paragraphs. IsEmpty lets callers recognize the serialized form of a body
 * that holds nothing but bare body properties.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class TextBody
	{
        private Drawing.TextListStyle textListStyle;
        /// <summary>
        /// Non-null from the start, so Clone and ToString never check it and every output contains
        /// a bodyPr element.
        /// </summary>
        private Drawing.TextBodyProperties textBodyProperties = new Drawing.TextBodyProperties();
        /// <summary>
        /// Exposed directly through Paragraphs; the list keeps paragraphs in document order.
        /// </summary>
        private IList<Drawing.TextParagraph> paragraphs = new List<Drawing.TextParagraph>();

        public TextBody()
        {

        }

        internal TextBody(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "t";

            while (true)
            {
                if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBodyProperties = new Drawing.TextBodyProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textListStyle = new Drawing.TextListStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.TextParagraph paragraph = new Drawing.TextParagraph(reader);
                    paragraphs.Add(paragraph);
                }

                // Only a t end tag in the diagram namespace stops the loop; a t element from the
                // DrawingML main namespace does not, because the namespace must match. A
                // self-closing dgm:t stops on the first pass.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TextBody Clone()
        {
            TextBody textBody = new TextBody();

            textBody.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                textBody.textListStyle = textListStyle.Clone();
            }

            foreach (Drawing.TextParagraph item in paragraphs)
            {
                textBody.paragraphs.Add(item.Clone());
            }

            return textBody;
        }

        public override string ToString()
        {
            string xml = "<dgm:t>";

            string textBodyPropertiesXml = textBodyProperties.ToString();

            xml += textBodyPropertiesXml;

            if (textListStyle != null)
            {
                xml += textListStyle.ToString();
            }

            for (int i = 0; i < paragraphs.Count; i++)
            {
                xml += paragraphs[i].ToString();
            }

            xml += "</dgm:t>";

            return xml;
        }

        /// <summary>
        /// A plain string comparison: true only for exactly
        /// "&lt;dgm:t&gt;&lt;a:bodyPr&gt;&lt;/a:bodyPr&gt;&lt;/dgm:t&gt;", so any attribute, list
        /// style, paragraph or extra whitespace makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<dgm:t><a:bodyPr></a:bodyPr></dgm:t>")
            {
                return true;
            }

            return false;
        }

        public Drawing.TextBodyProperties TextBodyProperties
        {
            get
            {
                return textBodyProperties;
            }
        }

        public Drawing.TextListStyle TextListStyle
        {
            get
            {
                return textListStyle;
            }
            set
            {
                textListStyle = value;
            }
        }

        public IList<Drawing.TextParagraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }
    }
}
