/*
 * Round-trips a shadowObscured extension element. The val attribute is kept unparsed as a string,
 * and any nested elements are kept as raw markup. Clone copies both fields, and ToString writes
 * the element with the a14 prefix declared on itself, so it does not rely on the parent's
 * declarations.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class ShadowObscured : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2010/main";

        /// <summary>
        /// Null means the attribute was missing, and ToString omits it. Any string, including an
        /// empty one, is written back escaped.
        /// </summary>
        private string value;

        /// <summary>
        /// Null when no nested element was read; ToString then uses the self-closing form.
        /// </summary>
        private string rawContentXml;

        public ShadowObscured()
        {
        }

        internal ShadowObscured(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "shadowObscured";

            value = reader.XmlReader.GetAttribute("val");

            // For a self-closing element there is nothing after the attributes, so parsing stops
            // here.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            // On the first pass the reader is still on the element's own start tag, which is
            // neither captured nor an exit, so Read moves on. Text nodes are skipped the same way.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace))
                    {
                        // ReadOuterXml consumes the whole nested element and leaves the reader on
                        // the next node, so skipping the Read avoids passing over a sibling.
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
            // Both fields are immutable strings, so this copy shares nothing that can change.
            ShadowObscured item = new ShadowObscured();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (value != null)
            {
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            // An element read with only whitespace inside comes out self-closing, because only
            // nested elements set rawContentXml.
            if (rawContentXml != null)
            {
                return "<a14:shadowObscured xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\"" + str + ">" + rawContentXml + "</a14:shadowObscured>";
            }
            else
            {
                return "<a14:shadowObscured xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
