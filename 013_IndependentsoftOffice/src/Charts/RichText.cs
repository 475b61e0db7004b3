/*
 * Reads and writes a chart's rich text body. The parse loop walks an XmlReader from the c:rich
 * element to its end and hands each DrawingML child to the matching Drawing type: bodyPr, lstStyle
 * and each p. ToString writes those parts back in the order body properties, list style,
 * paragraphs. Clone builds a copy through each part's own Clone. Body properties and the paragraph
 * list are created by the default constructor, while the list style stays null until it is parsed
 * or set.
 */
using System.IO.Packaging;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Charts
{
    public class RichText
    {
        private IList<Independentsoft.Office.Drawing.TextParagraph> paragraphs;
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperty;
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;

        public RichText()
        {
            textBodyProperty = new Independentsoft.Office.Drawing.TextBodyProperties();
            paragraphs = new List<Independentsoft.Office.Drawing.TextParagraph>();
        }

        /// <summary>
        /// Chains to the default constructor first, so a c:rich with no bodyPr still ends up with
        /// an empty body properties object and an empty paragraph list.
        /// </summary>
        internal RichText(XmlReader reader) : this()
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Stops on the closing c:rich tag or on a self-closing c:rich, so an empty element
            // ends the loop at once. Any child element not matched below is stepped over by the
            // Read at the bottom.
            while (!(reader.LocalName == "rich" && reader.NamespaceURI == Namespace.Chart && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                if (reader.LocalName == "bodyPr" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    // A later bodyPr replaces an earlier one, whereas paragraphs accumulate in
                    // document order.
                    textBodyProperty = new Independentsoft.Office.Drawing.TextBodyProperties(reader);
                }
                else if (reader.LocalName == "lstStyle" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader);
                }
                else if (reader.LocalName == "p" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.TextParagraph paragraph = new Independentsoft.Office.Drawing.TextParagraph(reader);
                    paragraphs.Add(paragraph);
                }

                reader.Read();
            }
        }

        public RichText Clone()
        {
            RichText clone = new RichText();

            foreach (Independentsoft.Office.Drawing.TextParagraph paragraph in paragraphs)
            {
                clone.paragraphs.Add(paragraph.Clone());
            }

            // Needs no null check here because the constructor always sets this field and the
            // property exposes no setter.
            clone.textBodyProperty = textBodyProperty.Clone();

            // The list style is optional, so a source without one yields a clone whose list style
            // is also null.
            if (textListStyle != null)
            {
                clone.textListStyle = textListStyle.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string str = "";

            str += textBodyProperty.ToString();

            // An unset list style contributes nothing, so the output goes straight from body
            // properties to paragraphs.
            if (textListStyle != null)
            {
                str += textListStyle.ToString();
            }

            for (int i = 0; i < paragraphs.Count; i++)
            {
                str += paragraphs[i].ToString();
            }

            str += "</c:rich>";
            return str;
        }

        internal static bool IsValid(string value)
        {
            // Matches only the exact prefixed name c:rich, so the same element written under
            // another prefix returns false.
            if (value == "c:rich")
            {
                return true;
            }

            return false;
        }

        public IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }

        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            get
            {
                return textBodyProperty;
            }
        }

        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
        {
            get
            {
                return textListStyle;
            }
            set
            {
                this.textListStyle = value;
            }
        }
    }
}
