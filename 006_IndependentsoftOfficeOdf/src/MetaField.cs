/*
 * Models a text:meta-field element: an xml:id, an optional data style name and a list of inline
 * paragraph content. It follows the same parse, flatten, clone and serialize pattern as the
 * text:meta span, with Paragraph.Parse reading children up to the text:meta-field end tag. Content
 * can be added through the single Add method or the live Content list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;

using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    public class MetaField: IParagraphContent
    {
        private string id;
        private string dataStyle;

        IContentElement parent;

        IList<IParagraphContent> content = new List<IParagraphContent>();

        public MetaField()
        {
        }

        internal MetaField(InternalXmlReader reader)
        {
            Parse(reader);
        }


        /// <summary>
        /// Accepts any IParagraphContent; the object itself is stored, not a copy.
        /// </summary>
        public void Add(IParagraphContent paragraphContent)
        {
            content.Add(paragraphContent);
        }

        private void Parse(InternalXmlReader reader)
        {
            id = reader.XmlReader.GetAttribute("id", NamespaceConstants.Xml);
            // data-style-name comes from the style namespace. It is null when absent, which keeps
            // the attribute out of ToString.
            dataStyle = reader.XmlReader.GetAttribute("data-style-name", NamespaceConstants.Style);

            content = Paragraph.Parse(reader, "meta-field", NamespaceConstants.Text);
        }

        /// <summary>
        /// Pre-order flattening: each direct child is followed by its own descendants. Only direct
        /// children get this field as their parent.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement subElement in element.GetContentElements())
                {
                    contentElements.Add(subElement);
                }
            }

            return contentElements;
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
        /// Content is deep-copied through each element's Clone, and id and dataStyle are copied as
        /// well. The parent is not copied.
        /// </summary>
        public MetaField Clone()
        {
            MetaField metaField = new MetaField();

            foreach (IParagraphContent element in content)
            {
                metaField.content.Add(element.Clone());
            }

            metaField.id = id;
            metaField.dataStyle = dataStyle;

            return metaField;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // xml:id is always written, with an empty value when id is null. style:data-style-name
            // is added only when set.
            string attributesString = " xml:id=\"" + ((id != null) ? Util.EncodeEscapeCharacters(id) : "") + "\"";

            if (dataStyle != null)
            {
                attributesString += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(dataStyle) + "\"";
            }

            string result = "<text:meta-field" + attributesString + ">";

            for (int i = 0; i < content.Count; i++)
            {
                result += content[i].ToString();
            }

            result += "</text:meta-field>";

            return result;
        }

        public IList<IParagraphContent> Content
        {
            get
            {
                return content;
            }
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string DataStyle
        {
            get
            {
                return dataStyle;
            }
            set
            {
                dataStyle = value;
            }
        }
    }
}
