/*
 * Represents a text:object-index element: an index section with a name, a style, a protection flag
 * and key, an optional ObjectIndexSource that configures how the index is built, and an optional
 * IndexBody that holds its content. Parse reads the attributes and hands each recognised child
 * element to that child's own reading constructor. ToString writes the same structure back, source
 * first and body second. Through its interfaces the index can sit in text, index, header/footer
 * and table-cell content, and all four interface Clone methods return the same deep copy.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    public  class ObjectIndex:ITextContent, IIndexContent, IHeaderFooterContent, ICellContent
    {
        string name;
        string style;
        bool isProtected;
        string protectionKey;
        ObjectIndexSource source;
        IndexBody indexBody;

        /// <summary>
        /// Containing element. It is set through the explicit IContentElement.SetParent, and Clone
        /// does not copy it.
        /// </summary>
        IContentElement parent;

        public ObjectIndex() 
        {
        }

        /// <summary>
        /// The reader must be on the object-index start element. Parse leaves it on the matching
        /// end tag, or on the start tag if the element is empty.
        /// </summary>
        internal ObjectIndex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "object-index";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attributeProtected = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // If protected is missing or empty, isProtected keeps its false default.
            if (attributeProtected != null && attributeProtected.Length > 0)
            {
                isProtected = Util.ParseBoolean(attributeProtected);
            }

            while (true)
            {
                // The child constructors are called while the reader is on the child's start tag.
                // ObjectIndexSource reads up to its own end tag; the end test below then does not
                // match, and Read moves past that tag.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index-source" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    source = new ObjectIndexSource(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    indexBody = new IndexBody(reader);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the body followed by whatever IndexBody.GetContentElements yields, in that
        /// order. The source is not included, and the list is empty when there is no body. A new
        /// list is built on each call, so changing it does not affect the index.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            if (indexBody != null)
            {
                list.Add(indexBody);

                foreach (IContentElement element in indexBody.GetContentElements())
                {
                    list.Add(element);
                }
            }

            return list;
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
        /// The source and the body are copied through their own Clone methods. The copy has no
        /// parent until it is attached.
        /// </summary>
        public ObjectIndex Clone()
        {
            ObjectIndex index = new ObjectIndex();
            index.name = name;
            index.style = style;
            index.isProtected = isProtected;
            index.protectionKey = protectionKey;
            
            if (source != null)
            {
                index.source = source.Clone();
            }
            
            if (indexBody != null)
            {
                index.indexBody = indexBody.Clone();
            }
            return index;
        }

        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // text:name is always written; a null name falls back to the literal "object-index".
            attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "object-index") + "\"";

            if (style != null)
            {
                attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            // Only a true flag is written. False produces no text:protected attribute, which
            // matches the default a parse gives when the attribute is absent.
            if (isProtected == true)
            {
                attributes += " text:protected=\"true\"";
            }

            if (protectionKey != null)
            {
                attributes += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }        

            string xml = "<text:object-index" + attributes + ">";

            if (source != null)
            {
                xml += source.ToString();
            }
            
            if (indexBody != null)
            {
                xml += indexBody.ToString();
            }
            
            xml += "</text:object-index>";

            return xml;
        }

        public ObjectIndexSource Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        /// <summary>
        /// Setting this to null drops the index-body child from ToString and makes
        /// GetContentElements return an empty list.
        /// </summary>
        public IndexBody IndexBody
        {
            get
            {
                return indexBody;
            }
            set
            {
                indexBody = value;
            }
        }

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

        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public bool IsProtected
        {
            get
            {
                return isProtected;
            }
            set
            {
                isProtected = value;
            }
        }

        public string ProtectionKey
        {
            get
            {
                return protectionKey;
            }
            set
            {
                protectionKey = value;
            }
        }
    }
}
