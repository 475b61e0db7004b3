/*
 * Represents a line break inside paragraph content; it holds nothing but its parent link and
 * always serializes to the same self-closing text:line-break tag.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class LineBreak : IParagraphContent
    {
        private IContentElement parent;

        public LineBreak()
        {

        }

        public IList<IContentElement> GetContentElements()
        {
            // A line break has no children, so each call returns a new empty list.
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

        public LineBreak Clone()
        {
            return new LineBreak();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<text:line-break/>";
        }

    }
}
