using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a point reference in a document content.
    /// </summary>
    public class PointReference : IParagraphContent
    {
    	/// <summary>
    	/// Set by the containing element through SetParent, not by this class.
    	/// </summary>
    	private IContentElement parent;

    	/// <summary>
        /// Creates new point reference.
        /// </summary>
    	public PointReference()
        {
        }

        /// <summary>
        /// Gets child elements.
        /// </summary>
        /// <returns>A list of IContentElement derived child element instances.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A point reference has no children, so a new empty list is returned on every call.
            return new List<IContentElement>();
        }

     	/// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <returns>A IContentElement derived element.</returns>
    	public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public PointReference Clone()
        {
            // There are no fields to copy, and the parent link is deliberately not carried over to
            // the clone.
            PointReference result = new PointReference();

            return result;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
    }
}
