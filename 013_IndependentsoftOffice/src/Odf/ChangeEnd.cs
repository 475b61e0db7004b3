/*
 * Models the OpenDocument text:change-end marker, which closes a tracked change and carries only
 * the change-id of the change it ends. The internal constructor parses it from a reader, and the
 * public one leaves ID null. ToString writes a self-closing tag, and each interface Clone
 * delegates to the public Clone.
 */
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ChangeEnd : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent, IHeaderFooterContent
	{
		private string id;
		private IContentElement parent;

		public ChangeEnd()
		{
		}

		internal ChangeEnd(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Taken while the reader is still on the start tag, before the loop moves it on.
			id = reader.Reader.GetAttribute("change-id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Stops at the matching text:change-end end tag or at the first empty element, so
            // <text:change-end/> ends the loop without reading further.
            while (true)
            {
                if (reader.Reader.LocalName == "change-end" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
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
			// Always a new empty list; this marker never has children.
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

        public ChangeEnd Clone()
		{
			ChangeEnd changeEnd= new ChangeEnd();
            // Only id is copied; the clone's parent is null until SetParent assigns one.
            changeEnd.id = id;
			return changeEnd;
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
            
            // A null id omits the attribute, giving <text:change-end/>; id "c1" gives
            // <text:change-end text:change-id="c1"/>.
            if(id!=null)
            {
                attributes += " text:change-id=\""+Util.EncodeEscapeCharacters(id)+"\"";  
            }          

            return "<text:change-end"+attributes+"/>";   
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
