/*
 * Round-trips a themeFamily extension element. Parse keeps its name, id and vid attributes as raw
 * strings and keeps any nested elements as markup. Clone copies all four fields, and ToString
 * writes the element with the thm15 prefix declared on itself, so it can be placed under any
 * parent.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class ThemeFamily : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/thememl/2012/main";

        /// <summary>
        /// name, id and vid are each null when their attribute is missing, and ToString then omits
        /// that attribute; they are never checked or converted.
        /// </summary>
        private string name;

        private string id;

        private string vid;

        /// <summary>
        /// Null until a nested element is captured; ToString then uses the open and close form
        /// instead of the self-closing one.
        /// </summary>
        private string rawContentXml;

        public ThemeFamily()
        {
        }

        internal ThemeFamily(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All three attributes are read while the reader is still on the start tag, before any
        /// movement. A self-closing tag ends parsing there. Otherwise the start tag is passed by
        /// Read, nested elements are captured, text is skipped, and the element's own end tag ends
        /// the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "themeFamily";

            name = reader.XmlReader.GetAttribute("name");
            id = reader.XmlReader.GetAttribute("id");
            vid = reader.XmlReader.GetAttribute("vid");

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
                        // ReadOuterXml moves past the captured element, so skipping Read avoids
                        // missing the node that follows. The first append starts from null, which
                        // counts as empty.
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
            // All fields are strings, so the copy shares nothing that can change.
            ThemeFamily item = new ThemeFamily();

            item.name = this.name;
            item.id = this.id;
            item.vid = this.vid;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            // Attributes are written in a fixed order, name, id, vid, whatever their order in the
            // source. For example, name "A" with only vid "B" gives name="A" vid="B". Each value
            // is escaped.
            string str = "";

            if (name != null)
            {
                str += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (id != null)
            {
                str += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (vid != null)
            {
                str += " vid=\"" + Util.EncodeEscapeCharacters(vid) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<thm15:themeFamily xmlns:thm15=\"http://schemas.microsoft.com/office/thememl/2012/main\"" + str + ">" + rawContentXml + "</thm15:themeFamily>";
            }
            else
            {
                return "<thm15:themeFamily xmlns:thm15=\"http://schemas.microsoft.com/office/thememl/2012/main\"" + str + "/>";
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Vid
        {
            get { return vid; }
            set { vid = value; }
        }

    }
}
