/*
 * Round-trips a webVideoPr extension element. Parse keeps the embeddedHtml, h and w attributes as
 * raw strings and keeps any nested elements as markup. Clone copies all four fields, and ToString
 * writes the element with the wp15 prefix declared on itself.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class WebVideoProperties : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/word/2012/wordprocessingDrawing";

        /// <summary>
        /// The attribute text is kept as read; on output it is passed through
        /// Util.EncodeEscapeCharacters like the other attributes.
        /// </summary>
        private string embeddedHtml;

        /// <summary>
        /// h and w are kept as strings and are not parsed as numbers, so any text read is written
        /// back unchanged apart from escaping.
        /// </summary>
        private string h;

        private string w;

        /// <summary>
        /// Null unless a nested element was captured, which tells ToString to write the open form.
        /// </summary>
        private string rawContentXml;

        public WebVideoProperties()
        {
        }

        internal WebVideoProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All three attributes are read while the reader sits on the start tag. A self-closing tag
        /// ends parsing there. Otherwise the start tag is passed by Read, each nested start tag is
        /// captured with its subtree, text is skipped, and the element's own end tag ends the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "webVideoPr";

            embeddedHtml = reader.XmlReader.GetAttribute("embeddedHtml");
            h = reader.XmlReader.GetAttribute("h");
            w = reader.XmlReader.GetAttribute("w");

            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace))
                    {
                        // ReadOuterXml consumes the captured element and advances, so the loop
                        // re-checks the new node without another Read. Appending to null starts
                        // from an empty string.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace &&
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            // Every field is a string, so the copy shares only values that cannot change.
            WebVideoProperties item = new WebVideoProperties();

            item.embeddedHtml = this.embeddedHtml;
            item.h = this.h;
            item.w = this.w;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            // Attributes are written in the order embeddedHtml, h, w, and a null field is skipped.
            // For example, only h "10" and w "20" set gives h="10" w="20".
            string str = "";

            if (embeddedHtml != null)
            {
                str += " embeddedHtml=\"" + Util.EncodeEscapeCharacters(embeddedHtml) + "\"";
            }

            if (h != null)
            {
                str += " h=\"" + Util.EncodeEscapeCharacters(h) + "\"";
            }

            if (w != null)
            {
                str += " w=\"" + Util.EncodeEscapeCharacters(w) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<wp15:webVideoPr xmlns:wp15=\"http://schemas.microsoft.com/office/word/2012/wordprocessingDrawing\"" + str + ">" + rawContentXml + "</wp15:webVideoPr>";
            }
            else
            {
                return "<wp15:webVideoPr xmlns:wp15=\"http://schemas.microsoft.com/office/word/2012/wordprocessingDrawing\"" + str + "/>";
            }
        }

        public string EmbeddedHtml
        {
            get { return embeddedHtml; }
            set { embeddedHtml = value; }
        }

        public string H
        {
            get { return h; }
            set { h = value; }
        }

        public string W
        {
            get { return w; }
            set { w = value; }
        }

    }
}
