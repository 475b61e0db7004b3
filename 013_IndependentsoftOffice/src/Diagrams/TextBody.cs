/*
 * Models a diagram text body: body properties, an optional list style and an ordered list of
 * paragraphs, all parsed from DrawingML child elements. Clone deep-copies these parts and ToString
 * serializes them. Children are matched in the drawing main namespace. The closing txBody tag is
 * matched in the diagram namespace, so both namespaces take part in finding where the body ends.
 */
using System.Collections.Generic;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
    public class TextBody
    {
        public TextBody()
        {
        }

        internal TextBody(XmlPartReader b)
        {
            Parse(b);
        }

        private void Parse(XmlPartReader b)
        {
            do
            {
                // A repeated bodyPr or lstStyle replaces the earlier one; paragraphs instead
                // accumulate in document order.
                if (b.Reader.LocalName == "bodyPr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    bodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties(b);
                }
                else if (b.Reader.LocalName == "lstStyle" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(b);
                }
                else if (b.Reader.LocalName == "p" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.TextParagraph paragraph = new Independentsoft.Office.Drawing.TextParagraph(b);
                    paragraphs.Add(paragraph);
                }

                // The loop also ends at once when txBody is self-closing, leaving the defaults in
                // place.
                if (b.Reader.LocalName == "txBody" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram && (b.Reader.NodeType == System.Xml.XmlNodeType.EndElement || b.Reader.IsEmptyElement))
                {
                    break;
                }

                b.Reader.Read();

            } while (true);
        }

        /// <summary>
        /// Created up front so ToString and Clone may call it unguarded even if no bodyPr was
        /// parsed; there is no setter to replace it.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties bodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();

        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            get
            {
                return bodyProperties;
            }
        }

        private Independentsoft.Office.Drawing.TextListStyle textListStyle;

        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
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

        private IList<Independentsoft.Office.Drawing.TextParagraph> paragraphs = new List<Independentsoft.Office.Drawing.TextParagraph>();

        public IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }

        /// <summary>
        /// The list style stays null in the copy when unset, while body properties and every
        /// paragraph are always cloned.
        /// </summary>
        public TextBody Clone()
        {
            TextBody textBody = new TextBody();
            
            textBody.bodyProperties = bodyProperties.Clone();
            
            if (textListStyle != null)
            {
                textBody.textListStyle = textListStyle.Clone();
            }

            foreach (Independentsoft.Office.Drawing.TextParagraph paragraph in paragraphs)
            {
                textBody.paragraphs.Add(paragraph.Clone());
            }

            return textBody;
        }

        /// <summary>
        /// Body properties are always written first, then the list style when set, then each
        /// paragraph in list order; an empty body still yields properties inside the wrapper tags.
        /// </summary>
        public override string ToString()
        {
            string xml = "<dgm:txBody>";

            xml += bodyProperties.ToString();

            if (textListStyle != null)
            {
                xml += textListStyle.ToString();
            }

            for (int i = 0; i < paragraphs.Count; i++)
            {
                xml += paragraphs[i].ToString();
            }

            xml += "</dgm:txBody>";
            
            return xml;
        }

        /// <summary>
        /// Returns true only for the exact, case-sensitive string "sp"; any other value, null
        /// included, gives false.
        /// </summary>
        internal static bool IsDefaultValue(string attributeValue)
        {
            if (attributeValue == "sp")
            {
                return true;
            }
            
            return false;
        }
    }
}
