/*
 * Models an index-title-template element: a style name plus the template's content. On read it
 * keeps both the raw inner XML and a plain text value taken from the leading text. ToString
 * prefers the raw inner XML, so markup read from a document comes back as it was. Setting Value
 * drops that markup so that the new text is written instead.
 */
namespace Independentsoft.Office.Odf
{
    public class IndexTitleTemplate
    {
        private string style;
        private string value;
        /// <summary>
        /// Raw inner markup from parsing. While it is non-null it overrides value in ToString.
        /// </summary>
        private string innerText;

        public IndexTitleTemplate()
        {
        }

        internal IndexTitleTemplate(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (!reader.XmlReader.IsEmptyElement)
            {
                // Reading the subtree as its own reader and disposing it leaves the main reader on
                // this element's end tag, so the caller continues after it.
                using (System.Xml.XmlReader subReader = reader.XmlReader.ReadSubtree())
                {
                    subReader.Read();
                    innerText = subReader.ReadInnerXml();
                }

                if (innerText != null)
                {
                    // Value is only the text before the first child element. For example,
                    // "Index<text:span>x</text:span>" gives "Index", which is then decoded with
                    // Util.DecodeEscapeCharacters.
                    int index = innerText.IndexOf('<');
                    string temp = index >= 0 ? innerText.Substring(0, index) : innerText;
                    value = Util.DecodeEscapeCharacters(temp);
                }
            }
        }

        public IndexTitleTemplate Clone()
        {
            IndexTitleTemplate indexTitleTemplate = new IndexTitleTemplate();

            indexTitleTemplate.style = style;
            indexTitleTemplate.value = value;
            indexTitleTemplate.innerText = innerText;

            return indexTitleTemplate;
        }

        public override string ToString()
        {
            string elementString = "";
            if (style != null)
            {
                elementString += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            string valueString = "<text:index-title-template" + elementString + ">";
            // With no inner markup, the plain value is escaped. If both are null, an empty element
            // pair is written.
            if (innerText != null)
            {
                valueString += innerText.Replace("urn:oasis:names:tc:opendocument:xmlns:text:1.0", "");
            }
            else if (value != null)
            {
                valueString += Util.EncodeEscapeCharacters(value);
            }

            valueString += "</text:index-title-template>";

            return valueString;
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // Clearing the raw markup makes ToString output the new value instead of the
                // markup that was parsed.
                this.innerText = null;
            }
        }
    }
}
