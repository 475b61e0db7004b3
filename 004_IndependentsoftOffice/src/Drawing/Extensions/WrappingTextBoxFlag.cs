/*
 * Round-trips a wrappingTextBoxFlag extension element. Parse keeps the val attribute as a string
 * and keeps any nested elements as raw markup. Clone copies both fields, and ToString writes the
 * element with the ma14 prefix declared on itself, so it does not depend on the parent's
 * declarations.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class WrappingTextBoxFlag : IExtensionContent
    {
        /// <summary>
        /// Used to match the element while parsing; ToString repeats the URI as a literal.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/mac/drawingml/2011/main";

        /// <summary>
        /// Kept as text rather than a boolean; null means the attribute was missing and is left out
        /// of the output.
        /// </summary>
        private string value;

        /// <summary>
        /// Null when no nested elements were captured, and ToString then writes the self-closing
        /// form.
        /// </summary>
        private string rawContentXml;

        public WrappingTextBoxFlag()
        {
        }

        internal WrappingTextBoxFlag(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A self-closing tag returns after the attribute. For an open element, the start tag
        /// itself is passed by a plain Read, each nested start tag is captured together with its
        /// subtree, text is skipped, and the element's own end tag breaks the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "wrappingTextBoxFlag";

            value = reader.XmlReader.GetAttribute("val");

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
                        // ReadOuterXml has already moved past the captured element, so the loop
                        // continues without another Read. Appending to null starts from an empty
                        // string.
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
            // A reference copy of each string is enough, since strings are immutable.
            WrappingTextBoxFlag item = new WrappingTextBoxFlag();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (value != null)
            {
                // The value is escaped before quoting; the captured markup is written as it was
                // read.
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<ma14:wrappingTextBoxFlag xmlns:ma14=\"http://schemas.microsoft.com/office/mac/drawingml/2011/main\"" + str + ">" + rawContentXml + "</ma14:wrappingTextBoxFlag>";
            }
            else
            {
                return "<ma14:wrappingTextBoxFlag xmlns:ma14=\"http://schemas.microsoft.com/office/mac/drawingml/2011/main\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
