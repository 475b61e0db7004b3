/*
 * Holds a shape's text body (body properties, an optional list style and an ordered list of
 * paragraphs) and converts it between XML and objects. The internal constructor walks the reader
 * through the element and hands each recognised child to its type's reader constructor. ToString
 * writes the same parts back in a fixed order, and Clone builds a copy by calling each part's
 * Clone.
 */
using System.Collections.Generic;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    public class ShapeTextBody
    {
        public ShapeTextBody()
        {
        }

        internal ShapeTextBody(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// Scans node by node from the current position. Start elements in the DrawingML main
        /// namespace are handed to their constructors, which read from the reader, and any other
        /// node is passed over. The loop stops on the closing txBody tag in Namespace.P, or on an
        /// empty txBody element, and leaves the reader there.
        /// </summary>
        private void Parse(InternalXmlReader xmlReader)
        {
            while (true)
            {
                if (xmlReader.XmlReader.LocalName == "bodyPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    textBodyProperties = new TextBodyProperties(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "lstStyle" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    textListStyle = new TextListStyle(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "p" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    TextParagraph text = new TextParagraph(xmlReader);
                    // Paragraphs are appended in document order, so ToString writes them back in
                    // the order they were read.
                    paragraphs.Add(text);
                }

                if (xmlReader.XmlReader.LocalName == "txBody" && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlReader.XmlReader.Read();
            }
        }

        public ShapeTextBody Clone()
        {
            ShapeTextBody copy = new ShapeTextBody();

            copy.textBodyProperties = textBodyProperties.Clone();

            foreach (TextParagraph p in paragraphs)
            {
                copy.paragraphs.Add(p.Clone());
            }

            // When this instance has no list style, the copy keeps null as well.
            if (textListStyle != null)
            {
                copy.textListStyle = textListStyle.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string xml = StringTable.vtr(142099);
            xml += textBodyProperties.ToString();

            if (textListStyle != null)
            {
                xml += textListStyle.ToString();
            }

            for (int i = 0; i < paragraphs.Count; i++)
            {
                xml += paragraphs[i].ToString();
            }

            xml += "</p:txBody>";

            return xml;
        }

        private TextListStyle textListStyle;
        /// <summary>
        /// Starts as an empty TextBodyProperties rather than null, so a body built with the public
        /// constructor still has body properties to write.
        /// </summary>
        private TextBodyProperties textBodyProperties = new TextBodyProperties();
        private IList<TextParagraph> paragraphs = new List<TextParagraph>();

        public TextBodyProperties TextBodyProperties
        {
            get { return textBodyProperties; }
        }

        public TextListStyle TextListStyle
        {
            get { return textListStyle; }
            set { textListStyle = value; }
        }

        public IList<TextParagraph> Paragraphs
        {
            get { return paragraphs; }
        }
    }
}
