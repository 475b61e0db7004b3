/*
 * Represents a `text:sequence-ref` field inside paragraph content. It holds a reference name, a
 * display format and the field's displayed text. The element is parsed from a reader, cloned field
 * by field, and written back with escaped attribute and text values. As a leaf, it reports no
 * child content elements.
 */
namespace Independentsoft.Office.Odf
{
    using System.Collections.Generic;

    public class SequenceReference : IParagraphContent, IContentElement
    {
        string name;
        SequenceReferenceFormat format;
        string val;
        IContentElement parent;

        public SequenceReference()
        {
        }

        /// <summary>
        /// The reader must be on a `text:sequence-ref` start element.
        /// </summary>
        internal SequenceReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "sequence-ref";
            string namespaceElement = Namespace.TEXT;

            this.name = reader.XmlReader.GetAttribute("ref-name", Namespace.TEXT);

            string formatValue = reader.XmlReader.GetAttribute("reference-format", Namespace.TEXT);

            // A missing or empty `reference-format` attribute leaves `format` at its default enum
            // value.
            if (formatValue != null && formatValue.Length > 0)
            {
                this.format = EnumUtil.ParseSequenceReferenceFormat(formatValue);
            }

            // The element's text is taken through `reader.ReadString` before the loop. The loop
            // then advances until this element's end tag, or stops on a self-closing start
            // element.
            this.val = reader.ReadString();

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == namespaceElement && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Has no children, so an enclosing element's flattening only ever lists this object
        /// itself.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Copies the name, format and value. `parent` is not copied, so the clone starts detached.
        /// </summary>
        public SequenceReference Clone()
        {
            SequenceReference clone = new SequenceReference();

            clone.name = name;
            clone.format = format;
            clone.val = val;

            return clone;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string beginElement = "";

            if (name != null)
            {
                beginElement += " text:ref-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // The format attribute is omitted when the format is `None`.
            if (format != SequenceReferenceFormat.None)
            {
                beginElement += " text:reference-format=\"" + EnumUtil.ParseSequenceReferenceFormat(format) + "\"";
            }

            string xml = "<text:sequence-ref" + beginElement + ">";

            // The text is escaped before writing. A null value produces an empty element with
            // start and end tags.
            if (this.val != null)
            {
                xml += Util.EncodeEscapeCharacters(val);
            }

            xml += "</text:sequence-ref>";

            return xml;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public SequenceReferenceFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public string Value
        {
           get { return val; }
            set { val = value; }
        }
    }
}
