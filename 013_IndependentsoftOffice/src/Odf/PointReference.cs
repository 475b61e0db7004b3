/*
 * Models a paragraph content element that stores no attributes or text: it reports an empty child
 * list, keeps only the parent assigned through the explicit IContentElement.SetParent, and clones
 * to a fresh empty instance.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a point reference element.
    /// </summary>
    public class PointReference : IParagraphContent
    {
        private IContentElement parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PointReference()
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

        public PointReference Clone()
        {
            // The copy starts with no parent until a container calls SetParent on it.
            PointReference pointReference = new PointReference();

            return pointReference;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
    }
}
