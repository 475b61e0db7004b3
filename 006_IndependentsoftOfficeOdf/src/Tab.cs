/*
 * Represents a tab character inside paragraph text: it has no children or attributes, serializes
 * as an empty text:tab element, and a clone is a fresh Tab with no parent.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class Tab : IParagraphContent, IContentElement
    {
        private IContentElement parent;

        public Tab()
        {
            
        }

        public IList<IContentElement> GetContentElements()
        {
            // A new empty list on every call, since a tab has no children.
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return this.parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public Tab Clone()
        {
            return new Tab();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<text:tab/>";
        }
    }
}
