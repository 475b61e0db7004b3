/*
 * Represents a text:line-break. It has no attributes or children, so GetContentElements returns a
 * fresh empty list each time. Clone returns a new instance without the parent link, and ToString
 * always writes the same self-closing tag.
 */
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents text line break.
	/// </summary>
	public class LineBreak : IParagraphContent
    {
        private IContentElement parent;

        public LineBreak()
        {
        }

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
		/// Makes a deep copy of this object?
		/// </summary>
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
            return "<text:line-break />";
        }
    }
}
