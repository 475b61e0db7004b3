/*
 * Models a txBody element: body properties, an optional list style and the paragraphs in document
 * order. Parse runs on the txBody start element. It replaces the default body properties when
 * bodyPr appears, builds the list style from lstStyle, and appends one TextParagraph per p child.
 * ToString writes the parts back in that fixed order, and Clone deep-copies every part.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
	public class ShapeTextBody
	{
		/// <summary>
		/// Starts as an empty TextBodyProperties, so the bodyPr part is always written, even when
		/// none was read.
		/// </summary>
		TextBodyProperties textBodyProperties = new TextBodyProperties();
		TextListStyle textListStyle;
        /// <summary>
        /// Paragraph order here is output order. The Paragraphs property hands out this same list,
        /// so callers add or remove paragraphs through it.
        /// </summary>
        private IList<TextParagraph> paragraphs = new List<TextParagraph>();

		public ShapeTextBody()
		{
		}

		internal ShapeTextBody(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "txBody";

			// An empty <a:txBody/> exits the loop at once and leaves no paragraphs.
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					textBodyProperties = new TextBodyProperties(reader);
				}
                else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textListStyle = new TextListStyle(reader);
				}
				else if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
                    TextParagraph paragraph = new TextParagraph(reader);
                    paragraphs.Add(paragraph);
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Paragraphs are cloned one by one into the copy's own list, so editing the copy's list
		/// leaves this one untouched.
		/// </summary>
		public ShapeTextBody Clone()
		{
			ShapeTextBody copy = new ShapeTextBody();
			copy.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                copy.textListStyle = textListStyle.Clone();
            }

            foreach (TextParagraph paragraph in paragraphs)
            {
                copy.paragraphs.Add(paragraph.Clone());
            }

            return copy;
		}

		public override string ToString()
		{
			string str = "<a:txBody>";
			string bodyXml = textBodyProperties.ToString();

			str += bodyXml;

            if (textListStyle != null)
            {
                str += textListStyle.ToString();
            }

            for (int i = 0; i < paragraphs.Count; i++)
			{
				str += paragraphs[i].ToString();
			}

            str += "</a:txBody>";

			return str;
		}

		public TextBodyProperties TextBodyProperties
		{
			get
			{
				return textBodyProperties;
			}
		}

        public TextListStyle TextListStyle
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

        public IList<TextParagraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }
	}
}
