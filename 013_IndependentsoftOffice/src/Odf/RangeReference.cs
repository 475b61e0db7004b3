/*
 * Models a paragraph content element that stores no attributes or text: it reports an empty child
 * list, keeps only the parent assigned through the explicit IContentElement.SetParent, and clones
 * to a fresh empty instance.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a range reference element.
    /// </summary>
    public class RangeReference : IParagraphContent
    {
        private IContentElement parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RangeReference()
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

        public RangeReference Clone()
        {
            // The copy starts with no parent until a container calls SetParent on it.
            RangeReference range = new RangeReference();

            return range;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
    }
}
