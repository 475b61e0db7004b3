using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a reference mark in a document content.
    /// </summary>
    public class ReferenceMark : IParagraphContent
    {
        private string name;
        
        private IContentElement parent;

    	/// <summary>
        /// Creates new reference mark.
        /// </summary>
    	public ReferenceMark()
        {
        }

        internal ReferenceMark(InternalXmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "reference-mark";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Only the name attribute is read. Anything inside the element is skipped by the loop
            // below.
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
        public ReferenceMark Clone()
        {
            // Only the name is copied. The parent link stays unset until SetParent is called.
            ReferenceMark result = new ReferenceMark();
            result.name = name;
           
            return result;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

         /// <summary>
         /// The text:name attribute is always written and becomes an empty value when name is null,
         /// so it is never left out. The element is always self-closing.
         /// </summary>
         public override string ToString()
        {
            string attributes = "";

            attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

            return "<text:reference-mark" + attributes + "/>";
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
