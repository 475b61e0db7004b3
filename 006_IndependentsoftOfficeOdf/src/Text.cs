/*
 * A run of plain character data inside paragraph content. It is a leaf in the content tree: it has
 * no children and keeps only a parent reference. ToString escapes the text for XML.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class Text : IParagraphContent, IContentElement
    {
        private string text;
        private IContentElement parent;

        public Text()
        {
        }

        public Text(string text)
        {
            this.text = text;
        }

        public IList<IContentElement> GetContentElements()
        {
            // A new empty list on every call, so adding to it does not change this text node.
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Only reachable through the interface, so the owning container sets the parent when it
        /// takes the node in.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public Text Clone()
        {
            // The copy gets the text only and starts with no parent.
            return new Text() { text = text };
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
        
        public override string ToString()
        {
            return Util.EncodeEscapeCharacters(text);
        }

        public string Value
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
