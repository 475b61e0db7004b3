/*
 * Represents a text:change-start marker that opens the range of a tracked change named by its
 * change-id. It has no child content. The reader constructor fills the id, Clone copies it, and
 * ToString writes it as a self-closing element. The explicit Clone implementations for the various
 * content interfaces all return the same ChangeStart copy.
 */
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ChangeStart : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent, IHeaderFooterContent
	{
		private string id;
		private IContentElement parent;

		public ChangeStart()
		{
		}

		internal ChangeStart(XmlInteractor reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The id is read while the reader sits on the start tag. The loop then moves forward until
		/// it meets the closing text:change-start tag, or stops at once when the current node is
		/// self-closing.
		/// </summary>
		private void Parse(XmlInteractor reader)
		{
			id = reader.Reader.GetAttribute("change-id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                if (reader.Reader.LocalName == "change-start" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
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
			// A new empty list each time; callers gathering descendants get nothing from this
			// marker.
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
        /// The copy holds the same id and a null parent until a container assigns one.
        /// </summary>
        public ChangeStart Clone()
		{
			ChangeStart changeStart= new ChangeStart();
            changeStart.id = id;
			return changeStart;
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
			string text ="";
            
            // A null id produces "<text:change-start/>"; otherwise the id passes through
            // Util.GetQuotedXmlAttribute before being written.
            if(id!=null)
            {
                text += " text:change-id=\""+Util.GetQuotedXmlAttribute(id)+"\"";  
            }          

            return "<text:change-start"+text+"/>";   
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
