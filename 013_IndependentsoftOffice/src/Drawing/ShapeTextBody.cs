/*
 * Holds the text of a shape: body properties, an optional list style and an ordered list of
 * paragraphs, read from a "txBody" element and written back as markup. Parsing walks the child
 * nodes and hands the reader to each child type's constructor, appending paragraphs in document
 * order. Clone builds an independent copy, and ToString emits the properties, then the list style,
 * then the paragraphs. Body properties are never null: the field starts with a default instance
 * and Parse only replaces it with a parsed one.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents shape text body.
    /// </summary> 
    public class ShapeTextBody
    {
        /// <summary>
        /// Starts as a default instance so that Clone and ToString can use it without a null check
        /// even when no bodyPr element was read; there is no setter.
        /// </summary>
        private TextBodyProperties textBodyProperties = new TextBodyProperties();
        /// <summary>
        /// Exposed directly through Paragraphs, so callers add, remove and reorder paragraphs on
        /// this list itself.
        /// </summary>
        private IList<TextParagraph> paragraphs = new List<TextParagraph>();
        private TextListStyle textListStyle;

        public ShapeTextBody()
        {
        }

        internal ShapeTextBody(XmlDescendantsReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlDescendantsReader reader)
        {
            string nodeName = "txBody";

            // The name is tested before IsStartElement, so an end tag with a matching name enters
            // its branch but creates nothing and skips the other tests.
            if (reader.xmlReader.LocalName == "bodyPr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                if (reader.xmlReader.IsStartElement())
                {
                    textBodyProperties = new TextBodyProperties(reader);
                }
            }
            else if (reader.xmlReader.LocalName == "lstStyle" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                if (reader.xmlReader.IsStartElement())
                {
                    textListStyle = new TextListStyle(reader);
                }
            }
            else if (reader.xmlReader.LocalName == "p" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
            {
                if (reader.xmlReader.IsStartElement())
                {
                    TextParagraph paragraph = new TextParagraph(reader);
                    // Each "p" start element adds a new paragraph; unlike bodyPr and lstStyle,
                    // repeated paragraphs accumulate rather than replace.
                    paragraphs.Add(paragraph);
                }
            }

            // Stops on a txBody node in drawingMain that is an end tag or self-closing; an empty
            // <txBody/> ends at once with default properties and no paragraphs.
            while (!(reader.xmlReader.LocalName == nodeName && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                || (reader.xmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.xmlReader.IsEmptyElement))
            {
                if (reader.xmlReader.LocalName == "bodyPr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    if (reader.xmlReader.IsStartElement())
                    {
                        textBodyProperties = new TextBodyProperties(reader);
                    }
                }
                else if (reader.xmlReader.LocalName == "lstStyle" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    if (reader.xmlReader.IsStartElement())
                    {
                        textListStyle = new TextListStyle(reader);
                    }
                }
                else if (reader.xmlReader.LocalName == "p" && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
                {
                    if (reader.xmlReader.IsStartElement())
                    {
                        TextParagraph paragraph = new TextParagraph(reader);
                        paragraphs.Add(paragraph);
                    }
                }                

                reader.xmlReader.Read();
            }            
        }

        public ShapeTextBody Clone()
        {
            ShapeTextBody shapeTextBody = new ShapeTextBody();
            
            // Cloned without a null check, relying on the field never being null.
            shapeTextBody.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                shapeTextBody.textListStyle = textListStyle.Clone();
            }

            // Each paragraph is cloned into the new list in the same order, so the copy's list can
            // be changed without touching this one.
            foreach (TextParagraph paragraph in paragraphs)
            {
                shapeTextBody.paragraphs.Add(paragraph.Clone());
            }

            return shapeTextBody;
        }

        public override string ToString()
        {
            string content = textBodyProperties.ToString();
            
            if (textListStyle != null)
            {
                content += textListStyle.ToString();
            }

            // Paragraph markup follows in list order: a body with two paragraphs gives the bodyPr
            // markup, the optional lstStyle markup, then the first and second paragraph.
            for (int i = 0; i < paragraphs.Count; i++)
            {
                content += paragraphs[i].ToString();
            }

            return "<p:txBody>" + content + "</p:txBody>";
        }

        /// <summary>
        /// Gets the text body properties.
        /// </summary>
        /// <value>The text body properties.</value>
        public TextBodyProperties TextBodyProperties
        {
            get { return textBodyProperties; }
        }
                            
        /// <summary>
        /// Gets the text list style.
        /// </summary>
        /// <value>The text list style.</value>
        public TextListStyle TextListStyle
        {
            get { return textListStyle; }
            // Accepts null, which omits the list style from Clone and ToString.
            set {  textListStyle = value; }
        }


        /// <summary>
        /// Gets the paragraphs.
        /// </summary>
        /// <value>The paragraphs.</value>
        public IList<TextParagraph> Paragraphs
        {
            get { return paragraphs; }
        }

    }
}
