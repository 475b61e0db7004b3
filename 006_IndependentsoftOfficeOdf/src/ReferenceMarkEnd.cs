using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a reference mark end in a document content.
    /// </summary>
    public class ReferenceMarkEnd : IParagraphContent
    {
        private string name;
        
        private IContentElement parent;

    	/// <summary>
        /// Creates new reference mark end.
        /// </summary>
    	public ReferenceMarkEnd()
        {
        }

        internal ReferenceMarkEnd(InternalXmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "reference-mark-end";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Only the name attribute is read. Any inner content is skipped.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
           
            // Reads forward until this element's end, or until the element itself is self-closing,
            // so the caller resumes after it.
            while(true)
            {
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets child elements.
        /// </summary>
        /// <returns>A list of IContentElement derived child element instances.</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

     	/// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <returns>A IContentElement derived element.</returns>
    	public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public ReferenceMarkEnd Clone()
        {
            // Only the name is copied. The parent link stays unset until SetParent is called.
            ReferenceMarkEnd result = new ReferenceMarkEnd();
            result.name = name;
           
            return result;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

         /// <summary>
         /// Always writes text:name, with an empty value when name is null, in a self-closing
         /// element. The name has to match the one on the paired start element.
         /// </summary>
         public override string ToString()
        {
            string attributes = "";

            attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

            return "<text:reference-mark-end" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets element's name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
