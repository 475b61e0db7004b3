/*
 * Models the office annotation-end marker, which carries only a name, as paragraph content. Parse
 * reads that name, then advances to the element's end, discarding anything inside, and ToString
 * writes it back as a self-closing element.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class AnnotationEnd : IParagraphContent, IContentElement
    {
        private string name;
        private IContentElement parent;

        internal AnnotationEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Creates a new instance of AnnotationEnd
        /// </summary>
        public AnnotationEnd()
        {
        }       

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private void Parse(InternalXmlReader reader)
        {
            const string localName = "annotation-end";
            const string ns = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // Exits at once for an empty element; otherwise every node up to the matching closing
            // tag is skipped.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Has no nested content, so a new empty list is returned on each call.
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
        /// Creates a deep copy of AnnotationEnd object
        /// </summary>
        /// <returns>A deep copy of AnnotationEnd object</returns>
        public AnnotationEnd Clone()
        {
            // Only the name is copied; the parent link is left null.
            AnnotationEnd copy = new AnnotationEnd();
            copy.name = name;
            return copy;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
		{
			// A null name still produces office:name, written with an empty value.
			string attributes = " office:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";
			return "<office:annotation-end" + attributes + "/>";
		}

    }
}
