/*
 * Models an OpenDocument text:change marker whose only data is a change-id string. The internal
 * constructor parses it from a reader; the public one leaves ID null until set. ToString writes it
 * back as a self-closing tag, and every interface Clone returns the public Clone, so one copy
 * method serves paragraphs, cells, headers, footers and indexes.
 */
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class Change : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent, IHeaderFooterContent
	{
		private string id;
		private IContentElement parent;

		public Change()
		{
		}

		internal Change(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// The attribute is read before any Read call, while the reader still sits on the start
			// tag; after advancing, GetAttribute would look at another node.
			id = reader.Reader.GetAttribute("change-id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Advances until the matching text:change end tag or the first empty element; a
            // self-closing <text:change/> stops at once, with the reader left on it.
            while (true)
            {
                if (reader.Reader.LocalName == "change" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.Reader.IsEmptyElement)
                {
                    break;
                }

                reader.Reader.Read();
            }
		}

		public IList<IContentElement> GetContentElements()
		{
			// A fresh empty list on each call, since the marker holds no children.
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

        public Change Clone()
		{
			Change change= new Change();
            // The parent is not copied, so the clone stays detached until SetParent is called.
            change.id = id;
			return change;
		}

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
		{
			string attributes ="";
            
            // With a null id no attribute is written; id "c1" gives <text:change
            // text:change-id="c1"/>.
            if(id!=null)
            {
                attributes += " text:change-id=\""+Util.EncodeEscapeCharacters(id)+"\"";  
            }          

            return "<text:change"+attributes+"/>";   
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
	}
}
